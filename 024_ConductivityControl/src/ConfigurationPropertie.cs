using System.Windows.Forms;

namespace ConductivityControl
{
    /// <summary>
    /// The configurator's settings page: serial port, range, temperature compensation, and
    /// autozero and reverse at start.
    /// </summary>
    public partial class ConfigurationPropertie : UserControl
    {
        public ConfigurationPropertie()
        {
            InitializeComponent();
            RangeComboBox.Items.AddRange(RangeForm.RangeNames);
        }

        public int Port
        {
            get { return (int)PortNUD.Value; }
            set { PortNUD.Value = value; }
        }

        public int Range
        {
            get { return RangeComboBox.SelectedIndex; }
            set { RangeComboBox.SelectedIndex = value; }
        }

        public int Temperature
        {
            get { return (int)TemperatureNUD.Value; }
            set { TemperatureNUD.Value = value; }
        }

        public bool Autozero
        {
            get { return AutozeroCheckBox.Checked; }
            set { AutozeroCheckBox.Checked = value; }
        }

        public bool Reverse
        {
            get { return ReverseCheckBox.Checked; }
            set { ReverseCheckBox.Checked = value; }
        }
    }
}
