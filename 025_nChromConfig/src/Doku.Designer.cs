namespace nChromConfig
{
    partial class Doku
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Doku));
            this.DocPanel = new System.Windows.Forms.Panel();
            this.bAdd = new System.Windows.Forms.Button();
            this.flowLayout = new System.Windows.Forms.FlowLayoutPanel();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.tDelTip = new System.Windows.Forms.ToolTip(this.components);
            this.DocPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // DocPanel
            // 
            this.DocPanel.Controls.Add(this.bAdd);
            this.DocPanel.Controls.Add(this.flowLayout);
            resources.ApplyResources(this.DocPanel, "DocPanel");
            this.DocPanel.Name = "DocPanel";
            // 
            // bAdd
            // 
            resources.ApplyResources(this.bAdd, "bAdd");
            this.bAdd.Name = "bAdd";
            this.bAdd.UseVisualStyleBackColor = true;
            this.bAdd.Click += new System.EventHandler(this.bAdd_Click);
            // 
            // flowLayout
            // 
            resources.ApplyResources(this.flowLayout, "flowLayout");
            this.flowLayout.Name = "flowLayout";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            global::nChromConfig.Properties.Resources.FillBlank(this.imageList1, 1);
            this.imageList1.TransparentColor = System.Drawing.Color.Silver;
            this.imageList1.Images.SetKeyName(0, "editor.bmp");
            // 
            // Doku
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.DocPanel);
            this.Name = "Doku";
            this.DocPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        public System.Windows.Forms.Panel DocPanel;
        private System.Windows.Forms.Button bAdd;
        private System.Windows.Forms.FlowLayoutPanel flowLayout;
        public System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ToolTip tDelTip;
    }
}
