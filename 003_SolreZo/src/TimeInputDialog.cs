using System;
using System.Drawing;
using System.Windows.Forms;

namespace SolreZo
{
    /// <summary>
    /// Asks for a time in minutes (the lock and the inactivity time).
    /// </summary>
    public class TimeInputDialog : Form
    {
        private Label InputLabel;
        private NumericUpDown TimeInput;
        private Label UnitLabel;
        private Button OKButt;
        private Button CancelButt;

        public TimeInputDialog()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.InputLabel = new Label();
            this.TimeInput = new NumericUpDown();
            this.UnitLabel = new Label();
            this.OKButt = new Button();
            this.CancelButt = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.TimeInput)).BeginInit();
            this.SuspendLayout();
            // 
            // InputLabel
            // 
            this.InputLabel.AutoSize = true;
            this.InputLabel.Location = new Point(12, 15);
            // 
            // TimeInput
            // 
            this.TimeInput.DecimalPlaces = 1;
            this.TimeInput.Location = new Point(12, 35);
            this.TimeInput.Maximum = new decimal(100000);
            this.TimeInput.Size = new Size(100, 20);
            this.TimeInput.TabIndex = 0;
            // 
            // UnitLabel
            // 
            this.UnitLabel.AutoSize = true;
            this.UnitLabel.Location = new Point(118, 37);
            this.UnitLabel.Text = "min";
            // 
            // OKButt
            // 
            this.OKButt.DialogResult = DialogResult.OK;
            this.OKButt.Location = new Point(124, 70);
            this.OKButt.Size = new Size(75, 23);
            this.OKButt.TabIndex = 1;
            this.OKButt.Text = "OK";
            // 
            // CancelButt
            // 
            this.CancelButt.DialogResult = DialogResult.Cancel;
            this.CancelButt.Location = new Point(205, 70);
            this.CancelButt.Size = new Size(75, 23);
            this.CancelButt.TabIndex = 2;
            this.CancelButt.Text = "Cancel";
            // 
            // TimeInputDialog
            // 
            this.AcceptButton = this.OKButt;
            this.CancelButton = this.CancelButt;
            this.ClientSize = new Size(292, 105);
            this.Controls.Add(this.InputLabel);
            this.Controls.Add(this.TimeInput);
            this.Controls.Add(this.UnitLabel);
            this.Controls.Add(this.OKButt);
            this.Controls.Add(this.CancelButt);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.TimeInput)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>The text above the input.</summary>
        public string Label
        {
            get { return InputLabel.Text; }
            set { InputLabel.Text = value; }
        }

        /// <summary>The time in minutes.</summary>
        public double InputTime
        {
            get { return (double)TimeInput.Value; }
            set { TimeInput.Value = Math.Min(TimeInput.Maximum, Math.Max(TimeInput.Minimum, (decimal)value)); }
        }
    }
}
