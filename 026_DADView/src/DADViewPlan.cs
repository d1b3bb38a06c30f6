/*
 * Shows DAD data as a color map: the horizontal axis is time in minutes, the vertical axis is
 * wavelength, and each pixel's color comes from the intensity of the matching slice and diode,
 * mapped through the color palette. The constructor derives the full time and wavelength ranges
 * from the DADFile. SizeDataPlanRect then fits the plot rectangle inside the margins, and
 * UpdatePlaneData fills the bitmap pixel by pixel; OnPaint only draws the axes, the frame and that
 * cached bitmap. Left-dragging with Shift held marks a zoom frame that CalculateNewAxes turns into
 * new scales, a right click restores the full range, and Space or a plain left press drives a
 * crosshair that reports wavelength and time. In zoom-map mode the scales stay fixed, the frame
 * stays visible and can be dragged, ViewWindowChanged reports the chosen window, and releasing
 * Space hides the parent.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SolbeVo.DADContainer;

namespace DADView
{
    /// <summary>
    /// Scales are in data units (minutes, wavelength, intensity), while PlanData, Zoom and
    /// ViewCuror are in control pixels; the helper methods convert between the two using the
    /// current scales.
    /// </summary>
    public class DADViewPlan : UserControl
    {
        #region members
        /// <summary>
        /// Source data; slices are the first index of m_DADData and diodes the second.
        /// </summary>
        private DADFile DADData;
        /// <summary>
        /// Cached color map, one pixel smaller than PlanData in each dimension so it fits inside
        /// the frame; its pixels are rebuilt by UpdatePlaneData, not by painting.
        /// </summary>
        private Bitmap Plane;
        /// <summary>
        /// Plot area in control pixels, placed inside the four margins by SizeDataPlanRect.
        /// </summary>
        private Rectangle PlanData;
        /// <summary>
        /// Visible time range in minutes (X) and wavelength range (Z); GetHeightFromData maps
        /// bitmap pixels linearly onto them.
        /// </summary>
        private float fScaleXMin, fScaleXMax, fScaleZMin, fScaleZMax;
        private float fColorScaleMin, fColorScaleMax;
        /// <summary>
        /// When set, OnResize derives both dash counts from the control size.
        /// </summary>
        private bool bAutoDashes;
        /// <summary>
        /// Margins in pixels: left, right, top, bottom.
        /// </summary>
        private short SpaceX1 = 50, SpaceX2 = 50, SpaceY1 = 50, SpaceY2 = 50;

        /// <summary>
        /// Tick counts per axis, tick length in pixels, and the gaps between ticks and their
        /// captions; the axis lengths are divided by the counts, so the counts must not be zero.
        /// </summary>
        private int nDashCountX = 10, nDashCountY = 10,
            nDashCountSize = 4, nSpaceBetweenDashAxeCaptionX = 2,
            nSpaceBetweenDashAxeCaptionY = 4;

        private string UnitsX = "[min]", UnitsY = "[nm]";
        private Pen AxePen;
        private Font AxeCaptionFont;
        private SolidBrush AxeCaptionBrush;
        /// <summary>
        /// Zoom frame in control pixels; while it is being drawn its width and height follow the
        /// mouse from the press point and can be negative.
        /// </summary>
        private Rectangle Zoom = new Rectangle();
        /// <summary>
        /// Last mouse position while the zoom frame is being moved; each move offsets Zoom by the
        /// difference.
        /// </summary>
        private Point DragStart = new Point();
        /// <summary>
        /// Set by the mouse and key handlers: drawing a new zoom frame, moving an existing one in
        /// zoom-map mode, and driving the crosshair.
        /// </summary>
        private bool bIsZooming, bIsDraggingZoomWnd, bIsDrivingViewCursor;
        /// <summary>
        /// bEnableZoom follows the Shift key; bIsZoomMap switches to zoom-map behaviour.
        /// </summary>
        private bool bEnableViewCurser, bEnableZoom, bIsZoomMap = false;
        private bool bViewNMAxeRight = false;
        /// <summary>
        /// Crosshair position in control pixels, drawn by OnPaint while the crosshair is driven.
        /// </summary>
        private Point ViewCuror = new Point();
        private ColorIntesityPalette ColorPalette;
        /// <summary>
        /// Number of slices drawn with data; bitmap columns beyond the matching share are filled
        /// with the back color.
        /// </summary>
        private int nBlitToSlice;
        /// <summary>
        /// Wavelength for each diode index, filled once in the constructor and searched by
        /// WaveFromWaveLength.
        /// </summary>
        private float[] _WaveLegth;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Arguments are the new time range, then the new wavelength range.
        /// </summary>
        public delegate void OnViewWindowChanged(float fXmin, float fXmax, float fZmin, float fZmax);
        public delegate void OnWasHide();

        #endregion
        #region events
        private OnWasHide gWasHide;
        /// <summary>
        /// The custom accessors forward to a private delegate, which the control checks for null
        /// before raising it.
        /// </summary>
        public event OnWasHide WasHide
        {
            add
            {
                gWasHide += value;
            }
            remove
            {
                gWasHide -= value;
            }
        }
        private OnViewWindowChanged gViewWindowChanged;
        /// <summary>
        /// Raised after a zoom, after a move of the zoom frame, or after a right-click reset.
        /// </summary>
        public event OnViewWindowChanged ViewWindowChanged
        {
            add
            {
                gViewWindowChanged += value;
            }
            remove
            {
                gViewWindowChanged -= value;
            }
        }

        /// <summary>
        /// Raised while the crosshair moves inside the plot, with the wavelength first and the time
        /// second.
        /// </summary>
        public event OnFixedWaveTimeChanged FixedWaveTimeChanged;
        #endregion
        #region properties
        /// <summary>
        /// axe font for texting
        /// </summary>
        public Font AxeFont
        {
            get
            {
                return AxeCaptionFont;
            }
            set
            {
                AxeCaptionFont = value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// Color Palette
        /// </summary>
        public ColorIntesityPalette IntesityColoring
        {
            get
            {
                return ColorPalette;
            }
            // A new palette recolors the bitmap only when UpdatePlaneData runs; this setter just
            // repaints.
            set
            {
                ColorPalette = value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// set / get x axe dash count
        /// </summary>
        public int DashCountX
        {
            get
            {
                return nDashCountX;
            }
            // Must stay above zero because DrawXAxe divides by it; with AutoDashCount on, the next
            // resize overwrites it.
            set
            {
                nDashCountX = value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// set / get y axe dash count
        /// </summary>
        public int DashCountY
        {
            get
            {
                return nDashCountY;
            }
            set
            {
                nDashCountY = value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// set / get axame pen
        /// </summary>
        public Pen AxesPen
        {
            get
            {
                return AxePen;
            }
            set
            {
                AxePen = value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// is beeing displayed as zoom map
        /// </summary>
        public bool IsZoomingMap
        {
            get
            {
                return bIsZoomMap;
            }
            // Does not repaint; the next paint draws the zoom frame whenever this is true.
            set
            {
                bIsZoomMap = value;
            }
        }
        /// <summary>
        /// should the y axe be drawn on the right instead of left
        /// </summary>
        public bool DrawYAxeRight
        {
            get
            {
                return bViewNMAxeRight;
            }
            set
            {
                bViewNMAxeRight = value;
                this.Invalidate();
            }
        }
        #region Margins
        /// <summary>
        /// gets set and sets the margin in pixels for the left side of 2D plot
        /// need not be set if you use the automatic mode
        /// </summary>
        public short SpaceLeft
        {
            get
            {
                return SpaceX1;
            }
            // PlanData moves to a new margin only at the next resize, when SizeDataPlanRect runs;
            // until then the repaint shows the old layout.
            set
            {
                SpaceX1 = value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// gets set and sets the margin in pixels for the right side of 2D plot
        /// need not be set if you use the automatic mode
        /// </summary>
        public short SpaceRight
        {
            get
            {
                return SpaceX2;
            }
            set
            {
                SpaceX2 = value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// gets set and sets the margin in pixels for the top of 2D plot
        /// need not be set if you use the automatic mode
        /// </summary>
        public short SpaceTop
        {
            get
            {
                return SpaceY1;
            }
            set
            {
                SpaceY1 = value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// gets set and sets the margin in pixels for the buttom of 2D plot
        /// need not be set if you use the automatic mode
        /// </summary>
        public short SpaceButtom
        {
            get
            {
                return SpaceY2;
            }
            set
            {
                SpaceY2 = value;
                this.Invalidate();
            }
        }
        #endregion
        /// <summary>
        /// gets the standard bitmap
        /// </summary>
        public Bitmap PlaneBitmap
        {
            // Returns the cached bitmap itself, which SizeDataPlanRect disposes and replaces when
            // the control is resized to a usable size.
            get
            {
                return Plane;
            }
        }
        /// <summary>
        /// get / set to slice counter to blit
        /// only usefull to draw "movements"
        /// </summary>
        public int BltToSlice
        {
            get
            {
                return nBlitToSlice;
            }
            // Read only by UpdatePlaneData, so a new count shows after that call.
            set
            {
                nBlitToSlice = value;
            }
        }
        /// <summary>
        /// Get / Set x axe max [min]
        /// </summary>
        public float ScaleXMax
        {
            get
            {
                return fScaleXMax;
            }
            // The scale setters only repaint the axes; the bitmap shows a new range only after
            // UpdatePlaneData is called.
            set
            {
                fScaleXMax = value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// Get / Set x axe min[min]
        /// </summary> 
        public float ScaleXMin
        {
            get
            {
                return fScaleXMin;
            }
            set
            {
                fScaleXMin = value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// Get / Set z axe max[nm]
        /// </summary>
        public float ScaleZMax
        {
            get
            {
                return fScaleZMax;
            }
            set
            {
                fScaleZMax = value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// Get / Set z axe min[nm]
        /// </summary>
        public float ScaleZMin
        {
            get
            {
                return fScaleZMin;
            }
            set
            {
                fScaleZMin = value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// Get / Set intesity axe min[mAU]
        /// </summary>
        public float ColorScaleMin
        {
            get
            {
                return fColorScaleMin;
            }
            set
            {
                fColorScaleMin = value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// Get / Set intesity axe max[mAU]
        /// </summary>
        public float ColorScaleMax
        {
            get
            {
                return fColorScaleMax;
            }
            set
            {
                fColorScaleMax = value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// Get / Set  : automatic dash count ?
        /// use when counting the axe margin text
        /// </summary>
        public bool AutoDashCount
        {
            get
            {
                return bAutoDashes;
            }
            // Takes effect at the next resize.
            set
            {
                bAutoDashes = value;
            }
        }
        /// <summary>
        /// enable ViewCurser by mouse
        /// </summary>
        public bool EnableViewCurser
        {
            get
            {
                return bEnableViewCurser;
            }
            // Read when the left button is pressed or Space goes down.
            set
            {
                bEnableViewCurser = value;
            }
        }
        #endregion
        #region ctor

        /// <summary>
        /// The order below matters: the wavelength table, palette and scales must exist before
        /// SizeDataPlanRect, because it calls UpdatePlaneData, which reads all of them.
        /// </summary>
        public DADViewPlan(DADFile data)
        {
            InitializeComponent();

            //Get Data
            DADData = data;
            CalculateWaveLength(data, out _WaveLegth);

            //set some defaults
            //intesity
            ColorPalette = ColorIntesityPalette.CreateStandardPalette(DADData.m_nIMin, DADData.m_nIMax);
            fColorScaleMin = (float)DADData.m_nIMin;
            fColorScaleMax = (float)DADData.m_nIMax;
            //time
            fScaleXMin = 0;
            // GetSliceFromTime turns minutes into slices as minutes times 60000 divided by
            // m_nSlirt, so this is the end time of the last slice; for example, 200 and 3000
            // slices give 600000 / 60000 = 10 minutes.
            fScaleXMax = (float)DADData.m_nSlirt * (float)DADData.m_nChromNo / 60000;
            //wavelength
            fScaleZMin = (float)System.Math.Max(data.m_fWStart, PlotObj.GetWaveFromDiode(DADData, 0));
            fScaleZMax = (float)System.Math.Min(data.m_fWEnd, PlotObj.GetWaveFromDiode(DADData, DADData.m_nSpecNo));
            //show all slices
            nBlitToSlice = data.m_nChromNo;

            //init painting tools
            InitPaintingTools();

            //generate the Plot
            SizeDataPlanRect();

            DragStart = new Point();
            bIsDrivingViewCursor = false;
            ViewCuror = new Point();

            bAutoDashes = false;

            //is not controled by parent
            bEnableViewCurser = true;
            // The property is set true here, so automatic dash counts are on when the first resize
            // with data happens.
            this.AutoDashCount = true;
        }
        #endregion
        #region private supporting functions
        /// <summary>
        /// Holds one wavelength per diode index, 0 to m_nSpecNo - 1; WaveFromWaveLength then
        /// searches this table instead of calling PlotObj for each lookup.
        /// </summary>
        private void CalculateWaveLength(DADFile d, out float[] Wave)
        {
            Wave = new float[d.m_nSpecNo];
            for (int i = 0; i < Wave.Length; i++)
            {
                Wave[i] = (float)PlotObj.GetWaveFromDiode(d, i);
            }
        }

        /// <summary>
        /// Black brush and pen and an 8-point Arial font; AxesPen and AxeFont replace the pen and
        /// font.
        /// </summary>
        private void InitPaintingTools()
        {
            //new for painting
            AxeCaptionBrush = new SolidBrush(Color.FromArgb(0, 0, 0));
            AxePen = new Pen(Color.FromArgb(0, 0, 0));
            AxeCaptionFont = new Font("Arial", 8);
        }
        /// <summary>
        ///  Draw image on form form(image[0][0])= Leftup corner
        /// </summary>
        private void OnPaint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            IntPtr hdc;
            DADView.Rect r = new DADView.Rect(Zoom);

            #region draw plot
            //Draw data
            Draw2DPlot(g);

            //draw zooming Rect size
            if (bIsZooming || bIsZoomMap)
            {

                // The frame is drawn through DADView.InvertRect on the raw device context; GetHdc
                // locks the Graphics until ReleaseHdc, so the handle is released straight after.
                hdc = g.GetHdc();
                DADView.InvertRect(hdc.ToInt32(), ref r);
                g.ReleaseHdc(hdc);
            }
            #endregion
            #region Draw drivingviewcurser
            // The crosshair is two one-pixel rectangles that span the full width and height of
            // PlanData through ViewCuror.
            if (bIsDrivingViewCursor)
            {
                hdc = g.GetHdc();
                r = new DADView.Rect(new Rectangle(PlanData.Left, ViewCuror.Y, PlanData.Width, 1));
                DADView.InvertRect(hdc.ToInt32(), ref r);
                r = new DADView.Rect(new Rectangle(ViewCuror.X, PlanData.Top, 1, PlanData.Height));
                DADView.InvertRect(hdc.ToInt32(), ref r);
                g.ReleaseHdc(hdc);
            }
            #endregion
        }
        /// <summary>
        /// Public, and draws only from cached state: the axes, the frame and the last bitmap made
        /// by UpdatePlaneData, offset by one pixel so it sits inside the frame.
        /// </summary>
        public void Draw2DPlot(Graphics g)
        {
            //draw XY Axes and Margin
            DrawXAxe(g);
            DrawYAxe(g);

            //draw main rect
            g.DrawRectangle(AxePen, PlanData);

            //draw the Plane
            if (Plane != null)
                g.DrawImage(Plane, PlanData.Left + 1, PlanData.Top + 1);
        }
        /// <summary>
        /// Rebuilds every pixel of Plane from the data, the current scales and the palette. Any
        /// failure inside, including a missing bitmap or a zero m_nChromNo, unlocks the bits if
        /// they were locked, restores the cursor and is rethrown as one generic exception.
        /// </summary>
        unsafe public void UpdatePlaneData()
        {
            System.Drawing.Imaging.BitmapData d = null;
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // The pointer arithmetic below treats each pixel as one int and each row as
                // exactly Width ints, which matches 32-bit pixels such as the default format of
                // new Bitmap(w, h).
                d = Plane.LockBits(new Rectangle(0, 0, Plane.Width, Plane.Height),
                    System.Drawing.Imaging.ImageLockMode.ReadWrite, Plane.PixelFormat);

                int* nPixel;
                // Only the first Width * nBlitToSlice / m_nChromNo columns get data: with Width
                // 400 and 1500 of 3000 slices, columns 0 to 199 are drawn and the rest take the
                // back color.
                int nBackgroundColor;
                //draw backgroundcolor only to the range waveslice 
                int nBackgroundColorSliceCount = d.Width * nBlitToSlice / DADData.m_nChromNo;

                nBackgroundColor = this.BackColor.ToArgb();
                for (int i = 0; i < d.Width; i++)
                {
                    for (int j = 0; j < d.Height; j++)
                    {
                        // Row j is written at Height - 1 - j, so j = 0 (the lowest wavelength) is
                        // the bottom row and wavelength grows upward.
                        nPixel = ((int*)d.Scan0.ToPointer() + (((i)) + ((d.Height - 1 - (j)) * d.Width)));

                        if (i < nBackgroundColorSliceCount)
                        {
                            //draw data
                            *nPixel = GetColorOnIntesity(GetHeightFromData(i, j));
                        }
                        else
                        {
                            //draw background
                            *nPixel = nBackgroundColor;
                        }
                    }
                }
                // d is cleared after unlocking so that the catch block does not unlock it a second
                // time.
                Plane.UnlockBits(d);
                d = null;
                this.Cursor = Cursors.Arrow;
            }
            catch (Exception)
            {
                if (d != null)
                    Plane.UnlockBits(d);
                this.Cursor = Cursors.Arrow;
                throw (new Exception("Can not write the 2D-Plot. Check the DAD-Parameter"));
            }
        }
        /// <summary>
        /// Maps a bitmap column to a time, and a row counted from the bottom to a wavelength, both
        /// linearly across the current scales: with Width 400 and a range of 0 to 10 minutes,
        /// column 200 is 5 minutes. The time picks the slice, the wavelength picks the diode, and
        /// the value at that slice and diode is returned.
        /// </summary>
        private float GetHeightFromData(int nResPointX, int nResPointZ)
        {
            float fTime = nResPointX * (fScaleXMax - fScaleXMin) / Plane.Width + fScaleXMin;
            float fWaveLength = nResPointZ * (fScaleZMax - fScaleZMin) / (float)Plane.Height + fScaleZMin;

            int nWavelength = WaveFromWaveLength(fWaveLength);
            int nSlice = GetSliceFromTime(fTime);
            // Anything before the first slice, or past the last slice or diode, reads as
            // intensity 0.
            if (nSlice >= 0 && nSlice < DADData.m_DADData.GetLength(0) && nWavelength < DADData.m_DADData.GetLength(1))
                return DADData.m_DADData[nSlice, nWavelength];
            else
                return 0.0f;
        }
        /// <summary>
        /// Truncates toward zero: with m_nSlirt 200, 5 minutes gives 300000 / 200 = slice 1500.
        /// </summary>
        private int GetSliceFromTime(float fTime)
        {
            //from min to ms
            return (int)((fTime * 60000) / DADData.m_nSlirt);
        }
        /// <summary>
        /// Returns the first diode whose wavelength is strictly above fWave, or the last diode when
        /// there is none; with wavelengths 200, 202 and 204, the value 201 gives 1, 199 gives 0 and
        /// 204 gives 2. The result is meaningful only for wavelengths that rise with the index.
        /// </summary>
        private int WaveFromWaveLength(float fWave)
        {
            for (int i = 0; i < _WaveLegth.Length; i++)
            {
                if (_WaveLegth[i] > fWave)
                    return i;
            }
            return _WaveLegth.Length - 1;
        }
        /// <summary>
        /// Converts an intensity to a packed ARGB int so it can be written straight into the
        /// bitmap.
        /// </summary>
        private int GetColorOnIntesity(float fInt)
        {
            return ColorPalette.GetColorOnIntesity(fInt).ToArgb();
        }
        /// <summary>
        /// Each move updates whichever drag is active and repaints, so the zoom frame and the
        /// crosshair follow the mouse.
        /// </summary>
        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            if (bIsZooming)
                if (bEnableZoom || bIsZoomMap)
                {
                     // Releasing Shift in the middle of a drag freezes the frame size unless the
                     // control is in zoom-map mode; the release still applies the frame.
                     Zoom.Width = e.X - Zoom.X;
                    Zoom.Height = e.Y - Zoom.Y;
                    this.Invalidate();
                }
            if (bIsDraggingZoomWnd)
            {
                // The frame moves by the distance since the last event, and DragStart takes the
                // new position so the next move is relative again.
                Zoom.Offset(e.X - DragStart.X, e.Y - DragStart.Y);
                DragStart.X = e.X;
                DragStart.Y = e.Y;
                this.Invalidate();
            }

            // The crosshair moves and reports only while the mouse is inside PlanData; outside, it
            // stays at its last position.
            if (PlanData.IntersectsWith(new Rectangle(e.X, e.Y, 1, 1)) && bIsDrivingViewCursor)
            {
                if (FixedWaveTimeChanged != null)
                    FixedWaveTimeChanged(GetWaveFromY(e.Y), GetTimeFromX(e.X));
                ViewCuror.X = e.X;
                ViewCuror.Y = e.Y;
                this.Invalidate();
            }
        }
        /// <summary>
        /// Called from the constructor and OnResize. It is the only place where PlanData and Plane
        /// change size, and it always ends by refilling the bitmap.
        /// </summary>
        private void SizeDataPlanRect()
        {
            //get new sizes
            int n1 = (int)(this.Width - SpaceX2 - SpaceX1 - 1);
            // The bitmap is one pixel smaller than PlanData in each direction because the frame
            // drawn at PlanData takes the border pixels; with the default size of 262 x 220 and
            // 50-pixel margins, PlanData is 162 x 120 at (50, 50) and Plane is 161 x 119.
            int n2 = (int)(this.Height - SpaceY2 - SpaceY1 - 1);

            //set new Rectangle
            PlanData = new Rectangle((int)SpaceX1, (int)SpaceY1, this.Width - SpaceX2 - SpaceX1, this.Height - SpaceY2 - SpaceY1);

            //avoid negative sizes (oops)
            if (n1 > 0 && n2 > 0)
            {
                // When the area is empty or negative, the previous bitmap is kept and is still
                // refilled below.
                if (Plane != null)
                    Plane.Dispose();
                Plane = new Bitmap(n1, n2);
            }
            //update color data
            UpdatePlaneData();
        }
        private void OnResize(object sender, EventArgs e)
        {
            // InitializeComponent's auto-scaling (on a display whose font is not 6 x 13) resizes the
            // control before the constructor has set the data.
            if (DADData == null) return;
            //get autodashes for x
            if (bAutoDashes)
            {
                //depending  on size
                nDashCountX = this.Size.Width / 100 * 2;
                // Two dashes per full 100 pixels, using integer division: a width of 262 gives 262
                // / 100 * 2 = 4, and any width under 100 gives 0, which is raised to 1 below.
                nDashCountY = this.Size.Height / 100 * 2;
                //avoid division by zero
                if (nDashCountX == 0)
                    nDashCountX = 1;
                if (nDashCountY == 0)
                    nDashCountY = 1;
            }
            //resize Plot
            SizeDataPlanRect();
            this.Invalidate();
        }
        /// <summary>
        /// Ticks start at PlanData.Left and are spaced by the truncated width / count, each labeled
        /// with its time to three decimals and centered under it; with width 162 and 4 dashes, the
        /// ticks fall at 0, 40, 80 and 120 pixels.
        /// </summary>
        private void DrawXAxe(Graphics g)
        {
            int ndashWidth = (PlanData.Right - PlanData.Left) / nDashCountX;
            float fDashIncrement = (fScaleXMax - fScaleXMin) / (float)nDashCountX;
            float fXAxeData;
            string strXAxeData;
            SizeF captionSize;
            int i;

            //Draw dashes, caption,length
            for (i = 0; i < nDashCountX; i++)
            {
                g.DrawLine(AxePen, i * ndashWidth + PlanData.Left,
                    PlanData.Bottom,
                    (int)i * ndashWidth + PlanData.Left,
                    PlanData.Bottom + nDashCountSize);
                fXAxeData = fDashIncrement * (float)i + fScaleXMin;

                strXAxeData = fXAxeData.ToString("N3");
                captionSize = g.MeasureString(strXAxeData, AxeCaptionFont);// calculate the width and height of the text on screen.

                g.DrawString(strXAxeData, AxeCaptionFont, AxeCaptionBrush,
                    ((float)(i * (float)ndashWidth) + (float)PlanData.Left - captionSize.Width / 2),
                    (float)PlanData.Bottom + (float)nDashCountSize + this.nSpaceBetweenDashAxeCaptionX);
            }
            //draw units X
            captionSize = g.MeasureString(this.UnitsX, AxeCaptionFont);
            // After the loop i equals nDashCountX, so the units caption ends where the next tick
            // would fall, at 160 pixels in the example above rather than at the right edge.
            g.DrawString(this.UnitsX, AxeCaptionFont, AxeCaptionBrush,
                ((float)((float)i * (float)ndashWidth) + (float)PlanData.Left - captionSize.Width),
                (float)PlanData.Bottom + (float)nDashCountSize + this.nSpaceBetweenDashAxeCaptionX);

        }
        /// <summary>
        /// Ticks run upward from PlanData.Bottom in steps of height / count, on the left side or,
        /// with DrawYAxeRight, on the right side, and each caption is vertically centered on its
        /// tick.
        /// </summary>
        private void DrawYAxe(Graphics g)
        {
            SizeF captionSize;

            //get start value
            int YPosition = PlanData.Bottom;

            //get starting offset
            int YOffset = (PlanData.Bottom - PlanData.Top) / nDashCountY;

            //prepare new variables
            string strYAxeData;
            float fYAxeData, fYLength;
            int i;
            fYLength = (fScaleZMax - fScaleZMin) / (float)nDashCountY;

            //caption
            for (i = 0; i < nDashCountY; i++)
            {
                // Labels come from diode indices, not from an even split of wavelengths: the range
                // between the diodes of fScaleZMin and fScaleZMax is divided with integer math, so
                // diodes 10 to 110 with 4 dashes give labels for diodes 10, 35, 60 and 85.
                if (!bViewNMAxeRight)
                    g.DrawLine(AxePen, PlanData.Left, YPosition, PlanData.Left - nDashCountSize, YPosition);
                else
                    g.DrawLine(AxePen, PlanData.Right, YPosition, PlanData.Right + nDashCountSize, YPosition);

                //get axe data to text below line
                fYAxeData = (float)(PlotObj.GetWaveFromDiode(DADData,
                   (WaveFromWaveLength(fScaleZMax) - WaveFromWaveLength(fScaleZMin)) * i / nDashCountY + WaveFromWaveLength(fScaleZMin)));
                strYAxeData = fYAxeData.ToString("N3");
                captionSize = g.MeasureString(strYAxeData, AxeCaptionFont);
                if (!bViewNMAxeRight)
                    g.DrawString(strYAxeData, AxeCaptionFont, AxeCaptionBrush,
                        PlanData.Left - captionSize.Width - this.nSpaceBetweenDashAxeCaptionY, YPosition - captionSize.Height / 2);
                else
                    g.DrawString(strYAxeData, AxeCaptionFont, AxeCaptionBrush, (float)PlanData.Right
                        + (float)nSpaceBetweenDashAxeCaptionY, YPosition - captionSize.Height / 2);

                //get new position
                YPosition -= YOffset;
            }
            // YPosition is now one step above the last tick; on the left, the top of the units
            // caption sits there, and on the right the caption is centered there.
            captionSize = g.MeasureString(this.UnitsY, AxeCaptionFont);
            if (!bViewNMAxeRight)
                g.DrawString(this.UnitsY, AxeCaptionFont, AxeCaptionBrush,
                    PlanData.Left - captionSize.Width - this.nSpaceBetweenDashAxeCaptionY, (float)YPosition);
            else
                g.DrawString(this.UnitsY, AxeCaptionFont, AxeCaptionBrush, (float)PlanData.Right
                    + (float)nSpaceBetweenDashAxeCaptionY, YPosition - captionSize.Height / 2);
            YPosition -= YOffset;
        }
        /// <summary>
        /// Mouse
        /// </summary>
        private void OnMouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // In zoom-map mode, a press inside the current zoom window starts moving it. Otherwise Shift
                // (bEnableZoom) starts a new zoom frame, and without Shift the crosshair starts if
                // it is enabled.
                if (!bIsZoomMap || !Zoom.IntersectsWith(new Rectangle(e.X, e.Y, 1, 1)))
                {
                    if (bEnableZoom)
                    {
                        bIsZooming = true;
                        Zoom.X = e.X;
                        Zoom.Y = e.Y;
                    }
                    else
                        bIsDrivingViewCursor = bEnableViewCurser;
                }
                else//within zoom window
                {
                    DragStart.X = e.X;
                    DragStart.Y = e.Y;
                    bIsDraggingZoomWnd = true;
                }
            }
        }
        /// <summary>
        /// A left release ends zooming, frame moving and the crosshair; a right release resets the
        /// view.
        /// </summary>
        private void OnMouseUp(object sender, MouseEventArgs e)
        {
            #region pressed LMB
            if (e.Button == MouseButtons.Left)
            {
                //stop zooming
                if (bIsZooming || bIsDraggingZoomWnd)
                {
                    CalculateNewAxes();
                    // In zoom-map mode the scales stay as they are, so the bitmap is not rebuilt;
                    // only the frame and the event change.
                    if (!bIsZoomMap)
                        UpdatePlaneData();
                    this.Invalidate();
                }
                bIsZooming = false;
                bIsDraggingZoomWnd = false;
                //stop driving
                bIsDrivingViewCursor = false;
            }
            #endregion
            #region pressed rmb
            if (e.Button == MouseButtons.Right)
            {
                // Unlike the constructor, this reset takes diodes 0 to GetLength(1) of the data
                // array without limiting them to m_fWStart and m_fWEnd, and the event reports the
                // restored range.
                fScaleXMin = 0;
                fScaleXMax = (float)DADData.m_nSlirt * (float)DADData.m_nChromNo / 60000;
                fScaleZMin = (float)PlotObj.GetWaveFromDiode(this.DADData, 0);
                fScaleZMax = (float)PlotObj.GetWaveFromDiode(this.DADData, DADData.m_DADData.GetLength(1));
                UpdatePlaneData();
                if (gViewWindowChanged != null)
                    gViewWindowChanged(fScaleXMin, fScaleXMax, fScaleZMin, fScaleZMax);
                this.Invalidate();
            }
            #endregion
        }
        /// <summary>
        /// Converts the zoom frame into a time window and a diode window based on the current
        /// scales, and raises ViewWindowChanged with them; outside zoom-map mode it also makes them
        /// the new scales.
        /// </summary>
        private void CalculateNewAxes()
        {
            Zoom = DADView.Normalizise(Zoom);

            //calculate new x axe
            float fXMin, fXMax;
            // Pixels relative to PlanData scale linearly to minutes: with a range of 0 to 10,
            // PlanData.X 50 and width 160, a frame starting at x 90 and 40 pixels wide gives 10 *
            // 40 / 160 = 2.5 to 10 * 80 / 160 = 5 minutes.
            fXMin = (fScaleXMax - fScaleXMin) * (Zoom.X - PlanData.X) / PlanData.Width + fScaleXMin;
            fXMax = (fScaleXMax - fScaleXMin) * (Zoom.Width + Zoom.X - PlanData.X) / PlanData.Width;
            fXMax += fScaleXMin;

            if (!bIsZoomMap)
            {
                fScaleXMax = fXMax;
                fScaleXMin = fXMin;
            }
            //calculate new z axe
            int nWVekStart = WaveFromWaveLength(fScaleZMin);
            // Both diode bounds come from the Z scales as they were before this zoom, which is why
            // fScaleZMin and fScaleZMax are overwritten only after both indices are computed.
            int nWVekEnd = WaveFromWaveLength(fScaleZMax);

            // Pixel offsets, flipped to match the bottom-up bitmap, are turned into diode indices
            // starting from the diode of fScaleZMin. The division truncates toward zero.
            int nWLenStart = (int)(((nWVekEnd - nWVekStart) * (PlanData.Height - 1 - (Zoom.Height + Zoom.Y - PlanData.Y))) / PlanData.Height) + nWVekStart;
            // Example: diodes 10 to 110, PlanData.Y 50 and height 100, and a frame at y 70 that is
            // 20 high give a start of 100 * (99 - 40) / 100 + 10 = 69 and an end of 100 * (99 -
            // 20) / 100 + 10 = 89.
            int nWLenEnd = (int)(((nWVekEnd - nWVekStart) * (PlanData.Height - 1 - (Zoom.Y - PlanData.Y))) / PlanData.Height);
            nWLenEnd += nWVekStart;

            if (!bIsZoomMap)
            {
                fScaleZMax = (float)PlotObj.GetWaveFromDiode(this.DADData, nWLenEnd);
                fScaleZMin = (float)PlotObj.GetWaveFromDiode(this.DADData, nWLenStart);
            }
            // The event gets the computed window even in zoom-map mode, where the scales were not
            // changed.
            if (gViewWindowChanged != null)
                gViewWindowChanged(fXMin, fXMax, (float)PlotObj.GetWaveFromDiode(this.DADData, nWLenStart), (float)PlotObj.GetWaveFromDiode(this.DADData, nWLenEnd));
        }
        /// <summary>
        /// Inverse of the column mapping: x at PlanData.X gives fScaleXMin, and x at PlanData.Right
        /// gives fScaleXMax.
        /// </summary>
        private float GetTimeFromX(int x)
        {
            return (fScaleXMax - fScaleXMin) * (x - PlanData.X) / (PlanData.Width) + fScaleXMin;
        }
        /// <summary>
        /// Uses the same diode mapping as CalculateNewAxes: the bottom row, PlanData.Y + Height -
        /// 1, gives the diode of fScaleZMin, and with the numbers used there, y 50 gives 100 * 99 /
        /// 100 + 10 = diode 109.
        /// </summary>
        private float GetWaveFromY(int y)
        {
            int WVekStart, WVekEnd;
            WVekStart = WaveFromWaveLength(fScaleZMin);
            WVekEnd = WaveFromWaveLength(fScaleZMax);

            int n = (int)((WVekEnd - WVekStart) * (PlanData.Height - 1 - (y - PlanData.Y)) / (PlanData.Height)) + WVekStart;
            return (float)PlotObj.GetWaveFromDiode(this.DADData, n);
        }
        #endregion
        #region more events

        /// <summary>
        /// Key events reach the control only while it has focus; Shift arms zooming for the next
        /// left press, and Space starts the crosshair outside zoom-map mode.
        /// </summary>
        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.ShiftKey:
                    bEnableZoom = true;
                    break;
                case Keys.Space:
                    if (!bIsZoomMap)
                        bIsDrivingViewCursor = bEnableViewCurser; //if sets to false stop driving!
                    break;
            }
        }
        /// <summary>
        /// In zoom-map mode, releasing Space hides the parent control, which must exist, and then
        /// raises WasHide; in every mode it stops the crosshair.
        /// </summary>
        private void OnKeyUp(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Space:
                    if (bIsZoomMap)
                    {
                        this.Parent.Hide();
                        if (gWasHide != null)
                            gWasHide();
                    }
                    bIsDrivingViewCursor = false; //stop driving
                    break;
                case Keys.ShiftKey:
                    bEnableZoom = false;
                    break;
            }
        }
        #endregion
        #region designer
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// DoubleBuffered keeps the full redraw on each mouse move from flickering; the handlers
        /// are attached after Size is set, so that assignment does not reach OnResize.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // DADViewPlan
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.DoubleBuffered = true;
            this.Name = "DADViewPlan";
            this.Size = new System.Drawing.Size(262, 220);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
            this.Resize += new System.EventHandler(this.OnResize);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnKeyUp);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaint);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnMouseUp);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
