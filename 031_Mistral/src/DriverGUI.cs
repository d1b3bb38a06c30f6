/*
 * A user control that holds the serial port number of a Mistral oven, shown in a spinner.
 * GetParameter writes it out as "Port(n)" and SetParameter reads it back. The Search button probes
 * COM1 to COM16 in turn with a SparkLinkMessage and moves the spinner to the first port whose
 * reply parses.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.IO.Ports;

namespace Mistral
{
    public partial class DriverGUI : UserControl
    {
        //Constructor
        public DriverGUI()
        {
            InitializeComponent();
        }

        public void SetParameter(string Parameter)
        {
            // Every digit in Parameter is joined in order, so "Port(3)" gives 3 and "COM1x2" gives
            // 12.
            string n = "";

            foreach (char c in Parameter)
            {
                if (Char.IsDigit(c))
                {
                    n = n + c;
                }
            }
            // An input with no digits, or a number outside the spinner's range, makes this throw.
            // The error is swallowed and the current value is kept.
            try
            {
                PortNUD.Value = int.Parse(n);
            }
            catch (Exception err)
            { }
        }

        public string GetParameter()
        {
            return "Port(" + PortNUD.Value.ToString() + ")";
        }

        private void SearchButton_Click(object sender, EventArgs e)
        {
            Form f = null;
            Label dummyControl;
            SerialPort sp;
            string str;
            string str2;
            int device = -1;
            string ver = "";

            DriverInterface.SparkLinkMessage SLM = new DriverInterface.SparkLinkMessage(50, 1, 1001,
                new byte[6] { 32, 32, 48, 49, 53, 52 });

            string msg = SLM.ToString();


            f = new Form();
            f.Text = "Auto Search";
            dummyControl = new Label();
            dummyControl.Dock = System.Windows.Forms.DockStyle.Fill;
            dummyControl.Text = "Searching Mistral Oven ...";
            dummyControl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            f.Controls.Add(dummyControl);
            f.Height = 70;
            f.Width = 100;
            f.FormBorderStyle = FormBorderStyle.FixedSingle;
            f.StartPosition = FormStartPosition.CenterScreen;
            f.ControlBox = false;            
            f.Show(this);
            // Lets the search form paint before the probe loop below blocks the UI thread.
            Application.DoEvents();

            for (int i = 0; i < 16; i++)
            {
                try
                {
                    str2 = "COM" + (i + 1).ToString();
                    sp = new SerialPort(str2, 9600, Parity.None, 8, StopBits.One);
                    sp.Open();
                    sp.Write(msg);
                    // Each port gets 500 ms to answer, so a search that finds nothing takes about
                    // 8 seconds.
                    Thread.Sleep(500);
                    str = sp.ReadExisting();

                    // Only a reply that holds character code 3 is parsed. A parse failure falls
                    // through to the Close below and the next port.
                    if (str.ToUpper().Contains(((char)3).ToString()))
                    {
                        try
                        {
                            SLM = new DriverInterface.SparkLinkMessage(str);
                            // The 4th to 6th value bytes are read as characters. For example '1',
                            // '2', '3' gives "V1.23".
                            ver = "V" + ((char)SLM.Value[3]).ToString() + "." + ((char)SLM.Value[4]).ToString() + "" + ((char)SLM.Value[5]).ToString() + "";
                            device = i + 1;
                            sp.Close();
                            break;
                        }
                        catch (Exception err) { }
                    }
                    sp.Close();
                }
                catch (Exception er) { }
            }

            f.Dispose();

            // device stays -1 unless a reply parsed, and a found port is always 1 to 16.
            if (device > 0)
            {
                MessageBox.Show(this, "Mistral " + ver + " oven was found on Port " + device.ToString() + ".", "Device found...", MessageBoxButtons.OK, MessageBoxIcon.Information);
                PortNUD.Value = device;
            }
            else
                MessageBox.Show(this, "Mistral oven was not found. Check if the device is connected and set in serial mode.", "Device not found...", MessageBoxButtons.OK, MessageBoxIcon.Information);


        }

    }

}
