/*
 * Draws a DAD file as a two-dimensional ZedGraph image, with time on the X axis labelled [min] and
 * wavelength on the Y axis labelled [nm]; the color palette comes from the ReportDAD base. The
 * pane is set up once in the constructor. When the base loads a new DAD, OnNewDadFileLoaded
 * replaces the pane's objects with one PlotObj, and ApplyScaling sets the axis ranges from the
 * file when AutoScale is on. Print and MoreDrawings both set the pane rectangle from the report
 * bounds before drawing. Axis font and color are exposed to XML through wrapper properties.
 */
using System;

using System.Drawing;
using System.Drawing.Drawing2D;

using System.Windows.Forms;
using System.Xml.Serialization;

using SolbeVo.Chromatogramm;
using SolbeVo.DADContainer;

using DADView;
using ZedGraph;

namespace QuasaLix
{
    /// #D Report2DPlot - A visual presentaion of a dad
    public class Report2DPlot : ReportDAD, PositionSizeEventListener
    {
        #region Membervariables
        /// <summary>
        /// A single pane is reused for every draw, and its Rect is reset before each Draw call.
        /// </summary>
        private ZedGraph.GraphPane _DADPlot;
        private bool bAutoDashes = true;
        private bool _bAutoScale = true;


        //XML Serializable members
        /// #F AxeCaptionBrush - The fill brush of the axes text
        private System.Drawing.SolidBrush AxeCaptionBrush = (SolidBrush)Brushes.Black;
        #endregion
        #region Constructor

        public Report2DPlot()
            : base()
        {
            //Init Report Variables
            InitPaintingTools();

            bAutoDashes = true;
            _bAutoScale = true;
        }
        #endregion
        #region Intialize graphics tools

        private void InitPaintingTools()
        {
            // Border and fills are hidden, so only the axes and the DAD image are drawn over the
            // report background. Pen widths and fonts scale with the pane rectangle.
            _DADPlot = new ZedGraph.GraphPane();
            _DADPlot.Border.IsVisible = false;
            _DADPlot.Fill.IsVisible = false;
            _DADPlot.Chart.Fill.IsVisible = false;
            _DADPlot.IsPenWidthScaled = true;
            _DADPlot.IsFontsScaled = true;

            _DADPlot.XAxis.MajorTic.IsOpposite = false;
            _DADPlot.XAxis.MajorTic.IsInside = false;
            _DADPlot.XAxis.MinorTic.IsOpposite = false;
            _DADPlot.XAxis.MinorTic.IsInside = false;
            _DADPlot.XAxis.Title.Text = "[min]";

            _DADPlot.YAxis.MajorTic.IsOpposite = false;
            _DADPlot.YAxis.MajorTic.IsInside = false;
            _DADPlot.YAxis.MinorTic.IsOpposite = false;
            _DADPlot.YAxis.MinorTic.IsInside = false;
            _DADPlot.YAxis.Title.Text = "[nm]";

            // Y2Axis stays hidden, but ApplyScaling and the ScaleZ setters still keep its range
            // equal to YAxis.
            _DADPlot.Y2Axis.IsVisible = false;
        }
        #endregion
        #region IO

        public override object Print(Graphics g, PointF CorrectedPrintLocation, object ContinuePrintData, float fPrintEnd)
        {
            // The report is moved to the corrected print location so that Bounds gives the printed
            // rectangle, then moved back. The method always returns null as continuation data.
            PointF p_save = Location;
            Location = CorrectedPrintLocation;
            _DADPlot.Rect = Bounds;

            //Draw All Items
            _DADPlot.Draw(g);

            Location = p_save;
            return null;
        }
        #endregion
        #region Paint Overrides
        public override void MoreDrawings(Graphics g, float fScaling, float fPaperScreenScaling)
        {
            // On screen the location is not moved; the bounds are scaled by fScaling through the
            // base report instead.
            RectangleF p = BaseReport.ScaleRect(Bounds, fScaling);
            _DADPlot.Rect = p;

            //Draw All Items
            _DADPlot.Draw(g);
        }


        #endregion
        #region Disigner
        protected override void MoreDisignerLoadings()
        {
            ReportControl = new Report2DPlotControl(this);
        }

        #endregion
        #region Events
        public override void ApplyScaling()
        {
            base.ApplyScaling();

            // Without a DAD only the base color scaling runs. With AutoScale off, the limits set
            // through the Scale properties are kept.
            if (_DADFile != null)
            {
                if (_bAutoScale)
                {
                    _DADPlot.XAxis.Scale.Min = 0;
                    // X max is m_nSlirt times m_nChromNo divided by 60000 for the minute axis. For
                    // example, 500 and 1200 give 600000 / 60000 = 10.
                    _DADPlot.XAxis.Scale.Max = _DADFile.m_nSlirt * _DADFile.m_nChromNo / 60000f;
                    // The Y range runs from the wavelength of diode 0 to that of diode m_nSpecNo,
                    // both taken from PlotObj.GetWaveFromDiode; Y2 gets the same range.
                    _DADPlot.YAxis.Scale.Min = (float)PlotObj.GetWaveFromDiode(_DADFile, 0);
                    _DADPlot.YAxis.Scale.Max = (float)PlotObj.GetWaveFromDiode(_DADFile, _DADFile.m_nSpecNo);
                    _DADPlot.Y2Axis.Scale.Min = (float)PlotObj.GetWaveFromDiode(_DADFile, 0);
                    _DADPlot.Y2Axis.Scale.Max = (float)PlotObj.GetWaveFromDiode(_DADFile, _DADFile.m_nSpecNo);

                    // AxisChange makes ZedGraph recompute the axis layout for the new limits.
                    _DADPlot.AxisChange();
                }
            }
        }

        protected override void OnNewDadFileLoaded()
        {
            base.OnNewDadFileLoaded();

            if (_DADFile != null)
            {
                // ---- Create Plot from DAD
                _DADPlot.GraphObjList.Clear();
                PlotObj dad = new PlotObj(_DADFile, _ColorPalette);
                dad.ZOrder = ZOrder.E_BehindCurves;
                _DADPlot.GraphObjList.Add(dad);
            }
        }

        /// <summary>
        /// Empty handlers for PositionSizeEventListener. The pane rectangle is taken from Bounds at
        /// draw time, so moves and resizes need no work here.
        /// </summary>
        public void OnReLocating(float fDeltaX, float fDeltaY)
        {
        }

        public void OnReSize(float fDeltaW, float fDeltaH)
        {
        }

        #endregion
        #region Properties

        public float ScaleXMin
        {
            get { return (float)_DADPlot.XAxis.Scale.Min; }
            // Each scale setter calls AxisChange at once. These limits last only while AutoScale
            // is false, because ApplyScaling overwrites them otherwise.
            set { _DADPlot.XAxis.Scale.Min = value; _DADPlot.AxisChange(); }
        }
        public float ScaleXMax
        {
            get { return (float)_DADPlot.XAxis.Scale.Max; }
            set { _DADPlot.XAxis.Scale.Max = value; _DADPlot.AxisChange(); }
        }
        public float ScaleZMin
        {
            get { return (float)_DADPlot.Y2Axis.Scale.Min; }
            // Setting ScaleZ writes both YAxis and Y2Axis, and the getter reads Y2Axis, which
            // holds the same value.
            set { _DADPlot.Y2Axis.Scale.Min = _DADPlot.YAxis.Scale.Min = value; _DADPlot.AxisChange(); }
        }
        public float ScaleZMax
        {
            get { return (float)_DADPlot.Y2Axis.Scale.Max; }
            set { _DADPlot.Y2Axis.Scale.Max = _DADPlot.YAxis.Scale.Max = value; _DADPlot.AxisChange(); }
        }

        /// #P AutoScale - true if the value range will be overtaken
        /// #P of the attached dad, else the last settings for
        /// #P ScaleZMin, ScaleZMax, ScaleXMin, ScaleXMax will be used
        public bool AutoScale
        {
            get { return _bAutoScale; }
            set { _bAutoScale = value; }
        }

        /// #P AxeFont - Sets or gets the font for both axes
        /// #P AxeBrush - The paintbrush for the axes lables
        [XmlIgnore]
        public Font AxeFont
        {
            // Returns only the X axis scale font, which the setter keeps equal to the Y axis one.
            get { return _DADPlot.XAxis.Scale.FontSpec.GetFont(1.0f); }
            set
            {
                // The font goes to the scale labels of both axes. The titles copy only its family
                // and size and are always bold, whatever the italic and underline settings.
                _DADPlot.XAxis.Scale.FontSpec.Family = value.FontFamily.Name;
                _DADPlot.XAxis.Scale.FontSpec.Size = value.Size;

                _DADPlot.XAxis.Scale.FontSpec.IsBold = value.Bold;
                _DADPlot.XAxis.Scale.FontSpec.IsItalic = value.Italic;
                _DADPlot.XAxis.Scale.FontSpec.IsUnderline = value.Underline;

                _DADPlot.XAxis.Title.FontSpec.Family = _DADPlot.XAxis.Scale.FontSpec.Family;
                _DADPlot.XAxis.Title.FontSpec.Size = _DADPlot.XAxis.Scale.FontSpec.Size;
                _DADPlot.XAxis.Title.FontSpec.IsBold = true;

                _DADPlot.YAxis.Scale.FontSpec.Family = value.FontFamily.Name;
                _DADPlot.YAxis.Scale.FontSpec.Size = value.Size;

                _DADPlot.YAxis.Scale.FontSpec.IsBold = value.Bold;
                _DADPlot.YAxis.Scale.FontSpec.IsItalic = value.Italic;
                _DADPlot.YAxis.Scale.FontSpec.IsUnderline = value.Underline;

                _DADPlot.YAxis.Title.FontSpec.Family = _DADPlot.YAxis.Scale.FontSpec.Family;
                _DADPlot.YAxis.Title.FontSpec.Size = _DADPlot.YAxis.Scale.FontSpec.Size;
                _DADPlot.YAxis.Title.FontSpec.IsBold = true;

            }
        }

        /// <summary>
        /// Excluded from XML because the brush itself is not serialized; XMLSerialAxeColor carries
        /// only its color.
        /// </summary>
        [XmlIgnore]
        public SolidBrush AxeBrush
        {
            get
            {
                return AxeCaptionBrush;
            }
            set
            {
                // Stores the brush for read-back and copies its color into the X and Y scale
                // labels and titles.
                AxeCaptionBrush = value;
                _DADPlot.XAxis.Scale.FontSpec.FontColor = value.Color;
                _DADPlot.XAxis.Title.FontSpec.FontColor = value.Color;
                _DADPlot.YAxis.Scale.FontSpec.FontColor = value.Color;
                _DADPlot.YAxis.Title.FontSpec.FontColor = value.Color;
            }
        }
        #endregion
        #region XMLIO
        [XmlElement("AxeFont")]
        public FontSerializer XMLSerialAxeFont
        {
            // Reading wraps the current font or color. Writing goes through AxeFont or AxeBrush,
            // so the pane is updated too.
            get { return new FontSerializer(AxeFont); }
            set { AxeFont = value.MakeFont(); }
        }

        [XmlElement("AxeFontColor")]
        public ColorSerializer XMLSerialAxeColor
        {
            get { return new ColorSerializer(AxeCaptionBrush.Color); }
            set { AxeBrush = new SolidBrush(value.C); }
        }
        #endregion
    }
}
