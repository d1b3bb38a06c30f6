namespace SytaRio
{
	partial class PumpPropertie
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

		#region Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PumpPropertie));
			this.label1 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.OKButt = new System.Windows.Forms.Button();
			this.TitleLBL = new System.Windows.Forms.Label();
			this.CycleNUD = new System.Windows.Forms.NumericUpDown();
			this.label3 = new System.Windows.Forms.Label();
			this.FlowRateNUD = new System.Windows.Forms.NumericUpDown();
			this.label4 = new System.Windows.Forms.Label();
			this.MaxPressureNUD = new System.Windows.Forms.NumericUpDown();
			this.label2 = new System.Windows.Forms.Label();
			this.MinPressureNUD = new System.Windows.Forms.NumericUpDown();
			this.AdressLBL = new System.Windows.Forms.Label();
			this.RecordPumpPressureCB = new System.Windows.Forms.CheckBox();
			this.PumpTypLBL = new System.Windows.Forms.Label();
			this.PumpTypCB = new System.Windows.Forms.ComboBox();
			this.ConfirmSolventChangeCB = new System.Windows.Forms.CheckBox();
			this.EqualStopNUD = new System.Windows.Forms.NumericUpDown();
			this.EqualStopLBL = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.OptionalParameterCtrl = new SytaRio.OptionalParameters();
			this.DevicePropertie = new SytaRio.GenerellDevicePropertie();
			this.ExitButton = new SytaRio.ExitButton();
			this.optionalParameters1 = new SytaRio.OptionalParameters();
			this.IsIsocraticCB = new System.Windows.Forms.CheckBox();
			((System.ComponentModel.ISupportInitialize)(this.CycleNUD)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.FlowRateNUD)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.MaxPressureNUD)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.MinPressureNUD)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.EqualStopNUD)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// OKButt
			// 
			resources.ApplyResources(this.OKButt, "OKButt");
			this.OKButt.Name = "OKButt";
			this.OKButt.UseVisualStyleBackColor = true;
			this.OKButt.Click += new System.EventHandler(this.OKButt_Click);
			// 
			// TitleLBL
			// 
			resources.ApplyResources(this.TitleLBL, "TitleLBL");
			this.TitleLBL.ForeColor = System.Drawing.Color.White;
			this.TitleLBL.Name = "TitleLBL";
			// 
			// CycleNUD
			// 
			resources.ApplyResources(this.CycleNUD, "CycleNUD");
			this.CycleNUD.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
			this.CycleNUD.Name = "CycleNUD";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// FlowRateNUD
			// 
			resources.ApplyResources(this.FlowRateNUD, "FlowRateNUD");
			this.FlowRateNUD.DecimalPlaces = 2;
			this.FlowRateNUD.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.FlowRateNUD.Name = "FlowRateNUD";
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// MaxPressureNUD
			// 
			resources.ApplyResources(this.MaxPressureNUD, "MaxPressureNUD");
			this.MaxPressureNUD.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
			this.MaxPressureNUD.Name = "MaxPressureNUD";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// MinPressureNUD
			// 
			resources.ApplyResources(this.MinPressureNUD, "MinPressureNUD");
			this.MinPressureNUD.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
			this.MinPressureNUD.Name = "MinPressureNUD";
			// 
			// AdressLBL
			// 
			resources.ApplyResources(this.AdressLBL, "AdressLBL");
			this.AdressLBL.Name = "AdressLBL";
			// 
			// RecordPumpPressureCB
			// 
			resources.ApplyResources(this.RecordPumpPressureCB, "RecordPumpPressureCB");
			this.RecordPumpPressureCB.Name = "RecordPumpPressureCB";
			this.RecordPumpPressureCB.UseVisualStyleBackColor = true;
			// 
			// PumpTypLBL
			// 
			resources.ApplyResources(this.PumpTypLBL, "PumpTypLBL");
			this.PumpTypLBL.Name = "PumpTypLBL";
			// 
			// PumpTypCB
			// 
			this.PumpTypCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.PumpTypCB.FormattingEnabled = true;
			resources.ApplyResources(this.PumpTypCB, "PumpTypCB");
			this.PumpTypCB.Name = "PumpTypCB";
			// 
			// ConfirmSolventChangeCB
			// 
			resources.ApplyResources(this.ConfirmSolventChangeCB, "ConfirmSolventChangeCB");
			this.ConfirmSolventChangeCB.Name = "ConfirmSolventChangeCB";
			this.ConfirmSolventChangeCB.UseVisualStyleBackColor = true;
			// 
			// EqualStopNUD
			// 
			resources.ApplyResources(this.EqualStopNUD, "EqualStopNUD");
			this.EqualStopNUD.DecimalPlaces = 2;
			this.EqualStopNUD.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
			this.EqualStopNUD.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
			this.EqualStopNUD.Name = "EqualStopNUD";
			// 
			// EqualStopLBL
			// 
			resources.ApplyResources(this.EqualStopLBL, "EqualStopLBL");
			this.EqualStopLBL.Name = "EqualStopLBL";
			// 
			// label7
			// 
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			// 
			// label8
			// 
			resources.ApplyResources(this.label8, "label8");
			this.label8.Name = "label8";
			// 
			// OptionalParameterCtrl
			// 
			resources.ApplyResources(this.OptionalParameterCtrl, "OptionalParameterCtrl");
			this.OptionalParameterCtrl.Name = "OptionalParameterCtrl";
			// 
			// DevicePropertie
			// 
			this.DevicePropertie.Adress = 0;
			this.DevicePropertie.BaudRate = 9600;
			this.DevicePropertie.DataBits = 8;
			this.DevicePropertie.Driver = "";
			resources.ApplyResources(this.DevicePropertie, "DevicePropertie");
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
			this.ExitButton.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.ExitButton, "ExitButton");
			this.ExitButton.Name = "ExitButton";
			this.ExitButton.Click += new System.EventHandler(this.OnExitClicked);
			// 
			// optionalParameters1
			// 
			resources.ApplyResources(this.optionalParameters1, "optionalParameters1");
			this.optionalParameters1.Name = "optionalParameters1";
			// 
			// IsIsocraticCB
			// 
			resources.ApplyResources(this.IsIsocraticCB, "IsIsocraticCB");
			this.IsIsocraticCB.Name = "IsIsocraticCB";
			this.IsIsocraticCB.UseVisualStyleBackColor = true;
			// 
			// PumpPropertie
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.IsIsocraticCB);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.EqualStopLBL);
			this.Controls.Add(this.EqualStopNUD);
			this.Controls.Add(this.ConfirmSolventChangeCB);
			this.Controls.Add(this.PumpTypCB);
			this.Controls.Add(this.PumpTypLBL);
			this.Controls.Add(this.RecordPumpPressureCB);
			this.Controls.Add(this.CycleNUD);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.FlowRateNUD);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.MaxPressureNUD);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.MinPressureNUD);
			this.Controls.Add(this.AdressLBL);
			this.Controls.Add(this.TitleLBL);
			this.Controls.Add(this.OptionalParameterCtrl);
			this.Controls.Add(this.OKButt);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.DevicePropertie);
			this.Controls.Add(this.ExitButton);
			this.DoubleBuffered = true;
			this.Name = "PumpPropertie";
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaint);
			((System.ComponentModel.ISupportInitialize)(this.CycleNUD)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.FlowRateNUD)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.MaxPressureNUD)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.MinPressureNUD)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.EqualStopNUD)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.ComponentModel.IContainer components;
		private ExitButton ExitButton;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Button OKButt;
		private OptionalParameters optionalParameters1;
		private OptionalParameters OptionalParameterCtrl;
		private System.Windows.Forms.Label TitleLBL;
		private System.Windows.Forms.NumericUpDown CycleNUD;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.NumericUpDown FlowRateNUD;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.NumericUpDown MinPressureNUD;
		private System.Windows.Forms.Label AdressLBL;
		private System.Windows.Forms.NumericUpDown MaxPressureNUD;
		private System.Windows.Forms.CheckBox RecordPumpPressureCB;
		private GenerellDevicePropertie DevicePropertie;
		private System.Windows.Forms.Label PumpTypLBL;
		private System.Windows.Forms.ComboBox PumpTypCB;
		private System.Windows.Forms.CheckBox ConfirmSolventChangeCB;
		private System.Windows.Forms.NumericUpDown EqualStopNUD;
		private System.Windows.Forms.Label EqualStopLBL;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.CheckBox IsIsocraticCB;
	}
}
