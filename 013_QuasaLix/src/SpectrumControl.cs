/*
 * Provides a modal settings dialog for how a spectrum plot is drawn. It covers page orientation,
 * the legend, line colours, width and smoothing, axis fonts, ticks, grids and labels, auto or
 * fixed scaling limits, and a list of docked channel numbers. Most public properties read and
 * write a control directly, so the controls themselves hold the state, and InitializeComponent
 * must run before any property is touched. Legend and axis fonts are the exception: they live in
 * fields, change only through FontSelectDialog in the click handlers, and are converted to and
 * from ZedGraph FontSpec objects. A caller sets the properties, shows the dialog, and reads them
 * back when the result is OK.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using ZedGraph;
using Label = System.Windows.Forms.Label;

namespace QuasaLix
{
    public class SpectrumControl : Form
    {
        /// <summary>
        /// Dispose releases this container only when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Button OKButt;
        private Button CancelButt;
        private TabControl PropertyTab;
        private TabPage GenerelTab;
        private TabPage AxisTab;

        #region Form member variables
        private GroupBox FormatGB;
        private PictureBox LandscapeImagePB;
        private PictureBox PortraitImagePB;
        private RadioButton LandscapeRB;
        private RadioButton PortraitRB;

        private GroupBox LegendGB;
        private CheckBox LegendHStackCB;
        private Button LegendFontButton;
        private CheckBox LegendVisinleCB;
        /// <summary>
        /// The legend font and colour are held here rather than in a control.
        /// LegendFontButton_Click writes them and LegendFontSpec reads and writes them.
        /// </summary>
        private Font LegendFont;
        private Color LegendFontColor;
        #endregion

        #region Common spectrum settings
        private GroupBox ChromatogramGB;
        private Button Chromatogram4ColorButton;
        private Button Chromatogram3ColorButton;
        private Button Chromatogram2ColorButton;
        private CheckBox ChromatogramHQCB;
        private Button Chromatogram1ColorButton;
        private NumericUpDown ChromatogramLineWidthNUD;
        private Label ChromatogramLineWidthLBL;
        private Label ChromatogramColorLBL;
        private CheckBox ChromatogramSplineCB;
        private Button Chromatogram8ColorButton;
        private Button Chromatogram7ColorButton;
        private Button Chromatogram6ColorButton;
        private Button Chromatogram5ColorButton;
        #endregion

        private TabPage DataTab;
        #region Data tab
        private GroupBox AddChannelGB;
        private Label ChannelLabel;
        private NumericUpDown ChannelNrNUD;
        private Button AddChannelButton;
        private ListBox ChannelList;
        private Label ChannelDockLbl;
        #endregion

        #region AxisTab
        private GroupBox YAxisTB;
        private TextBox YLabelCB;
        private Label label9;
        private CheckBox MajorGridYCB;
        private CheckBox MinorGridYCB;
        private CheckBox YTicInsideCB;
        private CheckBox YTickOutsideCB;
        private CheckBox YAxeVisibleCB;
        private Label YLabelLBL;
        private CheckBox MajorTicInsideYCB;
        private CheckBox MajorTicOutsideYCB;
        private CheckBox MinorTicInsideYCB;
        private CheckBox MinorTicOutsideYCB;

        private GroupBox XAxisGB;
        private TextBox XLabelCB;
        private Label XLabelLBL;
        private CheckBox MajorGridXCB;
        private CheckBox MinorGridXCB;
        private CheckBox XTicInsideCB;
        private CheckBox XTickOutsideCB;
        private CheckBox XAxeVisibleCB;
        private Label AxeWidthLBL;
        private NumericUpDown AxeWidthNUD; 
        #endregion

        /// <summary>
        /// These four fields hold the axis label and axis scale font state in the same way the
        /// legend fields do. Each pair changes together, either from its font dialog or from its
        /// FontSpec setter.
        /// </summary>
        private System.Drawing.Font AxelabelFont;
        private System.Drawing.Color AxeLabeFontColor;
        private System.Drawing.Font AxeScaleFont;
        private System.Drawing.Color AxeScaleColor;
        private Button AxisScalingFontButton;
        private Button AxisLabelFonrButton;

        private GroupBox ScalingGB;
        private Label label13;
        private Label label12;
        private Label label11;
        private Label label10;
        private NumericUpDown MaxYNUD;
        private NumericUpDown MinYNUD;
        private NumericUpDown MaxXNUD;
        private NumericUpDown MinXNUD;
        private RadioButton FixedScaleRB;
        private RadioButton AutoScaleRB;

        private CheckBox ReprocessScaleCB;

        #region Constructors
        /// <summary>
        /// InitializeComponent runs first because the lines below dereference OKButt and
        /// CancelButt, and every public property dereferences a control.
        /// </summary>
        public SpectrumControl()
        {
            InitializeComponent();

            //These are assume to be set by user, so set them defaults they can't be too bad
            LegendFont = new System.Drawing.Font("Arial",10);
            LegendFontColor = Color.Black;
            AxelabelFont = new System.Drawing.Font("Arial", 10);
            AxeLabeFontColor = Color.Black;
            AxeScaleFont = new System.Drawing.Font("Arial", 10);
            AxeScaleColor = Color.Black;

            // Set up for Accept and Cancel buttons
            this.AcceptButton = OKButt;
            // Giving the accept and cancel buttons a DialogResult makes a click, Enter or Esc
            // close a ShowDialog call with OK or Cancel, with no click handler needed.
            this.AcceptButton.DialogResult = DialogResult.OK;
            this.CancelButton = CancelButt;
            this.CancelButton.DialogResult = DialogResult.Cancel;
        }
        #endregion

        #region Event handling functions
        /// <summary>
        /// Seeds the dialog with the current legend font and colour. The fields change only when
        /// the user confirms with OK, so Cancel keeps the previous choice.
        /// </summary>
        private void LegendFontButton_Click(object sender, EventArgs e)
        {
            FontSelectDialog fd = new FontSelectDialog();
            fd.OnlySolidFill = true;
            fd.TextColor = LegendFontColor;
            fd.TextBrush = new SolidBrush(LegendFontColor);
            fd.TextFont = LegendFont;
            if (fd.ShowDialog(this) == DialogResult.OK )
            {
                LegendFont = fd.TextFont;
                LegendFontColor = fd.TextColor;
            }

        }
        #endregion

        #region Common spectrum public properties
        /// <summary>
        /// The getter builds a new FontSpec on every read from the stored Font and colour, with the
        /// fill and border hidden so only the text is drawn. Family, size, bold, italic and
        /// underline are carried over.
        /// </summary>
        public FontSpec LegendFontSpec
        {
            get { FontSpec spec = new FontSpec();
            spec.Family = LegendFont.FontFamily.Name;
            spec.IsAntiAlias = true;
            spec.Fill.IsVisible = false;
            spec.Border.IsVisible = false;
            spec.FontColor = LegendFontColor;
            spec.Size = LegendFont.Size;
            spec.IsItalic = LegendFont.Italic;
            spec.IsBold = LegendFont.Bold;
            spec.IsUnderline = LegendFont.Underline;
            return spec; }
            // GetFont is called with a scale factor of 1 so the stored Font keeps the FontSpec
            // size unscaled. The colour is taken separately because a Font carries none.
            set { LegendFont = value.GetFont(1f);
            LegendFontColor = value.FontColor;}
        }

        public bool IsLegendVisible
        {
            get { return LegendVisinleCB.Checked; }
            set { LegendVisinleCB.Checked = value; }
        }

        public bool IsLegendHStack
        {
            get { return LegendHStackCB.Checked; }
            set { LegendHStackCB.Checked = value; }
        }

        /// <summary>
        /// Orientation is read from the portrait button alone: any state other than portrait
        /// checked counts as landscape.
        /// </summary>
        public bool Landscape
        {
            get 
            {
                if (PortraitRB.Checked) return false;
                return true;
            }
            set 
            {
                // The two buttons are set to opposite states explicitly. For example, value true
                // unchecks PortraitRB and then checks LandscapeRB.
                PortraitRB.Checked = !value;
                LandscapeRB.Checked = !PortraitRB.Checked;

            }
        }

        /// <summary>
        /// Shared click handler for all eight line colour buttons. Each button's BackColor is the
        /// stored colour itself, which SpecColors later reads back.
        /// </summary>
        private void OnColorButtonClicked(object sender, EventArgs e)
        {
            if (sender is Control)
            {
                ColorDialog diag = new ColorDialog();
                // The dialog opens on the button's current colour. On Cancel the colour stays as
                // it was, and the dialog is disposed either way.
                diag.Color = ((Control)sender).BackColor;
                if (diag.ShowDialog(this) == DialogResult.OK)
                {
                    ((Control)sender).BackColor = diag.Color;
                }
                diag.Dispose();
            }
        }

        /// <summary>
        /// The getter always returns 10 colours. Entries 0 to 7 come from the eight buttons and
        /// entries 8 and 9 are fixed red.
        /// </summary>
        public Color[] SpecColors
        {
            get
            {
                Color[] col = new System.Drawing.Color[10];
                col[0] = this.Chromatogram1ColorButton.BackColor;
                col[1] = this.Chromatogram2ColorButton.BackColor;
                col[2] = this.Chromatogram3ColorButton.BackColor;
                col[3] = this.Chromatogram4ColorButton.BackColor;
                col[4] = this.Chromatogram5ColorButton.BackColor;
                col[5] = this.Chromatogram6ColorButton.BackColor;
                col[6] = this.Chromatogram7ColorButton.BackColor;
                col[7] = this.Chromatogram8ColorButton.BackColor;
                col[8] = Color.Red;
                col[9] = Color.Red;
                return col;       
            }
            // Only the first eight entries are applied, and buttons beyond the array's length keep
            // their colour. For example, a 3-element array changes buttons 1 to 3 and leaves 4 to
            // 8 alone, and an empty array changes nothing.
            set
            {
                if (value.Length > 0) this.Chromatogram1ColorButton.BackColor = value[0];
                if (value.Length > 1) this.Chromatogram2ColorButton.BackColor = value[1];
                if (value.Length > 2) this.Chromatogram3ColorButton.BackColor = value[2];
                if (value.Length > 3) this.Chromatogram4ColorButton.BackColor = value[3];
                if (value.Length > 4) this.Chromatogram5ColorButton.BackColor = value[4];
                if (value.Length > 5) this.Chromatogram6ColorButton.BackColor = value[5];
                if (value.Length > 6) this.Chromatogram7ColorButton.BackColor = value[6];
                if (value.Length > 7) this.Chromatogram8ColorButton.BackColor = value[7];
            }
        }

        /// <summary>
        /// The control allows 0.1 to 10 with two decimals and starts at 0.5. Setting a value
        /// outside that range makes NumericUpDown throw ArgumentOutOfRangeException.
        /// </summary>
        public float SpectrumWidth
        {
            get { return (float)this.ChromatogramLineWidthNUD.Value; }
            set {this.ChromatogramLineWidthNUD.Value = (decimal)value; }
        }

        public bool SplineChromatogram
        {
            get { return this.ChromatogramSplineCB.Checked; }
            set { this.ChromatogramSplineCB.Checked = value; }
        }

        public bool HQChromatogram
        {
            get { return this.ChromatogramHQCB.Checked; }
            set { this.ChromatogramHQCB.Checked = value; }
        }

        /// <summary>
        /// The channel number comes from a spinner limited to 0 to 15. It is added only if an equal
        /// item is not already in the list, so clicking twice on 3 gives a single entry.
        /// </summary>
        private void OnAddChannelButton(object sender, EventArgs e)
        {
            int channel = (int)ChannelNrNUD.Value;
            if (!ChannelList.Items.Contains(channel))
            {
                ChannelList.Items.Add(channel);
            }
        }

        /// <summary>
        /// Pressing Delete removes the selected entry. Any exception from the removal, for example
        /// when nothing is selected, is swallowed and the key press does nothing.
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
            {}
        }

        /// <summary>
        /// The getter rebuilds the list on each read.
        /// </summary>
        public List<int> DockedChannels
        {
            get 
            {
                List<int> list = new List<int>();
                for (int i = 0; i < ChannelList.Items.Count; i++)
                {
                   // Items may be boxed ints added by OnAddChannelButton or by the setter, or
                   // strings loaded from resources. Going through ToString lets both kinds parse,
                   // and an item whose text is not an integer makes int.Parse throw.
                   list.Add(int.Parse((ChannelList.Items[i].ToString())));
                }
                return list;
            }
            set 
            {
                // The setter replaces the whole list in the given order and does not check for
                // duplicates.
                ChannelList.Items.Clear();
                for (int i = 0; i < value.Count; i++)
                {
                    ChannelList.Items.Add(value[i]);
                }
            }
        }

        #endregion


        #region Axis setting public properties
        /// <summary>
        /// Works like the legend font handler but for the axis label font pair. The fields change
        /// only on OK.
        /// </summary>
        private void AxisLabelFonrButton_Click(object sender, EventArgs e)
        {
            FontSelectDialog fd = new FontSelectDialog();
            fd.OnlySolidFill = true;
            fd.TextColor = AxeLabeFontColor;
            fd.TextBrush = new SolidBrush(AxeLabeFontColor);
            fd.TextFont = AxelabelFont;
            if (fd.ShowDialog(this) == DialogResult.OK)
            {
                AxelabelFont = fd.TextFont;
                AxeLabeFontColor = fd.TextColor;
            }
        }

        /// <summary>
        /// The same dialog pattern for the axis scale font pair, leaving the fields untouched on
        /// Cancel.
        /// </summary>
        private void AxisScalingFontButton_Click(object sender, EventArgs e)
        {
            FontSelectDialog fd = new FontSelectDialog();
            fd.OnlySolidFill = true;
            fd.TextColor = AxeScaleColor;
            fd.TextBrush = new SolidBrush(AxeScaleColor);
            fd.TextFont = AxeScaleFont;
            if (fd.ShowDialog(this) == DialogResult.OK)
            {
                AxeScaleFont = fd.TextFont;
                AxeScaleColor = fd.TextColor;
            }

        }

        /// <summary>
        /// Builds a fresh text-only FontSpec from the scale font fields on each read. The setter
        /// splits a FontSpec back into a Font, taken at scale factor 1, and a colour.
        /// </summary>
        public FontSpec AxeScaleFontSpec
        {
            get
            {
                FontSpec spec = new FontSpec();
                spec.Family = AxeScaleFont.FontFamily.Name;
                spec.IsAntiAlias = true;
                spec.Fill.IsVisible=false;
                spec.Border.IsVisible = false;
                spec.FontColor = AxeScaleColor;
                spec.Size = AxeScaleFont.Size;
                spec.IsItalic = AxeScaleFont.Italic;
                spec.IsBold = AxeScaleFont.Bold;
                spec.IsUnderline =AxeScaleFont.Underline;
                return spec;
            }
            set
            {
                AxeScaleFont = value.GetFont(1f);
                AxeScaleColor = value.FontColor;
            }
        }
        /// <summary>
        /// Mirrors AxeScaleFontSpec for the axis label font and colour fields.
        /// </summary>
        public FontSpec AxeLabelFontSpec
        {
            get
            {
                FontSpec spec = new FontSpec();
                spec.Family = AxelabelFont.FontFamily.Name;
                spec.IsAntiAlias = true;
                spec.Fill.IsVisible = false;
                spec.Border.IsVisible = false;
                spec.FontColor = AxeLabeFontColor;
                spec.Size = AxelabelFont.Size;
                spec.IsItalic = AxelabelFont.Italic;
                spec.IsBold = AxelabelFont.Bold;
                spec.IsUnderline = AxelabelFont.Underline;
                return spec;
            }
            set
            {
                AxelabelFont = value.GetFont(1f);
                AxeLabeFontColor = value.FontColor;
            }
        }


        /// <summary>
        /// The control has one decimal place, a minimum and start value of 0.1, and the
        /// NumericUpDown default maximum. Out-of-range values throw on set.
        /// </summary>
        public float AxeWidth
        {
            get { return (float)this.AxeWidthNUD.Value; }
            set { this.AxeWidthNUD.Value = (decimal)value; }
        }

        public bool YAxeVisible
        {
            get { return YAxeVisibleCB.Checked; }
            set { YAxeVisibleCB.Checked = value; }
        }

        public bool YTickOutside
        {
            get { return this.YTickOutsideCB.Checked; }
            set { this.YTickOutsideCB.Checked = value; }
        }

        public bool YTicInside
        {
            get { return this.YTicInsideCB.Checked; }
            set { this.YTicInsideCB.Checked = value; }
        }

        public bool MinorGridY
        {
            get { return this.MinorGridYCB.Checked; }
            set { this.MinorGridYCB.Checked = value; }
        }

        public bool MajorGridY
        {
            get { return this.MajorGridYCB.Checked; }
            set { this.MajorGridYCB.Checked = value; }
        }

        public string YLabel
        {
            get { return this.YLabelCB.Text; }
            set { this.YLabelCB.Text = value; }
        }

        public bool XAxeVisible
        {
            get { return XAxeVisibleCB.Checked; }
            set { XAxeVisibleCB.Checked = value; }
        }

        public bool XTickOutside
        {
            get { return this.XTickOutsideCB.Checked; }
            set { this.XTickOutsideCB.Checked = value; }
        }

        public bool XTicInside
        {
            get { return this.XTicInsideCB.Checked; }
            set { this.XTicInsideCB.Checked = value; }
        }

        public bool MinorGridX
        {
            get { return this.MinorGridXCB.Checked; }
            set { this.MinorGridXCB.Checked = value; }
        }

        public bool MajorGridX
        {
            get { return this.MajorGridXCB.Checked; }
            set { this.MajorGridXCB.Checked = value; }
        }

        public string XLabel
        {
            get { return this.XLabelCB.Text; }
            set { this.XLabelCB.Text = value; }
        }

        #endregion

        #region Scaling

        /// <summary>
        /// Wired to CheckedChanged on both scaling radio buttons. The four limit spinners can be
        /// edited only while fixed scaling is chosen.
        /// </summary>
        private void OnScalingChanged(object sender, EventArgs e)
        {
            this.MinXNUD.Enabled = this.FixedScaleRB.Checked;
            this.MaxXNUD.Enabled = this.FixedScaleRB.Checked;
            this.MinYNUD.Enabled = this.FixedScaleRB.Checked;
            this.MaxYNUD.Enabled = this.FixedScaleRB.Checked;
        }

        /// <summary>
        /// Auto scaling is reported only when AutoScaleRB is checked; every other state maps to
        /// FixedScale.
        /// </summary>
        public QuasaLix.ReportSpectrum.SpectrumScalingMode ScaleMode
        {
            get
            {
                if (AutoScaleRB.Checked) return QuasaLix.ReportSpectrum.SpectrumScalingMode.AutoScale;
                return QuasaLix.ReportSpectrum.SpectrumScalingMode.FixedScale;
            }
            set 
            {
                // Both buttons are set explicitly. Each change raises CheckedChanged, which runs
                // OnScalingChanged and enables or disables the limit spinners to match.
                if (value == QuasaLix.ReportSpectrum.SpectrumScalingMode.AutoScale)
                {
                    AutoScaleRB.Checked = true;
                    FixedScaleRB.Checked = false;
                }
                else
                {
                    AutoScaleRB.Checked = false;
                    FixedScaleRB.Checked = true;
                }
                 
            }
        }

        /// <summary>
        /// All four limit spinners allow -10,000,000 to 10,000,000. Nothing here checks that a
        /// minimum is below its maximum.
        /// </summary>
        public float FixedScaleXMin
        {
            get { return (float)this.MinXNUD.Value; }
            set { this.MinXNUD.Value = (decimal)value; }
        }

        public float FixedScaleXMax
        {
            get { return (float)this.MaxXNUD.Value; }
            set { this.MaxXNUD.Value = (decimal)value;}
        }

        public float FixedScaleYMin
        {
            get { return (float)this.MinYNUD.Value; }
            set { this.MinYNUD.Value = (decimal)value; }
        }

        public float FixedScaleYMax
        {
            get { return (float)this.MaxYNUD.Value; }
            set { this.MaxYNUD.Value = (decimal)value; }
        }
        public bool AcceptsReprocessScaling
        {
            get { return ReprocessScaleCB.Checked; }
            set { ReprocessScaleCB.Checked = value; }
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Disposes the designer container when disposing explicitly and then lets Form release its
        /// own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every control, fills captions and layout from the form's resources, and wires
        /// the event handlers. It also sets the starting state: portrait, legend visible, spline
        /// and HQ on, all colour buttons black, auto scaling, inward and outward ticks checked on
        /// both axes, and a channel spinner of 0 to 15 starting at 1.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpectrumControl));
            this.OKButt = new System.Windows.Forms.Button();
            this.CancelButt = new System.Windows.Forms.Button();
            this.PropertyTab = new System.Windows.Forms.TabControl();
            this.GenerelTab = new System.Windows.Forms.TabPage();
            this.ScalingGB = new System.Windows.Forms.GroupBox();
            this.ReprocessScaleCB = new System.Windows.Forms.CheckBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.MaxYNUD = new System.Windows.Forms.NumericUpDown();
            this.MinYNUD = new System.Windows.Forms.NumericUpDown();
            this.MaxXNUD = new System.Windows.Forms.NumericUpDown();
            this.MinXNUD = new System.Windows.Forms.NumericUpDown();
            this.FixedScaleRB = new System.Windows.Forms.RadioButton();
            this.AutoScaleRB = new System.Windows.Forms.RadioButton();
            this.ChromatogramGB = new System.Windows.Forms.GroupBox();
            this.Chromatogram8ColorButton = new System.Windows.Forms.Button();
            this.Chromatogram7ColorButton = new System.Windows.Forms.Button();
            this.Chromatogram6ColorButton = new System.Windows.Forms.Button();
            this.Chromatogram5ColorButton = new System.Windows.Forms.Button();
            this.Chromatogram4ColorButton = new System.Windows.Forms.Button();
            this.Chromatogram3ColorButton = new System.Windows.Forms.Button();
            this.Chromatogram2ColorButton = new System.Windows.Forms.Button();
            this.ChromatogramHQCB = new System.Windows.Forms.CheckBox();
            this.Chromatogram1ColorButton = new System.Windows.Forms.Button();
            this.ChromatogramLineWidthNUD = new System.Windows.Forms.NumericUpDown();
            this.ChromatogramLineWidthLBL = new System.Windows.Forms.Label();
            this.ChromatogramColorLBL = new System.Windows.Forms.Label();
            this.ChromatogramSplineCB = new System.Windows.Forms.CheckBox();
            this.LegendGB = new System.Windows.Forms.GroupBox();
            this.LegendHStackCB = new System.Windows.Forms.CheckBox();
            this.LegendFontButton = new System.Windows.Forms.Button();
            this.LegendVisinleCB = new System.Windows.Forms.CheckBox();
            this.FormatGB = new System.Windows.Forms.GroupBox();
            this.LandscapeImagePB = new System.Windows.Forms.PictureBox();
            this.PortraitImagePB = new System.Windows.Forms.PictureBox();
            this.LandscapeRB = new System.Windows.Forms.RadioButton();
            this.PortraitRB = new System.Windows.Forms.RadioButton();
            this.AxisTab = new System.Windows.Forms.TabPage();
            this.AxeWidthLBL = new System.Windows.Forms.Label();
            this.AxeWidthNUD = new System.Windows.Forms.NumericUpDown();
            this.AxisScalingFontButton = new System.Windows.Forms.Button();
            this.AxisLabelFonrButton = new System.Windows.Forms.Button();
            this.XAxisGB = new System.Windows.Forms.GroupBox();
            this.XLabelCB = new System.Windows.Forms.TextBox();
            this.XLabelLBL = new System.Windows.Forms.Label();
            this.MajorGridXCB = new System.Windows.Forms.CheckBox();
            this.MinorGridXCB = new System.Windows.Forms.CheckBox();
            this.XTicInsideCB = new System.Windows.Forms.CheckBox();
            this.XTickOutsideCB = new System.Windows.Forms.CheckBox();
            this.XAxeVisibleCB = new System.Windows.Forms.CheckBox();
            this.YAxisTB = new System.Windows.Forms.GroupBox();
            this.YLabelCB = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.MajorGridYCB = new System.Windows.Forms.CheckBox();
            this.MinorGridYCB = new System.Windows.Forms.CheckBox();
            this.YTicInsideCB = new System.Windows.Forms.CheckBox();
            this.YTickOutsideCB = new System.Windows.Forms.CheckBox();
            this.YAxeVisibleCB = new System.Windows.Forms.CheckBox();
            this.DataTab = new System.Windows.Forms.TabPage();
            this.AddChannelGB = new System.Windows.Forms.GroupBox();
            this.ChannelLabel = new System.Windows.Forms.Label();
            this.ChannelNrNUD = new System.Windows.Forms.NumericUpDown();
            this.AddChannelButton = new System.Windows.Forms.Button();
            this.ChannelList = new System.Windows.Forms.ListBox();
            this.ChannelDockLbl = new System.Windows.Forms.Label();
            this.YLabelLBL = new System.Windows.Forms.Label();
            this.MajorTicInsideYCB = new System.Windows.Forms.CheckBox();
            this.MajorTicOutsideYCB = new System.Windows.Forms.CheckBox();
            this.MinorTicInsideYCB = new System.Windows.Forms.CheckBox();
            this.MinorTicOutsideYCB = new System.Windows.Forms.CheckBox();
            System.Windows.Forms.Label label4 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label3 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label5 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label6 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label7 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label8 = new System.Windows.Forms.Label();
            this.PropertyTab.SuspendLayout();
            this.GenerelTab.SuspendLayout();
            this.ScalingGB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MaxYNUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MinYNUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MaxXNUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MinXNUD)).BeginInit();
            this.ChromatogramGB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ChromatogramLineWidthNUD)).BeginInit();
            this.LegendGB.SuspendLayout();
            this.FormatGB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LandscapeImagePB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PortraitImagePB)).BeginInit();
            this.AxisTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AxeWidthNUD)).BeginInit();
            this.XAxisGB.SuspendLayout();
            this.YAxisTB.SuspendLayout();
            this.DataTab.SuspendLayout();
            this.AddChannelGB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ChannelNrNUD)).BeginInit();
            this.SuspendLayout();
            // 
            // OKButt
            // 
            resources.ApplyResources(this.OKButt, "OKButt");
            this.OKButt.Name = "OKButt";
            this.OKButt.UseVisualStyleBackColor = true;
            // 
            // CancelButt
            // 
            resources.ApplyResources(this.CancelButt, "CancelButt");
            this.CancelButt.Name = "CancelButt";
            this.CancelButt.UseVisualStyleBackColor = true;
            // 
            // PropertyTab
            // 
            resources.ApplyResources(this.PropertyTab, "PropertyTab");
            this.PropertyTab.Controls.Add(this.GenerelTab);
            this.PropertyTab.Controls.Add(this.AxisTab);
            this.PropertyTab.Controls.Add(this.DataTab);
            this.PropertyTab.Name = "PropertyTab";
            this.PropertyTab.SelectedIndex = 0;
            // 
            // GenerelTab
            // 
            resources.ApplyResources(this.GenerelTab, "GenerelTab");
            this.GenerelTab.Controls.Add(this.ScalingGB);
            this.GenerelTab.Controls.Add(this.ChromatogramGB);
            this.GenerelTab.Controls.Add(this.LegendGB);
            this.GenerelTab.Controls.Add(this.FormatGB);
            this.GenerelTab.Name = "GenerelTab";
            this.GenerelTab.UseVisualStyleBackColor = true;
            // 
            // ScalingGB
            // 
            resources.ApplyResources(this.ScalingGB, "ScalingGB");
            this.ScalingGB.Controls.Add(this.ReprocessScaleCB);
            this.ScalingGB.Controls.Add(this.label13);
            this.ScalingGB.Controls.Add(this.label12);
            this.ScalingGB.Controls.Add(this.label11);
            this.ScalingGB.Controls.Add(this.label10);
            this.ScalingGB.Controls.Add(this.MaxYNUD);
            this.ScalingGB.Controls.Add(this.MinYNUD);
            this.ScalingGB.Controls.Add(this.MaxXNUD);
            this.ScalingGB.Controls.Add(this.MinXNUD);
            this.ScalingGB.Controls.Add(this.FixedScaleRB);
            this.ScalingGB.Controls.Add(this.AutoScaleRB);
            this.ScalingGB.Name = "ScalingGB";
            this.ScalingGB.TabStop = false;
            // 
            // ReprocessScaleCB
            // 
            resources.ApplyResources(this.ReprocessScaleCB, "ReprocessScaleCB");
            this.ReprocessScaleCB.Name = "ReprocessScaleCB";
            this.ReprocessScaleCB.UseVisualStyleBackColor = true;
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // MaxYNUD
            // 
            resources.ApplyResources(this.MaxYNUD, "MaxYNUD");
            this.MaxYNUD.Maximum = new decimal(new int[] {
            10000000,
            0,
            0,
            0});
            this.MaxYNUD.Minimum = new decimal(new int[] {
            10000000,
            0,
            0,
            -2147483648});
            this.MaxYNUD.Name = "MaxYNUD";
            // 
            // MinYNUD
            // 
            resources.ApplyResources(this.MinYNUD, "MinYNUD");
            this.MinYNUD.Maximum = new decimal(new int[] {
            10000000,
            0,
            0,
            0});
            this.MinYNUD.Minimum = new decimal(new int[] {
            10000000,
            0,
            0,
            -2147483648});
            this.MinYNUD.Name = "MinYNUD";
            // 
            // MaxXNUD
            // 
            resources.ApplyResources(this.MaxXNUD, "MaxXNUD");
            this.MaxXNUD.Maximum = new decimal(new int[] {
            10000000,
            0,
            0,
            0});
            this.MaxXNUD.Minimum = new decimal(new int[] {
            10000000,
            0,
            0,
            -2147483648});
            this.MaxXNUD.Name = "MaxXNUD";
            // 
            // MinXNUD
            // 
            resources.ApplyResources(this.MinXNUD, "MinXNUD");
            this.MinXNUD.Maximum = new decimal(new int[] {
            10000000,
            0,
            0,
            0});
            this.MinXNUD.Minimum = new decimal(new int[] {
            10000000,
            0,
            0,
            -2147483648});
            this.MinXNUD.Name = "MinXNUD";
            // 
            // FixedScaleRB
            // 
            resources.ApplyResources(this.FixedScaleRB, "FixedScaleRB");
            this.FixedScaleRB.Name = "FixedScaleRB";
            this.FixedScaleRB.UseVisualStyleBackColor = true;
            this.FixedScaleRB.CheckedChanged += new System.EventHandler(this.OnScalingChanged);
            // 
            // AutoScaleRB
            // 
            resources.ApplyResources(this.AutoScaleRB, "AutoScaleRB");
            this.AutoScaleRB.Checked = true;
            this.AutoScaleRB.Name = "AutoScaleRB";
            this.AutoScaleRB.TabStop = true;
            this.AutoScaleRB.UseVisualStyleBackColor = true;
            this.AutoScaleRB.CheckedChanged += new System.EventHandler(this.OnScalingChanged);
            // 
            // ChromatogramGB
            // 
            resources.ApplyResources(this.ChromatogramGB, "ChromatogramGB");
            this.ChromatogramGB.Controls.Add(label5);
            this.ChromatogramGB.Controls.Add(label6);
            this.ChromatogramGB.Controls.Add(label7);
            this.ChromatogramGB.Controls.Add(label8);
            this.ChromatogramGB.Controls.Add(this.Chromatogram8ColorButton);
            this.ChromatogramGB.Controls.Add(this.Chromatogram7ColorButton);
            this.ChromatogramGB.Controls.Add(this.Chromatogram6ColorButton);
            this.ChromatogramGB.Controls.Add(this.Chromatogram5ColorButton);
            this.ChromatogramGB.Controls.Add(label4);
            this.ChromatogramGB.Controls.Add(label3);
            this.ChromatogramGB.Controls.Add(label2);
            this.ChromatogramGB.Controls.Add(label1);
            this.ChromatogramGB.Controls.Add(this.Chromatogram4ColorButton);
            this.ChromatogramGB.Controls.Add(this.Chromatogram3ColorButton);
            this.ChromatogramGB.Controls.Add(this.Chromatogram2ColorButton);
            this.ChromatogramGB.Controls.Add(this.ChromatogramHQCB);
            this.ChromatogramGB.Controls.Add(this.Chromatogram1ColorButton);
            this.ChromatogramGB.Controls.Add(this.ChromatogramLineWidthNUD);
            this.ChromatogramGB.Controls.Add(this.ChromatogramLineWidthLBL);
            this.ChromatogramGB.Controls.Add(this.ChromatogramColorLBL);
            this.ChromatogramGB.Controls.Add(this.ChromatogramSplineCB);
            this.ChromatogramGB.Name = "ChromatogramGB";
            this.ChromatogramGB.TabStop = false;
            // 
            // Chromatogram8ColorButton
            // 
            resources.ApplyResources(this.Chromatogram8ColorButton, "Chromatogram8ColorButton");
            this.Chromatogram8ColorButton.BackColor = System.Drawing.Color.Black;
            this.Chromatogram8ColorButton.Name = "Chromatogram8ColorButton";
            this.Chromatogram8ColorButton.UseVisualStyleBackColor = false;
            this.Chromatogram8ColorButton.Click += new System.EventHandler(this.OnColorButtonClicked);
            // 
            // Chromatogram7ColorButton
            // 
            resources.ApplyResources(this.Chromatogram7ColorButton, "Chromatogram7ColorButton");
            this.Chromatogram7ColorButton.BackColor = System.Drawing.Color.Black;
            this.Chromatogram7ColorButton.Name = "Chromatogram7ColorButton";
            this.Chromatogram7ColorButton.UseVisualStyleBackColor = false;
            this.Chromatogram7ColorButton.Click += new System.EventHandler(this.OnColorButtonClicked);
            // 
            // Chromatogram6ColorButton
            // 
            resources.ApplyResources(this.Chromatogram6ColorButton, "Chromatogram6ColorButton");
            this.Chromatogram6ColorButton.BackColor = System.Drawing.Color.Black;
            this.Chromatogram6ColorButton.Name = "Chromatogram6ColorButton";
            this.Chromatogram6ColorButton.UseVisualStyleBackColor = false;
            this.Chromatogram6ColorButton.Click += new System.EventHandler(this.OnColorButtonClicked);
            // 
            // Chromatogram5ColorButton
            // 
            resources.ApplyResources(this.Chromatogram5ColorButton, "Chromatogram5ColorButton");
            this.Chromatogram5ColorButton.BackColor = System.Drawing.Color.Black;
            this.Chromatogram5ColorButton.Name = "Chromatogram5ColorButton";
            this.Chromatogram5ColorButton.UseVisualStyleBackColor = false;
            this.Chromatogram5ColorButton.Click += new System.EventHandler(this.OnColorButtonClicked);
            // 
            // Chromatogram4ColorButton
            // 
            resources.ApplyResources(this.Chromatogram4ColorButton, "Chromatogram4ColorButton");
            this.Chromatogram4ColorButton.BackColor = System.Drawing.Color.Black;
            this.Chromatogram4ColorButton.Name = "Chromatogram4ColorButton";
            this.Chromatogram4ColorButton.UseVisualStyleBackColor = false;
            this.Chromatogram4ColorButton.Click += new System.EventHandler(this.OnColorButtonClicked);
            // 
            // Chromatogram3ColorButton
            // 
            resources.ApplyResources(this.Chromatogram3ColorButton, "Chromatogram3ColorButton");
            this.Chromatogram3ColorButton.BackColor = System.Drawing.Color.Black;
            this.Chromatogram3ColorButton.Name = "Chromatogram3ColorButton";
            this.Chromatogram3ColorButton.UseVisualStyleBackColor = false;
            this.Chromatogram3ColorButton.Click += new System.EventHandler(this.OnColorButtonClicked);
            // 
            // Chromatogram2ColorButton
            // 
            resources.ApplyResources(this.Chromatogram2ColorButton, "Chromatogram2ColorButton");
            this.Chromatogram2ColorButton.BackColor = System.Drawing.Color.Black;
            this.Chromatogram2ColorButton.Name = "Chromatogram2ColorButton";
            this.Chromatogram2ColorButton.UseVisualStyleBackColor = false;
            this.Chromatogram2ColorButton.Click += new System.EventHandler(this.OnColorButtonClicked);
            // 
            // ChromatogramHQCB
            // 
            resources.ApplyResources(this.ChromatogramHQCB, "ChromatogramHQCB");
            this.ChromatogramHQCB.Checked = true;
            this.ChromatogramHQCB.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ChromatogramHQCB.Name = "ChromatogramHQCB";
            this.ChromatogramHQCB.UseVisualStyleBackColor = true;
            // 
            // Chromatogram1ColorButton
            // 
            resources.ApplyResources(this.Chromatogram1ColorButton, "Chromatogram1ColorButton");
            this.Chromatogram1ColorButton.BackColor = System.Drawing.Color.Black;
            this.Chromatogram1ColorButton.Name = "Chromatogram1ColorButton";
            this.Chromatogram1ColorButton.UseVisualStyleBackColor = false;
            this.Chromatogram1ColorButton.Click += new System.EventHandler(this.OnColorButtonClicked);
            // 
            // ChromatogramLineWidthNUD
            // 
            resources.ApplyResources(this.ChromatogramLineWidthNUD, "ChromatogramLineWidthNUD");
            this.ChromatogramLineWidthNUD.DecimalPlaces = 2;
            this.ChromatogramLineWidthNUD.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.ChromatogramLineWidthNUD.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.ChromatogramLineWidthNUD.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.ChromatogramLineWidthNUD.Name = "ChromatogramLineWidthNUD";
            this.ChromatogramLineWidthNUD.Value = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            // 
            // ChromatogramLineWidthLBL
            // 
            resources.ApplyResources(this.ChromatogramLineWidthLBL, "ChromatogramLineWidthLBL");
            this.ChromatogramLineWidthLBL.Name = "ChromatogramLineWidthLBL";
            // 
            // ChromatogramColorLBL
            // 
            resources.ApplyResources(this.ChromatogramColorLBL, "ChromatogramColorLBL");
            this.ChromatogramColorLBL.Name = "ChromatogramColorLBL";
            // 
            // ChromatogramSplineCB
            // 
            resources.ApplyResources(this.ChromatogramSplineCB, "ChromatogramSplineCB");
            this.ChromatogramSplineCB.Checked = true;
            this.ChromatogramSplineCB.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ChromatogramSplineCB.Name = "ChromatogramSplineCB";
            this.ChromatogramSplineCB.UseVisualStyleBackColor = true;
            // 
            // LegendGB
            // 
            resources.ApplyResources(this.LegendGB, "LegendGB");
            this.LegendGB.Controls.Add(this.LegendHStackCB);
            this.LegendGB.Controls.Add(this.LegendFontButton);
            this.LegendGB.Controls.Add(this.LegendVisinleCB);
            this.LegendGB.Name = "LegendGB";
            this.LegendGB.TabStop = false;
            // 
            // LegendHStackCB
            // 
            resources.ApplyResources(this.LegendHStackCB, "LegendHStackCB");
            this.LegendHStackCB.Name = "LegendHStackCB";
            this.LegendHStackCB.UseVisualStyleBackColor = true;
            // 
            // LegendFontButton
            // 
            resources.ApplyResources(this.LegendFontButton, "LegendFontButton");
            this.LegendFontButton.Name = "LegendFontButton";
            this.LegendFontButton.UseVisualStyleBackColor = true;
            this.LegendFontButton.Click += new System.EventHandler(this.LegendFontButton_Click);
            // 
            // LegendVisinleCB
            // 
            resources.ApplyResources(this.LegendVisinleCB, "LegendVisinleCB");
            this.LegendVisinleCB.Checked = true;
            this.LegendVisinleCB.CheckState = System.Windows.Forms.CheckState.Checked;
            this.LegendVisinleCB.Name = "LegendVisinleCB";
            this.LegendVisinleCB.UseVisualStyleBackColor = true;
            // 
            // FormatGB
            // 
            resources.ApplyResources(this.FormatGB, "FormatGB");
            this.FormatGB.Controls.Add(this.LandscapeImagePB);
            this.FormatGB.Controls.Add(this.PortraitImagePB);
            this.FormatGB.Controls.Add(this.LandscapeRB);
            this.FormatGB.Controls.Add(this.PortraitRB);
            this.FormatGB.Name = "FormatGB";
            this.FormatGB.TabStop = false;
            // 
            // LandscapeImagePB
            // 
            resources.ApplyResources(this.LandscapeImagePB, "LandscapeImagePB");
            this.LandscapeImagePB.Image = global::QuasaLix.Properties.Resources.Landscape;
            this.LandscapeImagePB.Name = "LandscapeImagePB";
            this.LandscapeImagePB.TabStop = false;
            // 
            // PortraitImagePB
            // 
            resources.ApplyResources(this.PortraitImagePB, "PortraitImagePB");
            this.PortraitImagePB.Image = global::QuasaLix.Properties.Resources.NormalLayout;
            this.PortraitImagePB.Name = "PortraitImagePB";
            this.PortraitImagePB.TabStop = false;
            // 
            // LandscapeRB
            // 
            resources.ApplyResources(this.LandscapeRB, "LandscapeRB");
            this.LandscapeRB.Name = "LandscapeRB";
            this.LandscapeRB.UseVisualStyleBackColor = true;
            // 
            // PortraitRB
            // 
            resources.ApplyResources(this.PortraitRB, "PortraitRB");
            this.PortraitRB.Checked = true;
            this.PortraitRB.Name = "PortraitRB";
            this.PortraitRB.TabStop = true;
            this.PortraitRB.UseVisualStyleBackColor = true;
            // 
            // AxisTab
            // 
            resources.ApplyResources(this.AxisTab, "AxisTab");
            this.AxisTab.Controls.Add(this.AxeWidthLBL);
            this.AxisTab.Controls.Add(this.AxeWidthNUD);
            this.AxisTab.Controls.Add(this.AxisScalingFontButton);
            this.AxisTab.Controls.Add(this.AxisLabelFonrButton);
            this.AxisTab.Controls.Add(this.XAxisGB);
            this.AxisTab.Controls.Add(this.YAxisTB);
            this.AxisTab.Name = "AxisTab";
            this.AxisTab.UseVisualStyleBackColor = true;
            // 
            // AxeWidthLBL
            // 
            resources.ApplyResources(this.AxeWidthLBL, "AxeWidthLBL");
            this.AxeWidthLBL.Name = "AxeWidthLBL";
            // 
            // AxeWidthNUD
            // 
            resources.ApplyResources(this.AxeWidthNUD, "AxeWidthNUD");
            this.AxeWidthNUD.DecimalPlaces = 1;
            this.AxeWidthNUD.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.AxeWidthNUD.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.AxeWidthNUD.Name = "AxeWidthNUD";
            this.AxeWidthNUD.Value = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            // 
            // AxisScalingFontButton
            // 
            resources.ApplyResources(this.AxisScalingFontButton, "AxisScalingFontButton");
            this.AxisScalingFontButton.Name = "AxisScalingFontButton";
            this.AxisScalingFontButton.UseVisualStyleBackColor = true;
            this.AxisScalingFontButton.Click += new System.EventHandler(this.AxisScalingFontButton_Click);
            // 
            // AxisLabelFonrButton
            // 
            resources.ApplyResources(this.AxisLabelFonrButton, "AxisLabelFonrButton");
            this.AxisLabelFonrButton.Name = "AxisLabelFonrButton";
            this.AxisLabelFonrButton.UseVisualStyleBackColor = true;
            this.AxisLabelFonrButton.Click += new System.EventHandler(this.AxisLabelFonrButton_Click);
            // 
            // XAxisGB
            // 
            resources.ApplyResources(this.XAxisGB, "XAxisGB");
            this.XAxisGB.Controls.Add(this.XLabelCB);
            this.XAxisGB.Controls.Add(this.XLabelLBL);
            this.XAxisGB.Controls.Add(this.MajorGridXCB);
            this.XAxisGB.Controls.Add(this.MinorGridXCB);
            this.XAxisGB.Controls.Add(this.XTicInsideCB);
            this.XAxisGB.Controls.Add(this.XTickOutsideCB);
            this.XAxisGB.Controls.Add(this.XAxeVisibleCB);
            this.XAxisGB.Name = "XAxisGB";
            this.XAxisGB.TabStop = false;
            // 
            // XLabelCB
            // 
            resources.ApplyResources(this.XLabelCB, "XLabelCB");
            this.XLabelCB.Name = "XLabelCB";
            // 
            // XLabelLBL
            // 
            resources.ApplyResources(this.XLabelLBL, "XLabelLBL");
            this.XLabelLBL.Name = "XLabelLBL";
            // 
            // MajorGridXCB
            // 
            resources.ApplyResources(this.MajorGridXCB, "MajorGridXCB");
            this.MajorGridXCB.Name = "MajorGridXCB";
            this.MajorGridXCB.UseVisualStyleBackColor = true;
            // 
            // MinorGridXCB
            // 
            resources.ApplyResources(this.MinorGridXCB, "MinorGridXCB");
            this.MinorGridXCB.Name = "MinorGridXCB";
            this.MinorGridXCB.UseVisualStyleBackColor = true;
            // 
            // XTicInsideCB
            // 
            resources.ApplyResources(this.XTicInsideCB, "XTicInsideCB");
            this.XTicInsideCB.Checked = true;
            this.XTicInsideCB.CheckState = System.Windows.Forms.CheckState.Checked;
            this.XTicInsideCB.Name = "XTicInsideCB";
            this.XTicInsideCB.UseVisualStyleBackColor = true;
            // 
            // XTickOutsideCB
            // 
            resources.ApplyResources(this.XTickOutsideCB, "XTickOutsideCB");
            this.XTickOutsideCB.Checked = true;
            this.XTickOutsideCB.CheckState = System.Windows.Forms.CheckState.Checked;
            this.XTickOutsideCB.Name = "XTickOutsideCB";
            this.XTickOutsideCB.UseVisualStyleBackColor = true;
            // 
            // XAxeVisibleCB
            // 
            resources.ApplyResources(this.XAxeVisibleCB, "XAxeVisibleCB");
            this.XAxeVisibleCB.Checked = true;
            this.XAxeVisibleCB.CheckState = System.Windows.Forms.CheckState.Checked;
            this.XAxeVisibleCB.Name = "XAxeVisibleCB";
            this.XAxeVisibleCB.UseVisualStyleBackColor = true;
            // 
            // YAxisTB
            // 
            resources.ApplyResources(this.YAxisTB, "YAxisTB");
            this.YAxisTB.Controls.Add(this.YLabelCB);
            this.YAxisTB.Controls.Add(this.label9);
            this.YAxisTB.Controls.Add(this.MajorGridYCB);
            this.YAxisTB.Controls.Add(this.MinorGridYCB);
            this.YAxisTB.Controls.Add(this.YTicInsideCB);
            this.YAxisTB.Controls.Add(this.YTickOutsideCB);
            this.YAxisTB.Controls.Add(this.YAxeVisibleCB);
            this.YAxisTB.Name = "YAxisTB";
            this.YAxisTB.TabStop = false;
            // 
            // YLabelCB
            // 
            resources.ApplyResources(this.YLabelCB, "YLabelCB");
            this.YLabelCB.Name = "YLabelCB";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // MajorGridYCB
            // 
            resources.ApplyResources(this.MajorGridYCB, "MajorGridYCB");
            this.MajorGridYCB.Name = "MajorGridYCB";
            this.MajorGridYCB.UseVisualStyleBackColor = true;
            // 
            // MinorGridYCB
            // 
            resources.ApplyResources(this.MinorGridYCB, "MinorGridYCB");
            this.MinorGridYCB.Name = "MinorGridYCB";
            this.MinorGridYCB.UseVisualStyleBackColor = true;
            // 
            // YTicInsideCB
            // 
            resources.ApplyResources(this.YTicInsideCB, "YTicInsideCB");
            this.YTicInsideCB.Checked = true;
            this.YTicInsideCB.CheckState = System.Windows.Forms.CheckState.Checked;
            this.YTicInsideCB.Name = "YTicInsideCB";
            this.YTicInsideCB.UseVisualStyleBackColor = true;
            // 
            // YTickOutsideCB
            // 
            resources.ApplyResources(this.YTickOutsideCB, "YTickOutsideCB");
            this.YTickOutsideCB.Checked = true;
            this.YTickOutsideCB.CheckState = System.Windows.Forms.CheckState.Checked;
            this.YTickOutsideCB.Name = "YTickOutsideCB";
            this.YTickOutsideCB.UseVisualStyleBackColor = true;
            // 
            // YAxeVisibleCB
            // 
            resources.ApplyResources(this.YAxeVisibleCB, "YAxeVisibleCB");
            this.YAxeVisibleCB.Checked = true;
            this.YAxeVisibleCB.CheckState = System.Windows.Forms.CheckState.Checked;
            this.YAxeVisibleCB.Name = "YAxeVisibleCB";
            this.YAxeVisibleCB.UseVisualStyleBackColor = true;
            // 
            // DataTab
            // 
            resources.ApplyResources(this.DataTab, "DataTab");
            this.DataTab.Controls.Add(this.AddChannelGB);
            this.DataTab.Controls.Add(this.ChannelList);
            this.DataTab.Controls.Add(this.ChannelDockLbl);
            this.DataTab.Name = "DataTab";
            this.DataTab.UseVisualStyleBackColor = true;
            // 
            // AddChannelGB
            // 
            resources.ApplyResources(this.AddChannelGB, "AddChannelGB");
            this.AddChannelGB.Controls.Add(this.ChannelLabel);
            this.AddChannelGB.Controls.Add(this.ChannelNrNUD);
            this.AddChannelGB.Controls.Add(this.AddChannelButton);
            this.AddChannelGB.Name = "AddChannelGB";
            this.AddChannelGB.TabStop = false;
            // 
            // ChannelLabel
            // 
            resources.ApplyResources(this.ChannelLabel, "ChannelLabel");
            this.ChannelLabel.Name = "ChannelLabel";
            // 
            // ChannelNrNUD
            // 
            resources.ApplyResources(this.ChannelNrNUD, "ChannelNrNUD");
            this.ChannelNrNUD.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.ChannelNrNUD.Name = "ChannelNrNUD";
            this.ChannelNrNUD.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // AddChannelButton
            // 
            resources.ApplyResources(this.AddChannelButton, "AddChannelButton");
            this.AddChannelButton.Name = "AddChannelButton";
            this.AddChannelButton.UseVisualStyleBackColor = true;
            this.AddChannelButton.Click += new System.EventHandler(this.OnAddChannelButton);
            // 
            // ChannelList
            // 
            resources.ApplyResources(this.ChannelList, "ChannelList");
            this.ChannelList.FormattingEnabled = true;
            this.ChannelList.Items.AddRange(new object[] {
            resources.GetString("ChannelList.Items")});
            this.ChannelList.Name = "ChannelList";
            this.ChannelList.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnChannelListKeyUp);
            // 
            // ChannelDockLbl
            // 
            resources.ApplyResources(this.ChannelDockLbl, "ChannelDockLbl");
            this.ChannelDockLbl.Name = "ChannelDockLbl";
            // 
            // YLabelLBL
            // 
            resources.ApplyResources(this.YLabelLBL, "YLabelLBL");
            this.YLabelLBL.Name = "YLabelLBL";
            // 
            // MajorTicInsideYCB
            // 
            resources.ApplyResources(this.MajorTicInsideYCB, "MajorTicInsideYCB");
            this.MajorTicInsideYCB.Checked = true;
            this.MajorTicInsideYCB.CheckState = System.Windows.Forms.CheckState.Checked;
            this.MajorTicInsideYCB.Name = "MajorTicInsideYCB";
            this.MajorTicInsideYCB.UseVisualStyleBackColor = true;
            // 
            // MajorTicOutsideYCB
            // 
            resources.ApplyResources(this.MajorTicOutsideYCB, "MajorTicOutsideYCB");
            this.MajorTicOutsideYCB.Checked = true;
            this.MajorTicOutsideYCB.CheckState = System.Windows.Forms.CheckState.Checked;
            this.MajorTicOutsideYCB.Name = "MajorTicOutsideYCB";
            this.MajorTicOutsideYCB.UseVisualStyleBackColor = true;
            // 
            // MinorTicInsideYCB
            // 
            resources.ApplyResources(this.MinorTicInsideYCB, "MinorTicInsideYCB");
            this.MinorTicInsideYCB.Checked = true;
            this.MinorTicInsideYCB.CheckState = System.Windows.Forms.CheckState.Checked;
            this.MinorTicInsideYCB.Name = "MinorTicInsideYCB";
            this.MinorTicInsideYCB.UseVisualStyleBackColor = true;
            // 
            // MinorTicOutsideYCB
            // 
            resources.ApplyResources(this.MinorTicOutsideYCB, "MinorTicOutsideYCB");
            this.MinorTicOutsideYCB.Checked = true;
            this.MinorTicOutsideYCB.CheckState = System.Windows.Forms.CheckState.Checked;
            this.MinorTicOutsideYCB.Name = "MinorTicOutsideYCB";
            this.MinorTicOutsideYCB.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            resources.ApplyResources(label4, "label4");
            label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(label3, "label3");
            label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // label5
            // 
            resources.ApplyResources(label5, "label5");
            label5.Name = "label5";
            // 
            // label6
            // 
            resources.ApplyResources(label6, "label6");
            label6.Name = "label6";
            // 
            // label7
            // 
            resources.ApplyResources(label7, "label7");
            label7.Name = "label7";
            // 
            // label8
            // 
            resources.ApplyResources(label8, "label8");
            label8.Name = "label8";
            // 
            // SpectrumControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.PropertyTab);
            this.Controls.Add(this.CancelButt);
            this.Controls.Add(this.OKButt);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "SpectrumControl";
            this.ShowInTaskbar = false;
            this.PropertyTab.ResumeLayout(false);
            this.GenerelTab.ResumeLayout(false);
            this.ScalingGB.ResumeLayout(false);
            this.ScalingGB.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MaxYNUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MinYNUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MaxXNUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MinXNUD)).EndInit();
            this.ChromatogramGB.ResumeLayout(false);
            this.ChromatogramGB.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ChromatogramLineWidthNUD)).EndInit();
            this.LegendGB.ResumeLayout(false);
            this.LegendGB.PerformLayout();
            this.FormatGB.ResumeLayout(false);
            this.FormatGB.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LandscapeImagePB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PortraitImagePB)).EndInit();
            this.AxisTab.ResumeLayout(false);
            this.AxisTab.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AxeWidthNUD)).EndInit();
            this.XAxisGB.ResumeLayout(false);
            this.XAxisGB.PerformLayout();
            this.YAxisTB.ResumeLayout(false);
            this.YAxisTB.PerformLayout();
            this.DataTab.ResumeLayout(false);
            this.DataTab.PerformLayout();
            this.AddChannelGB.ResumeLayout(false);
            this.AddChannelGB.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ChannelNrNUD)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
