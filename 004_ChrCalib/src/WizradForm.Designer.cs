namespace ChrCalib
{
    partial class WizradForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizradForm));
            this.FinischButton = new System.Windows.Forms.Button();
            this.NextSheetButton = new System.Windows.Forms.Button();
            this.PrevSheetButton = new System.Windows.Forms.Button();
            this.SheetPageHolder = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.FirstSheetButton = new System.Windows.Forms.Button();
            this.ExitButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // FinischButton
            // 
            resources.ApplyResources(this.FinischButton, "FinischButton");
            this.FinischButton.Name = "FinischButton";
            this.FinischButton.UseVisualStyleBackColor = true;
            this.FinischButton.Click += new System.EventHandler(this.OnFinisch);
            // 
            // NextSheetButton
            // 
            resources.ApplyResources(this.NextSheetButton, "NextSheetButton");
            this.NextSheetButton.Name = "NextSheetButton";
            this.NextSheetButton.UseVisualStyleBackColor = true;
            this.NextSheetButton.Click += new System.EventHandler(this.OnNextSheet);
            // 
            // PrevSheetButton
            // 
            resources.ApplyResources(this.PrevSheetButton, "PrevSheetButton");
            this.PrevSheetButton.Name = "PrevSheetButton";
            this.PrevSheetButton.UseVisualStyleBackColor = true;
            this.PrevSheetButton.Click += new System.EventHandler(this.OnPrevSheet);
            // 
            // SheetPageHolder
            // 
            this.SheetPageHolder.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.SheetPageHolder, "SheetPageHolder");
            this.SheetPageHolder.Name = "SheetPageHolder";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::ChrCalib.Properties.Resources.WizardLogo;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // FirstSheetButton
            // 
            resources.ApplyResources(this.FirstSheetButton, "FirstSheetButton");
            this.FirstSheetButton.Name = "FirstSheetButton";
            this.FirstSheetButton.UseVisualStyleBackColor = true;
            this.FirstSheetButton.Click += new System.EventHandler(this.OnFirstSheet);
            // 
            // ExitButton
            // 
            resources.ApplyResources(this.ExitButton, "ExitButton");
            this.ExitButton.Name = "ExitButton";
            this.ExitButton.UseVisualStyleBackColor = true;
            this.ExitButton.Click += new System.EventHandler(this.OnExit);
            // 
            // WizradForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ExitButton);
            this.Controls.Add(this.FirstSheetButton);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.SheetPageHolder);
            this.Controls.Add(this.FinischButton);
            this.Controls.Add(this.NextSheetButton);
            this.Controls.Add(this.PrevSheetButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "WizradForm";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnClosed);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button FinischButton;
        private System.Windows.Forms.Button NextSheetButton;
        private System.Windows.Forms.Button PrevSheetButton;
        private System.Windows.Forms.Panel SheetPageHolder;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button FirstSheetButton;
        private System.Windows.Forms.Button ExitButton;
    }
}
