namespace CyteVan
{
    partial class DADPage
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DADPage));
            this.SelectDADLBL = new System.Windows.Forms.Label();
            this.DADDriverSwitch = new CyteVan.DeviceDriver();
            this.SuspendLayout();
            // 
            // SelectDADLBL
            // 
            this.SelectDADLBL.AccessibleDescription = null;
            this.SelectDADLBL.AccessibleName = null;
            resources.ApplyResources(this.SelectDADLBL, "SelectDADLBL");
            this.SelectDADLBL.Name = "SelectDADLBL";
            // 
            // DADDriverSwitch
            // 
            this.DADDriverSwitch.AccessibleDescription = null;
            this.DADDriverSwitch.AccessibleName = null;
            resources.ApplyResources(this.DADDriverSwitch, "DADDriverSwitch");
            this.DADDriverSwitch.BackColor = System.Drawing.Color.Transparent;
            this.DADDriverSwitch.BackgroundImage = null;
            this.DADDriverSwitch.Font = null;
            this.DADDriverSwitch.ItemWitdh = 142;
            this.DADDriverSwitch.Name = "DADDriverSwitch";
            // 
            // DADPage
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.DADDriverSwitch);
            this.Controls.Add(this.SelectDADLBL);
            this.DoubleBuffered = true;
            this.Font = null;
            this.Name = "DADPage";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #region Designer Generated Code

        private System.Windows.Forms.Label SelectDADLBL;
        private DeviceDriver DADDriverSwitch;

        #endregion Designer Generated Code
    }
}
