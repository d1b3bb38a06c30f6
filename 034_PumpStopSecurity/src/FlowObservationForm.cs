/*
 * Modal dialog that lets the user pick a restart sequence file and a maximal runtime through an
 * embedded SetupUI. It reports the choice as a DialogResult: Yes to activate, No to deactivate,
 * Cancel to leave things as they are. The caller sets both properties before ShowDialog and reads
 * them back after a Yes.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace PumpStopSecurity
{
    public partial class FlowObservationForm : Form
    {
        public FlowObservationForm()
        {
            InitializeComponent();

            MethodInput.MethodChanged += new EventHandler( OnInputMethodeChanged );
            AcceptButton = OKButt;
            CancelButton = CancelButt;
            CancelButton.DialogResult = DialogResult.Cancel;

            MethodInput.LabelText = Properties.Resources.RuntimeEmergencyethod;
            MethodInput.DeactivationLabelText = Properties.Resources.RuntimeMaximalRuntime;
        }

        private void OnInputMethodeChanged( object sender, EventArgs e )
        {
            // Runs on each change of the path text, including a change made by the caller through
            // PumpRestartMethod. OK is disabled whenever the path names no existing file.
            OKButt.Enabled = File.Exists( PumpRestartMethod );
        }

        public string PumpRestartMethod
        {
            get { return MethodInput.MethodFileName; }
            set { MethodInput.MethodFileName = value; }
        }

        public double MaximalRuntime
        {
            get { return MethodInput.DeactivationTime; }
            set { MethodInput.DeactivationTime = value; }
        }

        private void OKButt_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Yes;
        }

        private void deactivateButt_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.No;
        }
    }
}
