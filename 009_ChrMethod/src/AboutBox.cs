using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace ChrMethod
{
    /// <summary>
    /// The method editor's About box: the program's name, version and copyright from its assembly.
    /// </summary>
    public class AboutBox : Form
    {
        public AboutBox()
        {
            Assembly asm = typeof(AboutBox).Assembly;
            object[] copyright = asm.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);

            PictureBox logo = new PictureBox();
            logo.Image = Properties.Resources.ChromStarLogo;
            logo.SizeMode = PictureBoxSizeMode.Zoom;
            logo.Bounds = new Rectangle(12, 12, 100, 40);

            Label info = new Label();
            info.AutoSize = true;
            info.Location = new Point(124, 14);
            info.Text = "ChrMethod - method editor" + Environment.NewLine +
                "Version " + asm.GetName().Version + Environment.NewLine +
                (copyright.Length > 0 ? ((AssemblyCopyrightAttribute)copyright[0]).Copyright : "");

            Button ok = new Button();
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            ok.Location = new Point(232, 78);

            Text = "About ChrMethod";
            ClientSize = new Size(320, 113);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(logo);
            Controls.Add(info);
            Controls.Add(ok);
            AcceptButton = ok;
            CancelButton = ok;
        }
    }
}
