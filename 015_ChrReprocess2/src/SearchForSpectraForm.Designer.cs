using ZedGraph;
namespace ChrReprocess2
{
	partial class SearchForSpectraForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SearchForSpectraForm));
			System.Windows.Forms.DataGridViewCellStyle columnHeaderStyle = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle defaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle centerText = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle missedMatchColumn_Alignment = new System.Windows.Forms.DataGridViewCellStyle();
			this.SpectraView = new ZedGraph.ZedGraphControl();
			this.MatchesDGV = new System.Windows.Forms.DataGridView();
			this.MatchColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.SpectrumColumn = new System.Windows.Forms.DataGridViewImageColumn();
			this.InfoColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.PeakColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.DisplayColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.FileNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.SearchProgressPB = new System.Windows.Forms.ProgressBar();
			this.label1 = new System.Windows.Forms.Label();
			this.StartDirLBL = new System.Windows.Forms.Label();
			this.StartDirValueLBL = new System.Windows.Forms.Label();
			this.NmLabel = new System.Windows.Forms.Label();
			this.WaveLengthNUD = new System.Windows.Forms.NumericUpDown();
			this.StartSearchButt = new System.Windows.Forms.Button();
			this.StatusPanel = new System.Windows.Forms.Panel();
			this.CloseButt = new System.Windows.Forms.Button();
			this.WindowStartNUD = new System.Windows.Forms.NumericUpDown();
			this.NmToLBL = new System.Windows.Forms.Label();
			this.FromLBL = new System.Windows.Forms.Label();
			this.CustomSearchWindosCB = new System.Windows.Forms.CheckBox();
			this.WindowEndNUD = new System.Windows.Forms.NumericUpDown();
			this.EndWindowUnitLBL = new System.Windows.Forms.Label();
			this.NewSearchButt = new System.Windows.Forms.Button();
			this.NormalizationLBL = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.MatchesDGV)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.WaveLengthNUD)).BeginInit();
			this.StatusPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.WindowStartNUD)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.WindowEndNUD)).BeginInit();
			this.SuspendLayout();
			// 
			// SpectraView
			// 
			this.SpectraView.AccessibleDescription = null;
			this.SpectraView.AccessibleName = null;
			resources.ApplyResources(this.SpectraView, "SpectraView");
			this.SpectraView.BackgroundImage = null;
			this.SpectraView.EnableCostumEvents = false;
			this.SpectraView.Font = null;
			this.SpectraView.Name = "SpectraView";
			this.SpectraView.ScrollGrace = 0D;
			this.SpectraView.ScrollMaxX = 0D;
			this.SpectraView.ScrollMaxY = 0D;
			this.SpectraView.ScrollMaxY2 = 0D;
			this.SpectraView.ScrollMinX = 0D;
			this.SpectraView.ScrollMinY = 0D;
			this.SpectraView.ScrollMinY2 = 0D;
			this.SpectraView.ZoomModifierKeys = System.Windows.Forms.Keys.Shift;
			// 
			// MatchesDGV
			// 
			this.MatchesDGV.AccessibleDescription = null;
			this.MatchesDGV.AccessibleName = null;
			this.MatchesDGV.AllowUserToAddRows = false;
			resources.ApplyResources(this.MatchesDGV, "MatchesDGV");
			this.MatchesDGV.BackgroundImage = null;
			columnHeaderStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			columnHeaderStyle.BackColor = System.Drawing.SystemColors.Control;
			columnHeaderStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			columnHeaderStyle.ForeColor = System.Drawing.SystemColors.WindowText;
			columnHeaderStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			columnHeaderStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			columnHeaderStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.MatchesDGV.ColumnHeadersDefaultCellStyle = columnHeaderStyle;
			this.MatchesDGV.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.MatchesDGV.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.MatchColumn,
            this.SpectrumColumn,
            this.InfoColumn,
            this.PeakColumn,
            this.DisplayColumn,
            this.FileNameColumn});
			defaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			defaultCellStyle.BackColor = System.Drawing.SystemColors.Window;
			defaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			defaultCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
			defaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			defaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			defaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.MatchesDGV.DefaultCellStyle = defaultCellStyle;
			this.MatchesDGV.Font = null;
			this.MatchesDGV.Name = "MatchesDGV";
			centerText.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			centerText.BackColor = System.Drawing.SystemColors.Control;
			centerText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			centerText.ForeColor = System.Drawing.SystemColors.WindowText;
			centerText.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			centerText.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			centerText.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.MatchesDGV.RowHeadersDefaultCellStyle = centerText;
			this.MatchesDGV.RowHeadersVisible = false;
			this.MatchesDGV.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.MatchesDGV.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnCellValueChanged);
			this.MatchesDGV.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.MatchesDGV_CellMouseUp);
			this.MatchesDGV.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.OnCellDoubleClicked);
			// 
			// MatchColumn
			// 
			missedMatchColumn_Alignment.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			this.MatchColumn.DefaultCellStyle = missedMatchColumn_Alignment;
			resources.ApplyResources(this.MatchColumn, "MatchColumn");
			this.MatchColumn.Name = "MatchColumn";
			this.MatchColumn.ReadOnly = true;
			this.MatchColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			// 
			// SpectrumColumn
			// 
			resources.ApplyResources(this.SpectrumColumn, "SpectrumColumn");
			this.SpectrumColumn.Name = "SpectrumColumn";
			this.SpectrumColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			// 
			// InfoColumn
			// 
			resources.ApplyResources(this.InfoColumn, "InfoColumn");
			this.InfoColumn.Name = "InfoColumn";
			this.InfoColumn.ReadOnly = true;
			// 
			// PeakColumn
			// 
			resources.ApplyResources(this.PeakColumn, "PeakColumn");
			this.PeakColumn.Name = "PeakColumn";
			this.PeakColumn.ReadOnly = true;
			// 
			// DisplayColumn
			// 
			resources.ApplyResources(this.DisplayColumn, "DisplayColumn");
			this.DisplayColumn.Name = "DisplayColumn";
			this.DisplayColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			// 
			// FileNameColumn
			// 
			this.FileNameColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			resources.ApplyResources(this.FileNameColumn, "FileNameColumn");
			this.FileNameColumn.Name = "FileNameColumn";
			this.FileNameColumn.ReadOnly = true;
			// 
			// SearchProgressPB
			// 
			this.SearchProgressPB.AccessibleDescription = null;
			this.SearchProgressPB.AccessibleName = null;
			resources.ApplyResources(this.SearchProgressPB, "SearchProgressPB");
			this.SearchProgressPB.BackgroundImage = null;
			this.SearchProgressPB.Font = null;
			this.SearchProgressPB.Name = "SearchProgressPB";
			// 
			// label1
			// 
			this.label1.AccessibleDescription = null;
			this.label1.AccessibleName = null;
			resources.ApplyResources(this.label1, "label1");
			this.label1.Font = null;
			this.label1.Name = "label1";
			// 
			// StartDirLBL
			// 
			this.StartDirLBL.AccessibleDescription = null;
			this.StartDirLBL.AccessibleName = null;
			resources.ApplyResources(this.StartDirLBL, "StartDirLBL");
			this.StartDirLBL.Font = null;
			this.StartDirLBL.Name = "StartDirLBL";
			// 
			// StartDirValueLBL
			// 
			this.StartDirValueLBL.AccessibleDescription = null;
			this.StartDirValueLBL.AccessibleName = null;
			resources.ApplyResources(this.StartDirValueLBL, "StartDirValueLBL");
			this.StartDirValueLBL.Font = null;
			this.StartDirValueLBL.Name = "StartDirValueLBL";
			// 
			// NmLabel
			// 
			this.NmLabel.AccessibleDescription = null;
			this.NmLabel.AccessibleName = null;
			resources.ApplyResources(this.NmLabel, "NmLabel");
			this.NmLabel.Font = null;
			this.NmLabel.Name = "NmLabel";
			// 
			// WaveLengthNUD
			// 
			this.WaveLengthNUD.AccessibleDescription = null;
			this.WaveLengthNUD.AccessibleName = null;
			resources.ApplyResources(this.WaveLengthNUD, "WaveLengthNUD");
			this.WaveLengthNUD.DecimalPlaces = 2;
			this.WaveLengthNUD.Font = null;
			this.WaveLengthNUD.Name = "WaveLengthNUD";
			this.WaveLengthNUD.ValueChanged += new System.EventHandler(this.OnNormWaveChanged);
			// 
			// StartSearchButt
			// 
			this.StartSearchButt.AccessibleDescription = null;
			this.StartSearchButt.AccessibleName = null;
			resources.ApplyResources(this.StartSearchButt, "StartSearchButt");
			this.StartSearchButt.BackgroundImage = null;
			this.StartSearchButt.Font = null;
			this.StartSearchButt.Name = "StartSearchButt";
			this.StartSearchButt.UseVisualStyleBackColor = true;
			this.StartSearchButt.Click += new System.EventHandler(this.StartSearchButt_Click);
			// 
			// StatusPanel
			// 
			this.StatusPanel.AccessibleDescription = null;
			this.StatusPanel.AccessibleName = null;
			resources.ApplyResources(this.StatusPanel, "StatusPanel");
			this.StatusPanel.BackgroundImage = null;
			this.StatusPanel.Controls.Add(this.SearchProgressPB);
			this.StatusPanel.Controls.Add(this.label1);
			this.StatusPanel.Font = null;
			this.StatusPanel.Name = "StatusPanel";
			// 
			// CloseButt
			// 
			this.CloseButt.AccessibleDescription = null;
			this.CloseButt.AccessibleName = null;
			resources.ApplyResources(this.CloseButt, "CloseButt");
			this.CloseButt.BackgroundImage = null;
			this.CloseButt.Font = null;
			this.CloseButt.Name = "CloseButt";
			this.CloseButt.UseVisualStyleBackColor = true;
			this.CloseButt.Click += new System.EventHandler(this.CloseButt_Click);
			// 
			// WindowStartNUD
			// 
			this.WindowStartNUD.AccessibleDescription = null;
			this.WindowStartNUD.AccessibleName = null;
			resources.ApplyResources(this.WindowStartNUD, "WindowStartNUD");
			this.WindowStartNUD.DecimalPlaces = 2;
			this.WindowStartNUD.Font = null;
			this.WindowStartNUD.Name = "WindowStartNUD";
			this.WindowStartNUD.ValueChanged += new System.EventHandler(this.OnSearchWindowChanged);
			// 
			// NmToLBL
			// 
			this.NmToLBL.AccessibleDescription = null;
			this.NmToLBL.AccessibleName = null;
			resources.ApplyResources(this.NmToLBL, "NmToLBL");
			this.NmToLBL.Font = null;
			this.NmToLBL.Name = "NmToLBL";
			// 
			// FromLBL
			// 
			this.FromLBL.AccessibleDescription = null;
			this.FromLBL.AccessibleName = null;
			resources.ApplyResources(this.FromLBL, "FromLBL");
			this.FromLBL.Font = null;
			this.FromLBL.Name = "FromLBL";
			// 
			// CustomSearchWindosCB
			// 
			this.CustomSearchWindosCB.AccessibleDescription = null;
			this.CustomSearchWindosCB.AccessibleName = null;
			resources.ApplyResources(this.CustomSearchWindosCB, "CustomSearchWindosCB");
			this.CustomSearchWindosCB.BackgroundImage = null;
			this.CustomSearchWindosCB.Font = null;
			this.CustomSearchWindosCB.Name = "CustomSearchWindosCB";
			this.CustomSearchWindosCB.UseVisualStyleBackColor = true;
			this.CustomSearchWindosCB.CheckedChanged += new System.EventHandler(this.OnCustomWindowUseChanged);
			// 
			// WindowEndNUD
			// 
			this.WindowEndNUD.AccessibleDescription = null;
			this.WindowEndNUD.AccessibleName = null;
			resources.ApplyResources(this.WindowEndNUD, "WindowEndNUD");
			this.WindowEndNUD.DecimalPlaces = 2;
			this.WindowEndNUD.Font = null;
			this.WindowEndNUD.Name = "WindowEndNUD";
			this.WindowEndNUD.ValueChanged += new System.EventHandler(this.OnSearchWindowChanged);
			// 
			// EndWindowUnitLBL
			// 
			this.EndWindowUnitLBL.AccessibleDescription = null;
			this.EndWindowUnitLBL.AccessibleName = null;
			resources.ApplyResources(this.EndWindowUnitLBL, "EndWindowUnitLBL");
			this.EndWindowUnitLBL.Font = null;
			this.EndWindowUnitLBL.Name = "EndWindowUnitLBL";
			// 
			// NewSearchButt
			// 
			this.NewSearchButt.AccessibleDescription = null;
			this.NewSearchButt.AccessibleName = null;
			resources.ApplyResources(this.NewSearchButt, "NewSearchButt");
			this.NewSearchButt.BackgroundImage = null;
			this.NewSearchButt.Font = null;
			this.NewSearchButt.Name = "NewSearchButt";
			this.NewSearchButt.UseVisualStyleBackColor = true;
			this.NewSearchButt.Click += new System.EventHandler(this.NewSearchButt_Click);
			// 
			// NormalizationLBL
			// 
			this.NormalizationLBL.AccessibleDescription = null;
			this.NormalizationLBL.AccessibleName = null;
			resources.ApplyResources(this.NormalizationLBL, "NormalizationLBL");
			this.NormalizationLBL.Font = null;
			this.NormalizationLBL.Name = "NormalizationLBL";
			// 
			// SearchForSpectraForm
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = null;
			this.Controls.Add(this.NormalizationLBL);
			this.Controls.Add(this.NewSearchButt);
			this.Controls.Add(this.EndWindowUnitLBL);
			this.Controls.Add(this.WindowEndNUD);
			this.Controls.Add(this.WindowStartNUD);
			this.Controls.Add(this.NmToLBL);
			this.Controls.Add(this.FromLBL);
			this.Controls.Add(this.CustomSearchWindosCB);
			this.Controls.Add(this.CloseButt);
			this.Controls.Add(this.StatusPanel);
			this.Controls.Add(this.StartSearchButt);
			this.Controls.Add(this.WaveLengthNUD);
			this.Controls.Add(this.NmLabel);
			this.Controls.Add(this.StartDirValueLBL);
			this.Controls.Add(this.StartDirLBL);
			this.Controls.Add(this.MatchesDGV);
			this.Controls.Add(this.SpectraView);
			this.Font = null;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = null;
			this.MaximizeBox = false;
			this.Name = "SearchForSpectraForm";
			this.ShowInTaskbar = false;
			this.Shown += new System.EventHandler(this.OnFormShown);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OFormClosing);
			((System.ComponentModel.ISupportInitialize)(this.MatchesDGV)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.WaveLengthNUD)).EndInit();
			this.StatusPanel.ResumeLayout(false);
			this.StatusPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.WindowStartNUD)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.WindowEndNUD)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private ZedGraph.ZedGraphControl SpectraView;
		private System.Windows.Forms.DataGridView MatchesDGV;
		private System.Windows.Forms.ProgressBar SearchProgressPB;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label StartDirLBL;
		private System.Windows.Forms.Label StartDirValueLBL;
		private System.Windows.Forms.Label NmLabel;
		private System.Windows.Forms.NumericUpDown WaveLengthNUD;
		private System.Windows.Forms.Button StartSearchButt;
		private System.Windows.Forms.Panel StatusPanel;
		private System.Windows.Forms.Button CloseButt;
		private System.Windows.Forms.NumericUpDown WindowStartNUD;
		private System.Windows.Forms.Label NmToLBL;
		private System.Windows.Forms.Label FromLBL;
		private System.Windows.Forms.CheckBox CustomSearchWindosCB;
		private System.Windows.Forms.NumericUpDown WindowEndNUD;
		private System.Windows.Forms.Label EndWindowUnitLBL;
		private System.Windows.Forms.DataGridViewTextBoxColumn MatchColumn;
		private System.Windows.Forms.DataGridViewImageColumn SpectrumColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn InfoColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn PeakColumn;
		private System.Windows.Forms.DataGridViewCheckBoxColumn DisplayColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn FileNameColumn;
		private System.Windows.Forms.Button NewSearchButt;
		private System.Windows.Forms.Label NormalizationLBL;
	}
}
