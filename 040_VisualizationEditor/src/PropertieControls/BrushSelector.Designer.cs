namespace VisualizationEditor.PropertieControls
{
    partial class BrushSelector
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

        private void InitializeComponent()
        {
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
            this.SolidColorRB.AccessibleDescription = null;
            this.SolidColorRB.AccessibleName = null;
            resources.ApplyResources(this.SolidColorRB, "SolidColorRB");
            this.SolidColorRB.BackgroundImage = null;
            this.SolidColorRB.Checked = true;
            this.SolidColorRB.Name = "SolidColorRB";
            this.SolidColorRB.TabStop = true;
            this.SolidColorRB.UseVisualStyleBackColor = true;
            this.SolidColorRB.CheckedChanged += new System.EventHandler(this.OnCheckChanged);
            // 
            // LiniarColorGradientRB
            // 
            this.LiniarColorGradientRB.AccessibleDescription = null;
            this.LiniarColorGradientRB.AccessibleName = null;
            resources.ApplyResources(this.LiniarColorGradientRB, "LiniarColorGradientRB");
            this.LiniarColorGradientRB.BackgroundImage = null;
            this.LiniarColorGradientRB.Name = "LiniarColorGradientRB";
            this.LiniarColorGradientRB.UseVisualStyleBackColor = true;
            this.LiniarColorGradientRB.CheckedChanged += new System.EventHandler(this.OnCheckChanged);
            // 
            // SolidColorButt
            // 
            this.SolidColorButt.AccessibleDescription = null;
            this.SolidColorButt.AccessibleName = null;
            resources.ApplyResources(this.SolidColorButt, "SolidColorButt");
            this.SolidColorButt.BackColor = System.Drawing.Color.Black;
            this.SolidColorButt.BackgroundImage = null;
            this.SolidColorButt.Font = null;
            this.SolidColorButt.Name = "SolidColorButt";
            this.SolidColorButt.UseVisualStyleBackColor = false;
            this.SolidColorButt.Click += new System.EventHandler(this.OnColorButtonCicked);
            // 
            // SolidColorLBL
            // 
            this.SolidColorLBL.AccessibleDescription = null;
            this.SolidColorLBL.AccessibleName = null;
            resources.ApplyResources(this.SolidColorLBL, "SolidColorLBL");
            this.SolidColorLBL.Font = null;
            this.SolidColorLBL.Name = "SolidColorLBL";
            // 
            // HatchRB
            // 
            this.HatchRB.AccessibleDescription = null;
            this.HatchRB.AccessibleName = null;
            resources.ApplyResources(this.HatchRB, "HatchRB");
            this.HatchRB.BackgroundImage = null;
            this.HatchRB.Name = "HatchRB";
            this.HatchRB.UseVisualStyleBackColor = true;
            this.HatchRB.CheckedChanged += new System.EventHandler(this.OnCheckChanged);
            // 
            // HatchForeColorLBL
            // 
            this.HatchForeColorLBL.AccessibleDescription = null;
            this.HatchForeColorLBL.AccessibleName = null;
            resources.ApplyResources(this.HatchForeColorLBL, "HatchForeColorLBL");
            this.HatchForeColorLBL.Font = null;
            this.HatchForeColorLBL.Name = "HatchForeColorLBL";
            // 
            // HatchForeColorButt
            // 
            this.HatchForeColorButt.AccessibleDescription = null;
            this.HatchForeColorButt.AccessibleName = null;
            resources.ApplyResources(this.HatchForeColorButt, "HatchForeColorButt");
            this.HatchForeColorButt.BackColor = System.Drawing.Color.Black;
            this.HatchForeColorButt.BackgroundImage = null;
            this.HatchForeColorButt.Font = null;
            this.HatchForeColorButt.Name = "HatchForeColorButt";
            this.HatchForeColorButt.UseVisualStyleBackColor = false;
            this.HatchForeColorButt.Click += new System.EventHandler(this.OnColorButtonCicked);
            // 
            // HatchBackColorLBL
            // 
            this.HatchBackColorLBL.AccessibleDescription = null;
            this.HatchBackColorLBL.AccessibleName = null;
            resources.ApplyResources(this.HatchBackColorLBL, "HatchBackColorLBL");
            this.HatchBackColorLBL.Font = null;
            this.HatchBackColorLBL.Name = "HatchBackColorLBL";
            // 
            // HatchBackColorButt
            // 
            this.HatchBackColorButt.AccessibleDescription = null;
            this.HatchBackColorButt.AccessibleName = null;
            resources.ApplyResources(this.HatchBackColorButt, "HatchBackColorButt");
            this.HatchBackColorButt.BackColor = System.Drawing.Color.White;
            this.HatchBackColorButt.BackgroundImage = null;
            this.HatchBackColorButt.Font = null;
            this.HatchBackColorButt.Name = "HatchBackColorButt";
            this.HatchBackColorButt.UseVisualStyleBackColor = false;
            this.HatchBackColorButt.Click += new System.EventHandler(this.OnColorButtonCicked);
            // 
            // HatchStyleCB
            // 
            this.HatchStyleCB.AccessibleDescription = null;
            this.HatchStyleCB.AccessibleName = null;
            resources.ApplyResources(this.HatchStyleCB, "HatchStyleCB");
            this.HatchStyleCB.BackgroundImage = null;
            this.HatchStyleCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.HatchStyleCB.Font = null;
            this.HatchStyleCB.FormattingEnabled = true;
            this.HatchStyleCB.Name = "HatchStyleCB";
            this.HatchStyleCB.SelectedIndexChanged += new System.EventHandler(this.OnHatchStyleChanged);
            // 
            // HacthStyleLBL
            // 
            this.HacthStyleLBL.AccessibleDescription = null;
            this.HacthStyleLBL.AccessibleName = null;
            resources.ApplyResources(this.HacthStyleLBL, "HacthStyleLBL");
            this.HacthStyleLBL.Font = null;
            this.HacthStyleLBL.Name = "HacthStyleLBL";
            // 
            // GradientColor2LBL
            // 
            this.GradientColor2LBL.AccessibleDescription = null;
            this.GradientColor2LBL.AccessibleName = null;
            resources.ApplyResources(this.GradientColor2LBL, "GradientColor2LBL");
            this.GradientColor2LBL.Font = null;
            this.GradientColor2LBL.Name = "GradientColor2LBL";
            // 
            // GradientColor2Butt
            // 
            this.GradientColor2Butt.AccessibleDescription = null;
            this.GradientColor2Butt.AccessibleName = null;
            resources.ApplyResources(this.GradientColor2Butt, "GradientColor2Butt");
            this.GradientColor2Butt.BackColor = System.Drawing.Color.White;
            this.GradientColor2Butt.BackgroundImage = null;
            this.GradientColor2Butt.Font = null;
            this.GradientColor2Butt.Name = "GradientColor2Butt";
            this.GradientColor2Butt.UseVisualStyleBackColor = false;
            this.GradientColor2Butt.Click += new System.EventHandler(this.OnColorButtonCicked);
            // 
            // GradientColor1LBL
            // 
            this.GradientColor1LBL.AccessibleDescription = null;
            this.GradientColor1LBL.AccessibleName = null;
            resources.ApplyResources(this.GradientColor1LBL, "GradientColor1LBL");
            this.GradientColor1LBL.Font = null;
            this.GradientColor1LBL.Name = "GradientColor1LBL";
            // 
            // GradientColor1Butt
            // 
            this.GradientColor1Butt.AccessibleDescription = null;
            this.GradientColor1Butt.AccessibleName = null;
            resources.ApplyResources(this.GradientColor1Butt, "GradientColor1Butt");
            this.GradientColor1Butt.BackColor = System.Drawing.Color.Black;
            this.GradientColor1Butt.BackgroundImage = null;
            this.GradientColor1Butt.Font = null;
            this.GradientColor1Butt.Name = "GradientColor1Butt";
            this.GradientColor1Butt.UseVisualStyleBackColor = false;
            this.GradientColor1Butt.Click += new System.EventHandler(this.OnColorButtonCicked);
            // 
            // ColorAngelNUD
            // 
            this.ColorAngelNUD.AccessibleDescription = null;
            this.ColorAngelNUD.AccessibleName = null;
            resources.ApplyResources(this.ColorAngelNUD, "ColorAngelNUD");
            this.ColorAngelNUD.Font = null;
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
            this.ColorAngelLBL.AccessibleDescription = null;
            this.ColorAngelLBL.AccessibleName = null;
            resources.ApplyResources(this.ColorAngelLBL, "ColorAngelLBL");
            this.ColorAngelLBL.Font = null;
            this.ColorAngelLBL.Name = "ColorAngelLBL";
            // 
            // NoneFillRB
            // 
            this.NoneFillRB.AccessibleDescription = null;
            this.NoneFillRB.AccessibleName = null;
            resources.ApplyResources(this.NoneFillRB, "NoneFillRB");
            this.NoneFillRB.BackgroundImage = null;
            this.NoneFillRB.Name = "NoneFillRB";
            this.NoneFillRB.UseVisualStyleBackColor = true;
            this.NoneFillRB.CheckedChanged += new System.EventHandler(this.OnCheckChanged);
            // 
            // SolidColorOpacityNUD
            // 
            this.SolidColorOpacityNUD.AccessibleDescription = null;
            this.SolidColorOpacityNUD.AccessibleName = null;
            resources.ApplyResources(this.SolidColorOpacityNUD, "SolidColorOpacityNUD");
            this.SolidColorOpacityNUD.Font = null;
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
            this.SolidColorOpacityLBL.AccessibleDescription = null;
            this.SolidColorOpacityLBL.AccessibleName = null;
            resources.ApplyResources(this.SolidColorOpacityLBL, "SolidColorOpacityLBL");
            this.SolidColorOpacityLBL.Font = null;
            this.SolidColorOpacityLBL.Name = "SolidColorOpacityLBL";
            // 
            // HatchForeColorOpacityLBL
            // 
            this.HatchForeColorOpacityLBL.AccessibleDescription = null;
            this.HatchForeColorOpacityLBL.AccessibleName = null;
            resources.ApplyResources(this.HatchForeColorOpacityLBL, "HatchForeColorOpacityLBL");
            this.HatchForeColorOpacityLBL.Font = null;
            this.HatchForeColorOpacityLBL.Name = "HatchForeColorOpacityLBL";
            // 
            // HatchForeColorOpacityNUD
            // 
            this.HatchForeColorOpacityNUD.AccessibleDescription = null;
            this.HatchForeColorOpacityNUD.AccessibleName = null;
            resources.ApplyResources(this.HatchForeColorOpacityNUD, "HatchForeColorOpacityNUD");
            this.HatchForeColorOpacityNUD.Font = null;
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
            this.HatchBackColorOpacityLBL.AccessibleDescription = null;
            this.HatchBackColorOpacityLBL.AccessibleName = null;
            resources.ApplyResources(this.HatchBackColorOpacityLBL, "HatchBackColorOpacityLBL");
            this.HatchBackColorOpacityLBL.Font = null;
            this.HatchBackColorOpacityLBL.Name = "HatchBackColorOpacityLBL";
            // 
            // HatchBackColorOpacityNUD
            // 
            this.HatchBackColorOpacityNUD.AccessibleDescription = null;
            this.HatchBackColorOpacityNUD.AccessibleName = null;
            resources.ApplyResources(this.HatchBackColorOpacityNUD, "HatchBackColorOpacityNUD");
            this.HatchBackColorOpacityNUD.Font = null;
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
            this.GradientColor1OpacityLBL.AccessibleDescription = null;
            this.GradientColor1OpacityLBL.AccessibleName = null;
            resources.ApplyResources(this.GradientColor1OpacityLBL, "GradientColor1OpacityLBL");
            this.GradientColor1OpacityLBL.Font = null;
            this.GradientColor1OpacityLBL.Name = "GradientColor1OpacityLBL";
            // 
            // ColorGrdaient1OpacityNUD
            // 
            this.ColorGrdaient1OpacityNUD.AccessibleDescription = null;
            this.ColorGrdaient1OpacityNUD.AccessibleName = null;
            resources.ApplyResources(this.ColorGrdaient1OpacityNUD, "ColorGrdaient1OpacityNUD");
            this.ColorGrdaient1OpacityNUD.Font = null;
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
            this.GradeintColor2OpacityLBL.AccessibleDescription = null;
            this.GradeintColor2OpacityLBL.AccessibleName = null;
            resources.ApplyResources(this.GradeintColor2OpacityLBL, "GradeintColor2OpacityLBL");
            this.GradeintColor2OpacityLBL.Font = null;
            this.GradeintColor2OpacityLBL.Name = "GradeintColor2OpacityLBL";
            // 
            // ColorGradient2OpacityNUD
            // 
            this.ColorGradient2OpacityNUD.AccessibleDescription = null;
            this.ColorGradient2OpacityNUD.AccessibleName = null;
            resources.ApplyResources(this.ColorGradient2OpacityNUD, "ColorGradient2OpacityNUD");
            this.ColorGradient2OpacityNUD.Font = null;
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
            this.HatchInputPanel.AccessibleDescription = null;
            this.HatchInputPanel.AccessibleName = null;
            resources.ApplyResources(this.HatchInputPanel, "HatchInputPanel");
            this.HatchInputPanel.BackgroundImage = null;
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
            this.HatchInputPanel.Font = null;
            this.HatchInputPanel.Name = "HatchInputPanel";
            // 
            // GradientColorInputPanel
            // 
            this.GradientColorInputPanel.AccessibleDescription = null;
            this.GradientColorInputPanel.AccessibleName = null;
            resources.ApplyResources(this.GradientColorInputPanel, "GradientColorInputPanel");
            this.GradientColorInputPanel.BackgroundImage = null;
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
            this.GradientColorInputPanel.Font = null;
            this.GradientColorInputPanel.Name = "GradientColorInputPanel";
            // 
            // SolidInputPanel
            // 
            this.SolidInputPanel.AccessibleDescription = null;
            this.SolidInputPanel.AccessibleName = null;
            resources.ApplyResources(this.SolidInputPanel, "SolidInputPanel");
            this.SolidInputPanel.BackgroundImage = null;
            this.SolidInputPanel.Controls.Add(this.SolidColorOpacityLBL);
            this.SolidInputPanel.Controls.Add(this.SolidColorOpacityNUD);
            this.SolidInputPanel.Controls.Add(this.SolidColorLBL);
            this.SolidInputPanel.Controls.Add(this.SolidColorButt);
            this.SolidInputPanel.Font = null;
            this.SolidInputPanel.Name = "SolidInputPanel";
            // 
            // BrushSelector
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.SolidInputPanel);
            this.Controls.Add(this.GradientColorInputPanel);
            this.Controls.Add(this.HatchInputPanel);
            this.Controls.Add(this.NoneFillRB);
            this.Controls.Add(this.SolidColorRB);
            this.Controls.Add(this.LiniarColorGradientRB);
            this.Controls.Add(this.HatchRB);
            this.Font = null;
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
