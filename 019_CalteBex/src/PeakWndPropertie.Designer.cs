namespace CalteBex
{
    partial class PeakWndPropertie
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PeakWndPropertie));
            this.PeakWndFillGB = new System.Windows.Forms.GroupBox();
            this.SuspendLayout();
            // 
            // PeakWndFillGB
            // 
            this.PeakWndFillGB.AccessibleDescription = null;
            this.PeakWndFillGB.AccessibleName = null;
            resources.ApplyResources(this.PeakWndFillGB, "PeakWndFillGB");
            this.PeakWndFillGB.BackgroundImage = null;
            this.PeakWndFillGB.Font = null;
            this.PeakWndFillGB.Name = "PeakWndFillGB";
            this.PeakWndFillGB.TabStop = false;
            // 
            // PeakWndPropertie
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImage = null;
            this.Controls.Add(this.PeakWndFillGB);
            this.Font = null;
            this.Name = "PeakWndPropertie";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox PeakWndFillGB;
    }
}
