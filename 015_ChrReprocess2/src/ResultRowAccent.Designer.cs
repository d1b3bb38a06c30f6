namespace ChrReprocess2 {
    partial class ResultRowAccent {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ResultRowAccent));
            this.OKButt = new System.Windows.Forms.Button();
            this.LowButt = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.NormButt = new System.Windows.Forms.Button();
            this.HighButt = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.SuspendLayout();
			
            // OKButt
            resources.ApplyResources(this.OKButt, "OKButt");
            this.OKButt.AccessibleDescription = null;
            this.OKButt.AccessibleName = null;
            this.OKButt.BackgroundImage = null;
            this.OKButt.Font = null;
            this.OKButt.Name = "OKButt";
            this.OKButt.UseVisualStyleBackColor = true;

            // LowButt
            resources.ApplyResources(this.LowButt, "LowButt");
            this.LowButt.AccessibleDescription = null;
            this.LowButt.AccessibleName = null;
            this.LowButt.BackColor = System.Drawing.Color.LightBlue;
            this.LowButt.BackgroundImage = null;
            this.LowButt.Font = null;
            this.LowButt.Name = "LowButt";
            this.LowButt.UseVisualStyleBackColor = false;
            this.LowButt.Click += new System.EventHandler(this.OnSetupColor);

            // label1
            resources.ApplyResources(this.label1, "label1");
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            this.label1.Name = "label1";

            // label2
            resources.ApplyResources(this.label2, "label2");
            this.label2.AccessibleDescription = null;
            this.label2.AccessibleName = null;
            this.label2.Name = "label2";

            // NormButt
            resources.ApplyResources(this.NormButt, "NormButt");
            this.NormButt.AccessibleDescription = null;
            this.NormButt.AccessibleName = null;
            this.NormButt.BackColor = System.Drawing.Color.White;
            this.NormButt.BackgroundImage = null;
            this.NormButt.Font = null;
            this.NormButt.Name = "NormButt";
            this.NormButt.UseVisualStyleBackColor = false;
            this.NormButt.Click += new System.EventHandler(this.OnSetupColor);

            // HighButt
            resources.ApplyResources(this.HighButt, "HighButt");
            this.HighButt.AccessibleDescription = null;
            this.HighButt.AccessibleName = null;
            this.HighButt.BackColor = System.Drawing.Color.Wheat;
            this.HighButt.BackgroundImage = null;
            this.HighButt.Font = null;
            this.HighButt.Name = "HighButt";
            this.HighButt.UseVisualStyleBackColor = false;
            this.HighButt.Click += new System.EventHandler(this.OnSetupColor);

            // label3
            resources.ApplyResources(this.label3, "label3");
            this.label3.AccessibleDescription = null;
            this.label3.AccessibleName = null;
            this.label3.Name = "label3";

            // label4
            resources.ApplyResources(this.label4, "label4");
            this.label4.AccessibleDescription = null;
            this.label4.AccessibleName = null;
            this.label4.Name = "label4";

            // $this
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.HighButt);
            this.Controls.Add(this.NormButt);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.LowButt);
            this.Controls.Add(this.OKButt);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ResultRowAccent";
            this.ShowIcon = false;
			
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button OKButt;
        private System.Windows.Forms.Button LowButt;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button NormButt;
        private System.Windows.Forms.Button HighButt;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
    }
}
