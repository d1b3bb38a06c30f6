namespace QuasaLix
{
    partial class ReportCompleteDocumentationPropertie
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportCompleteDocumentationPropertie));
            this.GroupPropertiesLBL = new System.Windows.Forms.Label();
            this.RowMarginLBL = new System.Windows.Forms.Label();
            this.RowMarginNUD = new System.Windows.Forms.NumericUpDown();
            this.GroupAligmentLBL = new System.Windows.Forms.Label();
            this.ItemsPerRowNUD = new System.Windows.Forms.NumericUpDown();
            this.ItemsPerRowLBL = new System.Windows.Forms.Label();
            this.ColumnMarginNUD = new System.Windows.Forms.NumericUpDown();
            this.ColumnMarginLBL = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.GroupCaptionFontPage = new System.Windows.Forms.TabPage();
            this.AligmentPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.YOffsetNUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.XOffsetNUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemMarginNUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemHeightNUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ValueMarginOffsetNUD)).BeginInit();
            this.PropertieTab.SuspendLayout();
            this.PropertieTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CornerRadiusNUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RowMarginNUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemsPerRowNUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ColumnMarginNUD)).BeginInit();
            this.SuspendLayout();
            // 
            // AligmentPage
            // 
            this.AligmentPage.AccessibleDescription = null;
            this.AligmentPage.AccessibleName = null;
            resources.ApplyResources(this.AligmentPage, "AligmentPage");
            this.AligmentPage.BackgroundImage = null;
            this.AligmentPage.Controls.Add(this.label6);
            this.AligmentPage.Controls.Add(this.label5);
            this.AligmentPage.Controls.Add(this.ColumnMarginNUD);
            this.AligmentPage.Controls.Add(this.ColumnMarginLBL);
            this.AligmentPage.Controls.Add(this.ItemsPerRowNUD);
            this.AligmentPage.Controls.Add(this.ItemsPerRowLBL);
            this.AligmentPage.Controls.Add(this.GroupAligmentLBL);
            this.AligmentPage.Controls.Add(this.RowMarginNUD);
            this.AligmentPage.Controls.Add(this.RowMarginLBL);
            this.AligmentPage.Controls.Add(this.GroupPropertiesLBL);
            this.AligmentPage.Font = null;
            this.AligmentPage.Controls.SetChildIndex(this.GroupPropertiesLBL, 0);
            this.AligmentPage.Controls.SetChildIndex(this.RowMarginLBL, 0);
            this.AligmentPage.Controls.SetChildIndex(this.RowMarginNUD, 0);
            this.AligmentPage.Controls.SetChildIndex(this.ItemMarginNUD, 0);
            this.AligmentPage.Controls.SetChildIndex(this.ItemMarginLbl, 0);
            this.AligmentPage.Controls.SetChildIndex(this.ItemMarginUnit, 0);
            this.AligmentPage.Controls.SetChildIndex(this.ValueMarginOffsetLabel, 0);
            this.AligmentPage.Controls.SetChildIndex(this.ValueMarginOffsetNUD, 0);
            this.AligmentPage.Controls.SetChildIndex(this.ValueMarginOffsetUnitLabel, 0);
            this.AligmentPage.Controls.SetChildIndex(this.ItemHeightLabal, 0);
            this.AligmentPage.Controls.SetChildIndex(this.ItemHeightUnitLabel, 0);
            this.AligmentPage.Controls.SetChildIndex(this.YOffsetNUD, 0);
            this.AligmentPage.Controls.SetChildIndex(this.SpaceYUnit, 0);
            this.AligmentPage.Controls.SetChildIndex(this.SpaceXUnit, 0);
            this.AligmentPage.Controls.SetChildIndex(this.XOffsetNUD, 0);
            this.AligmentPage.Controls.SetChildIndex(this.XOffsetLabel, 0);
            this.AligmentPage.Controls.SetChildIndex(this.YOffsetLabel, 0);
            this.AligmentPage.Controls.SetChildIndex(this.ItemHeightNUD, 0);
            this.AligmentPage.Controls.SetChildIndex(this.GroupAligmentLBL, 0);
            this.AligmentPage.Controls.SetChildIndex(this.ItemsPerRowLBL, 0);
            this.AligmentPage.Controls.SetChildIndex(this.ItemsPerRowNUD, 0);
            this.AligmentPage.Controls.SetChildIndex(this.ColumnMarginLBL, 0);
            this.AligmentPage.Controls.SetChildIndex(this.ColumnMarginNUD, 0);
            this.AligmentPage.Controls.SetChildIndex(this.label5, 0);
            this.AligmentPage.Controls.SetChildIndex(this.label6, 0);
            // 
            // XOffsetLabel
            // 
            this.XOffsetLabel.AccessibleDescription = null;
            this.XOffsetLabel.AccessibleName = null;
            resources.ApplyResources(this.XOffsetLabel, "XOffsetLabel");
            this.XOffsetLabel.Font = null;
            // 
            // SpaceYUnit
            // 
            this.SpaceYUnit.AccessibleDescription = null;
            this.SpaceYUnit.AccessibleName = null;
            resources.ApplyResources(this.SpaceYUnit, "SpaceYUnit");
            this.SpaceYUnit.Font = null;
            // 
            // SpaceXUnit
            // 
            this.SpaceXUnit.AccessibleDescription = null;
            this.SpaceXUnit.AccessibleName = null;
            resources.ApplyResources(this.SpaceXUnit, "SpaceXUnit");
            this.SpaceXUnit.Font = null;
            // 
            // YOffsetNUD
            // 
            this.YOffsetNUD.AccessibleDescription = null;
            this.YOffsetNUD.AccessibleName = null;
            resources.ApplyResources(this.YOffsetNUD, "YOffsetNUD");
            this.YOffsetNUD.Font = null;
            // 
            // YOffsetLabel
            // 
            this.YOffsetLabel.AccessibleDescription = null;
            this.YOffsetLabel.AccessibleName = null;
            resources.ApplyResources(this.YOffsetLabel, "YOffsetLabel");
            this.YOffsetLabel.Font = null;
            // 
            // XOffsetNUD
            // 
            this.XOffsetNUD.AccessibleDescription = null;
            this.XOffsetNUD.AccessibleName = null;
            resources.ApplyResources(this.XOffsetNUD, "XOffsetNUD");
            this.XOffsetNUD.Font = null;
            // 
            // ItemMarginUnit
            // 
            this.ItemMarginUnit.AccessibleDescription = null;
            this.ItemMarginUnit.AccessibleName = null;
            resources.ApplyResources(this.ItemMarginUnit, "ItemMarginUnit");
            this.ItemMarginUnit.Font = null;
            // 
            // ItemMarginNUD
            // 
            this.ItemMarginNUD.AccessibleDescription = null;
            this.ItemMarginNUD.AccessibleName = null;
            resources.ApplyResources(this.ItemMarginNUD, "ItemMarginNUD");
            this.ItemMarginNUD.Font = null;
            // 
            // ItemMarginLbl
            // 
            this.ItemMarginLbl.AccessibleDescription = null;
            this.ItemMarginLbl.AccessibleName = null;
            resources.ApplyResources(this.ItemMarginLbl, "ItemMarginLbl");
            this.ItemMarginLbl.Font = null;
            // 
            // ItemHeightUnitLabel
            // 
            this.ItemHeightUnitLabel.AccessibleDescription = null;
            this.ItemHeightUnitLabel.AccessibleName = null;
            resources.ApplyResources(this.ItemHeightUnitLabel, "ItemHeightUnitLabel");
            this.ItemHeightUnitLabel.Font = null;
            // 
            // ItemHeightNUD
            // 
            this.ItemHeightNUD.AccessibleDescription = null;
            this.ItemHeightNUD.AccessibleName = null;
            resources.ApplyResources(this.ItemHeightNUD, "ItemHeightNUD");
            this.ItemHeightNUD.Font = null;
            // 
            // ItemHeightLabal
            // 
            this.ItemHeightLabal.AccessibleDescription = null;
            this.ItemHeightLabal.AccessibleName = null;
            resources.ApplyResources(this.ItemHeightLabal, "ItemHeightLabal");
            this.ItemHeightLabal.Font = null;
            // 
            // ValueMarginOffsetUnitLabel
            // 
            this.ValueMarginOffsetUnitLabel.AccessibleDescription = null;
            this.ValueMarginOffsetUnitLabel.AccessibleName = null;
            resources.ApplyResources(this.ValueMarginOffsetUnitLabel, "ValueMarginOffsetUnitLabel");
            this.ValueMarginOffsetUnitLabel.Font = null;
            // 
            // ValueMarginOffsetNUD
            // 
            this.ValueMarginOffsetNUD.AccessibleDescription = null;
            this.ValueMarginOffsetNUD.AccessibleName = null;
            resources.ApplyResources(this.ValueMarginOffsetNUD, "ValueMarginOffsetNUD");
            this.ValueMarginOffsetNUD.Font = null;
            // 
            // ValueMarginOffsetLabel
            // 
            this.ValueMarginOffsetLabel.AccessibleDescription = null;
            this.ValueMarginOffsetLabel.AccessibleName = null;
            resources.ApplyResources(this.ValueMarginOffsetLabel, "ValueMarginOffsetLabel");
            this.ValueMarginOffsetLabel.Font = null;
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
            this.PropertieTab.Controls.Add(this.GroupCaptionFontPage);
            this.PropertieTab.Font = null;
            this.PropertieTab.Controls.SetChildIndex(this.AligmentPage, 0);
            this.PropertieTab.Controls.SetChildIndex(this.GroupCaptionFontPage, 0);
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
            // GroupPropertiesLBL
            // 
            this.GroupPropertiesLBL.AccessibleDescription = null;
            this.GroupPropertiesLBL.AccessibleName = null;
            resources.ApplyResources(this.GroupPropertiesLBL, "GroupPropertiesLBL");
            this.GroupPropertiesLBL.Name = "GroupPropertiesLBL";
            // 
            // RowMarginLBL
            // 
            this.RowMarginLBL.AccessibleDescription = null;
            this.RowMarginLBL.AccessibleName = null;
            resources.ApplyResources(this.RowMarginLBL, "RowMarginLBL");
            this.RowMarginLBL.Font = null;
            this.RowMarginLBL.Name = "RowMarginLBL";
            // 
            // RowMarginNUD
            // 
            this.RowMarginNUD.AccessibleDescription = null;
            this.RowMarginNUD.AccessibleName = null;
            resources.ApplyResources(this.RowMarginNUD, "RowMarginNUD");
            this.RowMarginNUD.Font = null;
            this.RowMarginNUD.Maximum = new decimal(new int[] {30,
            0,
            0,
            0});
            this.RowMarginNUD.Name = "RowMarginNUD";
            this.RowMarginNUD.Value = new decimal(new int[] {3,
            0,
            0,
            0});
            // 
            // GroupAligmentLBL
            // 
            this.GroupAligmentLBL.AccessibleDescription = null;
            this.GroupAligmentLBL.AccessibleName = null;
            resources.ApplyResources(this.GroupAligmentLBL, "GroupAligmentLBL");
            this.GroupAligmentLBL.Name = "GroupAligmentLBL";
            // 
            // ItemsPerRowNUD
            // 
            this.ItemsPerRowNUD.AccessibleDescription = null;
            this.ItemsPerRowNUD.AccessibleName = null;
            resources.ApplyResources(this.ItemsPerRowNUD, "ItemsPerRowNUD");
            this.ItemsPerRowNUD.Font = null;
            this.ItemsPerRowNUD.Maximum = new decimal(new int[] {5,
            0,
            0,
            0});
            this.ItemsPerRowNUD.Minimum = new decimal(new int[] {1,
            0,
            0,
            0});
            this.ItemsPerRowNUD.Name = "ItemsPerRowNUD";
            this.ItemsPerRowNUD.Value = new decimal(new int[] {1,
            0,
            0,
            0});
            // 
            // ItemsPerRowLBL
            // 
            this.ItemsPerRowLBL.AccessibleDescription = null;
            this.ItemsPerRowLBL.AccessibleName = null;
            resources.ApplyResources(this.ItemsPerRowLBL, "ItemsPerRowLBL");
            this.ItemsPerRowLBL.Font = null;
            this.ItemsPerRowLBL.Name = "ItemsPerRowLBL";
            // 
            // ColumnMarginNUD
            // 
            this.ColumnMarginNUD.AccessibleDescription = null;
            this.ColumnMarginNUD.AccessibleName = null;
            resources.ApplyResources(this.ColumnMarginNUD, "ColumnMarginNUD");
            this.ColumnMarginNUD.Font = null;
            this.ColumnMarginNUD.Maximum = new decimal(new int[] {30,
            0,
            0,
            0});
            this.ColumnMarginNUD.Name = "ColumnMarginNUD";
            this.ColumnMarginNUD.Value = new decimal(new int[] {3,
            0,
            0,
            0});
            // 
            // ColumnMarginLBL
            // 
            this.ColumnMarginLBL.AccessibleDescription = null;
            this.ColumnMarginLBL.AccessibleName = null;
            resources.ApplyResources(this.ColumnMarginLBL, "ColumnMarginLBL");
            this.ColumnMarginLBL.Font = null;
            this.ColumnMarginLBL.Name = "ColumnMarginLBL";
            // 
            // label5
            // 
            this.label5.AccessibleDescription = null;
            this.label5.AccessibleName = null;
            resources.ApplyResources(this.label5, "label5");
            this.label5.Font = null;
            this.label5.Name = "label5";
            // 
            // label6
            // 
            this.label6.AccessibleDescription = null;
            this.label6.AccessibleName = null;
            resources.ApplyResources(this.label6, "label6");
            this.label6.Font = null;
            this.label6.Name = "label6";
            // 
            // GroupCaptionFontPage
            // 
            this.GroupCaptionFontPage.AccessibleDescription = null;
            this.GroupCaptionFontPage.AccessibleName = null;
            resources.ApplyResources(this.GroupCaptionFontPage, "GroupCaptionFontPage");
            this.GroupCaptionFontPage.BackgroundImage = null;
            this.GroupCaptionFontPage.Font = null;
            this.GroupCaptionFontPage.Name = "GroupCaptionFontPage";
            this.GroupCaptionFontPage.UseVisualStyleBackColor = true;
            // 
            // ReportCompleteDocumentationPropertie
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.Font = null;
            this.Icon = null;
            this.Name = "ReportCompleteDocumentationPropertie";
            this.AligmentPage.ResumeLayout(false);
            this.AligmentPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.YOffsetNUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.XOffsetNUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemMarginNUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemHeightNUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ValueMarginOffsetNUD)).EndInit();
            this.PropertieTab.ResumeLayout(false);
            this.PropertieTabPage.ResumeLayout(false);
            this.PropertieTabPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CornerRadiusNUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RowMarginNUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemsPerRowNUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ColumnMarginNUD)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.NumericUpDown RowMarginNUD;
        private System.Windows.Forms.Label RowMarginLBL;
        private System.Windows.Forms.Label GroupPropertiesLBL;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown ColumnMarginNUD;
        private System.Windows.Forms.Label ColumnMarginLBL;
        private System.Windows.Forms.NumericUpDown ItemsPerRowNUD;
        private System.Windows.Forms.Label ItemsPerRowLBL;
        private System.Windows.Forms.Label GroupAligmentLBL;
        private System.Windows.Forms.TabPage GroupCaptionFontPage;
        private FontSelector GroupCaptionFontSelector;

    }
}
