namespace VisualizationEditor.PropertieControls
{
  partial class PenSelector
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PenSelector));
      this.NoFrameRB = new System.Windows.Forms.RadioButton();
      this.DashRB = new System.Windows.Forms.RadioButton();
      this.DashDotRB = new System.Windows.Forms.RadioButton();
      this.DashDotDotRB = new System.Windows.Forms.RadioButton();
      this.DotRB = new System.Windows.Forms.RadioButton();
      this.SolidRB = new System.Windows.Forms.RadioButton();
      this.PenWidthNUD = new System.Windows.Forms.NumericUpDown();
      this.PenWidthLBL = new System.Windows.Forms.Label();
      this.PenStyleGB = new System.Windows.Forms.GroupBox();
      this.PenFillGB = new System.Windows.Forms.GroupBox();
      ((System.ComponentModel.ISupportInitialize)(this.PenWidthNUD)).BeginInit();
      this.PenStyleGB.SuspendLayout();
      this.SuspendLayout();
      // 
      // NoFrameRB
      // 
      resources.ApplyResources(this.NoFrameRB, "NoFrameRB");
      this.NoFrameRB.Name = "NoFrameRB";
      this.NoFrameRB.UseVisualStyleBackColor = true;
      this.NoFrameRB.CheckedChanged += new System.EventHandler(this.OnPenStyleChanged);
      // 
      // DashRB
      // 
      resources.ApplyResources(this.DashRB, "DashRB");
      this.DashRB.Name = "DashRB";
      this.DashRB.UseVisualStyleBackColor = true;
      this.DashRB.CheckedChanged += new System.EventHandler(this.OnPenStyleChanged);
      // 
      // DashDotRB
      // 
      resources.ApplyResources(this.DashDotRB, "DashDotRB");
      this.DashDotRB.Name = "DashDotRB";
      this.DashDotRB.UseVisualStyleBackColor = true;
      this.DashDotRB.CheckedChanged += new System.EventHandler(this.OnPenStyleChanged);
      // 
      // DashDotDotRB
      // 
      resources.ApplyResources(this.DashDotDotRB, "DashDotDotRB");
      this.DashDotDotRB.Name = "DashDotDotRB";
      this.DashDotDotRB.UseVisualStyleBackColor = true;
      this.DashDotDotRB.CheckedChanged += new System.EventHandler(this.OnPenStyleChanged);
      // 
      // DotRB
      // 
      resources.ApplyResources(this.DotRB, "DotRB");
      this.DotRB.Name = "DotRB";
      this.DotRB.UseVisualStyleBackColor = true;
      this.DotRB.CheckedChanged += new System.EventHandler(this.OnPenStyleChanged);
      // 
      // SolidRB
      // 
      resources.ApplyResources(this.SolidRB, "SolidRB");
      this.SolidRB.Checked = true;
      this.SolidRB.Name = "SolidRB";
      this.SolidRB.TabStop = true;
      this.SolidRB.UseVisualStyleBackColor = true;
      this.SolidRB.CheckedChanged += new System.EventHandler(this.OnPenStyleChanged);
      // 
      // PenWidthNUD
      // 
      resources.ApplyResources(this.PenWidthNUD, "PenWidthNUD");
      this.PenWidthNUD.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.PenWidthNUD.Name = "PenWidthNUD";
      this.PenWidthNUD.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.PenWidthNUD.ValueChanged += new System.EventHandler(this.OnPenWidthChanged);
      // 
      // PenWidthLBL
      // 
      resources.ApplyResources(this.PenWidthLBL, "PenWidthLBL");
      this.PenWidthLBL.Name = "PenWidthLBL";
      // 
      // PenStyleGB
      // 
      resources.ApplyResources(this.PenStyleGB, "PenStyleGB");
      this.PenStyleGB.Controls.Add(this.PenWidthLBL);
      this.PenStyleGB.Controls.Add(this.PenWidthNUD);
      this.PenStyleGB.Controls.Add(this.NoFrameRB);
      this.PenStyleGB.Controls.Add(this.DashRB);
      this.PenStyleGB.Controls.Add(this.DashDotRB);
      this.PenStyleGB.Controls.Add(this.DashDotDotRB);
      this.PenStyleGB.Controls.Add(this.DotRB);
      this.PenStyleGB.Controls.Add(this.SolidRB);
      this.PenStyleGB.Name = "PenStyleGB";
      this.PenStyleGB.TabStop = false;
      // 
      // PenFillGB
      // 
      resources.ApplyResources(this.PenFillGB, "PenFillGB");
      this.PenFillGB.Name = "PenFillGB";
      this.PenFillGB.TabStop = false;
      // 
      // PenSelector
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.PenFillGB);
      this.Controls.Add(this.PenStyleGB);
      this.Name = "PenSelector";
      ((System.ComponentModel.ISupportInitialize)(this.PenWidthNUD)).EndInit();
      this.PenStyleGB.ResumeLayout(false);
      this.PenStyleGB.PerformLayout();
      this.ResumeLayout(false);

    }

    private System.Windows.Forms.RadioButton NoFrameRB;
    private System.Windows.Forms.RadioButton DashRB;
    private System.Windows.Forms.RadioButton DashDotRB;
    private System.Windows.Forms.RadioButton DashDotDotRB;
    private System.Windows.Forms.RadioButton DotRB;
    private System.Windows.Forms.RadioButton SolidRB;
    private System.Windows.Forms.NumericUpDown PenWidthNUD;
    private System.Windows.Forms.Label PenWidthLBL;
    private System.Windows.Forms.GroupBox PenStyleGB;
    private System.Windows.Forms.GroupBox PenFillGB;

    #endregion
  }
}
