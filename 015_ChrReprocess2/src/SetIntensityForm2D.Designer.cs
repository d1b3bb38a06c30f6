namespace ChrReprocess2
{
    partial class SetIntensityForm2D
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetIntensityForm2D));
            this.txtMaxZ = new System.Windows.Forms.TextBox();
            this.txtMinZ = new System.Windows.Forms.TextBox();
            this.txtMinX = new System.Windows.Forms.TextBox();
            this.txtMaxX = new System.Windows.Forms.TextBox();
            this.gbIntensity = new System.Windows.Forms.GroupBox();
            this.lblMaxX = new System.Windows.Forms.Label();
            this.lblMinX = new System.Windows.Forms.Label();
            this.lblMinZ = new System.Windows.Forms.Label();
            this.lblMaxZ = new System.Windows.Forms.Label();
            this.ButtonOK = new System.Windows.Forms.Button();
            this.IntensityGB = new System.Windows.Forms.GroupBox();
            this.SpectrumMaxEB = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.SpectrumMinEB = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.SpectrumHeaderLBL = new System.Windows.Forms.Label();
            this.ChromatogramMaxEB = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.ChromatogramMinEB = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.PlotMaxEB = new System.Windows.Forms.TextBox();
            this.ChromatogramHeaderLBL = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.PlotMinEB = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.ConsistentMaxEB = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.PlotHeaderLBL = new System.Windows.Forms.Label();
            this.ConsistentMinEB = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.SeperateScalingRB = new System.Windows.Forms.RadioButton();
            this.ConsistentScaleRB = new System.Windows.Forms.RadioButton();
            this.gbIntensity.SuspendLayout();
            this.IntensityGB.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtMaxZ
            // 
            resources.ApplyResources(this.txtMaxZ, "txtMaxZ");
            this.txtMaxZ.Name = "txtMaxZ";
            // 
            // txtMinZ
            // 
            resources.ApplyResources(this.txtMinZ, "txtMinZ");
            this.txtMinZ.Name = "txtMinZ";
            // 
            // txtMinX
            // 
            resources.ApplyResources(this.txtMinX, "txtMinX");
            this.txtMinX.Name = "txtMinX";
            // 
            // txtMaxX
            // 
            resources.ApplyResources(this.txtMaxX, "txtMaxX");
            this.txtMaxX.Name = "txtMaxX";
            // 
            // gbIntensity
            // 
            this.gbIntensity.BackColor = System.Drawing.Color.Transparent;
            this.gbIntensity.Controls.Add(this.lblMaxX);
            this.gbIntensity.Controls.Add(this.lblMinX);
            this.gbIntensity.Controls.Add(this.lblMinZ);
            this.gbIntensity.Controls.Add(this.lblMaxZ);
            this.gbIntensity.Controls.Add(this.txtMaxX);
            this.gbIntensity.Controls.Add(this.txtMinX);
            this.gbIntensity.Controls.Add(this.txtMinZ);
            this.gbIntensity.Controls.Add(this.txtMaxZ);
            resources.ApplyResources(this.gbIntensity, "gbIntensity");
            this.gbIntensity.Name = "gbIntensity";
            this.gbIntensity.TabStop = false;
            // 
            // lblMaxX
            // 
            resources.ApplyResources(this.lblMaxX, "lblMaxX");
            this.lblMaxX.Name = "lblMaxX";
            // 
            // lblMinX
            // 
            resources.ApplyResources(this.lblMinX, "lblMinX");
            this.lblMinX.Name = "lblMinX";
            // 
            // lblMinZ
            // 
            resources.ApplyResources(this.lblMinZ, "lblMinZ");
            this.lblMinZ.Name = "lblMinZ";
            // 
            // lblMaxZ
            // 
            resources.ApplyResources(this.lblMaxZ, "lblMaxZ");
            this.lblMaxZ.Name = "lblMaxZ";
            // 
            // ButtonOK
            // 
            resources.ApplyResources(this.ButtonOK, "ButtonOK");
            this.ButtonOK.Name = "ButtonOK";
            this.ButtonOK.UseVisualStyleBackColor = true;
            this.ButtonOK.Click += new System.EventHandler(this.OnClickButtonOk);
            // 
            // IntensityGB
            // 
            this.IntensityGB.Controls.Add(this.SpectrumMaxEB);
            this.IntensityGB.Controls.Add(this.label14);
            this.IntensityGB.Controls.Add(this.SpectrumMinEB);
            this.IntensityGB.Controls.Add(this.label15);
            this.IntensityGB.Controls.Add(this.SpectrumHeaderLBL);
            this.IntensityGB.Controls.Add(this.ChromatogramMaxEB);
            this.IntensityGB.Controls.Add(this.label12);
            this.IntensityGB.Controls.Add(this.ChromatogramMinEB);
            this.IntensityGB.Controls.Add(this.label13);
            this.IntensityGB.Controls.Add(this.PlotMaxEB);
            this.IntensityGB.Controls.Add(this.ChromatogramHeaderLBL);
            this.IntensityGB.Controls.Add(this.label10);
            this.IntensityGB.Controls.Add(this.PlotMinEB);
            this.IntensityGB.Controls.Add(this.label11);
            this.IntensityGB.Controls.Add(this.ConsistentMaxEB);
            this.IntensityGB.Controls.Add(this.label6);
            this.IntensityGB.Controls.Add(this.PlotHeaderLBL);
            this.IntensityGB.Controls.Add(this.ConsistentMinEB);
            this.IntensityGB.Controls.Add(this.label5);
            this.IntensityGB.Controls.Add(this.SeperateScalingRB);
            this.IntensityGB.Controls.Add(this.ConsistentScaleRB);
            resources.ApplyResources(this.IntensityGB, "IntensityGB");
            this.IntensityGB.Name = "IntensityGB";
            this.IntensityGB.TabStop = false;
            // 
            // SpectrumMaxEB
            // 
            resources.ApplyResources(this.SpectrumMaxEB, "SpectrumMaxEB");
            this.SpectrumMaxEB.Name = "SpectrumMaxEB";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // SpectrumMinEB
            // 
            resources.ApplyResources(this.SpectrumMinEB, "SpectrumMinEB");
            this.SpectrumMinEB.Name = "SpectrumMinEB";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // SpectrumHeaderLBL
            // 
            resources.ApplyResources(this.SpectrumHeaderLBL, "SpectrumHeaderLBL");
            this.SpectrumHeaderLBL.Name = "SpectrumHeaderLBL";
            // 
            // ChromatogramMaxEB
            // 
            resources.ApplyResources(this.ChromatogramMaxEB, "ChromatogramMaxEB");
            this.ChromatogramMaxEB.Name = "ChromatogramMaxEB";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // ChromatogramMinEB
            // 
            resources.ApplyResources(this.ChromatogramMinEB, "ChromatogramMinEB");
            this.ChromatogramMinEB.Name = "ChromatogramMinEB";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // PlotMaxEB
            // 
            resources.ApplyResources(this.PlotMaxEB, "PlotMaxEB");
            this.PlotMaxEB.Name = "PlotMaxEB";
            // 
            // ChromatogramHeaderLBL
            // 
            resources.ApplyResources(this.ChromatogramHeaderLBL, "ChromatogramHeaderLBL");
            this.ChromatogramHeaderLBL.Name = "ChromatogramHeaderLBL";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // PlotMinEB
            // 
            resources.ApplyResources(this.PlotMinEB, "PlotMinEB");
            this.PlotMinEB.Name = "PlotMinEB";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // ConsistentMaxEB
            // 
            resources.ApplyResources(this.ConsistentMaxEB, "ConsistentMaxEB");
            this.ConsistentMaxEB.Name = "ConsistentMaxEB";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // PlotHeaderLBL
            // 
            resources.ApplyResources(this.PlotHeaderLBL, "PlotHeaderLBL");
            this.PlotHeaderLBL.Name = "PlotHeaderLBL";
            // 
            // ConsistentMinEB
            // 
            resources.ApplyResources(this.ConsistentMinEB, "ConsistentMinEB");
            this.ConsistentMinEB.Name = "ConsistentMinEB";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // SeperateScalingRB
            // 
            resources.ApplyResources(this.SeperateScalingRB, "SeperateScalingRB");
            this.SeperateScalingRB.Name = "SeperateScalingRB";
            this.SeperateScalingRB.TabStop = true;
            this.SeperateScalingRB.UseVisualStyleBackColor = true;
            this.SeperateScalingRB.CheckedChanged += new System.EventHandler(this.OnScalingModeChanged);
            // 
            // ConsistentScaleRB
            // 
            resources.ApplyResources(this.ConsistentScaleRB, "ConsistentScaleRB");
            this.ConsistentScaleRB.Name = "ConsistentScaleRB";
            this.ConsistentScaleRB.TabStop = true;
            this.ConsistentScaleRB.UseVisualStyleBackColor = true;
            this.ConsistentScaleRB.CheckedChanged += new System.EventHandler(this.OnScalingModeChanged);
            // 
            // SetIntensityForm2D
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.IntensityGB);
            this.Controls.Add(this.ButtonOK);
            this.Controls.Add(this.gbIntensity);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetIntensityForm2D";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaint);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnClosing);
            this.gbIntensity.ResumeLayout(false);
            this.gbIntensity.PerformLayout();
            this.IntensityGB.ResumeLayout(false);
            this.IntensityGB.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TextBox txtMaxZ;
        private System.Windows.Forms.TextBox txtMinZ;
        private System.Windows.Forms.TextBox txtMinX;
        private System.Windows.Forms.TextBox txtMaxX;
        private System.Windows.Forms.GroupBox gbIntensity;
        private System.Windows.Forms.Label lblMaxZ;
        private System.Windows.Forms.Label lblMaxX;
        private System.Windows.Forms.Label lblMinX;
        private System.Windows.Forms.Label lblMinZ;
        private System.Windows.Forms.Button ButtonOK;
        private System.Windows.Forms.GroupBox IntensityGB;
        private System.Windows.Forms.TextBox ConsistentMinEB;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.RadioButton SeperateScalingRB;
        private System.Windows.Forms.RadioButton ConsistentScaleRB;
        private System.Windows.Forms.TextBox ConsistentMaxEB;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox SpectrumMaxEB;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox SpectrumMinEB;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label SpectrumHeaderLBL;
        private System.Windows.Forms.TextBox ChromatogramMaxEB;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox ChromatogramMinEB;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox PlotMaxEB;
        private System.Windows.Forms.Label ChromatogramHeaderLBL;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox PlotMinEB;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label PlotHeaderLBL;
    }
}
