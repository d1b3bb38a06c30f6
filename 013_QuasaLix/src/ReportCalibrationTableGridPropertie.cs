/*
 * Provides a settings dialog for the calibration table. It adds a tab with a title font button, a
 * title visibility checkbox and a button that opens a nested MethodGridPropertie dialog. Grid
 * properties are read and written straight through to that nested dialog. The title font and brush
 * live in this form until a caller reads them back.
 */
using System;
using System.Windows.Forms;


namespace QuasaLix
{
	public class ReportCalibrationTableGridPropertie : ReportCalibrationGridPropertie
	{
		private System.Drawing.Font _TitleFont;
		private System.Drawing.Brush _TitleFontBrush;
		/// <summary>
		/// Becomes true once the nested grid dialog is closed with OK. Nothing in this class clears
		/// it, so callers can check it after this dialog closes.
		/// </summary>
		private Boolean _bUpdateGridPropertie;
		private Button ItemGridPropertie;
		private TabPage TableConfigPage;
		private Button TitleFontButton;
		private CheckBox TitleVisibleCB;
		private GroupBox TitleGB;
		protected MethodGridPropertie _GridPropertie;

		public ReportCalibrationTableGridPropertie() : base()
		{
			_bUpdateGridPropertie = false;
			InitializeComponent();
			// The nested dialog is created after InitializeComponent; the pass-through properties
			// below need it and so cannot be used before construction ends.
			_GridPropertie = new MethodGridPropertie();
		}

		#region Vom Designer generierter Code

		/// <summary>
		/// Layout and captions come from the form's resources through ApplyResources. Layout is
		/// suspended while controls are added and resumed at the end.
		/// </summary>
		private void InitializeComponent()
		{
			var withBlock = new System.ComponentModel.ComponentResourceManager(typeof(ReportCalibrationTableGridPropertie));
			this.TableConfigPage = new TabPage();
			this.TitleGB = new GroupBox();
			this.TitleFontButton = new Button();
			this.TitleVisibleCB = new CheckBox();
			this.ItemGridPropertie = new Button();
			this.PropertieTab.SuspendLayout();
			this.PropertieTabPage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.CornerRadiusNUD).BeginInit();
			this.TableConfigPage.SuspendLayout();
			this.TitleGB.SuspendLayout();
			this.SuspendLayout();
			//
			//SplitableCB
			//
			withBlock.ApplyResources(this.SplitableCB, "SplitableCB");
			this.SplitableCB.AccessibleDescription = null;
			this.SplitableCB.AccessibleName = null;
			this.SplitableCB.BackgroundImage = null;
			this.SplitableCB.Font = null;
			//
			//PropertieTab
			//
			withBlock.ApplyResources(this.PropertieTab, "PropertieTab");
			this.PropertieTab.AccessibleDescription = null;
			this.PropertieTab.AccessibleName = null;
			this.PropertieTab.BackgroundImage = null;
			this.PropertieTab.Controls.Add(this.TableConfigPage);
			this.PropertieTab.Font = null;
			this.PropertieTab.Controls.SetChildIndex(this.TableConfigPage, 0);
			this.PropertieTab.Controls.SetChildIndex(this.PropertieTabPage, 0);
			//
			//PropertieTabPage
			//
			withBlock.ApplyResources(this.PropertieTabPage, "PropertieTabPage");
			this.PropertieTabPage.AccessibleDescription = null;
			this.PropertieTabPage.AccessibleName = null;
			this.PropertieTabPage.BackgroundImage = null;
			this.PropertieTabPage.Font = null;
			//
			//VisibleBackgroundCB
			//
			withBlock.ApplyResources(this.VisibleBackgroundCB, "VisibleBackgroundCB");
			this.VisibleBackgroundCB.AccessibleDescription = null;
			this.VisibleBackgroundCB.AccessibleName = null;
			this.VisibleBackgroundCB.BackgroundImage = null;
			this.VisibleBackgroundCB.Font = null;
			//
			//VisibleFrameCB
			//
			withBlock.ApplyResources(this.VisibleFrameCB, "VisibleFrameCB");
			this.VisibleFrameCB.AccessibleDescription = null;
			this.VisibleFrameCB.AccessibleName = null;
			this.VisibleFrameCB.BackgroundImage = null;
			this.VisibleFrameCB.Font = null;
			//
			//CornerRadiusLabel
			//
			withBlock.ApplyResources(this.CornerRadiusLabel, "CornerRadiusLabel");
			this.CornerRadiusLabel.AccessibleDescription = null;
			this.CornerRadiusLabel.AccessibleName = null;
			this.CornerRadiusLabel.Font = null;
			//
			//MMLabel
			//
			withBlock.ApplyResources(this.MMLabel, "MMLabel");
			this.MMLabel.AccessibleDescription = null;
			this.MMLabel.AccessibleName = null;
			this.MMLabel.Font = null;
			//
			//CornerRadiusNUD
			//
			withBlock.ApplyResources(this.CornerRadiusNUD, "CornerRadiusNUD");
			this.CornerRadiusNUD.AccessibleDescription = null;
			this.CornerRadiusNUD.AccessibleName = null;
			this.CornerRadiusNUD.Font = null;
			//
			//TableConfigPage
			//
			withBlock.ApplyResources(this.TableConfigPage, "TableConfigPage");
			this.TableConfigPage.AccessibleDescription = null;
			this.TableConfigPage.AccessibleName = null;
			this.TableConfigPage.BackgroundImage = null;
			this.TableConfigPage.Controls.Add(this.TitleGB);
			this.TableConfigPage.Controls.Add(this.ItemGridPropertie);
			this.TableConfigPage.Font = null;
			this.TableConfigPage.Name = "TableConfigPage";
			this.TableConfigPage.UseVisualStyleBackColor = true;
			//
			//TitleGB
			//
			withBlock.ApplyResources(this.TitleGB, "TitleGB");
			this.TitleGB.AccessibleDescription = null;
			this.TitleGB.AccessibleName = null;
			this.TitleGB.BackgroundImage = null;
			this.TitleGB.Controls.Add(this.TitleFontButton);
			this.TitleGB.Controls.Add(this.TitleVisibleCB);
			this.TitleGB.Font = null;
			this.TitleGB.Name = "TitleGB";
			this.TitleGB.TabStop = false;
			//
			//TitleFontButton
			//
			withBlock.ApplyResources(this.TitleFontButton, "TitleFontButton");
			this.TitleFontButton.AccessibleDescription = null;
			this.TitleFontButton.AccessibleName = null;
			this.TitleFontButton.BackgroundImage = null;
			this.TitleFontButton.Font = null;
			this.TitleFontButton.Name = "TitleFontButton";
			this.TitleFontButton.UseVisualStyleBackColor = true;
			this.TitleFontButton.Click += this.OnTitleFontClicked;
			//
			//TitleVisibleCB
			//
			withBlock.ApplyResources(this.TitleVisibleCB, "TitleVisibleCB");
			this.TitleVisibleCB.AccessibleDescription = null;
			this.TitleVisibleCB.AccessibleName = null;
			this.TitleVisibleCB.BackgroundImage = null;
			this.TitleVisibleCB.Font = null;
			this.TitleVisibleCB.Name = "TitleVisibleCB";
			this.TitleVisibleCB.UseVisualStyleBackColor = true;
			//
			//ItemGridPropertie
			//
			withBlock.ApplyResources(this.ItemGridPropertie, "ItemGridPropertie");
			this.ItemGridPropertie.AccessibleDescription = null;
			this.ItemGridPropertie.AccessibleName = null;
			this.ItemGridPropertie.BackgroundImage = null;
			this.ItemGridPropertie.Font = null;
			this.ItemGridPropertie.Name = "ItemGridPropertie";
			this.ItemGridPropertie.UseVisualStyleBackColor = true;
			this.ItemGridPropertie.Click += this.ItemTablePropertie_Click;
			//
			//ReportCalibrationTableGridPropertie
			//
			withBlock.ApplyResources(this, "$this");
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			this.BackgroundImage = null;
			this.Font = null;
			this.Icon = null;
			this.Name = "ReportCalibrationTableGridPropertie";
			this.PropertieTab.ResumeLayout(false);
			this.PropertieTabPage.ResumeLayout(false);
			this.PropertieTabPage.PerformLayout();
			((System.ComponentModel.ISupportInitialize)this.CornerRadiusNUD).EndInit();
			this.TableConfigPage.ResumeLayout(false);
			this.TitleGB.ResumeLayout(false);
			this.TitleGB.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion

		private void ItemTablePropertie_Click(object sender, EventArgs e)
		{
			if (_GridPropertie.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				_bUpdateGridPropertie = true;
			}
		}

		public Boolean UpdateGridPropertie
		{
			get { return _bUpdateGridPropertie; }
		}

		public System.Drawing.Font TitleFont
		{
			get { return _TitleFont; }
			set { _TitleFont = value; }
		}

		public System.Drawing.Brush TitleBrush
		{
			get { return _TitleFontBrush; }
			set { _TitleFontBrush = value; }
		}

		/// <summary>
		/// Write-only: the columns offered for choice are handed to the nested dialog and are not
		/// read back here.
		/// </summary>
		public SaveableColumnGrid.DataColumn[] AvaibibleColumnSet
		{
			set { _GridPropertie.AvaibibleColumnSet = value; }
		}

		public SaveableColumnGrid.DataColumn[] UsedColumnSet
		{
			get { return _GridPropertie.UsedColumnSet; }
			set { _GridPropertie.UsedColumnSet = value; }
		}

		public System.Drawing.Font HeaderFont
		{
			get { return _GridPropertie.HeaderFont; }
			set { _GridPropertie.HeaderFont = value; }
		}

		public System.Drawing.Brush HeaderBrush
		{
			get { return _GridPropertie.HeaderBrush; }
			set { _GridPropertie.HeaderBrush = value; }
		}

		public System.Drawing.Font ItemFont
		{
			get { return _GridPropertie.ItemFont; }
			set { _GridPropertie.ItemFont = value; }
		}

		public System.Drawing.Brush ItemBrush
		{
			get { return _GridPropertie.ItemBrush; }
			set { _GridPropertie.ItemBrush = value; }
		}

		public System.Drawing.StringFormat HeaderFormat
		{
			get { return _GridPropertie.HeaderFormat; }
			set { _GridPropertie.HeaderFormat = value; }
		}

		public System.Drawing.StringFormat ItemFormat
		{
			get { return _GridPropertie.ItemFormat; }
			set { _GridPropertie.ItemFormat = value; }
		}

		public float HeaderHeight
		{
			get { return _GridPropertie.HeaderHeight; }
			set { _GridPropertie.HeaderHeight = value; }
		}

		public float StyleItemHeight
		{
			get { return _GridPropertie.ItemHeight; }
			set { _GridPropertie.ItemHeight = value; }
		}

		public Boolean ShowVLines
		{
			get { return _GridPropertie.ShowVLines; }
			set { _GridPropertie.ShowVLines = value; }
		}

		public Boolean ShowHLines
		{
			get { return _GridPropertie.ShowHLines; }
			set { _GridPropertie.ShowHLines = value; }
		}

		/// <summary>
		/// Reads and writes the checkbox directly, so the value is just the dialog's current state.
		/// </summary>
		public Boolean TitleVisible
		{
			get { return TitleVisibleCB.Checked; }
			set { TitleVisibleCB.Checked = value; }
		}

		/// <summary>
		/// The chosen font and brush are kept only when the font dialog returns OK; cancelling
		/// leaves the previous ones.
		/// </summary>
		private void OnTitleFontClicked(object sender, EventArgs e)
		{
			FontSelectDialog fsd = new FontSelectDialog();
			fsd.TextFont = _TitleFont;
			fsd.TextBrush = _TitleFontBrush;

			if (fsd.ShowDialog(this) == DialogResult.OK)
			{
				_TitleFont = fsd.TextFont;
				_TitleFontBrush = fsd.TextBrush;
			}
		}

	}

}
