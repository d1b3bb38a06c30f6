/*
 * Panel with one numeric field for a slope width, read and written as a float through SlopeWidt.
 * The field shows three decimals, and its limits come from the designer code.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ChrReprocess2
{
    public class TransformationSlopeWidth : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown SlopeWidthNUD;
        private System.Windows.Forms.Label label1;

        public TransformationSlopeWidth()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The setter converts the value to decimal. NumericUpDown throws
        /// ArgumentOutOfRangeException for values outside the field's Minimum and Maximum.
        /// </summary>
        public float SlopeWidt
        {
            get
            {
                return (float)SlopeWidthNUD.Value;
            }
            set
            {
                SlopeWidthNUD.Value = (decimal)value;
            }
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TransformationSlopeWidth));
            this.label2 = new System.Windows.Forms.Label();
            this.SlopeWidthNUD = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.SlopeWidthNUD)).BeginInit();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AccessibleDescription = null;
            this.label2.AccessibleName = null;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Font = null;
            this.label2.Name = "label2";
            // 
            // SlopeWidthNUD
            // 
            this.SlopeWidthNUD.AccessibleDescription = null;
            this.SlopeWidthNUD.AccessibleName = null;
            resources.ApplyResources(this.SlopeWidthNUD, "SlopeWidthNUD");
            this.SlopeWidthNUD.DecimalPlaces = 3;
            this.SlopeWidthNUD.Font = null;
            this.SlopeWidthNUD.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.SlopeWidthNUD.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.SlopeWidthNUD.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.SlopeWidthNUD.Name = "SlopeWidthNUD";
            this.SlopeWidthNUD.Value = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Font = null;
            this.label1.Name = "label1";
            // 
            // TransformationSlopeWidth
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.SlopeWidthNUD);
            this.Controls.Add(this.label1);
            this.Font = null;
            this.Name = "TransformationSlopeWidth";
            ((System.ComponentModel.ISupportInitialize)(this.SlopeWidthNUD)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
