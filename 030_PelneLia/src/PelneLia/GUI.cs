/*
 * A settings control for picking the detector's serial port, whose only state is the PortNUD
 * spinner (minimum 1, initial 1). SetConfig reads a semicolon-separated string into the spinner,
 * and GetConfig writes it back as Port(n), so a saved string restores the same port. The Search
 * button probes COM1 to COM16 on the UI thread and, on a hit, sets the same spinner.
 */
using System;
using System.Windows.Forms;
using System.IO.Ports;
using System.Threading;


//                PARAMETERS
//------------------------------------
// Port = <Serial Port Number>
//------------------------------------
//------------------------------------
namespace PelneLia
{
    public class GUI : System.Windows.Forms.UserControl
    {
        public GUI() : base()
        {
            InitializeComponent();
        }

        private System.Windows.Forms.Label    PortLBL;
        private System.Windows.Forms.NumericUpDown  PortNUD;


        //-----------------------------
        //          SetConfig
        //-----------------------------


        public void SetConfig(string cfg)
        {
            int i;
            string buf;
            // Used when the port entry has no digits or the spinner rejects its number.
            int defaultPort=1;
            String[] prmlist; 

            // A null string leaves the current port untouched.
            if (cfg == null)
                return;

            // Each entry is handled on its own, and entries naming neither keyword are ignored. A
            // later PORT entry overrides an earlier one.
            prmlist = cfg.Split(';');

            for (i = 0; i < prmlist.Length; i++)
            {
                // All digits in the entry are joined wherever they sit, so Port(3) yields 3 and
                // Port(1)2 yields 12.
                buf="";
                // get value substring
                for (int nChar=0; nChar < prmlist[i].Length; nChar++)
                    if (Char.IsDigit(prmlist[i][nChar]))
                        buf += prmlist[i][nChar];

                // store in right variable
                if (prmlist[i].ToUpper().Contains("PORT"))
                {
                    // int.Parse throws on an empty digit string, and setting Value throws below
                    // the minimum of 1, so both Port() and Port(0) end up as port 1.
                    try
                    {
                        Decimal a = int.Parse(buf);
                        this.PortNUD.Value = a;
                    }
                    catch (Exception)
                    {
                        Decimal a = defaultPort;
                        this.PortNUD.Value = a;
                    }
                }
                else if (prmlist[i].ToUpper().Contains("WAVELENGTH"))
                {
                    try
                    {
                    }
                    catch (Exception)
                    {}
                }

            }
        }

        //-----------------------------
        //          GetConfig
        //-----------------------------


        public string GetConfig()
        {
            // The cast drops any fraction, and SetConfig reads the digits back to get the same
            // number.
            string wl = "Port("+((int)this.PortNUD.Value).ToString()+")";
            return wl;
        }

        //-----------------------------
        //          Dispose()
        //-----------------------------


        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit dispose, and the finally still
            // disposes the base control if that step throws.
            if (disposing)
            {
                try
                {
                    if (components != null)
                        components.Dispose();
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
            else
            {
                base.Dispose(disposing);
            }

        }

        //-------------------------------------------
        //-------------------------------------------

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.PortLBL = new System.Windows.Forms.Label();
            this.PortNUD = new System.Windows.Forms.NumericUpDown();
            this.SearchButt = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.PortNUD)).BeginInit();
            this.SuspendLayout();
            // 
            // PortLBL
            // 
            this.PortLBL.AutoSize = true;
            this.PortLBL.Location = new System.Drawing.Point(19, 17);
            this.PortLBL.Name = "PortLBL";
            this.PortLBL.Size = new System.Drawing.Size(58, 13);
            this.PortLBL.TabIndex = 0;
            this.PortLBL.Text = "Serial Port:";
            // 
            // PortNUD
            // 
            this.PortNUD.Location = new System.Drawing.Point(101, 15);
            this.PortNUD.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.PortNUD.Name = "PortNUD";
            this.PortNUD.Size = new System.Drawing.Size(49, 20);
            this.PortNUD.TabIndex = 1;
            this.PortNUD.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // SearchButt
            // 
            this.SearchButt.Location = new System.Drawing.Point(168, 14);
            this.SearchButt.Name = "SearchButt";
            this.SearchButt.Size = new System.Drawing.Size(51, 23);
            this.SearchButt.TabIndex = 2;
            this.SearchButt.Text = "Search";
            this.SearchButt.UseVisualStyleBackColor = true;
            this.SearchButt.Click += new System.EventHandler(this.SearchButt_Click);
            // 
            // GUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.SearchButt);
            this.Controls.Add(this.PortNUD);
            this.Controls.Add(this.PortLBL);
            this.Name = "GUI";
            this.Size = new System.Drawing.Size(237, 53);
            ((System.ComponentModel.ISupportInitialize)(this.PortNUD)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.Button SearchButt;
        private System.ComponentModel.Container components = null;

        private void SearchButt_Click(object sender, EventArgs e)
        {

            String portname;
            Form mForm = null;
            int portnumber = -1;
            SerialPort port ;

            port = null;
            portname = null;
            portnumber = -1;

            // This is a modeless status window with no control box. DoEvents lets it paint before
            // the blocking probe loop, because no further messages are handled until that loop
            // ends.
            mForm = new Form();
            mForm.Text = "Auto Search";

            System.Windows.Forms.Label mLabel = new System.Windows.Forms.Label();
            mLabel.Dock = DockStyle.Fill;
            mLabel.Text = "Searching PelneLia Detector...";
            mLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            mForm.Controls.Add(mLabel);
            mForm.Height = 70;
            mForm.Width = 250;
            mForm.FormBorderStyle = FormBorderStyle.FixedSingle;
            mForm.StartPosition = FormStartPosition.CenterScreen;
            mForm.ControlBox = false;
            mForm.Show(this);
            Application.DoEvents();

            // Ports are tried from COM1 to COM16 at 9600 baud, 8N1, with a 500 ms wait for each. A
            // full miss therefore freezes the UI for at least 8 seconds.
            for (int i = 0; i < 16; i++)
            {
                try
                {
                    portname = "COM" + (i + 1).ToString();
                    port = new SerialPort(portname, 9600, Parity.None, 8, StopBits.One);
                    port.Open();
                    Thread.Sleep(500);
                    string buffer = port.ReadExisting();
                    // A port counts as the detector when more than 5 characters arrive unprompted
                    // during the wait, and the first such port wins.
                    if (buffer.Length > 5)
                    {
                        portnumber = i + 1;
                        port.Close();
                        break;
                    }
                    else
                        port.Close();
                }
                catch (Exception)
                {}
            }

            mForm.Close();
            // portnumber stays -1 unless a port matched, so the spinner changes only on success.
            if (portnumber > 0)
            {
                MessageBox.Show(this, "PelneLia Detector was found on Port " + portnumber + ".", "Device found...", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                decimal z = portnumber;
                PortNUD.Value = z;
            }
            else
            { MessageBox.Show(this, "PelneLia Detector was not found.", "Device found...", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);}
        }

    }
}
