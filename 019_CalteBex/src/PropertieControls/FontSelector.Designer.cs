namespace CalteBex.PropertieControls
{
    partial class FontSelector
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
            this.FamilyLBL = new System.Windows.Forms.Label();
            this.FamilyCB = new System.Windows.Forms.ComboBox();
            this.SizeLBL = new System.Windows.Forms.Label();
            this.SizeNUD = new System.Windows.Forms.NumericUpDown();
            this.BoldCB = new System.Windows.Forms.CheckBox();
            this.ItalicCB = new System.Windows.Forms.CheckBox();
            this.UnderlineCB = new System.Windows.Forms.CheckBox();
            this.ColorLBL = new System.Windows.Forms.Label();
            this.ColorButt = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.SizeNUD)).BeginInit();
            this.SuspendLayout();
            // 
            // FamilyLBL
            // 
            this.FamilyLBL.AutoSize = true;
            this.FamilyLBL.Location = new System.Drawing.Point(6, 10);
            this.FamilyLBL.Name = "FamilyLBL";
            this.FamilyLBL.Text = "Font:";
            // 
            // FamilyCB
            // 
            this.FamilyCB.Location = new System.Drawing.Point(80, 6);
            this.FamilyCB.Name = "FamilyCB";
            this.FamilyCB.Size = new System.Drawing.Size(200, 21);
            this.FamilyCB.TabIndex = 0;
            this.FamilyCB.TextChanged += new System.EventHandler(this.OnValueChanged);
            // 
            // SizeLBL
            // 
            this.SizeLBL.AutoSize = true;
            this.SizeLBL.Location = new System.Drawing.Point(6, 37);
            this.SizeLBL.Name = "SizeLBL";
            this.SizeLBL.Text = "Size:";
            // 
            // SizeNUD
            // 
            this.SizeNUD.DecimalPlaces = 1;
            this.SizeNUD.Location = new System.Drawing.Point(80, 34);
            this.SizeNUD.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.SizeNUD.Maximum = new decimal(new int[] { 200, 0, 0, 0 });
            this.SizeNUD.Name = "SizeNUD";
            this.SizeNUD.Size = new System.Drawing.Size(60, 20);
            this.SizeNUD.TabIndex = 1;
            this.SizeNUD.Value = new decimal(new int[] { 12, 0, 0, 0 });
            this.SizeNUD.ValueChanged += new System.EventHandler(this.OnValueChanged);
            // 
            // BoldCB
            // 
            this.BoldCB.Location = new System.Drawing.Point(6, 62);
            this.BoldCB.Name = "BoldCB";
            this.BoldCB.Size = new System.Drawing.Size(70, 20);
            this.BoldCB.TabIndex = 2;
            this.BoldCB.Text = "Bold";
            this.BoldCB.CheckedChanged += new System.EventHandler(this.OnValueChanged);
            // 
            // ItalicCB
            // 
            this.ItalicCB.Location = new System.Drawing.Point(80, 62);
            this.ItalicCB.Name = "ItalicCB";
            this.ItalicCB.Size = new System.Drawing.Size(70, 20);
            this.ItalicCB.TabIndex = 3;
            this.ItalicCB.Text = "Italic";
            this.ItalicCB.CheckedChanged += new System.EventHandler(this.OnValueChanged);
            // 
            // UnderlineCB
            // 
            this.UnderlineCB.Location = new System.Drawing.Point(160, 62);
            this.UnderlineCB.Name = "UnderlineCB";
            this.UnderlineCB.Size = new System.Drawing.Size(90, 20);
            this.UnderlineCB.TabIndex = 4;
            this.UnderlineCB.Text = "Underline";
            this.UnderlineCB.CheckedChanged += new System.EventHandler(this.OnValueChanged);
            // 
            // ColorLBL
            // 
            this.ColorLBL.AutoSize = true;
            this.ColorLBL.Location = new System.Drawing.Point(6, 93);
            this.ColorLBL.Name = "ColorLBL";
            this.ColorLBL.Text = "Colour:";
            // 
            // ColorButt
            // 
            this.ColorButt.Location = new System.Drawing.Point(80, 89);
            this.ColorButt.Name = "ColorButt";
            this.ColorButt.Size = new System.Drawing.Size(50, 22);
            this.ColorButt.TabIndex = 5;
            this.ColorButt.BackColorChanged += new System.EventHandler(this.OnValueChanged);
            this.ColorButt.Click += new System.EventHandler(this.OnColorClicked);
            // 
            // FontSelector
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.FamilyLBL);
            this.Controls.Add(this.FamilyCB);
            this.Controls.Add(this.SizeLBL);
            this.Controls.Add(this.SizeNUD);
            this.Controls.Add(this.BoldCB);
            this.Controls.Add(this.ItalicCB);
            this.Controls.Add(this.UnderlineCB);
            this.Controls.Add(this.ColorLBL);
            this.Controls.Add(this.ColorButt);
            this.Name = "FontSelector";
            this.Size = new System.Drawing.Size(300, 120);
            ((System.ComponentModel.ISupportInitialize)(this.SizeNUD)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label FamilyLBL;
        private System.Windows.Forms.ComboBox FamilyCB;
        private System.Windows.Forms.Label SizeLBL;
        private System.Windows.Forms.NumericUpDown SizeNUD;
        private System.Windows.Forms.CheckBox BoldCB;
        private System.Windows.Forms.CheckBox ItalicCB;
        private System.Windows.Forms.CheckBox UnderlineCB;
        private System.Windows.Forms.Label ColorLBL;
        private System.Windows.Forms.Button ColorButt;
    }
}
