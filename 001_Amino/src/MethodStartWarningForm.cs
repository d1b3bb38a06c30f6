/*
 * Shows a fixed-size, always-on-top dialog that lists warning controls supplied by the caller
 * above Start and Cancel buttons. Callers add each warning through AddWarning and read the dialog
 * result to learn which button closed it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;

namespace Amino {
    public class MethodStartWarningForm : Form {

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button CancelButt;
        private System.Windows.Forms.Button StartButt;
        private System.Windows.Forms.FlowLayoutPanel WarningFLP;
        private System.Windows.Forms.Label label1;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MethodStartWarningForm));
            this.CancelButt = new System.Windows.Forms.Button();
            this.StartButt = new System.Windows.Forms.Button();
            this.WarningFLP = new System.Windows.Forms.FlowLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // CancelButt
            // 
            this.CancelButt.AccessibleDescription = null;
            this.CancelButt.AccessibleName = null;
            resources.ApplyResources(this.CancelButt, "CancelButt");
            this.CancelButt.BackgroundImage = null;
            this.CancelButt.Font = null;
            this.CancelButt.Name = "CancelButt";
            this.CancelButt.UseVisualStyleBackColor = true;
            // 
            // StartButt
            // 
            this.StartButt.AccessibleDescription = null;
            this.StartButt.AccessibleName = null;
            resources.ApplyResources(this.StartButt, "StartButt");
            this.StartButt.BackgroundImage = null;
            this.StartButt.Font = null;
            this.StartButt.Name = "StartButt";
            this.StartButt.UseVisualStyleBackColor = true;
            this.StartButt.Click += new System.EventHandler(this.StartButt_Click);
            // 
            // WarningFLP
            // 
            this.WarningFLP.AccessibleDescription = null;
            this.WarningFLP.AccessibleName = null;
            resources.ApplyResources(this.WarningFLP, "WarningFLP");
            this.WarningFLP.BackgroundImage = null;
            this.WarningFLP.Font = null;
            this.WarningFLP.Name = "WarningFLP";
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Font = null;
            this.label1.Name = "label1";
            // 
            // MethodStartWarningForm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.WarningFLP);
            this.Controls.Add(this.StartButt);
            this.Controls.Add(this.CancelButt);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MethodStartWarningForm";
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        public MethodStartWarningForm() {
            InitializeComponent();
            // Enter maps to Start and Escape to Cancel, and their DialogResult values make either
            // button close a modal ShowDialog with OK or Cancel.
            this.AcceptButton = this.StartButt;
            this.AcceptButton.DialogResult = DialogResult.OK;
            this.CancelButton = this.CancelButt;
            this.CancelButton.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Warnings are appended to the flow layout panel, which arranges them in the order they
        /// were added.
        /// </summary>
        public void AddWarning(UserControl warning) {
            this.WarningFLP.Controls.Add(warning);

        }

        private void StartButt_Click(object sender, EventArgs e) {

        }

    }
}
