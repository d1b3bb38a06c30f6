/*
 * Draws live detector signals for up to ten channels in a ZedGraph chart and switches between two
 * views: rolling baseline tracks before a run and per-channel acquisition curves during it. The
 * owner calls InitAcusition once, feeds samples through AddPoint, and repaints with ViewBuffer. It
 * brackets each run with StartAcquisiton and StopAcquisition, which hide or show the baseline
 * curves, the peak-window overlays and the optional reference chromatogram. All X values are
 * minutes, computed as sample index × _fSlirt / 60000. The reference chromatogram and the
 * per-channel peak-window flags persist in a per-user registry key and are restored in the
 * constructor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.IO;
using System.Resources;

using System.Xml.Serialization;
using Microsoft.Win32;

using RALRONEX;
using QuasaLix;
using SolbeVo;
using ChrRuntime.Properties;
using ChrPlug;


using ZedGraph;


using LorsaRia;

using EvtaVan;
using System.Xml.Schema;
using SolbeVo.Chromatogramm;
using ChrVisual.ZedGraphAccessories;

namespace ChrRuntime
{
	public partial class AquiForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Marker in LastMv for a channel that has received no sample yet; UpdateMvInStatusBar
		/// skips those entries.
		/// </summary>
		private const float NoIput = 100000f;
		/// <summary>
		/// Most recent value per channel (index = channel − 1), shown in the status bar.
		/// </summary>
		private float[] LastMv;
		public AquiDataControl myCreater;
		private ZedGraphControl _TrackView;
		/// <summary>
		/// Indexed by channel − 1; a null slot means the channel was not set up by InitAcusition.
		/// </summary>
		private BaseLineData[] _BaseLineTracks;
		private DisplayTyp _CurrentViewMode;
		/// <summary>
		/// Each curve's Tag holds its channel number as an int; SetAcquisitionTrackColor and
		/// StartAcquisiton rely on it.
		/// </summary>
		private List<LineItem> _AcqusitionTracks;
		private List<PeakWindow> _PeakWindows;
		private LineItem _ReferenceChromatogram;
		/// <summary>
		/// Time between samples, used as X = index × _fSlirt / 60000 minutes.
		/// </summary>
		private float _fSlirt;
		/// <summary>
		/// Width of the visible X window in minutes; _BaselineViewWnd keeps the baseline width so
		/// StopAcquisition can restore it after a run.
		/// </summary>
		private float _fViewWnd;
		private float _BaselineViewWnd;
		private bool _bAcquisitionRunning;
		private ZSkin _Skin;
		/// <summary>
		/// Channel number → whether its peak windows are drawn; filled from the menu items and the
		/// registry.
		/// </summary>
		private Dictionary<int, bool> _PeakWindowChannels;

		#region " Signal Display  "

		private void RefreshYTitle()
		{
			_TrackView.GraphPane.YAxis.Title.Text = GetYAxisTitle();
		}

		/// <summary>
		/// Uses the shared unit of all configured channels, "AU" when two channels differ, and "mV"
		/// when none has a unit. For example, units mV and mV give "mV", while mV and µA give "AU".
		/// </summary>
		private string GetYAxisTitle()
		{
			string Unit = "mV";
			string C = null;
			if (_BaseLineTracks != null)
			{
				for (int i = 0; i < _BaseLineTracks.Length; i++)
				{
					if (_BaseLineTracks[i] != null)
					{
						if (C == null)
						{
							C = _BaseLineTracks[i].ChannelUnit;
						}
						else if (C != _BaseLineTracks[i].ChannelUnit)
						{
							C = "AU";
							break;
						}
					}
				}
			}
			if (C != null)
			{
				Unit = C;
			}
			return string.Format(ResourceControl.GetString("ChromatogramYAxeCaptionDynamic"), Unit);
		}

		public BaseLineData[] Baseline
		{
			get
			{
				return _BaseLineTracks;
			}
		}

		/// <summary>
		/// _Skin is replaced before Load, so after a failed load the field holds the new, unloaded
		/// skin and nothing is applied to the chart.
		/// </summary>
		public void LoadSkin(string File)
		{
			string S = File;
			_Skin = new ZSkin();
			try
			{
				_Skin.Load(S);
			}
			catch (System.Exception)
			{
				return;
			}

			_Skin.ApplyOn(this._TrackView.GraphPane);
			// The chart does not use a second Y axis, whatever the skin sets.
			_TrackView.GraphPane.Y2Axis.IsVisible = false;

			SetBaselineTrackColor();
			SetAcquisitionTrackColor();
			SetPeakWndColors();
		}

		public ZSkin Skin
		{
			get
			{
				return _Skin;
			}
		}

		/// <summary>
		/// Expects _Skin to be set. The counter k only advances on configured channels, so the skin
		/// lists are used in order of present channels. For example, channels 1 and 3 get colour
		/// entries 0 and 1. Channels past the end of a list keep their current colour or width.
		/// </summary>
		private void SetBaselineTrackColor()
		{
			int k = 0;
			for (int i = 0; i < _BaseLineTracks.Length; ++i)
			{
				if (_BaseLineTracks[i] != null)
				{
					_BaseLineTracks[i].Line.Line.IsAntiAlias = this._Skin._AntiAliasChromatogram;
					_BaseLineTracks[i].Line.Line.IsSmooth = this._Skin._ChromatogramCurve;
					_BaseLineTracks[i].Line.Line.PointFilterMode = this._Skin._DisplayFilter;

					if (k < _Skin._ChromatogramColors.Length)
					{
						_BaseLineTracks[i].Line.Line.Color = _Skin._ChromatogramColors[k];
					}
					if (k < _Skin._ChromatogramWidth.Length)
					{
						_BaseLineTracks[i].Line.Line.Width = _Skin._ChromatogramWidth[k];
					}
					++k;
				}
			}
		}

		private void SetAcquisitionTrackColor()
		{
			try
			{
				if (_Skin != null)
				{
					for (int i = 0; i < _AcqusitionTracks.Count; ++i)
					{
						_AcqusitionTracks[i].Line.IsAntiAlias = this._Skin._AntiAliasChromatogram;
						_AcqusitionTracks[i].Line.IsSmooth = this._Skin._ChromatogramCurve;
						_AcqusitionTracks[i].Line.PointFilterMode = this._Skin._DisplayFilter;

						// Copies the colour and width of the baseline curve for the same channel
						// (Tag − 1); any failure, such as a missing baseline slot, is swallowed
						// and leaves the remaining tracks unstyled.
						_AcqusitionTracks[i].Line.Color = _BaseLineTracks[(int)_AcqusitionTracks[i].Tag - 1].Line.Line.Color;
						_AcqusitionTracks[i].Line.Width = _BaseLineTracks[(int)_AcqusitionTracks[i].Tag - 1].Line.Line.Width;
					}
				}
			}
			catch (System.Exception)
			{
			}
		}

		/// <summary>
		/// Reapplies skin fill and font to every peak window, then forces the vertical,
		/// right/bottom-aligned label layout that LoadPeakWindow also uses.
		/// </summary>
		private void SetPeakWndColors()
		{
			if (_Skin != null)
			{
				for (int i = 0; i < _PeakWindows.Count; i++)
				{
					_PeakWindows[i].WndBox.Fill = _Skin._PeakWndFill;

					_PeakWindows[i].WndText.FontSpec = _Skin._AnnotationFont;
					_PeakWindows[i].WndText.ZOrder = ZOrder.A_InFront;
					_PeakWindows[i].WndText.Location.AlignH = AlignH.Right;
					_PeakWindows[i].WndText.Location.AlignV = AlignV.Bottom;
					_PeakWindows[i].WndText.FontSpec.Angle = 90;
					_PeakWindows[i].WndText.FontSpec.Fill.IsVisible = false;
					_PeakWindows[i].WndText.FontSpec.Border.IsVisible = false;
				}
			}
		}

		/// <summary>
		/// The designer controls must exist before the chart is added and before the peak-window
		/// menu items are read further down.
		/// </summary>
		public AquiForm()
		{
			InitializeComponent();
			InitializeMyComponent();

			_AcqusitionTracks = new List<LineItem>();
			_PeakWindows = new List<PeakWindow>();

			_PeakWindowChannels = new Dictionary<int, bool>(8);

			_CurrentViewMode = DisplayTyp.BaseLine;
			_bAcquisitionRunning = false;
			_ReferenceChromatogram = null;

			_TrackView = new ZedGraphControl();
			_TrackView.Location = new Point(0, 0);
			// Leaves room at the bottom for the status strip.
			_TrackView.Size = new Size(this.Width - 5, this.Height - 50);
			_TrackView.Anchor =
				((((AnchorStyles.Top | AnchorStyles.Bottom)
				| AnchorStyles.Left)
				| AnchorStyles.Right)
				| AnchorStyles.Top)
				| AnchorStyles.Left;
			this.Controls.Add(_TrackView);

			_TrackView.BorderStyle = BorderStyle.None;
			_TrackView.MasterPane.Border.IsVisible = false;
			_TrackView.GraphPane.Border.IsVisible = false;
			_TrackView.GraphPane.IsFontsScaled = false;
			_TrackView.GraphPane.IsPenWidthScaled = false;
			_TrackView.GraphPane.Title.IsVisible = false;
			_TrackView.GraphPane.YAxis.MajorGrid.IsZeroLine = false;
			_TrackView.GraphPane.YAxis.MajorTic.IsInside = false;
			_TrackView.GraphPane.YAxis.MinorTic.IsInside = false;
			_TrackView.GraphPane.YAxis.MinorTic.IsOpposite = false;
			_TrackView.GraphPane.YAxis.MajorTic.IsOpposite = false;

			_TrackView.GraphPane.XAxis.MajorGrid.IsZeroLine = false;
			_TrackView.GraphPane.XAxis.MajorTic.IsInside = false;
			_TrackView.GraphPane.XAxis.MinorTic.IsInside = false;
			_TrackView.GraphPane.XAxis.MinorTic.IsOpposite = false;
			_TrackView.GraphPane.XAxis.MajorTic.IsOpposite = false;

			_TrackView.GraphPane.XAxis.MajorGrid.IsVisible = true;
			_TrackView.GraphPane.XAxis.MajorGrid.DashOff = 0;
			_TrackView.GraphPane.XAxis.MajorGrid.DashOn = 1;

			_TrackView.GraphPane.XAxis.MinorGrid.IsVisible = true;
			_TrackView.GraphPane.XAxis.MinorGrid.DashOff = 1;
			_TrackView.GraphPane.XAxis.MinorGrid.DashOn = 1;

			_TrackView.GraphPane.XAxis.MajorGrid.Color = System.Drawing.Color.FromArgb(255, 200, 200);
			_TrackView.GraphPane.XAxis.MinorGrid.Color = System.Drawing.Color.FromArgb(255, 200, 200);

			_TrackView.GraphPane.YAxis.MajorGrid.IsVisible = true;
			_TrackView.GraphPane.YAxis.MajorGrid.DashOff = 0;
			_TrackView.GraphPane.YAxis.MajorGrid.DashOn = 1;

			_TrackView.GraphPane.YAxis.MinorGrid.IsVisible = true;
			_TrackView.GraphPane.YAxis.MinorGrid.DashOff = 1;
			_TrackView.GraphPane.YAxis.MinorGrid.DashOn = 1;

			_TrackView.GraphPane.YAxis.MajorGrid.Color = System.Drawing.Color.FromArgb(255, 200, 200);
			_TrackView.GraphPane.YAxis.MinorGrid.Color = System.Drawing.Color.FromArgb(255, 200, 200);

			_TrackView.GraphPane.Chart.Border.IsVisible = false;

			_TrackView.GraphPane.XAxis.Title.Text = ResourceControl.GetString("ChromatogramXAxeCaption");
			_TrackView.GraphPane.YAxis.Title.Text = GetYAxisTitle();
			_TrackView.GraphPane.XAxis.Scale.FontSpec.Size = 12f;
			_TrackView.GraphPane.XAxis.Title.FontSpec.Size = 12f;
			_TrackView.GraphPane.YAxis.Scale.FontSpec.Size = 12f;
			_TrackView.GraphPane.YAxis.Title.FontSpec.Size = 12f;

			_TrackView.GraphPane.Legend.Border.IsVisible = false;
			_TrackView.GraphPane.Legend.Fill.IsVisible = false;
			_TrackView.GraphPane.Legend.Position = LegendPos.InsideTopRight;
			_TrackView.GraphPane.Legend.IsHStack = false;

			_TrackView.GraphPane.Chart.Fill.IsVisible = false;

			this._TrackView.PointValueEvent += new ZedGraphControl.PointValueHandler(_TrackView_PointValueEvent);

			this._TrackView.ZoomEvent += new ZedGraphControl.ZoomEventHandler(_TrackView_ZoomEvent);
			this._TrackView.ContextMenuBuilder += new ZedGraphControl.ContextMenuBuilderEventHandler(_TrackView_ContextMenuBuilder);

			// Fixed capacity of ten channels; channel numbers index these arrays as channel − 1.
			_BaseLineTracks = new BaseLineData[10];
			LastMv = new float[10];
			int i2;
			for (i2 = 0; i2 < 10; ++i2)
			{
				LastMv[i2] = NoIput;
			}

			int Channel = 1;
			// Loaded before any skin exists, so GetChromatogramTrack draws it in translucent
			// black.
			string C = LoadReferenceChromatogram(out Channel);
			if (C != null)
			{
				_ReferenceChromatogram = GetChromatogramTrack(C, Channel);
			}

			try
			{
				RegistryKey k = Registry.CurrentUser.CreateSubKey("Software\\BRIDEDEX GmbH\\ChrRuntime");
				// A stored value of zero or a missing value leaves the reference chromatogram
				// hidden.
				ShowTSMenuItem.Checked = (int)k.GetValue("ReferenceChromatogramDisplay", 0) == 0 ? false : true;
				k.Close();
			}
			catch (System.Exception)
			{
			}

			// The menu items start checked (tags 1–4), so this seeds every channel as shown. The
			// saved flags then overwrite it, and the result is pushed back into the menu. If
			// nothing is stored, loading fails inside its own catch and the defaults stay.
			this.GetPeakWindowDisplayFlagsFromUI();
			this.LoadDisplayPeakWindowFlags();
			this.SetPeakWindowDisplayFlagsFromUI();
		}

		private void InitializeMyComponent()
		{
		}

		#endregion

		#region " Accessoires 

		/// <summary>
		/// One baseline channel. Data is a rolling buffer sized in InitAcusition. nTotalPointCount
		/// counts every sample ever added, so the time axis keeps growing after old points roll
		/// out.
		/// </summary>
		public class BaseLineData
		{
			public RollingPointPairList Data;
			public int nTotalPointCount;
			public LineItem Line;

			public string ChannelUnit;
			public string ChannelName;

			public BaseLineData()
			{
				nTotalPointCount = 0;
				Data = null;

				ChannelUnit = null;
				ChannelName = null;
			}
		}
		/// <summary>
		/// A shaded time span and its rotated label; WndChannel selects the display flag in
		/// _PeakWindowChannels.
		/// </summary>
		class PeakWindow
		{
			public BoxObj WndBox;
			public TextObj WndText;
			public int WndChannel;
		}
		public enum DisplayTyp { BaseLine, Acquisition }

		#endregion

		#region " Baseline and chromatogram style "

		/// <summary>The tooltip of a point under the mouse: curve, time and intensity.</summary>
		private string _TrackView_PointValueEvent(ZedGraphControl sender, GraphPane pane, CurveItem curve, int iPt)
		{
			PointPair p = curve.Points[iPt];
			return curve.Label.Text + ": " + p.X.ToString("F3") + " min, " + p.Y.ToString("F3");
		}

		/// <summary>
		/// Peak-window boxes are in Y-axis units, so they are resized to the new Y range after each
		/// zoom.
		/// </summary>
		private void _TrackView_ZoomEvent(ZedGraphControl sender, ZoomState oldState, ZoomState newState)
		{
			UpdatePeakWindows();
		}
		/// <summary>
		/// A ToolStripItem can belong to only one strip, so adding it here moves it out of the
		/// status-bar menu; OnConigurationMenuOpening moves it back.
		/// </summary>
		private void _TrackView_ContextMenuBuilder(ZedGraphControl sender, ContextMenuStrip menuStrip, Point mousePt, ZedGraphControl.ContextMenuObjectState objState)
		{
			if (!menuStrip.Items.Contains(setBackToolStripMenuItem))
			{
				menuStrip.Items.Add(setBackToolStripMenuItem);
			}
		}
		private void setRangeToolStripMenuItem_Click(object sender, EventArgs e)
		{
			SetRangeForm R = new SetRangeForm();
			R.Tag = this;
			if (R.ShowDialog() == DialogResult.OK)
			{
				// The owner receives the new Y limits and decides what to apply, presumably
				// through SetRange.
				this.myCreater.RangeWasChanged(R.vMin, R.vMax);
			}
		}
		public void GetRange(ref float vMin, ref float vMax, ref float fWndSize)
		{
			vMin = (float)_TrackView.GraphPane.YAxis.Scale.Min;
			vMax = (float)_TrackView.GraphPane.YAxis.Scale.Max;

			fWndSize = (float)this._fViewWnd;
		}
		public void SetRange(float vMin, float vMax, float fWndSize)
		{
			_TrackView.GraphPane.YAxis.Scale.Min = vMin;
			_TrackView.GraphPane.YAxis.Scale.Max = vMax;
			_fViewWnd = fWndSize;
			UpdatePeakWindows();
			_TrackView.AxisChange();
		}
		/// <summary>
		/// Stretches each box from the top of the Y axis over its full range and pins its label to
		/// the box's top-left corner.
		/// </summary>
		private void UpdatePeakWindows()
		{
			foreach (PeakWindow P in _PeakWindows)
			{
				P.WndBox.Location.Y = _TrackView.GraphPane.YAxis.Scale.Max;
				P.WndBox.Location.Height = _TrackView.GraphPane.YAxis.Scale.Max - _TrackView.GraphPane.YAxis.Scale.Min;
				P.WndText.Location.X = P.WndBox.Location.X;
				P.WndText.Location.Y = P.WndBox.Location.Y;
			}
		}
		#endregion

		#region " Acquisition: Start STop "


		/// <summary>
		/// Called once per channel with that channel's live point list. If a curve for the channel
		/// already exists, only its points are swapped and the method returns before the
		/// view-switching steps below.
		/// </summary>
		public void StartAcquisiton(IPointList l, float fAcqusitionRuntime, int nChannel)
		{
			_bAcquisitionRunning = true;
			for (int i = 0; i < _AcqusitionTracks.Count; i++)
			{
				if (_AcqusitionTracks[i].Tag != null && _AcqusitionTracks[i].Tag is int && (int)_AcqusitionTracks[i].Tag == nChannel)
				{
					_AcqusitionTracks[i].Points = l;

					return;
				}
			}
			LineItem P = _TrackView.GraphPane.AddCurve(nChannel.ToString(), l, System.Drawing.Color.Black);
			P.Tag = nChannel;

			ApplyLineStyle(P);
			_AcqusitionTracks.Add(P);
			_fViewWnd = fAcqusitionRuntime;
			_CurrentViewMode = DisplayTyp.Acquisition;
			// nChannel must be 1–10; the curve takes the channel's display name when a baseline
			// exists for it.
			if (_BaseLineTracks[nChannel - 1] != null)
			{
				P.Label.Text = _BaseLineTracks[nChannel - 1].Line.Label.Text;
			}
			foreach (BaseLineData D in _BaseLineTracks)
			{
				if (D != null)
				{
					D.Line.IsVisible = false;
					D.Line.Label.IsVisible = false;
				}
			}
			ShowPeakWnd();
			SetAcquisitionTrackColor();

			try
			{
				// The reference chromatogram appears only during a run and only when its menu item
				// is checked; Contains prevents adding it twice.
				if (this._ReferenceChromatogram != null && this.ShowTSMenuItem.Checked)
				{
					if (!_TrackView.GraphPane.CurveList.Contains(this._ReferenceChromatogram))
					{
						_TrackView.GraphPane.CurveList.Add(this._ReferenceChromatogram);
					}
				}
			}
			catch (System.Exception)
			{
			}
		}
		/// <summary>
		/// The time of the last point of the first acquisition curve becomes the new end time of
		/// all baselines before the acquisition curves are dropped.
		/// </summary>
		public void StopAcquisition()
		{
			_bAcquisitionRunning = false;
			if (_AcqusitionTracks.Count > 0)
			{
				if (_AcqusitionTracks[0].Points.Count > 0)
				{
					SubtractScaleTimeFromBaselineData((float)_AcqusitionTracks[0].Points[_AcqusitionTracks[0].Points.Count - 1].X);
				}
				foreach (LineItem P in _AcqusitionTracks)
				{
					_TrackView.GraphPane.CurveList.Remove(P);
				}
			}
			_AcqusitionTracks.Clear();
			_CurrentViewMode = DisplayTyp.BaseLine;
			foreach (BaseLineData D in _BaseLineTracks)
			{
				if (D != null)
				{
					D.Line.IsVisible = true;
					D.Line.Label.IsVisible = true;
				}
			}
			_fViewWnd = _BaselineViewWnd;
			HidePeakWnd();

			try
			{
				if (_ReferenceChromatogram != null)
				{
					this._TrackView.GraphPane.CurveList.Remove(_ReferenceChromatogram);
				}
			}
			catch (System.Exception)
			{
			}
		}
		/// <summary>
		/// Shifts every baseline so its last point lands at fTime and resets the counter to match.
		/// For example, last X 12.5 and fTime 3 subtract 9.5 from every X. With _fSlirt 100, the
		/// count becomes 3 × 60000 / 100 = 1800.
		/// </summary>
		private void SubtractScaleTimeFromBaselineData(float fTime)
		{
			foreach (BaseLineData B in _BaseLineTracks)
			{

				if (B != null && B.Data.Count > 0)
				{
					float fAcqStartTime = (float)B.Data[B.Data.Count - 1].X;
					for (int i = 0; i < B.Data.Count; i++)
					{
						B.Data[i].X -= (fAcqStartTime - fTime);
					}
					B.nTotalPointCount = (int)(B.Data[B.Data.Count - 1].X * 60000 / _fSlirt);
				}
			}
		}
		/// <summary>
		/// Sets up one baseline per listed channel. The buffer holds nMaxBufferRuntime minutes of
		/// samples; for example, 10 × 60000 / 100 gives 6000 points. The Y range spans the lowest
		/// minimum and highest maximum over all channels.
		/// </summary>
		public void InitAcusition(List<MainForm.ChannelDisplayInfo> ChannelInfo, float fSlirt, float fViewWnd, int nMaxBufferRuntime)
		{
			float fMin = NoIput;
			float fMax = -100000;
			_fSlirt = fSlirt;
			_BaselineViewWnd = _fViewWnd = fViewWnd;
			foreach (MainForm.ChannelDisplayInfo P in ChannelInfo)
			{
				_BaseLineTracks[P.Channel - 1] = new BaseLineData();
				_BaseLineTracks[P.Channel - 1].Data = new RollingPointPairList((int)(nMaxBufferRuntime * 60000f / fSlirt));
				LineItem l = _TrackView.GraphPane.AddCurve(P.Channel.ToString(), _BaseLineTracks[P.Channel - 1].Data, System.Drawing.Color.Black);

				ApplyLineStyle(l);
				_BaseLineTracks[P.Channel - 1].Line = l;

				fMin = Math.Min(P.MinIntensity, fMin);
				fMax = Math.Max(P.MaxIntesity, fMax);
			}

			_TrackView.GraphPane.XAxis.Scale.Min = 0;
			_TrackView.GraphPane.XAxis.Scale.Max = _fViewWnd;
			_TrackView.GraphPane.YAxis.Scale.Min = fMin;
			_TrackView.GraphPane.YAxis.Scale.Max = fMax;
			_TrackView.AxisChange();
			this.SetBaselineTrackColor();
		}

		private void ApplyLineStyle(LineItem li)
		{
			li.Symbol.IsVisible = false;
			li.Line.IsAntiAlias = true;
			li.Line.IsSmooth = true;
		}
		/// <summary>
		/// Only creates the overlay; ShowPeakWnd adds it to the chart. The box height uses the
		/// current Y range, and UpdatePeakWindows corrects it later.
		/// </summary>
		public void LoadPeakWindow(float fStart, float fEnd, string Name, int nChannel)
		{
			PeakWindow P = new PeakWindow();
			BoxObj W = new BoxObj(fStart, _TrackView.GraphPane.YAxis.Scale.Max, fEnd - fStart, _TrackView.GraphPane.YAxis.Scale.Max - _TrackView.GraphPane.YAxis.Scale.Min);
			W.ZOrder = ZOrder.F_BehindGrid;
			W.Border.IsVisible = false;
			W.IsClippedToChartRect = true;
			// Semi-transparent gradient fill; SetPeakWndColors overwrites it when a skin is set.
			W.Fill = new Fill(System.Drawing.Color.FromArgb(175, 255, 150, 150), System.Drawing.Color.FromArgb(175, 255, 150, 150), System.Drawing.Color.FromArgb(50, System.Drawing.Color.White), 90);
			TextObj T = new TextObj();
			T.Location.X = W.Location.X;
			T.Location.Y = W.Location.Y;

			T.Text = Name;
			T.ZOrder = ZOrder.A_InFront;
			T.Location.AlignH = AlignH.Right;
			T.Location.AlignV = AlignV.Bottom;
			T.FontSpec.Angle = 90;
			T.FontSpec.Fill.IsVisible = false;
			T.FontSpec.Border.IsVisible = false;
			T.FontSpec.IsItalic = true;

			P.WndBox = W;
			P.WndText = T;
			P.WndChannel = nChannel;

			_PeakWindows.Add(P);
		}
		public void ShowPeakWnd()
		{
			foreach (PeakWindow P in _PeakWindows)
			{
				// Channels without a flag entry are treated as hidden.
				if (this._PeakWindowChannels.ContainsKey(P.WndChannel) && this._PeakWindowChannels[P.WndChannel])
				{
					if (!_TrackView.GraphPane.GraphObjList.Contains(P.WndBox))
					{
						this._TrackView.GraphPane.GraphObjList.Add(P.WndBox);
					}
					if (!_TrackView.GraphPane.GraphObjList.Contains(P.WndText))
					{
						this._TrackView.GraphPane.GraphObjList.Add(P.WndText);
					}
				}
			}
			SetPeakWndColors();
		}
		public void HidePeakWnd()
		{
			foreach (PeakWindow P in _PeakWindows)
			{
				this._TrackView.GraphPane.GraphObjList.Remove(P.WndBox);
				this._TrackView.GraphPane.GraphObjList.Remove(P.WndText);
			}
		}
		/// <summary>
		/// Removes the overlays from the chart and discards them, so LoadPeakWindow must be called
		/// again to get them back.
		/// </summary>
		public void CleanPeakWnd()
		{
			HidePeakWnd();
			_PeakWindows.Clear();
		}
		#endregion

		#region " Point add "

		/// <summary>
		/// Scrolls the X axis to follow the newest data unless the user is panning. For example,
		/// 1800 points at _fSlirt 100 end at 3 minutes: a 10-minute window shows 0–10, and an end
		/// at 15 minutes shows 5–15.
		/// </summary>
		public void ViewBuffer()
		{
			int nMaxPointCount = 0;
			if (!_TrackView.IsPanning)
			{
				if (_CurrentViewMode == DisplayTyp.BaseLine)
				{
					// In baseline mode the total sample count is used rather than the buffer
					// length, so the window keeps moving after the rolling buffer is full.
					foreach (BaseLineData D in this._BaseLineTracks)
					{
						if (D != null)
						{
							nMaxPointCount = Math.Max(D.nTotalPointCount, nMaxPointCount);
						}
					}
				}
				else
				{
					foreach (LineItem I in _AcqusitionTracks)
					{
						nMaxPointCount = Math.Max(I.Points.Count, nMaxPointCount);
					}
				}
				float fMax = (float)(nMaxPointCount * _fSlirt / 60000);
				if (fMax < this._fViewWnd)
				{
					_TrackView.GraphPane.XAxis.Scale.Min = 0;
					_TrackView.GraphPane.XAxis.Scale.Max = _fViewWnd;
				}
				else
				{
					_TrackView.GraphPane.XAxis.Scale.Min = fMax - _fViewWnd;
					_TrackView.GraphPane.XAxis.Scale.Max = fMax;
				}
				_TrackView.AxisChange();
			}
			_TrackView.Invalidate();
		}
		/// <summary>
		/// The Y title is refreshed even when the channel is not configured.
		/// </summary>
		public void SetChannelName(string Name, string unit, int nChannel)
		{
			if (_BaseLineTracks[nChannel - 1] != null)
			{
				this._BaseLineTracks[nChannel - 1].ChannelName = Name;
				this._BaseLineTracks[nChannel - 1].ChannelUnit = unit;

				_BaseLineTracks[nChannel - 1].Line.Label.Text = Name;
				if (unit != null && unit.Length > 0)
				{
					_BaseLineTracks[nChannel - 1].Line.Label.Text += " [" + unit + "]";
				}
			}

			this.RefreshYTitle();
		}
		/// <summary>
		/// Requires InitAcusition to have created the channel. The post-increment puts the first
		/// sample at X = 0 and each next one _fSlirt / 60000 minutes later.
		/// </summary>
		public void AddPoint(float f, int nChrom)
		{
			LastMv[nChrom - 1] = f;
			RollingPointPairList l = _BaseLineTracks[nChrom - 1].Data;
			l.Add(_BaseLineTracks[nChrom - 1].nTotalPointCount++ * _fSlirt / 60000, f);
			UpdateMvInStatusBar();
		}

		#endregion

		#region " Statusbar "

		/// <summary>
		/// Rebuilds the whole label on each sample, listing every channel that has reported a value
		/// with its name and unit.
		/// </summary>
		private void UpdateMvInStatusBar()
		{
			DetectorSignalLabel.Text = "";
			for (int i = 0; i < LastMv.Length; i++)
			{
				if (LastMv[i] != NoIput)
				{
					DetectorSignalLabel.Text +=
						this._BaseLineTracks[i].ChannelName + ": " +
						LastMv[i].ToString("N4") + " " + this._BaseLineTracks[i].ChannelUnit + "      ";
				}
			}
		}

		#endregion

		#region " Form IO. Again only dummies "

		/// <summary>
		/// A user close only hides the form and unchecks the owner's menu entry, so the form and
		/// its buffers survive for the next show.
		/// </summary>
		private void OnFormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			if (e.CloseReason == CloseReason.UserClosing)
			{
				e.Cancel = true;
				this.Hide();
				myCreater.myMenuEntry.CheckState = CheckState.Unchecked;
			}
		}
		private void OnLoad(object sender, EventArgs e)
		{
		}

		#endregion		

		#region " Reference chromatogram  "

		/// <summary>
		/// The old curve is removed first, then the selection is loaded, marked visible and
		/// persisted. It is added to the chart right away only when a run is active; otherwise
		/// StartAcquisiton adds it.
		/// </summary>
		private void OnSelectReferenceChromatogram(object sender, EventArgs e)
		{
			OpenChromStarFileDlg O = new OpenChromStarFileDlg();
			O.OpenDialog.Multiselect = false;
			O.SetOpenTyp(PreviewControl.DisplayTyp.ChromatogramSelection);
			if (O.ShowDialog(this) == DialogResult.OK)
			{
				try
				{
					try
					{
						this._TrackView.GraphPane.CurveList.Remove(this._ReferenceChromatogram);
					}
					catch (System.Exception)
					{
					}
					this.ShowTSMenuItem.Checked = true;
					this._ReferenceChromatogram = GetChromatogramTrack(O.OpenDialog.FileName, O.SelectedAffiliation);
					SaveReferenceChromatogram(O.OpenDialog.FileName, O.SelectedAffiliation);
					if (this._bAcquisitionRunning)
					{
						try
						{
							if (_ReferenceChromatogram != null)
							{
								this._TrackView.GraphPane.CurveList.Add(this._ReferenceChromatogram);
							}
						}
						catch (System.Exception)
						{
						}
					}
				}
				catch (System.Exception)
				{
				}
			}
		}

		/// <summary>
		/// Toggles visibility, updates the chart only during a run, and stores the state as a DWORD
		/// that the constructor reads back as nonzero = shown.
		/// </summary>
		private void OnShowReferenceChromatogram(object sender, EventArgs e)
		{
			this.ShowTSMenuItem.Checked = !this.ShowTSMenuItem.Checked;
			if (this._bAcquisitionRunning && !this.ShowTSMenuItem.Checked)
			{
				try
				{
					if (this._ReferenceChromatogram != null)
					{
						this._TrackView.GraphPane.CurveList.Remove(this._ReferenceChromatogram);
					}
				}
				catch (System.Exception)
				{
				}
			}
			else if (this._bAcquisitionRunning && this.ShowTSMenuItem.Checked)
			{
				try
				{
					if (this._ReferenceChromatogram != null)
					{
						if (!this._TrackView.GraphPane.CurveList.Contains(this._ReferenceChromatogram))
						{
							this._TrackView.GraphPane.CurveList.Add(this._ReferenceChromatogram);
						}
					}
				}
				catch (System.Exception)
				{
				}
			}

			try
			{
				RegistryKey k = Registry.CurrentUser.CreateSubKey("Software\\BRIDEDEX GmbH\\ChrRuntime");
				k.SetValue("ReferenceChromatogramDisplay", this.ShowTSMenuItem.Checked, RegistryValueKind.DWord);
				k.Close();
			}
			catch (System.Exception)
			{
			}
		}

		/// <summary>
		/// A negative channel is taken from the first history entry of the file. The curve uses the
		/// skin's first chromatogram colour (else black) at alpha 100, with X = slirt × i / 60000.
		/// Any failure returns null.
		/// </summary>
		private LineItem GetChromatogramTrack(string ChromatogramName, int nChannel)
		{
			try
			{
				if (nChannel < 0)
				{
					nChannel = (int)FileIOWrapped.History(ChromatogramName, FileIOWrapped.CHROMATOGRAMM)[0].unAffiliation;
				}
				Chromatogram CH = ChromContainerControl.LoadChromato(ChromatogramName, nChannel);
				Color C;
				if (_Skin == null)
				{
					C = Color.Black;
				}
				else if (_Skin._ChromatogramColors.Length > 0)
				{
					C = _Skin._ChromatogramColors[0];
				}
				else
				{
					C = Color.Black;
				}
				C = Color.FromArgb(100, C);

				StockPointList l = new StockPointList();
				for (int i = 0; i < CH.Data.Length; i++)
				{
					l.Add(CH.Header.slirt * i / 60000d, CH.Data[i]);
				}
				LineItem L = new LineItem(System.IO.Path.GetFileNameWithoutExtension(ChromatogramName), l, C, SymbolType.Default);

				L.Line.Width = 1;
				L.Line.IsSmooth = true;
				L.Line.IsAntiAlias = true;

				return L;
			}
			catch (System.Exception)
			{
			}
			return null;
		}

		/// <summary>
		/// Stores the flags as "key-value" pairs joined by ';', for example "1-True;2-False".
		/// </summary>
		private void SaveDisplayPeakWindowFlags()
		{
			try
			{
				string F = "";
				RegistryKey k = Registry.CurrentUser.CreateSubKey("Software\\BRIDEDEX GmbH\\ChrRuntime");
				foreach (KeyValuePair<int, bool> item in this._PeakWindowChannels)
				{
					if (F.Length > 0)
					{
						F += ";";
					}
					F += item.Key.ToString() + "-" + item.Value.ToString();
				}
				k.SetValue("PeakWindowsDisplay", F, RegistryValueKind.String);
				k.Close();
			}
			catch (System.Exception)
			{
			}
		}

		/// <summary>
		/// Splitting on both separators yields alternating keys and values. When no value is
		/// stored, the null string throws before Clear, so the flags taken from the menu remain.
		/// </summary>
		private void LoadDisplayPeakWindowFlags()
		{
			try
			{
				RegistryKey k = Registry.CurrentUser.CreateSubKey("Software\\BRIDEDEX GmbH\\ChrRuntime");
				string fl = (string)k.GetValue("PeakWindowsDisplay", null);
				k.Close();

				string[] Flag = fl.Split(new char[] { '-', ';' });
				this._PeakWindowChannels.Clear();
				for (int i = 0; i < Flag.Length; i += 2)
				{
					this._PeakWindowChannels.Add(int.Parse(Flag[i]), bool.Parse(Flag[i + 1]));
				}
			}
			catch (System.Exception)
			{
			}
		}

		private void SaveReferenceChromatogram(string FileName, int nChannel)
		{
			try
			{
				RegistryKey k = Registry.CurrentUser.CreateSubKey("Software\\BRIDEDEX GmbH\\ChrRuntime");
				k.SetValue("ReferenceChromatogram", FileName, RegistryValueKind.String);
				k.SetValue("ReferenceChromatogramChannel", nChannel.ToString(), RegistryValueKind.String);
				k.Close();
			}
			catch (System.Exception)
			{
			}
		}

		private string LoadReferenceChromatogram(out int nChannel)
		{
			try
			{
				RegistryKey k = Registry.CurrentUser.CreateSubKey("Software\\BRIDEDEX GmbH\\ChrRuntime");
				string Name = (string)k.GetValue("ReferenceChromatogram", null);
				nChannel = int.Parse((string)k.GetValue("ReferenceChromatogramChannel", "1"));
				k.Close();

				return Name;
			}
			catch (System.Exception)
			{
			}
			nChannel = 1;
			return null;
		}

		/// <summary>
		/// Rebuilds the flags from the menu after toggling, shows the overlays again only during a
		/// run, and saves the new state.
		/// </summary>
		private void OnPeakWindowDisplayClicked(object sender, EventArgs e)
		{
			try
			{
				(sender as ToolStripMenuItem).Checked = !(sender as ToolStripMenuItem).Checked;
				this.HidePeakWnd();
				this.GetPeakWindowDisplayFlagsFromUI();
				if (this._bAcquisitionRunning)
				{
					this.ShowPeakWnd();
				}
				this.SaveDisplayPeakWindowFlags();
			}
			catch (System.Exception)
			{
			}
		}

		/// <summary>
		/// Menu items whose Tag does not parse as a number are skipped.
		/// </summary>
		private void GetPeakWindowDisplayFlagsFromUI()
		{
			this._PeakWindowChannels.Clear();
			foreach (ToolStripMenuItem item in this.PeakWindowDisplayTSMenu.DropDownItems)
			{
				try
				{
					int nChannel = int.Parse(item.Tag.ToString());
					if (!this._PeakWindowChannels.ContainsKey(nChannel))
					{
						this._PeakWindowChannels.Add(nChannel, false);
					}
					this._PeakWindowChannels[nChannel] = item.Checked;
				}
				catch (System.Exception)
				{
				}
			}
		}

		/// <summary>
		/// Pushes the flags back into the menu check marks; channels without a matching item are
		/// ignored.
		/// </summary>
		private void SetPeakWindowDisplayFlagsFromUI()
		{
			foreach (KeyValuePair<int, bool> item in this._PeakWindowChannels)
			{
				foreach (ToolStripMenuItem tsi in this.PeakWindowDisplayTSMenu.DropDownItems)
				{
					try
					{
						int nChannel = int.Parse(tsi.Tag.ToString());
						if (item.Key == nChannel)
						{
							tsi.Checked = item.Value;
						}
					}
					catch (System.Exception)
					{
					}
				}
			}
		}

		/// <summary>
		/// Moves the shared reference-chromatogram submenu back to the top of this drop-down after
		/// the chart's context menu took it.
		/// </summary>
		private void OnConigurationMenuOpening(object sender, EventArgs e)
		{
			if (!(sender as ToolStripDropDownButton).DropDownItems.Contains(setBackToolStripMenuItem))
			{
				(sender as ToolStripDropDownButton).DropDownItems.Insert(0, setBackToolStripMenuItem);
			}
		}

		#endregion		

		#region Windows Form Designer generated code

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.StatusStrip DataStatusBar;
		public System.Windows.Forms.ToolStripStatusLabel DetectorSignalLabel;
		private System.Windows.Forms.ToolStripDropDownButton toolStripSplitButton1;
		private System.Windows.Forms.ToolStripMenuItem setRangeToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem setBackToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem selectToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem ShowTSMenuItem;
		private System.Windows.Forms.ToolStripMenuItem PeakWindowDisplayTSMenu;
		private System.Windows.Forms.ToolStripMenuItem C1DisplayTSMenuItem;
		private System.Windows.Forms.ToolStripMenuItem C2DisplayTSMenuItem;
		private System.Windows.Forms.ToolStripMenuItem C3DisplayTSMenuItem;
		private System.Windows.Forms.ToolStripMenuItem C4DisplayTSMenuItem;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The four channel items carry their channel number as a string Tag, which the peak-window
		/// flag methods parse.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AquiForm));
			this.DataStatusBar = new System.Windows.Forms.StatusStrip();
			this.toolStripSplitButton1 = new System.Windows.Forms.ToolStripDropDownButton();
			this.setBackToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.selectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ShowTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.setRangeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.PeakWindowDisplayTSMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.C1DisplayTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.C2DisplayTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.C3DisplayTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.C4DisplayTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.DetectorSignalLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this.DataStatusBar.SuspendLayout();
			this.SuspendLayout();
			// 
			// DataStatusBar
			// 
			this.DataStatusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.toolStripSplitButton1,
				this.DetectorSignalLabel});
			resources.ApplyResources(this.DataStatusBar, "DataStatusBar");
			this.DataStatusBar.Name = "DataStatusBar";
			this.DataStatusBar.ShowItemToolTips = true;
			// 
			// toolStripSplitButton1
			// 
			this.toolStripSplitButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripSplitButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.setBackToolStripMenuItem,
				this.setRangeToolStripMenuItem,
				this.PeakWindowDisplayTSMenu});
			this.toolStripSplitButton1.Image = global::ChrRuntime.Properties.Resources.setup;
			resources.ApplyResources(this.toolStripSplitButton1, "toolStripSplitButton1");
			this.toolStripSplitButton1.Name = "toolStripSplitButton1";
			this.toolStripSplitButton1.DropDownOpening += new System.EventHandler(this.OnConigurationMenuOpening);
			// 
			// setBackToolStripMenuItem
			// 
			this.setBackToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.selectToolStripMenuItem,
				this.ShowTSMenuItem});
			this.setBackToolStripMenuItem.Name = "setBackToolStripMenuItem";
			resources.ApplyResources(this.setBackToolStripMenuItem, "setBackToolStripMenuItem");
			// 
			// selectToolStripMenuItem
			// 
			this.selectToolStripMenuItem.Name = "selectToolStripMenuItem";
			resources.ApplyResources(this.selectToolStripMenuItem, "selectToolStripMenuItem");
			this.selectToolStripMenuItem.Click += new System.EventHandler(this.OnSelectReferenceChromatogram);
			// 
			// ShowTSMenuItem
			// 
			this.ShowTSMenuItem.Name = "ShowTSMenuItem";
			resources.ApplyResources(this.ShowTSMenuItem, "ShowTSMenuItem");
			this.ShowTSMenuItem.Click += new System.EventHandler(this.OnShowReferenceChromatogram);
			// 
			// setRangeToolStripMenuItem
			// 
			this.setRangeToolStripMenuItem.Image = global::ChrRuntime.Properties.Resources.range;
			resources.ApplyResources(this.setRangeToolStripMenuItem, "setRangeToolStripMenuItem");
			this.setRangeToolStripMenuItem.Name = "setRangeToolStripMenuItem";
			this.setRangeToolStripMenuItem.Click += new System.EventHandler(this.setRangeToolStripMenuItem_Click);
			// 
			// PeakWindowDisplayTSMenu
			// 
			this.PeakWindowDisplayTSMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.C1DisplayTSMenuItem,
				this.C2DisplayTSMenuItem,
				this.C3DisplayTSMenuItem,
				this.C4DisplayTSMenuItem});
			this.PeakWindowDisplayTSMenu.Name = "PeakWindowDisplayTSMenu";
			resources.ApplyResources(this.PeakWindowDisplayTSMenu, "PeakWindowDisplayTSMenu");
			// 
			// C1DisplayTSMenuItem
			// 
			this.C1DisplayTSMenuItem.Checked = true;
			this.C1DisplayTSMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
			this.C1DisplayTSMenuItem.Name = "C1DisplayTSMenuItem";
			resources.ApplyResources(this.C1DisplayTSMenuItem, "C1DisplayTSMenuItem");
			this.C1DisplayTSMenuItem.Tag = "1";
			this.C1DisplayTSMenuItem.Click += new System.EventHandler(this.OnPeakWindowDisplayClicked);
			// 
			// C2DisplayTSMenuItem
			// 
			this.C2DisplayTSMenuItem.Checked = true;
			this.C2DisplayTSMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
			this.C2DisplayTSMenuItem.Name = "C2DisplayTSMenuItem";
			resources.ApplyResources(this.C2DisplayTSMenuItem, "C2DisplayTSMenuItem");
			this.C2DisplayTSMenuItem.Tag = "2";
			this.C2DisplayTSMenuItem.Click += new System.EventHandler(this.OnPeakWindowDisplayClicked);
			// 
			// C3DisplayTSMenuItem
			// 
			this.C3DisplayTSMenuItem.Checked = true;
			this.C3DisplayTSMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
			this.C3DisplayTSMenuItem.Name = "C3DisplayTSMenuItem";
			resources.ApplyResources(this.C3DisplayTSMenuItem, "C3DisplayTSMenuItem");
			this.C3DisplayTSMenuItem.Tag = "3";
			this.C3DisplayTSMenuItem.Click += new System.EventHandler(this.OnPeakWindowDisplayClicked);
			// 
			// C4DisplayTSMenuItem
			// 
			this.C4DisplayTSMenuItem.Checked = true;
			this.C4DisplayTSMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
			this.C4DisplayTSMenuItem.Name = "C4DisplayTSMenuItem";
			resources.ApplyResources(this.C4DisplayTSMenuItem, "C4DisplayTSMenuItem");
			this.C4DisplayTSMenuItem.Tag = "4";
			this.C4DisplayTSMenuItem.Click += new System.EventHandler(this.OnPeakWindowDisplayClicked);
			// 
			// DetectorSignalLabel
			// 
			this.DetectorSignalLabel.Name = "DetectorSignalLabel";
			resources.ApplyResources(this.DetectorSignalLabel, "DetectorSignalLabel");
			// 
			// AquiForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.DataStatusBar);
			this.Name = "AquiForm";
			this.Load += new System.EventHandler(this.OnLoad);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
			this.DataStatusBar.ResumeLayout(false);
			this.DataStatusBar.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
