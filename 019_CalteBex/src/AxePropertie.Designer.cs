namespace CalteBex
{
    partial class AxePropertie
    {
        /// Required designer variable.
        private System.ComponentModel.IContainer components = null;

        /// Clean up any resources being used.
        /// true if managed resources should be disposed; otherwise, false.
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AxePropertie));
            this.AxePropertieTab = new System.Windows.Forms.TabControl();
            this.AxisStylePage = new System.Windows.Forms.TabPage();
            this.ReprocessScaleOffsetLBL = new System.Windows.Forms.Label();
            this.ReprocessScaleOffsetNUD = new System.Windows.Forms.NumericUpDown();
            this.TitlePositionOffsetLBL = new System.Windows.Forms.Label();
            this.TitlePositionFactorLBL = new System.Windows.Forms.Label();
            this.TitlePositonOffsetNUD = new System.Windows.Forms.NumericUpDown();
            this.TitlePositionFactorNUD = new System.Windows.Forms.NumericUpDown();
            this.MajorDashOffLBL = new System.Windows.Forms.Label();
            this.MajorDashOnLBL = new System.Windows.Forms.Label();
            this.MajorDashOffNUD = new System.Windows.Forms.NumericUpDown();
            this.MajorDashOnNUD = new System.Windows.Forms.NumericUpDown();
            this.MinorDashOffLBL = new System.Windows.Forms.Label();
            this.MinorDashOnLBL = new System.Windows.Forms.Label();
            this.MinorDashOffNUD = new System.Windows.Forms.NumericUpDown();
            this.MinorDashOnNUD = new System.Windows.Forms.NumericUpDown();
            this.MajorGridColorLBL = new System.Windows.Forms.Label();
            this.MajorGridColorButton = new System.Windows.Forms.Button();
            this.MinorGridColorLBL = new System.Windows.Forms.Label();
            this.MinorGridColorButton = new System.Windows.Forms.Button();
            this.MajorGridCB = new System.Windows.Forms.CheckBox();
            this.MinorGridCB = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.ColorButton = new System.Windows.Forms.Button();
            this.TickOutsideCB = new System.Windows.Forms.CheckBox();
            this.TickInsideCB = new System.Windows.Forms.CheckBox();
            this.AxeVisibleCB = new System.Windows.Forms.CheckBox();
            this.AxisTitlePage = new System.Windows.Forms.TabPage();
            this.ScalePage = new System.Windows.Forms.TabPage();
            this.AxePropertieTab.SuspendLayout();
            this.AxisStylePage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ReprocessScaleOffsetNUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TitlePositonOffsetNUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TitlePositionFactorNUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MajorDashOffNUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MajorDashOnNUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MinorDashOffNUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MinorDashOnNUD)).BeginInit();
            this.SuspendLayout();
            // 
            // AxePropertieTab
            // 
            this.AxePropertieTab.AccessibleDescription = null;
            this.AxePropertieTab.AccessibleName = null;
            resources.ApplyResources(this.AxePropertieTab, "AxePropertieTab");
            this.AxePropertieTab.BackgroundImage = null;
            this.AxePropertieTab.Controls.Add(this.AxisStylePage);
            this.AxePropertieTab.Controls.Add(this.AxisTitlePage);
            this.AxePropertieTab.Controls.Add(this.ScalePage);
            this.AxePropertieTab.Font = null;
            this.AxePropertieTab.Name = "AxePropertieTab";
            this.AxePropertieTab.SelectedIndex = 0;
            // 
            // AxisStylePage
            // 
            this.AxisStylePage.AccessibleDescription = null;
            this.AxisStylePage.AccessibleName = null;
            resources.ApplyResources(this.AxisStylePage, "AxisStylePage");
            this.AxisStylePage.BackgroundImage = null;
            this.AxisStylePage.Controls.Add(this.ReprocessScaleOffsetLBL);
            this.AxisStylePage.Controls.Add(this.ReprocessScaleOffsetNUD);
            this.AxisStylePage.Controls.Add(this.TitlePositionOffsetLBL);
            this.AxisStylePage.Controls.Add(this.TitlePositionFactorLBL);
            this.AxisStylePage.Controls.Add(this.TitlePositonOffsetNUD);
            this.AxisStylePage.Controls.Add(this.TitlePositionFactorNUD);
            this.AxisStylePage.Controls.Add(this.MajorDashOffLBL);
            this.AxisStylePage.Controls.Add(this.MajorDashOnLBL);
            this.AxisStylePage.Controls.Add(this.MajorDashOffNUD);
            this.AxisStylePage.Controls.Add(this.MajorDashOnNUD);
            this.AxisStylePage.Controls.Add(this.MinorDashOffLBL);
            this.AxisStylePage.Controls.Add(this.MinorDashOnLBL);
            this.AxisStylePage.Controls.Add(this.MinorDashOffNUD);
            this.AxisStylePage.Controls.Add(this.MinorDashOnNUD);
            this.AxisStylePage.Controls.Add(this.MajorGridColorLBL);
            this.AxisStylePage.Controls.Add(this.MajorGridColorButton);
            this.AxisStylePage.Controls.Add(this.MinorGridColorLBL);
            this.AxisStylePage.Controls.Add(this.MinorGridColorButton);
            this.AxisStylePage.Controls.Add(this.MajorGridCB);
            this.AxisStylePage.Controls.Add(this.MinorGridCB);
            this.AxisStylePage.Controls.Add(this.label1);
            this.AxisStylePage.Controls.Add(this.ColorButton);
            this.AxisStylePage.Controls.Add(this.TickOutsideCB);
            this.AxisStylePage.Controls.Add(this.TickInsideCB);
            this.AxisStylePage.Controls.Add(this.AxeVisibleCB);
            this.AxisStylePage.Font = null;
            this.AxisStylePage.Name = "AxisStylePage";
            this.AxisStylePage.UseVisualStyleBackColor = true;
            // 
            // ReprocessScaleOffsetLBL
            // 
            this.ReprocessScaleOffsetLBL.AccessibleDescription = null;
            this.ReprocessScaleOffsetLBL.AccessibleName = null;
            resources.ApplyResources(this.ReprocessScaleOffsetLBL, "ReprocessScaleOffsetLBL");
            this.ReprocessScaleOffsetLBL.Font = null;
            this.ReprocessScaleOffsetLBL.Name = "ReprocessScaleOffsetLBL";
            // 
            // ReprocessScaleOffsetNUD
            // 
            this.ReprocessScaleOffsetNUD.AccessibleDescription = null;
            this.ReprocessScaleOffsetNUD.AccessibleName = null;
            resources.ApplyResources(this.ReprocessScaleOffsetNUD, "ReprocessScaleOffsetNUD");
            this.ReprocessScaleOffsetNUD.Font = null;
            this.ReprocessScaleOffsetNUD.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.ReprocessScaleOffsetNUD.Name = "ReprocessScaleOffsetNUD";
            this.ReprocessScaleOffsetNUD.ValueChanged += new System.EventHandler(this.OnChanged);
            // 
            // TitlePositionOffsetLBL
            // 
            this.TitlePositionOffsetLBL.AccessibleDescription = null;
            this.TitlePositionOffsetLBL.AccessibleName = null;
            resources.ApplyResources(this.TitlePositionOffsetLBL, "TitlePositionOffsetLBL");
            this.TitlePositionOffsetLBL.Font = null;
            this.TitlePositionOffsetLBL.Name = "TitlePositionOffsetLBL";
            // 
            // TitlePositionFactorLBL
            // 
            this.TitlePositionFactorLBL.AccessibleDescription = null;
            this.TitlePositionFactorLBL.AccessibleName = null;
            resources.ApplyResources(this.TitlePositionFactorLBL, "TitlePositionFactorLBL");
            this.TitlePositionFactorLBL.Font = null;
            this.TitlePositionFactorLBL.Name = "TitlePositionFactorLBL";
            // 
            // TitlePositonOffsetNUD
            // 
            this.TitlePositonOffsetNUD.AccessibleDescription = null;
            this.TitlePositonOffsetNUD.AccessibleName = null;
            resources.ApplyResources(this.TitlePositonOffsetNUD, "TitlePositonOffsetNUD");
            this.TitlePositonOffsetNUD.Font = null;
            this.TitlePositonOffsetNUD.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.TitlePositonOffsetNUD.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
            this.TitlePositonOffsetNUD.Name = "TitlePositonOffsetNUD";
            this.TitlePositonOffsetNUD.ValueChanged += new System.EventHandler(this.OnChanged);
            // 
            // TitlePositionFactorNUD
            // 
            this.TitlePositionFactorNUD.AccessibleDescription = null;
            this.TitlePositionFactorNUD.AccessibleName = null;
            resources.ApplyResources(this.TitlePositionFactorNUD, "TitlePositionFactorNUD");
            this.TitlePositionFactorNUD.DecimalPlaces = 3;
            this.TitlePositionFactorNUD.Font = null;
            this.TitlePositionFactorNUD.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.TitlePositionFactorNUD.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.TitlePositionFactorNUD.Name = "TitlePositionFactorNUD";
            this.TitlePositionFactorNUD.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.TitlePositionFactorNUD.ValueChanged += new System.EventHandler(this.OnChanged);
            // 
            // MajorDashOffLBL
            // 
            this.MajorDashOffLBL.AccessibleDescription = null;
            this.MajorDashOffLBL.AccessibleName = null;
            resources.ApplyResources(this.MajorDashOffLBL, "MajorDashOffLBL");
            this.MajorDashOffLBL.Font = null;
            this.MajorDashOffLBL.Name = "MajorDashOffLBL";
            // 
            // MajorDashOnLBL
            // 
            this.MajorDashOnLBL.AccessibleDescription = null;
            this.MajorDashOnLBL.AccessibleName = null;
            resources.ApplyResources(this.MajorDashOnLBL, "MajorDashOnLBL");
            this.MajorDashOnLBL.Font = null;
            this.MajorDashOnLBL.Name = "MajorDashOnLBL";
            // 
            // MajorDashOffNUD
            // 
            this.MajorDashOffNUD.AccessibleDescription = null;
            this.MajorDashOffNUD.AccessibleName = null;
            resources.ApplyResources(this.MajorDashOffNUD, "MajorDashOffNUD");
            this.MajorDashOffNUD.Font = null;
            this.MajorDashOffNUD.Name = "MajorDashOffNUD";
            this.MajorDashOffNUD.ValueChanged += new System.EventHandler(this.OnChanged);
            // 
            // MajorDashOnNUD
            // 
            this.MajorDashOnNUD.AccessibleDescription = null;
            this.MajorDashOnNUD.AccessibleName = null;
            resources.ApplyResources(this.MajorDashOnNUD, "MajorDashOnNUD");
            this.MajorDashOnNUD.Font = null;
            this.MajorDashOnNUD.Name = "MajorDashOnNUD";
            this.MajorDashOnNUD.ValueChanged += new System.EventHandler(this.OnChanged);
            // 
            // MinorDashOffLBL
            // 
            this.MinorDashOffLBL.AccessibleDescription = null;
            this.MinorDashOffLBL.AccessibleName = null;
            resources.ApplyResources(this.MinorDashOffLBL, "MinorDashOffLBL");
            this.MinorDashOffLBL.Font = null;
            this.MinorDashOffLBL.Name = "MinorDashOffLBL";
            // 
            // MinorDashOnLBL
            // 
            this.MinorDashOnLBL.AccessibleDescription = null;
            this.MinorDashOnLBL.AccessibleName = null;
            resources.ApplyResources(this.MinorDashOnLBL, "MinorDashOnLBL");
            this.MinorDashOnLBL.Font = null;
            this.MinorDashOnLBL.Name = "MinorDashOnLBL";
            // 
            // MinorDashOffNUD
            // 
            this.MinorDashOffNUD.AccessibleDescription = null;
            this.MinorDashOffNUD.AccessibleName = null;
            resources.ApplyResources(this.MinorDashOffNUD, "MinorDashOffNUD");
            this.MinorDashOffNUD.Font = null;
            this.MinorDashOffNUD.Name = "MinorDashOffNUD";
            this.MinorDashOffNUD.ValueChanged += new System.EventHandler(this.OnChanged);
            // 
            // MinorDashOnNUD
            // 
            this.MinorDashOnNUD.AccessibleDescription = null;
            this.MinorDashOnNUD.AccessibleName = null;
            resources.ApplyResources(this.MinorDashOnNUD, "MinorDashOnNUD");
            this.MinorDashOnNUD.Font = null;
            this.MinorDashOnNUD.Name = "MinorDashOnNUD";
            this.MinorDashOnNUD.ValueChanged += new System.EventHandler(this.OnChanged);
            // 
            // MajorGridColorLBL
            // 
            this.MajorGridColorLBL.AccessibleDescription = null;
            this.MajorGridColorLBL.AccessibleName = null;
            resources.ApplyResources(this.MajorGridColorLBL, "MajorGridColorLBL");
            this.MajorGridColorLBL.Font = null;
            this.MajorGridColorLBL.Name = "MajorGridColorLBL";
            // 
            // MajorGridColorButton
            // 
            this.MajorGridColorButton.AccessibleDescription = null;
            this.MajorGridColorButton.AccessibleName = null;
            resources.ApplyResources(this.MajorGridColorButton, "MajorGridColorButton");
            this.MajorGridColorButton.BackgroundImage = null;
            this.MajorGridColorButton.Font = null;
            this.MajorGridColorButton.Name = "MajorGridColorButton";
            this.MajorGridColorButton.UseVisualStyleBackColor = true;
            this.MajorGridColorButton.BackColorChanged += new System.EventHandler(this.OnChanged);
            this.MajorGridColorButton.Click += new System.EventHandler(this.OnMajorColorClicked);
            // 
            // MinorGridColorLBL
            // 
            this.MinorGridColorLBL.AccessibleDescription = null;
            this.MinorGridColorLBL.AccessibleName = null;
            resources.ApplyResources(this.MinorGridColorLBL, "MinorGridColorLBL");
            this.MinorGridColorLBL.Font = null;
            this.MinorGridColorLBL.Name = "MinorGridColorLBL";
            // 
            // MinorGridColorButton
            // 
            this.MinorGridColorButton.AccessibleDescription = null;
            this.MinorGridColorButton.AccessibleName = null;
            resources.ApplyResources(this.MinorGridColorButton, "MinorGridColorButton");
            this.MinorGridColorButton.BackgroundImage = null;
            this.MinorGridColorButton.Font = null;
            this.MinorGridColorButton.Name = "MinorGridColorButton";
            this.MinorGridColorButton.UseVisualStyleBackColor = true;
            this.MinorGridColorButton.BackColorChanged += new System.EventHandler(this.OnChanged);
            this.MinorGridColorButton.Click += new System.EventHandler(this.OnMinorColorClicked);
            // 
            // MajorGridCB
            // 
            this.MajorGridCB.AccessibleDescription = null;
            this.MajorGridCB.AccessibleName = null;
            resources.ApplyResources(this.MajorGridCB, "MajorGridCB");
            this.MajorGridCB.BackgroundImage = null;
            this.MajorGridCB.Font = null;
            this.MajorGridCB.Name = "MajorGridCB";
            this.MajorGridCB.UseVisualStyleBackColor = true;
            this.MajorGridCB.CheckedChanged += new System.EventHandler(this.OnChanged);
            // 
            // MinorGridCB
            // 
            this.MinorGridCB.AccessibleDescription = null;
            this.MinorGridCB.AccessibleName = null;
            resources.ApplyResources(this.MinorGridCB, "MinorGridCB");
            this.MinorGridCB.BackgroundImage = null;
            this.MinorGridCB.Font = null;
            this.MinorGridCB.Name = "MinorGridCB";
            this.MinorGridCB.UseVisualStyleBackColor = true;
            this.MinorGridCB.CheckedChanged += new System.EventHandler(this.OnChanged);
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Font = null;
            this.label1.Name = "label1";
            // 
            // ColorButton
            // 
            this.ColorButton.AccessibleDescription = null;
            this.ColorButton.AccessibleName = null;
            resources.ApplyResources(this.ColorButton, "ColorButton");
            this.ColorButton.BackgroundImage = null;
            this.ColorButton.Font = null;
            this.ColorButton.Name = "ColorButton";
            this.ColorButton.UseVisualStyleBackColor = true;
            this.ColorButton.BackColorChanged += new System.EventHandler(this.OnChanged);
            this.ColorButton.Click += new System.EventHandler(this.OnAxeColorClicked);
            // 
            // TickOutsideCB
            // 
            this.TickOutsideCB.AccessibleDescription = null;
            this.TickOutsideCB.AccessibleName = null;
            resources.ApplyResources(this.TickOutsideCB, "TickOutsideCB");
            this.TickOutsideCB.BackgroundImage = null;
            this.TickOutsideCB.Font = null;
            this.TickOutsideCB.Name = "TickOutsideCB";
            this.TickOutsideCB.UseVisualStyleBackColor = true;
            this.TickOutsideCB.CheckedChanged += new System.EventHandler(this.OnChanged);
            // 
            // TickInsideCB
            // 
            this.TickInsideCB.AccessibleDescription = null;
            this.TickInsideCB.AccessibleName = null;
            resources.ApplyResources(this.TickInsideCB, "TickInsideCB");
            this.TickInsideCB.BackgroundImage = null;
            this.TickInsideCB.Font = null;
            this.TickInsideCB.Name = "TickInsideCB";
            this.TickInsideCB.UseVisualStyleBackColor = true;
            this.TickInsideCB.CheckedChanged += new System.EventHandler(this.OnChanged);
            // 
            // AxeVisibleCB
            // 
            this.AxeVisibleCB.AccessibleDescription = null;
            this.AxeVisibleCB.AccessibleName = null;
            resources.ApplyResources(this.AxeVisibleCB, "AxeVisibleCB");
            this.AxeVisibleCB.BackgroundImage = null;
            this.AxeVisibleCB.Font = null;
            this.AxeVisibleCB.Name = "AxeVisibleCB";
            this.AxeVisibleCB.UseVisualStyleBackColor = true;
            this.AxeVisibleCB.CheckedChanged += new System.EventHandler(this.OnChanged);
            // 
            // AxisTitlePage
            // 
            this.AxisTitlePage.AccessibleDescription = null;
            this.AxisTitlePage.AccessibleName = null;
            resources.ApplyResources(this.AxisTitlePage, "AxisTitlePage");
            this.AxisTitlePage.BackgroundImage = null;
            this.AxisTitlePage.Font = null;
            this.AxisTitlePage.Name = "AxisTitlePage";
            this.AxisTitlePage.UseVisualStyleBackColor = true;
            // 
            // ScalePage
            // 
            this.ScalePage.AccessibleDescription = null;
            this.ScalePage.AccessibleName = null;
            resources.ApplyResources(this.ScalePage, "ScalePage");
            this.ScalePage.BackgroundImage = null;
            this.ScalePage.Font = null;
            this.ScalePage.Name = "ScalePage";
            this.ScalePage.UseVisualStyleBackColor = true;
            // 
            // AxePropertie
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.AxePropertieTab);
            this.Font = null;
            this.Name = "AxePropertie";
            this.AxePropertieTab.ResumeLayout(false);
            this.AxisStylePage.ResumeLayout(false);
            this.AxisStylePage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ReprocessScaleOffsetNUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TitlePositonOffsetNUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TitlePositionFactorNUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MajorDashOffNUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MajorDashOnNUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MinorDashOffNUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MinorDashOnNUD)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl AxePropertieTab;
        private System.Windows.Forms.TabPage AxisStylePage;
        private System.Windows.Forms.TabPage AxisTitlePage;
        private System.Windows.Forms.Button ColorButton;
        private System.Windows.Forms.CheckBox TickOutsideCB;
        private System.Windows.Forms.CheckBox TickInsideCB;
        private System.Windows.Forms.CheckBox AxeVisibleCB;
        private System.Windows.Forms.TabPage ScalePage;
        private System.Windows.Forms.CheckBox MajorGridCB;
        private System.Windows.Forms.CheckBox MinorGridCB;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label MinorGridColorLBL;
        private System.Windows.Forms.Label MajorGridColorLBL;
        private System.Windows.Forms.Button MajorGridColorButton;
        private System.Windows.Forms.Label MinorDashOffLBL;
        private System.Windows.Forms.Label MinorDashOnLBL;
        private System.Windows.Forms.NumericUpDown MinorDashOffNUD;
        private System.Windows.Forms.NumericUpDown MinorDashOnNUD;
        private System.Windows.Forms.Label MajorDashOffLBL;
        private System.Windows.Forms.Label MajorDashOnLBL;
        private System.Windows.Forms.NumericUpDown MajorDashOffNUD;
        private System.Windows.Forms.NumericUpDown MajorDashOnNUD;
        private System.Windows.Forms.Button MinorGridColorButton;
        private System.Windows.Forms.Label TitlePositionOffsetLBL;
        private System.Windows.Forms.Label TitlePositionFactorLBL;
        private System.Windows.Forms.NumericUpDown TitlePositonOffsetNUD;
        private System.Windows.Forms.NumericUpDown TitlePositionFactorNUD;
        private System.Windows.Forms.Label ReprocessScaleOffsetLBL;
        private System.Windows.Forms.NumericUpDown ReprocessScaleOffsetNUD;
    }
}
