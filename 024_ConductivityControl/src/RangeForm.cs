using System.Windows.Forms;

namespace ConductivityControl
{
    /// <summary>
    /// Asks for the detector range from the control panel's toolbar. The range is the index into
    /// the seventeen labels, in the order that the method function 6003 lists them.
    /// </summary>
    public partial class RangeForm : Form
    {
        internal static readonly string[] RangeNames = { "0.05 µs", "0.1 µs", "0.2 µs", "0.5 µs", "1.0 µs", "2.0 µs", "5.0 µs", "10 µs", "20 µs",
            "50 µs", "100 µs", "200 µs", "500 µs", "1000 µs", "2000 µs", "5000 µs", "10000 µs" };

        public RangeForm()
        {
            InitializeComponent();
            RangeComboBox.Items.AddRange(RangeNames);
        }

        public int Range
        {
            get { return RangeComboBox.SelectedIndex; }
            set { RangeComboBox.SelectedIndex = value; }
        }
    }
}
