/*
 * A modal dialog for editing how a chromatogram plot looks. Its public properties read and write
 * the state of the controls built in the designer part, so settings can be loaded before the
 * dialog is shown and read back after it closes with an OK or Cancel result. Check boxes, text
 * boxes, numeric spinners and the background colors of the color buttons hold most of the values
 * directly. Fonts, font colors and the peak-window fill have no control to live in, so private
 * fields hold them; the font and brush sub-dialogs edit those fields, and the getters turn them
 * into fresh ZedGraph FontSpec objects. The scaling radio buttons switch the four min/max text
 * boxes on and off.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ZedGraph;

namespace QuasaLix
{
    /// <summary>
    /// Property dialog that provides
    /// the user a comprehens set of
    /// control-elements to adjust the layout of the 
    /// diplayed chromatogam.
    /// </summary>
    public partial class ChromatogramPropertie : Form
    {
        #region Attributes

        /// <summary>
        ///  Core-font of the annotation
        /// </summary>
        private Font AnnotationFont;
        /// <summary>
        /// Font-color of the annotation-text
        /// </summary>
        private Color AnnotationFontColor;
        /// <summary>
        /// Core-font of the legend
        /// </summary>
        private Font LegendFont;
        /// <summary>
        ///  Font color of the legend-text
        /// </summary>
        private Color LegendFontColor;
        /// <summary>
        /// Core-font of the axis-label
        /// </summary>
        private Font AxelabelFont;
        /// <summary>
        /// Font-color of the axis label
        /// </summary>
        private Color AxeLabeFontColor;
        /// <summary>
        ///  Core-font of the scale labels
        /// </summary>
        private Font AxeScaleFont;
        /// <summary>
        /// Front-color of the axis scale-labels
        /// </summary>
        private Color AxeScaleColor;
        /// <summary>
        /// Fill for the background of the peak-window
        /// </summary>
        private Fill PeakWndFill;
        /// <summary>
        /// Rotation-angel for a gradiant fill of the 
        /// peak-windows background
        /// </summary>
        private float fPeakWindowFillRotation;
        /// <summary>
        /// Core-font of the peak-window
        /// </summary>
        private Font PeanWndFont;
        /// <summary>
        /// Font color of the peal-window-text
        /// </summary>
        private Color PeanWndFontColor;

        #endregion

        #region Constroctor

        /// <summary>
        /// Ctor.: Initializes a new instance of the ChromatogramPropertie class.
        /// </summary>
        public ChromatogramPropertie()
        {
            //Init the controll
            InitializeComponent();

            //Init the fonts
            AnnotationFont = new Font("Arial", 10.0F);
            // Together with the font created just above, each of the five font fields starts as 10
            // pt Arial in black, so every FontSpec getter has a Font to read even if no setter or
            // font dialog ever runs.
            AnnotationFontColor = Color.Black;

            LegendFont = new Font("Arial", 10.0F);
            LegendFontColor = Color.Black;

            AxelabelFont = new Font("Arial", 10.0F);
            AxeLabeFontColor = Color.Black;

            AxeScaleFont = new Font("Arial", 10.0F);
            AxeScaleColor = Color.Black;

            PeanWndFont = new Font("Arial", 10.0F);
            PeanWndFontColor = Color.Black;

            // The designer checks ChromatogramScaleRB before it attaches the CheckedChanged
            // handler, so OnScalingModeChanged has not run yet; this call brings the text boxes
            // into line with the non-custom default mode.
            EnableScalingInputControls(false);

            // OnPeakWindowBackgroundCLicked calls MakeBrush on this fill, so it needs a non-null
            // default before that dialog can open; the rotation field stays at 0 until the brush
            // dialog or its setter changes it.
            PeakWndFill = new Fill(Color.Gray);
        }

        #endregion

        /// <summary>
        /// Seeds the font dialog with the current annotation font and color. Both fields are
        /// replaced only when the dialog returns OK, so Cancel leaves them as they were. The text
        /// angle is not part of this dialog; it comes from AngelNUD.
        /// </summary>
        private void AnnotationFontButton_Click(object sender, EventArgs e)
        {
            FontSelectDialog Dlg = new FontSelectDialog();
            Dlg.OnlySolidFill = true;
            Dlg.TextColor = AnnotationFontColor;
            Dlg.TextBrush = new SolidBrush(AnnotationFontColor);
            Dlg.TextFont = AnnotationFont;
            if (Dlg.ShowDialog(this) == DialogResult.OK)
            {
                AnnotationFont = Dlg.TextFont;
                AnnotationFontColor = Dlg.TextColor;
            }
        }

        #region Properties

        /// <summary>
        /// Only PortraitRB is tested, so any state in which it is unchecked reads as landscape.
        /// </summary>
        public bool Landscape
        {
            get
            {
                if (PortraitRB.Checked)
                {
                    return false;
                }
                return true;
            }
            set
            {
                PortraitRB.Checked = !value;
                // Both buttons are set explicitly so that exactly one is checked, without relying
                // on radio-button grouping to uncheck the other.
                LandscapeRB.Checked = !(PortraitRB.Checked);
            }
        }

        /// <summary>
        /// Each read builds a new FontSpec from the stored Font: family name, size, italic, bold
        /// and underline, with anti-aliasing on and fill and border hidden. The angle comes from
        /// AngelNUD, which the designer limits to 35 through 90. The setter ignores null and copies
        /// only font and color, not the angle; SetAnnotationFont also carries the angle.
        /// </summary>
        public FontSpec AnnotationFontSpec
        {
            get
            {
                FontSpec retVal = new FontSpec();
                retVal.Family = AnnotationFont.FontFamily.Name;
                retVal.IsAntiAlias = true;
                retVal.Fill.IsVisible = false;
                retVal.Border.IsVisible = false;
                retVal.FontColor = AnnotationFontColor;
                retVal.Angle = (float)AngelNUD.Value;
                retVal.Size = AnnotationFont.Size;
                retVal.IsItalic = AnnotationFont.Italic;
                retVal.IsBold = AnnotationFont.Bold;
                retVal.IsUnderline = AnnotationFont.Underline;
                return retVal;
            }
            set
            {
                if (null != value)
                {
                    // A scale factor of 1.0 yields a Font at the FontSpec's own size.
                    AnnotationFont = value.GetFont(1.0f);
                    AnnotationFontColor = value.FontColor;
                }
            }
        }

        /// <summary>
        /// Works like the AnnotationFontSpec setter and also moves the spec's angle into AngelNUD.
        /// Assigning a NumericUpDown value outside its 35 to 90 range throws, so an angle of 0 or
        /// 180 is caught and replaced by 90. A 45 degree angle is kept as is.
        /// </summary>
        public void SetAnnotationFont(FontSpec f)
        {
            if (null != f)
            {
                AnnotationFont = f.GetFont(1.0f);
                AnnotationFontColor = f.FontColor;
                try
                {
                    AngelNUD.Value = (decimal)f.Angle;
                }
                catch (Exception)
                {
                    AngelNUD.Value = new decimal(90);
                }
            }
        }

        /// <summary>
        /// Uses the same FontSpec pattern as the annotation font but carries no angle. The setter
        /// dereferences the value without a check, so it requires a non-null FontSpec.
        /// </summary>
        public FontSpec LegendFontSpec
        {
            get
            {
                FontSpec retVal = new FontSpec();
                retVal.Family = LegendFont.FontFamily.Name;
                retVal.IsAntiAlias = true;
                retVal.Fill.IsVisible = false;
                retVal.Border.IsVisible = false;
                retVal.FontColor = LegendFontColor;
                retVal.Size = LegendFont.Size;
                retVal.IsItalic = LegendFont.Italic;
                retVal.IsBold = LegendFont.Bold;
                retVal.IsUnderline = LegendFont.Underline;
                return retVal;
            }
            set
            {
                LegendFont = value.GetFont(1.0f);
                LegendFontColor = value.FontColor;
            }
        }

        /// <summary>
        /// Same conversion as LegendFontSpec, for the axis scale labels; the setter also requires a
        /// non-null value.
        /// </summary>
        public FontSpec AxeScaleFontSpec
        {
            get
            {
                FontSpec retVal = new FontSpec();
                retVal.Family = AxeScaleFont.FontFamily.Name;
                retVal.IsAntiAlias = true;
                retVal.Fill.IsVisible = false;
                retVal.Border.IsVisible = false;
                retVal.FontColor = AxeScaleColor;
                retVal.Size = AxeScaleFont.Size;
                retVal.IsItalic = AxeScaleFont.Italic;
                retVal.IsBold = AxeScaleFont.Bold;
                retVal.IsUnderline = AxeScaleFont.Underline;
                return retVal;
            }
            set
            {
                AxeScaleFont = value.GetFont(1.0f);
                AxeScaleColor = value.FontColor;
            }
        }

        /// <summary>
        /// Same conversion as LegendFontSpec, for the axis titles; the setter also requires a
        /// non-null value.
        /// </summary>
        public FontSpec AxeLabelFontSpec
        {
            get
            {
                FontSpec retVal = new FontSpec();
                retVal.Family = AxelabelFont.FontFamily.Name;
                retVal.IsAntiAlias = true;
                retVal.Fill.IsVisible = false;
                retVal.Border.IsVisible = false;
                retVal.FontColor = AxeLabeFontColor;
                retVal.Size = AxelabelFont.Size;
                retVal.IsItalic = AxelabelFont.Italic;
                retVal.IsBold = AxelabelFont.Bold;
                retVal.IsUnderline = AxelabelFont.Underline;
                return retVal;
            }
            set
            {
                AxelabelFont = value.GetFont(1.0f);
                AxeLabeFontColor = value.FontColor;
            }
        }

        /// <summary>
        /// Starts at NoAnnotation and ORs in one flag for each checked box. For example, with names
        /// and retention time checked the result is Name | Time. With nothing checked the result
        /// stays NoAnnotation.
        /// </summary>
        public ReportChromatogram.AnnotationStyle AnnotationStyle
        {
            get
            {
                ReportChromatogram.AnnotationStyle retVal = 
                    ReportChromatogram.AnnotationStyle.NoAnnotation;
                if (PeakNamesCB.Checked || RetentionTimeCB.Checked || 
                    PeakNumbersCB.Checked || PeakAreasCB.Checked)
                {
                    if (PeakAreasCB.Checked)
                    {
                        retVal |= ReportChromatogram.AnnotationStyle.Area;
                    }
                    if (PeakNamesCB.Checked)
                    {
                        retVal |= ReportChromatogram.AnnotationStyle.Name;
                    }
                    if (RetentionTimeCB.Checked)
                    {
                        retVal |= ReportChromatogram.AnnotationStyle.Time;
                    }
                    if (PeakNumbersCB.Checked)
                    {
                        retVal |= ReportChromatogram.AnnotationStyle.No;
                    }
                }
                return retVal;
            }
            // All four boxes are cleared first, so flags missing from the value end up unchecked
            // rather than keeping an earlier state. Each flag is then tested on its own, so any
            // combination maps back onto the boxes.
            set
            {
                PeakNamesCB.Checked = false;
                RetentionTimeCB.Checked = false;
                PeakNumbersCB.Checked = false;
                PeakAreasCB.Checked = false;
                if ((value & ReportChromatogram.AnnotationStyle.Name) ==
                ReportChromatogram.AnnotationStyle.Name)
                {
                    PeakNamesCB.Checked = true;
                }
                if ((value & ReportChromatogram.AnnotationStyle.No) ==
                    ReportChromatogram.AnnotationStyle.No)
                {
                    PeakNumbersCB.Checked = true;
                }
                if ((value & ReportChromatogram.AnnotationStyle.Time) ==
                    ReportChromatogram.AnnotationStyle.Time)
                {
                    RetentionTimeCB.Checked = true;
                }
                if ((value & ReportChromatogram.AnnotationStyle.Area) ==
                    ReportChromatogram.AnnotationStyle.Area)
                {
                    PeakAreasCB.Checked = true;
                }
            }
        }

        /// <summary>
        /// Passes the separator text through unchanged; an empty box yields an empty string.
        /// </summary>
        public string AnnonationSeperator
        {
            get
            {
                return SeperatorTB.Text;
            }
            set
            {
                SeperatorTB.Text = value;
            }
        }

        /// <summary>
        /// The getter gives auto scaling first priority and user scaling second. Every other state,
        /// including no button checked, reads as ChromatogramScaling.
        /// </summary>
        public ReportChromatogram.ScalingMode ScalingMode
        {
            get 
            {
                if (AutoScaleRB.Checked)
                {
                    return ReportChromatogram.ScalingMode.AutoScaling;
                }
                if (CostumScaleRB.Checked)
                {
                    return ReportChromatogram.ScalingMode.UserScaling;
                }
                return ReportChromatogram.ScalingMode.ChromatogramScaling;
            }
            // Clearing all three buttons first means only the chosen one ends up checked. Each
            // change raises CheckedChanged, so the min/max text boxes follow through
            // OnScalingModeChanged. Any value that is neither auto nor user scaling selects
            // chromatogram scaling.
            set
            {
                AutoScaleRB.Checked = false;
                CostumScaleRB.Checked = false;
                ChromatogramScaleRB.Checked = false;
                if (ReportChromatogram.ScalingMode.AutoScaling == value)
                {
                    AutoScaleRB.Checked = true;
                    return;
                }
                if(ReportChromatogram.ScalingMode.UserScaling == value)
                {
                    CostumScaleRB.Checked = true;
                    return;
                }
                ChromatogramScaleRB.Checked = true;
            }
        }

        /// <summary>
        /// The getter parses with the current culture and returns 0 on any failure, such as an
        /// empty box or text that is not a number. The setter writes "N2" format: two decimals with
        /// group separators, so 1234.5678 becomes "1,234.57" under an English culture. float.Parse
        /// accepts that separator, so a read-back yields 1234.57 and precision is cut to two
        /// decimals.
        /// </summary>
        public float UserScalingMinX
        {
            get
            {
                try
                {
                    return float.Parse(MinXTB.Text);
                }
                catch (Exception)
                {
                    return 0;
                }
            }
            set
            {
                MinXTB.Text = value.ToString("N2");
            }
        }

        /// <summary>
        /// Uses the same parse-or-zero getter and N2 setter as UserScalingMinX, for the X maximum.
        /// </summary>
        public float UserScalingMaxX
        {
            get
            {
                try
                {
                    return float.Parse(MaxXTB.Text);
                }
                catch (Exception)
                {
                    return 0;
                }
            }
            set
            {
                MaxXTB.Text = value.ToString("N2");
            }
        }

        /// <summary>
        /// Uses the same parse-or-zero getter and N2 setter as UserScalingMinX, for the Y minimum.
        /// </summary>
        public float UserScalingMinY
        {
            get
            {
                try
                {
                    return float.Parse(MinYTB.Text);
                }
                catch (Exception)
                {
                    return 0;
                }
            }
            set
            {
                MinYTB.Text = value.ToString("N2");
            }
        }

        /// <summary>
        /// Uses the same parse-or-zero getter and N2 setter as UserScalingMinX, for the Y maximum.
        /// </summary>
        public float UserScalingMaxY
        {
            get
            {
                try
                {
                    return float.Parse(MaxYTB.Text);
                }
                catch (Exception)
                {
                    return 0;
                }
            }
            set
            {
                MaxYTB.Text = value.ToString("N2");
            }
        }

        /// <summary>
        /// The designer checks this box, so the legend starts visible.
        /// </summary>
        public bool IsLegendVisible
        {
            get
            {
                return LegendVisinleCB.Checked;
            }
            set
            {
                LegendVisinleCB.Checked = value;
            }
        }

        public bool IsLegendHStack
        {
            get
            {
                return LegendHStackCB.Checked;
            }
            set
            {
                LegendHStackCB.Checked = value;
            }
        }

        /// <summary>
        /// This property and the axis properties that follow each map onto one check box or text
        /// box. In the designer defaults both axes are visible and all major and minor ticks,
        /// inside and outside, are on, while every grid is off.
        /// </summary>
        public bool YAxeVisible
        {
            get
            {
                return YAxeVisibleCB.Checked;
            }
            set
            {
                YAxeVisibleCB.Checked = value;
            }
        }

        public bool YAxeMinorTicOutside
        {
            get
            {
                return MinorTicOutsideYCB.Checked;
            }
            set
            {
                MinorTicOutsideYCB.Checked = value;
            }
        }

        public bool YAxeMinorTicInside
        {
            get
            {
                return MinorTicInsideYCB.Checked;
            }
            set
            {
                MinorTicInsideYCB.Checked = value;
            }
        }

        public bool YAxeMinorTicGridVisible
        {
            get
            {
                return MinorGridYCB.Checked;
            }
            set
            {
                MinorGridYCB.Checked = value;
            }
        }

        public bool YAxeMajorTicOutside
        {
            get
            {
                return MajorTicOutsideYCB.Checked;
            }
            set
            {
                MajorTicOutsideYCB.Checked = value;
            }
        }

        public bool YAxeMajorTicInside
        {
            get
            {
                return MajorTicInsideYCB.Checked;
            }
            set
            {
                MajorTicInsideYCB.Checked = value;
            }
        }

        public bool YAxeMajorGridVisible
        {
            get
            {
                return MajorGridYCB.Checked;
            }
            set
            {
                MajorGridYCB.Checked = value;
            }
        }

        public string YAxeLabel
        {
            get
            {
                return YLabelCB.Text;
            }
            set
            {
                YLabelCB.Text = value;
            }
        }

        public bool XAxeVisible
        {
            get
            {
                return XAxeVisibleCB.Checked;
            }
            set
            {
                XAxeVisibleCB.Checked = value;
            }
        }

        public bool XAxeMinorTicOutside
        {
            get
            {
                return MinorTicOutsideXCB.Checked;
            }
            set
            {
                MinorTicOutsideXCB.Checked = value;
            }
        }

        public bool XAxeMinorTicInside
        {
            get
            {
                return MinorTicInsideXCB.Checked;
            }
            set
            {
                MinorTicInsideXCB.Checked = value;
            }
        }

        public bool XAxeMinorTicGridVisible
        {
            get
            {
                return MinorGridXCB.Checked;
            }
            set
            {
                MinorGridXCB.Checked = value;
            }
        }

        public bool XAxeMajorTicOutside
        {
            get
            {
                return MajorTicOutsideXCB.Checked;
            }
            set
            {
                MajorTicOutsideXCB.Checked = value;
            }
        }

        public bool XAxeMajorTicInside
        {
            get
            {
                return MajorTicInsideXCB.Checked;
            }
            set
            {
                MajorTicInsideXCB.Checked = value;
            }
        }

        public bool XAxeMajorGridVisible
        {
            get
            {
                return MajorGridXCB.Checked;
            }
            set
            {
                MajorGridXCB.Checked = value;
            }
        }

        public string XAxeLabel
        {
            get
            {
                return XLabelCB.Text;
            }
            set
            {
                XLabelCB.Text = value;
            }
        }

        /// <summary>
        /// The four gradient visibility properties map onto the solvent A to D check boxes, which
        /// the designer leaves unchecked.
        /// </summary>
        public bool ShowGradientA
        {
            get
            {
                return SolventAVisibleCB.Checked;
            }
            set
            {
                SolventAVisibleCB.Checked = value;
            }
        }

        public bool ShowGradientB
        {
            get
            {
                return SolventBVisibleCB.Checked;
            }
            set
            {
                SolventBVisibleCB.Checked = value;
            }
        }

        public bool ShowGradientC
        {
            get
            {
                return SolventCVisibleCB.Checked;
            }
            set
            {
                SolventCVisibleCB.Checked = value;
            }
        }

        public bool ShowGradientD
        {
            get
            {
                return SolventDVisibleCB.Checked;
            }
            set
            {
                SolventDVisibleCB.Checked = value;
            }
        }

        public bool AnnotationIncludeScale
        {
            get
            {
                return AnnotationIncludeScaleCB.Checked;
            }
            set
            {
                AnnotationIncludeScaleCB.Checked = value;
            }
        }

        /// <summary>
        /// The getter always returns four colors in A, B, C, D order, taken from the color buttons'
        /// backgrounds, which OnColorButtonClicked updates. The setter applies only as many entries
        /// as the array holds, up to four. A two-element array changes A and B and leaves C and D
        /// untouched; entries beyond the fourth are ignored.
        /// </summary>
        public Color[] GradientColors
        {
            get
            {
                Color[] retVal = new Color[4];
                retVal[0] = SolventAColorButtin.BackColor;
                retVal[1] = SolventBColorButtin.BackColor;
                retVal[2] = SolventCColorButtin.BackColor;
                retVal[3] = SolventDColorButtin.BackColor;
                return retVal;
            }
            set
            {
                if (value.Length > 0)
                {
                    SolventAColorButtin.BackColor = value[0];
                }
                if (value.Length > 1)
                {
                    SolventBColorButtin.BackColor = value[1];
                }
                if (value.Length > 2)
                {
                    SolventCColorButtin.BackColor = value[2];
                }
                if (value.Length > 3)
                {
                    SolventDColorButtin.BackColor = value[3];
                }
            }
        }

        /// <summary>
        /// Follows the same four-slot rule as GradientColors: the getter always returns four
        /// captions, and the setter fills only as many name boxes as the array supplies.
        /// </summary>
        public string[] GradientCaptions
        {
            get
            {
                string[] retVal = new string[4];
                retVal[0] = SolventANameTB.Text;
                retVal[1] = SolventBNameTB.Text;
                retVal[2] = SolventCNameTB.Text;
                retVal[3] = SolventDNameTB.Text;
                return retVal;
            }
            set
            {
                if (value.Length > 0)
                {
                    SolventANameTB.Text = value[0];
                }
                if (value.Length > 1)
                {
                    SolventBNameTB.Text = value[1];
                }
                if (value.Length > 2)
                {
                    SolventCNameTB.Text = value[2];
                }
                if (value.Length > 3)
                {
                    SolventDNameTB.Text = value[3];
                }
            }
        }

        /// <summary>
        /// The spinner's range is 0.1 to 10 in steps of 0.5. The setter has no catch, so assigning
        /// a width outside that range throws from NumericUpDown.
        /// </summary>
        public float GradientLineWidth
        {
            get
            {
                return (float)SolventLineWidthNUD.Value;
            }
            set
            {
                SolventLineWidthNUD.Value = (decimal)value;
            }
        }

        /// <summary>
        /// Same FontSpec conversion as the other font properties, using the peak-window font
        /// fields; the setter requires a non-null value.
        /// </summary>
        public FontSpec PeakWndFont
        {
            get
            {
                FontSpec retVal = new FontSpec();
                retVal.Family = PeanWndFont.FontFamily.Name;
                retVal.IsAntiAlias = true;
                retVal.Fill.IsVisible = false;
                retVal.Border.IsVisible = false;
                retVal.FontColor = PeanWndFontColor;
                retVal.Size = PeanWndFont.Size;
                retVal.IsItalic = PeanWndFont.Italic;
                retVal.IsBold = PeanWndFont.Bold;
                retVal.IsUnderline = PeanWndFont.Underline;
                return retVal;
            }
            set
            {
                PeanWndFont = value.GetFont(1.0f);
                PeanWndFontColor = value.FontColor;
            }
        }

        /// <summary>
        /// Returns and stores the Fill reference itself. Because the hatch branch of
        /// OnPeakWindowBackgroundCLicked changes PeakWndFill in place, a Fill passed in here can
        /// itself be altered by that dialog.
        /// </summary>
        public Fill PeakWndBackground
        {
            get { return PeakWndFill; }
            set { PeakWndFill = value; }
        }

        public bool ShowPeakWnds
        {
            get 
            { return ShowPeakWndCB.Checked; }
            set 
            { ShowPeakWndCB.Checked = value; }
        }

        /// <summary>
        /// Holds the gradient angle last taken from the brush dialog. Nothing in this class applies
        /// it to PeakWndFill except the gradient branch, which builds its new Fill with the
        /// dialog's angle directly.
        /// </summary>
        public float PeakWndBackgroundRotationAngel
        {
            get { return fPeakWindowFillRotation; }
            set { fPeakWindowFillRotation = value; }
        }

        public bool SplineChromatogram
        {
            get 
            { return ChromatogramSplineCB.Checked; }
            set
            { ChromatogramSplineCB.Checked = value; }
        }

        public bool HQChromatogram
        {
            get 
            { return ChromatogramHQCB.Checked; }
            set 
            { ChromatogramHQCB.Checked = value; }
        }

        /// <summary>
        /// The getter always returns ten colors: the four button backgrounds in slots 0 to 3, and
        /// black in slots 4 to 9. The setter reads at most the first four entries of the array it
        /// is given.
        /// </summary>
        public Color[] ChromatogramColors
        {
            get
            {
                Color[] retVal = new Color[10];
                retVal[0] = Chromatogram1ColorButton.BackColor;
                retVal[1] = Chromatogram2ColorButton.BackColor;
                retVal[2] = Chromatogram3ColorButton.BackColor;
                retVal[3] = Chromatogram4ColorButton.BackColor;
                retVal[4] = Color.Black;
                retVal[5] = Color.Black;
                retVal[6] = Color.Black;
                retVal[7] = Color.Black;
                retVal[8] = Color.Black;
                retVal[9] = Color.Black;
                return retVal;
            }
            set
            {
                if (value.Length > 0)
                {
                    Chromatogram1ColorButton.BackColor = value[0];
                }
                if (value.Length > 1)
                {
                    Chromatogram2ColorButton.BackColor = value[1];
                }
                if (value.Length > 2)
                {
                    Chromatogram3ColorButton.BackColor = value[2];
                }
                if (value.Length > 3)
                {
                    Chromatogram4ColorButton.BackColor = value[3];
                }
            }
        }

        /// <summary>
        /// The spinner allows 0.1 to 10 and starts at 0.5; values outside that range throw on set.
        /// </summary>
        public float ChromatogramWidth
        {
            get{ return (float)ChromatogramLineWidthNUD.Value; }
            set{ ChromatogramLineWidthNUD.Value = (decimal)value; }
        }

        public bool IsPeakArrayVisible
        {
            get { return PeakArrayVisbleCB.Checked; }
            set { PeakArrayVisbleCB.Checked = value; }
        }

        /// <summary>
        /// The designer sets a minimum of 0.1 and a start value of 0.1 but no maximum, so the
        /// NumericUpDown default maximum of 100 applies.
        /// </summary>
        public float AxeWidth
        {
            get { return (float)AxeWidthNUD.Value; }
            set { AxeWidthNUD.Value = (decimal)value; }
        }

        /// <summary>
        /// Uses the same ten-slot layout as ChromatogramColors, but slots 4 to 9 are always red.
        /// The setter reads at most the first four entries.
        /// </summary>
        public Color[] PeakArrayColors
        {
            get
            {
                Color[] retVal = new Color[10];
                retVal[0] = PeakArray1ColorButton.BackColor;
                retVal[1] = PeakArray2ColorButton.BackColor;
                retVal[2] = PeakArray3ColorButton.BackColor;
                retVal[3] = PeakArray4ColorButton.BackColor;
                retVal[4] = Color.Red;
                retVal[5] = Color.Red;
                retVal[6] = Color.Red;
                retVal[7] = Color.Red;
                retVal[8] = Color.Red;
                retVal[9] = Color.Red;
                return retVal;
            }
            set
            {
                if (value.Length > 0)
                {
                    PeakArray1ColorButton.BackColor = value[0];
                }
                if (value.Length > 1)
                {
                    PeakArray2ColorButton.BackColor = value[1];
                }
                if (value.Length > 2)
                {
                    PeakArray3ColorButton.BackColor = value[2];
                }
                if (value.Length > 3)
                {
                    PeakArray4ColorButton.BackColor = value[3];
                }
            }           
        }

        /// <summary>
        /// The spinner allows 0.1 to 10 in steps of 0.1 and starts at 0.5.
        /// </summary>
        public float PeakArrayWidth
        {
            get 
            { return (float)PeakArrayLineWidthNUD.Value; }
            set
            { PeakArrayLineWidthNUD.Value = (decimal)value; }
        }

        /// <summary>
        /// The getter converts each list item to text and parses it as an int, in list order; items
        /// {1, 3} yield [1, 3]. Any item whose text is not a whole number makes int.Parse throw.
        /// The setter clears the list and adds the given ints in order, which replaces the entry
        /// loaded from resources by the designer.
        /// </summary>
        public List<int> DockedChannels
        {
            get 
            {
                List<int> retVal = new List<int>();
                for (int i = 0; i < ChannelList.Items.Count; i++)
                {
                    retVal.Add(int.Parse(ChannelList.Items[i].ToString()));
                }
                return retVal;
            }
            set 
            {
                ChannelList.Items.Clear();
                for (int i = 0; i < value.Count; i++)
                {
                    ChannelList.Items.Add(value[i]);
                }
            }
        }
        #endregion

        #region EventHandler

        /// <summary>
        /// Several color buttons share this handler, and sender tells which one was clicked. The
        /// ColorDialog opens on that button's current BackColor and writes an OK choice back into
        /// it. That background is the only place the color is stored, and the color getters read it
        /// from there.
        /// </summary>
        private void OnColorButtonClicked(object sender, EventArgs e)
        {
            if (sender is Control)
            {
                ColorDialog Dlg = new ColorDialog();
                Dlg.Color = ((Control)sender).BackColor;
                if (DialogResult.OK == Dlg.ShowDialog(this))
                {
                    ((Control)sender).BackColor = Dlg.Color;
                }
                Dlg.Dispose();
            }
        }

        #endregion

        /// <summary>
        /// Enables or disables the controll
        /// that allow the user to input detaild
        /// scaling informations
        /// </summary>
        /// <param name="bEnable">
        /// TRUE  = enable
        /// FALSE = disable the controls
        /// </param>
        private void EnableScalingInputControls(bool bEnable)
        {
            // Only the Enabled flags change. Text already in the boxes stays, so the UserScaling
            // getters still parse it in the other modes.
            MaxYTB.Enabled = bEnable;
            MinYTB.Enabled = bEnable;
            MaxXTB.Enabled = bEnable;
            MinXTB.Enabled = bEnable;
        }        
              
        /// <summary>
        /// All three scaling radio buttons raise this handler, for unchecking as well as checking.
        /// Because it re-reads CostumScaleRB each time, the final state is right whatever order the
        /// events arrive in.
        /// </summary>
        private void OnScalingModeChanged(object sender, EventArgs e)
        {
            if (CostumScaleRB.Checked)
            {
                EnableScalingInputControls(true);
            }
            else
            {
                EnableScalingInputControls(false);
            }
        }

        /// <summary>
        /// Follows the same dialog pattern as the annotation font: both legend fields change only
        /// when the dialog returns OK.
        /// </summary>
        private void LegendFontButton_Click(object sender, EventArgs e)
        {
            FontSelectDialog Dlg = new FontSelectDialog();
            Dlg.OnlySolidFill = true;
            Dlg.TextColor = LegendFontColor;
            Dlg.TextBrush = new SolidBrush(LegendFontColor);
            Dlg.TextFont = LegendFont;
            if (Dlg.ShowDialog(this) == DialogResult.OK)
            {
                LegendFont = Dlg.TextFont;
                LegendFontColor = Dlg.TextColor;
            }
        }

        /// <summary>
        /// Follows the same dialog pattern as the annotation font, for the axis title font and
        /// color.
        /// </summary>
        private void AxisLabelFonrButton_Click(object sender, EventArgs e)
        {
            FontSelectDialog Dlg = new FontSelectDialog();
            Dlg.OnlySolidFill = true;
            Dlg.TextColor = AxeLabeFontColor;
            Dlg.TextBrush = new SolidBrush(AxeLabeFontColor);
            Dlg.TextFont = AxelabelFont;
            if (Dlg.ShowDialog(this) == DialogResult.OK)
            {
                AxelabelFont = Dlg.TextFont;
                AxeLabeFontColor = Dlg.TextColor;
            }
        }

        /// <summary>
        /// Follows the same dialog pattern as the annotation font, for the axis scale font and
        /// color.
        /// </summary>
        private void AxisScalingFontButton_Click(object sender, EventArgs e)
        {
            FontSelectDialog Dlg = new FontSelectDialog();
            Dlg.OnlySolidFill = true;
            Dlg.TextColor = AxeScaleColor;
            Dlg.TextBrush = new SolidBrush(AxeScaleColor);
            Dlg.TextFont = AxeScaleFont;
            if (Dlg.ShowDialog(this) == DialogResult.OK)
            {
                AxeScaleFont = Dlg.TextFont;
                AxeScaleColor = Dlg.TextColor;
            }
        }

        /// <summary>
        /// Setting DialogResult before closing makes ShowDialog return OK to the code that opened
        /// the dialog.
        /// </summary>
        private void OnOk(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Only the result changes here. Fonts, colors and the fill already chosen in sub-dialogs
        /// stay in this instance's fields and controls, so the properties still return the edited
        /// values after Cancel.
        /// </summary>
        private void OnCancel(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void OnPeakWindowBackgroundCLicked(object sender, EventArgs e)
        {
            //Show a dialog for setting the peak-windows background
           
            try
            {
                // Seeds the brush dialog with a brush made from the current fill, using an empty
                // rectangle as its bounds.
                BrushSelectDialog Dlg = new BrushSelectDialog();
                Dlg.CreatedBrush = PeakWndFill.MakeBrush(new RectangleF(0,0,0,0));
                //We have to explicitly cast the dialogs owner-object to IWin32Window
                //to make the dialog-window a modal parent window
                if (DialogResult.OK == Dlg.ShowDialog((IWin32Window)this))
                {
                    // The angle is stored whenever the dialog returns OK, whatever brush type
                    // comes back.
                    fPeakWindowFillRotation = Dlg.GradientRotationAngel;
                    Brush b = Dlg.CreatedBrush;
                    if (b is SolidBrush)
                    {
                        // A solid brush replaces the fill with a new solid Fill of the same color.
                        PeakWndFill = new Fill(((SolidBrush)b).Color);
                    }
                    else if (b is HatchBrush)
                    {
                        // A hatch brush is put into the existing Fill object in place, and its
                        // type is switched so that ZedGraph draws that brush.
                        PeakWndFill.Brush = b;
                        PeakWndFill.Type = FillType.Brush;
                    }
                    else if (b is LinearGradientBrush)
                    {                        
                        // A linear gradient becomes a new Fill built from its two end colors and
                        // the dialog's rotation angle. Brush types that match none of these
                        // branches leave the fill unchanged. Any exception in this handler is
                        // swallowed, which can leave a new angle stored with the old fill.
                        PeakWndFill = new Fill(((LinearGradientBrush)b).LinearColors[0], 
                            ((LinearGradientBrush)b).LinearColors[1], Dlg.GradientRotationAngel);
                        
                    }
                }
            } 
            catch(Exception)
            { //Nothing to do at the moment
            }
         }

        /// <summary>
        /// Follows the same dialog pattern as the annotation font, for the peak-window text.
        /// </summary>
        private void OnPealWndFontButtonClicked(object sender, EventArgs e)
        {
            FontSelectDialog Dlg = new FontSelectDialog();
            Dlg.OnlySolidFill = true;
            Dlg.TextColor = PeanWndFontColor;
            Dlg.TextBrush = new SolidBrush(PeanWndFontColor);
            Dlg.TextFont = PeanWndFont;
            if (Dlg.ShowDialog(this) == DialogResult.OK)
            {
                PeanWndFont = Dlg.TextFont;
                PeanWndFontColor = Dlg.TextColor;
            }
        }

        /// <summary>
        /// Adds the spinner's decimal value, which ranges from 0 to 4. Contains compares by Equals,
        /// so a number already added from the spinner is not added a second time.
        /// </summary>
        private void OnAddChannelButton(object sender, EventArgs e)
        {
            if (!ChannelList.Items.Contains(ChannelNrNUD.Value))
            {
                ChannelList.Items.Add(ChannelNrNUD.Value);
            }
        }

        /// <summary>
        /// The Delete key removes the selected item. Any exception, for example when nothing is
        /// selected, is caught and ignored.
        /// </summary>
        private void OnChannelListKeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Delete)
                {
                    ChannelList.Items.Remove(ChannelList.SelectedItem);
                }
            }
            catch (Exception)
            { //Nothing to do    
            }
        }

        /// <summary>
        /// The designer attaches this handler to the General tab's Click event; its body is empty.
        /// </summary>
        private void GeneralPage_Click(object sender, EventArgs e)
        {

        }
    }
}
