using System.Drawing;
using System.Windows.Forms;

namespace SytaRio
{
    /// <summary>
    /// Asks for the address of an ADC net box; SelectedNetBox is the address taken on OK.
    /// </summary>
    public class SelectNetBoxForm : Form
    {
        private TextBox UrlEB;

        public SelectNetBoxForm()
        {
            Text = "Select net box";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(300, 90);
            Controls.Add(new Label { Text = "Net box address:", Location = new Point(10, 12), Size = new Size(280, 18) });
            UrlEB = new TextBox { Location = new Point(10, 32), Size = new Size(280, 20) };
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(134, 60), Size = new Size(75, 23) };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(215, 60), Size = new Size(75, 23) };
            Controls.AddRange(new Control[] { UrlEB, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public string SelectedNetBox
        {
            get { return UrlEB.Text.Length > 0 ? UrlEB.Text : null; }
        }
    }
}
