using System.Drawing;

namespace JalmeLin.Properties
{
    /// <summary>
    /// The navigator's images. The art is not in the tree: placeholders of the sizes the callers
    /// draw stand in, the file kinds and the help button labelled so that they can be told apart.
    /// </summary>
    internal static class Resources
    {
        internal static readonly Bitmap error = new Bitmap(150, 150);
        internal static readonly Bitmap DefaultInstrumentImage = new Bitmap(150, 150);
        internal static readonly Bitmap NoGLP = Labelled(48, "GLP!");
        internal static readonly Bitmap Help = Labelled(24, "?");
        internal static readonly Bitmap HelpHover = Labelled(24, "?");
        internal static readonly Bitmap CFD = Labelled(48, "CFD");
        internal static readonly Bitmap CPS = Labelled(48, "CPS");
        internal static readonly Bitmap MET = Labelled(48, "MET");
        internal static readonly Bitmap CSQIcon = Labelled(48, "CSQ");
        internal static readonly Bitmap NewMethod = Labelled(48, "+MET");
        internal static readonly Bitmap NewSequence = Labelled(48, "+CSQ");
        internal static readonly Bitmap Folder_Open = Labelled(24, "-");
        internal static readonly Bitmap Folder_Closed = Labelled(24, "+");

        /// <summary>A light disc of the given size with a short label on it.</summary>
        internal static Bitmap Labelled(int size, string label)
        {
            Bitmap b = new Bitmap(size, size);
            using (Graphics g = Graphics.FromImage(b))
            using (Font f = new Font(FontFamily.GenericSansSerif, size / (label.Length + 1.5f), FontStyle.Bold, GraphicsUnit.Pixel))
            using (StringFormat c = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
            {
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                g.FillEllipse(Brushes.WhiteSmoke, 1, 1, size - 2, size - 2);
                g.DrawString(label, f, Brushes.SteelBlue, new RectangleF(0, 0, size, size), c);
            }
            return b;
        }
    }
}
