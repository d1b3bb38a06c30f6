using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace SolreZo
{
    /// <summary>
    /// Name and version of the user administration.
    /// </summary>
    public class AboutBox : Form
    {
        private Label InfoLabel;
        private Button OKButt;

        public AboutBox()
        {
            InitializeComponent();
            InfoLabel.Text = "SolreZo" + Environment.NewLine + "User administration" + Environment.NewLine +
                "Version " + Assembly.GetExecutingAssembly().GetName().Version;
        }

        private void InitializeComponent()
        {
            this.InfoLabel = new Label();
            this.OKButt = new Button();
            this.SuspendLayout();
            // 
            // InfoLabel
            // 
            this.InfoLabel.Location = new Point(12, 12);
            this.InfoLabel.Size = new Size(268, 60);
            // 
            // OKButt
            // 
            this.OKButt.DialogResult = DialogResult.OK;
            this.OKButt.Location = new Point(205, 80);
            this.OKButt.Size = new Size(75, 23);
            this.OKButt.TabIndex = 0;
            this.OKButt.Text = "OK";
            // 
            // AboutBox
            // 
            this.AcceptButton = this.OKButt;
            this.CancelButton = this.OKButt;
            this.ClientSize = new Size(292, 115);
            this.Controls.Add(this.InfoLabel);
            this.Controls.Add(this.OKButt);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "About SolreZo";
            this.ResumeLayout(false);
        }
    }
}
