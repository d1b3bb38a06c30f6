namespace CalteBex
{
    partial class LegendProperties
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LegendProperties));
            this.BorderVisibleCB = new System.Windows.Forms.CheckBox();
            this.BorderColorLBL = new System.Windows.Forms.Label();
            this.BorderColorButton = new System.Windows.Forms.Button();
            this.LegendFillGB = new System.Windows.Forms.GroupBox();
            this.LegendTab = new System.Windows.Forms.TabControl();
            this.BackgroundBorderPosPage = new System.Windows.Forms.TabPage();
            this.LegendVisibleCB = new System.Windows.Forms.CheckBox();
            this.LegendGB = new System.Windows.Forms.GroupBox();
            this.LegendPosCB = new System.Windows.Forms.ComboBox();
            this.HStackedCB = new System.Windows.Forms.CheckBox();
            this.FontPage = new System.Windows.Forms.TabPage();
            this.LegendTab.SuspendLayout();
            this.BackgroundBorderPosPage.SuspendLayout();
            this.LegendGB.SuspendLayout();
            this.SuspendLayout();
            // 
            // BorderVisibleCB
            // 
            this.BorderVisibleCB.AccessibleDescription = null;
            this.BorderVisibleCB.AccessibleName = null;
            resources.ApplyResources(this.BorderVisibleCB, "BorderVisibleCB");
            this.BorderVisibleCB.BackgroundImage = null;
            this.BorderVisibleCB.Font = null;
            this.BorderVisibleCB.Name = "BorderVisibleCB";
            this.BorderVisibleCB.UseVisualStyleBackColor = true;
            this.BorderVisibleCB.CheckedChanged += new System.EventHandler(this.OnChanged);
            // 
            // BorderColorLBL
            // 
            this.BorderColorLBL.AccessibleDescription = null;
            this.BorderColorLBL.AccessibleName = null;
            resources.ApplyResources(this.BorderColorLBL, "BorderColorLBL");
            this.BorderColorLBL.Font = null;
            this.BorderColorLBL.Name = "BorderColorLBL";
            // 
            // BorderColorButton
            // 
            this.BorderColorButton.AccessibleDescription = null;
            this.BorderColorButton.AccessibleName = null;
            resources.ApplyResources(this.BorderColorButton, "BorderColorButton");
            this.BorderColorButton.BackgroundImage = null;
            this.BorderColorButton.Font = null;
            this.BorderColorButton.Name = "BorderColorButton";
            this.BorderColorButton.UseVisualStyleBackColor = true;
            this.BorderColorButton.BackColorChanged += new System.EventHandler(this.OnChanged);
            this.BorderColorButton.Click += new System.EventHandler(this.OnBorderColorClicked);
            // 
            // LegendFillGB
            // 
            this.LegendFillGB.AccessibleDescription = null;
            this.LegendFillGB.AccessibleName = null;
            resources.ApplyResources(this.LegendFillGB, "LegendFillGB");
            this.LegendFillGB.BackgroundImage = null;
            this.LegendFillGB.Font = null;
            this.LegendFillGB.Name = "LegendFillGB";
            this.LegendFillGB.TabStop = false;
            // 
            // LegendTab
            // 
            this.LegendTab.AccessibleDescription = null;
            this.LegendTab.AccessibleName = null;
            resources.ApplyResources(this.LegendTab, "LegendTab");
            this.LegendTab.BackgroundImage = null;
            this.LegendTab.Controls.Add(this.BackgroundBorderPosPage);
            this.LegendTab.Controls.Add(this.FontPage);
            this.LegendTab.Font = null;
            this.LegendTab.Name = "LegendTab";
            this.LegendTab.SelectedIndex = 0;
            // 
            // BackgroundBorderPosPage
            // 
            this.BackgroundBorderPosPage.AccessibleDescription = null;
            this.BackgroundBorderPosPage.AccessibleName = null;
            resources.ApplyResources(this.BackgroundBorderPosPage, "BackgroundBorderPosPage");
            this.BackgroundBorderPosPage.BackgroundImage = null;
            this.BackgroundBorderPosPage.Controls.Add(this.LegendVisibleCB);
            this.BackgroundBorderPosPage.Controls.Add(this.LegendGB);
            this.BackgroundBorderPosPage.Controls.Add(this.BorderVisibleCB);
            this.BackgroundBorderPosPage.Controls.Add(this.LegendFillGB);
            this.BackgroundBorderPosPage.Controls.Add(this.BorderColorLBL);
            this.BackgroundBorderPosPage.Controls.Add(this.BorderColorButton);
            this.BackgroundBorderPosPage.Font = null;
            this.BackgroundBorderPosPage.Name = "BackgroundBorderPosPage";
            this.BackgroundBorderPosPage.UseVisualStyleBackColor = true;
            // 
            // LegendVisibleCB
            // 
            this.LegendVisibleCB.AccessibleDescription = null;
            this.LegendVisibleCB.AccessibleName = null;
            resources.ApplyResources(this.LegendVisibleCB, "LegendVisibleCB");
            this.LegendVisibleCB.BackgroundImage = null;
            this.LegendVisibleCB.Font = null;
            this.LegendVisibleCB.Name = "LegendVisibleCB";
            this.LegendVisibleCB.UseVisualStyleBackColor = true;
            this.LegendVisibleCB.CheckedChanged += new System.EventHandler(this.OnChanged);
            // 
            // LegendGB
            // 
            this.LegendGB.AccessibleDescription = null;
            this.LegendGB.AccessibleName = null;
            resources.ApplyResources(this.LegendGB, "LegendGB");
            this.LegendGB.BackgroundImage = null;
            this.LegendGB.Controls.Add(this.LegendPosCB);
            this.LegendGB.Controls.Add(this.HStackedCB);
            this.LegendGB.Font = null;
            this.LegendGB.Name = "LegendGB";
            this.LegendGB.TabStop = false;
            // 
            // LegendPosCB
            // 
            this.LegendPosCB.AccessibleDescription = null;
            this.LegendPosCB.AccessibleName = null;
            resources.ApplyResources(this.LegendPosCB, "LegendPosCB");
            this.LegendPosCB.BackgroundImage = null;
            this.LegendPosCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.LegendPosCB.Font = null;
            this.LegendPosCB.FormattingEnabled = true;
            this.LegendPosCB.Name = "LegendPosCB";
            this.LegendPosCB.SelectedIndexChanged += new System.EventHandler(this.OnChanged);
            // 
            // HStackedCB
            // 
            this.HStackedCB.AccessibleDescription = null;
            this.HStackedCB.AccessibleName = null;
            resources.ApplyResources(this.HStackedCB, "HStackedCB");
            this.HStackedCB.BackgroundImage = null;
            this.HStackedCB.Font = null;
            this.HStackedCB.Name = "HStackedCB";
            this.HStackedCB.UseVisualStyleBackColor = true;
            this.HStackedCB.CheckedChanged += new System.EventHandler(this.OnChanged);
            // 
            // FontPage
            // 
            this.FontPage.AccessibleDescription = null;
            this.FontPage.AccessibleName = null;
            resources.ApplyResources(this.FontPage, "FontPage");
            this.FontPage.BackgroundImage = null;
            this.FontPage.Font = null;
            this.FontPage.Name = "FontPage";
            this.FontPage.UseVisualStyleBackColor = true;
            // 
            // LegendProperties
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.LegendTab);
            this.Font = null;
            this.Name = "LegendProperties";
            this.LegendTab.ResumeLayout(false);
            this.BackgroundBorderPosPage.ResumeLayout(false);
            this.BackgroundBorderPosPage.PerformLayout();
            this.LegendGB.ResumeLayout(false);
            this.LegendGB.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.CheckBox BorderVisibleCB;
        private System.Windows.Forms.Label BorderColorLBL;
        private System.Windows.Forms.Button BorderColorButton;
        private System.Windows.Forms.GroupBox LegendFillGB;
        private System.Windows.Forms.TabControl LegendTab;
        private System.Windows.Forms.TabPage BackgroundBorderPosPage;
        private System.Windows.Forms.TabPage FontPage;
        private System.Windows.Forms.GroupBox LegendGB;
        private System.Windows.Forms.CheckBox HStackedCB;
        private System.Windows.Forms.ComboBox LegendPosCB;
        private System.Windows.Forms.CheckBox LegendVisibleCB;
    }
}
