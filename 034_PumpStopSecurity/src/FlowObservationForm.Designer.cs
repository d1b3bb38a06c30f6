using System;
using System.ComponentModel;

namespace PumpStopSecurity
{
    public partial class FlowObservationForm
    {
        private IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FlowObservationForm));
            this.OKButt = new System.Windows.Forms.Button();
            this.deactivateButt = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.CancelButt = new System.Windows.Forms.Button();
            this.MethodInput = new PumpStopSecurity.SetupUI();
            this.SuspendLayout();
            // 
            // OKButt
            // 
            resources.ApplyResources(this.OKButt, "OKButt");
            this.OKButt.Name = "OKButt";
            this.OKButt.UseVisualStyleBackColor = true;
            this.OKButt.Click += new System.EventHandler(this.OKButt_Click);
            // 
            // deactivateButt
            // 
            resources.ApplyResources(this.deactivateButt, "deactivateButt");
            this.deactivateButt.Name = "deactivateButt";
            this.deactivateButt.UseVisualStyleBackColor = true;
            this.deactivateButt.Click += new System.EventHandler(this.deactivateButt_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // CancelButt
            // 
            resources.ApplyResources(this.CancelButt, "CancelButt");
            this.CancelButt.Name = "CancelButt";
            this.CancelButt.UseVisualStyleBackColor = true;
            // 
            // MethodInput
            // 
            this.MethodInput.DeactivationLabelText = "Default automatic deactivation:\r\n";
            this.MethodInput.DeactivationTime = 0D;
            this.MethodInput.LabelText = "";
            resources.ApplyResources(this.MethodInput, "MethodInput");
            this.MethodInput.MethodFileName = "";
            this.MethodInput.Name = "MethodInput";
            // 
            // FlowObservationForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.CancelButt);
            this.Controls.Add(this.MethodInput);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.deactivateButt);
            this.Controls.Add(this.OKButt);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FlowObservationForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button OKButt;
        private System.Windows.Forms.Button deactivateButt;
        private System.Windows.Forms.Label label1;
        private SetupUI MethodInput;
        private System.Windows.Forms.Button CancelButt;
    }
}
