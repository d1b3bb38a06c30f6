using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.DirectX.Direct3D;
using SolbeVo.DADContainer;
using Xunit;

namespace DADView.Tests
{
    /// <summary>
    /// The DAD views on a small run: 40 slices of 1 s over 20 diodes (200 nm + 2 nm a diode), the
    /// intensity at its maximum (1000) in the late slices on the long-wave diodes, at 0 elsewhere.
    /// </summary>
    public class DADViewTests : IDisposable
    {
        const int nSlices = 40, nDiodes = 20;
        readonly Form _Host = new Form { Size = new Size(640, 480) };

        public void Dispose()
        {
            _Host.Dispose();
        }

        static float Intensity(int nSlice, int nDiode)
        {
            return nSlice >= nSlices / 2 && nDiode >= nDiodes / 2 ? 1000 : 0;
        }

        DADView NewView()
        {
            DADView view = new DADView { Dock = DockStyle.Fill };
            _Host.Controls.Add(view);
            _Host.Show();
            return view;
        }

        void AcquireAll(DADView view)
        {
            view.CreateForAcquisition(nSlices / 60f, 1000, 200, 238, nDiodes, 200, 2, 0, 0, 0, 2, 0, 1000, 200, 238);
            for (int j = 0; j < nSlices; j++)
                view.AddSpec(Enumerable.Range(0, nDiodes).Select(i => Intensity(j, i)).ToArray());
        }

        [Fact]
        public void RecordedFileShowsThePaletteColoursWhereItsIntensitiesAre()
        {
            string file = Path.Combine(Path.GetTempPath(), "DADViewTest" + Guid.NewGuid().ToString("N") + ".chr");
            DADFile dad = new DADFile
            {
                m_nSpecNo = nDiodes, m_nChromNo = nSlices, m_nSlirt = 1000, m_nIMin = 0, m_nIMax = 1000,
                m_fWStart = 200, m_fWEnd = 238, m_dP0 = 200, m_dP1 = 2, m_fResolution = 2,
                m_DADData = new float[nSlices, nDiodes]
            };
            for (int j = 0; j < nSlices; j++)
                for (int i = 0; i < nDiodes; i++)
                    dad.m_DADData[j, i] = Intensity(j, i);
            try
            {
                Assert.Equal(0, dad.Save(file, nSlices, "tester"));
                DADView view = NewView();

                view.CreateForDisplay(file, 0, 0);

                Bitmap shot = new Bitmap(view.DADPlotView.Width, view.DADPlotView.Height);
                view.DADPlotView.DrawToBitmap(shot, new Rectangle(Point.Empty, shot.Size));
                Point high = Centre(shot, Color.Red), low = Centre(shot, Color.Blue);
                // the peak in the late slices on the long-wave diodes: right of and above the rest
                Assert.True(high.X > low.X && high.Y < low.Y, "high " + high + ", low " + low);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void CreateForDisplayThrowsOnAFileWithoutDADData()
        {
            DADView view = NewView();
            Assert.ThrowsAny<Exception>(() => view.CreateForDisplay(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")), 0, 0));
            Assert.Null(view.DADPlotView);
        }

        /// <summary>The mean position of the pixels of colour c.</summary>
        static Point Centre(Bitmap b, Color c)
        {
            long x = 0, y = 0, n = 0;
            for (int i = 0; i < b.Width; i++)
                for (int j = 0; j < b.Height; j++)
                    if (b.GetPixel(i, j).ToArgb() == c.ToArgb()) { x += i; y += j; n++; }
            Assert.True(n > 0, "no " + c + " in the plot");
            return new Point((int)(x / n), (int)(y / n));
        }

        [Fact]
        public void AcquiredSpectraShowInThePlaneAfterUpdateViews()
        {
            DADView view = NewView();
            AcquireAll(view);
            Bitmap plane = view.Controls.OfType<DADViewPlanChromSpec>().Single().PlaneView.PlaneBitmap;
            Color low = ColorIntesityPalette.CreateStandardPalette(0, 1000).GetColorOnIntesity(0);
            Color high = ColorIntesityPalette.CreateStandardPalette(0, 1000).GetColorOnIntesity(1000);
            Assert.NotEqual(high.ToArgb(), plane.GetPixel(plane.Width * 3 / 4, plane.Height / 4).ToArgb());

            view.UpdateViews();

            // time runs to the right, wavelength upwards
            Assert.Equal(high.ToArgb(), plane.GetPixel(plane.Width * 3 / 4, plane.Height / 4).ToArgb());
            Assert.Equal(low.ToArgb(), plane.GetPixel(plane.Width / 4, plane.Height / 4).ToArgb());
            Assert.Equal(low.ToArgb(), plane.GetPixel(plane.Width * 3 / 4, plane.Height * 3 / 4).ToArgb());
        }

        [Fact]
        public void SwitchingViewsRaisesOnViewTypChangedAndBuildsTheSurface()
        {
            DADView view = NewView();
            AcquireAll(view);
            var changes = new System.Collections.Generic.List<View>();
            view.OnViewTypChanged += (sender, t) => changes.Add(t);

            view.ActiveView = View.Split;
            view.ActiveView = View.Split;
            view.ActiveView = View.View3D;
            view.UpdateViews();

            Assert.Equal("Split View3D", string.Join(" ", changes));
            Assert.NotNull(view.DADSplitView);
            Assert.True(view.DADView3D.Workable);
            // the surface meshes hold the data: the peak's vertices stand up in the palette's top colour
            object view3D = typeof(DADView3D).GetField("DAD3DView", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view.DADView3D);
            Mesh[] fields = (Mesh[])typeof(View3D).GetField("dadTarrainFields", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view3D);
            CustomVertex.PositionNormalColored[] verts = fields.SelectMany(m => (CustomVertex.PositionNormalColored[])m.VertexBuffer.Lock(0, typeof(CustomVertex.PositionNormalColored), LockFlags.None, m.NumberVertices)).ToArray();
            Assert.Contains(verts, v => v.Y > 0 && v.Color == Color.Red.ToArgb());
            Assert.Contains(verts, v => v.Y == 0 && v.Color == Color.Blue.ToArgb());
        }

        [Fact]
        public void StandardPaletteMapsTheIntensityRangeOntoItsFirstAndLastColours()
        {
            ColorIntesityPalette p = ColorIntesityPalette.CreateStandardPalette(100, 600);
            int first = p.ColorPalette[0].IntesityColor.ToArgb(), last = p.ColorPalette[p.ColorPalette.Length - 1].IntesityColor.ToArgb();
            Assert.Equal(first, p.GetColorOnIntesity(100).ToArgb());
            Assert.Equal(first, p.GetColorOnIntesity(-5).ToArgb());
            Assert.Equal(last, p.GetColorOnIntesity(600).ToArgb());
            Assert.Equal(last, p.GetColorOnIntesity(1e6f).ToArgb());
            Assert.NotEqual(first, p.GetColorOnIntesity(350).ToArgb());
            Assert.NotEqual(last, p.GetColorOnIntesity(350).ToArgb());

            // percent and back onto a new range, as the hosts rescale it
            p.ScaleToPercent();
            Assert.Equal(0, p.ColorPalette[0].fMin);
            Assert.Equal(100, p.ColorPalette[p.ColorPalette.Length - 1].fMax);
            p.ScalePercentPaletteOnIntensity(0, 2000);
            Assert.Equal(last, p.GetColorOnIntesity(2000).ToArgb());
            Assert.NotEqual(last, p.GetColorOnIntesity(600).ToArgb());
        }

        [Fact]
        public void GetWaveFromDiodeFollowsThePolynomialFromTheStartWavelength()
        {
            DADFile dad = new DADFile { m_fWStart = 200, m_dP0 = 190, m_dP1 = 2, m_dP2 = 0.5 };
            Assert.Equal(200, PlotObj.GetWaveFromDiode(dad, 0), 3);
            Assert.Equal(200 + 2 * 10 + 0.5 * 100, PlotObj.GetWaveFromDiode(dad, 10), 3);
        }
    }
}
