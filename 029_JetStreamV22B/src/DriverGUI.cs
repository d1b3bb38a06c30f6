using System;
using System.Windows.Forms;

namespace JetStreamV22B
{
    /// <summary>
    /// The driver's settings control in OvenControl's plug-in page: the serial port, carried as
    /// "Port(n)" (the form JetStream22B.Open reads), as Mistral's DriverGUI carries it.
    /// </summary>
    public partial class DriverGUI : UserControl
    {
        public DriverGUI()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Takes the digits of the parameter as the port number; without a valid one the port stays.
        /// </summary>
        public void SetParameter(string Parameter)
        {
            string n = "";
            foreach (char c in Parameter)
            {
                if (Char.IsDigit(c))
                    n += c;
            }
            try
            {
                PortNUD.Value = int.Parse(n);
            }
            catch (Exception)
            { }
        }

        public string GetParameter()
        {
            return "Port(" + PortNUD.Value.ToString() + ")";
        }
    }
}
