namespace SytaRio
{
    partial class PlugInAdder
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PlugInAdder));
            this.TitleLBL = new System.Windows.Forms.Label();
            this.PlugInsFLP = new System.Windows.Forms.FlowLayoutPanel();
            this.ExitButton = new ExitButton();
            this.SuspendLayout();
            // 
            // TitleLBL
            // 
            this.TitleLBL.AccessibleDescription = null;
            this.TitleLBL.AccessibleName = null;
            resources.ApplyResources(this.TitleLBL, "TitleLBL");
            this.TitleLBL.ForeColor = System.Drawing.Color.White;
            this.TitleLBL.Name = "TitleLBL";
            // 
            // PlugInsFLP
            // 
            this.PlugInsFLP.AccessibleDescription = null;
            this.PlugInsFLP.AccessibleName = null;
            resources.ApplyResources(this.PlugInsFLP, "PlugInsFLP");
            this.PlugInsFLP.BackgroundImage = null;
            this.PlugInsFLP.Font = null;
            this.PlugInsFLP.Name = "PlugInsFLP";
            // 
            // ExitButton
            // 
            this.ExitButton.AccessibleDescription = null;
            this.ExitButton.AccessibleName = null;
            resources.ApplyResources(this.ExitButton, "ExitButton");
            this.ExitButton.BackColor = System.Drawing.Color.Transparent;
            this.ExitButton.BackgroundImage = null;
            this.ExitButton.Font = null;
            this.ExitButton.Name = "ExitButton";
            this.ExitButton.Click += new System.EventHandler(this.OnExitClicked);
            // 
            // PlugInAdder
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.PlugInsFLP);
            this.Controls.Add(this.TitleLBL);
            this.Controls.Add(this.ExitButton);
            this.DoubleBuffered = true;
            this.Font = null;
            this.Name = "PlugInAdder";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaint);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label TitleLBL;
        private ExitButton ExitButton;
        private System.Windows.Forms.FlowLayoutPanel PlugInsFLP;
    }
}
