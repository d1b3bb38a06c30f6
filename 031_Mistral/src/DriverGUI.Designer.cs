using System.Windows.Forms;

namespace Mistral
{
    partial class DriverGUI 
    {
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
            this.SearchButton = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.PortNUD = new System.Windows.Forms.NumericUpDown();
            this.PortLBL = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PortNUD)).BeginInit();
            this.SuspendLayout();
            // 
            // SearchButton
            // 
            this.SearchButton.Location = new System.Drawing.Point(131, 36);
            this.SearchButton.Name = "SearchButton";
            this.SearchButton.Size = new System.Drawing.Size(58, 23);
            this.SearchButton.TabIndex = 7;
            this.SearchButton.Text = "Search";
            this.SearchButton.UseVisualStyleBackColor = true;
            this.SearchButton.Click += new System.EventHandler(this.SearchButton_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Mistral.Images.Mistral;
            this.pictureBox1.Location = new System.Drawing.Point(13, 2);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(61, 64);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 6;
            this.pictureBox1.TabStop = false;
            // 
            // PortNUD
            // 
            this.PortNUD.Location = new System.Drawing.Point(131, 10);
            this.PortNUD.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.PortNUD.Name = "PortNUD";
            this.PortNUD.Size = new System.Drawing.Size(58, 20);
            this.PortNUD.TabIndex = 5;
            this.PortNUD.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // PortLBL
            // 
            this.PortLBL.AutoSize = true;
            this.PortLBL.Location = new System.Drawing.Point(93, 13);
            this.PortLBL.Name = "PortLBL";
            this.PortLBL.Size = new System.Drawing.Size(29, 13);
            this.PortLBL.TabIndex = 4;
            this.PortLBL.Text = "Port:";
            // 
            // DriverGUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.SearchButton);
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

        #endregion

        private System.Windows.Forms.Button SearchButton;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.NumericUpDown PortNUD;
        private System.Windows.Forms.Label PortLBL;
    }
}
