/*
 * Wraps a label and a numeric up-down so the user can enter one factor, read and written as a
 * float through Factor; designer settings give five decimal places, a range of -100000 to 100000
 * and a default of 1.
 */
namespace ChrReprocess2
{
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.IO.Ports;

    /// <summary>
    /// Lets the user enter a transformation factor
    /// </summary>
    public class TransformationFactorControl : UserControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label FactorLBL;
        private System.Windows.Forms.NumericUpDown FactorNUD;

        public TransformationFactorControl()
        {
            InitializeComponent();
        }

        public float Factor
        {
            // The decimal value is narrowed to float, so a five-decimal entry may not be exactly
            // representable.
            get { return (float)FactorNUD.Value; }
            // Values outside the up-down's Minimum and Maximum make this setter throw instead of
            // clamping.
            set { FactorNUD.Value = (decimal)value; }
        }       

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TransformationFactorControl));
            this.FactorLBL = new System.Windows.Forms.Label();
            this.FactorNUD = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.FactorNUD)).BeginInit();
            this.SuspendLayout();
            // 
            // FactorLBL
            // 
            this.FactorLBL.AccessibleDescription = null;
            this.FactorLBL.AccessibleName = null;
            resources.ApplyResources(this.FactorLBL, "FactorLBL");
            this.FactorLBL.Font = null;
            this.FactorLBL.Name = "FactorLBL";
            // 
            // FactorNUD
            // 
            this.FactorNUD.AccessibleDescription = null;
            this.FactorNUD.AccessibleName = null;
            resources.ApplyResources(this.FactorNUD, "FactorNUD");
            this.FactorNUD.DecimalPlaces = 5;
            this.FactorNUD.Font = null;
            this.FactorNUD.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.FactorNUD.Minimum = new decimal(new int[] { 100000, 0, 0, -2147483648 });
            this.FactorNUD.Name = "FactorNUD";
            this.FactorNUD.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // TransformationFactorControl
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.FactorNUD);
            this.Controls.Add(this.FactorLBL);
            this.Font = null;
            this.Name = "TransformationFactorControl";
            ((System.ComponentModel.ISupportInitialize)(this.FactorNUD)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
