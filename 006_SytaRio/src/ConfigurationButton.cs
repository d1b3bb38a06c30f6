using System.Drawing;
// For mouse events
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace SytaRio
{
    /// <summary>
    /// Generic push button control for a configuration screen
    /// </summary>
    public class ConfigurationButton
    {
        /// <summary>
        /// This button got clicked
        /// </summary>
        public delegate void Clicked(ConfigurationButton sender);
        /// <summary>
        /// The mouse went over or left the button
        /// </summary>
        public delegate void HoverChanged(ConfigurationButton sender, bool MouseOver);

        /// <summary>
        /// Location of the button and its bounds
        /// </summary>
        Rectangle _Bounds;
        /// <summary>
        /// True if the mouse is ABOVE the button
        /// </summary>
        bool _bMouseOver;
        /// <summary>
        /// Base background image
        /// </summary>
        Image _BaseBackground;
        /// <summary>
        /// Base mouse-over background
        /// </summary>
        Image _BaseHoverBackground;
        /// <summary>
        /// Background image
        /// </summary>
        Image _Background;
        /// <summary>
        /// Mouse-over background
        /// </summary>
        Image _HoverBackground;
        /// <summary>
        /// Button foreground face
        /// </summary>
        Image _Face;
        /// <summary>
        /// Mouse-over foreground
        /// </summary>
        Image _Hover;
        /// <summary>
        /// Arbitrary thing attached to the control here
        /// </summary>
        public object Tag;
        /// <summary>
        /// Service text
        /// </summary>
        public string Description;

        // +{Delegates}+ \\
        /// <summary>
        /// Need to invalidate the region of this control on the parent control
        /// </summary>
        public event ConfigurationElement.NeedReDraw OnNeedRedraw;
        /// <summary>
        /// Button click event
        /// </summary>
        public event Clicked OnClicked;
        /// <summary>
        /// Mouse goes over/leaves control
        /// </summary>
        public event HoverChanged OnHoverChanged;

        /// <summary>
        /// Initializes the control
        /// </summary>
        /// <param name="Background">Base background image</param>
        /// <param name="HoverBackground">Mouse-over/active background image</param>
        /// <param name="Face">Button foreground</param>
        /// <param name="Hover">Mouse-over/active foreground</param>
        public ConfigurationButton(Image Background, Image HoverBackground,
            Image Face, Image Hover)
        {
            // Base images must be stored before Bounds is assigned, because the Bounds setter
            // scales them into the drawn copies.
            _BaseBackground = Background;
            _BaseHoverBackground = HoverBackground;
            if (Background != null)
            {
                Bounds = new Rectangle(0, 0, Background.Width, Background.Height);
            }
            else
            {
                // With no background image there is nothing to size from, so the button takes a
                // 24x24 default.
                Bounds = new Rectangle(0, 0, 24, 24);
            }

            _bMouseOver = false;

            _Face = Face;
            _Hover = Hover;
        }

        /// <summary>
        /// Draws only this control onto the Drawing surface
        /// </summary>
        /// <param name="g">Graphics to draw on</param>
        public virtual void Draw(Graphics g)
        {
            // Exactly one background layer is painted, chosen by hover state.
            if (_Background != null && !_bMouseOver)
            {
                g.DrawImage(_Background, _Bounds);
            }
            if (_HoverBackground != null && _bMouseOver)
            {
                g.DrawImage(_HoverBackground, _Bounds);
            }

            if (_Face != null)
            {
                // The face also shows while hovered if there is no hover image, so a button
                // without one keeps its face.
                if (!_bMouseOver || _Hover == null)
                {
                    // Integer centring. For bounds X=10, Width=100 and face Width=40, the face is
                    // drawn at 10 + 50 - 20 = 40. An image larger than the bounds gets a negative
                    // offset and spills past the edges.
                    g.DrawImage(_Face, new Rectangle(_Bounds.X + _Bounds.Width / 2 - _Face.Width / 2,
                        _Bounds.Y + _Bounds.Height / 2 - _Face.Height / 2,
                        _Face.Width, _Face.Height));
                }
            }
            if (_Hover != null && _bMouseOver)
            {
                g.DrawImage(_Hover, new Rectangle(_Bounds.X + _Bounds.Width / 2 - _Hover.Width / 2,
                        _Bounds.Y + _Bounds.Height / 2 - _Hover.Height / 2,
                        _Hover.Width, _Hover.Height));
            }
        }

        private void Invalidate()
        {
            // With no subscriber the parent never learns that this region changed.
            if (OnNeedRedraw != null)
                OnNeedRedraw(this);
        }

        /// <summary>
        /// Returns true if the given point coordinates is inside rendering
        /// bounds for this button
        /// </summary>
        /// <param name="p">Possible point</param>
        /// <returns>True if the point is in the region</returns>
        protected virtual bool IsInside(Point p)
        {
            // A 1x1 rectangle at the point intersects only when the point lies inside, so a point
            // on the right or bottom edge counts as outside.
            return _Bounds.IntersectsWith(new Rectangle(p, new Size(1, 1)));
        }

        /// <summary>
        /// Generates a mouse move event
        /// </summary>
        /// <param name="e">Mouse event arguments</param>
        public void MouseMove(MouseEventArgs e)
        {
            bool now = IsInside(e.Location);
            // Hover and redraw notifications fire only when the state flips, not on every move
            // inside the button.
            if (now != _bMouseOver)
            {
                if (OnHoverChanged != null)
                    OnHoverChanged(this, now);
                Invalidate();
            }
            // The flag is stored after both notifications, so handlers called above still see the
            // previous state.
            _bMouseOver = now;
        }

        /// <summary>
        /// Generates a mouse button up event
        /// </summary>
        /// <param name="e">Mouse event arguments</param>
        public void MouseUp(MouseEventArgs e)
        {
            // A click counts only if the last MouseMove left the pointer over the button. Where
            // the press started is not checked.
            if (_bMouseOver && OnClicked != null)
                OnClicked(this);
        }

        #region Graphics properties
        /// <summary>
        /// Bounds of this button
        /// </summary>
        public Rectangle Bounds
        {
            get
            {
                return _Bounds;
            }

            set
            {
                _Bounds = value;
                // Every Bounds assignment rescales both backgrounds once, so Draw can paint them
                // without resizing each frame.
                _Background = ScaleToBounds(_BaseBackground);
                _HoverBackground = ScaleToBounds(_BaseHoverBackground);
            }
        }

        private Bitmap ScaleToBounds(Image i)
        {
            // A missing image stays null, and Draw then skips that layer.
            if (i == null)
                return null;

            // The copy is exactly the size of the bounds, so Bounds must have a positive width and
            // height for the Bitmap to be created.
            Bitmap dest = new Bitmap(_Bounds.Width, _Bounds.Height);

            Graphics g = Graphics.FromImage(dest);
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            g.DrawImage(i, new Rectangle(0, 0, dest.Width, dest.Height));

            return dest;
        }
        #endregion
    }
}
