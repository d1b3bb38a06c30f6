/*
 * A Windows Forms control that shows diode-array data as a colour contour of time against
 * wavelength. A chromatogram strip sits above the main chart and a spectrum strip to its left, and
 * each strip cuts through the data at a crosshair cursor. Display loads a DADFile, fills the
 * wavelength table, builds the contour object and both strip curves, and saves the starting axis
 * ranges that unzoom returns to. A left drag moves the cursor, re-points both strip data sources
 * at a new wavelength column and time row, and raises OnViewCursorChanged; a Shift drag draws a
 * rectangle that becomes the new axis range on release. After each scale change the strips are
 * re-synced to the main axes and DoLayout recomputes the three pane rectangles.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using ZedGraph;
using SolbeVo.DADContainer;


namespace DADView
{

	/// <summary>
	/// Summary description for DADViewPlot.
	/// </summary>
	public class DADViewPlot : System.Windows.Forms.UserControl
	{
		// size of chromato and spectrum
		public const int _EXTERN_GRAPH_SIZE = 80;

		/// <summary>
		/// Maps a wavelength to a diode column of the data; the cursor calls it to choose the
		/// column its intensity label is read from.
		/// </summary>
		public delegate int ResolveWaveLength(float fWave);

		/// <summary>
		/// Holds the crosshair position in axis units and caches three text outlines (wavelength,
		/// time, intensity). OnCursorMoved builds them at the origin, and DrawCursor moves them
		/// into place for each paint and then moves them back.
		/// </summary>
		private class ViewCursor
		{
			internal ViewCursor(GraphPane gp, DADFile dad)
			{
				_GraphPane=gp;
				_DAD=dad;
				_DisplayFont = new System.Drawing.Font( "Microsoft Sans Serif", 10.0f);
				_WaveLengthPath=null;
				_TimePath=null;
				_IntensityPath=null;
				_Format = new StringFormat();
				_fIntersectIntesity=0.0f;
				// Dashed grey pen for the guide lines that run from the crosshair across the axis
				// margins to within 6 px of the control's left and top edges.
				_ExtenstionPen = new Pen(Color.LightGray);
				_ExtenstionPen.DashStyle=DashStyle.Dash;
			}

			//resolving wave length handlers
			public event ResolveWaveLength OnResolveWaveLength;

			public float WaveLength
			{
				get
				{
					return _fWave;
				}
				set
				{
					_fWave=value;
				}
			}
			public float Time
			{
				get
				{
					return _fTime;
				}
				set
				{
					_fTime=value;
				}
			}
			/// <summary>
			/// Converts the stored time and wavelength to pixels through the X and Y2 scales. It
			/// draws only when the point has no negative coordinate and lies within the chart's
			/// right and bottom edges. Each label is skipped while its path is null, as before the
			/// first OnCursorMoved or after a failed intensity lookup.
			/// </summary>
			public void DrawCursor(Graphics g)
			{
				RectangleF rfMainGrpah=_GraphPane.Chart.Rect;

				Rectangle MainGraph = new Rectangle((int)rfMainGrpah.X,(int)_GraphPane.Chart.Rect.Y,(int)_GraphPane.Chart.Rect.Width,(int)_GraphPane.Chart.Rect.Height);


				Point ptCursor = new Point((int)_GraphPane.XAxis.Scale.Transform(_fTime),
					(int)_GraphPane.Y2Axis.Scale.Transform(_fWave));

				if(ptCursor.X>=0 && ptCursor.X<=MainGraph.Right
					&& ptCursor.Y>=0 && ptCursor.Y<=MainGraph.Bottom)
				{
					// plot cross line
					g.DrawLine(Pens.Black,MainGraph.Left,ptCursor.Y,MainGraph.Right,ptCursor.Y);
					g.DrawLine(Pens.Black,ptCursor.X,MainGraph.Top,ptCursor.X,MainGraph.Bottom);

					// draw mark on cross point
					g.FillRectangle( new SolidBrush(  Color.FromArgb(124,Color.White) ),new Rectangle(ptCursor.X-6,ptCursor.Y-6,12,12) );
					g.DrawRectangle(Pens.Black,new Rectangle(ptCursor.X-6,ptCursor.Y-6,12,12) );

					//plot extenstion line on axis
					SmoothingMode sm = g.SmoothingMode;
					g.SmoothingMode = SmoothingMode.None;
					g.DrawLine(_ExtenstionPen,6,ptCursor.Y,MainGraph.Left-1,ptCursor.Y);
					g.DrawLine(_ExtenstionPen,ptCursor.X,6,ptCursor.X,MainGraph.Top-1);
					g.SmoothingMode=sm;

					//draw wavelength value
					if(_WaveLengthPath!=null)
					{
						Matrix WlPath = new Matrix();
						// The wavelength label normally starts 50 px inside the chart's right
						// edge, 13 px above the horizontal line. Once the cursor is within 70 px
						// of that edge, the label moves to the chart's left edge so it does not
						// cover the crosshair.
						if(ptCursor.X>(MainGraph.Right-70))
						{
							WlPath.Translate(MainGraph.Left,ptCursor.Y-13);
						}
						else
						{
							WlPath.Translate(MainGraph.Right-50,ptCursor.Y-13);
						}

						_WaveLengthPath.Transform(WlPath);
						g.DrawPath(new Pen(Color.Black,3.0f),_WaveLengthPath);
						g.FillPath(	Brushes.White,_WaveLengthPath);
						// Inverting the same matrix and applying it returns the path to the
						// origin, so the next paint can translate it afresh; without this step
						// each paint would shift the cached path further.
						WlPath.Invert();
						_WaveLengthPath.Transform(WlPath);

					}

					//draw time value
					if(_TimePath!=null)
					{
						Matrix TimPath = new Matrix();
						// The time label is turned a quarter turn to read upward along the
						// vertical line. It starts at the chart bottom, or 50 px below the chart
						// top when the cursor is within 40 px of the bottom.
						if(ptCursor.Y>(MainGraph.Bottom-40))
						{
							TimPath.Translate(ptCursor.X-1,MainGraph.Top+50);
						}
						else
						{
							TimPath.Translate(ptCursor.X-1,MainGraph.Bottom);
						}
						TimPath.Rotate((float)-90);
						_TimePath.Transform(TimPath);
						g.DrawPath(new Pen(Color.Black,3.0f),_TimePath);
						g.FillPath(	Brushes.White,_TimePath);
						TimPath.Invert();
						_TimePath.Transform(TimPath);
					}

					if(_IntensityPath!=null)
					{
						Matrix IntPath = new Matrix();
						// The intensity label is tilted 45 degrees upward and starts 5 px right of
						// and 10 px above the crosshair centre.
						IntPath.Translate(ptCursor.X+5,ptCursor.Y-10);
						IntPath.Rotate(-45.0f);
						_IntensityPath.Transform(IntPath);
						g.DrawPath(new Pen(Color.Black,3.0f),_IntensityPath);
						g.FillPath(	Brushes.White,_IntensityPath);
						IntPath.Invert();
						_IntensityPath.Transform(IntPath);

					}

				}
			}
			/// <summary>
			/// Takes a pixel point, which the caller has already clamped to the chart, and converts
			/// it back to time and wavelength. It then rebuilds the three label paths with two
			/// decimals, disposing the previous ones; for example, a wavelength of 254.5 becomes
			/// the text 254.50.
			/// </summary>
			public void OnCursorMoved(Point p)
			{
				_fTime=(float)_GraphPane.XAxis.Scale.ReverseTransform(p.X);
				_fWave=(float)_GraphPane.Y2Axis.Scale.ReverseTransform(p.Y);

				if(_WaveLengthPath!=null)
				{
					_WaveLengthPath.Dispose();
				}


				_WaveLengthPath=new GraphicsPath();
				_WaveLengthPath.AddString(_fWave.ToString("N2"),_DisplayFont.FontFamily,(int)FontStyle.Bold,12,new Point(0,0),_Format);

				if(_TimePath!=null)
				{
					_TimePath.Dispose();
				}
				_TimePath = new GraphicsPath();
				_TimePath.AddString(_fTime.ToString("N2"),_DisplayFont.FontFamily,(int)FontStyle.Bold,12,new Point(0,0),_Format);

				try
				{
					if(_IntensityPath!=null)
					{
						_IntensityPath.Dispose();
					}

					// The row comes from time the same way SpectrumDisplayData.SetTime gets it:
					// time 2.0 with m_nSlirt 500 gives row 240. The column comes from the resolve
					// handler. A row or column outside the data array, or a missing handler,
					// throws, and the catch leaves the cursor without an intensity label.
					_fIntersectIntesity = _DAD.m_DADData[(int)(_fTime*60000.0f/_DAD.m_nSlirt),OnResolveWaveLength(_fWave)];

					_IntensityPath = new GraphicsPath();
					_IntensityPath.AddString(_fIntersectIntesity.ToString("N2")+" mV",_DisplayFont.FontFamily,(int)FontStyle.Bold,12,new Point(0,0),_Format);
				}
				catch(Exception)
				{
					_IntensityPath=null;
				}
			}
			float			_fTime;
			float			_fWave;
			float			_fIntersectIntesity;
			GraphPane		_GraphPane;
			DADFile			_DAD;
			Font			_DisplayFont;
			GraphicsPath	_WaveLengthPath;
			GraphicsPath	_TimePath;
			GraphicsPath	_IntensityPath;
			StringFormat	_Format;
			Pen				_ExtenstionPen;
		}

		//chromatogram and spectral data displays
		public class ChromatogramDisplayData : IPointList,ICloneable
		{
			/// <summary>
			/// Exposes one column of the data as a ZedGraph point list without copying it. Point i
			/// is the time of row i against the intensity at row i in the selected wavelength
			/// column, which starts at column 0.
			/// </summary>
			public ChromatogramDisplayData(DADFile dad)
			{
				_nWaveIndex=0;
				_DAD=dad;
				_tmpPair = new PointPair();
			}
			/// <summary>
			/// Clamps the index into 0..m_nSpecNo-1, so -3 selects column 0 and any index past the
			/// last diode selects the last one; a curve built on this source reads the new column
			/// the next time it draws.
			/// </summary>
			public void SetWavelength(int i)
			{
				_nWaveIndex=i;
				if(_nWaveIndex<0)
					_nWaveIndex=0;

				if(_nWaveIndex>=_DAD.m_nSpecNo)
					_nWaveIndex=_DAD.m_nSpecNo-1;
			}
			//IPointList interface 
			public int Count
			{
				get { return _DAD.m_nChromNo; }
			}
			/// <summary>
			/// Builds each point on demand: X is index*m_nSlirt/60000, so index 240 with m_nSlirt
			/// 500 gives 2.0, the same scale as the main X axis. Every call overwrites and returns
			/// the same PointPair, so a caller must read its values before asking for the next
			/// index.
			/// </summary>
			public PointPair this[ int index ]
			{
				get 
				{
					_tmpPair.X=((float)index)*((float)_DAD.m_nSlirt)/60000.0f;
					_tmpPair.Y=_DAD.m_DADData[index,_nWaveIndex];
					return _tmpPair;
				}
			}

			public object Clone()
			{
				throw new Exception("The method or operation is not implemented.");
			}


			int _nWaveIndex;
			DADFile _DAD;
			PointPair _tmpPair;
		}

		/// <summary>
		/// Exposes one row of the data, one time step across all diodes, as a point list. With
		/// bReverse the pair is swapped so wavelength runs vertically and intensity horizontally,
		/// matching the strip left of the main chart whose vertical axis follows the main Y2 axis.
		/// </summary>
		public class SpectrumDisplayData : IPointList,ICloneable
		{
			public SpectrumDisplayData(DADFile dad, bool bReverse)
			{
				_bReverse=bReverse;
				_nTimeIndex=0;
				_DAD=dad;
				_tmpPair = new PointPair();
			}
			public void SetTime(float fTime)
			{
				// Inverts the chromatogram X mapping with truncation: time 10.0 with m_nSlirt 500
				// gives row 1200. The row is then clamped into 0..m_nChromNo-1, so with 1000 rows
				// it becomes 999.
				_nTimeIndex=(int)(fTime*60000.0f/_DAD.m_nSlirt);

				if(_nTimeIndex<0)
					_nTimeIndex=0;

				if(_nTimeIndex>=_DAD.m_nChromNo)
					_nTimeIndex=_DAD.m_nChromNo-1;
			}
			//IPointList interface 
			public int Count
			{
				get { return _DAD.m_nSpecNo; }
			}
			public PointPair this[ int index ]
			{
				get 
				{
					if(_bReverse)
					{
						_tmpPair.Y=PlotObj.GetWaveFromDiode(_DAD,index);
						_tmpPair.X=_DAD.m_DADData[_nTimeIndex,index];
					}
					else
					{
						_tmpPair.Y=_DAD.m_DADData[_nTimeIndex,index];
						_tmpPair.X=PlotObj.GetWaveFromDiode(_DAD,index);
					}
					return _tmpPair;
				}
			}

			public object Clone()
			{
				throw new Exception("The method or operation is not implemented.");
			}


			int _nTimeIndex;
			DADFile _DAD;
			PointPair _tmpPair;
			bool _bReverse;
		}



		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Builds the main pane and both strip panes and lays them out. Data arrives later through
		/// Display; until then the cursor is null, so a plain drag moves nothing, and CursorTime
		/// and CursorWave cannot be used.
		/// </summary>
		public DADViewPlot()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			//set double buffered part
			this.DoubleBuffered=true;
			//set back color to white
			this.BackColor=Color.White;

			// Create a context menu
			_ContextMenu = new ContextMenuStrip();
			// The context menu offers copy to clipboard and unzoom, and it is attached to the
			// control so a right-click opens it.
			ToolStripItem ti = new ToolStripMenuItem( global::DADView.Properties.Strings.CopyPlotToClipboard );
			ti.Click += new EventHandler( this.OnCopyToClipboard );
			this._ContextMenu.Items.Add( ti ); 

			ti = new ToolStripMenuItem( global::DADView.Properties.Strings.ZoomOut );
			ti.Click += new EventHandler( this.OnUnzoom );
			this._ContextMenu.Items.Add( ti ); 
			this.ContextMenuStrip = _ContextMenu;
			_Chromatogram=null;
			_Spectrum=null;


			//create the graph pane in correct sizes
			_GraphPane = new GraphPane(new RectangleF(0,0,Width,Height),
				"Test","x","y");
			// Font and pen scaling are turned off so text and lines keep fixed sizes whatever the
			// pane size; the wavelength scale is carried by Y2 alone.
			_GraphPane.IsFontsScaled=false;
			_GraphPane.IsPenWidthScaled=false;
			_GraphPane.YAxis.IsVisible=false;
			_GraphPane.Y2Axis.IsVisible=true;
			_GraphPane.XAxis.MajorTic.IsInside=false;
			_GraphPane.XAxis.MajorTic.IsOpposite=false;
			_GraphPane.XAxis.MinorTic.IsInside=false;
			_GraphPane.XAxis.MinorTic.IsOpposite=false;
			_GraphPane.YAxis.MajorTic.IsInside=false;
			_GraphPane.YAxis.MajorTic.IsOpposite=false;
			_GraphPane.YAxis.MinorTic.IsInside=false;
			_GraphPane.YAxis.MinorTic.IsOpposite=false;
			_GraphPane.Y2Axis.MajorTic.IsInside=false;
			_GraphPane.Y2Axis.MajorTic.IsOpposite=false;
			_GraphPane.Y2Axis.MinorTic.IsInside=false;
			_GraphPane.Y2Axis.MinorTic.IsOpposite=false;

			// fetch strings as in axis
			_GraphPane.Y2Axis.Title.Text=global::DADView.Properties.Strings.WaveLengthCaption;

			_GraphPane.Y2Axis.Scale.FontSpec.Size=10;
			_GraphPane.Y2Axis.Title.FontSpec.Size=10;

			_GraphPane.XAxis.Title.Text=global::DADView.Properties.Strings.TimeCaption;

			_GraphPane.XAxis.Scale.FontSpec.Size=10;
			_GraphPane.XAxis.Title.FontSpec.Size=10;

			//switch off all elements, as building now
			_GraphPane.Border.IsVisible=false;
			_GraphPane.Fill.IsVisible=false;
			_GraphPane.Chart.Border.IsVisible=false;
			_GraphPane.Chart.Fill.IsVisible=false;
			_GraphPane.Legend.IsVisible=false;
			_GraphPane.Title.IsVisible=false;

			_GraphPane.XAxis.TitleLocationFactor=1.8f;
			_GraphPane.Y2Axis.TitleLocationFactor=1.7f;

			//prepear two external charts
			DisplayChromatogramAndSpectra();
			DoLayout();

			_bShiftKeyDown=false;
			_ZoomRect=Rectangle.Empty;
			_StartZoom=Point.Empty;


			// Translucent white fill that lets the contour show through the zoom rectangle while
			// it is dragged.
			_ZoomFill = new SolidBrush( Color.FromArgb(180,Color.White) );

			//setup coords
			_fXMin=0.0f;_fXMax=0.0f;
			_fYMin=0.0f;_fYMax=0.0f;
			_fPlotIntensityMin=0.0f;
			_fPlotIntensityMax=0.0f;
			_fChromatogramIntensityMin=0.0f;
			_fChromatogramIntensityMax=0.0f;
			_fSpectrumIntensityMin=0.0f;
			_fSpectrumIntensityMax=0.0f;

			_DAD=null;


			_CurrentPeakInfo=null;

			_InfoAlign = new StringFormat();
			_InfoAlign.Alignment=StringAlignment.Center;
			_InfoAlign.LineAlignment=StringAlignment.Near;
			_InfoFont = new System.Drawing.Font( "Microsoft Sans Serif", 10.0f);
			_InfoValueFont = new System.Drawing.Font( "Microsoft Sans Serif", 9.0f ,FontStyle.Italic);

		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// DADViewPlot
			// 
			this.SuspendLayout();
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode=System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "DADViewPlot";
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaint);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnKeyUp);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
			this.Resize += new System.EventHandler(this.OnResize);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnMouseUp);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
			this.ResumeLayout(false);
		}
		#endregion

		// Event handlers
		public event DADView.CursorChanged OnViewCursorChanged;
		public event DADView.ResolvePeakTime OnResolvePeakTime;
		//copy, save to file, set to zoom 1, unzoom
		private void OnCopyToClipboard(object sender, EventArgs e)
		{
			// Renders only the main pane, without strips, cursor or zoom rectangle, into a bitmap
			// the size of the pane rectangle rounded to the nearest pixel; for example, 519.4 x
			// 318.6 gives 519 x 319.
			SizeF Size = _GraphPane.Rect.Size;
			Bitmap b = new Bitmap((int)(Size.Width+0.5f),(int)((_GraphPane.Rect.Size.Height)+0.5f));
			using(Graphics g=Graphics.FromImage(b))
			{
				g.Clear(Color.White);

				//we have to translate image by startint to normalize it
				Matrix m = new Matrix();
				// When the strips are laid out, the pane starts at (80, 80) in the control;
				// shifting by minus its origin puts its top-left corner at the bitmap origin.
				m.Translate(-_GraphPane.Rect.X,-_GraphPane.Rect.Y);
				g.Transform=m;

				_GraphPane.Draw(g);
			}
			Clipboard.SetImage(b);
		}

		/// <summary>
		/// Replaces the caller's array with a new one that holds the wavelength of each diode from
		/// 0 to m_nSpecNo-1, as given by PlotObj.GetWaveFromDiode.
		/// </summary>
		public static void CalculateWaveLength(DADFile d,ref float[] Waves)
		{

			Waves = new float[d.m_nSpecNo];
			for(int ii=0;ii<Waves.Length ;ii++)
			{
				Waves[ii]=((float)PlotObj.GetWaveFromDiode(d,ii));
			}
		}
		public int DidodeFromWaveLength(float fWave)
		{
			return	PickWaveFromWaveArray(_WaveLegth,fWave);
		}

		/// <summary>
		/// Expects ascending wavelengths and scans outward from the middle entry. With 200, 202,
		/// 204, 206, 208, 210 (middle 206), a search for 203 scans down from index 4 and stops at
		/// 202, index 1, the first value below it. A search for 207 scans up from index 2 and stops
		/// at 208, index 4. A search equal to 206 also scans up and returns 4. A search below every
		/// entry returns 0, and one above every entry returns the last index.
		/// </summary>
		public static int PickWaveFromWaveArray(float[] CalculatedWaves,float fSearchWave)
		{
			if(fSearchWave<CalculatedWaves[CalculatedWaves.Length/2])
			{
				for(int ii=CalculatedWaves.Length/2+1;ii>=0;ii--)
				{
					if(CalculatedWaves[ii]<fSearchWave)
						return ii;
				}
				return 0;
			}
			else
			{
				//find the fist wave length outthere
				for(int ii=CalculatedWaves.Length/2-1;ii<CalculatedWaves.Length;ii++)
				{
					if(CalculatedWaves[ii]>fSearchWave)
					{
						return ii;
					}
				}

				return CalculatedWaves.Length-1;
			}

		}


		//display controls

		float			_fWaveMinLimit=float.MinValue;
		float			_fWaveMaxLimit=float.MaxValue;

		/// <summary>
		/// Stores the data and builds the wavelength table, a standard palette over
		/// m_nIMin..m_nIMax and a fresh contour object. It then sets the axes, rebuilds both strip
		/// curves, creates a new cursor and saves the starting ranges for unzoom. Calling it again
		/// replaces all of these.
		/// </summary>
		public void Display(DADFile dad,float fWaveMinLimit,float fWaveMaxLimit)
		{
			//store DAD data
			_DAD=dad;
			_fWaveMinLimit=fWaveMinLimit;
			_fWaveMaxLimit=fWaveMaxLimit;

			//prepear wave length array
			CalculateWaveLength(dad,ref _WaveLegth);

			//select standard color pallete
			_Pallete = ColorIntesityPalette.CreateStandardPalette(dad.m_nIMin,dad.m_nIMax);

			//clean graph object list
			_GraphPane.GraphObjList.Clear();
			//create a DAD contour display object
			_GraphPane.GraphObjList.Add(new PlotObj(dad,_Pallete));


			//set graph scale and limits
			if( _fWaveMinLimit != float.MinValue)
			{
				_GraphPane.Y2Axis.Scale.Min = _fWaveMinLimit;
			}
			else
			{
				_GraphPane.Y2Axis.Scale.Min = PlotObj.GetWaveFromDiode(dad,0);
			}

			if( _fWaveMaxLimit != float.MaxValue)
			{
				_GraphPane.Y2Axis.Scale.Max = _fWaveMaxLimit;
			}
			else
			{
				_GraphPane.Y2Axis.Scale.Max = PlotObj.GetWaveFromDiode(dad,dad.m_nSpecNo-1);
			}

			_GraphPane.XAxis.Scale.Min=0.0;
			// The time axis ends at m_nChromNo*m_nSlirt/60000, the X value just past the last row;
			// 1000 rows with m_nSlirt 500 give about 8.33.
			_GraphPane.XAxis.Scale.Max=(float)dad.m_nChromNo*(float)dad.m_nSlirt/60000.0f;


			LineItem l;

			if(_Chromatogram!=null)
			{
				_Chromatogram.CurveList.Clear();
				_ChromatogramData = new ChromatogramDisplayData(dad);
				l = _Chromatogram.AddCurve("Chromatogram",_ChromatogramData,Color.Black,SymbolType.None);
				ApplyCurveStype(l);

				_Chromatogram.XAxis.Scale.Min=_GraphPane.XAxis.Scale.Min;
				_Chromatogram.XAxis.Scale.Max=_GraphPane.XAxis.Scale.Max;
				_Chromatogram.YAxis.Scale.Min=dad.m_nIMin;
				_Chromatogram.YAxis.Scale.Max=dad.m_nIMax;
				_Chromatogram.AxisChange();
			}
			if(_Spectrum!=null)
			{
				_Spectrum.CurveList.Clear();
				// The spectrum curve is built with bReverse, so intensity runs along X, and that
				// axis is reversed so larger intensities lie further left. Its vertical range
				// copies the main wavelength axis.
				_SpektrumData = new SpectrumDisplayData(dad,true);
				l = _Spectrum.AddCurve("Spectrum",_SpektrumData,Color.Black,SymbolType.None);
				ApplyCurveStype(l);

				_Spectrum.YAxis.Scale.Min=_GraphPane.Y2Axis.Scale.Min;
				_Spectrum.YAxis.Scale.Max=_GraphPane.Y2Axis.Scale.Max;
				_Spectrum.XAxis.Scale.Min=dad.m_nIMin;
				_Spectrum.XAxis.Scale.Max=dad.m_nIMax;
				_Spectrum.XAxis.Scale.IsReverse=true;
				_Spectrum.AxisChange();
			}

			//prepear cursor 
			_Cursor= new ViewCursor(_GraphPane,dad);
			_Cursor.OnResolveWaveLength +=new ResolveWaveLength(this.OnResolveWave);

			//get all the values of axis and set then onto the
			_fXMin=(float)_GraphPane.XAxis.Scale.Min;
			_fXMax=(float)_GraphPane.XAxis.Scale.Max;
			_fYMin=(float)_GraphPane.Y2Axis.Scale.Min;
			_fYMax=(float)_GraphPane.Y2Axis.Scale.Max;
			_fPlotIntensityMin=dad.m_nIMin;
			_fPlotIntensityMax=dad.m_nIMax;
			_fChromatogramIntensityMin=_fPlotIntensityMin;
			_fChromatogramIntensityMax=_fPlotIntensityMax;
			_fSpectrumIntensityMin=_fPlotIntensityMin;
			_fSpectrumIntensityMax=_fPlotIntensityMax;
			ApplyMainClipToExternPanes();

			//do layout, need to refresh rectangles
			DoLayout();
		}


		/// <summary>
		/// Rebuilds the contour object from the stored data and the current palette, so a palette
		/// set through ColorPallete only shows after this call. It then re-syncs the strips, redoes
		/// the layout and repaints.
		/// </summary>
		public void UpdateView()
		{
			_GraphPane.GraphObjList.Clear();
			//create a DAD contour display object
			_GraphPane.GraphObjList.Add(new PlotObj(_DAD,_Pallete));

			//rescale graph
			_GraphPane.AxisChange();

			//repaint all
			ApplyMainClipToExternPanes();
			//do layout, need to refresh rectangles
			DoLayout();

			this.Invalidate();
		}

		//external events
		int OnResolveWave(float fWave)
		{
			return DidodeFromWaveLength(fWave);
		}

		/// <summary>
		/// Gives both strip curves an antialiased, smoothed line.
		/// </summary>
		void ApplyCurveStype(LineItem li)
		{
			li.Line.IsAntiAlias=true;
			li.Line.IsSmooth=true;
		}
		//create external spectrum and chromatogram
		public void DisplayChromatogramAndSpectra()
		{
			_Chromatogram=CreateExternPane();
			_Spectrum=CreateExternPane();
		}

		/// <summary>
		/// Strip panes hide every axis, the title and the legend and show only a light grey framed
		/// chart area, so their scales are set by code but never drawn.
		/// </summary>
		GraphPane CreateExternPane()
		{
			GraphPane gp = new GraphPane();
			gp.IsPenWidthScaled=false;
			gp.IsFontsScaled=false;
			gp.Border.IsVisible=false;
			gp.Fill.IsVisible=false;
			gp.Chart.Border.Color=Color.FromArgb(228,228,228);
			gp.Chart.Fill.Type=FillType.Solid;
			gp.Chart.Fill.Color=Color.FromArgb(245,245,245);
			gp.Title.IsVisible=false;
			gp.Legend.IsVisible=false;
			gp.XAxis.IsVisible=false;
			gp.YAxis.IsVisible=false;
			gp.Y2Axis.IsVisible=false;
			gp.X2Axis.IsVisible=false;
			return gp;
		}

		//event handlers

		void OnPaint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// The strips paint first so that the main pane, its frame, the cursor and the overlays
			// end up on top wherever the rectangles overlap; each strip rectangle reaches 10 px
			// past the main chart edge.
			Graphics g = e.Graphics;
			//for better display all graphs should use AntiAlias mode
			g.SmoothingMode=SmoothingMode.AntiAlias;

			//first draw external windows
			if(_Chromatogram!=null)
			{
				_Chromatogram.Draw(g);
			}
			if(_Spectrum!=null)
			{
				_Spectrum.Draw(g);
			}
			//draw main pane
			_GraphPane.Draw(g);

			//draw line around the main axis
			g.DrawRectangle(Pens.Black,_GraphPane.Chart.Rect.X,_GraphPane.Chart.Rect.Y,
				_GraphPane.Chart.Rect.Width,_GraphPane.Chart.Rect.Height);

			//draw cursors
			if(_Cursor!=null)
			{
				_Cursor.DrawCursor(g);
			}

			//draw zoom
			if(_ZoomRect!=Rectangle.Empty)
			{
				g.FillRectangle(_ZoomFill,_ZoomRect);
				g.DrawRectangle(Pens.Black,_ZoomRect);
			}


			//draw info
			if(_CurrentPeakInfo!=null && _CurrentPeakInfo.PeakName!=null && _CurrentPeakInfo.PeakName!="")
			{
				// The peak name is drawn in the top-left corner, which neither strip covers; a
				// null or empty name draws nothing.
				g.DrawString("Peak:",_InfoFont,Brushes.Black,2.0f,5.0f);
				g.DrawString(_CurrentPeakInfo.PeakName,_InfoValueFont,Brushes.Black,new Rectangle(5,23,75,57),_InfoAlign);
			}

		}

        /// <summary>
        /// Turns a rectangle with negative width or height, as produced by dragging left or up,
        /// into the same area with positive size: (100, 50, -30, -20) becomes (70, 30, 30, 20).
        /// </summary>
        public static Rectangle NormalizeRect(Rectangle r)
		{
			return new Rectangle(
				r.Width<0 ? r.Left+r.Width : r.Left,
				r.Height<0 ? r.Top+r.Height : r.Top,
				r.Width<0 ? -r.Width : r.Width,
				r.Height<0 ? -r.Height : r.Height
				);
		}

		void OnResize(object sender, System.EventArgs e)
		{
			// InitializeComponent's auto-scaling (on a display whose font is not 6 x 13) resizes the
			// control before the constructor has made the panes.
			if(_GraphPane==null) return;
			DoLayout();
			this.Invalidate();
		}
		void OnMouseMove(object sender, MouseEventArgs args)
		{
			// The peak lookup runs on every mouse move, whether a button is pressed or not, and
			// any exception from the handler clears the stored peak. This branch does not repaint,
			// so the label changes only when something else invalidates the control.
			if(OnResolvePeakTime!=null)
			{
				try
				{
					float fTime = (float)_GraphPane.XAxis.Scale.ReverseTransform(args.X);
					_CurrentPeakInfo=OnResolvePeakTime(fTime);
				}
				catch(Exception)
				{
					_CurrentPeakInfo=null;
				}
				
			}
			//draw zoom
			if((args.Button == MouseButtons.Left) && _bShiftKeyDown)
			{
				// The drag end is clamped to the chart, and the start was clamped on mouse down,
				// so the rectangle stays inside the chart.
				Point Mouse = MouseIntoArea(args.Location);

				//calculate zoom rect
				//need to limit the area only onto the main GRAPH 
				_ZoomRect.Location=_StartZoom;
				_ZoomRect.Size = new Size(
					Mouse.X-_ZoomRect.X,
					Mouse.Y-_ZoomRect.Y);

				//normalzie rect
				_ZoomRect = NormalizeRect(_ZoomRect);

				//for performance only main chart needs to be repainted
				 this.Invalidate(new Rectangle(
					(int)_GraphPane.Chart.Rect.X,
					(int)_GraphPane.Chart.Rect.Y,
					(int)_GraphPane.Chart.Rect.Width,
					(int)_GraphPane.Chart.Rect.Height) );
			}
			else
			{
				// Without Shift, a left drag moves the cursor. Both strip sources are re-pointed
				// at the cursor's wavelength column and time row before listeners are told the new
				// position.
				if(args.Button == MouseButtons.Left)
				{
					//update cursors
					Point Mouse = MouseIntoArea(args.Location);
					if(_Cursor!=null)
					{
						_Cursor.OnCursorMoved(Mouse);
						//update the chromatogram...
						_ChromatogramData.SetWavelength(DidodeFromWaveLength(_Cursor.WaveLength));
						//..and now update the spektrum
						_SpektrumData.SetTime(_Cursor.Time);
						//...and finally print
						if(OnViewCursorChanged!=null)
						{
							OnViewCursorChanged(_Cursor.Time,_Cursor.WaveLength);
						}
						this.Invalidate();
					}
				}
			}
		}

		//Events Handlers
        private Point MouseIntoArea(Point Mouse)
		{
			// Clamps each coordinate on its own to the chart rectangle and truncates the float
			// edges: with a chart from x 130.6 to 530.6, x 40 becomes 130 and x 600 becomes 530.
			Point MouseRelocated = new Point();

			//Xlimit
			MouseRelocated.X = Mouse.X;

			if(Mouse.X<_GraphPane.Chart.Rect.Left)
			{
				RectangleF rf = _GraphPane.Chart.Rect;
				MouseRelocated.X =(int)rf.Left;
			}
			if(Mouse.X>_GraphPane.Chart.Rect.Right)
			{
				RectangleF rf = _GraphPane.Chart.Rect;
				MouseRelocated.X =(int)rf.Right;
			}
			//Ylimit
			MouseRelocated.Y = Mouse.Y;

			if(Mouse.Y<_GraphPane.Chart.Rect.Top)
			{
				RectangleF rf = _GraphPane.Chart.Rect;
				MouseRelocated.Y =(int)rf.Top;
			}
			if(Mouse.Y>_GraphPane.Chart.Rect.Bottom)
			{
				MouseRelocated.Y =(int)_GraphPane.Chart.Rect.Bottom;
			}
			//return limited to chart area mouse locaiton
			return MouseRelocated;
		}

		/// <summary>
		/// The Shift state is tracked from key events instead of the mouse event's modifiers, so it
		/// only changes while the control has keyboard focus.
		/// </summary>
		void OnKeyDown(object sender, KeyEventArgs e)
		{
			if(e.KeyCode==Keys.ShiftKey)
			{
				_bShiftKeyDown=true;
				//indicate to draw zoom rect
				this.Invalidate();
			}
		}
		void OnKeyUp(object sender, KeyEventArgs e)
		{
			if(e.KeyCode==Keys.ShiftKey)
			{
				_bShiftKeyDown=false;
				this.Invalidate();
			}
		}

		/// <summary>
		/// While Shift is held, any mouse button starts a zero-size zoom rectangle at the clamped
		/// point, and that point is kept as the fixed corner for the drag.
		/// </summary>
		void OnMouseDown(object sender, MouseEventArgs e)
		{
			if(_bShiftKeyDown)
			{
				Point Mouse = MouseIntoArea(e.Location);
				_ZoomRect = new Rectangle(Mouse.X,Mouse.Y,0,0);
				_StartZoom=Mouse;
				this.Invalidate();
			}
		}

		/// <summary>
		/// Restores the ranges saved by Display rather than the previous zoom step, then re-syncs
		/// the strips and the layout.
		/// </summary>
		void OnUnzoom(object sender, EventArgs e)
		{
			//revert back to original X/Y min/max
			_GraphPane.XAxis.Scale.Min=_fXMin;
			_GraphPane.XAxis.Scale.Max=_fXMax;
			_GraphPane.Y2Axis.Scale.Min=_fYMin;
			_GraphPane.Y2Axis.Scale.Max=_fYMax;
			//rescale graph
			_GraphPane.AxisChange();

			ApplyMainClipToExternPanes();
			//do layout, need to refresh rectangles
			DoLayout();
			//repaint
			this.Invalidate();


		}
		/// <summary>
		/// The rectangle is applied only when both sides are positive, so a click without a drag
		/// just clears it. Screen Y grows downward, so the rectangle's bottom gives the Y2 minimum
		/// and its top gives the maximum.
		/// </summary>
		void OnMouseUp(object sender, MouseEventArgs e)
		{
			if(_ZoomRect!=Rectangle.Empty)
			{
				if(_ZoomRect.Width>0 && _ZoomRect.Height>0)
				{
					//calc what we need to set the axis scale to the zoom area
					_GraphPane.XAxis.Scale.Min=_GraphPane.XAxis.Scale.ReverseTransform(_ZoomRect.Left);
					_GraphPane.XAxis.Scale.Max=_GraphPane.XAxis.Scale.ReverseTransform(_ZoomRect.Right);
					_GraphPane.Y2Axis.Scale.Min=_GraphPane.Y2Axis.Scale.ReverseTransform(_ZoomRect.Bottom);
					_GraphPane.Y2Axis.Scale.Max=_GraphPane.Y2Axis.Scale.ReverseTransform(_ZoomRect.Top);

					//rescale graph
					_GraphPane.AxisChange();

					ApplyMainClipToExternPanes();
					//do layout, need to refresh rectangles
					DoLayout();
				}


				//we did not zoom since
				_ZoomRect=Rectangle.Empty;
				_StartZoom=Point.Empty;
				this.Invalidate();
			}
		}



		/// <summary>
		/// Copies the main time range onto the chromatogram's X axis and the main wavelength range
		/// onto the spectrum's Y axis so the strips line up after zooms; their intensity axes are
		/// left unchanged.
		/// </summary>
		void ApplyMainClipToExternPanes()
		{
			if(_Chromatogram!=null)
			{
				_Chromatogram.XAxis.Scale.Min=_GraphPane.XAxis.Scale.Min;
				_Chromatogram.XAxis.Scale.Max=_GraphPane.XAxis.Scale.Max;
				_Chromatogram.AxisChange();
			}
			if(_Spectrum!=null)
			{
				_Spectrum.YAxis.Scale.Min=_GraphPane.Y2Axis.Scale.Min;
				_Spectrum.YAxis.Scale.Max=_GraphPane.Y2Axis.Scale.Max;
				_Spectrum.AxisChange();
			}
		}

		/// <summary>
		/// With strips, the main pane starts at (80, 80) and fills the rest of the control. The
		/// chromatogram spans the chart width plus 10 px on each side, from 10 px above the control
		/// to 10 px below the chart top, and the spectrum mirrors this on the left. For example,
		/// chart (130, 90, 400, 250) gives chromatogram (120, -10, 420, 110) and spectrum (-10, 80,
		/// 150, 270). The main AxisChange must run first, because the strips are sized from its
		/// chart rectangle.
		/// </summary>
		void DoLayout()
		{
			if(_Chromatogram==null && _Spectrum==null)
			{
				//just the main window should be
				_GraphPane.Rect=new RectangleF(0,0,Width-1,Height-1);
				_GraphPane.AxisChange();
			}
			else
			{
				_GraphPane.Rect=new RectangleF(_EXTERN_GRAPH_SIZE,_EXTERN_GRAPH_SIZE,this.Width-_EXTERN_GRAPH_SIZE-1,this.Height-_EXTERN_GRAPH_SIZE-1);
				_GraphPane.AxisChange();
				//we need to resize other to get some borger
				_Chromatogram.Rect=new RectangleF( _GraphPane.Chart.Rect.X-10,
					-10,
					_GraphPane.Chart.Rect.Width+20,
					_GraphPane.Chart.Rect.Y+20);
				_Chromatogram.AxisChange();

				_Spectrum.Rect=new RectangleF( -10,
					_GraphPane.Chart.Rect.Y-10,
					_GraphPane.Chart.Rect.X+20,
					_GraphPane.Chart.Rect.Height+20);
				_Spectrum.AxisChange();

			}
		}


		//views

		//axis limits
		public float XMin
		{
			get
			{
				return (float)_GraphPane.XAxis.Scale.Min;
			}
			// Sets the scale only and mirrors it onto the chromatogram's time axis; it is not laid
			// out or repainted until something like UpdateView runs.
			set
			{
				_GraphPane.XAxis.Scale.Min=value;
				if(_Chromatogram!=null)
				{
					_Chromatogram.XAxis.Scale.Min=value;
				}
			}
		}
		public float XMax
		{
			get
			{
				return (float)_GraphPane.XAxis.Scale.Max;
			}
			set
			{
				_GraphPane.XAxis.Scale.Max=value;
				if(_Chromatogram!=null)
				{
					_Chromatogram.XAxis.Scale.Max=value;
				}
			}
		}

		public float YMin
		{
			get
			{
				return (float)_GraphPane.Y2Axis.Scale.Min;
			}
			set
			{
				// Mirrors the value onto the spectrum's wavelength axis; like XMin, it is not
				// redrawn until UpdateView or another layout and repaint runs.
				_GraphPane.Y2Axis.Scale.Min=value;
				if(_Spectrum!=null)
				{
					_Spectrum.YAxis.Scale.Min=value;
				}
			}
		}
		public float YMax
		{
			get
			{
				return (float)_GraphPane.Y2Axis.Scale.Max;
			}
			set
			{
				_GraphPane.Y2Axis.Scale.Max=value;
				if(_Spectrum!=null)
				{
					_Spectrum.YAxis.Scale.Max=value;
				}
			}
		}

		public float PlotIntensityMin
		{
			get
			{
				return _fPlotIntensityMin;
			}
			set
			{
				_fPlotIntensityMin=value;
			}
		}
		public float PlotIntensityMax
		{
			get
			{
				return _fPlotIntensityMax;
			}
			set
			{
				_fPlotIntensityMax=value;
			}
		}

		//separate intesity adjustment
		public float ChromatogramIntensityMin
		{
			get
			{
				// Reads the strip's intensity axis directly and returns 0 when there is no
				// chromatogram pane.
				if(_Chromatogram!=null)
					return (float)_Chromatogram.YAxis.Scale.Min;
				else
					return 0.0f;
			}
			set
			{
				if(_Chromatogram!=null)
					_Chromatogram.YAxis.Scale.Min=value;
			}
		}
		public float ChromatogramIntensityMax
		{
			get
			{
				if(_Chromatogram!=null)
					return (float)_Chromatogram.YAxis.Scale.Max;
				else
					return 0.0f;
			}
			set
			{
				if(_Chromatogram!=null)
					_Chromatogram.YAxis.Scale.Max=value;
			}
		}
		public float SpectrumIntensityMin
		{
			get
			{
				// The spectrum's intensity runs along its reversed X axis, so these properties map
				// to the X scale limits.
				if(_Spectrum!=null)
					return (float)_Spectrum.XAxis.Scale.Min;
				else
					return 0.0f;
			}
			set
			{
				if(_Spectrum!=null)
					_Spectrum.XAxis.Scale.Min=value;
			}
		}
		public float SpectrumIntensityMax
		{
			get
			{
				if(_Spectrum!=null)
					return (float)_Spectrum.XAxis.Scale.Max;
				else 
					return 0.0f;
			}
			set
			{
				if(_Spectrum!=null)
					_Spectrum.XAxis.Scale.Max=value;
			}
		}


		//plot pallete
		public ColorIntesityPalette ColorPallete
		{
			get
			{
				return _Pallete;
			}
			set
			{
				// Only stores the palette; UpdateView rebuilds the contour with it.
				_Pallete=value;
			}
		}

		//cursor
		public float CursorTime
		{
			get
			{
				return _Cursor.Time;
			}
			// Works only after Display has created the cursor. Setting it moves the spectrum row
			// but neither rebuilds the cursor labels nor repaints.
			set
			{
				_Cursor.Time=value;
				_SpektrumData.SetTime(_Cursor.Time);
			}
		}
		public float CursorWave
		{
			get
			{
				return _Cursor.WaveLength;
			}
			// Setting it re-points the chromatogram column through the diode lookup, again without
			// rebuilding labels or repainting.
			set
			{
				_Cursor.WaveLength=value;
				_ChromatogramData.SetWavelength(DidodeFromWaveLength(_Cursor.WaveLength));
			}
		}


		GraphPane _GraphPane;
		GraphPane _Chromatogram;
		GraphPane _Spectrum;
		ContextMenuStrip _ContextMenu;
		ChromatogramDisplayData _ChromatogramData;
		SpectrumDisplayData _SpektrumData;
		DADFile _DAD;
		ViewCursor _Cursor;
		/// <summary>
		/// Wavelength per diode, filled by Display and searched by DidodeFromWaveLength.
		/// </summary>
		float[] _WaveLegth;

		//set's shift key to 
		bool		_bShiftKeyDown;
		Rectangle	_ZoomRect;
		Point		_StartZoom;
		SolidBrush	_ZoomFill;

		//remember initial values, because after datachanges we need to adjust scales accordingly
		float _fXMin;float _fXMax;
		float _fYMin;float _fYMax;
		float _fPlotIntensityMin;		// xy plot coloration only
		float _fPlotIntensityMax;
		float _fChromatogramIntensityMin;// intesity chrom.
		float _fChromatogramIntensityMax;
		float _fSpectrumIntensityMin;	// intensity spec
		float _fSpectrumIntensityMax;

		//colour pallete for plot
		ColorIntesityPalette _Pallete;


		//display peak data
		StringFormat		_InfoAlign;
		Font				_InfoFont;
		Font				_InfoValueFont;
		/// <summary>
		/// Last result of OnResolvePeakTime for the time under the mouse; it is null when there is
		/// none or the lookup threw.
		/// </summary>
		DADView.ResolvedPeakInfo	_CurrentPeakInfo;
	}
}
