/*
 * Lets the user inspect and adjust the levels of seven containers, four solvents plus water,
 * ninhydrin and waste, each shown by a SolvenFillMeterUI. The caller loads capacities and levels
 * from a SolventCalculator with SetValues, shows the form as a dialog, and then copies the edited
 * levels back with GetValues. The Refill button calls Refill on every meter, and its effect
 * reaches the calculator only through GetValues.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;

namespace Amino
{
	public class SolventSetup : Form
	{
	    ResourceManager _rm;
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private IContainer components;

        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>

        SolvenFillMeterUI SolventA;
        SolvenFillMeterUI SolventB;
        SolvenFillMeterUI SolventC;
        SolvenFillMeterUI SolventD;
        SolvenFillMeterUI Water;
        SolvenFillMeterUI Ninhydrin;
        SolvenFillMeterUI Waste;
        Button OKButt;
        Button CancelButt;
        Button RefillButton;


		public SolventSetup()
		{
			
			// Für Windows Form-Designer erforderlich.
			
			InitializeComponent();
            // Titles are set after InitializeComponent because the meters do not exist before it
            // runs.
            _rm = new ResourceManager("Amino.LocalStrings.Strings", Assembly.GetExecutingAssembly());
            SolventA.SolventName = _rm.GetString("SolvTitleA");
            SolventB.SolventName = _rm.GetString("SolvTitleB");
            SolventC.SolventName = _rm.GetString("SolvTitleC");
            SolventD.SolventName = _rm.GetString("SolvTitleD");
            Ninhydrin.SolventName = _rm.GetString("SolvTitleNinyhdrin");
            Water.SolventName = _rm.GetString("SolvTitleWater");
            Waste.SolventName = _rm.GetString("SolvTitleWaste");

            // The designer marks every meter, Waste included, as Solvent. This line must follow
            // InitializeComponent so that Waste ends up with the Waste type.
            Waste.Typ = SolvenFillMeterUI.SolvTyp.Waste;
            // Enter and Escape map to OK and Cancel, and their DialogResult values close a modal
            // ShowDialog with the matching result.
            this.AcceptButton = this.OKButt;
            this.AcceptButton.DialogResult = DialogResult.OK;
            this.CancelButton = this.CancelButt;
            this.CancelButton.DialogResult = DialogResult.Cancel;
		}
        /// <summary>
        /// Capacities are assigned before levels for each meter. The (int) casts truncate toward
        /// zero, so a volume of 12.7 shows as 12.
        /// </summary>
        public void SetValues(SolventCalculator v) {
            this.SolventA.SolventMax  = (int)v.SolvAVolumn;
            this.SolventB.SolventMax  = (int)v.SolvBVolumn;
            this.SolventC.SolventMax  = (int)v.SolvCVolumn;
            this.SolventD.SolventMax  = (int)v.SolvDVolumn;
            this.Ninhydrin.SolventMax = (int)v.NinhydrinVolumen;
            this.Water.SolventMax     = (int)v.WaterVolumn;
            this.Waste.SolventMax     = (int)v.WasteVolumn;

            this.SolventA.Current  = (int)v.SolvA;
            this.SolventB.Current  = (int)v.SolvB;
            this.SolventC.Current  = (int)v.SolvC;
            this.SolventD.Current  = (int)v.SolvD;
            this.Ninhydrin.Current = (int)v.Ninhydrin;
            this.Water.Current     = (int)v.Water;
            this.Waste.Current     = (int)v.Waste;
        }

        /// <summary>
        /// Only the current levels are written back, not the capacities. Update runs once, after
        /// all seven levels have been assigned.
        /// </summary>
        public void GetValues(SolventCalculator v) {
            v.SolvA       = this.SolventA.Current;
            v.SolvB       = this.SolventB.Current;
            v.SolvC       = this.SolventC.Current;
            v.SolvD       = this.SolventD.Current;
            v.Ninhydrin   = this.Ninhydrin.Current;
            v.Water       = this.Water.Current;
            v.Waste       = this.Waste.Current;
            v.Update();
        }

        /// <summary>
        /// All seven meters are refilled, waste included, and nothing reaches the SolventCalculator
        /// until GetValues is called.
        /// </summary>
        private void RefillButton_Click(object sender, EventArgs e) {
            this.SolventA.Refill();
            this.SolventB.Refill();
            this.SolventC.Refill();
            this.SolventD.Refill();
            this.Ninhydrin.Refill();
            this.Water.Refill();
            this.Waste.Refill();
        }

		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolventSetup));
            this.OKButt = new System.Windows.Forms.Button();
            this.CancelButt = new System.Windows.Forms.Button();
            this.Waste = new SolvenFillMeterUI();
            this.Ninhydrin = new SolvenFillMeterUI();
            this.Water = new SolvenFillMeterUI();
            this.SolventD = new SolvenFillMeterUI();
            this.SolventC = new SolvenFillMeterUI();
            this.SolventB = new SolvenFillMeterUI();
            this.SolventA = new SolvenFillMeterUI();
            this.RefillButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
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
            // 
            // CancelButt
            // 
            this.CancelButt.AccessibleDescription = null;
            this.CancelButt.AccessibleName = null;
            resources.ApplyResources(this.CancelButt, "CancelButt");
            this.CancelButt.BackgroundImage = null;
            this.CancelButt.Font = null;
            this.CancelButt.Name = "CancelButt";
            this.CancelButt.UseVisualStyleBackColor = true;
            // 
            // Waste
            // 
            this.Waste.AccessibleDescription = null;
            this.Waste.AccessibleName = null;
            resources.ApplyResources(this.Waste, "Waste");
            this.Waste.BackgroundImage = null;
            this.Waste.Current = 0;
            this.Waste.Font = null;
            this.Waste.Name = "Waste";
            this.Waste.Typ = SolvenFillMeterUI.SolvTyp.Solvent;
            // 
            // Ninhydrin
            // 
            this.Ninhydrin.AccessibleDescription = null;
            this.Ninhydrin.AccessibleName = null;
            resources.ApplyResources(this.Ninhydrin, "Ninhydrin");
            this.Ninhydrin.BackgroundImage = null;
            this.Ninhydrin.Current = 0;
            this.Ninhydrin.Font = null;
            this.Ninhydrin.Name = "Ninhydrin";
            this.Ninhydrin.Typ = SolvenFillMeterUI.SolvTyp.Solvent;
            // 
            // Water
            // 
            this.Water.AccessibleDescription = null;
            this.Water.AccessibleName = null;
            resources.ApplyResources(this.Water, "Water");
            this.Water.BackgroundImage = null;
            this.Water.Current = 0;
            this.Water.Font = null;
            this.Water.Name = "Water";
            this.Water.Typ = SolvenFillMeterUI.SolvTyp.Solvent;
            // 
            // SolventD
            // 
            this.SolventD.AccessibleDescription = null;
            this.SolventD.AccessibleName = null;
            resources.ApplyResources(this.SolventD, "SolventD");
            this.SolventD.BackgroundImage = null;
            this.SolventD.Current = 0;
            this.SolventD.Font = null;
            this.SolventD.Name = "SolventD";
            this.SolventD.Typ = SolvenFillMeterUI.SolvTyp.Solvent;
            // 
            // SolventC
            // 
            this.SolventC.AccessibleDescription = null;
            this.SolventC.AccessibleName = null;
            resources.ApplyResources(this.SolventC, "SolventC");
            this.SolventC.BackgroundImage = null;
            this.SolventC.Current = 0;
            this.SolventC.Font = null;
            this.SolventC.Name = "SolventC";
            this.SolventC.Typ = SolvenFillMeterUI.SolvTyp.Solvent;
            // 
            // SolventB
            // 
            this.SolventB.AccessibleDescription = null;
            this.SolventB.AccessibleName = null;
            resources.ApplyResources(this.SolventB, "SolventB");
            this.SolventB.BackgroundImage = null;
            this.SolventB.Current = 0;
            this.SolventB.Font = null;
            this.SolventB.Name = "SolventB";
            this.SolventB.Typ = SolvenFillMeterUI.SolvTyp.Solvent;
            // 
            // SolventA
            // 
            this.SolventA.AccessibleDescription = null;
            this.SolventA.AccessibleName = null;
            resources.ApplyResources(this.SolventA, "SolventA");
            this.SolventA.BackgroundImage = null;
            this.SolventA.Current = 0;
            this.SolventA.Font = null;
            this.SolventA.Name = "SolventA";
            this.SolventA.Typ = SolvenFillMeterUI.SolvTyp.Solvent;
            // 
            // RefillButton
            // 
            this.RefillButton.AccessibleDescription = null;
            this.RefillButton.AccessibleName = null;
            resources.ApplyResources(this.RefillButton, "RefillButton");
            this.RefillButton.BackgroundImage = null;
            this.RefillButton.Font = null;
            this.RefillButton.Name = "RefillButton";
            this.RefillButton.UseVisualStyleBackColor = true;
            this.RefillButton.Click += new System.EventHandler(this.RefillButton_Click);
            // 
            // SolventSetup
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.RefillButton);
            this.Controls.Add(this.CancelButt);
            this.Controls.Add(this.OKButt);
            this.Controls.Add(this.Waste);
            this.Controls.Add(this.Ninhydrin);
            this.Controls.Add(this.Water);
            this.Controls.Add(this.SolventD);
            this.Controls.Add(this.SolventC);
            this.Controls.Add(this.SolventB);
            this.Controls.Add(this.SolventA);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.MaximizeBox = false;
            this.Name = "SolventSetup";
            this.ResumeLayout(false);

		}
		#endregion
	}
}
