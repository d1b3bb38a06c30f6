using System.Windows.Forms;

namespace ConductivityControl
{
    /// <summary>
    /// Asks for the temperature compensation value from the control panel's toolbar.
    /// </summary>
    public partial class TemperatureForm : Form
    {
        public TemperatureForm()
        {
            InitializeComponent();
        }

        public int Temperature
        {
            get { return (int)TemperatureNUD.Value; }
            set { TemperatureNUD.Value = value; }
        }
    }
}
