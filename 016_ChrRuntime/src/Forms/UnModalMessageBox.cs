using System;
using System.Drawing;
using System.Windows.Forms;

namespace ChrRuntime
{
    /// <summary>
    /// A message box that does not block its caller: shown with Show(), it stays open beside the
    /// running acquisition until the user closes it.
    /// </summary>
    public class UnModalMessageBox : Form
    {
        private Label MessageLBL;
        private Button OkButt;

        public UnModalMessageBox(string Text, string Caption)
        {
            InitializeComponent();
            this.Text = Caption;
            MessageLBL.Text = Text;
        }

        private void InitializeComponent()
        {
            MessageLBL = new Label();
            OkButt = new Button();
            SuspendLayout();
            MessageLBL.Location = new Point(12, 12);
            MessageLBL.Size = new Size(356, 80);
            MessageLBL.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            OkButt.Text = "OK";
            OkButt.Location = new Point(293, 100);
            OkButt.Size = new Size(75, 23);
            OkButt.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            OkButt.Click += delegate { Close(); };
            ClientSize = new Size(380, 135);
            Controls.Add(MessageLBL);
            Controls.Add(OkButt);
            AcceptButton = OkButt;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            TopMost = true;
            ResumeLayout(false);
        }
    }
}
