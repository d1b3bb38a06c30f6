using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ChrConfig
{
    /// <summary>
    /// The first tile of ConfigFileMenu: clicking it creates a new configuration.
    /// </summary>
    public class ConfigFileControlEntry : UserControl
    {
        private bool _bHover;

        public ConfigFileControlEntry()
        {
            DoubleBuffered = true;
            BackColor = Color.Transparent;
            Size = new Size(150, 60);
            Cursor = Cursors.Hand;
            MouseEnter += delegate { _bHover = true; Invalidate(); };
            MouseLeave += delegate { _bHover = false; Invalidate(); };
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.HighQuality;
            using (Brush b = new SolidBrush(_bHover ? Color.FromArgb(120, 165, 212, 248) : Color.FromArgb(60, 165, 212, 248)))
                SytaRio.ConfigurationView.DrawRoundedRectangle(g, 0, 0, Width, Height, 10, b, Pens.SteelBlue);
            using (Font big = new Font(FontFamily.GenericSansSerif, 18, FontStyle.Bold))
                g.DrawString("+", big, Brushes.SteelBlue, 8, Height / 2 - 16);
            using (Font f = new Font("Verdana", 9))
                g.DrawString("New configuration", f, Brushes.Black, new RectangleF(36, 0, Width - 38, Height), new StringFormat { LineAlignment = StringAlignment.Center });
        }
    }
}
