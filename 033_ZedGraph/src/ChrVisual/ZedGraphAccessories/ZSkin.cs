/*
 * Holds a chart appearance profile and round-trips it through an XML file with a Skin root
 * element. The profile covers page and chart backgrounds, three axis descriptions, per-curve
 * colors and widths, baseline colors, a peak-window fill, and legend and annotation fonts. The
 * constructor fills in a complete default look. Save writes every field as elements and
 * attributes, with colors as hexadecimal ARGB text and enums as integers, and Load reads them back
 * through the same static brush, font and color helpers. ApplyOn copies the background, axis and
 * legend settings onto a ZedGraph GraphPane; the curve, baseline, peak-window and annotation
 * settings are not applied by it.
 */
using System;
using System.IO;
using System.Xml;
using System.Drawing;
using System.Windows.Forms;
using ZedGraph;



namespace ChrVisual.ZedGraphAccessories
{
    /// <summary>
    /// Dieser Klasse dient zum einlesen und ausführen einer 'Skin'-Datei. Darin sind Aussehen und Handhabung des 
    /// ChromatogramViewers (evtl. andere ähnliche Views) enthalten. Der Nutzer kann sich mehrere Stiele/Skins anlegen und sich auswählen.
    /// So können z.B. Farben und Linienstärken für die Chromatogramme angegeben werden. So kann man sein eigenes
    /// bevorzugtes Aussehen speichern.
    /// </summary>
    public class ZSkin
    {
        /// <summary>
        /// Builds the default skin that holds until Load replaces it: hidden page and chart
        /// backgrounds, black axes with pale dashed grids on X and Y but none on Y2, ten curve
        /// colors each with width 1, a red-to-white gradient peak-window fill, and a visible top
        /// legend without a border.
        /// </summary>
        public ZSkin()
        {
            _FileName = null;
            _Background = new Fill();
            _ChartBackground = new Fill();
            _XAxe = new AxisSkin();
            _YAxe = new AxisSkin();
            _Y2Axe = new AxisSkin();

            // Ten colors and ten widths, paired by index. Save writes one attribute per entry, so
            // these lengths set how many numbered Chrom attributes the file gets.
            _ChromatogramColors = new Color[] {Color.Black, Color.Red, Color.SeaGreen, Color.Violet, Color.Tan, 
                                            Color.AliceBlue, Color.Brown, Color.Crimson, Color.Cornsilk, Color.Orange };
            _ChromatogramWidth = new float[] { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 };
            _PeakWndFill = new Fill();

            _LegendFill = new Fill();
            _LegendFont = new FontSpec();
            

            // Both backgrounds start hidden, so a pane given the default skin shows no page or
            // chart fill.
            _Background.IsVisible = false; _ChartBackground.IsVisible = false;

            _DisplayFilter = LineFilterMode.NoFilter;


            _XAxe._AxisColor = Color.Black; _XAxe._bMajorGridVisible = true; 
            _XAxe._bMinorGridVisible = true; _XAxe._bTickInside = false;
            _XAxe._bTickOutside = true; _XAxe._bVisible = true; _XAxe._fMajorDashOff = 1;
            _XAxe._fMajorDashOn = 1; _XAxe._fMinorDashOn = 1; _XAxe._fMinorGridOff = 1;
            // Color.FromArgb with three arguments takes red, green and blue at full alpha, so 255,
            // 200, 200 is a pale pink used for both grid levels.
            _XAxe._MajorGridColor = Color.FromArgb(255, 200, 200); _XAxe._MinorGridColor = Color.FromArgb(255, 200, 200);
            _XAxe._ReprocessScaleOffset = 0;
            _XAxe._Scale.FontColor = Color.Black; _XAxe._Scale.Fill.IsVisible = false; _XAxe._Scale.Border.IsVisible = false;
            _XAxe._Titel.FontColor = Color.Black; _XAxe._Titel.Fill.IsVisible = false; _XAxe._Titel.Border.IsVisible = false;
            // ApplyOn hands these two values to the axis's TitleLocationOffset and
            // TitleLocationFactor.
            _XAxe._TitelPositionOffset = -50; _XAxe._TitlePositonFactor = 2;

            _YAxe._AxisColor = Color.Black; _YAxe._bMajorGridVisible = true;
            _YAxe._bMinorGridVisible = true; _YAxe._bTickInside = false;
            _YAxe._bTickOutside = true; _YAxe._bVisible = true; _YAxe._fMajorDashOff = 1;
            _YAxe._fMajorDashOn = 1; _YAxe._fMinorDashOn = 1; _YAxe._fMinorGridOff = 1;
            _YAxe._MajorGridColor = Color.FromArgb(255, 200, 200); _YAxe._MinorGridColor = Color.FromArgb(255, 200, 200);
            _YAxe._ReprocessScaleOffset = 10;
            _YAxe._Scale.FontColor = Color.Black; _YAxe._Scale.Fill.IsVisible = false; _YAxe._Scale.Border.IsVisible = false;
            // The Y scale labels are turned by 90 degrees and the Y title by 180 degrees. The Y2
            // block below uses the negated angles, -90 and -180.
            _YAxe._Scale.Angle = 90;
            _YAxe._Titel.FontColor = Color.Black; _YAxe._Titel.Fill.IsVisible = false; _YAxe._Titel.Angle = 180;
            _YAxe._Titel.Border.IsVisible = false;
            _YAxe._TitelPositionOffset = 20; _YAxe._TitlePositonFactor = 0;

            // Y2 differs from Y only in having both grids switched off and in its rotation angles.
            _Y2Axe._AxisColor = Color.Black; _Y2Axe._bMajorGridVisible = false;
            _Y2Axe._bMinorGridVisible = false; _Y2Axe._bTickInside = false;
            _Y2Axe._bTickOutside = true; _Y2Axe._bVisible = true; _Y2Axe._fMajorDashOff = 1;
            _Y2Axe._fMajorDashOn = 1; _Y2Axe._fMinorDashOn = 1; _Y2Axe._fMinorGridOff = 1;
            _Y2Axe._MajorGridColor = Color.FromArgb(255, 200, 200); _Y2Axe._MinorGridColor = Color.FromArgb(255, 200, 200);
            _Y2Axe._ReprocessScaleOffset = 10;
            _Y2Axe._Scale.FontColor = Color.Black; _Y2Axe._Scale.Fill.IsVisible = false; _Y2Axe._Scale.Border.IsVisible = false;
            _Y2Axe._Scale.Angle = -90;
            _Y2Axe._Titel.FontColor = Color.Black; _Y2Axe._Titel.Fill.IsVisible = false; _Y2Axe._Titel.Angle = -180;
            _Y2Axe._Titel.Border.IsVisible = false;
            _Y2Axe._TitelPositionOffset = 20; _Y2Axe._TitlePositonFactor = 0;

            _ChromatogramCurve = true;
            
            _AntiAliasChromatogram = true;
            _BaselineColor = Color.Red;
            _ManuellBaselineColor = Color.Green;

            // The gradient is built on a 10 by 10 rectangle at 90 degrees, running from red to
            // white, and LoadBrush rebuilds gradients on the same size rectangle.
            // GradientSerialAngle holds the angle separately because SaveBrush writes the angle
            // from the Fill, not from the brush.
            _PeakWndFill.Brush = new System.Drawing.Drawing2D.LinearGradientBrush(new Rectangle(0,0,10,10), Color.Red, Color.White, 90);
            _PeakWndFill.GradientSerialAngle = 90;
            _PeakWndFill.Type = FillType.Brush;
            _PeakWndFill.IsVisible = true;
            

            _LegendVisible = true; _LegendBorderVisible = false;
            _LegendFill.IsVisible = false;
            _LegendBorderColor = Color.Black;
            _LegendPosition = LegendPos.Top;
            _LegendFont.Fill.IsVisible = false; _LegendFont.Border.IsVisible = false;
            // Unlike _LegendFont, this keeps the FontSpec defaults with border and fill untouched.
            // LoadFont hides both once a file is loaded.
            _AnnotationFont = new FontSpec();
        }


        /// <summary>
        /// Only ToString reads this. Neither Save nor Load assigns it, so the caller sets it to
        /// name the skin.
        /// </summary>
        public string _FileName;
        public Fill _Background;
        public Fill _ChartBackground;
        public AxisSkin _XAxe;
        public AxisSkin _YAxe;
        public AxisSkin _Y2Axe;


        /// <summary>
        /// Curve colors by curve index. Load resizes this array to the attribute count of the
        /// ChromatogramColor element, so it can end up a different length from _ChromatogramWidth.
        /// </summary>
        public Color[] _ChromatogramColors;
        public float[] _ChromatogramWidth;
        public bool _ChromatogramCurve;
        public bool _AntiAliasChromatogram;
        /// <summary>
        /// Stored in the file as the enum's integer value. A missing or non-numeric value loads as
        /// NoFilter.
        /// </summary>
        public LineFilterMode _DisplayFilter;

        public Color _BaselineColor;
        public Color _ManuellBaselineColor;
        /// <summary>
        /// Unlike the other fills, Load updates this object in place rather than creating a new
        /// Fill, setting its brush, angle and type.
        /// </summary>
        public Fill _PeakWndFill;

        public bool _LegendVisible;
        public bool _LegendBorderVisible;
        public Color _LegendBorderColor;
        public Fill _LegendFill;
        /// <summary>
        /// Saved as the enum's integer value and cast straight back on load.
        /// </summary>
        public LegendPos _LegendPosition;
        /// <summary>
        /// Not set in the constructor, so it starts false.
        /// </summary>
        public bool _LegendHStacked;
        public FontSpec _LegendFont;

        
        public FontSpec _AnnotationFont;


        /// <summary>
        /// Builds a new XML document with a Skin root, appends children in a fixed order, then
        /// writes it to FileName. A brush element is written only if its Fill holds a brush. For an
        /// absent brush element, LoadBrush finds nothing and leaves its brush argument as it was.
        /// </summary>
        public void Save(string FileName)
        {
            XmlDocument xmlDoc = new XmlDocument();           
            XmlElement xmlElement = xmlDoc.CreateElement("Skin");
            
            xmlDoc.AppendChild(xmlElement);

            if (_Background.Brush != null)
            {
                SaveBrush(xmlDoc, xmlElement, "Background", _Background.Brush, this._Background.GradientSerialAngle);
            }

            if (_ChartBackground.Brush != null)
            {
                SaveBrush(xmlDoc, xmlElement, "ChartBackground", _ChartBackground.Brush, this._ChartBackground.GradientSerialAngle);
            }


            this._XAxe.SaveAxeSkin(xmlDoc, xmlElement, "XAxe");
            this._YAxe.SaveAxeSkin(xmlDoc, xmlElement, "YAxe");
            this._Y2Axe.SaveAxeSkin(xmlDoc, xmlElement, "Y2Axe");


            // Attribute names are numbered from 1, so entry 0 becomes Chrom1Color and entry 9
            // becomes Chrom10Color. Load relies on this unbroken numbering: it looks up names 1 to
            // N, where N is the attribute count.
            XmlElement subElement = xmlDoc.CreateElement("ChromatogramColor");

            for (int i = 0; i < this._ChromatogramColors.Length; i++)
            {
                XmlAttribute curAttribute = xmlDoc.CreateAttribute("Chrom" + (i + 1).ToString() + "Color");
                curAttribute.InnerText = GetColorAsString(_ChromatogramColors[i]);
                subElement.Attributes.Append(curAttribute);
            }
            xmlElement.AppendChild(subElement);
            
            
            subElement = xmlDoc.CreateElement("ChromatogramWidth");

            for (int i = 0; i < this._ChromatogramWidth.Length; i++)
            {
                XmlAttribute curAttribute = xmlDoc.CreateAttribute("Chrom" + (i + 1).ToString() + "Width");
                // float.ToString and Load's float.Parse both use the current culture. A width such
                // as 1.5 reads back correctly only under a culture with the same decimal
                // separator.
                curAttribute.InnerText = _ChromatogramWidth[i].ToString();
                subElement.Attributes.Append(curAttribute);
            }
            xmlElement.AppendChild(subElement);

            // bool.ToString writes True or False, which bool.Parse accepts on load.
            subElement = xmlDoc.CreateElement("ChromatogramCurve"); subElement.InnerText = _ChromatogramCurve.ToString();
            xmlElement.AppendChild(subElement);

            subElement = xmlDoc.CreateElement("AntiAliasChromatogram"); subElement.InnerText = _AntiAliasChromatogram.ToString();
            xmlElement.AppendChild(subElement);

            subElement = xmlDoc.CreateElement("BaselineColor"); subElement.InnerText = GetColorAsString(_BaselineColor);
            xmlElement.AppendChild(subElement);

            subElement = xmlDoc.CreateElement("ManuellBaselineColor"); subElement.InnerText = GetColorAsString(_ManuellBaselineColor);
            xmlElement.AppendChild(subElement);

            // The filter is written as its integer value rather than its name, and Load casts that
            // integer back.
            subElement = xmlDoc.CreateElement("DisplayFilter"); subElement.InnerText = ((int)_DisplayFilter).ToString();
            xmlElement.AppendChild(subElement);


            if (_PeakWndFill.Brush != null)
                SaveBrush(xmlDoc, xmlElement, "PeakWndFill", _PeakWndFill.Brush, _PeakWndFill.GradientSerialAngle);

            subElement = xmlDoc.CreateElement("LegendVisible"); subElement.InnerText = this._LegendVisible.ToString();
            xmlElement.AppendChild(subElement);

            subElement = xmlDoc.CreateElement("LegendBorderVisible"); subElement.InnerText = this._LegendBorderVisible.ToString();
            xmlElement.AppendChild(subElement);

            subElement = xmlDoc.CreateElement("LegendBorderColor"); subElement.InnerText = GetColorAsString(this._LegendBorderColor);
            xmlElement.AppendChild(subElement);

            if (_LegendFill.Brush != null)
                SaveBrush(xmlDoc, xmlElement, "LegendBackground", _LegendFill.Brush, _LegendFill.GradientSerialAngle);


            subElement = xmlDoc.CreateElement("LegendPosition"); subElement.InnerText = ((int)_LegendPosition).ToString();
            xmlElement.AppendChild(subElement);

            subElement = xmlDoc.CreateElement("LegendHStacked"); subElement.InnerText = this._LegendHStacked.ToString();
            xmlElement.AppendChild(subElement);

            // Both fonts are always written, so Load reads them unconditionally. LoadFont still
            // falls back to a default FontSpec if one is missing.
            SaveFont(xmlDoc, xmlElement, "LegendFont", this._LegendFont);

            SaveFont(xmlDoc, xmlElement, "AnnotationFont", this._AnnotationFont);

            xmlDoc.Save(FileName);

        }



        /// <summary>
        /// Adds a child element named name with a FillTyp attribute holding the brush's runtime
        /// type name, for example SolidBrush, followed by the attributes that type needs to be
        /// rebuilt. Only solid, hatch and linear gradient brushes get extra attributes. Any other
        /// brush type gets only FillTyp, which no LoadBrush case matches. A gradient keeps its
        /// start and end colors from LinearColors, and its angle comes from fRotation rather than
        /// from the brush.
        /// </summary>
        public void SaveBrush(XmlDocument XmlDoc, XmlNode ElementNode, string name, System.Drawing.Brush b, float fRotation)
        {

            XmlNode newNode = ElementNode.AppendChild(XmlDoc.CreateElement(name));


            newNode.Attributes.Append(XmlDoc.CreateAttribute("FillTyp")).InnerText = b.GetType().Name;

            if (b is System.Drawing.SolidBrush)
            {
                ((XmlAttribute)newNode.Attributes.Append(XmlDoc.CreateAttribute("Color"))).InnerText = GetColorAsString((b as SolidBrush).Color);


            }
            else
                if (b is System.Drawing.Drawing2D.HatchBrush)
                {
                    ((XmlAttribute)newNode.Attributes.Append(XmlDoc.CreateAttribute("ForeColor"))).InnerText = GetColorAsString((b as System.Drawing.Drawing2D.HatchBrush).ForegroundColor);
                    ((XmlAttribute)newNode.Attributes.Append(XmlDoc.CreateAttribute("BackColor"))).InnerText = GetColorAsString((b as System.Drawing.Drawing2D.HatchBrush).BackgroundColor);
                    ((XmlAttribute)newNode.Attributes.Append(XmlDoc.CreateAttribute("HatchStyle"))).InnerText = ((int)((b as System.Drawing.Drawing2D.HatchBrush).HatchStyle)).ToString();

                }
                else if (b is System.Drawing.Drawing2D.LinearGradientBrush)
                {
                    ((XmlAttribute)newNode.Attributes.Append(XmlDoc.CreateAttribute("Color1"))).InnerText = ZSkin.GetColorAsString((b as System.Drawing.Drawing2D.LinearGradientBrush).LinearColors[0]);
                    ((XmlAttribute)newNode.Attributes.Append(XmlDoc.CreateAttribute("Color2"))).InnerText = ZSkin.GetColorAsString((b as System.Drawing.Drawing2D.LinearGradientBrush).LinearColors[1]);
                    ((XmlAttribute)newNode.Attributes.Append(XmlDoc.CreateAttribute("Angel"))).InnerText = fRotation.ToString();
                }

        }

        /// <summary>
        /// Finds the child element name, switches on the upper-cased FillTyp to rebuild the
        /// matching brush, and writes it to b. fRotation changes only for a linear gradient. Any
        /// exception is caught here, including a missing element or attribute or an unparsable
        /// number, so b and fRotation keep the values the caller passed in. Callers therefore reset
        /// b to null first, so that an absent brush does not look like the previous one.
        /// </summary>
        public static void LoadBrush(XmlNode ElementNode, string name, ref System.Drawing.Brush b, ref float fRotation)
        {
            try
            {           
                System.Xml.XmlNode newNode = ElementNode.SelectSingleNode(name);

                // Upper-casing makes the match ignore case, so a saved LinearGradientBrush becomes
                // LINEARGRADIENTBRUSH. A FillTyp with no matching case leaves b untouched.
                switch (newNode.Attributes["FillTyp"].InnerText.ToUpper())
                {


                    case "SOLIDBRUSH":
                        b = new System.Drawing.SolidBrush(ZSkin.GetColorFromString(newNode.Attributes["Color"].InnerText));
                        break;
                    case "HATCHBRUSH":
                        // The hatch style is stored as its integer value and cast back directly.
                        // The constructor takes the style first, then the foreground color, then
                        // the background color.
                        b = new System.Drawing.Drawing2D.HatchBrush((System.Drawing.Drawing2D.HatchStyle)int.Parse(newNode.Attributes["HatchStyle"].InnerText), ZSkin.GetColorFromString(newNode.Attributes["ForeColor"].InnerText), ZSkin.GetColorFromString(newNode.Attributes["BackColor"].InnerText));
                        break;
                    case "LINEARGRADIENTBRUSH":
                        fRotation = float.Parse(newNode.Attributes["Angel"].InnerText);
                        // The brush's own rectangle is not stored, so the gradient is rebuilt on a
                        // fixed 10 by 10 rectangle with the saved angle.
                        b = new System.Drawing.Drawing2D.LinearGradientBrush(new RectangleF(0, 0, 10, 10), ZSkin.GetColorFromString(newNode.Attributes["Color1"].InnerText), ZSkin.GetColorFromString(newNode.Attributes["Color2"].InnerText), fRotation);
                        break;
                    

                }


            }
            catch (System.Exception e) { };

        }

        /// <summary>
        /// Writes one child element whose attributes hold f's family, size, style flags, angle,
        /// color and drop-shadow settings. The font's fill and border are not written; LoadFont
        /// hides them on every load.
        /// </summary>
        public static void SaveFont(XmlDocument XmlDoc, XmlNode ElementNode, string name, FontSpec f)
        {
            

            XmlNode newNode = ElementNode.AppendChild(XmlDoc.CreateElement(name));

            ((XmlAttribute)newNode.Attributes.Append(XmlDoc.CreateAttribute("Name"))).InnerText = f.Family;
            ((XmlAttribute)newNode.Attributes.Append(XmlDoc.CreateAttribute("Size"))).InnerText = f.Size.ToString();
            ((XmlAttribute)newNode.Attributes.Append(XmlDoc.CreateAttribute("Bold"))).InnerText = f.IsBold.ToString();
            ((XmlAttribute)newNode.Attributes.Append(XmlDoc.CreateAttribute("Italic"))).InnerText = f.IsItalic.ToString();
            ((XmlAttribute)newNode.Attributes.Append(XmlDoc.CreateAttribute("Underlined"))).InnerText = f.IsUnderline.ToString();
            ((XmlAttribute)newNode.Attributes.Append(XmlDoc.CreateAttribute("Angel"))).InnerText = f.Angle.ToString();
            ((XmlAttribute)newNode.Attributes.Append(XmlDoc.CreateAttribute("Color"))).InnerText = GetColorAsString(f.FontColor);
            ((XmlAttribute)newNode.Attributes.Append(XmlDoc.CreateAttribute("ShadowColor"))).InnerText = GetColorAsString(f.DropShadowColor);
            ((XmlAttribute)newNode.Attributes.Append(XmlDoc.CreateAttribute("ShadowAngel"))).InnerText = f.DropShadowAngle.ToString();
            ((XmlAttribute)newNode.Attributes.Append(XmlDoc.CreateAttribute("ShadowDistance"))).InnerText = f.DropShadowOffset.ToString();
            ((XmlAttribute)newNode.Attributes.Append(XmlDoc.CreateAttribute("ShadowVisible"))).InnerText = f.IsDropShadow.ToString();
            ((XmlAttribute)newNode.Attributes.Append(XmlDoc.CreateAttribute("AntiAliasing"))).InnerText = f.IsAntiAlias.ToString();

        }

        /// <summary>
        /// Builds a new FontSpec from the family, size, color and bold, italic and underline flags,
        /// then sets angle, shadow and anti-aliasing from the remaining attributes. If any step
        /// throws, the partly read font is dropped and f becomes a default FontSpec, so one bad
        /// attribute such as ShadowDistance loses every setting of that font. The finally block
        /// hides border and fill on whichever FontSpec f ends up holding.
        /// </summary>
        public static void LoadFont(XmlNode ElementNode, string name, ref FontSpec f)
        {
            //for more safety 
            try
            {
                System.Xml.XmlNode newNode = ElementNode.SelectSingleNode(name);

                f = new FontSpec(newNode.Attributes["Name"].InnerText, float.Parse(newNode.Attributes["Size"].InnerText),
                            ZSkin.GetColorFromString(newNode.Attributes["Color"].InnerText), bool.Parse(newNode.Attributes["Bold"].InnerText),
                                bool.Parse(newNode.Attributes["Italic"].InnerText), bool.Parse(newNode.Attributes["Underlined"].InnerText));



                f.Angle = float.Parse(newNode.Attributes["Angel"].InnerText);
                f.DropShadowColor = ZSkin.GetColorFromString(newNode.Attributes["ShadowColor"].InnerText);
                f.DropShadowAngle = float.Parse(newNode.Attributes["ShadowAngel"].InnerText);
                f.DropShadowOffset = float.Parse(newNode.Attributes["ShadowDistance"].InnerText);
                f.IsDropShadow = bool.Parse(newNode.Attributes["ShadowVisible"].InnerText);
                f.IsAntiAlias = bool.Parse(newNode.Attributes["AntiAliasing"].InnerText);
            }
            catch (Exception e)
            {
                f = new FontSpec();

            }
            finally { if (f != null) { f.Border.IsVisible = false; f.Fill.IsVisible = false; } }


        }





        /// <summary>
        /// Writes the 32-bit ARGB value as lowercase hexadecimal with no prefix. Convert.ToString
        /// formats a negative int as its two's complement, so opaque black, 0xFF000000, becomes
        /// ff000000. Leading zeros are dropped, so a color with alpha 0 such as 0x00112233 gives
        /// 112233.
        /// </summary>
        public static string GetColorAsString(Color c)
        {
            return Convert.ToString(c.ToArgb(), 16);            
        }


        /// <summary>
        /// Reverses GetColorAsString. Convert.ToInt32 with base 16 reads up to eight hex digits as
        /// a two's complement int, so ff000000 gives -16777216, which Color.FromArgb turns back
        /// into opaque black; 112233 reads with alpha 0. Non-hex text throws, and Load does not
        /// catch that for the baseline or legend border colors.
        /// </summary>
        public static Color GetColorFromString(string c)
        {

            return Color.FromArgb(Convert.ToInt32(c,16));
        }


        /// <summary>
        /// Reads a file written by Save and overwrites the fields from it. Brushes, axes, fonts and
        /// the display filter are read behind catch blocks with fallbacks. The chromatogram flags,
        /// baseline colors, numbered color and width attributes, and the legend visibility, border,
        /// position and stacking are read directly. A missing or malformed one of these throws out
        /// of Load after the earlier fields have already been replaced.
        /// </summary>
        public void Load(string FileName)
        {
            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver set, Load fetches no external DTDs or entities that the file
            // references.
            xmlDoc.XmlResolver = null;
            
            xmlDoc.Load(FileName);
            XmlNode node, subnode;
            Brush b = null;
            float fRotation = 0;


            // SelectSingleNode on the document returns the root element only if it is named Skin,
            // otherwise null. With null, the brush and axis reads fall back, but the
            // ChromatogramColor read below throws.
            node = xmlDoc.SelectSingleNode("Skin");

            try
            {
                LoadBrush(node, "Background", ref b, ref fRotation);
                // LoadBrush handles its own errors, so this catch runs only if building the Fill
                // fails. A missing Background element leaves b null, because b was initialised to
                // null above.
                this._Background = new Fill(b);
                this._Background.GradientSerialAngle = fRotation;


            }
            catch (Exception e)
            {
                this._Background = new Fill();
                _Background.IsVisible = false;
            }



            try
            {
                // Save writes no ChartBackground for a chart without a brush: it must not inherit
                // the background brush read above.
                b = null;
                fRotation = 0;
                LoadBrush(node, "ChartBackground", ref b, ref fRotation);
                this._ChartBackground = new Fill(b);
                this._ChartBackground.GradientSerialAngle = fRotation;


            }
            catch (Exception e)
            {
                this._ChartBackground = new Fill();
                _ChartBackground.IsVisible = false;
            }

            // Each axis gets a fresh AxisSkin before loading. An absent axis element therefore
            // leaves the AxisSkin constructor defaults (flags false, Color.Empty colors, title
            // factor 1), not the look set by the ZSkin constructor.
            this._XAxe = new AxisSkin();
            this._XAxe.LoadAxeSkin(node, "XAxe");
            this._YAxe = new AxisSkin();
            this._YAxe.LoadAxeSkin(node, "YAxe");
            this._Y2Axe = new AxisSkin();
            this._Y2Axe.LoadAxeSkin(node, "Y2Axe");

            // With no element, or an element with no attributes, the current colors are kept.
            // Otherwise the array is resized to the attribute count and filled from Chrom1Color
            // upward. For attributes Chrom1Color, Chrom2Color and Chrom5Color, the third lookup
            // finds no Chrom3Color and Load throws.
            subnode = node["ChromatogramColor"];
            if (subnode != null)
            {
                if (subnode.Attributes.Count > 0)
                {
                    this._ChromatogramColors = new Color[subnode.Attributes.Count];
                    for (int i = 0; i < this._ChromatogramColors.Length; i++)
                        this._ChromatogramColors[i] = GetColorFromString( subnode.Attributes["Chrom" + (i+1).ToString() + "Color"].InnerText);
                }
            }

            // Uses the same numbering scheme as the colors, with Width in place of Color. The two
            // arrays are sized independently of each other.
            subnode = node["ChromatogramWidth"];
            if (subnode != null)
            {
                if (subnode.Attributes.Count > 0)
                {
                    this._ChromatogramWidth = new float[subnode.Attributes.Count];
                    for (int i = 0; i < this._ChromatogramWidth.Length; i++)
                        this._ChromatogramWidth[i] = float.Parse(subnode.Attributes["Chrom" + (i + 1).ToString() + "Width"].InnerText);
                }
            }

            
            // These elements have no fallback: a missing element makes the indexer return null and
            // the read throws, as do text other than True or False and non-hex colors.
            this._ChromatogramCurve = bool.Parse(node["ChromatogramCurve"].InnerText);
            this._AntiAliasChromatogram = bool.Parse(node["AntiAliasChromatogram"].InnerText);
            this._BaselineColor = GetColorFromString(node["BaselineColor"].InnerText);
            this._ManuellBaselineColor = GetColorFromString(node["ManuellBaselineColor"].InnerText);

            // A missing element and a non-numeric value both fall back to NoFilter.
            try { this._DisplayFilter = (LineFilterMode)int.Parse(node["DisplayFilter"].InnerText); }
            catch (Exception) { this._DisplayFilter = LineFilterMode.NoFilter; }

            try
            {
                // Resetting b keeps a skin without PeakWndFill from picking up the chart
                // background brush read earlier. The existing Fill object is changed in place.
                b = null;
                ZSkin.LoadBrush(node, "PeakWndFill", ref b, ref fRotation);
                _PeakWndFill.Brush = b; _PeakWndFill.GradientSerialAngle = fRotation;
                _PeakWndFill.Type = FillType.Brush;
            }
            catch (Exception e)
            {
                _PeakWndFill = null;
            }


            // Like the chromatogram flags, these three reads have no fallback.
            this._LegendVisible = bool.Parse(node["LegendVisible"].InnerText);
            this._LegendBorderVisible = bool.Parse(node["LegendBorderVisible"].InnerText);
            this._LegendBorderColor = GetColorFromString(node["LegendBorderColor"].InnerText);
            
            try
            {
                // b is reset again so a missing LegendBackground does not reuse the peak-window
                // brush.
                b = null;
                ZSkin.LoadBrush(node, "LegendBackground", ref b, ref fRotation);
                _LegendFill = new Fill(b);
                _LegendFill.GradientSerialAngle = fRotation;
            }
            catch (Exception e)
            {
                _LegendFill = new Fill();
                _LegendFill.IsVisible = false;
            }

            // The integer is cast to LegendPos without checking that it names a defined position.
            this._LegendPosition = (LegendPos)int.Parse(node["LegendPosition"].InnerText);
            this._LegendHStacked = bool.Parse(node["LegendHStacked"].InnerText);
            // LoadFont replaces the field through ref. A missing LegendFont element therefore
            // gives a default FontSpec with hidden border and fill, rather than keeping the
            // previous font.
            ZSkin.LoadFont(node, "LegendFont", ref _LegendFont);

            ZSkin.LoadFont(node, "AnnotationFont", ref _AnnotationFont);

        }


        /// <summary>
        /// Gibt einen String mit dem Dateinamen ohne Extension zurück bzw. falls noch kein Dateiname gesetzt wurde, die voreingestellte Klassenebene von ToString().
        /// </summary>



        override public string ToString()
        {
            // GetFileNameWithoutExtension strips the directory and only the last extension, so a
            // file named Blue.v2.xml shows as Blue.v2.
            if (_FileName == null) return base.ToString();
            return Path.GetFileNameWithoutExtension(_FileName);

        }


        /// <summary>
        /// Copies the page and chart fills, the three axis settings and the legend settings onto
        /// pane, and always hides the chart border regardless of the skin. The three axis blocks
        /// are identical apart from the axis they read and write. Curve colors, widths and flags,
        /// baseline colors, the peak-window fill, the display filter and the annotation font are
        /// not applied here.
        /// </summary>
        public void ApplyOn(GraphPane pane)
        {
            pane.Fill = this._Background;
            pane.Chart.Fill = this._ChartBackground;
            pane.Chart.Border.IsVisible = false;

            pane.XAxis.IsVisible = this._XAxe._bVisible;
            pane.XAxis.Color = this._XAxe._AxisColor;
            // Minor and major tics take the axis color, so a skin has no separate tic color.
            pane.XAxis.MinorTic.Color = pane.XAxis.Color; pane.XAxis.MajorTic.Color = pane.XAxis.Color;
            // Opposite-side tics and the zero line are always switched off, whatever the skin
            // holds. Only the inside and outside tic flags come from the skin.
            pane.XAxis.MinorTic.IsOpposite = false; 
            pane.XAxis.MinorTic.IsOutside = this._XAxe._bTickOutside;
            pane.XAxis.MinorTic.IsInside = this._XAxe._bTickInside;
            pane.XAxis.MajorGrid.IsZeroLine = false;
            pane.XAxis.MajorTic.IsOpposite = false;
            pane.XAxis.MajorTic.IsInside = this._XAxe._bTickInside;
            pane.XAxis.MajorTic.IsOutside = this._XAxe._bTickOutside;

            pane.XAxis.MinorGrid.Color = this._XAxe._MinorGridColor;
            pane.XAxis.MinorGrid.IsVisible = this._XAxe._bMinorGridVisible;
            // Dash lengths pair as on and off: DashOn comes from _fMinorDashOn and DashOff from
            // _fMinorGridOff. With the defaults of 1 and 1, the grid alternates equal drawn and
            // blank segments.
            pane.XAxis.MinorGrid.DashOn = this._XAxe._fMinorDashOn; pane.XAxis.MinorGrid.DashOff = this._XAxe._fMinorGridOff;
            
            pane.XAxis.MajorGrid.Color = this._XAxe._MajorGridColor;
            pane.XAxis.MajorGrid.IsVisible = this._XAxe._bMajorGridVisible;
            pane.XAxis.MajorGrid.DashOn = this._XAxe._fMajorDashOn; pane.XAxis.MajorGrid.DashOff = this._XAxe._fMajorDashOff;

            // The scale labels and title take the skin's FontSpecs, which carry the rotation
            // angles set in the constructor or loaded from the file.
            pane.XAxis.Scale.FontSpec = this._XAxe._Scale;
            pane.XAxis.Title.FontSpec = this._XAxe._Titel;
            pane.XAxis.TitleLocationFactor = this._XAxe._TitlePositonFactor;
            pane.XAxis.TitleLocationOffset = this._XAxe._TitelPositionOffset;


            pane.YAxis.IsVisible = this._YAxe._bVisible;
            pane.YAxis.Color = this._YAxe._AxisColor;
            pane.YAxis.MinorTic.Color = pane.YAxis.Color; pane.YAxis.MajorTic.Color = pane.YAxis.Color;
            pane.YAxis.MinorTic.IsOpposite = false;
            pane.YAxis.MinorTic.IsOutside = this._YAxe._bTickOutside;
            pane.YAxis.MinorTic.IsInside = this._YAxe._bTickInside;
            pane.YAxis.MajorGrid.IsZeroLine = false;
            pane.YAxis.MajorTic.IsOpposite = false;
            pane.YAxis.MajorTic.IsInside = this._YAxe._bTickInside;
            pane.YAxis.MajorTic.IsOutside = this._YAxe._bTickOutside;

            pane.YAxis.MinorGrid.Color = this._YAxe._MinorGridColor;
            pane.YAxis.MinorGrid.IsVisible = this._YAxe._bMinorGridVisible;
            pane.YAxis.MinorGrid.DashOn = this._YAxe._fMinorDashOn; pane.YAxis.MinorGrid.DashOff = this._YAxe._fMinorGridOff;

            pane.YAxis.MajorGrid.Color = this._YAxe._MajorGridColor;
            pane.YAxis.MajorGrid.IsVisible = this._YAxe._bMajorGridVisible;
            pane.YAxis.MajorGrid.DashOn = this._YAxe._fMajorDashOn; pane.YAxis.MajorGrid.DashOff = this._YAxe._fMajorDashOff;

            pane.YAxis.Scale.FontSpec = this._YAxe._Scale;
            pane.YAxis.Title.FontSpec = this._YAxe._Titel;
            pane.YAxis.TitleLocationFactor = this._YAxe._TitlePositonFactor;
            pane.YAxis.TitleLocationOffset = this._YAxe._TitelPositionOffset;



            pane.Y2Axis.IsVisible = this._Y2Axe._bVisible;
            pane.Y2Axis.Color = this._Y2Axe._AxisColor;
            pane.Y2Axis.MinorTic.Color = pane.Y2Axis.Color; pane.Y2Axis.MajorTic.Color = pane.Y2Axis.Color;
            pane.Y2Axis.MinorTic.IsOpposite = false;
            pane.Y2Axis.MinorTic.IsOutside = this._Y2Axe._bTickOutside;
            pane.Y2Axis.MinorTic.IsInside = this._Y2Axe._bTickInside;
            pane.Y2Axis.MajorGrid.IsZeroLine = false;
            pane.Y2Axis.MajorTic.IsOpposite = false;
            pane.Y2Axis.MajorTic.IsInside = this._Y2Axe._bTickInside;
            pane.Y2Axis.MajorTic.IsOutside = this._Y2Axe._bTickOutside;

            pane.Y2Axis.MinorGrid.Color = this._Y2Axe._MinorGridColor;
            pane.Y2Axis.MinorGrid.IsVisible = this._Y2Axe._bMinorGridVisible;
            pane.Y2Axis.MinorGrid.DashOn = this._Y2Axe._fMinorDashOn; pane.Y2Axis.MinorGrid.DashOff = this._Y2Axe._fMinorGridOff;

            pane.Y2Axis.MajorGrid.Color = this._Y2Axe._MajorGridColor;
            pane.Y2Axis.MajorGrid.IsVisible = this._Y2Axe._bMajorGridVisible;
            pane.Y2Axis.MajorGrid.DashOn = this._Y2Axe._fMajorDashOn; pane.Y2Axis.MajorGrid.DashOff = this._Y2Axe._fMajorDashOff;

            pane.Y2Axis.Scale.FontSpec = this._Y2Axe._Scale;
            pane.Y2Axis.Title.FontSpec = this._Y2Axe._Titel;
            pane.Y2Axis.TitleLocationFactor = this._Y2Axe._TitlePositonFactor;
            pane.Y2Axis.TitleLocationOffset = this._Y2Axe._TitelPositionOffset;

            pane.Legend.IsVisible = this._LegendVisible;
            // Border visibility and color are set separately, so a saved border color shows only
            // while _LegendBorderVisible is true.
            pane.Legend.Border.IsVisible = this._LegendBorderVisible;
            pane.Legend.Border.Color = _LegendBorderColor;
            pane.Legend.Fill = _LegendFill;
            pane.Legend.Position = this._LegendPosition;
            pane.Legend.IsHStack = this._LegendHStacked;
            pane.Legend.FontSpec = this._LegendFont;
           

        }

        /// <summary>
        /// Die Achsendefinition.
        /// </summary>
        public class AxisSkin
        {
            /// <summary>
            /// Only the title factor gets a non-default value here. Every flag is false and every
            /// color is Color.Empty until the ZSkin constructor or LoadAxeSkin sets them.
            /// </summary>
            public AxisSkin()
            {
                _Titel = new FontSpec();
                _Scale = new FontSpec();
                _TitlePositonFactor = 1;
            }

            public bool _bVisible;
            public bool _bTickOutside;
            public bool _bTickInside;
            public Color _AxisColor;

            

            public bool _bMinorGridVisible;
            public Color _MinorGridColor;
            /// <summary>
            /// On and off dash lengths for the minor grid. The off value is saved as MinorGridOff
            /// and applied as DashOff.
            /// </summary>
            public float _fMinorDashOn;
            public float _fMinorGridOff;

            public bool _bMajorGridVisible;
            public Color _MajorGridColor;
            public float _fMajorDashOn;
            public float _fMajorDashOff;

            /// <summary>
            /// ApplyOn passes these to the axis's TitleLocationFactor and TitleLocationOffset.
            /// </summary>
            public float _TitlePositonFactor;
            public float _TitelPositionOffset;
            public float _ReprocessScaleOffset;
            /// <summary>
            /// Title and scale label fonts; LoadAxeSkin replaces both through LoadFont.
            /// </summary>
            public FontSpec _Titel;
            public FontSpec _Scale;

            /// <summary>
            /// Appends one element named name that holds every flag, color, dash length and title
            /// offset as attributes, with the title and scale fonts as child elements named Titel
            /// and Scale. Values use the same text formats as ZSkin: True or False, hexadecimal
            /// ARGB, and current-culture floats.
            /// </summary>
            public void SaveAxeSkin(XmlDocument XmlDoc, XmlNode ElementNode, string name)
            {
                XmlNode newNode = ElementNode.AppendChild(XmlDoc.CreateElement(name));
                ((XmlAttribute)newNode.Attributes.Append(XmlDoc.CreateAttribute("Visible"))).InnerText = this._bVisible.ToString();
                ((XmlAttribute)newNode.Attributes.Append(XmlDoc.CreateAttribute("TickOutside"))).InnerText = this._bTickOutside.ToString();
                ((XmlAttribute)newNode.Attributes.Append(XmlDoc.CreateAttribute("TickInside"))).InnerText = this._bTickInside.ToString();
                ((XmlAttribute)newNode.Attributes.Append(XmlDoc.CreateAttribute("AxisColor"))).InnerText = ZSkin.GetColorAsString(this._AxisColor);
                ((XmlAttribute)newNode.Attributes.Append(XmlDoc.CreateAttribute("MinorGridVisible"))).InnerText = this._bMinorGridVisible.ToString();
                ((XmlAttribute)newNode.Attributes.Append(XmlDoc.CreateAttribute("MinorGridColor"))).InnerText = ZSkin.GetColorAsString(this._MinorGridColor);
                ((XmlAttribute)newNode.Attributes.Append(XmlDoc.CreateAttribute("MinorDashOn"))).InnerText = this._fMinorDashOn.ToString();
                ((XmlAttribute)newNode.Attributes.Append(XmlDoc.CreateAttribute("MinorGridOff"))).InnerText = this._fMinorGridOff.ToString();
                ((XmlAttribute)newNode.Attributes.Append(XmlDoc.CreateAttribute("MajorGridVisible"))).InnerText = this._bMajorGridVisible.ToString();
                ((XmlAttribute)newNode.Attributes.Append(XmlDoc.CreateAttribute("MajorGridColor"))).InnerText = ZSkin.GetColorAsString(this._MajorGridColor);                
                ((XmlAttribute)newNode.Attributes.Append(XmlDoc.CreateAttribute("MajorDashOn"))).InnerText = this._fMajorDashOn.ToString();
                ((XmlAttribute)newNode.Attributes.Append(XmlDoc.CreateAttribute("MajorDashOff"))).InnerText = this._fMajorDashOff.ToString(); 
                ((XmlAttribute)newNode.Attributes.Append(XmlDoc.CreateAttribute("TitlePositionFactor"))).InnerText = this._TitlePositonFactor.ToString();
                ((XmlAttribute)newNode.Attributes.Append(XmlDoc.CreateAttribute("TitlePositionOffset"))).InnerText = this._TitelPositionOffset.ToString();
                ((XmlAttribute)newNode.Attributes.Append(XmlDoc.CreateAttribute("ReprocessOffset"))).InnerText = this._ReprocessScaleOffset.ToString();
                 
                ZSkin.SaveFont(XmlDoc, newNode, "Titel", this._Titel);
                ZSkin.SaveFont(XmlDoc, newNode, "Scale", this._Scale);
            }


            /// <summary>
            /// Reads the attributes written by SaveAxeSkin in the same order, assigning each field
            /// as soon as it parses. A missing element changes nothing. A missing or bad attribute
            /// stops reading at that point and the error is caught, so earlier fields are updated
            /// while later ones, including both fonts, stay as they were.
            /// </summary>
            public void LoadAxeSkin(XmlNode ElementNod, string name)
            {
                try
                {
                    XmlNode newNode = ElementNod.SelectSingleNode(name);

                    if (newNode != null)
                    {
                        this._bVisible = bool.Parse(newNode.Attributes["Visible"].InnerText);
                        this._bTickOutside = bool.Parse(newNode.Attributes["TickOutside"].InnerText);
                        this._bTickInside = bool.Parse(newNode.Attributes["TickInside"].InnerText);
                        this._AxisColor = ZSkin.GetColorFromString(newNode.Attributes["AxisColor"].InnerText);

                        this._bMinorGridVisible = bool.Parse(newNode.Attributes["MinorGridVisible"].InnerText);
                        this._MinorGridColor = ZSkin.GetColorFromString(newNode.Attributes["MinorGridColor"].InnerText);
                        this._fMinorDashOn = float.Parse(newNode.Attributes["MinorDashOn"].InnerText);
                        this._fMinorGridOff = float.Parse(newNode.Attributes["MinorGridOff"].InnerText);
                        
                        this._bMajorGridVisible = bool.Parse(newNode.Attributes["MajorGridVisible"].InnerText);
                        this._MajorGridColor = ZSkin.GetColorFromString(newNode.Attributes["MajorGridColor"].InnerText);                        
                        this._fMajorDashOn = float.Parse(newNode.Attributes["MajorDashOn"].InnerText);
                        this._fMajorDashOff = float.Parse(newNode.Attributes["MajorDashOff"].InnerText);
                        this._TitlePositonFactor = float.Parse(newNode.Attributes["TitlePositionFactor"].InnerText);
                        this._TitelPositionOffset = float.Parse(newNode.Attributes["TitlePositionOffset"].InnerText);
                        this._ReprocessScaleOffset = float.Parse(newNode.Attributes["ReprocessOffset"].InnerText);

                        // LoadFont handles its own errors, so a bad font falls back to a default
                        // FontSpec without undoing the axis values read above.
                        ZSkin.LoadFont(newNode, "Titel", ref _Titel);
                        ZSkin.LoadFont(newNode, "Scale", ref _Scale);

                    }
                }
                catch (Exception e)
                {
                }
                
               
            
            }

        }


    }

}
