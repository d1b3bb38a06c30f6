/*
 * Provides a tool window that reintegrates the chromatogram shown in a ZedGraph view, offering an
 * automatic tab and a manual tab in a vertical tab control. SetView must run before the tabs are
 * used, because it binds the view, peak data, chromatogram, file name and file control that every
 * handler relies on. The manual tab places a BaseLineEditor curve on the graph, and that editor
 * calls back into this form to read intensities from the chromatogram samples. The automatic tab
 * edits integration parameters graphically, either as a value curve or as time windows. Each
 * change is written into the channel's integration list, reintegrated through OnReintegrate and
 * rolled back until the user confirms it. The Reintegration button saves manual baselines to the
 * file first and then raises OnReintegrate.
 */
using SolbeVo.Chromatogramm;
using SolbeVo.Method;
using SolbeVo.Peak;
using SolbeVo.PeakDataControl;
using ChrReprocess2.HelpControls;
using ChrReprocess2.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using ZedGraph;
namespace ChrReprocess2
{
	/// <summary>
	/// When the user closes the form it is hidden instead of destroyed, so a single instance is
	/// reused and rebound through SetView.
	/// </summary>
	public class IntegrationToolBarForm : Form
	{
		/// <summary>
		/// bAuto is true when the automatic integration should run and false when the manual
		/// baseline should be used. This form passes false as the second argument only for live
		/// previews that come from c_OnParameterChanged; committed actions pass true.
		/// </summary>
		public delegate void Reintegrate(bool bAuto, bool bAddToAudit);

		public delegate void OptimizeIntegration();

		public delegate void GotoParameterPage();

		private ZedGraphControl ViewToIntegrate;

		private BaseLineEditor _Editor;

		/// <summary>
		/// Supplies the Data samples and the Header fields slirt, runtime and channel. The channel
		/// is 1-based, because ChannelConfig is indexed with channel - 1.
		/// </summary>
		private Chromatogram _AffiliatedChromTrack;

		private FileViewControl _FileControlReference;

		private ToolTip ButtonInfo;

		/// <summary>
		/// True while the automatic tab is selected. It is passed on as bAuto, and when it is false
		/// a reintegration first saves the editor's baseline.
		/// </summary>
		private bool bIsAutoInt;

		/// <summary>
		/// File that SavePeakArray writes manual baselines into.
		/// </summary>
		private string FileNameToSave;

		private Reintegrate _ReintegrateHandler;

		private GotoParameterPage _GotoParameterPageHandler;

		private VerticalTabControl _ModeTabe;

		private IntegrationToolBarAuto _AutomaticIntegration;

		private IntegrationToolBarManual _ManualIntegration;

		/// <summary>
		/// Value-curve editor for one integration parameter. It is non-null only while such an edit
		/// is running, and its ParameterType identifies which parameter it is editing.
		/// </summary>
		private IntegrationParameterValueEditor _CurrentParameterEdit;

		/// <summary>
		/// Window editor for inhibit, negative-peak or reference-area windows. Its Tag holds the
		/// integration function code as an int.
		/// </summary>
		private PeakWindowAdder _CurrentWindowParameterEdit;

		/// <summary>
		/// Working copy of the windows being edited. PeakWindowAdder callbacks change it by index,
		/// so it must stay in the same order as the windows added to the adder. SaveParameter
		/// writes it back into the method.
		/// </summary>
		private List<IntegrationParameterValueEditor.Parameter> _EditingWindows;

		/// <summary>
		/// Extra Y axis added for the slope, skim and filter editors. It is null for the
		/// max-baseline editor, which draws on the pane's main Y axis.
		/// </summary>
		private YAxis _CurrentParameterEditAxis;

		/// <summary>
		/// Set by ReintegrateAndUpdate whenever a preview has changed the plot. RefuseParamter
		/// reads it to decide whether a reintegration with the restored parameters is needed.
		/// </summary>
		private bool _bParameterEdited;

		private IContainer components;

		private Button ReintegrationButton;

		private ImageList ButtonImages;

		/// <summary>
		/// Localized strings for the tab titles and for the prompt shown when a running edit is
		/// stopped.
		/// </summary>
		private System.Resources.ResourceManager rm = new System.Resources.ResourceManager("ChrReprocess2.Strings.Strings", typeof(IntegrationToolBarForm).Assembly);

		public event Reintegrate OnReintegrate
		{
			add
			{
				this._ReintegrateHandler = (Reintegrate)Delegate.Combine(this._ReintegrateHandler, value);
			}
			remove
			{
				this._ReintegrateHandler = (Reintegrate)Delegate.Remove(this._ReintegrateHandler, value);
			}
		}

		public event GotoParameterPage OnGotoParameterPage
		{
			add
			{
				this._GotoParameterPageHandler = (GotoParameterPage)Delegate.Combine(this._GotoParameterPageHandler, value);
			}
			remove
			{
				this._GotoParameterPageHandler = (GotoParameterPage)Delegate.Remove(this._GotoParameterPageHandler, value);
			}
		}

		/// <summary>
		/// True only for a value-curve edit; a running window edit does not count.
		/// </summary>
		public bool IsVisualParameterEditing
		{
			get
			{
				return this._CurrentParameterEdit != null;
			}
		}

		/// <summary>
		/// The automatic tab is added first, so it has index 0, which SetView selects. The manual
		/// tab is added second. Every toolbar event is routed to a handler in this form.
		/// </summary>
		public IntegrationToolBarForm()
		{
			this.InitializeComponent();
			this.bIsAutoInt = true;
			this.ButtonInfo = new ToolTip();
			this._FileControlReference = null;
			this._ModeTabe = new VerticalTabControl();
			this._ModeTabe.Location = new Point(3, 3);
			this._ModeTabe.Size = new Size(160, 440);
			this._ModeTabe.OnTabChanged += new VerticalTabControl.TabChanged(this.OnIntegrationModeChanged);
			this._AutomaticIntegration = new IntegrationToolBarAuto();
			this._AutomaticIntegration.EditIntegrationParameter += new EventHandler(this.OnEditIntegrationParameterClicked);
			this._AutomaticIntegration.EditGraficSlopeSenseParameter += new EventHandler(this.OnGraficEditSlopeSense);
			this._AutomaticIntegration.EditGraficMaxBaselineParameter += new EventHandler(this.OnGraficEditMaxBaseline);
			this._AutomaticIntegration.EditGraficSkimRatioParameter += new EventHandler(this.OnGraficEditSkimRatio);
			this._AutomaticIntegration.EditGraficFilterFactorParameter += new EventHandler(this.OnGraficEditFilterFactor);
			this._AutomaticIntegration.EditGraficInhibitParameter += new EventHandler(this.OnGraficEditInhibit);
			this._AutomaticIntegration.EditGraficNegativeParameter += new EventHandler(this.OnEditNegative);
			this._AutomaticIntegration.EditGraficReferenceAreaParameter += new EventHandler(this.OnEditReferenceArea);
			this._AutomaticIntegration.ConfirmParameter += new EventHandler(this.OnConfirmParameter);
			this._AutomaticIntegration.DiscardParameter += new EventHandler(this.OnDiscardParameter);
			this._ModeTabe.AddTab(this.rm.GetString("IntegrationAuto"), Resources.AutomaticIntegration, this._AutomaticIntegration);
			this._ManualIntegration = new IntegrationToolBarManual();
			this._ManualIntegration.NewBaseline += new EventHandler(this.OnNewBaselineClicked);
			this._ManualIntegration.NewLot += new EventHandler(this.OnNewLotClicked);
			this._ManualIntegration.NewExpSkim += new EventHandler(this.OnNewShoulderClicked);
			this._ManualIntegration.NewTanSkim += new EventHandler(this.OnNewTanShoulderClicked);
			this._ManualIntegration.DeleteCurrentSelection += new EventHandler(this.OnDeleteBaselineClicked);
			this._ManualIntegration.DeleteAll += new EventHandler(this.OnDeleteAllClicked);
			this._ManualIntegration.Undo += new EventHandler(this.OnBaseLineUndoClicked);
			this._ManualIntegration.Redo += new EventHandler(this.OnBaselineRedoClicked);
			this._ModeTabe.AddTab(this.rm.GetString("IntegrationManual"), Resources.ManuelIntegration, this._ManualIntegration);
			base.Controls.Add(this._ModeTabe);
		}

		/// <summary>
		/// A running value edit is first settled through the save-or-discard prompt in
		/// StopParameterEdit. Any tab other than the automatic one is treated as the manual tab.
		/// </summary>
		private void OnIntegrationModeChanged(object sender, Control SelectedTab)
		{
			if (this._CurrentParameterEdit != null)
			{
				this.StopParameterEdit();
			}
			if (SelectedTab == this._AutomaticIntegration)
			{
				this.OnAutoIntegrationClicked();
				return;
			}
			this.OnClickedManuelIntegration();
		}

		/// <summary>
		/// Only a user close is intercepted. Any running edit is settled, the close is cancelled,
		/// and the baseline editor curve is taken off the graph before the form hides. Other close
		/// reasons go through unchanged.
		/// </summary>
		private void OnClosing(object sender, FormClosingEventArgs e)
		{
			if (e.CloseReason == CloseReason.UserClosing)
			{
				if (this._CurrentParameterEdit != null || this._CurrentWindowParameterEdit != null)
				{
					this.StopParameterEdit();
				}
				e.Cancel = true;
				try
				{
					if (this._Editor != null)
					{
						this.ViewToIntegrate.GraphPane.CurveList.Remove(this._Editor);
					}
				}
				catch (Exception)
				{
				}
				base.Hide();
			}
		}

		/// <summary>
		/// A running edit is stopped only when a different view is passed in, so rebinding the same
		/// view keeps the edit alive. Each call builds a new BaseLineEditor for PeakData, connects
		/// it to this form's sample lookups, and returns the form to automatic mode with every
		/// manual tool button unchecked.
		/// </summary>
		public void SetView(ZedGraphControl v, PeakArray PeakData, Chromatogram Data, string Filename, FileViewControl FileControlReference)
		{
			if ((this._CurrentParameterEdit != null || this._CurrentWindowParameterEdit != null) && v != this.ViewToIntegrate)
			{
				this.StopParameterEdit();
			}
			try
			{
				// Hides the help of the view that was bound before. The try absorbs the case where
				// no view has been bound yet.
				this.ViewToIntegrate.OnlineHelp.HideHelp();
			}
			catch (Exception)
			{
			}
			v.EnableCostumEvents = true;
			this._Editor = new BaseLineEditor(PeakData);
			this._Editor.OnGetIntensity += new BaseLineEditor.GetIntensity(this._Editor_OnGetIntensity);
			this._Editor.OnGetHeightBetweenTimes += new BaseLineEditor.GetHeightBetweenTimes(this._Editor_OnGetHeightBetweenTimes);
			this._Editor.OnActionFinished += new EventHandler(this._Editor_OnActionFinished);
			this._AffiliatedChromTrack = Data;
			this.ViewToIntegrate = v;
			this.FileNameToSave = Filename;
			this._FileControlReference = FileControlReference;
			this.bIsAutoInt = true;
			this._ModeTabe.SetSelection(0);
			this._ManualIntegration.UncheckAllButtons();
			try
			{
				this.ViewToIntegrate.OnlineHelp.HideHelp();
			}
			catch (Exception)
			{
			}
		}

		private void _Editor_OnActionFinished(object sender, EventArgs e)
		{
			this._ManualIntegration.UncheckAllButtons();
		}

		/// <summary>
		/// Finds the highest sample strictly inside the span between StartTime and EndTime. Times
		/// in minutes are scaled by 60000 and divided by slirt to get indices, and one sample is
		/// trimmed at each end. Example: with slirt 100, StartTime 1.0 gives 600.5, truncated to
		/// 600, plus 1 is 601. EndTime 2.0 gives 1200 - 1 = 1199, so samples 601 to 1198 are
		/// scanned.
		/// </summary>
		private void _Editor_OnGetHeightBetweenTimes(float StartTime, float EndTime, out float fTime, out float fMaxHeight)
		{
			bool flag = false;
			float num = 0f;
			// Starts at float.MinValue so the first scanned sample always becomes the maximum.
			float num2 = -3.40282347E+38f;
			int num3 = (int)(StartTime * 60000f / (float)this._AffiliatedChromTrack.Header.slirt + 0.5f) + 1;
			int num4 = (int)(EndTime * 60000f / (float)this._AffiliatedChromTrack.Header.slirt + 0.5f) - 1;
			for (int i = num3; i < num4; i++)
			{
				if (num2 < this._AffiliatedChromTrack.Data[i])
				{
					num2 = this._AffiliatedChromTrack.Data[i];
					// Converts the winning index back to minutes. The multiplication is done in
					// long so large indices do not overflow int.
					num = (float)(i * (long)((ulong)this._AffiliatedChromTrack.Header.slirt)) / 60000f;
					flag = true;
				}
			}
			// When the scan range is empty, for example when the two times are within a few
			// samples of each other, the result falls back to StartTime and the sample at num3.
			if (flag)
			{
				fTime = num;
				fMaxHeight = num2;
				return;
			}
			fTime = StartTime;
			fMaxHeight = this._AffiliatedChromTrack.Data[num3];
		}

		/// <summary>
		/// Snaps fTime down to the sample grid and returns that sample. Example: with slirt 100,
		/// fTime 1.234 gives index 740 and fTime becomes 740 * 100 / 60000 ≈ 1.2333. A time outside
		/// 0 to runtime is clamped and the result is 0.
		/// </summary>
		private float _Editor_OnGetIntensity(ref float fTime)
		{
			if (fTime >= 0f && fTime < this._AffiliatedChromTrack.Header.runtime)
			{
				int num = (int)(fTime * 60000f / (float)this._AffiliatedChromTrack.Header.slirt);
				fTime = (float)(num * (long)((ulong)this._AffiliatedChromTrack.Header.slirt)) / 60000f;
				return this._AffiliatedChromTrack.Data[num];
			}
			if (fTime < 0f)
			{
				fTime = 0f;
			}
			if (fTime > this._AffiliatedChromTrack.Header.runtime)
			{
				fTime = (float)this._AffiliatedChromTrack.Header.runtime;
			}
			return 0f;
		}

		/// <summary>
		/// Puts the baseline editor on the graph, so it draws and takes mouse input, and switches
		/// reintegration to manual mode.
		/// </summary>
		private void OnClickedManuelIntegration()
		{
			this.ViewToIntegrate.GraphPane.CurveList.Add(this._Editor);
			this.bIsAutoInt = false;
			this.ShowOnlineHelp(new ManuellBaselineHelp());
		}

		/// <summary>
		/// Returns early if no view is bound yet. Otherwise it takes the editor off the graph and
		/// clears the manual tool buttons, so the automatic integration is shown on its own.
		/// </summary>
		private void OnAutoIntegrationClicked()
		{
			if (this.ViewToIntegrate == null)
			{
				return;
			}
			try
			{
				this.ViewToIntegrate.GraphPane.CurveList.Remove(this._Editor);
				this._ManualIntegration.UncheckAllButtons();
			}
			catch
			{
			}
			this.bIsAutoInt = true;
			if (this.ViewToIntegrate.OnlineHelp != null)
			{
				this.ViewToIntegrate.OnlineHelp.HideHelp();
			}
			this.ViewToIntegrate.Invalidate();
		}

		/// <summary>
		/// Redraws after undo so the restored baseline becomes visible; redo below follows the same
		/// pattern.
		/// </summary>
		private void OnBaseLineUndoClicked(object sender, EventArgs e)
		{
			this._Editor.Undo();
			this.ViewToIntegrate.Invalidate();
		}

		private void OnBaselineRedoClicked(object sender, EventArgs e)
		{
			this._Editor.Redo();
			this.ViewToIntegrate.Invalidate();
		}

		/// <summary>
		/// With Cancel clear, a new-baseline tool starts and its help is shown. With Cancel set,
		/// the editor goes back to EditBaseline and the help is hidden. The lot, shoulder,
		/// tangent-skim and delete handlers below follow the same pattern.
		/// </summary>
		private void OnNewBaselineClicked(object sender, EventArgs e)
		{
			// The manual toolbar must raise this event with InregrationParameterEventArgs,
			// otherwise the cast throws.
			InregrationParameterEventArgs inregrationParameterEventArgs = (InregrationParameterEventArgs)e;
			if (!inregrationParameterEventArgs.Cancel)
			{
				this._Editor.NewBaseline();
				this.ShowOnlineHelp(new BaselineHelp());
				return;
			}
			this._Editor.EditBaseline();
			if (this.ViewToIntegrate != null)
			{
				this.ViewToIntegrate.Invalidate();
				if (this.ViewToIntegrate.OnlineHelp != null)
				{
					this.ViewToIntegrate.OnlineHelp.HideHelp();
				}
			}
		}

		/// <summary>
		/// Each handler is removed before it is added, so repeated calls leave exactly one
		/// subscription per event. Key presses in the help windows then still reach the manual
		/// toolbar's shortcuts. Failures are swallowed, so missing help never blocks a tool.
		/// </summary>
		private void ShowOnlineHelp(Control c)
		{
			try
			{
				if (this.ViewToIntegrate.OnlineHelp != null)
				{
					this.ViewToIntegrate.OnlineHelp.PreviewKeyDown -= new PreviewKeyDownEventHandler(this.OnlineHelp_PreviewKeyDown);
					this.ViewToIntegrate.OnlineHelp.PreviewKeyDown += new PreviewKeyDownEventHandler(this.OnlineHelp_PreviewKeyDown);
					this.ViewToIntegrate.OnlineHelp.ToolTipForm.PreviewKeyDown -= new PreviewKeyDownEventHandler(this.ToolTipForm_PreviewKeyDown);
					this.ViewToIntegrate.OnlineHelp.ToolTipForm.PreviewKeyDown += new PreviewKeyDownEventHandler(this.ToolTipForm_PreviewKeyDown);
					this.ViewToIntegrate.OnlineHelp.ToolTipForm.AddTemporaryHelp(c);
					this.ViewToIntegrate.OnlineHelp.ShowHelp();
					this.ViewToIntegrate.OnlineHelp.ToolTipForm.AutoHide();
					this.ViewToIntegrate.OnlineHelp.ToolTipForm.KeepInformationAlive = true;
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Forwards keys pressed while the help has focus to the manual toolbar's function keys.
		/// </summary>
		private void OnlineHelp_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			this._ManualIntegration.OnFunctionButtonKeyDown(sender, e);
		}

		private void ToolTipForm_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			this._ManualIntegration.OnFunctionButtonKeyDown(sender, e);
		}

		private void OnNewLotClicked(object sender, EventArgs e)
		{
			InregrationParameterEventArgs inregrationParameterEventArgs = (InregrationParameterEventArgs)e;
			if (!inregrationParameterEventArgs.Cancel)
			{
				this._Editor.NewLot();
				this.ShowOnlineHelp(new LotHelp());
				return;
			}
			this._Editor.EditBaseline();
			if (this.ViewToIntegrate != null)
			{
				this.ViewToIntegrate.Invalidate();
				if (this.ViewToIntegrate.OnlineHelp != null)
				{
					this.ViewToIntegrate.OnlineHelp.HideHelp();
				}
			}
		}

		private void OnNewShoulderClicked(object sender, EventArgs e)
		{
			InregrationParameterEventArgs inregrationParameterEventArgs = (InregrationParameterEventArgs)e;
			if (!inregrationParameterEventArgs.Cancel)
			{
				this._Editor.NewExpSkim();
				this.ShowOnlineHelp(new ExpSkimHelp());
				return;
			}
			this._Editor.EditBaseline();
			if (this.ViewToIntegrate != null)
			{
				this.ViewToIntegrate.Invalidate();
				if (this.ViewToIntegrate.OnlineHelp != null)
				{
					this.ViewToIntegrate.OnlineHelp.HideHelp();
				}
			}
		}

		private void OnNewTanShoulderClicked(object sender, EventArgs e)
		{
			InregrationParameterEventArgs inregrationParameterEventArgs = (InregrationParameterEventArgs)e;
			if (!inregrationParameterEventArgs.Cancel)
			{
				this._Editor.NewTnSkim();
				this.ShowOnlineHelp(new TanSkimHelp());
				return;
			}
			this._Editor.EditBaseline();
			if (this.ViewToIntegrate != null)
			{
				this.ViewToIntegrate.Invalidate();
				if (this.ViewToIntegrate.OnlineHelp != null)
				{
					this.ViewToIntegrate.OnlineHelp.HideHelp();
				}
			}
		}

		/// <summary>
		/// Removes the selected baseline part, then calls DeleteAction on the editor before
		/// redrawing.
		/// </summary>
		private void OnDeleteBaselineClicked(object sender, EventArgs e)
		{
			InregrationParameterEventArgs inregrationParameterEventArgs = (InregrationParameterEventArgs)e;
			if (!inregrationParameterEventArgs.Cancel)
			{
				this._Editor.DeleteCurrentBaseLinePart();
				this._Editor.DeleteAction();
				this.ViewToIntegrate.Invalidate();
				return;
			}
			this._Editor.EditBaseline();
			if (this.ViewToIntegrate != null)
			{
				this.ViewToIntegrate.Invalidate();
				if (this.ViewToIntegrate.OnlineHelp != null)
				{
					this.ViewToIntegrate.OnlineHelp.HideHelp();
				}
			}
		}

		/// <summary>
		/// On failure the user is told to delete the parts by hand instead of the exception
		/// propagating.
		/// </summary>
		private void OnDeleteAllClicked(object sender, EventArgs e)
		{
			try
			{
				this._Editor.DeleteAllBaseLineParts();
				this.ViewToIntegrate.Invalidate();
			}
			catch (Exception)
			{
				MessageBox.Show(this, "Error while deleting all Baselineparts, please delete them manuell.");
			}
		}

		/// <summary>
		/// In manual mode the editor's baseline is saved to the file before OnReintegrate is
		/// raised. If SavePeakArray throws, the handler is not raised and the exception leaves this
		/// click handler. Afterwards the selection is cleared and the help is hidden.
		/// </summary>
		private void OnReintegrationClicked(object sender, EventArgs e)
		{
			if (!this.bIsAutoInt)
			{
				List<PeakArray.PeakArrayPoint> saveablePeakArray = this._Editor.GetSaveablePeakArray();
				this.SavePeakArray(saveablePeakArray, (int)this._AffiliatedChromTrack.Header.channel);
			}
			if (this._ReintegrateHandler != null)
			{
				this._ReintegrateHandler(this.bIsAutoInt, true);
			}
			this._Editor.DeSelect();
			if (this.ViewToIntegrate.OnlineHelp != null)
			{
				this.ViewToIntegrate.OnlineHelp.HideHelp();
			}
			this.ViewToIntegrate.Invalidate();
		}

		/// <summary>
		/// Hiding the form also hides the view's help. The try absorbs the case where no view is
		/// bound.
		/// </summary>
		private void OnVisibleChanged(object sender, EventArgs e)
		{
			if (!base.Visible)
			{
				try
				{
					this.ViewToIntegrate.OnlineHelp.HideHelp();
				}
				catch (Exception)
				{
				}
			}
		}

		/// <summary>
		/// Converts each point's X from minutes into a sample index, rounded to the nearest sample,
		/// and keeps Code, Type, Y and Y2, with 0 in the fourth field. Example: X 1.5 with slirt
		/// 100 gives 900.5, stored as 900. Any nonzero status from the container becomes an
		/// exception.
		/// </summary>
		private void SavePeakArray(List<PeakArray.PeakArrayPoint> BaseLine, int nChannel)
		{
			List<PeakArrayEntry> list = new List<PeakArrayEntry>();
			for (int i = 0; i < BaseLine.Count; i++)
			{
				list.Add(new PeakArrayEntry(BaseLine[i].Code, BaseLine[i].Type, (uint)((float)BaseLine[i].X * 60000f / (float)this._AffiliatedChromTrack.Header.slirt + 0.5f), 0f, BaseLine[i].Y, BaseLine[i].Y2));
			}
			PeakDataContainer peakDataContainer = new PeakDataContainer(this.FileNameToSave, null);
			if (peakDataContainer.SavePeakArray(list, nChannel, "Baseline") != 0u)
			{
				throw new Exception("Can not save Baseline");
			}
		}

		/// <summary>
		/// Only asks subscribers to show the parameter page; nothing is edited here.
		/// </summary>
		private void OnEditIntegrationParameterClicked(object sender, EventArgs e)
		{
			if (this._GotoParameterPageHandler != null)
			{
				this._GotoParameterPageHandler();
			}
		}

		/// <summary>
		/// Clicking the same parameter again keeps the running edit, while a different one is
		/// settled first. While the edit runs, parameter editing in the method view and the
		/// Reintegration button are disabled. Values range from 0.1 to 9999 on an extra exponent
		/// axis with exponent 0.25, which spreads small sensitivities over more of the height.
		/// </summary>
		private void OnGraficEditSlopeSense(object sender, EventArgs e)
		{
			this.ShowOnlineHelp(new IntegrationParameterHelp());
			if (this._FileControlReference != null)
			{
				this._FileControlReference.GoToCurrentChromatogram(null);
			}
			if (this._CurrentParameterEdit != null)
			{
				if (this._CurrentParameterEdit.ParameterType == Integration.SLOPESENSITIVITY)
				{
					return;
				}
				this.StopParameterEdit();
			}
			if (this._FileControlReference != null)
			{
				this._FileControlReference.CurrentMethodView.MethodCtrl.EnableIntegrationparamterEditing(false);
			}
			this._CurrentParameterEdit = new IntegrationParameterValueEditor(Integration.SLOPESENSITIVITY, this.GetParameter(Integration.SLOPESENSITIVITY), 0.1f, 9999f);
			this._CurrentParameterEdit.OnParameterChanged += new IntegrationParameterValueEditor.ParameterChanged(this.c_OnParameterChanged);
			this._CurrentParameterEditAxis = new YAxis(this.ViewToIntegrate.GraphPane.YAxis);
			this._CurrentParameterEditAxis.Title.Text = "Slope Sensitivity";
			this._CurrentParameterEditAxis.Type = AxisType.Exponent;
			this._CurrentParameterEditAxis.Scale.Exponent = 0.25;
			this._CurrentParameterEditAxis.Scale.Min = 0.0;
			this._CurrentParameterEditAxis.Scale.Max = 10000.0;
			this._CurrentParameterEditAxis.Scale.MaxGrace = 9999.0;
			this._CurrentParameterEditAxis.Scale.MinGrace = 0.1;
			this._CurrentParameterEditAxis.IsPanable = false;
			this._CurrentParameterEditAxis.IsZoomable = false;
			this._CurrentParameterEditAxis.MinorGrid.IsVisible = false;
			this._CurrentParameterEditAxis.MajorGrid.IsVisible = false;
			this._CurrentParameterEditAxis.TitleLocationOffset = 60f;
			// Index 1 ties the curve to the axis added just below, which becomes the second entry
			// of YAxisList when the pane has only its main Y axis.
			this._CurrentParameterEdit.YAxisIndex = 1;
			this.ViewToIntegrate.GraphPane.YAxisList.Add(this._CurrentParameterEditAxis);
			this.ViewToIntegrate.GraphPane.CurveList.Add(this._CurrentParameterEdit);
			this.ViewToIntegrate.AxisChange();
			this.ViewToIntegrate.Invalidate();
			this._bParameterEdited = false;
			this.DisableIntegration();
		}

		/// <summary>
		/// Edits the max-baseline level directly on the main Y axis, with values from 0 to 9999. No
		/// extra axis is added, which is why _CurrentParameterEditAxis is reset to null.
		/// </summary>
		private void OnGraficEditMaxBaseline(object sender, EventArgs e)
		{
			this.ShowOnlineHelp(new IntegrationParameterHelp());
			if (this._FileControlReference != null)
			{
				this._FileControlReference.GoToCurrentChromatogram(null);
			}
			if (this._CurrentParameterEdit != null)
			{
				if (this._CurrentParameterEdit.ParameterType == Integration.MAXBASELINELEVEL)
				{
					return;
				}
				this.StopParameterEdit();
			}
			List<IntegrationParameterValueEditor.Parameter> parameter = this.GetParameter(Integration.MAXBASELINELEVEL);
			this._CurrentParameterEdit = new IntegrationParameterValueEditor(Integration.MAXBASELINELEVEL, parameter, 0f, 9999f);
			this._CurrentParameterEdit.OnParameterChanged += new IntegrationParameterValueEditor.ParameterChanged(this.c_OnParameterChanged);
			// Raises the main axis maximum so that every existing value (fTimeValue) lies inside
			// the plotted range.
			for (int i = 0; i < parameter.Count; i++)
			{
				this.ViewToIntegrate.GraphPane.YAxis.Scale.Max = Math.Max(this.ViewToIntegrate.GraphPane.YAxis.Scale.Max, (double)parameter[i].fTimeValue);
			}
			this._CurrentParameterEditAxis = null;
			this.ViewToIntegrate.GraphPane.CurveList.Add(this._CurrentParameterEdit);
			this.ViewToIntegrate.AxisChange();
			this.ViewToIntegrate.Invalidate();
			this._bParameterEdited = false;
			this.DisableIntegration();
		}

		/// <summary>
		/// Skim-ratio edit from 0 to 20 on its own axis. The axis starts at -1 so that a value of 0
		/// is not drawn on the bottom edge.
		/// </summary>
		private void OnGraficEditSkimRatio(object sender, EventArgs e)
		{
			this.ShowOnlineHelp(new IntegrationParameterHelp());
			if (this._FileControlReference != null)
			{
				this._FileControlReference.GoToCurrentChromatogram(null);
			}
			if (this._CurrentParameterEdit != null)
			{
				if (this._CurrentParameterEdit.ParameterType == Integration.SKIMRATIO)
				{
					return;
				}
				this.StopParameterEdit();
			}
			if (this._FileControlReference != null)
			{
				this._FileControlReference.CurrentMethodView.MethodCtrl.EnableIntegrationparamterEditing(false);
			}
			this._CurrentParameterEdit = new IntegrationParameterValueEditor(Integration.SKIMRATIO, this.GetParameter(Integration.SKIMRATIO), 0f, 20f);
			this._CurrentParameterEdit.OnParameterChanged += new IntegrationParameterValueEditor.ParameterChanged(this.c_OnParameterChanged);
			// Gives the editor the integers 0 to 20 as its fixed values.
			this._CurrentParameterEdit.FixedValues = new float[]
			{
				0f,
				1f,
				2f,
				3f,
				4f,
				5f,
				6f,
				7f,
				8f,
				9f,
				10f,
				11f,
				12f,
				13f,
				14f,
				15f,
				16f,
				17f,
				18f,
				19f,
				20f
			};
			this._CurrentParameterEditAxis = new YAxis(this.ViewToIntegrate.GraphPane.YAxis);
			this._CurrentParameterEditAxis.Title.Text = "Skim Ratio";
			this._CurrentParameterEditAxis.Scale.Min = -1.0;
			this._CurrentParameterEditAxis.Scale.Max = 20.0;
			this._CurrentParameterEditAxis.IsPanable = false;
			this._CurrentParameterEditAxis.IsZoomable = false;
			this._CurrentParameterEditAxis.MinorGrid.IsVisible = false;
			this._CurrentParameterEditAxis.MajorGrid.IsVisible = false;
			this._CurrentParameterEditAxis.TitleLocationOffset = 35f;
			this._CurrentParameterEdit.YAxisIndex = 1;
			this.ViewToIntegrate.GraphPane.YAxisList.Add(this._CurrentParameterEditAxis);
			this.ViewToIntegrate.GraphPane.CurveList.Add(this._CurrentParameterEdit);
			this.ViewToIntegrate.AxisChange();
			this.ViewToIntegrate.Invalidate();
			this._bParameterEdited = false;
			this.DisableIntegration();
		}

		/// <summary>
		/// Filter-factor edit, stored under the PEAKPARAMETER function code, with the odd values 3
		/// to 15 as fixed values on a 0 to 20 axis.
		/// </summary>
		private void OnGraficEditFilterFactor(object sender, EventArgs e)
		{
			this.ShowOnlineHelp(new IntegrationParameterHelp());
			if (this._FileControlReference != null)
			{
				this._FileControlReference.GoToCurrentChromatogram(null);
			}
			if (this._CurrentParameterEdit != null)
			{
				if (this._CurrentParameterEdit.ParameterType == Integration.PEAKPARAMETER)
				{
					return;
				}
				this.StopParameterEdit();
			}
			if (this._FileControlReference != null)
			{
				this._FileControlReference.CurrentMethodView.MethodCtrl.EnableIntegrationparamterEditing(false);
			}
			this._CurrentParameterEdit = new IntegrationParameterValueEditor(Integration.PEAKPARAMETER, this.GetParameter(Integration.PEAKPARAMETER), 0f, 20f);
			this._CurrentParameterEdit.FixedValues = new float[]
			{
				3f,
				5f,
				7f,
				9f,
				11f,
				13f,
				15f
			};
			this._CurrentParameterEdit.OnParameterChanged += new IntegrationParameterValueEditor.ParameterChanged(this.c_OnParameterChanged);
			this._CurrentParameterEditAxis = new YAxis(this.ViewToIntegrate.GraphPane.YAxis);
			this._CurrentParameterEditAxis.Title.Text = "Filter Factor";
			this._CurrentParameterEditAxis.Scale.Min = 0.0;
			this._CurrentParameterEditAxis.Scale.Max = 20.0;
			this._CurrentParameterEditAxis.IsPanable = false;
			this._CurrentParameterEditAxis.IsZoomable = false;
			this._CurrentParameterEditAxis.MinorGrid.IsVisible = false;
			this._CurrentParameterEditAxis.MajorGrid.IsVisible = false;
			this._CurrentParameterEditAxis.TitleLocationOffset = 35f;
			this._CurrentParameterEdit.YAxisIndex = 1;
			this.ViewToIntegrate.GraphPane.YAxisList.Add(this._CurrentParameterEditAxis);
			this.ViewToIntegrate.GraphPane.CurveList.Add(this._CurrentParameterEdit);
			this.ViewToIntegrate.AxisChange();
			this.ViewToIntegrate.Invalidate();
			this._bParameterEdited = false;
			this.DisableIntegration();
		}

		/// <summary>
		/// Window edit for inhibit periods. Each entry's Time is a window start and its Value is
		/// the window end. The existing windows, sorted by time, are loaded into both
		/// _EditingWindows and the adder so their indices match. The adder's callbacks then keep
		/// the list in step with the graph.
		/// </summary>
		private void OnGraficEditInhibit(object sender, EventArgs e)
		{
			this.ShowOnlineHelp(new IntegrationParameterWindowHelp());
			if (this._FileControlReference != null)
			{
				this._FileControlReference.GoToCurrentChromatogram(null);
			}
			if (this._CurrentWindowParameterEdit != null)
			{
				if ((int)this._CurrentWindowParameterEdit.Tag == Integration.INTEGRATEINHIBIT)
				{
					return;
				}
				this.StopParameterEdit();
			}
			if (this._FileControlReference != null)
			{
				this._FileControlReference.CurrentMethodView.MethodCtrl.EnableIntegrationparamterEditing(false);
			}
			this._CurrentWindowParameterEdit = new PeakWindowAdder();
			this._CurrentWindowParameterEdit.Tag = Integration.INTEGRATEINHIBIT;
			this._CurrentWindowParameterEdit.OnAddNewWindow += new PeakWindowAdder.AddNewWindow(this.OnAddParenterWindow);
			this._CurrentWindowParameterEdit.OnPeakWindowChanged += new PeakWindowAdder.PeakWindowChanged(this.OnParameterWindowChanged);
			this._CurrentWindowParameterEdit.OnDeleteWindow += new PeakWindowAdder.DeleteWindow(this.OnParameterWindowDelete);
			this._EditingWindows = this.GetParameter(Integration.INTEGRATEINHIBIT);
			for (int i = 0; i < this._EditingWindows.Count; i++)
			{
				this._CurrentWindowParameterEdit.AddPeakWindos(this._EditingWindows[i].fTime, this._EditingWindows[i].fTimeValue);
			}
			this.ViewToIntegrate.GraphPane.CurveList.Add(this._CurrentWindowParameterEdit);
			this.ViewToIntegrate.AxisChange();
			this.ViewToIntegrate.Invalidate();
			this._bParameterEdited = false;
			this.DisableIntegration();
		}

		/// <summary>
		/// Same window edit as inhibit, but for negative-peak windows under NEGATIVPEAK.
		/// </summary>
		private void OnEditNegative(object sender, EventArgs e)
		{
			this.ShowOnlineHelp(new IntegrationParameterWindowHelp());
			if (this._FileControlReference != null)
			{
				this._FileControlReference.GoToCurrentChromatogram(null);
			}
			if (this._CurrentWindowParameterEdit != null)
			{
				if ((int)this._CurrentWindowParameterEdit.Tag == Integration.NEGATIVPEAK)
				{
					return;
				}
				this.StopParameterEdit();
			}
			if (this._FileControlReference != null)
			{
				this._FileControlReference.CurrentMethodView.MethodCtrl.EnableIntegrationparamterEditing(false);
			}
			this._CurrentWindowParameterEdit = new PeakWindowAdder();
			this._CurrentWindowParameterEdit.Tag = Integration.NEGATIVPEAK;
			this._CurrentWindowParameterEdit.OnAddNewWindow += new PeakWindowAdder.AddNewWindow(this.OnAddParenterWindow);
			this._CurrentWindowParameterEdit.OnPeakWindowChanged += new PeakWindowAdder.PeakWindowChanged(this.OnParameterWindowChanged);
			this._CurrentWindowParameterEdit.OnDeleteWindow += new PeakWindowAdder.DeleteWindow(this.OnParameterWindowDelete);
			this._EditingWindows = this.GetParameter(Integration.NEGATIVPEAK);
			for (int i = 0; i < this._EditingWindows.Count; i++)
			{
				this._CurrentWindowParameterEdit.AddPeakWindos(this._EditingWindows[i].fTime, this._EditingWindows[i].fTimeValue);
			}
			this.ViewToIntegrate.GraphPane.CurveList.Add(this._CurrentWindowParameterEdit);
			this.ViewToIntegrate.AxisChange();
			this.ViewToIntegrate.Invalidate();
			this._bParameterEdited = false;
			this.DisableIntegration();
		}

		/// <summary>
		/// Same window edit as inhibit, but for reference-area windows under REFERENCE_AREA.
		/// </summary>
		private void OnEditReferenceArea(object sender, EventArgs e)
		{
			this.ShowOnlineHelp(new IntegrationParameterWindowHelp());
			if (this._FileControlReference != null)
			{
				this._FileControlReference.GoToCurrentChromatogram(null);
			}
			if (this._CurrentWindowParameterEdit != null)
			{
				if ((int)this._CurrentWindowParameterEdit.Tag == Integration.REFERENCE_AREA)
				{
					return;
				}
				this.StopParameterEdit();
			}
			if (this._FileControlReference != null)
			{
				this._FileControlReference.CurrentMethodView.MethodCtrl.EnableIntegrationparamterEditing(false);
			}
			this._CurrentWindowParameterEdit = new PeakWindowAdder();
			this._CurrentWindowParameterEdit.Tag = Integration.REFERENCE_AREA;
			this._CurrentWindowParameterEdit.OnAddNewWindow += new PeakWindowAdder.AddNewWindow(this.OnAddParenterWindow);
			this._CurrentWindowParameterEdit.OnPeakWindowChanged += new PeakWindowAdder.PeakWindowChanged(this.OnParameterWindowChanged);
			this._CurrentWindowParameterEdit.OnDeleteWindow += new PeakWindowAdder.DeleteWindow(this.OnParameterWindowDelete);
			this._EditingWindows = this.GetParameter(Integration.REFERENCE_AREA);
			for (int i = 0; i < this._EditingWindows.Count; i++)
			{
				this._CurrentWindowParameterEdit.AddPeakWindos(this._EditingWindows[i].fTime, this._EditingWindows[i].fTimeValue);
			}
			this.ViewToIntegrate.GraphPane.CurveList.Add(this._CurrentWindowParameterEdit);
			this.ViewToIntegrate.AxisChange();
			this.ViewToIntegrate.Invalidate();
			this._bParameterEdited = false;
			this.DisableIntegration();
		}

		/// <summary>
		/// The index comes from the adder and is applied directly to _EditingWindows, which relies
		/// on both keeping the same order.
		/// </summary>
		private void OnParameterWindowChanged(int nIndex, float start, float end)
		{
			this._EditingWindows[nIndex].fTime = start;
			this._EditingWindows[nIndex].fTimeValue = end;
		}

		/// <summary>
		/// Adds the window to both the list and the adder, so both grow by one at the same index.
		/// </summary>
		private void OnAddParenterWindow(float start, float end)
		{
			this._EditingWindows.Add(new IntegrationParameterValueEditor.Parameter(start, end));
			this._CurrentWindowParameterEdit.AddPeakWindos(start, end);
		}

		/// <summary>
		/// Removes the same index the adder removed, which keeps both in step.
		/// </summary>
		private void OnParameterWindowDelete(int nIndex)
		{
			this._EditingWindows.RemoveAt(nIndex);
		}

		/// <summary>
		/// Does nothing when no edit is running. Otherwise Yes saves the edit into the method and
		/// No discards it. In both cases the automatic toolbar is told that the edit ended from
		/// outside.
		/// </summary>
		public void StopParameterEdit()
		{
			if (this._CurrentParameterEdit != null || this._CurrentWindowParameterEdit != null)
			{
				if (MessageBox.Show(this, this.rm.GetString("IntegrationEditingRun"), "Reprocess", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					this.SaveParameter();
				}
				else
				{
					this.RefuseParamter();
				}
				this._AutomaticIntegration.EditingExternalCanceled();
			}
		}

		private void OnDiscardParameter(object sender, EventArgs e)
		{
			this.RefuseParamter();
		}

		/// <summary>
		/// Previews have already rolled the method back, so only the plot has to be redrawn: it is
		/// reintegrated from the restored parameters if any preview changed it.
		/// </summary>
		private void RefuseParamter()
		{
			this.RemoverGraifcParmaterEditor();
			if (this._ReintegrateHandler != null && this._bParameterEdited)
			{
				this._ReintegrateHandler(true, true);
			}
		}

		private void OnConfirmParameter(object sender, EventArgs e)
		{
			this.SaveParameter();
		}

		/// <summary>
		/// Removes the editor curves and the extra axis and clears all three fields. The
		/// Reintegration button and method parameter editing are re-enabled even if the graph
		/// cleanup throws.
		/// </summary>
		private void RemoverGraifcParmaterEditor()
		{
			try
			{
				if (this._CurrentParameterEdit != null)
				{
					this.ViewToIntegrate.GraphPane.CurveList.Remove(this._CurrentParameterEdit);
				}
				if (this._CurrentWindowParameterEdit != null)
				{
					this.ViewToIntegrate.GraphPane.CurveList.Remove(this._CurrentWindowParameterEdit);
				}
				if (this._CurrentParameterEditAxis != null)
				{
					this.ViewToIntegrate.GraphPane.YAxisList.Remove(this._CurrentParameterEditAxis);
				}
				this._CurrentParameterEdit = null;
				this._CurrentParameterEditAxis = null;
				this._CurrentWindowParameterEdit = null;
				this.ViewToIntegrate.AxisChange();
				this.ViewToIntegrate.Invalidate();
				if (this.ViewToIntegrate.OnlineHelp != null)
				{
					this.ViewToIntegrate.OnlineHelp.HideHelp();
				}
			}
			catch (Exception)
			{
			}
			this.ActivateIntegration();
			if (this._FileControlReference != null)
			{
				this._FileControlReference.CurrentMethodView.MethodCtrl.EnableIntegrationparamterEditing(true);
			}
		}

		/// <summary>
		/// Commits with bRestoreOldParameter false, so the method keeps the new values and the
		/// reintegration counts as committed. A value edit takes precedence over a window edit.
		/// </summary>
		private void SaveParameter()
		{
			if (this._CurrentParameterEdit != null)
			{
				this.ReintegrateAndUpdate(this._CurrentParameterEdit.ParameterType, this._CurrentParameterEdit.Integration, false);
			}
			else if (this._CurrentWindowParameterEdit != null)
			{
				this.ReintegrateAndUpdate((int)this._CurrentWindowParameterEdit.Tag, this._EditingWindows, false);
			}
			this.RemoverGraifcParmaterEditor();
		}

		/// <summary>
		/// Collects the current channel's entries with the given function code as (Time, Value)
		/// pairs, sorted by CompareParameter. It uses _FileControlReference without a null check,
		/// so SetView must have bound a file control. Sort failures leave the list in method order.
		/// </summary>
		private List<IntegrationParameterValueEditor.Parameter> GetParameter(int nFunction)
		{
			List<IntegrationParameterValueEditor.Parameter> list = new List<IntegrationParameterValueEditor.Parameter>();
			List<SolbeVo.Method.Integration> integration = this._FileControlReference.CurrentMethod.ChannelConfig[(int)(this._AffiliatedChromTrack.Header.channel - 1)].Integration;
			for (int i = 0; i < integration.Count; i++)
			{
				if (integration[i].FunctionTyp == nFunction)
				{
					list.Add(new IntegrationParameterValueEditor.Parameter(integration[i].Time, integration[i].Value));
				}
			}
			try
			{
				list.Sort(new Comparison<IntegrationParameterValueEditor.Parameter>(IntegrationParameterValueEditor.CompareParameter));
			}
			catch (Exception)
			{
			}
			return list;
		}

		/// <summary>
		/// Live preview from the value editor: the change is integrated and shown, then the method
		/// is put back.
		/// </summary>
		private void c_OnParameterChanged(int ParameterType, List<IntegrationParameterValueEditor.Parameter> ParameterList)
		{
			this.ReintegrateAndUpdate(ParameterType, ParameterList, true);
		}

		/// <summary>
		/// Replaces every entry of ParameterType in the channel's list and re-sorts the list by
		/// time. Example: slope entries at 0 and 5 min plus a skim entry at 3, with a new slope
		/// list [(0,50),(2,80)], give the order slope 0, slope 2, skim 3. The result is pushed to
		/// the file control and reintegrated. For previews the earlier list is then restored.
		/// </summary>
		private void ReintegrateAndUpdate(int ParameterType, List<IntegrationParameterValueEditor.Parameter> ParameterList, bool bRestoreOldParameter)
		{
			if (this._FileControlReference == null)
			{
				return;
			}
			List<SolbeVo.Method.Integration> integration = this._FileControlReference.CurrentMethod.ChannelConfig[(int)(this._AffiliatedChromTrack.Header.channel - 1)].Integration;
			List<SolbeVo.Method.Integration> list = new List<SolbeVo.Method.Integration>();
			List<SolbeVo.Method.Integration> list2 = new List<SolbeVo.Method.Integration>();
			// Shallow snapshot of the entry references taken before the list is changed. Restoring
			// it brings back the removed entries themselves.
			list.AddRange(integration);
			for (int i = 0; i < integration.Count; i++)
			{
				if (integration[i].FunctionTyp == ParameterType)
				{
					list2.Add(integration[i]);
				}
			}
			// Entries are collected first and removed afterwards, because removing them inside the
			// index loop would skip neighbours.
			foreach (SolbeVo.Method.Integration current in list2)
			{
				integration.Remove(current);
			}
			for (int i = 0; i < ParameterList.Count; i++)
			{
				integration.Add(new SolbeVo.Method.Integration(ParameterList[i].fTime, ParameterType, ParameterList[i].fTimeValue));
			}
			try
			{
				integration.Sort(new Comparison<SolbeVo.Method.Integration>(this.CompareIntegration));
			}
			catch (Exception)
			{
			}
			this._FileControlReference.UpdateIntegrationParameter((int)this._AffiliatedChromTrack.Header.channel, integration);
			if (this._ReintegrateHandler != null)
			{
				// The second argument is true only for committed changes.
				this._ReintegrateHandler(true, !bRestoreOldParameter);
			}
			// The method is restored only after the reintegration has used the new values, so the
			// plot shows the preview while the method is unchanged.
			if (bRestoreOldParameter)
			{
				this._FileControlReference.UpdateIntegrationParameter((int)this._AffiliatedChromTrack.Header.channel, list);
			}
			this.ViewToIntegrate.Invalidate();
			this._bParameterEdited = true;
		}

		/// <summary>
		/// Orders entries by Time only. List.Sort is not stable, so entries with equal times may
		/// change their relative order.
		/// </summary>
		private int CompareIntegration(SolbeVo.Method.Integration x, SolbeVo.Method.Integration y)
		{
			if (x.Time < y.Time)
			{
				return -1;
			}
			if (x.Time > y.Time)
			{
				return 1;
			}
			return 0;
		}

		/// <summary>
		/// Called when a graphic edit starts, so a reintegration cannot run while parameters are
		/// half edited.
		/// </summary>
		public void DisableIntegration()
		{
			this.ReintegrationButton.Enabled = false;
		}

		public void ActivateIntegration()
		{
			this.ReintegrationButton.Enabled = true;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the Reintegration button and the image list from resources. It also hooks
		/// VisibleChanged, and hooks FormClosing so that a user close turns into a hide.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(IntegrationToolBarForm));
			this.ReintegrationButton = new Button();
			this.ButtonImages = new ImageList(this.components);
			base.SuspendLayout();
			this.ReintegrationButton.AccessibleDescription = null;
			this.ReintegrationButton.AccessibleName = null;
			componentResourceManager.ApplyResources(this.ReintegrationButton, "ReintegrationButton");
			this.ReintegrationButton.BackgroundImage = null;
			this.ReintegrationButton.Font = null;
			this.ReintegrationButton.Name = "ReintegrationButton";
			this.ReintegrationButton.UseVisualStyleBackColor = true;
			this.ReintegrationButton.Click += new EventHandler(this.OnReintegrationClicked);
			this.ButtonImages.ImageStream = (ImageListStreamer)componentResourceManager.GetObject("ButtonImages.ImageStream");
			Resources.FillBlank(this.ButtonImages, 12);
			this.ButtonImages.TransparentColor = Color.Fuchsia;
			this.ButtonImages.Images.SetKeyName(0, "Redo.bmp");
			this.ButtonImages.Images.SetKeyName(1, "Undo.bmp");
			this.ButtonImages.Images.SetKeyName(2, "AutoIntegration.bmp");
			this.ButtonImages.Images.SetKeyName(3, "ManuelIntegration.bmp");
			this.ButtonImages.Images.SetKeyName(4, "NextSel.bmp");
			this.ButtonImages.Images.SetKeyName(5, "PrevSel.bmp");
			this.ButtonImages.Images.SetKeyName(6, "NewTanSkim.bmp");
			this.ButtonImages.Images.SetKeyName(7, "DelAll.bmp");
			this.ButtonImages.Images.SetKeyName(8, "DelCurSel.bmp");
			this.ButtonImages.Images.SetKeyName(9, "NewBaseline.bmp");
			this.ButtonImages.Images.SetKeyName(10, "NewExpSkim.bmp");
			this.ButtonImages.Images.SetKeyName(11, "NewLot.bmp");
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			componentResourceManager.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackgroundImage = null;
			base.Controls.Add(this.ReintegrationButton);
			this.Font = null;
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.Icon = null;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			base.Name = "IntegrationToolBarForm";
			this.ShowInTaskbar = false;
			this.VisibleChanged += new EventHandler(this.OnVisibleChanged);
			base.FormClosing += new FormClosingEventHandler(this.OnClosing);
			base.ResumeLayout(false);
		}
	}
}
