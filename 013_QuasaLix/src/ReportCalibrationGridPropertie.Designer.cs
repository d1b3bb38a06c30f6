namespace QuasaLix
{
    partial class ReportCalibrationGridPropertie
    {
        #region Code généré par le Concepteur de composants

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportCalibrationGridPropertie));
            this.DisplayTabPage = new System.Windows.Forms.TabPage();
            this.IdentificationGB = new System.Windows.Forms.GroupBox();
            this.PeakList = new System.Windows.Forms.ListBox();
            this.InsertPeakGB = new System.Windows.Forms.GroupBox();
            this.PeakTagTXT = new System.Windows.Forms.TextBox();
            this.TagLBL = new System.Windows.Forms.Label();
            this.PeakNoRB = new System.Windows.Forms.RadioButton();
            this.PeakNameRB = new System.Windows.Forms.RadioButton();
            this.AddPeakButton = new System.Windows.Forms.Button();
            this.ByListRB = new System.Windows.Forms.RadioButton();
            this.AllPeakRB = new System.Windows.Forms.RadioButton();
            this.ItemsPerLineNUD = new System.Windows.Forms.NumericUpDown();
            this.ItemsPerLineLBL = new System.Windows.Forms.Label();
            this.ItemHeightUnit = new System.Windows.Forms.Label();
            this.ItemHeightNUD = new System.Windows.Forms.NumericUpDown();
            this.ItemHeightLBL = new System.Windows.Forms.Label();
            this.PropertieTab.SuspendLayout();
            this.PropertieTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CornerRadiusNUD)).BeginInit();
            this.DisplayTabPage.SuspendLayout();
            this.IdentificationGB.SuspendLayout();
            this.InsertPeakGB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ItemsPerLineNUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemHeightNUD)).BeginInit();
            this.SuspendLayout();
            // 
            // PropertieTab
            // 
            this.PropertieTab.Controls.Add(this.DisplayTabPage);
            this.PropertieTab.Controls.SetChildIndex(this.DisplayTabPage, 0);
            this.PropertieTab.Controls.SetChildIndex(this.PropertieTabPage, 0);
            // 
            // DisplayTabPage
            // 
            this.DisplayTabPage.Controls.Add(this.IdentificationGB);
            this.DisplayTabPage.Controls.Add(this.ItemsPerLineNUD);
            this.DisplayTabPage.Controls.Add(this.ItemsPerLineLBL);
            this.DisplayTabPage.Controls.Add(this.ItemHeightUnit);
            this.DisplayTabPage.Controls.Add(this.ItemHeightNUD);
            this.DisplayTabPage.Controls.Add(this.ItemHeightLBL);
            resources.ApplyResources(this.DisplayTabPage, "DisplayTabPage");
            this.DisplayTabPage.Name = "DisplayTabPage";
            this.DisplayTabPage.UseVisualStyleBackColor = true;
            // 
            // IdentificationGB
            // 
            this.IdentificationGB.Controls.Add(this.PeakList);
            this.IdentificationGB.Controls.Add(this.InsertPeakGB);
            this.IdentificationGB.Controls.Add(this.ByListRB);
            this.IdentificationGB.Controls.Add(this.AllPeakRB);
            resources.ApplyResources(this.IdentificationGB, "IdentificationGB");
            this.IdentificationGB.Name = "IdentificationGB";
            this.IdentificationGB.TabStop = false;
            // 
            // PeakList
            // 
            this.PeakList.FormattingEnabled = true;
            resources.ApplyResources(this.PeakList, "PeakList");
            this.PeakList.Name = "PeakList";
            // 
            // InsertPeakGB
            // 
            this.InsertPeakGB.Controls.Add(this.PeakTagTXT);
            this.InsertPeakGB.Controls.Add(this.TagLBL);
            this.InsertPeakGB.Controls.Add(this.PeakNoRB);
            this.InsertPeakGB.Controls.Add(this.PeakNameRB);
            this.InsertPeakGB.Controls.Add(this.AddPeakButton);
            resources.ApplyResources(this.InsertPeakGB, "InsertPeakGB");
            this.InsertPeakGB.Name = "InsertPeakGB";
            this.InsertPeakGB.TabStop = false;
            // 
            // PeakTagTXT
            // 
            resources.ApplyResources(this.PeakTagTXT, "PeakTagTXT");
            this.PeakTagTXT.Name = "PeakTagTXT";
            // 
            // TagLBL
            // 
            resources.ApplyResources(this.TagLBL, "TagLBL");
            this.TagLBL.Name = "TagLBL";
            // 
            // PeakNoRB
            // 
            resources.ApplyResources(this.PeakNoRB, "PeakNoRB");
            this.PeakNoRB.Name = "PeakNoRB";
            this.PeakNoRB.UseVisualStyleBackColor = true;
            // 
            // PeakNameRB
            // 
            resources.ApplyResources(this.PeakNameRB, "PeakNameRB");
            this.PeakNameRB.Checked = true;
            this.PeakNameRB.Name = "PeakNameRB";
            this.PeakNameRB.TabStop = true;
            this.PeakNameRB.UseVisualStyleBackColor = true;
            // 
            // AddPeakButton
            // 
            resources.ApplyResources(this.AddPeakButton, "AddPeakButton");
            this.AddPeakButton.Name = "AddPeakButton";
            this.AddPeakButton.UseVisualStyleBackColor = true;
            this.AddPeakButton.Click += new System.EventHandler(this.OnAddPeak);
            // 
            // ByListRB
            // 
            resources.ApplyResources(this.ByListRB, "ByListRB");
            this.ByListRB.Name = "ByListRB";
            this.ByListRB.UseVisualStyleBackColor = true;
            this.ByListRB.CheckedChanged += new System.EventHandler(this.OnPeakIdentificationChanged);
            // 
            // AllPeakRB
            // 
            resources.ApplyResources(this.AllPeakRB, "AllPeakRB");
            this.AllPeakRB.Checked = true;
            this.AllPeakRB.Name = "AllPeakRB";
            this.AllPeakRB.TabStop = true;
            this.AllPeakRB.UseVisualStyleBackColor = true;
            this.AllPeakRB.CheckedChanged += new System.EventHandler(this.OnPeakIdentificationChanged);
            // 
            // ItemsPerLineNUD
            // 
            resources.ApplyResources(this.ItemsPerLineNUD, "ItemsPerLineNUD");
            this.ItemsPerLineNUD.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.ItemsPerLineNUD.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.ItemsPerLineNUD.Name = "ItemsPerLineNUD";
            this.ItemsPerLineNUD.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // ItemsPerLineLBL
            // 
            resources.ApplyResources(this.ItemsPerLineLBL, "ItemsPerLineLBL");
            this.ItemsPerLineLBL.Name = "ItemsPerLineLBL";
            // 
            // ItemHeightUnit
            // 
            resources.ApplyResources(this.ItemHeightUnit, "ItemHeightUnit");
            this.ItemHeightUnit.Name = "ItemHeightUnit";
            // 
            // ItemHeightNUD
            // 
            this.ItemHeightNUD.DecimalPlaces = 2;
            resources.ApplyResources(this.ItemHeightNUD, "ItemHeightNUD");
            this.ItemHeightNUD.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.ItemHeightNUD.Name = "ItemHeightNUD";
            this.ItemHeightNUD.Value = new decimal(new int[] {
            80,
            0,
            0,
            0});
            // 
            // ItemHeightLBL
            // 
            resources.ApplyResources(this.ItemHeightLBL, "ItemHeightLBL");
            this.ItemHeightLBL.Name = "ItemHeightLBL";
            // 
            // ReportCalibrationGridPropertie
            // 
            resources.ApplyResources(this, "$this");
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ReportCalibrationGridPropertie";
            this.PropertieTab.ResumeLayout(false);
            this.PropertieTabPage.ResumeLayout(false);
            this.PropertieTabPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CornerRadiusNUD)).EndInit();
            this.DisplayTabPage.ResumeLayout(false);
            this.DisplayTabPage.PerformLayout();
            this.IdentificationGB.ResumeLayout(false);
            this.IdentificationGB.PerformLayout();
            this.InsertPeakGB.ResumeLayout(false);
            this.InsertPeakGB.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ItemsPerLineNUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemHeightNUD)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox IdentificationGB;
        private System.Windows.Forms.ListBox PeakList;
        private System.Windows.Forms.GroupBox InsertPeakGB;
        private System.Windows.Forms.TextBox PeakTagTXT;
        private System.Windows.Forms.Label TagLBL;
        private System.Windows.Forms.RadioButton PeakNoRB;
        private System.Windows.Forms.RadioButton PeakNameRB;
        private System.Windows.Forms.Button AddPeakButton;
        private System.Windows.Forms.RadioButton ByListRB;
        private System.Windows.Forms.RadioButton AllPeakRB;
        private System.Windows.Forms.NumericUpDown ItemsPerLineNUD;
        private System.Windows.Forms.Label ItemsPerLineLBL;
        private System.Windows.Forms.Label ItemHeightUnit;
        private System.Windows.Forms.NumericUpDown ItemHeightNUD;
        private System.Windows.Forms.Label ItemHeightLBL;
        private System.Windows.Forms.TabPage DisplayTabPage;
    }
}
