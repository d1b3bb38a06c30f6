using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
namespace Visualization
{
    /// <summary>
    /// a basic elemente holding a text with it's border, background and font
    /// </summary>
    public class TextFrameItem
        : BaseFrameItem, IVisualizationFrameBorderProperties, IVisualizationFrameTextProperties
    {
        #region VARIABLES

        protected string _Text;
        //the current pen to paint with
        private Pen _BorderPen;
        //the back ground
        private Brush _Background;
        //the front ground
        private Brush _FontFill;
        //the font
        private Font _TextFont;
        //the text path
        private GraphicsPath _TextPath;
        //the aligment of the text
        private StringFormat _Aligment;
        //additional outline pen path
        private Pen _OutlinePen;

        private float _fBorderRotation;

        /// <summary>
        /// rotation of a linear background brush
        /// </summary>
        private float _fBackgroundRotation;

        /// <summary>
        /// rotation of a linear font fill brush
        /// </summary>
        private float _fFontFillRotation;

        private float _fOutlinePenFillRotation;

        #endregion
        #region CONSTRUKTION

        /// <summary>
        /// _Text stays null until CreatePaintingTools sets the default "Text". No outline pen
        /// exists at that point, so no text path is built.
        /// </summary>
        public TextFrameItem()
        {
            _Text = null;
            CreatePaintingTools();
        }

        private void CreatePaintingTools()
        {
            _BorderPen = new Pen(Color.Black);
            _Background = new SolidBrush(Color.FromArgb(50, Color.SkyBlue));
            _FontFill = new SolidBrush(Color.Black);
            _TextFont = new Font("Arial", 12.0f);
            _TextPath = null;
            _OutlinePen = null;
            _Aligment = new StringFormat();
            _Aligment.Alignment = StringAlignment.Center;
            _Aligment.LineAlignment = StringAlignment.Center;
            SetText("Text");
        }

        /// <summary>
        /// sets a text new
        /// </summary>
        /// <param name="Text"></param>
        protected void SetText(string Text)
        {
            // The path is built only while an outline pen is set. It holds the text laid out in
            // the current Bounds, so it must be rebuilt whenever the text, font, outline pen or
            // bounds change.
            _Text = Text;
            if (_OutlinePen != null)
            {
                // the text to write
                if (_TextPath != null)
                {
                    // GraphicsPath holds a native GDI+ resource, so the old path is disposed
                    // before it is replaced.
                    _TextPath.Dispose();
                }
                _TextPath = new GraphicsPath();
                _TextPath.AddString(_Text, _TextFont.FontFamily, (int)_TextFont.Style, _TextFont.Size, Bounds, _Aligment);
            }
        }

        #endregion
        #region FUNKTIONS

        public override void OnBoundsChanged()
        {
            // Both the gradient brushes and the text path depend on Bounds, so both are rebuilt
            // here.
            base.OnBoundsChanged();
            CalculateSizeBorder();
            SetText(_Text);
        }

        public override void Draw(Graphics g)
        {
            SmoothingMode current = g.SmoothingMode;
            base.Draw(g);
            g.SmoothingMode = SmoothingMode.HighQuality;
            g.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
            // Order is background, then border, then text, so each later layer is drawn on top.
            if (_Background != null)
            {
                g.FillRectangle(_Background, Bounds);
            }
            if (_BorderPen != null)
            {
                g.DrawRectangle(_BorderPen, Bounds.X, Bounds.Y, Bounds.Width, Bounds.Height);
            }

            // With an outline pen and a built path, the text is filled and outlined as a path;
            // otherwise it falls back to DrawString. A path left over after OutlinePen is set to
            // null is ignored.
            if ((_TextPath != null) && (_OutlinePen != null))
            {
                if (_FontFill != null)
                {
                    g.FillPath(_FontFill, _TextPath);
                }
                g.DrawPath(_OutlinePen, _TextPath);
            }
            else if ((_FontFill != null) && (_TextFont != null) && (_Aligment != null) && (_Text != null))
            {
                g.DrawString(_Text, _TextFont, _FontFill, Bounds, _Aligment);
            }
            g.SmoothingMode = current;
        }

        #endregion
        #region PROPERTIES

        /// <summary>
        /// the pen for the border
        /// </summary>
        public Pen BorderPen
        {
            get { return _BorderPen; }
            // Assigning a gradient pen or brush does not fit it to the bounds; that happens on the
            // next bounds or rotation change.
            set { _BorderPen = value; }
        }

        /// <summary>
        /// the brush for the backgound
        /// </summary>
        public Brush Background
        {
            get { return _Background; }
            set { _Background = value; }
        }

        /// <summary>
        /// the fill for the font
        /// </summary>
        public Brush FontFill
        {
            get { return _FontFill; }
            set { _FontFill = value; }
        }

        /// <summary>
        /// the font of the text
        /// </summary>
        public Font TextFont
        {
            get { return _TextFont; }
            set
            {
                _TextFont = value;
                SetText(_Text); //sets the new path
            }
        }

        /// <summary>
        /// the pen for the outline of the text
        /// </summary>
        public Pen OutlinePen
        {
            get { return _OutlinePen; }
            set
            {
                _OutlinePen = value;
                SetText(_Text); //sets the new path
            }
        }

#region INTERFACE MEMBERS `FOR THAT DAMN ANGEL THING`

        /// <summary>
        /// the rotation of the linear border brush from 0 to 360 degree (etc the 45 degreee brush). Also see LinearGradiantMode
        /// </summary>
        public float BorderRotatation
        {
            get { return _fBorderRotation; }
            set
            {
                // The angle is in degrees and applied at once by rebuilding the gradients.
                _fBorderRotation = value;
                CalculateSizeBorder();
            }
        }

        /// <summary>
        /// the rotation of the linear background brush from 0 to 360 degree (etc the 45 degreee brush). If the mode isn't LinearGradiantMode it has no effect!
        /// </summary>
        public float BackgroundRotation
        {
            get { return _fBackgroundRotation; }
            set
            {
                _fBackgroundRotation = value;
                CalculateSizeBorder();
            }
        }

        /// <summary>
        /// Recreates the linear gradient brushes of the instance for the current bounds and rotations
        /// </summary>
        private void CalculateSizeBorder()
        {
            // A linear gradient stays fixed to the rectangle and angle it was built with. Each
            // gradient brush is therefore replaced by a new one over _Bounds, keeping its first
            // two colors and its own rotation. Other brush types are left untouched, which is why
            // the rotations have no effect on them.
            if (BorderPen != null && BorderPen.Brush != null && BorderPen.Brush is LinearGradientBrush)
            {
                //check the parameters (border)
                LinearGradientBrush linMyBrush = new LinearGradientBrush(
                    _Bounds, (BorderPen.Brush as LinearGradientBrush).LinearColors[0],
                    (BorderPen.Brush as LinearGradientBrush).LinearColors[1], _fBorderRotation);

                // The old brush is disposed only after its colors have been read into the new one.
                BorderPen.Brush.Dispose();
                BorderPen.Brush = linMyBrush;
            }

            if (_Background != null && _Background is LinearGradientBrush)
            {
                //check the parameters (Background)
                LinearGradientBrush linMyBrush = new LinearGradientBrush(
                    _Bounds, (_Background as LinearGradientBrush).LinearColors[0],
                    (_Background as LinearGradientBrush).LinearColors[1], BackgroundRotation);

                _Background.Dispose();
                _Background = linMyBrush;
            }

            if (_FontFill != null && _FontFill is LinearGradientBrush)
            {
                //check the parameters (FontFill)
                LinearGradientBrush linMyBrush = new LinearGradientBrush(
                    _Bounds, (_FontFill as LinearGradientBrush).LinearColors[0],
                    (_FontFill as LinearGradientBrush).LinearColors[1], _fFontFillRotation);

                _FontFill.Dispose();
                _FontFill = linMyBrush;
            }

            if (OutlinePen != null && OutlinePen.Brush != null && OutlinePen.Brush is LinearGradientBrush)
            {
                //check the parameters (OutlinePenField)
                LinearGradientBrush linMyBrush = new LinearGradientBrush(
                    _Bounds, (OutlinePen.Brush as LinearGradientBrush).LinearColors[0],
                    (OutlinePen.Brush as LinearGradientBrush).LinearColors[1], _fOutlinePenFillRotation);

                OutlinePen.Brush.Dispose();
                OutlinePen.Brush = linMyBrush;
            }
        }


        /// <summary>
        /// the rotation of the linear 'TextBrush' brush in degree from 0 to 360 degree (etc the 45 degreee brush). If the mode isn't LinearGradiantMode it has no effect!
        /// </summary>
        public float FontFillRotation
        {
            get { return _fFontFillRotation; }
            set
            {
                _fFontFillRotation = value;
                CalculateSizeBorder();

            }
        }

        /// <summary>
        /// the rotation of the linear 'BorderPen of the text' brush in degree from 0 to 360 degree (etc the 45 degreee brush). If the mode isn't LinearGradiantMode it has no effect!
        /// </summary>
        public float OutlinePenFillRotation
        {
            get { return _fOutlinePenFillRotation; }
            set
            {
                _fOutlinePenFillRotation = value;
                CalculateSizeBorder();
            }
        }

#endregion

        #endregion
    }
}
