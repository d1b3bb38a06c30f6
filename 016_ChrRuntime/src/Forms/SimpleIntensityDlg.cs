using System;
using System.Drawing;
using System.Windows.Forms;

namespace ChrRuntime
{
    /// <summary>The intensity range of the DAD view (colour scale and Y scale, AquiFormDAD).</summary>
    public class SimpleIntensityDlg : Form
    {
        private Label MinLBL;
        private NumericUpDown MinNUD;
        private Label MaxLBL;
        private NumericUpDown MaxNUD;
        private Button OkButt;
        private Button CancelButt;

        public float Min { get { return (float)MinNUD.Value; } set { MinNUD.Value = (decimal)value; } }
        public float Max { get { return (float)MaxNUD.Value; } set { MaxNUD.Value = (decimal)value; } }

        public SimpleIntensityDlg()
        {
            InitializeComponent();
        }

        private void OnOk(object sender, EventArgs e)
        {
            if (MaxNUD.Value <= MinNUD.Value)
            {
                MessageBox.Show(this, "The maximum must be above the minimum.", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            MinLBL = new Label();
            MinNUD = new NumericUpDown();
            MaxLBL = new Label();
            MaxNUD = new NumericUpDown();
            OkButt = new Button();
            CancelButt = new Button();
            SuspendLayout();
            MaxLBL.Text = "Maximum:";
            MaxLBL.Location = new Point(12, 15);
            MaxLBL.Size = new Size(70, 20);
            MaxNUD.Location = new Point(88, 12);
            MaxNUD.Size = new Size(110, 20);
            MinLBL.Text = "Minimum:";
            MinLBL.Location = new Point(12, 43);
            MinLBL.Size = new Size(70, 20);
            MinNUD.Location = new Point(88, 40);
            MinNUD.Size = new Size(110, 20);
            foreach (NumericUpDown n in new NumericUpDown[] { MinNUD, MaxNUD })
            {
                n.DecimalPlaces = 2;
                n.Minimum = -1000000;
                n.Maximum = 1000000;
            }
            OkButt.Text = "OK";
            OkButt.Location = new Point(42, 75);
            OkButt.Size = new Size(75, 23);
            OkButt.Click += OnOk;
            CancelButt.Text = "Cancel";
            CancelButt.DialogResult = DialogResult.Cancel;
            CancelButt.Location = new Point(123, 75);
            CancelButt.Size = new Size(75, 23);
            ClientSize = new Size(212, 110);
            Controls.AddRange(new Control[] { MaxLBL, MaxNUD, MinLBL, MinNUD, OkButt, CancelButt });
            AcceptButton = OkButt;
            CancelButton = CancelButt;
            Text = "Intensity";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }
    }
}
