namespace ChrCalib
{
    partial class MethodSheet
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MethodSheet));
            this.MethodLabel = new System.Windows.Forms.Label();
            this.MethodCBox = new System.Windows.Forms.ComboBox();
            this.SourceCB = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // MethodLabel
            // 
            resources.ApplyResources(this.MethodLabel, "MethodLabel");
            this.MethodLabel.Name = "MethodLabel";
            // 
            // MethodCBox
            // 
            this.MethodCBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.MethodCBox.FormattingEnabled = true;
            resources.ApplyResources(this.MethodCBox, "MethodCBox");
            this.MethodCBox.Name = "MethodCBox";
            // 
            // SourceCB
            // 
            this.SourceCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SourceCB.FormattingEnabled = true;
            this.SourceCB.Items.AddRange(new object[] {
            resources.GetString("SourceCB.Items"),
            resources.GetString("SourceCB.Items1")});
            resources.ApplyResources(this.SourceCB, "SourceCB");
            this.SourceCB.Name = "SourceCB";
            this.SourceCB.SelectedIndexChanged += new System.EventHandler(this.OnSourceChanged);
            // 
            // MethodSheet
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.SourceCB);
            this.Controls.Add(this.MethodCBox);
            this.Controls.Add(this.MethodLabel);
            this.DoubleBuffered = true;
            this.Name = "MethodSheet";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label MethodLabel;
        private System.Windows.Forms.ComboBox MethodCBox;
        private System.Windows.Forms.ComboBox SourceCB;
    }
}
