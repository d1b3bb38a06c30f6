using System.Drawing;
using System.Xml.Serialization;

namespace QuasaLix
{
    /// <summary>
    /// One line of text in a rounded frame. A label docked on a DockableLabelValue shows that value
    /// once ReportPage.SetReportValues hands it in through SetValue; a label docked on Nothing keeps
    /// its own text.
    /// </summary>
    [XmlInclude(typeof(EditableReportLabel))]
    [XmlInclude(typeof(DeviationWarningLabel))]
    [XmlInclude(typeof(SpectrumNoticeLabel))]
    [XmlInclude(typeof(ReportConfigurationLabel))]
    public class ReportLabel : RoundedRectangleReport, ReportFont
    {
        protected DockableLabelValue _DockableValue;
        protected string _Text;
        protected Font _Font;
        protected Brush _FontBrush;
        protected StringFormat _TextAligment;
        protected float fFontBrushGradientRotationAngel;

        public ReportLabel()
        {
            _DockableValue = DockableLabelValue.Nothing;
            _Text = "";
            _Font = new Font("Arial", 10);
            _FontBrush = new SolidBrush(Color.Black);
            _TextAligment = new StringFormat();
            _TextAligment.Alignment = StringAlignment.Near;
            _TextAligment.LineAlignment = StringAlignment.Center;
            _Size = new SizeF(40, 6);
            CalculateRect();
        }

        /// <summary>
        /// Takes the value read for DockableValue; a label docked on nothing keeps its text.
        /// </summary>
        public virtual void SetValue(object Value)
        {
            if (_DockableValue == DockableLabelValue.Nothing)
                return;
            _Text = Value == null ? "" : Value.ToString();
        }

        public override object Print(Graphics g, PointF CorrectedPrintLocation, object ContinuePrintData, float fPrintEnd)
        {
            RectangleF r = new RectangleF(CorrectedPrintLocation, Size);
            DrawRoundedFrame(g, r.X, r.Y, r.Width, r.Height, 1);
            g.DrawString(_Text, _Font, _FontBrush, r, _TextAligment);
            return null;
        }

        public override void MoreDrawings(Graphics g, float fScaling, float fPaperScreenScaling)
        {
            RectangleF r = ScaleRect(Bounds, fScaling);
            DrawRoundedFrame(g, r.X, r.Y, r.Width, r.Height, fScaling);
            g.DrawString(_Text, ScaleFont(fPaperScreenScaling, _Font), _FontBrush, r, _TextAligment);
        }

        protected override void MoreDisignerLoadings()
        {
            ReportControl = new ReportLabelControl(this);
        }

        public DockableLabelValue DockableValue
        {
            get { return _DockableValue; }
            set { _DockableValue = value; }
        }

        public string Text
        {
            get { return _Text; }
            set { _Text = value == null ? "" : value; }
        }

        [XmlIgnore]
        public Font Font
        {
            get { return _Font; }
            set { _Font = value; }
        }

        [XmlIgnore]
        public Brush FontBrush
        {
            get { return _FontBrush; }
            set { _FontBrush = value; }
        }

        [XmlIgnore]
        public StringFormat TextAligment
        {
            get { return _TextAligment; }
            set { _TextAligment = value; }
        }

        [XmlElement("TextFont")]
        public FontSerializer XmlSerialFont
        {
            get { return new FontSerializer(_Font); }
            set { _Font = value.MakeFont(); }
        }

        [XmlElement("TextFill")]
        public BrushSerializer XmlSerialFontFill
        {
            get { return new BrushSerializer(_FontBrush, fFontBrushGradientRotationAngel); }
            set
            {
                fFontBrushGradientRotationAngel = value.Angel;
                _FontBrush = value.CreateBrush();
            }
        }

        [XmlElement("TextAligment")]
        public StringFormatSerializer XmlSerialTextAligment
        {
            get { return new StringFormatSerializer(_TextAligment); }
            set { _TextAligment = value.MakeStringFormat(); }
        }

        [XmlIgnore]
        public Font ReportFont
        {
            get { return _Font; }
            set { _Font = value; }
        }

        [XmlIgnore]
        public Brush ReportFontBrush
        {
            get { return _FontBrush; }
            set { _FontBrush = value; }
        }
    }

    /// <summary>
    /// A label whose text the user types in the designer (the toolbox "Label" and a box's caption).
    /// </summary>
    public class EditableReportLabel : ReportLabel, ReportInputControls
    {
        private System.Windows.Forms.TextBox _Input;

        public void ShowInputControls(System.Windows.Forms.Control sender, RectangleF Bounds)
        {
            HideInputControls();
            _Input = new System.Windows.Forms.TextBox();
            _Input.Bounds = Rectangle.Round(Bounds);
            _Input.Text = Text;
            _Input.TextChanged += delegate { Text = _Input.Text; };
            sender.Controls.Add(_Input);
            _Input.Focus();
        }

        public void HideInputControls()
        {
            if (_Input != null)
            {
                if (_Input.Parent != null)
                    _Input.Parent.Controls.Remove(_Input);
                _Input.Dispose();
                _Input = null;
            }
        }
    }
}
