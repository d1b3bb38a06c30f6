#pragma warning disable EnableGenerateDocumentationFile // Insert XML slashes.
namespace CalteBex.PropertieControls {
    partial class BrushSelector {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BrushSelector));
            this.SolidColorRB = new System.Windows.Forms.RadioButton();
            this.LiniarColorGradientRB = new System.Windows.Forms.RadioButton();
            this.SolidColorButt = new System.Windows.Forms.Button();
            this.SolidColorLBL = new System.Windows.Forms.Label();
            this.HatchRB = new System.Windows.Forms.RadioButton();
            this.HatchForeColorLBL = new System.Windows.Forms.Label();
            this.HatchForeColorButt = new System.Windows.Forms.Button();
            this.HatchBackColorLBL = new System.Windows.Forms.Label();
            this.HatchBackColorButt = new System.Windows.Forms.Button();
            this.HatchStyleCB = new System.Windows.Forms.ComboBox();
            this.HacthStyleLBL = new System.Windows.Forms.Label();
            this.GradientColor2LBL = new System.Windows.Forms.Label();
            this.GradientColor2Butt = new System.Windows.Forms.Button();
            this.GradientColor1LBL = new System.Windows.Forms.Label();
            this.GradientColor1Butt = new System.Windows.Forms.Button();
            this.ColorAngelNUD = new System.Windows.Forms.NumericUpDown();
            this.ColorAngelLBL = new System.Windows.Forms.Label();
            this.NoneFillRB = new System.Windows.Forms.RadioButton();
            this.SolidColorOpacityNUD = new System.Windows.Forms.NumericUpDown();
            this.SolidColorOpacityLBL = new System.Windows.Forms.Label();
            this.HatchForeColorOpacityLBL = new System.Windows.Forms.Label();
            this.HatchForeColorOpacityNUD = new System.Windows.Forms.NumericUpDown();
            this.HatchBackColorOpacityLBL = new System.Windows.Forms.Label();
            this.HatchBackColorOpacityNUD = new System.Windows.Forms.NumericUpDown();
            this.GradientColor1OpacityLBL = new System.Windows.Forms.Label();
            this.ColorGrdaient1OpacityNUD = new System.Windows.Forms.NumericUpDown();
            this.GradeintColor2OpacityLBL = new System.Windows.Forms.Label();
            this.ColorGradient2OpacityNUD = new System.Windows.Forms.NumericUpDown();
            this.HatchInputPanel = new System.Windows.Forms.Panel();
            this.GradientColorInputPanel = new System.Windows.Forms.Panel();
            this.SolidInputPanel = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.ColorAngelNUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SolidColorOpacityNUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HatchForeColorOpacityNUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HatchBackColorOpacityNUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ColorGrdaient1OpacityNUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ColorGradient2OpacityNUD)).BeginInit();
            this.HatchInputPanel.SuspendLayout();
            this.GradientColorInputPanel.SuspendLayout();
            this.SolidInputPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // SolidColorRB
            // 
            resources.ApplyResources(this.SolidColorRB, "SolidColorRB");
            this.SolidColorRB.Checked = true;
            this.SolidColorRB.Name = "SolidColorRB";
            this.SolidColorRB.TabStop = true;
            this.SolidColorRB.UseVisualStyleBackColor = true;
            this.SolidColorRB.CheckedChanged += new System.EventHandler(this.OnCheckChanged);
            // 
            // LiniarColorGradientRB
            // 
            resources.ApplyResources(this.LiniarColorGradientRB, "LiniarColorGradientRB");
            this.LiniarColorGradientRB.Name = "LiniarColorGradientRB";
            this.LiniarColorGradientRB.UseVisualStyleBackColor = true;
            this.LiniarColorGradientRB.CheckedChanged += new System.EventHandler(this.OnCheckChanged);
            // 
            // SolidColorButt
            // 
            this.SolidColorButt.BackColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.SolidColorButt, "SolidColorButt");
            this.SolidColorButt.Name = "SolidColorButt";
            this.SolidColorButt.UseVisualStyleBackColor = false;
            this.SolidColorButt.Click += new System.EventHandler(this.OnColorButtonCicked);
            // 
            // SolidColorLBL
            // 
            resources.ApplyResources(this.SolidColorLBL, "SolidColorLBL");
            this.SolidColorLBL.Name = "SolidColorLBL";
            // 
            // HatchRB
            // 
            resources.ApplyResources(this.HatchRB, "HatchRB");
            this.HatchRB.Name = "HatchRB";
            this.HatchRB.UseVisualStyleBackColor = true;
            this.HatchRB.CheckedChanged += new System.EventHandler(this.OnCheckChanged);
            // 
            // HatchForeColorLBL
            // 
            resources.ApplyResources(this.HatchForeColorLBL, "HatchForeColorLBL");
            this.HatchForeColorLBL.Name = "HatchForeColorLBL";
            // 
            // HatchForeColorButt
            // 
            this.HatchForeColorButt.BackColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.HatchForeColorButt, "HatchForeColorButt");
            this.HatchForeColorButt.Name = "HatchForeColorButt";
            this.HatchForeColorButt.UseVisualStyleBackColor = false;
            this.HatchForeColorButt.Click += new System.EventHandler(this.OnColorButtonCicked);
            // 
            // HatchBackColorLBL
            // 
            resources.ApplyResources(this.HatchBackColorLBL, "HatchBackColorLBL");
            this.HatchBackColorLBL.Name = "HatchBackColorLBL";
            // 
            // HatchBackColorButt
            // 
            this.HatchBackColorButt.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.HatchBackColorButt, "HatchBackColorButt");
            this.HatchBackColorButt.Name = "HatchBackColorButt";
            this.HatchBackColorButt.UseVisualStyleBackColor = false;
            this.HatchBackColorButt.Click += new System.EventHandler(this.OnColorButtonCicked);
            // 
            // HatchStyleCB
            // 
            this.HatchStyleCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.HatchStyleCB.FormattingEnabled = true;
            resources.ApplyResources(this.HatchStyleCB, "HatchStyleCB");
            this.HatchStyleCB.Name = "HatchStyleCB";
            this.HatchStyleCB.SelectedIndexChanged += new System.EventHandler(this.OnHatchStyleChanged);
            // 
            // HacthStyleLBL
            // 
            resources.ApplyResources(this.HacthStyleLBL, "HacthStyleLBL");
            this.HacthStyleLBL.Name = "HacthStyleLBL";
            // 
            // GradientColor2LBL
            // 
            resources.ApplyResources(this.GradientColor2LBL, "GradientColor2LBL");
            this.GradientColor2LBL.Name = "GradientColor2LBL";
            // 
            // GradientColor2Butt
            // 
            this.GradientColor2Butt.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.GradientColor2Butt, "GradientColor2Butt");
            this.GradientColor2Butt.Name = "GradientColor2Butt";
            this.GradientColor2Butt.UseVisualStyleBackColor = false;
            this.GradientColor2Butt.Click += new System.EventHandler(this.OnColorButtonCicked);
            // 
            // GradientColor1LBL
            // 
            resources.ApplyResources(this.GradientColor1LBL, "GradientColor1LBL");
            this.GradientColor1LBL.Name = "GradientColor1LBL";
            // 
            // GradientColor1Butt
            // 
            this.GradientColor1Butt.BackColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.GradientColor1Butt, "GradientColor1Butt");
            this.GradientColor1Butt.Name = "GradientColor1Butt";
            this.GradientColor1Butt.UseVisualStyleBackColor = false;
            this.GradientColor1Butt.Click += new System.EventHandler(this.OnColorButtonCicked);
            // 
            // ColorAngelNUD
            // 
            resources.ApplyResources(this.ColorAngelNUD, "ColorAngelNUD");
            this.ColorAngelNUD.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.ColorAngelNUD.Name = "ColorAngelNUD";
            this.ColorAngelNUD.ValueChanged += new System.EventHandler(this.OnRotationAngelChanged);
            // 
            // ColorAngelLBL
            // 
            resources.ApplyResources(this.ColorAngelLBL, "ColorAngelLBL");
            this.ColorAngelLBL.Name = "ColorAngelLBL";
            // 
            // NoneFillRB
            // 
            resources.ApplyResources(this.NoneFillRB, "NoneFillRB");
            this.NoneFillRB.Name = "NoneFillRB";
            this.NoneFillRB.UseVisualStyleBackColor = true;
            this.NoneFillRB.CheckedChanged += new System.EventHandler(this.OnCheckChanged);
            // 
            // SolidColorOpacityNUD
            // 
            resources.ApplyResources(this.SolidColorOpacityNUD, "SolidColorOpacityNUD");
            this.SolidColorOpacityNUD.Name = "SolidColorOpacityNUD";
            this.SolidColorOpacityNUD.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.SolidColorOpacityNUD.ValueChanged += new System.EventHandler(this.OnOpacityChanged);
            // 
            // SolidColorOpacityLBL
            // 
            resources.ApplyResources(this.SolidColorOpacityLBL, "SolidColorOpacityLBL");
            this.SolidColorOpacityLBL.Name = "SolidColorOpacityLBL";
            // 
            // HatchForeColorOpacityLBL
            // 
            resources.ApplyResources(this.HatchForeColorOpacityLBL, "HatchForeColorOpacityLBL");
            this.HatchForeColorOpacityLBL.Name = "HatchForeColorOpacityLBL";
            // 
            // HatchForeColorOpacityNUD
            // 
            resources.ApplyResources(this.HatchForeColorOpacityNUD, "HatchForeColorOpacityNUD");
            this.HatchForeColorOpacityNUD.Name = "HatchForeColorOpacityNUD";
            this.HatchForeColorOpacityNUD.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.HatchForeColorOpacityNUD.ValueChanged += new System.EventHandler(this.OnOpacityChanged);
            // 
            // HatchBackColorOpacityLBL
            // 
            resources.ApplyResources(this.HatchBackColorOpacityLBL, "HatchBackColorOpacityLBL");
            this.HatchBackColorOpacityLBL.Name = "HatchBackColorOpacityLBL";
            // 
            // HatchBackColorOpacityNUD
            // 
            resources.ApplyResources(this.HatchBackColorOpacityNUD, "HatchBackColorOpacityNUD");
            this.HatchBackColorOpacityNUD.Name = "HatchBackColorOpacityNUD";
            this.HatchBackColorOpacityNUD.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.HatchBackColorOpacityNUD.ValueChanged += new System.EventHandler(this.OnOpacityChanged);
            // 
            // GradientColor1OpacityLBL
            // 
            resources.ApplyResources(this.GradientColor1OpacityLBL, "GradientColor1OpacityLBL");
            this.GradientColor1OpacityLBL.Name = "GradientColor1OpacityLBL";
            // 
            // ColorGrdaient1OpacityNUD
            // 
            resources.ApplyResources(this.ColorGrdaient1OpacityNUD, "ColorGrdaient1OpacityNUD");
            this.ColorGrdaient1OpacityNUD.Name = "ColorGrdaient1OpacityNUD";
            this.ColorGrdaient1OpacityNUD.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.ColorGrdaient1OpacityNUD.ValueChanged += new System.EventHandler(this.OnOpacityChanged);
            // 
            // GradeintColor2OpacityLBL
            // 
            resources.ApplyResources(this.GradeintColor2OpacityLBL, "GradeintColor2OpacityLBL");
            this.GradeintColor2OpacityLBL.Name = "GradeintColor2OpacityLBL";
            // 
            // ColorGradient2OpacityNUD
            // 
            resources.ApplyResources(this.ColorGradient2OpacityNUD, "ColorGradient2OpacityNUD");
            this.ColorGradient2OpacityNUD.Name = "ColorGradient2OpacityNUD";
            this.ColorGradient2OpacityNUD.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.ColorGradient2OpacityNUD.ValueChanged += new System.EventHandler(this.OnOpacityChanged);
            // 
            // HatchInputPanel
            // 
            this.HatchInputPanel.Controls.Add(this.HatchBackColorOpacityLBL);
            this.HatchInputPanel.Controls.Add(this.HatchBackColorOpacityNUD);
            this.HatchInputPanel.Controls.Add(this.HatchForeColorOpacityLBL);
            this.HatchInputPanel.Controls.Add(this.HatchForeColorOpacityNUD);
            this.HatchInputPanel.Controls.Add(this.HacthStyleLBL);
            this.HatchInputPanel.Controls.Add(this.HatchStyleCB);
            this.HatchInputPanel.Controls.Add(this.HatchBackColorLBL);
            this.HatchInputPanel.Controls.Add(this.HatchBackColorButt);
            this.HatchInputPanel.Controls.Add(this.HatchForeColorLBL);
            this.HatchInputPanel.Controls.Add(this.HatchForeColorButt);
            resources.ApplyResources(this.HatchInputPanel, "HatchInputPanel");
            this.HatchInputPanel.Name = "HatchInputPanel";
            // 
            // GradientColorInputPanel
            // 
            this.GradientColorInputPanel.Controls.Add(this.GradeintColor2OpacityLBL);
            this.GradientColorInputPanel.Controls.Add(this.ColorGradient2OpacityNUD);
            this.GradientColorInputPanel.Controls.Add(this.GradientColor1OpacityLBL);
            this.GradientColorInputPanel.Controls.Add(this.ColorGrdaient1OpacityNUD);
            this.GradientColorInputPanel.Controls.Add(this.ColorAngelLBL);
            this.GradientColorInputPanel.Controls.Add(this.ColorAngelNUD);
            this.GradientColorInputPanel.Controls.Add(this.GradientColor2LBL);
            this.GradientColorInputPanel.Controls.Add(this.GradientColor2Butt);
            this.GradientColorInputPanel.Controls.Add(this.GradientColor1LBL);
            this.GradientColorInputPanel.Controls.Add(this.GradientColor1Butt);
            resources.ApplyResources(this.GradientColorInputPanel, "GradientColorInputPanel");
            this.GradientColorInputPanel.Name = "GradientColorInputPanel";
            // 
            // SolidInputPanel
            // 
            this.SolidInputPanel.Controls.Add(this.SolidColorOpacityLBL);
            this.SolidInputPanel.Controls.Add(this.SolidColorOpacityNUD);
            this.SolidInputPanel.Controls.Add(this.SolidColorLBL);
            this.SolidInputPanel.Controls.Add(this.SolidColorButt);
            resources.ApplyResources(this.SolidInputPanel, "SolidInputPanel");
            this.SolidInputPanel.Name = "SolidInputPanel";
            // 
            // BrushSelector
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.SolidInputPanel);
            this.Controls.Add(this.GradientColorInputPanel);
            this.Controls.Add(this.HatchInputPanel);
            this.Controls.Add(this.NoneFillRB);
            this.Controls.Add(this.SolidColorRB);
            this.Controls.Add(this.LiniarColorGradientRB);
            this.Controls.Add(this.HatchRB);
            this.Name = "BrushSelector";
            ((System.ComponentModel.ISupportInitialize)(this.ColorAngelNUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SolidColorOpacityNUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HatchForeColorOpacityNUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HatchBackColorOpacityNUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ColorGrdaient1OpacityNUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ColorGradient2OpacityNUD)).EndInit();
            this.HatchInputPanel.ResumeLayout(false);
            this.HatchInputPanel.PerformLayout();
            this.GradientColorInputPanel.ResumeLayout(false);
            this.GradientColorInputPanel.PerformLayout();
            this.SolidInputPanel.ResumeLayout(false);
            this.SolidInputPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.RadioButton SolidColorRB;
        private System.Windows.Forms.RadioButton LiniarColorGradientRB;
        private System.Windows.Forms.Button SolidColorButt;
        private System.Windows.Forms.Label SolidColorLBL;
        private System.Windows.Forms.RadioButton HatchRB;
        private System.Windows.Forms.Label HatchForeColorLBL;
        private System.Windows.Forms.Button HatchForeColorButt;
        private System.Windows.Forms.Label HatchBackColorLBL;
        private System.Windows.Forms.Button HatchBackColorButt;
        private System.Windows.Forms.ComboBox HatchStyleCB;
        private System.Windows.Forms.Label HacthStyleLBL;
        private System.Windows.Forms.Label GradientColor2LBL;
        private System.Windows.Forms.Button GradientColor2Butt;
        private System.Windows.Forms.Label GradientColor1LBL;
        private System.Windows.Forms.Button GradientColor1Butt;
        private System.Windows.Forms.NumericUpDown ColorAngelNUD;
        private System.Windows.Forms.Label ColorAngelLBL;
        private System.Windows.Forms.RadioButton NoneFillRB;
        private System.Windows.Forms.NumericUpDown SolidColorOpacityNUD;
        private System.Windows.Forms.Label SolidColorOpacityLBL;
        private System.Windows.Forms.Label HatchForeColorOpacityLBL;
        private System.Windows.Forms.NumericUpDown HatchForeColorOpacityNUD;
        private System.Windows.Forms.Label HatchBackColorOpacityLBL;
        private System.Windows.Forms.NumericUpDown HatchBackColorOpacityNUD;
        private System.Windows.Forms.Label GradientColor1OpacityLBL;
        private System.Windows.Forms.NumericUpDown ColorGrdaient1OpacityNUD;
        private System.Windows.Forms.Label GradeintColor2OpacityLBL;
        private System.Windows.Forms.NumericUpDown ColorGradient2OpacityNUD;
        private System.Windows.Forms.Panel HatchInputPanel;
        private System.Windows.Forms.Panel GradientColorInputPanel;
        private System.Windows.Forms.Panel SolidInputPanel;
    }
}
#pragma warning restore EnableGenerateDocumentationFile // Insert XML slashes.
