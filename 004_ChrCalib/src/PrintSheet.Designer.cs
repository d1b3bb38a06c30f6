namespace ChrCalib
{
    partial class PrintSheet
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrintSheet));
            this.ReportLabel = new System.Windows.Forms.Label();
            this.RptCB = new System.Windows.Forms.ComboBox();
            this.PrintingQuestionLabel = new System.Windows.Forms.Label();
            this.YesCB = new System.Windows.Forms.RadioButton();
            this.NoCB = new System.Windows.Forms.RadioButton();
            this.RepSelectionRB = new System.Windows.Forms.GroupBox();
            this.PrinterCB = new System.Windows.Forms.ComboBox();
            this.PrinterLBL = new System.Windows.Forms.Label();
            this.PrintInOneShapeCB = new System.Windows.Forms.CheckBox();
            this.MultiPanelLBL = new System.Windows.Forms.Label();
            this.RepSelectionRB.SuspendLayout();
            this.SuspendLayout();
            // 
            // ReportLabel
            // 
            resources.ApplyResources(this.ReportLabel, "ReportLabel");
            this.ReportLabel.Name = "ReportLabel";
            // 
            // RptCB
            // 
            this.RptCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.RptCB.FormattingEnabled = true;
            resources.ApplyResources(this.RptCB, "RptCB");
            this.RptCB.Name = "RptCB";
            // 
            // PrintingQuestionLabel
            // 
            resources.ApplyResources(this.PrintingQuestionLabel, "PrintingQuestionLabel");
            this.PrintingQuestionLabel.Name = "PrintingQuestionLabel";
            // 
            // YesCB
            // 
            resources.ApplyResources(this.YesCB, "YesCB");
            this.YesCB.Name = "YesCB";
            this.YesCB.UseVisualStyleBackColor = true;
            this.YesCB.CheckedChanged += new System.EventHandler(this.OnCheckStateChanged);
            // 
            // NoCB
            // 
            resources.ApplyResources(this.NoCB, "NoCB");
            this.NoCB.Checked = true;
            this.NoCB.Name = "NoCB";
            this.NoCB.TabStop = true;
            this.NoCB.UseVisualStyleBackColor = true;
            this.NoCB.CheckedChanged += new System.EventHandler(this.OnCheckStateChanged);
            // 
            // RepSelectionRB
            // 
            this.RepSelectionRB.Controls.Add(this.PrinterCB);
            this.RepSelectionRB.Controls.Add(this.PrinterLBL);
            this.RepSelectionRB.Controls.Add(this.RptCB);
            this.RepSelectionRB.Controls.Add(this.ReportLabel);
            resources.ApplyResources(this.RepSelectionRB, "RepSelectionRB");
            this.RepSelectionRB.Name = "RepSelectionRB";
            this.RepSelectionRB.TabStop = false;
            // 
            // PrinterCB
            // 
            this.PrinterCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.PrinterCB.FormattingEnabled = true;
            resources.ApplyResources(this.PrinterCB, "PrinterCB");
            this.PrinterCB.Name = "PrinterCB";
            // 
            // PrinterLBL
            // 
            resources.ApplyResources(this.PrinterLBL, "PrinterLBL");
            this.PrinterLBL.Name = "PrinterLBL";
            // 
            // PrintInOneShapeCB
            // 
            resources.ApplyResources(this.PrintInOneShapeCB, "PrintInOneShapeCB");
            this.PrintInOneShapeCB.Name = "PrintInOneShapeCB";
            this.PrintInOneShapeCB.UseVisualStyleBackColor = true;
            // 
            // MultiPanelLBL
            // 
            resources.ApplyResources(this.MultiPanelLBL, "MultiPanelLBL");
            this.MultiPanelLBL.Name = "MultiPanelLBL";
            // 
            // PrintSheet
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.MultiPanelLBL);
            this.Controls.Add(this.PrintInOneShapeCB);
            this.Controls.Add(this.RepSelectionRB);
            this.Controls.Add(this.NoCB);
            this.Controls.Add(this.YesCB);
            this.Controls.Add(this.PrintingQuestionLabel);
            this.DoubleBuffered = true;
            this.Name = "PrintSheet";
            this.Load += new System.EventHandler(this.OnLoad);
            this.RepSelectionRB.ResumeLayout(false);
            this.RepSelectionRB.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label ReportLabel;
        private System.Windows.Forms.ComboBox RptCB;
        private System.Windows.Forms.Label PrintingQuestionLabel;
        private System.Windows.Forms.RadioButton YesCB;
        private System.Windows.Forms.RadioButton NoCB;
        private System.Windows.Forms.GroupBox RepSelectionRB;
        private System.Windows.Forms.ComboBox PrinterCB;
        private System.Windows.Forms.Label PrinterLBL;
        private System.Windows.Forms.CheckBox PrintInOneShapeCB;
        private System.Windows.Forms.Label MultiPanelLBL;
    }
}
