namespace QuasaLix
{
    partial class ReportFileDocumentationPropertie
    {
        /// <summary> 
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        /// <summary> 
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportFileDocumentationPropertie));
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.DADCB = new System.Windows.Forms.CheckBox();
            this.IQOQCB = new System.Windows.Forms.CheckBox();
            this.LicenseCB = new System.Windows.Forms.CheckBox();
            this.SerialCB = new System.Windows.Forms.CheckBox();
            this.UserNameCB = new System.Windows.Forms.CheckBox();
            this.SampleIDCB = new System.Windows.Forms.CheckBox();
            this.RecordMethodCB = new System.Windows.Forms.CheckBox();
            this.SampleInfoCB = new System.Windows.Forms.CheckBox();
            this.ChromatogramNameCB = new System.Windows.Forms.CheckBox();
            this.InstrumentNameCB = new System.Windows.Forms.CheckBox();
            this.OperationSystemCB = new System.Windows.Forms.CheckBox();
            this.ChromSystemCB = new System.Windows.Forms.CheckBox();
            this.DateTimeCB = new System.Windows.Forms.CheckBox();
            this.ComputerNameCB = new System.Windows.Forms.CheckBox();
            this.AligmentPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.YOffsetNUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.XOffsetNUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemMarginNUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemHeightNUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ValueMarginOffsetNUD)).BeginInit();
            this.PropertieTab.SuspendLayout();
            this.PropertieTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CornerRadiusNUD)).BeginInit();
            this.tabPage1.SuspendLayout();
            this.SuspendLayout();
            // 
            // AligmentPage
            // 
            this.AligmentPage.AccessibleDescription = null;
            this.AligmentPage.AccessibleName = null;
            resources.ApplyResources(this.AligmentPage, "AligmentPage");
            this.AligmentPage.BackgroundImage = null;
            this.AligmentPage.Font = null;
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
            this.PropertieTab.Controls.Add(this.tabPage1);
            this.PropertieTab.Font = null;
            this.PropertieTab.Controls.SetChildIndex(this.tabPage1, 0);
            this.PropertieTab.Controls.SetChildIndex(this.AligmentPage, 0);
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
            // tabPage1
            // 
            this.tabPage1.AccessibleDescription = null;
            this.tabPage1.AccessibleName = null;
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.BackgroundImage = null;
            this.tabPage1.Controls.Add(this.DADCB);
            this.tabPage1.Controls.Add(this.IQOQCB);
            this.tabPage1.Controls.Add(this.LicenseCB);
            this.tabPage1.Controls.Add(this.SerialCB);
            this.tabPage1.Controls.Add(this.UserNameCB);
            this.tabPage1.Controls.Add(this.SampleIDCB);
            this.tabPage1.Controls.Add(this.RecordMethodCB);
            this.tabPage1.Controls.Add(this.SampleInfoCB);
            this.tabPage1.Controls.Add(this.ChromatogramNameCB);
            this.tabPage1.Controls.Add(this.InstrumentNameCB);
            this.tabPage1.Controls.Add(this.OperationSystemCB);
            this.tabPage1.Controls.Add(this.ChromSystemCB);
            this.tabPage1.Controls.Add(this.DateTimeCB);
            this.tabPage1.Controls.Add(this.ComputerNameCB);
            this.tabPage1.Font = null;
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // DADCB
            // 
            this.DADCB.AccessibleDescription = null;
            this.DADCB.AccessibleName = null;
            resources.ApplyResources(this.DADCB, "DADCB");
            this.DADCB.BackgroundImage = null;
            this.DADCB.Font = null;
            this.DADCB.Name = "DADCB";
            this.DADCB.UseVisualStyleBackColor = true;
            // 
            // IQOQCB
            // 
            this.IQOQCB.AccessibleDescription = null;
            this.IQOQCB.AccessibleName = null;
            resources.ApplyResources(this.IQOQCB, "IQOQCB");
            this.IQOQCB.BackgroundImage = null;
            this.IQOQCB.Font = null;
            this.IQOQCB.Name = "IQOQCB";
            this.IQOQCB.UseVisualStyleBackColor = true;
            // 
            // LicenseCB
            // 
            this.LicenseCB.AccessibleDescription = null;
            this.LicenseCB.AccessibleName = null;
            resources.ApplyResources(this.LicenseCB, "LicenseCB");
            this.LicenseCB.BackgroundImage = null;
            this.LicenseCB.Font = null;
            this.LicenseCB.Name = "LicenseCB";
            this.LicenseCB.UseVisualStyleBackColor = true;
            // 
            // SerialCB
            // 
            this.SerialCB.AccessibleDescription = null;
            this.SerialCB.AccessibleName = null;
            resources.ApplyResources(this.SerialCB, "SerialCB");
            this.SerialCB.BackgroundImage = null;
            this.SerialCB.Font = null;
            this.SerialCB.Name = "SerialCB";
            this.SerialCB.UseVisualStyleBackColor = true;
            // 
            // UserNameCB
            // 
            this.UserNameCB.AccessibleDescription = null;
            this.UserNameCB.AccessibleName = null;
            resources.ApplyResources(this.UserNameCB, "UserNameCB");
            this.UserNameCB.BackgroundImage = null;
            this.UserNameCB.Font = null;
            this.UserNameCB.Name = "UserNameCB";
            this.UserNameCB.UseVisualStyleBackColor = true;
            // 
            // SampleIDCB
            // 
            this.SampleIDCB.AccessibleDescription = null;
            this.SampleIDCB.AccessibleName = null;
            resources.ApplyResources(this.SampleIDCB, "SampleIDCB");
            this.SampleIDCB.BackgroundImage = null;
            this.SampleIDCB.Font = null;
            this.SampleIDCB.Name = "SampleIDCB";
            this.SampleIDCB.UseVisualStyleBackColor = true;
            // 
            // RecordMethodCB
            // 
            this.RecordMethodCB.AccessibleDescription = null;
            this.RecordMethodCB.AccessibleName = null;
            resources.ApplyResources(this.RecordMethodCB, "RecordMethodCB");
            this.RecordMethodCB.BackgroundImage = null;
            this.RecordMethodCB.Font = null;
            this.RecordMethodCB.Name = "RecordMethodCB";
            this.RecordMethodCB.UseVisualStyleBackColor = true;
            // 
            // SampleInfoCB
            // 
            this.SampleInfoCB.AccessibleDescription = null;
            this.SampleInfoCB.AccessibleName = null;
            resources.ApplyResources(this.SampleInfoCB, "SampleInfoCB");
            this.SampleInfoCB.BackgroundImage = null;
            this.SampleInfoCB.Font = null;
            this.SampleInfoCB.Name = "SampleInfoCB";
            this.SampleInfoCB.UseVisualStyleBackColor = true;
            // 
            // ChromatogramNameCB
            // 
            this.ChromatogramNameCB.AccessibleDescription = null;
            this.ChromatogramNameCB.AccessibleName = null;
            resources.ApplyResources(this.ChromatogramNameCB, "ChromatogramNameCB");
            this.ChromatogramNameCB.BackgroundImage = null;
            this.ChromatogramNameCB.Font = null;
            this.ChromatogramNameCB.Name = "ChromatogramNameCB";
            this.ChromatogramNameCB.UseVisualStyleBackColor = true;
            // 
            // InstrumentNameCB
            // 
            this.InstrumentNameCB.AccessibleDescription = null;
            this.InstrumentNameCB.AccessibleName = null;
            resources.ApplyResources(this.InstrumentNameCB, "InstrumentNameCB");
            this.InstrumentNameCB.BackgroundImage = null;
            this.InstrumentNameCB.Font = null;
            this.InstrumentNameCB.Name = "InstrumentNameCB";
            this.InstrumentNameCB.UseVisualStyleBackColor = true;
            // 
            // OperationSystemCB
            // 
            this.OperationSystemCB.AccessibleDescription = null;
            this.OperationSystemCB.AccessibleName = null;
            resources.ApplyResources(this.OperationSystemCB, "OperationSystemCB");
            this.OperationSystemCB.BackgroundImage = null;
            this.OperationSystemCB.Font = null;
            this.OperationSystemCB.Name = "OperationSystemCB";
            this.OperationSystemCB.UseVisualStyleBackColor = true;
            // 
            // ChromSystemCB
            // 
            this.ChromSystemCB.AccessibleDescription = null;
            this.ChromSystemCB.AccessibleName = null;
            resources.ApplyResources(this.ChromSystemCB, "ChromSystemCB");
            this.ChromSystemCB.BackgroundImage = null;
            this.ChromSystemCB.Font = null;
            this.ChromSystemCB.Name = "ChromSystemCB";
            this.ChromSystemCB.UseVisualStyleBackColor = true;
            // 
            // DateTimeCB
            // 
            this.DateTimeCB.AccessibleDescription = null;
            this.DateTimeCB.AccessibleName = null;
            resources.ApplyResources(this.DateTimeCB, "DateTimeCB");
            this.DateTimeCB.BackgroundImage = null;
            this.DateTimeCB.Font = null;
            this.DateTimeCB.Name = "DateTimeCB";
            this.DateTimeCB.UseVisualStyleBackColor = true;
            // 
            // ComputerNameCB
            // 
            this.ComputerNameCB.AccessibleDescription = null;
            this.ComputerNameCB.AccessibleName = null;
            resources.ApplyResources(this.ComputerNameCB, "ComputerNameCB");
            this.ComputerNameCB.BackgroundImage = null;
            this.ComputerNameCB.Font = null;
            this.ComputerNameCB.Name = "ComputerNameCB";
            this.ComputerNameCB.UseVisualStyleBackColor = true;
            // 
            // ReportFileDocumentationPropertie
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.Font = null;
            this.Icon = null;
            this.Name = "ReportFileDocumentationPropertie";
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
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.CheckBox ComputerNameCB;
        private System.Windows.Forms.CheckBox IQOQCB;
        private System.Windows.Forms.CheckBox LicenseCB;
        private System.Windows.Forms.CheckBox SerialCB;
        private System.Windows.Forms.CheckBox UserNameCB;
        private System.Windows.Forms.CheckBox SampleIDCB;
        private System.Windows.Forms.CheckBox RecordMethodCB;
        private System.Windows.Forms.CheckBox SampleInfoCB;
        private System.Windows.Forms.CheckBox ChromatogramNameCB;
        private System.Windows.Forms.CheckBox InstrumentNameCB;
        private System.Windows.Forms.CheckBox OperationSystemCB;
        private System.Windows.Forms.CheckBox ChromSystemCB;
        private System.Windows.Forms.CheckBox DateTimeCB;
        private System.Windows.Forms.CheckBox DADCB;
    }
}
