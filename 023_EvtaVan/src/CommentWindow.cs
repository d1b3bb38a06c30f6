using System;
using System.Drawing;
using System.Windows.Forms;

namespace EvtaVan
{
    /// <summary>
    /// The audit-trail comment dialog of the method editor (ChrMethod) and of reprocessing
    /// (ChrReprocess2): the user types a comment, and the caller reads <see cref="Comment"/> after
    /// OK and writes it into its audit trail.
    /// </summary>
    public class CommentWindow : Form
    {
        private TextBox CommentEB;
        private Button OKButt;
        private Button CancelButt;

        public CommentWindow()
        {
            CommentEB = new TextBox();
            CommentEB.Multiline = true;
            CommentEB.ScrollBars = ScrollBars.Vertical;
            CommentEB.Location = new Point(12, 12);
            CommentEB.Size = new Size(360, 110);
            CommentEB.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            CommentEB.TextChanged += delegate { OKButt.Enabled = CommentEB.Text.Trim().Length > 0; };

            OKButt = new Button();
            OKButt.Text = "OK";
            OKButt.DialogResult = DialogResult.OK;
            OKButt.Enabled = false;
            OKButt.Location = new Point(216, 132);
            OKButt.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            CancelButt = new Button();
            CancelButt.Text = "Cancel";
            CancelButt.DialogResult = DialogResult.Cancel;
            CancelButt.Location = new Point(297, 132);
            CancelButt.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            Text = "Audit trail comment";
            ClientSize = new Size(384, 167);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(CommentEB);
            Controls.Add(OKButt);
            Controls.Add(CancelButt);
            AcceptButton = null; // Enter starts a new line in the comment.
            CancelButton = CancelButt;
        }

        /// <summary>The comment as typed, without leading and trailing blanks.</summary>
        public string Comment
        {
            get { return CommentEB.Text.Trim(); }
            set { CommentEB.Text = value; }
        }
    }
}
