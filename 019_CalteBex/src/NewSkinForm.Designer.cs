namespace CalteBex
{
    partial class NewSkinForm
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
            this.SkinNameLBL = new System.Windows.Forms.Label();
            this.SkinNameTB = new System.Windows.Forms.TextBox();
            this.OKButt = new System.Windows.Forms.Button();
            this.CancelButt = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // SkinNameLBL
            // 
            this.SkinNameLBL.AutoSize = true;
            this.SkinNameLBL.Location = new System.Drawing.Point(12, 15);
            this.SkinNameLBL.Name = "SkinNameLBL";
            this.SkinNameLBL.Text = "Name of the new skin:";
            // 
            // SkinNameTB
            // 
            this.SkinNameTB.Location = new System.Drawing.Point(12, 35);
            this.SkinNameTB.Name = "SkinNameTB";
            this.SkinNameTB.Size = new System.Drawing.Size(260, 20);
            this.SkinNameTB.TabIndex = 0;
            // 
            // OKButt
            // 
            this.OKButt.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKButt.Location = new System.Drawing.Point(116, 68);
            this.OKButt.Name = "OKButt";
            this.OKButt.Size = new System.Drawing.Size(75, 23);
            this.OKButt.TabIndex = 1;
            this.OKButt.Text = "OK";
            // 
            // CancelButt
            // 
            this.CancelButt.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelButt.Location = new System.Drawing.Point(197, 68);
            this.CancelButt.Name = "CancelButt";
            this.CancelButt.Size = new System.Drawing.Size(75, 23);
            this.CancelButt.TabIndex = 2;
            this.CancelButt.Text = "Cancel";
            // 
            // NewSkinForm
            // 
            this.AcceptButton = this.OKButt;
            this.CancelButton = this.CancelButt;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 103);
            this.Controls.Add(this.SkinNameLBL);
            this.Controls.Add(this.SkinNameTB);
            this.Controls.Add(this.OKButt);
            this.Controls.Add(this.CancelButt);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewSkinForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "New skin";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label SkinNameLBL;
        private System.Windows.Forms.TextBox SkinNameTB;
        private System.Windows.Forms.Button OKButt;
        private System.Windows.Forms.Button CancelButt;
    }
}
