using System;
using System.Drawing;
using System.Windows.Forms;

namespace QuasaLix
{
    /// <summary>
    /// Label: text font and brush, alignment and the rounded frame (ReportLabelPropertie); the
    /// online panel offers the font.
    /// </summary>
    public class ReportLabelControl : BaseReportControl
    {
        public ReportLabelControl(ReportLabel Report)
            : base(Report)
        {
            _Propertie = new ReportLabelPropertie();
        }

        protected override void OnPropertieShow()
        {
            ReportLabel l = BaseReport as ReportLabel;
            ReportLabelPropertie p = _Propertie as ReportLabelPropertie;
            if (l == null || p == null) return;
            p.TextFont = l.Font;
            p.TextBrush = l.FontBrush;
            p.TextAligment = l.TextAligment;
            RoundedRectangleControls.Show(p, l);
        }

        protected override void OnPropertieDialogOK()
        {
            ReportLabel l = BaseReport as ReportLabel;
            ReportLabelPropertie p = _Propertie as ReportLabelPropertie;
            if (l == null || p == null) return;
            l.Font = p.TextFont;
            l.FontBrush = p.TextBrush;
            l.TextAligment = p.TextAligment;
            RoundedRectangleControls.OK(p, l);
        }
    }

    /// <summary>
    /// Copies the frame settings between a RoundedRectangleReport and a RoundedRectangleProeprtie.
    /// </summary>
    internal static class RoundedRectangleControls
    {
        public static void Show(RoundedRectangleProeprtie p, RoundedRectangleReport r)
        {
            p.CornerRadius = r.CornerRadius;
            p.VisibleFrame = r.DrawFrame && r.FramePen != null;
            p.VisibleBackground = r.Background != null;
            p.FramePen = r.FramePen;
            p.Background = r.Background;
        }

        public static void OK(RoundedRectangleProeprtie p, RoundedRectangleReport r)
        {
            r.CornerRadius = p.CornerRadius;
            r.FramePen = p.VisibleFrame ? p.FramePen : null;
            r.Background = p.VisibleBackground ? p.Background : null;
            r.DrawFrame = p.VisibleFrame || p.VisibleBackground;
        }
    }

    /// <summary>
    /// Box: caption style, docked channel, splitting and frame (ReportBoxPropertie).
    /// </summary>
    public class ReportBoxControl : BaseReportControl
    {
        public ReportBoxControl(ReportBox Report)
            : base(Report)
        {
            _Propertie = new ReportBoxPropertie();
        }

        protected override void OnPropertieShow()
        {
            ReportBox b = BaseReport as ReportBox;
            ReportBoxPropertie p = _Propertie as ReportBoxPropertie;
            if (b == null || p == null) return;
            p.CaptionStyle = b.CaptionPosition;
            p.DockedChannel = b.DockedOnChannel;
            p.IsSplitable = b.IsSpltable;
            RoundedRectangleControls.Show(p, b);
        }

        protected override void OnPropertieDialogOK()
        {
            ReportBox b = BaseReport as ReportBox;
            ReportBoxPropertie p = _Propertie as ReportBoxPropertie;
            if (b == null || p == null) return;
            b.CaptionPosition = p.CaptionStyle;
            if (p.DockedChannel >= 0)
                b.DockedOnChannel = p.DockedChannel;
            b.IsSpltable = p.IsSplitable;
            RoundedRectangleControls.OK(p, b);
        }
    }

    /// <summary>
    /// Repeat box: the box settings (ReportBoxPropertie).
    /// </summary>
    public class ReportRepeatBoxControl : ReportBoxControl
    {
        public ReportRepeatBoxControl(ReportRepeatBox Report)
            : base(Report)
        {
        }
    }

    /// <summary>
    /// Audit trail list: the label grid settings (ReportLabelGridPropertie).
    /// </summary>
    public class ReportAuditTrailControl : ReportLabelGridControl
    {
        public ReportAuditTrailControl(ReportAuditTrail Report)
            : base(Report)
        {
        }
    }

    /// <summary>
    /// Configuration value label: which instrument value it shows (ReportConfigurationLabelProperty).
    /// </summary>
    public class ReportConfigurationLabelControl : ReportLabelControl
    {
        public ReportConfigurationLabelControl(ReportConfigurationLabel Report)
            : base(Report)
        {
            _Propertie.Dispose();
            _Propertie = new ReportConfigurationLabelProperty();
        }

        protected override void OnPropertieShow()
        {
            base.OnPropertieShow();
            (_Propertie as ReportConfigurationLabelProperty).SelectedDockValue = (BaseReport as ReportConfigurationLabel).ConfigurationDisplayValue;
        }

        protected override void OnPropertieDialogOK()
        {
            base.OnPropertieDialogOK();
            (BaseReport as ReportConfigurationLabel).ConfigurationDisplayValue = (_Propertie as ReportConfigurationLabelProperty).SelectedDockValue;
        }
    }

    /// <summary>
    /// Plain grid: heights, lines and text formats (ReportGridPropertie).
    /// </summary>
    public class ReportGridControl : BaseReportControl
    {
        public ReportGridControl(ReportGrid Report)
            : base(Report)
        {
            _Propertie = new ReportGridPropertie();
        }

        protected override void OnPropertieShow()
        {
            ReportGrid g = BaseReport as ReportGrid;
            ReportGridPropertie p = _Propertie as ReportGridPropertie;
            if (g == null || p == null) return;
            p.ItemHeight = g.ItemHeight;
            p.HeaderHeight = g.ItemHeaderHeight;
            p.ShowHLines = g.DrawHCellLines;
            p.ShowVLines = g.DrawVCellLines;
            p.HeaderFormat = g.HeaderTextFormat;
            p.ItemFormat = g.ItemTextFormat;
            p.HeaderFont = g.HeaderFont;
            p.HeaderBrush = g.HeaderFontBrush;
            p.ItemFont = g.ItemFont;
            p.ItemBrush = g.ItemFontBrush;
        }

        protected override void OnPropertieDialogOK()
        {
            ReportGrid g = BaseReport as ReportGrid;
            ReportGridPropertie p = _Propertie as ReportGridPropertie;
            if (g == null || p == null) return;
            g.ItemHeight = p.ItemHeight;
            g.ItemHeaderHeight = p.HeaderHeight;
            g.DrawHCellLines = p.ShowHLines;
            g.DrawVCellLines = p.ShowVLines;
            g.HeaderTextFormat = p.HeaderFormat;
            g.ItemTextFormat = p.ItemFormat;
            g.HeaderFont = p.HeaderFont;
            g.HeaderFontBrush = p.HeaderBrush;
            g.ItemFont = p.ItemFont;
            g.ItemFontBrush = p.ItemBrush;
            g.CalcultateReportSize();
        }
    }

    /// <summary>
    /// Grid with a column set: the grid settings plus the column chooser (MethodGridPropertie).
    /// </summary>
    public class DataGridControl : ReportGridControl
    {
        public DataGridControl(SaveableColumnGrid Report)
            : base(Report)
        {
            _Propertie.Dispose();
            _Propertie = new MethodGridPropertie();
        }

        protected override void OnPropertieShow()
        {
            base.OnPropertieShow();
            SaveableColumnGrid g = BaseReport as SaveableColumnGrid;
            MethodGridPropertie p = _Propertie as MethodGridPropertie;
            if (g.ColumnSet != null)
                p.UsedColumnSet = g.ColumnSet;
            p.AvaibibleColumnSet = g.GetBaseColumns();
        }

        protected override void OnPropertieDialogOK()
        {
            base.OnPropertieDialogOK();
            SaveableColumnGrid g = BaseReport as SaveableColumnGrid;
            g.ColumnSet = (_Propertie as MethodGridPropertie).UsedColumnSet;
            g.Reload();
        }
    }

    /// <summary>
    /// Result grid: columns plus the result header and deviation colours (ResultGridPropertie).
    /// </summary>
    public class ResultGridControl : DataGridControl
    {
        public ResultGridControl(ResultGrid Report)
            : base(Report)
        {
            _Propertie.Dispose();
            _Propertie = new ResultGridPropertie();
        }

        protected override void OnPropertieShow()
        {
            base.OnPropertieShow();
            ResultGrid g = BaseReport as ResultGrid;
            ResultGridPropertie p = _Propertie as ResultGridPropertie;
            p.DescriptionFont = g.ResultHeaderFont;
            p.DescriptionFontBrush = g.ResultHeaderFontBrush;
            p.ValueFont = g.ResultHeaderValueFont;
            p.ValueFontBrush = g.ResultHeaderValueFontBrush;
            p.CalculationDescription = g.CalculationMethod;
            p.CalibrationDescription = g.CalibrationTyp;
            p.RowHeight = g.HeaderRowHeight;
            p.ResultHeaderMargin = g.HeaderGridMargin;
            p.XOffset = g.ResultHeaderXOffset;
            p.ValueXOffset = g.ResultHeaderValueXOffset;
            p.PrintHeader = g.CanPrintHeader;
            p.LowColor = g.DeviationMinFill;
            p.NormColor = g.DeviationOKFill;
            p.HighColor = g.DeviationMaxFill;
        }

        protected override void OnPropertieDialogOK()
        {
            ResultGrid g = BaseReport as ResultGrid;
            ResultGridPropertie p = _Propertie as ResultGridPropertie;
            g.ResultHeaderFont = p.DescriptionFont;
            g.ResultHeaderFontBrush = p.DescriptionFontBrush;
            g.ResultHeaderValueFont = p.ValueFont;
            g.ResultHeaderValueFontBrush = p.ValueFontBrush;
            g.CalculationMethod = p.CalculationDescription;
            g.CalibrationTyp = p.CalibrationDescription;
            g.HeaderRowHeight = p.RowHeight;
            g.HeaderGridMargin = p.ResultHeaderMargin;
            g.ResultHeaderXOffset = p.XOffset;
            g.ResultHeaderValueXOffset = p.ValueXOffset;
            g.CanPrintHeader = p.PrintHeader;
            g.DeviationMinFill = p.LowColor;
            g.DeviationOKFill = p.NormColor;
            g.DeviationMaxFill = p.HighColor;
            base.OnPropertieDialogOK();
        }
    }

    /// <summary>
    /// Chromatogram: axes, legend, colours, line widths and gradients (ChromatogramPropertie).
    /// </summary>
    public class ChromatogramControl : BaseReportControl
    {
        public ChromatogramControl(ReportChromatogram Report)
            : base(Report)
        {
            _Propertie = new ChromatogramPropertie();
        }

        protected override void OnPropertieShow()
        {
            ReportChromatogram c = BaseReport as ReportChromatogram;
            ChromatogramPropertie p = _Propertie as ChromatogramPropertie;
            p.AnnotationStyle = c.Annotation;
            p.AnnonationSeperator = c.AnnoatationSperator;
            p.IsLegendVisible = c.ShowLegend;
            p.YAxeVisible = c.ShowYAxe;
            p.YAxeMajorGridVisible = c.ShowMajorGridY;
            p.YAxeLabel = c.YAxeCaption;
            p.XAxeVisible = c.ShowXAxe;
            p.XAxeMajorGridVisible = c.ShowMajorGridX;
            p.XAxeLabel = c.XAxeCaption;
            p.ShowGradientA = c.ShowGradientA;
            p.ShowGradientB = c.ShowGradientB;
            p.ShowGradientC = c.ShowGradientC;
            p.ShowGradientD = c.ShowGradientD;
            p.GradientColors = c.GradientColors;
            p.GradientCaptions = c.GradientText;
            p.GradientLineWidth = c.GradientLineWidth;
            p.ShowPeakWnds = c.ShowPeakWnd;
            p.SplineChromatogram = c.SplineChromatogramm;
            p.HQChromatogram = c.HightQualityLines;
            p.ChromatogramColors = c.ChromatogrammColors;
            p.ChromatogramWidth = c.ChromatogramLineWidth;
            p.IsPeakArrayVisible = c.ShowPeakArray;
            p.AxeWidth = c.AxeWidth;
            p.PeakArrayColors = c.PeakArrayColors;
            p.PeakArrayWidth = c.PeakArrayLineWidth;
        }

        protected override void OnPropertieDialogOK()
        {
            ReportChromatogram c = BaseReport as ReportChromatogram;
            ChromatogramPropertie p = _Propertie as ChromatogramPropertie;
            c.Annotation = p.AnnotationStyle;
            c.AnnoatationSperator = p.AnnonationSeperator;
            c.ShowLegend = p.IsLegendVisible;
            c.ShowYAxe = p.YAxeVisible;
            c.ShowMajorGridY = p.YAxeMajorGridVisible;
            c.YAxeCaption = p.YAxeLabel;
            c.ShowXAxe = p.XAxeVisible;
            c.ShowMajorGridX = p.XAxeMajorGridVisible;
            c.XAxeCaption = p.XAxeLabel;
            c.ShowGradientA = p.ShowGradientA;
            c.ShowGradientB = p.ShowGradientB;
            c.ShowGradientC = p.ShowGradientC;
            c.ShowGradientD = p.ShowGradientD;
            c.GradientColors = p.GradientColors;
            c.GradientText = p.GradientCaptions;
            c.GradientLineWidth = p.GradientLineWidth;
            c.ShowPeakWnd = p.ShowPeakWnds;
            c.SplineChromatogramm = p.SplineChromatogram;
            c.HightQualityLines = p.HQChromatogram;
            c.ChromatogrammColors = p.ChromatogramColors;
            c.ChromatogramLineWidth = p.ChromatogramWidth;
            c.ShowPeakArray = p.IsPeakArrayVisible;
            c.AxeWidth = p.AxeWidth;
            c.PeakArrayColors = p.PeakArrayColors;
            c.PeakArrayLineWidth = p.PeakArrayWidth;
        }
    }

    /// <summary>
    /// Spectrum: axes, legend and lines (the SpectrumControl dialog).
    /// </summary>
    public class SpectrumCtrl : BaseReportControl
    {
        public SpectrumCtrl(ReportSpectrum Report)
            : base(Report)
        {
            _Propertie = new SpectrumControl();
        }

        protected override void OnPropertieShow()
        {
            ReportSpectrum s = BaseReport as ReportSpectrum;
            SpectrumControl p = _Propertie as SpectrumControl;
            p.IsLegendVisible = s.ShowLegend;
            p.SplineChromatogram = s.Splint;
            p.HQChromatogram = s.Smooth;
            p.AxeWidth = s.AxeWidth;
            p.YAxeVisible = s.YAxeVisible;
            p.MinorGridY = s.MinorGridY;
            p.MajorGridY = s.MajorGridY;
            p.YLabel = s.YLabel;
            p.XAxeVisible = s.XAxeVisible;
            p.MinorGridX = s.MinorGridX;
            p.MajorGridX = s.MajorGridX;
            p.XLabel = s.XLabel;
        }

        protected override void OnPropertieDialogOK()
        {
            ReportSpectrum s = BaseReport as ReportSpectrum;
            SpectrumControl p = _Propertie as SpectrumControl;
            s.ShowLegend = p.IsLegendVisible;
            s.Splint = p.SplineChromatogram;
            s.Smooth = p.HQChromatogram;
            s.AxeWidth = p.AxeWidth;
            s.YAxeVisible = p.YAxeVisible;
            s.MinorGridY = p.MinorGridY;
            s.MajorGridY = p.MajorGridY;
            s.YLabel = p.YLabel;
            s.XAxeVisible = p.XAxeVisible;
            s.MinorGridX = p.MinorGridX;
            s.MajorGridX = p.MajorGridX;
            s.XLabel = p.XLabel;
        }
    }

    /// <summary>
    /// Calibration curves: item size and layout of the per-peak charts (ReportCalibrationCurveGridPropertie).
    /// </summary>
    public class ReportCalibrationCurveGridControl : ReportBoxControl
    {
        public ReportCalibrationCurveGridControl(CalibrationGrid Report)
            : base(Report)
        {
            _Propertie.Dispose();
            _Propertie = new ReportCalibrationCurveGridPropertie();
        }

        protected override void OnPropertieShow()
        {
            base.OnPropertieShow();
            CalibrationGrid g = BaseReport as CalibrationGrid;
            ReportCalibrationGridPropertie p = _Propertie as ReportCalibrationGridPropertie;
            p.ItemHeight = g.ItemHeight;
            p.ItemsPerLine = g.ItemsPerLine;
            p.PeakIdentificationList = g.PeakIdentifyerList;
        }

        protected override void OnPropertieDialogOK()
        {
            base.OnPropertieDialogOK();
            CalibrationGrid g = BaseReport as CalibrationGrid;
            ReportCalibrationGridPropertie p = _Propertie as ReportCalibrationGridPropertie;
            g.ItemHeight = p.ItemHeight;
            g.ItemsPerLine = p.ItemsPerLine;
            g.PeakIdentifyerList = p.PeakIdentificationList;
            g.Reload();
        }
    }

    /// <summary>
    /// Calibration tables: the curve grid layout plus the table columns and fonts
    /// (ReportCalibrationTableGridPropertie).
    /// </summary>
    public class ReportCalibrationTableGridControl : ReportCalibrationCurveGridControl
    {
        public ReportCalibrationTableGridControl(ReportCalibrationTableGrid Report)
            : base(Report)
        {
            _Propertie.Dispose();
            _Propertie = new ReportCalibrationTableGridPropertie();
        }

        protected override void OnPropertieShow()
        {
            base.OnPropertieShow();
            ReportCalibrationTableGrid g = BaseReport as ReportCalibrationTableGrid;
            ReportCalibrationTableGridPropertie p = _Propertie as ReportCalibrationTableGridPropertie;
            p.UsedColumnSet = g.ColumnSet;
            p.AvaibibleColumnSet = ReportCalibrationTable.BaseColumns();
            p.TitleFont = g.TitleFont;
            p.TitleBrush = g.TitleBrush;
            p.HeaderFont = g.HeaderFont;
            p.ItemFont = g.ItemFont;
            p.ItemBrush = g.FontBrush;
            p.HeaderHeight = g.HeaderHeight;
            p.StyleItemHeight = g.RowHeight;
            p.ShowHLines = g.ShowHLines;
            p.ShowVLines = g.ShowVLines;
            p.TitleVisible = g.ShowTitle;
        }

        protected override void OnPropertieDialogOK()
        {
            ReportCalibrationTableGrid g = BaseReport as ReportCalibrationTableGrid;
            ReportCalibrationTableGridPropertie p = _Propertie as ReportCalibrationTableGridPropertie;
            g.ColumnSet = p.UsedColumnSet;
            g.TitleFont = p.TitleFont;
            g.TitleBrush = p.TitleBrush;
            g.HeaderFont = p.HeaderFont;
            g.ItemFont = p.ItemFont;
            g.FontBrush = p.ItemBrush;
            g.HeaderHeight = p.HeaderHeight;
            g.RowHeight = p.StyleItemHeight;
            g.ShowHLines = p.ShowHLines;
            g.ShowVLines = p.ShowVLines;
            g.ShowTitle = p.TitleVisible;
            base.OnPropertieDialogOK();
        }
    }

    /// <summary>
    /// Line: its pen (PenStyleSelector) and orientation.
    /// </summary>
    public class ReportLineControl : BaseReportControl
    {
        private PenStyleSelector _PenSelector;
        private CheckBox _Vertical;

        public ReportLineControl(ReportLine Report)
            : base(Report)
        {
            Panel panel = new Panel();
            _PenSelector = new PenStyleSelector();
            _Vertical = new CheckBox();
            _Vertical.Text = "Vertical";
            _Vertical.Location = new Point(0, _PenSelector.Height + 4);
            panel.Size = new Size(_PenSelector.Width, _Vertical.Bottom);
            panel.Controls.Add(_PenSelector);
            panel.Controls.Add(_Vertical);
            _Propertie = MakeDialog("Line", panel);
        }

        protected override void OnPropertieShow()
        {
            ReportLine l = BaseReport as ReportLine;
            _PenSelector.CreatedPen = l.LinePen;
            _PenSelector.GradientRotationAngel = l.GradientRotationAngel;
            _Vertical.Checked = l.LinePosition == ReportLine.LineOrientation.Vertical;
        }

        protected override void OnPropertieDialogOK()
        {
            ReportLine l = BaseReport as ReportLine;
            l.LinePen = _PenSelector.CreatedPen;
            l.GradientRotationAngel = _PenSelector.GradientRotationAngel;
            l.LinePosition = _Vertical.Checked ? ReportLine.LineOrientation.Vertical : ReportLine.LineOrientation.Horizontal;
        }
    }

    /// <summary>
    /// 2D plot: its scale (automatic or fixed X and Z range).
    /// </summary>
    public class Report2DPlotControl : BaseReportControl
    {
        private CheckBox _Auto;
        private NumericUpDown[] _Scale;

        public Report2DPlotControl(Report2DPlot Report)
            : base(Report)
        {
            Panel panel = new Panel();
            _Auto = new CheckBox();
            _Auto.Text = "Auto scale";
            panel.Controls.Add(_Auto);
            string[] names = { "X min", "X max", "Z min", "Z max" };
            _Scale = new NumericUpDown[4];
            for (int i = 0; i < 4; i++)
            {
                Label l = new Label();
                l.Text = names[i];
                l.Location = new Point(0, 30 + i * 28);
                l.Width = 60;
                _Scale[i] = new NumericUpDown();
                _Scale[i].DecimalPlaces = 2;
                _Scale[i].Minimum = -100000;
                _Scale[i].Maximum = 100000;
                _Scale[i].Location = new Point(64, 28 + i * 28);
                panel.Controls.Add(l);
                panel.Controls.Add(_Scale[i]);
            }
            panel.Size = new Size(200, 28 + 4 * 28);
            _Propertie = MakeDialog("2D plot", panel);
        }

        protected override void OnPropertieShow()
        {
            Report2DPlot r = BaseReport as Report2DPlot;
            _Auto.Checked = r.AutoScale;
            float[] v = { r.ScaleXMin, r.ScaleXMax, r.ScaleZMin, r.ScaleZMax };
            for (int i = 0; i < 4; i++)
                _Scale[i].Value = (decimal)Math.Max(-100000f, Math.Min(100000f, v[i]));
        }

        protected override void OnPropertieDialogOK()
        {
            Report2DPlot r = BaseReport as Report2DPlot;
            r.AutoScale = _Auto.Checked;
            r.ScaleXMin = (float)_Scale[0].Value;
            r.ScaleXMax = (float)_Scale[1].Value;
            r.ScaleZMin = (float)_Scale[2].Value;
            r.ScaleZMax = (float)_Scale[3].Value;
        }
    }

    /// <summary>
    /// Picture: opens an image file.
    /// </summary>
    public class ReportPictureControl : BaseReportControl
    {
        public ReportPictureControl(ReportPicture Report)
            : base(Report)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "Images|*.bmp;*.png;*.jpg;*.jpeg;*.gif|*.*|*.*";
            _FileDialog = dlg;
        }

        private OpenFileDialog _FileDialog;

        public override DialogResult ShowPopertieDialog(IWin32Window Owner)
        {
            DialogResult res = _FileDialog.ShowDialog(Owner);
            if (res == DialogResult.OK)
                (BaseReport as ReportPicture).LoadPicture(_FileDialog.FileName);
            return res;
        }
    }

    /// <summary>
    /// CSV separator: the separator text.
    /// </summary>
    public class ReportCSVSeperatorControl : BaseReportControl
    {
        private TextBox _Seperator;

        public ReportCSVSeperatorControl(ReportCSVSeperator Report)
            : base(Report)
        {
            _Seperator = new TextBox();
            _Seperator.Width = 120;
            _Propertie = MakeDialog("CSV", _Seperator);
        }

        protected override void OnPropertieShow()
        {
            _Seperator.Text = (BaseReport as ReportCSVSeperator).SeperatorString;
        }

        protected override void OnPropertieDialogOK()
        {
            (BaseReport as ReportCSVSeperator).SeperatorString = _Seperator.Text;
        }
    }
}
