namespace ChrCalib
{
    partial class SummeryResultSheet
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SummeryResultSheet));
            this.ResultsDGV = new RALRONEX.DoubleBufferedDataGrid();
            this.CaptionLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.ResultsDGV)).BeginInit();
            this.SuspendLayout();
            // 
            // ResultsDGV
            // 
            this.ResultsDGV.AccessibleDescription = null;
            this.ResultsDGV.AccessibleName = null;
            this.ResultsDGV.AllowUserToAddRows = false;
            this.ResultsDGV.AllowUserToDeleteRows = false;
            resources.ApplyResources(this.ResultsDGV, "ResultsDGV");
            this.ResultsDGV.BackgroundImage = null;
            this.ResultsDGV.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ResultsDGV.Font = null;
            this.ResultsDGV.Name = "ResultsDGV";
            this.ResultsDGV.RowHeadersVisible = false;
            // 
            // CaptionLabel
            // 
            this.CaptionLabel.AccessibleDescription = null;
            this.CaptionLabel.AccessibleName = null;
            resources.ApplyResources(this.CaptionLabel, "CaptionLabel");
            this.CaptionLabel.Name = "CaptionLabel";
            // 
            // SummeryResultSheet
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImage = null;
            this.Controls.Add(this.CaptionLabel);
            this.Controls.Add(this.ResultsDGV);
            this.DoubleBuffered = true;
            this.Font = null;
            this.Name = "SummeryResultSheet";
            ((System.ComponentModel.ISupportInitialize)(this.ResultsDGV)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.DataGridView ResultsDGV;
        private System.Windows.Forms.Label CaptionLabel;
    }
}
