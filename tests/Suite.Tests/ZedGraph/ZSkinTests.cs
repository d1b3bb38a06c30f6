using System.Drawing;
using System.IO;
using ChrVisual.ZedGraphAccessories;
using Xunit;
using ZedGraph;

namespace Suite.Tests.ZedGraphExtensions
{
    public class ZSkinTests
    {
        [Fact]
        public void SavedSkinLoadsBackEqualAndAppliesItsColoursOnAPane()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            try
            {
                ZSkin skin = new ZSkin();
                skin._Background = new Fill(new SolidBrush(Color.Yellow));
                skin._ChartBackground = new Fill(new SolidBrush(Color.White));
                skin._XAxe._AxisColor = Color.Blue;
                skin._YAxe._MajorGridColor = Color.Orange;
                skin._LegendBorderColor = Color.Green;
                skin._ChromatogramColors[1] = Color.Purple;
                string first = Path.Combine(dir, "Dark.zgs");
                skin.Save(first);

                ZSkin loaded = new ZSkin();
                loaded.Load(first);
                string second = Path.Combine(dir, "Again.zgs");
                loaded.Save(second);
                Assert.Equal(File.ReadAllText(first), File.ReadAllText(second));
                Assert.Equal(Color.Purple.ToArgb(), loaded._ChromatogramColors[1].ToArgb());

                GraphPane pane = new GraphPane(new RectangleF(0, 0, 300, 200), "", "", "");
                loaded.ApplyOn(pane);
                Assert.Equal(Color.Yellow.ToArgb(), ((SolidBrush)pane.Fill.Brush).Color.ToArgb());
                Assert.Equal(Color.Blue.ToArgb(), pane.XAxis.Color.ToArgb());
                Assert.Equal(Color.Orange.ToArgb(), pane.YAxis.MajorGrid.Color.ToArgb());
                Assert.Equal(Color.Green.ToArgb(), pane.Legend.Border.Color.ToArgb());
                Assert.Equal(2f, pane.XAxis.TitleLocationFactor);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
