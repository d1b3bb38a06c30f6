/*
 * Adds, on top of the base properties panel, two font tab pages and a spacing tab page for a label
 * grid. The two font pages each host a FontSelector built in code. The spacing page holds numeric
 * spinners for offsets, margins and item height. The public properties read and write these
 * controls directly, so the controls themselves hold the values.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace QuasaLix
{
	public class ReportLabelGridPropertie : ReportBoxPropertie
	{
		private System.Windows.Forms.TabPage TextColumnFontPage;
		private System.Windows.Forms.TabPage ValueColumnFontPage;
		private FontSelector CaptionFontSelector;


		public ReportLabelGridPropertie()
		{
			// Must run before the selectors are added, because it creates the tab pages they are
			// placed on.
			InitializeComponent();

			CaptionFontSelector = new FontSelector();
			CaptionFontSelector.Dock = DockStyle.Fill;
			CaptionFontSelector.OnlySolidFill = true;
			this.TextColumnFontPage.Controls.Add(CaptionFontSelector);

			ValueFontSelector = new FontSelector();
			ValueFontSelector.Dock = DockStyle.Fill;
			ValueFontSelector.OnlySolidFill = true;
			this.ValueColumnFontPage.Controls.Add(ValueFontSelector);

		}

		public Font CaptionFont
		{
			// No field stores this value; it reads from and writes to the selector control.
			get { return CaptionFontSelector.TextFont; }
			set { CaptionFontSelector.TextFont = value; }
		}

		public Brush CaptionBrush
		{
			get { return CaptionFontSelector.TextBrush; }
			set { CaptionFontSelector.TextBrush = value; }
		}

		public Font ValueFont
		{
			get { return ValueFontSelector.TextFont; }
			set { ValueFontSelector.TextFont = value; }
		}

		public Brush ValueBrush
		{
			get { return ValueFontSelector.TextBrush; }
			set { ValueFontSelector.TextBrush = value; }
		}

		
		protected System.Windows.Forms.TabPage AligmentPage;
		protected System.Windows.Forms.Label XOffsetLabel;
		protected System.Windows.Forms.Label SpaceYUnit;
		protected System.Windows.Forms.Label SpaceXUnit;
		protected System.Windows.Forms.NumericUpDown YOffsetNUD;
		protected System.Windows.Forms.Label YOffsetLabel;
		protected System.Windows.Forms.NumericUpDown XOffsetNUD;
		protected System.Windows.Forms.Label ItemMarginUnit;
		protected System.Windows.Forms.NumericUpDown ItemMarginNUD;
		protected System.Windows.Forms.Label ItemMarginLbl;
		protected System.Windows.Forms.Label ItemHeightUnitLabel;
		protected System.Windows.Forms.NumericUpDown ItemHeightNUD;
		protected System.Windows.Forms.Label ItemHeightLabal;
		protected System.Windows.Forms.Label ValueMarginOffsetUnitLabel;
		protected System.Windows.Forms.NumericUpDown ValueMarginOffsetNUD;
		protected System.Windows.Forms.Label ValueMarginOffsetLabel;

		/// <summary>
		/// Setting a value outside the spinner's Minimum and Maximum throws
		/// ArgumentOutOfRangeException. Here that range is -1000 to 1000, so setting 1500 throws.
		/// </summary>
		public float LeftOffset
		{
			get { return (float)XOffsetNUD.Value; }
			set { XOffsetNUD.Value = (decimal)value; }
		}

		public float TopOffset
		{
			get { return (float)YOffsetNUD.Value; }
			set { YOffsetNUD.Value = (decimal)value; }
		}

		public float ItemMargin
		{
			get { return (float)ItemMarginNUD.Value; }
			set { ItemMarginNUD.Value = (decimal)value; }
		}

		public float ColumnMargin
		{
			get { return (float)ValueMarginOffsetNUD.Value; }
			set { ValueMarginOffsetNUD.Value = (decimal)value; }
		}

		public float ItemHeight
		{
			// Defaults to 2, the spinner value set in InitializeComponent.
			get { return (float)ItemHeightNUD.Value; }
			set { ItemHeightNUD.Value = (decimal)value; }
		}

		private FontSelector ValueFontSelector;

		#region Code généré par le Concepteur Windows Form

		/// <summary>
		/// Each SetChildIndex call moves a page to index 0, so the last page moved ends up first.
		/// The int array with its sign bit set builds -1000.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportLabelGridPropertie));
			this.TextColumnFontPage = new System.Windows.Forms.TabPage();
			this.ValueColumnFontPage = new System.Windows.Forms.TabPage();
			this.AligmentPage = new System.Windows.Forms.TabPage();
			this.ItemHeightUnitLabel = new System.Windows.Forms.Label();
			this.ItemHeightNUD = new System.Windows.Forms.NumericUpDown();
			this.ItemHeightLabal = new System.Windows.Forms.Label();
			this.ValueMarginOffsetUnitLabel = new System.Windows.Forms.Label();
			this.ValueMarginOffsetNUD = new System.Windows.Forms.NumericUpDown();
			this.ValueMarginOffsetLabel = new System.Windows.Forms.Label();
			this.ItemMarginUnit = new System.Windows.Forms.Label();
			this.ItemMarginNUD = new System.Windows.Forms.NumericUpDown();
			this.ItemMarginLbl = new System.Windows.Forms.Label();
			this.SpaceYUnit = new System.Windows.Forms.Label();
			this.SpaceXUnit = new System.Windows.Forms.Label();
			this.YOffsetNUD = new System.Windows.Forms.NumericUpDown();
			this.YOffsetLabel = new System.Windows.Forms.Label();
			this.XOffsetNUD = new System.Windows.Forms.NumericUpDown();
			this.XOffsetLabel = new System.Windows.Forms.Label();
			this.PropertieTab.SuspendLayout();
			this.PropertieTabPage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.CornerRadiusNUD)).BeginInit();
			this.AligmentPage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ItemHeightNUD)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ValueMarginOffsetNUD)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ItemMarginNUD)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.YOffsetNUD)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.XOffsetNUD)).BeginInit();
			this.SuspendLayout();
			// 
			// PropertieTab
			// 
			this.PropertieTab.Controls.Add(this.TextColumnFontPage);
			this.PropertieTab.Controls.Add(this.ValueColumnFontPage);
			this.PropertieTab.Controls.Add(this.AligmentPage);
			this.PropertieTab.Controls.SetChildIndex(this.AligmentPage, 0);
			this.PropertieTab.Controls.SetChildIndex(this.ValueColumnFontPage, 0);
			this.PropertieTab.Controls.SetChildIndex(this.TextColumnFontPage, 0);
			this.PropertieTab.Controls.SetChildIndex(this.PropertieTabPage, 0);

			// 
			// TextColumnFontPage
			// 
			resources.ApplyResources(this.TextColumnFontPage, "TextColumnFontPage");
			this.TextColumnFontPage.Name = "TextColumnFontPage";
			this.TextColumnFontPage.UseVisualStyleBackColor = true;
			// 
			// ValueColumnFontPage
			// 
			resources.ApplyResources(this.ValueColumnFontPage, "ValueColumnFontPage");
			this.ValueColumnFontPage.Name = "ValueColumnFontPage";
			this.ValueColumnFontPage.UseVisualStyleBackColor = true;
			// 
			// AligmentPage
			// 
			this.AligmentPage.Controls.Add(this.ItemHeightUnitLabel);
			this.AligmentPage.Controls.Add(this.ItemHeightNUD);
			this.AligmentPage.Controls.Add(this.ItemHeightLabal);
			this.AligmentPage.Controls.Add(this.ValueMarginOffsetUnitLabel);
			this.AligmentPage.Controls.Add(this.ValueMarginOffsetNUD);
			this.AligmentPage.Controls.Add(this.ValueMarginOffsetLabel);
			this.AligmentPage.Controls.Add(this.ItemMarginUnit);
			this.AligmentPage.Controls.Add(this.ItemMarginNUD);
			this.AligmentPage.Controls.Add(this.ItemMarginLbl);
			this.AligmentPage.Controls.Add(this.SpaceYUnit);
			this.AligmentPage.Controls.Add(this.SpaceXUnit);
			this.AligmentPage.Controls.Add(this.YOffsetNUD);
			this.AligmentPage.Controls.Add(this.YOffsetLabel);
			this.AligmentPage.Controls.Add(this.XOffsetNUD);
			this.AligmentPage.Controls.Add(this.XOffsetLabel);
			resources.ApplyResources(this.AligmentPage, "AligmentPage");
			this.AligmentPage.Name = "AligmentPage";
			this.AligmentPage.UseVisualStyleBackColor = true;
			// 
			// ItemHeightUnitLabel
			// 
			resources.ApplyResources(this.ItemHeightUnitLabel, "ItemHeightUnitLabel");
			this.ItemHeightUnitLabel.Name = "ItemHeightUnitLabel";
			// 
			// ItemHeightNUD
			// 
			this.ItemHeightNUD.DecimalPlaces = 2;
			resources.ApplyResources(this.ItemHeightNUD, "ItemHeightNUD");
			this.ItemHeightNUD.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.ItemHeightNUD.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
			this.ItemHeightNUD.Name = "ItemHeightNUD";
			this.ItemHeightNUD.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
			// 
			// ItemHeightLabal
			// 
			resources.ApplyResources(this.ItemHeightLabal, "ItemHeightLabal");
			this.ItemHeightLabal.Name = "ItemHeightLabal";
			// 
			// ValueMarginOffsetUnitLabel
			// 
			resources.ApplyResources(this.ValueMarginOffsetUnitLabel, "ValueMarginOffsetUnitLabel");
			this.ValueMarginOffsetUnitLabel.Name = "ValueMarginOffsetUnitLabel";
			// 
			// ValueMarginOffsetNUD
			// 
			this.ValueMarginOffsetNUD.DecimalPlaces = 2;
			resources.ApplyResources(this.ValueMarginOffsetNUD, "ValueMarginOffsetNUD");
			this.ValueMarginOffsetNUD.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.ValueMarginOffsetNUD.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
			this.ValueMarginOffsetNUD.Name = "ValueMarginOffsetNUD";
			// 
			// ValueMarginOffsetLabel
			// 
			resources.ApplyResources(this.ValueMarginOffsetLabel, "ValueMarginOffsetLabel");
			this.ValueMarginOffsetLabel.Name = "ValueMarginOffsetLabel";
			// 
			// ItemMarginUnit
			// 
			resources.ApplyResources(this.ItemMarginUnit, "ItemMarginUnit");
			this.ItemMarginUnit.Name = "ItemMarginUnit";
			// 
			// ItemMarginNUD
			// 
			this.ItemMarginNUD.DecimalPlaces = 2;
			resources.ApplyResources(this.ItemMarginNUD, "ItemMarginNUD");
			this.ItemMarginNUD.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.ItemMarginNUD.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
			this.ItemMarginNUD.Name = "ItemMarginNUD";
			// 
			// ItemMarginLbl
			// 
			resources.ApplyResources(this.ItemMarginLbl, "ItemMarginLbl");
			this.ItemMarginLbl.Name = "ItemMarginLbl";
			// 
			// SpaceYUnit
			// 
			resources.ApplyResources(this.SpaceYUnit, "SpaceYUnit");
			this.SpaceYUnit.Name = "SpaceYUnit";
			// 
			// SpaceXUnit
			// 
			resources.ApplyResources(this.SpaceXUnit, "SpaceXUnit");
			this.SpaceXUnit.Name = "SpaceXUnit";
			// 
			// YOffsetNUD
			// 
			this.YOffsetNUD.DecimalPlaces = 2;
			resources.ApplyResources(this.YOffsetNUD, "YOffsetNUD");
			this.YOffsetNUD.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.YOffsetNUD.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
			this.YOffsetNUD.Name = "YOffsetNUD";
			// 
			// YOffsetLabel
			// 
			resources.ApplyResources(this.YOffsetLabel, "YOffsetLabel");
			this.YOffsetLabel.Name = "YOffsetLabel";
			// 
			// XOffsetNUD
			// 
			this.XOffsetNUD.DecimalPlaces = 2;
			resources.ApplyResources(this.XOffsetNUD, "XOffsetNUD");
			this.XOffsetNUD.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.XOffsetNUD.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
			this.XOffsetNUD.Name = "XOffsetNUD";
			// 
			// XOffsetLabel
			// 
			resources.ApplyResources(this.XOffsetLabel, "XOffsetLabel");
			this.XOffsetLabel.Name = "XOffsetLabel";
			// 
			// ReportLabelGridPropertie
			// 
			resources.ApplyResources(this, "$this");
			this.Name = "ReportLabelGridPropertie";
			this.PropertieTab.ResumeLayout(false);
			this.PropertieTabPage.ResumeLayout(false);
			this.PropertieTabPage.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.CornerRadiusNUD)).EndInit();
			this.AligmentPage.ResumeLayout(false);
			this.AligmentPage.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ItemHeightNUD)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ValueMarginOffsetNUD)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ItemMarginNUD)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.YOffsetNUD)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.XOffsetNUD)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
