/*
 * XML-serializable value holders for GDI+ colors, brushes, pens, fonts and string formats. Each
 * class has a parameterless constructor for XmlSerializer, a constructor that copies a live
 * object's settings into plain properties, and a method that builds a new drawing object from
 * those properties. The classes nest: PenSerializer holds a BrushSerializer as its Fill, and that
 * holds two ColorSerializers, so a pen is written as a Pen element with a Fill child carrying
 * Color1 and Color2. Rebuilding can yield null, because CreateBrush returns null for a None fill
 * or on any exception, and CreatePen passes that null on.
 */
using System;

using System.Xml.Serialization;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace QuasaLix
{
    #region Serializing

    [XmlRoot("Color")]
    public class ColorSerializer
    {
        Color _c;
        byte _A;
        byte _R;
        byte _G;
        byte _B;

        public ColorSerializer()
        { }

        /// <summary>
        /// Splits the color into its four channel bytes, and each byte is written as its own XML
        /// attribute.
        /// </summary>
        public ColorSerializer(Color c)
        {
            _c = c;
            _A = c.A;
            _R = c.R;
            _G = c.G;
            _B = c.B;
        }

        [XmlAttribute("R")]
        public byte R
        {
            get { return _R; }
            set { _R = value; }
        }

        [XmlAttribute("G")]
        public byte G
        {
            get { return _G; }
            set { _G = value; }
        }

        [XmlAttribute("B")]
        public byte B
        {
            get { return _B; }
            set { _B = value; }
        }

        [XmlAttribute("A")]
        public byte A
        {
            get { return _A; }
            set { _A = value; }
        }
        /// <summary>
        /// Not serialized. The getter rebuilds the color from the four channel bytes, so A=255,
        /// R=255, G=0, B=0 gives opaque red.
        /// </summary>
        [XmlIgnore]
        public Color C
        {
            get { return Color.FromArgb(_A, _R, _G, _B); }
            set { _c = value; }
        }
    }
    
    
    [XmlRoot("Fill")]
    public class BrushSerializer
    {
        /// <summary>
        /// The gradient angle handed to the LinearGradientBrush constructor on rebuild. Solid and
        /// Hatch fills ignore it.
        /// </summary>
        float _Angel;
        public enum FillTyp {Solid=0, Hatch =1, ColorGradient =2, None =3 };
        FillTyp _Typ;
        HatchStyle _HatchStyle;
        ColorSerializer _Color1;
        ColorSerializer _Color2;

        public BrushSerializer()
        { }

        /// <summary>
        /// Records the brush kind by type test. Any brush other than hatch, solid or linear
        /// gradient stays None with both colors null, and CreateBrush later returns null for it.
        /// </summary>
        public BrushSerializer(Brush b, float Angel)
        {
            _Angel = Angel;

            _Typ = FillTyp.None;

            if (b is HatchBrush)
            {
                _Typ = FillTyp.Hatch;
                _HatchStyle = ((HatchBrush)b).HatchStyle;
                _Color1 = new ColorSerializer(((HatchBrush)b).ForegroundColor);
                _Color2 = new ColorSerializer(((HatchBrush)b).BackgroundColor);
            }
            else if (b is SolidBrush)
            {
                _Typ = FillTyp.Solid;
                _Color1 = new ColorSerializer(((SolidBrush)b).Color);
                // Color.FromArgb(0) is transparent black with all four channels zero. CreateBrush
                // never reads Color2 for a solid fill.
                _Color2 = new ColorSerializer(Color.FromArgb(0));
            }
            else if (b is LinearGradientBrush)
            {
                _Typ = FillTyp.ColorGradient;

                // Takes the first two LinearColors as the start and end colors. A missing entry
                // becomes transparent black.
                if (((LinearGradientBrush)b).LinearColors.Length >= 1)
                    _Color1 = new ColorSerializer(((LinearGradientBrush)b).LinearColors[0]);
                else
                {
                    _Color1 = new ColorSerializer(Color.FromArgb(0));
                    _Color2 = new ColorSerializer(Color.FromArgb(0));
                }

                if (((LinearGradientBrush)b).LinearColors.Length >= 2)
                    _Color2 = new ColorSerializer(((LinearGradientBrush)b).LinearColors[1]);
                else
                    _Color2 = new ColorSerializer(Color.FromArgb(0));
            }
        }

        [XmlAttribute("FillTyp")]
        public FillTyp Typ
        {
            get { return _Typ; }
            set { _Typ = value; }
        }

        [XmlAttribute("Angel")]
        public float Angel
        {
            get { return _Angel; }
            set { _Angel = value; }
        }

        [XmlAttribute("HatchStyle")]
        public HatchStyle HatchStyle
        {
            get { return _HatchStyle; }
            set { _HatchStyle = value; }
        }

        public ColorSerializer Color1
        {
            get { return _Color1; }
            set { _Color1 = value; }
        }

        public ColorSerializer Color2
        {
            get { return _Color2; }
            set { _Color2 = value; }
        }

        /// <summary>
        /// Builds a fresh brush from the stored kind. A None fill returns null. Any exception is
        /// swallowed and also returns null, for example a null Color1 when the XML lacked that
        /// element.
        /// </summary>
        public Brush CreateBrush()
        {
            try
            {

                if (_Typ == FillTyp.Solid)
                {
                    return new SolidBrush(_Color1.C);

                }

                if (_Typ == FillTyp.Hatch)
                {
                    return new HatchBrush(_HatchStyle, _Color1.C, _Color2.C);
                }

                if (_Typ == FillTyp.ColorGradient)
                {

                    // The gradient is laid over a 10 by 10 rectangle at the origin, and the
                    // brush's default tiling repeats it beyond that rectangle.
                    return new LinearGradientBrush(new Rectangle(0, 0, 10, 10), _Color1.C, _Color2.C, _Angel);
                }

                return null;
            }
            catch (Exception)
            {
                return null;
            }
        }


    }

    [XmlRoot("Pen")]
    public class PenSerializer
    {
        BrushSerializer _brushSerial;
        float _width;
        DashStyle _DashStyle;

        public PenSerializer()
        {
        }

        /// <summary>
        /// A null pen leaves Fill null, Width 0 and DashStyle Solid, so CreatePen on the result
        /// returns null. GradientFillRotation becomes the fill's gradient angle.
        /// </summary>
        public PenSerializer(Pen p, float GradientFillRotation)
        {
            if (p != null)
            {
                _brushSerial = new BrushSerializer(p.Brush, GradientFillRotation);
                _width = p.Width;
                _DashStyle = p.DashStyle;
            }
        }

        public BrushSerializer Fill
        {
            get { return _brushSerial; }
            set { _brushSerial = value; }
        }

        [XmlAttribute("Width")]
        public float Width
        {
            get { return _width; }
            set { _width = value; }
        }

        [XmlAttribute("LineStyle")]
        public DashStyle DashStyle
        {
            get { return _DashStyle; }
            set { _DashStyle = value; }
        }

        /// <summary>
        /// Returns null when there is no Fill or the fill cannot be rebuilt. Otherwise it returns a
        /// new Pen with the stored width and dash style.
        /// </summary>
        public Pen CreatePen()
        {
            Pen p;
            Brush B;
            if (_brushSerial != null)
            {
                B = _brushSerial.CreateBrush();
            }
            else
                return null;

            if (B == null)
                return null;
            p = new Pen(B, _width);
            p.DashStyle = _DashStyle;
            return p;
        }
    }

    [XmlRoot("Font")]
    public class FontSerializer
    {
        string _FontName;
        FontStyle _Style;
        float _fSize;
        /// <summary>
        /// XmlSerializer calls this constructor before applying the elements it finds. A Font
        /// element without Name or Size therefore falls back to Arial at 12, and Style defaults to
        /// Regular.
        /// </summary>
        public FontSerializer()
        {
            _FontName = "Arial";
            _fSize = 12;
        }

        public FontSerializer(Font f)
        {
            // Keeps the family name and numeric size but not the unit. MakeFont uses the Font
            // constructor's point unit, so a 16-pixel font comes back as 16 points.
            _FontName = f.FontFamily.Name;
            _Style = f.Style;
            _fSize = f.Size;
        }

        [XmlElement("Name")]
        public string FontName
        {
            get { return _FontName; }
            set { _FontName = value; }
        }
    
        [XmlElement("Size")]
        public float Size
        {
            get { return _fSize; }
            set { _fSize = value; }
        }

        [XmlElement("FontStyle")]
        public FontStyle Style
        {
            get { return _Style; }
            set { _Style = value; }
        }

        public System.Drawing.Font MakeFont()
        {
            Font f;
            f = new Font(_FontName, _fSize, _Style);

            return f;
        }
    }

    [XmlRoot("Format")]
    public class StringFormatSerializer
    {
        StringAlignment _Aligment;
        StringAlignment _LineAligment;
        StringFormatFlags _StringFormatFlags;
        StringTrimming _StringTrimming;
        public StringFormatSerializer()
        { }

        /// <summary>
        /// Copies only the alignment, line alignment, format flags and trimming. Other StringFormat
        /// settings are not kept.
        /// </summary>
        public StringFormatSerializer(StringFormat f)
        {
            _Aligment = f.Alignment;
            _LineAligment = f.LineAlignment;
            _StringFormatFlags = f.FormatFlags;
            _StringTrimming = f.Trimming;
        }

        [XmlElement("Aligment")]
        public StringAlignment Alignment
        {
            get { return _Aligment; }
            set { _Aligment = value; }
        }

        [XmlElement("LineAligment")]
        public StringAlignment LineAligment
        {
            get { return _LineAligment; }
            set { _LineAligment = value; }
        }


        [XmlElement("FormatFlags")]
        public StringFormatFlags StringFormatFlags
        {
            get { return _StringFormatFlags; }
            set { _StringFormatFlags = value; }
        }

        [XmlElement("Trimming")]
        public StringTrimming StringTrimming
        {
            get { return _StringTrimming; }
            set { _StringTrimming = value; }
        }

        /// <summary>
        /// Each call returns a new StringFormat, which the caller owns and should dispose.
        /// </summary>
        public StringFormat MakeStringFormat()
        {
            StringFormat f = new StringFormat();
            f.Alignment = _Aligment;
            f.LineAlignment = _LineAligment;
            f.FormatFlags = _StringFormatFlags;
            f.Trimming = _StringTrimming;
            return f;
        }

    }

    #endregion Serializing
}
