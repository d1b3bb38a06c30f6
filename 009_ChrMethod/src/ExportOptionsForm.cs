using System;
using System.Drawing;
using System.Windows.Forms;

namespace ChrMethod
{
    /// <summary>
    /// Asks which parts of the method the HTML/XLS export writes: the information page, the
    /// channel settings and the time table. All are on at first.
    /// </summary>
    public class ExportOptionsForm : Form
    {
        private CheckBox InformationCB;
        private CheckBox ChannelsCB;
        private CheckBox TimeTableCB;

        public ExportOptionsForm()
        {
            InformationCB = NewBox("Method information", 12);
            ChannelsCB = NewBox("Channel settings", 38);
            TimeTableCB = NewBox("Time table", 64);

            Button ok = new Button();
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            ok.Location = new Point(36, 100);
            Button cancel = new Button();
            cancel.Text = "Cancel";
            cancel.DialogResult = DialogResult.Cancel;
            cancel.Location = new Point(117, 100);

            Text = "Export method";
            ClientSize = new Size(204, 135);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        private CheckBox NewBox(string text, int y)
        {
            CheckBox cb = new CheckBox();
            cb.Text = text;
            cb.Checked = true;
            cb.AutoSize = true;
            cb.Location = new Point(14, y);
            Controls.Add(cb);
            return cb;
        }

        public bool ExportInformation { get { return InformationCB.Checked; } }
        public bool ExportChannels { get { return ChannelsCB.Checked; } }
        public bool ExportTimeTable { get { return TimeTableCB.Checked; } }
    }
}
