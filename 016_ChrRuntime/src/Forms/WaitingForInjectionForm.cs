using System.Drawing;
using System.Windows.Forms;

namespace ChrRuntime
{
    /// <summary>Shown while the runtime waits for the (manual) injection of the next sample.</summary>
    public class WaitingForInjectionForm : Form
    {
        private Label InjectionLBL;

        public WaitingForInjectionForm(int nVial, int nInjection)
        {
            InjectionLBL = new Label();
            InjectionLBL.Dock = DockStyle.Fill;
            InjectionLBL.TextAlign = ContentAlignment.MiddleCenter;
            InjectionLBL.Font = new Font(FontFamily.GenericSansSerif, 12f, FontStyle.Bold);
            InjectionLBL.Text = "Waiting for injection\n" + ResourceControl.GetString("Vial") + " " + nVial.ToString() + "  " + ResourceControl.GetString("Injection") + " " + nInjection.ToString();
            Controls.Add(InjectionLBL);
            ClientSize = new Size(300, 100);
            Text = "Injection";
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ControlBox = false;
            ShowInTaskbar = false;
        }
    }
}
