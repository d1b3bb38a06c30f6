using System;
using System.ComponentModel;

namespace PumpStopSecurity
{
    public partial class SetupUI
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetupUI));
            this.lblMethod = new System.Windows.Forms.Label();
            this.txtMethodePath = new System.Windows.Forms.TextBox();
            this.BrowseButton = new System.Windows.Forms.Button();
            this.lblDeactivationTitle = new System.Windows.Forms.Label();
            this.DeactivationNUD = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.DeactivationNUD)).BeginInit();
            this.SuspendLayout();
            // 
            // lblMethod
            // 
            resources.ApplyResources(this.lblMethod, "lblMethod");
            this.lblMethod.Name = "lblMethod";
            // 
            // txtMethodePath
            // 
            resources.ApplyResources(this.txtMethodePath, "txtMethodePath");
            this.txtMethodePath.Name = "txtMethodePath";
            this.txtMethodePath.TextChanged += new System.EventHandler(this.OnTextChanged);
            // 
            // BrowseButton
            // 
            resources.ApplyResources(this.BrowseButton, "BrowseButton");
            this.BrowseButton.Name = "BrowseButton";
            this.BrowseButton.UseVisualStyleBackColor = true;
            this.BrowseButton.Click += new System.EventHandler(this.BrowseButton_Click);
            // 
            // lblDeactivationTitle
            // 
            resources.ApplyResources(this.lblDeactivationTitle, "lblDeactivationTitle");
            this.lblDeactivationTitle.Name = "lblDeactivationTitle";
            // 
            // DeactivationNUD
            // 
            this.DeactivationNUD.DecimalPlaces = 1;
            resources.ApplyResources(this.DeactivationNUD, "DeactivationNUD");
            this.DeactivationNUD.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.DeactivationNUD.Name = "DeactivationNUD";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // SetupUI
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label3);
            this.Controls.Add(this.DeactivationNUD);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblDeactivationTitle);
            this.Controls.Add(this.BrowseButton);
            this.Controls.Add(this.txtMethodePath);
            this.Controls.Add(this.lblMethod);
            this.Name = "SetupUI";
            ((System.ComponentModel.ISupportInitialize)(this.DeactivationNUD)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblMethod;
        private System.Windows.Forms.TextBox txtMethodePath;
        private System.Windows.Forms.Button BrowseButton;
        private System.Windows.Forms.Label lblDeactivationTitle;
        private System.Windows.Forms.NumericUpDown DeactivationNUD;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
    }
}
