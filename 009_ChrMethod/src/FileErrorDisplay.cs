using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ChrMethod
{
    /// <summary>
    /// The small borderless window that CalibrationFileInput shows beside the mouse while it
    /// hovers over a calibration file with errors: one line per error.
    /// </summary>
    public class FileErrorDisplay : Form
    {
        private Label ErrorLabel;

        public FileErrorDisplay()
        {
            ErrorLabel = new Label();
            ErrorLabel.AutoSize = true;
            ErrorLabel.Location = new Point(4, 4);
            ErrorLabel.ForeColor = Color.DarkRed;
            Controls.Add(ErrorLabel);

            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            BackColor = SystemColors.Info;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Padding = new Padding(0, 0, 4, 4);
        }

        // The window follows the mouse and must not take the focus from the file list.
        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        public void SetErrorText(List<string> Errors)
        {
            ErrorLabel.Text = string.Join(Environment.NewLine, Errors.ToArray());
        }
    }
}
