/*
 * Holds the look and layout settings of a calibration curve grid report and passes them on to a
 * ReportCalibration built for each peak the grid asks for. Plain fields with matching properties
 * store the settings. Fonts, colors and the bar fill brush are hidden from XML and are written
 * instead through wrapper properties that convert to and from FontSerializer, ColorSerializer and
 * BrushSerializer objects. LoadCalibrationPeak copies the settings onto a new peak report, lets
 * manual axis labels replace the captions where automatic text is off, and loads the calibration
 * data last. MoreDisignerLoadings disposes the property objects of the current editing control and
 * installs this grid's own.
 */
namespace QuasaLix
{
    public class ReportCalibrationCurveGrid : CalibrationGrid
    {
        protected bool _bLandscape;
        protected string _BarLabelFormat;
        protected bool _bFilenamesAsScale;
        protected System.Drawing.Brush _BarFillBrush;
        protected float _fBarFillRotation;
        protected string _CalibrationDataLabel;
        protected float _fScaleTextRatation;
        protected bool _bLegendVisible;
        protected string _CaptionX;
        protected string _CaptionY;
        protected bool _ShowTitel;
        protected bool _bShowStatistics;

        protected System.Drawing.Font _AxeLabelFont;
        protected System.Drawing.Color _AxeLabelColor;
        protected System.Drawing.Font _AxeScaleFont;
        protected System.Drawing.Color _AxeScaleColor;
        /// <summary>
        /// The Y group here and the X group below match one by one: axis shown, outside and inside
        /// tics, grid lines, and whether the caption is kept or replaced by the AxeLabel string.
        /// </summary>
        protected bool _AxeVisibleY;
        protected bool _TicOutsideY;
        protected bool _TicInsiderY;
        protected bool _GridVisibleY;
        protected bool _AutoTextY;
        protected string _AxeLabelY;
        protected bool _AxeVisibleX;
        protected bool _TicOutsideX;
        protected bool _TicInsiderX;
        protected bool _GridVisibleX;
        protected bool _AutoTextX;
        protected string _AxeLabelX;
        protected float _CurveWidth;
        protected System.Drawing.Color _CurveColor;
        protected bool _bHStackedLegend;

        protected System.Drawing.Color _LegendFontColor;
        protected System.Drawing.Font _LegendFont;

        /// <summary>
        /// Read only by the FocusOnStatistics property and by LoadCalibrationPeak, which hands it
        /// to the peak report.
        /// </summary>
        protected bool _bFocusOnStatistics;

        /// <summary>
        /// Sets the shown defaults: Arial 10 for axis labels and scales, black Arial 12 for the
        /// legend, black axis text and a red curve of width 0.1. Title, legend, statistics, both
        /// axes, inner and outer tics and automatic axis text all start on. Fields not set here
        /// keep their C# defaults, so landscape, both grids and the stacked legend start off, the
        /// strings start null and the bar brush starts null with zero rotation.
        /// </summary>
        public ReportCalibrationCurveGrid()
        {
            _bFocusOnStatistics=false;
            _AxeLabelFont = new System.Drawing.Font("Arial", 10f);
            _AxeLabelColor = System.Drawing.Color.Black;
            _AxeScaleFont = new System.Drawing.Font("Arial", 10f);
            _AxeScaleColor = System.Drawing.Color.Black;
            _LegendFontColor = System.Drawing.Color.Black;
            _LegendFont = new System.Drawing.Font("Arial", 12f);

            _ShowTitel = true;

            _bLegendVisible = true;

            _bShowStatistics = true;

            _AxeVisibleY = true;
            _TicOutsideY = true;
            _TicInsiderY = true;
            _AutoTextY = true;

            _AxeVisibleX = true;
            _TicOutsideX = true;
            _TicInsiderX = true;
            _AutoTextX = true;

            _CurveWidth = 0.1f;
            _CurveColor = System.Drawing.Color.Red;
        }

        public bool FocusOnStatistics
        {
            get { return _bFocusOnStatistics; }
            set { _bFocusOnStatistics = value; }

        }
        public bool Landscape
        {
            get
            {
                return _bLandscape;
            }
            set { _bLandscape = value; }
        }

        public string BarLabelFormat
        {
            get { return _BarLabelFormat; }
            set { _BarLabelFormat = value; }
        }

        public bool FilenamesAsScale
        {
            get { return _bFilenamesAsScale; }
            set { _bFilenamesAsScale = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public float BarFillRotation
        {
            get { return _fBarFillRotation; }
            set { _fBarFillRotation = value; }
        }

        /// <summary>
        /// XmlSerializer cannot write an abstract Brush, so this property is ignored and
        /// XMLBarFillBrush carries the brush in XML.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public System.Drawing.Brush BarFillBrush
        {
            get { return _BarFillBrush; }
            set { _BarFillBrush = value; }
        }

        /// <summary>
        /// Written as the BarFill element. The getter builds a new wrapper from the current brush
        /// and rotation on every read. The setter rebuilds the brush with CreateBrush and takes the
        /// rotation from Angel, so both fields are replaced at once.
        /// </summary>
        [System.Xml.Serialization.XmlElement("BarFill")]
        public BrushSerializer XMLBarFillBrush
        {
            get { return new BrushSerializer(_BarFillBrush, _fBarFillRotation); }
            set
            {
                _BarFillBrush = value.CreateBrush();
                _fBarFillRotation = value.Angel;
            }
        }



        public string CalibrationDataLabel
        {
            get { return _CalibrationDataLabel; }
            set { _CalibrationDataLabel = value; }
        }

        public float ScaleTextRatation
        {
            get { return _fScaleTextRatation; }
            set { _fScaleTextRatation = value; }
        }

        public bool LegendVisible
        {
            get { return _bLegendVisible; }
            set { _bLegendVisible = value; }
        }

        public string CaptionX
        {
            get { return _CaptionX; }
            set { _CaptionX = value; }
        }

        public string CaptionY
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

        /// <summary>
        /// Each drawing-type setting comes as a pair: an ignored property for code and an XML
        /// wrapper property for the file, both over the same field, so setting either one changes
        /// the other.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public System.Drawing.Color CurveColor
        {
            get { return _CurveColor; }
            set { _CurveColor = value; }
        }

        /// <summary>
        /// Each read wraps the current color in a new ColorSerializer; on load the setter keeps
        /// only the wrapper's C value.
        /// </summary>
        [System.Xml.Serialization.XmlElement("CurveColor")]
        public ColorSerializer XMLCurveColor
        {
            get { return new ColorSerializer(_CurveColor); }
            set { _CurveColor = value.C; }
        }

        public float CurveWidth
        {
            get { return _CurveWidth; }
            set { _CurveWidth = value; }
        }


        [System.Xml.Serialization.XmlIgnore]
        public System.Drawing.Font AxeLabelFont
        {
            get { return _AxeLabelFont; }
            set { _AxeLabelFont = value; }
        }

        /// <summary>
        /// On load MakeFont builds a new font that replaces the Arial 10 default from the
        /// constructor.
        /// </summary>
        [System.Xml.Serialization.XmlElement("AxeLabelFont")]
        public FontSerializer XMLAxeLabelFont
        {
            get { return new FontSerializer(_AxeLabelFont); }
            set { _AxeLabelFont = value.MakeFont(); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public System.Drawing.Color AxeLabelColor
        {
            get { return _AxeLabelColor; }
            set { _AxeLabelColor = value; }
        }

        /// <summary>
        /// Reads and writes through the AxeLabelColor property instead of the field; with the plain
        /// accessors above, both routes end at _AxeLabelColor.
        /// </summary>
        [System.Xml.Serialization.XmlElement("AxeLabelColor")]
        public ColorSerializer XMLAxeLabelColor
        {
            get { return new ColorSerializer(AxeLabelColor); }
            set { AxeLabelColor = value.C; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public System.Drawing.Font AxeScaleFont
        {
            get { return _AxeScaleFont; }
            set { _AxeScaleFont = value; }
        }

        [System.Xml.Serialization.XmlElement("AxeScaleFont")]
        public FontSerializer XMLAxeScaleFont
        {
            get { return new FontSerializer(AxeScaleFont); }
            set { AxeScaleFont = value.MakeFont(); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public System.Drawing.Color AxeScaleColor
        {
            get { return _AxeScaleColor; }
            set { _AxeScaleColor = value; }
        }

        [System.Xml.Serialization.XmlElement("AxeScaleColor")]
        public ColorSerializer XMLAxeScaleColor
        {
            get { return new ColorSerializer(_AxeScaleColor); }
            set { _AxeScaleColor = value.C; }
        }

        public bool AxeVisibleY
        {
            get { return _AxeVisibleY; }
            set { _AxeVisibleY = value; }
        }

        public bool TicOutsideY
        {
            get { return _TicOutsideY; }
            set { _TicOutsideY = value; }
        }

        public bool TicInsideY
        {
            get { return _TicInsiderY; }
            set { _TicInsiderY = value; }
        }

        public bool GridVisibleY
        {
            get { return _GridVisibleY; }
            set { _GridVisibleY = value; }
        }

        public bool AutoTextY
        {
            get { return _AutoTextY; }
            set { _AutoTextY = value; }
        }

        public string AxeLabelY
        {
            get { return _AxeLabelY; }
            set { _AxeLabelY = value; }
        }

        public bool AxeVisibleX
        {
            get { return _AxeVisibleX; }
            set { _AxeVisibleX = value; }
        }

        public bool TicOutsideX
        {
            get { return _TicOutsideX; }
            set { _TicOutsideX = value; }
        }

        public bool TicInsideX
        {
            get { return _TicInsiderX; }
            set { _TicInsiderX = value; }
        }

        public bool GridVisibleX
        {
            get { return _GridVisibleX; }
            set { _GridVisibleX = value; }
        }

        public bool AutoTextX
        {
            get { return _AutoTextX; }
            set { _AutoTextX = value; }
        }

        public string AxeLabelX
        {
            get { return _AxeLabelX; }
            set { _AxeLabelX = value; }
        }

        /// <summary>
        /// Passed to each peak report as LegendHStacked.
        /// </summary>
        public bool HStackedLegend
        {
            get { return _bHStackedLegend; }
            set { _bHStackedLegend = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public System.Drawing.Font LegendFont
        {
            get { return _LegendFont; }
            set { _LegendFont = value; }
        }

        [System.Xml.Serialization.XmlElement("LegendFont")]
        public FontSerializer XMLLegendFont
        {
            get { return new FontSerializer(_LegendFont); }
            set { _LegendFont = value.MakeFont(); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public System.Drawing.Color LegendFontColor
        {
            get { return _LegendFontColor; }
            set { _LegendFontColor = value; }
        }

        /// <summary>
        /// Same pattern as the axis colors: the wrapper goes through LegendFontColor, which stores
        /// into _LegendFontColor.
        /// </summary>
        [System.Xml.Serialization.XmlElement("LegendFontColor")]
        public ColorSerializer XMLLegendFontColor
        {
            get { return new ColorSerializer(LegendFontColor); }
            set { LegendFontColor = value.C; }
        }

        /// <summary>
        /// Runs the base loading first. It then disposes the Propertie and OnlinePropertie objects
        /// of the control that ReportControl holds at that point, before that control is dropped
        /// for a ReportCalibrationCurveGridControl bound to this grid. The null checks let this run
        /// when no control exists yet or when a control has no property objects.
        /// </summary>
        protected override void MoreDisignerLoadings()
        {
            base.MoreDisignerLoadings();
            if (ReportControl != null)
            {
                if (ReportControl.Propertie != null)
                {
                    ReportControl.Propertie.Dispose();
                }
                if (ReportControl.OnlinePropertie != null)
                {
                    ReportControl.OnlinePropertie.Dispose();
                }
            }

            
            ReportControl = new ReportCalibrationCurveGridControl(this);
        }
        /// <summary>
        /// Builds the report for one peak: a new ReportCalibration gets this grid's settings, and
        /// LoadCalibration runs only after every assignment. The channel handed to LoadCalibration
        /// is DockedOnChannel; the nChannel argument is not read.
        /// </summary>
        protected override BaseReport LoadCalibrationPeak(SolbeVo.Method.MethodContainer c, int nChannel, int nPeak)
        {
            ReportCalibration rc = new ReportCalibration();
            rc.Landscape = _bLandscape;
            rc.BarLabelFormat = _BarLabelFormat;
            rc.FilenamesAsScale = _bFilenamesAsScale;
            rc.BarFillBrush = _BarFillBrush;
            rc.CalibrationDataLabel = _CalibrationDataLabel;
            rc.ScaleTextRatation = _fScaleTextRatation;
            rc.LegendVisible = _bLegendVisible;
            // These captions may be overwritten below when automatic axis text is off.
            rc.CaptionX = _CaptionX;
            rc.CaptionY = _CaptionY;
            rc.ShowTitel = _ShowTitel;

            rc.CurveColor = _CurveColor;
            rc.CurveWidth = _CurveWidth;

            rc.AxeLabelFont = _AxeLabelFont;
            rc.AxeLabelColor = _AxeLabelColor;
            rc.AxeScaleFont = _AxeScaleFont;
            rc.AxeScaleColor = _AxeScaleColor;
            rc.AxeVisibleY = _AxeVisibleY;
            rc.TicInsideY = _TicInsiderY;
            rc.TicOutsideY = _TicOutsideY;
            rc.GridVisibleY = _GridVisibleY;
            // With automatic Y text off, the manual label wins: CaptionY "Area" and AxeLabelY
            // "Peak area" give the peak report the caption "Peak area". With it on, "Area" stays.
            if (!_AutoTextY)
                rc.CaptionY = _AxeLabelY;

            rc.AxeVisibleX = _AxeVisibleX;
            rc.TicInsideX = _TicInsiderX;
            rc.TicOutsideX = _TicOutsideX;
            rc.GridVisibleX = _GridVisibleX;
            // The X caption follows the same rule with AxeLabelX.
            if (!_AutoTextX)
                rc.CaptionX = _AxeLabelX;

            rc.ShowStatistics = _bShowStatistics;

            rc.ShowTitel = _ShowTitel;

            rc.LegendHStacked = _bHStackedLegend;
            rc.LegendFont = _LegendFont;
            rc.LegendFontColor = _LegendFontColor;

            // Passed on unchanged; the constructor leaves it false.
            rc.FocusOnStatistics = _bFocusOnStatistics;

            // Data is loaded last, on the channel this grid is docked on, and the filled report is
            // returned to the caller.
            rc.LoadCalibration(c,DockedOnChannel,nPeak);
            return rc;
        }
    }
}
