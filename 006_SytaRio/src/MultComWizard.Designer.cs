namespace SytaRio
{
    partial class MultComWizard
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MultComWizard));
            this.TitleLBL = new System.Windows.Forms.Label();
            this.DeviceView = new System.Windows.Forms.TreeView();
            this.DeviceImage = new System.Windows.Forms.ImageList(this.components);
            this.OKButt = new System.Windows.Forms.Button();
            this.RefreshButt = new System.Windows.Forms.Button();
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
            // DeviceView
            // 
            this.DeviceView.AccessibleDescription = null;
            this.DeviceView.AccessibleName = null;
            resources.ApplyResources(this.DeviceView, "DeviceView");
            this.DeviceView.BackgroundImage = null;
            this.DeviceView.Font = null;
            this.DeviceView.ImageList = this.DeviceImage;
            this.DeviceView.Name = "DeviceView";
            // 
            // DeviceImage
            // 
            this.DeviceImage.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("DeviceImage.ImageStream")));
            this.DeviceImage.TransparentColor = System.Drawing.Color.Silver;
            this.DeviceImage.Images.AddRange(Images.DeviceImages);
            this.DeviceImage.Images.SetKeyName(0, "Pump.bmp");
            this.DeviceImage.Images.SetKeyName(1, "Detector.bmp");
            this.DeviceImage.Images.SetKeyName(2, "Sampler.bmp");
            this.DeviceImage.Images.SetKeyName(3, "Oven.bmp");
            this.DeviceImage.Images.SetKeyName(4, "collector.bmp");
            this.DeviceImage.Images.SetKeyName(5, "quest.bmp");
            this.DeviceImage.Images.SetKeyName(6, "RS.bmp");
            // 
            // OKButt
            // 
            this.OKButt.AccessibleDescription = null;
            this.OKButt.AccessibleName = null;
            resources.ApplyResources(this.OKButt, "OKButt");
            this.OKButt.BackgroundImage = null;
            this.OKButt.Font = null;
            this.OKButt.Name = "OKButt";
            this.OKButt.UseVisualStyleBackColor = true;
            this.OKButt.Click += new System.EventHandler(this.OKButt_Click);
            // 
            // RefreshButt
            // 
            this.RefreshButt.AccessibleDescription = null;
            this.RefreshButt.AccessibleName = null;
            resources.ApplyResources(this.RefreshButt, "RefreshButt");
            this.RefreshButt.BackgroundImage = null;
            this.RefreshButt.Font = null;
            this.RefreshButt.Image = Images.Refresh;
            this.RefreshButt.Name = "RefreshButt";
            this.RefreshButt.UseVisualStyleBackColor = true;
            this.RefreshButt.Click += new System.EventHandler(this.RefreshButt_Click);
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
            // MultComWizard
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.RefreshButt);
            this.Controls.Add(this.OKButt);
            this.Controls.Add(this.DeviceView);
            this.Controls.Add(this.TitleLBL);
            this.Controls.Add(this.ExitButton);
            this.DoubleBuffered = true;
            this.Font = null;
            this.Name = "MultComWizard";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaint);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private ExitButton ExitButton;
        private System.Windows.Forms.Label TitleLBL;
        private System.Windows.Forms.TreeView DeviceView;
        private System.Windows.Forms.Button OKButt;
        private System.Windows.Forms.Button RefreshButt;
        private System.Windows.Forms.ImageList DeviceImage;
    }
}
