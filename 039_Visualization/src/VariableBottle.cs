/*
 * A liquid bottle whose fill level is drawn as a coloured column that grows with a 0–100
 * percentage. To save work on each paint, the bottle image is rendered once into a cached bitmap,
 * and it is re-rendered only when the fill level or a colour channel changes. A normal paint
 * copies that bitmap and, while the pointer hovers, adds the percentage as vertical text. The
 * bottle is a pipe end point with one station and passes no flow onward.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Visualization
{
    public class VariableBottle : BaseVisualizationElement, DockablePipeStation, LevelMeterBottle, VisualizationMouseEvents, ColorOverlay
    {
        /// <summary>
        /// Fill percentage, starting at 100; it sets the height of the liquid column.
        /// </summary>
        private int _PercentFill;
        private int _nBottleID;
        private bool _bMouseHover;
        private PipeDockingStation[] _Stations;
        private Font _PercentDisplayFont;
        /// <summary>
        /// A new ColorMatrix is the identity, so the liquid starts with its pictures' own colours.
        /// R, G and B change only its diagonal.
        /// </summary>
        private ColorMatrix _ColorOverlay;

        /// <summary>
        /// Cached rendering of the bottle, which ElementDrawings copies when _bPrerendering is
        /// false.
        /// </summary>
        private Bitmap _Prerender;
        private bool _bPrerendering;

        public VariableBottle()
        {
            // The width is taken from the Solvent picture and the height from the Waste picture.
            Size = new SizeF(ItemPictures.Solvent.Size.Width, ItemPictures.Waste.Size.Height);
            // Adding 0.5 before the int cast rounds to the nearest pixel; for example, a width of
            // 42.6 gives 43.
            _Prerender = new Bitmap((int)(Size.Width+0.5f), (int)(Size.Height+0.5f));

            _Stations = new PipeDockingStation[1];
            // The single station sits at (21,58), the same y as the bottom of the liquid in
            // DrawBottle.
            _Stations[0] = new PipeDockingStation(new PointF(21, 58), this);
            _PercentFill = 100;
            _bMouseHover = false;
            _bPrerendering = false;
            _PercentDisplayFont = new Font("Arial", 10, FontStyle.Bold);

            _ColorOverlay = new ColorMatrix();

            // The cache must be filled before the first paint, or the first paint would copy an
            // empty bitmap.
            Prerender();
        }

        #region DockablePipeStation Members

        public PipeDockingStation[] PipeDockingStations
        {
            get
            {
                return _Stations;
            }
            set
            {
                _Stations = value;
            }
        }

        /// <summary>
        /// Returns null instead of a list, so callers following flow must handle null at a bottle.
        /// </summary>
        public List<PipeDockingStation> GetOutputStations(PipeDockingStation InputStation)
        {
            return null;
        }

        public void StartInnerFlowOn(PipeDockingStation InputStation)
        {
        }

        public void StopInnterFlowOn(PipeDockingStation InputStation)
        {
        }

        #endregion

        /// <summary>
        /// Usually copies the cached bitmap. The branch that draws directly is taken only if this
        /// runs while Prerender has the flag set. The hover label goes into a translated and
        /// rotated transform, and afterwards both the transform and the text hint are restored.
        /// </summary>
        public override void ElementDrawings(Graphics g)
        {
            TextRenderingHint prev = g.TextRenderingHint;
            if (!_bPrerendering)
            {
                g.DrawImageUnscaled(_Prerender, 0, 0);
                
            }
            else
            {
                DrawBottle(g);
            }
            if (_bMouseHover)
            {
                g.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
                Matrix Current = g.Transform;
                g.TranslateTransform(12, 60);
                // A 270 degree rotation about (12,60) makes the percentage read from bottom to top
                // along the bottle's left side.
                g.RotateTransform(270);
                g.DrawString(_PercentFill.ToString() + "%", _PercentDisplayFont, Brushes.Black, 0, 0);
                g.Transform = Current;
            }
            g.TextRenderingHint = prev;

        }

        /// <summary>
        /// Clears the cache to transparent and redraws the bottle into it. Any drawing exception is
        /// swallowed, which leaves the cache partly drawn, and the flag is reset in either case.
        /// </summary>
        private void Prerender()
        {
            _bPrerendering = true;
            try
            {
                using (Graphics g = Graphics.FromImage(_Prerender))
                {
                    g.Clear(Color.Transparent);
                    DrawBottle(g);
                }
            }
            catch (Exception)
            {
            }
            _bPrerendering = false;
        }

        private void DrawBottle(Graphics g)
        {
            // The column height is the center picture height scaled by the percentage and
            // truncated. For example, a height of 50 at 37% gives 50*37/100.0 = 18.5, stored as
            // 18.
            double nHeight = (int)(ItemPictures.VariableBottleCenter.Height * _PercentFill / 100.0);
            g.DrawImage(ItemPictures.VariableBottleBackground, new RectangleF(0, 0, ItemPictures.VariableBottleBackground.Width, ItemPictures.VariableBottleBackground.Height));
            InterpolationMode isp = g.InterpolationMode;
            PixelOffsetMode pom = g.PixelOffsetMode;
            g.InterpolationMode = InterpolationMode.Low;
            // At 5% or less no liquid is drawn at all, only the background and the base.
            if (_PercentFill > 5)
            {
                ImageAttributes att = new ImageAttributes();
                att.SetColorMatrix(_ColorOverlay);
                // The top cap sits directly above the column: its y is 58 - nHeight + 4 - the cap
                // height.
                g.DrawImage(ItemPictures.VariableBottleTop,
                    new Rectangle(4, (int)(58 - nHeight + 4 - ItemPictures.VariableBottleTop.Height), ItemPictures.VariableBottleTop.Width, ItemPictures.VariableBottleTop.Height),
                    0,0, ItemPictures.VariableBottleTop.Width, ItemPictures.VariableBottleTop.Height, GraphicsUnit.Pixel, att);
                // The center picture is stretched vertically to nHeight pixels, and its top edge
                // moves up as the fill level rises.
                g.DrawImage(ItemPictures.VariableBottleCenter,
                    new Rectangle(4, (int)(58 - nHeight + 2), ItemPictures.VariableBottleCenter.Width, (int)nHeight),
                    0, 0, ItemPictures.VariableBottleCenter.Width, ItemPictures.VariableBottleCenter.Height,
                    GraphicsUnit.Pixel, att);
                // The bottom piece is anchored at y 58 whatever the level, so the column grows
                // upward from it.
                g.DrawImage(ItemPictures.VariableBottleBottom,
                    new Rectangle(4, 58, ItemPictures.VariableBottleBottom.Width, ItemPictures.VariableBottleBottom.Height),
                    0, 0, ItemPictures.VariableBottleBottom.Width, ItemPictures.VariableBottleBottom.Height,
                    GraphicsUnit.Pixel, att);
            }

            // The base is drawn last, over the liquid, and then the interpolation and pixel offset
            // modes are restored.
            g.DrawImage(ItemPictures.VariableBottleBase, new RectangleF(0, 0, ItemPictures.VariableBottleBase.Width, ItemPictures.VariableBottleBase.Height));
            g.InterpolationMode = isp;
            g.PixelOffsetMode = pom;
        }

        #region BaseColorfilterCalculation
        /// <summary>
        /// Builds a matrix in which output red = 0.393R + 0.769G + 0.189B, with similar weighted
        /// sums for green and blue. Alpha passes through unchanged.
        /// </summary>
        public static ColorMatrix CreateSepiaMatrix()
        {
            float[][] MatrixRadarArray = new float[5][];
            MatrixRadarArray[0] = new float[] { 0.393f, 0.349f, 0.272f, 0f, 0f };
            MatrixRadarArray[1] = new float[] { 0.769f, 0.686f, 0.534f, 0f, 0f };
            MatrixRadarArray[2] = new float[] { 0.189f, 0.168f, 0.131f, 0f, 0f };
            MatrixRadarArray[3] = new float[] { 0f, 0f, 0f, 1f, 0f };
            MatrixRadarArray[4] = new float[] { 0f, 0f, 0f, 0f, 1f };
            return new ColorMatrix(MatrixRadarArray);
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
            // Re-renders only when the value actually changes. The value is not clamped, so 150
            // makes the column 1.5 times the center picture height.
            set
            {
                if (_PercentFill != value)
                {
                    _PercentFill = value;
                    Prerender();
                }
            }
        }

        /// <summary>
        /// Applies the level only when the ID matches, so one update can be sent to every bottle.
        /// </summary>
        public void SetValue(int BottleID, int FillLevel)
        {
            if (this.BottleID == BottleID)
            {
                this.FillLevel = FillLevel;
            }
        }
        #endregion

        #region VisualizationMouseEvents Members

        public void OnMouseDown(PointF Location, MouseButtons Button)
        {
        }

        public void OnMouseUp(PointF Location, MouseButtons Button)
        {
        }

        public void OnMouseMove(PointF Location, MouseButtons Button)
        {
        }

        public void OnMouseEnter()
        {
            // Entering and leaving only set the hover flag; the percentage label appears or
            // disappears at the next paint.
            _bMouseHover = true;
        }

        public void OnMouseLeave()
        {
            _bMouseHover = false;
        }

        #endregion

        #region ColorOverlay Members

        /// <summary>
        /// Scales the red channel of the liquid pictures; for example, 0.5 halves red. Each set
        /// re-renders the cache.
        /// </summary>
        public float R
        {
            get
            {
                return _ColorOverlay[0, 0];
            }
            set
            {
                _ColorOverlay[0, 0] = value;
                Prerender();
            }
        }

        /// <summary>
        /// Scales the green channel through diagonal entry [1,1] and re-renders the cache.
        /// </summary>
        public float G
        {
            get
            {
                return _ColorOverlay[1, 1];
            }
            set
            {
                _ColorOverlay[1, 1] = value;
                Prerender();
            }
        }

        /// <summary>
        /// Scales the blue channel through diagonal entry [2,2] and re-renders the cache.
        /// </summary>
        public float B
        {
            get
            {
                return _ColorOverlay[2, 2];
            }
            set
            {
                _ColorOverlay[2, 2] = value;
                Prerender();
            }
        }

        #endregion
    }
}
