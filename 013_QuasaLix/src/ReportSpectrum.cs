/*
 * Shows chosen spectra from a DAD container as line curves in a ZedGraph pane, both when printing
 * and in the on-screen report layout. Load clears the pane and reads the container if one is not
 * supplied. It also reads any spectra still missing, then adds one curve per requested spectrum
 * number and sets the axis ranges according to the scaling mode. Print and MoreDrawings only
 * position and draw the pane, rotating it by 90 degrees in landscape mode. Most appearance
 * properties write straight into the pane. The XML properties turn fonts and colours into
 * serializer objects and spread one setting over the X, Y and Y2 axes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;
using ZedGraph;
using System.Collections.Generic;
using SolbeVo;

namespace QuasaLix
{
    // Spektrenauswertung
    [XmlRootAttribute("ReportSpectrum")]
    public class ReportSpectrum : SelectableReport
    {
        public ReportSpectrum()
        {
            // Allocate necessary memory
            Size = new System.Drawing.SizeF(80, 80);
            _bLandscape = false;
            _FileName = null;
            _DAD = null;
            _Spectrums = null;
            _ScaleMode = SpectrumScalingMode.AutoScale;
            _fFixedScaleXMin = 0;
            _fFixedScaleXMax = 0;
            _fFixedScaleYMin = 0;
            _fFixedScaleYMax = 0;
            _bAcceptsReprocessScaling = true;
            _bSplint = true;
            _bSmooth = true;
            // Twenty colour slots, one per spectrum index. A spectrum number above 20 has no
            // colour entry and is drawn in black.
            _ChromatogrammColors = new System.Drawing.Color[20];
            for (int i = 0; i < _ChromatogrammColors.Length; i++)
                _ChromatogrammColors[i] = Color.Black;
            // Init Graph visuaisation pane
            SpectrumVis = new GraphPane();
            // Holds the 1-based spectrum numbers to plot. It starts empty, so Load adds no curves
            // until Channels is filled.
            _Spectrum = new List<int>();
            // Pen widths scale with the pane size. The frame, the fills and the opposite-side tics
            // are switched off, so only the axes and the curves are drawn.
            SpectrumVis.IsPenWidthScaled = true;
            SpectrumVis.Border.IsVisible = false;
            SpectrumVis.Fill.IsVisible = false;
            SpectrumVis.Chart.Fill.IsVisible = false;
            SpectrumVis.YAxis.MajorGrid.IsZeroLine = false;
            SpectrumVis.XAxis.MinorTic.IsOpposite = false;
            SpectrumVis.YAxis.MinorTic.IsOpposite = false;
            SpectrumVis.XAxis.MajorTic.IsOpposite = false;
            SpectrumVis.YAxis.MajorTic.IsOpposite = false;
            SpectrumVis.Chart.Border.IsVisible = false;
            SpectrumVis.XAxis.Title.Text = GetResourceString("SpectrumXCaption");
            SpectrumVis.YAxis.Title.Text = GetResourceString("SpectrumYCaption");
            // The same tic pen width is set on all six tic sets here, and again in the AxeWidth
            // setter.
            _fAxeWidth = 0.1F;
            SpectrumVis.YAxis.MajorTic.PenWidth = _fAxeWidth;
            SpectrumVis.YAxis.MinorTic.PenWidth = _fAxeWidth;
            SpectrumVis.Y2Axis.MajorTic.PenWidth = _fAxeWidth;
            SpectrumVis.Y2Axis.MinorTic.PenWidth = _fAxeWidth;
            SpectrumVis.XAxis.MajorTic.PenWidth = _fAxeWidth;
            SpectrumVis.XAxis.MinorTic.PenWidth = _fAxeWidth;
            // Stays false until Load adds at least one curve.
            _bPrintable = false;
        }
        public override bool Printable
        {
            get
            {
                // True only after a Load has plotted at least one curve; Reset sets it back to
                // false.
                return _bPrintable;
            }
        }
        public override object Print(Graphics g, PointF CorrectedPrintLocation, object ContinuePrintData, float fPrintEnd)
        {
            PointF PointOffset = base.Location;
            // Bounds follows Location, so the pane is placed at the print position, and the item's
            // own location is restored at the end.
            base.Location = CorrectedPrintLocation;
            if (_bLandscape)
            {
                // Rotating by 90 degrees maps a point (x, y) to (-y, x), so this rectangle lands
                // back on Bounds. For example, bounds at (10, 20) sized 80 by 40 give a pane rect
                // at (20, -90) sized 40 by 80. Its x span 20..60 becomes the y span, and its y
                // span -90..-10 becomes x 10..90.
                SpectrumVis.Rect = new RectangleF(this.Bounds.Top, -this.Bounds.Left - this.Bounds.Width, this.Bounds.Height, this.Bounds.Width);
                // The transform is saved before rotating and restored after drawing, so later
                // items are not drawn rotated.
                System.Drawing.Drawing2D.Matrix mat = g.Transform;
                g.RotateTransform(90);
                SpectrumVis.Draw(g);
                g.Transform = mat;
            }
            else
            {
                SpectrumVis.Rect = Bounds;
                SpectrumVis.Draw(g);
            }
            base.Location = PointOffset;
            return null;
        }
        public override void MoreDrawings(Graphics g, float fScaling, float fPaperScreenScaling)
        {
            RectangleF ScaledBounds = ScaleRect(Bounds, fScaling);
            if (_bLandscape)
            {
                // Same rotation mapping as in Print, applied to the scaled bounds.
                SpectrumVis.Rect = new RectangleF(ScaledBounds.Top, -ScaledBounds.Left - ScaledBounds.Width, ScaledBounds.Height, ScaledBounds.Width);
                System.Drawing.Drawing2D.Matrix mat = g.Transform;
                g.RotateTransform(90);
                SpectrumVis.Draw(g);
                g.Transform = mat;
            }
            else
            {
                SpectrumVis.Rect = ScaledBounds;
                SpectrumVis.Draw(g);
            }
        }
        // Relaod spectra
        public void Reload()
        {
            // Load DAD-container
            if (_FileName != null)
                Load(_FileName, ref _Spectrums, ref _DAD);
        }
        // Load spectra
        public void Load(string ContainerName, ref SolbeVo.DADContainer.SpectrumContainer[] Spectrums, ref SolbeVo.DADContainer.DADFile DAD)
        {
            // The arguments are remembered so that Reload can repeat the load. When Reload passes
            // the fields by ref, the container and spectra read below are written back into those
            // same fields.
            _FileName = ContainerName;
            _Spectrums = Spectrums;
            _DAD = DAD;
            // Reset control
            Reset();
            // Load DAD-container if none is given
            try
            {
                // A container that is passed in is used as is; otherwise one is read from the
                // file. A nonzero result from Read, or any exception, leaves DAD null, and then no
                // curves are added.
                if (DAD == null)
                {
                    DAD = new SolbeVo.DADContainer.DADFile();
                    if (DAD.Read(ContainerName) != 0)
                        throw new Exception();
                }
            }
            catch (Exception)
            {
                DAD = null;
            }
            if (DAD != null)
            {
                // Each entry is a 1-based spectrum number, so number 3 uses array slot 2 and
                // colour slot 2. Numbers below 1 are ignored.
                foreach (int nSpecNr in _Spectrum)
                {
                    if (nSpecNr > 0 && nSpecNr <= Spectrums.Length)
                    {
                        try
                        {
                            // Only missing spectra are read from the file, so spectra the caller
                            // already loaded are reused. Numbers past the array are skipped, and
                            // any read failure clears the slot so that spectrum is skipped.
                            if (Spectrums[nSpecNr - 1] == null)
                            {
                                Spectrums[nSpecNr - 1] = new SolbeVo.DADContainer.SpectrumContainer();
                                if (Spectrums[nSpecNr - 1].Read(ContainerName, nSpecNr) != 0)
                                    throw new Exception();
                            }
                        }
                        catch (Exception)
                        {
                            Spectrums[nSpecNr - 1] = null;
                        }
                        // A curve is added only when the slot holds a spectrum, so one failed
                        // spectrum does not stop the rest. The report becomes printable with the
                        // first curve added.
                        if (Spectrums[nSpecNr - 1] != null)
                        {
                            // Create curve object
                            LoadSpectrumCurve(Spectrums[nSpecNr - 1], DAD, nSpecNr - 1);
                            // set printable
                            _bPrintable = true;
                        }
                    }
                }
            }
            // updatre Legend visibility
            SpectrumVis.Legend.IsVisible = _bShowLegend;
            // Legend settings are applied only here, so changes to ShowLegend or HStackLegend take
            // effect at the next Load.
            SpectrumVis.Legend.IsHStack = _bHStackLegend;
        }
        // Plot a single spectrum
        private void LoadSpectrumCurve(SolbeVo.DADContainer.SpectrumContainer spec, SolbeVo.DADContainer.DADFile dad, int nSpecIndex)
        {
            // Plots one spectrum as the row of DAD data at the spectrum's reference time, with one
            // point per diode.
            int nTimeIdx;
            // The row index is the reference time in minutes times 60000, divided by m_nSlirt and
            // truncated by the int cast. For example, 2.5 min with m_nSlirt 200 gives row 750.
            StockPointList SpectrumValues = new StockPointList();
            // calculate time index
            nTimeIdx = (int)(spec.m_fRefTime * 60000.0f / dad.m_nSlirt);
            // calculate spectrum according to the project-file
            for (int j = 0; j < dad.m_nSpecNo; j++)
            {
                // Column j becomes a point whose x comes from GetWaveFromDiode and whose y is the
                // stored data value at that row and column.
                SpectrumValues.Add(new PointPair(DADView.PlotObj.GetWaveFromDiode(dad, j), (double)dad.m_DADData[nTimeIdx, j]));
            }
            // Create curve object
            LineItem SpectrumCurve = SpectrumVis.AddCurve("Spectrum at " + spec.m_fRefTime.ToString("N3") + " min", SpectrumValues, nSpecIndex < _ChromatogrammColors.Length ? _ChromatogrammColors[nSpecIndex] : Color.Black);
            // The curve just added is labelled with the reference time to three decimals, such as
            // "Spectrum at 2.500 min". It is coloured by its 0-based index, falling back to black
            // beyond the colour array. Symbols are hidden, so only the line shows.
            SpectrumCurve.Symbol.IsVisible = false;
            SpectrumCurve.Line.IsAntiAlias = _bSmooth;
            SpectrumCurve.Line.IsSmooth = _bSplint;
            // Auto scaling sets only the X range, from the first diode to the last, and leaves Y
            // to AxisChange. Fixed scaling sets both axes from the stored limits. Every curve
            // repeats this step, so the last curve plotted sets the final range.
            if (_ScaleMode == SpectrumScalingMode.AutoScale)
            {
                SpectrumVis.XAxis.Scale.Min = DADView.PlotObj.GetWaveFromDiode(dad, 0);
                SpectrumVis.XAxis.Scale.Max = DADView.PlotObj.GetWaveFromDiode(dad, dad.m_nSpecNo - 1);
            }
            else
            {
                SpectrumVis.XAxis.Scale.Min = _fFixedScaleXMin;
                SpectrumVis.XAxis.Scale.Max = _fFixedScaleXMax;
                SpectrumVis.YAxis.Scale.Min = _fFixedScaleYMin;
                SpectrumVis.YAxis.Scale.Max = _fFixedScaleYMax;
            }
            // Recomputes the axis scales after the ranges change.
            SpectrumVis.AxisChange();
        }
        // delete all curves
        public void Reset()
        {
            // Removes both the extra graph objects and the curves so that a Load starts from an
            // empty pane. The report stays unprintable until a curve is added again.
            SpectrumVis.GraphObjList.Clear();
            SpectrumVis.CurveList.Clear();
            _bPrintable = false;
        }
        // Chromatogramm colors
        [XmlIgnore]
        public Color[] SpectrumColors
        {
            get
            {
                return _ChromatogrammColors;
            }
            set
            {
                // LoadSpectrumCurve reads this array by index, so with a shorter array more
                // spectra fall back to black.
                _ChromatogrammColors = value;
            }
        }
        [XmlArray("SpectrumColors")]
        [XmlArrayItem("Color")]
        public ColorSerializer[] XMLSerialChromatogramColors
        {
            get
            {
                // Each colour is wrapped for XML. On reading, the array takes the serialized
                // length, which need not be the default 20.
                ColorSerializer[] Colors = new ColorSerializer[_ChromatogrammColors.Length];
                for (int i = 0; i < _ChromatogrammColors.Length; i++)
                    Colors[i] = new ColorSerializer(_ChromatogrammColors[i]);
                return Colors;
            }
            set
            {
                // Replaces the whole array. Colours read from XML affect the curves only at the
                // next Load, when the curves are created.
                _ChromatogrammColors = new Color[value.Length];
                for (int i = 0; i < _ChromatogrammColors.Length; i++)
                    _ChromatogrammColors[i] = value[i].C;
            }
        }
        
        // use the affine approximation of the chromatogram
        public bool Splint
        {
            get
            {
                return _bSplint;
            }
            set
            {
                _bSplint = value;
            }
        }
        // smoothens the chromatogram
        public bool Smooth
        {
            get
            {
                return _bSmooth;
            }
            set
            {
                _bSmooth = value;
            }
        }
        // should this report be printed in landscape?
        public bool Landscape
        {
            get
            {
                return _bLandscape;
            }
            set
            {
                _bLandscape = value;
            }
        }
        // Legend text FontSpec
        [XmlIgnore]
        public FontSpec LegendTextStyle
        {
            get
            {
                return SpectrumVis.Legend.FontSpec;
            }
            set
            {
                SpectrumVis.Legend.FontSpec = value;
            }
        }
        [XmlElement("LegendFont")]
        public FontSerializer XMLSerialLgendFont
        {
            get
            {
                if (SpectrumVis == null)
                    return null;
                else
                {
                    // The legend font is taken at scale factor 1, so the stored size does not
                    // depend on the current pane scaling.
                    return new FontSerializer(SpectrumVis.Legend.FontSpec.GetFont(1));
                }
            }
            set
            {
                Font f = value.MakeFont();
                // Only family, size and style come back from XML. The colour is set to black, and
                // the border and fill are hidden.
                SpectrumVis.Legend.FontSpec = new FontSpec(f.FontFamily.Name, f.Size, Color.Black, f.Bold, f.Italic, f.Underline);
                SpectrumVis.Legend.FontSpec.Border.IsVisible = false;
                SpectrumVis.Legend.FontSpec.Fill.IsVisible = false;
                SpectrumVis.Legend.FontSpec.IsAntiAlias = true;
            }
        }
        // Is an legend visible?
        public bool ShowLegend
        {
            get
            {
                return _bShowLegend;
            }
            set
            {
                _bShowLegend = value;
            }
        }
        // Are the legend entries stacked horizontally?
        public bool HStackLegend
        {
            get
            {
                return _bHStackLegend;
            }
            set
            {
                _bHStackLegend = value;
            }
        }
        // shown spectra
        [XmlArrayItem("Spectrum")]
        [XmlArray("SpectrumData")]
        public List<int> Channels
        {
            get
            {
                // Serialized as SpectrumData and read by Load. Editing the list changes the plot
                // only after the next Load.
                return _Spectrum;
            }
            set
            {
                _Spectrum = value;
            }
        }
        // spectrum axes
        // Label font x
        [XmlIgnore]
        public FontSpec AxeLabelFontStyleX
        {
            get
            {
                return SpectrumVis.XAxis.Title.FontSpec;
            }
            set
            {
                SpectrumVis.XAxis.Title.FontSpec = value;
            }
        }
        // Scale font x
        [XmlIgnore]
        public FontSpec AxeScaleFontStyleX
        {
            get
            {
                return SpectrumVis.XAxis.Scale.FontSpec;
            }
            set
            {
                SpectrumVis.XAxis.Scale.FontSpec = value;
            }
        }
        // Label font y
        [XmlIgnore]
        public FontSpec AxeLabelFontStyleY
        {
            get
            {
                return SpectrumVis.YAxis.Title.FontSpec;
            }
            set
            {
                SpectrumVis.YAxis.Title.FontSpec = value;
                SpectrumVis.YAxis.Title.FontSpec.Angle = -180;
                // The Y2 axis gets a clone, so later changes to one title font do not reach the
                // other. Both titles are turned by -180 degrees.
                SpectrumVis.Y2Axis.Title.FontSpec = value.Clone();
                SpectrumVis.Y2Axis.Title.FontSpec.Angle = -180;
            }
        }
        // Scale font y
        [XmlIgnore]
        public FontSpec AxeScaleFontStyleY
        {
            get
            {
                return SpectrumVis.YAxis.Scale.FontSpec;
            }
            set
            {
                SpectrumVis.YAxis.Scale.FontSpec = value;
                SpectrumVis.Y2Axis.Scale.FontSpec = value.Clone();
                // The Y scale labels are turned 90 degrees and the Y2 clone -90, so the two mirror
                // each other.
                SpectrumVis.YAxis.Scale.FontSpec.Angle = 90;
                SpectrumVis.Y2Axis.Scale.FontSpec.Angle = -90;
            }
        }
        [XmlElement("AxeLabelFont")]
        public FontSerializer XMLSerialAxeLabelFont
        {
            get
            {
                if (SpectrumVis == null)
                    return null;
                else
                {
                    // Only the X title font is stored, because the setter copies it to the Y axes.
                    return new FontSerializer(SpectrumVis.XAxis.Title.FontSpec.GetFont(1));
                }
            }
            set
            {
                if (SpectrumVis != null)
                {
                    Font f = value.MakeFont();
                    SpectrumVis.XAxis.Title.FontSpec = new FontSpec(f.FontFamily.Name, f.Size, Color.Black, f.Bold, f.Italic, f.Underline);
                    SpectrumVis.XAxis.Title.FontSpec.Border.IsVisible = false;
                    SpectrumVis.XAxis.Title.FontSpec.Fill.IsVisible = false;
                    SpectrumVis.XAxis.Title.FontSpec.IsAntiAlias = true;
                    // The X title font is cloned onto the Y titles through AxeLabelFontStyleY, so
                    // one stored font governs all axis titles and picks up that setter's rotation.
                    AxeLabelFontStyleY = SpectrumVis.XAxis.Title.FontSpec.Clone();
                }
            }
        }
        [XmlElement("AxeLabelFontColor")]
        public ColorSerializer XMLSerialAxeLabelFontColor
        {
            get
            {
                if (SpectrumVis == null)
                    return null;
                else
                {
                    // The X title colour is read as the representative value; the setter writes it
                    // to all three titles. The font setter resets the colour to black, so this
                    // colour has to be applied after the font.
                    return new ColorSerializer(SpectrumVis.XAxis.Title.FontSpec.FontColor);
                }
            }
            set
            {
                if (SpectrumVis != null)
                {
                    SpectrumVis.XAxis.Title.FontSpec.FontColor = value.C;
                    SpectrumVis.YAxis.Title.FontSpec.FontColor = value.C;
                    SpectrumVis.Y2Axis.Title.FontSpec.FontColor = value.C;
                }
            }
        }
        [XmlElement("AxeScaleFont")]
        public FontSerializer XMLSerialAxeScaleFont
        {
            get
            {
                if (SpectrumVis == null)
                    return null;
                else
                {
                    return new FontSerializer(SpectrumVis.XAxis.Scale.FontSpec.GetFont(1));
                }
            }
            set
            {
                if (SpectrumVis != null)
                {
                    Font f = value.MakeFont();
                    SpectrumVis.XAxis.Scale.FontSpec = new FontSpec(f.FontFamily.Name, f.Size, Color.Black, f.Bold, f.Italic, f.Underline);
                    SpectrumVis.XAxis.Scale.FontSpec.Border.IsVisible = false;
                    SpectrumVis.XAxis.Scale.FontSpec.Fill.IsVisible = false;
                    SpectrumVis.XAxis.Scale.FontSpec.IsAntiAlias = true;
                    // As with the title font, the X scale font is copied to the Y and Y2 scale
                    // labels, which also receive their rotations there.
                    AxeScaleFontStyleY = SpectrumVis.XAxis.Scale.FontSpec.Clone();
                }
            }
        }
        [XmlElement("AxeScaleColor")]
        public ColorSerializer XMLSerialAxeScaleFontColor
        {
            get
            {
                if (SpectrumVis == null)
                    return null;
                else
                {
                    return new ColorSerializer(SpectrumVis.XAxis.Scale.FontSpec.FontColor);
                }
            }
            set
            {
                if (SpectrumVis != null)
                {
                    // One colour is written to the scale labels of all three axes. Like the title
                    // colour, it must come after the font setter, which resets it to black.
                    SpectrumVis.XAxis.Scale.FontSpec.FontColor = value.C;
                    SpectrumVis.YAxis.Scale.FontSpec.FontColor = value.C;
                    SpectrumVis.Y2Axis.Scale.FontSpec.FontColor = value.C;
                }
            }
        }
        // Axe width
        public float AxeWidth
        {
            get
            {
                return _fAxeWidth;
            }
            set
            {
                // Applies the width to the major and minor tics of all three axes, the same set
                // the constructor initialises.
                _fAxeWidth = value;
                SpectrumVis.YAxis.MajorTic.PenWidth = _fAxeWidth;
                SpectrumVis.YAxis.MinorTic.PenWidth = _fAxeWidth;
                SpectrumVis.Y2Axis.MajorTic.PenWidth = _fAxeWidth;
                SpectrumVis.Y2Axis.MinorTic.PenWidth = _fAxeWidth;
                SpectrumVis.XAxis.MajorTic.PenWidth = _fAxeWidth;
                SpectrumVis.XAxis.MinorTic.PenWidth = _fAxeWidth;
            }
        }
        // Y axe settings
        public bool YAxeVisible
        {
            get
            {
                return SpectrumVis.YAxis.IsVisible;
            }
            set
            {
                SpectrumVis.YAxis.IsVisible = value;
            }
        }
        public bool YTicInside
        {
            get
            {
                // Reports true only when the minor and major tics are both inside; the setter
                // changes both together.
                return SpectrumVis.YAxis.MinorTic.IsInside & SpectrumVis.YAxis.MajorTic.IsInside;
            }
            set
            {
                SpectrumVis.YAxis.MinorTic.IsInside = value;
                SpectrumVis.YAxis.MajorTic.IsInside = value;
            }
        }
        public bool YTicOutside
        {
            get
            {
                // Reports true only when the minor and major tics are both outside; the setter
                // changes both together.
                return SpectrumVis.YAxis.MinorTic.IsOutside & SpectrumVis.YAxis.MajorTic.IsOutside;
            }
            set
            {
                SpectrumVis.YAxis.MinorTic.IsOutside = value;
                SpectrumVis.YAxis.MajorTic.IsOutside = value;
            }
        }
        public bool MajorGridY
        {
            get
            {
                return SpectrumVis.YAxis.MajorGrid.IsVisible;
            }
            set
            {
                SpectrumVis.YAxis.MajorGrid.IsVisible = value;
            }
        }
        public bool MinorGridY
        {
            get
            {
                return SpectrumVis.YAxis.MinorGrid.IsVisible;
            }
            set
            {
                SpectrumVis.YAxis.MinorGrid.IsVisible = value;
            }
        }
        public string YLabel
        {
            get
            {
                return SpectrumVis.YAxis.Title.Text;
            }
            set
            {
                SpectrumVis.YAxis.Title.Text = value;
            }
        }
        // X-axe settings
        public bool XAxeVisible
        {
            get
            {
                return SpectrumVis.XAxis.IsVisible;
            }
            set
            {
                SpectrumVis.XAxis.IsVisible = value;
            }
        }
        public bool XTicInside
        {
            get
            {
                // Same both-tics rule as YTicInside, applied to the X axis.
                return SpectrumVis.XAxis.MinorTic.IsInside & SpectrumVis.XAxis.MajorTic.IsInside;
            }
            set
            {
                SpectrumVis.XAxis.MinorTic.IsInside = value;
                SpectrumVis.XAxis.MajorTic.IsInside = value;
            }
        }
        public bool XTicOutside
        {
            get
            {
                return SpectrumVis.XAxis.MinorTic.IsOutside & SpectrumVis.XAxis.MajorTic.IsOutside;
            }
            set
            {
                SpectrumVis.XAxis.MinorTic.IsOutside = value;
                SpectrumVis.XAxis.MajorTic.IsOutside = value;
            }
        }
        public bool MajorGridX
        {
            get
            {
                return SpectrumVis.XAxis.MajorGrid.IsVisible;
            }
            set
            {
                SpectrumVis.XAxis.MajorGrid.IsVisible = value;
            }
        }
        public bool MinorGridX
        {
            get
            {
                return SpectrumVis.XAxis.MinorGrid.IsVisible;
            }
            set
            {
                SpectrumVis.XAxis.MinorGrid.IsVisible = value;
            }
        }
        public string XLabel
        {
            get
            {
                return SpectrumVis.XAxis.Title.Text;
            }
            set
            {
                SpectrumVis.XAxis.Title.Text = value;
            }
        }
        // Scaling mode
        public SpectrumScalingMode ScaleMode
        {
            get
            {
                return _ScaleMode;
            }
            set
            {
                // Takes effect only when curves are next loaded, because axis ranges are set only
                // in LoadSpectrumCurve.
                _ScaleMode = value;
            }
        }
        // Fixed X-Minimum-scaling
        public float FixedScaleXMin
        {
            get
            {
                return _fFixedScaleXMin;
            }
            set
            {
                // The fixed limits are used only in FixedScale mode, and only at the next Load.
                _fFixedScaleXMin = value;
            }
        }
        //Fixed X-Maximum-scaling
        public float FixedScaleXMax
        {
            get
            {
                return _fFixedScaleXMax;
            }
            set
            {
                _fFixedScaleXMax = value;
            }
        }
        //Fixed Y-Minimum-scaling
        public float FixedScaleYMin
        {
            get
            {
                return _fFixedScaleYMin;
            }
            set
            {
                _fFixedScaleYMin = value;
            }
        }
        //Fixed Y-Maximum-scaling
        public float FixedScaleYMax
        {
            get
            {
                return _fFixedScaleYMax;
            }
            set
            {
                _fFixedScaleYMax = value;
            }
        }
        // is this report part of the automatic scaling process during reeliminaation
        public bool AcceptsReprocessScaling
        {
            get
            {
                return _bAcceptsReprocessScaling;
            }
            set
            {
                _bAcceptsReprocessScaling = value;
            }
        }
        [XmlIgnore]
        public GraphPane SpectrumVisualization
        {
            get
            {
                // Exposes the live pane, so changes made through it act directly on what is drawn.
                return SpectrumVis;
            }
        }
        public enum SpectrumScalingMode { AutoScale = 0, FixedScale = 1 };
        /// <summary>
        /// The pane that every curve and axis property reads or writes; it is created in the
        /// constructor.
        /// </summary>
        protected GraphPane SpectrumVis;
        protected float _fAxeWidth;
        private bool _bPrintable;
        private bool _bLandscape;
        private bool _bSplint;
        private bool _bSmooth;
        /// <summary>
        /// The 1-based spectrum numbers chosen for display; this is the list behind Channels.
        /// </summary>
        private List<int> _Spectrum;
        private SpectrumScalingMode _ScaleMode;
        private float _fFixedScaleXMin;
        private float _fFixedScaleXMax;
        private float _fFixedScaleYMin;
        private float _fFixedScaleYMax;
        private bool _bAcceptsReprocessScaling;
        // Container Variables
        private string _FileName;
        /// <summary>
        /// Container last given to Load; Reload passes it back by ref.
        /// </summary>
        private SolbeVo.DADContainer.DADFile _DAD;
        /// <summary>
        /// Per-spectrum cache indexed by spectrum number minus one; Load fills empty slots in
        /// place.
        /// </summary>
        private SolbeVo.DADContainer.SpectrumContainer[] _Spectrums;
        /// <summary>
        /// Colour per 0-based spectrum index, as read by LoadSpectrumCurve.
        /// </summary>
        protected Color[] _ChromatogrammColors;
        protected bool _bShowLegend;
        protected bool _bHStackLegend;
        protected override void MoreDisignerLoadings()
        {
            // Creates the editing control for this report, passing the report itself to it.
            base.ReportControl = new SpectrumCtrl(this);
        }
    }
}
