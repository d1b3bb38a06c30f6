using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ChrRuntime.DeviceControl;

namespace ChrRuntime
{
    /// <summary>
    /// Show a new Errors in a dialog
    /// </summary>
    public partial class ShowDeviceError : Form
    {
      
        // The source of all occured errors
        private Dictionary<string, string> Errors;
        /// <summary>
        /// One delegate per AddError overload, so Control.Invoke can run the update on the UI
        /// thread.
        /// </summary>
        private delegate void Update1(BaseDevice.CommandTyp t, object details);
        private delegate void Update2(BaseDevice.ErrorCode e, object details);
        private delegate void Update3(string message, string caption);

        public delegate void StopDevices();
        public delegate void OnGoOn();

        // Events that will be fired if the user clicks on certain buttons in the form that indicates the type of how to continue
        private StopDevices stopDevicesHandler;
        private OnGoOn goOnHandler;


        public ShowDeviceError()
        {
            InitializeComponent();

            //Errors
            Errors = new Dictionary<string, string>();
           
           
        }
        /// <summary>
        /// Get the timestamp as string
        /// </summary>
        private string GetTimeSpamt()
        {
            // Fields are not zero-padded, e.g. 9:05:07 gives "[9:5:7]" followed by a tab.
            return "[" + DateTime.Now.Hour.ToString() + ":" + DateTime.Now.Minute.ToString() + ":" + DateTime.Now.Second.ToString() + "]" + "\t";
        }

        /// <summary>
        /// Add a new DeviceError to the Dialog
        /// </summary>
        public void AddError(BaseDevice.CommandTyp t, object details)
        {
            try
            {
                Update1 d = new Update1(UpdateData1);
                // Invoke blocks until the update has run on the UI thread; if the form has no
                // handle yet or is disposed it throws, and the error is dropped.
                this.Invoke(d, new object[] { t, details });
            }
            catch (Exception)
            {
            }
        }

        void UpdateData1(BaseDevice.CommandTyp t, object details)
        {
            try
            {
                MessageText.Text = ResourceControl.GetString("DeviceError") + t.ToString();
                LastErrorList.Items.Add(GetTimeSpamt() + " " + t.ToString());
                // The key is the list text, which OnSelectError uses for lookup. The same caption
                // twice within one second gives a duplicate key: Add throws after the list row was
                // added, so selecting that row shows the earlier message and ErrorCount does not
                // count it.
                Errors.Add(GetTimeSpamt() + " " + t.ToString(), MessageText.Text);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Add a new DeviceError to the Dialog
        /// </summary>
        public void AddError(BaseDevice.ErrorCode e, object details)
        {
            try
            {
                Update2 d = new Update2(UpdateData2);
                this.Invoke(d, new object[] { e, details });
            }
            catch (Exception)
            {
            }
            
        }
       
        void UpdateData2(BaseDevice.ErrorCode e, object details)
        {
            try
            {
                // A null details throws here, before anything is shown or stored.
                MessageText.Text = details.ToString() + "   " + e.ToString();
                LastErrorList.Items.Add(GetTimeSpamt() + " " + details.ToString());
                Errors.Add(GetTimeSpamt() + " " + details.ToString(), MessageText.Text);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Add a new Error to ths Dialog
        /// </summary>
        public void AddError(string message, string caption)
        {

            try
            {
                Update3 d = new Update3(UpdateData3);
                this.Invoke(d, new object[] { message, caption});
            }
            catch (Exception)
            {
            }
            
        }

        void UpdateData3(string message, string caption)
        {
            try
            {
                MessageText.Text = message;
                LastErrorList.Items.Add(GetTimeSpamt() + " " + caption);
                Errors.Add(GetTimeSpamt() + " " + caption, MessageText.Text);
            }
            catch (Exception)
            {
            }
        }
       
        /// <summary>
        /// Shows the selected error aspect in the upper textbox
        /// </summary>
        private void OnSelectError(object sender, EventArgs e)
        {
            try
            {
                // SelectedIndex is -1 when nothing is selected; the indexer then throws and the
                // text is left as it was.
                MessageText.Text = Errors[(string)LastErrorList.Items[LastErrorList.SelectedIndex]];
            }
            catch (Exception)
            {
            }
        }
       
        /// <summary>
        /// Closing is always cancelled and the form hidden, so the instance and its error list stay
        /// alive to be shown again.
        /// </summary>
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            // Form cannot be closed
            e.Cancel = true;
            this.Hide();
        }
       
        /// <summary>
        /// Number of Errors in the List
        /// </summary>
        public int ErrorCount
        {
            get
            {
                return Errors.Count;
            }
        }

        /// <summary>
        /// User wants to stop all device contact
        /// </summary>
        public event StopDevices OnStopDevices
        {
            add
            {
                // Subscribers may add or remove from other threads; the lock keeps concurrent
                // changes to the combined delegate from being lost.
                lock(this)
                {
                    this.stopDevicesHandler += value;
                }
            }
            remove
            {
                lock(this)
                {
                    this.stopDevicesHandler -= value;
                }
            }
        }

        /// <summary>
        /// User wants to ignore the mistake and go on
        /// </summary>
        public event OnGoOn OnErrorGoOn
        {
            add
            {
                lock(this)
                {
                    this.goOnHandler += value;
                }
            }
            remove
            {
                lock(this)
                {
                    this.goOnHandler -= value;
                }
            }
        }
        /// <summary>
        /// Go on keeps the collected errors; only Acknowledge clears them.
        /// </summary>
        private void ButtonGoOn_Click(object sender, EventArgs e)
        {
            this.Hide();
            if (this.goOnHandler != null)
            {
                this.goOnHandler();
            }
        }

        private void ButtonCancel_Click(object sender, EventArgs e)
        {

            if (this.stopDevicesHandler != null)
            {
                this.stopDevicesHandler();
            }
            this.Hide();
        }

        private void OnAcknowledgeButt_Clicked(object sender, EventArgs e)
        {
            Errors.Clear();
            LastErrorList.Items.Clear();
            if (this.goOnHandler != null)
            {
                this.goOnHandler();
            }
            this.Hide();
        }
    }
}
