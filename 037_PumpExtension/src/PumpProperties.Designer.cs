namespace PumpExtension
{
    partial class PumpProperties
    {
        /// <summary> 
        /// Benötigte Designervariable.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PumpProperties));
            this.CycleNUD = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.FlowRateNUD = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.MaxPressureNUD = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.MinPressureNUD = new System.Windows.Forms.NumericUpDown();
            this.AdressLBL = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.OptionalParameterCtrl = new SytaRio.OptionalParameters();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.NameEB = new System.Windows.Forms.TextBox();
            this.PumpIDNUD = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.CycleNUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FlowRateNUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MaxPressureNUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MinPressureNUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PumpIDNUD)).BeginInit();
            this.SuspendLayout();
            // 
            // CycleNUD
            // 
            this.CycleNUD.AccessibleDescription = null;
            this.CycleNUD.AccessibleName = null;
            resources.ApplyResources(this.CycleNUD, "CycleNUD");
            this.CycleNUD.Font = null;
            this.CycleNUD.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.CycleNUD.Name = "CycleNUD";
            // 
            // label3
            // 
            this.label3.AccessibleDescription = null;
            this.label3.AccessibleName = null;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Font = null;
            this.label3.Name = "label3";
            // 
            // FlowRateNUD
            // 
            this.FlowRateNUD.AccessibleDescription = null;
            this.FlowRateNUD.AccessibleName = null;
            resources.ApplyResources(this.FlowRateNUD, "FlowRateNUD");
            this.FlowRateNUD.DecimalPlaces = 2;
            this.FlowRateNUD.Font = null;
            this.FlowRateNUD.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.FlowRateNUD.Name = "FlowRateNUD";
            // 
            // label4
            // 
            this.label4.AccessibleDescription = null;
            this.label4.AccessibleName = null;
            resources.ApplyResources(this.label4, "label4");
            this.label4.Font = null;
            this.label4.Name = "label4";
            // 
            // MaxPressureNUD
            // 
            this.MaxPressureNUD.AccessibleDescription = null;
            this.MaxPressureNUD.AccessibleName = null;
            resources.ApplyResources(this.MaxPressureNUD, "MaxPressureNUD");
            this.MaxPressureNUD.Font = null;
            this.MaxPressureNUD.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.MaxPressureNUD.Name = "MaxPressureNUD";
            // 
            // label2
            // 
            this.label2.AccessibleDescription = null;
            this.label2.AccessibleName = null;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Font = null;
            this.label2.Name = "label2";
            // 
            // MinPressureNUD
            // 
            this.MinPressureNUD.AccessibleDescription = null;
            this.MinPressureNUD.AccessibleName = null;
            resources.ApplyResources(this.MinPressureNUD, "MinPressureNUD");
            this.MinPressureNUD.Font = null;
            this.MinPressureNUD.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.MinPressureNUD.Name = "MinPressureNUD";
            // 
            // AdressLBL
            // 
            this.AdressLBL.AccessibleDescription = null;
            this.AdressLBL.AccessibleName = null;
            resources.ApplyResources(this.AdressLBL, "AdressLBL");
            this.AdressLBL.Font = null;
            this.AdressLBL.Name = "AdressLBL";
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // OptionalParameterCtrl
            // 
            this.OptionalParameterCtrl.AccessibleDescription = null;
            this.OptionalParameterCtrl.AccessibleName = null;
            resources.ApplyResources(this.OptionalParameterCtrl, "OptionalParameterCtrl");
            this.OptionalParameterCtrl.BackgroundImage = null;
            this.OptionalParameterCtrl.Font = null;
            this.OptionalParameterCtrl.Name = "OptionalParameterCtrl";
            // 
            // label5
            // 
            this.label5.AccessibleDescription = null;
            this.label5.AccessibleName = null;
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label6
            // 
            this.label6.AccessibleDescription = null;
            this.label6.AccessibleName = null;
            resources.ApplyResources(this.label6, "label6");
            this.label6.Font = null;
            this.label6.Name = "label6";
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
            // PumpIDNUD
            // 
            this.PumpIDNUD.AccessibleDescription = null;
            this.PumpIDNUD.AccessibleName = null;
            resources.ApplyResources(this.PumpIDNUD, "PumpIDNUD");
            this.PumpIDNUD.Font = null;
            this.PumpIDNUD.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.PumpIDNUD.Name = "PumpIDNUD";
            // 
            // label7
            // 
            this.label7.AccessibleDescription = null;
            this.label7.AccessibleName = null;
            resources.ApplyResources(this.label7, "label7");
            this.label7.Font = null;
            this.label7.Name = "label7";
            // 
            // label8
            // 
            this.label8.AccessibleDescription = null;
            this.label8.AccessibleName = null;
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // PumpProperties
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.PumpIDNUD);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.NameEB);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.OptionalParameterCtrl);
            this.Controls.Add(this.CycleNUD);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.FlowRateNUD);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.MaxPressureNUD);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.MinPressureNUD);
            this.Controls.Add(this.AdressLBL);
            this.Controls.Add(this.label1);
            this.Font = null;
            this.Name = "PumpProperties";
            ((System.ComponentModel.ISupportInitialize)(this.CycleNUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FlowRateNUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MaxPressureNUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MinPressureNUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PumpIDNUD)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.NumericUpDown CycleNUD;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown FlowRateNUD;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown MaxPressureNUD;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown MinPressureNUD;
        private System.Windows.Forms.Label AdressLBL;
        private System.Windows.Forms.Label label1;
        private SytaRio.OptionalParameters OptionalParameterCtrl;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox NameEB;
        private System.Windows.Forms.NumericUpDown PumpIDNUD;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
    }
}
