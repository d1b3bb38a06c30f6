using System;
using System.Drawing;
using System.Windows.Forms;

namespace ChrRuntime
{
    /// <summary>
    /// The window of the device driver DLLs' debug output (window menu, "direct device command"):
    /// what the drivers write through BaseMultComDLLDevice.DebugOutput. Closing only hides it.
    /// </summary>
    public class DebugDLLCommunication : Form
    {
        private TextBox OutputTB;

        public DebugDLLCommunication()
        {
            OutputTB = new TextBox();
            OutputTB.Multiline = true;
            OutputTB.ReadOnly = true;
            OutputTB.ScrollBars = ScrollBars.Both;
            OutputTB.Dock = DockStyle.Fill;
            OutputTB.Font = new Font(FontFamily.GenericMonospace, 9f);
            Controls.Add(OutputTB);
            ClientSize = new Size(500, 300);
            Text = "Device DLL communication";
            ShowInTaskbar = false;
        }

        /// <summary>Appends a driver's line; called from the driver's thread.</summary>
        public void WriteOutput(string s)
        {
            if (IsDisposed)
                return;
            if (InvokeRequired)
            {
                BeginInvoke(new Action<string>(WriteOutput), s);
                return;
            }
            OutputTB.AppendText(DateTime.Now.ToString("HH:mm:ss.fff") + " " + s + Environment.NewLine);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
            base.OnFormClosing(e);
        }
    }
}
