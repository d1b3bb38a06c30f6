namespace QuasaLix
{
    partial class OnlineTextPropertie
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OnlineTextPropertie));
            this.FontCB = new System.Windows.Forms.ComboBox();
            this.FontSizeCB = new System.Windows.Forms.ComboBox();
            this.OptionsTS = new System.Windows.Forms.ToolStrip();
            this.BoldTS = new System.Windows.Forms.ToolStripButton();
            this.ItalicTS = new System.Windows.Forms.ToolStripButton();
            this.UnderlineTS = new System.Windows.Forms.ToolStripButton();
            this.Sperataror1 = new System.Windows.Forms.ToolStripLabel();
            this.ForeColorTS = new System.Windows.Forms.ToolStripButton();
            this.BackColorTS = new System.Windows.Forms.ToolStripButton();
            this.Serperator2 = new System.Windows.Forms.ToolStripLabel();
            this.AligmentLeftTS = new System.Windows.Forms.ToolStripButton();
            this.AlimentCenterTS = new System.Windows.Forms.ToolStripButton();
            this.AligmnetRightTS = new System.Windows.Forms.ToolStripButton();
            this.OptionsTS.SuspendLayout();
            this.SuspendLayout();
            // 
            // FontCB
            // 
            this.FontCB.FormattingEnabled = true;
            this.FontCB.Location = new System.Drawing.Point(17, 11);
            this.FontCB.Name = "FontCB";
            this.FontCB.Size = new System.Drawing.Size(153, 21);
            this.FontCB.TabIndex = 0;
            // 
            // FontSizeCB
            // 
            this.FontSizeCB.FormattingEnabled = true;
            this.FontSizeCB.Items.AddRange(new object[] {
            "8",
            "9",
            "10",
            "11",
            "12",
            "14",
            "16",
            "18",
            "20",
            "22",
            "24",
            "26",
            "28",
            "36",
            "48",
            "72"});
            this.FontSizeCB.Location = new System.Drawing.Point(185, 11);
            this.FontSizeCB.Name = "FontSizeCB";
            this.FontSizeCB.Size = new System.Drawing.Size(47, 21);
            this.FontSizeCB.TabIndex = 1;
            // 
            // OptionsTS
            // 
            this.OptionsTS.BackColor = System.Drawing.Color.Transparent;
            this.OptionsTS.Dock = System.Windows.Forms.DockStyle.None;
            this.OptionsTS.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.OptionsTS.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.BoldTS,
            this.ItalicTS,
            this.UnderlineTS,
            this.Sperataror1,
            this.ForeColorTS,
            this.BackColorTS,
            this.Serperator2,
            this.AligmentLeftTS,
            this.AlimentCenterTS,
            this.AligmnetRightTS});
            this.OptionsTS.Location = new System.Drawing.Point(17, 35);
            this.OptionsTS.Name = "OptionsTS";
            this.OptionsTS.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.OptionsTS.Size = new System.Drawing.Size(250, 25);
            this.OptionsTS.TabIndex = 2;
            this.OptionsTS.Text = "toolStrip1";
            // 
            // BoldTS
            // 
            this.BoldTS.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.BoldTS.Image = ((System.Drawing.Image)(resources.GetObject("BoldTS.Image")));
            this.BoldTS.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.BoldTS.Name = "BoldTS";
            this.BoldTS.Size = new System.Drawing.Size(23, 22);
            this.BoldTS.Text = "toolStripButton1";
            // 
            // ItalicTS
            // 
            this.ItalicTS.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ItalicTS.Image = ((System.Drawing.Image)(resources.GetObject("ItalicTS.Image")));
            this.ItalicTS.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ItalicTS.Name = "ItalicTS";
            this.ItalicTS.Size = new System.Drawing.Size(23, 22);
            this.ItalicTS.Text = "toolStripButton2";
            // 
            // UnderlineTS
            // 
            this.UnderlineTS.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.UnderlineTS.Image = ((System.Drawing.Image)(resources.GetObject("UnderlineTS.Image")));
            this.UnderlineTS.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.UnderlineTS.Name = "UnderlineTS";
            this.UnderlineTS.Size = new System.Drawing.Size(23, 22);
            this.UnderlineTS.Text = "toolStripButton3";
            // 
            // Sperataror1
            // 
            this.Sperataror1.Name = "Sperataror1";
            this.Sperataror1.Size = new System.Drawing.Size(16, 22);
            this.Sperataror1.Text = "   ";
            // 
            // ForeColorTS
            // 
            this.ForeColorTS.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ForeColorTS.Image = ((System.Drawing.Image)(resources.GetObject("ForeColorTS.Image")));
            this.ForeColorTS.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ForeColorTS.Name = "ForeColorTS";
            this.ForeColorTS.Size = new System.Drawing.Size(23, 22);
            this.ForeColorTS.Text = "toolStripButton4";
            // 
            // BackColorTS
            // 
            this.BackColorTS.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.BackColorTS.Image = ((System.Drawing.Image)(resources.GetObject("BackColorTS.Image")));
            this.BackColorTS.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.BackColorTS.Name = "BackColorTS";
            this.BackColorTS.Size = new System.Drawing.Size(23, 22);
            this.BackColorTS.Text = "toolStripButton5";
            // 
            // Serperator2
            // 
            this.Serperator2.Name = "Serperator2";
            this.Serperator2.Size = new System.Drawing.Size(16, 22);
            this.Serperator2.Text = "   ";
            // 
            // AligmentLeftTS
            // 
            this.AligmentLeftTS.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.AligmentLeftTS.Image = ((System.Drawing.Image)(resources.GetObject("AligmentLeftTS.Image")));
            this.AligmentLeftTS.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.AligmentLeftTS.Name = "AligmentLeftTS";
            this.AligmentLeftTS.Size = new System.Drawing.Size(23, 22);
            this.AligmentLeftTS.Text = "toolStripButton6";
            // 
            // AlimentCenterTS
            // 
            this.AlimentCenterTS.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.AlimentCenterTS.Image = ((System.Drawing.Image)(resources.GetObject("AlimentCenterTS.Image")));
            this.AlimentCenterTS.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.AlimentCenterTS.Name = "AlimentCenterTS";
            this.AlimentCenterTS.Size = new System.Drawing.Size(23, 22);
            this.AlimentCenterTS.Text = "toolStripButton7";
            // 
            // AligmnetRightTS
            // 
            this.AligmnetRightTS.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.AligmnetRightTS.Image = ((System.Drawing.Image)(resources.GetObject("AligmnetRightTS.Image")));
            this.AligmnetRightTS.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.AligmnetRightTS.Name = "AligmnetRightTS";
            this.AligmnetRightTS.Size = new System.Drawing.Size(23, 22);
            this.AligmnetRightTS.Text = "toolStripButton8";
            // 
            // OnlineTextPropertie
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.OptionsTS);
            this.Controls.Add(this.FontSizeCB);
            this.Controls.Add(this.FontCB);
            this.Name = "OnlineTextPropertie";
            this.Size = new System.Drawing.Size(267, 75);
            this.Load += new System.EventHandler(this.OnlineTextPropertie_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaint);
            this.OptionsTS.ResumeLayout(false);
            this.OptionsTS.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ComboBox FontCB;
        private System.Windows.Forms.ComboBox FontSizeCB;
        private System.Windows.Forms.ToolStrip OptionsTS;
        private System.Windows.Forms.ToolStripButton BoldTS;
        private System.Windows.Forms.ToolStripButton ItalicTS;
        private System.Windows.Forms.ToolStripButton UnderlineTS;
        private System.Windows.Forms.ToolStripLabel Sperataror1;
        private System.Windows.Forms.ToolStripButton ForeColorTS;
        private System.Windows.Forms.ToolStripButton BackColorTS;
        private System.Windows.Forms.ToolStripLabel Serperator2;
        private System.Windows.Forms.ToolStripButton AligmentLeftTS;
        private System.Windows.Forms.ToolStripButton AlimentCenterTS;
        private System.Windows.Forms.ToolStripButton AligmnetRightTS;
    }
}
