using System.Drawing;
using System.Windows.Forms;

namespace ChrRuntime
{
    /// <summary>A value display of the device control panel (solvents, run time, pressure, flow): large centred text.</summary>
    public class ControlLabel : Label
    {
        public ControlLabel()
        {
            TextAlign = ContentAlignment.MiddleCenter;
            Font = new Font(FontFamily.GenericSansSerif, 12f, FontStyle.Bold);
            BackColor = Color.Black;
            ForeColor = Color.Lime;
        }
    }
}
