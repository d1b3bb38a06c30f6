/*
 * Displays one or more detector channels of a stored chromatography run as a ZedGraph pane inside
 * a report element. Optional extras are peak-array baselines, peak windows from the method, peak
 * annotations and solvent gradient curves on a second Y axis. LoadChromatogram drives the work: it
 * removes duplicate channels, clears the pane through Reset, reads channel names from the stored
 * config, then calls LoadChromatogramData once per channel to add that channel's curve and extras
 * and re-apply scaling. Most properties either store options read by the next load or write
 * straight into the shared GraphPane. Print and MoreDrawings render the pane into the element's
 * bounds, and ToCSV exports the loaded data.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Drawing2D;
using System.Linq;

using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;

using ZedGraph;

namespace QuasaLix {
  /// <summary>
  /// Serialized under this root name; properties marked XmlIgnore exist only at run time, and
  /// colors and fonts are written through the XMLSerial wrapper properties instead.
  /// </summary>
  [System.Xml.Serialization.XmlRoot("ReportChromatogram")]
  public class ReportChromatogram : SelectableReport, CSVExportable {

    /// <summary>
    /// Bit flags: No, Time, Name and Area are 1, 2, 4 and 8, and LoadChromatogramData tests each
    /// bit separately. NoAndTime (3) therefore yields the peak number, the separator and the time,
    /// in that order. The CombinationN members follow on implicitly as 9 to 16.
    /// </summary>
    public enum AnnotationStyle {
      NoAnnotation=0, No=1, Time=2, NoAndTime=3, Name=4, NoAndName=5, TimeAndName=6, NoAndTimeAndName=7, Area=8,Combination9, Combination10, Combination11,Combination12,Combination13,Combination14,Combination15, Combination16
    };


    /// <summary>
    /// Chooses how LoadChromatogramData sets the axes after each channel: automatic Y with X from 0
    /// to the run time, X and Y from the chromatogram header, or the four UserScale values.
    /// </summary>
    public enum ScalingMode { AutoScaling, ChromatogramScaling, UserScaling };
    #region Internal classes
    /// <summary>
    /// Keeps together what one loaded channel put on the pane: its curve, its peak-array item (null
    /// when not shown), the 1-based channel number and the raw chromatogram that ToCSV reads.
    /// </summary>
    class ChromaotgramData {
      public SolbeVo.Chromatogramm.Chromatogram _ChromatogramData;
      public ZedGraph.LineItem _Chromatogram;
      public ZedGraph.PeakArray _PeakArray;
      public int nChannel;
      public ChromaotgramData() { }
      public ChromaotgramData(ZedGraph.LineItem chrom, ZedGraph.PeakArray array, int nChannel, SolbeVo.Chromatogramm.Chromatogram Chrom) {
        this._Chromatogram = chrom;
        this._PeakArray = array;
        this.nChannel=nChannel;
        _ChromatogramData = Chrom;
      }
    }

    /// <summary>
    /// Pairs the shaded box of one peak window with its label so both can be moved when the Y scale
    /// changes.
    /// </summary>
    class PeakWnd {
      public ZedGraph.BoxObj PeakWndBox;
      public ZedGraph.TextObj PeakWndText;
      public PeakWnd() { }
      public PeakWnd(ZedGraph.BoxObj box, ZedGraph.TextObj text) {
        this.PeakWndBox = box;
        this.PeakWndText = text;
      }
    }

   /// <summary>
   /// Owns the peak-window boxes and labels on one pane. Boxes span the full Y range, so it listens
   /// to the pane's AxisChangeEvent and re-anchors them whenever the scale changes. All boxes share
   /// one Fill and all labels one FontSpec; replacing either through its property pushes the new
   /// instance to every existing window.
   /// </summary>
   public class PeakWndControler {
      private List<PeakWnd> Windows;
      private GraphPane _pane;
      private Fill WndFill;
      /// <summary>
      /// Only stored here and reported back through the peak-window brush serializer; it does not
      /// change the fill itself.
      /// </summary>
      private float fGradientRotationAngel=0;
      private FontSpec WndText;

      /// <summary>
      /// Subscribes to the pane's axis changes before any window exists; the default label font is
      /// vertical (90 degrees), italic, and has no frame or background.
      /// </summary>
      public PeakWndControler(GraphPane pane) {
        _pane = pane;
        pane.AxisChangeEvent += new GraphPane.AxisChangeEventHandler(pane_AxisChangeEvent);
        Windows = new List<PeakWnd>();
        fGradientRotationAngel = 0;
        WndFill = new Fill(Color.LightGray);
        WndText = new FontSpec();
        WndText.Angle = 90;
        WndText.IsItalic = true;
        WndText.Fill.IsVisible = false;
        WndText.Border.IsVisible = false;
      }

      public float GradientRotationAngel {
        set {
          fGradientRotationAngel = value;
        }
        get {
          return fGradientRotationAngel;
        }
      }

      /// <summary>
      /// Replacing the fill re-points every existing box at the new shared instance; changing the
      /// returned instance instead alters all boxes at once, which the Hatch branch of
      /// XMLSerialWndBursh relies on.
      /// </summary>
      public Fill Fill {
        set {
          WndFill = value;
          for (int i = 0; i < Windows.Count; i++) {
            if (Windows[i].PeakWndBox != null) {
              Windows[i].PeakWndBox.Fill = WndFill;
            }
          }
        }
        get {
          return WndFill;
        }
      }

      /// <summary>
      /// The angle of the supplied FontSpec is forced to 90, altering the caller's instance, so
      /// window labels stay vertical.
      /// </summary>
      public FontSpec FontSpec {
        set {
          WndText = value;
          WndText.Angle = 90;
          for (int i = 0; i < Windows.Count; i++) {
            if (Windows[i].PeakWndText != null) {
              Windows[i].PeakWndText.FontSpec = WndText;
            }
          }
        }
        get {
          return WndText;
        }
      }

      /// <summary>
      /// A BoxObj's Y is its top edge in user units and its height extends downward. Setting Y to
      /// the scale maximum and the height to max minus min therefore makes each box cover the whole
      /// visible Y range. Example: after rescaling to 0..250, each box gets Y 250 and height 250.
      /// Labels follow the top edge.
      /// </summary>
      private void pane_AxisChangeEvent(GraphPane pane) {
        for (int i = 0; i < Windows.Count; i++) {
          if (Windows[i].PeakWndBox != null) {
            Windows[i].PeakWndBox.Location.Y = _pane.YAxis.Scale.Max;
            Windows[i].PeakWndBox.Location.Height =
              _pane.YAxis.Scale.Max - _pane.YAxis.Scale.Min;
          }
          if (Windows[i].PeakWndText != null) {
            Windows[i].PeakWndText.Location.Y = _pane.YAxis.Scale.Max;
          }
        }
      }

      /// <summary>
      /// Creates the box from Start to End over the current Y range and places its label at the
      /// box's top-left corner. The box is drawn behind the grid and the label in front. Both go
      /// into the pane's object list and are tracked for later axis changes. Example: Start 2.0 and
      /// End 2.5 on a 0..100 scale give a box at X 2.0, Y 100, width 0.5, height 100.
      /// </summary>
      public void AddWindow(string name, float Start, float End) {
        BoxObj box = new BoxObj(Start, _pane.YAxis.Scale.Max,
          End - Start, _pane.YAxis.Scale.Max - _pane.YAxis.Scale.Min);
        box.ZOrder = ZOrder.F_BehindGrid;
        box.Border.IsVisible = false;
        box.Fill = WndFill;
        TextObj text = new TextObj();
        text.Location.X = box.Location.X;
        text.Location.Y = box.Location.Y;
        text.Text = name;
        text.ZOrder = ZOrder.A_InFront;
        text.Location.AlignH = AlignH.Right;
        text.Location.AlignV = AlignV.Bottom;
        text.FontSpec = WndText;
        _pane.GraphObjList.Add(box);
        _pane.GraphObjList.Add(text);
        Windows.Add(new PeakWnd(box, text));
      }

      /// <summary>
      /// Only forgets the tracked windows; their BoxObj and TextObj stay in the pane's
      /// GraphObjList, which Reset clears separately before calling this.
      /// </summary>
      public void Clear() {
        Windows.Clear();
      }
    }
    #endregion

    #region  Fields
    // Graph
    protected GraphPane ChromatogramVis = null;
    /// <summary>
    /// Peak-window controller bound to ChromatogramVis; the constructor creates it for that pane.
    /// </summary>
    protected PeakWndControler PeakWindows = null;
    /// <summary>
    /// Annotation labels added by AddAnnotation and also held in the pane's object list;
    /// AnnotationTextStyle and OffsetForAnnotation read them.
    /// </summary>
    protected List<TextObj> Annotations = null;
    /// <summary>
    /// One entry per channel whose curve was added, in load order; ToCSV exports from it.
    /// </summary>
    private List<ChromaotgramData> Chromatogram = null;
    /// <summary>
    /// Gradient curves for solvents A to D at index 0 to 3; a slot stays null while that solvent is
    /// not shown.
    /// </summary>
    protected LineItem[] _Gradients;

    /// <summary>
    /// Channel numbers to load, 1-based; they index the eight-entry legend and color arrays at
    /// channel minus one.
    /// </summary>
    protected List<Int32> _Channels = null;
    /// <summary>
    /// Set once the gradient curves have been added in the current load, so later channels do not
    /// add them again; Reset clears it.
    /// </summary>
    protected bool _bGradientAlreadLoaded = false;
    /// <summary>
    /// Container name of the last load; a different name on the next load drops the cached method.
    /// </summary>
    protected string _FileName = null;
    /// <summary>
    /// Per-channel cache indexed by channel minus one, shared by reference with the caller of
    /// LoadChromatogram and filled lazily by LoadChromatogramData.
    /// </summary>
    private SolbeVo.Chromatogramm.Chromatogram[] _ChannelData;

    /// <summary>
    /// Becomes true once at least one channel has loaded without an exception; Printable reports
    /// it.
    /// </summary>
    private bool _bPrintable = false;

    protected bool _bLandscape = false;
    protected bool _bShowPeakArray = false;
    protected bool _bShowPeakWnd = false;
    protected bool _bShowLegend = false;
    /// <summary>
    /// Legend names per channel (eight by default), replaced by names from the stored config where
    /// those are non-empty.
    /// </summary>
    protected string[] _LegendText = null;
    protected Color[] _ChromatogrammColors=null;
    protected Color[] _PeakArrayColors=null;
    protected Color[] _GradientColors=null;
    protected AnnotationStyle _AnnotationStyle;
    protected string _AnnoatationSperator;
    protected ScalingMode _ScalingMode;
    protected float _fUserScaleYMin;
    protected float _fUserScaleYMax;
    protected float _fUserScaleXMin;
    protected float _fUserScaleXMax;
    protected bool _bHStackLegend=false;
    protected bool _bSplineChromatogramm=true;
    protected bool _bHightQualityLines;

    /// <summary>
    /// Method read from the container, loaded lazily for peak windows or gradients and kept until
    /// the container name changes.
    /// </summary>
    protected SolbeVo.Method.MethodContainer _Method=null;
    /// <summary>
    /// Config read from the container; once it is set, LoadChannelNames does not read it again.
    /// </summary>
    protected RALRONEX.ConfigFileReader _ConfigData=null;
    /// <summary>
    /// Font for new annotations; AnnotationTextStyle assigns this same instance to every label.
    /// </summary>
    private FontSpec CurrentAnnotationFont = new FontSpec();
    protected bool _bShowGradientA;
    protected bool _bShowGradientB;
    protected bool _bShowGradientC;
    protected bool _bShowGradientD;

    /// <summary>
    /// Legend labels of the four gradient curves; the GradientText setter keeps this at least four
    /// entries long.
    /// </summary>
    protected string[] _GradientText = { "A", "B", "C", "D" };
    protected float _fChromatogramLineWidth = 1;
    protected float _fPeakArrayLineWidth = 1;
    protected float _fGradientLineWidth = 1;
    protected float _fAxeWidth = 0.1f;

    protected bool _bIncludeAnnoationsInScale=true;

    #endregion

    #region Construction

    /// <summary>
    /// Sets up eight channel slots (numbered legend text, black curve, red peak array) and four
    /// blue gradient slots. It then styles the pane: no borders or fills, ticks only on the axis
    /// side, axis titles from resources, and a fixed 0 to 100 range on the Y2 axis that carries the
    /// gradient curves. Tick pens start at 0.1, the same assignments the AxeWidth setter makes.
    /// </summary>
    public ReportChromatogram() {
      int i;
      Size = new SizeF(80,80);
      ChromatogramVis = new GraphPane();
      PeakWindows = new PeakWndControler(ChromatogramVis);
      Annotations = new List<TextObj>();
      Chromatogram = new List<ChromaotgramData>();
      _Channels = new List<int>();
      _LegendText = new string[8];
      _ChromatogrammColors = new Color[8];
      _PeakArrayColors = new Color[8];
      _GradientColors = new Color[4];
      _Gradients = new LineItem[4];
      _ScalingMode = ScalingMode.AutoScaling;
      _fChromatogramLineWidth = 1;
      _fPeakArrayLineWidth = 1;
      _fGradientLineWidth = 1;

      // Default names are numbered from 1 so slot i matches channel i + 1.
      for (i = 0; i < 8; i++) {
        _LegendText[i] = "Chromatogram " + (i + 1).ToString();
        _ChromatogrammColors[i] = Color.Black;
        _PeakArrayColors[i] = Color.Red;
      }
      for (i = 0; i < 4; i++) {
        _GradientColors[i] = Color.Blue;
      }

      // Pen widths follow the pane's scale factor.
      ChromatogramVis.IsPenWidthScaled = true;

      ChromatogramVis.Border.IsVisible = false;
      ChromatogramVis.Fill.IsVisible = false;
      ChromatogramVis.Chart.Fill.IsVisible = false;

      ChromatogramVis.YAxis.MajorGrid.IsZeroLine = false;
      ChromatogramVis.XAxis.MinorTic.IsOpposite = false;
      ChromatogramVis.YAxis.MinorTic.IsOpposite = false;
      ChromatogramVis.XAxis.MajorTic.IsOpposite = false;
      ChromatogramVis.YAxis.MajorTic.IsOpposite = false;
      ChromatogramVis.Chart.Border.IsVisible = false;
      ChromatogramVis.XAxis.Title.Text = GetResourceString("ChromatogramXAxe");
      ChromatogramVis.YAxis.Title.Text = GetResourceString("ChromatogramYAxe");
      ChromatogramVis.Y2Axis.Title.Text = GetResourceString("Solvents");
      ChromatogramVis.Y2Axis.Scale.Min = 0;
      ChromatogramVis.Y2Axis.Scale.Max = 100;
      ChromatogramVis.Y2Axis.MajorTic.IsOpposite = false;
      ChromatogramVis.Y2Axis.MinorTic.IsOpposite = false;
      
      _fAxeWidth = 0.1f;
      ChromatogramVis.YAxis.MajorTic.PenWidth = _fAxeWidth;
      ChromatogramVis.YAxis.MinorTic.PenWidth = _fAxeWidth;
      ChromatogramVis.Y2Axis.MajorTic.PenWidth = _fAxeWidth;
      ChromatogramVis.Y2Axis.MinorTic.PenWidth = _fAxeWidth;
      ChromatogramVis.XAxis.MajorTic.PenWidth = _fAxeWidth;
      ChromatogramVis.XAxis.MinorTic.PenWidth = _fAxeWidth;

      // Annotation labels are vertical and have no frame or background by default.
      CurrentAnnotationFont.Angle = 90;
      CurrentAnnotationFont.Fill.IsVisible = false;
      CurrentAnnotationFont.Border.IsVisible = false;

      _bGradientAlreadLoaded = false;
      _bSplineChromatogramm = true;
      _FileName = null;
      _bPrintable = false;
      _bIncludeAnnoationsInScale = true;
    }

    /// <summary>
    /// When this element sits in a ReportBox docked on a channel greater than zero, the channel
    /// list is reduced to that one channel, dropping any channels read from XML.
    /// </summary>
    protected override void OnSubOrdered() {
      // if only one channel is allowed, delete all other...(Especially after laoding)
      // this is this bad, because it removes previously available chromatograms
      if (_Base is ReportBox) {
        if (((ReportBox)_Base).DockedOnChannel > 0) {
          _Channels.Clear();
          _Channels.Add(((ReportBox)_Base).DockedOnChannel);
        }
      }
    }

    #endregion

    #region properties


    /// <summary>
    /// Serialized as ChannelData/Channel elements. Duplicates may be present here; LoadChromatogram
    /// removes them before loading.
    /// </summary>
    [XmlArrayItem("Channel")]
    [XmlArray("ChannelData")]
    public List<int> Channels {
      set {
        this._Channels=value;
      }
      get {
        return this._Channels;
      }
    }

    /// <summary>
    /// The four UserScale values are used only when Scaling is UserScaling, and only at the next
    /// load; setting them does not rescale the pane.
    /// </summary>
    public float UserScaleYMin {
      set {
        this._fUserScaleYMin=value;
      }
      get {
        return this._fUserScaleYMin;
      }
    }

    public float UserScaleYMax {
      set {
        this._fUserScaleYMax=value;
      }
      get {
        return this._fUserScaleYMax;
      }
    }

    public float UserScaleXMin {
      set {
        this._fUserScaleXMin=value;
      }
      get {
        return this._fUserScaleXMin;
      }
    }

    public float UserScaleXMax {
      set {
        this._fUserScaleXMax=value;
      }
      get {
        return this._fUserScaleXMax;
      }
    }


    /// <summary>
    /// Applies the pen width at once to the major and minor tics of X, Y and Y2.
    /// </summary>
    public float AxeWidth {
      set {
        this._fAxeWidth = value;
        ChromatogramVis.YAxis.MajorTic.PenWidth = _fAxeWidth;
        ChromatogramVis.YAxis.MinorTic.PenWidth = _fAxeWidth;
        ChromatogramVis.Y2Axis.MajorTic.PenWidth = _fAxeWidth;
        ChromatogramVis.Y2Axis.MinorTic.PenWidth = _fAxeWidth;
        ChromatogramVis.XAxis.MajorTic.PenWidth = _fAxeWidth;
        ChromatogramVis.XAxis.MinorTic.PenWidth = _fAxeWidth;
      }
      get {
        return _fAxeWidth;
      }
    }

    /// <summary>
    /// Read by LoadChromatogramData after each channel, so a change takes effect on the next load.
    /// </summary>
    public ScalingMode Scaling {
      set {
        this._ScalingMode=value;
      }
      get {
        return this._ScalingMode;
      }
    }

    /// <summary>
    /// The four ShowGradient flags are read only when the gradient curves are first built in a
    /// load; any of them turns on the Y2 axis.
    /// </summary>
    public bool ShowGradientA {
      set {
        _bShowGradientA = value;
      }
      get {
        return _bShowGradientA;
      }
    }

    public bool ShowGradientB {
      set {
        _bShowGradientB = value;
      }
      get {
        return _bShowGradientB;
      }
    }

    public bool ShowGradientC {
      set {
        _bShowGradientC = value;
      }
      get {
        return _bShowGradientC;
      }
    }

    public bool ShowGradientD {
      set {
        _bShowGradientD = value;
      }
      get {
        return _bShowGradientD;
      }
    }

    /// <summary>
    /// The line widths are applied when curves are created, so a change needs a reload to show.
    /// </summary>
    public float ChromatogramLineWidth {
      set {
        _fChromatogramLineWidth = value;
      }
      get {
        return _fChromatogramLineWidth;
      }
    }
    public float PeakArrayLineWidth {
      set {
        _fPeakArrayLineWidth = value;
      }
      get {
        return _fPeakArrayLineWidth;
      }
    }
    public float GradientLineWidth {
      set {
        _fGradientLineWidth = value;
      }
      get {
        return _fGradientLineWidth;
      }
    }

    /// <summary>
    /// When true, each channel load ends with OffsetForAnnotation, which raises the Y maximum so
    /// the highest annotation fits inside the chart.
    /// </summary>
    public bool IncludeAnnoationsInScale {
      set {
        this._bIncludeAnnoationsInScale = value;
      }
      get {
        return this._bIncludeAnnoationsInScale;
      }
    }

    [XmlArrayItem("Solvent")]
    [XmlArray("SolventNames")]
    public string[] GradientText {
      set {
        if (value.Length >= 4) {
          _GradientText = value;
        } else {
          _GradientText = new string[4];
          for (int i = 0; i < value.Length; i++) {
            _GradientText[i] = value[i];
          }
        }
      }
      get {
        return _GradientText;
      }
    }

    [XmlIgnore]
    public Color[] GradientColors {
      set {
        _GradientColors = value;
      }
      get {
        return _GradientColors;
      }
    }

    [XmlArrayItem("Solvent")]
    [XmlArray("SolventColors")]
    public ColorSerializer[] XMLSerialGradientColors {
      set {
        _GradientColors = new Color[value.Length];
        for (int i = 0; i < _GradientColors.Length; i++) {
          _GradientColors[i] = value[i].C;
        }
      }
      get {
        ColorSerializer[] serial = new ColorSerializer[_GradientColors.Length];
        for (int i = 0; i < _GradientColors.Length; i++) {
          serial[i] = new ColorSerializer(_GradientColors[i]);
        }
        return serial;
      }
    }

    [XmlIgnore]
    public FontSpec AnnotationTextStyle {
      set {
        CurrentAnnotationFont = value;
        for (int i = 0; i < Annotations.Count; i++) {
          Annotations[i].FontSpec = value;
        }
      }
      get {
        if (Annotations.Count > 0) {
          return Annotations[0].FontSpec;
        } else {
          return CurrentAnnotationFont;
        }
      }
    }

    [XmlElement("AnnotaionFont")]
    public FontSerializer XMLSerialAnnotationFont {
      set {
        Font ser = value.MakeFont();
        FontSpec spec = new FontSpec(
        ser.FontFamily.Name, ser.Size,
          Color.Black, ser.Bold, ser.Italic, ser.Underline);
        spec.Border.IsVisible = false;
        spec.Fill.IsVisible = false;
        spec.IsAntiAlias = true;
        spec.Angle = 90;
        this.AnnotationTextStyle = spec;
      }
      get {
        if (AnnotationTextStyle != null) {
          // GetFont(1) takes the font at scale factor 1, so the unscaled size is stored.
          return new FontSerializer(AnnotationTextStyle.GetFont(1));
        } else {
          return null;
        }
      }
    }


    [XmlElement("AnnotaionFontAngel")]
    public float XMLSerialAnnotationFontAngel {
      get {
        if (AnnotationTextStyle != null) {
          return AnnotationTextStyle.Angle;
        } else {
          return 90;
        }
      }
      set {
        if (AnnotationTextStyle != null) {
          AnnotationTextStyle.Angle = value;
        } else {
          CurrentAnnotationFont.Angle = value;
        }
      }
    }

    [XmlElement("AnnotaionFontColor")]
    public ColorSerializer XMLSerialAnnotationFontColor {
      get {
        if (AnnotationTextStyle != null) {
          return new ColorSerializer(AnnotationTextStyle.FontColor);
        } else {
          return null;
        }
      }
      // Changes the color in place on the current annotation font, which all annotations share.
      set {
        if (AnnotationTextStyle != null) {
          AnnotationTextStyle.FontColor = value.C;
        }
      }
    }

    [XmlElement("LegendFont")]
    public FontSerializer XMLSerialLgendFont {
      set {
        Font ser = value.MakeFont();
        ChromatogramVis.Legend.FontSpec = new FontSpec(
        ser.FontFamily.Name, ser.Size,
          Color.Black, ser.Bold, ser.Italic, ser.Underline);
        ChromatogramVis.Legend.FontSpec.Border.IsVisible = false;
        ChromatogramVis.Legend.FontSpec.Fill.IsVisible = false;
        ChromatogramVis.Legend.FontSpec.IsAntiAlias = true;
      }
      get {
        if (ChromatogramVis != null) {
          return new FontSerializer(ChromatogramVis.Legend.FontSpec.GetFont(1));
        } else {
          return null;
        }
      }
    }

    [XmlElement("LegendFontColor")]
    public ColorSerializer XMLSerialLegendFontColor {
      set {
        ChromatogramVis.Legend.FontSpec.FontColor = value.C;
      }
      get {
        if (ChromatogramVis != null) {
          return new ColorSerializer(ChromatogramVis.Legend.FontSpec.FontColor);
        } else {
          return null;
        }
      }
    }

    [XmlElement("AxeLabelFont")]
    public FontSerializer XMLSerialAxeLabelFont {
      set {
        if (ChromatogramVis != null) {
          Font legen = value.MakeFont();
          ChromatogramVis.XAxis.Title.FontSpec = new FontSpec(
          legen.FontFamily.Name, legen.Size,
            Color.Black, legen.Bold, legen.Italic, legen.Underline);
          ChromatogramVis.XAxis.Title.FontSpec.Border.IsVisible = false;
          ChromatogramVis.XAxis.Title.FontSpec.Fill.IsVisible = false;
          ChromatogramVis.XAxis.Title.FontSpec.IsAntiAlias = true;
          this.AxeLabelFontStyleY = ChromatogramVis.XAxis.Title.FontSpec.Clone();
        }
      }
      get {
        if (ChromatogramVis != null) {
          return new FontSerializer(ChromatogramVis.XAxis.Title.FontSpec.GetFont(1));
        } else {
          return null;
        }
      }
    }

    [XmlElement("AxeLabelFontColor")]
    public ColorSerializer XMLSerialAxeLabelFontColor {
      // One color goes to all three axis titles, while the getter reads it from X alone.
      set {
        if (ChromatogramVis != null) {
          ChromatogramVis.XAxis.Title.FontSpec.FontColor = value.C;
          ChromatogramVis.YAxis.Title.FontSpec.FontColor = value.C;
          ChromatogramVis.Y2Axis.Title.FontSpec.FontColor = value.C;
        }
      }
      get {
        if (ChromatogramVis != null) {
          return new ColorSerializer(ChromatogramVis.XAxis.Title.FontSpec.FontColor);
        } else {
          return null;
        }
      }
    }

    [XmlElement("AxeScaleFont")]
    public FontSerializer XMLSerialAxeScaleFont {
      set {
        if (ChromatogramVis != null) {
          Font legen = value.MakeFont();
          ChromatogramVis.XAxis.Scale.FontSpec = new FontSpec(
          legen.FontFamily.Name, legen.Size,
            Color.Black, legen.Bold, legen.Italic, legen.Underline);
          ChromatogramVis.XAxis.Scale.FontSpec.Border.IsVisible = false;
          ChromatogramVis.XAxis.Scale.FontSpec.Fill.IsVisible = false;
          ChromatogramVis.XAxis.Scale.FontSpec.IsAntiAlias = true;
          this.AxeScaleFontStyleY = ChromatogramVis.XAxis.Scale.FontSpec.Clone();
        }
      }
      get {
        if (ChromatogramVis != null) {
          return new FontSerializer(ChromatogramVis.XAxis.Scale.FontSpec.GetFont(1));
        } else {
          return null;
        }
      }
    }

    [XmlElement("AxeScaleColor")]
    public ColorSerializer XMLSerialAxeScaleFontColor {
      set {
        if (ChromatogramVis != null) {
          ChromatogramVis.XAxis.Scale.FontSpec.FontColor = value.C;
          ChromatogramVis.YAxis.Scale.FontSpec.FontColor = value.C;
          ChromatogramVis.Y2Axis.Scale.FontSpec.FontColor = value.C;
        }
      }
      get {
        if (ChromatogramVis != null) {
          return new ColorSerializer(ChromatogramVis.XAxis.Scale.FontSpec.FontColor);
        } else {
          return null;
        }
      }
    }

    [XmlElement("PeakWndFont")]
    public FontSerializer XMLSerialPeakWndFont {
      set {
        if (PeakWindows != null) {
          Font legen = value.MakeFont();
          PeakWindows.FontSpec = new FontSpec(
          legen.FontFamily.Name, legen.Size,
            Color.Black, legen.Bold, legen.Italic, legen.Underline);
          PeakWindows.FontSpec.Border.IsVisible = false;
          PeakWindows.FontSpec.Fill.IsVisible = false;
          PeakWindows.FontSpec.IsAntiAlias = true;
        }
      }
      get {
        if (PeakWindows != null) {
          return new FontSerializer(PeakWindows.FontSpec.GetFont(1));
        } else {
          return null;
        }
      }
    }

    [XmlElement("PeakWndFontColor")]
    public ColorSerializer XMLSerialPeakWndFontColor {
      set {
        if (PeakWindows != null)
          PeakWindows.FontSpec.FontColor = value.C;
      }
      get {
        if (PeakWindows != null) {
          return new ColorSerializer(PeakWindows.FontSpec.FontColor);
        } else {
          return null;
        }
      }
    }

    [XmlIgnore]
    public FontSpec LegendTextStyle {
      set {
        ChromatogramVis.Legend.FontSpec = value;
      }
      get {
        return ChromatogramVis.Legend.FontSpec;
      }
    }

    [XmlIgnore]
    public FontSpec AxeLabelFontStyleX {
      set {
        ChromatogramVis.XAxis.Title.FontSpec = value;
      }
      get {
        return ChromatogramVis.XAxis.Title.FontSpec;
      }
    }

    [XmlIgnore]
    public FontSpec AxeScaleFontStyleX {
      set {
        ChromatogramVis.XAxis.Scale.FontSpec = value;
      }
      get {
        return ChromatogramVis.XAxis.Scale.FontSpec;
      }
    }

    /// <summary>
    /// Stores the given instance on Y and sets its Angle to -180 in place; Y2 gets a separate clone
    /// so the two titles can be changed independently.
    /// </summary>
    [XmlIgnore]
    public FontSpec AxeLabelFontStyleY {
      set {
        ChromatogramVis.YAxis.Title.FontSpec = value;
        ChromatogramVis.YAxis.Title.FontSpec.Angle = -180;
        ChromatogramVis.Y2Axis.Title.FontSpec = value.Clone();
        ChromatogramVis.Y2Axis.Title.FontSpec.Angle = -180;
      }
      get {
        return ChromatogramVis.YAxis.Title.FontSpec;
      }
    }

    [XmlIgnore]
    public FontSpec AxeScaleFontStyleY {
      // Y keeps the given instance turned to 90 degrees and Y2 a clone turned to -90, so the scale
      // labels on the two vertical axes face opposite ways.
      set {
        ChromatogramVis.YAxis.Scale.FontSpec = value;
        ChromatogramVis.Y2Axis.Scale.FontSpec = value.Clone();
        ChromatogramVis.YAxis.Scale.FontSpec.Angle = 90;
        ChromatogramVis.Y2Axis.Scale.FontSpec.Angle = -90;
      }
      get {
        return ChromatogramVis.YAxis.Scale.FontSpec;
      }
    }

    [XmlIgnore]
    public PeakWndControler PeakWnds {
      set {
        PeakWindows = value;
      }
      get {
        return PeakWindows;
      }
    }

    /// <summary>
    /// PeakWindows stays bound to the pane it was created with.
    /// </summary>
    [XmlIgnore]
    public GraphPane ChromatogramVisualization {
      set {
        ChromatogramVis = value;
      }
      get {
        return ChromatogramVis;
      }
    }

    [XmlIgnore]
    public RALRONEX.ConfigFileReader ConfigData {
      set {
        this._ConfigData=value;
      }
      get {
        return this._ConfigData;
      }
    }

    [XmlIgnore]
    public SolbeVo.Method.MethodContainer Method {
      set {
        this._Method = value;
      }
      get {
        return this._Method;
      }
    }

    public bool HightQualityLines {
      set {
        this._bHightQualityLines = value;
      }
      get {
        return this._bHightQualityLines;
      }
    }

    /// <summary>
    /// Sets ZedGraph's IsSmooth on chromatogram curves when they are created, so the curve is drawn
    /// as a spline between samples.
    /// </summary>
    public bool SplineChromatogramm {
      set {
        this._bSplineChromatogramm=value;
      }
      get {
        return this._bSplineChromatogramm;
      }
    }

    /// <summary>
    /// LoadChromatogramData assigns the negation of this value to the legend's IsHStack.
    /// </summary>
    public bool HStackLegend {
      set {
        this._bHStackLegend = value;
      }
      get {
        return this._bHStackLegend;
      }
    }

    public string AnnoatationSperator {
      set {
        this._AnnoatationSperator=value;
      }
      get {
        return this._AnnoatationSperator;
      }
    }
    /// <summary>
    /// Read on each channel load; anything other than NoAnnotation also makes the load open the
    /// peak data container.
    /// </summary>
    public AnnotationStyle Annotation {
      set {
        this._AnnotationStyle=value;
      }
      get {
        return this._AnnotationStyle;
      }
    }

    [XmlIgnore]
    public Color[] PeakArrayColors {
      set {
        this._PeakArrayColors=value;
      }
      get {
        return this._PeakArrayColors;
      }
    }

    [XmlArray("PeakArrayColors")]
    [XmlArrayItem("Color")]
    public ColorSerializer[] XMLSerialPeakArrayColors {
      set {
        _PeakArrayColors = new Color[value.Length];
        for (int i = 0; i < _PeakArrayColors.Length; i++) {
          _PeakArrayColors[i] = value[i].C;
        }
      }
      get {
        ColorSerializer[] serial = new ColorSerializer[_PeakArrayColors.Length];
        for (int i = 0; i < _PeakArrayColors.Length; i++) {
          serial[i] = new ColorSerializer(_PeakArrayColors[i]);
        }
        return serial;
      }
    }

    [XmlIgnore]
    public Color[] ChromatogrammColors {
      set {
        this._ChromatogrammColors=value;
      }
      get {
        return this._ChromatogrammColors;
      }
    }

    [XmlArray("ChromatogramColors")]
    [XmlArrayItem("Color")]
    public ColorSerializer[] XMLSerialChromatogramColors {
      set {
        _ChromatogrammColors = new Color[value.Length];
        for (int i = 0; i < _ChromatogrammColors.Length; i++) {
          _ChromatogrammColors[i] = value[i].C;
        }
      }
      get {
        ColorSerializer[] serial = new ColorSerializer[_ChromatogrammColors.Length];
        for (int i = 0; i < _ChromatogrammColors.Length; i++) {
          serial[i] = new ColorSerializer(_ChromatogrammColors[i]);
        }
        return serial;
      }
    }

    [XmlIgnore]
    public string[] LegendText {
      set {
        this._LegendText=value;
      }
      get {
        return this._LegendText;
      }
    }

    public bool ShowLegend {
      set {
        this._bShowLegend=value;
      }
      get {
        return this._bShowLegend;
      }
    }

    public bool ShowPeakWnd {
      set {
        this._bShowPeakWnd=value;
      }
      get {
        return this._bShowPeakWnd;
      }
    }

    public bool ShowPeakArray {
      set {
        this._bShowPeakArray=value;
      }
      get {
        return this._bShowPeakArray;
      }
    }

    public bool Landscape {
      set {
        this._bLandscape=value;
      }
      get {
        return this._bLandscape;
      }
    }

    [XmlElement("PeakWindowBackground")]
    public BrushSerializer XMLSerialWndBursh {
      set {
        PeakWindows.GradientRotationAngel = value.Angel;
        switch (value.Typ) {
          case BrushSerializer.FillTyp.Solid:
            PeakWindows.Fill = new Fill(value.Color1.C);
            break;
          case BrushSerializer.FillTyp.Hatch:
            PeakWindows.Fill.Brush = value.CreateBrush();
            PeakWindows.Fill.Type = FillType.Brush;
            break;
          case BrushSerializer.FillTyp.ColorGradient:
            PeakWindows.Fill = new Fill(
              value.Color1.C, value.Color2.C, value.Angel);
            break;
        }
      }
      get {
        return new BrushSerializer(
          PeakWindows.Fill.MakeBrush(new RectangleF(0, 0, 1, 1)), PeakWindows.GradientRotationAngel);
      }
    }

    public bool ShowXAxe {
      set {
        ChromatogramVis.XAxis.IsVisible = value;
      }
      get {
        return ChromatogramVis.XAxis.IsVisible;
      }
    }

    public bool ShowMajorGridX {
      set {
        ChromatogramVis.XAxis.MajorGrid.IsVisible = value;
      }
      get {
        return ChromatogramVis.XAxis.MajorGrid.IsVisible;
      }
    }

    public bool ShowMinorGridX {
      set {
        ChromatogramVis.XAxis.MinorGrid.IsVisible = value;
      }
      get {
        return ChromatogramVis.XAxis.MinorGrid.IsVisible;
      }
    }

    public bool ShowMajorGridY {
      set {
        ChromatogramVis.YAxis.MajorGrid.IsVisible = value;
      }
      get {
        return ChromatogramVis.YAxis.MajorGrid.IsVisible;
      }
    }

    public bool ShowMinorGridY {
      set {
        ChromatogramVis.YAxis.MinorGrid.IsVisible = value;
      }
      get {
        return ChromatogramVis.YAxis.MinorGrid.IsVisible;
      }
    }

    public bool MinorTicsInsideX {
      set {
        ChromatogramVis.XAxis.MajorTic.IsInside = value;
      }
      get {
        return ChromatogramVis.XAxis.MajorTic.IsInside;
      }
    }

    public bool MinorTicsOutsideX {
      set {
        ChromatogramVis.XAxis.MajorTic.IsOutside = value;
      }
      get {
        return ChromatogramVis.XAxis.MajorTic.IsOutside;
      }
    }

    public bool MajorTicsInsideX {
      set {
        ChromatogramVis.XAxis.MajorTic.IsInside = value;
      }
      get {
        return ChromatogramVis.XAxis.MajorTic.IsInside;
      }
    }

    public bool MajorTicsOutsideX {
      set {
        ChromatogramVis.XAxis.MajorTic.IsOutside = value;
      }
      get {
        return ChromatogramVis.XAxis.MajorTic.IsOutside;
      }
    }

    public bool MinorTicsInsideY {
      set {
        ChromatogramVis.YAxis.MajorTic.IsInside = value;
      }
      get {
        return ChromatogramVis.YAxis.MajorTic.IsInside;
      }
    }

    public string XAxeCaption {
      set {
        ChromatogramVis.XAxis.Title.Text = value;
      }
      get {
        return ChromatogramVis.XAxis.Title.Text;
      }
    }
    public string YAxeCaption {
      set {
        ChromatogramVis.YAxis.Title.Text = value;
      }
      get {
        return ChromatogramVis.YAxis.Title.Text;
      }
    }

    public string Y2AxeCaption {
      set {
        ChromatogramVis.Y2Axis.Title.Text = value;
      }
      get {
        return ChromatogramVis.Y2Axis.Title.Text;
      }
    }

    public bool ShowYAxe {
      set {
        ChromatogramVis.YAxis.IsVisible = value;
      }
      get {
        return ChromatogramVis.YAxis.IsVisible;
      }
    }


    public bool MinorTicsOutsideY {
      set {
        ChromatogramVis.YAxis.MinorTic.IsOutside = value;
      }
      get {
        return ChromatogramVis.YAxis.MinorTic.IsOutside;
      }
    }

    public bool MajorTicsInsideY {
      set {
        ChromatogramVis.YAxis.MajorTic.IsInside = value;
      }
      get {
        return ChromatogramVis.YAxis.MajorTic.IsInside;
      }
    }

    public bool MajorTicsOutsideY {
      set {
        ChromatogramVis.YAxis.MajorTic.IsOutside = value;
      }
      get {
        return ChromatogramVis.YAxis.MajorTic.IsOutside;
      }
    }

    /// <summary>
    /// The Zoom properties write directly to the current scale; the next load overwrites the X
    /// range and sets Y according to Scaling.
    /// </summary>
    [XmlIgnore]
    public double ZoomXMin {
      set {
        ChromatogramVis.XAxis.Scale.Min = value;
      }
      get {
        return ChromatogramVis.XAxis.Scale.Min;
      }
    }

    [XmlIgnore]
    public double ZoomXMax {
      set {
        ChromatogramVis.XAxis.Scale.Max = value;
      }
      get {
        return ChromatogramVis.XAxis.Scale.Max;
      }
    }

    [XmlIgnore]
    public double ZoomYMax {
      set {
        ChromatogramVis.YAxis.Scale.Max = value;
      }
      get {
        return ChromatogramVis.YAxis.Scale.Max;
      }
    }

    [XmlIgnore]
    public double ZoomYMin {
      set {
        ChromatogramVis.YAxis.Scale.Min = value;
      }
      get {
        return ChromatogramVis.YAxis.Scale.Min;
      }
    }

    #endregion

    #region overrides
    protected override void MoreDisignerLoadings() {
      ReportControl = new ChromatogramControl(this);
    }
    #endregion

    #region Data manipulation

    /// <summary>
    /// Resets the chromatogram to unloaded state
    /// </summary>
    public void Reset() {
      // The object list is cleared first, which removes the peak-window boxes and annotation
      // labels from the pane before their tracking lists are emptied.
      ChromatogramVis.GraphObjList.Clear();
      ChromatogramVis.CurveList.Clear();
      PeakWindows.Clear();
      Annotations.Clear();
      Chromatogram.Clear();
      // The next load builds the gradient curves again, and the element is not printable until a
      // channel loads.
      _bGradientAlreadLoaded = false;
      _bPrintable = false;
    }

    /// <summary>
    /// Loads Data with the given nchannel, using the config file from filename into this display
    /// </summary>
    public void LoadChromatogram(string ContainerName, ref SolbeVo.Chromatogramm.Chromatogram[] ChannelData) {
      // A different container invalidates the cached method so it is read again from the new one
      // when needed; the cached config is kept either way.
      if (_FileName != ContainerName) {
        _Method = null;
      }
      _FileName = ContainerName;
      _ChannelData = ChannelData;

      // Duplicates are removed before any channel is drawn, so no channel appears twice.
      CorrectChannels();
      Reset();

      LoadChannelNames(_FileName);
      // Each channel loads inside its own try, so a failing channel is skipped and the rest still
      // load; any success marks the element printable.
      foreach (int el in _Channels) {
        try {
          LoadChromatogramData(ContainerName, ref ChannelData, el, 0, 0);
          _bPrintable = true;
        } catch (Exception) { }
      }
    }

    /// <summary>
    /// Keeps the first occurrence of each channel number in its original order, e.g. {2,1,2,3}
    /// becomes {2,1,3}, and replaces the list with a new instance.
    /// </summary>
    private void CorrectChannels() {
      List<int> newChannels = new List<int>();

      for (int i = 0; i < _Channels.Count; i++) {
        if (!newChannels.Contains(_Channels[i])) {
          newChannels.Add(_Channels[i]);
        }
      }
      _Channels = newChannels;
    }

    /// <summary>
    /// Reloads the last container with the cached channel array, so chromatograms already read are
    /// reused.
    /// </summary>
    public void Reload() {
      if (_FileName != null) {
        LoadChromatogram(_FileName, ref _ChannelData);
      }
    }

    /// <summary>
    /// Uses the config file in the given containter, then moves it into this class trying to 
    /// load device names and adds them to the config list
    /// </summary>
    public void LoadChannelNames(string ContainerName) {
      // Reads the config only while none is cached: it is restored from the container into a
      // temporary file, a return of 0 is taken as success, and the file is then parsed and
      // deleted. Non-empty ADC names replace the legend text of the matching slot, element i for
      // channel i + 1. Any exception ends the method silently and keeps names set so far.
      try {
        if (_ConfigData == null) {
          string TemporaryFile = System.IO.Path.GetTempFileName();
          if (SolbeVo.ConfigFileContainer.ConfigFileStoreControl.ReStore(ContainerName, TemporaryFile) == 0) {
            _ConfigData = new RALRONEX.ConfigFileReader(TemporaryFile);
            _ConfigData.ReadFile();
            System.IO.File.Delete(TemporaryFile);
          }
        }
        if (_ConfigData != null) {
          RALRONEX.ConfigFileReader.ADCSource adc = _ConfigData.GetADC();
          if (adc != null) {
            for (int i = 0; i < adc.m_nElements; i++) {
              if (adc.astrName[i] != null && adc.astrName[i] != "") {
                _LegendText[i] = adc.astrName[i];
              }
            }
          }
        }
      } catch (Exception) { }
    }

    /// <summary>
    /// After data has been loaded, lists the channel numbers, e.g. channels 1 and 3 give
    /// "Chromatogram Channel {1 3 }"; otherwise returns the base text.
    /// </summary>
    public override string ToString() {
      string ret = "";
      if (_ChannelData != null) {
        ret += ("Chromatogram Channel {");
        foreach (int Channel in _Channels) {
          ret += Channel.ToString() + " ";
        }
        ret += ("}");

        return ret;
      }
      return base.ToString();
    }

    /// <summary>
    /// Adds one 1-based channel to the pane and re-applies scaling. It fetches the chromatogram and
    /// converts samples to time for the curve. It then adds optional peak-array baselines, peak
    /// windows from the method and annotations from the results, and builds the gradient curves
    /// once per load. Last it sets the legend, the axis scaling and the annotation headroom.
    /// XOffset and YOffset shift everything drawn for this channel.
    /// </summary>
    public void LoadChromatogramData(string ContainerName, ref SolbeVo.Chromatogramm.Chromatogram[] Chromatograms, int nChannel, float XOffset, float YOffset) {
      SolbeVo.Chromatogramm.Chromatogram chrom;

      // Within the cache's length the chromatogram is read once and stored in the caller's array;
      // a channel beyond it is read from the container every time and not cached.
      if (nChannel - 1 < Chromatograms.Length) {
        if (Chromatograms[nChannel - 1] != null) {
          chrom = Chromatograms[nChannel - 1];
        } else {
          Chromatograms[nChannel - 1] = chrom = SolbeVo.Chromatogramm.ChromContainerControl.LoadChromato(ContainerName, nChannel);
        }
      } else {
        chrom = SolbeVo.Chromatogramm.ChromContainerControl.LoadChromato(ContainerName, nChannel);
      }

      LineItem curve;
      StockPointList chrom_stock = new StockPointList();
      List<SolbeVo.Peak.PeakArrayEntry> msg_peaka;
      List<SolbeVo.Peak.ResultEntry> msg_results;
      SolbeVo.PeakDataControl.PeakDataContainer detector = null;
      PeakArray PeakBars = null;

      // Sample index y becomes minutes as slirt * y / 60000, e.g. slirt 500 and y 120 give 1.0
      // minute, before the offsets are added.
      for (int y = 0; y < chrom.Data.Length; ++y) {
        chrom_stock.Add((((double)chrom.Header.slirt) * y / 60000.0) + XOffset, (double)(chrom.Data[y] + YOffset));
      }
      // Legend text and color come from slot nChannel - 1.
      curve = ChromatogramVis.AddCurve(_LegendText[nChannel - 1], chrom_stock, _ChromatogrammColors[nChannel - 1], SymbolType.None);
      curve.Line.Width = _fChromatogramLineWidth;
      curve.Line.IsSmooth = _bSplineChromatogramm;
      curve.Line.IsAntiAlias=_bHightQualityLines;

      // The peak data container is opened only when peak arrays or annotations need it.
      if ((_AnnotationStyle != AnnotationStyle.NoAnnotation) || (_bShowPeakArray)) {
        detector = new SolbeVo.PeakDataControl.PeakDataContainer(ContainerName, null);
      }

      if (_bShowPeakArray && detector != null) {
        msg_peaka = new List<SolbeVo.Peak.PeakArrayEntry>();

        // A return of 0 from LoadPeakArray is taken as success; otherwise no peak-array item is
        // added and PeakBars stays null.
        if (detector.LoadPeakArray(ref msg_peaka, nChannel) == 0) {
          PeakBars = ChromatogramVis.AddPeakArray("PeakArray", null, _PeakArrayColors[nChannel - 1]);
          for (int i = 0; i < msg_peaka.Count; i++) {
            // Peak-array times are sample indices and get the same slirt / 60000 conversion as the
            // curve points; both baseline values receive YOffset.
            PeakBars.AddBaseLinePart((float)(msg_peaka[i].time * chrom.Header.slirt) / 60000f +XOffset, msg_peaka[i].value + YOffset, msg_peaka[i].value2 + YOffset, msg_peaka[i].code, msg_peaka[i].type);
          }
          PeakBars.Label.IsVisible = false;
          PeakBars.Line.Color = _PeakArrayColors[nChannel - 1];
          PeakBars.Line.IsAntiAlias = _bHightQualityLines;
          PeakBars.Line.Width = _fPeakArrayLineWidth;
        }
      }

      // Recorded even without a peak array, so ToCSV sees every channel whose curve was added.
      Chromatogram.Add(new ChromaotgramData(curve, PeakBars, nChannel, chrom));

      // The method is loaded here only if not cached; a nonzero Load result discards it, so no
      // windows are drawn and the next channel tries again.
      if (_bShowPeakWnd) {
        if (_Method == null) {
          _Method = new SolbeVo.Method.MethodContainer();
          if (_Method.Load(ContainerName) != 0) {
            _Method = null;
          }
        }

        if (_Method != null) {
          // Windows come from the peak table of calculation slot nChannel - 1 and are shifted by
          // XOffset like the curve.
          for (int i = 0; i < _Method.Calc[nChannel - 1].PeakTable.Count; i++) {
            PeakWindows.AddWindow(_Method.Calc[nChannel - 1].PeakTable[i].Peakname, _Method.Calc[nChannel - 1].PeakTable[i].timeStart + XOffset, _Method.Calc[nChannel - 1].PeakTable[i].timeEnd+XOffset);
          }
        }
      }

      if (_AnnotationStyle != AnnotationStyle.NoAnnotation && detector != null) {
        msg_results = new List<SolbeVo.Peak.ResultEntry>();
        // Result times are in minutes, unlike the sample-index times of the peak array.
        detector.LoadResults(ref msg_results, nChannel);
        for (int i = 0; i < msg_results.Count; i++) {
          string text = "";
          // Enabled parts are appended in the fixed order number, time, name, area, with the
          // separator only between parts. Example: NoAndTimeAndName with separator " " gives "3
          // 2.457 PeakA"; time uses N3 and area E3 formatting.
          if ((_AnnotationStyle & AnnotationStyle.No) == AnnotationStyle.No) {
            text += msg_results[i].number.ToString();
          }

          if ((_AnnotationStyle & AnnotationStyle.Time) == AnnotationStyle.Time) {
            if (text != "") {
              text += _AnnoatationSperator;
            }
            text += msg_results[i].time.ToString("N3");
          }

          if ((_AnnotationStyle & AnnotationStyle.Name) == AnnotationStyle.Name) {
            if (text != "") {
              text += _AnnoatationSperator;
            }
            text += msg_results[i].Name;
          }
          if ((_AnnotationStyle & AnnotationStyle.Area) == AnnotationStyle.Area) {
            if (text != "") {
              text += _AnnoatationSperator;
            }
            text += msg_results[i].Area.ToString("E3");
          }

          // The label sits at the peak's time and the curve value there. Minutes are turned back
          // into a sample index as time * 60000 / slirt, e.g. 1.5 min at slirt 500 gives
          // Data[180]. An index beyond the data throws and ends this channel's load at that point.
          AddAnnotation(text, msg_results[i].time +XOffset,
            chrom.Data[(int)(msg_results[i].time * 60000 / chrom.Header.slirt)] + YOffset);

        }
      }

      // Gradient curves are added once per load. _bGradientAlreadLoaded stops later channels from
      // adding them again.
      if ((_bShowGradientA || _bShowGradientB || _bShowGradientC || _bShowGradientD) && !_bGradientAlreadLoaded) {

        // Set before the method is loaded, so a failed method load still blocks further attempts
        // during this load.
        _bGradientAlreadLoaded = true;

        // The Y2 axis is shown as soon as any gradient is requested, even if the method cannot be
        // loaded.
        ChromatogramVis.Y2Axis.IsAxisSegmentVisible = true;
        ChromatogramVis.Y2Axis.IsVisible = true;


        if (_Method == null) {
          _Method = new SolbeVo.Method.MethodContainer();
          if (_Method.Load(ContainerName) != 0) {
            _Method = null;
          }
        }

        if (_Method != null) {

          if (_bShowGradientA) {
            _Gradients[0] = ChromatogramVis.AddCurve(_GradientText[0], null,
              _GradientColors[0], ZedGraph.SymbolType.None);
            // Gradient curves are plotted against the Y2 axis and its fixed 0 to 100 range.
            _Gradients[0].IsY2Axis = true;
            _Gradients[0].Line.Width = _fGradientLineWidth;
          }
          if (_bShowGradientB) {
            _Gradients[1] = ChromatogramVis.AddCurve(_GradientText[1], null,
              _GradientColors[1], ZedGraph.SymbolType.None);
            _Gradients[1].IsY2Axis = true;
            _Gradients[1].Line.Width = _fGradientLineWidth;
          }
          if (_bShowGradientC) {
            _Gradients[2] = ChromatogramVis.AddCurve(_GradientText[2], null,
              _GradientColors[2], ZedGraph.SymbolType.None);
            _Gradients[2].IsY2Axis = true;
            _Gradients[2].Line.Width = _fGradientLineWidth;
          }

          if (_bShowGradientD) {
            _Gradients[3] = ChromatogramVis.AddCurve(_GradientText[3], null,
              _GradientColors[3], ZedGraph.SymbolType.None);
            _Gradients[3].IsY2Axis = true;
            _Gradients[3].Line.Width = _fGradientLineWidth;
          }

          // Only method entries with FunctionType 2 contribute points; each supplies one time and
          // the four solvent values Value[0] to Value[3].
          for (int i = 0; i < _Method.LCPrud.Count; i++) {
            if (_Method.LCPrud[i].FunctionType == 2) {
              if (_bShowGradientA) {
                _Gradients[0].AddPoint(_Method.LCPrud[i].Time, _Method.LCPrud[i].Value[0]);
              }
              if (_bShowGradientB) {
                _Gradients[1].AddPoint(_Method.LCPrud[i].Time, _Method.LCPrud[i].Value[1]);
              }
              if (_bShowGradientC) {
                _Gradients[2].AddPoint(_Method.LCPrud[i].Time, _Method.LCPrud[i].Value[2]);
              }
              if (_bShowGradientD) {
                _Gradients[3].AddPoint(_Method.LCPrud[i].Time, _Method.LCPrud[i].Value[3]);
              }
            }
          }
          // A gradient whose last point lies before the current X maximum is extended flat to that
          // maximum. The maximum is whatever scaling left from before, since this load's scaling
          // runs below. Example: last point (20, 35) and X max 30 add (30, 35).
          for (int i = 0; i < _Gradients.Length; i++) {
            if (_Gradients[i] != null) {
              if (_Gradients[i].Points.Count > 0 && _Gradients[i].Points[_Gradients[i].Points.Count - 1].X < ChromatogramVis.XAxis.Scale.Max) {
                _Gradients[i].AddPoint(ChromatogramVis.XAxis.Scale.Max,
                  _Gradients[i].Points[_Gradients[i].Points.Count - 1].Y);
              }
            }
          }
        }
      } else if (!_bGradientAlreadLoaded) {
        // With no gradient requested and none built in this load, the Y2 axis is hidden.
        ChromatogramVis.Y2Axis.IsAxisSegmentVisible = false;
        ChromatogramVis.Y2Axis.IsVisible = false;
      }

      // Legend visibility and stacking are applied again on every channel load.
      ChromatogramVis.Legend.IsVisible = _bShowLegend;
      ChromatogramVis.Legend.IsHStack = !_bHStackLegend; 

      // Runs after every channel, so with several channels the last loaded header sets X, and also
      // Y in ChromatogramScaling.
      switch (_ScalingMode) {
        case ScalingMode.AutoScaling:
          ChromatogramVis.YAxis.Scale.MinAuto = true;
          ChromatogramVis.YAxis.Scale.MaxAuto = true;
          ChromatogramVis.XAxis.Scale.Min = 0;
          ChromatogramVis.XAxis.Scale.Max = chrom.Header.runtime;
          break;
        case ScalingMode.ChromatogramScaling:
          ChromatogramVis.XAxis.Scale.Min = 0;
          ChromatogramVis.XAxis.Scale.Max = chrom.Header.runtime;
          ChromatogramVis.YAxis.Scale.Max = chrom.Header.vmax;
          ChromatogramVis.YAxis.Scale.Min = chrom.Header.vmin;
          break;
        case ScalingMode.UserScaling:
          ChromatogramVis.XAxis.Scale.Min = _fUserScaleXMin;
          ChromatogramVis.XAxis.Scale.Max = _fUserScaleXMax;
          ChromatogramVis.YAxis.Scale.Max = _fUserScaleYMax;
          ChromatogramVis.YAxis.Scale.Min = _fUserScaleYMin;
          break;
      }

      // Recomputes scales and the chart rectangle, which OffsetForAnnotation needs for its
      // transforms; it also raises AxisChangeEvent, which re-anchors the peak windows.
      ChromatogramVis.AxisChange();

      if (_bIncludeAnnoationsInScale) {
        OffsetForAnnotation();
      }
    }

    /// <summary>
    /// Finds the annotation whose text reaches highest and makes room for it. Each label is
    /// measured at the pane's scale factor, and its top is taken as its transformed Y minus the
    /// text width, treating the text as running upward. If the highest top lies above the chart
    /// rectangle, the overflow is converted back through the Y scale and added to the maximum. Any
    /// exception leaves the scale unchanged.
    /// </summary>
    private void OffsetForAnnotation() {

      try {
        string txt = "";
        Font font=null;
        Font current;
        double y;
        float ret = float.MaxValue, ret2;
        SizeF s;

        // Measuring needs only a Graphics, so a 1x1 bitmap provides one; its page unit is set to
        // millimetres.
        Bitmap bitmap = new Bitmap(1, 1);
        Graphics g = Graphics.FromImage(bitmap);
        g.PageUnit = GraphicsUnit.Millimeter;

        for (int i = 0; i < Annotations.Count; i++) {
          current = Annotations[i].FontSpec.GetFont(this.ChromatogramVis.CalcScaleFactor());
          s = g.MeasureString(Annotations[i].Text, current);
          ret2 = ChromatogramVis.YAxis.Scale.Transform(Annotations[i].Location.Y)-s.Width;
          if (ret2 < ret) {
            ret = ret2;
            txt = Annotations[i].Text;
            font = current;
          }
        }
        if (txt != null && font!=null) {
          // ret is a device-space Y, so comparing it with the chart rectangle's top tells whether
          // the tallest label reaches above the plot area.
          if (ret < ChromatogramVis.Chart.Rect.Top) {
            y = ChromatogramVis.YAxis.Scale.ReverseTransform(ChromatogramVis.Chart.Rect.Top - ret);
            // A negative converted value is flipped to positive so the maximum only grows.
            if (y < 0) {
              y *= -1;
            }
            ChromatogramVis.YAxis.Scale.Max += y;
          }
        }
      } catch (Exception ) { };
    }


    /// <summary>
    /// Labels share CurrentAnnotationFont, are left-aligned at (x, y) in user units, may draw
    /// outside the chart rectangle, and are tracked in Annotations as well as in the pane's object
    /// list.
    /// </summary>
    private void AddAnnotation(string text, float x, float y) {
      TextObj ann = new TextObj();
      ann.Text = text;
      ann.Location.AlignH = AlignH.Left;
      ann.Location.X = x;
      ann.Location.Y = y;
      ann.IsClippedToChartRect = false;
      ann.FontSpec = CurrentAnnotationFont;
      Annotations.Add(ann);
      ChromatogramVis.GraphObjList.Add(ann);
    }

    #endregion

    #region interface implementations Printable
    /// <summary>
    /// True only after a load in which at least one channel succeeded; Reset clears it.
    /// </summary>
    public override bool Printable {
      get { return _bPrintable; }
    }

    /// <summary>
    /// The pane is cloned so the copy can be drawn and resized without touching this instance's
    /// graph; other members are left as base.Clone produces them.
    /// </summary>
    public override object Clone() {
      ReportChromatogram clone = (ReportChromatogram)base.Clone();
      clone.ChromatogramVis = this.ChromatogramVis.Clone();

      return clone;
    }

    /// <summary>
    /// Temporarily moves the element to the corrected print location so Bounds reflect the print
    /// position, draws the pane, and then restores the location. Always returns null.
    /// </summary>
    public override object Print(Graphics g, PointF CorrectedPrintLocation, object ContinuePrintData, float fPrintEnd) {
      PointF SaveLocation = Location;
      Location = CorrectedPrintLocation;

      ChromatogramVis.YAxis.TitleLocationFactor = 1;
      ChromatogramVis.YAxis.TitleLocationOffset = 0;
      ChromatogramVis.XAxis.TitleLocationFactor = 1;
      ChromatogramVis.XAxis.TitleLocationOffset=0;
      if (_bLandscape) {
        // For landscape the rectangle is given in the frame rotated by 90 degrees, where rotated
        // (x, y) lands on page (-y, x). Example: bounds Left 10, Top 20, Width 80, Height 50 give
        // (20, -90, 50, 80), which covers page x 10 to 90 and y 20 to 70, the original bounds. The
        // transform is restored after drawing.
        ChromatogramVis.Rect = new RectangleF(this.Bounds.Top, -this.Bounds.Left - this.Bounds.Width, this.Bounds.Height, this.Bounds.Width);
        Matrix Save = g.Transform;
        g.RotateTransform(90);
        ChromatogramVis.Draw(g);
        g.Transform = Save;
      } else {
        ChromatogramVis.Rect = Bounds;
        ChromatogramVis.Draw(g);
      }

      Location = SaveLocation;

      return null;
    }

    /// <summary>
    /// Screen counterpart of Print: the bounds are first scaled by fScaling, then the same
    /// landscape rotation is applied.
    /// </summary>
    public override void MoreDrawings(Graphics g, float fScaling,float fPaperScreenScaling) {
      Matrix Save;
      RectangleF Real = BaseReport.ScaleRect(Bounds, fScaling);

      if (_bLandscape) {
        ChromatogramVis.Rect = new RectangleF(Real.Top, -Real.Left - Real.Width, Real.Height, Real.Width);
        Save = g.Transform;
        g.RotateTransform(90);
        ChromatogramVis.Draw(g);
        g.Transform = Save;
      } else {
        ChromatogramVis.Rect = Real;
        ChromatogramVis.Draw(g);
      }
    }

    #endregion

    /// <summary>
    /// Builds the text from the channels recorded during the last load and returns an empty string
    /// when none loaded. A header block gives one row per channel. The data block has a time column
    /// and one column per channel, with as many rows as the longest channel has samples.
    /// </summary>
    public string ToCSV(string Seperator) {
      string ret="";
      SolbeVo.Chromatogramm.Chromatogram oChrom;
      int max = 0, sliceWidth=500;

      if (Chromatogram.Count == 0) {
        return "";
      }

      ret+="Header\r\n";
      ret+="Points"+Seperator+"Runtime[min]"+Seperator+"Channel"+Seperator+"SliceWidth[ms]"+Seperator+"Wavelength[nm]\r\n";
      
      for (int i = 0; i < Chromatogram.Count; i++) {
        oChrom = Chromatogram[i]._ChromatogramData;
        ret +=oChrom.Header.no+Seperator;
        ret += oChrom.Header.runtime.ToString() + Seperator;
        ret += oChrom.Header.channel.ToString() + Seperator;
        ret += oChrom.Header.slirt.ToString() + Seperator;
        ret += oChrom.Header.wavelength.ToString() + "\r\n";
        // Overwritten per channel, so the time column uses the slirt of the last channel in the
        // list.
        sliceWidth = (int)oChrom.Header.slirt;
        max=Math.Max(max,oChrom.Data.Length);
      }

      // now the acutal data
      ret += "\nData\r\n";
      ret += "Time[min]";
      for (int i = 0; i < Chromatogram.Count; i++) {
        oChrom = Chromatogram[i]._ChromatogramData;
        ret += Seperator+"Channel "+oChrom.Header.channel.ToString()+" Data[mV]";
      }

      ret += "\r\n";

      for (int i = 0; i < max; i++) {
        // Row i lies at i * slirt / 60000 minutes, e.g. i 3 at slirt 500 gives 0.025.
        ret += (i * sliceWidth/60000.0f).ToString("N3");
        for (int j = 0; j < Chromatogram.Count; j++) {
          oChrom = Chromatogram[j]._ChromatogramData;
          ret+=Seperator;
          // A channel shorter than the longest still gets its separator but leaves the cell empty.
          if (i < oChrom.Data.Length) {
            ret+=oChrom.Data[i].ToString();
          }
        }
        ret += "\r\n";
      }
      return ret;
    }
  }
}
