namespace ChrCalib
    {
    partial class ExecuteProcessSheet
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
            {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExecuteProcessSheet));
            this.StatusPB = new System.Windows.Forms.ProgressBar();
            this.CancelButt = new System.Windows.Forms.Button();
            this.ProcessingLBL = new System.Windows.Forms.Label();
            this.StatusLBL = new System.Windows.Forms.Label();
            this.WaitLBL = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // StatusPB
            // 
            resources.ApplyResources(this.StatusPB, "StatusPB");
            this.StatusPB.Name = "StatusPB";
            this.StatusPB.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            // 
            // CancelButt
            // 
            resources.ApplyResources(this.CancelButt, "CancelButt");
            this.CancelButt.Name = "CancelButt";
            this.CancelButt.UseVisualStyleBackColor = true;
            this.CancelButt.Click += new System.EventHandler(this.OnCancelClicked);
            // 
            // ProcessingLBL
            // 
            resources.ApplyResources(this.ProcessingLBL, "ProcessingLBL");
            this.ProcessingLBL.Name = "ProcessingLBL";
            // 
            // StatusLBL
            // 
            resources.ApplyResources(this.StatusLBL, "StatusLBL");
            this.StatusLBL.Name = "StatusLBL";
            // 
            // WaitLBL
            // 
            resources.ApplyResources(this.WaitLBL, "WaitLBL");
            this.WaitLBL.Name = "WaitLBL";
            // 
            // ExecuteProcessSheet
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.WaitLBL);
            this.Controls.Add(this.StatusLBL);
            this.Controls.Add(this.ProcessingLBL);
            this.Controls.Add(this.CancelButt);
            this.Controls.Add(this.StatusPB);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "ExecuteProcessSheet";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
            }

        #endregion

        private System.Windows.Forms.ProgressBar StatusPB;
        private System.Windows.Forms.Button CancelButt;
        private System.Windows.Forms.Label ProcessingLBL;
        private System.Windows.Forms.Label StatusLBL;
        private System.Windows.Forms.Label WaitLBL;
        }
    }
