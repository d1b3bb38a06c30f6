/*
 * A settings panel that edits the network box addresses of a shared ConfigurationFile, together
 * with the ADC source settings held by an embedded ADCSourcePropertie child. BeforShow must run
 * before each showing, because it hands the child its configuration and shows only the address
 * slots that the configuration uses. OK first asks the child to store its data, then writes the
 * edited addresses back and reads the box serials on a worker thread while a modal loading form is
 * shown. The worker writes the serials into the same configuration and closes the form through
 * Invoke. Every exit ends by raising OnHideMe, which lets the owner hide the panel.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using SolbeVo.Configuration;
using System.Resources;
using System.Reflection;

namespace SytaRio
{

    public class NetBoxPropertie : UserControl, ConfigurationPropertieControl
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(NetBoxPropertie));
			this.Net1AdressLBL = new System.Windows.Forms.Label();
			this.NetBoxURL1EB = new System.Windows.Forms.TextBox();
			this.NetBoxURL2EB = new System.Windows.Forms.TextBox();
			this.Net2AdressLBL = new System.Windows.Forms.Label();
			this.OKButt = new System.Windows.Forms.Button();
			this.TitleLBL = new System.Windows.Forms.Label();
			this.ExitButton = new ExitButton();
			this.ADCSourcePropertieControl = new ADCSourcePropertie();
			this.NetBoxSearch2Butt = new System.Windows.Forms.Button();
			this.NetBoxSearch1Butt = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// Net1AdressLBL
			// 
			resources.ApplyResources(this.Net1AdressLBL, "Net1AdressLBL");
			this.Net1AdressLBL.Name = "Net1AdressLBL";
			// 
			// NetBoxURL1EB
			// 
			resources.ApplyResources(this.NetBoxURL1EB, "NetBoxURL1EB");
			this.NetBoxURL1EB.Name = "NetBoxURL1EB";
			// 
			// NetBoxURL2EB
			// 
			resources.ApplyResources(this.NetBoxURL2EB, "NetBoxURL2EB");
			this.NetBoxURL2EB.Name = "NetBoxURL2EB";
			// 
			// Net2AdressLBL
			// 
			resources.ApplyResources(this.Net2AdressLBL, "Net2AdressLBL");
			this.Net2AdressLBL.Name = "Net2AdressLBL";
			// 
			// OKButt
			// 
			resources.ApplyResources(this.OKButt, "OKButt");
			this.OKButt.Name = "OKButt";
			this.OKButt.UseVisualStyleBackColor = true;
			this.OKButt.Click += new System.EventHandler(this.OKButt_Click);
			// 
			// TitleLBL
			// 
			resources.ApplyResources(this.TitleLBL, "TitleLBL");
			this.TitleLBL.ForeColor = System.Drawing.Color.White;
			this.TitleLBL.Name = "TitleLBL";
			// 
			// ExitButton
			// 
			this.ExitButton.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.ExitButton, "ExitButton");
			this.ExitButton.Name = "ExitButton";
			this.ExitButton.Click += new System.EventHandler(this.OnExitClicked);
			// 
			// ADCSourcePropertieControl
			// 
			this.ADCSourcePropertieControl.Config = null;
			resources.ApplyResources(this.ADCSourcePropertieControl, "ADCSourcePropertieControl");
			this.ADCSourcePropertieControl.Name = "ADCSourcePropertieControl";
			// 
			// NetBoxSearch2Butt
			// 
			resources.ApplyResources(this.NetBoxSearch2Butt, "NetBoxSearch2Butt");
			this.NetBoxSearch2Butt.Name = "NetBoxSearch2Butt";
			this.NetBoxSearch2Butt.UseVisualStyleBackColor = true;
			this.NetBoxSearch2Butt.Click += new System.EventHandler(this.OnSelectNetBox);
			// 
			// NetBoxSearch1Butt
			// 
			resources.ApplyResources(this.NetBoxSearch1Butt, "NetBoxSearch1Butt");
			this.NetBoxSearch1Butt.Name = "NetBoxSearch1Butt";
			this.NetBoxSearch1Butt.UseVisualStyleBackColor = true;
			this.NetBoxSearch1Butt.Click += new System.EventHandler(this.OnSelectNetBox);
			// 
			// NetBoxPropertie
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.NetBoxSearch2Butt);
			this.Controls.Add(this.NetBoxSearch1Butt);
			this.Controls.Add(this.TitleLBL);
			this.Controls.Add(this.ExitButton);
			this.Controls.Add(this.OKButt);
			this.Controls.Add(this.NetBoxURL2EB);
			this.Controls.Add(this.Net2AdressLBL);
			this.Controls.Add(this.NetBoxURL1EB);
			this.Controls.Add(this.Net1AdressLBL);
			this.Controls.Add(this.ADCSourcePropertieControl);
			this.DoubleBuffered = true;
			this.Name = "NetBoxPropertie";
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaint);
			this.ResumeLayout(false);
			this.PerformLayout();

        }

        #endregion

        private IContainer components;
        private ADCSourcePropertie ADCSourcePropertieControl;
        private Label Net1AdressLBL;
        private TextBox NetBoxURL1EB;
        private TextBox NetBoxURL2EB;
        private Label Net2AdressLBL;
        private Button OKButt;
        private ExitButton ExitButton;
        private Label TitleLBL;
        private Button NetBoxSearch1Butt;
        private Button NetBoxSearch2Butt;

        /// <summary>
        /// Shared with the worker thread, which writes Board1Serial and Board2Serial into it while
        /// the loading dialog is open.
        /// </summary>
        ConfigurationFile _Config;
        System.Drawing.Brush _Background;
        /// <summary>
        /// The modal form shown during the serial read. It is created by OK and closed and disposed
        /// by CloseLoadingForm on the UI thread.
        /// </summary>
        LoadingForm _LoadingDisplay;
        /// <summary>
        /// The worker sets this to null just before it asks for the dialog to close, so a non-null
        /// value after the dialog means the read had not finished.
        /// </summary>
        System.Threading.Thread _Loader;
        /// <summary>
        /// When true, OK neither writes addresses nor reads serials. It only stores the child's
        /// data and hides the panel.
        /// </summary>
        bool _bReprocessView;
        /// <summary>
        /// Supplies the localized texts of the serial read error boxes.
        /// </summary>
        ResourceManager _rm;

        public NetBoxPropertie(ConfigurationFile cfg)
        {
            InitializeComponent();
            _rm = new ResourceManager("SytaRio.LocalStrings.Strings", Assembly.GetExecutingAssembly());
            _Config = cfg;
            _bReprocessView = false;
            // This runs after InitializeComponent so that Width and Height already hold the size
            // taken from the resources. The gradient stays fixed to that size.
            SetupBackground();
        }
        private void SetupBackground()
        {
            // Both colours here are placeholders because InterpolationColors below replaces them.
            _Background = new LinearGradientBrush(
                new System.Drawing.Rectangle(0, 0, Width, Height),
                System.Drawing.Color.White,
                System.Drawing.Color.White,
                LinearGradientMode.Vertical);

            ColorBlend blend = new ColorBlend();
            // Positions 0 and 0.06 share the first colour, and positions 0.075 and 1 share the
            // second. For a height of 400 this gives a solid band from 0 to 24 px, a blend from 24
            // to 30 px, and the second colour down to the bottom.
            blend.Positions = new float[4] { 0.0f, 0.06f, 0.075f, 1.0f };
            blend.Colors = new System.Drawing.Color[4] {   
                System.Drawing.Color.FromArgb(240, 39, 126, 158),
                System.Drawing.Color.FromArgb(240, 39, 126, 158),
                System.Drawing.Color.FromArgb(240, 184, 197, 204),
                System.Drawing.Color.FromArgb(240, 184, 197, 204) };
            ((LinearGradientBrush)_Background).InterpolationColors = blend;
        }
        private void HideMe()
        {
            if (OnHideMe != null)
                OnHideMe(this);
        }

        /// <summary>
        /// The child's Config is null from InitializeComponent until this runs. Each call reloads
        /// the text boxes from the configuration and drops any unsaved edits.
        /// </summary>
        public void BeforShow(bool bReprocessView)
        {
            _bReprocessView = bReprocessView;
            ADCSourcePropertieControl.ReprocessView = bReprocessView;
            ADCSourcePropertieControl.Config = _Config;

            // With no net source, all six address controls are hidden. The child still receives
            // the configuration above.
            if (_Config.NetSource == null)
            {
                Net1AdressLBL.Hide();
                NetBoxURL1EB.Hide();
                Net2AdressLBL.Hide();
                NetBoxURL2EB.Hide();
                NetBoxSearch1Butt.Hide();
                NetBoxSearch2Butt.Hide();
                return;
            }
            // A null URL marks an unused slot. An empty string counts as used and is shown.
            if (_Config.NetSource.Url1 != null)
            {
                Net1AdressLBL.Show();
                NetBoxSearch1Butt.Show();
                NetBoxURL1EB.Show();
                NetBoxURL1EB.Text = _Config.NetSource.Url1;
            }
            else
            {
                Net1AdressLBL.Hide();
                NetBoxSearch1Butt.Hide();
                NetBoxURL1EB.Hide();
            }
            if (_Config.NetSource.Url2 != null)
            {
                Net2AdressLBL.Show();
                NetBoxURL2EB.Show();
                NetBoxSearch2Butt.Show();
                NetBoxURL2EB.Text = _Config.NetSource.Url2;
            }
            else
            {
                NetBoxSearch2Butt.Hide();
                Net2AdressLBL.Hide();
                NetBoxURL2EB.Hide();
            }
        }
        public bool IsOnlyFunction() { return false; }
        public event ConfigurationElementManager.HidePropertie OnHideMe;
        private void OnExitClicked(object sender, EventArgs e)
        {
            HideMe();
        }

        private void OnPaint(object sender, PaintEventArgs e)
        {
            System.Drawing.Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.HighQuality;

            ConfigurationView.DrawRoundedRectangle(
								g, 0, 0, Width, 
								Height, 35, _Background, null);
        }

        private void OKButt_Click(object sender, EventArgs e)
        {
            // A false result stops the handler before anything is written and leaves the panel
            // open.
            if (!ADCSourcePropertieControl.StoreControlData())
            {
                MessageBox.Show("Invalid values");
                return;
            }
            // Without a net source there are no addresses to write or serials to read.
            if (_bReprocessView == false && _Config.NetSource != null)
            {
                // Only slots that already hold a URL are overwritten. Unused slots stay null. A
                // changed address drops the serial of the box that stood there.
                if (_Config.NetSource.Url1 != null)
                {
                    // For example, if Url1 is "a" and the box now holds "b", Board1Serial becomes
                    // null and Url1 becomes "b". Unchanged text keeps the stored serial.
                    if (_Config.NetSource.Url1 != NetBoxURL1EB.Text)
                        _Config.ADCSource.Board1Serial = null;
                    _Config.NetSource.Url1 = NetBoxURL1EB.Text;
                }
                if (_Config.NetSource.Url2 != null)
                {
                    if (_Config.NetSource.Url2 != NetBoxURL2EB.Text)
                        _Config.ADCSource.Board2Serial = null;
                    _Config.NetSource.Url2 = NetBoxURL2EB.Text;
                }
                _LoadingDisplay = new LoadingForm();
                _LoadingDisplay.Text = "Loading Serials";

                // The worker reads the URLs that were just written above, so the order of these
                // steps matters.
                _Loader = new System.Threading.Thread(LoadNetSerial);
                _Loader.Start();
                // ShowDialog blocks here but keeps pumping messages, so the worker's Invoke of
                // CloseLoadingForm can run and end the dialog.
                _LoadingDisplay.ShowDialog(this);
                // On the normal path the worker has already cleared _Loader. Any exception thrown
                // by Abort is ignored.
                if (_Loader != null)
                {
                    try
                    {
                        _Loader.Abort();
                    }
                    catch (Exception)
                    {
                    }
                }
                // A used slot whose serial is still null was not read. The worker never clears a
                // serial, so a serial stored earlier for the same address suppresses this message.
                if (_Config.NetSource.Url1 != null && _Config.ADCSource.Board1Serial == null)
                {
                    MessageBox.Show(this,  _rm.GetString("NetBoxSerial1ReadError"), 
                        _rm.GetString("MessageBoxTitle"), 
                        MessageBoxButtons.OK, 
                        MessageBoxIcon.Error);

                }
                if (_Config.NetSource.Url2 != null && _Config.ADCSource.Board2Serial == null)
                {
                    MessageBox.Show(this, _rm.GetString("NetBoxSerial2ReadError"), 
                        _rm.GetString("MessageBoxTitle"), 
                        MessageBoxButtons.OK, 
                        MessageBoxIcon.Error);
                }
            }

            // The panel is also hidden when reprocessing or when there is no net source.
            HideMe();
        }

        #region thread for reading Box Serials independant of GUI
        /// <summary>
        /// Runs on the worker thread. Only non-null serials are stored, so a failed read keeps
        /// whatever serial was there before.
        /// </summary>
        private void LoadNetSerial()
        {
            string serial1, serial2;
            ConfigurationView.GetSerial(
                out serial1, out serial2,
                _Config.NetSource.Url1, 
                _Config.NetSource.Url2
                );
            
            if ((serial1) != null)
            {
                _Config.ADCSource.Board1Serial = serial1;
            }
            if ((serial2) != null)
            {
                _Config.ADCSource.Board2Serial = serial2;
            }
            
            _Loader = null;
            // The loading form belongs to the UI thread, so closing it is marshalled there. Invoke
            // waits until CloseLoadingForm has run.
            this.Invoke(new System.Threading.ThreadStart(CloseLoadingForm));
        }
        void CloseLoadingForm()
        {
            // The null check makes a second call do nothing.
            if (_LoadingDisplay != null)
            {
                _LoadingDisplay.Close();
                _LoadingDisplay.Dispose();
                _LoadingDisplay = null;
            }
        }
        #endregion


        /// <summary>
        /// Both search buttons share this handler, and the sender picks which text box receives the
        /// URL. A null result leaves both boxes unchanged.
        /// </summary>
        private void OnSelectNetBox(object sender, EventArgs e)
        {
            string url = SelectNetBox();
            if (url != null)
            {
                if (NetBoxSearch1Butt == sender)
                {
                    NetBoxURL1EB.Text = url;
                }
                else if (NetBoxSearch2Butt == sender)
                {
                    NetBoxURL2EB.Text = url;
                }
            }
        }
        //show directory dialog where the user can select one ADC Net Box
        private string SelectNetBox()
        {
            // Any exception from creating or showing the selection form is swallowed and treated
            // like a cancel, so the result is null.
            try
            {

                SelectNetBoxForm f = new SelectNetBoxForm();
                if (f.ShowDialog(this) == DialogResult.OK)
                {
                    return f.SelectedNetBox;
                }
            }
            catch (Exception)
            {
            }
            return null;
        }

    }
}
