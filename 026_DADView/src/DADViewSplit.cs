/*
 * Shows diode-array detector data as two stacked ZedGraph plots: a chromatogram (intensity over
 * time at one wavelength) on top and a spectrum (intensity over wavelength at one time) below.
 * Each plot carries a vertical cursor kept in axis units. Moving the spectrum cursor picks the
 * wavelength the chromatogram shows, and moving the chromatogram cursor picks the time the
 * spectrum shows, each time refreshing a text legend and raising OnViewCursorChanged. A left drag
 * moves the cursors, a Shift+left drag frames a region to zoom into, and a right click resets the
 * horizontal range of the plot under the pointer.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ZedGraph;
using SolbeVo.DADContainer;
using DADView.Properties;
using System.Drawing.Drawing2D;

namespace DADView
{
	//hier beginnt die eigentliche Programmierung :-)

	public class DADViewSplit : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components;
		//クロマトグラム描画データの本体
		DADFile DADData;

		//ここで描画が行われる
		private GraphPane _Chromatogram;
		private GraphPane _Spectrum;
		private DADViewPlot.ChromatogramDisplayData _ChromatogramDisplay;
		private DADViewPlot.SpectrumDisplayData _SpectrumDisplay;
		//二種類のカーソル
		private ViewCursor _ChromatogramCursor;
		private ViewCursor _SpectrumCursor;

		//ここからはprivate
		//波長スケバー作成用
		private float[] _WaveLegth;

		/// <summary>
		/// Tracks the Shift key through OnKeyDown, OnKeyUp and OnMouseLeave; while set, a left drag
		/// draws a zoom frame instead of moving cursors.
		/// </summary>
		private bool _bShiftKeyDown;

		//マウスで囲った部分を拡大するためのデータ
		private Rectangle _ZoomRect;
		/// <summary>
		/// Pixel where the zoom drag began; Point.Empty doubles as "no zoom drag in progress".
		/// </summary>
		private Point _StartZoom;
		//マウスで囲った部分を示す直線のペン
		private Pen _SelectionFramePen;
		//右上のクロマトグラム、スペクトルの表す意味の図形表現
		private GraphicsPath _ChromatogramLegend;
		/// <summary>
		/// Both legend paths are built at the origin and moved into place only while OnPaint draws
		/// them.
		/// </summary>
		private GraphicsPath _SpectrumLegend;

		//スペクトルレジェンド部にピークの名前を表示する
		private DADView.ResolvedPeakInfo _CurrentPeakInfo;
		/// <summary>
		/// Asked for peak information whenever the chromatogram cursor moves; the answer supplies
		/// the peak name in the spectrum legend.
		/// </summary>
		public event DADView.ResolvePeakTime  OnResolvePeakTime;

		/// <summary>
		/// Receives the chromatogram cursor position (time) first and the spectrum cursor position
		/// (wavelength) second.
		/// </summary>
		public event DADView.CursorChanged OnViewCursorChanged;

		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region コンポーネント デザイナで生成されたコード 
		/// <summary> 
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// DADViewSplit
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.ButtonHighlight;
			this.DoubleBuffered = true;
			this.Name = "DADViewSplit";
			this.Size = new System.Drawing.Size(693, 379);
			this.MouseLeave += new System.EventHandler( this.OnMouseLeave );
			this.Paint += new System.Windows.Forms.PaintEventHandler( this.OnPaint );
			this.MouseMove += new System.Windows.Forms.MouseEventHandler( this.OnMouseMove );
			this.KeyUp += new System.Windows.Forms.KeyEventHandler( this.OnKeyUp );
			this.MouseDown += new System.Windows.Forms.MouseEventHandler( this.OnMouseDown );
			this.Resize += new System.EventHandler( this.OnResize );
			this.MouseUp += new System.Windows.Forms.MouseEventHandler( this.OnMouseUp );
			this.KeyDown += new System.Windows.Forms.KeyEventHandler( this.OnKeyDown );
			this.ResumeLayout( false );
		}
		#endregion

		public DADViewSplit( DADFile DADData, float fWaveMinLimit, float fWaveMaxLimit )
		{
			_bShiftKeyDown = false;
			_fWaveMinLimit = fWaveMinLimit;
			_fWaveMaxLimit = fWaveMaxLimit;
			InitializeComponent();
			
			this.DADData = DADData;

			//波長キャプション描画用データ作成
			CalculateWaveLength( DADData, out _WaveLegth );

			//描画領域
			_Chromatogram = CreateSplitPane();
			// Both panes get identical styling from CreateSplitPane and differ only in axis titles
			// and data.
			_Spectrum = CreateSplitPane();

			//軸範囲の設定
			//クロマトグラム
			_Chromatogram.YAxis.Title.Text = Strings.IntensityCaption;
			_Chromatogram.XAxis.Title.Text = Strings.TimeCaption;
			//スペクトル
			_Spectrum.YAxis.Title.Text = Strings.IntensityCaption;
			_Spectrum.XAxis.Title.Text = Strings.WaveLengthCaption;
			//ここまで

			//データの初期化
			_ChromatogramDisplay = new DADViewPlot.ChromatogramDisplayData( DADData );
			// The chromatogram starts at the diode with index 0 and the spectrum at time 0 until a
			// cursor moves.
			_SpectrumDisplay = new DADViewPlot.SpectrumDisplayData( DADData, false );
			_ChromatogramDisplay.SetWavelength( 0 );
			_SpectrumDisplay.SetTime( 0.0f );

			//グラフデータの作成
			LineItem li = _Chromatogram.AddCurve( "", _ChromatogramDisplay, Color.Black, SymbolType.Default );
			li.Line.IsAntiAlias = true;
			li.Line.IsSmooth = true;

			li = _Spectrum.AddCurve( "", _SpectrumDisplay, Color.Black, SymbolType.Default );
			li.Line.IsAntiAlias = true;
			li.Line.IsSmooth = true;

			//描画範囲の決定
			//ここから最大最小を指定
			//時間範囲
			//0～Max時間
			_Chromatogram.XAxis.Scale.Min = 0.0;
			// The time axis runs from 0 to m_nChromNo * m_nSlirt / 60000; for example 1200 * 500 /
			// 60000 gives an axis maximum of 10.
			_Chromatogram.XAxis.Scale.Max = ( DADData.m_nChromNo * DADData.m_nSlirt ) / 60000.0f;
			//波長範囲
			//初期は全波長域
			if( _fWaveMinLimit != float.MinValue )
			{
				_Spectrum.XAxis.Scale.Min = _fWaveMinLimit;
			}
			else
			{
				_Spectrum.XAxis.Scale.Min = PlotObj.GetWaveFromDiode( DADData, 0 );
			}
			if( _fWaveMaxLimit != float.MinValue )
			{
				_Spectrum.XAxis.Scale.Max = _fWaveMaxLimit;
			}
			else
			{
				_Spectrum.XAxis.Scale.Max = PlotObj.GetWaveFromDiode( DADData, DADData.m_nSpecNo - 1 );
			}

			//カーソルの作成
			//ここで設定できる最大最小は上で設定してある
			_ChromatogramCursor = new ViewCursor( _Chromatogram );
			_ChromatogramCursor.OnCursorChanged += new ViewCursor.CursorChanged( OnChromatogramCursorChanged );
			_SpectrumCursor = new ViewCursor( _Spectrum );
			_SpectrumCursor.OnCursorChanged += new ViewCursor.CursorChanged( OnSpectrumCursorChanged );

			_ZoomRect = Rectangle.Empty;
			_StartZoom = Point.Empty;
			_SelectionFramePen = new Pen( Brushes.DarkGray );
			_SelectionFramePen.DashStyle = DashStyle.Dash;

			_CurrentPeakInfo = null;
			//スペクトルレジェンドに初期状態を表示させる
			GetChromatogramLegend();
			GetSpectrumLegend();

			// Runs last because it needs both panes and sizes them to the control.
			DoLayout();
		}

		/// <summary>
		/// Maps a wavelength to a diode index by returning the first diode whose wavelength is
		/// strictly greater. With wavelengths 200, 202 and 204, an input of 201 gives 1, 202 gives
		/// 2, and 210 gives 2, the last index. An empty table gives -1.
		/// </summary>
		public int DidodeFromWaveLength( float fWave )
		{
			for( int i = 0; i < _WaveLegth.Length; ++i )
			{
				if( _WaveLegth[i] > fWave )
				{
					return i;
				}
			}
			return _WaveLegth.Length - 1;
		}

		private void CalculateWaveLength( DADFile d, out float[] Waves )
		{
			// Holds one wavelength per diode, indexed by diode number, for use by
			// DidodeFromWaveLength.
			Waves = new float[d.m_nSpecNo];
			for( int i = 0; i < Waves.Length; ++i )
			{
				Waves[i] = ( float )PlotObj.GetWaveFromDiode( d, i );
			}
		}

		//ここにカーソルが動いたらするさまざまなことを記述
		private void OnSpectrumCursorChanged( float CursorPosition )
		{
			//クロマトグラムの表示波長を変更する
			_ChromatogramDisplay.SetWavelength( DidodeFromWaveLength( CursorPosition ) );
			//クロマトグラムのレジェンドを更新する
			GetChromatogramLegend();
			//クロマトグラムを再描画する
			_Chromatogram.AxisChange();

			//呼び出し元にイベント通知
			if( OnViewCursorChanged != null )
			{
				OnViewCursorChanged( _ChromatogramCursor.CursorPosition, _SpectrumCursor.CursorPosition );
			}

			Invalidate();
		}

		/// <summary>
		/// Runs when the chromatogram cursor moves, either by mouse or through FixTime. With no
		/// OnResolvePeakTime handler, _CurrentPeakInfo keeps its previous value.
		/// </summary>
		private void OnChromatogramCursorChanged( float CursorPosition )
		{
			//スペクトルの表示時刻を変更
			_SpectrumDisplay.SetTime( CursorPosition );

			//CursorPositionにピークがあるなら時取得する
			//呼び出し元にピークの情報を教えてもらう
			if( OnResolvePeakTime != null )
			{
				// The peak information is fetched before GetSpectrumLegend so the new peak name
				// appears in the same legend update.
				_CurrentPeakInfo = OnResolvePeakTime( CursorPosition );
			}

			//スペクトルのレジェンドを更新する
			GetSpectrumLegend();
			//スペクトルの再描画
			_Spectrum.AxisChange();

			//呼び出し元にイベント通知
			if( OnViewCursorChanged != null )
			{
				OnViewCursorChanged( _ChromatogramCursor.CursorPosition,
					_SpectrumCursor.CursorPosition );
			}

			Invalidate();
		}

		//描画領域の設定
		private GraphPane CreateSplitPane()
		{
			// Pen widths and fonts are not scaled with pane size, so text and lines keep their
			// size when the control is resized.
			GraphPane _Default = new GraphPane();

			_Default.IsPenWidthScaled = false;
			_Default.IsFontsScaled = false;
			_Default.Border.IsVisible = false;
			_Default.Fill.IsVisible = false;
			_Default.Title.IsVisible = false;
			_Default.Legend.IsVisible = false;

			//フォント
			_Default.XAxis.Title.FontSpec.Size = 11.0f;
			_Default.XAxis.Scale.FontSpec.Size = 11.0f;
			_Default.YAxis.Title.FontSpec.Size = 11.0f;
			_Default.YAxis.Scale.FontSpec.Size = 11.0f;

			_Default.YAxis.MajorTic.IsInside = false;
			_Default.YAxis.MajorTic.IsOpposite = false;
			_Default.YAxis.MajorGrid.IsZeroLine = false;
			_Default.YAxis.MinorTic.IsInside = false;
			_Default.YAxis.MinorTic.IsOpposite = false;
			_Default.XAxis.MajorTic.IsInside = false;
			_Default.XAxis.MajorTic.IsOpposite = false;
			_Default.XAxis.MajorGrid.IsZeroLine = false;
			_Default.XAxis.MinorTic.IsInside = false;
			_Default.XAxis.MinorTic.IsOpposite = false;
			_Default.XAxis.TitleLocationFactor = 1.75f;
			_Default.YAxis.TitleLocationFactor = 0.6f;
			_Default.Chart.Fill = new Fill( Color.FromArgb( 248, 248, 248 ) );

			_Default.YAxis.MajorGrid.IsVisible = true;
			_Default.YAxis.MajorGrid.Color = Color.FromArgb( 225, 225, 225 );
			_Default.YAxis.MajorGrid.DashOn = 1.0f;
			_Default.YAxis.MajorGrid.DashOff = 1.0f;

			return _Default;
		}

		private void OnResize( object sender, System.EventArgs e )
		{
			// InitializeComponent's auto-scaling (on a display whose font is not 6 x 13) resizes the
			// control before the constructor has made the panes.
			if( _Chromatogram == null ) return;
			DoLayout();
			Invalidate();
		}

		/// <summary>
		/// Splits the client area into a top half for the chromatogram and a bottom half for the
		/// spectrum, each 10 pixels narrower than the control. At 693 x 379, both panes are 683 x
		/// 189 and the spectrum starts at y = 189, since integer division drops the odd pixel.
		/// </summary>
		private void DoLayout()
		{
			//描画領域の再設定
			_Chromatogram.Rect = new RectangleF( new PointF( 0.0f, 0.0f ),
				new SizeF( Width - 10, Height / 2 ) );
			_Spectrum.Rect = new RectangleF( new PointF( 0.0f, Height / 2 ),
				new SizeF( Width - 10, Height / 2 ) );

			//描画範囲を再描画
			_Chromatogram.AxisChange();
			_Spectrum.AxisChange();
		}

		/// <summary>
		/// Draws the panes first, then the cursors and zoom frame on top of them, and the legends
		/// last so they sit above the curves.
		/// </summary>
		private void OnPaint( object sender, PaintEventArgs e )
		{
			// Get the Graphics object
			Graphics g = e.Graphics;
			//描画領域をぬりえー
			_Chromatogram.Draw( g );
			_Spectrum.Draw( g );
			_ChromatogramCursor.DrawCursor( g );
			_SpectrumCursor.DrawCursor( g );
			//選択されてる範囲のための囲みを表示する
			g.DrawRectangle( _SelectionFramePen, _ZoomRect );

			//凡例表示部分のタイトルを書く
			g.SmoothingMode = SmoothingMode.HighQuality;
			Matrix _LegendFitter = new Matrix();
			// Moves the legend to the top right of the chart area, 10 pixels from its right edge
			// and 2 pixels below its top.
			_LegendFitter.Translate( _Chromatogram.Chart.Rect.Right - _ChromatogramLegend.GetBounds().Width - 10,
				_Chromatogram.Chart.Rect.Top + 2 );
			_ChromatogramLegend.Transform( _LegendFitter );
			// A 3-pixel white outline drawn under the black fill keeps the text readable over grid
			// lines and curves.
			g.DrawPath( new Pen( Color.White, 3 ), _ChromatogramLegend );
			g.FillPath( Brushes.Black, _ChromatogramLegend );
			// Applies the inverse translation so the stored path returns to the origin; without
			// this, every repaint would push it further away.
			_LegendFitter.Invert();
			_ChromatogramLegend.Transform( _LegendFitter );
			//スペクトルの凡例
			_LegendFitter = new Matrix();
			_LegendFitter.Translate( _Spectrum.Chart.Rect.Right - _SpectrumLegend.GetBounds().Width - 10,
				_Spectrum.Chart.Rect.Top + 2 );
			_SpectrumLegend.Transform( _LegendFitter );
			g.DrawPath( new Pen( Color.White, 3 ), _SpectrumLegend );
			g.FillPath( Brushes.Black, _SpectrumLegend );
			_LegendFitter.Invert();
			_SpectrumLegend.Transform( _LegendFitter );
		}

		private Font _LegendFont = new Font( "Microsoft Sans Serif", 10 );
		private StringFormat _LegendPosition = new StringFormat();

		/// <summary>
		/// Rebuilds the chromatogram legend path from the spectrum cursor's wavelength, formatted
		/// to two decimals (for example "254.00 nm"). The previous path is disposed before being
		/// replaced.
		/// </summary>
		private void GetChromatogramLegend()
		{
			if( _ChromatogramLegend != null )
			{
				_ChromatogramLegend.Dispose();
			}
			_ChromatogramLegend = new GraphicsPath();
			_ChromatogramLegend.AddString( Strings.ChromatogramAt + _SpectrumCursor.CursorPosition.ToString( "N2" ) + " nm",
				_LegendFont.FontFamily, ( int )_LegendFont.Style, _LegendFont.Size,
				new Point( 0, 0 ), _LegendPosition );
		}

		private void GetSpectrumLegend()
		{
			if( _SpectrumLegend != null )
			{
				_SpectrumLegend.Dispose();
			}
			_SpectrumLegend = new GraphicsPath();
			// Adds the time of the chromatogram cursor with two decimals; when a non-empty peak
			// name is known it is appended in parentheses, as in "3.25 min (PeakA)".
			string PeakComment = Strings.SpectrumAt + _ChromatogramCursor.CursorPosition.ToString( "N2" ) + " min";
			if( _CurrentPeakInfo != null && _CurrentPeakInfo.PeakName != null && _CurrentPeakInfo.PeakName != "" )
			{
				PeakComment = PeakComment + @" (" + _CurrentPeakInfo.PeakName + @")";
			}
			_SpectrumLegend.AddString( PeakComment,
				_LegendFont.FontFamily, ( int )_LegendFont.Style, _LegendFont.Size,
				new Point( 0, 0 ), _LegendPosition );
		}

		#region カーソル位置を調整するプロパティ
		/// <summary>
		/// Setting either cursor property raises that cursor's change event only when the value
		/// differs, and that event updates the other plot just as a mouse move would.
		/// </summary>
		public float FixWave
		{
			get { return _SpectrumCursor.CursorPosition; }
			set { _SpectrumCursor.CursorPosition = value; }
		}
		public float FixTime
		{
			get { return _ChromatogramCursor.CursorPosition; }
			set { _ChromatogramCursor.CursorPosition = value; }
		}
		#endregion

		#region 軸設定を行うプロパティ
		/// <summary>
		/// These setters change only the axis range; neither AxisChange nor a repaint is triggered
		/// here.
		/// </summary>
		public float ChromIntensityMin
		{
			get { return ( float )_Chromatogram.YAxis.Scale.Min; }
			set { _Chromatogram.YAxis.Scale.Min = value; }
		}
		public float ChromIntensityMax
		{
			get { return ( float )_Chromatogram.YAxis.Scale.Max; }
			set { _Chromatogram.YAxis.Scale.Max = value; }
		}
		public float SpectrumIntensityMin
		{
			get { return ( float )_Spectrum.YAxis.Scale.Min; }
			set { _Spectrum.YAxis.Scale.Min = value; }
		}
		public float SpectrumIntensityMax
		{
			get { return ( float )_Spectrum.YAxis.Scale.Max; }
			set { _Spectrum.YAxis.Scale.Max = value; }
		}
		#endregion 
		#region 強度軸自動設定プロパティ
		public bool ChromAutoScale
		{
			// Reads true when either end of the intensity axis is automatic, while the setter
			// switches both ends together.
			get { return _Chromatogram.YAxis.Scale.MinAuto | _Chromatogram.YAxis.Scale.MaxAuto; }
			set
			{
				_Chromatogram.YAxis.Scale.MinAuto = value;
				_Chromatogram.YAxis.Scale.MaxAuto = value;
			}
		}
		public bool SpecAutoScale
		{
			get { return _Spectrum.YAxis.Scale.MinAuto | _Spectrum.YAxis.Scale.MaxAuto; }
			set
			{
				_Spectrum.YAxis.Scale.MinAuto = value;
				_Spectrum.YAxis.Scale.MaxAuto = value;
			}
		}
		//設定終了

		#endregion
	
		#region マウスでカーソルを操る部分
		//マウスムーブ時の処理
		private void OnMouseMove( object sender, MouseEventArgs args )
		{
			//左が押されているかつShiftが押されてる
			if( args.Button == MouseButtons.Left &&
				//拡大操作中
				_bShiftKeyDown &&
				//存在する拡大操作中に開始した座標
				_StartZoom != Point.Empty )
			{
				// The current point is clamped into the chart where the drag began, so the frame
				// cannot spill into the other pane.
				Point NewMouse = MouseIntoArea( args.Location );
				//囲み領域の座標計算
				_ZoomRect.Location = _StartZoom;
				// The size turns negative when dragging up or left; for example, a start at (300,
				// 100) and a mouse at (250, 80) give (-50, -20) before NormalizeRect.
				_ZoomRect.Size = new Size( NewMouse.X - _ZoomRect.X,
					NewMouse.Y - _ZoomRect.Y );
				_ZoomRect = DADViewPlot.NormalizeRect( _ZoomRect );
				Invalidate();
			}
			else if( args.Button == MouseButtons.Left &&
				!_bShiftKeyDown )
			{
				//カーソルの移動
				_ChromatogramCursor.CursorMoves( args.X, args.Y );
				_SpectrumCursor.CursorMoves( args.X, args.Y );
			}
		}

		private void OnMouseUp( object sender, MouseEventArgs e )
		{
			//拡大以来がされていた
			if( _ZoomRect.Width > 0 && _ZoomRect.Height > 0 )
			{
				//どのGraphに囲み通知が来たかを判別する
				GraphPane ActiveRect;
				// The pane is chosen by where the drag began, not by where it ended.
				if( _Chromatogram.Chart.Rect.IntersectsWith( new RectangleF( _StartZoom.X, _StartZoom.Y, 1, 1 ) ) )
				{
					ActiveRect = _Chromatogram;
				}
				else
				{
					ActiveRect = _Spectrum;
				}
				//軸設定をおこなう
				ActiveRect.XAxis.Scale.Min = ActiveRect.XAxis.Scale.ReverseTransform( _ZoomRect.Left );
				ActiveRect.XAxis.Scale.Max = ActiveRect.XAxis.Scale.ReverseTransform( _ZoomRect.Right );
				// Pixel Y grows downward, so the frame's bottom edge becomes the axis minimum and
				// its top edge the maximum.
				ActiveRect.YAxis.Scale.Min = ActiveRect.YAxis.Scale.ReverseTransform( _ZoomRect.Bottom );
				ActiveRect.YAxis.Scale.Max = ActiveRect.YAxis.Scale.ReverseTransform( _ZoomRect.Top );
				//Redraw
				ActiveRect.AxisChange();
				Invalidate();
			}
			// A right click restores only the horizontal range of the pane under the pointer; its
			// intensity axis keeps its current setting.
			if( e.Button == MouseButtons.Right )
			{
				//Chromatogramなら横軸の初期化を行い、Spectrumの領域ならば横軸の初期化を行う
				if( _Chromatogram.Chart.Rect.IntersectsWith( new RectangleF( e.X, e.Y, 1, 1 ) ) )
				{
					_Chromatogram.XAxis.Scale.Min = 0.0;
					_Chromatogram.XAxis.Scale.Max = ( DADData.m_nChromNo * DADData.m_nSlirt ) / 60000.0f;
					_Chromatogram.AxisChange();
				}
				else if( _Spectrum.Chart.Rect.IntersectsWith( new RectangleF( e.X, e.Y, 1, 1 ) ) )
				{
					//波長範囲
					//初期は全波長域
					if( _fWaveMinLimit != float.MinValue )
					{
						_Spectrum.XAxis.Scale.Min = _fWaveMinLimit;
					}
					else
					{
						_Spectrum.XAxis.Scale.Min = PlotObj.GetWaveFromDiode( DADData, 0 );
					}
					if( _fWaveMaxLimit != float.MinValue )
					{
						_Spectrum.XAxis.Scale.Max = _fWaveMaxLimit;
					}
					else
					{
						_Spectrum.XAxis.Scale.Max = PlotObj.GetWaveFromDiode( DADData, DADData.m_nSpecNo - 1 );
					}
					_Spectrum.AxisChange();
				}
				Invalidate();
			}
			// Zoom state is cleared on every button release, so the next Shift+left press starts a
			// new frame.
			_ZoomRect = Rectangle.Empty;
			_StartZoom = Point.Empty;
		}

		private void OnMouseDown( object sender, MouseEventArgs e )
		{
			//拡大操作中
			if( _bShiftKeyDown && e.Button == MouseButtons.Left )
			{
				Point MouseCoordinate = MouseIntoArea( e.Location );
				//範囲を決定、場合によっては両方
				if( _Chromatogram.Chart.Rect.IntersectsWith( new RectangleF( MouseCoordinate.X, MouseCoordinate.Y, 1, 1 ) ) ||
				_Spectrum.Chart.Rect.IntersectsWith( new RectangleF( MouseCoordinate.X, MouseCoordinate.Y, 1, 1 ) ) )
				{
					//囲み領域の計算
					_ZoomRect = new Rectangle( MouseCoordinate.X, MouseCoordinate.Y, 0, 0 );
					_StartZoom = MouseCoordinate;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Clamps a point to the chart area of whichever pane contains _StartZoom; for example,
		/// with a chart left edge of 60, an x of 40 becomes 60. When neither pane contains that
		/// point, the input is returned unchanged.
		/// </summary>
		private Point MouseIntoArea( Point Mouse )
		{
			Point _ReturnPoint = new Point();
			_ReturnPoint.X = Mouse.X;
			_ReturnPoint.Y = Mouse.Y;
			//Graph上でマウスが動いていれば
			if( _Chromatogram.Chart.Rect.IntersectsWith( new RectangleF( _StartZoom.X, _StartZoom.Y, 1, 1 ) ) )
			{
				if( Mouse.X < _Chromatogram.Chart.Rect.Left )
				{
					_ReturnPoint.X = ( int )( _Chromatogram.Chart.Rect.Left );
				}

				if( Mouse.X > _Chromatogram.Chart.Rect.Right )
				{
					_ReturnPoint.X = ( int )( _Chromatogram.Chart.Rect.Right );
				}

				if( Mouse.Y < _Chromatogram.Chart.Rect.Top )
				{
					_ReturnPoint.Y = ( int )( _Chromatogram.Chart.Rect.Top );
				}

				if( Mouse.Y > _Chromatogram.Chart.Rect.Bottom )
				{
					_ReturnPoint.Y = ( int )( _Chromatogram.Chart.Rect.Bottom );
				}
			}
			else if( _Spectrum.Chart.Rect.IntersectsWith( new RectangleF( _StartZoom.X, _StartZoom.Y, 1, 1 ) ) )
			{
				if( Mouse.X < _Spectrum.Chart.Rect.Left )
				{
					_ReturnPoint.X = ( int )( _Spectrum.Chart.Rect.Left );
				}

				if( Mouse.X > _Spectrum.Chart.Rect.Right )
				{
					_ReturnPoint.X = ( int )( _Spectrum.Chart.Rect.Right );
				}

				if( Mouse.Y < _Spectrum.Chart.Rect.Top )
				{
					_ReturnPoint.Y = ( int )( _Spectrum.Chart.Rect.Top );
				}

				if( Mouse.Y > _Spectrum.Chart.Rect.Bottom )
				{
					_ReturnPoint.Y = ( int ) _Spectrum.Chart.Rect.Bottom;
				}
			}
			return _ReturnPoint;
		}
		#endregion

		#region キー処理
		private void OnKeyDown( object sender, KeyEventArgs e )
		{
			switch( e.KeyCode )
			{
				case Keys.ShiftKey:
					_bShiftKeyDown = true;
					Invalidate();
					break;
			}

		}

		private void OnKeyUp( object sender, KeyEventArgs e )
		{
			switch( e.KeyCode )
			{
				case Keys.ShiftKey:
					_bShiftKeyDown = false;
					Invalidate();
					break;
			}
		}

		#endregion

		//マウスが画面外に出たとき
		private void OnMouseLeave( object sender, EventArgs e )
		{
			// Clearing Shift here ensures that a key released outside the control does not leave
			// zoom mode stuck on.
			_bShiftKeyDown = false;
			Invalidate();
		}

		private float _fWaveMinLimit = float.MinValue;
		private float _fWaveMaxLimit = float.MaxValue;

		//各軸を一気に再描画（カーソル用）
		public void AxisChanged()
		{
			_Chromatogram.AxisChange();
			_Spectrum.AxisChange();
		}

		//二種類のカーソル共通のクラス
		private class ViewCursor
		{
			//カーソルが動いたときのイベント
			public delegate void CursorChanged( float CursorPosition );
			public event CursorChanged OnCursorChanged;

			//このカーソルを乗っける描画用のベース
			private GraphPane _AffiliatedGraph;
			/// <summary>
			/// Stored in axis units (minutes or nanometres), not pixels, so the cursor stays on the
			/// same value after a zoom or resize.
			/// </summary>
			private float _CursorPosition;

			//設定は描画範囲の端にしておく
			public ViewCursor( GraphPane gp )
			{
				_AffiliatedGraph = gp;
				_CursorPosition = ( float ) gp.XAxis.Scale.Min;
			}

			//カーソル描画フォー
			public void DrawCursor( Graphics g )
			{
				//カーソルの描画
				float XAxisCursorPosition = _AffiliatedGraph.XAxis.Scale.Transform
					( _CursorPosition );
				//クリップは保存しておいてあとで戻さないといけぬ
				Region PriClip = g.Clip;
				// Clipping to the chart area keeps the line off the axes and the other pane. The
				// previous clip is restored afterwards, because the same Graphics draws the second
				// cursor and the legends.
				g.Clip = new Region( _AffiliatedGraph.Chart.Rect );
				if( XAxisCursorPosition >= _AffiliatedGraph.Chart.Rect.Left )
				{
					if( XAxisCursorPosition <= _AffiliatedGraph.Chart.Rect.Right )
					{
						g.DrawLine( Pens.DarkGray,
							XAxisCursorPosition, _AffiliatedGraph.Chart.Rect.Y,
							XAxisCursorPosition, _AffiliatedGraph.Chart.Rect.Bottom
							);
					}
				}
				g.Clip = PriClip;
			}

			//カーソルが動いたら
			public void CursorMoves( int CursorPixelX, int CursorPixelY )
			{
				// Points outside this pane's chart area are ignored. Inside it, only the pixel X
				// matters; it is converted back to an axis value and reported to the subscriber.
				if( _AffiliatedGraph.Chart.Rect.IntersectsWith( new RectangleF( CursorPixelX, CursorPixelY, 1, 1 ) ) )
				{
					_CursorPosition = ( float ) _AffiliatedGraph.XAxis.Scale.ReverseTransform( CursorPixelX );
					//カーソルの位置が変わったよって呼び出し元に通知する
					if( OnCursorChanged != null )
					{
						OnCursorChanged( _CursorPosition );
					}
				}
			}

			//カーソルの位置設定
			public float CursorPosition
			{
				get { return _CursorPosition; }
				set
				{
					// Assigning the current value again raises no event, which avoids redundant
					// redraws and legend rebuilds.
					if( value != _CursorPosition )
					{
						_CursorPosition = value;
						//カーソルの位置が変わったよって呼び出し元に通知する
						if( OnCursorChanged != null )
						{
							OnCursorChanged( _CursorPosition );
						}
					}
				}
			}
		}
	}
}
