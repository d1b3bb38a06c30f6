namespace JetStreamV22B
{
    partial class DriverGUI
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
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.PortNUD = new System.Windows.Forms.NumericUpDown();
            this.PortLBL = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PortNUD)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::JetStreamV22B.Images.JetStream;
            this.pictureBox1.Location = new System.Drawing.Point(13, 2);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(61, 64);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            // 
            // PortNUD
            // 
            this.PortNUD.Location = new System.Drawing.Point(131, 10);
            this.PortNUD.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.PortNUD.Name = "PortNUD";
            this.PortNUD.Size = new System.Drawing.Size(58, 20);
            this.PortNUD.TabIndex = 1;
            this.PortNUD.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // PortLBL
            // 
            this.PortLBL.AutoSize = true;
            this.PortLBL.Location = new System.Drawing.Point(93, 13);
            this.PortLBL.Name = "PortLBL";
            this.PortLBL.Size = new System.Drawing.Size(29, 13);
            this.PortLBL.TabIndex = 0;
            this.PortLBL.Text = "Port:";
            // 
            // DriverGUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.PortNUD);
            this.Controls.Add(this.PortLBL);
            this.Name = "DriverGUI";
            this.Size = new System.Drawing.Size(215, 67);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PortNUD)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.NumericUpDown PortNUD;
        private System.Windows.Forms.Label PortLBL;
    }
}
