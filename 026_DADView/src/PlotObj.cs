/*
 * Renders diode-array data as a colour-intensity map, drawn as a ZedGraph object placed on the
 * time axis and the wavelength (Y2) axis. The constructor builds the bitmap once from the file's
 * data matrix and palette, then Draw stretches that bitmap into the object's screen rectangle on
 * every repaint.
 */
using ZedGraph;
using SolbeVo.DADContainer;
using System.Drawing;
using System.Drawing.Imaging;

namespace DADView
{
    public class PlotObj:GraphObj
    {
        private Bitmap _Plot = null;

        /// <summary>
        /// Centred placement in scale units of the time axis and the wavelength (Y2) axis: width is
        /// the total run time in minutes from point count times a millisecond interval, height is
        /// the wavelength span.
        /// </summary>
        public unsafe PlotObj(SolbeVo.DADContainer.DADFile dad, ColorIntesityPalette ColorInfo):base(0
            , GetWaveFromDiode(dad, dad.m_nSpecNo - 1)
            , dad.m_nChromNo * dad.m_nSlirt / 60000.0
            , GetWaveFromDiode(dad, dad.m_nSpecNo - 1) - GetWaveFromDiode(dad, 0)
            , CoordType.AxisXY2Scale, AlignH.Center, AlignV.Center)
        {         
            // One pixel column per chromatogram point and three rows per diode, so the rows
            // between neighbouring diodes are filled by interpolation below.
            _Plot = new Bitmap(dad.m_nChromNo, dad.m_nSpecNo * 3);

            #region расчетная таблица
            BitmapData bmd = _Plot.LockBits(new Rectangle(0, 0, _Plot.Width, _Plot.Height),
                ImageLockMode.ReadWrite, _Plot.PixelFormat);
            int* ptr;
            int line, old_line;
            double d;
            float v, old_v;
            Color c = Color.Black;
            int icolor = c.ToArgb();
            double a, b, _a, _b;

            old_line = -1;
            // Maps wavelength linearly to a row: the first diode lands on row 0 and the last on
            // Height-1; with 10 diodes the height is 30 and the last diode maps to row 29.
            a = (_Plot.Height - 1) / (GetWaveFromDiode(dad, dad.m_nSpecNo - 1) - GetWaveFromDiode(dad, 0));
            b = (_Plot.Height - 1) - a * GetWaveFromDiode(dad, dad.m_nSpecNo - 1);
            for (int i = 0; i < dad.m_nSpecNo; i++)
            {
                d = GetWaveFromDiode(dad, i);
                line = (int)(a * d + b + 0.5);
                for (int j = 0; j < dad.m_nChromNo; j++)
                {
                    v = dad.m_DADData[j, i];
                    if (j < bmd.Width && line >= 0 && line < bmd.Height)
                    {
                        // Row index is flipped so longer wavelengths appear at the top of the
                        // image.
                        ptr = ((int*)bmd.Scan0) + (j + (bmd.Height - 1 - line) * bmd.Width);
                        *ptr = ColorInfo.GetColorOnIntesity(v).ToArgb();
                        
                        // From the second diode on, rows from the previous diode's row up to this
                        // one get intensities interpolated linearly in row index.
                        if (old_line >= 0)
                        {
                            old_v = dad.m_DADData[j, i - 1];
                            //кривая y = _a * x + _b, проходящая через точки (old_v, old_line) и (v, line)
                            _a = (v - old_v) / (line - old_line);
                            _b = v - _a * line;
                            for (int k = old_line; k < line; k++)
                            {
                                ptr = ((int*)bmd.Scan0) + (j + (bmd.Height - 1 - k) * bmd.Width);
                                *ptr = ColorInfo.GetColorOnIntesity((float)(_a * k + _b)).ToArgb();
                            }
                        }
                    }
                }
                // Updated per diode, after all time points, since every column shares the same row
                // mapping.
                old_line = line;
            }

            _Plot.UnlockBits(bmd);
            #endregion
            IsClippedToChartRect = true;
        }

        public static double GetWaveFromDiode(SolbeVo.DADContainer.DADFile dad, int n)
        {
            // Offset makes diode 0 return exactly m_fWStart, because the polynomial at n = 0 is
            // m_dP0.
            double x_0 = dad.m_fWStart - dad.m_dP0;
            return dad.m_dP0 + dad.m_dP1 * n + dad.m_dP2 * n * n + dad.m_dP3 * n * n * n + dad.m_dP4 * n * n * n * n + x_0;
        }

        public override void Draw(Graphics g, PaneBase pane, float scaleFactor)
        {
            RectangleF rc = Location.TransformRect(pane);
            // Mode is restored afterwards so other pane drawing keeps its own interpolation.
            System.Drawing.Drawing2D.InterpolationMode oldInterpolationMode = g.InterpolationMode;
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            g.DrawImage(_Plot, rc);
            g.InterpolationMode = oldInterpolationMode;
        }

        public override void GetCoords(PaneBase pane, Graphics g, float scaleFactor, out string shape, out string coords)
        {
            // Empty strings give the object no image-map region.
            shape = "";
            coords = "";
        }
    }
}
