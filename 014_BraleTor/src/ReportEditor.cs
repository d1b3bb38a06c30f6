/*
 * Builds a report-template editor: a toolbox of report item types docked on the right and a report
 * designer laid out in the space to its left. Clicking a toolbox entry asks the designer to let
 * the user place that item type, while pressing the mouse on an entry starts a drag carrying the
 * same type and tag. When the designer reports an added item, the toolbox selection is cleared.
 * Zoom changes only the stored width factor and re-runs the layout. Printing, preview, loading and
 * saving go to the designer, and load, save and preview failures are shown in message boxes.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using QuasaLix;
using System.IO;
using System.Reflection;

namespace BraleTor
{
	/// <summary>
	/// Owns both child controls and the shared zoom factor. The constructor must create the toolbox
	/// before any layout runs, because SetDisignerPos reads the toolbox width.
	/// </summary>
	public class ReportEditor : System.Windows.Forms.UserControl
	{
    #region constant values

    /// <summary>
    /// Serves two roles: the default width zoom factor, and the fixed fraction of this control's
    /// height given to the designer at every zoom level.
    /// </summary>
    private const float _STDZOOM= 0.95f;
    /// <summary>
    /// Smallest top offset of the designer, in pixels, so a short control still leaves a band above
    /// the designer.
    /// </summary>
    private const int _EDITOR_LOCATION_Y_MIN= 30;

    #endregion
		#region variables

    /// <summary>
    /// A LinearGradientBrush is fixed to the rectangle it was built with, so the Resize handler
    /// replaces this brush on every size change.
    /// </summary>
    private Brush BackgroundGradiant;

    private ReportObjectSelector _ReportObjectSelector;
    private ReportDisigner _ReportDisigner;
    /// <summary>
    /// Read by GetResourceString and directly by the load and save error messages, which bypass
    /// GetResourceString's fallback.
    /// </summary>
    private System.Resources.ResourceManager _rm;
    /// <summary>
    /// Created lazily by the first DoPrintPreview and replaced when showing it throws.
    /// </summary>
    private System.Windows.Forms.PrintPreviewDialog _PrintPreviewDialog;
    /// <summary>
    /// Current width zoom factor. It starts at 0 as a field default until the constructor sets it,
    /// and the OnResize override skips layout while it is still 0.
    /// </summary>
    private float _fWidthScaleFactor;
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components;
    #endregion
		#region Initialization

		/// <summary>
		/// The order matters: the resize that InitializeComponent causes runs while the zoom factor
		/// is still 0, so the override does no layout then. The toolbox must exist before
		/// SetDisignerPos, and the designer before the toolbox is filled.
		/// </summary>
		public ReportEditor()
		{
			InitializeComponent();
		  // Must be set before InitToolBox, whose captions all come from this manager.
		  _rm= new System.Resources.ResourceManager("BraleTor.LocalStrings.Strings",Assembly.GetExecutingAssembly());
		  _ReportObjectSelector= new ReportObjectSelector();
      // Docking right gives the toolbox a fixed strip, and SetDisignerPos subtracts its Width to
      // find the free area.
      _ReportObjectSelector.Dock= DockStyle.Right;
      this.Controls.Add(_ReportObjectSelector);
      // Click path: the designer is asked to let the user place the item (see
      // OnToolBoxItemClicked).
      _ReportObjectSelector.OnItemClicked+=new ReportObjectSelector.ItemClicked(this.OnToolBoxItemClicked);
      // Mouse-down path: a drag-and-drop operation is started (see OnToolBoxItemMouseDown).
      _ReportObjectSelector.OnItemMouseDown+=new ReportObjectSelector.ItemClicked(this.OnToolBoxItemMouseDown);
      _ReportDisigner= new ReportDisigner();
      // Must be nonzero before the next resize, so later OnResize calls lay the designer out.
      _fWidthScaleFactor= _STDZOOM;
      // After the user places an item, the toolbox entry used is deselected.
      _ReportDisigner.OnUserAddedReportItem+=new ReportDisigner.UserAddedReportItem(this.OnUserAddedReportItem);
      // Lays out the designer before it is added, so it appears at its zoomed size from the start.
      SetDisignerPos(_fWidthScaleFactor);
      _ReportDisigner.Resize+=new EventHandler(this.OnDisignerResize);
      this.Controls.Add(_ReportDisigner);
      // Built from the Bounds already applied by InitializeComponent. The Resize handler only
      // rebuilds it on later size changes.
      BackgroundGradiant=CalcGradient();
      // Runs last, once the resource manager and toolbox both exist.
      InitToolBox();
		}
    /// <summary>
    /// setzt den Usernamen für alle Reports
    /// </summary>
    public void SetUserName(string Name)
    {
      // The name is stored on the designer only, and this control keeps no copy.
      _ReportDisigner.LoggedUserName= Name;
    }
    /// <summary>
    /// Clearing the selection and invalidating repaints the toolbox, so the entry the user picked
    /// no longer shows as selected.
    /// </summary>
    private void OnUserAddedReportItem()
    {
      _ReportObjectSelector.DeselectAllObjects();
      _ReportObjectSelector.Invalidate();
    }
		#endregion
		#region public functions

    /// <summary>
    /// ResourceManager.GetString returns null for an unknown key and throws only when the resources
    /// cannot be loaded. So an unknown key gives null here, while a failed load of the resource set
    /// turns "ReportItemLabel" into "ReportItemLabel(unkown)".
    /// </summary>
    public string GetResourceString(string ResourceName)
    {
      try
      {
        return _rm.GetString(ResourceName);
      }
      catch (Exception)
      {
        return ResourceName+"(unkown)";
      }
    }
    /// <summary>
    /// vergrössert den Editor
    /// </summary>
    public void ZoomIn()
    {
      // Each step multiplies by 1.2, for example 0.95 → 1.14 → 1.368. There is no upper limit, and
      // above 1.0 the designer is wider than the free area.
      _fWidthScaleFactor*= 1.2f;
      SetDisignerPos(_fWidthScaleFactor);
    }
    /// <summary>
    /// verkleinert den Editor
    /// </summary>
    public void ZoomOut()
    {
      // Divides by 1.2, for example 0.95 → about 0.792. Zooming in and then out returns to roughly
      // the same factor, subject to float rounding, and there is no lower limit.
      _fWidthScaleFactor/= 1.2f;
      SetDisignerPos(_fWidthScaleFactor);
    }
    /// <summary>
    /// setzt die Zoomstufe wieder auf Standard zurück
    /// </summary>
    public void ZoomStandard()
    {
      // Restores the exact starting factor, which removes any rounding that repeated
      // ZoomIn/ZoomOut built up.
      _fWidthScaleFactor= _STDZOOM;
      SetDisignerPos(_fWidthScaleFactor);
    }
    /// <summary>
    /// berechnet die Editorposition und stretcht auf die richtige Grösse
    /// </summary>
    public void SetDisignerPos(float fWidthScaleFac)
    {
      // Sets the designer height to 95 % of this control and its width to the space left of the
      // toolbox times the zoom factor, then centres it horizontally in that space. Example: Width
      // 1000, toolbox 200, factor 0.95 gives width 760 and x = 400 - 380 = 20. At factor 1.14 the
      // width is 912 and x = 400 - 456 = -56, so a zoomed designer can start left of the visible
      // area. The top edge lines the designer's bottom up with Height but never goes above 30.
      ReportDisigner.Height= (int)(Height*_STDZOOM);

      // Uses the parameter, not the field, although every caller in this control passes the field.
      _ReportDisigner.Width= (int)((Width-this._ReportObjectSelector.Width)*fWidthScaleFac);
      // Worked top offset: at Height 600 the designer is 570 high and the top is max(30, 30) = 30.
      // At Height 400 it is 380 high and 20 is raised to 30, so the designer extends 10 pixels
      // below the control.
      _ReportDisigner.Location= new Point((Width-_ReportObjectSelector.Width)/2-_ReportDisigner.Width/2,
        Math.Max(Height-_ReportDisigner.Height, _EDITOR_LOCATION_Y_MIN));
      // With only top and bottom anchors, the designer's height follows later size changes of this
      // control. The horizontal size and position come only from SetDisignerPos.
      _ReportDisigner.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
    }
    #endregion
		#region event handlers

    /// <summary>
    /// Moves the designer horizontally against a scroll value and keeps its top. Example: width 760
    /// and NewValue 100 give x = 380 − 100 = 280.
    /// </summary>
    private void OnDisignerScroll(object sender, ScrollEventArgs e)
    {
      _ReportDisigner.Location= new Point(_ReportDisigner.Width/2-e.NewValue,
        _ReportDisigner.Top);
    }

    protected override void OnResize(EventArgs e)
    {
      // base.OnResize raises the Resize event first, so the private Resize handler rebuilds the
      // gradient before the designer is laid out again.
      base.OnResize (e);
      // Skips layout during InitializeComponent, when the factor is still its default 0 and
      // neither child control exists yet.
      if(_fWidthScaleFactor!=0.0f)
      {
        SetDisignerPos(_fWidthScaleFactor);
      }
    }

    /// <summary>
    /// Forwards the designer's own Resize event to OnDisignerSize, which the control's Resize
    /// handler also calls.
    /// </summary>
    private void OnDisignerResize(object sender, EventArgs e)
    {
      OnDisignerSize();
    }

    private void OnDisignerSize()
    {
    }

    /// <summary>
    /// auf ein Element in der ToolBox wurde die Maustaste gedrückt
    /// </summary>
    private void OnToolBoxItemMouseDown(string ItemName, object TagData)
    {
      // Only tags built by InitToolBox trigger a drag. Other tag types, and null, fail the is test
      // and are ignored.
      if(TagData is ToolBoxItemTag)
      {
        // DoDragDrop blocks until the drag ends. The drop target receives a DragDropReportAdd
        // holding the item's type and tag, and must accept the Copy effect.
        this.DoDragDrop(new DragDropReportAdd(((ToolBoxItemTag)TagData).ItemTyp,
          ((ToolBoxItemTag)TagData).ObjectTag), DragDropEffects.Copy);
      }
    }
    /// <summary>
    /// ein Element in der Toolbox wurde angeklickt
    /// </summary>
    private void OnToolBoxItemClicked(string ItemName, object TagData)
    {
      // Tags of any other type, and null, are ignored the same way as in the mouse-down path.
      if(TagData is ToolBoxItemTag)
      {
        // The designer takes over placement. When it raises OnUserAddedReportItem, the toolbox
        // selection is cleared.
        _ReportDisigner.LetTheUserAddTheReport(((ToolBoxItemTag)TagData).ItemTyp,
                  ((ToolBoxItemTag)TagData).ObjectTag);
      }
    }
    /// <summary>
    /// Initialisiert die Toolbox
    /// </summary>
    public void InitToolBox()
    {
      // Groups and items appear in the order they are added here. Each tag pairs a report item
      // type with an optional DockableLabelValue that selects which value a ReportLabel or
      // ReportValueBox shows, and the other types get null. Every caption goes through
      // GetResourceString, except a few literal ones.
      ReportObjectSelector.ReportObjectSelectorGrp grp= _ReportObjectSelector.AddGrp(GetResourceString("ReportGroupBasisControls"));

      // EditableReportLabel and ReportLabel share one icon but differ in type. ReportLabel also
      // carries DockableLabelValue.UserText as its tag.
      grp.AddItem(GetResourceString("ReportItemLabel"), BraleTor.Properties.Resources.Label,
        new ToolBoxItemTag(typeof(EditableReportLabel), null));
      grp.AddItem(GetResourceString("ReportItemUserTextLabel"), BraleTor.Properties.Resources.Label,
        new ToolBoxItemTag(typeof(ReportLabel), DockableLabelValue.UserText));
      grp.AddItem(GetResourceString("ReportItemGroupBox"), BraleTor.Properties.Resources.Group,
        new ToolBoxItemTag(typeof(ReportBox), null));
      grp.AddItem(GetResourceString("ReportItemRepeater"), BraleTor.Properties.Resources.Group,
        new ToolBoxItemTag(typeof(ReportRepeatBox), null));
      // Literal caption, the same in every language, unlike the resource-based captions around it.
      grp.AddItem("CSV-Separator", BraleTor.Properties.Resources.Label,
        new ToolBoxItemTag(typeof(ReportCSVSeperator), null));
      grp= _ReportObjectSelector.AddGrp(GetResourceString("ReportGroupChromatogram"));

      // Null icon: this entry is added without an image, as are several others below.
      grp.AddItem(GetResourceString("ReportItemChromatogram"), null,
        new ToolBoxItemTag(typeof(ReportChromatogram), null));
      // The ReportValueBox entries below differ only in the DockableLabelValue in their tag, so
      // one item type covers many displayed values.
      grp.AddItem(GetResourceString("ReportItemChromVersion"), BraleTor.Properties.Resources.Label,
        new ToolBoxItemTag(typeof(ReportValueBox), DockableLabelValue.ChromatogramVersion));
      grp.AddItem(GetResourceString("ReportItemChromPointNo"), BraleTor.Properties.Resources.Label,
        new ToolBoxItemTag(typeof(ReportValueBox), DockableLabelValue.ChromatogramPointNo));
      grp.AddItem(GetResourceString("ReportItemChromRuntime"), BraleTor.Properties.Resources.Label,
        new ToolBoxItemTag(typeof(ReportValueBox), DockableLabelValue.ChromatogramRuntime));
      grp.AddItem(GetResourceString("ReportItemChromWaveLength"), BraleTor.Properties.Resources.Label,
        new ToolBoxItemTag(typeof(ReportValueBox), DockableLabelValue.ChromatogramWaveLength));
      grp.AddItem(GetResourceString("ReportItemChromChannel"), BraleTor.Properties.Resources.Label,
        new ToolBoxItemTag(typeof(ReportValueBox), DockableLabelValue.ChromatogramChannel));
      grp.AddItem(GetResourceString("ReportItemChromRecordOffset"), BraleTor.Properties.Resources.Label,
        new ToolBoxItemTag(typeof(ReportValueBox), DockableLabelValue.ChromatogramRecordOffset));
      grp.AddItem(GetResourceString("ReportItemChromRecotdFactor"), BraleTor.Properties.Resources.Label,
        new ToolBoxItemTag(typeof(ReportValueBox), DockableLabelValue.ChromatogramRecordFactor));
      grp= _ReportObjectSelector.AddGrp(GetResourceString("ReportGroupSampleInfo"));

      grp.AddItem(GetResourceString("ReportItemChromInjectionVial"), BraleTor.Properties.Resources.Label,
        new ToolBoxItemTag(typeof(ReportValueBox), DockableLabelValue.ChromatogramInjectionVial));
      grp.AddItem(GetResourceString("ReportItemChromInjectionPerVial"), BraleTor.Properties.Resources.Label,
        new ToolBoxItemTag(typeof(ReportValueBox), DockableLabelValue.ChromatogramInjectionsPerVial));
      grp.AddItem(GetResourceString("ReportItemChromSampleID"), BraleTor.Properties.Resources.Label,
        new ToolBoxItemTag(typeof(ReportValueBox), DockableLabelValue.ChromatogramSampleID));
      grp.AddItem(GetResourceString("ReportItemChromSampleFactor"), BraleTor.Properties.Resources.Label,
        new ToolBoxItemTag(typeof(ReportValueBox), DockableLabelValue.ChromatogramSampleFactor));
      grp.AddItem(GetResourceString("ReportItemChromSampleWeight"), BraleTor.Properties.Resources.Label,
        new ToolBoxItemTag(typeof(ReportValueBox), DockableLabelValue.ChromatogramSampleWeight));
      grp.AddItem(GetResourceString("ReportItemChromSampleIntStd"), BraleTor.Properties.Resources.Label,
        new ToolBoxItemTag(typeof(ReportValueBox), DockableLabelValue.ChromatogramSampleIntStd));
      grp.AddItem(GetResourceString("ReportItemChromSampleLevel"), BraleTor.Properties.Resources.Label,
        new ToolBoxItemTag(typeof(ReportValueBox), DockableLabelValue.ChromatogramSampleLvl));
      grp.AddItem(GetResourceString("ReportItemChromSampleInfo"), BraleTor.Properties.Resources.Label,
        new ToolBoxItemTag(typeof(ReportValueBox), DockableLabelValue.ChromatogramSampleInfo));
      grp.AddItem(GetResourceString("ReportItemChromInjectionVolumen"), BraleTor.Properties.Resources.Label,
        new ToolBoxItemTag(typeof(ReportValueBox), DockableLabelValue.ChromatogramInjectionVolume));
      // Method group: it mixes value boxes with grids, documentation blocks and a configuration
      // label, each identified only by its type.
      grp= _ReportObjectSelector.AddGrp(GetResourceString("ReportGroupMethodValues"));

      grp.AddItem(GetResourceString("ReportItemMethodAuthor"), BraleTor.Properties.Resources.Label,
        new ToolBoxItemTag(typeof(ReportValueBox), DockableLabelValue.MethodAutor));
      grp.AddItem(GetResourceString("ReportItemMethodDate"), BraleTor.Properties.Resources.Label,
        new ToolBoxItemTag(typeof(ReportValueBox), DockableLabelValue.MethodCreatingDate));
      grp.AddItem(GetResourceString("ReportItemMethodNotes"), BraleTor.Properties.Resources.Label,
        new ToolBoxItemTag(typeof(ReportValueBox), DockableLabelValue.MethodNotes));
      grp.AddItem(GetResourceString("ReportItemMethodLCAvailable"), BraleTor.Properties.Resources.Label,
        new ToolBoxItemTag(typeof(ReportValueBox), DockableLabelValue.MethodLCAvailable));
      grp.AddItem(GetResourceString("ReportItemMethodNameGenerator"), BraleTor.Properties.Resources.Label,
        new ToolBoxItemTag(typeof(ReportValueBox), DockableLabelValue.MethodNameGenerator));
      grp.AddItem(GetResourceString("ReportItemMethodSliceWidth"), BraleTor.Properties.Resources.Label,
        new ToolBoxItemTag(typeof(ReportValueBox), DockableLabelValue.MethodSlirt));
      grp.AddItem(GetResourceString("ReportItemMethodRuntime"), BraleTor.Properties.Resources.Label,
        new ToolBoxItemTag(typeof(ReportValueBox), DockableLabelValue.MethodRuntime));
      grp.AddItem(GetResourceString("ReportItemMethodDocumentation"), null,
        new ToolBoxItemTag(typeof(ReportDocumentation), null));
      grp.AddItem(GetResourceString("ReportItemCompleteDocumentation"), BraleTor.Properties.Resources.Group,
        new ToolBoxItemTag(typeof(ReportCompleteDocumentation), null));
      grp.AddItem(GetResourceString("ReportItemMethodLCProcedure"), BraleTor.Properties.Resources.Grid,
        new ToolBoxItemTag(typeof(LCProcedureGrid), null));

      grp.AddItem(GetResourceString("ReportItemMethodFileName"), BraleTor.Properties.Resources.Label,
        new ToolBoxItemTag(typeof(ReportValueBox), DockableLabelValue.MethodFilename));
      grp.AddItem(GetResourceString("ReportItemMethodFileNameFull"), BraleTor.Properties.Resources.Label,
        new ToolBoxItemTag(typeof(ReportValueBox), DockableLabelValue.MethodFullFilename));

      grp.AddItem(GetResourceString("ReportItemMethodHistory"), BraleTor.Properties.Resources.Label,
        new ToolBoxItemTag(typeof(ReportMethodHistory), null));

      grp.AddItem(GetResourceString("ReportItemConfigurationValue"), BraleTor.Properties.Resources.Label,
        new ToolBoxItemTag(typeof(ReportConfigurationLabel), null));

      // Per-channel method values, followed by the peak, calibration, regression and integration
      // grids.
      grp= _ReportObjectSelector.AddGrp(GetResourceString("ReportGroupMethodChannelValues"));

      grp.AddItem(GetResourceString("ReportItemMethodChannelTyp"), BraleTor.Properties.Resources.Label,
        new ToolBoxItemTag(typeof(ReportValueBox), DockableLabelValue.MethodChannelTyp));
      grp.AddItem(GetResourceString("ReportItemInstrumentChannelname"), BraleTor.Properties.Resources.Label,
        new ToolBoxItemTag(typeof(ReportValueBox), DockableLabelValue.ChannelName));
      grp.AddItem(GetResourceString("ReportItemMethodSensitivity"), BraleTor.Properties.Resources.Label,
        new ToolBoxItemTag(typeof(ReportValueBox), DockableLabelValue.MethodChannelSensitivity));
      grp.AddItem(GetResourceString("ReportItemMethodWaveLength"), BraleTor.Properties.Resources.Label,
        new ToolBoxItemTag(typeof(ReportValueBox), DockableLabelValue.MethodChannelWaveLength));
      grp.AddItem(GetResourceString("ReportItemMethodResolution"), BraleTor.Properties.Resources.Label,
        new ToolBoxItemTag(typeof(ReportValueBox), DockableLabelValue.MethodChannelResolution));
      grp.AddItem(GetResourceString("ReportItemMethodCalculationBase"), BraleTor.Properties.Resources.Label,
        new ToolBoxItemTag(typeof(ReportValueBox), DockableLabelValue.MethodChannelCalcBase));
      grp.AddItem(GetResourceString("ReportItemMethodCalculationMethod"), BraleTor.Properties.Resources.Label,
        new ToolBoxItemTag(typeof(ReportValueBox), DockableLabelValue.MethodChannelClacMethod));
      grp.AddItem(GetResourceString("ReportItemMethodCalculationConcLevel"), BraleTor.Properties.Resources.Label,
        new ToolBoxItemTag(typeof(ReportValueBox), DockableLabelValue.MethodChannelConcentrationLevel));
      grp.AddItem(GetResourceString("ReportItemMethodCalculationUnit"), BraleTor.Properties.Resources.Label,
        new ToolBoxItemTag(typeof(ReportValueBox), DockableLabelValue.MethodChannelCalculationUnit));
      grp.AddItem(GetResourceString("ReportItemMethodColumnLength"), BraleTor.Properties.Resources.Label,
        new ToolBoxItemTag(typeof(ReportValueBox), DockableLabelValue.MethodChannelColumnLength));
      grp.AddItem(GetResourceString("ReportItemMethodColumnDeadTime"), BraleTor.Properties.Resources.Label,
        new ToolBoxItemTag(typeof(ReportValueBox), DockableLabelValue.MethodChannelColumnDeatTime));

      grp.AddItem(GetResourceString("ReportItemMethodPeakTable"), BraleTor.Properties.Resources.Grid,
        new ToolBoxItemTag(typeof(PeakTableGrid), null));

      grp.AddItem(GetResourceString("ReportItemMethodCalibrationGrid"), BraleTor.Properties.Resources.Group,
            new ToolBoxItemTag(typeof(ReportCalibrationCurveGrid), null));

      grp.AddItem(GetResourceString("ReportItemMethodRegressionTable"), BraleTor.Properties.Resources.Grid,
        new ToolBoxItemTag(typeof(RegressionTabelle), null));
      grp.AddItem(GetResourceString("ReportItemMethodIntegrationsParameterGrid"), BraleTor.Properties.Resources.Grid,
        new ToolBoxItemTag(typeof(IntegrationParameterGrid), null));
      grp.AddItem(GetResourceString("ReportItemMethodCalibrationTable"), BraleTor.Properties.Resources.Grid,
            new ToolBoxItemTag(typeof(ReportCalibrationTableGrid), null));

      // Result group: its items are identified by type alone, with null tags.
      grp= _ReportObjectSelector.AddGrp(GetResourceString("ReportGroupResults"));

      //Result-Table
      grp.AddItem(GetResourceString("ReportItemResultTable"), BraleTor.Properties.Resources.Grid,
        new ToolBoxItemTag(typeof(ResultGrid), null));
      grp.AddItem(GetResourceString("ReportItemAuditTrail"), BraleTor.Properties.Resources.Group,
            new ToolBoxItemTag(typeof(ResultAuditTrailGrid), null));
      grp.AddItem(GetResourceString("ReportItemFileDocumentation"), BraleTor.Properties.Resources.Group,
        new ToolBoxItemTag(typeof(ReportFileDocumentation), null));
      grp.AddItem(GetResourceString("ReportItemDeviation"), BraleTor.Properties.Resources.Label,
        new ToolBoxItemTag(typeof(DeviationWarningLabel), null));
      grp.AddItem(GetResourceString("ReportItemResultScattering"), BraleTor.Properties.Resources.Grid,
        new ToolBoxItemTag(typeof(SummaryCalculationGrid), null));
      grp.AddItem(GetResourceString("ReportItemSignum"), BraleTor.Properties.Resources.Image,
        new ToolBoxItemTag(typeof(SignumPicture), null));

      // Page and print-time values. The current-page and page-count entries are ReportLabel items,
      // distinguished by their DockableLabelValue.
      grp= _ReportObjectSelector.AddGrp(GetResourceString("ReportGroupResultsPageStatus"));
      grp.AddItem(GetResourceString("ReportItemNewPage"), BraleTor.Properties.Resources.Label,
        new ToolBoxItemTag(typeof(NewPageMarker), null));
     grp.AddItem(GetResourceString("ReportItemCurrentPage"), BraleTor.Properties.Resources.Label,
        new ToolBoxItemTag(typeof(ReportLabel), DockableLabelValue.CurrentPageCount));
      grp.AddItem(GetResourceString("ReportItemPageCount"), BraleTor.Properties.Resources.Label,
        new ToolBoxItemTag(typeof(ReportLabel), DockableLabelValue.PageCount));
      grp.AddItem(GetResourceString("ReportItemFullPrintFileName"), BraleTor.Properties.Resources.Label,
        new ToolBoxItemTag(typeof(ReportLabel), DockableLabelValue.CurrentFullFileName));
      grp.AddItem(GetResourceString("ReportItemPrintFileName"), BraleTor.Properties.Resources.Label,
        new ToolBoxItemTag(typeof(ReportLabel), DockableLabelValue.CurrentFileName));
      grp.AddItem(GetResourceString("ReportItemFullPrintShapeFileName"), BraleTor.Properties.Resources.Label,
        new ToolBoxItemTag(typeof(ReportLabel), DockableLabelValue.CurrentPrintShapeFilenameFull));
      grp.AddItem(GetResourceString("ReportItemPrintShapeFileName"), BraleTor.Properties.Resources.Label,
        new ToolBoxItemTag(typeof(ReportLabel), DockableLabelValue.CurrentPrintShapeFilename));
      grp.AddItem(GetResourceString("ReportItemPrintDate"), BraleTor.Properties.Resources.Label,
        new ToolBoxItemTag(typeof(ReportLabel), DockableLabelValue.CurrentDate));
      grp.AddItem(GetResourceString("ReportItemPrintTime"), BraleTor.Properties.Resources.Label,
        new ToolBoxItemTag(typeof(ReportLabel), DockableLabelValue.CurrentTime));
     grp.AddItem(GetResourceString("ReportItemCurrentUser"), BraleTor.Properties.Resources.Label,
        new ToolBoxItemTag(typeof(ReportValueBox), DockableLabelValue.CurrentUser));

      // Group name and first caption are literals and are not localized.
      grp = _ReportObjectSelector.AddGrp("DAD");
      grp.AddItem("Density Plot", BraleTor.Properties.Resources.DAD,
        new ToolBoxItemTag(typeof(Report2DPlot), null));
      grp.AddItem( GetResourceString("ReportItemSpectrum"), null,
        new ToolBoxItemTag(typeof(ReportSpectrum), null));
      grp.AddItem(GetResourceString("ReportItemSpectrumNotice"), null,
        new ToolBoxItemTag(typeof(SpectrumNoticeLabel), null));
      grp.AddItem(GetResourceString("ReportItemSpectrumParameter"), null,
        new ToolBoxItemTag(typeof(ReportSpectrumParameter), null));
      grp.AddItem(GetResourceString("ReportItemPeakPurity"), BraleTor.Properties.Resources.Grid,
        new ToolBoxItemTag(typeof(PeakPurityGrid), null));
      grp.AddItem(GetResourceString("ReportItemDADParameter"), BraleTor.Properties.Resources.Group,
        new ToolBoxItemTag(typeof(ReportDADParameter), null));

      grp= _ReportObjectSelector.AddGrp(GetResourceString("ReportGroupGraphics"));
      grp.AddItem(GetResourceString("ReportItemPicture"), BraleTor.Properties.Resources.Image,
        new ToolBoxItemTag(typeof(ReportPicture), null));
      grp.AddItem(GetResourceString("ReportItemLine"), null,
        new ToolBoxItemTag(typeof(ReportLine), null));

      // Runtime values: the first entry is a ReportLabel tagged with PumpStartPressure, and the
      // next two are value boxes for the chromatogram start time and date.
      grp= _ReportObjectSelector.AddGrp(GetResourceString("ReportGroupRuntimeParameter"));
      grp.AddItem(GetResourceString("ReportItemRuntimeParameter"), BraleTor.Properties.Resources.Label,
        new ToolBoxItemTag(typeof(ReportLabel), DockableLabelValue.PumpStartPressure));
      grp.AddItem(GetResourceString("ReportItemChromatogramStartTime"), BraleTor.Properties.Resources.Label,
        new ToolBoxItemTag(typeof(ReportValueBox), DockableLabelValue.ChromatogramStartTime));
      grp.AddItem(GetResourceString("ReportItemChromatogramStartDate"), BraleTor.Properties.Resources.Label,
        new ToolBoxItemTag(typeof(ReportValueBox), DockableLabelValue.ChromatogramStartDate));


      // Item positions are computed once, after all groups exist, and then the selection is
      // cleared so no entry starts out selected.
      _ReportObjectSelector.CalculateItemsPositions();
      _ReportObjectSelector.DeselectAllObjects();
    }
    /// <summary>
    /// Calculate the background gradiant
    /// </summary>
    private Brush CalcGradient()
    {
      try
      {
        // Gradient from (29,129,223) to (140,186,247) at 45 degrees across the current Bounds.
        return new LinearGradientBrush(Bounds, Color.FromArgb(29, 129, 223), Color.FromArgb(140, 186, 247), 45.0f);

      }
      catch (Exception)
      {
        // The LinearGradientBrush constructor throws for a rectangle with zero width or height, so
        // a control that has not been sized yet gets a plain Wheat fill instead.
        return new SolidBrush(Color.Wheat);
      }
    }
    #endregion
		#region event handlers

    private void OnPaint(object sender, PaintEventArgs e)
    {
      Graphics dc= e.Graphics;
      // Fills with the cached brush and does no gradient work while painting. The brush is rebuilt
      // only in the Resize handler.
      dc.FillRectangle(BackgroundGradiant, this.Bounds);
    }

    private void OnResize(object sender, System.EventArgs e)
    {
      // The brush is rebuilt first so that the Invalidate below repaints with the gradient
      // matching the new size.
      BackgroundGradiant= CalcGradient();
      OnDisignerSize();
      // The gradient depends on the size, so the whole control is invalidated, not just newly
      // exposed areas.
      this.Invalidate();
    }
		#endregion
		#region file operations

    /// <summary>
    /// Ausdrucken des Reports
    /// </summary>
    public void DoPrintPreview()
    {
      // The dialog is created on the first preview and reused by later calls.
      if(_PrintPreviewDialog==null)
      {
        _PrintPreviewDialog= new PrintPreviewDialog();
        _PrintPreviewDialog.UseAntiAlias= true;
        _PrintPreviewDialog.Document= _ReportDisigner.PrintDocument;
      }
      // The wait cursor covers only the document assignment, and the arrow is set again before the
      // modal dialog opens.
      this.Cursor= Cursors.WaitCursor;
      // Reassigned on every call, so a reused dialog previews the designer's current
      // PrintDocument.
      _PrintPreviewDialog.Document= _ReportDisigner.PrintDocument;
      this.Cursor= Cursors.Arrow;
      try
      {
        // ShowDialog is modal and returns when the user closes the preview.
        _PrintPreviewDialog.ShowDialog(this);
      }
      catch (Exception)
      {
        // One retry: the failed dialog is disposed and a fresh one is shown. If that also throws,
        // only the message box below reports it. The new instance stays in the field either way.
        try
        {
          _PrintPreviewDialog.Dispose();
          _PrintPreviewDialog= new PrintPreviewDialog();
          _PrintPreviewDialog.UseAntiAlias= true;
          _PrintPreviewDialog.Document= _ReportDisigner.PrintDocument;
          _PrintPreviewDialog.ShowDialog(this);
        }
        catch (Exception)
        {
          MessageBox.Show(this, "Failure while displaying the preview.", "ReportEditor", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
      }
    }
    /// <summary>
    /// Drucken des Reports
    /// </summary>
    public void DoPrint()
    {
      // Unlike load, save and preview, printing has no exception handling here, so errors from the
      // designer reach the caller.
      _ReportDisigner.Print();
    }
    /// <summary>
    /// lädt einen Report und zeigt den im Editor an
    /// </summary>
    public bool LoadReport(string FileName)
    {
      try
      {
        // Returns true only when the designer's LoadReport finishes without throwing.
        _ReportDisigner.LoadReport(FileName);
        return true;
      }
      catch (Exception e)
      {
        // Concatenating a null string in C# gives an empty string, so an unknown key leaves only
        // e.Message in the text.
        MessageBox.Show(this, _rm.GetString("FailureWhileLoadingTemplate")+e.Message, "ReportEditor", MessageBoxButtons.OK, MessageBoxIcon.Error);
        // The designer's cursor is reset to the arrow on the failure path. After the message box,
        // the method returns false.
        _ReportDisigner.Cursor= Cursors.Arrow;
        return false;
      }
    }
    /// <summary>
    /// Speichert den Report im angegebenen File
    /// </summary>
    public void SaveReport(string FileName)
    {
      try
      {
        // Errors are reported only through the message box below, and the method returns normally
        // either way.
        _ReportDisigner.SaveReport(FileName);
      }
      catch (Exception e)
      {
        MessageBox.Show(this, _rm.GetString("SaveError")+e.Message, "ReportEditor", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }
    /// <summary>
    /// gibt die Referenz auf den Zeichenbereich zurück
    /// </summary>
    public ReportDisigner ReportDisigner
    {
      // Returns the single designer created in the constructor, which this control never replaces.
      get
      {
        return _ReportDisigner;
      }
    }
		#endregion
    #region fileds and classes for the toolbox
    /// <summary>
    /// Stored as an item tag in the toolbox and handed back to the click and mouse-down handlers,
    /// which act only on this type. The parameterless constructor leaves both fields null.
    /// </summary>
    private class ToolBoxItemTag
    {
      public Type ItemTyp;
      public object ObjectTag;
      public ToolBoxItemTag()
      {
      }
      public ToolBoxItemTag(Type t, object tag)
      {
        ItemTyp= t;
        ObjectTag= tag;
      }
    }
    #endregion
    #region data for drag & drop
    /// <summary>
    /// Public so that a drop target outside this class can read the dragged type and tag. The
    /// fields hold the toolbox tag's ItemTyp and ObjectTag.
    /// </summary>
    public class DragDropReportAdd
    {
      public Type ReportType;
      public object ReportTag;
      public DragDropReportAdd(Type t, object o)
      {
        ReportType= t;
        ReportTag= o;
      }
    }
    #endregion
		#region Component Designer generated code
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // Only the designer container is disposed here. base.Dispose disposes child controls in
      // Controls, which include the toolbox and the designer.
      if(disposing && components!=null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportEditor));
      this.SuspendLayout();
      // 
      // ReportEditor
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.DoubleBuffered = true;
      this.Name = "ReportEditor";
      this.Resize += new System.EventHandler(this.OnResize);
      this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaint);
      this.ResumeLayout(false);
		}
    #endregion
  }
}
