namespace ChrConfig
{
    partial class ConfigFileMenu
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.InstrumentsFLP = new System.Windows.Forms.FlowLayoutPanel();
            this.SuspendLayout();
            // 
            // InstrumentsFLP
            // 
            this.InstrumentsFLP.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.InstrumentsFLP.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.InstrumentsFLP.Location = new System.Drawing.Point(5, 0);
            this.InstrumentsFLP.Margin = new System.Windows.Forms.Padding(0);
            this.InstrumentsFLP.Name = "InstrumentsFLP";
            this.InstrumentsFLP.Size = new System.Drawing.Size(155, 493);
            this.InstrumentsFLP.TabIndex = 0;
            this.InstrumentsFLP.WrapContents = false;
            // 
            // ConfigFileMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.InstrumentsFLP);
            this.DoubleBuffered = true;
            this.Name = "ConfigFileMenu";
            this.Size = new System.Drawing.Size(160, 493);
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.FlowLayoutPanel InstrumentsFLP;
    }
}
