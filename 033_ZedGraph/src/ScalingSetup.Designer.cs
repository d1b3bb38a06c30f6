#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace ZedGraph {

    /// <summary>
    /// Dialog for setting the intensity and time axis scaling.
    /// </summary>
    public class ScalingSetup : Form {
        private bool _bIncludeXScaling;
        private IContainer components;
        private PictureBox ScalingImagePB;
        private NumericUpDown MaxNUD;
        private System.Windows.Forms.Label MaxLBL;
        private System.Windows.Forms.Label MinLBL;
        private NumericUpDown MinNUD;
        private Button OKButt;
        private NumericUpDown XMaxNUD;
        private NumericUpDown XMinNUD;
        private System.Windows.Forms.Label XMinLabel;
        private System.Windows.Forms.Label XMaxLabel;

        protected override void Dispose( bool disposing ) {
            if( disposing && components != null ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ScalingSetup));
            this.MaxNUD = new System.Windows.Forms.NumericUpDown();
            this.MaxLBL = new System.Windows.Forms.Label();
            this.MinLBL = new System.Windows.Forms.Label();
            this.MinNUD = new System.Windows.Forms.NumericUpDown();
            this.OKButt = new System.Windows.Forms.Button();
            this.ScalingImagePB = new System.Windows.Forms.PictureBox();
            this.XMaxNUD = new System.Windows.Forms.NumericUpDown();
            this.XMinNUD = new System.Windows.Forms.NumericUpDown();
            this.XMinLabel = new System.Windows.Forms.Label();
            this.XMaxLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.MaxNUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MinNUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ScalingImagePB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.XMaxNUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.XMinNUD)).BeginInit();
            this.SuspendLayout();
            // 
            // MaxNUD
            //
            this.MaxNUD.AccessibleDescription = null;
            this.MaxNUD.AccessibleName = null;
            resources.ApplyResources(this.MaxNUD, "MaxNUD");
            this.MaxNUD.DecimalPlaces = 3;
            this.MaxNUD.Font = null;
            this.MaxNUD.Increment = new Decimal(new int[] {
                                                              25,
                                                              0,
                                                              0,
                                                              0});
            this.MaxNUD.Maximum = new decimal(new int[] {
                                                            1000000,
                                                            0,
                                                            0,
                                                            0});
            this.MaxNUD.Minimum = new Decimal(new int[] {
                                                            1000000,
                                                            0,
                                                            0,
                                                            -2147483648});
            this.MaxNUD.Name = "MaxNUD";
            // 
            // MaxLBL
            //
            this.MaxLBL.AccessibleDescription = null;
            this.MaxLBL.AccessibleName = null;
            resources.ApplyResources(this.MaxLBL, "MaxLBL");
            this.MaxLBL.Font = null;
            this.MaxLBL.Name = "MaxLBL";
            // 
            // MinLBL
            //
            this.MinLBL.AccessibleDescription = null;
            this.MinLBL.AccessibleName = null;
            resources.ApplyResources(this.MinLBL, "MinLBL");
            this.MinLBL.Font = null;
            this.MinLBL.Name = "MinLBL";
            // 
            // MinNUD
            //
            this.MinNUD.AccessibleDescription = null;
            this.MinNUD.AccessibleName = null;
            resources.ApplyResources(this.MinNUD, "MinNUD");
            this.MinNUD.DecimalPlaces = 3;
            this.MinNUD.Font = null;
            this.MinNUD.Increment = new Decimal(new int[] {
                                                            25,
                                                            0,
                                                            0,
                                                            0});
            this.MinNUD.Maximum = new decimal(new int[] {
                                                            1000000,
                                                            0,
                                                            0,
                                                            0});
            this.MinNUD.Minimum = new Decimal(new int[] {
                                                            1000000,
                                                            0,
                                                            0,
                                                            -2147483648});
            this.MinNUD.Name = "MinNUD";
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
            // ScalingImagePB
            //
            this.ScalingImagePB.AccessibleDescription = null;
            this.ScalingImagePB.AccessibleName = null;
            resources.ApplyResources(this.ScalingImagePB, "ScalingImagePB");
            this.ScalingImagePB.BackgroundImage = null;
            this.ScalingImagePB.Font = null;
            this.ScalingImagePB.Image = ChrVisual.Pictures.IntensityScaling;
            this.ScalingImagePB.ImageLocation = null;
            this.ScalingImagePB.Name = "ScalingImagePB";
            this.ScalingImagePB.TabStop = false;
            // 
            // XMaxNUD
            //
            this.XMaxNUD.AccessibleDescription = null;
            this.XMaxNUD.AccessibleName = null;
            resources.ApplyResources(this.XMaxNUD, "XMaxNUD");
            this.XMaxNUD.DecimalPlaces = 3;
            this.XMaxNUD.Font = null;
            this.XMaxNUD.Increment = new Decimal(new int[] {
                                                            5,
                                                            0,
                                                            0,
                                                            65536});
            this.XMaxNUD.Maximum = new decimal(new int[] {
                                                             1000000,
                                                             0,
                                                             0,
                                                             0});
            this.XMaxNUD.Minimum = new Decimal(new int[] {
                                                             1000000,
                                                             0,
                                                             0,
                                                             -2147483648});
            this.XMaxNUD.Name = "XMaxNUD";
            // 
            // XMinNUD
            //
            this.XMinNUD.AccessibleDescription = null;
            this.XMinNUD.AccessibleName = null;
            resources.ApplyResources(this.XMinNUD, "XMinNUD");
            this.XMinNUD.DecimalPlaces = 3;
            this.XMinNUD.Font = null;
            this.XMinNUD.Increment = new Decimal(new int[] {
                                                            5,
                                                            0,
                                                            0,
                                                            65536});
            this.XMinNUD.Maximum = new decimal(new int[] {
                                                             1000000,
                                                             0,
                                                             0,
                                                             0});
            this.XMinNUD.Minimum = new Decimal(new int[] {
                                                             1000000,
                                                             0,
                                                             0,
                                                             -2147483648});
            this.XMinNUD.Name = "XMinNUD";
            // 
            // XMinLabel
            //
            this.XMinLabel.AccessibleDescription = null;
            this.XMinLabel.AccessibleName = null;
            resources.ApplyResources(this.XMinLabel, "XMinLabel");
            this.XMinLabel.Font = null;
            this.XMinLabel.Name = "XMinLabel";
            // 
            // XMaxLabel
            //
            this.XMaxLabel.AccessibleDescription = null;
            this.XMaxLabel.AccessibleName = null;
            resources.ApplyResources(this.XMaxLabel, "XMaxLabel");
            this.XMaxLabel.Font = null;
            this.XMaxLabel.Name = "XMaxLabel";
            // 
            // ScalingSetup
            //
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.XMaxLabel);
            this.Controls.Add(this.XMinLabel);
            this.Controls.Add(this.XMinNUD);
            this.Controls.Add(this.XMaxNUD);
            this.Controls.Add(this.OKButt);
            this.Controls.Add(this.MinLBL);
            this.Controls.Add(this.MinNUD);
            this.Controls.Add(this.MaxLBL);
            this.Controls.Add(this.MaxNUD);
            this.Controls.Add(this.ScalingImagePB);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ScalingSetup";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.MaxNUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MinNUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ScalingImagePB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.XMaxNUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.XMinNUD)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
		}

		
#region Constructors
        /// <summary>
        /// Initializes the window
        /// </summary>
        public ScalingSetup() {
            InitializeComponent();
        
			this._bIncludeXScaling = true;
            
            IncludeXScaling = false;

			//AcceptButton
            AcceptButton = OKButt;
			AcceptButton.DialogResult = DialogResult.OK;
        }
#endregion

#region Properties
        /// <summary>
        /// Determines the visibility of the X axis scaling components.
        /// </summary>
        public bool IncludeXScaling {
            get {
                return this._bIncludeXScaling;
            }

            set {
                if( this._bIncludeXScaling != value ) {
                    this._bIncludeXScaling = value;

                    if( this._bIncludeXScaling == true ) {
                        // Show the X axis scaling
                        this.XMinLabel.Visible = true;
                        this.XMaxLabel.Visible = true;
                        this.XMinNUD.Visible = true;
                        this.XMaxNUD.Visible = true;

                        this.Height += this.XMaxNUD.Bottom - this.XMinLabel.Top;
                    }
                    else {
                        // Hide the X axis scaling
                        this.XMinLabel.Visible = false;
                        this.XMaxLabel.Visible = false;
                        this.XMinNUD.Visible = false;
                        this.XMaxNUD.Visible = false;

                        this.Height -= this.XMaxNUD.Bottom - this.XMinLabel.Top;
                    }
                }
            }
        }
        /// <summary>
        /// The minimum intensity scale value to display
        /// </summary>
        public float MinIntensity {
            get { return (float)this.MinNUD.Value; }
            set { this.MinNUD.Value = (decimal)value; }
        }
        /// <summary>
        /// The maximum intensity scale value to display
        /// </summary>
        public float MaxIntensity {
            get { return (float)this.MaxNUD.Value; }
            set { this.MaxNUD.Value = (decimal)value; }
        }
        /// <summary>
        /// The minimum X-axis scale value to display
        /// </summary>
        public float MinTime {
            get { return (float)this.XMinNUD.Value; }
            set { this.XMinNUD.Value = (decimal)value; }
        }
        /// <summary>
        /// The maximum X-axis scale value to display
        /// </summary>
        public float MaxTime {
            get { return (float)this.XMaxNUD.Value; }
            set { this.XMaxNUD.Value = (decimal)value; }
        }
#endregion
    }
}
