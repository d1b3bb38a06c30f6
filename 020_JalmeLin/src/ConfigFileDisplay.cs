/*
 * Shows one instrument configuration file as a tile. Load reads the file through ConfigFileReader
 * and picks a picture, the Bounds setter scales that picture to the tile, and Draw paints the
 * picture, the file name, a hover highlight and a marker. _Image comes from Load and _ScaledImage
 * from Bounds, so Bounds has to be set after Load for Draw to show the loaded picture, and no
 * picture is drawn before Bounds is set. A failed load leaves an error message and a null
 * ConfigData, which blocks the highlight and hides the marker.
 */
using System;
using System.Drawing;
using JalmeLin.Properties;
using System.Windows.Forms;
using RALRONEX;
using System.IO;
using System.Drawing.Imaging;

namespace JalmeLin
{
    public class ConfigFileDisplay
    {
        public ConfigFileDisplay(string FileName)
        {
            Init();
            Load(FileName);
            _bIsGLP = false;
        }

        public ConfigFileDisplay()
        {
            Init();

        }

        /// <summary>
        /// Nulls the load results and builds the text format, font and two half-transparent
        /// highlight brushes (alpha 125 of 255). Tiles start disabled and draw grayed until Enabled
        /// is set.
        /// </summary>
        private void Init()
        {
            _ConfigError = null;
            _bMouseOver = false;
            _ConfigData = null;
            _IstrumentName = null;
            _TextFormat = new StringFormat();
            _TextFormat.Alignment = StringAlignment.Near;
            _TextFormat.LineAlignment = StringAlignment.Center;
            _TextFont = new Font("Microsoft Sans Serif", 12, FontStyle.Regular);
            _SelectionFill = new SolidBrush(Color.FromArgb(125, Color.SkyBlue));
            _DisabledSelectionFill = new SolidBrush(Color.FromArgb(125, Color.Gray));
            _bEnabled = false;
        }

        /// <summary>
        /// The shown name is the file name without folder or extension, so a path ending in
        /// "Pump1.cfg" gives "Pump1". The picture is tried at its stored path, then under the
        /// startup folder's System subfolder, and falls back to the error image. A config without a
        /// view or picture gets the default image. Any exception from reading sets the error
        /// message and the error image and nulls _ConfigData.
        /// </summary>
        public void Load(string FilenName)
        {
            try
            {
                _IstrumentName = Path.GetFileNameWithoutExtension(FilenName);
                _ConfigData = new ConfigFileReader(FilenName);
                _ConfigData.ReadFile();
                if (_ConfigData.GetView() != null && _ConfigData.GetView().strPicture != null)
                {
                    try
                    {
                        _Image = Image.FromFile(_ConfigData.GetView().strPicture);
                    }
                    catch (Exception )
                    {
                        try
                        {
                            _Image = Image.FromFile(Application.StartupPath + "\\System\\" + _ConfigData.GetView().strPicture);
                        }
                        catch (Exception)
                        {
                            _Image = Resources.error;
                        }
                    }
                }
                else
                {
                    _Image = Resources.DefaultInstrumentImage;
                }
            }
            catch (Exception e)
            {
                _ConfigError = e.Message;
                _Image = Resources.error;
                _ConfigData = null;
            }
        }

        /// <summary>
        /// Uses the same row layout as the gray matrix, with separate weights per output channel.
        /// For white (1,1,1) the sums are red 1.351, green 1.203 and blue 0.937.
        /// </summary>
        public static ColorMatrix CreateSepiaMatrix()
        {
            float[][] colorMatrixElements = { 
               new float[] {0.393f, 0.349f,  0.272f,  0, 0},
               new float[] {0.769f,  0.686f,  0.534f, 0, 0},
               new float[] {0.189f,  0.168f,  0.131f,  0, 0},
               new float[] {      0f,        0f,       0, 1, 0},
               new float[] {      0f,        0f,       0, 0, 1} 
            };

            return new ColorMatrix(colorMatrixElements);
        }

        /// <summary>
        /// Each output channel gets 0.3R + 0.59G + 0.11B, so pure red (1,0,0) becomes
        /// (0.3,0.3,0.3). Alpha passes through and the last row adds no offset.
        /// </summary>
        public static ColorMatrix CreateGrayMatrix()
        {
            float[][] colorMatrixElements = { 
               new float[] {0.3f, 0.3f,  0.3f,  0, 0},
               new float[] {0.59f, 0.59f,  0.59f, 0, 0},
               new float[] {0.11f, 0.11f,  0.11f,  0, 0},
               new float[] {      0f,        0f,       0, 1, 0},
               new float[] {      0f,        0f,       0, 0, 1} 
            };

            return new ColorMatrix(colorMatrixElements);
        }

        public void Draw(Graphics g)
        {
            Rectangle r = new Rectangle(_Bounds.X, _Bounds.Y, _Bounds.Width - TextSpace, _Bounds.Height);
            int imageSize = Math.Min(r.Width, r.Height);
            // The picture takes 80% of the smaller side of r and is centred in it. For example,
            // Bounds 400x100 with TextSpace 150 gives r 250x100 and imageSize 80, drawn at offset
            // (85, 10).
            imageSize = (int)(imageSize * 0.8f);
            if (_bMouseOver)
                ItemDragger.DrawRoundedRectangle(g, _Bounds.X, _Bounds.Y, _Bounds.Width, _Bounds.Height, 25, _bEnabled ? _SelectionFill : _DisabledSelectionFill, null);

            if (_ScaledImage != null)
            {
                ImageAttributes imageAttributes = new ImageAttributes();
                // Disabled tiles draw through the gray matrix; enabled ones use empty attributes
                // and keep their colours.
                if (!_bEnabled)
                {
                    imageAttributes.SetColorMatrix(CreateGrayMatrix());
                }

                g.DrawImage(_ScaledImage,
                 new Rectangle(r.X + r.Width / 2 - imageSize / 2, r.Y + r.Height / 2 - imageSize / 2, imageSize, imageSize),
                 0, 0,
                 _ScaledImage.Width, _ScaledImage.Height,
                 GraphicsUnit.Pixel, imageAttributes);
            }

            // The name goes in the TextSpace-wide strip right of r, left-aligned and vertically
            // centred.
            if (_IstrumentName != null)
                g.DrawString(_IstrumentName, _TextFont, Brushes.Black, new Rectangle(r.Right, r.Top, _Bounds.Right - r.Right, _Bounds.Height), _TextFormat);

            if (_ConfigData != null && _bIsGLP)
            {
                // The marker needs a loaded config with IsGLP set, and shows when that config is
                // unqualified or was manipulated. It is drawn in the top right corner, with a side
                // of the smaller of the resource height and a third of the tile height.
                if (!_ConfigData.IsQualified || _ConfigData.WasManipulated)
                {
                    int heigth = Math.Min(Resources.NoGLP.Height, _Bounds.Height / 3);
                    g.DrawImage(Resources.NoGLP, new Rectangle(_Bounds.Right - heigth, _Bounds.Top, heigth, heigth));
                }
            }
        }

        private void DrawImageScaled(Image i, Rectangle r,ImageAttributes img)
        {
        }

        public string ErrorMessage { get { return _ConfigError; } }

        public Rectangle Bounds
        {

            get { return _Bounds; }
            // Disposes the previous scaled copy and rescales _Image to the tile minus TextSpace. A
            // later Load or TextSpace change only shows after Bounds is set again.
            set
            {
                _Bounds = value;
                if (_ScaledImage != null)
                    _ScaledImage.Dispose();

                _ScaledImage = MainForm.GetScaledInstrumentImage(_Image, new Size(_Bounds.Width - TextSpace, _Bounds.Height));


            }
        }
        public ConfigFileReader ConfigData
        {
            get
            {
                return _ConfigData;
            }
        }

        /// <summary>
        /// A true value is ignored while no config is loaded.
        /// </summary>
        public bool bMouseOver { get { return _bMouseOver; } set { if (_ConfigData != null) _bMouseOver = value; else _bMouseOver = false; } }

        public int TextSpace
        {
            get { return _TextSpace; }
            set { _TextSpace = value; }
        }
        public bool Enabled
        {
            get { return _bEnabled; }
            set { _bEnabled = value; }
        }

        public bool IsGLP { get { return _bIsGLP; } set { _bIsGLP = value; } }

        private string _IstrumentName;
        private Image _Image;
        private Image _ScaledImage;
        private ConfigFileReader _ConfigData;
        private Rectangle _Bounds;
        private int _TextSpace = 150;
        private bool _bMouseOver;
        private bool _bEnabled;
        private string _ConfigError;
        private bool _bIsGLP;
        private StringFormat _TextFormat;
        private Font _TextFont;
        private Brush _SelectionFill;
        private Brush _DisabledSelectionFill;
    };
}
