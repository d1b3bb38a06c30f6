using System;
using System.Windows.Forms;

namespace Amino
{
    /// <summary>
    /// Dialog for one number, used by the toolbar for the flow and the temperatures. Configure
    /// sets the texts and the range before Value is set; OK returns DialogResult.OK.
    /// </summary>
    public class SingleParameterInput : Form
    {
        private Label DescriptionLBL;
        private NumericUpDown ValueNUD;
        private Button OKButt;
        private Button CancelButt;

        public SingleParameterInput()
        {
            InitializeComponent();
            this.AcceptButton = this.OKButt;
            this.OKButt.DialogResult = DialogResult.OK;
            this.CancelButton = this.CancelButt;
            this.CancelButt.DialogResult = DialogResult.Cancel;
        }

        public void Configure(string Title, string Description, int Decimals, float Increment, float Minimum, float Maximum, string Unit)
        {
            this.Text = Title;
            DescriptionLBL.Text = Description + Unit;
            ValueNUD.DecimalPlaces = Decimals;
            ValueNUD.Increment = (decimal)Increment;
            ValueNUD.Minimum = (decimal)Minimum;
            ValueNUD.Maximum = (decimal)Maximum;
        }

        /// <summary>
        /// A value outside the configured range is shown at the nearest limit.
        /// </summary>
        public float Value
        {
            get { return (float)ValueNUD.Value; }
            set { ValueNUD.Value = Math.Min(ValueNUD.Maximum, Math.Max(ValueNUD.Minimum, (decimal)value)); }
        }

        private void InitializeComponent()
        {
            this.DescriptionLBL = new System.Windows.Forms.Label();
            this.ValueNUD = new System.Windows.Forms.NumericUpDown();
            this.OKButt = new System.Windows.Forms.Button();
            this.CancelButt = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.ValueNUD)).BeginInit();
            this.SuspendLayout();
            // 
            // DescriptionLBL
            // 
            this.DescriptionLBL.Location = new System.Drawing.Point(12, 12);
            this.DescriptionLBL.Name = "DescriptionLBL";
            this.DescriptionLBL.Size = new System.Drawing.Size(236, 15);
            // 
            // ValueNUD
            // 
            this.ValueNUD.Location = new System.Drawing.Point(12, 34);
            this.ValueNUD.Name = "ValueNUD";
            this.ValueNUD.Size = new System.Drawing.Size(80, 20);
            this.ValueNUD.TabIndex = 0;
            // 
            // OKButt
            // 
            this.OKButt.Location = new System.Drawing.Point(92, 66);
            this.OKButt.Name = "OKButt";
            this.OKButt.Size = new System.Drawing.Size(75, 25);
            this.OKButt.TabIndex = 1;
            this.OKButt.Text = "OK";
            // 
            // CancelButt
            // 
            this.CancelButt.Location = new System.Drawing.Point(173, 66);
            this.CancelButt.Name = "CancelButt";
            this.CancelButt.Size = new System.Drawing.Size(75, 25);
            this.CancelButt.TabIndex = 2;
            this.CancelButt.Text = "Cancel";
            // 
            // SingleParameterInput
            // 
            this.ClientSize = new System.Drawing.Size(260, 103);
            this.Controls.Add(this.DescriptionLBL);
            this.Controls.Add(this.ValueNUD);
            this.Controls.Add(this.OKButt);
            this.Controls.Add(this.CancelButt);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SingleParameterInput";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.ValueNUD)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
