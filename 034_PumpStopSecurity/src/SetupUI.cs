/*
 * User control that exposes a sequence file path and a deactivation time as properties backed by a
 * text box and a numeric up-down. Both the configurator page and the observation dialog use it.
 * MethodChanged fires on each change of the path text, whether the change is typed, set through
 * MethodFileName, or chosen in the browse dialog.
 */
using System;
using System.Windows.Forms;

namespace PumpStopSecurity
{
    public partial class SetupUI : UserControl
    {
        public event EventHandler MethodChanged;

        public SetupUI()
        {
            InitializeComponent();
        }

        public string MethodFileName
        {
            get { return txtMethodePath.Text; }
            set { txtMethodePath.Text = value; }
        }

        public double DeactivationTime
        {
            get { return (double)DeactivationNUD.Value; }
            // Converted to decimal for the up-down, whose maximum is 100000; a larger value makes
            // the setter throw.
            set { DeactivationNUD.Value = (decimal)value; }
        }

        private void BrowseButton_Click( object sender, EventArgs e )
        {
            OpenFileDialog dialog = new OpenFileDialog();

            // Only .csq files are offered. Choosing one sets the path text and so raises
            // MethodChanged.
            dialog.Filter = "Sequence Files(*.csq)|*.csq";
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                MethodFileName = dialog.FileName;

            }
        }

        public string LabelText
        {
            get { return lblMethod.Text; }
            set { lblMethod.Text = value; }
        }

        public string DeactivationLabelText
        {
            get { return lblDeactivationTitle.Text; }
            set { lblDeactivationTitle.Text = value; }
        }

        private void OnTextChanged(object sender, EventArgs e)
        {
            if( MethodChanged != null )
            {
                MethodChanged(this, EventArgs.Empty);
            }
        }
    }
}
