/*
 * An icon for a program window, drawn onto an owner control. It keeps a source image and a cached
 * copy rendered at the current size, optionally tinted sepia or gray through a color matrix.
 * Hovering enlarges the icon by 1.3, and leaving restores the default 70 by 70 size; each change
 * re-renders the cached copy. Typ records which window the shortcut stands for.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

using ZedGraph;
using SolbeVo;
using SolbeVo.Chromatogramm;

namespace JalmeLin
{
    public class ProgrammShortCut
    {
        public enum ImageEffect
        {
            Normal, Sepial, Gray
        }

        public enum Typ
        {
            None,           // No Click
            Runtime,        // Open Runtime
            Method,         // Open Methodeditor
            Reprocess,      // Open Prozess
            ReportEditor,   // Reporteditor
            Skin,           // Open Skin Editor
            Configuration,  // Open Config
            Visualization,  // Open Visualization
            Admin,          // Open Admin Window
            Batch,          // Open Batch Window
            Sequence        // Open Sequence Window
        }

        /// <summary>
        /// Hover scale factor; 70 * 1.3 = 91, so a hovered icon is 91 by 91 pixels.
        /// </summary>
        private const float _ZOOM = 1.3f;

        private Rectangle _Bounds;
        /// <summary>
        /// Size to return to when the mouse leaves; only its width and height are used.
        /// </summary>
        private Rectangle _DefaultBounds;
        /// <summary>
        /// Rendering of _BaseImage at the size of _Bounds with the chosen effect; Draw paints this
        /// copy, not the source.
        /// </summary>
        private Image _Image;
        private Image _BaseImage;
        private bool _bMouseOver;
        private Control _Owner;
        private Typ _Typ;
        private ImageEffect _ImageEffect;

        public ProgrammShortCut(Image i, Control Owner, Typ t)
        {
            _BaseImage = i;
            _DefaultBounds = _Bounds = new Rectangle(0, 0, 70, 70);
            // Keeps the 70 by 70 size but creates the first cached image, which Draw needs.
            Zoom(1.0f);
            _bMouseOver = false;
            _Owner = Owner;
            _Typ = t;
            _ImageEffect = ImageEffect.Normal;
        }

        public void Draw(Graphics g)
        {
            if (_Image != null)
                g.DrawImage(_Image, _Bounds);
        }

        public ImageEffect ImageColorEffect
        {
            get
            {
                return _ImageEffect;
            }
            // Changing the effect does not re-render; the new tint appears after the next Zoom,
            // such as on a hover change.
            set
            {
                _ImageEffect = value;
            }
        }

        public Typ ShortCutTyp
        {
            get
            {
                return _Typ;
            }
            set
            {
                _Typ = value;
            }
        }

        public Rectangle Bounds
        {
            get
            {
                return _Bounds;
            }
            // Does not rebuild the cached image, so after a size change Draw stretches the old
            // rendering.
            set
            {
                _Bounds = value;
            }
        }

        public bool MouseOver
        {
            get
            {
                return _bMouseOver;
            }
            set
            {
                // Acts only on a real change, so repeated hover events do not zoom again.
                if (_bMouseOver != value)
                {
                    _bMouseOver = value;

                    if (!_bMouseOver)
                    {
                        // Width and height are reset before Zoom(1.0f) because Zoom multiplies the
                        // current size; the position is kept.
                        _Bounds = new Rectangle(_Bounds.X, _Bounds.Y, _DefaultBounds.Width, _DefaultBounds.Height);
                        Zoom(1.0f);
                    }
                    else
                    {
                        // Scales from the current default size, so 70 becomes 91.
                        Zoom(_ZOOM);
                    }
                }
            }
        }

        /// <summary>
        /// Multiplies the current size by f, truncating to int, then renders a fresh image at that
        /// size. Two calls of 1.3 in a row give 70, then 91, then 118.
        /// </summary>
        public void Zoom(float f)
        {
            _Bounds = new Rectangle(_Bounds.X, _Bounds.Y, (int) (_Bounds.Width * f), (int) (_Bounds.Height * f));

            // The previous cached image is released before it is replaced.
            if( _Image != null)                        
                _Image.Dispose();

            Bitmap b = new Bitmap(_Bounds.Width, _Bounds.Height);
            Graphics g = Graphics.FromImage(b);

            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

            // Sepia and Gray draw through a matrix from ConfigFileDisplay; Normal only scales the
            // image with high-quality bicubic interpolation.
            if (_ImageEffect == ImageEffect.Sepial)
            {
                ImageAttributes imageAttributes = new ImageAttributes();
                imageAttributes.SetColorMatrix(ConfigFileDisplay.CreateSepiaMatrix());

                g.DrawImage(_BaseImage,
                    new Rectangle(0, 0, _Bounds.Width, _Bounds.Height),
                    0,0, _BaseImage.Width, _BaseImage.Height,
                    GraphicsUnit.Pixel,
                    imageAttributes);
                    
            }
            else if (_ImageEffect == ImageEffect.Gray)
            {
                ImageAttributes imageAttributes = new ImageAttributes();
                imageAttributes.SetColorMatrix(ConfigFileDisplay.CreateGrayMatrix());

                g.DrawImage(_BaseImage,
                    new Rectangle(0, 0, _Bounds.Width, _Bounds.Height),
                    0, 0, _BaseImage.Width, _BaseImage.Height,
                    GraphicsUnit.Pixel,
                    imageAttributes);
            }
            else
            {
                g.DrawImage(_BaseImage, new Rectangle(0, 0, _Bounds.Width, _Bounds.Height));         
            }

            _Image = b;
        }
    }
}
