/*
 * Draws a pump element as a body with a movable plunger whose position follows the flow value, and
 * lets the user pick a pressure and a plunger position with the mouse. Setting Flow on the base
 * Pump calls OnFlowChanged, which rebuilds the _Element bitmap through DrawDispensor.
 * ElementDrawings then blits that bitmap, upside down when rotated 180 degrees, and overlays a
 * pressure slider and plunger marker while the pointer is inside. OnMouseEnter widens Bounds and
 * builds the slider geometry, OnMouseMove turns pointer Y into 0–100 percentages, OnMouseUp
 * reports them through the pressure and flow callbacks, and OnMouseLeave undoes the widening.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Visualization
{
    public class Dispenser : Pump, VisualizationMouseEvents, PumpUserEventHandler, Rotateable
    {

        /// <summary>
        /// Off-screen image of the body, rod and plunger at the current flow, rebuilt by
        /// DrawDispensor.
        /// </summary>
        protected Bitmap	_Element;
		/// <summary>
		/// Copy of _Element placed at the current x offset, drawn instead of _Element when
		/// ElementDrawings finds _bIsDrawing already set.
		/// </summary>
		protected Bitmap	_ElementDisplay;
		
		/// <summary>
		/// Set while either drawing method is rendering; DrawDispensor returns early when it is
		/// set, and ElementDrawings falls back to _ElementDisplay.
		/// </summary>
		protected bool		_bIsDrawing;
		/// <summary>
		/// True between OnMouseEnter and OnMouseLeave; the slider and plunger overlays are drawn
		/// only then.
		/// </summary>
		protected bool		_bMouseInput;

		/// <summary>
		/// Horizontal offset of the body inside the bounds: 0 normally, 30 (or 10 when rotated)
		/// while the bounds are widened for the overlays.
		/// </summary>
		protected int		_nDispenserXPosition;

		/// <summary>
		/// The slider area, its triangle outline and gradient fill are built in OnMouseEnter and
		/// stay empty or null until then.
		/// </summary>
		protected Rectangle	_SpeedRect;
		protected Point[]	_SpeedPolygon;
		protected LinearGradientBrush _SpeedPolygonFill;
		protected Font		_TextFont;

		/// <summary>
		/// Area the plunger marker follows; its height is 95 plus half the plunger image, so the
		/// mapping in OnMouseMove spans 95 pixels.
		/// </summary>
		protected Rectangle _PlungerMoveRect;
		/// <summary>
		/// Last pointer Y over _SpeedRect, or -1 when the pointer is outside it; -1 suppresses the
		/// red pressure marker and the pressure report on mouse up.
		/// </summary>
		protected int		_nMouseMoveSpeed;
		/// <summary>
		/// Last pointer Y over _PlungerMoveRect, or -1 when outside; gates the plunger marker and
		/// the flow report.
		/// </summary>
		protected int		_nMouseMovePos;
		/// <summary>
		/// Candidate pressure and plunger position in percent, clamped to 0–100 by OnMouseMove.
		/// </summary>
		protected int		_nSpeed;
		protected int		_nPos;

		/// <summary>
		/// Rotations offered through Rotateable: 0 and 180 degrees.
		/// </summary>
		protected List<float> _MyRotation;
		protected float _fCurrentRotation;


		public Dispenser()
		{
			// Size follows the background image, so all later geometry is relative to it.
			_Element = new Bitmap(ItemPictures.Base_BG.Width, ItemPictures.Base_BG.Height);
			this.Size = new SizeF(_Element.Width, _Element.Height);
			_ElementDisplay = new Bitmap(_Element.Width, _Element.Height);

			_nDispenserXPosition = 0;


            _nMouseMoveSpeed = -1;

			_MyRotation = new List<float>(2);
			_MyRotation.Add(0);
			_MyRotation.Add(180);
			_fCurrentRotation = 0;

			// The base Pump constructor has already created the two-entry array, so only its
			// entries are replaced here; both stations share one point, which LayoutDocpoints
			// moves with the rotation.
			_Connections[0] = new PipeDockingStation(new PointF(15, 10), this);
			_Connections[1] = new PipeDockingStation(new PointF(15, 10), this);
			LayoutDocpoints(); 


			_SpeedRect = Rectangle.Empty;
			_SpeedPolygon = null;
			_SpeedPolygonFill = null;

			_bIsDrawing = false;
			_bMouseInput = false;

			// Renders the initial body with the plunger at position 0.
			DrawDispensor(0, 0);
		}

		/// <summary>
		/// Puts both docking points at (15, 10) near the top, or at (34, Height - 10) near the
		/// bottom when rotated 180, matching the upside-down drawing.
		/// </summary>
		void LayoutDocpoints()
		{
			if (_fCurrentRotation == 180)
			{ 
				_Connections[0].Location = new PointF(15 + 19, Size.Height - 10);
				_Connections[1].Location = new PointF(15 + 19, Size.Height - 10); 
			}
			else
			{
				_Connections[0].Location = new PointF(15, 10);
				_Connections[1].Location = new PointF(15, 10); 
			}
		}

		public override void ElementDrawings(Graphics g)
		{
			    // The caller's text hint is saved here and restored at the end of the method.
			    System.Drawing.Text.TextRenderingHint th = g.TextRenderingHint;
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

				// Dispenser
                if (!_bIsDrawing)
                {
                    _bIsDrawing = true;

						if (_fCurrentRotation == 0)
						{
							g.DrawImageUnscaled(_Element, _nDispenserXPosition, 0);
						}
						else
						{
							// Transforms apply in reverse call order, so (0, 0) is first
							// translated to (-x - w, -H) and then rotated to (x + w, H); the image
							// thus fills the same x..x+w, 0..H area as the unrotated draw, upside
							// down.
							Matrix prev = g.Transform;
							g.RotateTransform(180); 
							g.TranslateTransform(-_nDispenserXPosition - _Element.Width, -Size.Height);
							g.DrawImageUnscaled(_Element, 0, 0);
							g.Transform = prev;
						}

                    // Keeps an unrotated copy at the current offset for the fallback branch below.
                    Graphics gDisp = Graphics.FromImage(_ElementDisplay);
                    gDisp.Clear(Color.Transparent);
                    gDisp.DrawImageUnscaled(_Element, _nDispenserXPosition, 0);

                    _bIsDrawing = false;
                }
                else
                {
                    // Reached only when another drawing call holds the _bIsDrawing flag.
                    g.DrawImageUnscaled(_ElementDisplay, 0, 0);
                }

                // Slider and plunger 

                try
                {
                    // Any exception in the overlay code is swallowed by the catch below, leaving
                    // the rest of the overlay undrawn; the text hint is still restored.
                    if (_bMouseInput)
                    {
						g.FillPolygon(_SpeedPolygonFill, _SpeedPolygon);
		                        
                        // CurrentPressure
                        int nPecent = (int)Pressure;
                        // Maps a 0–100 percentage linearly onto the slider height; e.g. top 5,
                        // bottom 90 and 40% give 85 * 40 / 100 + 5 = 39.
                        int nSpeedScreenPosOld = (_SpeedRect.Bottom - _SpeedRect.Top) * nPecent / 100 + _SpeedRect.Top;
                        g.DrawLine(Pens.Black, _SpeedRect.X, nSpeedScreenPosOld, _SpeedRect.Right + 5, nSpeedScreenPosOld);
                        g.DrawString(nPecent.ToString() + "%", _TextFont, Brushes.Black, _SpeedRect.Right + 5, nSpeedScreenPosOld - 6);

                        if (_nMouseMoveSpeed != -1)
                        {
							// While the pointer is over the slider, a red line and label show the
							// candidate value next to the black current pressure.
							nPecent = _nSpeed;

		                        
	                        nSpeedScreenPosOld = (_SpeedRect.Bottom - _SpeedRect.Top) * (int)nPecent / 100 + _SpeedRect.Top;
	                        g.DrawLine(Pens.Red, _SpeedRect.X, nSpeedScreenPosOld, _SpeedRect.Right + 5, nSpeedScreenPosOld);
							g.DrawString(nPecent.ToString() + "%", _TextFont, Brushes.Red, _SpeedRect.Right + 5, nSpeedScreenPosOld -6);
                        }
                        
                        // Plunger
                        if (_nMouseMovePos != -1)
                        {
                            int mouseMovePos = _nPos;


	                        // Inverse of the OnMouseMove mapping over the 95-pixel span; e.g. with
	                        // Top 20, 60% gives 95 * 60 / 100 + 20 = 77.
	                        mouseMovePos = (_PlungerMoveRect.Bottom - (_PlungerMoveRect.Top + ItemPictures.plunger.Height / 2)) * (int)mouseMovePos / 100 + _PlungerMoveRect.Top;

							int ll = _nPos;
							// When rotated, the label shows 100 minus the position, the same value
							// OnMouseUp reports.
							if (_fCurrentRotation == 180)
							{
								ll = 100 - ll;
							}

							g.DrawString(ll.ToString() + "%", _TextFont, Brushes.Red, 5, mouseMovePos - 12);

							g.DrawLine(Pens.Red, 0, mouseMovePos, _PlungerMoveRect.Left, mouseMovePos);

							// Rotated: the origin moves to the lower-right corner of the plunger
							// slot and the image is drawn upside down from there.
							if (_fCurrentRotation == 180)
							{
								Matrix matrix = g.Transform;
								g.TranslateTransform(_nDispenserXPosition + 18+ 1 + ItemPictures.plunger.Width, mouseMovePos + ItemPictures.plunger.Height/2 + 1);
								g.RotateTransform(180);
								g.DrawImage(ItemPictures.plunger, new Rectangle(0, 0, ItemPictures.plunger.Width, ItemPictures.plunger.Height));
								g.Transform = matrix;
							}
							else
							{ 
								g.DrawImage(ItemPictures.plunger, new Rectangle(_nDispenserXPosition+1, mouseMovePos - ItemPictures.plunger.Height / 2, ItemPictures.plunger.Width, ItemPictures.plunger.Height)); 
							}

						
                        }
                    }
                }
                catch (Exception)
                {
                }

                // Restore old settings if any
                g.TextRenderingHint = th;

		}

		void DrawDispensor(int nPlungerPosition, int nFillState)
		{
			// Shares the _bIsDrawing guard with ElementDrawings, so a redraw requested while
			// drawing is dropped rather than nested.
			if (_bIsDrawing) {return;}
			_bIsDrawing = true;

			Rectangle plungerRect;
			Rectangle plungerRodRect;
			Rectangle plungerRodEndRect;

			Bitmap bm = _Element;
			Graphics g = Graphics.FromImage(bm);
			g.InterpolationMode = InterpolationMode.NearestNeighbor;
			g.PixelOffsetMode = PixelOffsetMode.HighQuality; //Force pixel offset mode to HighQuality for transparency mask. 
			g.Clear(Color.Transparent);
			g.DrawImage(ItemPictures.Base_BG, new Rectangle(0, 0, ItemPictures.Base_BG.Width, ItemPictures.Base_BG.Height));

			float PLUNGERSCALE = 0.95f;
			
			// Plunger top in pixels: 0.95 * position + (95 - 95), so 50 gives 47.5, truncated to
			// 47, and 100 gives 95.
			float PLUNGERLEN = PLUNGERSCALE * nPlungerPosition + (95f - PLUNGERSCALE * 100f);
			
			plungerRect = new Rectangle(1, (int)PLUNGERLEN, ItemPictures.plunger.Width, ItemPictures.plunger.Height);
			// The rod runs from the plunger's vertical center down to one pixel above the rod end
			// image at the bitmap bottom, so it gets shorter as the plunger moves down.
			plungerRodRect = new Rectangle(plungerRect.Left + plungerRect.Width / 2 - ItemPictures.PlungerRod_02.Width / 2, plungerRect.Top + plungerRect.Height / 2, ItemPictures.PlungerRod_02.Width, bm.Height - (plungerRect.Top + plungerRect.Height / 2) - ItemPictures.PlungerRod_03.Height - 1);
			plungerRodEndRect = new Rectangle(plungerRodRect.Left, plungerRodRect.Bottom, ItemPictures.PlungerRod_03.Width, ItemPictures.PlungerRod_03.Height);
			
			// The stick that holds the plunger                    
			g.DrawImage(ItemPictures.PlungerRod_02, plungerRodRect);
			g.DrawImage(ItemPictures.PlungerRod_03, plungerRodEndRect);

			// Later draws cover earlier ones, so the plunger is painted over the rod and the head
			// over everything.
			g.DrawImage(ItemPictures.plunger, plungerRect);
			g.DrawImage(ItemPictures.Head, new Rectangle(1, 0, ItemPictures.Head.Width, ItemPictures.Head.Height));


			_bIsDrawing = false;
		}

        protected override void OnFlowChanged(float fFlow)
        {
			// The flow value is used directly as the plunger position in percent, truncated to an
			// int.
			DrawDispensor((int)fFlow, 0);
        }



        //VisualizationMouseEvents
        public void OnMouseDown(PointF Location, System.Windows.Forms.MouseButtons Button)
        {

        }

        public void OnMouseUp(PointF Location, System.Windows.Forms.MouseButtons Button)
        {
            // Commits the candidate pressure to Pressure and reports it only when the pointer was
            // over the slider at release and a pressure handler is registered.
            if (_nMouseMoveSpeed != -1 && _fPressureChanged != null)
            {
				Pressure = _nSpeed; 
                _fPressureChanged(PumpID, _nSpeed);
            }

            if (_nMouseMovePos != -1 && _fFlowChanged != null)
            {
				// Rotated 180, the reported flow is mirrored: a plunger position of 30 is reported
				// as 70.
				if (_fCurrentRotation == 180)
				{
					_fFlowChanged(PumpID, 100 - _nPos);
				}
				else
				{
					_fFlowChanged(PumpID, _nPos);
				}

            }
        }

        public void OnMouseMove(PointF Location, System.Windows.Forms.MouseButtons Button)
        {
			// A 1x1 rectangle at the pointer turns the point test into a rectangle intersection.
			if (_SpeedRect.IntersectsWith(new Rectangle((int)Location.X, (int)Location.Y, 1, 1)))
			{
				// - top
				_nMouseMoveSpeed = (int)Location.Y;
				// Example: top 5, bottom 90, y = 40 gives 35*100/85 + 0.5 = 41.
				_nSpeed = (int)((float)(_nMouseMoveSpeed - _SpeedRect.Top) * 100.0f / (float)(_SpeedRect.Bottom - _SpeedRect.Top) + 0.5f);
				if (_nSpeed < 0) { _nSpeed = 0; }
				if (_nSpeed > 100) { _nSpeed = 100; }
				FireInvalidateEvent();
			}
			else 
			{ 
				// Invalidates only on the move that leaves the slider, so the red marker
				// disappears without a repaint on every outside move.
				if (_nMouseMoveSpeed != -1) { FireInvalidateEvent(); };
				_nMouseMoveSpeed = -1; 
			}


			if (_PlungerMoveRect.IntersectsWith(new Rectangle((int)Location.X, (int)Location.Y, 1, 1)))
			{
				_nMouseMovePos = (int)Location.Y;
				// Same mapping as the slider but over the 95-pixel span that excludes the lower
				// half plunger; e.g. 57 pixels below Top gives 57 * 100 / 95 + 0.5 = 60.5,
				// truncated to 60, while the last rows of the rectangle give over 100 and are
				// clamped.
				_nPos = (int)((float)(_nMouseMovePos - _PlungerMoveRect.Top) * 100.0f / (float)(_PlungerMoveRect.Bottom - (_PlungerMoveRect.Top + ItemPictures.plunger.Height / 2)) + 0.5f);
				if (_nPos < 0) { _nPos = 0; }
				if (_nPos > 100) { _nPos = 100; }
				FireInvalidateEvent();
			}
			else 
			{ 
				if (_nMouseMovePos != -1) { FireInvalidateEvent(); };
				_nMouseMovePos = -1; 
			}

        }

        public void OnMouseEnter()
        {
			_bMouseInput = true;
			if (_fCurrentRotation == 180)
			{
				// Widens the bounds by 50 and moves them left by 10, or by 30 unrotated, drawing
				// the body at that offset so it stays put on screen; OnMouseLeave reverses exactly
				// this change, so enter and leave calls must alternate.
				Bounds = new RectangleF(Bounds.Left - 10, Bounds.Top, Bounds.Width + 50, Bounds.Height);
				_nDispenserXPosition = 10;
			}
			else 
			{ 
				Bounds = new RectangleF(Bounds.Left - 30, Bounds.Top, Bounds.Width + 50, Bounds.Height);
				_nDispenserXPosition = 30;
			}

			if (_fCurrentRotation == 180)
			{
				// The slider sits 30 pixels in from the right edge of the widened width; rotated,
				// it starts 3 pixels lower and the plunger area moves 18 right and 5 down.
				_SpeedRect = new Rectangle((int)_Bounds.Width - 30, 8, 25, (int)_Bounds.Height - 15);
				_PlungerMoveRect = new Rectangle(_nDispenserXPosition + 18, 5 + ItemPictures.plunger.Height / 2, ItemPictures.plunger.Width, 95 + ItemPictures.plunger.Height / 2);
			}
			else
			{
				_SpeedRect = new Rectangle((int)_Bounds.Width - 30, 5, 25, (int)_Bounds.Height - 15);
				_PlungerMoveRect = new Rectangle(_nDispenserXPosition, ItemPictures.plunger.Height / 2, ItemPictures.plunger.Width, 95 + ItemPictures.plunger.Height / 2);
			}
            // Right triangle with its vertical edge on the left and its widest part at the bottom.
            _SpeedPolygon = new Point[3];
			_SpeedPolygon[0] = new Point(_SpeedRect.X, _SpeedRect.Y);
			_SpeedPolygon[1] = new Point(_SpeedRect.X, _SpeedRect.Bottom);
			_SpeedPolygon[2] = new Point(_SpeedRect.Right, _SpeedRect.Bottom);	

			_SpeedPolygonFill = new LinearGradientBrush(_SpeedRect, Color.SkyBlue, Color.SteelBlue, 90.0f);

			_TextFont = new Font("Microsoft Sans Serif", 7);
			FireInvalidateEvent();
        }

        public void OnMouseLeave()
        {
			if (_fCurrentRotation == 180)
			{
				Bounds = new RectangleF(Bounds.Left + 10, Bounds.Top, Bounds.Width - 50, Bounds.Height);
			}
			else 
			{ 
				Bounds = new RectangleF(Bounds.Left + 30, Bounds.Top, Bounds.Width - 50, Bounds.Height);
			}
			
			// Only the offset is reset; _Element needs no redraw because the offset is applied
			// when blitting.
			_nDispenserXPosition = 0;
			_bMouseInput = false;
			FireInvalidateEvent();
        }


		/// <summary>
		/// Handlers for OnPumpPressureChanged and OnPumpFlowChanged, called from OnMouseUp with the
		/// pump ID and a percentage.
		/// </summary>
		private PumpValueChanged _fPressureChanged;
		public event PumpValueChanged OnPumpFlowChanged
		{
			add { _fFlowChanged += value; }
			remove { _fFlowChanged -= value; }
		}
		private PumpValueChanged _fFlowChanged;
		public event PumpValueChanged OnPumpPressureChanged
		{
			add { _fPressureChanged += value; }
			remove { _fPressureChanged -= value; }
		}


		#region Rotateable Members

		public List<float> AvailableRotations
		{
			get { return _MyRotation; }
		}

		/// <summary>
		/// Setting the rotation moves the docking points at once; the drawing reads
		/// _fCurrentRotation on the next paint.
		/// </summary>
		public float Ratation
		{
			get
			{
				return _fCurrentRotation;
			}
			set
			{
				_fCurrentRotation = value;
				LayoutDocpoints(); 
			}
		}

		#endregion
    }
}
