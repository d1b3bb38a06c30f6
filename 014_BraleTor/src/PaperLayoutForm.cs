/*
 * Shows a fixed-size dialog for editing page layout: paper width and height, header and footer
 * heights, and left and right borders, each held in a NumericUpDown with two decimals. Callers set
 * the properties before showing it and read them back after OK, and each property converts between
 * float and the control's decimal value. Three radio buttons choose 210×297, 216×279 or a custom
 * size. Picking a preset fills in and locks the size fields, while the PaperSize setter checks the
 * button that matches the values it writes. bIgnoreCheckChangeEvent keeps the radio handler from
 * reacting while that setter changes the buttons.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BraleTor
{
	/// <summary>
	/// Zusammenfassung fï¿½r PaperLayoutForm.
  /// </summary>
	public class PaperLayoutForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// True only inside the PaperSize setter, so that OnCheckCanged does not react to the
		/// button changes the setter makes itself.
		/// </summary>
		bool bIgnoreCheckChangeEvent;
		private System.Windows.Forms.Label HeaderSizeLBL;
    private System.Windows.Forms.Label FooterSizeLBL;
    private System.Windows.Forms.GroupBox PaperLayoutGB;
    private System.Windows.Forms.Label HeaderUnitLBL;
    private System.Windows.Forms.Label FooterUnitLBL;
    private System.Windows.Forms.NumericUpDown HeaderHeightNUD;
    private System.Windows.Forms.NumericUpDown FooterHeightNUD;
    private System.Windows.Forms.Button OKButt;
    private System.Windows.Forms.Button CancelButt;
    private System.Windows.Forms.RadioButton LetterRB;
    private System.Windows.Forms.RadioButton DinA4RB;
    private System.Windows.Forms.RadioButton CostumRB;
    private System.Windows.Forms.Label PaperHeightLBL;
    private System.Windows.Forms.Label PaperWidthLBL;
    private System.Windows.Forms.NumericUpDown PaperHeightNUD;
    private System.Windows.Forms.NumericUpDown PaperWidthNUD;
    private System.Windows.Forms.Label HeightUnitLBL;
    private System.Windows.Forms.Label WidthUnitLBL;
    private System.Windows.Forms.NumericUpDown RightBorderNUD;
    private System.Windows.Forms.NumericUpDown LeftBorderNUD;
    private System.Windows.Forms.Label LeftBorderUnitLBL;
    private System.Windows.Forms.Label RightPageBorderLBL;
    private System.Windows.Forms.Label LeftPageBorderLBL;
    private System.Windows.Forms.Label RightBorderUnitLBL;
    /// <summary>
    /// Erforderliche Designervariable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

		public PaperLayoutForm()
		{
			//
			// Erforderlich fï¿½r die Windows Form-Designerunterstï¿½tzung
      //
      InitializeComponent();
      // Enter triggers OK and Escape triggers Cancel; OK then closes the dialog with
      // DialogResult.OK.
      this.AcceptButton = this.OKButt;
      this.CancelButton = this.CancelButt;
			bIgnoreCheckChangeEvent=false;
			OKButt.DialogResult = DialogResult.OK;
		}

		public void EnableSizeControls(bool bEnable)
		{
			PaperHeightNUD.Enabled=bEnable;
			PaperWidthNUD.Enabled=bEnable;
		}
		public SizeF PaperSize
		{
			get
			{
				return new SizeF((float)PaperWidthNUD.Value,(float)PaperHeightNUD.Value);
			}
			set
			{
				// The size is written first and the buttons are chosen from it: 210 by 297 checks
				// DinA4RB and locks the fields, while 100 by 150 checks CostumRB and unlocks them.
				// Sizes outside 5..1000 make NumericUpDown throw.
				bIgnoreCheckChangeEvent=true;
				PaperWidthNUD.Value=(decimal)value.Width;
				PaperHeightNUD.Value=(decimal)value.Height;
				if(PaperWidthNUD.Value==210 && PaperHeightNUD.Value==297)
				{
					EnableSizeControls(false);
					DinA4RB.Checked=true;
					LetterRB.Checked=false;
					CostumRB.Checked=false;
				}
				else if(PaperWidthNUD.Value==216 && PaperHeightNUD.Value==279)
				{
					EnableSizeControls(false);
					DinA4RB.Checked=false;
					LetterRB.Checked=true;
					CostumRB.Checked=false;
				}
				else
				{
					EnableSizeControls(true);
					DinA4RB.Checked=false;
					LetterRB.Checked=false;
					CostumRB.Checked=true;
				}
				bIgnoreCheckChangeEvent=false;
			}
		}
		public float HeaderHeight
		{
			get
			{
				return (float)HeaderHeightNUD.Value;
			}
			set
			{
				// The border and header and footer fields accept 0..200, so values outside that
				// range throw here.
				HeaderHeightNUD.Value=(decimal)value;
			}
		}
		public float FooterHeight
		{
			get
			{
				return (float)FooterHeightNUD.Value;
			}
			set
			{
				FooterHeightNUD.Value=(decimal)value;
			}
		}
		public float LeftBorder
		{
			get
			{
				return (float)LeftBorderNUD.Value;
			}
			set
			{
				LeftBorderNUD.Value=(decimal)value;
			}
		}
		public float RightBorder
		{
			get
			{
				return (float)RightBorderNUD.Value;
			}
			set
			{
				RightBorderNUD.Value=(decimal)value;
			}
		}

		/// <summary>
		/// Shared by all three radio buttons, so it runs for each button whose state changes and
		/// acts on whichever one is checked at that moment.
		/// </summary>
		private void OnCheckCanged(object sender, System.EventArgs e)
		{

			if(bIgnoreCheckChangeEvent)
				return;
			if (DinA4RB.Checked)
			{
				EnableSizeControls(false);
				PaperHeightNUD.Value=297; // HÃ¶he
				PaperWidthNUD.Value=210; // Breite
			}
      else if (LetterRB.Checked)
			{
				EnableSizeControls(false);
				PaperHeightNUD.Value=279; // HÃ¶he
				PaperWidthNUD.Value=216; // Breite
			}
			else
			{
				// The custom choice keeps the current size values and only unlocks the fields for
				// editing.
				EnableSizeControls(true);
			}
		}





		/// <summary>
    /// Die verwendeten Ressourcen bereinigen.
    /// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only an explicit Dispose call frees the designer's components; the base class
			// releases the form itself.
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
		/// Erforderliche Methode fï¿½r die Designerunterstï¿½tzung.
    /// </summary>
		private void InitializeComponent()
		{
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PaperLayoutForm));
      this.HeaderSizeLBL = new System.Windows.Forms.Label();
      this.FooterSizeLBL = new System.Windows.Forms.Label();
      this.PaperLayoutGB = new System.Windows.Forms.GroupBox();
      this.PaperHeightNUD = new System.Windows.Forms.NumericUpDown();
      this.PaperWidthNUD = new System.Windows.Forms.NumericUpDown();
      this.HeightUnitLBL = new System.Windows.Forms.Label();
      this.WidthUnitLBL = new System.Windows.Forms.Label();
      this.PaperHeightLBL = new System.Windows.Forms.Label();
      this.PaperWidthLBL = new System.Windows.Forms.Label();
      this.CostumRB = new System.Windows.Forms.RadioButton();
      this.LetterRB = new System.Windows.Forms.RadioButton();
      this.DinA4RB = new System.Windows.Forms.RadioButton();
      this.HeaderUnitLBL = new System.Windows.Forms.Label();
      this.FooterUnitLBL = new System.Windows.Forms.Label();
      this.HeaderHeightNUD = new System.Windows.Forms.NumericUpDown();
      this.FooterHeightNUD = new System.Windows.Forms.NumericUpDown();
      this.OKButt = new System.Windows.Forms.Button();
      this.CancelButt = new System.Windows.Forms.Button();
      this.RightBorderNUD = new System.Windows.Forms.NumericUpDown();
      this.LeftBorderNUD = new System.Windows.Forms.NumericUpDown();
      this.RightBorderUnitLBL = new System.Windows.Forms.Label();
      this.LeftBorderUnitLBL = new System.Windows.Forms.Label();
      this.RightPageBorderLBL = new System.Windows.Forms.Label();
      this.LeftPageBorderLBL = new System.Windows.Forms.Label();
      this.PaperLayoutGB.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.PaperHeightNUD)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.PaperWidthNUD)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.HeaderHeightNUD)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.FooterHeightNUD)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.RightBorderNUD)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.LeftBorderNUD)).BeginInit();
      this.SuspendLayout();
      // 
      // HeaderSizeLBL
      // 
      resources.ApplyResources(this.HeaderSizeLBL, "HeaderSizeLBL");
      this.HeaderSizeLBL.Name = "HeaderSizeLBL";
      // 
      // FooterSizeLBL
      // 
      resources.ApplyResources(this.FooterSizeLBL, "FooterSizeLBL");
      this.FooterSizeLBL.Name = "FooterSizeLBL";
      // 
      // PaperLayoutGB
      // 
      this.PaperLayoutGB.Controls.Add(this.PaperHeightNUD);
      this.PaperLayoutGB.Controls.Add(this.PaperWidthNUD);
      this.PaperLayoutGB.Controls.Add(this.HeightUnitLBL);
      this.PaperLayoutGB.Controls.Add(this.WidthUnitLBL);
      this.PaperLayoutGB.Controls.Add(this.PaperHeightLBL);
      this.PaperLayoutGB.Controls.Add(this.PaperWidthLBL);
      this.PaperLayoutGB.Controls.Add(this.CostumRB);
      this.PaperLayoutGB.Controls.Add(this.LetterRB);
      this.PaperLayoutGB.Controls.Add(this.DinA4RB);
      resources.ApplyResources(this.PaperLayoutGB, "PaperLayoutGB");
      this.PaperLayoutGB.Name = "PaperLayoutGB";
      this.PaperLayoutGB.TabStop = false;
      // 
      // PaperHeightNUD
      // 
      this.PaperHeightNUD.DecimalPlaces = 2;
      resources.ApplyResources(this.PaperHeightNUD, "PaperHeightNUD");
      this.PaperHeightNUD.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
      this.PaperHeightNUD.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
      this.PaperHeightNUD.Name = "PaperHeightNUD";
      this.PaperHeightNUD.Value = new decimal(new int[] {
            297,
            0,
            0,
            0});
      // 
      // PaperWidthNUD
      // 
      this.PaperWidthNUD.DecimalPlaces = 2;
      resources.ApplyResources(this.PaperWidthNUD, "PaperWidthNUD");
      this.PaperWidthNUD.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
      this.PaperWidthNUD.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
      this.PaperWidthNUD.Name = "PaperWidthNUD";
      this.PaperWidthNUD.Value = new decimal(new int[] {
            210,
            0,
            0,
            0});
      // 
      // HeightUnitLBL
      // 
      resources.ApplyResources(this.HeightUnitLBL, "HeightUnitLBL");
      this.HeightUnitLBL.Name = "HeightUnitLBL";
      // 
      // WidthUnitLBL
      // 
      resources.ApplyResources(this.WidthUnitLBL, "WidthUnitLBL");
      this.WidthUnitLBL.Name = "WidthUnitLBL";
      // 
      // PaperHeightLBL
      // 
      resources.ApplyResources(this.PaperHeightLBL, "PaperHeightLBL");
      this.PaperHeightLBL.Name = "PaperHeightLBL";
      // 
      // PaperWidthLBL
      // 
      resources.ApplyResources(this.PaperWidthLBL, "PaperWidthLBL");
      this.PaperWidthLBL.Name = "PaperWidthLBL";
      // 
      // CostumRB
      // 
      resources.ApplyResources(this.CostumRB, "CostumRB");
      this.CostumRB.Name = "CostumRB";
      this.CostumRB.UseVisualStyleBackColor = true;
      this.CostumRB.CheckedChanged += new System.EventHandler(this.OnCheckCanged);
      // 
      // LetterRB
      // 
      resources.ApplyResources(this.LetterRB, "LetterRB");
      this.LetterRB.Name = "LetterRB";
      this.LetterRB.UseVisualStyleBackColor = true;
      this.LetterRB.CheckedChanged += new System.EventHandler(this.OnCheckCanged);
      // 
      // DinA4RB
      // 
      resources.ApplyResources(this.DinA4RB, "DinA4RB");
      this.DinA4RB.Checked = true;
      this.DinA4RB.Name = "DinA4RB";
      this.DinA4RB.TabStop = true;
      this.DinA4RB.UseVisualStyleBackColor = true;
      this.DinA4RB.CheckedChanged += new System.EventHandler(this.OnCheckCanged);
      // 
      // HeaderUnitLBL
      // 
      resources.ApplyResources(this.HeaderUnitLBL, "HeaderUnitLBL");
      this.HeaderUnitLBL.Name = "HeaderUnitLBL";
      // 
      // FooterUnitLBL
      // 
      resources.ApplyResources(this.FooterUnitLBL, "FooterUnitLBL");
      this.FooterUnitLBL.Name = "FooterUnitLBL";
      // 
      // HeaderHeightNUD
      // 
      this.HeaderHeightNUD.DecimalPlaces = 2;
      resources.ApplyResources(this.HeaderHeightNUD, "HeaderHeightNUD");
      this.HeaderHeightNUD.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
      this.HeaderHeightNUD.Name = "HeaderHeightNUD";
      // 
      // FooterHeightNUD
      // 
      this.FooterHeightNUD.DecimalPlaces = 2;
      resources.ApplyResources(this.FooterHeightNUD, "FooterHeightNUD");
      this.FooterHeightNUD.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
      this.FooterHeightNUD.Name = "FooterHeightNUD";
      // 
      // OKButt
      // 
      resources.ApplyResources(this.OKButt, "OKButt");
      this.OKButt.Name = "OKButt";
      this.OKButt.UseVisualStyleBackColor = true;
      // 
      // CancelButt
      // 
      resources.ApplyResources(this.CancelButt, "CancelButt");
      this.CancelButt.Name = "CancelButt";
      this.CancelButt.UseVisualStyleBackColor = true;
      // 
      // RightBorderNUD
      // 
      this.RightBorderNUD.DecimalPlaces = 2;
      resources.ApplyResources(this.RightBorderNUD, "RightBorderNUD");
      this.RightBorderNUD.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
      this.RightBorderNUD.Name = "RightBorderNUD";
      // 
      // LeftBorderNUD
      // 
      this.LeftBorderNUD.DecimalPlaces = 2;
      resources.ApplyResources(this.LeftBorderNUD, "LeftBorderNUD");
      this.LeftBorderNUD.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
      this.LeftBorderNUD.Name = "LeftBorderNUD";
      // 
      // RightBorderUnitLBL
      // 
      resources.ApplyResources(this.RightBorderUnitLBL, "RightBorderUnitLBL");
      this.RightBorderUnitLBL.Name = "RightBorderUnitLBL";
      // 
      // LeftBorderUnitLBL
      // 
      resources.ApplyResources(this.LeftBorderUnitLBL, "LeftBorderUnitLBL");
      this.LeftBorderUnitLBL.Name = "LeftBorderUnitLBL";
      // 
      // RightPageBorderLBL
      // 
      resources.ApplyResources(this.RightPageBorderLBL, "RightPageBorderLBL");
      this.RightPageBorderLBL.Name = "RightPageBorderLBL";
      // 
      // LeftPageBorderLBL
      // 
      resources.ApplyResources(this.LeftPageBorderLBL, "LeftPageBorderLBL");
      this.LeftPageBorderLBL.Name = "LeftPageBorderLBL";
      // 
      // PaperLayoutForm
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.RightBorderNUD);
      this.Controls.Add(this.LeftBorderNUD);
      this.Controls.Add(this.RightBorderUnitLBL);
      this.Controls.Add(this.LeftBorderUnitLBL);
      this.Controls.Add(this.RightPageBorderLBL);
      this.Controls.Add(this.LeftPageBorderLBL);
      this.Controls.Add(this.CancelButt);
      this.Controls.Add(this.OKButt);
      this.Controls.Add(this.FooterHeightNUD);
      this.Controls.Add(this.HeaderHeightNUD);
      this.Controls.Add(this.FooterUnitLBL);
      this.Controls.Add(this.HeaderUnitLBL);
      this.Controls.Add(this.PaperLayoutGB);
      this.Controls.Add(this.FooterSizeLBL);
      this.Controls.Add(this.HeaderSizeLBL);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.Name = "PaperLayoutForm";
      this.PaperLayoutGB.ResumeLayout(false);
      this.PaperLayoutGB.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.PaperHeightNUD)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.PaperWidthNUD)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.HeaderHeightNUD)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.FooterHeightNUD)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.RightBorderNUD)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.LeftBorderNUD)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion
  }
}
