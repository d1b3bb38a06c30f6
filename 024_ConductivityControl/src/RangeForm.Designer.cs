namespace ConductivityControl
{
    partial class RangeForm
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
            this.RangeComboBox = new System.Windows.Forms.ComboBox();
            this.OKButton = new System.Windows.Forms.Button();
            this.CancelButt = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // RangeComboBox
            // 
            this.RangeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.RangeComboBox.Location = new System.Drawing.Point(20, 15);
            this.RangeComboBox.Name = "RangeComboBox";
            this.RangeComboBox.Size = new System.Drawing.Size(170, 21);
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
            // RangeForm
            // 
            this.AcceptButton = this.OKButton;
            this.CancelButton = this.CancelButt;
            this.ClientSize = new System.Drawing.Size(210, 95);
            this.Controls.Add(this.RangeComboBox);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.CancelButt);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RangeForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = ConductivityControl.Properties.Resources.RangeToolTip;
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ComboBox RangeComboBox;
        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.Button CancelButt;
    }
}
