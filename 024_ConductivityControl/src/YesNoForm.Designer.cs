namespace ConductivityControl
{
    partial class YesNoForm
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
            this.OffRadioButton = new System.Windows.Forms.RadioButton();
            this.OnRadioButton = new System.Windows.Forms.RadioButton();
            this.OKButton = new System.Windows.Forms.Button();
            this.CancelButt = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // OffRadioButton
            // 
            this.OffRadioButton.Location = new System.Drawing.Point(20, 15);
            this.OffRadioButton.Name = "OffRadioButton";
            this.OffRadioButton.Size = new System.Drawing.Size(80, 24);
            this.OffRadioButton.Text = ConductivityControl.Properties.Resources.Off;
            // 
            // OnRadioButton
            // 
            this.OnRadioButton.Location = new System.Drawing.Point(110, 15);
            this.OnRadioButton.Name = "OnRadioButton";
            this.OnRadioButton.Size = new System.Drawing.Size(80, 24);
            this.OnRadioButton.Text = ConductivityControl.Properties.Resources.On;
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
            // YesNoForm
            // 
            this.AcceptButton = this.OKButton;
            this.CancelButton = this.CancelButt;
            this.ClientSize = new System.Drawing.Size(210, 95);
            this.Controls.Add(this.OffRadioButton);
            this.Controls.Add(this.OnRadioButton);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.CancelButt);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "YesNoForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.RadioButton OffRadioButton;
        private System.Windows.Forms.RadioButton OnRadioButton;
        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.Button CancelButt;
    }
}
