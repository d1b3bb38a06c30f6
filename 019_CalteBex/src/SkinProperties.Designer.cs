namespace CalteBex
{
    partial class SkinProperties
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
            this.PropertieTab = new System.Windows.Forms.TabControl();
            this.AxesPage = new System.Windows.Forms.TabPage();
            this.LegendPage = new System.Windows.Forms.TabPage();
            this.PeakWndPage = new System.Windows.Forms.TabPage();
            this.BackgroundPage = new System.Windows.Forms.TabPage();
            this.BackgroundGB = new System.Windows.Forms.GroupBox();
            this.ChartBackgroundGB = new System.Windows.Forms.GroupBox();
            this.SaveButt = new System.Windows.Forms.Button();
            this.PropertieTab.SuspendLayout();
            this.BackgroundPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // PropertieTab
            // 
            this.PropertieTab.Controls.Add(this.AxesPage);
            this.PropertieTab.Controls.Add(this.LegendPage);
            this.PropertieTab.Controls.Add(this.PeakWndPage);
            this.PropertieTab.Controls.Add(this.BackgroundPage);
            this.PropertieTab.Location = new System.Drawing.Point(0, 0);
            this.PropertieTab.Name = "PropertieTab";
            this.PropertieTab.SelectedIndex = 0;
            this.PropertieTab.Size = new System.Drawing.Size(535, 340);
            this.PropertieTab.TabIndex = 0;
            // 
            // AxesPage
            // 
            this.AxesPage.Name = "AxesPage";
            this.AxesPage.Text = "Axes";
            this.AxesPage.UseVisualStyleBackColor = true;
            // 
            // LegendPage
            // 
            this.LegendPage.Name = "LegendPage";
            this.LegendPage.Text = "Legend";
            this.LegendPage.UseVisualStyleBackColor = true;
            // 
            // PeakWndPage
            // 
            this.PeakWndPage.Name = "PeakWndPage";
            this.PeakWndPage.Text = "Peak window";
            this.PeakWndPage.UseVisualStyleBackColor = true;
            // 
            // BackgroundPage
            // 
            this.BackgroundPage.Controls.Add(this.BackgroundGB);
            this.BackgroundPage.Controls.Add(this.ChartBackgroundGB);
            this.BackgroundPage.Name = "BackgroundPage";
            this.BackgroundPage.Text = "Background";
            this.BackgroundPage.UseVisualStyleBackColor = true;
            // 
            // BackgroundGB
            // 
            this.BackgroundGB.Location = new System.Drawing.Point(6, 6);
            this.BackgroundGB.Name = "BackgroundGB";
            this.BackgroundGB.Size = new System.Drawing.Size(258, 235);
            this.BackgroundGB.TabStop = false;
            this.BackgroundGB.Text = "Pane background";
            // 
            // ChartBackgroundGB
            // 
            this.ChartBackgroundGB.Location = new System.Drawing.Point(266, 6);
            this.ChartBackgroundGB.Name = "ChartBackgroundGB";
            this.ChartBackgroundGB.Size = new System.Drawing.Size(258, 235);
            this.ChartBackgroundGB.TabStop = false;
            this.ChartBackgroundGB.Text = "Chart background";
            // 
            // SaveButt
            // 
            this.SaveButt.Location = new System.Drawing.Point(445, 345);
            this.SaveButt.Name = "SaveButt";
            this.SaveButt.Size = new System.Drawing.Size(90, 27);
            this.SaveButt.TabIndex = 1;
            this.SaveButt.Text = "Save";
            this.SaveButt.UseVisualStyleBackColor = true;
            this.SaveButt.Click += new System.EventHandler(this.OnSaveClicked);
            // 
            // SkinProperties
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.PropertieTab);
            this.Controls.Add(this.SaveButt);
            this.Name = "SkinProperties";
            this.Size = new System.Drawing.Size(535, 375);
            this.PropertieTab.ResumeLayout(false);
            this.BackgroundPage.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TabControl PropertieTab;
        private System.Windows.Forms.TabPage AxesPage;
        private System.Windows.Forms.TabPage LegendPage;
        private System.Windows.Forms.TabPage PeakWndPage;
        private System.Windows.Forms.TabPage BackgroundPage;
        private System.Windows.Forms.GroupBox BackgroundGB;
        private System.Windows.Forms.GroupBox ChartBackgroundGB;
        private System.Windows.Forms.Button SaveButt;
    }
}
