/*
 * Shows a DAD data set as a 2D plot with an intensity bar beside it, and lets the user mark a
 * viewing window on it by dragging. SetDAD loads the data, resets the window to the full X and Y
 * range, builds the plot and the bar's gradient, and widens the bar's scale. OnPaint shades
 * everything outside the window and draws lines and handles, placing each one with CoordToPixel.
 * OnMouseMove either picks the edge or region under the pointer or, between OnMouseDown and
 * OnMouseUp, moves that edge through PixelToCoord and clamps it. OnMouseUp ends the drag and
 * raises OnViewWindowChanged.
 */
using System;
using System.Drawing;
using System.Windows;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using ZedGraph;
using SolbeVo.DADContainer;

namespace DADView
{
    /// <summary>
    /// All window and bar-scale fields hold data units and are turned into pixels again on every
    /// paint and mouse move, so resizing needs no conversion of stored state.
    /// </summary>
    public class PlotNavigator : UserControl
    {
        public delegate void ViewWindowChanged(object sender, Single fX, Single fX2, Single fZ, Single fZ2, Single fY, Single fY2);

        /// <summary>
        /// The edge, handle or region under the pointer. It is chosen while hovering, stays fixed
        /// for the whole drag, and makes the matching handle paint red.
        /// </summary>
        public enum DragType : int
        { 
            None = 0, XStart = 1, XEnd = 2, YStart = 3, YEnd = 4, MoveWindow = 5, ZStart = 6, ZEnd = 7, MoveIntensity = 8
        };
        public event ViewWindowChanged OnViewWindowChanged;
        private GraphPane _Graph;
        private Font _AnnontationFont = new Font ("Microsoft Sans Serif", 7);
        /// <summary>
        /// Bar to the right of the chart area: its left edge is 5 px past the chart, it is 15 px
        /// wide, and it has the chart's top and height. CalculateLayout sets it.
        /// </summary>
        private Rectangle _IntensityRect;
        private PlotObj _2DPlot;
        /// <summary>
        /// Gradient for the part of the bar inside the intensity window; OnPaint also uses its
        /// first and last colors for the parts above and below.
        /// </summary>
        private ColorBlend _InterpolationBlend;
        /// <summary>
        /// _fViewX/_fViewX2 are the window's left and right bounds on the X axis scale,
        /// _fViewY/_fViewY2 its bottom and top on the Y2 axis scale, and _fViewZ/_fViewZ2 its low
        /// and high intensity.
        /// </summary>
        private Single _fViewX;
        private Single _fViewX2;
        private Single _fViewY;
        private Single _fViewY2;
        private Single _fViewZ;
        private Single _fViewZ2;
        /// <summary>
        /// False until SetDAD finishes; OnPaint draws nothing while it is false.
        /// </summary>
        private Boolean _bFileSet;
        /// <summary>
        /// Scale of the intensity bar: _fZMax maps to the bar's top and _fZMin to its bottom.
        /// </summary>
        private Single _fZMax;
        private Single _fZMin;
        private DragType _DragType;
        /// <summary>
        /// Set by any mouse button going down and cleared on mouse up; while set, mouse moves
        /// change bounds instead of hit testing.
        /// </summary>
        private Boolean _bDragging;
        /// <summary>
        /// Pointer position at the previous mouse event, so each move applies only the motion since
        /// then.
        /// </summary>
        private Point _DragReference;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public PlotNavigator()
            : base()
        {
            //' This call is required by the Windows Form Designer.
            InitializeComponent();
            //' Add initialization code after the call to InitializeComponent
            this.DoubleBuffered = true;
            // Axes, borders and fill of the pane are hidden; OnPaint draws the frame, lines and
            // handles itself.
            _Graph = new GraphPane();
            _Graph.Y2Axis.IsVisible = false;
            _Graph.YAxis.IsVisible = false;
            _Graph.XAxis.IsVisible = false;
            _Graph.Chart.Border.IsVisible = false;
            _Graph.Border.IsVisible = false;
            _Graph.Fill.IsVisible = false;
            _bFileSet = false;
            _DragType = DragType.None;
            _bDragging = false;
            _DragReference = Point.Empty;
            CalculateLayout();
        }

        private void CalculateLayout()
        {
            if (null != _Graph)
            {
                // Width - 80 leaves 20 px at the left for the Y handles and 60 px at the right for
                // the bar and its labels; Height - 20 leaves 20 px below for the X handles.
                _Graph.Rect = new RectangleF(20, 0, Width - 80, Height - 20);
                // The bar follows Chart.Rect, the inner plot area, not the pane rectangle set just
                // above.
                _IntensityRect = new Rectangle((int)(_Graph.Chart.Rect.Right + 5),
                                               (int)_Graph.Chart.Rect.Top, 
                                               15, 
                                               (int)_Graph.Chart.Rect.Height);
            }
        }

        public void SetDAD(DADFile DADData)
        {
            _fViewX = 0;
            // The float casts make the multiply happen in float, so the product of the two int
            // fields cannot overflow int.
            _fViewX2 = (float)DADData.m_nChromNo * (float)DADData.m_nSlirt / 60000;
            // Y bounds come from the first diode (index 0) and the last one (m_nSpecNo - 1).
            _fViewY = (Single)PlotObj.GetWaveFromDiode(DADData, 0);
            _fViewY2 = (Single)PlotObj.GetWaveFromDiode(DADData, DADData.m_nSpecNo - 1);
            _fViewZ = DADData.m_nIMin;
            _fViewZ2 = DADData.m_nIMax;
            _fZMax = DADData.m_nIMax;
            _fZMin = DADData.m_nIMin;
            // The palette spans the data's intensity range, which is also the initial intensity
            // window.
            ColorIntesityPalette p = ColorIntesityPalette.CreateStandardPalette(_fViewZ, _fViewZ2);
            _2DPlot = new PlotObj(DADData, p);
            // Clearing first means a second SetDAD replaces the plot rather than stacking another
            // one.
            _Graph.GraphObjList.Clear();
            _Graph.GraphObjList.Add(_2DPlot);
            // The window is mapped through the X and Y2 axes; OnPaint and OnMouseMove read these
            // same two scales.
            _Graph.Y2Axis.Scale.Min = _fViewY;
            _Graph.Y2Axis.Scale.Max = _fViewY2;
            _Graph.XAxis.Scale.Min = _fViewX;
            _Graph.XAxis.Scale.Max = _fViewX2;
            _Graph.AxisChange();
            // Built after the palette has been handed to PlotObj;
            // GenerateInterpolationFromColorPallete returns p to intensity units before it ends.
            _InterpolationBlend = GenerateInterpolationFromColorPallete(p);
            CalculateLayout();
            Single fDelta;
            // Widens the bar scale by 20% of the range on each side, e.g. intensities 0 to 100
            // give a bar from -20 to 120, which leaves room to drag the window edges.
            fDelta = (_fZMax - _fZMin) * 0.2f;
            _fZMax = _fZMax + fDelta;
            _fZMin = _fZMin - fDelta;
            // Set last so that OnPaint never sees a half-loaded state.
            _bFileSet = true;
        }

        /// <summary>
        /// Builds a ColorBlend with one color per palette entry, placed at the midpoint of that
        /// entry's band in percent. It temporarily converts the palette to percent and converts it
        /// back before returning.
        /// </summary>
        private ColorBlend GenerateInterpolationFromColorPallete(ColorIntesityPalette p)
        {
            ColorBlend b = new ColorBlend();
            // The palette's outer bounds are saved before ScaleToPercent rewrites the entries, and
            // they are passed back at the end to restore intensity units.
            Single smax = p.ColorPalette[0].fMin;
            Single smin = p.ColorPalette[p.ColorPalette.Length - 1].fMax;
            p.ScaleToPercent();
            b.Colors = new Color[p.ColorPalette.Length];
            b.Positions = new Single[p.ColorPalette.Length];
            for (int i = 0; i < p.ColorPalette.Length; i++)
            {
                b.Colors[i] = p.ColorPalette[i].IntesityColor;
                Single j;
                // Midpoint of the band in percent, e.g. a band from 20 to 40 gives 30 and a
                // position of 0.3.
                j = p.ColorPalette[i].fMin + (p.ColorPalette[i].fMax - p.ColorPalette[i].fMin) / 2;
                b.Positions[i] = j / 100;
            }
            // GDI+ rejects InterpolationColors unless the first position is 0 and the last is 1,
            // so the outer entries are pinned there whatever their midpoints are.
            b.Positions[0] = 0;
            b.Positions[b.Positions.Length - 1] = 1;
            // Reverses only the color order and leaves the positions as they are, so Colors[0]
            // becomes the last palette entry's color.
            Color[] n = new Color[b.Colors.Length];
            for (int i = 0; i < b.Colors.Length; i++)
            {
                n[b.Colors.Length - 1 - i] = b.Colors[i];
            }
            b.Colors = n;
            // Puts p back into intensity units using the two bounds saved above.
            p.ScalePercentPaletteOnIntensity(smax, smin);
            return b;
        }

        /// <summary>
        /// Draws the pane, then the shading, edge lines and handles for the X/Y window, then the
        /// intensity bar with its window, labels and handles. An exception at any step ends
        /// painting for this frame and is not passed on.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            if (_bFileSet == false)
            {
                return;
            }
            try
            {
                Graphics g = e.Graphics;
                _Graph.Draw(g);
                int iX, iX2;
                int iY, iY2;
                // X bounds map left to right across the chart area.
                iX = CoordToPixel(_Graph.Chart.Rect.Left, _Graph.Chart.Rect.Right, (float)_Graph.XAxis.Scale.Min, (float)_Graph.XAxis.Scale.Max, _fViewX);
                iX2 = CoordToPixel(_Graph.Chart.Rect.Left, _Graph.Chart.Rect.Right, (Single)_Graph.XAxis.Scale.Min, (Single)_Graph.XAxis.Scale.Max, _fViewX2);
                // Y maps from Bottom to Top, so larger values appear higher on screen.
                iY = CoordToPixel(_Graph.Chart.Rect.Bottom, _Graph.Chart.Rect.Top, (Single)_Graph.Y2Axis.Scale.Min, (Single)_Graph.Y2Axis.Scale.Max, _fViewY);
                iY2 = CoordToPixel(_Graph.Chart.Rect.Bottom, _Graph.Chart.Rect.Top, (Single)_Graph.Y2Axis.Scale.Min, (Single)_Graph.Y2Axis.Scale.Max, _fViewY2);
                // Semi-transparent black (alpha 125) darkens four bands outside the window: above
                // iY2, below iY, and the left and right strips between them.
                Brush bb = new SolidBrush(Color.FromArgb(125, Color.Black));
                g.FillRectangle(bb, new RectangleF(_Graph.Chart.Rect.Left, _Graph.Chart.Rect.Top, _Graph.Chart.Rect.Width, iY2 - _Graph.Chart.Rect.Top));
                g.FillRectangle(bb, new RectangleF(_Graph.Chart.Rect.Left, iY, _Graph.Chart.Rect.Width, _Graph.Chart.Rect.Bottom - iY));
                g.FillRectangle(bb, new RectangleF(_Graph.Chart.Rect.Left, iY2, iX - _Graph.Chart.Rect.Left, iY - iY2));
                g.FillRectangle(bb, new RectangleF(iX2, iY2, _Graph.Chart.Rect.Width - iX2 + _Graph.Chart.Rect.Left, iY - iY2));
                g.DrawRectangle(Pens.Black, _Graph.Chart.Rect.X, _Graph.Chart.Rect.Y, _Graph.Chart.Rect.Width, _Graph.Chart.Rect.Height);
                // Vertical lines run down past the chart to Height - 10, where the X handles sit;
                // horizontal lines start at x = 10, the center of the Y handles.
                g.DrawLine(Pens.Black, iX, _Graph.Chart.Rect.Top, iX, Height - 10);
                g.DrawLine(Pens.Black, iX2, _Graph.Chart.Rect.Top, iX2, Height - 10);
                g.DrawLine(Pens.Black, 10, iY, _Graph.Chart.Rect.Right, iY);
                g.DrawLine(Pens.Black, 10, iY2, _Graph.Chart.Rect.Right, iY2);
                g.SmoothingMode = SmoothingMode.HighQuality;
                // A handle fills red when it is the current hover or drag target, otherwise white.
                g.FillEllipse(_DragType == DragType.XStart ? Brushes.Red : Brushes.White, iX - 3, Height - 10 - 3, 6, 6);
                g.DrawEllipse(Pens.Black, iX - 3, Height - 10 - 3, 6, 6);
                g.FillEllipse(_DragType == DragType.XEnd ? Brushes.Red : Brushes.White, iX2 - 3, Height - 10 - 3, 6, 6);
                g.DrawEllipse(Pens.Black, iX2 - 3, Height - 10 - 3, 6, 6);
                g.FillEllipse(_DragType == DragType.YStart ? Brushes.Red : Brushes.White, 7, iY - 3, 6, 6);
                g.DrawEllipse(Pens.Black, 7, iY - 3, 6, 6);
                g.FillEllipse(_DragType == DragType.YEnd ? Brushes.Red : Brushes.White, 7, iY2 - 3, 6, 6);
                g.DrawEllipse(Pens.Black, 7, iY2 - 3, 6, 6);
                g.SmoothingMode = SmoothingMode.Default;
                int i, i2;
                // The bar maps _fZMax to its top, so the high bound i2 lies above the low bound i.
                i = CoordToPixel(_IntensityRect.Top, _IntensityRect.Bottom, _fZMax, _fZMin, _fViewZ);
                i2 = CoordToPixel(_IntensityRect.Top, _IntensityRect.Bottom, _fZMax, _fZMin, _fViewZ2);
                // The gradient spans only the intensity window, from i2 down to i; an angle of 90
                // makes it run top to bottom.
                LinearGradientBrush br = new LinearGradientBrush(new RectangleF(_IntensityRect.Left, i2, _IntensityRect.Width, i - i2), Color.Black, Color.Black, 90);
                br.InterpolationColors = _InterpolationBlend;
                g.FillRectangle(br, _IntensityRect.Left, i2, _IntensityRect.Width, i - i2);
                br.Dispose();
                // Above the window the bar takes the blend's first color, and below it the last.
                g.FillRectangle(new SolidBrush(_InterpolationBlend.Colors[0]), new Rectangle(_IntensityRect.Left, _IntensityRect.Top, _IntensityRect.Width, i2 - _IntensityRect.Top));
                g.FillRectangle(new SolidBrush(_InterpolationBlend.Colors[_InterpolationBlend.Colors.Length - 1]), new Rectangle(_IntensityRect.Left, i, _IntensityRect.Width, _IntensityRect.Bottom - i));
                g.DrawLine(Pens.Black, _IntensityRect.Left, i, _IntensityRect.Right + 2, i);
                g.DrawLine(Pens.Black, _IntensityRect.Left, i2, _IntensityRect.Right + 2, i2);
                g.DrawRectangle(Pens.Black, _IntensityRect);
                // Labels use one decimal and are shifted up 6 px so they sit level with their
                // lines.
                g.DrawString(_fViewZ.ToString("N1"), _AnnontationFont, Brushes.Black, _IntensityRect.Right + 10, i - 6);
                g.DrawString(_fViewZ2.ToString("N1"), _AnnontationFont, Brushes.Black, _IntensityRect.Right + 10, i2 - 6);
                g.SmoothingMode = SmoothingMode.HighQuality;
                // Intensity handles are centered 5 px right of the bar, on the window lines.
                g.FillEllipse(_DragType == DragType.ZStart ? Brushes.Red : Brushes.White, _IntensityRect.Right + 5 - 3, i - 3, 6, 6);
                g.DrawEllipse(Pens.Black, _IntensityRect.Right + 5 - 3, i - 3, 6, 6);
                g.FillEllipse(_DragType == DragType.ZEnd ? Brushes.Red : Brushes.White, _IntensityRect.Right + 5 - 3, i2 - 3, 6, 6);
                g.DrawEllipse(Pens.Black, _IntensityRect.Right + 5 - 3, i2 - 3, 6, 6);
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Maps a scale value linearly onto a pixel range. Example: pixels 100 to 300 for scale 0
        /// to 10 give 20 px per unit and an offset of 100, so 2.5 maps to 150.5, truncated to 150.
        /// The added 0.5 rounds positive results to the nearest pixel.
        /// </summary>
        private int CoordToPixel(Single PStart,
                                 Single PEnd,
                                 Single ScaleStart,
                                 Single ScaleEnd,
                                 Single ScaleValue)
        {
            Single fPixelPerScaleValue, fPixelTranslation;
            fPixelPerScaleValue = (PEnd - PStart) / (ScaleEnd - ScaleStart);
            fPixelTranslation = PStart -
                                fPixelPerScaleValue * ScaleStart;
            return (int)(fPixelPerScaleValue * ScaleValue + fPixelTranslation + 0.5f);
        }

        /// <summary>
        /// Solves the same linear mapping as CoordToPixel for the scale value at a given pixel;
        /// used while dragging an edge.
        /// </summary>
        private Single PixelToCoord(Single PStart,
                                    Single PEnd,
                                    Single ScaleStart,
                                    Single ScaleEnd,
                                    Single PixelValue)
        {
            Single fPixelPerScaleValue, fPixelTranslation;
            fPixelPerScaleValue = (PEnd - PStart) / (ScaleEnd - ScaleStart);
            fPixelTranslation = PStart -
                                fPixelPerScaleValue * ScaleStart;
            return (Single)(((PixelValue - fPixelTranslation) / fPixelPerScaleValue) + 0.5f);
        }


        /// <summary>
        /// Lays out again after AxisChange so the bar follows the chart rectangle as it stands
        /// after the axis update. Before SetDAD only the first layout runs.
        /// </summary>
        protected override void OnResize(System.EventArgs e)
        {
            CalculateLayout();
            if (_bFileSet)
            {
                _Graph.AxisChange();
                CalculateLayout();
            }
            Invalidate();
        }

        /// <summary>
        /// With no drag under way it hit-tests and sets the hover target and cursor; during a drag
        /// it moves the bounds picked by that target, clamps them and repaints.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            DragType NewDragType;
            // Half-width of the hit band around each line; with a width of threshold + 2 the band
            // is 3 px wide.
            Int32 iPixelTreshold = 1;
            Int32 iX, iX2;
            Int32 iY, iY2;
            Int32 iZ, iZ2;
            Single fDelta;
            iX = CoordToPixel(_Graph.Chart.Rect.Left, _Graph.Chart.Rect.Right, (Single)_Graph.XAxis.Scale.Min, (Single)_Graph.XAxis.Scale.Max, _fViewX);
            iX2 = CoordToPixel(_Graph.Chart.Rect.Left, _Graph.Chart.Rect.Right, (Single)_Graph.XAxis.Scale.Min, (Single)_Graph.XAxis.Scale.Max, _fViewX2);
            iY = CoordToPixel(_Graph.Chart.Rect.Bottom, _Graph.Chart.Rect.Top, (Single)_Graph.Y2Axis.Scale.Min, (Single)_Graph.Y2Axis.Scale.Max, _fViewY);
            iY2 = CoordToPixel(_Graph.Chart.Rect.Bottom, _Graph.Chart.Rect.Top, (Single)_Graph.Y2Axis.Scale.Min, (Single)_Graph.Y2Axis.Scale.Max, _fViewY2);
            // Intensity bounds use the same top-is-max mapping as OnPaint.
            iZ = CoordToPixel(_IntensityRect.Top, _IntensityRect.Bottom, _fZMax, _fZMin, _fViewZ);
            iZ2 = CoordToPixel(_IntensityRect.Top, _IntensityRect.Bottom, _fZMax, _fZMin, _fViewZ2);
            if (!_bDragging)
            {
                // Tests run in a fixed order, so where lines cross an X edge wins over a Y edge
                // and any edge wins over the window interior. Each edge matches a thin band along
                // its line or a point within 4 px of its handle center.
                if (new RectangleF(iX - iPixelTreshold, _Graph.Chart.Rect.Top, iPixelTreshold + 2, Height - 10 - _Graph.Chart.Rect.Top).IntersectsWith(new Rectangle(e.X, e.Y, 1, 1))
                    || Math.Sqrt(Math.Pow(iX - e.X, 2) + Math.Pow(Height - 10 - e.Y, 2)) <= 4)
                {
                    NewDragType = DragType.XStart;
                    Cursor = Cursors.SizeWE;
                }
                else if (new RectangleF(iX2 - iPixelTreshold, _Graph.Chart.Rect.Top, iPixelTreshold + 2, Height - 10 - _Graph.Chart.Rect.Top).IntersectsWith(new Rectangle(e.X, e.Y, 1, 1))
                    || Math.Sqrt(Math.Pow(iX2 - e.X, 2) + Math.Pow(Height - 10 - e.Y, 2)) <= 4)
                {
                    NewDragType = DragType.XEnd;
                    Cursor = Cursors.SizeWE;
                }
                else if (new RectangleF(10, iY - iPixelTreshold, _Graph.Chart.Rect.Right - 10, iPixelTreshold + 2).IntersectsWith(new Rectangle(e.X, e.Y, 1, 1))
                    || Math.Sqrt(Math.Pow(10 - e.X, 2) + Math.Pow(iY - e.Y, 2)) <= 4)
                {
                    NewDragType = DragType.YStart;
                    Cursor = Cursors.SizeNS;
                }
                else if (new RectangleF(10, iY2 - iPixelTreshold, _Graph.Chart.Rect.Right - 10, iPixelTreshold + 2).IntersectsWith(new Rectangle(e.X, e.Y, 1, 1))
                    || Math.Sqrt(Math.Pow(10 - e.X, 2) + Math.Pow(iY2 - e.Y, 2)) <= 4)
                {
                    NewDragType = DragType.YEnd;
                    Cursor = Cursors.SizeNS;
                }
                else if (new RectangleF(iX, iY2, iX2 - iX, iY - iY2).IntersectsWith(new Rectangle(e.X,e.Y,1,1)))
                {
                    NewDragType = DragType.MoveWindow;
                    Cursor = Cursors.SizeAll;
                }
                else if (new RectangleF(_IntensityRect.Left, iZ - iPixelTreshold, _IntensityRect.Right + 5, iPixelTreshold + 2).IntersectsWith(new Rectangle(e.X, e.Y, 1, 1)))
                {
                    NewDragType = DragType.ZStart;
                    Cursor = Cursors.SizeNS;
                }
                else if (new RectangleF(_IntensityRect.Left, iZ2 - iPixelTreshold, _IntensityRect.Right + 5, iPixelTreshold + 2).IntersectsWith(new Rectangle(e.X, e.Y, 1, 1)))
                {
                    NewDragType = DragType.ZEnd;
                    Cursor = Cursors.SizeNS;
                }
                else if (new RectangleF(_IntensityRect.Left, iZ2, _IntensityRect.Width, iZ - iZ2).IntersectsWith(new Rectangle(e.X, e.Y, 1, 1)))
                {
                    NewDragType = DragType.MoveIntensity;
                    Cursor = Cursors.SizeAll;
                }
                else
                {
                    NewDragType = DragType.None;
                    Cursor = Cursors.Default;
                }
                // Repaints only when the target changes, so the red handle updates without
                // redrawing on every move.
                if (_DragType != NewDragType)
                {
                    _DragType = NewDragType;
                    Invalidate();
                }
            }
            else
            {
                switch (_DragType)
                {
                    //Left Border
                    case DragType.XStart :
                        // The new bound is clamped to at least 0 and to at most 10% of the axis
                        // maximum below _fViewX2. E.g. with a maximum of 30 and _fViewX2 = 20, the
                        // left edge stops at 17.
                        _fViewX = PixelToCoord(_Graph.Chart.Rect.Left, _Graph.Chart.Rect.Right, (Single)_Graph.XAxis.Scale.Min, (Single)_Graph.XAxis.Scale.Max, e.X-7);
                        //Check for boundary quirks
                        _fViewX = Math.Max(0f, Math.Min(_fViewX2 - ((Single)_Graph.XAxis.Scale.Max * 0.1f), _fViewX));
                        break;
                    //Right Border
                    case DragType.XEnd :
                        // Clamped to at most the axis maximum and to at least _fViewX plus 10% of
                        // that maximum.
                        _fViewX2 = PixelToCoord(_Graph.Chart.Rect.Left, _Graph.Chart.Rect.Right, (Single)_Graph.XAxis.Scale.Min, (Single)_Graph.XAxis.Scale.Max, e.X-7);
                        //Check for boundary quirks
                        _fViewX2 = Math.Min((Single)_Graph.XAxis.Scale.Max, Math.Max(_fViewX + ((Single)_Graph.XAxis.Scale.Max * 0.1f), _fViewX2));
                        break;
                    //Bottom Border
                    case DragType.YStart :
                        // Y bounds are clamped to the Y2 axis range and kept apart by at least 10%
                        // of that range.
                        _fViewY = PixelToCoord(_Graph.Chart.Rect.Bottom, _Graph.Chart.Rect.Top, (Single)_Graph.Y2Axis.Scale.Min, (Single)_Graph.Y2Axis.Scale.Max, e.Y);
                        //Check for boundary quirks
                        _fViewY = (Single)Math.Max(_Graph.Y2Axis.Scale.Min, Math.Min(_fViewY2 - ((Single)(_Graph.Y2Axis.Scale.Max - _Graph.Y2Axis.Scale.Min) * 0.1f), _fViewY));
                        break;
                    //Top Border
                    case DragType.YEnd :
                        _fViewY2 = PixelToCoord(_Graph.Chart.Rect.Bottom, _Graph.Chart.Rect.Top, (Single)_Graph.Y2Axis.Scale.Min, (Single)_Graph.Y2Axis.Scale.Max, e.Y);
                        //Check for boundary quirks
                        _fViewY2 = (Single)Math.Min((Single)_Graph.Y2Axis.Scale.Max, Math.Max(_fViewY + ((Single)(_Graph.Y2Axis.Scale.Max - _Graph.Y2Axis.Scale.Min) * 0.1f), _fViewY2));
                        break;
                    //Whole Window
                    case DragType.MoveWindow :
                        // Converts the pointer's pixel motion since the last event into scale
                        // units and shifts both X bounds by it.
                        fDelta = (Single)(_Graph.XAxis.Scale.Max - _Graph.XAxis.Scale.Min) / _Graph.Chart.Rect.Width * (e.X - _DragReference.X);
                        _fViewX = _fViewX + fDelta;
                        _fViewX2 = _fViewX2 + fDelta;
                        // Reversed subtraction because screen y grows downward while Y values grow
                        // upward.
                        fDelta = (Single)(_Graph.Y2Axis.Scale.Max - _Graph.Y2Axis.Scale.Min) / _Graph.Chart.Rect.Height * (_DragReference.Y - e.Y);
                        _fViewY = _fViewY + fDelta;
                        _fViewY2 = _fViewY2 + fDelta;
                        //Check for boundary quirks
                        _fViewX = Math.Max(0f, Math.Min(_fViewX2 - ((Single)_Graph.XAxis.Scale.Max * 0.1f), _fViewX));
                        _fViewX2 = Math.Min((Single)_Graph.XAxis.Scale.Max, Math.Max(_fViewX + ((Single)_Graph.XAxis.Scale.Max * 0.1f), _fViewX2));
                        //Check for boundary quirks
                        _fViewY = (Single)Math.Max(_Graph.Y2Axis.Scale.Min, Math.Min(_fViewY2 - ((Single)(_Graph.Y2Axis.Scale.Max - _Graph.Y2Axis.Scale.Min) * 0.1f), _fViewY));
                        _fViewY2 = (Single)Math.Min((Single)_Graph.Y2Axis.Scale.Max, Math.Max(_fViewY + ((Single)(_Graph.Y2Axis.Scale.Max - _Graph.Y2Axis.Scale.Min) * 0.1f), _fViewY2));
                        break;
                    //Intensity Start
                    case DragType.ZStart:
                        // Clamped to at least _fZMin and kept at least 10% of the bar scale below
                        // _fViewZ2.
                        _fViewZ = PixelToCoord(_IntensityRect.Top, _IntensityRect.Bottom, _fZMax, _fZMin, e.Y);
                        //Check for boundary quirks
                        _fViewZ = Math.Max(_fZMin, Math.Min(_fViewZ2 - ((_fZMax - _fZMin) * 0.1f), _fViewZ));
                        break;
                    //Intensity End
                    case DragType.ZEnd:
                        _fViewZ2 = PixelToCoord(_IntensityRect.Top, _IntensityRect.Bottom, _fZMax, _fZMin, e.Y);
                        //Check for boundary quirks
                        _fViewZ2 = Math.Min(_fZMax, Math.Max(_fViewZ + ((_fZMax - _fZMin) * 0.1f), _fViewZ2));
                        break;
                    //Intensity Item
                    case DragType.MoveIntensity:
                        // Subtracted because dragging down should lower the intensities, since the
                        // bar's top is _fZMax.
                        fDelta = (_fZMax - _fZMin) / _IntensityRect.Height * (e.Y - _DragReference.Y);
                        _fViewZ = _fViewZ - fDelta;
                        _fViewZ2 = _fViewZ2 - fDelta;
                        //Check for boundary quirks
                        _fViewZ = Math.Max(_fZMin, Math.Min(_fViewZ2 - ((_fZMax - _fZMin) * 0.1f), _fViewZ));
                        _fViewZ2 = Math.Min(_fZMax, Math.Max(_fViewZ + ((_fZMax - _fZMin) * 0.1f), _fViewZ2));
                        break;
                }
                // Updated on every move so the next delta is measured from here.
                _DragReference = e.Location;
                Invalidate();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Ends any drag. Releasing the right button also resets X and Y to the full axis range
            // but leaves the intensity window as it was.
            _bDragging = false;
            _DragReference = Point.Empty;
            if (e.Button == MouseButtons.Right)
            {
                _fViewX = 0;
                _fViewX2 = (Single)_Graph.XAxis.Scale.Max;
                _fViewY = (Single)_Graph.Y2Axis.Scale.Min;
                _fViewY2 = (Single)_Graph.Y2Axis.Scale.Max;
                Invalidate();
            }
            // Raised on every mouse up, even when no bound has changed.
            if (OnViewWindowChanged != null)
            {
                OnViewWindowChanged(this, _fViewX, _fViewX2, _fViewY, _fViewY2, _fViewZ, _fViewZ2);
            }
        }

        /// <summary>
        /// Any button starts a drag. The target stays whatever the last hover picked; with None,
        /// mouse moves only repaint.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            _bDragging = true;
            _DragReference = e.Location;
        }

        /// <summary>
        /// Each property reads or writes one bound field directly. Setting it does not clamp,
        /// repaint or raise OnViewWindowChanged.
        /// </summary>
        public float TimeMin 
        {
            get { return _fViewX; }
            set { _fViewX = value; }
        }
        public float TimeMax 
        {
            get { return _fViewX2; }
            set { _fViewX2 = value; }
        }
        public float NmMin 
        {
            get { return _fViewY; }
            set { _fViewY = value; }
        }
        public float NmMax 
        {
            get { return _fViewY2; }
            set { _fViewY2 = value; }
        }
        public float IntensityMin
        {
            get { return _fViewZ; }
            set { _fViewZ = value; }
        }
        public float IntensityMax
        {
            get { return _fViewZ2; }
            set { _fViewZ2 = value; }
        }
        /// <summary>
        /// Bar scale, not the window; after SetDAD it lies 20% of the data range outside the data's
        /// intensities.
        /// </summary>
        public float IntensityScaleMin
        {
            get { return _fZMin; }
            set { _fZMin = value; }
        }
        public float IntensityScaleMax
        {
            get { return _fZMax; }
            set { _fZMax = value; }
        }
           


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion
    }
}
