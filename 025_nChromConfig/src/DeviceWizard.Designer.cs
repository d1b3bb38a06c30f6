namespace nChromConfig
{
    partial class DeviceWizard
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceWizard));
            this.PorttreeView = new System.Windows.Forms.TreeView();
            this.DeviceImage = new System.Windows.Forms.ImageList(this.components);
            this.Im32 = new System.Windows.Forms.ImageList(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.serialPort = new System.IO.Ports.SerialPort(this.components);
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.bSearchDevices = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // PorttreeView
            // 
            this.PorttreeView.AccessibleDescription = null;
            this.PorttreeView.AccessibleName = null;
            resources.ApplyResources(this.PorttreeView, "PorttreeView");
            this.PorttreeView.BackgroundImage = null;
            this.PorttreeView.Font = null;
            this.PorttreeView.ImageList = this.DeviceImage;
            this.PorttreeView.Name = "PorttreeView";
            this.PorttreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.On_Selection_Tree);
            // 
            // DeviceImage
            // 
            this.DeviceImage.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("DeviceImage.ImageStream")));
            global::nChromConfig.Properties.Resources.FillBlank(this.DeviceImage, 11);
            this.DeviceImage.TransparentColor = System.Drawing.Color.Silver;
            this.DeviceImage.Images.SetKeyName(0, "quest.bmp");
            this.DeviceImage.Images.SetKeyName(1, "quest.bmp");
            this.DeviceImage.Images.SetKeyName(2, "Pump.bmp");
            this.DeviceImage.Images.SetKeyName(3, "Detector.bmp");
            this.DeviceImage.Images.SetKeyName(4, "quest.bmp");
            this.DeviceImage.Images.SetKeyName(5, "Sampler.bmp");
            this.DeviceImage.Images.SetKeyName(6, "Oven.bmp");
            this.DeviceImage.Images.SetKeyName(7, "collector.bmp");
            this.DeviceImage.Images.SetKeyName(8, "quest.bmp");
            this.DeviceImage.Images.SetKeyName(9, "quest.bmp");
            this.DeviceImage.Images.SetKeyName(10, "RS.bmp");
            // 
            // Im32
            // 
            this.Im32.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("Im32.ImageStream")));
            global::nChromConfig.Properties.Resources.FillBlank(this.Im32, 11);
            this.Im32.TransparentColor = System.Drawing.Color.Silver;
            this.Im32.Images.SetKeyName(0, "Quest.bmp");
            this.Im32.Images.SetKeyName(1, "Quest.bmp");
            this.Im32.Images.SetKeyName(2, "Pump.bmp");
            this.Im32.Images.SetKeyName(3, "Detector.bmp");
            this.Im32.Images.SetKeyName(4, "Oven.bmp");
            this.Im32.Images.SetKeyName(5, "Sampler.bmp");
            this.Im32.Images.SetKeyName(6, "Oven.bmp");
            this.Im32.Images.SetKeyName(7, "Collector.bmp");
            this.Im32.Images.SetKeyName(8, "Quest.bmp");
            this.Im32.Images.SetKeyName(9, "Quest.bmp");
            this.Im32.Images.SetKeyName(10, "RS.bmp");
            // 
            // timer1
            // 
            this.timer1.Interval = 10;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // serialPort
            // 
            // Mono's SerialPort has no DiscardNull (it throws NotImplementedException): there the
            // null bytes stay in what is read, which the search does not look at.
            if (System.Type.GetType("Mono.Runtime") == null)
                this.serialPort.DiscardNull = true;
            // 
            // toolStrip1
            // 
            this.toolStrip1.AccessibleDescription = null;
            this.toolStrip1.AccessibleName = null;
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.BackgroundImage = null;
            this.toolStrip1.Font = null;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bSearchDevices,
            this.toolStripSeparator1});
            this.toolStrip1.Name = "toolStrip1";
            // 
            // bSearchDevices
            // 
            this.bSearchDevices.AccessibleDescription = null;
            this.bSearchDevices.AccessibleName = null;
            resources.ApplyResources(this.bSearchDevices, "bSearchDevices");
            this.bSearchDevices.BackgroundImage = null;
            this.bSearchDevices.Image = global::nChromConfig.Properties.Resources.quest;
            this.bSearchDevices.Margin = new System.Windows.Forms.Padding(0);
            this.bSearchDevices.Name = "bSearchDevices";
            this.bSearchDevices.Click += new System.EventHandler(this.bSearchDev_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.AccessibleDescription = null;
            this.toolStripSeparator1.AccessibleName = null;
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // DeviceWizard
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.PorttreeView);
            this.Font = null;
            this.Name = "DeviceWizard";
            this.Load += new System.EventHandler(this.DeviceWizzard_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TreeView PorttreeView;
        private System.Windows.Forms.Timer timer1;
        private System.IO.Ports.SerialPort serialPort;
        private System.Windows.Forms.ImageList DeviceImage;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton bSearchDevices;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ImageList Im32;
    }
}
