using System;
using System.Windows.Forms;

namespace QuasaLix
{
    partial class ChromatogramPropertie
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChromatogramPropertie));
            this.MainTab = new System.Windows.Forms.TabControl();
            this.GeneralPage = new System.Windows.Forms.TabPage();
            this.LegendGB = new System.Windows.Forms.GroupBox();
            this.LegendHStackCB = new System.Windows.Forms.CheckBox();
            this.LegendFontButton = new System.Windows.Forms.Button();
            this.LegendVisinleCB = new System.Windows.Forms.CheckBox();
            this.ScalingGB = new System.Windows.Forms.GroupBox();
            this.AnnotationIncludeScaleCB = new System.Windows.Forms.CheckBox();
            this.CostumScaleRB = new System.Windows.Forms.RadioButton();
            this.ChromatogramScaleRB = new System.Windows.Forms.RadioButton();
            this.AutoScaleRB = new System.Windows.Forms.RadioButton();
            this.MinXLBL = new System.Windows.Forms.Label();
            this.MaxXLBL = new System.Windows.Forms.Label();
            this.MaxXTB = new System.Windows.Forms.TextBox();
            this.MinXTB = new System.Windows.Forms.TextBox();
            this.MinYLBL = new System.Windows.Forms.Label();
            this.MaxYLBL = new System.Windows.Forms.Label();
            this.MaxYTB = new System.Windows.Forms.TextBox();
            this.MinYTB = new System.Windows.Forms.TextBox();
            this.AnnotationGB = new System.Windows.Forms.GroupBox();
            this.PeakAreasCB = new System.Windows.Forms.CheckBox();
            this.AnnotationFontButton = new System.Windows.Forms.Button();
            this.AngelLabel = new System.Windows.Forms.Label();
            this.AngelNUD = new System.Windows.Forms.NumericUpDown();
            this.SeperatorTB = new System.Windows.Forms.TextBox();
            this.SeperatorLBL = new System.Windows.Forms.Label();
            this.PeakNamesCB = new System.Windows.Forms.CheckBox();
            this.RetentionTimeCB = new System.Windows.Forms.CheckBox();
            this.PeakNumbersCB = new System.Windows.Forms.CheckBox();
            this.FormatGB = new System.Windows.Forms.GroupBox();
            this.LandscapeImagePB = new System.Windows.Forms.PictureBox();
            this.PortraitImagePB = new System.Windows.Forms.PictureBox();
            this.LandscapeRB = new System.Windows.Forms.RadioButton();
            this.PortraitRB = new System.Windows.Forms.RadioButton();
            this.AxisPage = new System.Windows.Forms.TabPage();
            this.AxeWidthLBL = new System.Windows.Forms.Label();
            this.AxeWidthNUD = new System.Windows.Forms.NumericUpDown();
            this.AxisScalingFontButton = new System.Windows.Forms.Button();
            this.AxisLabelFonrButton = new System.Windows.Forms.Button();
            this.XAxisGB = new System.Windows.Forms.GroupBox();
            this.XLabelCB = new System.Windows.Forms.TextBox();
            this.XLabelLBL = new System.Windows.Forms.Label();
            this.MajorGridXCB = new System.Windows.Forms.CheckBox();
            this.MajorTicInsideXCB = new System.Windows.Forms.CheckBox();
            this.MajorTicOutsideXCB = new System.Windows.Forms.CheckBox();
            this.MinorGridXCB = new System.Windows.Forms.CheckBox();
            this.MinorTicInsideXCB = new System.Windows.Forms.CheckBox();
            this.MinorTicOutsideXCB = new System.Windows.Forms.CheckBox();
            this.XAxeVisibleCB = new System.Windows.Forms.CheckBox();
            this.YAxisTB = new System.Windows.Forms.GroupBox();
            this.YLabelCB = new System.Windows.Forms.TextBox();
            this.YLabelLBL = new System.Windows.Forms.Label();
            this.MajorGridYCB = new System.Windows.Forms.CheckBox();
            this.MajorTicInsideYCB = new System.Windows.Forms.CheckBox();
            this.MajorTicOutsideYCB = new System.Windows.Forms.CheckBox();
            this.MinorGridYCB = new System.Windows.Forms.CheckBox();
            this.MinorTicInsideYCB = new System.Windows.Forms.CheckBox();
            this.MinorTicOutsideYCB = new System.Windows.Forms.CheckBox();
            this.YAxeVisibleCB = new System.Windows.Forms.CheckBox();
            this.SolventPage = new System.Windows.Forms.TabPage();
            this.SolventDGB = new System.Windows.Forms.GroupBox();
            this.SolventDNameLBL = new System.Windows.Forms.Label();
            this.SolventDNameTB = new System.Windows.Forms.TextBox();
            this.SolventDVisibleCB = new System.Windows.Forms.CheckBox();
            this.SolventDColorButtin = new System.Windows.Forms.Button();
            this.SolventDColorLBL = new System.Windows.Forms.Label();
            this.SolventCGB = new System.Windows.Forms.GroupBox();
            this.SolventCNameLBL = new System.Windows.Forms.Label();
            this.SolventCNameTB = new System.Windows.Forms.TextBox();
            this.SolventCVisibleCB = new System.Windows.Forms.CheckBox();
            this.SolventCColorButtin = new System.Windows.Forms.Button();
            this.SolventCColorLBL = new System.Windows.Forms.Label();
            this.SolventBGB = new System.Windows.Forms.GroupBox();
            this.SolventBNameLBL = new System.Windows.Forms.Label();
            this.SolventBNameTB = new System.Windows.Forms.TextBox();
            this.SolventBVisibleCB = new System.Windows.Forms.CheckBox();
            this.SolventBColorButtin = new System.Windows.Forms.Button();
            this.SolventBColorLBL = new System.Windows.Forms.Label();
            this.SolventLineWidthNUD = new System.Windows.Forms.NumericUpDown();
            this.SolventLineWidthLBL = new System.Windows.Forms.Label();
            this.SolventAGB = new System.Windows.Forms.GroupBox();
            this.SolventANameLBL = new System.Windows.Forms.Label();
            this.SolventANameTB = new System.Windows.Forms.TextBox();
            this.SolventAVisibleCB = new System.Windows.Forms.CheckBox();
            this.SolventAColorButtin = new System.Windows.Forms.Button();
            this.SolventAColorLBL = new System.Windows.Forms.Label();
            this.PeakWndPage = new System.Windows.Forms.TabPage();
            this.PeakWndFontButton = new System.Windows.Forms.Button();
            this.PeakWndBackgorundButton = new System.Windows.Forms.Button();
            this.ShowPeakWndCB = new System.Windows.Forms.CheckBox();
            this.ChromatogramPage = new System.Windows.Forms.TabPage();
            this.PeakArrayGB = new System.Windows.Forms.GroupBox();
            this.PeakArray4ColorButton = new System.Windows.Forms.Button();
            this.PeakArray3ColorButton = new System.Windows.Forms.Button();
            this.PeakArray2ColorButton = new System.Windows.Forms.Button();
            this.PeakArrayVisbleCB = new System.Windows.Forms.CheckBox();
            this.PeakArray1ColorButton = new System.Windows.Forms.Button();
            this.PeakArrayLineWidthNUD = new System.Windows.Forms.NumericUpDown();
            this.PeakArrayLineWidthLBL = new System.Windows.Forms.Label();
            this.PeakArrayColorLBL = new System.Windows.Forms.Label();
            this.ChromatogramGB = new System.Windows.Forms.GroupBox();
            this.Chromatogram4ColorButton = new System.Windows.Forms.Button();
            this.Chromatogram3ColorButton = new System.Windows.Forms.Button();
            this.Chromatogram2ColorButton = new System.Windows.Forms.Button();
            this.ChromatogramHQCB = new System.Windows.Forms.CheckBox();
            this.Chromatogram1ColorButton = new System.Windows.Forms.Button();
            this.ChromatogramLineWidthNUD = new System.Windows.Forms.NumericUpDown();
            this.ChromatogramLineWidthLBL = new System.Windows.Forms.Label();
            this.ChromatogramColorLBL = new System.Windows.Forms.Label();
            this.ChromatogramSplineCB = new System.Windows.Forms.CheckBox();
            this.DataPage = new System.Windows.Forms.TabPage();
            this.AddChannelGB = new System.Windows.Forms.GroupBox();
            this.ChannelLabel = new System.Windows.Forms.Label();
            this.ChannelNrNUD = new System.Windows.Forms.NumericUpDown();
            this.AddChannelButton = new System.Windows.Forms.Button();
            this.ChannelList = new System.Windows.Forms.ListBox();
            this.ChannelDockLbl = new System.Windows.Forms.Label();
            this.OKButt = new System.Windows.Forms.Button();
            this.CancelButt = new System.Windows.Forms.Button();
            System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label3 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label4 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label5 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label6 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label7 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label8 = new System.Windows.Forms.Label();
            this.MainTab.SuspendLayout();
            this.GeneralPage.SuspendLayout();
            this.LegendGB.SuspendLayout();
            this.ScalingGB.SuspendLayout();
            this.AnnotationGB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AngelNUD)).BeginInit();
            this.FormatGB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LandscapeImagePB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PortraitImagePB)).BeginInit();
            this.AxisPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AxeWidthNUD)).BeginInit();
            this.XAxisGB.SuspendLayout();
            this.YAxisTB.SuspendLayout();
            this.SolventPage.SuspendLayout();
            this.SolventDGB.SuspendLayout();
            this.SolventCGB.SuspendLayout();
            this.SolventBGB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SolventLineWidthNUD)).BeginInit();
            this.SolventAGB.SuspendLayout();
            this.PeakWndPage.SuspendLayout();
            this.ChromatogramPage.SuspendLayout();
            this.PeakArrayGB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PeakArrayLineWidthNUD)).BeginInit();
            this.ChromatogramGB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ChromatogramLineWidthNUD)).BeginInit();
            this.DataPage.SuspendLayout();
            this.AddChannelGB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ChannelNrNUD)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(label3, "label3");
            label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(label4, "label4");
            label4.Name = "label4";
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
            // MainTab
            // 
            resources.ApplyResources(this.MainTab, "MainTab");
            this.MainTab.Controls.Add(this.GeneralPage);
            this.MainTab.Controls.Add(this.AxisPage);
            this.MainTab.Controls.Add(this.SolventPage);
            this.MainTab.Controls.Add(this.PeakWndPage);
            this.MainTab.Controls.Add(this.ChromatogramPage);
            this.MainTab.Controls.Add(this.DataPage);
            this.MainTab.Name = "MainTab";
            this.MainTab.SelectedIndex = 0;
            // 
            // GeneralPage
            // 
            resources.ApplyResources(this.GeneralPage, "GeneralPage");
            this.GeneralPage.Controls.Add(this.LegendGB);
            this.GeneralPage.Controls.Add(this.ScalingGB);
            this.GeneralPage.Controls.Add(this.AnnotationGB);
            this.GeneralPage.Controls.Add(this.FormatGB);
            this.GeneralPage.Name = "GeneralPage";
            this.GeneralPage.UseVisualStyleBackColor = true;
            this.GeneralPage.Click += new System.EventHandler(this.GeneralPage_Click);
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
            // ScalingGB
            // 
            resources.ApplyResources(this.ScalingGB, "ScalingGB");
            this.ScalingGB.Controls.Add(this.AnnotationIncludeScaleCB);
            this.ScalingGB.Controls.Add(this.CostumScaleRB);
            this.ScalingGB.Controls.Add(this.ChromatogramScaleRB);
            this.ScalingGB.Controls.Add(this.AutoScaleRB);
            this.ScalingGB.Controls.Add(this.MinXLBL);
            this.ScalingGB.Controls.Add(this.MaxXLBL);
            this.ScalingGB.Controls.Add(this.MaxXTB);
            this.ScalingGB.Controls.Add(this.MinXTB);
            this.ScalingGB.Controls.Add(this.MinYLBL);
            this.ScalingGB.Controls.Add(this.MaxYLBL);
            this.ScalingGB.Controls.Add(this.MaxYTB);
            this.ScalingGB.Controls.Add(this.MinYTB);
            this.ScalingGB.Name = "ScalingGB";
            this.ScalingGB.TabStop = false;
            // 
            // AnnotationIncludeScaleCB
            // 
            resources.ApplyResources(this.AnnotationIncludeScaleCB, "AnnotationIncludeScaleCB");
            this.AnnotationIncludeScaleCB.Name = "AnnotationIncludeScaleCB";
            this.AnnotationIncludeScaleCB.UseVisualStyleBackColor = true;
            // 
            // CostumScaleRB
            // 
            resources.ApplyResources(this.CostumScaleRB, "CostumScaleRB");
            this.CostumScaleRB.Name = "CostumScaleRB";
            this.CostumScaleRB.UseVisualStyleBackColor = true;
            this.CostumScaleRB.CheckedChanged += new System.EventHandler(this.OnScalingModeChanged);
            // 
            // ChromatogramScaleRB
            // 
            resources.ApplyResources(this.ChromatogramScaleRB, "ChromatogramScaleRB");
            this.ChromatogramScaleRB.Checked = true;
            this.ChromatogramScaleRB.Name = "ChromatogramScaleRB";
            this.ChromatogramScaleRB.TabStop = true;
            this.ChromatogramScaleRB.UseVisualStyleBackColor = true;
            this.ChromatogramScaleRB.CheckedChanged += new System.EventHandler(this.OnScalingModeChanged);
            // 
            // AutoScaleRB
            // 
            resources.ApplyResources(this.AutoScaleRB, "AutoScaleRB");
            this.AutoScaleRB.Name = "AutoScaleRB";
            this.AutoScaleRB.UseVisualStyleBackColor = true;
            this.AutoScaleRB.CheckedChanged += new System.EventHandler(this.OnScalingModeChanged);
            // 
            // MinXLBL
            // 
            resources.ApplyResources(this.MinXLBL, "MinXLBL");
            this.MinXLBL.Name = "MinXLBL";
            // 
            // MaxXLBL
            // 
            resources.ApplyResources(this.MaxXLBL, "MaxXLBL");
            this.MaxXLBL.Name = "MaxXLBL";
            // 
            // MaxXTB
            // 
            resources.ApplyResources(this.MaxXTB, "MaxXTB");
            this.MaxXTB.Name = "MaxXTB";
            // 
            // MinXTB
            // 
            resources.ApplyResources(this.MinXTB, "MinXTB");
            this.MinXTB.Name = "MinXTB";
            // 
            // MinYLBL
            // 
            resources.ApplyResources(this.MinYLBL, "MinYLBL");
            this.MinYLBL.Name = "MinYLBL";
            // 
            // MaxYLBL
            // 
            resources.ApplyResources(this.MaxYLBL, "MaxYLBL");
            this.MaxYLBL.Name = "MaxYLBL";
            // 
            // MaxYTB
            // 
            resources.ApplyResources(this.MaxYTB, "MaxYTB");
            this.MaxYTB.Name = "MaxYTB";
            // 
            // MinYTB
            // 
            resources.ApplyResources(this.MinYTB, "MinYTB");
            this.MinYTB.Name = "MinYTB";
            // 
            // AnnotationGB
            // 
            resources.ApplyResources(this.AnnotationGB, "AnnotationGB");
            this.AnnotationGB.Controls.Add(this.PeakAreasCB);
            this.AnnotationGB.Controls.Add(this.AnnotationFontButton);
            this.AnnotationGB.Controls.Add(this.AngelLabel);
            this.AnnotationGB.Controls.Add(this.AngelNUD);
            this.AnnotationGB.Controls.Add(this.SeperatorTB);
            this.AnnotationGB.Controls.Add(this.SeperatorLBL);
            this.AnnotationGB.Controls.Add(this.PeakNamesCB);
            this.AnnotationGB.Controls.Add(this.RetentionTimeCB);
            this.AnnotationGB.Controls.Add(this.PeakNumbersCB);
            this.AnnotationGB.Name = "AnnotationGB";
            this.AnnotationGB.TabStop = false;
            // 
            // PeakAreasCB
            // 
            resources.ApplyResources(this.PeakAreasCB, "PeakAreasCB");
            this.PeakAreasCB.Name = "PeakAreasCB";
            this.PeakAreasCB.UseVisualStyleBackColor = true;
            // 
            // AnnotationFontButton
            // 
            resources.ApplyResources(this.AnnotationFontButton, "AnnotationFontButton");
            this.AnnotationFontButton.Name = "AnnotationFontButton";
            this.AnnotationFontButton.UseVisualStyleBackColor = true;
            this.AnnotationFontButton.Click += new System.EventHandler(this.AnnotationFontButton_Click);
            // 
            // AngelLabel
            // 
            resources.ApplyResources(this.AngelLabel, "AngelLabel");
            this.AngelLabel.Name = "AngelLabel";
            // 
            // AngelNUD
            // 
            resources.ApplyResources(this.AngelNUD, "AngelNUD");
            this.AngelNUD.Maximum = new decimal(new int[] {
            90,
            0,
            0,
            0});
            this.AngelNUD.Minimum = new decimal(new int[] {
            35,
            0,
            0,
            0});
            this.AngelNUD.Name = "AngelNUD";
            this.AngelNUD.Value = new decimal(new int[] {
            90,
            0,
            0,
            0});
            // 
            // SeperatorTB
            // 
            resources.ApplyResources(this.SeperatorTB, "SeperatorTB");
            this.SeperatorTB.Name = "SeperatorTB";
            // 
            // SeperatorLBL
            // 
            resources.ApplyResources(this.SeperatorLBL, "SeperatorLBL");
            this.SeperatorLBL.Name = "SeperatorLBL";
            // 
            // PeakNamesCB
            // 
            resources.ApplyResources(this.PeakNamesCB, "PeakNamesCB");
            this.PeakNamesCB.Checked = true;
            this.PeakNamesCB.CheckState = System.Windows.Forms.CheckState.Checked;
            this.PeakNamesCB.Name = "PeakNamesCB";
            this.PeakNamesCB.UseVisualStyleBackColor = true;
            // 
            // RetentionTimeCB
            // 
            resources.ApplyResources(this.RetentionTimeCB, "RetentionTimeCB");
            this.RetentionTimeCB.Name = "RetentionTimeCB";
            this.RetentionTimeCB.UseVisualStyleBackColor = true;
            // 
            // PeakNumbersCB
            // 
            resources.ApplyResources(this.PeakNumbersCB, "PeakNumbersCB");
            this.PeakNumbersCB.Name = "PeakNumbersCB";
            this.PeakNumbersCB.UseVisualStyleBackColor = true;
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
            // AxisPage
            // 
            resources.ApplyResources(this.AxisPage, "AxisPage");
            this.AxisPage.Controls.Add(this.AxeWidthLBL);
            this.AxisPage.Controls.Add(this.AxeWidthNUD);
            this.AxisPage.Controls.Add(this.AxisScalingFontButton);
            this.AxisPage.Controls.Add(this.AxisLabelFonrButton);
            this.AxisPage.Controls.Add(this.XAxisGB);
            this.AxisPage.Controls.Add(this.YAxisTB);
            this.AxisPage.Name = "AxisPage";
            this.AxisPage.UseVisualStyleBackColor = true;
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
            this.XAxisGB.Controls.Add(this.MajorTicInsideXCB);
            this.XAxisGB.Controls.Add(this.MajorTicOutsideXCB);
            this.XAxisGB.Controls.Add(this.MinorGridXCB);
            this.XAxisGB.Controls.Add(this.MinorTicInsideXCB);
            this.XAxisGB.Controls.Add(this.MinorTicOutsideXCB);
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
            // MajorTicInsideXCB
            // 
            resources.ApplyResources(this.MajorTicInsideXCB, "MajorTicInsideXCB");
            this.MajorTicInsideXCB.Checked = true;
            this.MajorTicInsideXCB.CheckState = System.Windows.Forms.CheckState.Checked;
            this.MajorTicInsideXCB.Name = "MajorTicInsideXCB";
            this.MajorTicInsideXCB.UseVisualStyleBackColor = true;
            // 
            // MajorTicOutsideXCB
            // 
            resources.ApplyResources(this.MajorTicOutsideXCB, "MajorTicOutsideXCB");
            this.MajorTicOutsideXCB.Checked = true;
            this.MajorTicOutsideXCB.CheckState = System.Windows.Forms.CheckState.Checked;
            this.MajorTicOutsideXCB.Name = "MajorTicOutsideXCB";
            this.MajorTicOutsideXCB.UseVisualStyleBackColor = true;
            // 
            // MinorGridXCB
            // 
            resources.ApplyResources(this.MinorGridXCB, "MinorGridXCB");
            this.MinorGridXCB.Name = "MinorGridXCB";
            this.MinorGridXCB.UseVisualStyleBackColor = true;
            // 
            // MinorTicInsideXCB
            // 
            resources.ApplyResources(this.MinorTicInsideXCB, "MinorTicInsideXCB");
            this.MinorTicInsideXCB.Checked = true;
            this.MinorTicInsideXCB.CheckState = System.Windows.Forms.CheckState.Checked;
            this.MinorTicInsideXCB.Name = "MinorTicInsideXCB";
            this.MinorTicInsideXCB.UseVisualStyleBackColor = true;
            // 
            // MinorTicOutsideXCB
            // 
            resources.ApplyResources(this.MinorTicOutsideXCB, "MinorTicOutsideXCB");
            this.MinorTicOutsideXCB.Checked = true;
            this.MinorTicOutsideXCB.CheckState = System.Windows.Forms.CheckState.Checked;
            this.MinorTicOutsideXCB.Name = "MinorTicOutsideXCB";
            this.MinorTicOutsideXCB.UseVisualStyleBackColor = true;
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
            this.YAxisTB.Controls.Add(this.YLabelLBL);
            this.YAxisTB.Controls.Add(this.MajorGridYCB);
            this.YAxisTB.Controls.Add(this.MajorTicInsideYCB);
            this.YAxisTB.Controls.Add(this.MajorTicOutsideYCB);
            this.YAxisTB.Controls.Add(this.MinorGridYCB);
            this.YAxisTB.Controls.Add(this.MinorTicInsideYCB);
            this.YAxisTB.Controls.Add(this.MinorTicOutsideYCB);
            this.YAxisTB.Controls.Add(this.YAxeVisibleCB);
            this.YAxisTB.Name = "YAxisTB";
            this.YAxisTB.TabStop = false;
            // 
            // YLabelCB
            // 
            resources.ApplyResources(this.YLabelCB, "YLabelCB");
            this.YLabelCB.Name = "YLabelCB";
            // 
            // YLabelLBL
            // 
            resources.ApplyResources(this.YLabelLBL, "YLabelLBL");
            this.YLabelLBL.Name = "YLabelLBL";
            // 
            // MajorGridYCB
            // 
            resources.ApplyResources(this.MajorGridYCB, "MajorGridYCB");
            this.MajorGridYCB.Name = "MajorGridYCB";
            this.MajorGridYCB.UseVisualStyleBackColor = true;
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
            // MinorGridYCB
            // 
            resources.ApplyResources(this.MinorGridYCB, "MinorGridYCB");
            this.MinorGridYCB.Name = "MinorGridYCB";
            this.MinorGridYCB.UseVisualStyleBackColor = true;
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
            // YAxeVisibleCB
            // 
            resources.ApplyResources(this.YAxeVisibleCB, "YAxeVisibleCB");
            this.YAxeVisibleCB.Checked = true;
            this.YAxeVisibleCB.CheckState = System.Windows.Forms.CheckState.Checked;
            this.YAxeVisibleCB.Name = "YAxeVisibleCB";
            this.YAxeVisibleCB.UseVisualStyleBackColor = true;
            // 
            // SolventPage
            // 
            resources.ApplyResources(this.SolventPage, "SolventPage");
            this.SolventPage.Controls.Add(this.SolventDGB);
            this.SolventPage.Controls.Add(this.SolventCGB);
            this.SolventPage.Controls.Add(this.SolventBGB);
            this.SolventPage.Controls.Add(this.SolventLineWidthNUD);
            this.SolventPage.Controls.Add(this.SolventLineWidthLBL);
            this.SolventPage.Controls.Add(this.SolventAGB);
            this.SolventPage.Name = "SolventPage";
            this.SolventPage.UseVisualStyleBackColor = true;
            // 
            // SolventDGB
            // 
            resources.ApplyResources(this.SolventDGB, "SolventDGB");
            this.SolventDGB.Controls.Add(this.SolventDNameLBL);
            this.SolventDGB.Controls.Add(this.SolventDNameTB);
            this.SolventDGB.Controls.Add(this.SolventDVisibleCB);
            this.SolventDGB.Controls.Add(this.SolventDColorButtin);
            this.SolventDGB.Controls.Add(this.SolventDColorLBL);
            this.SolventDGB.Name = "SolventDGB";
            this.SolventDGB.TabStop = false;
            // 
            // SolventDNameLBL
            // 
            resources.ApplyResources(this.SolventDNameLBL, "SolventDNameLBL");
            this.SolventDNameLBL.Name = "SolventDNameLBL";
            // 
            // SolventDNameTB
            // 
            resources.ApplyResources(this.SolventDNameTB, "SolventDNameTB");
            this.SolventDNameTB.Name = "SolventDNameTB";
            // 
            // SolventDVisibleCB
            // 
            resources.ApplyResources(this.SolventDVisibleCB, "SolventDVisibleCB");
            this.SolventDVisibleCB.Name = "SolventDVisibleCB";
            this.SolventDVisibleCB.UseVisualStyleBackColor = true;
            // 
            // SolventDColorButtin
            // 
            resources.ApplyResources(this.SolventDColorButtin, "SolventDColorButtin");
            this.SolventDColorButtin.BackColor = System.Drawing.Color.Fuchsia;
            this.SolventDColorButtin.Name = "SolventDColorButtin";
            this.SolventDColorButtin.UseVisualStyleBackColor = false;
            this.SolventDColorButtin.Click += new System.EventHandler(this.OnColorButtonClicked);
            // 
            // SolventDColorLBL
            // 
            resources.ApplyResources(this.SolventDColorLBL, "SolventDColorLBL");
            this.SolventDColorLBL.Name = "SolventDColorLBL";
            // 
            // SolventCGB
            // 
            resources.ApplyResources(this.SolventCGB, "SolventCGB");
            this.SolventCGB.Controls.Add(this.SolventCNameLBL);
            this.SolventCGB.Controls.Add(this.SolventCNameTB);
            this.SolventCGB.Controls.Add(this.SolventCVisibleCB);
            this.SolventCGB.Controls.Add(this.SolventCColorButtin);
            this.SolventCGB.Controls.Add(this.SolventCColorLBL);
            this.SolventCGB.Name = "SolventCGB";
            this.SolventCGB.TabStop = false;
            // 
            // SolventCNameLBL
            // 
            resources.ApplyResources(this.SolventCNameLBL, "SolventCNameLBL");
            this.SolventCNameLBL.Name = "SolventCNameLBL";
            // 
            // SolventCNameTB
            // 
            resources.ApplyResources(this.SolventCNameTB, "SolventCNameTB");
            this.SolventCNameTB.Name = "SolventCNameTB";
            // 
            // SolventCVisibleCB
            // 
            resources.ApplyResources(this.SolventCVisibleCB, "SolventCVisibleCB");
            this.SolventCVisibleCB.Name = "SolventCVisibleCB";
            this.SolventCVisibleCB.UseVisualStyleBackColor = true;
            // 
            // SolventCColorButtin
            // 
            resources.ApplyResources(this.SolventCColorButtin, "SolventCColorButtin");
            this.SolventCColorButtin.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.SolventCColorButtin.Name = "SolventCColorButtin";
            this.SolventCColorButtin.UseVisualStyleBackColor = false;
            this.SolventCColorButtin.Click += new System.EventHandler(this.OnColorButtonClicked);
            // 
            // SolventCColorLBL
            // 
            resources.ApplyResources(this.SolventCColorLBL, "SolventCColorLBL");
            this.SolventCColorLBL.Name = "SolventCColorLBL";
            // 
            // SolventBGB
            // 
            resources.ApplyResources(this.SolventBGB, "SolventBGB");
            this.SolventBGB.Controls.Add(this.SolventBNameLBL);
            this.SolventBGB.Controls.Add(this.SolventBNameTB);
            this.SolventBGB.Controls.Add(this.SolventBVisibleCB);
            this.SolventBGB.Controls.Add(this.SolventBColorButtin);
            this.SolventBGB.Controls.Add(this.SolventBColorLBL);
            this.SolventBGB.Name = "SolventBGB";
            this.SolventBGB.TabStop = false;
            // 
            // SolventBNameLBL
            // 
            resources.ApplyResources(this.SolventBNameLBL, "SolventBNameLBL");
            this.SolventBNameLBL.Name = "SolventBNameLBL";
            // 
            // SolventBNameTB
            // 
            resources.ApplyResources(this.SolventBNameTB, "SolventBNameTB");
            this.SolventBNameTB.Name = "SolventBNameTB";
            // 
            // SolventBVisibleCB
            // 
            resources.ApplyResources(this.SolventBVisibleCB, "SolventBVisibleCB");
            this.SolventBVisibleCB.Name = "SolventBVisibleCB";
            this.SolventBVisibleCB.UseVisualStyleBackColor = true;
            // 
            // SolventBColorButtin
            // 
            resources.ApplyResources(this.SolventBColorButtin, "SolventBColorButtin");
            this.SolventBColorButtin.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.SolventBColorButtin.Name = "SolventBColorButtin";
            this.SolventBColorButtin.UseVisualStyleBackColor = false;
            this.SolventBColorButtin.Click += new System.EventHandler(this.OnColorButtonClicked);
            // 
            // SolventBColorLBL
            // 
            resources.ApplyResources(this.SolventBColorLBL, "SolventBColorLBL");
            this.SolventBColorLBL.Name = "SolventBColorLBL";
            // 
            // SolventLineWidthNUD
            // 
            resources.ApplyResources(this.SolventLineWidthNUD, "SolventLineWidthNUD");
            this.SolventLineWidthNUD.DecimalPlaces = 2;
            this.SolventLineWidthNUD.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.SolventLineWidthNUD.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.SolventLineWidthNUD.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.SolventLineWidthNUD.Name = "SolventLineWidthNUD";
            this.SolventLineWidthNUD.Value = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            // 
            // SolventLineWidthLBL
            // 
            resources.ApplyResources(this.SolventLineWidthLBL, "SolventLineWidthLBL");
            this.SolventLineWidthLBL.Name = "SolventLineWidthLBL";
            // 
            // SolventAGB
            // 
            resources.ApplyResources(this.SolventAGB, "SolventAGB");
            this.SolventAGB.Controls.Add(this.SolventANameLBL);
            this.SolventAGB.Controls.Add(this.SolventANameTB);
            this.SolventAGB.Controls.Add(this.SolventAVisibleCB);
            this.SolventAGB.Controls.Add(this.SolventAColorButtin);
            this.SolventAGB.Controls.Add(this.SolventAColorLBL);
            this.SolventAGB.Name = "SolventAGB";
            this.SolventAGB.TabStop = false;
            // 
            // SolventANameLBL
            // 
            resources.ApplyResources(this.SolventANameLBL, "SolventANameLBL");
            this.SolventANameLBL.Name = "SolventANameLBL";
            // 
            // SolventANameTB
            // 
            resources.ApplyResources(this.SolventANameTB, "SolventANameTB");
            this.SolventANameTB.Name = "SolventANameTB";
            // 
            // SolventAVisibleCB
            // 
            resources.ApplyResources(this.SolventAVisibleCB, "SolventAVisibleCB");
            this.SolventAVisibleCB.Name = "SolventAVisibleCB";
            this.SolventAVisibleCB.UseVisualStyleBackColor = true;
            // 
            // SolventAColorButtin
            // 
            resources.ApplyResources(this.SolventAColorButtin, "SolventAColorButtin");
            this.SolventAColorButtin.BackColor = System.Drawing.Color.Blue;
            this.SolventAColorButtin.Name = "SolventAColorButtin";
            this.SolventAColorButtin.UseVisualStyleBackColor = false;
            this.SolventAColorButtin.Click += new System.EventHandler(this.OnColorButtonClicked);
            // 
            // SolventAColorLBL
            // 
            resources.ApplyResources(this.SolventAColorLBL, "SolventAColorLBL");
            this.SolventAColorLBL.Name = "SolventAColorLBL";
            // 
            // PeakWndPage
            // 
            resources.ApplyResources(this.PeakWndPage, "PeakWndPage");
            this.PeakWndPage.Controls.Add(this.PeakWndFontButton);
            this.PeakWndPage.Controls.Add(this.PeakWndBackgorundButton);
            this.PeakWndPage.Controls.Add(this.ShowPeakWndCB);
            this.PeakWndPage.Name = "PeakWndPage";
            this.PeakWndPage.UseVisualStyleBackColor = true;
            // 
            // PeakWndFontButton
            // 
            resources.ApplyResources(this.PeakWndFontButton, "PeakWndFontButton");
            this.PeakWndFontButton.Name = "PeakWndFontButton";
            this.PeakWndFontButton.UseVisualStyleBackColor = true;
            this.PeakWndFontButton.Click += new System.EventHandler(this.OnPealWndFontButtonClicked);
            // 
            // PeakWndBackgorundButton
            // 
            resources.ApplyResources(this.PeakWndBackgorundButton, "PeakWndBackgorundButton");
            this.PeakWndBackgorundButton.Name = "PeakWndBackgorundButton";
            this.PeakWndBackgorundButton.UseVisualStyleBackColor = true;
            this.PeakWndBackgorundButton.Click += new System.EventHandler(this.OnPeakWindowBackgroundCLicked);
            // 
            // ShowPeakWndCB
            // 
            resources.ApplyResources(this.ShowPeakWndCB, "ShowPeakWndCB");
            this.ShowPeakWndCB.Name = "ShowPeakWndCB";
            this.ShowPeakWndCB.UseVisualStyleBackColor = true;
            // 
            // ChromatogramPage
            // 
            resources.ApplyResources(this.ChromatogramPage, "ChromatogramPage");
            this.ChromatogramPage.Controls.Add(this.PeakArrayGB);
            this.ChromatogramPage.Controls.Add(this.ChromatogramGB);
            this.ChromatogramPage.Name = "ChromatogramPage";
            this.ChromatogramPage.UseVisualStyleBackColor = true;
            // 
            // PeakArrayGB
            // 
            resources.ApplyResources(this.PeakArrayGB, "PeakArrayGB");
            this.PeakArrayGB.Controls.Add(label5);
            this.PeakArrayGB.Controls.Add(label6);
            this.PeakArrayGB.Controls.Add(label7);
            this.PeakArrayGB.Controls.Add(label8);
            this.PeakArrayGB.Controls.Add(this.PeakArray4ColorButton);
            this.PeakArrayGB.Controls.Add(this.PeakArray3ColorButton);
            this.PeakArrayGB.Controls.Add(this.PeakArray2ColorButton);
            this.PeakArrayGB.Controls.Add(this.PeakArrayVisbleCB);
            this.PeakArrayGB.Controls.Add(this.PeakArray1ColorButton);
            this.PeakArrayGB.Controls.Add(this.PeakArrayLineWidthNUD);
            this.PeakArrayGB.Controls.Add(this.PeakArrayLineWidthLBL);
            this.PeakArrayGB.Controls.Add(this.PeakArrayColorLBL);
            this.PeakArrayGB.Name = "PeakArrayGB";
            this.PeakArrayGB.TabStop = false;
            // 
            // PeakArray4ColorButton
            // 
            resources.ApplyResources(this.PeakArray4ColorButton, "PeakArray4ColorButton");
            this.PeakArray4ColorButton.BackColor = System.Drawing.Color.Red;
            this.PeakArray4ColorButton.Name = "PeakArray4ColorButton";
            this.PeakArray4ColorButton.UseVisualStyleBackColor = false;
            // 
            // PeakArray3ColorButton
            // 
            resources.ApplyResources(this.PeakArray3ColorButton, "PeakArray3ColorButton");
            this.PeakArray3ColorButton.BackColor = System.Drawing.Color.Red;
            this.PeakArray3ColorButton.Name = "PeakArray3ColorButton";
            this.PeakArray3ColorButton.UseVisualStyleBackColor = false;
            // 
            // PeakArray2ColorButton
            // 
            resources.ApplyResources(this.PeakArray2ColorButton, "PeakArray2ColorButton");
            this.PeakArray2ColorButton.BackColor = System.Drawing.Color.Red;
            this.PeakArray2ColorButton.Name = "PeakArray2ColorButton";
            this.PeakArray2ColorButton.UseVisualStyleBackColor = false;
            // 
            // PeakArrayVisbleCB
            // 
            resources.ApplyResources(this.PeakArrayVisbleCB, "PeakArrayVisbleCB");
            this.PeakArrayVisbleCB.Name = "PeakArrayVisbleCB";
            this.PeakArrayVisbleCB.UseVisualStyleBackColor = true;
            // 
            // PeakArray1ColorButton
            // 
            resources.ApplyResources(this.PeakArray1ColorButton, "PeakArray1ColorButton");
            this.PeakArray1ColorButton.BackColor = System.Drawing.Color.Red;
            this.PeakArray1ColorButton.Name = "PeakArray1ColorButton";
            this.PeakArray1ColorButton.UseVisualStyleBackColor = false;
            this.PeakArray1ColorButton.Click += new System.EventHandler(this.OnColorButtonClicked);
            // 
            // PeakArrayLineWidthNUD
            // 
            resources.ApplyResources(this.PeakArrayLineWidthNUD, "PeakArrayLineWidthNUD");
            this.PeakArrayLineWidthNUD.DecimalPlaces = 2;
            this.PeakArrayLineWidthNUD.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.PeakArrayLineWidthNUD.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.PeakArrayLineWidthNUD.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.PeakArrayLineWidthNUD.Name = "PeakArrayLineWidthNUD";
            this.PeakArrayLineWidthNUD.Value = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            // 
            // PeakArrayLineWidthLBL
            // 
            resources.ApplyResources(this.PeakArrayLineWidthLBL, "PeakArrayLineWidthLBL");
            this.PeakArrayLineWidthLBL.Name = "PeakArrayLineWidthLBL";
            // 
            // PeakArrayColorLBL
            // 
            resources.ApplyResources(this.PeakArrayColorLBL, "PeakArrayColorLBL");
            this.PeakArrayColorLBL.Name = "PeakArrayColorLBL";
            // 
            // ChromatogramGB
            // 
            resources.ApplyResources(this.ChromatogramGB, "ChromatogramGB");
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
            // DataPage
            // 
            resources.ApplyResources(this.DataPage, "DataPage");
            this.DataPage.Controls.Add(this.AddChannelGB);
            this.DataPage.Controls.Add(this.ChannelList);
            this.DataPage.Controls.Add(this.ChannelDockLbl);
            this.DataPage.Name = "DataPage";
            this.DataPage.UseVisualStyleBackColor = true;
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
            4,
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
            // OKButt
            // 
            resources.ApplyResources(this.OKButt, "OKButt");
            this.OKButt.Name = "OKButt";
            this.OKButt.UseVisualStyleBackColor = true;
            this.OKButt.Click += new System.EventHandler(this.OnOk);
            // 
            // CancelButt
            // 
            resources.ApplyResources(this.CancelButt, "CancelButt");
            this.CancelButt.Name = "CancelButt";
            this.CancelButt.UseVisualStyleBackColor = true;
            this.CancelButt.Click += new System.EventHandler(this.OnCancel);
            // 
            // ChromatogramPropertie
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.CancelButt);
            this.Controls.Add(this.OKButt);
            this.Controls.Add(this.MainTab);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "ChromatogramPropertie";
            this.ShowInTaskbar = false;
            this.MainTab.ResumeLayout(false);
            this.GeneralPage.ResumeLayout(false);
            this.LegendGB.ResumeLayout(false);
            this.LegendGB.PerformLayout();
            this.ScalingGB.ResumeLayout(false);
            this.ScalingGB.PerformLayout();
            this.AnnotationGB.ResumeLayout(false);
            this.AnnotationGB.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AngelNUD)).EndInit();
            this.FormatGB.ResumeLayout(false);
            this.FormatGB.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LandscapeImagePB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PortraitImagePB)).EndInit();
            this.AxisPage.ResumeLayout(false);
            this.AxisPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AxeWidthNUD)).EndInit();
            this.XAxisGB.ResumeLayout(false);
            this.XAxisGB.PerformLayout();
            this.YAxisTB.ResumeLayout(false);
            this.YAxisTB.PerformLayout();
            this.SolventPage.ResumeLayout(false);
            this.SolventPage.PerformLayout();
            this.SolventDGB.ResumeLayout(false);
            this.SolventDGB.PerformLayout();
            this.SolventCGB.ResumeLayout(false);
            this.SolventCGB.PerformLayout();
            this.SolventBGB.ResumeLayout(false);
            this.SolventBGB.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SolventLineWidthNUD)).EndInit();
            this.SolventAGB.ResumeLayout(false);
            this.SolventAGB.PerformLayout();
            this.PeakWndPage.ResumeLayout(false);
            this.PeakWndPage.PerformLayout();
            this.ChromatogramPage.ResumeLayout(false);
            this.PeakArrayGB.ResumeLayout(false);
            this.PeakArrayGB.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PeakArrayLineWidthNUD)).EndInit();
            this.ChromatogramGB.ResumeLayout(false);
            this.ChromatogramGB.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ChromatogramLineWidthNUD)).EndInit();
            this.DataPage.ResumeLayout(false);
            this.DataPage.PerformLayout();
            this.AddChannelGB.ResumeLayout(false);
            this.AddChannelGB.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ChannelNrNUD)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl MainTab;
        private System.Windows.Forms.TabPage AxisPage;
        private System.Windows.Forms.TabPage SolventPage;
        private System.Windows.Forms.TabPage PeakWndPage;
        private System.Windows.Forms.GroupBox YAxisTB;
        private System.Windows.Forms.CheckBox MinorGridYCB;
        private System.Windows.Forms.CheckBox MinorTicInsideYCB;
        private System.Windows.Forms.CheckBox MinorTicOutsideYCB;
        private System.Windows.Forms.CheckBox YAxeVisibleCB;
        private System.Windows.Forms.Label YLabelLBL;
        private System.Windows.Forms.CheckBox MajorGridYCB;
        private System.Windows.Forms.CheckBox MajorTicInsideYCB;
        private System.Windows.Forms.CheckBox MajorTicOutsideYCB;
        private System.Windows.Forms.TextBox YLabelCB;
        private System.Windows.Forms.GroupBox XAxisGB;
        private System.Windows.Forms.TextBox XLabelCB;
        private System.Windows.Forms.Label XLabelLBL;
        private System.Windows.Forms.CheckBox MajorGridXCB;
        private System.Windows.Forms.CheckBox MajorTicInsideXCB;
        private System.Windows.Forms.CheckBox MajorTicOutsideXCB;
        private System.Windows.Forms.CheckBox MinorGridXCB;
        private System.Windows.Forms.CheckBox MinorTicInsideXCB;
        private System.Windows.Forms.CheckBox MinorTicOutsideXCB;
        private System.Windows.Forms.CheckBox XAxeVisibleCB;
        private System.Windows.Forms.TabPage GeneralPage;
        private System.Windows.Forms.Button AxisScalingFontButton;
        private System.Windows.Forms.Button AxisLabelFonrButton;
        private System.Windows.Forms.GroupBox AnnotationGB;
        private System.Windows.Forms.GroupBox FormatGB;
        private System.Windows.Forms.RadioButton LandscapeRB;
        private System.Windows.Forms.RadioButton PortraitRB;
        private System.Windows.Forms.Button AnnotationFontButton;
        private System.Windows.Forms.Label AngelLabel;
        private System.Windows.Forms.NumericUpDown AngelNUD;
        private System.Windows.Forms.TextBox SeperatorTB;
        private System.Windows.Forms.Label SeperatorLBL;
        private System.Windows.Forms.CheckBox PeakNamesCB;
        private System.Windows.Forms.CheckBox RetentionTimeCB;
        private System.Windows.Forms.CheckBox PeakNumbersCB;
        private System.Windows.Forms.GroupBox ScalingGB;
        private System.Windows.Forms.Label MinYLBL;
        private System.Windows.Forms.Label MaxYLBL;
        private System.Windows.Forms.TextBox MaxYTB;
        private System.Windows.Forms.TextBox MinYTB;
        private System.Windows.Forms.Label MinXLBL;
        private System.Windows.Forms.Label MaxXLBL;
        private System.Windows.Forms.TextBox MaxXTB;
        private System.Windows.Forms.TextBox MinXTB;
        private System.Windows.Forms.CheckBox SolventAVisibleCB;
        private System.Windows.Forms.GroupBox LegendGB;
        private System.Windows.Forms.Button LegendFontButton;
        private System.Windows.Forms.CheckBox LegendVisinleCB;
        private System.Windows.Forms.GroupBox SolventAGB;
        private System.Windows.Forms.Label SolventANameLBL;
        private System.Windows.Forms.TextBox SolventANameTB;
        private System.Windows.Forms.Button SolventAColorButtin;
        private System.Windows.Forms.Label SolventAColorLBL;
        private System.Windows.Forms.NumericUpDown SolventLineWidthNUD;
        private System.Windows.Forms.Label SolventLineWidthLBL;
        private System.Windows.Forms.RadioButton CostumScaleRB;
        private System.Windows.Forms.RadioButton ChromatogramScaleRB;
        private System.Windows.Forms.RadioButton AutoScaleRB;
        private System.Windows.Forms.GroupBox SolventDGB;
        private System.Windows.Forms.Label SolventDNameLBL;
        private System.Windows.Forms.TextBox SolventDNameTB;
        private System.Windows.Forms.CheckBox SolventDVisibleCB;
        private System.Windows.Forms.Button SolventDColorButtin;
        private System.Windows.Forms.Label SolventDColorLBL;
        private System.Windows.Forms.GroupBox SolventCGB;
        private System.Windows.Forms.Label SolventCNameLBL;
        private System.Windows.Forms.TextBox SolventCNameTB;
        private System.Windows.Forms.CheckBox SolventCVisibleCB;
        private System.Windows.Forms.Button SolventCColorButtin;
        private System.Windows.Forms.Label SolventCColorLBL;
        private System.Windows.Forms.GroupBox SolventBGB;
        private System.Windows.Forms.Label SolventBNameLBL;
        private System.Windows.Forms.TextBox SolventBNameTB;
        private System.Windows.Forms.CheckBox SolventBVisibleCB;
        private System.Windows.Forms.Button SolventBColorButtin;
        private System.Windows.Forms.Label SolventBColorLBL;
        private System.Windows.Forms.Button PeakWndFontButton;
        private System.Windows.Forms.Button PeakWndBackgorundButton;
        private System.Windows.Forms.CheckBox ShowPeakWndCB;
        private System.Windows.Forms.TabPage ChromatogramPage;
        private System.Windows.Forms.GroupBox ChromatogramGB;
        private System.Windows.Forms.Label ChromatogramColorLBL;
        private System.Windows.Forms.CheckBox ChromatogramSplineCB;
        private System.Windows.Forms.Button Chromatogram1ColorButton;
        private System.Windows.Forms.GroupBox PeakArrayGB;
        private System.Windows.Forms.Button PeakArray1ColorButton;
        private System.Windows.Forms.NumericUpDown PeakArrayLineWidthNUD;
        private System.Windows.Forms.Label PeakArrayLineWidthLBL;
        private System.Windows.Forms.Label PeakArrayColorLBL;
        private System.Windows.Forms.CheckBox ChromatogramHQCB;
        private System.Windows.Forms.NumericUpDown ChromatogramLineWidthNUD;
        private System.Windows.Forms.Label ChromatogramLineWidthLBL;
        private System.Windows.Forms.CheckBox LegendHStackCB;
        private System.Windows.Forms.CheckBox PeakArrayVisbleCB;
        private System.Windows.Forms.Button OKButt;
        private System.Windows.Forms.Button CancelButt;
        private System.Windows.Forms.TabPage DataPage;
        private System.Windows.Forms.Label ChannelDockLbl;
        private System.Windows.Forms.GroupBox AddChannelGB;
        private System.Windows.Forms.Label ChannelLabel;
        private System.Windows.Forms.NumericUpDown ChannelNrNUD;
        private System.Windows.Forms.Button AddChannelButton;
        private System.Windows.Forms.ListBox ChannelList;
        private System.Windows.Forms.PictureBox PortraitImagePB;
        private System.Windows.Forms.PictureBox LandscapeImagePB;
        private System.Windows.Forms.Button Chromatogram4ColorButton;
        private System.Windows.Forms.Button Chromatogram3ColorButton;
        private System.Windows.Forms.Button Chromatogram2ColorButton;
        private System.Windows.Forms.Button PeakArray4ColorButton;
        private System.Windows.Forms.Button PeakArray3ColorButton;
        private System.Windows.Forms.Button PeakArray2ColorButton;
        private System.Windows.Forms.Label AxeWidthLBL;
        private System.Windows.Forms.NumericUpDown AxeWidthNUD;        
        private System.Windows.Forms.CheckBox AnnotationIncludeScaleCB;
        private System.Windows.Forms.CheckBox PeakAreasCB;
    }
}
