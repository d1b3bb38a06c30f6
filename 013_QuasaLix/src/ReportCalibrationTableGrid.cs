using System.Drawing;
using System.Xml.Serialization;

namespace QuasaLix
{
    /// <summary>
    /// One calibration table (ReportCalibrationTable) per calibrated peak of the docked channel,
    /// all with this grid's columns, fonts and lines.
    /// </summary>
    public class ReportCalibrationTableGrid : CalibrationGrid
    {
        protected SaveableColumnGrid.DataColumn[] _ColumnSet;
        protected bool _bShowTitle;
        protected Font _TitleFont;
        protected Brush _TitleBrush;
        protected Font _HeaderFont;
        protected Font _ItemFont;
        protected Brush _FontBrush;
        protected bool _bShowHLines;
        protected bool _bShowVLines;
        protected float _fHeaderHeight;
        protected float _fRowHeight;

        public ReportCalibrationTableGrid()
        {
            _ColumnSet = ReportCalibrationTable.BaseColumns();
            _bShowTitle = true;
            _TitleFont = new Font("Arial", 10);
            _TitleBrush = new SolidBrush(Color.Black);
            _HeaderFont = new Font("Arial", 8);
            _ItemFont = new Font("Arial", 8);
            _FontBrush = new SolidBrush(Color.Black);
            _bShowHLines = true;
            _bShowVLines = true;
            _fHeaderHeight = 10;
            _fRowHeight = 6;
        }

        public SaveableColumnGrid.DataColumn[] ColumnSet
        {
            get { return _ColumnSet; }
            set { _ColumnSet = value; }
        }

        public bool ShowTitle { get { return _bShowTitle; } set { _bShowTitle = value; } }
        public bool ShowHLines { get { return _bShowHLines; } set { _bShowHLines = value; } }
        public bool ShowVLines { get { return _bShowVLines; } set { _bShowVLines = value; } }
        public float HeaderHeight { get { return _fHeaderHeight; } set { _fHeaderHeight = value; } }
        public float RowHeight { get { return _fRowHeight; } set { _fRowHeight = value; } }

        [XmlIgnore] public Font TitleFont { get { return _TitleFont; } set { _TitleFont = value; } }
        [XmlIgnore] public Brush TitleBrush { get { return _TitleBrush; } set { _TitleBrush = value; } }
        [XmlIgnore] public Font HeaderFont { get { return _HeaderFont; } set { _HeaderFont = value; } }
        [XmlIgnore] public Font ItemFont { get { return _ItemFont; } set { _ItemFont = value; } }
        [XmlIgnore] public Brush FontBrush { get { return _FontBrush; } set { _FontBrush = value; } }

        [XmlElement("TitleFont")] public FontSerializer XmlTitleFont { get { return new FontSerializer(_TitleFont); } set { _TitleFont = value.MakeFont(); } }
        [XmlElement("TitleBrush")] public BrushSerializer XmlTitleBrush { get { return new BrushSerializer(_TitleBrush, 0); } set { _TitleBrush = value.CreateBrush(); } }
        [XmlElement("HeaderFont")] public FontSerializer XmlHeaderFont { get { return new FontSerializer(_HeaderFont); } set { _HeaderFont = value.MakeFont(); } }
        [XmlElement("ItemFont")] public FontSerializer XmlItemFont { get { return new FontSerializer(_ItemFont); } set { _ItemFont = value.MakeFont(); } }
        [XmlElement("FontBrush")] public BrushSerializer XmlFontBrush { get { return new BrushSerializer(_FontBrush, 0); } set { _FontBrush = value.CreateBrush(); } }

        protected override BaseReport LoadCalibrationPeak(SolbeVo.Method.MethodContainer c, int nChannel, int nPeak)
        {
            ReportCalibrationTable t = new ReportCalibrationTable();
            t.ColumnSet = _ColumnSet;
            t.ShowTitle = _bShowTitle;
            t.TitleFont = _TitleFont;
            t.TileFontBrush = _TitleBrush;
            t.HeaderFont = _HeaderFont;
            t.ItemFont = _ItemFont;
            t.ReportFontBrush = _FontBrush;
            t.DrawHCellLines = _bShowHLines;
            t.DrawVCellLines = _bShowVLines;
            t.ItemHeaderHeight = _fHeaderHeight;
            t.ItemHeight = _fRowHeight;
            t.LoadCalibration(c, DockedOnChannel, nPeak);
            return t;
        }

        protected override void MoreDisignerLoadings()
        {
            base.MoreDisignerLoadings();
            ReportControl = new ReportCalibrationTableGridControl(this);
        }
    }
}
