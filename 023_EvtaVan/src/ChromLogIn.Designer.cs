namespace EvtaVan
{
    partial class ChromLogIn
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.UsernameLabel = new System.Windows.Forms.Label();
            this.UsernameEB = new System.Windows.Forms.TextBox();
            this.PasswortLabel = new System.Windows.Forms.Label();
            this.PasswortEB = new System.Windows.Forms.TextBox();
            this.OKButt = new System.Windows.Forms.Button();
            this.CancelButt = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // UsernameLabel
            // 
            this.UsernameLabel.AutoSize = true;
            this.UsernameLabel.Location = new System.Drawing.Point(12, 18);
            this.UsernameLabel.Name = "UsernameLabel";
            this.UsernameLabel.TabIndex = 0;
            this.UsernameLabel.Text = "User name:";
            // 
            // UsernameEB
            // 
            this.UsernameEB.Location = new System.Drawing.Point(100, 15);
            this.UsernameEB.Name = "UsernameEB";
            this.UsernameEB.Size = new System.Drawing.Size(180, 20);
            this.UsernameEB.TabIndex = 1;
            // 
            // PasswortLabel
            // 
            this.PasswortLabel.AutoSize = true;
            this.PasswortLabel.Location = new System.Drawing.Point(12, 50);
            this.PasswortLabel.Name = "PasswortLabel";
            this.PasswortLabel.TabIndex = 2;
            this.PasswortLabel.Text = "Password:";
            // 
            // PasswortEB
            // 
            this.PasswortEB.Location = new System.Drawing.Point(100, 47);
            this.PasswortEB.Name = "PasswortEB";
            this.PasswortEB.Size = new System.Drawing.Size(180, 20);
            this.PasswortEB.TabIndex = 3;
            this.PasswortEB.UseSystemPasswordChar = true;
            // 
            // OKButt
            // 
            this.OKButt.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKButt.Location = new System.Drawing.Point(124, 84);
            this.OKButt.Name = "OKButt";
            this.OKButt.Size = new System.Drawing.Size(75, 25);
            this.OKButt.TabIndex = 4;
            this.OKButt.Text = "OK";
            this.OKButt.UseVisualStyleBackColor = true;
            // 
            // CancelButt
            // 
            this.CancelButt.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelButt.Location = new System.Drawing.Point(205, 84);
            this.CancelButt.Name = "CancelButt";
            this.CancelButt.Size = new System.Drawing.Size(75, 25);
            this.CancelButt.TabIndex = 5;
            this.CancelButt.Text = "Cancel";
            this.CancelButt.UseVisualStyleBackColor = true;
            // 
            // ChromLogIn
            // 
            this.AcceptButton = this.OKButt;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CancelButt;
            this.ClientSize = new System.Drawing.Size(294, 121);
            this.Controls.Add(this.UsernameLabel);
            this.Controls.Add(this.UsernameEB);
            this.Controls.Add(this.PasswortLabel);
            this.Controls.Add(this.PasswortEB);
            this.Controls.Add(this.OKButt);
            this.Controls.Add(this.CancelButt);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChromLogIn";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Log in";
            this.Load += new System.EventHandler(this.OnLoad);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label UsernameLabel;
        private System.Windows.Forms.TextBox UsernameEB;
        private System.Windows.Forms.Label PasswortLabel;
        private System.Windows.Forms.TextBox PasswortEB;
        private System.Windows.Forms.Button OKButt;
        private System.Windows.Forms.Button CancelButt;
    }
}
