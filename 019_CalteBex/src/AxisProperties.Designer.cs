namespace CalteBex
{
    partial class AxisProperties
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AxisProperties));
            this.AxisTab = new System.Windows.Forms.TabControl();
            this.XAxisPage = new System.Windows.Forms.TabPage();
            this.YAxisPage = new System.Windows.Forms.TabPage();
            this.Y2AxisPage = new System.Windows.Forms.TabPage();
            this.AxisTab.SuspendLayout();
            this.SuspendLayout();
            // 
            // AxisTab
            // 
            this.AxisTab.AccessibleDescription = null;
            this.AxisTab.AccessibleName = null;
            resources.ApplyResources(this.AxisTab, "AxisTab");
            this.AxisTab.BackgroundImage = null;
            this.AxisTab.Controls.Add(this.XAxisPage);
            this.AxisTab.Controls.Add(this.YAxisPage);
            this.AxisTab.Controls.Add(this.Y2AxisPage);
            this.AxisTab.Font = null;
            this.AxisTab.Name = "AxisTab";
            this.AxisTab.SelectedIndex = 0;
            // 
            // XAxisPage
            // 
            this.XAxisPage.AccessibleDescription = null;
            this.XAxisPage.AccessibleName = null;
            resources.ApplyResources(this.XAxisPage, "XAxisPage");
            this.XAxisPage.BackgroundImage = null;
            this.XAxisPage.Font = null;
            this.XAxisPage.Name = "XAxisPage";
            this.XAxisPage.UseVisualStyleBackColor = true;
            // 
            // YAxisPage
            // 
            this.YAxisPage.AccessibleDescription = null;
            this.YAxisPage.AccessibleName = null;
            resources.ApplyResources(this.YAxisPage, "YAxisPage");
            this.YAxisPage.BackgroundImage = null;
            this.YAxisPage.Font = null;
            this.YAxisPage.Name = "YAxisPage";
            this.YAxisPage.UseVisualStyleBackColor = true;
            // 
            // Y2AxisPage
            // 
            this.Y2AxisPage.AccessibleDescription = null;
            this.Y2AxisPage.AccessibleName = null;
            resources.ApplyResources(this.Y2AxisPage, "Y2AxisPage");
            this.Y2AxisPage.BackgroundImage = null;
            this.Y2AxisPage.Font = null;
            this.Y2AxisPage.Name = "Y2AxisPage";
            this.Y2AxisPage.UseVisualStyleBackColor = true;
            // 
            // AxisProperties
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.AxisTab);
            this.Font = null;
            this.Name = "AxisProperties";
            this.AxisTab.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TabControl AxisTab;
        private System.Windows.Forms.TabPage XAxisPage;
        private System.Windows.Forms.TabPage YAxisPage;
        private System.Windows.Forms.TabPage Y2AxisPage;
    }
}
