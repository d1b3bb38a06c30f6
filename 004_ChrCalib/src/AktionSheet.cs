/*
 * Lets the user pick one wizard operation from a set of radio buttons and shows a picture-and-text
 * description for the option under the mouse. Each radio button carries its WizzardTyp in Tag, and
 * every CheckedChanged event goes to one handler that reads that Tag and raises
 * OnWizzradTypChanged. The description panels are moved into DescriptionPanel, stretched to fill
 * it and hidden. Mouse-enter handlers hide all of them and show one, while mouse-leave handlers
 * hide it again. A background region is computed from the control's bounds and filled in OnPaint
 * with a brush that the ColorizibalePanel implementation can replace.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ChrCalib.Properties;
using EvtaVan;

namespace ChrCalib
{
    public class AktionSheet : UserControl, ColorizibalePanel
    {
        #region Variable
        //Für die Grafik
        private Region BackGroundPanel = null;

        /// <summary>
        /// Starts as a gray SolidBrush in the constructor; SetBackgroundBrush swaps it for another
        /// brush and repaints.
        /// </summary>
        private Brush BackgroundBrush = null;

        private System.ComponentModel.IContainer components = null;
        #endregion

        #region Event Handling
        public delegate void WizzradTypChanged(WizzardTyp Typ);

        /// <summary>
        /// Raised from OnCheckedStateChanged with the sender's Tag. That handler does not read
        /// Checked, so subscribers are called both for the button that becomes checked and for the
        /// one that loses its check.
        /// </summary>
        public event WizzradTypChanged OnWizzradTypChanged;
        #endregion

        #region Constructor
        /// <summary>
        /// InitializeComponent must run first because it creates every control used below.
        /// PrintjobRB is set checked there before its CheckedChanged handler is attached, so the
        /// starting selection raises no event.
        /// </summary>
        public AktionSheet(ChromUser User)
            : base()
        {
            InitializeComponent();

            DoubleBuffered = true;

            // assinge Operating-Types to Radio-Controls 
            PrintjobRB.Tag = WizzardTyp.PrintJob;
            ReintegrationRB.Tag = WizzardTyp.Reintegration;
            OnePointCalibRB.Tag = WizzardTyp.OnePoint;
            AverageRB.Tag = WizzardTyp.Average;
            MultiCalibRB.Tag = WizzardTyp.MultiCalib;
            SummaryRB.Tag = WizzardTyp.Summary;
            ReCalculationRB.Tag = WizzardTyp.Recalculation;
            RecalculationWithNewMethodRB.Tag = WizzardTyp.RecalculationWithNewMethod;
            IntegrationNewMethodRB.Tag = WizzardTyp.IntegrationWithNewMethod;
            CompareRB.Tag = WizzardTyp.CompareChromatogram;
            ConvertDataRB.Tag = WizzardTyp.ConvertData;
            ScatterCalculationRB.Tag = WizzardTyp.ScatterCalculation;
            ExportCB.Tag = WizzardTyp.Export;

            //add desription panel to desription container
            DescriptionPanel.Controls.Add(PrintJobDescriptionPanel);
            DescriptionPanel.Controls.Add(ReintegrationDescriptionPanel);
            DescriptionPanel.Controls.Add(OnePointDescriptionPanel);
            DescriptionPanel.Controls.Add(AverageDescriptionPanel);
            DescriptionPanel.Controls.Add(MultiDescriptionPanel);
            DescriptionPanel.Controls.Add(SummaryDescriptionPanel);
            DescriptionPanel.Controls.Add(IntegrationMethodDescriptionPanel);
            DescriptionPanel.Controls.Add(ReCalculationDescriptionPanel);
            DescriptionPanel.Controls.Add(ReCalculationMethodDescriptionPanel);
            DescriptionPanel.Controls.Add(CompareChromDescriptionPanel);

            // ... and stretch it over the hole description container
            PrintJobDescriptionPanel.Dock = DockStyle.Fill;
            ReintegrationDescriptionPanel.Dock = DockStyle.Fill;
            OnePointDescriptionPanel.Dock = DockStyle.Fill;
            AverageDescriptionPanel.Dock = DockStyle.Fill;
            MultiDescriptionPanel.Dock = DockStyle.Fill;
            SummaryDescriptionPanel.Dock = DockStyle.Fill;
            IntegrationMethodDescriptionPanel.Dock = DockStyle.Fill;
            ReCalculationDescriptionPanel.Dock = DockStyle.Fill;
            ReCalculationMethodDescriptionPanel.Dock = DockStyle.Fill;
            CompareChromDescriptionPanel.Dock = DockStyle.Fill;

            // desrciptions with not shown by default
            HideAllDescriptionPanels();
            
            //Grafik Initialisieren
            BackGroundPanel = WizardSheetControler.CalculateGraficPanel(Bounds);
            BackgroundBrush = new SolidBrush(Color.Gray);

            //Rechte einstellen
            ReintegrationRB.Enabled = User.UserLevel.bCanReintegrate;
            IntegrationNewMethodRB.Enabled = User.UserLevel.bCanReintegrate;
            ReCalculationRB.Enabled = User.UserLevel.bCanReintegrate;
            RecalculationWithNewMethodRB.Enabled = User.UserLevel.bCanReintegrate;

            OnePointCalibRB.Enabled = User.UserLevel.bCanCalibrate;
            AverageRB.Enabled = User.UserLevel.bCanCalibrate;
            MultiCalibRB.Enabled = User.UserLevel.bCanCalibrate;
        }
        #endregion

        #region Method
        /// <summary>
        /// Called before every Show, so at most one description is visible even if a MouseLeave for
        /// another option was not handled.
        /// </summary>
        private void HideAllDescriptionPanels()
        {
            CompareChromDescriptionPanel.Hide();
            ReCalculationMethodDescriptionPanel.Hide();
            IntegrationMethodDescriptionPanel.Hide();
            PrintJobDescriptionPanel.Hide();
            ReintegrationDescriptionPanel.Hide();
            OnePointDescriptionPanel.Hide();
            AverageDescriptionPanel.Hide();
            MultiDescriptionPanel.Hide();
            SummaryDescriptionPanel.Hide();
            ReCalculationDescriptionPanel.Hide();
        }
        #endregion

        #region Event Handling
        /// <summary>
        /// One handler for all option buttons. The WizzardTyp comes only from the sender's Tag, so
        /// the button itself needs no per-type code.
        /// </summary>
        private void OnCheckedStateChanged(object sender, EventArgs e)
        {
            //Wizzardtyp ändern
            if ( OnWizzradTypChanged != null )
                OnWizzradTypChanged((WizzardTyp)((Control)sender).Tag);
        }

        /// <summary>
        /// Rebuilds the background region from the current Bounds so the painted shape follows the
        /// scroll position.
        /// </summary>
        protected override void OnScroll(ScrollEventArgs se)
        {
            BackGroundPanel = WizardSheetControler.CalculateGraficPanel(Bounds);
        }

        /// <summary>
        /// HighQuality smoothing gives antialiased edges on the region fill. Any exception thrown
        /// while painting is caught and ignored, which leaves that paint pass unfilled.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
                if ( BackGroundPanel != null )
                    e.Graphics.FillRegion(BackgroundBrush, BackGroundPanel);
            }
            catch ( Exception )
            {
            }
        }




        /// <summary>
        /// Each option has a pair of handlers like this one: enter clears every description and
        /// shows its own, leave hides only its own.
        /// </summary>
        private void OnPrintJobMouseEnter(object sender, EventArgs e)
        {
            HideAllDescriptionPanels();
            PrintJobDescriptionPanel.Show();
        }

        /// <summary>
        /// Hides only this panel. If the mouse has already entered another option, that option's
        /// panel stays visible.
        /// </summary>
        private void OnPrintJobMouseLeave(object sender, EventArgs e)
        {
            PrintJobDescriptionPanel.Hide();
        }

        private void OnReIntMouseEnter(object sender, EventArgs e)
        {
            HideAllDescriptionPanels();
            ReintegrationDescriptionPanel.Show();
        }

        private void OnReIntMouseLeave(object sender, EventArgs e)
        {
            ReintegrationDescriptionPanel.Hide();
        }

        private void OnOnePointMouseEnter(object sender, EventArgs e)
        {
            HideAllDescriptionPanels();
            OnePointDescriptionPanel.Show();
        }

        private void OnOnePointMouseLeave(object sender, EventArgs e)
        {
            OnePointDescriptionPanel.Hide();
        }

        private void OnAverageMouseEnter(object sender, EventArgs e)
        {
            HideAllDescriptionPanels();
            AverageDescriptionPanel.Show();
        }

        private void OnAverageMouseLeave(object sender, EventArgs e)
        {
            AverageDescriptionPanel.Hide();
        }

        private void OnMultiCalibMouseEnter(object sender, EventArgs e)
        {
            HideAllDescriptionPanels();
            MultiDescriptionPanel.Show();
        }

        private void OnMultiCalibMouseLeave(object sender, EventArgs e)
        {
            MultiDescriptionPanel.Hide();
        }

        private void OnSummaryMouseEnter(object sender, EventArgs e)
        {
            HideAllDescriptionPanels();
            SummaryDescriptionPanel.Show();
        }

        private void OnSummaryMouseLeave(object sender, EventArgs e)
        {
            SummaryDescriptionPanel.Hide();
        }
        #endregion

        #region Interface Implementation
        /// <summary>
        /// Invalidate queues a repaint so the next OnPaint fills the region with the new brush.
        /// </summary>
        public void SetBackgroundBrush(Brush b)
        {
            BackgroundBrush = b;
            Invalidate();
        }
        #endregion

        private void OnIntegrateMethodMouseEnter(object sender, EventArgs e)
        {
            HideAllDescriptionPanels();
            IntegrationMethodDescriptionPanel.Show();
        }

        private void OnIntegrateMethodMouseLeave(object sender, EventArgs e)
        {
            IntegrationMethodDescriptionPanel.Hide();
        }

        private void ReCalculationMouseEnter(object sender, EventArgs e)
        {
            HideAllDescriptionPanels();
            ReCalculationDescriptionPanel.Show();
        }

        private void ReCalculationMouseLeave(object sender, EventArgs e)
        {
            ReCalculationDescriptionPanel.Hide();
        }

        private void ReCalculationMethodEnter(object sender, EventArgs e)
        {
            HideAllDescriptionPanels();
            ReCalculationMethodDescriptionPanel.Show();
        }

        private void ReCalculationMethodLeave(object sender, EventArgs e)
        {
            ReCalculationMethodDescriptionPanel.Hide();
        }

        private void CompareChromMouseEnter(object sender, EventArgs e)
        {
            HideAllDescriptionPanels();
            CompareChromDescriptionPanel.Show();
        }

        private void CompareChromMouseLeave(object sender, EventArgs e)
        {
            CompareChromDescriptionPanel.Hide();
        }

        /// <summary>
        /// base.Dispose also disposes the child controls added to this sheet.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Komponent GUI Initialize
        /// <summary>
        /// Layout is suspended while each control gets its text, position and images from the
        /// resource file through ApplyResources under its own name, and is then resumed. Event
        /// handlers are attached after properties such as Checked are set, so these assignments
        /// raise no events.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AktionSheet));
            this.PrintjobRB = new System.Windows.Forms.RadioButton();
            this.ReintegrationRB = new System.Windows.Forms.RadioButton();
            this.OnePointCalibRB = new System.Windows.Forms.RadioButton();
            this.AverageRB = new System.Windows.Forms.RadioButton();
            this.MultiCalibRB = new System.Windows.Forms.RadioButton();
            this.AktionLabel = new System.Windows.Forms.Label();
            this.PrintJobDescriptionPanel = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.PrintDescriptionLabel = new System.Windows.Forms.Label();
            this.ReintegrationDescriptionPanel = new System.Windows.Forms.Panel();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.ReIntegrationDescriptionLabel = new System.Windows.Forms.Label();
            this.OnePointDescriptionPanel = new System.Windows.Forms.Panel();
            this.OnePointDecriptionsLabel = new System.Windows.Forms.Label();
            this.AverageDescriptionPanel = new System.Windows.Forms.Panel();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.AverageDiscriptionLabel = new System.Windows.Forms.Label();
            this.MultiDescriptionPanel = new System.Windows.Forms.Panel();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.MutliCalibrationDescriptionlabel = new System.Windows.Forms.Label();
            this.DescriptionPanel = new System.Windows.Forms.Panel();
            this.SummaryRB = new System.Windows.Forms.RadioButton();
            this.SummaryDescriptionPanel = new System.Windows.Forms.Panel();
            this.SummeryDescriptionLabal = new System.Windows.Forms.Label();
            this.ReCalculationRB = new System.Windows.Forms.RadioButton();
            this.IntegrationNewMethodRB = new System.Windows.Forms.RadioButton();
            this.CompareRB = new System.Windows.Forms.RadioButton();
            this.RecalculationWithNewMethodRB = new System.Windows.Forms.RadioButton();
            this.IntegrationMethodDescriptionPanel = new System.Windows.Forms.Panel();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.ReCalculationDescriptionPanel = new System.Windows.Forms.Panel();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.ReCalculationMethodDescriptionPanel = new System.Windows.Forms.Panel();
            this.pictureBox7 = new System.Windows.Forms.PictureBox();
            this.label3 = new System.Windows.Forms.Label();
            this.CompareChromDescriptionPanel = new System.Windows.Forms.Panel();
            this.pictureBox8 = new System.Windows.Forms.PictureBox();
            this.label4 = new System.Windows.Forms.Label();
            this.ConvertDataRB = new System.Windows.Forms.RadioButton();
            this.ScatterCalculationRB = new System.Windows.Forms.RadioButton();
            this.ExportCB = new System.Windows.Forms.RadioButton();
            this.PrintJobDescriptionPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.ReintegrationDescriptionPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.OnePointDescriptionPanel.SuspendLayout();
            this.AverageDescriptionPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.MultiDescriptionPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            this.SummaryDescriptionPanel.SuspendLayout();
            this.IntegrationMethodDescriptionPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            this.ReCalculationDescriptionPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
            this.ReCalculationMethodDescriptionPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).BeginInit();
            this.CompareChromDescriptionPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).BeginInit();
            this.SuspendLayout();
            // 
            // PrintjobRB
            // 
            this.PrintjobRB.AccessibleDescription = null;
            this.PrintjobRB.AccessibleName = null;
            resources.ApplyResources(this.PrintjobRB, "PrintjobRB");
            this.PrintjobRB.BackColor = System.Drawing.Color.Transparent;
            this.PrintjobRB.BackgroundImage = null;
            this.PrintjobRB.Checked = true;
            this.PrintjobRB.Font = null;
            this.PrintjobRB.Name = "PrintjobRB";
            this.PrintjobRB.TabStop = true;
            this.PrintjobRB.UseVisualStyleBackColor = false;
            this.PrintjobRB.MouseLeave += new System.EventHandler(this.OnPrintJobMouseLeave);
            this.PrintjobRB.MouseEnter += new System.EventHandler(this.OnPrintJobMouseEnter);
            this.PrintjobRB.CheckedChanged += new System.EventHandler(this.OnCheckedStateChanged);
            // 
            // ReintegrationRB
            // 
            this.ReintegrationRB.AccessibleDescription = null;
            this.ReintegrationRB.AccessibleName = null;
            resources.ApplyResources(this.ReintegrationRB, "ReintegrationRB");
            this.ReintegrationRB.BackColor = System.Drawing.Color.Transparent;
            this.ReintegrationRB.BackgroundImage = null;
            this.ReintegrationRB.Font = null;
            this.ReintegrationRB.Name = "ReintegrationRB";
            this.ReintegrationRB.UseVisualStyleBackColor = false;
            this.ReintegrationRB.MouseLeave += new System.EventHandler(this.OnReIntMouseLeave);
            this.ReintegrationRB.MouseEnter += new System.EventHandler(this.OnReIntMouseEnter);
            this.ReintegrationRB.CheckedChanged += new System.EventHandler(this.OnCheckedStateChanged);
            // 
            // OnePointCalibRB
            // 
            this.OnePointCalibRB.AccessibleDescription = null;
            this.OnePointCalibRB.AccessibleName = null;
            resources.ApplyResources(this.OnePointCalibRB, "OnePointCalibRB");
            this.OnePointCalibRB.BackColor = System.Drawing.Color.Transparent;
            this.OnePointCalibRB.BackgroundImage = null;
            this.OnePointCalibRB.Font = null;
            this.OnePointCalibRB.Name = "OnePointCalibRB";
            this.OnePointCalibRB.UseVisualStyleBackColor = false;
            this.OnePointCalibRB.MouseLeave += new System.EventHandler(this.OnOnePointMouseLeave);
            this.OnePointCalibRB.MouseEnter += new System.EventHandler(this.OnOnePointMouseEnter);
            this.OnePointCalibRB.CheckedChanged += new System.EventHandler(this.OnCheckedStateChanged);
            // 
            // AverageRB
            // 
            this.AverageRB.AccessibleDescription = null;
            this.AverageRB.AccessibleName = null;
            resources.ApplyResources(this.AverageRB, "AverageRB");
            this.AverageRB.BackColor = System.Drawing.Color.Transparent;
            this.AverageRB.BackgroundImage = null;
            this.AverageRB.Font = null;
            this.AverageRB.Name = "AverageRB";
            this.AverageRB.UseVisualStyleBackColor = false;
            this.AverageRB.MouseLeave += new System.EventHandler(this.OnAverageMouseLeave);
            this.AverageRB.MouseEnter += new System.EventHandler(this.OnAverageMouseEnter);
            this.AverageRB.CheckedChanged += new System.EventHandler(this.OnCheckedStateChanged);
            // 
            // MultiCalibRB
            // 
            this.MultiCalibRB.AccessibleDescription = null;
            this.MultiCalibRB.AccessibleName = null;
            resources.ApplyResources(this.MultiCalibRB, "MultiCalibRB");
            this.MultiCalibRB.BackColor = System.Drawing.Color.Transparent;
            this.MultiCalibRB.BackgroundImage = null;
            this.MultiCalibRB.Font = null;
            this.MultiCalibRB.Name = "MultiCalibRB";
            this.MultiCalibRB.UseVisualStyleBackColor = false;
            this.MultiCalibRB.MouseLeave += new System.EventHandler(this.OnMultiCalibMouseLeave);
            this.MultiCalibRB.MouseEnter += new System.EventHandler(this.OnMultiCalibMouseEnter);
            this.MultiCalibRB.CheckedChanged += new System.EventHandler(this.OnCheckedStateChanged);
            // 
            // AktionLabel
            // 
            this.AktionLabel.AccessibleDescription = null;
            this.AktionLabel.AccessibleName = null;
            resources.ApplyResources(this.AktionLabel, "AktionLabel");
            this.AktionLabel.BackColor = System.Drawing.Color.Transparent;
            this.AktionLabel.Name = "AktionLabel";
            // 
            // PrintJobDescriptionPanel
            // 
            this.PrintJobDescriptionPanel.AccessibleDescription = null;
            this.PrintJobDescriptionPanel.AccessibleName = null;
            resources.ApplyResources(this.PrintJobDescriptionPanel, "PrintJobDescriptionPanel");
            this.PrintJobDescriptionPanel.BackColor = System.Drawing.Color.Transparent;
            this.PrintJobDescriptionPanel.BackgroundImage = null;
            this.PrintJobDescriptionPanel.Controls.Add(this.pictureBox1);
            this.PrintJobDescriptionPanel.Controls.Add(this.PrintDescriptionLabel);
            this.PrintJobDescriptionPanel.Font = null;
            this.PrintJobDescriptionPanel.Name = "PrintJobDescriptionPanel";
            // 
            // pictureBox1
            // 
            this.pictureBox1.AccessibleDescription = null;
            this.pictureBox1.AccessibleName = null;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.BackgroundImage = null;
            this.pictureBox1.Font = null;
            this.pictureBox1.ImageLocation = null;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // PrintDescriptionLabel
            // 
            this.PrintDescriptionLabel.AccessibleDescription = null;
            this.PrintDescriptionLabel.AccessibleName = null;
            resources.ApplyResources(this.PrintDescriptionLabel, "PrintDescriptionLabel");
            this.PrintDescriptionLabel.BackColor = System.Drawing.Color.Transparent;
            this.PrintDescriptionLabel.Font = null;
            this.PrintDescriptionLabel.Name = "PrintDescriptionLabel";
            // 
            // ReintegrationDescriptionPanel
            // 
            this.ReintegrationDescriptionPanel.AccessibleDescription = null;
            this.ReintegrationDescriptionPanel.AccessibleName = null;
            resources.ApplyResources(this.ReintegrationDescriptionPanel, "ReintegrationDescriptionPanel");
            this.ReintegrationDescriptionPanel.BackColor = System.Drawing.Color.Transparent;
            this.ReintegrationDescriptionPanel.BackgroundImage = null;
            this.ReintegrationDescriptionPanel.Controls.Add(this.pictureBox2);
            this.ReintegrationDescriptionPanel.Controls.Add(this.ReIntegrationDescriptionLabel);
            this.ReintegrationDescriptionPanel.Font = null;
            this.ReintegrationDescriptionPanel.Name = "ReintegrationDescriptionPanel";
            // 
            // pictureBox2
            // 
            this.pictureBox2.AccessibleDescription = null;
            this.pictureBox2.AccessibleName = null;
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox2.BackgroundImage = null;
            this.pictureBox2.Font = null;
            this.pictureBox2.Image = global::ChrCalib.Properties.Resources.Reintegration;
            this.pictureBox2.ImageLocation = null;
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            // 
            // ReIntegrationDescriptionLabel
            // 
            this.ReIntegrationDescriptionLabel.AccessibleDescription = null;
            this.ReIntegrationDescriptionLabel.AccessibleName = null;
            resources.ApplyResources(this.ReIntegrationDescriptionLabel, "ReIntegrationDescriptionLabel");
            this.ReIntegrationDescriptionLabel.BackColor = System.Drawing.Color.Transparent;
            this.ReIntegrationDescriptionLabel.Font = null;
            this.ReIntegrationDescriptionLabel.Name = "ReIntegrationDescriptionLabel";
            // 
            // OnePointDescriptionPanel
            // 
            this.OnePointDescriptionPanel.AccessibleDescription = null;
            this.OnePointDescriptionPanel.AccessibleName = null;
            resources.ApplyResources(this.OnePointDescriptionPanel, "OnePointDescriptionPanel");
            this.OnePointDescriptionPanel.BackColor = System.Drawing.Color.Transparent;
            this.OnePointDescriptionPanel.BackgroundImage = null;
            this.OnePointDescriptionPanel.Controls.Add(this.OnePointDecriptionsLabel);
            this.OnePointDescriptionPanel.Font = null;
            this.OnePointDescriptionPanel.Name = "OnePointDescriptionPanel";
            // 
            // OnePointDecriptionsLabel
            // 
            this.OnePointDecriptionsLabel.AccessibleDescription = null;
            this.OnePointDecriptionsLabel.AccessibleName = null;
            resources.ApplyResources(this.OnePointDecriptionsLabel, "OnePointDecriptionsLabel");
            this.OnePointDecriptionsLabel.BackColor = System.Drawing.Color.Transparent;
            this.OnePointDecriptionsLabel.Font = null;
            this.OnePointDecriptionsLabel.Name = "OnePointDecriptionsLabel";
            // 
            // AverageDescriptionPanel
            // 
            this.AverageDescriptionPanel.AccessibleDescription = null;
            this.AverageDescriptionPanel.AccessibleName = null;
            resources.ApplyResources(this.AverageDescriptionPanel, "AverageDescriptionPanel");
            this.AverageDescriptionPanel.BackColor = System.Drawing.Color.Transparent;
            this.AverageDescriptionPanel.BackgroundImage = null;
            this.AverageDescriptionPanel.Controls.Add(this.pictureBox3);
            this.AverageDescriptionPanel.Controls.Add(this.AverageDiscriptionLabel);
            this.AverageDescriptionPanel.Font = null;
            this.AverageDescriptionPanel.Name = "AverageDescriptionPanel";
            // 
            // pictureBox3
            // 
            this.pictureBox3.AccessibleDescription = null;
            this.pictureBox3.AccessibleName = null;
            resources.ApplyResources(this.pictureBox3, "pictureBox3");
            this.pictureBox3.BackgroundImage = null;
            this.pictureBox3.Font = null;
            this.pictureBox3.Image = global::ChrCalib.Properties.Resources.Average;
            this.pictureBox3.ImageLocation = null;
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.TabStop = false;
            // 
            // AverageDiscriptionLabel
            // 
            this.AverageDiscriptionLabel.AccessibleDescription = null;
            this.AverageDiscriptionLabel.AccessibleName = null;
            resources.ApplyResources(this.AverageDiscriptionLabel, "AverageDiscriptionLabel");
            this.AverageDiscriptionLabel.BackColor = System.Drawing.Color.Transparent;
            this.AverageDiscriptionLabel.Font = null;
            this.AverageDiscriptionLabel.Name = "AverageDiscriptionLabel";
            // 
            // MultiDescriptionPanel
            // 
            this.MultiDescriptionPanel.AccessibleDescription = null;
            this.MultiDescriptionPanel.AccessibleName = null;
            resources.ApplyResources(this.MultiDescriptionPanel, "MultiDescriptionPanel");
            this.MultiDescriptionPanel.BackColor = System.Drawing.Color.Transparent;
            this.MultiDescriptionPanel.BackgroundImage = null;
            this.MultiDescriptionPanel.Controls.Add(this.pictureBox4);
            this.MultiDescriptionPanel.Controls.Add(this.MutliCalibrationDescriptionlabel);
            this.MultiDescriptionPanel.Font = null;
            this.MultiDescriptionPanel.Name = "MultiDescriptionPanel";
            // 
            // pictureBox4
            // 
            this.pictureBox4.AccessibleDescription = null;
            this.pictureBox4.AccessibleName = null;
            resources.ApplyResources(this.pictureBox4, "pictureBox4");
            this.pictureBox4.BackgroundImage = null;
            this.pictureBox4.Font = null;
            this.pictureBox4.Image = global::ChrCalib.Properties.Resources.Multi;
            this.pictureBox4.ImageLocation = null;
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.TabStop = false;
            // 
            // MutliCalibrationDescriptionlabel
            // 
            this.MutliCalibrationDescriptionlabel.AccessibleDescription = null;
            this.MutliCalibrationDescriptionlabel.AccessibleName = null;
            resources.ApplyResources(this.MutliCalibrationDescriptionlabel, "MutliCalibrationDescriptionlabel");
            this.MutliCalibrationDescriptionlabel.BackColor = System.Drawing.Color.Transparent;
            this.MutliCalibrationDescriptionlabel.Font = null;
            this.MutliCalibrationDescriptionlabel.Name = "MutliCalibrationDescriptionlabel";
            // 
            // DescriptionPanel
            // 
            this.DescriptionPanel.AccessibleDescription = null;
            this.DescriptionPanel.AccessibleName = null;
            resources.ApplyResources(this.DescriptionPanel, "DescriptionPanel");
            this.DescriptionPanel.BackColor = System.Drawing.Color.Transparent;
            this.DescriptionPanel.BackgroundImage = null;
            this.DescriptionPanel.Font = null;
            this.DescriptionPanel.Name = "DescriptionPanel";
            // 
            // SummaryRB
            // 
            this.SummaryRB.AccessibleDescription = null;
            this.SummaryRB.AccessibleName = null;
            resources.ApplyResources(this.SummaryRB, "SummaryRB");
            this.SummaryRB.BackgroundImage = null;
            this.SummaryRB.Font = null;
            this.SummaryRB.Name = "SummaryRB";
            this.SummaryRB.UseVisualStyleBackColor = true;
            this.SummaryRB.MouseLeave += new System.EventHandler(this.OnSummaryMouseLeave);
            this.SummaryRB.MouseEnter += new System.EventHandler(this.OnSummaryMouseEnter);
            this.SummaryRB.CheckedChanged += new System.EventHandler(this.OnCheckedStateChanged);
            // 
            // SummaryDescriptionPanel
            // 
            this.SummaryDescriptionPanel.AccessibleDescription = null;
            this.SummaryDescriptionPanel.AccessibleName = null;
            resources.ApplyResources(this.SummaryDescriptionPanel, "SummaryDescriptionPanel");
            this.SummaryDescriptionPanel.BackgroundImage = null;
            this.SummaryDescriptionPanel.Controls.Add(this.SummeryDescriptionLabal);
            this.SummaryDescriptionPanel.Font = null;
            this.SummaryDescriptionPanel.Name = "SummaryDescriptionPanel";
            // 
            // SummeryDescriptionLabal
            // 
            this.SummeryDescriptionLabal.AccessibleDescription = null;
            this.SummeryDescriptionLabal.AccessibleName = null;
            resources.ApplyResources(this.SummeryDescriptionLabal, "SummeryDescriptionLabal");
            this.SummeryDescriptionLabal.Font = null;
            this.SummeryDescriptionLabal.Name = "SummeryDescriptionLabal";
            // 
            // ReCalculationRB
            // 
            this.ReCalculationRB.AccessibleDescription = null;
            this.ReCalculationRB.AccessibleName = null;
            resources.ApplyResources(this.ReCalculationRB, "ReCalculationRB");
            this.ReCalculationRB.BackgroundImage = null;
            this.ReCalculationRB.Font = null;
            this.ReCalculationRB.Name = "ReCalculationRB";
            this.ReCalculationRB.UseVisualStyleBackColor = true;
            this.ReCalculationRB.MouseLeave += new System.EventHandler(this.ReCalculationMouseLeave);
            this.ReCalculationRB.MouseEnter += new System.EventHandler(this.ReCalculationMouseEnter);
            this.ReCalculationRB.CheckedChanged += new System.EventHandler(this.OnCheckedStateChanged);
            // 
            // IntegrationNewMethodRB
            // 
            this.IntegrationNewMethodRB.AccessibleDescription = null;
            this.IntegrationNewMethodRB.AccessibleName = null;
            resources.ApplyResources(this.IntegrationNewMethodRB, "IntegrationNewMethodRB");
            this.IntegrationNewMethodRB.BackgroundImage = null;
            this.IntegrationNewMethodRB.Font = null;
            this.IntegrationNewMethodRB.Name = "IntegrationNewMethodRB";
            this.IntegrationNewMethodRB.UseVisualStyleBackColor = true;
            this.IntegrationNewMethodRB.MouseLeave += new System.EventHandler(this.OnIntegrateMethodMouseLeave);
            this.IntegrationNewMethodRB.MouseEnter += new System.EventHandler(this.OnIntegrateMethodMouseEnter);
            this.IntegrationNewMethodRB.CheckedChanged += new System.EventHandler(this.OnCheckedStateChanged);
            // 
            // CompareRB
            // 
            this.CompareRB.AccessibleDescription = null;
            this.CompareRB.AccessibleName = null;
            resources.ApplyResources(this.CompareRB, "CompareRB");
            this.CompareRB.BackgroundImage = null;
            this.CompareRB.Font = null;
            this.CompareRB.Name = "CompareRB";
            this.CompareRB.UseVisualStyleBackColor = true;
            this.CompareRB.MouseLeave += new System.EventHandler(this.CompareChromMouseLeave);
            this.CompareRB.MouseEnter += new System.EventHandler(this.CompareChromMouseEnter);
            this.CompareRB.CheckedChanged += new System.EventHandler(this.OnCheckedStateChanged);
            // 
            // RecalculationWithNewMethodRB
            // 
            this.RecalculationWithNewMethodRB.AccessibleDescription = null;
            this.RecalculationWithNewMethodRB.AccessibleName = null;
            resources.ApplyResources(this.RecalculationWithNewMethodRB, "RecalculationWithNewMethodRB");
            this.RecalculationWithNewMethodRB.BackgroundImage = null;
            this.RecalculationWithNewMethodRB.Font = null;
            this.RecalculationWithNewMethodRB.Name = "RecalculationWithNewMethodRB";
            this.RecalculationWithNewMethodRB.UseVisualStyleBackColor = true;
            this.RecalculationWithNewMethodRB.MouseLeave += new System.EventHandler(this.ReCalculationMethodLeave);
            this.RecalculationWithNewMethodRB.MouseEnter += new System.EventHandler(this.ReCalculationMethodEnter);
            this.RecalculationWithNewMethodRB.CheckedChanged += new System.EventHandler(this.OnCheckedStateChanged);
            // 
            // IntegrationMethodDescriptionPanel
            // 
            this.IntegrationMethodDescriptionPanel.AccessibleDescription = null;
            this.IntegrationMethodDescriptionPanel.AccessibleName = null;
            resources.ApplyResources(this.IntegrationMethodDescriptionPanel, "IntegrationMethodDescriptionPanel");
            this.IntegrationMethodDescriptionPanel.BackColor = System.Drawing.Color.Transparent;
            this.IntegrationMethodDescriptionPanel.BackgroundImage = null;
            this.IntegrationMethodDescriptionPanel.Controls.Add(this.pictureBox5);
            this.IntegrationMethodDescriptionPanel.Controls.Add(this.label1);
            this.IntegrationMethodDescriptionPanel.Font = null;
            this.IntegrationMethodDescriptionPanel.Name = "IntegrationMethodDescriptionPanel";
            // 
            // pictureBox5
            // 
            this.pictureBox5.AccessibleDescription = null;
            this.pictureBox5.AccessibleName = null;
            resources.ApplyResources(this.pictureBox5, "pictureBox5");
            this.pictureBox5.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox5.BackgroundImage = null;
            this.pictureBox5.Font = null;
            this.pictureBox5.Image = global::ChrCalib.Properties.Resources.IntegrateWithNewMethod;
            this.pictureBox5.ImageLocation = null;
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.TabStop = false;
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = null;
            this.label1.Name = "label1";
            // 
            // ReCalculationDescriptionPanel
            // 
            this.ReCalculationDescriptionPanel.AccessibleDescription = null;
            this.ReCalculationDescriptionPanel.AccessibleName = null;
            resources.ApplyResources(this.ReCalculationDescriptionPanel, "ReCalculationDescriptionPanel");
            this.ReCalculationDescriptionPanel.BackColor = System.Drawing.Color.Transparent;
            this.ReCalculationDescriptionPanel.BackgroundImage = null;
            this.ReCalculationDescriptionPanel.Controls.Add(this.pictureBox6);
            this.ReCalculationDescriptionPanel.Controls.Add(this.label2);
            this.ReCalculationDescriptionPanel.Font = null;
            this.ReCalculationDescriptionPanel.Name = "ReCalculationDescriptionPanel";
            // 
            // pictureBox6
            // 
            this.pictureBox6.AccessibleDescription = null;
            this.pictureBox6.AccessibleName = null;
            resources.ApplyResources(this.pictureBox6, "pictureBox6");
            this.pictureBox6.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox6.BackgroundImage = null;
            this.pictureBox6.Font = null;
            this.pictureBox6.Image = global::ChrCalib.Properties.Resources.Recalculation;
            this.pictureBox6.ImageLocation = null;
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.TabStop = false;
            // 
            // label2
            // 
            this.label2.AccessibleDescription = null;
            this.label2.AccessibleName = null;
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = null;
            this.label2.Name = "label2";
            // 
            // ReCalculationMethodDescriptionPanel
            // 
            this.ReCalculationMethodDescriptionPanel.AccessibleDescription = null;
            this.ReCalculationMethodDescriptionPanel.AccessibleName = null;
            resources.ApplyResources(this.ReCalculationMethodDescriptionPanel, "ReCalculationMethodDescriptionPanel");
            this.ReCalculationMethodDescriptionPanel.BackColor = System.Drawing.Color.Transparent;
            this.ReCalculationMethodDescriptionPanel.BackgroundImage = null;
            this.ReCalculationMethodDescriptionPanel.Controls.Add(this.pictureBox7);
            this.ReCalculationMethodDescriptionPanel.Controls.Add(this.label3);
            this.ReCalculationMethodDescriptionPanel.Font = null;
            this.ReCalculationMethodDescriptionPanel.Name = "ReCalculationMethodDescriptionPanel";
            // 
            // pictureBox7
            // 
            this.pictureBox7.AccessibleDescription = null;
            this.pictureBox7.AccessibleName = null;
            resources.ApplyResources(this.pictureBox7, "pictureBox7");
            this.pictureBox7.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox7.BackgroundImage = null;
            this.pictureBox7.Font = null;
            this.pictureBox7.Image = global::ChrCalib.Properties.Resources.RecaclulationMethod;
            this.pictureBox7.ImageLocation = null;
            this.pictureBox7.Name = "pictureBox7";
            this.pictureBox7.TabStop = false;
            // 
            // label3
            // 
            this.label3.AccessibleDescription = null;
            this.label3.AccessibleName = null;
            resources.ApplyResources(this.label3, "label3");
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Font = null;
            this.label3.Name = "label3";
            // 
            // CompareChromDescriptionPanel
            // 
            this.CompareChromDescriptionPanel.AccessibleDescription = null;
            this.CompareChromDescriptionPanel.AccessibleName = null;
            resources.ApplyResources(this.CompareChromDescriptionPanel, "CompareChromDescriptionPanel");
            this.CompareChromDescriptionPanel.BackColor = System.Drawing.Color.Transparent;
            this.CompareChromDescriptionPanel.BackgroundImage = null;
            this.CompareChromDescriptionPanel.Controls.Add(this.pictureBox8);
            this.CompareChromDescriptionPanel.Controls.Add(this.label4);
            this.CompareChromDescriptionPanel.Font = null;
            this.CompareChromDescriptionPanel.Name = "CompareChromDescriptionPanel";
            // 
            // pictureBox8
            // 
            this.pictureBox8.AccessibleDescription = null;
            this.pictureBox8.AccessibleName = null;
            resources.ApplyResources(this.pictureBox8, "pictureBox8");
            this.pictureBox8.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox8.BackgroundImage = null;
            this.pictureBox8.Font = null;
            this.pictureBox8.Image = global::ChrCalib.Properties.Resources.Compare;
            this.pictureBox8.ImageLocation = null;
            this.pictureBox8.Name = "pictureBox8";
            this.pictureBox8.TabStop = false;
            // 
            // label4
            // 
            this.label4.AccessibleDescription = null;
            this.label4.AccessibleName = null;
            resources.ApplyResources(this.label4, "label4");
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Font = null;
            this.label4.Name = "label4";
            // 
            // ConvertDataRB
            // 
            this.ConvertDataRB.AccessibleDescription = null;
            this.ConvertDataRB.AccessibleName = null;
            resources.ApplyResources(this.ConvertDataRB, "ConvertDataRB");
            this.ConvertDataRB.BackgroundImage = null;
            this.ConvertDataRB.Font = null;
            this.ConvertDataRB.Name = "ConvertDataRB";
            this.ConvertDataRB.UseVisualStyleBackColor = true;
            this.ConvertDataRB.CheckedChanged += new System.EventHandler(this.OnCheckedStateChanged);
            // 
            // ScatterCalculationRB
            // 
            this.ScatterCalculationRB.AccessibleDescription = null;
            this.ScatterCalculationRB.AccessibleName = null;
            resources.ApplyResources(this.ScatterCalculationRB, "ScatterCalculationRB");
            this.ScatterCalculationRB.BackgroundImage = null;
            this.ScatterCalculationRB.Font = null;
            this.ScatterCalculationRB.Name = "ScatterCalculationRB";
            this.ScatterCalculationRB.UseVisualStyleBackColor = true;
            this.ScatterCalculationRB.CheckedChanged += new System.EventHandler(this.OnCheckedStateChanged);
            // 
            // ExportCB
            // 
            this.ExportCB.AccessibleDescription = null;
            this.ExportCB.AccessibleName = null;
            resources.ApplyResources(this.ExportCB, "ExportCB");
            this.ExportCB.BackgroundImage = null;
            this.ExportCB.Font = null;
            this.ExportCB.Name = "ExportCB";
            this.ExportCB.UseVisualStyleBackColor = true;
            this.ExportCB.CheckedChanged += new System.EventHandler(this.OnCheckedStateChanged);
            // 
            // AktionSheet
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImage = null;
            this.Controls.Add(this.ExportCB);
            this.Controls.Add(this.ScatterCalculationRB);
            this.Controls.Add(this.ConvertDataRB);
            this.Controls.Add(this.CompareChromDescriptionPanel);
            this.Controls.Add(this.ReCalculationMethodDescriptionPanel);
            this.Controls.Add(this.ReCalculationDescriptionPanel);
            this.Controls.Add(this.IntegrationMethodDescriptionPanel);
            this.Controls.Add(this.RecalculationWithNewMethodRB);
            this.Controls.Add(this.CompareRB);
            this.Controls.Add(this.IntegrationNewMethodRB);
            this.Controls.Add(this.ReCalculationRB);
            this.Controls.Add(this.SummaryDescriptionPanel);
            this.Controls.Add(this.SummaryRB);
            this.Controls.Add(this.DescriptionPanel);
            this.Controls.Add(this.MultiDescriptionPanel);
            this.Controls.Add(this.AverageDescriptionPanel);
            this.Controls.Add(this.OnePointDescriptionPanel);
            this.Controls.Add(this.ReintegrationDescriptionPanel);
            this.Controls.Add(this.PrintJobDescriptionPanel);
            this.Controls.Add(this.AktionLabel);
            this.Controls.Add(this.MultiCalibRB);
            this.Controls.Add(this.AverageRB);
            this.Controls.Add(this.OnePointCalibRB);
            this.Controls.Add(this.ReintegrationRB);
            this.Controls.Add(this.PrintjobRB);
            this.DoubleBuffered = true;
            this.Font = null;
            this.Name = "AktionSheet";
            this.PrintJobDescriptionPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ReintegrationDescriptionPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.OnePointDescriptionPanel.ResumeLayout(false);
            this.AverageDescriptionPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.MultiDescriptionPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            this.SummaryDescriptionPanel.ResumeLayout(false);
            this.IntegrationMethodDescriptionPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            this.ReCalculationDescriptionPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
            this.ReCalculationMethodDescriptionPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).EndInit();
            this.CompareChromDescriptionPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Komponent Datafields
        /// <summary>
        /// Controls created in InitializeComponent. The radio buttons get their WizzardTyp tags in
        /// the constructor, and ExportCB is a RadioButton as well.
        /// </summary>
        private RadioButton PrintjobRB;
        private RadioButton ReintegrationRB;
        private RadioButton OnePointCalibRB;
        private RadioButton AverageRB;
        private RadioButton MultiCalibRB;
        private Label AktionLabel;
        /// <summary>
        /// Each description panel holds a label and, in most cases, a picture box, and is later
        /// moved into DescriptionPanel by the constructor.
        /// </summary>
        private Panel PrintJobDescriptionPanel;
        private Panel ReintegrationDescriptionPanel;
        private Panel OnePointDescriptionPanel;
        private Panel AverageDescriptionPanel;
        private Panel MultiDescriptionPanel;
        private Label PrintDescriptionLabel;
        private Label ReIntegrationDescriptionLabel;
        /// <summary>
        /// Container that ends up holding all ten description panels, docked to fill it and shown
        /// one at a time.
        /// </summary>
        private Panel DescriptionPanel;
        private PictureBox pictureBox1;
        private Label OnePointDecriptionsLabel;
        private Label AverageDiscriptionLabel;
        private Label MutliCalibrationDescriptionlabel;
        private RadioButton SummaryRB;
        private Panel SummaryDescriptionPanel;
        private Label SummeryDescriptionLabal;
        private RadioButton ReCalculationRB;
        private RadioButton IntegrationNewMethodRB;
        private RadioButton CompareRB;
        private RadioButton RecalculationWithNewMethodRB;
        private PictureBox pictureBox2;
        private PictureBox pictureBox3;
        private PictureBox pictureBox4;
        private Panel IntegrationMethodDescriptionPanel;
        private PictureBox pictureBox5;
        private Label label1;
        private Panel ReCalculationDescriptionPanel;
        private PictureBox pictureBox6;
        private Label label2;
        private Panel ReCalculationMethodDescriptionPanel;
        private PictureBox pictureBox7;
        private Label label3;
        private Panel CompareChromDescriptionPanel;
        private PictureBox pictureBox8;
        private Label label4;
        private RadioButton ConvertDataRB;
        private RadioButton ScatterCalculationRB;
        private RadioButton ExportCB;
        #endregion
    }
}
