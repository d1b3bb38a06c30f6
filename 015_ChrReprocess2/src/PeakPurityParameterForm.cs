/*
 * A fixed-size modal dialog that asks for a retention time and a normalization wavelength. The
 * constructor sets each numeric spinner's range from the caller's limits and seeds it with the
 * current value, and the two read-only properties return the spinners' values as float.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ChrReprocess2
{
	public class PeakPurityParameterForm : Form
	{
		public PeakPurityParameterForm(float WaveMin, float WaveMax, float TimeMax, float CurrentWave, float CurrentTime) : base()
		{
			//This call is required by the Windows Form Designer.
			InitializeComponent();
			
			// Because the button carries DialogResult.OK, a click or Enter closes a modal dialog
			// with OK.
			AcceptButton = OKButt;
			AcceptButton.DialogResult = DialogResult.OK;
			
			// Bounds are set before Value because NumericUpDown throws when Value lies outside
			// Minimum to Maximum; a CurrentWave outside WaveMin to WaveMax throws here.
			NormWaveNUD.Minimum = (decimal)WaveMin;
			NormWaveNUD.Maximum = (decimal)WaveMax;
			NormWaveNUD.Value = (decimal)CurrentWave;
			// Times start at 0, so a negative CurrentTime or one above TimeMax throws.
			RetTimeNUD.Minimum = 0;
			RetTimeNUD.Maximum = (decimal)TimeMax;
			RetTimeNUD.Value = (decimal)CurrentTime;
		}

		public float RetTime
		{
			get
			{
				return (float)RetTimeNUD.Value;
			}
		}

		public float NormalizationWave
		{
			get
			{
				return (float)NormWaveNUD.Value;
			}
		}

		#region Windows Forms Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PeakPurityParameterForm));
			this.RetTimeLBL = new System.Windows.Forms.Label();
			this.RetTimeNUD = new System.Windows.Forms.NumericUpDown();
			this.MinLBL = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.NormWaveNUD = new System.Windows.Forms.NumericUpDown();
			this.NormalizationLBL = new System.Windows.Forms.Label();
			this.OKButt = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.RetTimeNUD)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.NormWaveNUD)).BeginInit();
			this.SuspendLayout();
			// 
			// RetTimeLBL
			// 
			this.RetTimeLBL.AccessibleDescription = null;
			this.RetTimeLBL.AccessibleName = null;
			resources.ApplyResources(this.RetTimeLBL, "RetTimeLBL");
			this.RetTimeLBL.Font = null;
			this.RetTimeLBL.Name = "RetTimeLBL";
			// 
			// RetTimeNUD
			// 
			this.RetTimeNUD.AccessibleDescription = null;
			this.RetTimeNUD.AccessibleName = null;
			resources.ApplyResources(this.RetTimeNUD, "RetTimeNUD");
			this.RetTimeNUD.DecimalPlaces = 3;
			this.RetTimeNUD.Font = null;
			this.RetTimeNUD.Name = "RetTimeNUD";
			// 
			// MinLBL
			// 
			this.MinLBL.AccessibleDescription = null;
			this.MinLBL.AccessibleName = null;
			resources.ApplyResources(this.MinLBL, "MinLBL");
			this.MinLBL.Font = null;
			this.MinLBL.Name = "MinLBL";
			// 
			// label1
			// 
			this.label1.AccessibleDescription = null;
			this.label1.AccessibleName = null;
			resources.ApplyResources(this.label1, "label1");
			this.label1.Font = null;
			this.label1.Name = "label1";
			// 
			// NormWaveNUD
			// 
			this.NormWaveNUD.AccessibleDescription = null;
			this.NormWaveNUD.AccessibleName = null;
			resources.ApplyResources(this.NormWaveNUD, "NormWaveNUD");
			this.NormWaveNUD.DecimalPlaces = 2;
			this.NormWaveNUD.Font = null;
			this.NormWaveNUD.Name = "NormWaveNUD";
			// 
			// NormalizationLBL
			// 
			this.NormalizationLBL.AccessibleDescription = null;
			this.NormalizationLBL.AccessibleName = null;
			resources.ApplyResources(this.NormalizationLBL, "NormalizationLBL");
			this.NormalizationLBL.Font = null;
			this.NormalizationLBL.Name = "NormalizationLBL";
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
			// PeakPurityParameterForm
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = null;
			this.Controls.Add(this.OKButt);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.NormWaveNUD);
			this.Controls.Add(this.NormalizationLBL);
			this.Controls.Add(this.MinLBL);
			this.Controls.Add(this.RetTimeNUD);
			this.Controls.Add(this.RetTimeLBL);
			this.Font = null;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = null;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PeakPurityParameterForm";
			this.ShowInTaskbar = false;
			((System.ComponentModel.ISupportInitialize)(this.RetTimeNUD)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.NormWaveNUD)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label RetTimeLBL;
		private System.Windows.Forms.NumericUpDown RetTimeNUD;
		private System.Windows.Forms.Label MinLBL;
		private Label label1;
		private NumericUpDown NormWaveNUD;
		private Label NormalizationLBL;
		private Button OKButt;

		#endregion
	}
}
