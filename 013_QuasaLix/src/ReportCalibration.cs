/*
 * Draws the calibration of one peak from a method as a ZedGraph chart that sits on a report page.
 * There are two layouts: a multi-point scatter of amount against area/height with its fitted
 * response curve, or an average-calibration bar chart with one bar per file and horizontal
 * statistic lines. Option properties either store a value in a field that is read when the chart
 * is built, or write straight into the shared pane's axis and legend settings. The expected order
 * is to set the options, call LoadCalibration to clear and rebuild the curves, and then call Print
 * or MoreDrawings to draw the pane into the element's bounds. Field-backed options such as the
 * captions, bar format and curve colour only take effect at the next LoadCalibration.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using System.Drawing;
using System.Drawing.Drawing2D;

using RALRONEX;

using ZedGraph;
using SolbeVo.Method;

namespace QuasaLix
{
    public class ReportCalibration :SelectableReport
    {
        /// <summary>
        /// The single pane that every property, loader and draw method works on. It is created in
        /// the constructor, so the write-through property setters can be used straight after
        /// construction.
        /// </summary>
        protected GraphPane CalibView;

        //class variables
        protected bool _bLandscape;
        /// <summary>
        /// Read only by LoadAverageCalib, and only when ShowStatistics is also true; it narrows the
        /// Y axis to the band covered by the statistic lines.
        /// </summary>
        protected bool _bFocusOnStatistics;  //only minimum and maximum of statistics
        public bool FocusOnStatistics
        {
            get { return _bFocusOnStatistics; }
            set { _bFocusOnStatistics = value; }
        }
        
        /// <summary>
        /// Passed to BarItem.CreateBarLabels as the number format of the bar value labels (default
        /// "N2"); null means no value labels are added.
        /// </summary>
        protected String _BarLabelFormat;
        protected bool _bFilenamesAsScale;
        /// <summary>
        /// If still null when an average chart is loaded, it is replaced by a transparent
        /// SolidBrush and kept, so later loads reuse that brush.
        /// </summary>
        protected Brush _BarFillBrush;
        protected String _CalibrationDataLabel;
        /// <summary>
        /// Angle in degrees given to the X scale labels of the bar chart; the constructor sets it
        /// to 90.
        /// </summary>
        protected float _fScaleTextRatation;
        /// <summary>
        /// A null caption makes LoadCalibration hide that axis title instead of keeping the
        /// constructor's "X" or "Y" text.
        /// </summary>
        protected String _CaptionX;		//both 'CaptionX' and 'CaptionY' can be null
        protected String _CaptionY;
        protected bool _ShowTitel;
        protected bool _bShowStatistics;
        /// <summary>
        /// Used only for the fitted line of the multi-point chart. The constructor sets neither the
        /// width nor the colour, so they stay 0 and Color.Empty until they are assigned.
        /// </summary>
        protected float _fCurveWidth;
        protected Color _CurveColor;
        public Color CurveColor
        {
            get { return _CurveColor; }
            set { _CurveColor = value; }
        }
        public float CurveWidth
        {
            get { return _fCurveWidth; }
            set { _fCurveWidth = value; }
        }
        public bool Landscape
        {
            get { return _bLandscape; }
            set { _bLandscape = value; }
        }
        public String BarLabelFormat
        {
            get { return _BarLabelFormat; }
            set { _BarLabelFormat = value; }
        }
        public bool FilenamesAsScale
        {
            get { return _bFilenamesAsScale; }
            set { _bFilenamesAsScale = value; }
        }
        public Brush BarFillBrush
        {
            get { return _BarFillBrush; }
            set { _BarFillBrush = value; }
        }
        public String CalibrationDataLabel
        {
            get { return _CalibrationDataLabel; }
            set { _CalibrationDataLabel = value; }
        }
        public float ScaleTextRatation
        {
            get { return _fScaleTextRatation; }
            set { _fScaleTextRatation = value; }
        }
        public String CaptionX
        {
            get { return _CaptionX; }
            set { _CaptionX = value; }
        }
        public String CaptionY
        {
            get { return _CaptionY; }
            set { _CaptionY = value; }
        }
        public bool ShowTitel
        {
            get { return _ShowTitel; }
            set { _ShowTitel = value; }
        }
        public bool ShowStatistics
        {
            get { return _bShowStatistics; }
            set { _bShowStatistics = value; }
        }
        //axe scale labels
        public Font AxeLabelFont
        {
            // Write-only setter that copies the font's name, size and style flags into the scale
            // fonts of both axes. It dereferences value, so a null Font throws.
            set
            {
                CalibView.XAxis.Scale.FontSpec.Family = value.Name;
                CalibView.XAxis.Scale.FontSpec.Size = value.Size;
                CalibView.XAxis.Scale.FontSpec.IsBold = value.Bold;
                CalibView.XAxis.Scale.FontSpec.IsItalic = value.Italic;
                CalibView.XAxis.Scale.FontSpec.IsUnderline = value.Underline;

                CalibView.YAxis.Scale.FontSpec.Family = value.Name;
                CalibView.YAxis.Scale.FontSpec.Size = value.Size;
                CalibView.YAxis.Scale.FontSpec.IsBold = value.Bold;
                CalibView.YAxis.Scale.FontSpec.IsItalic = value.Italic;
                CalibView.YAxis.Scale.FontSpec.IsUnderline = value.Underline;
            }
        }
        public Color AxeLabelColor
        {
            set
            {
                CalibView.XAxis.Scale.FontSpec.FontColor = value;
                CalibView.YAxis.Scale.FontSpec.FontColor = value;
            }
            // Both axes are written by the setter, but the getter reads the X axis only.
            get { return CalibView.XAxis.Scale.FontSpec.FontColor; }
        }
        //axe captions
        public Font AxeScaleFont
        {
            // Despite its name, this sets the axis title fonts (the captions) of both axes, not
            // the tick labels.
            set
            {
                CalibView.XAxis.Title.FontSpec.Family = value.Name;
                CalibView.XAxis.Title.FontSpec.Size = value.Size;
                CalibView.XAxis.Title.FontSpec.IsBold = value.Bold;
                CalibView.XAxis.Title.FontSpec.IsItalic = value.Italic;
                CalibView.XAxis.Title.FontSpec.IsUnderline = value.Underline;

                CalibView.YAxis.Title.FontSpec.Family = value.Name;
                CalibView.YAxis.Title.FontSpec.Size = value.Size;
                CalibView.YAxis.Title.FontSpec.IsBold = value.Bold;
                CalibView.YAxis.Title.FontSpec.IsItalic = value.Italic;
                CalibView.YAxis.Title.FontSpec.IsUnderline = value.Underline;
            }
        }
        public Color AxeScaleColor
        {
            set
            {
                // Only the Y axis title colour is set here; the X axis title keeps its colour.
                CalibView.YAxis.Title.FontSpec.FontColor = value;
            }
            get { return CalibView.YAxis.Title.FontSpec.FontColor; }
        }
        //y axe
        public bool AxeVisibleY
        {
            set
            {
                CalibView.YAxis.IsVisible = value;
            }
            get { return CalibView.YAxis.IsVisible; }
        }
        public bool TicOutsideY
        {
            set
            {
                CalibView.YAxis.MajorTic.IsOutside = value;
                CalibView.YAxis.MinorTic.IsOutside = value;
            }
            get
            {
                // The setter writes the major and the minor tics, but the getter reads the minor
                // tic; the two agree as long as only this setter changes them.
                return CalibView.YAxis.MinorTic.IsOutside;
            }
        }
        public bool TicInsideY
        {
            set
            {
                CalibView.YAxis.MajorTic.IsInside = value;
                CalibView.YAxis.MinorTic.IsInside = value;
            }
            get
            {
                // Here the getter reads the major tic, whereas TicOutsideY reads the minor one.
                return CalibView.YAxis.MajorTic.IsInside;
            }
        }
        public bool GridVisibleY
        {
            set
            {
                CalibView.YAxis.MajorGrid.IsVisible = value;
            }
            get
            {
                return CalibView.YAxis.MajorGrid.IsVisible;
            }
        }
        //X axe
        public bool AxeVisibleX
        {
            set
            {
                CalibView.XAxis.IsVisible = value;
            }
            get { return CalibView.XAxis.IsVisible; }
        }
        public bool TicOutsideX
        {
            set
            {
                CalibView.XAxis.MajorTic.IsOutside = value;
                CalibView.XAxis.MinorTic.IsOutside = value;
            }
            get { return CalibView.XAxis.MinorTic.IsOutside; }
        }
        public bool TicInsideX
        {
            set
            {
                CalibView.XAxis.MajorTic.IsInside = value;
                CalibView.XAxis.MinorTic.IsInside = value;
            }
            get { return CalibView.XAxis.MajorTic.IsInside; }
        }
        public bool GridVisibleX
        {
            set
            {
                CalibView.XAxis.MajorGrid.IsVisible = value;
            }
            get { return CalibView.XAxis.MajorGrid.IsVisible; }
        }
        //legend
        public bool LegendVisible
        {
            get { return CalibView.Legend.IsVisible; }
            set { CalibView.Legend.IsVisible = value; }
        }
        public bool LegendHStacked
        {
            get { return CalibView.Legend.IsHStack; }
            set { CalibView.Legend.IsHStack = (!value); }
        }
        //Legend Font
        public Font LegendFont
        {
            set
            {
                CalibView.Legend.FontSpec.Family = value.Name;
                CalibView.Legend.FontSpec.Size = value.Size;
                CalibView.Legend.FontSpec.IsBold = value.Bold;
                CalibView.Legend.FontSpec.IsItalic = value.Italic;
                CalibView.Legend.FontSpec.IsUnderline = value.Underline;
            }
        }
        public Color LegendFontColor
        {
            set { CalibView.Legend.FontSpec.FontColor = value; }
            get { return CalibView.Legend.FontSpec.FontColor; }
        }

        /// <summary>
        /// Builds the pane with its border and fills hidden so it draws directly onto the page,
        /// with tics kept off the opposite sides. It then sets the defaults. CaptionX is left null,
        /// so the X title is hidden on load unless a caption is set.
        /// </summary>
        public ReportCalibration()
            : base()
        {
            CalibView = new GraphPane();
            _bFocusOnStatistics = false;
            _bLandscape = false;
            // Makes ZedGraph scale pen widths with the pane's scale factor, so lines keep their
            // proportions when the pane is drawn at paper or screen size.
            CalibView.IsPenWidthScaled = true;
            CalibView.Border.IsVisible = false;
            CalibView.Fill.IsVisible = false;
            CalibView.Chart.Fill.IsVisible = false;
            CalibView.YAxis.MajorGrid.IsZeroLine = false;
            CalibView.XAxis.MinorTic.IsOpposite = false;
            CalibView.YAxis.MinorTic.IsOpposite = false;
            CalibView.XAxis.MajorTic.IsOpposite = false;
            CalibView.YAxis.MajorTic.IsOpposite = false;
            CalibView.Chart.Border.IsVisible = false;
            CalibView.XAxis.Title.Text = "X";
            CalibView.YAxis.Title.Text = "Y";
            _BarLabelFormat = "N2";
            _CalibrationDataLabel = "Calibration";
            _fScaleTextRatation = 90;
            _bFilenamesAsScale = true;
            _bShowStatistics = true;
            _ShowTitel = true;
            _CaptionY = "Area/Height";
        }

        //*****************************************************
        // printing
        //******************************************************
        public override Object Print(Graphics g, PointF CorrectedPrintLocation, Object ContinuePrintData, float fPrintEnd)
        {
            PointF tmpLocatin;

            // Location is swapped for the print position while Bounds is used below, and it is put
            // back before returning, so the element's layout position is unchanged after printing.
            tmpLocatin = this.Location;
            this.Location = CorrectedPrintLocation;

            if (_bLandscape)
            {
                // The GDI+ 90° rotation maps a pane point (X, Y) to the page point (-Y, X), so
                // this rectangle lands exactly on the original bounds. For example, Bounds (Left
                // 10, Top 20, W 100, H 50) gives the pane rect (20, -110, 50, 100), which after
                // rotation covers page x 10..110 and y 20..70.
                CalibView.Rect = new RectangleF(Bounds.Top, -Bounds.Left - Bounds.Width, Bounds.Height, Bounds.Width);
                // The transform is saved so that it can be restored after the rotated drawing;
                // without the restore, everything drawn later on g would stay rotated.
                Matrix m = g.Transform;
                g.RotateTransform(90);			//transform for drawing an object in landscape mode

                CalibView.Draw(g);

                g.Transform = m;				//transform for drawing an object in portace mode
            }
            else
            {
                CalibView.Rect = this.Bounds;
                CalibView.Draw(g);
            }
            this.Location = tmpLocatin;
            // Null is returned whatever ContinuePrintData held; neither that parameter nor
            // fPrintEnd is read.
            return null;
        }

        /// <summary>
        /// The screen counterpart of Print. The bounds are scaled by fScaling through ScaleRect and
        /// the same landscape mapping is used. Location is not swapped, and fPaperScreenScaling is
        /// not read.
        /// </summary>
        public override void MoreDrawings(Graphics g, float fScaling, float fPaperScreenScaling)
        {
            RectangleF tmpBounds;
            Matrix m;

            tmpBounds = ScaleRect(this.Bounds, fScaling);
            if (_bLandscape)
            {
                CalibView.Rect = new RectangleF(tmpBounds.Top, -tmpBounds.Left - tmpBounds.Width, tmpBounds.Height, tmpBounds.Width);
                m = g.Transform;
                g.RotateTransform(90);			//transform for drawing an object in landscape mode

                CalibView.Draw(g);

                g.Transform = m;				//transform for drawing an object in portace mode
            }
            else
            {
                CalibView.Rect = tmpBounds;
                CalibView.Draw(g);
            }
        }

        /// <summary>
        /// nChannel is 1-based and is turned into an index into c.Calc, so channel 1 reads Calc[0].
        /// A channel below 1 or a peak index outside the peak table returns before Reset, so the
        /// previously loaded chart stays as it was.
        /// </summary>
        public void LoadCalibration(MethodContainer c, int nChannel, int nPeak)
        {
            nChannel--;
            if (nChannel < 0) return;
            if (nPeak < 0 || nPeak >= c.Calc[nChannel].PeakTable.Count) return;
            // Old curves and labels are cleared first, because the loaders only add to the pane.
            Reset();
            // If Calibration matches neither mode, no curves are added, but the title and axis
            // captions below are still set.
            if (c.Calibration == MethodContainer.CALIBRATION_MULTI) LoadMultiCalibCurve(c.Calc[nChannel].PeakTable, nPeak);
            else if (c.Calibration == MethodContainer.CALIBRATION_AVERAGE) LoadAverageCalib(c.Calc[nChannel].PeakTable, nPeak);
            CalibView.Title.Text = c.Calc[nChannel].PeakTable[nPeak].Peakname;
            CalibView.Title.IsVisible = _ShowTitel;
            if (_CaptionX != null)
            {
                // For an average calibration, LoadAverageCalib has already hidden the X title, so
                // a CaptionX only sets its text.
                CalibView.XAxis.Title.Text = _CaptionX;
            }
            else
            {
                CalibView.XAxis.Title.IsVisible = false;
            }
            if (_CaptionY != null)
            {
                CalibView.YAxis.Title.Text = _CaptionY;
            }
            else
            {
                CalibView.YAxis.Title.IsVisible = false;
            }
        }
        /// <summary>
        /// Plots AreaHight on X against Amount on Y, so the response polynomial maps area/height to
        /// amount. AreaHight must be at least as long as Amount, and UsedFilesForCalc no longer
        /// than Amount, or the indexing throws. Nothing is drawn when CalibPeakResults is null.
        /// </summary>
        private void LoadMultiCalibCurve(List<CalculationPeakTableLine> PeakTable, int nPeakIndex)
        {
            if (PeakTable[nPeakIndex].CalibPeakResults == null) return;
            LineItem L;
            double[] x = new double[PeakTable[nPeakIndex].CalibPeakResults.Amount.Length];
            double[] y = new double[PeakTable[nPeakIndex].CalibPeakResults.Amount.Length];
            for (int i = 0; i < PeakTable[nPeakIndex].CalibPeakResults.Amount.Length; i++)
            {
                y[i] = PeakTable[nPeakIndex].CalibPeakResults.Amount[i];
                x[i] = PeakTable[nPeakIndex].CalibPeakResults.AreaHight[i];
            }
            PointPairList Cur = new PointPairList(x, y);
            // The data curve is added and AxisChange is run before the fitted curve is built, so
            // the X scale Min and Max used below reflect the measured range.
            L = CalibView.AddCurve("Data", Cur, Color.Black, SymbolType.XCross);
            // Replaces the XCross given to AddCurve with circles and hides the connecting line, so
            // the data show as a scatter.
            L.Symbol.Type = SymbolType.Circle;
            L.Line.IsVisible = false;
            CalibView.AxisChange();
            L = CalibView.AddCurve("Calibration Curve", null, Color.Black);
            // The response array holds the coefficients of r0 + r1·x + r2·x² + r3·x³. If the
            // square or cube term is nonzero, the curve is sampled from 0 to Scale.Max in steps of
            // Max/15; with Max = 30 that gives x = 0, 2, …, 30, although floating-point rounding
            // can drop the last step. Otherwise a straight line between the scale's Min and Max is
            // enough.
            if (PeakTable[nPeakIndex].response[2] != 0 || PeakTable[nPeakIndex].response[3] != 0)
            {
                for (double i = 0; i <= CalibView.XAxis.Scale.Max; i += CalibView.XAxis.Scale.Max / 15)
                {
                    L.AddPoint(i, PeakTable[nPeakIndex].response[0] + i * PeakTable[nPeakIndex].response[1] + i * i * PeakTable[nPeakIndex].response[2] + PeakTable[nPeakIndex].response[3] * i * i * i);
                }
            }
            else
            {
                L.AddPoint(CalibView.XAxis.Scale.Min, PeakTable[nPeakIndex].response[0] + CalibView.XAxis.Scale.Min * PeakTable[nPeakIndex].response[1]);
                L.AddPoint(CalibView.XAxis.Scale.Max, PeakTable[nPeakIndex].response[0] + CalibView.XAxis.Scale.Max * PeakTable[nPeakIndex].response[1]);
            }
            L.Symbol.Type = SymbolType.Default;
            L.Line.Color = Color.Red;
            L.Line.IsSmooth = true;
            L.Line.IsAntiAlias = true;
            // The line width and final colour come from CurveWidth and CurveColor.
            L.Line.Width = _fCurveWidth;
            L.Line.Color = _CurveColor;
            //Display disabled data
            L = CalibView.AddCurve("Disabled", null, Color.Black, SymbolType.XCross);
            for (int i = 0; i < PeakTable[nPeakIndex].CalibPeakResults.UsedFilesForCalc.Length; i++)
            {
                if (PeakTable[nPeakIndex].CalibPeakResults.UsedFilesForCalc[i] == false)
                {
                    L.AddPoint(x[i], y[i]);
                }
            }
            L.Line.IsVisible = false;
            L.Symbol.Type = SymbolType.XCross;
            if (L.Points.Count == 0) L.Label.IsVisible = false;
        }
        /// <summary>
        /// Draws one bar per calibration file, with height AreaHight, at x = 1..n on a text axis.
        /// Nothing is drawn when CalibPeakResults is null.
        /// </summary>
        private void LoadAverageCalib(List<CalculationPeakTableLine> PeakTable, int nPeakIndex)
        {
            if (PeakTable[nPeakIndex].CalibPeakResults == null) return;
            double[] y = new double[PeakTable[nPeakIndex].CalibPeakResults.AreaHight.Length];
            double[] x = new double[PeakTable[nPeakIndex].CalibPeakResults.AreaHight.Length];
            for (int i = 0; i < PeakTable[nPeakIndex].CalibPeakResults.AreaHight.Length; i++)
            {
                y[i] = PeakTable[nPeakIndex].CalibPeakResults.AreaHight[i];
                x[i] = (double)(i + 1);
            }
            BarItem B = CalibView.AddBar(_CalibrationDataLabel, x, y, Color.Black);
            CalibView.XAxis.MinorTic.IsAllTics = false;
            // A text axis places label i at ordinal i + 1, which matches the x values given to the
            // bars.
            CalibView.XAxis.Type = AxisType.Text;
            CalibView.XAxis.Title.IsVisible = false;
            if (_BarLabelFormat != null)
            {
                // The value labels are added as graph objects, which Reset clears through
                // GraphObjList.
                BarItem.CreateBarLabels(CalibView, false, _BarLabelFormat);
            }
            CalibView.XAxis.Scale.TextLabels = new string[PeakTable[nPeakIndex].CalibPeakResults.AreaHight.Length];
            for (int i = 0; i < PeakTable[nPeakIndex].CalibPeakResults.AreaHight.Length; i++)
            {
                if (_bFilenamesAsScale)
                {
                    // FileName is read at the same index as AreaHight, so it must be at least as
                    // long. Only the bare name is shown, for example "std1.dat" becomes "std1".
                    CalibView.XAxis.Scale.TextLabels[i] = Path.GetFileNameWithoutExtension(PeakTable[nPeakIndex].CalibPeakResults.FileName[i]);
                }
                else
                {
                    CalibView.XAxis.Scale.TextLabels[i] = (i + 1).ToString();
                }

            }
            CalibView.XAxis.Scale.MajorStep = 1;
            CalibView.XAxis.Scale.FontSpec.Angle = _fScaleTextRatation;
            // AxisChange recomputes the scale ranges now that the bars exist. The statistic lines
            // below span X2Axis.Scale Min to Max as read after this call.
            CalibView.AxisChange();
            if (_BarFillBrush == null) _BarFillBrush = new SolidBrush(Color.Transparent);
            B.Bar.Fill.Brush = _BarFillBrush;
            B.Bar.Fill.Type = FillType.Brush;

            //Display Statistics
            if (_bShowStatistics == true)
            {
                //average Line
                LineItem L = CalibView.AddCurve("Average", null, Color.Red);
                L.AddPoint(CalibView.X2Axis.Scale.Min, PeakTable[nPeakIndex].CalibPeakResults.C0);
                L.AddPoint(CalibView.X2Axis.Scale.Max, PeakTable[nPeakIndex].CalibPeakResults.C0);
                L.Color = Color.Red;
                L.Symbol.Type = SymbolType.Default;
                L.IsX2Axis = true;

                //Std. Dest. Line
                L = CalibView.AddCurve("Std. Dest.", null, Color.Red);
                L.AddPoint(CalibView.X2Axis.Scale.Min, PeakTable[nPeakIndex].CalibPeakResults.C0 - PeakTable[nPeakIndex].CalibPeakResults.C1);
                L.AddPoint(CalibView.X2Axis.Scale.Max, PeakTable[nPeakIndex].CalibPeakResults.C0 - PeakTable[nPeakIndex].CalibPeakResults.C1);
                L.Color = Color.Blue;
                L.Symbol.Type = SymbolType.Default;
                L.IsX2Axis = true;

                L = CalibView.AddCurve("Std. Dest.", null, Color.Red);
                L.AddPoint(CalibView.X2Axis.Scale.Min, PeakTable[nPeakIndex].CalibPeakResults.C0 + PeakTable[nPeakIndex].CalibPeakResults.C1);
                L.AddPoint(CalibView.X2Axis.Scale.Max, PeakTable[nPeakIndex].CalibPeakResults.C0 + PeakTable[nPeakIndex].CalibPeakResults.C1);
                L.Color = Color.Blue;
                L.Label.IsVisible = false;
                L.Symbol.Type = SymbolType.Default;
                L.IsX2Axis = true;

                //Std. Corr. Line
                L = CalibView.AddCurve("Std. Corr.", null, Color.Red);
                L.AddPoint(CalibView.X2Axis.Scale.Min, PeakTable[nPeakIndex].CalibPeakResults.C0 - PeakTable[nPeakIndex].CalibPeakResults.C2);
                L.AddPoint(CalibView.X2Axis.Scale.Max, PeakTable[nPeakIndex].CalibPeakResults.C0 - PeakTable[nPeakIndex].CalibPeakResults.C2);
                L.Color = Color.Green;
                L.Symbol.Type = SymbolType.Default;
                L.IsX2Axis = true;

                L = CalibView.AddCurve("Std. Corr.", null, Color.Red);
                L.AddPoint(CalibView.X2Axis.Scale.Min, PeakTable[nPeakIndex].CalibPeakResults.C0 + PeakTable[nPeakIndex].CalibPeakResults.C2);
                L.AddPoint(CalibView.X2Axis.Scale.Max, PeakTable[nPeakIndex].CalibPeakResults.C0 + PeakTable[nPeakIndex].CalibPeakResults.C2);
                L.Color = Color.Green;
                L.Label.IsVisible = false;
                L.Symbol.Type = SymbolType.Default;
                L.IsX2Axis = true;

                // Sets the Y range to the outermost band edges, padded by a tenth of the current Y
                // range. For example, C0 100, C1 5, C2 8 and a Y range of 0..120 give fMin = 92
                // and fMax = 108, padded by 12 to 80..120. AxisChange is not called again, so
                // these limits stand as set.
                if (_bFocusOnStatistics == true)
                {
                    float fMin;
                    float fMax;
                    float fInc;
                    fMin = (float)Math.Min(PeakTable[nPeakIndex].CalibPeakResults.C0 - PeakTable[nPeakIndex].CalibPeakResults.C2,
                        PeakTable[nPeakIndex].CalibPeakResults.C0 - PeakTable[nPeakIndex].CalibPeakResults.C1);
                    fMax = (float)Math.Max(PeakTable[nPeakIndex].CalibPeakResults.C0 + PeakTable[nPeakIndex].CalibPeakResults.C2,
                        PeakTable[nPeakIndex].CalibPeakResults.C0 + PeakTable[nPeakIndex].CalibPeakResults.C1);
                    fInc = (float)(CalibView.YAxis.Scale.Max - CalibView.YAxis.Scale.Min) / 10;
                    fMin -= fInc;
                    fMax += fInc;
                    CalibView.YAxis.Scale.Max = fMax;
                    CalibView.YAxis.Scale.Min = fMin;
                }
            }   //Show Stattistics
        }

        /// <summary>
        /// No designer-specific loading; the pane is fully built in the constructor.
        /// </summary>
        protected override void MoreDisignerLoadings()
        {
        }
        /// <summary>
        /// Removes the curves and graph objects, including the bar labels. Axis types, scale
        /// settings and titles set by earlier loads are kept.
        /// </summary>
        public void Reset()
        {
            CalibView.CurveList.Clear();
            CalibView.GraphObjList.Clear();
        }
    }   //ReportCalibration
}
