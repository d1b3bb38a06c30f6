/*
 * Shows one diode-array spectrum at a time in a ZedGraph chart inside a form that hides instead of
 * closing. The constructor builds a minimal DADFile from the configuration so that
 * SpectrumPointList can turn diode indices into wavelengths on the X axis. ShowSpec feeds a new
 * intensity array into that point list and sets the Y range from the Range entry of the display
 * type chosen in the status-strip menu. The zoom handlers store the user's Y range per display
 * type so later ShowSpec calls can restore it, and a full zoom-out resets both axes to their
 * defaults. The load handler writes a flag to the current user's registry that the static
 * GetRegKey reads back.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;

using ZedGraph;
using ChrVisual.ZedGraphAccessories;

using RALRONEX;

namespace ChrRuntime
{
    public class AquiFormSpectrum : Form
    {
        #region Supporting Classes
        /// <summary>
        /// The numeric values double as indices into ViewTypRanges, so they must stay 0 to 3 to
        /// match that four-element array.
        /// </summary>
        public enum DisplayTyp
        {
            DarkSpec = 0,
            RefSpec = 1,
            InputSpec = 2,
            CalculatedSpec = 3,
        }

        /// <summary>
        /// settles the parameters for displaying one spectrum type
        /// </summary>
        private class Range
        {
            /// <summary>
            /// Default lower bound: for percent types it is the zero-percent raw value passed to
            /// SetupScalingMethod, otherwise the Y axis minimum itself.
            /// </summary>
            public float fMin;
            public float fMax;
            /// <summary>
            /// When true, the Y axis is shown as 0 to 100 percent of fMax minus fMin instead of raw
            /// values.
            /// </summary>
            public bool bPercent;
            //so if form is invalidated by resize, we can restore the user adjusted scale
            public float fLastMin = float.NaN;
            public float fLastMax = float.NaN;
        }

        /// <summary>
        /// SpectrumPointList provides the spectrum data for ZedGraph
        /// This is needed only because the difference between number of points in the spectrum and
        /// the axis caption data
        /// </summary>
        public class SpectrumPointList : IPointList, ICloneable
        {
            /// <summary>
            /// Raw intensities, one per diode; null until the first ShowSpec call, which Count
            /// reports as zero points.
            /// </summary>
            private float[] _Spec;
            private SolbeVo.DADContainer.DADFile _DADParameter;
            /// <summary>
            /// A single PointPair is reused for every index, so each indexer call overwrites the
            /// values returned by the previous one and callers must read X and Y before asking for
            /// the next point.
            /// </summary>
            private PointPair _Converter;
            private bool _bPercentScale;
            private float _ZeroPercentValue;
            private float _FullPercentValue;

            public SpectrumPointList(float[] Spectrum, SolbeVo.DADContainer.DADFile DADParameter)
            {
                _Converter = new PointPair();
                _Spec = Spectrum;
                _DADParameter = DADParameter;
                _bPercentScale = false;
                _ZeroPercentValue = 0.0f;
                // Starts in raw mode; these bounds only matter once SetupScalingMethod switches
                // percent scaling on.
                _FullPercentValue = 65536.0f;
            }

            public PointPair this[int index]
            {
                get
                {
                    // With no spectrum, the shared PointPair is returned unchanged, holding its
                    // initial values or those from the last lookup.
                    if (_Spec == null)
                    {
                        return _Converter;
                    }

                    // Clamps out-of-range indices to the ends of the array, e.g. index -3 reads
                    // diode 0 and index 600 on a 512-entry array reads diode 511.
                    index = Math.Max(0, index);
                    index = Math.Min(_Spec.Length - 1, index);

                    // X is the wavelength computed from the diode index and the DAD parameters,
                    // not the index itself.
                    _Converter.X = DADView.PlotObj.GetWaveFromDiode(_DADParameter, index);
                    if (_bPercentScale == false)
                    {
                        _Converter.Y = (double)_Spec[index];
                    }
                    else
                    {
                        // Only the span is used: the raw value is divided by full minus zero and
                        // not shifted by the zero value. With 0 and 65536 a raw 16384 gives 25.0.
                        _Converter.Y = 100.0 * (double)_Spec[index]/(double)(_FullPercentValue-_ZeroPercentValue);
                    }
                    return _Converter;
                }
            }

            public void SetupScalingMethod(bool bAutoscale, float MinPercant, float MaxPercent)
            {
                // The first argument turns percent scaling on or off; the two floats become the
                // zero and full percent bounds.
                _bPercentScale = bAutoscale;
                _ZeroPercentValue = MinPercant;
                _FullPercentValue = MaxPercent;
            }

            public float[] DisplaySpec
            {
                get { return _Spec; }
                // Replaces the whole array reference; the chart reads it only when it next
                // redraws.
                set { _Spec = value; }
            }
            #region IPointList Member

            public int Count
            {
                get
                {
                    if (_Spec == null)
                    {
                        return 0;
                    }
                    return _Spec.Length;
                }
            }

            #endregion
            
            #region ICloneable Member

            public object Clone()
            {
                throw new Exception("The method or operation is not implemented.");
            }

            #endregion
        }
        #endregion

        /// <summary>
        /// Chosen display type; it selects the ViewTypRanges entry that ShowSpec and the zoom
        /// handlers use.
        /// </summary>
        DisplayTyp CurrentDisplay;

        //need this to detect if the user did a zoom
        Range[] ViewTypRanges;
    
        /// <summary>
        /// Set by the owner; it is unchecked when the user closes the form, because closing only
        /// hides it.
        /// </summary>
        public ToolStripMenuItem MyMenuItem;

        //stores the spectrum form title
        private string _BaseFormTitle;
        //stores the titel for the Y axis in Percent
        private string _PercentScaleText;
        //stores the titel for the Y axis in mu V
        private string _IntensityScaleText;

        #region constructor and windows generated code
        /// <summary>
        /// The minimal DADFile, kept so a full zoom-out can recompute the wavelength limits of the
        /// X axis.
        /// </summary>
        private SolbeVo.DADContainer.DADFile _CurrentData;

        public AquiFormSpectrum(ConfigFileReader cfg)
            : base()
        {
            // Must run first: the menu items assigned Tags below and the Text copied into
            // _BaseFormTitle exist only after it.
            InitializeComponent();

            _BaseFormTitle = Text;
            _PercentScaleText = ResourceControl.GetString("SpectrumIntensity") + ResourceControl.GetString("SpectrumPercent");
            _IntensityScaleText = ResourceControl.GetString("SpectrumIntensity") + ResourceControl.GetString("SpectrumMV");

            // These Tags replace the designer values and are cast back to DisplayTyp in
            // OnClickSpecType, so every menu item wired to that handler needs one.
            InputTSMenuItem.Tag = DisplayTyp.InputSpec;
            DarkSpecTSMenuItem.Tag = DisplayTyp.DarkSpec;
            RefTSMenuItem.Tag = DisplayTyp.RefSpec;
            LogarithmTSMenuItem.Tag = DisplayTyp.CalculatedSpec;

            ///We need the complete DADFile to do the wavelenth calculation.
            ///Unfortunately, the DAD has to calulate the spec to assign a wavelength
            ///to each diode.
            /// To prevent this, we need to fill a DADFile manually with minimal parameter set
            SolbeVo.DADContainer.DADFile MinDADFile = new SolbeVo.DADContainer.DADFile();
            // Each cfg.GetDAD() call reads the same configuration; only the calibration
            // coefficients, diode count, intensity and wavelength limits are copied, enough for
            // GetWaveFromDiode.
            MinDADFile.m_dP0 = cfg.GetDAD().dP0;
            MinDADFile.m_dP1 = cfg.GetDAD().dP1;
            MinDADFile.m_dP2 = cfg.GetDAD().dP2;
            MinDADFile.m_dP3 = cfg.GetDAD().dP3;
            MinDADFile.m_dP4 = cfg.GetDAD().dP4;
            MinDADFile.m_nSpecNo = cfg.GetDAD().nDiodes;
            MinDADFile.m_nIMax = cfg.GetDAD().nMax;
            MinDADFile.m_nIMin = cfg.GetDAD().nMin;
            MinDADFile.m_fWStart = cfg.GetDAD().fWaveMin;
            MinDADFile.m_fWEnd = cfg.GetDAD().fWaveMax;

            // The point list starts with a null spectrum, so the chart is empty until ShowSpec
            // supplies data.
            _SpectrumDisplayControler = new SpectrumPointList(null, MinDADFile);
            _CurrentData = MinDADFile;

            _SpecView = new ZedGraphControl();
            _SpecView.Location = new Point(0, 0);
            _SpecView.Size = new Size(this.Width - 8, this.Height - 50);
            // Anchored on all four sides, the chart keeps the same margins to the form edges when
            // it is resized.
            _SpecView.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top);

            ///calculate min wavelength
            _SpecView.GraphPane.XAxis.Scale.Min = DADView.PlotObj.GetWaveFromDiode(MinDADFile, 0);
            ///calculat max wavelength
            _SpecView.GraphPane.XAxis.Scale.Max = DADView.PlotObj.GetWaveFromDiode(MinDADFile, MinDADFile.m_nSpecNo-1);

            // The curve must exist before ApplyChromatogramStyle runs, because that method styles
            // _SpectrumLine.
            _SpectrumLine = _SpecView.GraphPane.AddCurve(null, _SpectrumDisplayControler, Color.Black);

            _SpecView.ZoomEvent += new ZedGraphControl.ZoomEventHandler(_SpecView_ZoomEvent);
            // Zooming out to the top of the zoom stack is handled here: once the stack is empty
            // the default axes are restored, which also overwrites the range the handler above has
            // just stored.
            this._SpecView.ZoomEvent += delegate(ZedGraphControl s, ZoomState o, ZoomState n) { if (s.GraphPane.ZoomStack.IsEmpty) this._SpecView_ZoomOutByMyself(s, EventArgs.Empty); };

            ApplyChromatogramStyle();
            this.Controls.Add(_SpecView);
            // Matches the designer's initial check on the input menu item, so the title and the
            // menu agree at start.
            CurrentDisplay = DisplayTyp.InputSpec;

            ViewTypRanges = new Range[4];
            for (int i = 0; i < ViewTypRanges.Length; i++)
            {
                ViewTypRanges[i] = new Range();
            }

            ///absorbance scale
            ViewTypRanges[(int)DisplayTyp.CalculatedSpec].fMin = MinDADFile.m_nIMin;
            ViewTypRanges[(int)DisplayTyp.CalculatedSpec].fMax = MinDADFile.m_nIMax;
            ViewTypRanges[(int)DisplayTyp.CalculatedSpec].bPercent = false;

            ///dark spectrum scale intensity
            ViewTypRanges[(int)DisplayTyp.DarkSpec].fMin = 0.0f;
            // The three raw types share a 0 to 65536 span shown as 0 to 100 percent.
            ViewTypRanges[(int)DisplayTyp.DarkSpec].fMax = 65536.0f;
            ViewTypRanges[(int)DisplayTyp.DarkSpec].bPercent = true;

            ///ref spectum scale intensity
            ViewTypRanges[(int)DisplayTyp.RefSpec].fMin = 0.0f;
            ViewTypRanges[(int)DisplayTyp.RefSpec].fMax = 65536.0f;
            ViewTypRanges[(int)DisplayTyp.RefSpec].bPercent = true;

            ///input spectrum scale intensity
            ViewTypRanges[(int)DisplayTyp.InputSpec].fMin = 0.0f;
            ViewTypRanges[(int)DisplayTyp.InputSpec].fMax = 65536.0f;
            ViewTypRanges[(int)DisplayTyp.InputSpec].bPercent = true;

            SetFormTitle();
        }
        #endregion

        #region handles user zooming
        /// <summary>
        /// Restores the default view of the current display type: the full wavelength range on X,
        /// and 0 to 100 or fMin to fMax on Y.
        /// </summary>
        private void _SpecView_ZoomOutByMyself(object sender, EventArgs e)
        {
            ///calculate min wavelength          
            _SpecView.GraphPane.XAxis.Scale.Min =DADView.PlotObj.GetWaveFromDiode(_CurrentData, 0);
            ///calculat max wavelength
            _SpecView.GraphPane.XAxis.Scale.Max = DADView.PlotObj.GetWaveFromDiode(_CurrentData, _CurrentData.m_nSpecNo - 1);

            //' calculate max for view
            if (ViewTypRanges[(int)CurrentDisplay].bPercent)
            {
                _SpecView.GraphPane.YAxis.Scale.Max = 100.0;
                _SpecView.GraphPane.YAxis.Scale.Min = 0.0;
            }
            else
            {
                _SpecView.GraphPane.YAxis.Scale.Max = ViewTypRanges[(int)CurrentDisplay].fMax;
                _SpecView.GraphPane.YAxis.Scale.Min = ViewTypRanges[(int)CurrentDisplay].fMin;
            }

            if (ViewTypRanges[(int)CurrentDisplay].bPercent)
            {
                _SpecView.GraphPane.YAxis.Title.Text = _PercentScaleText;
            }
            else
            {
                _SpecView.GraphPane.YAxis.Title.Text = _IntensityScaleText;
            }

            // Saving the default as the last range means later non-autoscaled ShowSpec calls keep
            // this reset view instead of an older zoom.
            ViewTypRanges[(int)CurrentDisplay].fLastMin = (float)_SpecView.GraphPane.YAxis.Scale.Min;
            ViewTypRanges[(int)CurrentDisplay].fLastMax = (float)_SpecView.GraphPane.YAxis.Scale.Max;

           
            // AxisChange recomputes the axis layout from the new scale values before Invalidate
            // triggers the repaint.
            _SpecView.AxisChange();
            _SpecView.Invalidate();
        }

        private void _SpecView_ZoomEvent(ZedGraphControl sender, ZoomState oldState, ZoomState newState)
        {
            // Records whatever Y range the zoom produced, for the current display type only, so
            // each type keeps its own zoom.
            ViewTypRanges[(int)CurrentDisplay].fLastMin = (float)_SpecView.GraphPane.YAxis.Scale.Min;
            ViewTypRanges[(int)CurrentDisplay].fLastMax = (float)_SpecView.GraphPane.YAxis.Scale.Max;
        }
        #endregion

        #region sets form title based on the currenlty selected menu item
        private void SetFormTitle()
        {
            // Starts from the saved base title each time so type suffixes do not pile up.
            Text = _BaseFormTitle;

            // The first checked item wins; with none checked, only the base title is shown.
            if (InputTSMenuItem.Checked == true)
            {
                Text = Text + " (" + InputTSMenuItem.Text + ")";
                return;
            }
            if (DarkSpecTSMenuItem.Checked == true)
            {
                Text = Text + " (" + DarkSpecTSMenuItem.Text + ")";
                return;

            }
            if (RefTSMenuItem.Checked == true)
            {
                Text = Text + " (" + RefTSMenuItem.Text + ")";
                return;
            }
            if (LogarithmTSMenuItem.Checked == true)
            {
                Text = Text + " (" + LogarithmTSMenuItem.Text + ")";
                return;
            }
        }

        #endregion

        #region user clicked one of the spectrum display menu items

        private void OnClickSpecType(object sender, EventArgs e)
        {
            // Clears every check before checking the sender, keeping exactly one display type
            // checked.
            InputTSMenuItem.Checked = false;
            DarkSpecTSMenuItem.Checked = false;
            RefTSMenuItem.Checked = false;
            LogarithmTSMenuItem.Checked = false;
            (sender as ToolStripMenuItem).Checked = true;
            // Only the mode and title change here; the axes and scaling follow on the next
            // ShowSpec call.
            CurrentDisplay = (DisplayTyp)(sender as ToolStripMenuItem).Tag;

            SetFormTitle();
        }

        #endregion

        #region Handles displaying a spectrum and adjusting the y axis scale
        public void ShowSpec(float[] Spec, bool bAutoScale)
        {
            // Scaling is set up before the array is swapped so the next redraw uses the bounds of
            // the current display type.
            _SpectrumDisplayControler.SetupScalingMethod(ViewTypRanges[(int)CurrentDisplay].bPercent,
                                                         ViewTypRanges[(int)CurrentDisplay].fMin,
                                                         ViewTypRanges[(int)CurrentDisplay].fMax);

            _SpectrumDisplayControler.DisplaySpec = Spec;

            ///Prevent change of the y-axis range while the user performes an zoom operation
            if (_SpecView.IsPanning == false)
            {
                ///Change scaleing of y-axis if needed
                if (bAutoScale == true)
                {
                    // With both auto flags set, AxisChange below picks the Y range from the data.
                    _SpecView.GraphPane.YAxis.Scale.MaxAuto = true;
                    _SpecView.GraphPane.YAxis.Scale.MinAuto = true;
                }
                else
                {
                    if (ViewTypRanges[(int)CurrentDisplay].bPercent)
                    {
                        // Only fLastMin is checked for NaN; the zoom handlers always set both
                        // fields together.
                        if (!float.IsNaN(ViewTypRanges[(int)CurrentDisplay].fLastMin) )
                        {
                            _SpecView.GraphPane.YAxis.Scale.Max = ViewTypRanges[(int)CurrentDisplay].fLastMax;
                            _SpecView.GraphPane.YAxis.Scale.Min = ViewTypRanges[(int)CurrentDisplay].fLastMin;
                        }
                        else
                        {
                            // No user range yet for a percent type, so the full 0 to 100 percent
                            // scale is used.
                            _SpecView.GraphPane.YAxis.Scale.Max = 100.0;
                            _SpecView.GraphPane.YAxis.Scale.Min = 0.0;
                        }
                    }
                    else
                    {
                        if (!float.IsNaN(ViewTypRanges[(int)CurrentDisplay].fLastMin))
                        {
                            _SpecView.GraphPane.YAxis.Scale.Max = ViewTypRanges[(int)CurrentDisplay].fLastMax;
                            _SpecView.GraphPane.YAxis.Scale.Min = ViewTypRanges[(int)CurrentDisplay].fLastMin;
                        }
                        else
                        {
                            // No user range yet for a raw type, so the configured bounds of that
                            // type are used.
                            _SpecView.GraphPane.YAxis.Scale.Max = ViewTypRanges[(int)CurrentDisplay].fMax;
                            _SpecView.GraphPane.YAxis.Scale.Min = ViewTypRanges[(int)CurrentDisplay].fMin;
                        }
                    }
                }

                // The Y title follows the scaling of the type on every update, since the type may
                // have changed since the last call.
                if (ViewTypRanges[(int)CurrentDisplay].bPercent)
                {
                    _SpecView.GraphPane.YAxis.Title.Text = _PercentScaleText;
                }
                else
                {
                    _SpecView.GraphPane.YAxis.Title.Text = _IntensityScaleText;
                }

                _SpecView.AxisChange();
                _SpecView.Invalidate();
            }
        }
        #endregion

        #region public property

        public DisplayTyp DisplayMode
        {
            // Read-only; the type only changes through the menu handler.
            get { return CurrentDisplay; }
        }

        #endregion

        #region Events
        /// <summary>
        /// Handles user forced closing event for the form.
        /// We only want to hide it
        /// </summary>
        /// <param name="sender">calling object</param>
        /// <param name="e">event arguments</param>
        private void OnClosing(object sender, FormClosingEventArgs e)
        {
            // Only a close started by the user is cancelled and turned into a hide; other close
            // reasons let the form close normally.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                ///If the user desired to close the form, it is not visible anymore,
                ///and the view to it menu item must be toggeled
                if (MyMenuItem != null)
                {
                    // Keeps the owner's menu item in step with the now hidden window.
                    MyMenuItem.Checked = false;
                }

                ///hide the window
                Hide();
            }
        }

        private void OnFormLoad(object sender, EventArgs e)
        {
            // Writes 1 on every load of the form.
            SetRegKey(1);
        }
        #endregion

        #region Register key to indicate state to ChrSpecAquiExe
        /// <summary>
        /// Set a registry key to indicate the serial port status in case of a dirty close of the program
        /// 
        /// This key is used by ChrSpecAquirExe
        /// </summary>
        /// <param name="value">Registry value: 0 opened port, 1 closed port</param>
        public static void SetRegKey(Int32 value)
        {
            // CreateSubKey opens the key under the current user or creates it if absent, and the
            // flag is stored as a DWORD.
            Microsoft.Win32.RegistryKey regkey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\BRIDEDEX GmbH\\ChrRuntime\\DADAcq");
            regkey.SetValue("RunningDAD", value, Microsoft.Win32.RegistryValueKind.DWord);
            regkey.Close();
        }

        /// <summary>
        /// Get the indicating flag of the spectrum form.
        /// 
        /// True: spectrum form signals it is running
        /// False: spectrum form signals it is NOT running
        /// </summary>
        /// <returns>Status flag of spectrum form, see description.</returns>
        public static Boolean GetRegKey()
        {
            // A missing value reads as the default 0, which gives false.
            Int32 value;
            Microsoft.Win32.RegistryKey regkey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\BRIDEDEX GmbH\\ChrRuntime\\DADAcq");
            value = (Int32)regkey.GetValue("RunningDAD", 0);
            regkey.Close();
            // Any non-zero value, not just 1, counts as true.
            if (value == 0)
                return false;
            else
                return true;
        }
        #endregion

        #region Handles ZedGraph setup
        // applies the chromatogram formatting to a Zed graph control
        private void ApplyChromatogramStyle()
        {
            // invisible border
            this._SpecView.BorderStyle = BorderStyle.None;
            // Borders of both the master pane and the graph pane are hidden so the chart fills the
            // form without frames.
            this._SpecView.MasterPane.Border.IsVisible = false;
            this._SpecView.GraphPane.Border.IsVisible = false;

            // no title
            this._SpecView.GraphPane.IsFontsScaled = false;
            // With font and pen scaling off, the size-12 fonts set below stay fixed when the
            // control is resized.
            this._SpecView.GraphPane.IsPenWidthScaled = false;
            this._SpecView.GraphPane.Title.IsVisible = false;

            // y axis
            this._SpecView.GraphPane.YAxis.MajorGrid.IsZeroLine = false;
            this._SpecView.GraphPane.YAxis.MajorTic.IsInside = false;
            this._SpecView.GraphPane.YAxis.MinorTic.IsInside = false;
            this._SpecView.GraphPane.YAxis.MinorTic.IsOpposite = false;
            this._SpecView.GraphPane.YAxis.MajorTic.IsOpposite = false;

            // x axis
            this._SpecView.GraphPane.XAxis.MajorGrid.IsZeroLine = false;
            this._SpecView.GraphPane.XAxis.MajorTic.IsInside = false;
            this._SpecView.GraphPane.XAxis.MinorTic.IsInside = false;
            this._SpecView.GraphPane.XAxis.MinorTic.IsOpposite = false;
            this._SpecView.GraphPane.XAxis.MajorTic.IsOpposite = false;
            this._SpecView.GraphPane.XAxis.MajorGrid.IsVisible = true;
            // One pixel on and one off draws the grid lines dotted.
            this._SpecView.GraphPane.XAxis.MajorGrid.DashOff = this._SpecView.GraphPane.XAxis.MinorGrid.DashOff = 1;
            this._SpecView.GraphPane.XAxis.MajorGrid.DashOn = this._SpecView.GraphPane.XAxis.MinorGrid.DashOn = 1;
            this._SpecView.GraphPane.XAxis.MinorGrid.IsVisible = true;
            this._SpecView.GraphPane.XAxis.MajorGrid.Color = Color.FromArgb(255, 200, 200);
            this._SpecView.GraphPane.XAxis.MinorGrid.Color = Color.FromArgb(255, 200, 200);
            this._SpecView.GraphPane.YAxis.MajorGrid.IsVisible = true;
            this._SpecView.GraphPane.YAxis.MajorGrid.DashOff = this._SpecView.GraphPane.YAxis.MinorGrid.DashOff = 1;
            this._SpecView.GraphPane.YAxis.MajorGrid.DashOn = this._SpecView.GraphPane.YAxis.MinorGrid.DashOn = 1;
            this._SpecView.GraphPane.YAxis.MinorGrid.IsVisible = true;
            this._SpecView.GraphPane.YAxis.MajorGrid.Color = Color.FromArgb(255, 200, 200);
            this._SpecView.GraphPane.YAxis.MinorGrid.Color = Color.FromArgb(255, 200, 200);

            // chart setup
            this._SpecView.GraphPane.Chart.Border.IsVisible = false;

            // Y2 axis = the solvent axis
            this._SpecView.GraphPane.Y2Axis.Title.Text = "Solvents";
            // The secondary axis gets a 0 to 100 range and a title but is hidden below.
            this._SpecView.GraphPane.Y2Axis.Scale.Min = 0.0;
            this._SpecView.GraphPane.Y2Axis.Scale.Max = 100.0;
            this._SpecView.GraphPane.Y2Axis.MajorGrid.IsZeroLine = false;
            this._SpecView.GraphPane.Y2Axis.MajorTic.IsInside = false;
            this._SpecView.GraphPane.Y2Axis.MinorTic.IsInside = false;
            this._SpecView.GraphPane.Y2Axis.MinorTic.IsOpposite = false;
            this._SpecView.GraphPane.Y2Axis.MajorTic.IsOpposite = false;
            this._SpecView.GraphPane.Y2Axis.IsVisible = false;

            // axis stylings
            this._SpecView.GraphPane.XAxis.Title.Text = ResourceControl.GetString("SpectrumXCaption");
            // A placeholder Y title, replaced by the percent or intensity text on the first
            // ShowSpec or full zoom-out.
            this._SpecView.GraphPane.YAxis.Title.Text = "%";
            this._SpecView.GraphPane.XAxis.Scale.FontSpec.Size = 12;
            this._SpecView.GraphPane.XAxis.Title.FontSpec.Size = 12;
            this._SpecView.GraphPane.YAxis.Scale.FontSpec.Size = 12;
            this._SpecView.GraphPane.YAxis.Title.FontSpec.Size = 12;
            this._SpecView.GraphPane.Y2Axis.Scale.FontSpec.Size = 12;
            this._SpecView.GraphPane.Y2Axis.Title.FontSpec.Size = 12;

            // legend
            this._SpecView.GraphPane.Legend.Border.IsVisible = false;
            this._SpecView.GraphPane.Legend.Fill.IsVisible = false;
            this._SpecView.GraphPane.Legend.Position = LegendPos.Top;
            this._SpecView.GraphPane.Legend.IsHStack = true;

            // chart area
            this._SpecView.GraphPane.Chart.Fill.IsVisible = false;

            // curves
            this._SpectrumLine.Line.IsSmooth = true;
            this._SpectrumLine.Line.IsAntiAlias = true;
            this._SpectrumLine.Symbol.IsVisible = false;
        }
        #endregion

        #region Load and apply a skin file
        public void LoadSkin(String File)
        {
            // load it
            string fileName = File;
            // The new skin object replaces any earlier one before loading, so a failed load still
            // leaves an unloaded skin stored in _Skin.
            _Skin = new ZSkin();
            try
            {
                _Skin.Load(fileName);
            }
            catch (Exception)
            {
                // A skin file that fails to load leaves the chart styling as it was.
                return;
            }

            // apply it
            _Skin.ApplyOn(_SpecView.GraphPane);
            // The skin is applied to the whole pane, so the secondary axis is hidden again
            // afterwards.
            _SpecView.GraphPane.Y2Axis.IsVisible = false;
            // Color and width come from the first entries of the skin's arrays, since the chart
            // has only one curve.
            _SpectrumLine.Line.Color = _Skin._ChromatogramColors[0];
            _SpectrumLine.Line.IsAntiAlias = _Skin._AntiAliasChromatogram;
            _SpectrumLine.Line.IsSmooth = _Skin._ChromatogramCurve;
            _SpectrumLine.Line.Width = _Skin._ChromatogramWidth[0];
        }
        #endregion

        #region
        /// <summary>
        /// Container of designer components, released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private ZedGraphControl _SpecView;
        

        private StatusStrip StatusBar;
        private ToolStripDropDownButton ViewTypeMenuTSDDButton;
        private ToolStripMenuItem LogarithmTSMenuItem;
        private ToolStripMenuItem InputTSMenuItem;
        private ToolStripMenuItem DarkSpecTSMenuItem;
        private ToolStripMenuItem RefTSMenuItem;

        private ZSkin _Skin;
        /// <summary>
        /// The single point list shared by the curve and ShowSpec; assigning DisplaySpec on it is
        /// what changes the plotted data.
        /// </summary>
        private SpectrumPointList _SpectrumDisplayControler;
        private LineItem _SpectrumLine;
        #endregion

        #region Windows generated code

        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit dispose, not during
            // finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AquiFormSpectrum));
            this.StatusBar = new System.Windows.Forms.StatusStrip();
            this.ViewTypeMenuTSDDButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.RefTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.LogarithmTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.InputTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DarkSpecTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.StatusBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // StatusBar
            // 
            this.StatusBar.AccessibleDescription = null;
            this.StatusBar.AccessibleName = null;
            resources.ApplyResources(this.StatusBar, "StatusBar");
            this.StatusBar.BackgroundImage = null;
            this.StatusBar.Font = null;
            this.StatusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ViewTypeMenuTSDDButton});
            this.StatusBar.Name = "StatusBar";
            // 
            // ViewTypeMenuTSDDButton
            // 
            this.ViewTypeMenuTSDDButton.AccessibleDescription = null;
            this.ViewTypeMenuTSDDButton.AccessibleName = null;
            resources.ApplyResources(this.ViewTypeMenuTSDDButton, "ViewTypeMenuTSDDButton");
            this.ViewTypeMenuTSDDButton.BackgroundImage = null;
            this.ViewTypeMenuTSDDButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.RefTSMenuItem,
            this.LogarithmTSMenuItem,
            this.InputTSMenuItem,
            this.DarkSpecTSMenuItem});
            this.ViewTypeMenuTSDDButton.Image = global::ChrRuntime.Properties.Resources.Spectrum;
            this.ViewTypeMenuTSDDButton.Name = "ViewTypeMenuTSDDButton";
            // 
            // RefTSMenuItem
            // 
            this.RefTSMenuItem.AccessibleDescription = null;
            this.RefTSMenuItem.AccessibleName = null;
            resources.ApplyResources(this.RefTSMenuItem, "RefTSMenuItem");
            this.RefTSMenuItem.BackgroundImage = null;
            this.RefTSMenuItem.Name = "RefTSMenuItem";
            this.RefTSMenuItem.ShortcutKeyDisplayString = null;
            this.RefTSMenuItem.Tag = "";
            this.RefTSMenuItem.Click += new System.EventHandler(this.OnClickSpecType);
            // 
            // LogarithmTSMenuItem
            // 
            this.LogarithmTSMenuItem.AccessibleDescription = null;
            this.LogarithmTSMenuItem.AccessibleName = null;
            resources.ApplyResources(this.LogarithmTSMenuItem, "LogarithmTSMenuItem");
            this.LogarithmTSMenuItem.BackgroundImage = null;
            this.LogarithmTSMenuItem.Name = "LogarithmTSMenuItem";
            this.LogarithmTSMenuItem.ShortcutKeyDisplayString = null;
            this.LogarithmTSMenuItem.Click += new System.EventHandler(this.OnClickSpecType);
            // 
            // InputTSMenuItem
            // 
            this.InputTSMenuItem.AccessibleDescription = null;
            this.InputTSMenuItem.AccessibleName = null;
            resources.ApplyResources(this.InputTSMenuItem, "InputTSMenuItem");
            this.InputTSMenuItem.BackgroundImage = null;
            this.InputTSMenuItem.Checked = true;
            this.InputTSMenuItem.CheckState = CheckState.Checked;
            this.InputTSMenuItem.Name = "InputTSMenuItem";
            this.InputTSMenuItem.ShortcutKeyDisplayString = null;
            this.InputTSMenuItem.Click += new EventHandler(this.OnClickSpecType);
            // 
            // DarkSpecTSMenuItem
            // 
            this.DarkSpecTSMenuItem.AccessibleDescription = null;
            this.DarkSpecTSMenuItem.AccessibleName = null;
            resources.ApplyResources(this.DarkSpecTSMenuItem, "DarkSpecTSMenuItem");
            this.DarkSpecTSMenuItem.BackgroundImage = null;
            this.DarkSpecTSMenuItem.Name = "DarkSpecTSMenuItem";
            this.DarkSpecTSMenuItem.ShortcutKeyDisplayString = null;
            this.DarkSpecTSMenuItem.Click += new System.EventHandler(this.OnClickSpecType);
            // 
            // AquiFormSpectrum
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.StatusBar);
            this.Font = null;
            this.Name = "AquiFormSpectrum";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnFormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnClosing);
            this.Load += new System.EventHandler(this.OnFormLoad);
            this.StatusBar.ResumeLayout(false);
            this.StatusBar.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #endregion

        private void OnFormClosed(object sender, FormClosedEventArgs e)
        {
        }
    }
}
