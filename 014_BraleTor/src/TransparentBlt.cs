using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace BraleTor
{
    /// <summary>
    /// Draws an image stretched over a rectangle with a constant alpha (0 clear, 255 opaque), as
    /// AreaControler shades the designer around the active group and over drop zones.
    /// </summary>
    internal static class TransparentBlt
    {
        public static void DrawImage(Graphics g, Image img, int x, int y, int nWidth, int nHeight, byte nAlpha)
        {
            if (nWidth <= 0 || nHeight <= 0)
                return;

            ColorMatrix cm = new ColorMatrix();
            cm.Matrix33 = nAlpha / 255f;
            InterpolationMode im = g.InterpolationMode;
            PixelOffsetMode pm = g.PixelOffsetMode;
            // Nearest neighbour keeps a one-pixel source one colour up to the edges.
            g.InterpolationMode = InterpolationMode.NearestNeighbor;
            g.PixelOffsetMode = PixelOffsetMode.Half;
            using (ImageAttributes ia = new ImageAttributes())
            {
                ia.SetColorMatrix(cm);
                g.DrawImage(img, new Rectangle(x, y, nWidth, nHeight), 0, 0, img.Width, img.Height, GraphicsUnit.Pixel, ia);
            }
            g.InterpolationMode = im;
            g.PixelOffsetMode = pm;
        }
    }
}
