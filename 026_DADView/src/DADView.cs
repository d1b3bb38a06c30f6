/*
 * A user control that shows DAD data held in a DADFile in one of three styles: 3D, plane, or
 * split. The file is either read from disk for display, or created empty and filled spectrum by
 * spectrum during acquisition. CreateForDisplay or CreateForAcquisition must run first, because
 * they set DADData, Typ and the wavelength limits that CreateControls passes on. The view controls
 * are created lazily on first show and then reused, and only the active one is visible. Typ and
 * ViewStyle together choose where each property goes: in plane style, display mode uses
 * DADViewPlot and acquisition uses DADViewPlanChromSpec. Cursor moves in the plot and split views
 * are mirrored into each other, and peak lookups from either are forwarded to OnResolvePeakTime.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using SolbeVo;
using DADFile = SolbeVo.DADContainer.DADFile;

namespace DADView
{
	public class DADView : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Raised through PlotView_OnResolvePeakTime whenever the plot or split view asks for a
		/// peak name at a time.
		/// </summary>
		public event ResolvePeakTime OnResolvePeakTime = null;
		/// <summary>
		/// Raised by the ActiveView setter only when the style shown actually changed.
		/// </summary>
		public event ViewTypChanged OnViewTypChanged = null;

		[System.Runtime.InteropServices.DllImportAttribute("user32.dll")]
		public static extern int InvertRect(int hdc, ref Rect lpRect);

		/// <summary>
		/// Fields are declared in Left, Top, Right, Bottom order, the order of the Win32 RECT that
		/// InvertRect takes by reference.
		/// </summary>
		public struct Rect
		{
			public int Left;
			public int Top;
			public int Right;
			public int Bottom;
			/// <summary>
			/// Right and Bottom of a System.Drawing.Rectangle are X+Width and Y+Height, so they are
			/// copied as exclusive edges.
			/// </summary>
			public Rect(System.Drawing.Rectangle r)
			{
				Left = r.Left;
				Top = r.Top;
				Bottom = r.Bottom;
				Right = r.Right;
			}
		}

		public class ResolvedPeakInfo
		{
			public float Start;
			public float End;
			public string PeakName;
			public ResolvedPeakInfo(){}
		}

		public delegate void CursorChanged(float fTime, float fNanometer);
		public delegate ResolvedPeakInfo ResolvePeakTime(float fTime);

		public delegate void ViewTypChanged(object sender, View t);

		/// <summary>
		/// float.MinValue and float.MaxValue mark "no limit"; CreateControls hands a limit to the
		/// acquisition plane view only when it differs from these markers.
		/// </summary>
		float _fFirstWaveMinDisplayLimit = float.MinValue;
		float _fFirstWaveMaxDisplayLimit = float.MaxValue;

		DADFile DADData;
		DADView3D view3d;
		DADViewPlanChromSpec plan;
		DADViewSplit SplitView;
		DADViewPlot PlotView;
		ViewType Typ;
		View ViewStyle;
		/// <summary>
		/// During acquisition this is the next row AddSpec fills and the slice up to which the
		/// plane and 3D views draw; in display mode it is set to the row count.
		/// </summary>
		int nCurSlice;

		protected override void Dispose( bool disposing ) 
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( DADView ) );
			this.SuspendLayout();
			// 
			// DADView
			// 
			resources.ApplyResources( this, "$this" );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Name = "DADView";
			this.Load += new System.EventHandler( this.OnControlLoad );
			this.MouseMove += new System.Windows.Forms.MouseEventHandler( this.OnMouseMove );
			this.Paint += new System.Windows.Forms.PaintEventHandler( this.OnPaint );
			this.ResumeLayout( false );
		}

		public DADView()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// Typ stays Nothing until one of the Create methods runs, and most properties need a
			// view built by them.
			Typ = ViewType.Nothing;
			ViewStyle = View.ViewPlan;
		}

		public void CreateForDisplay(string Filename, float fWaveMinLimit, float fWaveMaxLimit)
		{
			_fFirstWaveMinDisplayLimit = fWaveMinLimit;
			_fFirstWaveMaxDisplayLimit = fWaveMaxLimit;

			DADData = new DADFile();
			// A nonzero result from Read counts as failure and raises an Exception without a
			// message.
			if(DADData.Read(Filename) != 0)
				throw new Exception();
			Typ = ViewType.Display;

			// Both limits zero means none was given, so the file's own wavelength range is used
			// instead; a file spanning 200 to 400 yields limits 200 and 400.
			if(_fFirstWaveMinDisplayLimit == 0 && _fFirstWaveMaxDisplayLimit == 0)
			{
				_fFirstWaveMinDisplayLimit = (float)DADData.m_fWStart;
				_fFirstWaveMaxDisplayLimit = (float)DADData.m_fWEnd;
			}
			ShowAcitveView();
			// Marks every row as present once the view exists.
			nCurSlice = DADData.m_nChromNo;
		}

		public void CreateForAcquisition(float fAcqTime,int nSlirt,float fMinWave,float fMaxWave,int nDiodes,
			double p0,double p1,double p2,double p3,double p4, float fResolution,
			int nIMin,int nIMax,float fWaveMinLimit, float fWaveMaxLimit)
		{
			_fFirstWaveMinDisplayLimit = fWaveMinLimit;
			_fFirstWaveMaxDisplayLimit = fWaveMaxLimit;

			DADData = new DADFile();
			DADData.m_dP0 = p0;
			DADData.m_dP1 = p1;
			DADData.m_dP2 = p2;
			DADData.m_dP3 = p3;
			DADData.m_dP4 = p4;
			DADData.m_nSlirt = nSlirt;
			DADData.m_nSpecNo = nDiodes;
			// Row count is fAcqTime*60000 divided by nSlirt and truncated; fAcqTime 10 with nSlirt
			// 500 gives 600000/500 = 1200 rows.
			DADData.m_nChromNo = (int)((fAcqTime*60000) / nSlirt);
			DADData.m_nIMax = nIMax;
			DADData.m_nIMin = nIMin;
			DADData.m_fWEnd = fMaxWave;
			DADData.m_fWStart = fMinWave;
			DADData.m_fResolution = fResolution;
			// Rows are chromatogram points and columns are diodes; the new array starts all zero.
			DADData.m_DADData = new float[ DADData.m_nChromNo, DADData.m_nSpecNo ];
			nCurSlice = 0;
			Typ = ViewType.Acquisition;
			ShowAcitveView();
		}

		public void UpdateRuntime(float fNewRuntime)
		{
			// Uses the same formula as CreateForAcquisition. A smaller count only lowers
			// m_nChromNo and keeps the old array and its data. An equal or larger count allocates
			// a fresh zeroed array, so spectra already added are not carried over.
			int nNewChromCount = (int)((fNewRuntime*60000) / DADData.m_nSlirt);
			if(nNewChromCount < DADData.m_DADData.GetLength(0))
				DADData.m_nChromNo = nNewChromCount;
			else
			{
				DADData.m_nChromNo = nNewChromCount;
				DADData.m_DADData = new float[ DADData.m_nChromNo, DADData.m_nSpecNo ];
			}

			// Only views that already exist get the new time maximum; the split and plot views are
			// not touched.
			if(view3d != null)
				view3d.ScaleXMax = fNewRuntime;
			if(plan != null)
				plan.PlaneView.ScaleXMax = fNewRuntime;
		}

		public void AddSpec(float[ ] Spectrum)
		{
			// Spectra that arrive after all m_nChromNo rows are filled are ignored. Spectrum must
			// not be longer than m_nSpecNo, or the array index throws.
			if(nCurSlice < DADData.m_nChromNo)
			{
				for(int i = 0;i < Spectrum.Length;i++)
				{
					DADData.m_DADData[ nCurSlice, i ] = Spectrum[ i ];
				}
				nCurSlice++;
			}
		}

		public void SetSkin(int nSkinID)
		{
			// Skins only reach the acquisition plane view's chromatogram and spectrum parts, and
			// only once that view exists.
			if(plan != null)
			{	
				plan.SpecViewPart.SetSkin(nSkinID);
				plan.ChromViewPart.SetSkin(nSkinID);
			}
		}

		/// <summary>
		/// Assumes the control for the current style and mode has been created by ShowAcitveView.
		/// The plane (acquisition) and 3D cases redraw up to nCurSlice, so they show every spectrum
		/// added so far.
		/// </summary>
		public void UpdateViews()
		{
			switch(ViewStyle)
			{
				case View.Split:
					SplitView.AxisChanged();
					SplitView.Invalidate(true);break;
				case View.ViewPlan:
					if(Typ != ViewType.Acquisition)
						PlotView.UpdateView();
					else
					{
						plan.PlaneView.BltToSlice = nCurSlice;
						plan.PlaneView.UpdatePlaneData();
						plan.Invalidate(true);
					}
					break;
				case View.View3D:
					view3d.BltToSlice = nCurSlice;
					view3d.UpdateView();
					view3d.Render();
					break;
			}
		}

		/// <summary>
		/// Builds only the control for the current ViewStyle, and only if it is still null, so
		/// switching back to a style reuses its control and settings.
		/// </summary>
		private void CreateControls()
		{
			switch(ViewStyle)
			{
				case View.View3D:
					if(view3d == null)
					{
						view3d = new DADView3D(DADData,_fFirstWaveMinDisplayLimit,_fFirstWaveMaxDisplayLimit);
						// Direct3D may be unusable on this machine. In that case the 3D view is
						// discarded and left null, and the plane view is shown instead.
						if(!view3d.Workable)
						{
							view3d.Dispose();
							view3d = null;
							ViewStyle = View.ViewPlan;
							CreateControls();
							break;
						}
						view3d.Dock = DockStyle.Fill;
						view3d.Parent = this;

						view3d.ColorScaleMin = DADData.m_nIMin;
						view3d.ColorScaleMax = DADData.m_nIMax;
						if(Typ == ViewType.Acquisition)
							view3d.BltToSlice = nCurSlice;
					}
					break;
				case View.ViewPlan:
					// Acquisition uses the plane view with chromatogram and spectrum parts;
					// display mode falls through to DADViewPlot below.
					if(Typ == ViewType.Acquisition)
					{
						if(plan == null)
						{
							plan = new DADViewPlanChromSpec(DADData,Typ);
							plan.Dock = DockStyle.Fill;
							plan.Parent = this;
							plan.PlaneView.ColorScaleMin = DADData.m_nIMin;
							plan.PlaneView.ColorScaleMax = DADData.m_nIMax;
							if(Typ == ViewType.Acquisition)
								plan.PlaneView.BltToSlice = nCurSlice;
							// Z is the wavelength axis here; the limits are applied only when the
							// caller supplied real values.
							if(_fFirstWaveMinDisplayLimit != float.MinValue)
								plan.PlaneView.ScaleZMin = _fFirstWaveMinDisplayLimit;
							if(_fFirstWaveMaxDisplayLimit != float.MaxValue)
								plan.PlaneView.ScaleZMax = _fFirstWaveMaxDisplayLimit;
						}
						break;
					}

					// The plot is sized and anchored on all four sides rather than docked, and is
					// 4 pixels narrower than this control.
					if(PlotView == null)
					{
						PlotView = new DADViewPlot();
						PlotView.Location = new Point(0,0);
						PlotView.Size = new Size(this.Width - 4, this.Height);
						PlotView.Anchor = AnchorStyles.Bottom | AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Left;

						PlotView.OnResolvePeakTime += new DADView.ResolvePeakTime(PlotView_OnResolvePeakTime);
						PlotView.OnViewCursorChanged += new CursorChanged(OnPlotViewCursorChanged);
						PlotView.Display(DADData,_fFirstWaveMinDisplayLimit,_fFirstWaveMaxDisplayLimit);
						this.Controls.Add(PlotView);
					}
					break;
				case View.Split:
					if(SplitView == null)
					{
						SplitView = new DADViewSplit(DADData,_fFirstWaveMinDisplayLimit,_fFirstWaveMaxDisplayLimit);
						SplitView.Dock = DockStyle.Fill;
						SplitView.OnResolvePeakTime += new DADView.ResolvePeakTime(PlotView_OnResolvePeakTime);
						SplitView.Parent = this;
						// A split view created after the plot starts at the plot's current cursor
						// time and wavelength.
						if(PlotView != null)
						{
							SplitView.FixTime = PlotView.CursorTime;
							SplitView.FixWave = PlotView.CursorWave;
						}
						SplitView.OnViewCursorChanged += new CursorChanged(OnSplitViewCursorChanged);
					}
					break;
			}
		}

		/// <summary>
		/// Keeps the split view's fixed point on the plot cursor; does nothing if the split view
		/// was never created.
		/// </summary>
		private void OnPlotViewCursorChanged(float fTime, float fNanometer)
		{
			if(SplitView != null)
			{
				SplitView.FixTime = fTime;
				SplitView.FixWave = fNanometer;
			}
		}

		private void OnSplitViewCursorChanged(float fTime, float fNanometer)
		{
			if(PlotView != null)
			{
				PlotView.CursorTime = fTime;
				PlotView.CursorWave = fNanometer;
			}
		}

		/// <summary>
		/// Returns null when no one has subscribed to OnResolvePeakTime.
		/// </summary>
		private ResolvedPeakInfo PlotView_OnResolvePeakTime(float fTime)
		{
			if(OnResolvePeakTime != null)
				return OnResolvePeakTime(fTime);
			return null;
		}

		/// <summary>
		/// Zeroes only the first m_nChromNo rows and rewinds nCurSlice, so AddSpec fills again from
		/// row 0.
		/// </summary>
		public void ResetAqui()
		{
			nCurSlice = 0;
			for(int i = 0;i < DADData.m_nChromNo;i++)
				for(int j = 0;j < DADData.m_nSpecNo;j++)
					DADData.m_DADData[i,j] = 0;
		}

		/// <summary>
		/// Hides every existing view, creates the requested one, then shows it. The switch runs
		/// after CreateControls because the 3D fallback can change ViewStyle to ViewPlan.
		/// </summary>
		private void ShowAcitveView()
		{
			
			this.Cursor = Cursors.WaitCursor ;
			if(view3d != null)view3d.Hide();
			if(plan != null)plan.Hide();
			if(SplitView != null)SplitView.Hide();
			if(PlotView != null)PlotView.Hide();

			CreateControls();

			switch(ViewStyle)
			{
				case View.View3D:
					if(view3d != null)view3d.Show();
					break;
				case View.ViewPlan:
					if(Typ != ViewType.Acquisition)
					{
						if(PlotView != null)PlotView.Show();
					}
					else
					{
						if(plan != null)plan.Show();
					}
					break;
				case View.Split:
					if(SplitView != null)SplitView.Show();
					break;

			}

			this.Cursor = Cursors.Arrow ;
			
		}

		public View ActiveView
		{
			get 
			{ 
				return ViewStyle; 
			}
			set
			{
				// The old style is compared after ShowAcitveView, so a failed 3D request made
				// while already in ViewPlan raises no event; made from Split, it reports ViewPlan.
				View OldView = ViewStyle;
				ViewStyle = value;
				ShowAcitveView();

				if(OldView != ViewStyle)
					if(OnViewTypChanged != null)OnViewTypChanged(this,ViewStyle);
				
			}
		}

		public DADFile ActiveDADFile
		{
			get
			{
				return DADData;
			}
		}
	
		private void OnPaint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		}

		private void OnMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}

		private void OnControlLoad(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Swaps edges so width and height are never negative; Rectangle(10,10,-4,6) has Left 10
		/// and Right 6, giving (6,10,4,6).
		/// </summary>
		public static System.Drawing.Rectangle Normalizise(System.Drawing.Rectangle r)
		{
            int Tleft 	= r.Left;
			int Tright	= r.Right;
			int Ttop	= r.Top;
			int Tbot	= r.Bottom;

            int Temp	= 0;

            if (Tleft > Tright)
            {
                Temp   = Tleft;
                Tleft  = Tright;
                Tright = Temp;
            }

            if (Ttop > Tbot)
            {
                Temp = Ttop;
                Ttop = Tbot;
                Tbot = Temp;
            }

			System.Drawing.Rectangle R = new System.Drawing.Rectangle(Tleft,Ttop,Tright - Tleft,Tbot-Ttop);
			return R;
		}

		#region Properties
		/// <summary>
		/// In 3D style there is no cursor, so the file's starting wavelength is returned.
		/// </summary>
		public float FixWave
		{
			get 
			{
				switch(ViewStyle)
				{
					case View.Split:
						return SplitView.FixWave;
					case View.ViewPlan:
						if(Typ != ViewType.Acquisition)
							return PlotView.CursorWave;
						else
							return plan.FixWave;
						
					default:
						return (float)DADData.m_fWStart;
				}
			}
		}

		/// <summary>
		/// In Split style the getter returns 0 and the setter does nothing. In acquisition, one
		/// value also sets the chromatogram's Y minimum and the spectrum part's X minimum, which
		/// are their intensity axes.
		/// </summary>
		public float ColorScaleMin
		{
			get	
			{
				switch(ViewStyle)
				{
					case View.ViewPlan:
						if(Typ != ViewType.Acquisition)
							return PlotView.PlotIntensityMin;
						else
							return plan.PlaneView.ColorScaleMin;
					case View.View3D:
						return view3d.ColorScaleMin;
					default:
						return 0;
				}
			}
			set	
			{
				switch(ViewStyle)
				{
					case View.ViewPlan:
						if(Typ != ViewType.Acquisition)
						{
							PlotView.PlotIntensityMin = value;
							PlotView.ChromatogramIntensityMin = value;
						}
						else
						{
							if(plan.ChromViewPart != null)
								plan.ChromViewPart.ScaleYMin = value;
							if(plan.SpecViewPart != null)
								plan.SpecViewPart.ScaleXMin = value;

							plan.PlaneView.ColorScaleMin = value;
						}
						break;
					case View.View3D:
						view3d.ColorScaleMin = value;
						break;
				}
			}
		}

		/// <summary>
		/// Mirrors ColorScaleMin for the upper bound, with the same targets per style and mode.
		/// </summary>
		public float ColorScaleMax
		{
			get	
			{
				switch(ViewStyle)
				{
					case View.ViewPlan:
						if(Typ != ViewType.Acquisition)
							return PlotView.PlotIntensityMax;
						else
							return plan.PlaneView.ColorScaleMax;
					case View.View3D:
						return view3d.ColorScaleMax;
					default:
						return 0;
				}
			}
			set
			{
				switch(ViewStyle)
				{
					case View.ViewPlan:
						if(Typ != ViewType.Acquisition)
						{
							PlotView.PlotIntensityMax = value;
							PlotView.ChromatogramIntensityMax = value;
						}
						else
						{
							if(plan.ChromViewPart != null)
								plan.ChromViewPart.ScaleYMax = value;
							if(plan.SpecViewPart != null)
								plan.SpecViewPart.ScaleXMax = value;

							plan.PlaneView.ColorScaleMax = value;
						}
						break;
					case View.View3D:
						view3d.ColorScaleMax = value;
						break;
				}
			}
		}

		/// <summary>
		/// Returns 0 in 3D style, which has no fixed time.
		/// </summary>
		public float FixTime
		{
			get
			{
				switch(ViewStyle)
				{
					case View.Split:
						return SplitView.FixTime;
					case View.ViewPlan:
						if(Typ != ViewType.Acquisition)
							return PlotView.CursorTime;
						else
							return plan.FixTime;
					default:
						return 0;
				}
			}
		}

		public int CurSlice{ get { return nCurSlice; } }

		/// <summary>
		/// Any exception while reading, such as the active view not existing yet, yields null, as
		/// does Split style.
		/// </summary>
		public ColorIntesityPalette ColorIntesityPalette
		{
			get
			{
				try
				{
					switch(ViewStyle)
					{
						case View.ViewPlan:
							if(Typ != ViewType.Acquisition)
								return PlotView.ColorPallete;
							else
								return plan.PlaneView.IntesityColoring;
						case View.View3D:
							return view3d.IntesityColorPalette;
					}
				}catch(Exception)
				{
					return null;
				}

				return null;
			}
			set
			{
				switch(ViewStyle)
				{
					case View.ViewPlan:
						if(Typ != ViewType.Acquisition)
							PlotView.ColorPallete = value;
						else
							plan.PlaneView.IntesityColoring = value;break;
					case View.View3D:
						view3d.IntesityColorPalette = value;break;
				}
			}
		}

		/// <summary>
		/// X is the time axis that UpdateRuntime stretches to the run time; in acquisition the
		/// chromatogram part follows the plane view.
		/// </summary>
		public float ActiveScaleXMin
		{
			get
			{
				switch(ViewStyle)
				{
					case View.ViewPlan:
						if(Typ != ViewType.Acquisition)
							return PlotView.XMin;
						else
							return plan.PlaneView.ScaleXMin;
					case View.View3D:
						return view3d.ScaleXMin;
					default:
						return 0;
				}
			}
			set
			{
				switch(ViewStyle)
				{
					case View.ViewPlan:
						if(Typ != ViewType.Acquisition)
							PlotView.XMin = value;
						else
						{
							plan.PlaneView.ScaleXMin = value;
							plan.ChromViewPart.ScaleXMin = value;
						}
						break;
					case View.View3D:
						view3d.ScaleXMin = value;break;

				}
			}
		}

		/// <summary>
		/// Same targets as ActiveScaleXMin, for the maximum.
		/// </summary>
		public float ActiveScaleXMax
		{
			get
			{
				switch(ViewStyle)
				{
					case View.ViewPlan:
						if(Typ != ViewType.Acquisition)
							return PlotView.XMax;
						else
							return plan.PlaneView.ScaleXMax;
					case View.View3D:
						return view3d.ScaleXMax;
					default:
						return 0;
				}
			}
			set
			{
				switch(ViewStyle)
				{
					case View.ViewPlan:
						if(Typ != ViewType.Acquisition)
							PlotView.XMax = value;
						else
						{
							plan.PlaneView.ScaleXMax = value;
							plan.ChromViewPart.ScaleXMax = value;
						}
						break;
					case View.View3D:
						view3d.ScaleXMax = value;break;

				}
			}
		}

		/// <summary>
		/// In acquisition the plane's wavelength axis and the spectrum part's Y axis are kept
		/// equal.
		/// </summary>
		public float ActiveScaleZMin
		{
			get
			{
				switch(ViewStyle)
				{
					case View.ViewPlan:
						if(Typ != ViewType.Acquisition)
							return PlotView.YMin;
						else
							return plan.PlaneView.ScaleZMin;
					case View.View3D:
						return view3d.ScaleZMin;
					default:
						return 0;
				}
			}
			set
			{
				switch(ViewStyle)
				{
					case View.ViewPlan:
						if(Typ != ViewType.Acquisition)
							PlotView.YMin = value;
						else
						{
							plan.PlaneView.ScaleZMin = value;
							plan.SpecViewPart.ScaleYMin = value;
						}
						break;
					case View.View3D:
						view3d.ScaleZMin = value;break;

				}
			}
		}

		/// <summary>
		/// Same targets as ActiveScaleZMin, for the maximum.
		/// </summary>
		public float ActiveScaleZMax
		{
			get
			{
				switch(ViewStyle)
				{
					case View.ViewPlan:
						if(Typ != ViewType.Acquisition)
							return PlotView.YMax;
						else
							return plan.PlaneView.ScaleZMax;
					case View.View3D:
						return view3d.ScaleZMax;
					default:
						return 0;
				}
			}
			set
			{
				switch(ViewStyle)
				{
					case View.ViewPlan:
						if(Typ != ViewType.Acquisition)
							PlotView.YMax = value;
						else
						{
							plan.PlaneView.ScaleZMax = value;
							plan.SpecViewPart.ScaleYMax = value;
						}
						break;
					case View.View3D:
						view3d.ScaleZMax = value;break;

				}
			}
		}

		/// <summary>
		/// In acquisition the getter reads the plane's color scale minimum, while the setter
		/// changes only the chromatogram and spectrum parts. In display mode it sets both plot
		/// intensity minimums, unlike ActiveScaleXMin.
		/// </summary>
		public float ActiveScaleYMin
		{
			get
			{
				switch(ViewStyle)
				{
					case View.ViewPlan:
						if(Typ != ViewType.Acquisition)
							return PlotView.ChromatogramIntensityMin;
						else
							return plan.PlaneView.ColorScaleMin; 
					case View.View3D:
						return view3d.ScaleYMin;
					default:
						return 0;
				}
			}
			set
			{
				switch(ViewStyle)
				{
					case View.ViewPlan:
						if(Typ != ViewType.Acquisition)
						{
							PlotView.PlotIntensityMin = value;
							PlotView.ChromatogramIntensityMin = value;
						}
						else
						{
							if(plan.ChromViewPart != null)
								plan.ChromViewPart.ScaleYMin = value;
							if(plan.SpecViewPart != null)
								plan.SpecViewPart.ScaleXMin = value;
						}
						break;
					case View.View3D:
						view3d.ScaleYMin = value;break;
				}
			}
		}

		/// <summary>
		/// Same pairing as ActiveScaleYMin, for the maximum.
		/// </summary>
		public float ActiveScaleYMax
		{
			get
			{
				switch(ViewStyle)
				{
					case View.ViewPlan:
						if(Typ != ViewType.Acquisition)
							return PlotView.ChromatogramIntensityMax;
						else
							return plan.PlaneView.ColorScaleMax; 
					case View.View3D:
						return view3d.ScaleYMax;
					default:
						return 0;
				}
			}
			set
			{
				switch(ViewStyle)
				{
					case View.ViewPlan:
						if(Typ != ViewType.Acquisition)
						{
							PlotView.PlotIntensityMax = value;
							PlotView.ChromatogramIntensityMax = value;
						}
						else
						{
							if(plan.ChromViewPart != null)
								plan.ChromViewPart.ScaleYMax = value;
							if(plan.SpecViewPart != null)
								plan.SpecViewPart.ScaleXMax = value;
						}
						break;
					case View.View3D:
						view3d.ScaleYMax = value;break;
				}
			}
		}

		/// <summary>
		/// Applies only in plane style; other styles return 0 and ignore writes.
		/// </summary>
		public float SpectrumIntensityMin
		{
			get
			{
				switch(ViewStyle)
				{
					case View.ViewPlan:
						if(Typ != ViewType.Acquisition)
							return PlotView.SpectrumIntensityMin;
						else
							return plan.SpecViewPart.ScaleXMin; 
					default:
						return 0;
				}
			}
			set
			{
				switch(ViewStyle)
				{
					case View.ViewPlan:
						if(Typ != ViewType.Acquisition)
							PlotView.SpectrumIntensityMin = value;
						else
							plan.SpecViewPart.ScaleXMin = value;
						break;
				}
			}
		}

		/// <summary>
		/// Same as SpectrumIntensityMin, for the maximum.
		/// </summary>
		public float SpectrumIntensityMax
		{
			get
			{
				switch(ViewStyle)
				{
					case View.ViewPlan:
						if(Typ != ViewType.Acquisition)
							return PlotView.SpectrumIntensityMax;
						else
							return plan.SpecViewPart.ScaleXMax; 
					default:
						return 0;
				}
			}
			set
			{
				switch(ViewStyle)
				{
					case View.ViewPlan:
						if(Typ != ViewType.Acquisition)
							PlotView.SpectrumIntensityMax = value;
						else
							plan.SpecViewPart.ScaleXMax = value;
						break;
				}
			}
		}
		
		/// <summary>
		/// These accessors return null until the matching style has been shown at least once.
		/// </summary>
		public DADViewSplit DADSplitView
		{
			get { return SplitView; }
		}

		public DADViewPlot DADPlotView
		{
			get { return PlotView; }
		}

		public DADView3D DADView3D
		{
			get { return view3d; }
		}
		#endregion
	}
}
