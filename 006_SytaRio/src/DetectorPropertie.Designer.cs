namespace SytaRio
{
    partial class DetectorPropertie
    {
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DetectorPropertie));
            this.RangeNUD = new System.Windows.Forms.NumericUpDown();
            this.RangeLBL = new System.Windows.Forms.Label();
            this.WavelegthNUD = new System.Windows.Forms.NumericUpDown();
            this.WaveLengthLBL = new System.Windows.Forms.Label();
            this.TitleLBL = new System.Windows.Forms.Label();
            this.OKButt = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.UnitCB = new System.Windows.Forms.ComboBox();
            this.InLBl = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.OptionalParameterCtrl = new OptionalParameters();
            this.DevicePropertie = new GenerellDevicePropertie();
            this.ExitButton = new ExitButton();
            ((System.ComponentModel.ISupportInitialize)(this.RangeNUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WavelegthNUD)).BeginInit();
            this.SuspendLayout();
            // 
            // RangeNUD
            // 
            this.RangeNUD.AccessibleDescription = null;
            this.RangeNUD.AccessibleName = null;
            resources.ApplyResources(this.RangeNUD, "RangeNUD");
            this.RangeNUD.Font = null;
            this.RangeNUD.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.RangeNUD.Name = "RangeNUD";
            // 
            // RangeLBL
            // 
            this.RangeLBL.AccessibleDescription = null;
            this.RangeLBL.AccessibleName = null;
            resources.ApplyResources(this.RangeLBL, "RangeLBL");
            this.RangeLBL.Font = null;
            this.RangeLBL.Name = "RangeLBL";
            // 
            // WavelegthNUD
            // 
            this.WavelegthNUD.AccessibleDescription = null;
            this.WavelegthNUD.AccessibleName = null;
            resources.ApplyResources(this.WavelegthNUD, "WavelegthNUD");
            this.WavelegthNUD.Font = null;
            this.WavelegthNUD.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.WavelegthNUD.Name = "WavelegthNUD";
            // 
            // WaveLengthLBL
            // 
            this.WaveLengthLBL.AccessibleDescription = null;
            this.WaveLengthLBL.AccessibleName = null;
            resources.ApplyResources(this.WaveLengthLBL, "WaveLengthLBL");
            this.WaveLengthLBL.Font = null;
            this.WaveLengthLBL.Name = "WaveLengthLBL";
            // 
            // TitleLBL
            // 
            this.TitleLBL.AccessibleDescription = null;
            this.TitleLBL.AccessibleName = null;
            resources.ApplyResources(this.TitleLBL, "TitleLBL");
            this.TitleLBL.ForeColor = System.Drawing.Color.White;
            this.TitleLBL.Name = "TitleLBL";
            // 
            // OKButt
            // 
            this.OKButt.AccessibleDescription = null;
            this.OKButt.AccessibleName = null;
            resources.ApplyResources(this.OKButt, "OKButt");
            this.OKButt.BackgroundImage = null;
            this.OKButt.Font = null;
            this.OKButt.Name = "OKButt";
            this.OKButt.UseVisualStyleBackColor = true;
            this.OKButt.Click += new System.EventHandler(this.OKButt_Click);
            // 
            // label5
            // 
            this.label5.AccessibleDescription = null;
            this.label5.AccessibleName = null;
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // UnitCB
            // 
            this.UnitCB.AccessibleDescription = null;
            this.UnitCB.AccessibleName = null;
            resources.ApplyResources(this.UnitCB, "UnitCB");
            this.UnitCB.BackgroundImage = null;
            this.UnitCB.Font = null;
            this.UnitCB.FormattingEnabled = true;
            this.UnitCB.Items.AddRange(new object[] {
            resources.GetString("UnitCB.Items"),
            resources.GetString("UnitCB.Items1")});
            this.UnitCB.Name = "UnitCB";
            // 
            // InLBl
            // 
            this.InLBl.AccessibleDescription = null;
            this.InLBl.AccessibleName = null;
            resources.ApplyResources(this.InLBl, "InLBl");
            this.InLBl.Font = null;
            this.InLBl.Name = "InLBl";
            // 
            // label2
            // 
            this.label2.AccessibleDescription = null;
            this.label2.AccessibleName = null;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Font = null;
            this.label2.Name = "label2";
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
            // DevicePropertie
            // 
            this.DevicePropertie.AccessibleDescription = null;
            this.DevicePropertie.AccessibleName = null;
            this.DevicePropertie.Adress = 0;
            resources.ApplyResources(this.DevicePropertie, "DevicePropertie");
            this.DevicePropertie.BackgroundImage = null;
            this.DevicePropertie.BaudRate = 9600;
            this.DevicePropertie.DataBits = 8;
            this.DevicePropertie.Driver = "";
            this.DevicePropertie.Font = null;
            this.DevicePropertie.Name = "DevicePropertie";
            this.DevicePropertie.NetChannel = false;
            this.DevicePropertie.Network = false;
            this.DevicePropertie.NetworkPort = 100;
            this.DevicePropertie.NetwortAdress = "";
            this.DevicePropertie.Parity = System.IO.Ports.Parity.None;
            this.DevicePropertie.Port = 1;
            this.DevicePropertie.RTSEnabled = false;
            this.DevicePropertie.StopBits = System.IO.Ports.StopBits.One;
            // 
            // ExitButton
            // 
            this.ExitButton.AccessibleDescription = null;
            this.ExitButton.AccessibleName = null;
            resources.ApplyResources(this.ExitButton, "ExitButton");
            this.ExitButton.BackColor = System.Drawing.Color.Transparent;
            this.ExitButton.BackgroundImage = null;
            this.ExitButton.Font = null;
            this.ExitButton.Name = "ExitButton";
            this.ExitButton.Click += new System.EventHandler(this.OnExitButtonClicked);
            // 
            // DetectorPropertie
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.InLBl);
            this.Controls.Add(this.UnitCB);
            this.Controls.Add(this.RangeNUD);
            this.Controls.Add(this.RangeLBL);
            this.Controls.Add(this.WavelegthNUD);
            this.Controls.Add(this.WaveLengthLBL);
            this.Controls.Add(this.TitleLBL);
            this.Controls.Add(this.OptionalParameterCtrl);
            this.Controls.Add(this.OKButt);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.DevicePropertie);
            this.Controls.Add(this.ExitButton);
            this.DoubleBuffered = true;
            this.Font = null;
            this.Name = "DetectorPropertie";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaint);
            ((System.ComponentModel.ISupportInitialize)(this.RangeNUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WavelegthNUD)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.NumericUpDown RangeNUD;
        private System.Windows.Forms.Label RangeLBL;
        private System.Windows.Forms.NumericUpDown WavelegthNUD;
        private System.Windows.Forms.Label WaveLengthLBL;
        private System.Windows.Forms.Label TitleLBL;
        private OptionalParameters OptionalParameterCtrl;
        private System.Windows.Forms.Button OKButt;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label1;
        private GenerellDevicePropertie DevicePropertie;
        private ExitButton ExitButton;
        private System.Windows.Forms.ComboBox UnitCB;
        private System.Windows.Forms.Label InLBl;
        private System.Windows.Forms.Label label2;
    }
}
