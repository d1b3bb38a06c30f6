namespace ChrSequence
{
    partial class AutosamplerSequenceEditor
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AutosamplerSequenceEditor));
            this.VertScrollBar = new System.Windows.Forms.VScrollBar();
            this.AddSeqensButt = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // VertScrollBar
            // 
            resources.ApplyResources(this.VertScrollBar, "VertScrollBar");
            this.VertScrollBar.LargeChange = 100;
            this.VertScrollBar.Maximum = 1000;
            this.VertScrollBar.Name = "VertScrollBar";
            this.VertScrollBar.SmallChange = 10;
            this.VertScrollBar.MouseLeave += new System.EventHandler(this.OnVertScrollMouseLeave);
            this.VertScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.OnVertScroll);
            // 
            // AddSeqensButt
            // 
            this.AddSeqensButt.BackColor = System.Drawing.Color.Transparent;
            this.AddSeqensButt.Image = global::ChrSequence.Properties.Resources.AddAutosamplerSeq;
            resources.ApplyResources(this.AddSeqensButt, "AddSeqensButt");
            this.AddSeqensButt.Name = "AddSeqensButt";
            this.AddSeqensButt.UseVisualStyleBackColor = false;
            this.AddSeqensButt.Click += new System.EventHandler(this.AddSeqensButt_Click);
            // 
            // AutosamplerSequenceEditor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.AddSeqensButt);
            this.Controls.Add(this.VertScrollBar);
            this.DoubleBuffered = true;
            this.Name = "AutosamplerSequenceEditor";
            this.Load += new System.EventHandler(this.OnFormLoad);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaint);
            this.Resize += new System.EventHandler(this.OnResize);
            this.ResumeLayout(false);
        }

        #endregion
        public delegate void Remove(object sender, System.EventArgs e);

        private System.Windows.Forms.VScrollBar VertScrollBar;
        private System.Windows.Forms.Button AddSeqensButt;
    }
}
