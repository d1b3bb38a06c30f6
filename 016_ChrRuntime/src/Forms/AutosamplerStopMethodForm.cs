using System;
using System.Drawing;
using System.Windows.Forms;

namespace ChrRuntime
{
    /// <summary>Asks what a stop during an autosampler sequence ends (MainForm.OnStopMethod).</summary>
    public class AutosamplerStopMethodForm : Form
    {
        private RadioButton CurrentRB;
        private RadioButton AutosamplerRB;
        private RadioButton MethodRB;
        private Button OkButt;
        private Button CancelButt;

        public AutosamplerStopMethodForm()
        {
            InitializeComponent();
        }

        public MainForm.AcquisitionStopMode ReturnValue
        {
            get
            {
                if (CurrentRB.Checked)
                    return MainForm.AcquisitionStopMode.StopCurrentAcquisition;
                if (AutosamplerRB.Checked)
                    return MainForm.AcquisitionStopMode.StopAutosampler;
                return MainForm.AcquisitionStopMode.StopMethod;
            }
        }

        private void InitializeComponent()
        {
            CurrentRB = new RadioButton();
            AutosamplerRB = new RadioButton();
            MethodRB = new RadioButton();
            OkButt = new Button();
            CancelButt = new Button();
            SuspendLayout();
            CurrentRB.Text = "Stop the current acquisition, go on with the next injection";
            CurrentRB.Location = new Point(12, 12);
            CurrentRB.Size = new Size(360, 22);
            CurrentRB.Checked = true;
            AutosamplerRB.Text = "Finish the current acquisition, then end the sequence";
            AutosamplerRB.Location = new Point(12, 38);
            AutosamplerRB.Size = new Size(360, 22);
            MethodRB.Text = "Stop the acquisition and the sequence now";
            MethodRB.Location = new Point(12, 64);
            MethodRB.Size = new Size(360, 22);
            OkButt.Text = "OK";
            OkButt.DialogResult = DialogResult.OK;
            OkButt.Location = new Point(216, 100);
            OkButt.Size = new Size(75, 23);
            CancelButt.Text = "Cancel";
            CancelButt.DialogResult = DialogResult.Cancel;
            CancelButt.Location = new Point(297, 100);
            CancelButt.Size = new Size(75, 23);
            ClientSize = new Size(384, 135);
            Controls.AddRange(new Control[] { CurrentRB, AutosamplerRB, MethodRB, OkButt, CancelButt });
            AcceptButton = OkButt;
            CancelButton = CancelButt;
            Text = "Stop";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }
    }
}
