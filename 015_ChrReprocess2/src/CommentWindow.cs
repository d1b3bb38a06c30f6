using System;
using System.Drawing;
using System.Windows.Forms;

namespace ChrReprocess2
{
    /// <summary>
    /// Asks for a comment for the audit trail: a text box, OK (only with text) and Cancel.
    /// </summary>
    public class CommentWindow : Form
    {
        private TextBox CommentTB;
        private Button OKButt;
        private Button CancelButt;
        private System.Resources.ResourceManager rm = new System.Resources.ResourceManager("ChrReprocess2.Strings.Strings", typeof(CommentWindow).Assembly);

        public CommentWindow()
        {
            this.Text = rm.GetString("AuditCommentTitle");
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(360, 170);
            this.CommentTB = new TextBox();
            this.CommentTB.Multiline = true;
            this.CommentTB.ScrollBars = ScrollBars.Vertical;
            this.CommentTB.Bounds = new Rectangle(8, 8, 344, 120);
            this.CommentTB.TextChanged += delegate { OKButt.Enabled = CommentTB.Text.Trim().Length != 0; };
            this.OKButt = new Button();
            this.OKButt.Text = "OK";
            this.OKButt.Bounds = new Rectangle(196, 136, 75, 25);
            this.OKButt.DialogResult = DialogResult.OK;
            this.OKButt.Enabled = false;
            this.CancelButt = new Button();
            this.CancelButt.Text = rm.GetString("Cancel");
            this.CancelButt.Bounds = new Rectangle(277, 136, 75, 25);
            this.CancelButt.DialogResult = DialogResult.Cancel;
            this.Controls.Add(this.CommentTB);
            this.Controls.Add(this.OKButt);
            this.Controls.Add(this.CancelButt);
            this.AcceptButton = this.OKButt;
            this.CancelButton = this.CancelButt;
        }

        /// <summary>The comment as entered.</summary>
        public string Comment
        {
            get { return CommentTB.Text; }
            set { CommentTB.Text = value; }
        }
    }
}
