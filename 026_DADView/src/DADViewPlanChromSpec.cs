/*
 * Builds a composite view of one DAD data set: a plan view of the time/wavelength plane and, in
 * Display mode, a chromatogram strip along the top edge, a spectrum strip along the left edge, and
 * labels for wavelength, time and intensity. The constructor creates the child views and lays them
 * out from the control's current size. In Display mode it also subscribes to the plan view's
 * events. UpdateChromSpecc carries the plan view's cursor position into both strips and the
 * readout, and OnViewWndChanged carries the plan view's visible window into their axis ranges. In
 * the other mode the labels are hidden, the cursor is turned off and the plan view fills the
 * control alone.
 */
using System.Windows.Forms;
using System.Drawing;
using SolbeVo.DADContainer;

namespace DADView
{
    /// <summary>
    /// Ansicht nach den Vorbild von Agilent (Chemstation) besehend aus der Draufsicht auf die 3dView, Chromatogramm und Spektrum an den jeweiligen
    /// Kanten. Die Komponente DADViewPlan wird in einem gemeinsamen Bereich mit den Komponeten ChromSpecView (für Chromatogram und Spektrum) initialisiert.
    /// Durch Bewegen des Mauszeigers im Komponente PlaneView wird der ChromatoView und SpectrumView in gleicher weise aktualisiert.
    /// </summary>
    public class DADViewPlanChromSpec : System.Windows.Forms.UserControl
    {
        #region "Private Variable"
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Datenklasse des DAD
        /// </summary>
        private SolbeVo.DADContainer.DADFile DADData;        
        /// <summary>
        /// Caption and value label pairs for wavelength, time and intensity; only the value labels
        /// change at run time, in UpdateChromSpecc, and all six are hidden outside Display mode.
        /// </summary>
        private System.Windows.Forms.Label WaveLBL;
        private System.Windows.Forms.Label WaveValueLBL;
        private System.Windows.Forms.Label TimeLBL;
        private System.Windows.Forms.Label TimeValueLBL;
        private System.Windows.Forms.Label IntensityLBL;
        private System.Windows.Forms.Label IntesityValueLBL;

        /// <summary>
        /// gemeinsamer viewbereich für den ChromatoView und SpectrumView
        /// </summary>
        private DADViewPlan PlanView;
        /// <summary>
        /// Spektrum
        /// </summary>
        private ChromSpecView SpectrumView;
        /// <summary>
        /// Cromatogram
        /// </summary>
        private ChromSpecView ChromatoView;        
        #endregion
        #region"Ereignismethoden"
        /// <summary>
        /// Löschung von nicht verwalteten Resourcen 
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Child components are released only on an explicit Dispose, not from a finalizer; the
            // base call then releases the control itself.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region "Komponenten-Designer generierter Code"
        /// <summary> 
        /// Initalisieren von Eigenschaften im Designer
        /// </summary> 
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DADViewPlanChromSpec));
            this.WaveLBL = new System.Windows.Forms.Label();
            this.WaveValueLBL = new System.Windows.Forms.Label();
            this.TimeLBL = new System.Windows.Forms.Label();
            this.TimeValueLBL = new System.Windows.Forms.Label();
            this.IntensityLBL = new System.Windows.Forms.Label();
            this.IntesityValueLBL = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // WaveLBL
            // 
            this.WaveLBL.AccessibleDescription = null;
            this.WaveLBL.AccessibleName = null;
            resources.ApplyResources(this.WaveLBL, "WaveLBL");
            this.WaveLBL.Name = "WaveLBL";
            // 
            // WaveValueLBL
            // 
            this.WaveValueLBL.AccessibleDescription = null;
            this.WaveValueLBL.AccessibleName = null;
            resources.ApplyResources(this.WaveValueLBL, "WaveValueLBL");
            this.WaveValueLBL.Name = "WaveValueLBL";
            // 
            // TimeLBL
            // 
            this.TimeLBL.AccessibleDescription = null;
            this.TimeLBL.AccessibleName = null;
            resources.ApplyResources(this.TimeLBL, "TimeLBL");
            this.TimeLBL.Name = "TimeLBL";
            // 
            // TimeValueLBL
            // 
            this.TimeValueLBL.AccessibleDescription = null;
            this.TimeValueLBL.AccessibleName = null;
            resources.ApplyResources(this.TimeValueLBL, "TimeValueLBL");
            this.TimeValueLBL.Name = "TimeValueLBL";
            // 
            // IntensityLBL
            // 
            this.IntensityLBL.AccessibleDescription = null;
            this.IntensityLBL.AccessibleName = null;
            resources.ApplyResources(this.IntensityLBL, "IntensityLBL");
            this.IntensityLBL.Name = "IntensityLBL";
            // 
            // IntesityValueLBL
            // 
            this.IntesityValueLBL.AccessibleDescription = null;
            this.IntesityValueLBL.AccessibleName = null;
            resources.ApplyResources(this.IntesityValueLBL, "IntesityValueLBL");
            this.IntesityValueLBL.Name = "IntesityValueLBL";
            // 
            // DADViewPlanChromSpec
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.BackgroundImage = null;
            this.Controls.Add(this.IntesityValueLBL);
            this.Controls.Add(this.IntensityLBL);
            this.Controls.Add(this.TimeValueLBL);
            this.Controls.Add(this.TimeLBL);
            this.Controls.Add(this.WaveValueLBL);
            this.Controls.Add(this.WaveLBL);
            this.Font = null;
            this.Name = "DADViewPlanChromSpec";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaint);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion 
        #region "Initialisierung"
        /// <summary>
        /// Anzeige an Daten des DAD  
        /// </summary>
        /// <param name="DADData">Datenklasse des DAD </param>
        public DADViewPlanChromSpec(DADFile DADData, ViewType DisplayMode)
        {
            // Must run first, because it creates the labels that the non-Display branch hides
            // below.
            InitializeComponent();
            this.DADData=DADData;
            // The plan view is created in every mode, but the two strips only in Display mode, so
            // ChromatoView and SpectrumView stay null otherwise and FixWave, FixTime and both
            // event handlers need Display mode.
            PlanView = new DADViewPlan(DADData);
            if (DisplayMode == ViewType.Display)
            {
                SpectrumView = new ChromSpecView(DADData);
                ChromatoView = new ChromSpecView(DADData);
            }
            else
            {
                WaveLBL.Hide();
                TimeLBL.Hide();
                IntensityLBL.Hide();
                WaveValueLBL.Hide();
                TimeValueLBL.Hide();
                IntesityValueLBL.Hide();
                PlanView.EnableViewCurser = false;
            }

            // Zero top margin lets the plan's data area meet the chromatogram strip directly; the
            // other mode overrides it with 10.
            PlanView.SpaceTop=0;
            if (DisplayMode == ViewType.Display)
            {
                PlanView.SpaceLeft = 20;
                PlanView.DrawYAxeRight = true;
                // Layout works in fifths of the current size, e.g. a 500 x 400 control puts the
                // plan at (100 - 20, 80) = (80, 80) with size 420 x 320, so its 20 px axis margin
                // overlaps the spectrum strip and its data area starts at Width / 5.
                PlanView.Location = new Point(this.Width / 5 - PlanView.SpaceLeft, this.Height / 5);
                //Location hier nicht aktualisiert 
                PlanView.Size = new Size(this.Width - PlanView.Location.X, this.Height - PlanView.Location.Y);
                // Anchored on all sides so the plan stretches with the control while the strips
                // keep to their edges.
                PlanView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

                // Both handlers write to ChromatoView and SpectrumView, so they are wired only
                // here, where those views exist.
                PlanView.FixedWaveTimeChanged +=new OnFixedWaveTimeChanged(UpdateChromSpecc);
                PlanView.ViewWindowChanged+=new DADViewPlan.OnViewWindowChanged(this.OnViewWndChanged);
            }
            else
            {
                // Fills the control; the margins leave room for the plan's own axes.
                PlanView.Dock = DockStyle.Fill;
                PlanView.SpaceLeft = 75;
                PlanView.SpaceButtom = 42;
                PlanView.SpaceTop = 10;
                // Goes through the PlaneView property, which returns this same PlanView instance.
                PlaneView.SpaceRight = 10;
            }

            if (DisplayMode == ViewType.Display)
            {
                ChromatoView.SpaceLeft = 0;
                ChromatoView.SpaceRight = 1;
                ChromatoView.SpaceTop = 0;
                ChromatoView.SpaceButtom = 1;

                // Starts at Width / 5, the x where the plan's data area begins, and is the plan's
                // top offset plus one pixel tall; the width is the plan width minus both plan
                // margins plus one, so both time axes span the same pixels.
                ChromatoView.Location = new Point(this.Width / 5, 0);
                ChromatoView.Size = new Size(PlanView.Width - PlanView.SpaceRight - PlanView.SpaceLeft + 1, PlanView.Location.Y + 1);
                ChromatoView.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                ChromatoView.ScaleXMin = 0;
                // Time axis from 0 to m_nChromNo * m_nSlirt / 60000, e.g. 6000 points and 10 give
                // 1.0.
                ChromatoView.ScaleXMax = (float)(DADData.m_nChromNo * DADData.m_nSlirt) / 60000;
                // Starting wavelength until the first cursor event.
                ChromatoView.FixWave = (float)DADData.m_dP0 + 1;
                ChromatoView.AutoSizeDashes = false;
                // Same tick count as the plan's x axis so the ticks line up.
                ChromatoView.DashCountX = PlanView.DashCountX;
                ChromatoView.DataScalingByWidth = true;

                SpectrumView.SpaceLeft = 0;
                SpectrumView.SpaceRight = 1;
                SpectrumView.SpaceTop = 0;
                SpectrumView.SpaceButtom = 1;

                // Drawn vertically with its origin at the bottom right so its axis runs along the
                // plan's vertical axis.
                SpectrumView.ViewOptions = ViewTyp.Spectrum;
                SpectrumView.OrientationOptions = ViewSyle.Vertical;
                SpectrumView.PointOfOriginOptions = CoordBeginning.ButtonRight;

                // Mirrors the chromatogram: it starts at the plan's top, is Width / 5 + 1 wide
                // (plan X plus SpaceLeft plus one) and is the plan height minus its bottom margin
                // plus one tall.
                SpectrumView.Location = new Point(0, this.Height / 5);
                //Width bzw. Height wird hier nicht aktualisiert
                SpectrumView.Size = new Size(PlanView.Location.X + PlanView.SpaceLeft + 1, PlanView.Height - PlanView.SpaceButtom + 1);
                SpectrumView.AutoSizeDashes = false;
                SpectrumView.DashCountY = PlanView.DashCountY;
                SpectrumView.DataScalingByWidth = true;
                SpectrumView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
                // The Y axis takes the plan's Z range and is later replaced by OnViewWndChanged;
                // the X axis spans the intensity range m_nIMin to m_nIMax.
                SpectrumView.ScaleYMin = PlanView.ScaleZMin;
                SpectrumView.ScaleYMax = PlanView.ScaleZMax;
                SpectrumView.ScaleXMax = DADData.m_nIMax;
                SpectrumView.ScaleXMin = DADData.m_nIMin;
                SpectrumView.FixTime = 0;

                // Parenting adds the strips to Controls; the plan view is parented after the mode
                // branches, so it is added in both modes.
                SpectrumView.Parent = this;
                ChromatoView.Parent = this;
            }
            PlanView.Parent = this;
            PlanView.Focus();
        }
        #endregion
        #region"Ereignismethoden"
        /// <summary>
        /// Darstellung des Chromatogrammens und Spektrum
        /// für eine Mausbewegung
        /// </summary>
        /// <param name="wave">gewählte gewählte Wellenlänge</param>
        /// <param name="time">gewünschte Zeit</param>
        private void UpdateChromSpecc(float wave, float time)
        {
            // Handles the plan's FixedWaveTimeChanged event by storing the cursor's wavelength and
            // time in the strips.
            ChromatoView.FixWave = wave;
            SpectrumView.FixTime = time;
            
            // N3 gives three decimals in the current culture, e.g. 254.5 becomes 254.500.
            WaveValueLBL.Text = wave.ToString("N3");
            TimeValueLBL.Text = time.ToString("N3");
            // The stored values are read back and mapped to indices, the time to a slice by
            // SpectrumView and the wavelength to a column by ChromatoView, to index
            // m_DADData[slice, column].
            IntesityValueLBL.Text = DADData.m_DADData[SpectrumView.GetSliceFromTime(SpectrumView.FixTime), ChromatoView.WaveFromWaveLength(ChromatoView.FixWave)].ToString("N3");
        }

        /// <summary>
        /// Aktualisierung der Koordinationachen für Spektrum und Chromatogram wenn diese sich
        /// im sichtbarem Ausschnitt im PlaneView geändert hat
        /// </summary>
        /// <param name="fXmin">Minimaler x-Wert (Zeit)</param>
        /// <param name="fXmax">Maximaler x-Wert (Zeit)</param>
        /// <param name="fZmin">Minimaler Z-Wert (Wellenlänge)</param>
        /// <param name="fZmax">Maixmaler Z-Wert (Wellenlänge)</param>
        private void OnViewWndChanged(float fXmin, float fXmax, float fZmin, float fZmax)
        {
            // The time window goes to the chromatogram's X axis and the wavelength window to the
            // spectrum's Y axis; each strip recalculates its points after its range is set.
            ChromatoView.ScaleXMin = fXmin;
            ChromatoView.ScaleXMax = fXmax;
            ChromatoView.CalcualteChromPoints();

            SpectrumView.ScaleYMin = fZmin;
            SpectrumView.ScaleYMax = fZmax;
            SpectrumView.CalcualteSpeccPoints();
        }
        #endregion
        #region"Eigenschaften"
        /// <summary>
        /// Liefert gewählte Wellenlänge
        /// </summary>
        public float FixWave
        {
            get
            {
                // Reflects the last cursor event, or m_dP0 + 1 before any.
                return ChromatoView.FixWave;
            }
        }
        /// <summary>
        /// Liefert gewählte Zeit
        /// </summary>
        public float FixTime
        {
            get
            {
                // Reflects the last cursor event, or 0 before any.
                return SpectrumView.FixTime;
            }
        }
        /// <summary>
        /// Liefert oder setzt DADViewPlanChromSpec.PlaneView
        /// </summary>
        public DADViewPlan PlaneView
        {
            get
            {
                return PlanView;
            }
            set
            {
                // Only the field is replaced; the view set up in the constructor stays in Controls
                // with its event subscriptions.
                PlanView = value;
            }
        }
        /// <summary>
        /// Liefert oder setzt Viewklasse für Chromatogram
        /// </summary>
        public ChromSpecView ChromViewPart
        {
            get
            {
                return ChromatoView;
            }
            set
            {
                // Only the field is replaced; the strip added in the constructor stays in
                // Controls.
                ChromatoView = value;
            }
        }
        ///<summary>
        ///Liefert oder setzt Viewklasse für Spektrum
        ///</summary>
        public ChromSpecView SpecViewPart
        {
            get
            {
                return SpectrumView;
            }
            set
            {
                SpectrumView = value;
            }
        }
        #endregion
        #region"Paint-Methoden"
        /// <summary>
        /// Hooked to Paint in InitializeComponent; it draws nothing, since the child views paint
        /// their own areas.
        /// </summary>
        private void OnPaint(object sender, PaintEventArgs e)
        {
        }
        #endregion
    }
}
