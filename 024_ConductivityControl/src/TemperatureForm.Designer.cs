namespace ConductivityControl
{
    partial class TemperatureForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.TemperatureLBL = new System.Windows.Forms.Label();
            this.TemperatureNUD = new System.Windows.Forms.NumericUpDown();
            this.OKButton = new System.Windows.Forms.Button();
            this.CancelButt = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.TemperatureNUD)).BeginInit();
            this.SuspendLayout();
            // 
            // TemperatureLBL
            // 
            this.TemperatureLBL.Location = new System.Drawing.Point(20, 17);
            this.TemperatureLBL.Name = "TemperatureLBL";
            this.TemperatureLBL.Size = new System.Drawing.Size(100, 20);
            this.TemperatureLBL.Text = ConductivityControl.Properties.Resources.TempParamerer;
            // 
            // TemperatureNUD
            // 
            this.TemperatureNUD.Location = new System.Drawing.Point(125, 15);
            this.TemperatureNUD.Maximum = new decimal(new int[] { 99, 0, 0, 0 });
            this.TemperatureNUD.Name = "TemperatureNUD";
            this.TemperatureNUD.Size = new System.Drawing.Size(65, 20);
            // 
            // OKButton
            // 
            this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKButton.Location = new System.Drawing.Point(20, 55);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(80, 25);
            this.OKButton.Text = "OK";
            // 
            // CancelButt
            // 
            this.CancelButt.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelButt.Location = new System.Drawing.Point(110, 55);
            this.CancelButt.Name = "CancelButt";
            this.CancelButt.Size = new System.Drawing.Size(80, 25);
            this.CancelButt.Text = "Cancel";
            // 
            // TemperatureForm
            // 
            this.AcceptButton = this.OKButton;
            this.CancelButton = this.CancelButt;
            this.ClientSize = new System.Drawing.Size(210, 95);
            this.Controls.Add(this.TemperatureLBL);
            this.Controls.Add(this.TemperatureNUD);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.CancelButt);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TemperatureForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = ConductivityControl.Properties.Resources.TemperatureToolTip;
            ((System.ComponentModel.ISupportInitialize)(this.TemperatureNUD)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label TemperatureLBL;
        private System.Windows.Forms.NumericUpDown TemperatureNUD;
        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.Button CancelButt;
    }
}
