using System.Windows.Forms;

namespace ConductivityControl
{
    /// <summary>
    /// Asks for an on/off value (autozero, reverse) from the control panel's toolbar.
    /// </summary>
    public partial class YesNoForm : Form
    {
        public YesNoForm()
        {
            InitializeComponent();
        }

        public void SetTitleName(string Title)
        {
            Text = Title;
        }

        public bool Value
        {
            get { return OnRadioButton.Checked; }
            set { OnRadioButton.Checked = value; OffRadioButton.Checked = !value; }
        }
    }
}
