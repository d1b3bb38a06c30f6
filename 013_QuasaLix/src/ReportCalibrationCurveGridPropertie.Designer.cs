namespace QuasaLix
{
    partial class ReportCalibrationCurveGridPropertie
    {
        private System.Windows.Forms.TabPage AverageDisplayPage;

        public bool FocusOnStatisiks
        {
            get { return FocusOnStatisiksCB.Checked; }
            set { FocusOnStatisiksCB.Checked = value; }
        }

        public bool Landscape
        {
            get { return LandscapeCB.Checked; }
            set { LandscapeCB.Checked = value; }
        }
        public bool FileNameAsXScale
        {
            get { return FileNameAsXScaleRB.Checked; }
            set { FileNameAsXScaleRB.Checked = value; }
        }

        private System.Windows.Forms.CheckBox FileNameAsXScaleRB;
        private System.Windows.Forms.ComboBox BarValueCB;
        private System.Windows.Forms.Label BarValueFormatLBL;
        public string BarValueFormat
        {
            get
            {
                if (BarValueCB.SelectedIndex <= 0) return null;
                return (string)BarValueCB.SelectedItem;
            }
            set
            {
                try
                {
                    BarValueCB.SelectedIndex = System.Math.Max(0, BarValueCB.Items.IndexOf(value));
                }
                catch (System.Exception)
                {
                    BarValueCB.SelectedIndex = 0;
                }
            }
        }

        private System.Windows.Forms.NumericUpDown BarValueRotatioNUD;
        private System.Windows.Forms.Label ScaleRotationAngelLBL;
        public float BarValueRotation
        {
            get { return (float)BarValueRotatioNUD.Value; }
            set { BarValueRotatioNUD.Value = (decimal)value; }
        }

        public bool ShowStatistics
        {
            get { return ShowStatisticsCB.Checked; }
            set { ShowStatisticsCB.Checked = value; }
        }

        private System.Windows.Forms.Button BarBrushButton;

        protected System.Drawing.Brush _BarFillBrush;

        public System.Drawing.Brush BarFillBrush
        {
            get { return _BarFillBrush; }
            set { _BarFillBrush = value; }
        }

        protected float _BarFillGradientRotationAngel;

        public float BarFillGradientRotationAngel
        {
            get { return _BarFillGradientRotationAngel; }
            set { _BarFillGradientRotationAngel = value; }
        }

        private System.Windows.Forms.TabPage AxePage;
        private System.Windows.Forms.Button AxisScalingFontButton;
        private System.Windows.Forms.Button AxisLabelFonrButton;
        private System.Windows.Forms.GroupBox XAxisGB;
        private System.Windows.Forms.TextBox XLabelCB;
        private System.Windows.Forms.Label XLabelLBL;
        private System.Windows.Forms.CheckBox GridXCB;
        private System.Windows.Forms.CheckBox TicInsideXCB;
        private System.Windows.Forms.CheckBox TicOutsideXCB;
        private System.Windows.Forms.CheckBox XAxeVisibleCB;
        private System.Windows.Forms.GroupBox YAxisTB;
        private System.Windows.Forms.TextBox YLabelCB;
        private System.Windows.Forms.Label YLabelLBL;
        private System.Windows.Forms.CheckBox GridYCB;
        private System.Windows.Forms.CheckBox TicInsideYCB;
        private System.Windows.Forms.CheckBox TicOutsideYCB;
        private System.Windows.Forms.CheckBox YAxeVisibleCB;
        private System.Windows.Forms.CheckBox ShowStatisticsCB;

        protected System.Windows.Forms.TabPage GeneralPage;
        protected System.Windows.Forms.CheckBox LandscapeCB;
        protected System.Windows.Forms.GroupBox LegendGB;
        protected System.Windows.Forms.CheckBox LegendHStackCB;
        protected System.Windows.Forms.Button LegendFontButton;
        protected System.Windows.Forms.CheckBox LegendVisinleCB;
        
        public bool AxeYVisible
        {
            get { return YAxeVisibleCB.Checked; }
            set { YAxeVisibleCB.Checked = value; }
        }

        public bool TicOutsideY
        {
            get { return TicOutsideYCB.Checked; }
            set { TicOutsideYCB.Checked = value; }
        }

        public bool TicInsideY
        {
            get { return TicInsideYCB.Checked; }
            set { TicInsideYCB.Checked = value; }
        }

        public bool GridY
        {
            get { return GridYCB.Checked; }
            set { GridYCB.Checked = value; }
        }

        public string YLabel
        {
            get { return YLabelCB.Text; }
            set { YLabelCB.Text = value; }
        }

        private System.Windows.Forms.CheckBox AutoAxeTextYCB;
        public bool AutoAxeTextY
        {
            get { return AutoAxeTextYCB.Checked; }
            set { AutoAxeTextYCB.Checked = value; }
        }

        public bool AxeXVisible
        {
            get { return XAxeVisibleCB.Checked; }
            set { XAxeVisibleCB.Checked = value; }
        }

        public bool TicOutsideX
        {
            get { return TicOutsideXCB.Checked; }
            set { TicOutsideXCB.Checked = value; }
        }

        public bool TicInsideX
        {
            get { return TicInsideXCB.Checked; }
            set { TicInsideXCB.Checked = value; }
        }

        public bool GridX
        {
            get { return GridXCB.Checked; }
            set { GridXCB.Checked = value; }
        }

        public string XLabel
        {
            get { return XLabelCB.Text; }
            set { XLabelCB.Text = value; }
        }

        private System.Windows.Forms.CheckBox AutoAxeTextXCB;
        public bool AutoAxeTextX
        {
            get { return AutoAxeTextXCB.Checked; }
            set { AutoAxeTextXCB.Checked = value; }
        }

        private System.Windows.Forms.TabPage MultiCalibPage;
        private System.Windows.Forms.NumericUpDown LineWidthNUD;
        private System.Windows.Forms.Label LineWidthLBL;

        public float CurveLineWidth
        {
            get { return (float)LineWidthNUD.Value; }
            set { LineWidthNUD.Value = (decimal)value; }
        }

        private System.Windows.Forms.Label CalibCurveColorLBL;
        private System.Windows.Forms.Button CalibCurveColorButt;

        public System.Drawing.Color CurveColor
        {
            get { return CalibCurveColorButt.BackColor; }
            set { CalibCurveColorButt.BackColor = value; }
        }

        protected System.Drawing.Font _AxeLabelFont;

        public System.Drawing.Font AxeLabelFont
        {
            get { return _AxeLabelFont; }
            set { _AxeLabelFont = value; }
        }

        protected System.Drawing.Color _AxeLabelColor;

        public System.Drawing.Color AxeLabelColor
        {
            get { return _AxeLabelColor; }
            set { _AxeLabelColor = value; }
        }

        protected System.Drawing.Font _AxeScaleFont;

        public System.Drawing.Font AxeScaleFont
        {
            get { return _AxeScaleFont; }
            set { _AxeScaleFont = value; }
        }

        protected System.Drawing.Color _AxeScaleColor;

        public System.Drawing.Color AxeScaleColor
        {
            get { return _AxeScaleColor; }
            set { _AxeScaleColor = value; }
        }

        public bool LegendVisible
        {
            get { return LegendVisinleCB.Checked; }
            set { LegendVisinleCB.Checked = value; }
        }

        public bool LegendHStack
        {
            get { return LegendHStackCB.Checked; }
            set { LegendHStackCB.Checked = value; }
        }

        protected System.Drawing.Font _LegendFont;

        public System.Drawing.Font LegendFont
        {
            get { return _LegendFont; }
            set { _LegendFont = value; }
        }

        protected System.Drawing.Color _LegendFontColor;

        public System.Drawing.Color LegendFontColor
        {
            get { return _LegendFontColor; }
            set { _LegendFontColor = value; }
        }

        private System.Windows.Forms.CheckBox ShowTitleCB;
        public bool TitleVisible
        {
            get { return ShowTitleCB.Checked; }
            set { ShowTitleCB.Checked = value; }
        }

        private System.Windows.Forms.CheckBox FocusOnStatisiksCB;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportCalibrationCurveGridPropertie));
            this.AverageDisplayPage = new System.Windows.Forms.TabPage();
            this.FocusOnStatisiksCB = new System.Windows.Forms.CheckBox();
            this.ShowStatisticsCB = new System.Windows.Forms.CheckBox();
            this.BarBrushButton = new System.Windows.Forms.Button();
            this.BarValueRotatioNUD = new System.Windows.Forms.NumericUpDown();
            this.ScaleRotationAngelLBL = new System.Windows.Forms.Label();
            this.BarValueFormatLBL = new System.Windows.Forms.Label();
            this.BarValueCB = new System.Windows.Forms.ComboBox();
            this.FileNameAsXScaleRB = new System.Windows.Forms.CheckBox();
            this.AxePage = new System.Windows.Forms.TabPage();
            this.AxisScalingFontButton = new System.Windows.Forms.Button();
            this.AxisLabelFonrButton = new System.Windows.Forms.Button();
            this.XAxisGB = new System.Windows.Forms.GroupBox();
            this.AutoAxeTextXCB = new System.Windows.Forms.CheckBox();
            this.XLabelCB = new System.Windows.Forms.TextBox();
            this.XLabelLBL = new System.Windows.Forms.Label();
            this.GridXCB = new System.Windows.Forms.CheckBox();
            this.TicInsideXCB = new System.Windows.Forms.CheckBox();
            this.TicOutsideXCB = new System.Windows.Forms.CheckBox();
            this.XAxeVisibleCB = new System.Windows.Forms.CheckBox();
            this.YAxisTB = new System.Windows.Forms.GroupBox();
            this.AutoAxeTextYCB = new System.Windows.Forms.CheckBox();
            this.YLabelCB = new System.Windows.Forms.TextBox();
            this.YLabelLBL = new System.Windows.Forms.Label();
            this.GridYCB = new System.Windows.Forms.CheckBox();
            this.TicInsideYCB = new System.Windows.Forms.CheckBox();
            this.TicOutsideYCB = new System.Windows.Forms.CheckBox();
            this.YAxeVisibleCB = new System.Windows.Forms.CheckBox();
            this.MultiCalibPage = new System.Windows.Forms.TabPage();
            this.CalibCurveColorLBL = new System.Windows.Forms.Label();
            this.CalibCurveColorButt = new System.Windows.Forms.Button();
            this.LineWidthNUD = new System.Windows.Forms.NumericUpDown();
            this.LineWidthLBL = new System.Windows.Forms.Label();
            this.GeneralPage = new System.Windows.Forms.TabPage();
            this.ShowTitleCB = new System.Windows.Forms.CheckBox();
            this.LegendGB = new System.Windows.Forms.GroupBox();
            this.LegendHStackCB = new System.Windows.Forms.CheckBox();
            this.LegendFontButton = new System.Windows.Forms.Button();
            this.LegendVisinleCB = new System.Windows.Forms.CheckBox();
            this.LandscapeCB = new System.Windows.Forms.CheckBox();
            this.PropertieTab.SuspendLayout();
            this.PropertieTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CornerRadiusNUD)).BeginInit();
            this.AverageDisplayPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BarValueRotatioNUD)).BeginInit();
            this.AxePage.SuspendLayout();
            this.XAxisGB.SuspendLayout();
            this.YAxisTB.SuspendLayout();
            this.MultiCalibPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LineWidthNUD)).BeginInit();
            this.GeneralPage.SuspendLayout();
            this.LegendGB.SuspendLayout();
            this.SuspendLayout();
            // 
            // DockedChannelLBL
            // 
            this.DockedChannelLBL.AccessibleDescription = null;
            this.DockedChannelLBL.AccessibleName = null;
            resources.ApplyResources(this.DockedChannelLBL, "DockedChannelLBL");
            this.DockedChannelLBL.Font = null;
            // 
            // DockedChannelCB
            // 
            this.DockedChannelCB.AccessibleDescription = null;
            this.DockedChannelCB.AccessibleName = null;
            resources.ApplyResources(this.DockedChannelCB, "DockedChannelCB");
            this.DockedChannelCB.BackgroundImage = null;
            this.DockedChannelCB.Font = null;
            // 
            // SplitableCB
            // 
            this.SplitableCB.AccessibleDescription = null;
            this.SplitableCB.AccessibleName = null;
            resources.ApplyResources(this.SplitableCB, "SplitableCB");
            this.SplitableCB.BackgroundImage = null;
            this.SplitableCB.Font = null;
            // 
            // PropertieTab
            // 
            this.PropertieTab.AccessibleDescription = null;
            this.PropertieTab.AccessibleName = null;
            resources.ApplyResources(this.PropertieTab, "PropertieTab");
            this.PropertieTab.BackgroundImage = null;
            this.PropertieTab.Controls.Add(this.AverageDisplayPage);
            this.PropertieTab.Controls.Add(this.AxePage);
            this.PropertieTab.Controls.Add(this.MultiCalibPage);
            this.PropertieTab.Controls.Add(this.GeneralPage);
            this.PropertieTab.Font = null;
            this.PropertieTab.Controls.SetChildIndex(this.GeneralPage, 0);
            this.PropertieTab.Controls.SetChildIndex(this.MultiCalibPage, 0);
            this.PropertieTab.Controls.SetChildIndex(this.AxePage, 0);
            this.PropertieTab.Controls.SetChildIndex(this.AverageDisplayPage, 0);
            this.PropertieTab.Controls.SetChildIndex(this.PropertieTabPage, 0);
            // 
            // PropertieTabPage
            // 
            this.PropertieTabPage.AccessibleDescription = null;
            this.PropertieTabPage.AccessibleName = null;
            resources.ApplyResources(this.PropertieTabPage, "PropertieTabPage");
            this.PropertieTabPage.BackgroundImage = null;
            this.PropertieTabPage.Font = null;
            // 
            // VisibleBackgroundCB
            // 
            this.VisibleBackgroundCB.AccessibleDescription = null;
            this.VisibleBackgroundCB.AccessibleName = null;
            resources.ApplyResources(this.VisibleBackgroundCB, "VisibleBackgroundCB");
            this.VisibleBackgroundCB.BackgroundImage = null;
            this.VisibleBackgroundCB.Font = null;
            // 
            // VisibleFrameCB
            // 
            this.VisibleFrameCB.AccessibleDescription = null;
            this.VisibleFrameCB.AccessibleName = null;
            resources.ApplyResources(this.VisibleFrameCB, "VisibleFrameCB");
            this.VisibleFrameCB.BackgroundImage = null;
            this.VisibleFrameCB.Font = null;
            // 
            // CornerRadiusLabel
            // 
            this.CornerRadiusLabel.AccessibleDescription = null;
            this.CornerRadiusLabel.AccessibleName = null;
            resources.ApplyResources(this.CornerRadiusLabel, "CornerRadiusLabel");
            this.CornerRadiusLabel.Font = null;
            // 
            // MMLabel
            // 
            this.MMLabel.AccessibleDescription = null;
            this.MMLabel.AccessibleName = null;
            resources.ApplyResources(this.MMLabel, "MMLabel");
            this.MMLabel.Font = null;
            // 
            // CornerRadiusNUD
            // 
            this.CornerRadiusNUD.AccessibleDescription = null;
            this.CornerRadiusNUD.AccessibleName = null;
            resources.ApplyResources(this.CornerRadiusNUD, "CornerRadiusNUD");
            this.CornerRadiusNUD.Font = null;
            // 
            // AverageDisplayPage
            // 
            this.AverageDisplayPage.AccessibleDescription = null;
            this.AverageDisplayPage.AccessibleName = null;
            resources.ApplyResources(this.AverageDisplayPage, "AverageDisplayPage");
            this.AverageDisplayPage.BackgroundImage = null;
            this.AverageDisplayPage.Controls.Add(this.FocusOnStatisiksCB);
            this.AverageDisplayPage.Controls.Add(this.ShowStatisticsCB);
            this.AverageDisplayPage.Controls.Add(this.BarBrushButton);
            this.AverageDisplayPage.Controls.Add(this.BarValueRotatioNUD);
            this.AverageDisplayPage.Controls.Add(this.ScaleRotationAngelLBL);
            this.AverageDisplayPage.Controls.Add(this.BarValueFormatLBL);
            this.AverageDisplayPage.Controls.Add(this.BarValueCB);
            this.AverageDisplayPage.Controls.Add(this.FileNameAsXScaleRB);
            this.AverageDisplayPage.Font = null;
            this.AverageDisplayPage.Name = "AverageDisplayPage";
            this.AverageDisplayPage.UseVisualStyleBackColor = true;
            // 
            // FocusOnStatisiksCB
            // 
            this.FocusOnStatisiksCB.AccessibleDescription = null;
            this.FocusOnStatisiksCB.AccessibleName = null;
            resources.ApplyResources(this.FocusOnStatisiksCB, "FocusOnStatisiksCB");
            this.FocusOnStatisiksCB.BackgroundImage = null;
            this.FocusOnStatisiksCB.Font = null;
            this.FocusOnStatisiksCB.Name = "FocusOnStatisiksCB";
            this.FocusOnStatisiksCB.UseVisualStyleBackColor = true;
            // 
            // ShowStatisticsCB
            // 
            this.ShowStatisticsCB.AccessibleDescription = null;
            this.ShowStatisticsCB.AccessibleName = null;
            resources.ApplyResources(this.ShowStatisticsCB, "ShowStatisticsCB");
            this.ShowStatisticsCB.BackgroundImage = null;
            this.ShowStatisticsCB.Font = null;
            this.ShowStatisticsCB.Name = "ShowStatisticsCB";
            this.ShowStatisticsCB.UseVisualStyleBackColor = true;
            // 
            // BarBrushButton
            // 
            this.BarBrushButton.AccessibleDescription = null;
            this.BarBrushButton.AccessibleName = null;
            resources.ApplyResources(this.BarBrushButton, "BarBrushButton");
            this.BarBrushButton.BackgroundImage = null;
            this.BarBrushButton.Font = null;
            this.BarBrushButton.Name = "BarBrushButton";
            this.BarBrushButton.UseVisualStyleBackColor = true;
            this.BarBrushButton.Click += new System.EventHandler(this.OnBarFillingClicked);
            // 
            // BarValueRotatioNUD
            // 
            this.BarValueRotatioNUD.AccessibleDescription = null;
            this.BarValueRotatioNUD.AccessibleName = null;
            resources.ApplyResources(this.BarValueRotatioNUD, "BarValueRotatioNUD");
            this.BarValueRotatioNUD.DecimalPlaces = 2;
            this.BarValueRotatioNUD.Font = null;
            this.BarValueRotatioNUD.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.BarValueRotatioNUD.Name = "BarValueRotatioNUD";
            this.BarValueRotatioNUD.Value = new decimal(new int[] {
            90,
            0,
            0,
            0});
            // 
            // ScaleRotationAngelLBL
            // 
            this.ScaleRotationAngelLBL.AccessibleDescription = null;
            this.ScaleRotationAngelLBL.AccessibleName = null;
            resources.ApplyResources(this.ScaleRotationAngelLBL, "ScaleRotationAngelLBL");
            this.ScaleRotationAngelLBL.Font = null;
            this.ScaleRotationAngelLBL.Name = "ScaleRotationAngelLBL";
            // 
            // BarValueFormatLBL
            // 
            this.BarValueFormatLBL.AccessibleDescription = null;
            this.BarValueFormatLBL.AccessibleName = null;
            resources.ApplyResources(this.BarValueFormatLBL, "BarValueFormatLBL");
            this.BarValueFormatLBL.Font = null;
            this.BarValueFormatLBL.Name = "BarValueFormatLBL";
            // 
            // BarValueCB
            // 
            this.BarValueCB.AccessibleDescription = null;
            this.BarValueCB.AccessibleName = null;
            resources.ApplyResources(this.BarValueCB, "BarValueCB");
            this.BarValueCB.BackgroundImage = null;
            this.BarValueCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.BarValueCB.Font = null;
            this.BarValueCB.FormattingEnabled = true;
            this.BarValueCB.Items.AddRange(new object[] {
            resources.GetString("BarValueCB.Items"),
            resources.GetString("BarValueCB.Items1"),
            resources.GetString("BarValueCB.Items2"),
            resources.GetString("BarValueCB.Items3"),
            resources.GetString("BarValueCB.Items4"),
            resources.GetString("BarValueCB.Items5"),
            resources.GetString("BarValueCB.Items6"),
            resources.GetString("BarValueCB.Items7"),
            resources.GetString("BarValueCB.Items8"),
            resources.GetString("BarValueCB.Items9"),
            resources.GetString("BarValueCB.Items10"),
            resources.GetString("BarValueCB.Items11")});
            this.BarValueCB.Name = "BarValueCB";
            // 
            // FileNameAsXScaleRB
            // 
            this.FileNameAsXScaleRB.AccessibleDescription = null;
            this.FileNameAsXScaleRB.AccessibleName = null;
            resources.ApplyResources(this.FileNameAsXScaleRB, "FileNameAsXScaleRB");
            this.FileNameAsXScaleRB.BackgroundImage = null;
            this.FileNameAsXScaleRB.Font = null;
            this.FileNameAsXScaleRB.Name = "FileNameAsXScaleRB";
            this.FileNameAsXScaleRB.UseVisualStyleBackColor = true;
            // 
            // AxePage
            // 
            this.AxePage.AccessibleDescription = null;
            this.AxePage.AccessibleName = null;
            resources.ApplyResources(this.AxePage, "AxePage");
            this.AxePage.BackgroundImage = null;
            this.AxePage.Controls.Add(this.AxisScalingFontButton);
            this.AxePage.Controls.Add(this.AxisLabelFonrButton);
            this.AxePage.Controls.Add(this.XAxisGB);
            this.AxePage.Controls.Add(this.YAxisTB);
            this.AxePage.Font = null;
            this.AxePage.Name = "AxePage";
            this.AxePage.UseVisualStyleBackColor = true;
            // 
            // AxisScalingFontButton
            // 
            this.AxisScalingFontButton.AccessibleDescription = null;
            this.AxisScalingFontButton.AccessibleName = null;
            resources.ApplyResources(this.AxisScalingFontButton, "AxisScalingFontButton");
            this.AxisScalingFontButton.BackgroundImage = null;
            this.AxisScalingFontButton.Font = null;
            this.AxisScalingFontButton.Name = "AxisScalingFontButton";
            this.AxisScalingFontButton.UseVisualStyleBackColor = true;
            this.AxisScalingFontButton.Click += new System.EventHandler(this.OnScaleFontClicked);
            // 
            // AxisLabelFonrButton
            // 
            this.AxisLabelFonrButton.AccessibleDescription = null;
            this.AxisLabelFonrButton.AccessibleName = null;
            resources.ApplyResources(this.AxisLabelFonrButton, "AxisLabelFonrButton");
            this.AxisLabelFonrButton.BackgroundImage = null;
            this.AxisLabelFonrButton.Font = null;
            this.AxisLabelFonrButton.Name = "AxisLabelFonrButton";
            this.AxisLabelFonrButton.UseVisualStyleBackColor = true;
            this.AxisLabelFonrButton.Click += new System.EventHandler(this.OnLabelFontClicked);
            // 
            // XAxisGB
            // 
            this.XAxisGB.AccessibleDescription = null;
            this.XAxisGB.AccessibleName = null;
            resources.ApplyResources(this.XAxisGB, "XAxisGB");
            this.XAxisGB.BackgroundImage = null;
            this.XAxisGB.Controls.Add(this.AutoAxeTextXCB);
            this.XAxisGB.Controls.Add(this.XLabelCB);
            this.XAxisGB.Controls.Add(this.XLabelLBL);
            this.XAxisGB.Controls.Add(this.GridXCB);
            this.XAxisGB.Controls.Add(this.TicInsideXCB);
            this.XAxisGB.Controls.Add(this.TicOutsideXCB);
            this.XAxisGB.Controls.Add(this.XAxeVisibleCB);
            this.XAxisGB.Font = null;
            this.XAxisGB.Name = "XAxisGB";
            this.XAxisGB.TabStop = false;
            // 
            // AutoAxeTextXCB
            // 
            this.AutoAxeTextXCB.AccessibleDescription = null;
            this.AutoAxeTextXCB.AccessibleName = null;
            resources.ApplyResources(this.AutoAxeTextXCB, "AutoAxeTextXCB");
            this.AutoAxeTextXCB.BackgroundImage = null;
            this.AutoAxeTextXCB.Font = null;
            this.AutoAxeTextXCB.Name = "AutoAxeTextXCB";
            this.AutoAxeTextXCB.UseVisualStyleBackColor = true;
            // 
            // XLabelCB
            // 
            this.XLabelCB.AccessibleDescription = null;
            this.XLabelCB.AccessibleName = null;
            resources.ApplyResources(this.XLabelCB, "XLabelCB");
            this.XLabelCB.BackgroundImage = null;
            this.XLabelCB.Font = null;
            this.XLabelCB.Name = "XLabelCB";
            // 
            // XLabelLBL
            // 
            this.XLabelLBL.AccessibleDescription = null;
            this.XLabelLBL.AccessibleName = null;
            resources.ApplyResources(this.XLabelLBL, "XLabelLBL");
            this.XLabelLBL.Font = null;
            this.XLabelLBL.Name = "XLabelLBL";
            // 
            // GridXCB
            // 
            this.GridXCB.AccessibleDescription = null;
            this.GridXCB.AccessibleName = null;
            resources.ApplyResources(this.GridXCB, "GridXCB");
            this.GridXCB.BackgroundImage = null;
            this.GridXCB.Font = null;
            this.GridXCB.Name = "GridXCB";
            this.GridXCB.UseVisualStyleBackColor = true;
            // 
            // TicInsideXCB
            // 
            this.TicInsideXCB.AccessibleDescription = null;
            this.TicInsideXCB.AccessibleName = null;
            resources.ApplyResources(this.TicInsideXCB, "TicInsideXCB");
            this.TicInsideXCB.BackgroundImage = null;
            this.TicInsideXCB.Checked = true;
            this.TicInsideXCB.CheckState = System.Windows.Forms.CheckState.Checked;
            this.TicInsideXCB.Font = null;
            this.TicInsideXCB.Name = "TicInsideXCB";
            this.TicInsideXCB.UseVisualStyleBackColor = true;
            // 
            // TicOutsideXCB
            // 
            this.TicOutsideXCB.AccessibleDescription = null;
            this.TicOutsideXCB.AccessibleName = null;
            resources.ApplyResources(this.TicOutsideXCB, "TicOutsideXCB");
            this.TicOutsideXCB.BackgroundImage = null;
            this.TicOutsideXCB.Checked = true;
            this.TicOutsideXCB.CheckState = System.Windows.Forms.CheckState.Checked;
            this.TicOutsideXCB.Font = null;
            this.TicOutsideXCB.Name = "TicOutsideXCB";
            this.TicOutsideXCB.UseVisualStyleBackColor = true;
            // 
            // XAxeVisibleCB
            // 
            this.XAxeVisibleCB.AccessibleDescription = null;
            this.XAxeVisibleCB.AccessibleName = null;
            resources.ApplyResources(this.XAxeVisibleCB, "XAxeVisibleCB");
            this.XAxeVisibleCB.BackgroundImage = null;
            this.XAxeVisibleCB.Checked = true;
            this.XAxeVisibleCB.CheckState = System.Windows.Forms.CheckState.Checked;
            this.XAxeVisibleCB.Font = null;
            this.XAxeVisibleCB.Name = "XAxeVisibleCB";
            this.XAxeVisibleCB.UseVisualStyleBackColor = true;
            // 
            // YAxisTB
            // 
            this.YAxisTB.AccessibleDescription = null;
            this.YAxisTB.AccessibleName = null;
            resources.ApplyResources(this.YAxisTB, "YAxisTB");
            this.YAxisTB.BackgroundImage = null;
            this.YAxisTB.Controls.Add(this.AutoAxeTextYCB);
            this.YAxisTB.Controls.Add(this.YLabelCB);
            this.YAxisTB.Controls.Add(this.YLabelLBL);
            this.YAxisTB.Controls.Add(this.GridYCB);
            this.YAxisTB.Controls.Add(this.TicInsideYCB);
            this.YAxisTB.Controls.Add(this.TicOutsideYCB);
            this.YAxisTB.Controls.Add(this.YAxeVisibleCB);
            this.YAxisTB.Font = null;
            this.YAxisTB.Name = "YAxisTB";
            this.YAxisTB.TabStop = false;
            // 
            // AutoAxeTextYCB
            // 
            this.AutoAxeTextYCB.AccessibleDescription = null;
            this.AutoAxeTextYCB.AccessibleName = null;
            resources.ApplyResources(this.AutoAxeTextYCB, "AutoAxeTextYCB");
            this.AutoAxeTextYCB.BackgroundImage = null;
            this.AutoAxeTextYCB.Font = null;
            this.AutoAxeTextYCB.Name = "AutoAxeTextYCB";
            this.AutoAxeTextYCB.UseVisualStyleBackColor = true;
            // 
            // YLabelCB
            // 
            this.YLabelCB.AccessibleDescription = null;
            this.YLabelCB.AccessibleName = null;
            resources.ApplyResources(this.YLabelCB, "YLabelCB");
            this.YLabelCB.BackgroundImage = null;
            this.YLabelCB.Font = null;
            this.YLabelCB.Name = "YLabelCB";
            // 
            // YLabelLBL
            // 
            this.YLabelLBL.AccessibleDescription = null;
            this.YLabelLBL.AccessibleName = null;
            resources.ApplyResources(this.YLabelLBL, "YLabelLBL");
            this.YLabelLBL.Font = null;
            this.YLabelLBL.Name = "YLabelLBL";
            // 
            // GridYCB
            // 
            this.GridYCB.AccessibleDescription = null;
            this.GridYCB.AccessibleName = null;
            resources.ApplyResources(this.GridYCB, "GridYCB");
            this.GridYCB.BackgroundImage = null;
            this.GridYCB.Font = null;
            this.GridYCB.Name = "GridYCB";
            this.GridYCB.UseVisualStyleBackColor = true;
            // 
            // TicInsideYCB
            // 
            this.TicInsideYCB.AccessibleDescription = null;
            this.TicInsideYCB.AccessibleName = null;
            resources.ApplyResources(this.TicInsideYCB, "TicInsideYCB");
            this.TicInsideYCB.BackgroundImage = null;
            this.TicInsideYCB.Checked = true;
            this.TicInsideYCB.CheckState = System.Windows.Forms.CheckState.Checked;
            this.TicInsideYCB.Font = null;
            this.TicInsideYCB.Name = "TicInsideYCB";
            this.TicInsideYCB.UseVisualStyleBackColor = true;
            // 
            // TicOutsideYCB
            // 
            this.TicOutsideYCB.AccessibleDescription = null;
            this.TicOutsideYCB.AccessibleName = null;
            resources.ApplyResources(this.TicOutsideYCB, "TicOutsideYCB");
            this.TicOutsideYCB.BackgroundImage = null;
            this.TicOutsideYCB.Checked = true;
            this.TicOutsideYCB.CheckState = System.Windows.Forms.CheckState.Checked;
            this.TicOutsideYCB.Font = null;
            this.TicOutsideYCB.Name = "TicOutsideYCB";
            this.TicOutsideYCB.UseVisualStyleBackColor = true;
            // 
            // YAxeVisibleCB
            // 
            this.YAxeVisibleCB.AccessibleDescription = null;
            this.YAxeVisibleCB.AccessibleName = null;
            resources.ApplyResources(this.YAxeVisibleCB, "YAxeVisibleCB");
            this.YAxeVisibleCB.BackgroundImage = null;
            this.YAxeVisibleCB.Checked = true;
            this.YAxeVisibleCB.CheckState = System.Windows.Forms.CheckState.Checked;
            this.YAxeVisibleCB.Font = null;
            this.YAxeVisibleCB.Name = "YAxeVisibleCB";
            this.YAxeVisibleCB.UseVisualStyleBackColor = true;
            // 
            // MultiCalibPage
            // 
            this.MultiCalibPage.AccessibleDescription = null;
            this.MultiCalibPage.AccessibleName = null;
            resources.ApplyResources(this.MultiCalibPage, "MultiCalibPage");
            this.MultiCalibPage.BackgroundImage = null;
            this.MultiCalibPage.Controls.Add(this.CalibCurveColorLBL);
            this.MultiCalibPage.Controls.Add(this.CalibCurveColorButt);
            this.MultiCalibPage.Controls.Add(this.LineWidthNUD);
            this.MultiCalibPage.Controls.Add(this.LineWidthLBL);
            this.MultiCalibPage.Font = null;
            this.MultiCalibPage.Name = "MultiCalibPage";
            this.MultiCalibPage.UseVisualStyleBackColor = true;
            // 
            // CalibCurveColorLBL
            // 
            this.CalibCurveColorLBL.AccessibleDescription = null;
            this.CalibCurveColorLBL.AccessibleName = null;
            resources.ApplyResources(this.CalibCurveColorLBL, "CalibCurveColorLBL");
            this.CalibCurveColorLBL.Font = null;
            this.CalibCurveColorLBL.Name = "CalibCurveColorLBL";
            // 
            // CalibCurveColorButt
            // 
            this.CalibCurveColorButt.AccessibleDescription = null;
            this.CalibCurveColorButt.AccessibleName = null;
            resources.ApplyResources(this.CalibCurveColorButt, "CalibCurveColorButt");
            this.CalibCurveColorButt.BackColor = System.Drawing.Color.Red;
            this.CalibCurveColorButt.BackgroundImage = null;
            this.CalibCurveColorButt.Font = null;
            this.CalibCurveColorButt.Name = "CalibCurveColorButt";
            this.CalibCurveColorButt.UseVisualStyleBackColor = false;
            this.CalibCurveColorButt.Click += new System.EventHandler(this.OnCurveColorClicker);
            // 
            // LineWidthNUD
            // 
            this.LineWidthNUD.AccessibleDescription = null;
            this.LineWidthNUD.AccessibleName = null;
            resources.ApplyResources(this.LineWidthNUD, "LineWidthNUD");
            this.LineWidthNUD.DecimalPlaces = 2;
            this.LineWidthNUD.Font = null;
            this.LineWidthNUD.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.LineWidthNUD.Name = "LineWidthNUD";
            this.LineWidthNUD.Value = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            // 
            // LineWidthLBL
            // 
            this.LineWidthLBL.AccessibleDescription = null;
            this.LineWidthLBL.AccessibleName = null;
            resources.ApplyResources(this.LineWidthLBL, "LineWidthLBL");
            this.LineWidthLBL.Font = null;
            this.LineWidthLBL.Name = "LineWidthLBL";
            // 
            // GeneralPage
            // 
            this.GeneralPage.AccessibleDescription = null;
            this.GeneralPage.AccessibleName = null;
            resources.ApplyResources(this.GeneralPage, "GeneralPage");
            this.GeneralPage.BackgroundImage = null;
            this.GeneralPage.Controls.Add(this.ShowTitleCB);
            this.GeneralPage.Controls.Add(this.LegendGB);
            this.GeneralPage.Controls.Add(this.LandscapeCB);
            this.GeneralPage.Font = null;
            this.GeneralPage.Name = "GeneralPage";
            this.GeneralPage.UseVisualStyleBackColor = true;
            // 
            // ShowTitleCB
            // 
            this.ShowTitleCB.AccessibleDescription = null;
            this.ShowTitleCB.AccessibleName = null;
            resources.ApplyResources(this.ShowTitleCB, "ShowTitleCB");
            this.ShowTitleCB.BackgroundImage = null;
            this.ShowTitleCB.Checked = true;
            this.ShowTitleCB.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ShowTitleCB.Font = null;
            this.ShowTitleCB.Name = "ShowTitleCB";
            this.ShowTitleCB.UseVisualStyleBackColor = true;
            // 
            // LegendGB
            // 
            this.LegendGB.AccessibleDescription = null;
            this.LegendGB.AccessibleName = null;
            resources.ApplyResources(this.LegendGB, "LegendGB");
            this.LegendGB.BackgroundImage = null;
            this.LegendGB.Controls.Add(this.LegendHStackCB);
            this.LegendGB.Controls.Add(this.LegendFontButton);
            this.LegendGB.Controls.Add(this.LegendVisinleCB);
            this.LegendGB.Font = null;
            this.LegendGB.Name = "LegendGB";
            this.LegendGB.TabStop = false;
            // 
            // LegendHStackCB
            // 
            this.LegendHStackCB.AccessibleDescription = null;
            this.LegendHStackCB.AccessibleName = null;
            resources.ApplyResources(this.LegendHStackCB, "LegendHStackCB");
            this.LegendHStackCB.BackgroundImage = null;
            this.LegendHStackCB.Font = null;
            this.LegendHStackCB.Name = "LegendHStackCB";
            this.LegendHStackCB.UseVisualStyleBackColor = true;
            // 
            // LegendFontButton
            // 
            this.LegendFontButton.AccessibleDescription = null;
            this.LegendFontButton.AccessibleName = null;
            resources.ApplyResources(this.LegendFontButton, "LegendFontButton");
            this.LegendFontButton.BackgroundImage = null;
            this.LegendFontButton.Font = null;
            this.LegendFontButton.Name = "LegendFontButton";
            this.LegendFontButton.UseVisualStyleBackColor = true;
            this.LegendFontButton.Click += new System.EventHandler(this.OnLegendFontClicked);
            // 
            // LegendVisinleCB
            // 
            this.LegendVisinleCB.AccessibleDescription = null;
            this.LegendVisinleCB.AccessibleName = null;
            resources.ApplyResources(this.LegendVisinleCB, "LegendVisinleCB");
            this.LegendVisinleCB.BackgroundImage = null;
            this.LegendVisinleCB.Checked = true;
            this.LegendVisinleCB.CheckState = System.Windows.Forms.CheckState.Checked;
            this.LegendVisinleCB.Font = null;
            this.LegendVisinleCB.Name = "LegendVisinleCB";
            this.LegendVisinleCB.UseVisualStyleBackColor = true;
            // 
            // LandscapeCB
            // 
            this.LandscapeCB.AccessibleDescription = null;
            this.LandscapeCB.AccessibleName = null;
            resources.ApplyResources(this.LandscapeCB, "LandscapeCB");
            this.LandscapeCB.BackgroundImage = null;
            this.LandscapeCB.Font = null;
            this.LandscapeCB.Name = "LandscapeCB";
            this.LandscapeCB.UseVisualStyleBackColor = true;
            // 
            // ReportCalibrationCurveGridPropertie
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.Font = null;
            this.Icon = null;
            this.Name = "ReportCalibrationCurveGridPropertie";
            this.PropertieTab.ResumeLayout(false);
            this.PropertieTabPage.ResumeLayout(false);
            this.PropertieTabPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CornerRadiusNUD)).EndInit();
            this.AverageDisplayPage.ResumeLayout(false);
            this.AverageDisplayPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BarValueRotatioNUD)).EndInit();
            this.AxePage.ResumeLayout(false);
            this.XAxisGB.ResumeLayout(false);
            this.XAxisGB.PerformLayout();
            this.YAxisTB.ResumeLayout(false);
            this.YAxisTB.PerformLayout();
            this.MultiCalibPage.ResumeLayout(false);
            this.MultiCalibPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LineWidthNUD)).EndInit();
            this.GeneralPage.ResumeLayout(false);
            this.GeneralPage.PerformLayout();
            this.LegendGB.ResumeLayout(false);
            this.LegendGB.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
