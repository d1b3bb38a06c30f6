using System.Drawing;
using System.Drawing.Drawing2D;

namespace ChrConfig.Properties
{
    /// <summary>
    /// The configurator's pictures. The art is missing, so each is drawn here in its plainest
    /// form: an instrument outline, and the save, reload and delete symbols of a tile (darker when
    /// hovered).
    /// </summary>
    internal static class Resources
    {
        private delegate void Painter(Graphics g, Pen p, Brush b);

        private static Bitmap Draw(int w, int h, Color c, Painter paint)
        {
            Bitmap bmp = new Bitmap(w, h);
            using (Graphics g = Graphics.FromImage(bmp))
            using (Pen p = new Pen(c, 3))
            using (Brush b = new SolidBrush(c))
            {
                g.SmoothingMode = SmoothingMode.HighQuality;
                paint(g, p, b);
            }
            return bmp;
        }

        internal static Bitmap DefaultInstrumentImage
        {
            get
            {
                return Draw(120, 90, Color.SlateGray, delegate (Graphics g, Pen p, Brush b)
                {
                    g.DrawRectangle(p, 10, 15, 100, 60);
                    g.DrawRectangle(p, 20, 25, 40, 25);
                    g.FillEllipse(b, 75, 30, 20, 20);
                    g.DrawLine(p, 20, 62, 100, 62);
                });
            }
        }

        private static Bitmap SaveImage(Color c)
        {
            return Draw(28, 28, c, delegate (Graphics g, Pen p, Brush b)
            {
                g.DrawRectangle(p, 4, 4, 20, 20);
                g.FillRectangle(b, 9, 4, 10, 7);
            });
        }

        private static Bitmap ReloadImage(Color c)
        {
            return Draw(28, 28, c, delegate (Graphics g, Pen p, Brush b)
            {
                g.DrawArc(p, 5, 5, 18, 18, 30, 290);
                g.FillPolygon(b, new[] { new Point(16, 1), new Point(25, 7), new Point(15, 11) });
            });
        }

        private static Bitmap DeleteImage(Color c)
        {
            return Draw(28, 28, c, delegate (Graphics g, Pen p, Brush b)
            {
                g.DrawLine(p, 6, 6, 22, 22);
                g.DrawLine(p, 22, 6, 6, 22);
            });
        }

        internal static Bitmap Save { get { return SaveImage(Color.SteelBlue); } }
        internal static Bitmap SaveHover { get { return SaveImage(Color.Navy); } }
        internal static Bitmap Reload { get { return ReloadImage(Color.SeaGreen); } }
        internal static Bitmap ReloadHover { get { return ReloadImage(Color.DarkGreen); } }
        internal static Bitmap DeleteConfig { get { return DeleteImage(Color.IndianRed); } }
        internal static Bitmap DeleteConfigHover { get { return DeleteImage(Color.DarkRed); } }
    }
}
