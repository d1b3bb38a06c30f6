namespace ConductivityControl
{
    partial class ConfigurationPropertie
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
            this.PortLBL = new System.Windows.Forms.Label();
            this.PortNUD = new System.Windows.Forms.NumericUpDown();
            this.RangeLBL = new System.Windows.Forms.Label();
            this.RangeComboBox = new System.Windows.Forms.ComboBox();
            this.TemperatureLBL = new System.Windows.Forms.Label();
            this.TemperatureNUD = new System.Windows.Forms.NumericUpDown();
            this.AutozeroCheckBox = new System.Windows.Forms.CheckBox();
            this.ReverseCheckBox = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.PortNUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TemperatureNUD)).BeginInit();
            this.SuspendLayout();
            // 
            // PortLBL
            // 
            this.PortLBL.Location = new System.Drawing.Point(0, 12);
            this.PortLBL.Name = "PortLBL";
            this.PortLBL.Size = new System.Drawing.Size(140, 20);
            this.PortLBL.Text = "COM";
            // 
            // PortNUD
            // 
            this.PortNUD.Location = new System.Drawing.Point(145, 10);
            this.PortNUD.Maximum = new decimal(new int[] { 99, 0, 0, 0 });
            this.PortNUD.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.PortNUD.Name = "PortNUD";
            this.PortNUD.Size = new System.Drawing.Size(50, 20);
            this.PortNUD.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // RangeLBL
            // 
            this.RangeLBL.Location = new System.Drawing.Point(0, 47);
            this.RangeLBL.Name = "RangeLBL";
            this.RangeLBL.Size = new System.Drawing.Size(140, 20);
            this.RangeLBL.Text = ConductivityControl.Properties.Resources.FuncRange;
            // 
            // RangeComboBox
            // 
            this.RangeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.RangeComboBox.Location = new System.Drawing.Point(145, 45);
            this.RangeComboBox.Name = "RangeComboBox";
            this.RangeComboBox.Size = new System.Drawing.Size(100, 21);
            // 
            // TemperatureLBL
            // 
            this.TemperatureLBL.Location = new System.Drawing.Point(0, 82);
            this.TemperatureLBL.Name = "TemperatureLBL";
            this.TemperatureLBL.Size = new System.Drawing.Size(140, 20);
            this.TemperatureLBL.Text = ConductivityControl.Properties.Resources.FuncTemperature;
            // 
            // TemperatureNUD
            // 
            this.TemperatureNUD.Location = new System.Drawing.Point(145, 80);
            this.TemperatureNUD.Maximum = new decimal(new int[] { 99, 0, 0, 0 });
            this.TemperatureNUD.Name = "TemperatureNUD";
            this.TemperatureNUD.Size = new System.Drawing.Size(50, 20);
            // 
            // AutozeroCheckBox
            // 
            this.AutozeroCheckBox.Location = new System.Drawing.Point(0, 115);
            this.AutozeroCheckBox.Name = "AutozeroCheckBox";
            this.AutozeroCheckBox.Size = new System.Drawing.Size(200, 24);
            this.AutozeroCheckBox.Text = ConductivityControl.Properties.Resources.FuncAutozero;
            // 
            // ReverseCheckBox
            // 
            this.ReverseCheckBox.Location = new System.Drawing.Point(0, 145);
            this.ReverseCheckBox.Name = "ReverseCheckBox";
            this.ReverseCheckBox.Size = new System.Drawing.Size(200, 24);
            this.ReverseCheckBox.Text = ConductivityControl.Properties.Resources.FuncReverse;
            // 
            // ConfigurationPropertie
            // 
            this.Controls.Add(this.PortLBL);
            this.Controls.Add(this.PortNUD);
            this.Controls.Add(this.RangeLBL);
            this.Controls.Add(this.RangeComboBox);
            this.Controls.Add(this.TemperatureLBL);
            this.Controls.Add(this.TemperatureNUD);
            this.Controls.Add(this.AutozeroCheckBox);
            this.Controls.Add(this.ReverseCheckBox);
            this.Name = "ConfigurationPropertie";
            this.Size = new System.Drawing.Size(250, 175);
            ((System.ComponentModel.ISupportInitialize)(this.PortNUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TemperatureNUD)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label PortLBL;
        private System.Windows.Forms.NumericUpDown PortNUD;
        private System.Windows.Forms.Label RangeLBL;
        private System.Windows.Forms.ComboBox RangeComboBox;
        private System.Windows.Forms.Label TemperatureLBL;
        private System.Windows.Forms.NumericUpDown TemperatureNUD;
        private System.Windows.Forms.CheckBox AutozeroCheckBox;
        private System.Windows.Forms.CheckBox ReverseCheckBox;
    }
}
