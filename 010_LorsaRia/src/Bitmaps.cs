using System.Drawing;

namespace LorsaRia
{
    /// <summary>
    /// The images of the method pages. The art is not in the tree: each is a blank placeholder of
    /// the size its name or use gives.
    /// </summary>
    internal static class Bitmaps
    {
        internal static readonly Bitmap ActiveSelection = new Bitmap(10, 10);
        internal static readonly Bitmap Add16 = new Bitmap(16, 16);
        internal static readonly Bitmap CalibrationFrame = new Bitmap(64, 64);
        internal static readonly Bitmap CandyClock21 = new Bitmap(21, 21);
        internal static readonly Bitmap GraficPeakWindow = new Bitmap(16, 16);
        internal static readonly Bitmap Info16 = new Bitmap(16, 16);
        internal static readonly Bitmap InfoTransparent = new Bitmap(16, 16);
        // The time table header is drawn from this image stretched, so it is filled, not transparent.
        internal static readonly Bitmap LCHead = Filled(16, 16, Color.FromArgb(236, 233, 216));
        internal static readonly Bitmap New12 = new Bitmap(12, 12);
        internal static readonly Bitmap Open12 = new Bitmap(12, 12);
        internal static readonly Bitmap SmallTable = new Bitmap(16, 16);
        internal static readonly Bitmap TimeTable = new Bitmap(16, 16);
        internal static readonly Bitmap Trash16 = new Bitmap(16, 16);
        internal static readonly Bitmap Trash16Hover = new Bitmap(16, 16);

        private static Bitmap Filled(int w, int h, Color c)
        {
            Bitmap b = new Bitmap(w, h);
            using (Graphics g = Graphics.FromImage(b))
                g.Clear(c);
            return b;
        }
    }
}
