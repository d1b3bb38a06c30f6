using System;
using System.Drawing;
using System.Windows.Forms;

namespace SolreZo
{
    /// <summary>
    /// Asks for the name of a new user.
    /// </summary>
    public class NewUserForm : Form
    {
        private Label UserNameLabel;
        private TextBox UsernameEB;
        private Button OKButt;
        private Button CancelButt;

        public NewUserForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.UserNameLabel = new Label();
            this.UsernameEB = new TextBox();
            this.OKButt = new Button();
            this.CancelButt = new Button();
            this.SuspendLayout();
            // 
            // UserNameLabel
            // 
            this.UserNameLabel.AutoSize = true;
            this.UserNameLabel.Location = new Point(12, 15);
            this.UserNameLabel.Text = "User name:";
            // 
            // UsernameEB
            // 
            this.UsernameEB.Location = new Point(90, 12);
            this.UsernameEB.Size = new Size(190, 20);
            this.UsernameEB.TabIndex = 0;
            // 
            // OKButt
            // 
            this.OKButt.DialogResult = DialogResult.OK;
            this.OKButt.Location = new Point(124, 45);
            this.OKButt.Size = new Size(75, 23);
            this.OKButt.TabIndex = 1;
            this.OKButt.Text = "OK";
            // 
            // CancelButt
            // 
            this.CancelButt.DialogResult = DialogResult.Cancel;
            this.CancelButt.Location = new Point(205, 45);
            this.CancelButt.Size = new Size(75, 23);
            this.CancelButt.TabIndex = 2;
            this.CancelButt.Text = "Cancel";
            // 
            // NewUserForm
            // 
            this.AcceptButton = this.OKButt;
            this.CancelButton = this.CancelButt;
            this.ClientSize = new Size(292, 80);
            this.Controls.Add(this.UserNameLabel);
            this.Controls.Add(this.UsernameEB);
            this.Controls.Add(this.OKButt);
            this.Controls.Add(this.CancelButt);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "New user";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>The name entered.</summary>
        public string Username
        {
            get { return UsernameEB.Text.Trim(); }
        }
    }
}
