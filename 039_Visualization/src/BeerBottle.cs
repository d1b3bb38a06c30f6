using System;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Drawing;
using System.Windows.Forms;

namespace Visualization
{
	/// <summary>
	/// A Item-based Bottle with animated Beer
	/// </summary>
	public class BeerBottle : BaseVisualizationElement, LevelMeterBottle, VisualizationMouseEvents, Scalable
	{		
	    // ID of the Bottle
		private int _nBottleID;
		// Curent fill lvel of the Bottle
		private int _PercentFill;
	    // Pre-rendered picture
		private System.Drawing.Bitmap _Prerender;
		/// <summary>
		/// While true, ElementDrawings paints the beer directly instead of copying the bitmap that
		/// Prerender is still filling.
		/// </summary>
		private bool _bPrerendering;
		private bool _bMouseHover;
		// Font used for percent display
		Font _PercentDisplayFont;
		// The scale-factor for this Item in Percent [100%]
		float _fScaling;
		
		/// <summary>
		/// constructor
		/// </summary>
		public BeerBottle()
		{			
			Size = new SizeF(ItemPictures.BeerBase.Width, ItemPictures.BeerBase.Height);			
			// The bitmap keeps the unscaled picture size, rounded to the nearest pixel. Scaling
			// never resizes it; the scale is applied by ScaleTransform when drawing.
			_Prerender = new System.Drawing.Bitmap((int)(Size.Width + 0.5f), (int)(Size.Height + 0.5f));			
			_bPrerendering = false;
			_bMouseHover = false;
			_fScaling = 100;			
			_PercentDisplayFont = new Font("Arial", 10, FontStyle.Bold);
			_PercentFill = 100;
			// Render once at 100 % so the first draw already has a finished picture.
			Prerender();
		}
		
		/// <summary>
		/// Draw the Item
		/// </summary>
		/// <param name="g">The Graphic Object to draw on</param>
		public override void ElementDrawings(Graphics g)
		{			
			     // Transform, text hint and interpolation are saved here and restored at the end,
			     // because the same Graphics is used to draw the other elements.
			     Matrix Mtx = g.Transform;
			     System.Drawing.Text.TextRenderingHint txt = g.TextRenderingHint;
			     InterpolationMode ip = g.InterpolationMode;
			     // Bicubic filtering is used only when shrinking; at 100 % or above the caller's
			     // mode is kept.
			     if(_fScaling<100)	g.InterpolationMode = InterpolationMode.HighQualityBicubic;			     
			     // Scaling is in percent, so 50 becomes a factor of 0.5.
			     g.ScaleTransform(_fScaling/100, _fScaling/100);
		            if(!_bPrerendering)
			            		g.DrawImageUnscaled(_Prerender, 0, 0);
			        else DrawBeer(g, 0, 0, _PercentFill);
			        
			        if(_bMouseHover)
			        {
			    	g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			    	// These coordinates are in unscaled bottle pixels, so the label moves and
			    	// grows with Scaling. Turning by 270 degrees makes the text read upward along
			    	// the bottle.
			    	g.TranslateTransform(22, 80);
			    	g.RotateTransform(270);
			    		g.DrawString(_PercentFill.ToString()+"%", _PercentDisplayFont, Brushes.Black, 0, 0);	
			        }
			        g.TextRenderingHint=txt;
			        g.Transform = Mtx;			  
			         g.InterpolationMode = ip;			  
		}
		
		/// <summary>
		/// Render an animated beer
		/// </summary>
		private void Prerender()
		{
			_bPrerendering = true;
			// Any drawing error is swallowed and the bitmap keeps whatever was drawn so far. The
			// flag is reset in either case.
			try
			{
				using(Graphics g = Graphics.FromImage(_Prerender))
				{
					// Clearing to transparent stops the previous level from showing through the
					// new drawing.
					g.Clear(Color.Transparent);
					DrawBeer(g, 0, 0, _PercentFill);
				}
			}
			catch(Exception)
			{
			}
			_bPrerendering = false;
		}
		
		
		/// <summary>
		/// Draw one animated Beer 
		/// </summary>
		/// <param name="g">The Graphics Object to draw on</param>
		/// <param name="nX">X coord to place picture</param>
		/// <param name="nY">Y coord to place picture</param>
		/// <param name="fPercent">The fill level of the Bottle</param>
		private void DrawBeer(Graphics g, int nX, int nY, float fPercent)
		{
		    int nBottleHeight =ItemPictures.BeerBase.Height;
		    
		    // The liquid spans the rows from 15 down to 25 above the bottom. With a 200 px high
		    // picture, nFullyHeight is 160, and 75 % gives nFill = 25/100*160 = 40, so the surface
		    // sits at row 55.
		    int nYBottomOfEmpty = nBottleHeight - 25;
		    int nYFullTop = 15;
		    int nFullyHeight = nYBottomOfEmpty - nYFullTop;
		    int nTmp;
		    nTmp = (int)(Math.Abs(fPercent - 100) / 100 * nFullyHeight);
		    int nFill = nTmp;
		    
		    // These are the left and right inner walls, as lines from the top row to the bottom
		    // row. They are 43 px apart at the top and 11 px apart at the bottom.
		    Point PipeSurfaceLeftTop = new Point(nX + 8, nY + nYFullTop);
			Point PipeSurfaceLeftBottom = new Point(nX + 24, nY + nYFullTop + nFullyHeight);
			
			Point PipeSurfaceRightTop = new Point(nX + 50 + 1, nY + nYFullTop);
			Point PipeSurfaceRightBottom = new Point(nX + (19) + 16, nY + nYFullTop + nFullyHeight);
			
			// Transformation des Y Wertes in einer Geradengleichung
			float m = (PipeSurfaceLeftBottom.Y - (float)PipeSurfaceLeftTop.Y)/(PipeSurfaceLeftBottom.X-(float)PipeSurfaceLeftTop.X);			
			// Each wall is the line y = m*x + t, so the wall's x at any row is (y - t) / m. m is
			// never zero because the X values of each wall differ.
			float t = PipeSurfaceLeftBottom.Y-m*PipeSurfaceLeftBottom.X;			
			float m2 = (PipeSurfaceRightBottom.Y - (float)PipeSurfaceRightTop.Y)/(PipeSurfaceRightBottom.X-(float)PipeSurfaceRightTop.X);			
			float t2 = PipeSurfaceRightBottom.Y-m2*PipeSurfaceRightBottom.X;	
			
		    
		    // The empty bottle is drawn first, then the clipped fill, then the overlays. The
		    // outline comes last so it lies on top of everything.
		    g.DrawImage(ItemPictures.BeerBase, new Rectangle(nX, nY, ItemPictures.BeerBase.Width, ItemPictures.BeerBase.Height));
		    // Set the clipping area
			g.SetClip(new Rectangle(nX, nY + nYFullTop + nFill, ItemPictures.BeerBase.Width,  nFullyHeight));
			// The fill picture only shows from the surface row downward because of the clip set
			// above.
			g.DrawImage(ItemPictures.BeerFillBase, new Rectangle(nX, nY, ItemPictures.BeerBase.Width, ItemPictures.BeerBase.Height));
			// The clip is cleared before the overlays, because they reach above the surface row.
			g.ResetClip();
			
			// FIND THE SURFACE OFF THE CURENT FILLUP
			// in nY = can be changes with the curent fillup
			// ----- Abstandsmittelpunkt ----					
			float fAbstandLeft = (nY + nFill - t)/m;
			float fAbstandRight = (nY + nFill -t2)/m2;
			// This is how much narrower the bottle is at the surface row than at its top. A value
			// of 0 draws the overlays at their full picture width.
			float fAbstandMittelpunkt = (PipeSurfaceRightTop.X-PipeSurfaceLeftTop.X)-(fAbstandRight - fAbstandLeft);
			
			// ---- Skalierung Overlay ----------------------------------
			// Position von Top und Foam anpassen Top und Foam Overlay.
			Size OverlaySize = new Size((int)(ItemPictures.BeerFillTop.Width - (fAbstandMittelpunkt)),(int) (((float)ItemPictures.BeerFillTop.Height/(float)ItemPictures.BeerFillTop.Width)*(ItemPictures.BeerFillTop.Width - (fAbstandMittelpunkt))));
			// Both overlays lose that width and keep their aspect ratio: a 40x10 picture with a
			// reduction of 8 becomes 32x8.
			Size OverlaySize2 = new Size((int)(ItemPictures.BeerFoam.Width - (fAbstandMittelpunkt)),(int) (((float)ItemPictures.BeerFoam.Height/(float)ItemPictures.BeerFoam.Width)*(ItemPictures.BeerFoam.Width - (fAbstandMittelpunkt))));
			
			// Draw the gradient "BeerFillTop"
			if(fPercent>5)
			g.DrawImage(ItemPictures.BeerFillTop, new Rectangle(nX + (int)(fAbstandLeft-PipeSurfaceLeftTop.X), nY + nFill-OverlaySize.Height/2 + nYFullTop, OverlaySize.Width, OverlaySize.Height));
			
			// Draw the "BeerFoamTop" (the overlay the more foam be visible)
			if(fPercent>75)			
			g.DrawImage(ItemPictures.BeerFoam,
			            new Rectangle(nX + (int)(fAbstandLeft-PipeSurfaceLeftTop.X), nY + nFill + OverlaySize2.Height/2 - OverlaySize.Height, OverlaySize2.Width, OverlaySize2.Height));
			// Draw Outline
			g.DrawImage(ItemPictures.BeerContur, new Rectangle(nX, nY, ItemPictures.BeerBase.Width, ItemPictures.BeerBase.Height));
		}
		
		/// <summary>
		/// Set/Get the BottleID
		/// </summary>
		public int BottleID
		{
		    get
		    {
			return _nBottleID;
		    }
		    set
		    {
			_nBottleID = value;
		    }
		}
		
		/// <summary>
		/// Set/Get the fill level of the Bottle in Percent
		/// </summary>
		public int FillLevel
		{
			get
			{
				return _PercentFill;
			}
			set
			{
				if(_PercentFill != value)
				{
					_PercentFill = value;
					// Only a changed value re-renders, because Prerender redraws the whole
					// picture.
					Prerender();
				}
			}
		}

		/// <summary>
        /// Set the Values of the BeerBottle if the BottleID is matched
        /// </summary>
        /// <param name="BottleID">Id of the Bottle</param>
        /// <param name="FillLevel">The fill level of the Bottle</param>
		public void SetValue(int BottleID, int FillLevel)
		{
		    // Bottles with another ID ignore the call, so one value can be sent to every bottle.
		    if(this.BottleID == BottleID)
		    	this.FillLevel = FillLevel;
		}
		
		#region VisualizationMouseEvents Member
		
		/// <summary>
		/// Mouse down event
		/// </summary>
		/// <param name="Location">Place on the surface where Mouse down</param>
		public void OnMouseDown(PointF Location, MouseButtons Button)
		{
		}
		
		/// <summary>
		/// Mouse up event
		/// </summary>
		/// <param name="Location">Place on the surface where Mouse up</param>
		public void OnMouseUp(PointF Location, MouseButtons Button)
		{
		}
		
		/// <summary>
		/// Mouse move event
		/// </summary>
		/// <param name="Location">Place on the surface where Mouse move</param>
		public void OnMouseMove(PointF Location, MouseButtons Button)
		{
		}
		
		/// <summary>
		/// Mouse Enter event, show the fill lvel of the Bottle
		/// </summary>
		public void OnMouseEnter()
		{
			// This only sets the flag; the percent label appears on the next draw.
			_bMouseHover = true;
		}
		
		/// <summary>
		/// Mouse Leave event, hide the fill Level of the Bottle
		/// </summary>
		public void OnMouseLeave()
		{
			_bMouseHover = false;
		}
		
		#endregion
		
		#region LevelMeterBottle Member
		
		/// <summary>
		/// Max value of the Bottle
		/// </summary>
		/// <value>100 in Percent</value>
		public float Max
		{
			get
			{
				return 100;
			}
		}
		
		/// <summary>
		/// Min value of the Bottle
		/// </summary>
		/// <value>10 in Percent</value>
		public float Min
		{
			get
			{
				// This is a fixed range; FillLevel itself is not limited to it.
				return 10;
			}
		}
		
		#endregion
		
		#region Scalable Member
		
		/// <summary>
		/// Set/Get the Scale Factor in percent (100% = not Scaled)
		/// </summary>
		public float Scaling
		{
			get
			{
				return _fScaling;
			}
			set
			{
				_fScaling = value;
				// Size follows the base picture times the factor, so 50 % of 60x200 gives 30x100.
				// The bitmap itself stays unscaled.
				Size = new SizeF((ItemPictures.BeerBase.Width*(_fScaling/100)), (ItemPictures.BeerBase.Height*(_fScaling/100)));
				Prerender();
			}
		}
		
		#endregion
	}
}
