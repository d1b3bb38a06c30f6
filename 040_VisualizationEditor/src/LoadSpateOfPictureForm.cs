/*
 * Lets the user pick several picture files when the form is first shown, shows each one as a card
 * on a film-strip band, and on OK places every picture at one chosen X/Y point and adds them to
 * consecutive frames of the track. OnShown fills _Pictures, and the form passes mouse moves and
 * releases on to every card. A click on a card's arrow raises an event that swaps that card with
 * its neighbour in the list. LayoutPictureDisplay then works out every card's position from the
 * list order and _nScrollOffset, and OnPaint redraws. Cancelling the file dialog closes the form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

using static VisualizationEditor.CostumItemDisigner;
using Visualization;

namespace VisualizationEditor
{
	/// <summary>
	/// Dialog for loading a series of pictures into a track
	/// </summary>
	public class LoadSpateOfPictureForm: Form
	{
        #region Windows Controls

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button OkButt;
        private System.Windows.Forms.Button CancelButt;
        private System.Windows.Forms.Label InsertLocationLBL;
        private System.Windows.Forms.NumericUpDown XPosNUD;
        private System.Windows.Forms.NumericUpDown YPosNUD;
        private System.Windows.Forms.Label YLocationLBL;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label StartFrameLBL;
        private System.Windows.Forms.NumericUpDown StartFrameNUD;
        #endregion


		Brush						_BackgroundBrush;
		CostumItemDisignerTrack		_Track;
		int							_StartFrameCount;
		/// <summary>
		/// The list order is the insert order: the card at index i goes into frame StartFrame+i.
		/// </summary>
		List<PicutreDisplay>		_Pictures;
		SimpleButton				_LeftScroll;
		SimpleButton				_RightScroll;
		/// <summary>
		/// Horizontal pixel shift of the whole card row. It moves in steps of 60 and is never
		/// positive.
		/// </summary>
		int							_nScrollOffset;


		protected override void Dispose( bool disposing ) {
			if( disposing && components != null ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}


        #region Windows Form Code

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoadSpateOfPictureForm));
            this.OkButt = new System.Windows.Forms.Button();
            this.CancelButt = new System.Windows.Forms.Button();
            this.InsertLocationLBL = new System.Windows.Forms.Label();
            this.XPosNUD = new System.Windows.Forms.NumericUpDown();
            this.YPosNUD = new System.Windows.Forms.NumericUpDown();
            this.YLocationLBL = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.StartFrameLBL = new System.Windows.Forms.Label();
            this.StartFrameNUD = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.XPosNUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.YPosNUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.StartFrameNUD)).BeginInit();
            this.SuspendLayout();
            // 
            // OkButt
            // 
            resources.ApplyResources(this.OkButt, "OkButt");
            this.OkButt.Name = "OkButt";
            this.OkButt.UseVisualStyleBackColor = true;
            this.OkButt.Click += new System.EventHandler(this.OnOK);
            // 
            // CancelButt
            // 
            resources.ApplyResources(this.CancelButt, "CancelButt");
            this.CancelButt.Name = "CancelButt";
            this.CancelButt.UseVisualStyleBackColor = true;
            // 
            // InsertLocationLBL
            // 
            resources.ApplyResources(this.InsertLocationLBL, "InsertLocationLBL");
            this.InsertLocationLBL.BackColor = System.Drawing.Color.Transparent;
            this.InsertLocationLBL.Name = "InsertLocationLBL";
            // 
            // XPosNUD
            // 
            resources.ApplyResources(this.XPosNUD, "XPosNUD");
            this.XPosNUD.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.XPosNUD.Name = "XPosNUD";
            // 
            // YPosNUD
            // 
            resources.ApplyResources(this.YPosNUD, "YPosNUD");
            this.YPosNUD.Name = "YPosNUD";
            // 
            // YLocationLBL
            // 
            resources.ApplyResources(this.YLocationLBL, "YLocationLBL");
            this.YLocationLBL.BackColor = System.Drawing.Color.Transparent;
            this.YLocationLBL.Name = "YLocationLBL";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Name = "label2";
            // 
            // StartFrameLBL
            // 
            resources.ApplyResources(this.StartFrameLBL, "StartFrameLBL");
            this.StartFrameLBL.BackColor = System.Drawing.Color.Transparent;
            this.StartFrameLBL.Name = "StartFrameLBL";
            // 
            // StartFrameNUD
            // 
            resources.ApplyResources(this.StartFrameNUD, "StartFrameNUD");
            this.StartFrameNUD.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.StartFrameNUD.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.StartFrameNUD.Name = "StartFrameNUD";
            this.StartFrameNUD.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.StartFrameNUD);
            this.Controls.Add(this.StartFrameLBL);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.YLocationLBL);
            this.Controls.Add(this.YPosNUD);
            this.Controls.Add(this.XPosNUD);
            this.Controls.Add(this.InsertLocationLBL);
            this.Controls.Add(this.CancelButt);
            this.Controls.Add(this.OkButt);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "LoadSpateOfPictureForm";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaint);
            this.Shown += new System.EventHandler(this.OnShown);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnMouseUp);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
            ((System.ComponentModel.ISupportInitialize)(this.XPosNUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.YPosNUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.StartFrameNUD)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
        #endregion


		public LoadSpateOfPictureForm(CostumItemDisignerTrack Track) {
			InitializeComponent();

			this.AcceptButton	= OkButt;
			// With DialogResult set on both buttons, either click ends the dialog with that
			// result; OnOK, attached to OK's Click, still runs before the dialog closes.
			this.AcceptButton.DialogResult	= DialogResult.OK;
			this.CancelButton				= CancelButt;
			this.CancelButton.DialogResult	= DialogResult.Cancel;

			// CalcGradient reads Width and Height, so it must run after InitializeComponent has
			// sized the form. _BackgroundBrush is still null here, so nothing is disposed.
			_BackgroundBrush		= CalcGradient();
			_Track					= Track;
			_StartFrameCount		= _Track._Frame.Count;

			_Pictures				= new List<PicutreDisplay>();

			_LeftScroll			=	new SimpleButton( Properties.Resources.LArrow, Properties.Resources.LArrowHover, this );
			// The scroll arrows sit either side of the form's horizontal centre, just below the
			// black band that ends at y=210 (60+150).
			_LeftScroll.Bounds	=	new Rectangle( this.Width/2-30,215, Properties.Resources.LArrow.Width, Properties.Resources.LArrow.Height );
			_LeftScroll.OnClick	+=	new SimpleButton.Click( OnLeftScroll );

			_RightScroll			=	new SimpleButton( Properties.Resources.RArrow, Properties.Resources.RArrowHover, this );
			_RightScroll.Bounds		=	new Rectangle( this.Width/2+5,215, Properties.Resources.RArrow.Width, Properties.Resources.RArrow.Height );
			_RightScroll.OnClick	+=	new SimpleButton.Click( OnRightScroll );

			_nScrollOffset			=	0;
		}


		private void OnRightScroll( SimpleButton Sender ) {
			// Scrolling right moves the cards 60 px to the left. This direction has no clamp.
			_nScrollOffset		-=	60;
			LayoutPictureDisplay();
			Invalidate();
		}


		private void OnLeftScroll( SimpleButton Sender ) {
			_nScrollOffset		+=	60;

			// Clamp so the first card never moves right of its home position at x=10.
			if( _nScrollOffset > 0 ) {
				_nScrollOffset	=	0;
			}

			LayoutPictureDisplay();
			Invalidate();
		}


		Brush CalcGradient() {
			if( _BackgroundBrush != null )
				_BackgroundBrush.Dispose();

			try {
				// LinearGradientBrush throws for a zero-sized rectangle; the catch then falls back
				// to a solid brush.
				return new LinearGradientBrush( new Rectangle( 0, 0, Width, Height), Color.FromArgb( 20, 169, 250 ), Color.FromArgb( 131, 209, 252 ), 45 );
			} catch( Exception ) {
				return new SolidBrush( Color.Wheat );
			}
		}


		private void OnPaint( object sender, PaintEventArgs e ) {
			Graphics	g	=	e.Graphics;

			g.FillRectangle( _BackgroundBrush, 0, 0, this.Width, this.Height );
			g.SmoothingMode	=	System.Drawing.Drawing2D.SmoothingMode.HighQuality; 

			// Black band from y=60 to y=210 that forms the film strip behind the cards.
			g.FillRectangle( Brushes.Black, new Rectangle( 0, 60, this.Width, 150 ) );

			GraphicsPath	r, r1;
			Matrix			t	=	new Matrix();
			t.Translate( 15, 0 );

			// Sprocket holes are 7x10 rounded rectangles near the top (y=62) and bottom (y=198) of
			// the band. Each pass shifts them 15 px, so 100 passes cover 1500 px.
			r	=	PicutreDisplay.GetRoundedRectangle( g, 3, 62, 7, 10, 3 );
			r1	=	PicutreDisplay.GetRoundedRectangle( g, 3, 198, 7, 10, 3 );

			for( int i=0 ; i<100 ; i++ ) {				
				
				g.FillPath( Brushes.White, r );
				g.FillPath( Brushes.White, r1 );
				r.Transform( t );
				r1.Transform( t );
			}

			r.Dispose();
			r1.Dispose();

			// Cards are drawn in list order, so a later card paints over an earlier one where they
			// overlap.
			for( int i=0 ; i<_Pictures.Count ; i++ ) {
				_Pictures[i].Draw( g );
			}

			_LeftScroll.Draw( g );
			_RightScroll.Draw( g );
		}



		private void OnShown( object o, EventArgs e ) {
			// Each selected file becomes a PictureFrameItem at its original size, added in the
			// order the dialog returns FileNames.
			OpenFileDialog		open	=	MainForm.CreatePictureOpenDlg();
			open.Multiselect	=	true;
			if( open.ShowDialog( this ) == DialogResult.OK ) {
				
				for( int i=0 ; i<open.FileNames.Length ; i++ ) {
					PictureFrameItem	item	=	new PictureFrameItem();
					item.PictureLocation		=	open.FileNames[i];
					item.SetOriginalSize();

					_Pictures.Add( new PicutreDisplay( item ) );
					_Pictures[_Pictures.Count-1].OnLeftMove	+=	new PicutreDisplay.Move( OnMoveLeft );
					_Pictures[_Pictures.Count-1].OnRightMove	+=	new PicutreDisplay.Move( OnMoveRight );

					LayoutPictureDisplay();
					this.Invalidate();
				}
			}
			else {
				Close();
			}
		}


		private void OnMoveRight( PicutreDisplay item ) {
			try {
				// Finds the card by reference. If it is not found, nIndex stays -1 and nothing is
				// swapped.
				int	nIndex	=	-1;
				for( int i=0 ; i<_Pictures.Count ; i++ ) {
					if( _Pictures[i] == item ) {
						nIndex	=	i;
						break;
					}
				}

				// The last card cannot move right. For example, with three cards, a right click on
				// index 1 swaps it with index 2.
				if( nIndex >= 0 && nIndex < _Pictures.Count -1 ) {
					PicutreDisplay	pTemp	=	_Pictures[nIndex+1];
					_Pictures[nIndex+1]		=	_Pictures[nIndex];
					_Pictures[nIndex]		=	pTemp;
				}

				LayoutPictureDisplay();
				this.Invalidate();
			} catch( Exception ) {
			}
		}


		private void OnMoveLeft( PicutreDisplay item ) {
			try {
				int	nIndex	=	-1;
				for( int i=0 ; i<_Pictures.Count ; i++ ) {
					if( _Pictures[i] == item ) {
						nIndex	=	i;
						break;
					}
				}

				// The first card (index 0) cannot move left.
				if( nIndex > 0 ) {
					PicutreDisplay	pTemp	=	_Pictures[nIndex-1];
					_Pictures[nIndex-1]		=	_Pictures[nIndex];
					_Pictures[nIndex]		=	pTemp;
				}

				LayoutPictureDisplay();
				this.Invalidate();
			} catch( Exception ) {
			}
		}


		void LayoutPictureDisplay() {
			for( int i=0 ; i<_Pictures.Count ; i++ ) {
				// Cards are 80 px wide and spaced 85 px apart, at y=76 inside the band. For
				// example, i=2 with offset -60 gives x = 170+10-60 = 120.
				_Pictures[i].Loaction	=	new Point( i*85 + 10 + _nScrollOffset, 76 );
			}
		}


		/// <summary>
		/// StartFrame is zero-based. Frames are appended until the target index exists. For
		/// example, a track with 3 frames, StartFrame 2 and 4 pictures gets frames 3 to 5 added,
		/// and the pictures go into frames 2 to 5.
		/// </summary>
		void AddItemsToTrack( int StartFrame ) {			
			for( int i=0 ; i<_Pictures.Count ; i++ ) {
				while( StartFrame+i >= _Track._Frame.Count ) {
					_Track._Frame.Add( new Frame() );
				}

				_Track._Frame[StartFrame+i].Items.Add( _Pictures[i].PicureItem );
			}
		}


		/// <summary>
		/// The form repaints on every move so the hover images on the cards' arrows follow the
		/// cursor.
		/// </summary>
		private void OnMouseMove( object sender, MouseEventArgs e ) {
			for( int i=0 ; i<_Pictures.Count ; i++ ) {
				_Pictures[i].OnMouseMove( e.Location );
			}

			Invalidate();
		}

		/// <summary>
		/// Each card hit-tests against the position stored by its last OnMouseMove, not against
		/// this event's location.
		/// </summary>
		private void OnMouseUp( object sender, MouseEventArgs e ) {
			for( int i=0 ; i<_Pictures.Count ; i++ ) {
				_Pictures[i].OnMouseUp( e.Location );
			}
		}


		private void OnOK( object sender, EventArgs e ) {
			for( int i=0 ; i<_Pictures.Count ; i++ ) {
				BaseFrameItem	item	=	_Pictures[i].PicureItem;
				// Each picture keeps its own width and height, but all of them get the same
				// top-left corner from the two spinners.
				item.Bounds				=	new RectangleF( (float)XPosNUD.Value, (float)YPosNUD.Value, item.Bounds.Width, item.Bounds.Height );
			}

			// The spinner counts frames from 1 (minimum 1), so subtract 1 for the zero-based frame
			// index.
			AddItemsToTrack( (int)StartFrameNUD.Value - 1 );
		}


		#region Nested Classes
		/// <summary>
		/// One 80x120 card on the strip: it draws its picture, keeps the mouse position for hover
		/// and hit tests, and raises OnLeftMove or OnRightMove when its arrows are released over.
		/// </summary>
		private class PicutreDisplay {
			public delegate void Move( PicutreDisplay item );

			public event	Move		OnLeftMove;
			public event	Move		OnRightMove;
			private Rectangle			_Bounds;
			private PictureFrameItem	_PicureItem;
			private Brush				Blend;

			private Rectangle			_LeftArrowRect;
			private Rectangle			_RightArrowRect;
			private Point				_Mouse;

			public PicutreDisplay( PictureFrameItem f ) {
				_Bounds			=	new Rectangle( 0, 0, 80, 120 );
				_PicureItem		=	f;
				// Half-transparent sky blue used for the band behind the arrows at the bottom of
				// the card.
				Blend			=	new SolidBrush( Color.FromArgb( 125, Color.SkyBlue ) );
			}


			public void Draw( Graphics g ) {
				// If GetRoundedRectangle returns null, the card body and picture are skipped, but
				// the arrows are still drawn.
				GraphicsPath	path	=	GetRoundedRectangle( g, _Bounds.X, _Bounds.Y, _Bounds.Width, _Bounds.Height, 12 );
				Image			image	=	_PicureItem.Picture;
				if( path != null ) {
					g.FillPath( Brushes.White, path );
					g.SetClip( path );
					// The picture is centred at its own size and clipped to the rounded card, so a
					// larger picture is cropped.
					g.DrawImage( image, new Rectangle( _Bounds.X + _Bounds.Width/2-image.Width/2, _Bounds.Y + _Bounds.Height/2-image.Height/2, image.Width, image.Height ) );
					// Drawn from y+94 and clipped to the card, this gives a 26 px tinted band
					// (120-94) behind the arrows.
					g.FillRectangle( Blend, new Rectangle( _Bounds.Location.X, _Bounds.Location.Y+94, _Bounds.Width, _Bounds.Height ) );
					g.ResetClip();

					path.Dispose();
				}

				// A 1x1 rectangle at the stored mouse point serves as the hover test.
				if( !_LeftArrowRect.IntersectsWith( new Rectangle( _Mouse, new Size( 1, 1 ) ) ) ) {
					g.DrawImage( VisualizationEditor.Properties.Resources.LArrow, _LeftArrowRect );
				} else {
					g.DrawImage( VisualizationEditor.Properties.Resources.LArrowHover, _LeftArrowRect );
				}

				if( !_RightArrowRect.IntersectsWith( new Rectangle( _Mouse, new Size( 1, 1 ) ) ) ) {
					g.DrawImage( VisualizationEditor.Properties.Resources.RArrow, _RightArrowRect );
				} else {
					g.DrawImage( VisualizationEditor.Properties.Resources.RArrowHover, _RightArrowRect );
				}
			}


			public void OnMouseMove( Point p ) {
				_Mouse			=	p;
			}


			public void OnMouseUp( Point p ) {
				// The p argument is not used. The test uses _Mouse, which OnMouseMove sets.
				if( _LeftArrowRect.IntersectsWith( new Rectangle( _Mouse, new Size( 1, 1 ) ) ) ) {
					if( OnLeftMove != null ) {
						OnLeftMove( this );
					}
				}

				if( _RightArrowRect.IntersectsWith( new Rectangle( _Mouse, new Size( 1, 1 ) ) ) ) {
					if( OnRightMove != null ) {
						OnRightMove( this );
					}
				}
			}


			public Point Loaction {
				get { return _Bounds.Location; }
				set { 
					_Bounds				=	new Rectangle( value, _Bounds.Size );
					// The arrow hit areas are rebuilt on every move, at x offsets 10 and 41 and y
					// offset 96, inside the tinted band.
					_LeftArrowRect		=	new Rectangle( _Bounds.Location.X+10, _Bounds.Location.Y+96, VisualizationEditor.Properties.Resources.LArrow.Width, VisualizationEditor.Properties.Resources.LArrow.Height );
					_RightArrowRect		=	new Rectangle( _Bounds.Location.X+41, _Bounds.Location.Y+96, VisualizationEditor.Properties.Resources.RArrow.Width, VisualizationEditor.Properties.Resources.RArrow.Height );
				}
			}


			public PictureFrameItem PicureItem {
				get { return _PicureItem; }
				set { _PicureItem = value; }
			}


			/// <summary>
			/// The path runs clockwise, starting along the top edge. cornerRadius is used as the
			/// arc's bounding-box size, so each corner's actual radius is half of it. If anything
			/// throws, the method returns null.
			/// </summary>
			public static GraphicsPath GetRoundedRectangle( Graphics g, float x, float y, float width, float height, float cornerRadius ) {
				try {
					GraphicsPath path = new GraphicsPath( );

					path.AddLine( x + cornerRadius, y, (x + width) - cornerRadius, y  );
					path.AddArc( x + width - cornerRadius, y, cornerRadius, cornerRadius, 270, 90 );	//TR

					path.AddLine( x + width, y + cornerRadius, x + width, (y + height) - cornerRadius );
					path.AddArc( x + width - cornerRadius, y + height - cornerRadius, cornerRadius, cornerRadius, 0, 90 );	//BR

					path.AddLine( x + width - cornerRadius, y + height, x + cornerRadius, y + height );
					path.AddArc( x, y + height - cornerRadius, cornerRadius, cornerRadius, 90, 90 );	//BL

					path.AddLine( x, y + height - cornerRadius, x, y + cornerRadius );
					path.AddArc( x, y, cornerRadius, cornerRadius, 180, 90 );	//TL

					path.CloseFigure();
					return path;
				} catch( Exception ) {
				}

				return null;
			}
		}
		#endregion
	}
}
