namespace VisualizationEditor
{
    partial class CostumItemEditorProperties
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CostumItemEditorProperties));
            this.WidthLBL = new System.Windows.Forms.Label();
            this.HeightLBL = new System.Windows.Forms.Label();
            this.FpsLBL = new System.Windows.Forms.Label();
            this.WitdhNUD = new System.Windows.Forms.NumericUpDown();
            this.HeightNUD = new System.Windows.Forms.NumericUpDown();
            this.FpsNUD = new System.Windows.Forms.NumericUpDown();
            this.NameLBL = new System.Windows.Forms.Label();
            this.NameEB = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.WitdhNUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeightNUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FpsNUD)).BeginInit();
            this.SuspendLayout();
            // 
            // WidthLBL
            // 
            this.WidthLBL.AccessibleDescription = null;
            this.WidthLBL.AccessibleName = null;
            resources.ApplyResources(this.WidthLBL, "WidthLBL");
            this.WidthLBL.Font = null;
            this.WidthLBL.Name = "WidthLBL";
            // 
            // HeightLBL
            // 
            this.HeightLBL.AccessibleDescription = null;
            this.HeightLBL.AccessibleName = null;
            resources.ApplyResources(this.HeightLBL, "HeightLBL");
            this.HeightLBL.Font = null;
            this.HeightLBL.Name = "HeightLBL";
            // 
            // FpsLBL
            // 
            this.FpsLBL.AccessibleDescription = null;
            this.FpsLBL.AccessibleName = null;
            resources.ApplyResources(this.FpsLBL, "FpsLBL");
            this.FpsLBL.Font = null;
            this.FpsLBL.Name = "FpsLBL";
            // 
            // WitdhNUD
            // 
            this.WitdhNUD.AccessibleDescription = null;
            this.WitdhNUD.AccessibleName = null;
            resources.ApplyResources(this.WitdhNUD, "WitdhNUD");
            this.WitdhNUD.Font = null;
            this.WitdhNUD.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.WitdhNUD.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.WitdhNUD.Name = "WitdhNUD";
            this.WitdhNUD.Value = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.WitdhNUD.ValueChanged += new System.EventHandler(this.ItemSizeChanged);
            // 
            // HeightNUD
            // 
            this.HeightNUD.AccessibleDescription = null;
            this.HeightNUD.AccessibleName = null;
            resources.ApplyResources(this.HeightNUD, "HeightNUD");
            this.HeightNUD.Font = null;
            this.HeightNUD.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.HeightNUD.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.HeightNUD.Name = "HeightNUD";
            this.HeightNUD.Value = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.HeightNUD.ValueChanged += new System.EventHandler(this.ItemSizeChanged);
            // 
            // FpsNUD
            // 
            this.FpsNUD.AccessibleDescription = null;
            this.FpsNUD.AccessibleName = null;
            resources.ApplyResources(this.FpsNUD, "FpsNUD");
            this.FpsNUD.DecimalPlaces = 1;
            this.FpsNUD.Font = null;
            this.FpsNUD.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.FpsNUD.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.FpsNUD.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.FpsNUD.Name = "FpsNUD";
            this.FpsNUD.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.FpsNUD.ValueChanged += new System.EventHandler(this.OnFpsChanged);
            // 
            // NameLBL
            // 
            this.NameLBL.AccessibleDescription = null;
            this.NameLBL.AccessibleName = null;
            resources.ApplyResources(this.NameLBL, "NameLBL");
            this.NameLBL.Font = null;
            this.NameLBL.Name = "NameLBL";
            // 
            // NameEB
            // 
            this.NameEB.AccessibleDescription = null;
            this.NameEB.AccessibleName = null;
            resources.ApplyResources(this.NameEB, "NameEB");
            this.NameEB.BackgroundImage = null;
            this.NameEB.Font = null;
            this.NameEB.Name = "NameEB";
            // 
            // CostumItemEditorProperties
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImage = null;
            this.Controls.Add(this.NameEB);
            this.Controls.Add(this.NameLBL);
            this.Controls.Add(this.FpsNUD);
            this.Controls.Add(this.HeightNUD);
            this.Controls.Add(this.WitdhNUD);
            this.Controls.Add(this.FpsLBL);
            this.Controls.Add(this.HeightLBL);
            this.Controls.Add(this.WidthLBL);
            this.DoubleBuffered = true;
            this.Font = null;
            this.Name = "CostumItemEditorProperties";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaint);
            ((System.ComponentModel.ISupportInitialize)(this.WitdhNUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HeightNUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FpsNUD)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label WidthLBL;
        private System.Windows.Forms.Label HeightLBL;
        private System.Windows.Forms.Label FpsLBL;
        private System.Windows.Forms.NumericUpDown WitdhNUD;
        private System.Windows.Forms.NumericUpDown HeightNUD;
        private System.Windows.Forms.NumericUpDown FpsNUD;
        private System.Windows.Forms.Label NameLBL;
        private System.Windows.Forms.TextBox NameEB;
    }
}
