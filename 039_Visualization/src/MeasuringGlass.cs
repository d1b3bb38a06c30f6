/*
 * Shows a bottle fill level as a measuring glass filled to a percentage and scaled between 10 and
 * 100 percent. Whenever the fill level or scaling changes, the glass is prerendered into a bitmap.
 * ElementDrawings blits that cache under a scale transform, and draws the glass directly when it
 * finds _bPrerendering set. Fill values arrive through SetValue, which applies only to the
 * matching BottleID, and hovering the pointer adds a percentage label.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Visualization
{
    public class MeasuringGlass : BaseVisualizationElement, LevelMeterBottle, VisualizationMouseEvents, Scalable
    {
        //BaseVisualizationElement
		int _nBottleID;
        /// <summary>
        /// Fill level in percent; starts at 100.
        /// </summary>
        int _PercentFill;

        /// <summary>
        /// Cached glass at the current fill level, sized from the unscaled background; scaling is
        /// applied when it is blitted.
        /// </summary>
        Bitmap _Prerender;
        bool _bPrerendering;
        bool _bMouseHover;

        Font _PercentDisplayFont;

        /// <summary>
        /// Display scale in percent, between Min 10 and Max 100.
        /// </summary>
        float _fScaling;


        public MeasuringGlass()
        {
            Size = new SizeF(ItemPictures.MeasuringGlassBackground.Width, ItemPictures.MeasuringGlassBackground.Height);
            _Prerender = new Bitmap((int)(Size.Width + 0.5f), (int)(Size.Height + 0.5f));
            _bPrerendering = false;

            _bMouseHover = false;

            _fScaling = 100;

            _PercentDisplayFont = new Font("Arial", 10, FontStyle.Bold);


            _PercentFill = 100;
            Prerender(); 
        }


        #region BaseVisualizationElement
        public override void ElementDrawings(Graphics g)
        {
            Matrix oldmatrix = g.Transform;
			System.Drawing.Text.TextRenderingHint th = g.TextRenderingHint;
			InterpolationMode im = g.InterpolationMode;

			// Bicubic interpolation only when shrinking; transform, text hint and interpolation
			// mode are all restored at the end.
			if (_fScaling < 100)
			{
				g.InterpolationMode = InterpolationMode.HighQualityBicubic;
			}

			g.ScaleTransform(_fScaling / 100, _fScaling / 100);

            if (!_bPrerendering)
            {
                g.DrawImageUnscaled(_Prerender, 0, 0);
            }
            else
            {
                DrawMeasuringGlass(g, 0, 0, _PercentFill, true);
            }

            if (_bMouseHover)
            {
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
                // The label is drawn inside the scale transform, so it shrinks with the glass.
                g.DrawString(_PercentFill.ToString() + "%", _PercentDisplayFont, Brushes.Black, 13, Size.Height - 5);
            }

            g.TextRenderingHint = th;
            g.Transform = oldmatrix;
			g.InterpolationMode = im;
        }


        /// <summary>
        /// Sets _bPrerendering around the redraw so ElementDrawings draws live meanwhile; any
        /// drawing exception is swallowed and the flag is still cleared.
        /// </summary>
        private void Prerender()
        {
            _bPrerendering = true;

			try
			{
				using (Graphics g = Graphics.FromImage(_Prerender))
				{
					g.Clear(Color.Transparent);
					DrawMeasuringGlass(g, 0, 0, _PercentFill, true);
				}
			}
			catch (Exception)
			{
			}

			
			_bPrerendering = false;
            

        }


        private void DrawMeasuringGlass(Graphics g, int nX, int nY, float fPercent, bool bDrawScale)
        {
            int height = 136;
            int offset = 18;

            // Offset of the fill surface below the top mark: (136 - 22) * (100 - fPercent) / 100,
            // so 50% gives 57 and 100% gives 0.
            int outBlueY = (int)((height - (offset + 4)) * (100 - fPercent) / 100);
            
            g.DrawImage(ItemPictures.MeasuringGlassBackground, new Rectangle(nX, nY, ItemPictures.MeasuringGlassBackground.Width, ItemPictures.MeasuringGlassBackground.Height));
            if (fPercent > 0)
            {
                // The clip starts at the surface line, 18 + 57 = 75 for 50%, so only the fill
                // image below it shows; at 0% no fill is drawn.
                g.SetClip(new Rectangle(nX, nY + offset + outBlueY, ItemPictures.MeasuringGlassBackground.Width, height - offset));
                g.DrawImage(ItemPictures.MeasuringGlassFill, new Rectangle(nX, nY, ItemPictures.MeasuringGlassFill.Width, ItemPictures.MeasuringGlassFill.Height));
                g.ResetClip();
            }
            if (fPercent > 0)
            {
                // The surface image is centered vertically on that same line.
                g.DrawImage(ItemPictures.MeasuringGlassFillTop, new Rectangle(nX, nY + offset + outBlueY - ItemPictures.MeasuringGlassFillTop.Height / 2, ItemPictures.MeasuringGlassFillTop.Width, ItemPictures.MeasuringGlassFillTop.Height));
            }
            // Stroke and scale are drawn last, over the fill.
            g.DrawImage(ItemPictures.MeasuringGlassStroke, new Rectangle(nX, nY, ItemPictures.MeasuringGlassStroke.Width, ItemPictures.MeasuringGlassStroke.Height));

            if (bDrawScale)
            {
                g.DrawImage(ItemPictures.MeasuringGlassScale, new Rectangle(nX, nY, ItemPictures.MeasuringGlassScale.Width, ItemPictures.MeasuringGlassScale.Height));
            }

        }

        #endregion


        #region LevelMeterBottle Members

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
        
        public int FillLevel
        {
            get
            {
                return _PercentFill;
            }
            set
            {
                // Re-renders only when the value actually changes.
                if (_PercentFill != value)
                {
                    _PercentFill = value;

                    Prerender();
                }
            }
        }

		public void SetValue(int BottleID, int FillLevel)
		{
			// Values for other bottle IDs are ignored.
			if (this.BottleID == BottleID)
			{
				this.FillLevel = FillLevel;
			}
		}

        #endregion


        #region VisualizationMouseEvents Members

        public void OnMouseDown(PointF Location, System.Windows.Forms.MouseButtons Button)
        {
            
        }
        

        public void OnMouseUp(PointF Location, System.Windows.Forms.MouseButtons Button)
        {
        }

        public void OnMouseMove(PointF Location, System.Windows.Forms.MouseButtons Button)
        {
        }

        public void OnMouseEnter()
        {
            // Only the flag changes; no repaint is requested here, so the label appears on the
            // next paint.
            _bMouseHover = true;
        }

        public void OnMouseLeave()
        {
            _bMouseHover = false;
        }

		public float Max
		{
			get
			{
				return 100;
			}
		}

		public float Min
		{
			get
			{
				return 10;
			}
		}

		public float Scaling
		{
			get { return _fScaling; }
			set 
			{
				_fScaling = value;
				// Size is the background size times the percentage, e.g. 50 halves both sides.
				Size = new SizeF(ItemPictures.MeasuringGlassBackground.Width * _fScaling / 100, ItemPictures.MeasuringGlassBackground.Height * _fScaling / 100);
				Prerender();
			}
		}

		#endregion
	}
}
