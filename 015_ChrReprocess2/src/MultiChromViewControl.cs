/*
 * Plots several chromatogram channels from one data file in a single ZedGraph pane. LoadData reads
 * the file's chromatogram history entries and calls LoadDisplayChromatogram once per entry to add
 * a curve. It also picks one Y-axis unit for all curves from the ADC configuration. The curves are
 * kept in load order in _Chromatograms, and ApplyChromatogramSkin uses that order to give each
 * curve the skin's color and width at the same index. The ResolveChannelName event supplies the
 * legend labels.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using ZedGraph;
using ChrVisual.ZedGraphAccessories;
using System.IO;

namespace ChrReprocess2
{
    public partial class MultiChromViewControl : System.Windows.Forms.UserControl
    {
        private ZedGraphControl _ChromatogramDisplay;
        /// <summary>
        /// Curves in the order LoadData added them, so curve p gets skin color p and width p. It
        /// stays null until the first LoadData, and while it is null ApplyChromatogramSkin does
        /// nothing.
        /// </summary>
        private List<LineItem> _Chromatograms;
        private ChrVisual.ZedGraphAccessories.ZSkin _Skin;
        private string _UsedDimension;
        private System.ComponentModel.IContainer components = null;
        private System.Resources.ResourceManager _rm = new System.Resources.ResourceManager("ChrReprocess2.Strings.Strings", typeof(MainForm).Assembly);

        public MultiChromViewControl()
        {
            InitializeComponent();
            this._UsedDimension = "";

            this._ChromatogramDisplay = new ZedGraphControl();
            // Supplies the hover text for a data point through
            // _ChromatogramDisplay_PointEditEvent.
            this._ChromatogramDisplay.PointValueEvent += new ZedGraphControl.PointValueHandler(_ChromatogramDisplay_PointEditEvent);
            _ChromatogramDisplay.Dock = DockStyle.Fill;
            this.Controls.Add(this._ChromatogramDisplay);
            // The fixed style is set first and the skin after it, so any pane property the skin
            // sets replaces the value from ApplyChromatogramStyle.
            this.ApplyChromatogramStyle();

            this.LoadSkin(null);
        }

        public void DisplayOnlineHelp()
        {
            _ChromatogramDisplay.DisplayOnlineHelp();
            if (_ChromatogramDisplay.OnlineHelp != null)
                _ChromatogramDisplay.OnlineHelp.ToolTipForm.AddStandartHelp(new HelpControls.ModifyerKeys());
        }

        public void HideOnlineHelp()
        {
            _ChromatogramDisplay.RemoveOnlineHelp();
        }

        /// <summary>
        /// Loads File, or the default skin file shared with ChromatogrammViewControl when File is
        /// null. It then applies the skin to the pane and to any curves already loaded. If Load
        /// throws, the method returns at once and leaves the pane as it was.
        /// </summary>
        public void LoadSkin(string File)
        {
            string CSkinFile;
            if (File == null)
                CSkinFile = ChromatogrammViewControl.GetSkinFile();
            else
                CSkinFile = File;
            _Skin = new ChrVisual.ZedGraphAccessories.ZSkin();
            try
            {
                _Skin.Load(CSkinFile);
            }
            catch (Exception)
            {
                return;
            }
            _Skin.ApplyOn(this._ChromatogramDisplay.GraphPane);
            // The skin is applied to the whole pane, so the secondary axis is hidden again
            // afterwards; no curve in this view is plotted on it.
            this._ChromatogramDisplay.GraphPane.Y2Axis.IsVisible = false;
            ApplyChromatogramSkin();
        }

        public void ApplyChromatogramSkin()
        {
            if (_Chromatograms != null && _Skin != null)
            {
                // Skin settings are matched to curves by index. With three curves and a skin
                // listing two colors, curves 0 and 1 take those colors and curve 2 keeps its
                // current one, which is black for a freshly loaded curve. Smoothing, anti-aliasing
                // and point filtering apply to every curve.
                for (int p = 0; p < _Chromatograms.Count; p++)
                {
                    if (p < _Skin._ChromatogramColors.Length)
                        _Chromatograms[p].Color = _Skin._ChromatogramColors[p];
                    if (p < _Skin._ChromatogramWidth.Length)
                        _Chromatograms[p].Line.Width = _Skin._ChromatogramWidth[p];
                    _Chromatograms[p].Line.IsSmooth = _Skin._ChromatogramCurve;
                    _Chromatograms[p].Line.IsAntiAlias = _Skin._AntiAliasChromatogram;
                    _Chromatograms[p].Line.PointFilterMode = _Skin._DisplayFilter;
                }
            }
        }

        /// <summary>
        /// Sets the fixed look of the pane: no borders, outward tics, dotted light-red grids, a
        /// frameless legend on the left, and localized axis titles. Font and pen scaling are off,
        /// so sizes do not follow the control's size.
        /// </summary>
        private void ApplyChromatogramStyle()
        {
            //Hide borders
            this._ChromatogramDisplay.BorderStyle = BorderStyle.None;
            this._ChromatogramDisplay.MasterPane.Border.IsVisible = false;
            this._ChromatogramDisplay.GraphPane.Border.IsVisible = false;
            this._ChromatogramDisplay.GraphPane.IsFontsScaled = false;
            this._ChromatogramDisplay.GraphPane.IsPenWidthScaled = false;
            this._ChromatogramDisplay.GraphPane.Title.IsVisible = false;
            //Configure axes
            this._ChromatogramDisplay.GraphPane.YAxis.MajorGrid.IsZeroLine = false;
            this._ChromatogramDisplay.GraphPane.YAxis.MajorTic.IsInside = false;
            this._ChromatogramDisplay.GraphPane.YAxis.MinorTic.IsInside = false;
            this._ChromatogramDisplay.GraphPane.YAxis.MinorTic.IsOpposite = false;
            this._ChromatogramDisplay.GraphPane.YAxis.MajorTic.IsOpposite = false;

            this._ChromatogramDisplay.GraphPane.XAxis.MajorGrid.IsZeroLine = false;
            this._ChromatogramDisplay.GraphPane.XAxis.MajorTic.IsInside = false;
            this._ChromatogramDisplay.GraphPane.XAxis.MinorTic.IsInside = false;
            this._ChromatogramDisplay.GraphPane.XAxis.MinorTic.IsOpposite = false;
            this._ChromatogramDisplay.GraphPane.XAxis.MajorTic.IsOpposite = false;

            //Enable both minor and major gridlines
            this._ChromatogramDisplay.GraphPane.XAxis.MajorGrid.IsVisible = true;
            this._ChromatogramDisplay.GraphPane.XAxis.MajorGrid.DashOff = 1;
            this._ChromatogramDisplay.GraphPane.XAxis.MajorGrid.DashOn = 1;
            this._ChromatogramDisplay.GraphPane.XAxis.MinorGrid.IsVisible = true;
            this._ChromatogramDisplay.GraphPane.XAxis.MinorGrid.DashOff = 1;
            this._ChromatogramDisplay.GraphPane.XAxis.MinorGrid.DashOn = 1;
            this._ChromatogramDisplay.GraphPane.XAxis.MajorGrid.Color = Color.FromArgb(255, 200, 200);
            this._ChromatogramDisplay.GraphPane.XAxis.MinorGrid.Color = Color.FromArgb(255, 200, 200);

            this._ChromatogramDisplay.GraphPane.YAxis.MajorGrid.IsVisible = true;
            this._ChromatogramDisplay.GraphPane.YAxis.MajorGrid.DashOff = 1;
            this._ChromatogramDisplay.GraphPane.YAxis.MajorGrid.DashOn = 1;
            this._ChromatogramDisplay.GraphPane.YAxis.MinorGrid.IsVisible = true;
            this._ChromatogramDisplay.GraphPane.YAxis.MinorGrid.DashOff = 1;
            this._ChromatogramDisplay.GraphPane.YAxis.MinorGrid.DashOn = 1;
            this._ChromatogramDisplay.GraphPane.YAxis.MajorGrid.Color = Color.FromArgb(255, 200, 200);
            this._ChromatogramDisplay.GraphPane.YAxis.MinorGrid.Color = Color.FromArgb(255, 200, 200);
            //Disable chart-border
            this._ChromatogramDisplay.GraphPane.Chart.Border.IsVisible = false;

            //SolventCurve
            this._ChromatogramDisplay.GraphPane.Y2Axis.Title.Text = "Solvents";
            // The secondary axis gets a fixed range of 0 to 100 but stays hidden.
            this._ChromatogramDisplay.GraphPane.Y2Axis.Scale.Min = 0;
            this._ChromatogramDisplay.GraphPane.Y2Axis.Scale.Max = 100;
            this._ChromatogramDisplay.GraphPane.Y2Axis.MajorGrid.IsZeroLine = false;
            this._ChromatogramDisplay.GraphPane.Y2Axis.MajorTic.IsInside = false;
            this._ChromatogramDisplay.GraphPane.Y2Axis.MinorTic.IsInside = false;
            this._ChromatogramDisplay.GraphPane.Y2Axis.MinorTic.IsOpposite = false;
            this._ChromatogramDisplay.GraphPane.Y2Axis.MajorTic.IsOpposite = false;
            this._ChromatogramDisplay.GraphPane.Y2Axis.IsVisible = false;

            //Axis-Titles
            this._ChromatogramDisplay.GraphPane.XAxis.Title.Text = "Time in min";
            this._ChromatogramDisplay.GraphPane.YAxis.Title.Text = "Intensity in mV";
            this._ChromatogramDisplay.GraphPane.XAxis.Scale.FontSpec.Size = 12;
            this._ChromatogramDisplay.GraphPane.XAxis.Title.FontSpec.Size = 12;
            this._ChromatogramDisplay.GraphPane.YAxis.Scale.FontSpec.Size = 12;
            this._ChromatogramDisplay.GraphPane.YAxis.Title.FontSpec.Size = 12;

            this._ChromatogramDisplay.GraphPane.Y2Axis.Scale.FontSpec.Size = 12;
            this._ChromatogramDisplay.GraphPane.Y2Axis.Title.FontSpec.Size = 12;
            //Legend
            this._ChromatogramDisplay.GraphPane.Legend.Border.IsVisible = false;
            this._ChromatogramDisplay.GraphPane.Legend.Fill.IsVisible = false;
            this._ChromatogramDisplay.GraphPane.Legend.Position = LegendPos.Left;

            this._ChromatogramDisplay.GraphPane.Legend.IsHStack = true;

            this._ChromatogramDisplay.GraphPane.Chart.Fill.IsVisible = false;


            //Localize the system text
            this._ChromatogramDisplay.GraphPane.XAxis.Title.Text = _rm.GetString("ChromatogramViewXAxisCaption");
            this._ChromatogramDisplay.GraphPane.YAxis.Title.Text = _rm.GetString("ChromatogramViewYAxisCaption");
            this._ChromatogramDisplay.GraphPane.Y2Axis.Title.Text = _rm.GetString("ChromatogramViewY2AxisCaption");
        }

        /// <summary>
        /// Replaces all curves with one curve per chromatogram history entry in Filename, sets a
        /// shared unit in the Y title, and reapplies the skin because new curves start black.
        /// </summary>
        public void LoadData(RALRONEX.ConfigFileReader cfg, string Filename)
        {
            this._ChromatogramDisplay.GraphPane.CurveList.Clear();
            _Chromatograms = new List<LineItem>();

            List<SolbeVo.FileIOWrapped.cstar_history_entry_wr> hentries;
            
            string useddimension = "mV";
            string useddimensiongiven = null;

            hentries = SolbeVo.FileIOWrapped.History(Filename, SolbeVo.FileIOWrapped.CHROMATOGRAMM);
            // With no history entries the pane stays empty and the unit falls back to mV.
            if (hentries.Count != 0)
            {
                for (int i = 0; i < hentries.Count; i++)
                {
                    // Math.Max keeps the later end, either the channel's returned run time or the
                    // current axis maximum, so the X range covers at least the longest run loaded.
                    _ChromatogramDisplay.GraphPane.XAxis.Scale.Max =  Math.Max(LoadDisplayChromatogram(Filename, (int)hentries[i].unAffiliation, hentries[i].unPos), _ChromatogramDisplay.GraphPane.XAxis.Scale.Max);
                    // unAffiliation counts from 1 and the ADC dimension array from 0, so channel 1
                    // reads strDimension[0].
                    int ch = (int)hentries[i].unAffiliation - 1;
                    if (cfg.GetADC() != null && ch < cfg.GetADC().m_nElements && cfg.GetADC().strDimension[ch] != null)
                    {
                        // The first unit found is kept, and any later different unit turns the
                        // result into AU for good. For example, mV then mV gives mV. mV then V
                        // gives AU, and a third channel in mV still gives AU because mV differs
                        // from AU.
                        if (useddimensiongiven == null)
                            useddimensiongiven = cfg.GetADC().strDimension[ch];
                        else
                            if (cfg.GetADC().strDimension[ch] != useddimensiongiven)
                                useddimensiongiven = "AU";
                    }
                }
            }
            // If no channel had a unit in the configuration, the default mV stays.
            if (useddimensiongiven != null) useddimension = useddimensiongiven;
            _UsedDimension = useddimension;
            this._ChromatogramDisplay.GraphPane.YAxis.Title.Text = string.Format(_rm.GetString("ChromatogramViewYAxisCaptionDymamic"), useddimension);
            // Recomputes the scales for the new curves before they are styled and redrawn.
            _ChromatogramDisplay.AxisChange();
            ApplyChromatogramSkin();
            this._ChromatogramDisplay.Invalidate();
        }

        /// <summary>
        /// Reads one channel from FileName, adds it as a curve and returns the run time from the
        /// chromatogram header, which LoadData uses for the X-axis end. Pos is used only to look up
        /// the curve's name.
        /// </summary>
        private float LoadDisplayChromatogram(String FileName, int nChannel, uint Pos)
        {
            SolbeVo.Chromatogramm.Chromatogram chrom = SolbeVo.Chromatogramm.ChromContainerControl.LoadChromato(FileName, nChannel);

            StockPointList points = new StockPointList();
            String CString = null;
            // With no subscriber the curve gets a null label. With several subscribers, only the
            // last one's return value is used.
            if (ResolveChannelName != null)
                CString = ResolveChannelName(nChannel, Pos);
            for (int i = 0; i < chrom.Data.Length; i++)
                points.Add(((long)chrom.Header.slirt * i) / 60000.0, chrom.Data[i]);
            LineItem ch = this._ChromatogramDisplay.GraphPane.AddCurve(CString, points, Color.Black, SymbolType.Default);
            // These are starting values; ApplyChromatogramSkin in LoadData can override them from
            // the skin.
            ch.Line.Width = 1.0F;
            ch.Line.IsSmooth = true;
            ch.Line.IsAntiAlias = true;
            _Chromatograms.Add(ch);
            return chrom.Header.runtime;
        }

        /// <summary>
        /// Maps a channel number and its history position to the legend label of that channel's
        /// curve.
        /// </summary>
        public delegate String GetChannelname(int nChannel, uint nPosition);
        public event GetChannelname ResolveChannelName;
        public ZedGraphControl ChromatogramDisplay { get { return _ChromatogramDisplay; } }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // MultiChromViewControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "MultiChromViewControl";
            this.Size = new System.Drawing.Size(668, 424);
            this.ResumeLayout(false);
        }

        /// <summary>The tool tip of a chromatogram point: its time and intensity.</summary>
        private string _ChromatogramDisplay_PointEditEvent(ZedGraphControl sender, GraphPane pane, CurveItem curve, int iPt)
        {
            // N3 gives three decimals with the current culture's separators, so 1.5 and 1234.5
            // show as "1.500 min; 1,234.500" under an English culture.
            return curve[iPt].X.ToString("N3") + " min; " + curve[iPt].Y.ToString("N3");
        }
    }
}
