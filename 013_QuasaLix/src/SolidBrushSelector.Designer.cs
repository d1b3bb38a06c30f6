using System.Drawing;
using System.Windows.Forms;

namespace QuasaLix
{
    partial class SolidBrushSelector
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolidBrushSelector));
            this.CaptionLBL = new System.Windows.Forms.Label();
            this.ColorButton = new System.Windows.Forms.Button();
            this.SelColLabel = new System.Windows.Forms.Label();
            this.TransparentLBL = new System.Windows.Forms.Label();
            this.TransparentNUD = new System.Windows.Forms.NumericUpDown();
            this.PercentLBL = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.TransparentNUD)).BeginInit();
            this.SuspendLayout();
            // 
            // CaptionLBL
            // 
            this.CaptionLBL.AccessibleDescription = null;
            this.CaptionLBL.AccessibleName = null;
            resources.ApplyResources(this.CaptionLBL, "CaptionLBL");
            this.CaptionLBL.Name = "CaptionLBL";
            // 
            // ColorButton
            // 
            this.ColorButton.AccessibleDescription = null;
            this.ColorButton.AccessibleName = null;
            resources.ApplyResources(this.ColorButton, "ColorButton");
            this.ColorButton.BackgroundImage = null;
            this.ColorButton.Font = null;
            this.ColorButton.Name = "ColorButton";
            this.ColorButton.UseVisualStyleBackColor = true;
            this.ColorButton.Click += new System.EventHandler(this.OnColorButtonClicked);
            // 
            // SelColLabel
            // 
            this.SelColLabel.AccessibleDescription = null;
            this.SelColLabel.AccessibleName = null;
            resources.ApplyResources(this.SelColLabel, "SelColLabel");
            this.SelColLabel.Font = null;
            this.SelColLabel.Name = "SelColLabel";
            // 
            // TransparentLBL
            // 
            this.TransparentLBL.AccessibleDescription = null;
            this.TransparentLBL.AccessibleName = null;
            resources.ApplyResources(this.TransparentLBL, "TransparentLBL");
            this.TransparentLBL.Font = null;
            this.TransparentLBL.Name = "TransparentLBL";
            // 
            // TransparentNUD
            // 
            this.TransparentNUD.AccessibleDescription = null;
            this.TransparentNUD.AccessibleName = null;
            resources.ApplyResources(this.TransparentNUD, "TransparentNUD");
            this.TransparentNUD.DecimalPlaces = 1;
            this.TransparentNUD.Font = null;
            this.TransparentNUD.Name = "TransparentNUD";
            // 
            // PercentLBL
            // 
            this.PercentLBL.AccessibleDescription = null;
            this.PercentLBL.AccessibleName = null;
            resources.ApplyResources(this.PercentLBL, "PercentLBL");
            this.PercentLBL.Font = null;
            this.PercentLBL.Name = "PercentLBL";
            // 
            // SolidBrushSelector
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImage = null;
            this.Controls.Add(this.PercentLBL);
            this.Controls.Add(this.TransparentNUD);
            this.Controls.Add(this.TransparentLBL);
            this.Controls.Add(this.SelColLabel);
            this.Controls.Add(this.ColorButton);
            this.Controls.Add(this.CaptionLBL);
            this.Font = null;
            this.Name = "SolidBrushSelector";
            ((System.ComponentModel.ISupportInitialize)(this.TransparentNUD)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private Label CaptionLBL;
        private Button ColorButton;
        private Label SelColLabel;
        private Label TransparentLBL;
        private NumericUpDown TransparentNUD;
        private Label PercentLBL;

    }
}
