namespace Amino
{
    partial class AutoDetectDevicesForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AutoDetectDevicesForm));
            this.OKButt = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.AminoValueLBL = new System.Windows.Forms.Label();
            this.PumpValueLBL = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.AutosamplerValueLBL = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.AutosamplerStatePB = new System.Windows.Forms.PictureBox();
            this.PumpStatePB = new System.Windows.Forms.PictureBox();
            this.AminoStatePB = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.AutosamplerStatePB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PumpStatePB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AminoStatePB)).BeginInit();
            this.SuspendLayout();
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
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Font = null;
            this.label1.Name = "label1";
            // 
            // AminoValueLBL
            // 
            this.AminoValueLBL.AccessibleDescription = null;
            this.AminoValueLBL.AccessibleName = null;
            resources.ApplyResources(this.AminoValueLBL, "AminoValueLBL");
            this.AminoValueLBL.Name = "AminoValueLBL";
            // 
            // PumpValueLBL
            // 
            this.PumpValueLBL.AccessibleDescription = null;
            this.PumpValueLBL.AccessibleName = null;
            resources.ApplyResources(this.PumpValueLBL, "PumpValueLBL");
            this.PumpValueLBL.Name = "PumpValueLBL";
            // 
            // label4
            // 
            this.label4.AccessibleDescription = null;
            this.label4.AccessibleName = null;
            resources.ApplyResources(this.label4, "label4");
            this.label4.Font = null;
            this.label4.Name = "label4";
            // 
            // AutosamplerValueLBL
            // 
            this.AutosamplerValueLBL.AccessibleDescription = null;
            this.AutosamplerValueLBL.AccessibleName = null;
            resources.ApplyResources(this.AutosamplerValueLBL, "AutosamplerValueLBL");
            this.AutosamplerValueLBL.Name = "AutosamplerValueLBL";
            // 
            // label6
            // 
            this.label6.AccessibleDescription = null;
            this.label6.AccessibleName = null;
            resources.ApplyResources(this.label6, "label6");
            this.label6.Font = null;
            this.label6.Name = "label6";
            // 
            // AutosamplerStatePB
            // 
            this.AutosamplerStatePB.AccessibleDescription = null;
            this.AutosamplerStatePB.AccessibleName = null;
            resources.ApplyResources(this.AutosamplerStatePB, "AutosamplerStatePB");
            this.AutosamplerStatePB.BackgroundImage = null;
            this.AutosamplerStatePB.Font = null;
            this.AutosamplerStatePB.ImageLocation = null;
            this.AutosamplerStatePB.Name = "AutosamplerStatePB";
            this.AutosamplerStatePB.TabStop = false;
            // 
            // PumpStatePB
            // 
            this.PumpStatePB.AccessibleDescription = null;
            this.PumpStatePB.AccessibleName = null;
            resources.ApplyResources(this.PumpStatePB, "PumpStatePB");
            this.PumpStatePB.BackgroundImage = null;
            this.PumpStatePB.Font = null;
            this.PumpStatePB.ImageLocation = null;
            this.PumpStatePB.Name = "PumpStatePB";
            this.PumpStatePB.TabStop = false;
            // 
            // AminoStatePB
            // 
            this.AminoStatePB.AccessibleDescription = null;
            this.AminoStatePB.AccessibleName = null;
            resources.ApplyResources(this.AminoStatePB, "AminoStatePB");
            this.AminoStatePB.BackgroundImage = null;
            this.AminoStatePB.Font = null;
            this.AminoStatePB.ImageLocation = null;
            this.AminoStatePB.Name = "AminoStatePB";
            this.AminoStatePB.TabStop = false;
            // 
            // AutoDetectDevicesForm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.AutosamplerStatePB);
            this.Controls.Add(this.PumpStatePB);
            this.Controls.Add(this.AutosamplerValueLBL);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.PumpValueLBL);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.AminoStatePB);
            this.Controls.Add(this.AminoValueLBL);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.OKButt);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AutoDetectDevicesForm";
            this.Shown += new System.EventHandler(this.OnShown);
            ((System.ComponentModel.ISupportInitialize)(this.AutosamplerStatePB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PumpStatePB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AminoStatePB)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button OKButt;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label AminoValueLBL;
        private System.Windows.Forms.PictureBox AminoStatePB;
        private System.Windows.Forms.Label PumpValueLBL;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label AutosamplerValueLBL;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.PictureBox PumpStatePB;
        private System.Windows.Forms.PictureBox AutosamplerStatePB;
    }
}
