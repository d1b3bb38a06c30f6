using System.Drawing;
using System.Drawing.Drawing2D;

namespace SytaRio
{
    /// <summary>
    /// The editor's pictures: the art itself is missing, so each is drawn here in its plainest
    /// form (ring buttons, the round element background, a plug-in and a refresh symbol).
    /// </summary>
    internal static class Images
    {
        private static Bitmap Round(int size, Color fill, Color border)
        {
            Bitmap b = new Bitmap(size, size);
            using (Graphics g = Graphics.FromImage(b))
            using (Brush br = new SolidBrush(fill))
            using (Pen p = new Pen(border, 2))
            {
                g.SmoothingMode = SmoothingMode.HighQuality;
                g.FillEllipse(br, 1, 1, size - 3, size - 3);
                g.DrawEllipse(p, 1, 1, size - 3, size - 3);
            }
            return b;
        }

        internal static Bitmap Button { get { return Round(32, Color.FromArgb(184, 197, 204), Color.FromArgb(39, 126, 158)); } }
        internal static Bitmap ButtonHover { get { return Round(32, Color.FromArgb(165, 212, 248), Color.FromArgb(20, 80, 120)); } }
        internal static Bitmap ElipseBackground { get { return Round(128, Color.White, Color.FromArgb(39, 126, 158)); } }

        internal static Bitmap PlugIn
        {
            get
            {
                Bitmap b = new Bitmap(48, 48);
                using (Graphics g = Graphics.FromImage(b))
                {
                    g.FillRectangle(Brushes.SteelBlue, 8, 14, 32, 24);
                    g.FillRectangle(Brushes.SteelBlue, 16, 4, 5, 10);
                    g.FillRectangle(Brushes.SteelBlue, 27, 4, 5, 10);
                }
                return b;
            }
        }

        internal static Bitmap Refresh
        {
            get
            {
                Bitmap b = new Bitmap(16, 16);
                using (Graphics g = Graphics.FromImage(b))
                using (Pen p = new Pen(Color.DarkGreen, 2))
                {
                    g.DrawArc(p, 2, 2, 11, 11, 30, 300);
                    g.FillPolygon(Brushes.DarkGreen, new[] { new Point(10, 0), new Point(15, 5), new Point(9, 7) });
                }
                return b;
            }
        }

        /// <summary>
        /// The device search's tree icons: pump, detector, sampler, oven, collector, unknown, port.
        /// </summary>
        internal static Image[] DeviceImages
        {
            get { return new Image[] { Face("P", Color.Navy), Face("D", Color.Navy), Face("S", Color.Navy), Face("O", Color.Navy), Face("C", Color.Navy), Face("?", Color.Gray), Face("RS", Color.DarkGreen) }; }
        }

        /// <summary>
        /// A ring button's face: the short sign of what the button opens.
        /// </summary>
        internal static Bitmap Face(string sign, Color c)
        {
            Bitmap b = new Bitmap(28, 28);
            using (Graphics g = Graphics.FromImage(b))
            using (Font f = new Font(FontFamily.GenericSansSerif, sign.Length > 3 ? 6f : sign.Length > 1 ? 7.5f : 10f, FontStyle.Bold))
            using (Brush br = new SolidBrush(c))
            using (StringFormat sf = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
            {
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                g.DrawString(sign, f, br, new RectangleF(0, 0, 28, 28), sf);
            }
            return b;
        }
    }
}
