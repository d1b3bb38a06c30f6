using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using RALRONEX;
using ZedGraph;
using System.Collections.Generic;
using SolbeVo.Peak;
using System.Globalization;

namespace ChrReprocess2 {
  public partial class ChromatogrammViewControl : System.Windows.Forms.UserControl {
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.SplitContainer ViewResultSplitter;
    private System.Windows.Forms.DataGridView ResultView;
    private System.Windows.Forms.ContextMenuStrip ResultTableCellConexeMenu;
    private System.Windows.Forms.ToolStripMenuItem CopyCellValueTSItem;
    private List<ResultDisplayTableEntry> ResultHeader;
    private List<ResultEntry> CurrentResults;
    private List<PeakArrayEntry> CurrentPeakArray;
    private string _Dimension;
    private string _ChromatogramDimension;
    private string CurrentReference;
    private DataGridViewCell _ContextCell;
    private System.Resources.ResourceManager rm = new System.Resources.ResourceManager("ChrReprocess2.Strings.Strings",typeof(MainForm).Assembly);

    private ConfigFileReader _Configuration;
    private FileViewControl  _Parent;
    private bool _bRightCellAlignment;

    private ZedGraph.ZedGraphControl _ChromatogramDisplay;
    private SolbeVo.Chromatogramm.Chromatogram _Chromatorgram;
    private ChromatogramStyle _ChromatogramStyle;
    private AnnotationStyle _AnnotationStyle;
    private ZedGraph.LineItem _ChromatogramTrack;
    private ZedGraph.LineItem _ReferenceTrack;
    private ZedGraph.PeakArray _PeakArrayDisplayer;
    private ZedGraph.LineItem[] _GradientDisplayer;
    private List<TextObj> _Annotations;
    private List<PeakWindow> _PeakWindow;
    private string _FileName;
    private bool _bShowPeakWND;

    protected override void Dispose(bool disposing) {
      if (disposing && components != null) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChromatogrammViewControl));
      this.ViewResultSplitter = new System.Windows.Forms.SplitContainer();
      this.ResultView = new RALRONEX.DoubleBufferedDataGrid();
      this.ResultTableCellConexeMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.CopyCellValueTSItem = new System.Windows.Forms.ToolStripMenuItem();
      this.ViewResultSplitter.Panel2.SuspendLayout();
      this.ViewResultSplitter.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.ResultView)).BeginInit();
      this.ResultTableCellConexeMenu.SuspendLayout();
      this.SuspendLayout();
      // 
      // ViewResultSplitter
      // 
      resources.ApplyResources(this.ViewResultSplitter, "ViewResultSplitter");
      this.ViewResultSplitter.Name = "ViewResultSplitter";
      // 
      // ViewResultSplitter.Panel2
      // 
      this.ViewResultSplitter.Panel2.Controls.Add(this.ResultView);
      // 
      // ResultView
      // 
      this.ResultView.AllowUserToAddRows = false;
      this.ResultView.AllowUserToDeleteRows = false;
      resources.ApplyResources(this.ResultView, "ResultView");
      this.ResultView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.ResultView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
      this.ResultView.Name = "ResultView";
      this.ResultView.ReadOnly = true;
      this.ResultView.RowHeadersVisible = false;
      this.ResultView.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.OnResultCellMouseUp);
      this.ResultView.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnResultViewKeyUp);
      // 
      // ResultTableCellConexeMenu
      // 
      this.ResultTableCellConexeMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CopyCellValueTSItem});
      this.ResultTableCellConexeMenu.Name = "ResultTableCellConexeMenu";
      resources.ApplyResources(this.ResultTableCellConexeMenu, "ResultTableCellConexeMenu");
      // 
      // CopyCellValueTSItem
      // 
      this.CopyCellValueTSItem.Name = "CopyCellValueTSItem";
      resources.ApplyResources(this.CopyCellValueTSItem, "CopyCellValueTSItem");
      this.CopyCellValueTSItem.Click += new System.EventHandler(this.OnCopyCellItemClicked);
      // 
      // ChromatogrammViewControl
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.White;
      this.Controls.Add(this.ViewResultSplitter);
      this.Name = "ChromatogrammViewControl";
      this.ViewResultSplitter.Panel2.ResumeLayout(false);
      this.ViewResultSplitter.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.ResultView)).EndInit();
      this.ResultTableCellConexeMenu.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    public ChromatogrammViewControl(FileViewControl parent) {
      InitializeComponent();
      ResultHeader = new ResultGridConfigForm().DefaultResultHeaderStruct;
      _ContextCell = null;
      _Configuration        = null;
      _Parent = parent;

      _ChromatogramDisplay  = new global::ZedGraph.ZedGraphControl();
      _ChromatogramDisplay.PointValueEvent += new global::ZedGraph.ZedGraphControl.PointValueHandler(_ChromatogramDisplay_PointEditEvent);
			_ChromatogramDisplay.ZoomEvent += new global::ZedGraph.ZedGraphControl.ZoomEventHandler(_ChromatogramDisplay_ZoomEvent);
			_ChromatogramDisplay.MouseMoveEvent += delegate(global::ZedGraph.ZedGraphControl s, MouseEventArgs me) { if (s.IsPanning) _ChromatogramDisplay_PanDragProgressed(); return false; };
			_ChromatogramDisplay.ContextMenuBuilder += new global::ZedGraph.ZedGraphControl.ContextMenuBuilderEventHandler(_ChromatogramDisplay_ContextMenuBuilder);
      this._ChromatogramDisplay.Dock = DockStyle.Fill;

      _AnnotationStyle = AnnotationStyle.NoAnnotation;
      _ChromatogramStyle = ChromatogramStyle.Normal;
      _Annotations = new List<TextObj>();
      _PeakWindow  = new List<PeakWindow>();

      ApplyChromatogramStyle();
      _nMyChannel = 0;
      this.ViewResultSplitter.Panel1.Controls.Add(_ChromatogramDisplay);

      if (Environment.OSVersion.Version.Major > 5) {
        this.ResultView.Width                     = this.ResultView.Width-5;
        this._ChromatogramDisplay.Width = this._ChromatogramDisplay.Width - 5;
      }
      LoadSkin(null);
      _bRightCellAlignment = false;
      try {
        Microsoft.Win32.RegistryKey regConfig = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\BRIDEDEX GmbH\ChrReprocess");
        _bRightCellAlignment = Boolean.Parse((string)regConfig.GetValue("ResultCellAlignment"));
        regConfig.Close();
      }
      catch (Exception) { }

    }
    #region Properties
    public bool RightCellAlignment {
      get { return _bRightCellAlignment; }
      set { _bRightCellAlignment = value; }
    }
    #endregion

    #region MenuEvents
    private void _ChromatogramDisplay_ContextMenuBuilder(ZedGraphControl sender, ContextMenuStrip menuStrip, System.Drawing.Point mousePt, ZedGraphControl.ContextMenuObjectState objState) {
      ToolStripMenuItem aTSI = new ToolStripMenuItem();
      aTSI.Text = rm.GetString("SaveChromatogramIntesity");
      aTSI.Click += new EventHandler(OnApplyChromatogramScaling);
      menuStrip.Items.Insert(5,aTSI);
    }
    private void OnApplyChromatogramScaling(object sender, EventArgs e) {
      if ((SolbeVo.Chromatogramm.ChromContainerControl.SetChromHeaderIntensity(_FileName, (float)this._ChromatogramDisplay.GraphPane.YAxis.Scale.Min, (float)this._ChromatogramDisplay.GraphPane.YAxis.Scale.Max, this._nMyChannel) != 0)) {
        MessageBox.Show(this,rm.GetString("SaveChromatogramIntesityError"),"ChromStart Reprocess",MessageBoxButtons.OK,MessageBoxIcon.Error);
      }
      _Parent.MarkAsChanged();
    }
    #endregion

    private void _ChromatogramDisplay_PanDragProgressed() {
      UpdatePeakWindows();
    }

		/// <summary>The tool tip of a chromatogram point: its time and intensity.</summary>
		private string _ChromatogramDisplay_PointEditEvent(ZedGraphControl sender, GraphPane pane, CurveItem curve, int iPt) {
			return curve[iPt].X.ToString("N3") + " min; " + curve[iPt].Y.ToString("N3");
		}

		private void _ChromatogramDisplay_ZoomEvent(ZedGraphControl sender, ZedGraph.ZoomState oldState, ZedGraph.ZoomState newState) {
      UpdatePeakWindows();
		}

    public void DisplayOnlineHelp() {
      _ChromatogramDisplay.DisplayOnlineHelp();
      if (_ChromatogramDisplay.OnlineHelp != null) {
          _ChromatogramDisplay.OnlineHelp.ToolTipForm.AddStandartHelp(new ChrReprocess2.HelpControls.ModifyerKeys());
      }
    }

    public void HideOnlineHelp() {
      _ChromatogramDisplay.RemoveOnlineHelp();
    }

    public void LoadSkin(string File) {
      bool bAxe;
      string SkinFile;
      if (File == null) {
        SkinFile = GetSkinFile();
      }
      else {
        SkinFile = File;
      }

      _Skin = new ChrVisual.ZedGraphAccessories.ZSkin();
      try {
        _Skin.Load(SkinFile);
      }
      catch (Exception) { return; }
      bAxe = this._ChromatogramDisplay.GraphPane.Y2Axis.IsVisible;
      _Skin.ApplyOn(_ChromatogramDisplay.GraphPane);
      this._ChromatogramDisplay.GraphPane.Y2Axis.IsVisible = bAxe;
      ApplyChromatogramSkin();
    }

    private void ApplyChromatogramSkin() {
      if (_ChromatogramTrack != null && _Skin != null) {
        if (_Skin._ChromatogramColors.Length > 0)
          this._ChromatogramTrack.Color = _Skin._ChromatogramColors[0];
        if (_Skin._ChromatogramWidth.Length > 0)
          this._ChromatogramTrack.Line.Width = _Skin._ChromatogramWidth[0];
        this._ChromatogramTrack.Line.IsSmooth = _Skin._ChromatogramCurve;
        this._ChromatogramTrack.Line.IsAntiAlias = _Skin._AntiAliasChromatogram;
        this._ChromatogramTrack.Line.PointFilterMode = _Skin._DisplayFilter;
      }

      if (_PeakArrayDisplayer != null && _Skin != null) {
        _PeakArrayDisplayer.ManuArrayColor = _Skin._ManuellBaselineColor;
        _PeakArrayDisplayer.AutoArrayColor = _Skin._BaselineColor;
        this._PeakArrayDisplayer.Line.IsAntiAlias = _Skin._AntiAliasChromatogram;
      }

      if (_Annotations != null && _Skin != null) {
        for (int i = 0; i < _Annotations.Count; i++) {
          _Annotations[i].FontSpec.FontColor = _Skin._AnnotationFont.FontColor;
          _Annotations[i].FontSpec.Family = _Skin._AnnotationFont.Family;
          _Annotations[i].FontSpec.IsAntiAlias = _Skin._AnnotationFont.IsAntiAlias;
          _Annotations[i].FontSpec.IsBold = _Skin._AnnotationFont.IsBold;
          _Annotations[i].FontSpec.IsItalic = _Skin._AnnotationFont.IsItalic;
          _Annotations[i].FontSpec.IsUnderline = _Skin._AnnotationFont.IsUnderline;
          _Annotations[i].FontSpec.IsDropShadow = _Skin._AnnotationFont.IsDropShadow;
          _Annotations[i].FontSpec.DropShadowColor = _Skin._AnnotationFont.DropShadowColor;
          _Annotations[i].FontSpec.DropShadowOffset = _Skin._AnnotationFont.DropShadowOffset;
          _Annotations[i].FontSpec.DropShadowAngle = _Skin._AnnotationFont.DropShadowAngle;
        }

      }
      SetPeakWndColors();
    }

    public static string GetSkinFile() {
      string SkinFile;
      Microsoft.Win32.RegistryKey regConfig = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\BRIDEDEX GmbH\ChrView");
      SkinFile = (string)regConfig.GetValue("ChrReprocessSkin", "");
      regConfig.Close();
      return SkinFile;
    }

    public ChrVisual.ZedGraphAccessories.ZSkin Skin {
      get { return _Skin; }
    }

    private void ApplyChromatogramStyle() {
			///Set BorderStyle
			_ChromatogramDisplay.BorderStyle = BorderStyle.None;
			///Set Diagram Border
			_ChromatogramDisplay.MasterPane.Border.IsVisible = false;
			_ChromatogramDisplay.GraphPane.Border.IsVisible = false;
			_ChromatogramDisplay.GraphPane.IsFontsScaled = false;
			_ChromatogramDisplay.GraphPane.IsPenWidthScaled = false;
			/// Set Diagram Titles
			_ChromatogramDisplay.GraphPane.Title.IsVisible = false;
      ///Remove DrawZeroLine
			_ChromatogramDisplay.GraphPane.YAxis.MajorGrid.IsZeroLine = false;
			///Set Axes Diagram
      _ChromatogramDisplay.GraphPane.YAxis.MajorTic.IsInside = false;
			_ChromatogramDisplay.GraphPane.YAxis.MinorTic.IsInside = false;
			_ChromatogramDisplay.GraphPane.YAxis.MinorTic.IsOpposite = false;
			_ChromatogramDisplay.GraphPane.YAxis.MajorTic.IsOpposite = false;
			_ChromatogramDisplay.GraphPane.XAxis.MajorGrid.IsZeroLine = false;
			_ChromatogramDisplay.GraphPane.XAxis.MajorTic.IsInside = false;
			_ChromatogramDisplay.GraphPane.XAxis.MinorTic.IsInside = false;
			_ChromatogramDisplay.GraphPane.XAxis.MinorTic.IsOpposite = false;
			_ChromatogramDisplay.GraphPane.XAxis.MajorTic.IsOpposite = false;
			///Set Grid Lines
			_ChromatogramDisplay.GraphPane.XAxis.MajorGrid.IsVisible = true;
			_ChromatogramDisplay.GraphPane.XAxis.MajorGrid.DashOff = 1;
			_ChromatogramDisplay.GraphPane.XAxis.MajorGrid.DashOn = 1;
			_ChromatogramDisplay.GraphPane.XAxis.MinorGrid.IsVisible = true;
			_ChromatogramDisplay.GraphPane.XAxis.MinorGrid.DashOff = 1;
			_ChromatogramDisplay.GraphPane.XAxis.MinorGrid.DashOn = 1;
			_ChromatogramDisplay.GraphPane.XAxis.MajorGrid.Color = System.Drawing.Color.FromArgb(255,200,200);
			_ChromatogramDisplay.GraphPane.XAxis.MinorGrid.Color = System.Drawing.Color.FromArgb(255,200,200);
			///GridLinesStyle
			_ChromatogramDisplay.GraphPane.YAxis.MajorGrid.IsVisible = true;
			_ChromatogramDisplay.GraphPane.YAxis.MajorGrid.DashOff = 1;
			_ChromatogramDisplay.GraphPane.YAxis.MajorGrid.DashOn = 1;
			_ChromatogramDisplay.GraphPane.YAxis.MinorGrid.IsVisible = true;
			_ChromatogramDisplay.GraphPane.YAxis.MinorGrid.DashOff = 1;
			_ChromatogramDisplay.GraphPane.YAxis.MinorGrid.DashOn = 1;
      _ChromatogramDisplay.GraphPane.YAxis.MajorGrid.Color = System.Drawing.Color.FromArgb(255,200,200);
      _ChromatogramDisplay.GraphPane.YAxis.MinorGrid.Color = System.Drawing.Color.FromArgb(255,200,200);

      _ChromatogramDisplay.GraphPane.Chart.Border.IsVisible = false;
			/// Set Y2-Axes Title
			_ChromatogramDisplay.GraphPane.Y2Axis.Title.Text = "Solvents";
			/// Set Y2-Axes Maximum Range
			_ChromatogramDisplay.GraphPane.Y2Axis.Scale.Min = 0;
			_ChromatogramDisplay.GraphPane.Y2Axis.Scale.Max = 100;
      /// Remove DrawZeroLine
      _ChromatogramDisplay.GraphPane.Y2Axis.MajorGrid.IsZeroLine = false;
      /// Set Axes Diagram
      _ChromatogramDisplay.GraphPane.Y2Axis.MajorTic.IsInside = false;
      _ChromatogramDisplay.GraphPane.Y2Axis.MinorTic.IsInside = false;
      _ChromatogramDisplay.GraphPane.Y2Axis.MinorTic.IsOpposite = false;
      _ChromatogramDisplay.GraphPane.Y2Axis.MajorTic.IsOpposite = false;
      ///Hide Parameter
      _ChromatogramDisplay.GraphPane.Y2Axis.IsVisible = false;
			/// Set Axes Labels
			_ChromatogramDisplay.GraphPane.XAxis.Title.Text = "Time in min";
			_ChromatogramDisplay.GraphPane.YAxis.Title.Text = "Intensity in mV";
			_ChromatogramDisplay.GraphPane.XAxis.Scale.FontSpec.Size = 12;
			_ChromatogramDisplay.GraphPane.XAxis.Title.FontSpec.Size = 12;
			_ChromatogramDisplay.GraphPane.YAxis.Scale.FontSpec.Size = 12;
			_ChromatogramDisplay.GraphPane.YAxis.Title.FontSpec.Size = 12;
			_ChromatogramDisplay.GraphPane.Y2Axis.Scale.FontSpec.Size = 12;
			_ChromatogramDisplay.GraphPane.Y2Axis.Title.FontSpec.Size = 12;
      ///Set Legends
			_ChromatogramDisplay.GraphPane.Legend.Border.IsVisible = false;
			_ChromatogramDisplay.GraphPane.Legend.Fill.IsVisible = false;
			_ChromatogramDisplay.GraphPane.Legend.Position = LegendPos.Top;
			_ChromatogramDisplay.GraphPane.Legend.IsHStack = true;
      _ChromatogramDisplay.GraphPane.Chart.Fill.IsVisible = false;
		}

    /// <summary>
    /// Save the chromatogram to the file and reload the display.
    /// </summary>
    /// <param name="data">Chromatogramm to display</param>
    public void UpdateChromatogram(SolbeVo.Chromatogramm.Chromatogram data) {
      UpdateChromatogram(data, false);
    }

    /// <summary>
    /// Save the chromatogram to the file and reload the display.
    /// </summary>
    /// <param name="data">Chromatogramm to display</param>
    public void UpdateChromatogram(SolbeVo.Chromatogramm.Chromatogram data, bool bCalculateIntensity) {
      if (bCalculateIntensity && this._Method.ChannelConfig[_nMyChannel -1].Normalization) {
        float fmin = float.MaxValue, fmax = float.MinValue;
        for (int i = 0; i < data.Data.Length; i++) {
          fmin = Math.Min(fmin,data.Data[i]);
          fmax = Math.Max(fmax,data.Data[i]);
        }
        fmin  = fmin - (fmax - fmin) * 0.1f;
        fmax  = fmax + (fmax - fmin) * 0.1f;
        data.Header.vmin = fmin;
        data.Header.vmax = fmax;
      }
      if (SolbeVo.Chromatogramm.ChromContainerControl.SaveChromato(
        (int)data.Header.slirt,
        data.Header.vmin, 
        data.Header.vmax,
        data.Header.dimension,
        data.Header.wavelength,
        data.Header.InjectionVolume,
        (int)data.Header.channel,
        data.Header.recoffset,
        data.Header.recfactor,
        data.Header.InjetionProVial,
        data.Header.Injection_Vial,
        data.Header.SampleID,
        data.Header.Factor,
        data.Header.Weight,
        data.Header.Int_Std,
        (int)data.Header.ConcLevel,
        data.Header.CalibType,
        data.Data,
        data.Data.Length,
        _FileName, "Username") != 0
        ) {
          throw new Exception("Can not Update the Chromatogram");
      }
      double dminx = _ChromatogramDisplay.GraphPane.XAxis.Scale.Min;
      double dmaxx = _ChromatogramDisplay.GraphPane.XAxis.Scale.Max;

      double dminy = _ChromatogramDisplay.GraphPane.YAxis.Scale.Min;
      double dmaxy = _ChromatogramDisplay.GraphPane.YAxis.Scale.Max;

			Reload();

      _ChromatogramDisplay.GraphPane.XAxis.Scale.Min = dminx;
      _ChromatogramDisplay.GraphPane.XAxis.Scale.Max = dmaxx;
      if (!bCalculateIntensity) {
        _ChromatogramDisplay.GraphPane.YAxis.Scale.Min = dminy;
        _ChromatogramDisplay.GraphPane.YAxis.Scale.Max = dmaxy;
      } else {
        _ChromatogramDisplay.GraphPane.YAxis.Scale.Min = data.Header.vmin;
        _ChromatogramDisplay.GraphPane.YAxis.Scale.Max = data.Header.vmax;
      }
      _ChromatogramDisplay.AxisChange();
			_ChromatogramDisplay.Invalidate();

    }

    private void UpdateChromatogramIntensity() {
    }


    #region Reload Function

    public void Reload() {
      LoadData(this._Configuration, this._FileName, this._ChromatogramPosition, this._Method,true);
    }

    #endregion

    #region LoadChromatogram
    /// <summary>
    /// Load the a ChromStar Chromatogram to the Display Object
    /// </summary>
    /// <param name="cfg">Configuration File Reader</param>
    /// <param name="Filename">ChromStar File in which are the Chromatogram and the results, if they are stored in the process (method) section</param>
    /// <param name="unPos">Offset of the Chromatogram in the ChromStar File, If the Method Settings are applyed the may not be the 0 Position</param>
    /// <param name="Method">The Method that has maded the results, it must be in the File for calculating Identification Window</param>
    public void LoadData(ConfigFileReader cfg, string Filename, uint unPos, SolbeVo.Method.MethodContainer Method, bool bKeepScaling){
      _FileName       = Filename;
      _Configuration  = cfg;
      _ChromatogramPosition= unPos;
      _Method         = Method;
      CurrentResults         = new List<ResultEntry>();
			int nChannel = -1;

			if (_ChromatogramTrack!=null)
				_ChromatogramDisplay.GraphPane.CurveList.Remove(_ChromatogramTrack);
			if (_PeakArrayDisplayer!=null)
				_ChromatogramDisplay.GraphPane.CurveList.Remove(_PeakArrayDisplayer);
			if (_GradientDisplayer!=null) {
				for (int i = 0; i < _GradientDisplayer.Length; i++) {
					if (_GradientDisplayer[i] != null)
						_ChromatogramDisplay.GraphPane.CurveList.Remove(_GradientDisplayer[i]);
				}
			}

			for (int i = 0; i < _Annotations.Count; i++) {
				_ChromatogramDisplay.GraphPane.GraphObjList.Remove(_Annotations[i]);
			}
      for (int i = 0; i < _PeakWindow.Count; i++) {
        _ChromatogramDisplay.GraphPane.GraphObjList.Remove(_PeakWindow[i].WndBox);
        _ChromatogramDisplay.GraphPane.GraphObjList.Remove(_PeakWindow[i].WndText);
      }

			List<SolbeVo.FileIOWrapped.cstar_history_entry_wr> history = SolbeVo.FileIOWrapped.History(Filename, SolbeVo.FileIOWrapped.CHROMATOGRAMM);
			foreach (SolbeVo.FileIOWrapped.cstar_history_entry_wr huhu in  history) {
				if (huhu.unPos == unPos) nChannel = (int)huhu.unAffiliation;
			}
			
			if (nChannel <0) {
				throw new Exception("Can not find a Chromatogram at position " + unPos.ToString());
			}

			_nMyChannel = nChannel;
			_ChromatogramDimension = "mV";
			if (cfg.GetADC() != null) {
				for (int i = 0; i < cfg.GetADC().m_nElements; i++) {
					if (cfg.GetADC().anChannel[i] == _nMyChannel) {
						if (cfg.GetADC().strDimension[i] == null) break;
						_ChromatogramDimension = cfg.GetADC().strDimension[i];
						break;
					}
				}
			}

			_Chromatorgram  = SolbeVo.Chromatogramm.ChromContainerControl.LoadChromato(Filename, nChannel);
			DisplayChromatogram();
      LoadAndDisplayPeakArray(Filename, nChannel);

      if (!bKeepScaling) {
        _ChromatogramDisplay.GraphPane.XAxis.Scale.Min = 0;
        _ChromatogramDisplay.GraphPane.XAxis.Scale.Max = _Chromatorgram.Header.runtime;
        _ChromatogramDisplay.GraphPane.YAxis.Scale.Max = _Chromatorgram.Header.vmax;
        _ChromatogramDisplay.GraphPane.YAxis.Scale.Min = _Chromatorgram.Header.vmin;
      }
      if (!bKeepScaling) {
        if (_Skin != null) {
          _ChromatogramDisplay.GraphPane.YAxis.Scale.Max *= ((float)_Skin._YAxe._ReprocessScaleOffset / 100.0f + 1.0f);
        }
        if (_ChromatogramDisplay.GraphPane.YAxis.Scale.Max < _ChromatogramDisplay.GraphPane.YAxis.Scale.Min) {
          _ChromatogramDisplay.GraphPane.YAxis.Scale.MaxAuto = true;
          _ChromatogramDisplay.GraphPane.YAxis.Scale.MinAuto = true;
        }
			  _ChromatogramDisplay.GraphPane.AxisChange();
      }
			LoadAndDisplayGradient(Method);
      ShowGradientA = false;
      ShowGradientB = false;
      ShowGradientC = false;
      ShowGradientD = false;

      LoadPeakWindow(Method,nChannel);
      ShowPeakWindow = false;


			try{_Dimension = Method.Calc[nChannel-1].CalculationUnits;}catch(Exception){}
      SolbeVo.PeakDataControl.PeakDataContainer peak = new SolbeVo.PeakDataControl.PeakDataContainer(Filename,null);
      try {
							peak.LoadResults(ref CurrentResults,nChannel);
              if (_Configuration.ConfigurationCalculationSettings != null && _Configuration.ConfigurationCalculationSettings.PeakListP == SolbeVo.Configuration.ConfigurationCalculationSettings.PeakList.InsideWindowOnly) {
                for (int i = 0; i < CurrentResults.Count; ) {
                  if (CurrentResults[i].winnumber == 0) {
                    CurrentResults.RemoveAt(i);
                  }
                  else {
                    i++;
                  }
                }
              }
					} catch(Exception) {
						MessageBox.Show(this, this.rm.GetString("InvalidResults"), "ChromStart Reprocess",MessageBoxButtons.OK,MessageBoxIcon.Error);
            DisplayResults(this.ResultView, CurrentResults);
					}
			LoadAndDisplayAnnotation();
			if (Method != null && nChannel >  0 && nChannel <= 8) {
        SetResultHeader(LoadResultHeaderFormReg(), Method.Calc[nChannel - 1].CalcMethod == SolbeVo.Method.Calculation.PERCENT || Method.Calc[nChannel - 1].CalcMethod == SolbeVo.Method.Calculation.NORMALISATION);
			}
			else {
        SetResultHeader(LoadResultHeaderFormReg(), false);
			}
			this._ChromatogramDisplay.GraphPane.XAxis.Title.Text = this.rm.GetString("ChromatogramViewXAxisCaption");
      this._ChromatogramDisplay.GraphPane.YAxis.Title.Text = string.Format(this.rm.GetString("ChromatogramViewYAxisCaptionDymamic"), _ChromatogramDimension);
			this._ChromatogramDisplay.GraphPane.Y2Axis.Title.Text = this.rm.GetString("ChromatogramViewY2AxisCaption");
      ApplyChromatogramSkin();

      ResultView.Show();
      string tempFile;
      bool bdisplay;
      if (GetReferenceChromatogram(out tempFile, out bdisplay)) {
        this.CurrentReference = tempFile;
        if (bdisplay) this.SetReferenceChromatogram(tempFile);
      }
      UpdateTableColors();
    }

    #endregion


    /// <summary>
    /// Load and Display The Chromatogram Track
    /// </summary>
    private void DisplayChromatogram() {
			StockPointList _ChrPointList = new StockPointList();

			if (_ChromatogramTrack != null)
				_ChromatogramDisplay.GraphPane.CurveList.Remove(_ChromatogramTrack);

			for (int j=0; j <_Chromatorgram.Data.Length; j++) {
				_ChrPointList.Add((((double)this._Chromatorgram.Header.slirt)*j)/60000.0, _Chromatorgram.Data[j]);
			}
			
			if (_ChromatogramStyle == ChromatogramStyle.Normal || _ChromatogramStyle == ChromatogramStyle.Points)
				_ChromatogramTrack = _ChromatogramDisplay.GraphPane.AddCurve(rm.GetString("ChromatogramLegendText"),_ChrPointList, Color.Black, SymbolType.Default);
			else
				_ChromatogramTrack = _ChromatogramDisplay.GraphPane.AddStick(rm.GetString("ChromatogramLegendText"),_ChrPointList, Color.Black);
			this._ChromatogramTrack.Line.Width = 1;
			this._ChromatogramTrack.Line.IsSmooth = true;
			this._ChromatogramTrack.Line.IsAntiAlias = true;

			if (_ChromatogramStyle == ChromatogramStyle.Points) {
				this._ChromatogramTrack.Symbol.IsVisible = true;
				this._ChromatogramTrack.Symbol.Type = SymbolType.Circle;
				this._ChromatogramTrack.Symbol.Size = 1;
				this._ChromatogramTrack.Symbol.IsAntiAlias = true;
				this._ChromatogramTrack.Line.IsVisible = false;
			}
			
      ApplyChromatogramSkin();

		}
    #region Reference Chromatogram
    public void HideChromReference(bool bShow) {
      RegestryReferenceChromatogram(CurrentReference, bShow);
      if (bShow) {
        if (CurrentReference != null)
          this.SetReferenceChromatogram(CurrentReference);
        this.Invalidate();
        return;
      }
      if (_ChromatogramDisplay.GraphPane.CurveList.Contains(_ReferenceTrack)) {
        _ChromatogramDisplay.GraphPane.CurveList.Remove(_ReferenceTrack);
      }
      _ChromatogramDisplay.Invalidate();
    }
    #endregion


    public void SetReferenceChromatogram(string FileName) {
      try {
        StockPointList _RefPointList = new StockPointList();
        SolbeVo.Chromatogramm.Chromatogram _Chromatorgram = SolbeVo.Chromatogramm.ChromContainerControl.LoadChromato(FileName, _nMyChannel);
        CurrentReference = FileName;
        for (int j = 0; j < _Chromatorgram.Data.Length; j++) {
          _RefPointList.Add((((double)_Chromatorgram.Header.slirt) * j) / 60000.0, _Chromatorgram.Data[j]);
        }
        if (_ChromatogramDisplay.GraphPane.CurveList.Contains(_ReferenceTrack)) {
          _ChromatogramDisplay.GraphPane.CurveList.Remove(_ReferenceTrack);
        }
        _ReferenceTrack = _ChromatogramDisplay.GraphPane.AddCurve(System.IO.Path.GetFileNameWithoutExtension(FileName), _RefPointList, Color.Black, SymbolType.Default);
        _ReferenceTrack.Color = Color.Gray;
        _ReferenceTrack.Line.IsAntiAlias = true;
        _ReferenceTrack.Line.IsSmooth = true;
				_ChromatogramDisplay.Invalidate();
        RegestryReferenceChromatogram(FileName, true);
      }
      catch (Exception) { }
			 
    }

    private static void RegestryReferenceChromatogram(string FileName, bool bDsiplay) {
      try {
        Microsoft.Win32.RegistryKey regConfig = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\BRIDEDEX GmbH\ChrReprocess");
        if (FileName != null) regConfig.SetValue("ReferenceChrom", FileName);
        regConfig.SetValue("ReferenceChromDisplay", bDsiplay.ToString());
        regConfig.Close();
      }
      catch (Exception) { }
    }

    public static bool GetReferenceChromatogram(out string FileName, out bool bDisplay) {
      FileName = null; bDisplay = false;
      try {
        Microsoft.Win32.RegistryKey regConfig = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\BRIDEDEX GmbH\ChrReprocess");
        FileName = (string)regConfig.GetValue("ReferenceChrom", null);
        bDisplay = Boolean.Parse((string)regConfig.GetValue("ReferenceChromDisplay", "False"));
        regConfig.Close();
        return true;
      }
      catch (Exception) { }
      return false;
    }


    /// <summary>
    /// Load and Display Baseline Track
    /// </summary>
    private void LoadAndDisplayPeakArray(string FileName, int nChannel) {
      SolbeVo.PeakDataControl.PeakDataContainer PeakData = null;
      PeakData = new SolbeVo.PeakDataControl.PeakDataContainer(FileName, null);
      if (PeakData != null) {
				List<PeakArrayEntry> _PeakArray = new List<PeakArrayEntry>();
				if (PeakData.LoadPeakArray(ref _PeakArray, nChannel) == 0) {
					if (_PeakArrayDisplayer == null) {
            _PeakArrayDisplayer = _ChromatogramDisplay.GraphPane.AddPeakArray("Baseline", null, Color.Red);
					}
					else {
            _PeakArrayDisplayer.PeakArrayData.Clear();
            _ChromatogramDisplay.GraphPane.CurveList.Add(_PeakArrayDisplayer);
					}
					for (int i = 0; i < _PeakArray.Count; i++) {
            _PeakArrayDisplayer.AddBaseLinePart(((float)(_PeakArray[i].time * _Chromatorgram.Header.slirt) / 60000.0f), _PeakArray[i].value, _PeakArray[i].value2, _PeakArray[i].code, _PeakArray[i].type);
					}
          this._PeakArrayDisplayer.Label.IsVisible = true;
          this._PeakArrayDisplayer.Line.Color = Color.Red;
          this._PeakArrayDisplayer.Line.IsAntiAlias = true;
          this._PeakArrayDisplayer.Line.Width = 1;

					CurrentPeakArray = _PeakArray;
				}
			}
    }

    /// <summary>
    /// Load and Display Gradient Track
    /// </summary>
    private void LoadAndDisplayGradient(SolbeVo.Method.MethodContainer method) {
      _GradientDisplayer = new LineItem[4];
			_ChromatogramDisplay.GraphPane.Y2Axis.IsAxisSegmentVisible = true;
			_ChromatogramDisplay.GraphPane.Y2Axis.IsVisible = true;
      if (method != null) {
        _GradientDisplayer[0] = _ChromatogramDisplay.GraphPane.AddCurve("Solv A", null, Color.Red, SymbolType.Default);
        _GradientDisplayer[0].IsY2Axis = true;
        _GradientDisplayer[0].Line.Width = 1;

        _GradientDisplayer[1] = _ChromatogramDisplay.GraphPane.AddCurve("Solv B", null, Color.Blue, SymbolType.Default);
        _GradientDisplayer[1].IsY2Axis = true;
        _GradientDisplayer[1].Line.Width = 1;

        _GradientDisplayer[2] = _ChromatogramDisplay.GraphPane.AddCurve("Solv C", null, Color.Green, SymbolType.Default);
        _GradientDisplayer[2].IsY2Axis = true;
        _GradientDisplayer[2].Line.Width = 1;

        _GradientDisplayer[3] = _ChromatogramDisplay.GraphPane.AddCurve("Solv D", null, Color.YellowGreen, SymbolType.Default);
        _GradientDisplayer[3].IsY2Axis = true;
        _GradientDisplayer[3].Line.Width = 1;
			
				for (int i = 0; i < method.LCPrud.Count; i++) {
					if (method.LCPrud[i].FunctionType == 2) {
						_GradientDisplayer[0].AddPoint(method.LCPrud[i].Time, method.LCPrud[i].Value[0]);
						_GradientDisplayer[1].AddPoint(method.LCPrud[i].Time, method.LCPrud[i].Value[1]);
						_GradientDisplayer[2].AddPoint(method.LCPrud[i].Time, method.LCPrud[i].Value[2]);
						_GradientDisplayer[3].AddPoint(method.LCPrud[i].Time, method.LCPrud[i].Value[3]);
					}
				}
        for (int i = 0; i < _GradientDisplayer.Length; i++ ) {
          if (_GradientDisplayer[i] != null && _GradientDisplayer[i].Points.Count > 0 && _GradientDisplayer[i].Points[_GradientDisplayer[i].Points.Count - 1].X < _ChromatogramDisplay.GraphPane.XAxis.Scale.Max) {
            _GradientDisplayer[i].AddPoint(_ChromatogramDisplay.GraphPane.XAxis.Scale.Max, _GradientDisplayer[i].Points[_GradientDisplayer[i].Points.Count - 1].Y);
          }
        }
      }
      else {
        _ChromatogramDisplay.GraphPane.Y2Axis.IsAxisSegmentVisible = false;
				_ChromatogramDisplay.GraphPane.Y2Axis.IsVisible = false;
      }
		}
    #region Gradient Properties
    public bool ShowGradientA {
      get { return (_GradientDisplayer != null && _GradientDisplayer[0] != null && _GradientDisplayer[0].IsVisible); }
      set {
        if (_GradientDisplayer != null && _GradientDisplayer[0] != null) {
          _GradientDisplayer[0].IsVisible = value;
          _GradientDisplayer[0].Label.IsVisible = value;
        }
        DisplayY2AxeIfNessesary();
      }
    }
    public bool ShowGradientB {
      get { return (_GradientDisplayer != null && _GradientDisplayer[1] != null && _GradientDisplayer[1].IsVisible); }
      set {
        if (_GradientDisplayer != null && _GradientDisplayer[1] != null) {
          _GradientDisplayer[1].IsVisible = value;
          _GradientDisplayer[1].Label.IsVisible = value;
        }
        DisplayY2AxeIfNessesary();
      }
    }
    public bool ShowGradientC {
      get { return (_GradientDisplayer != null && _GradientDisplayer[2] != null && _GradientDisplayer[2].IsVisible); }
      set {
        if (_GradientDisplayer != null && _GradientDisplayer[2] != null) {
          _GradientDisplayer[2].IsVisible = value;
          _GradientDisplayer[2].Label.IsVisible = value;
        }
        DisplayY2AxeIfNessesary();
      }
    }
    public bool ShowGradientD {
      get { return (_GradientDisplayer != null && _GradientDisplayer[3] != null && _GradientDisplayer[3].IsVisible); }
      set {
        if (_GradientDisplayer != null && _GradientDisplayer[3] != null) {
          _GradientDisplayer[3].IsVisible = value;
          _GradientDisplayer[3].Label.IsVisible = value;
        }
        DisplayY2AxeIfNessesary();
      }
    }
    #endregion

    #region PeackWindow
    private void LoadPeakWindow(SolbeVo.Method.MethodContainer method, int nChannel) {
      _PeakWindow.Clear();
      if (method != null && nChannel <= method.Calc.Count && nChannel >= 1) {
        for (int i = 0; i < method.Calc[nChannel - 1].PeakTable.Count; i++) {
          LoadPeakWindowIntoList(method.Calc[nChannel-1].PeakTable[i].timeStart, method.Calc[nChannel-1].PeakTable[i].timeEnd, method.Calc[nChannel-1].PeakTable[i].Peakname);
        }
      }
			SetPeakWndColors();
    }

    public void LoadPeakWindowIntoList(float fStart, float fEnd, string Name) {
      PeakWindow aNewPW = new PeakWindow();

      if (fStart >= fEnd) return;

      BoxObj Box = new BoxObj(fStart, _ChromatogramDisplay.GraphPane.YAxis.Scale.Max, fEnd - fStart, _ChromatogramDisplay.GraphPane.YAxis.Scale.Max - _ChromatogramDisplay.GraphPane.YAxis.Scale.Min);
      Box.ZOrder = ZOrder.F_BehindGrid;
      Box.Border.IsVisible = false;
      Box.IsClippedToChartRect = true;
      Box.Fill = new Fill(System.Drawing.Color.FromArgb(175, 255, 150, 150), System.Drawing.Color.FromArgb(175, 255, 150, 150), System.Drawing.Color.FromArgb(50, System.Drawing.Color.White), 90.0f);
      
      TextObj Wnd = new TextObj();
      Wnd.Location.X = Box.Location.X;
      Wnd.Location.Y = Box.Location.Y;
      Wnd.Text = Name;
      Wnd.ZOrder = ZOrder.A_InFront;
      Wnd.Location.AlignH = AlignH.Right;
      Wnd.Location.AlignV = AlignV.Bottom;
      Wnd.FontSpec.Angle = 90;
      Wnd.FontSpec.Fill.IsVisible = false;
      Wnd.FontSpec.Border.IsVisible = false;
      Wnd.FontSpec.IsItalic = true;
      aNewPW.WndBox = Box;
      aNewPW.WndText = Wnd;
      this._PeakWindow.Add(aNewPW);
    }

    public void UpdatePeakWindows() {
      foreach (PeakWindow aPw in _PeakWindow) {
        aPw.WndBox.Location.Y = _ChromatogramDisplay.GraphPane.YAxis.Scale.Max;
        aPw.WndBox.Location.Height = _ChromatogramDisplay.GraphPane.YAxis.Scale.Max -  _ChromatogramDisplay.GraphPane.YAxis.Scale.Min;
        
        aPw.WndText.Location.X = aPw.WndBox.Location.X;
        aPw.WndText.Location.Y = aPw.WndBox.Location.Y ;
      }
    }

    private void SetPeakWndColors() {
      if (_Skin != null) {
        for (int i = 0; i < _PeakWindow.Count; i++) {
          _PeakWindow[i].WndBox.Fill = _Skin._PeakWndFill;
          _PeakWindow[i].WndText.FontSpec = _Skin._AnnotationFont;
					_PeakWindow[i].WndText.ZOrder = ZOrder.A_InFront;
					_PeakWindow[i].WndText.Location.AlignH = AlignH.Right;
					_PeakWindow[i].WndText.Location.AlignV = AlignV.Bottom;
					_PeakWindow[i].WndText.FontSpec.Angle = 90;
					_PeakWindow[i].WndText.FontSpec.Fill.IsVisible = false;
					_PeakWindow[i].WndText.FontSpec.Border.IsVisible = false;
        }
      }
    }
    public bool ShowPeakWindow {
      get { return this._bShowPeakWND; }
      set {
        this._bShowPeakWND = value;
        foreach (PeakWindow aPw in _PeakWindow) {
          _ChromatogramDisplay.GraphPane.GraphObjList.Remove(aPw.WndBox);
          _ChromatogramDisplay.GraphPane.GraphObjList.Remove(aPw.WndText);
        }
        if (value)
         foreach (PeakWindow aPw in _PeakWindow) {
          _ChromatogramDisplay.GraphPane.GraphObjList.Add(aPw.WndBox);
          _ChromatogramDisplay.GraphPane.GraphObjList.Add(aPw.WndText);
        }
      }
    }
    #endregion

    private void DisplayY2AxeIfNessesary() {
      bool bDisplayY2Axe = false;
      if (_GradientDisplayer != null) {
        for (int i = 0; i < _GradientDisplayer.Length; i++) {
          if (_GradientDisplayer[i] != null) {
            if (_GradientDisplayer[i].IsVisible || _GradientDisplayer[i].Label.IsVisible) {
              bDisplayY2Axe = true;
              break;
            }
          }
        }
      }
      _ChromatogramDisplay.GraphPane.Y2Axis.IsVisible = bDisplayY2Axe; ;
      ApplyChromatogramSkin();
    }

		private void LoadAndDisplayAnnotation() {
      foreach (TextObj aTxt in _Annotations) {
        _ChromatogramDisplay.GraphPane.GraphObjList.Remove(aTxt);
      }
      _Annotations.Clear();
      if (this._AnnotationStyle != AnnotationStyle.NoAnnotation) {

        string Text;
        foreach (ResultEntry aEntry in CurrentResults) {
          Text = "";
          if ((_AnnotationStyle & AnnotationStyle.No) == AnnotationStyle.No) {
            Text += aEntry.number.ToString();
          }
          if ((_AnnotationStyle & AnnotationStyle.Time) == AnnotationStyle.Time) {
            if (Text != "") Text += ", ";
            Text += aEntry.time.ToString("N3");
          }
          if ((_AnnotationStyle & AnnotationStyle.Name) == AnnotationStyle.Name && aEntry.Name.Length > 0) {
            if (Text != "") Text += ", ";
            Text += aEntry.Name;
          }
          if ((_AnnotationStyle & AnnotationStyle.Area) == AnnotationStyle.Area) {
            if (Text != "") Text += ", ";
            Text += aEntry.Area.ToString("E3");
          }
          AddAnnotation(Text, aEntry.time, _Chromatorgram.Data[(int)(aEntry.time*60000.0f / _Chromatorgram.Header.slirt)]);
        }
      }

		}

    public void UpdateTableColors() {
      try {
        Color cOK, cUnderMin, cOverMax;
        MainForm.LoadResultColors(out cUnderMin, out cOK, out cOverMax);
        Color cRow;

        for (int i = 0; i < ResultView.RowCount; i++) {
          if (ResultView.Rows[i].Tag is ResultEntry) {
            if ((ResultView.Rows[i].Tag as ResultEntry).DeviationResult == ResultEntry.DEVIATION_MIN) cRow = cUnderMin;
            else if ((ResultView.Rows[i].Tag as ResultEntry).DeviationResult == ResultEntry.DEVIATION_MAX) cRow = cOverMax;
            else cRow = cOK;
            for (int j = 0; j < ResultView.ColumnCount; j++) {
              ResultView[j, i].Style.BackColor = cRow;
            }
          }
        }
      }
      catch (Exception) { }
    }


		private void AddAnnotation (string text, float x, float y) {
			TextObj _NewAnnotation = new TextObj();
			_NewAnnotation.Text = text;
			_NewAnnotation.Location.X = x;
			_NewAnnotation.Location.Y = y;
			_NewAnnotation.IsClippedToChartRect = true;

      if (_AnnotationStyle != AnnotationStyle.No) {
        _NewAnnotation.FontSpec.Angle = 90;
        _NewAnnotation.Location.AlignH = AlignH.Left;
        _NewAnnotation.OuterRimDistance = 40;
      }
      else {
        _NewAnnotation.Location.AlignH = AlignH.Center;
        _NewAnnotation.Location.AlignV = AlignV.Bottom;
        _NewAnnotation.OuterRimDistance = 25;

      }
			_NewAnnotation.FontSpec.Border.IsVisible = false;
			_NewAnnotation.FontSpec.Fill.IsVisible = false;
			_Annotations.Add(_NewAnnotation);
			_ChromatogramDisplay.GraphPane.GraphObjList.Add(_NewAnnotation);
		}


    #region Pubic Members
    public AnnotationStyle Annotation {
			get { return _AnnotationStyle; }
			set {
        _AnnotationStyle = value;
        LoadAndDisplayAnnotation();
        ApplyChromatogramSkin();
      }
		}

		public ChromatogramStyle ChromatogramDisplayStyle {
			get { return _ChromatogramStyle; }
			set {
				_ChromatogramStyle = value;
				DisplayChromatogram();
			}
		}

    public ZedGraph.ZedGraphControl ChromatogramView {
      get { return _ChromatogramDisplay; }
    }

    public ZedGraph.PeakArray PeakArrayData { 
      get {return _PeakArrayDisplayer;}
    }

    public SolbeVo.Chromatogramm.Chromatogram ChromatogramData {
      get { return _Chromatorgram; }
    }
    public List<PeakArrayEntry> PeakArray {
      get { return CurrentPeakArray;}
    }

    #endregion
    #region Results
    public List<ResultEntry> Results {
      get { return CurrentResults; }
    }
    public DataGridView ResultGridView {
      get { return ResultView; }
    }

    private void DisplayResults(DataGridView DGV, List<ResultEntry> Result) {
			 CreateGridHeader(DGV, this.ResultHeader);
			 DGV.Rows.Clear();
       if (DGV.Columns.Count > 0) {
         for (int i = 0; i < Result.Count; i++) {
           int row = DGV.Rows.Add();
           DGV.Rows[row].Tag = Result[i];
           InsertEntryInResultTable(DGV, "PeakNr",     i, Result[i].number);
           InsertEntryInResultTable(DGV, "RetTime",    i, Result[i].time);
           InsertEntryInResultTable(DGV, "Area",       i, Result[i].Area);
           InsertEntryInResultTable(DGV, "Height",     i, Result[i].Height);
           InsertEntryInResultTable(DGV, "Name",       i, Result[i].Name);
           InsertEntryInResultTable(DGV, "PeakStart",  i, Result[i].PeakStart);
           InsertEntryInResultTable(DGV, "PeakEnd",    i, Result[i].PeakEnd);
           InsertEntryInResultTable(DGV, "Winnumber",  i, Result[i].winnumber);
           InsertEntryInResultTable(DGV, "Absolute",   i, Result[i].Absolute);
           InsertEntryInResultTable(DGV, "Amount",     i, Result[i].Amount);
           InsertEntryInResultTable(DGV, "BandWith",   i, Result[i].Bandwidth);
           InsertEntryInResultTable(DGV, "Asymentry",  i, Result[i].Asymmetry);
           InsertEntryInResultTable(DGV, "Plateno",    i, Result[i].Plateno);
           InsertEntryInResultTable(DGV, "Hetp",       i, Result[i].hetp);
           InsertEntryInResultTable(DGV, "KPrime",     i, Result[i].KPrime);
           InsertEntryInResultTable(DGV, "Resulution", i, Result[i].Resolution);
           InsertEntryInResultTable(DGV, "Selectivity",i, Result[i].Selectivity);
           InsertEntryInResultTable(DGV, "Code",       i, Result[i].Code);
           InsertEntryInResultTable(DGV, "DeviationResult", i, DeviationResultToString(Result[i].DeviationResult));
        }
      }
    }

    private string DeviationResultToString(int nResult) {
      if (nResult == ResultEntry.DEVIATION_MIN) {
        return rm.GetString("DeviationMIN");
      }
      else if (nResult == ResultEntry.DEVIATION_MAX) {
        return rm.GetString("DeviationMAX");
      }
      return rm.GetString("DeviationOK");
    }

    private bool InsertEntryInResultTable(DataGridView DGV, string Column, int row, object value) {
      try {
        if (DGV.Columns.Contains(Column)) {
          DGV[Column, row].Value = value;
          return true;
        }
      }
      catch (ArgumentException) { }
      return false;
    }

    private void CreateGridHeader(DataGridView DGV, List<ResultDisplayTableEntry> ResultHeaderStructure) {
			if (ResultHeaderStructure != null) {
        DGV.Columns.Clear();
        foreach (ResultDisplayTableEntry aRDTE in ResultHeaderStructure) {
          DGV.Columns.Add(aRDTE.ColumnKey, aRDTE.ColumnName);
          if (aRDTE.ColumnFormat != null) {
            DGV.Columns[DGV.Columns.Count - 1].DefaultCellStyle.Format = aRDTE.ColumnFormat;
          }
          if (this._bRightCellAlignment) {
            DGV.Columns[DGV.Columns.Count - 1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
          }
        }
        if (_Dimension != null && _Dimension != "" && DGV.Columns["Absolute"] != null) {
          DataGridViewColumn aDGC = DGV.Columns["Absolute"];
          aDGC.HeaderText += " [" + _Dimension + "]";
        }
				
      }
		}

    public void SCViewStatus(bool ShowChrom, bool ShowRes) {
      this.ViewResultSplitter.Panel1Collapsed = ShowChrom;
      this.ViewResultSplitter.Panel2Collapsed = ShowRes;
    }

    public List<ResultDisplayTableEntry> UserUpdateResultColumns() {
      ResultGridConfigForm aDisplayConfigForm = new ResultGridConfigForm();
      if (this.ResultHeader != null) {
        aDisplayConfigForm.PrefillUsedColumns(this.ResultHeader);
        aDisplayConfigForm.IsRightAlignment = this._bRightCellAlignment;
        if (aDisplayConfigForm.ShowDialog() == DialogResult.OK) {
          this._bRightCellAlignment = aDisplayConfigForm.IsRightAlignment;
          try {
            Microsoft.Win32.RegistryKey regConfig = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\BRIDEDEX GmbH\ChrReprocess");
            regConfig.SetValue("ResultCellAlignment", _bRightCellAlignment.ToString());
            regConfig.Close();
          }
          catch (Exception) { }
          ResultHeader = aDisplayConfigForm.ResultHeaderStructure;
          DisplayResults(this.ResultView, this.CurrentResults);
          return ResultHeader;
        }
      }
      return null;
    }

    public void SetResultHeader(List<ResultDisplayTableEntry> header, bool bIsPercentMethod) {
      if (bIsPercentMethod) {
        foreach (ResultDisplayTableEntry aRDT in header) {
          if (aRDT.ColumnKey == "Absolute") {
            aRDT.ColumnName = rm.GetString("ResultGridColumnPercentText");
          }
        }
        _Dimension = null;
      }
      else {
        foreach (ResultDisplayTableEntry aRDT in header) {
          if (aRDT.ColumnKey == "Absolute") {
            aRDT.ColumnName = rm.GetString("ResultGridColumnAbsoluteText");
          }
        }
      }
      if (this._Chromatorgram.Header.CalibType != SolbeVo.Method.MethodContainer.CALIBRATION_NONE) {
        foreach (ResultDisplayTableEntry aRDT in header) {
          if (aRDT.ColumnKey == "Absolute") {
            aRDT.ColumnName = rm.GetString("ResultGridColumnResponseText");
          }
        }
        _Dimension = null;
      }
      ResultHeader = header;
      DisplayResults(ResultView, CurrentResults);
    }

    private List<ResultDisplayTableEntry> LoadResultHeaderFormReg() {
      string[] vValues, vKeys; 
      List<ResultDisplayTableEntry> aReturn = new List<ResultDisplayTableEntry>();
      ResultDisplayTableEntry aRDT;
      Microsoft.Win32.RegistryKey regConfig = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\BRIDEDEX GmbH\ChrReprocess\ResultHeader");

      vKeys = regConfig.GetValueNames();
      for (int i = 0; i < vKeys.Length; i++) {
        aRDT = new ResultDisplayTableEntry();
        aRDT.ColumnKey = vKeys[i];
        vValues = ((string)regConfig.GetValue(aRDT.ColumnKey)).Split(';');
        if (vValues.Length > 0) aRDT.ColumnName = vValues[0];
        if (vValues.Length > 1) aRDT.ColumnFormat = vValues[1];
        else aRDT.ColumnFormat = null;
        aReturn.Add(aRDT);
      }

      if (aReturn.Count == 0) {
        aReturn = new ResultGridConfigForm().DefaultResultHeaderStruct;
      }
      return aReturn;
    }
    #endregion

    private void OnCopyCellItemClicked(object sender, EventArgs e) {
      try {
        string value = "";
        for (int i = 0; i < this.ResultView.Rows.Count; i++) {
          for (int j = 0; j < this.ResultView.Columns.Count; j++) {
            if (this.ResultView[j, i].Selected && this.ResultView[j,i].Value != null) {
              try {
                string tmpString = ResultView[j, i].Value.ToString();
                float myfloat = float.Parse(tmpString);
                tmpString = myfloat.ToString(CultureInfo.InstalledUICulture);
                value += tmpString;
              }
              catch (Exception) {
                value += ResultView[j, i].Value.ToString();
              }
              if (j + 1 >= this.ResultView.Columns.Count) {
                value += "\r\n";
              }
              else {
                value += "\t";
              }
            }
          }
          if (value.EndsWith("\t")) {
            value = value.Remove(value.Length - 1) + "\r\n";
          }
        }
        if (value.EndsWith("\t")) {
          value = value.Remove(value.Length - 1);
        }
        Clipboard.SetText(value);
      }
      catch (Exception) { }

      this._ContextCell = null;
    }

    public float InjectionVolume {
      get {
        try {
          return _Chromatorgram.Header.InjectionVolume;
        }
        catch (Exception) { }
        return 0.0f;
      }
    }

    private void OnResultCellMouseUp(object sender, DataGridViewCellMouseEventArgs e) {
      try {
        if (e.Button == MouseButtons.Right) {
          ResultTableCellConexeMenu.Show(MousePosition);
        }
      }
      catch {
      }
    }

    private int _nMyChannel;
    public int MyChannel { get { return _nMyChannel; } }

    private uint _ChromatogramPosition;
    public uint MyContainerPosition { get { return _ChromatogramPosition; } }

    private void OnResultViewKeyUp(object sender, KeyEventArgs e) {
      if (e.KeyCode == Keys.C && Control.ModifierKeys == Keys.Control) {
        OnCopyCellItemClicked(sender, e);
      }
    }

    public class PeakWindow {
      public ZedGraph.BoxObj WndBox;
      public ZedGraph.TextObj WndText;
    }
    private SolbeVo.Method.MethodContainer _Method;

    private ChrVisual.ZedGraphAccessories.ZSkin _Skin;

    public enum AnnotationStyle {
			NoAnnotation = 0,
			No = 1,
			Time = 2,
			NoAndTime = 3,
			Name = 4,
			NoAndName = 5,
			TimeAndName = 6,
			NoAndTimeAndName = 7,
      Area = 8
		}
		public enum ChromatogramStyle {
			Normal = 0,
			Points = 1,
      Histogram = 2
		}
	}
}
