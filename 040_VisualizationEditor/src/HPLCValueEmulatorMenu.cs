/*
 * Lets a user feed emulated device values into a RuntimeVisualization by hand: each change of a
 * pump, valve, bottle-level or solvent control is passed on at once through one of its Set
 * methods. The ID fields have no handler, so changing only an ID sends nothing until a value
 * control changes next. The four solvent fields feed into one another so that their sum tends
 * toward 100.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Visualization;

namespace VisualizationEditor
{
	public class HPLCValueEmulatorMenu: UserControl
	{
		/// <summary> 
		/// Erforderliche Designervariable.
		/// </summary>
		System.ComponentModel.IContainer components;
		Label PumpIDLBL;
		NumericUpDown PumpIDNUD;
		Label FlowLBL;
		NumericUpDown PumpFlowNUD;
		NumericUpDown PumpPressureNUD;
		Label PressureLBL;
		CheckBox PumpRunningCB;
		NumericUpDown SolvANUD;
		Label SolvALBL;
		NumericUpDown SolvBNUD;
		Label SolvBLBL;
		NumericUpDown SolvCNUD;
		Label SolcCLBL;
		NumericUpDown SolvDNUD;
		Label SolvDLBL;
		NumericUpDown ValvePositionNUD;
		Label PositionLBL;
		NumericUpDown ValveIDNUD;
		Label ValveIDLBL;
		NumericUpDown FillLevelNUD;
		Label LeveLBL;
		NumericUpDown BottleIDNUD;
		Label BottleIDLBL;

		private RuntimeVisualization _Visualization; 

		/// <summary> 
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Vom Komponenten-Designer generierter Code
		/// <summary> 
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HPLCValueEmulatorMenu));
			this.PumpIDLBL = new System.Windows.Forms.Label();
			this.PumpIDNUD = new System.Windows.Forms.NumericUpDown();
			this.FlowLBL = new System.Windows.Forms.Label();
			this.PumpFlowNUD = new System.Windows.Forms.NumericUpDown();
			this.PumpPressureNUD = new System.Windows.Forms.NumericUpDown();
			this.PressureLBL = new System.Windows.Forms.Label();
			this.PumpRunningCB = new System.Windows.Forms.CheckBox();
			this.SolvANUD = new System.Windows.Forms.NumericUpDown();
			this.SolvALBL = new System.Windows.Forms.Label();
			this.SolvBNUD = new System.Windows.Forms.NumericUpDown();
			this.SolvBLBL = new System.Windows.Forms.Label();
			this.SolvCNUD = new System.Windows.Forms.NumericUpDown();
			this.SolcCLBL = new System.Windows.Forms.Label();
			this.SolvDNUD = new System.Windows.Forms.NumericUpDown();
			this.SolvDLBL = new System.Windows.Forms.Label();
			this.ValvePositionNUD = new System.Windows.Forms.NumericUpDown();
			this.PositionLBL = new System.Windows.Forms.Label();
			this.ValveIDNUD = new System.Windows.Forms.NumericUpDown();
			this.ValveIDLBL = new System.Windows.Forms.Label();
			this.FillLevelNUD = new System.Windows.Forms.NumericUpDown();
			this.LeveLBL = new System.Windows.Forms.Label();
			this.BottleIDNUD = new System.Windows.Forms.NumericUpDown();
			this.BottleIDLBL = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.PumpIDNUD)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.PumpFlowNUD)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.PumpPressureNUD)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.SolvANUD)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.SolvBNUD)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.SolvCNUD)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.SolvDNUD)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ValvePositionNUD)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ValveIDNUD)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.FillLevelNUD)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.BottleIDNUD)).BeginInit();
			this.SuspendLayout();
			// 
			// PumpIDLBL
			// 
			resources.ApplyResources(this.PumpIDLBL, "PumpIDLBL");
			this.PumpIDLBL.Name = "PumpIDLBL";
			// 
			// PumpIDNUD
			// 
			resources.ApplyResources(this.PumpIDNUD, "PumpIDNUD");
			this.PumpIDNUD.Maximum = new decimal(new int[] {
						999,
						0,
						0,
						0});
			this.PumpIDNUD.Name = "PumpIDNUD";
			// 
			// FlowLBL
			// 
			resources.ApplyResources(this.FlowLBL, "FlowLBL");
			this.FlowLBL.Name = "FlowLBL";
			// 
			// PumpFlowNUD
			// 
			this.PumpFlowNUD.DecimalPlaces = 2;
			resources.ApplyResources(this.PumpFlowNUD, "PumpFlowNUD");
			this.PumpFlowNUD.Maximum = new decimal(new int[] {
						200,
						0,
						0,
						0});
			this.PumpFlowNUD.Name = "PumpFlowNUD";
			this.PumpFlowNUD.ValueChanged += new System.EventHandler(this.OnPumpStateChanged);
			// 
			// PumpPressureNUD
			// 
			this.PumpPressureNUD.DecimalPlaces = 2;
			resources.ApplyResources(this.PumpPressureNUD, "PumpPressureNUD");
			this.PumpPressureNUD.Maximum = new decimal(new int[] {
						500,
						0,
						0,
						0});
			this.PumpPressureNUD.Name = "PumpPressureNUD";
			this.PumpPressureNUD.ValueChanged += new System.EventHandler(this.OnPumpStateChanged);
			// 
			// PressureLBL
			// 
			resources.ApplyResources(this.PressureLBL, "PressureLBL");
			this.PressureLBL.Name = "PressureLBL";
			// 
			// PumpRunningCB
			// 
			resources.ApplyResources(this.PumpRunningCB, "PumpRunningCB");
			this.PumpRunningCB.Name = "PumpRunningCB";
			this.PumpRunningCB.UseVisualStyleBackColor = true;
			this.PumpRunningCB.CheckedChanged += new System.EventHandler(this.OnPumpStateChanged);
			// 
			// SolvANUD
			// 
			this.SolvANUD.DecimalPlaces = 2;
			resources.ApplyResources(this.SolvANUD, "SolvANUD");
			this.SolvANUD.Name = "SolvANUD";
			this.SolvANUD.Value = new decimal(new int[] {
						100,
						0,
						0,
						0});
			this.SolvANUD.ValueChanged += new System.EventHandler(this.SolvAChanged);
			// 
			// SolvALBL
			// 
			resources.ApplyResources(this.SolvALBL, "SolvALBL");
			this.SolvALBL.Name = "SolvALBL";
			// 
			// SolvBNUD
			// 
			this.SolvBNUD.DecimalPlaces = 2;
			resources.ApplyResources(this.SolvBNUD, "SolvBNUD");
			this.SolvBNUD.Name = "SolvBNUD";
			this.SolvBNUD.ValueChanged += new System.EventHandler(this.SolveBChanged);
			// 
			// SolvBLBL
			// 
			resources.ApplyResources(this.SolvBLBL, "SolvBLBL");
			this.SolvBLBL.Name = "SolvBLBL";
			// 
			// SolvCNUD
			// 
			this.SolvCNUD.DecimalPlaces = 2;
			resources.ApplyResources(this.SolvCNUD, "SolvCNUD");
			this.SolvCNUD.Name = "SolvCNUD";
			this.SolvCNUD.ValueChanged += new System.EventHandler(this.SolveCChanged);
			// 
			// SolcCLBL
			// 
			resources.ApplyResources(this.SolcCLBL, "SolcCLBL");
			this.SolcCLBL.Name = "SolcCLBL";
			// 
			// SolvDNUD
			// 
			this.SolvDNUD.DecimalPlaces = 2;
			resources.ApplyResources(this.SolvDNUD, "SolvDNUD");
			this.SolvDNUD.Name = "SolvDNUD";
			this.SolvDNUD.ValueChanged += new System.EventHandler(this.SolveDChanged);
			// 
			// SolvDLBL
			// 
			resources.ApplyResources(this.SolvDLBL, "SolvDLBL");
			this.SolvDLBL.Name = "SolvDLBL";
			// 
			// ValvePositionNUD
			// 
			resources.ApplyResources(this.ValvePositionNUD, "ValvePositionNUD");
			this.ValvePositionNUD.Name = "ValvePositionNUD";
			this.ValvePositionNUD.ValueChanged += new System.EventHandler(this.OnValvePositionChanged);
			// 
			// PositionLBL
			// 
			resources.ApplyResources(this.PositionLBL, "PositionLBL");
			this.PositionLBL.Name = "PositionLBL";
			// 
			// ValveIDNUD
			// 
			resources.ApplyResources(this.ValveIDNUD, "ValveIDNUD");
			this.ValveIDNUD.Maximum = new decimal(new int[] {
						999,
						0,
						0,
						0});
			this.ValveIDNUD.Name = "ValveIDNUD";
			// 
			// ValveIDLBL
			// 
			resources.ApplyResources(this.ValveIDLBL, "ValveIDLBL");
			this.ValveIDLBL.Name = "ValveIDLBL";
			// 
			// FillLevelNUD
			// 
			resources.ApplyResources(this.FillLevelNUD, "FillLevelNUD");
			this.FillLevelNUD.Name = "FillLevelNUD";
			this.FillLevelNUD.ValueChanged += new System.EventHandler(this.OnFillLevelChanged);
			// 
			// LeveLBL
			// 
			resources.ApplyResources(this.LeveLBL, "LeveLBL");
			this.LeveLBL.Name = "LeveLBL";
			// 
			// BottleIDNUD
			// 
			resources.ApplyResources(this.BottleIDNUD, "BottleIDNUD");
			this.BottleIDNUD.Maximum = new decimal(new int[] {
						999,
						0,
						0,
						0});
			this.BottleIDNUD.Name = "BottleIDNUD";
			// 
			// BottleIDLBL
			// 
			resources.ApplyResources(this.BottleIDLBL, "BottleIDLBL");
			this.BottleIDLBL.Name = "BottleIDLBL";
			// 
			// HPLCValueEmulatorMenu
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.FillLevelNUD);
			this.Controls.Add(this.LeveLBL);
			this.Controls.Add(this.BottleIDNUD);
			this.Controls.Add(this.BottleIDLBL);
			this.Controls.Add(this.ValvePositionNUD);
			this.Controls.Add(this.PositionLBL);
			this.Controls.Add(this.ValveIDNUD);
			this.Controls.Add(this.ValveIDLBL);
			this.Controls.Add(this.SolvDNUD);
			this.Controls.Add(this.SolvDLBL);
			this.Controls.Add(this.SolvCNUD);
			this.Controls.Add(this.SolcCLBL);
			this.Controls.Add(this.SolvBNUD);
			this.Controls.Add(this.SolvBLBL);
			this.Controls.Add(this.SolvANUD);
			this.Controls.Add(this.SolvALBL);
			this.Controls.Add(this.PumpRunningCB);
			this.Controls.Add(this.PumpPressureNUD);
			this.Controls.Add(this.PressureLBL);
			this.Controls.Add(this.PumpFlowNUD);
			this.Controls.Add(this.FlowLBL);
			this.Controls.Add(this.PumpIDNUD);
			this.Controls.Add(this.PumpIDLBL);
			this.Name = "HPLCValueEmulatorMenu";
			((System.ComponentModel.ISupportInitialize)(this.PumpIDNUD)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.PumpFlowNUD)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.PumpPressureNUD)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.SolvANUD)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.SolvBNUD)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.SolvCNUD)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.SolvDNUD)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ValvePositionNUD)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ValveIDNUD)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.FillLevelNUD)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.BottleIDNUD)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Erzeugt ein neues HPLCValueEmulatorMenu
		/// </summary>
		/// <param name="v"></param>
		public HPLCValueEmulatorMenu(RuntimeVisualization v)
		{
			// InitializeComponent runs while _Visualization is still null; SolvANUD gets its start
			// value of 100 before its ValueChanged handler is attached, so that assignment reaches
			// no handler.
			InitializeComponent();
			_Visualization = v;
		}

		// -----------------
		// Setzt die gewählen Werte für die Pumpe. Wird bei jedem Wertechange aufgerufen.
		// -----------------
		private void OnPumpStateChanged(object sender, EventArgs e)
		{
			// The fourth argument is always passed as 0.
			_Visualization.SetPumpValue((int)PumpIDNUD.Value, (float)PumpPressureNUD.Value, (float)PumpFlowNUD.Value, 0, PumpRunningCB.Checked);
		}

		// -----------------
		// Setzt die gewählen Werte für das Ventil. Wird bei jedem Wertechange aufgerufen.
		// -----------------
		private void OnValvePositionChanged(object sender, EventArgs e)
		{
			_Visualization.SetValveValue((int)ValveIDNUD.Value, (int)ValvePositionNUD.Value);
		}

		// -----------------
		// Setzt die gewählen Werte für das Flaschen level. Wird bei jedem Wertechange aufgerufen.
		// -----------------
		private void OnFillLevelChanged(object sender, EventArgs e)
		{
			_Visualization.SetBottleLevel((int)BottleIDNUD.Value, (int)FillLevelNUD.Value);
		}

		/// <summary>
		/// Sets B to the remainder after A, which fires SolveBChanged and so on down the chain:
		/// A=30 gives B=70, then C=100-30-70=0, and D follows only if C actually changed value.
		/// </summary>
		private void SolvAChanged(object sender, EventArgs e)
		{
			// The empty catch swallows the exception the Value setter raises when the remainder
			// falls outside the target's range, and UpdateSolvents is then skipped for that step.
			try
			{
				SolvBNUD.Value = 100 - SolvANUD.Value;
				UpdateSolvents();
			}
			catch { }
		}

		private void SolveBChanged(object sender, EventArgs e)
		{
			try
			{
				SolvCNUD.Value = 100 - SolvANUD.Value - SolvBNUD.Value;
				UpdateSolvents();
			}
			catch { }
		}

		private void SolveCChanged(object sender, EventArgs e)
		{
			try
			{
				SolvDNUD.Value = 100 - SolvANUD.Value - SolvBNUD.Value - SolvCNUD.Value;
				UpdateSolvents();
			}
			catch { }
		}

		/// <summary>
		/// D ends the chain and sets no other field.
		/// </summary>
		private void SolveDChanged(object sender, EventArgs e)
		{
			UpdateSolvents();
		}

		/// <summary>
		/// All four shares are sent whatever their sum, since D can be edited freely.
		/// </summary>
		private void UpdateSolvents()
		{
			_Visualization.SetGradientValue((float)SolvANUD.Value, (float)SolvBNUD.Value, (float)SolvCNUD.Value, (float)SolvDNUD.Value);
		}
	}
}
