using System;
using System.Drawing;
using System.Windows.Forms;

namespace ChrRuntime
{
    /// <summary>Asks for the pump flow in ml/min (the device control panel's and 037's flow button).</summary>
    public class SetFlow : Form
    {
        private Label FlowLBL;
        private NumericUpDown FlowNUD;
        private Button OkButt;
        private Button CancelButt;

        public SetFlow()
        {
            InitializeComponent();
        }

        /// <summary>The flow in ml/min; a value outside 0 to 100 throws, as the dialog's range does.</summary>
        public float Flow
        {
            get { return (float)FlowNUD.Value; }
            set { FlowNUD.Value = (decimal)value; }
        }

        private void InitializeComponent()
        {
            FlowLBL = new Label();
            FlowNUD = new NumericUpDown();
            OkButt = new Button();
            CancelButt = new Button();
            SuspendLayout();
            FlowLBL.Text = "Flow [ml/min]:";
            FlowLBL.Location = new Point(12, 16);
            FlowLBL.Size = new Size(90, 20);
            FlowNUD.Location = new Point(108, 14);
            FlowNUD.Size = new Size(100, 20);
            FlowNUD.DecimalPlaces = 3;
            FlowNUD.Increment = 0.1M;
            FlowNUD.Maximum = 100;
            FlowNUD.Minimum = 0;
            FlowNUD.Value = 1;
            OkButt.Text = "OK";
            OkButt.DialogResult = DialogResult.OK;
            OkButt.Location = new Point(52, 50);
            OkButt.Size = new Size(75, 23);
            CancelButt.Text = "Cancel";
            CancelButt.DialogResult = DialogResult.Cancel;
            CancelButt.Location = new Point(133, 50);
            CancelButt.Size = new Size(75, 23);
            ClientSize = new Size(222, 85);
            Controls.AddRange(new Control[] { FlowLBL, FlowNUD, OkButt, CancelButt });
            AcceptButton = OkButt;
            CancelButton = CancelButt;
            Text = "Set Flow";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }
    }
}
