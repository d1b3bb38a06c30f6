using System.Drawing;
using Xunit;
using ZedGraph;

namespace Suite.Tests.ZedGraphExtensions
{
    public class PeakArrayTests
    {
        [Fact]
        public void PeakArrayDrawsItsBaselineMarkersOnThePane()
        {
            GraphPane pane = new GraphPane(new RectangleF(0, 0, 300, 200), "", "", "");
            pane.Legend.IsVisible = false;
            pane.XAxis.Scale.Min = 0; pane.XAxis.Scale.Max = 10;
            pane.YAxis.Scale.Min = 0; pane.YAxis.Scale.Max = 10;
            PeakArray peaks = pane.AddPeakArray("Peaks", null, Color.Black);
            peaks.AutoArrayColor = Color.Magenta;
            peaks.ManuArrayColor = Color.Orange;
            peaks.AddBaseLinePart(1, 2, 0, 1, false);   // automatic baseline from 1 to 4
            peaks.AddBaseLinePart(4, 3, 0, 3, false);
            peaks.AddBaseLinePart(6, 2, 0, 1, true);    // manual baseline from 6 to 9
            peaks.AddBaseLinePart(9, 4, 0, 3, true);

            using (Bitmap bmp = new Bitmap(300, 200))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    pane.AxisChange(g);
                    pane.Draw(g);
                }
                Assert.True(CountPixels(bmp, Color.Magenta) > 10);
                Assert.True(CountPixels(bmp, Color.Orange) > 10);
            }
        }

        private static int CountPixels(Bitmap bmp, Color c)
        {
            int n = 0;
            for (int x = 0; x < bmp.Width; x++)
                for (int y = 0; y < bmp.Height; y++)
                    if (bmp.GetPixel(x, y).ToArgb() == c.ToArgb()) n++;
            return n;
        }
    }
}
