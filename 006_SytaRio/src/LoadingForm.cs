using System.Drawing;
using System.Windows.Forms;

namespace SytaRio
{
    /// <summary>
    /// A small waiting window shown while a worker thread reads the net boxes; the worker closes it.
    /// </summary>
    public class LoadingForm : Form
    {
        public LoadingForm()
        {
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            ControlBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(240, 60);
            Controls.Add(new Label { Text = "Please wait ...", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
        }
    }
}
