namespace ChrReprocess2
{
    partial class SampleInfoViewControl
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SampleInfoViewControl));
            this.TitleLBL = new System.Windows.Forms.Label();
            this.IdentificationLBL = new System.Windows.Forms.Label();
            this.SampleIDLBL = new System.Windows.Forms.Label();
            this.InfoLBL = new System.Windows.Forms.Label();
            this.SampleIDValueLBL = new System.Windows.Forms.Label();
            this.InfoValueLBL = new System.Windows.Forms.TextBox();
            this.FactorValueLBL = new System.Windows.Forms.Label();
            this.FactorLBL = new System.Windows.Forms.Label();
            this.WeightValueLBL = new System.Windows.Forms.Label();
            this.WeightLBL = new System.Windows.Forms.Label();
            this.IntStdValueLBL = new System.Windows.Forms.Label();
            this.IntStdLBL = new System.Windows.Forms.Label();
            this.LevelLBL = new System.Windows.Forms.Label();
            this.LevelValueLBL = new System.Windows.Forms.Label();
            this.ResultOverView = new ChrReprocess2.ResultOverViewControl();
            this.SignationImage = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.SignationImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // TitleLBL
            // 
            resources.ApplyResources(this.TitleLBL, "TitleLBL");
            this.TitleLBL.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(111)))), ((int)(((byte)(179)))));
            this.TitleLBL.Name = "TitleLBL";
            // 
            // IdentificationLBL
            // 
            resources.ApplyResources(this.IdentificationLBL, "IdentificationLBL");
            this.IdentificationLBL.Name = "IdentificationLBL";
            // 
            // SampleIDLBL
            // 
            resources.ApplyResources(this.SampleIDLBL, "SampleIDLBL");
            this.SampleIDLBL.Name = "SampleIDLBL";
            // 
            // InfoLBL
            // 
            resources.ApplyResources(this.InfoLBL, "InfoLBL");
            this.InfoLBL.Name = "InfoLBL";
            // 
            // SampleIDValueLBL
            // 
            resources.ApplyResources(this.SampleIDValueLBL, "SampleIDValueLBL");
            this.SampleIDValueLBL.Name = "SampleIDValueLBL";
            // 
            // InfoValueLBL
            // 
            resources.ApplyResources(this.InfoValueLBL, "InfoValueLBL");
            this.InfoValueLBL.BackColor = System.Drawing.Color.White;
            this.InfoValueLBL.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.InfoValueLBL.Name = "InfoValueLBL";
            this.InfoValueLBL.ReadOnly = true;
            // 
            // FactorValueLBL
            // 
            resources.ApplyResources(this.FactorValueLBL, "FactorValueLBL");
            this.FactorValueLBL.Name = "FactorValueLBL";
            // 
            // FactorLBL
            // 
            resources.ApplyResources(this.FactorLBL, "FactorLBL");
            this.FactorLBL.Name = "FactorLBL";
            // 
            // WeightValueLBL
            // 
            resources.ApplyResources(this.WeightValueLBL, "WeightValueLBL");
            this.WeightValueLBL.Name = "WeightValueLBL";
            // 
            // WeightLBL
            // 
            resources.ApplyResources(this.WeightLBL, "WeightLBL");
            this.WeightLBL.Name = "WeightLBL";
            // 
            // IntStdValueLBL
            // 
            resources.ApplyResources(this.IntStdValueLBL, "IntStdValueLBL");
            this.IntStdValueLBL.Name = "IntStdValueLBL";
            // 
            // IntStdLBL
            // 
            resources.ApplyResources(this.IntStdLBL, "IntStdLBL");
            this.IntStdLBL.Name = "IntStdLBL";
            // 
            // LevelLBL
            // 
            resources.ApplyResources(this.LevelLBL, "LevelLBL");
            this.LevelLBL.Name = "LevelLBL";
            // 
            // LevelValueLBL
            // 
            resources.ApplyResources(this.LevelValueLBL, "LevelValueLBL");
            this.LevelValueLBL.Name = "LevelValueLBL";
            // 
            // ResultOverView
            // 
            resources.ApplyResources(this.ResultOverView, "ResultOverView");
            this.ResultOverView.Name = "ResultOverView";
            // 
            // SignationImage
            // 
            this.SignationImage.BackColor = System.Drawing.Color.Transparent;
            this.SignationImage.Image = global::ChrReprocess2.Properties.Resources.Signum;
            resources.ApplyResources(this.SignationImage, "SignationImage");
            this.SignationImage.Name = "SignationImage";
            this.SignationImage.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::ChrReprocess2.Properties.Resources.InfoVial;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // SampleInfoViewControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.SignationImage);
            this.Controls.Add(this.ResultOverView);
            this.Controls.Add(this.LevelValueLBL);
            this.Controls.Add(this.LevelLBL);
            this.Controls.Add(this.IntStdValueLBL);
            this.Controls.Add(this.IntStdLBL);
            this.Controls.Add(this.WeightValueLBL);
            this.Controls.Add(this.WeightLBL);
            this.Controls.Add(this.FactorValueLBL);
            this.Controls.Add(this.FactorLBL);
            this.Controls.Add(this.InfoValueLBL);
            this.Controls.Add(this.SampleIDValueLBL);
            this.Controls.Add(this.InfoLBL);
            this.Controls.Add(this.SampleIDLBL);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.IdentificationLBL);
            this.Controls.Add(this.TitleLBL);
            this.Name = "SampleInfoViewControl";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaint);
            ((System.ComponentModel.ISupportInitialize)(this.SignationImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.Label TitleLBL;
        private System.Windows.Forms.Label IdentificationLBL;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label SampleIDLBL;
        private System.Windows.Forms.Label InfoLBL;
        private System.Windows.Forms.Label SampleIDValueLBL;
        private System.Windows.Forms.TextBox InfoValueLBL;
        private System.Windows.Forms.Label FactorValueLBL;
        private System.Windows.Forms.Label FactorLBL;
        private System.Windows.Forms.Label WeightValueLBL;
        private System.Windows.Forms.Label WeightLBL;
        private System.Windows.Forms.Label IntStdValueLBL;
        private System.Windows.Forms.Label IntStdLBL;
        private System.Windows.Forms.Label LevelLBL;
        private System.Windows.Forms.Label LevelValueLBL;
        private ResultOverViewControl ResultOverView;
        private System.Windows.Forms.PictureBox SignationImage;
    }
}
