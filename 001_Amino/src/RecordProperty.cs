/*
 * Presents recording options in a settings window: three on/off flags, a pressure factor and a
 * track number. The controls themselves are the only storage, and each property reads or writes
 * its control directly. Closing by the user or pressing OK only hides the window, so one instance
 * can be shown repeatedly and keeps its values between showings.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using System.Resources;
namespace Amino
{
    public class RecordProperty : System.Windows.Forms.Form {

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.CheckBox RecordPressureCB;
        private System.Windows.Forms.CheckBox RecordOvenCB;
        private System.Windows.Forms.CheckBox RecordTemperatureCB;
        private System.Windows.Forms.NumericUpDown PressureFactorNUD;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button OKButt;
        private System.Windows.Forms.Label label4;
        private NumericUpDown TrackNUD;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RecordProperty));
            this.RecordPressureCB = new System.Windows.Forms.CheckBox();
            this.RecordOvenCB = new System.Windows.Forms.CheckBox();
            this.RecordTemperatureCB = new System.Windows.Forms.CheckBox();
            this.PressureFactorNUD = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.OKButt = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.TrackNUD = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.PressureFactorNUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TrackNUD)).BeginInit();
            this.SuspendLayout();
            // 
            // RecordPressureCB
            // 
            resources.ApplyResources(this.RecordPressureCB, "RecordPressureCB");
            this.RecordPressureCB.Name = "RecordPressureCB";
            this.RecordPressureCB.UseVisualStyleBackColor = true;
            // 
            // RecordOvenCB
            // 
            resources.ApplyResources(this.RecordOvenCB, "RecordOvenCB");
            this.RecordOvenCB.Name = "RecordOvenCB";
            this.RecordOvenCB.UseVisualStyleBackColor = true;
            // 
            // RecordTemperatureCB
            // 
            resources.ApplyResources(this.RecordTemperatureCB, "RecordTemperatureCB");
            this.RecordTemperatureCB.Name = "RecordTemperatureCB";
            this.RecordTemperatureCB.UseVisualStyleBackColor = true;
            // 
            // PressureFactorNUD
            // 
            this.PressureFactorNUD.DecimalPlaces = 1;
            resources.ApplyResources(this.PressureFactorNUD, "PressureFactorNUD");
            this.PressureFactorNUD.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.PressureFactorNUD.Name = "PressureFactorNUD";
            this.PressureFactorNUD.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // OKButt
            // 
            resources.ApplyResources(this.OKButt, "OKButt");
            this.OKButt.Name = "OKButt";
            this.OKButt.UseVisualStyleBackColor = true;
            this.OKButt.Click += new System.EventHandler(this.OKButt_Click);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // TrackNUD
            // 
            resources.ApplyResources(this.TrackNUD, "TrackNUD");
            this.TrackNUD.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.TrackNUD.Name = "TrackNUD";
            this.TrackNUD.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            // 
            // RecordProperty
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.TrackNUD);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.OKButt);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.PressureFactorNUD);
            this.Controls.Add(this.RecordTemperatureCB);
            this.Controls.Add(this.RecordOvenCB);
            this.Controls.Add(this.RecordPressureCB);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RecordProperty";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.PressureFactorNUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TrackNUD)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        public RecordProperty() {
            InitializeComponent();
        }
         
        /// <summary>
        /// A user close, such as the title-bar X or Alt+F4, is cancelled and turned into Hide so
        /// the form is not disposed and its values survive. Other close reasons, such as
        /// application shutdown, let it close normally.
        /// </summary>
        private void OnFormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e) {
            if (e.CloseReason == CloseReason.UserClosing) {
                e.Cancel = true;
                this.Hide();
            }
        }

        /// <summary>
        /// Nothing is validated or copied here, because the properties read the controls live.
        /// </summary>
        private void OKButt_Click(object sender, EventArgs e) {
            this.Hide();
        }

        public bool RecorfPumpPreassure {
            set {
                this.RecordPressureCB.Checked = value;
            }
            get {
                return this.RecordPressureCB.Checked;
            }
        }

        /// <summary>
        /// The setter casts to decimal and assigns Value, so it throws when the float is NaN,
        /// infinite or outside the control's Minimum/Maximum range.
        /// </summary>
        public float PumpPreassureFactor {
            set {
                this.PressureFactorNUD.Value = (decimal)value;
            }
            get {
                return (float)(float)(this.PressureFactorNUD.Value);
            }
        }

        public bool RecordColumnTemperature {
            set {
                this.RecordOvenCB.Checked = value;
            }
            get {
                return this.RecordOvenCB.Checked;
            }
        }
       
        public bool RecordReactorTemperature {
            set {
                this.RecordTemperatureCB.Checked = value;
            }
            get {
                return this.RecordTemperatureCB.Checked;
            }
        }
        /// <summary>
        /// The setter throws ArgumentOutOfRangeException below the Minimum of 2 set in
        /// InitializeComponent or above the control's Maximum. The getter truncates the decimal to
        /// int.
        /// </summary>
        public int TrackID {
            set {
                this.TrackNUD.Value = value;
            }
            get {
                return (int)this.TrackNUD.Value;
            }
        }
    }
}
