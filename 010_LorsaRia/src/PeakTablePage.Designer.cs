using System;
using System.Data;
using System.Drawing;
using System.Collections.Generic;

using System.IO;



using System.ComponentModel;										 
using System.Windows.Forms;
using ZedGraph;
using RALRONEX;

using SolbeVo;
using SolbeVo.Method;
using SolbeVo.Chromatogramm;
// ChrSequence's toolbar; the copy in ChrRuntime is the same.
using CustomDrawToolStrip = ChrSequence.CustomDrawToolStrip;
using Label = System.Windows.Forms.Label;


namespace LorsaRia
{
	public partial class PeakTablePage : UserControl
	{
        //zur anzeige der Fehlereingabe
        public class DataGridViewInputError
        {
            public Rectangle CellBounds;
            public bool Show;
            public Form ErrorForm;

            public DataGridViewInputError(Rectangle r, String s)
            {
                this.CellBounds = r;
                Show = false;
                this.CellBounds.Offset(-1, -1);


                this.ErrorForm = new Form();
                this.ErrorForm.BackColor = System.Drawing.Color.WhiteSmoke;
                this.ErrorForm.Paint += ErrorForm_Paint;
                this.ErrorForm.Size = new System.Drawing.Size(200, 60);
                this.ErrorForm.FormBorderStyle = FormBorderStyle.None;
                this.ErrorForm.ControlBox = false;
                this.ErrorForm.ShowInTaskbar = false;

                Button ok = new System.Windows.Forms.Button();
                this.ErrorForm.Controls.Add(ok);
                this.ErrorForm.AcceptButton = ok;
                this.ErrorForm.CancelButton = ok;
                this.ErrorForm.AcceptButton.DialogResult = System.Windows.Forms.DialogResult.OK;
                ok.Text = "OK";
                ok.Size = new System.Drawing.Size(30, ok.Height);
                ok.Location = new Point(this.ErrorForm.Width - ok.Size.Width - 1, this.ErrorForm.Height - ok.Size.Height - 1);

                Label l = new Label();
                this.ErrorForm.Controls.Add(l);
                l.Text = s;
                l.Location = new System.Drawing.Point(1, 1);
                l.Size = new Size(this.ErrorForm.Width - 2, ok.Top);
                l.TextAlign = ContentAlignment.MiddleCenter;

                this.ErrorForm.Focus();

            }	

            void ErrorForm_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
            {
                Graphics g = e.Graphics;
                g.DrawRectangle(Pens.Red, new Rectangle(0, 0, ErrorForm.ClientRectangle.Width-1, ErrorForm.ClientRectangle.Height-1));

            }

            public void ShowErrorForm(IWin32Window owner, Point Location)
            {
                this.ErrorForm.StartPosition = FormStartPosition.Manual;
                this.ErrorForm.Location = Location;
                this.ErrorForm.ShowDialog(owner);
            }

        }

        #region design

        private System.ComponentModel.IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            if(disposing && components!=null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private System.Windows.Forms.SplitContainer GraficTableSplit;
        
        private CustomDrawToolStrip MenuToolStrip;
        private System.Windows.Forms.ToolStripDropDownButton GraficTSItem;
        private System.Windows.Forms.ToolStripMenuItem NoneFrameTSMenuItem;
        private System.Windows.Forms.ToolStripMenuItem InternalFrameTSMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ExternalFrameTSMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem selectFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem resetToolStripMenuItem;
        private RALRONEX.ExtendedDataGridView CalcPeakTable;
        private DataGridViewInputError _DisplayError = null;
        
        private System.Windows.Forms.Panel ConcentrationPanel;
		private int _nConcentrationLevels;
		private System.Windows.Forms.NumericUpDown InputLevelNUD;
        private System.Windows.Forms.Label label1;
        private ToolStripButton CopyTSMenuItem;
        private ToolStripMenuItem addMeToolStripMenuItem;
        private ToolStripDropDownButton InputColumnMenu;
        private ToolStripMenuItem ConcentrationMenuItem;
        private ToolStripMenuItem LimitMenuItem;
        private System.Windows.Forms.DataGridViewTextBoxColumn CalcPeakTableTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn CalcPeakTableTimeEnd;
        private System.Windows.Forms.DataGridViewTextBoxColumn SetValueColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn NegDeviationColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn PosDeviationColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn CalcPeakAmt;
        private System.Windows.Forms.DataGridViewTextBoxColumn CalcPeakResponstFactor;
        private System.Windows.Forms.DataGridViewTextBoxColumn CalcPeakArea0;
        private System.Windows.Forms.DataGridViewTextBoxColumn CalcPeakPeakname;
        private System.Windows.Forms.DataGridViewComboBoxColumn CalcPeakCode;
        private System.Windows.Forms.DataGridViewImageColumn DeleteLine;

		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PeakTablePage));
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle9 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle10 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle12 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle13 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle15 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle22 = new DataGridViewCellStyle();
            this.GraficTableSplit = new System.Windows.Forms.SplitContainer();
            this.CalcPeakTable = new RALRONEX.ExtendedDataGridView();
            this.ConcentrationPanel = new System.Windows.Forms.Panel();
            this.InputLevelNUD = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.MenuToolStrip = new CustomDrawToolStrip();
            this.GraficTSItem = new System.Windows.Forms.ToolStripDropDownButton();
            this.NoneFrameTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.InternalFrameTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ExternalFrameTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.selectFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addMeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CopyTSMenuItem = new System.Windows.Forms.ToolStripButton();
            this.InputColumnMenu = new System.Windows.Forms.ToolStripDropDownButton();
            this.ConcentrationMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.LimitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CalcPeakTableTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CalcPeakTableTimeEnd = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SetValueColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NegDeviationColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PosDeviationColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CalcPeakAmt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CalcPeakResponstFactor = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CalcPeakArea0 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CalcPeakPeakname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CalcPeakCode = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.DeleteLine = new System.Windows.Forms.DataGridViewImageColumn();
            this.GraficTableSplit.Panel1.SuspendLayout();
            this.GraficTableSplit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CalcPeakTable)).BeginInit();
            this.ConcentrationPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.InputLevelNUD)).BeginInit();
            this.MenuToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // GraficTableSplit
            // 
            this.GraficTableSplit.AccessibleDescription = null;
            this.GraficTableSplit.AccessibleName = null;
            resources.ApplyResources(this.GraficTableSplit, "GraficTableSplit");
            this.GraficTableSplit.BackgroundImage = null;
            this.GraficTableSplit.Font = null;
            this.GraficTableSplit.Name = "GraficTableSplit";
            // 
            // GraficTableSplit.Panel1
            // 
            this.GraficTableSplit.Panel1.AccessibleDescription = null;
            this.GraficTableSplit.Panel1.AccessibleName = null;
            resources.ApplyResources(this.GraficTableSplit.Panel1, "GraficTableSplit.Panel1");
            this.GraficTableSplit.Panel1.BackgroundImage = null;
            this.GraficTableSplit.Panel1.Controls.Add(this.CalcPeakTable);
            this.GraficTableSplit.Panel1.Font = null;
            // 
            // GraficTableSplit.Panel2
            // 
            this.GraficTableSplit.Panel2.AccessibleDescription = null;
            this.GraficTableSplit.Panel2.AccessibleName = null;
            resources.ApplyResources(this.GraficTableSplit.Panel2, "GraficTableSplit.Panel2");
            this.GraficTableSplit.Panel2.BackgroundImage = null;
            this.GraficTableSplit.Panel2.Font = null;
            // 
            // CalcPeakTable
            // 
            this.CalcPeakTable.AccessibleDescription = null;
            this.CalcPeakTable.AccessibleName = null;
            this.CalcPeakTable.AccessibleRole = System.Windows.Forms.AccessibleRole.Chart;
            this.CalcPeakTable.AllowUserToDeleteRows = false;
            this.CalcPeakTable.AllowUserToResizeRows = false;
            resources.ApplyResources(this.CalcPeakTable, "CalcPeakTable");
            this.CalcPeakTable.BackgroundImage = null;
            this.CalcPeakTable.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Raised;
            this.CalcPeakTable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.CalcPeakTable.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.CalcPeakTableTime,
            this.CalcPeakTableTimeEnd,
            this.SetValueColumn,
            this.NegDeviationColumn,
            this.PosDeviationColumn,
            this.CalcPeakAmt,
            this.CalcPeakResponstFactor,
            this.CalcPeakArea0,
            this.CalcPeakPeakname,
            this.CalcPeakCode,
            this.DeleteLine});
            this.CalcPeakTable.DrawCopyGrap = true;
            this.CalcPeakTable.EnablePaste = false;
            this.CalcPeakTable.Font = null;
            this.CalcPeakTable.MultiSelect = false;
            this.CalcPeakTable.Name = "CalcPeakTable";
            this.CalcPeakTable.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.NullValue = "0";
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.CalcPeakTable.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.CalcPeakTable.RowHeadersVisible = false;
            this.CalcPeakTable.RowTemplate.Height = 20;
            this.CalcPeakTable.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.CalcPeakTable.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.CalcPeakTable.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnCellMouseLeave);
            this.CalcPeakTable.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnPeakTableRowEnter);
            this.CalcPeakTable.CellParsing += new System.Windows.Forms.DataGridViewCellParsingEventHandler(this.OnCellParsing);
            this.CalcPeakTable.RowLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnPeakTableRowLeave);
            this.CalcPeakTable.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.OnRowsAdded);
            this.CalcPeakTable.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnCellMouseEnter);
            this.CalcPeakTable.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnPeakTableCellEndEdit);
            this.CalcPeakTable.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnCellClick);
            this.CalcPeakTable.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPeakTablePaint);
            // 
            // ConcentrationPanel
            // 
            this.ConcentrationPanel.AccessibleDescription = null;
            this.ConcentrationPanel.AccessibleName = null;
            resources.ApplyResources(this.ConcentrationPanel, "ConcentrationPanel");
            this.ConcentrationPanel.BackColor = System.Drawing.Color.Khaki;
            this.ConcentrationPanel.BackgroundImage = null;
            this.ConcentrationPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ConcentrationPanel.Controls.Add(this.InputLevelNUD);
            this.ConcentrationPanel.Controls.Add(this.label1);
            this.ConcentrationPanel.Font = null;
            this.ConcentrationPanel.Name = "ConcentrationPanel";
            // 
            // InputLevelNUD
            // 
            this.InputLevelNUD.AccessibleDescription = null;
            this.InputLevelNUD.AccessibleName = null;
            resources.ApplyResources(this.InputLevelNUD, "InputLevelNUD");
            this.InputLevelNUD.Font = null;
            this.InputLevelNUD.Maximum = new decimal(new int[] {
            32,
            0,
            0,
            0});
            this.InputLevelNUD.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.InputLevelNUD.Name = "InputLevelNUD";
            this.InputLevelNUD.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.InputLevelNUD.ValueChanged += new System.EventHandler(this.OnInputLevelChanged);
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Font = null;
            this.label1.Name = "label1";
            // 
            // MenuToolStrip
            // 
            this.MenuToolStrip.AccessibleDescription = null;
            this.MenuToolStrip.AccessibleName = null;
            resources.ApplyResources(this.MenuToolStrip, "MenuToolStrip");
            this.MenuToolStrip.BackgroundImage = null;
            this.MenuToolStrip.Font = null;
            this.MenuToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.MenuToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.GraficTSItem,
            this.CopyTSMenuItem,
            this.InputColumnMenu});
            this.MenuToolStrip.Name = "MenuToolStrip";
            // 
            // GraficTSItem
            // 
            this.GraficTSItem.AccessibleDescription = null;
            this.GraficTSItem.AccessibleName = null;
            resources.ApplyResources(this.GraficTSItem, "GraficTSItem");
            this.GraficTSItem.BackgroundImage = null;
            this.GraficTSItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.NoneFrameTSMenuItem,
            this.InternalFrameTSMenuItem,
            this.ExternalFrameTSMenuItem,
            this.toolStripSeparator1,
            this.selectFileToolStripMenuItem,
            this.addMeToolStripMenuItem,
            this.resetToolStripMenuItem});
            this.GraficTSItem.Image = global::LorsaRia.Bitmaps.GraficPeakWindow;
            this.GraficTSItem.Name = "GraficTSItem";
            // 
            // NoneFrameTSMenuItem
            // 
            this.NoneFrameTSMenuItem.AccessibleDescription = null;
            this.NoneFrameTSMenuItem.AccessibleName = null;
            resources.ApplyResources(this.NoneFrameTSMenuItem, "NoneFrameTSMenuItem");
            this.NoneFrameTSMenuItem.BackgroundImage = null;
            this.NoneFrameTSMenuItem.Checked = true;
            this.NoneFrameTSMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.NoneFrameTSMenuItem.Name = "NoneFrameTSMenuItem";
            this.NoneFrameTSMenuItem.ShortcutKeyDisplayString = null;
            this.NoneFrameTSMenuItem.Click += new System.EventHandler(this.OnGraficViewChanged);
            // 
            // InternalFrameTSMenuItem
            // 
            this.InternalFrameTSMenuItem.AccessibleDescription = null;
            this.InternalFrameTSMenuItem.AccessibleName = null;
            resources.ApplyResources(this.InternalFrameTSMenuItem, "InternalFrameTSMenuItem");
            this.InternalFrameTSMenuItem.BackgroundImage = null;
            this.InternalFrameTSMenuItem.Name = "InternalFrameTSMenuItem";
            this.InternalFrameTSMenuItem.ShortcutKeyDisplayString = null;
            this.InternalFrameTSMenuItem.Click += new System.EventHandler(this.OnGraficViewChanged);
            // 
            // ExternalFrameTSMenuItem
            // 
            this.ExternalFrameTSMenuItem.AccessibleDescription = null;
            this.ExternalFrameTSMenuItem.AccessibleName = null;
            resources.ApplyResources(this.ExternalFrameTSMenuItem, "ExternalFrameTSMenuItem");
            this.ExternalFrameTSMenuItem.BackgroundImage = null;
            this.ExternalFrameTSMenuItem.Name = "ExternalFrameTSMenuItem";
            this.ExternalFrameTSMenuItem.ShortcutKeyDisplayString = null;
            this.ExternalFrameTSMenuItem.Click += new System.EventHandler(this.OnGraficViewChanged);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.AccessibleDescription = null;
            this.toolStripSeparator1.AccessibleName = null;
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // selectFileToolStripMenuItem
            // 
            this.selectFileToolStripMenuItem.AccessibleDescription = null;
            this.selectFileToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.selectFileToolStripMenuItem, "selectFileToolStripMenuItem");
            this.selectFileToolStripMenuItem.BackgroundImage = null;
            this.selectFileToolStripMenuItem.Name = "selectFileToolStripMenuItem";
            this.selectFileToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.selectFileToolStripMenuItem.Click += new System.EventHandler(this.OnAddInternalChromatogram);
            // 
            // addMeToolStripMenuItem
            // 
            this.addMeToolStripMenuItem.AccessibleDescription = null;
            this.addMeToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.addMeToolStripMenuItem, "addMeToolStripMenuItem");
            this.addMeToolStripMenuItem.BackgroundImage = null;
            this.addMeToolStripMenuItem.Name = "addMeToolStripMenuItem";
            this.addMeToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.addMeToolStripMenuItem.Click += new System.EventHandler(this.OnAddMeChromatogram);
            // 
            // resetToolStripMenuItem
            // 
            this.resetToolStripMenuItem.AccessibleDescription = null;
            this.resetToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.resetToolStripMenuItem, "resetToolStripMenuItem");
            this.resetToolStripMenuItem.BackgroundImage = null;
            this.resetToolStripMenuItem.Name = "resetToolStripMenuItem";
            this.resetToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.resetToolStripMenuItem.Click += new System.EventHandler(this.OnResetInternalGraph);
            // 
            // CopyTSMenuItem
            // 
            this.CopyTSMenuItem.AccessibleDescription = null;
            this.CopyTSMenuItem.AccessibleName = null;
            resources.ApplyResources(this.CopyTSMenuItem, "CopyTSMenuItem");
            this.CopyTSMenuItem.BackgroundImage = null;
            this.CopyTSMenuItem.Image = global::LorsaRia.Bitmaps.Add16;
            this.CopyTSMenuItem.Margin = new System.Windows.Forms.Padding(3, 1, 0, 2);
            this.CopyTSMenuItem.Name = "CopyTSMenuItem";
            this.CopyTSMenuItem.Click += new System.EventHandler(this.OnBroadcastPeakTable);
            // 
            // InputColumnMenu
            // 
            this.InputColumnMenu.AccessibleDescription = null;
            this.InputColumnMenu.AccessibleName = null;
            resources.ApplyResources(this.InputColumnMenu, "InputColumnMenu");
            this.InputColumnMenu.BackgroundImage = null;
            this.InputColumnMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ConcentrationMenuItem,
            this.LimitMenuItem});
            this.InputColumnMenu.Image = global::LorsaRia.Bitmaps.SmallTable;
            this.InputColumnMenu.Name = "InputColumnMenu";
            // 
            // ConcentrationMenuItem
            // 
            this.ConcentrationMenuItem.AccessibleDescription = null;
            this.ConcentrationMenuItem.AccessibleName = null;
            resources.ApplyResources(this.ConcentrationMenuItem, "ConcentrationMenuItem");
            this.ConcentrationMenuItem.BackgroundImage = null;
            this.ConcentrationMenuItem.Name = "ConcentrationMenuItem";
            this.ConcentrationMenuItem.ShortcutKeyDisplayString = null;
            this.ConcentrationMenuItem.Click += new System.EventHandler(this.OnConcentrationInputClicked);
            // 
            // LimitMenuItem
            // 
            this.LimitMenuItem.AccessibleDescription = null;
            this.LimitMenuItem.AccessibleName = null;
            resources.ApplyResources(this.LimitMenuItem, "LimitMenuItem");
            this.LimitMenuItem.BackgroundImage = null;
            this.LimitMenuItem.Name = "LimitMenuItem";
            this.LimitMenuItem.ShortcutKeyDisplayString = null;
            this.LimitMenuItem.Click += new System.EventHandler(this.OnLimitInputClicked);
            // 
            // CalcPeakTableTime
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.Format = "N3";
            dataGridViewCellStyle3.NullValue = null;
            this.CalcPeakTableTime.DefaultCellStyle = dataGridViewCellStyle3;
            resources.ApplyResources(this.CalcPeakTableTime, "CalcPeakTableTime");
            this.CalcPeakTableTime.MaxInputLength = 10;
            this.CalcPeakTableTime.Name = "CalcPeakTableTime";
            this.CalcPeakTableTime.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.CalcPeakTableTime.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // CalcPeakTableTimeEnd
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.Format = "N3";
            dataGridViewCellStyle4.NullValue = null;
            this.CalcPeakTableTimeEnd.DefaultCellStyle = dataGridViewCellStyle4;
            this.CalcPeakTableTimeEnd.FillWeight = 80F;
            resources.ApplyResources(this.CalcPeakTableTimeEnd, "CalcPeakTableTimeEnd");
            this.CalcPeakTableTimeEnd.Name = "CalcPeakTableTimeEnd";
            this.CalcPeakTableTimeEnd.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.CalcPeakTableTimeEnd.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // SetValueColumn
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.Format = "E4";
            this.SetValueColumn.DefaultCellStyle = dataGridViewCellStyle5;
            resources.ApplyResources(this.SetValueColumn, "SetValueColumn");
            this.SetValueColumn.Name = "SetValueColumn";
            this.SetValueColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.SetValueColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // NegDeviationColumn
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle7.Format = "N3";
            this.NegDeviationColumn.DefaultCellStyle = dataGridViewCellStyle7;
            resources.ApplyResources(this.NegDeviationColumn, "NegDeviationColumn");
            this.NegDeviationColumn.Name = "NegDeviationColumn";
            this.NegDeviationColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.NegDeviationColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // PosDeviationColumn
            // 
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle9.Format = "N3";
            this.PosDeviationColumn.DefaultCellStyle = dataGridViewCellStyle9;
            resources.ApplyResources(this.PosDeviationColumn, "PosDeviationColumn");
            this.PosDeviationColumn.Name = "PosDeviationColumn";
            this.PosDeviationColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.PosDeviationColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // CalcPeakAmt
            // 
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle10.Format = "E4";
            dataGridViewCellStyle10.NullValue = null;
            this.CalcPeakAmt.DefaultCellStyle = dataGridViewCellStyle10;
            resources.ApplyResources(this.CalcPeakAmt, "CalcPeakAmt");
            this.CalcPeakAmt.Name = "CalcPeakAmt";
            this.CalcPeakAmt.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // CalcPeakResponstFactor
            // 
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle12.Format = "E4";
            dataGridViewCellStyle12.NullValue = null;
            this.CalcPeakResponstFactor.DefaultCellStyle = dataGridViewCellStyle12;
            resources.ApplyResources(this.CalcPeakResponstFactor, "CalcPeakResponstFactor");
            this.CalcPeakResponstFactor.Name = "CalcPeakResponstFactor";
            this.CalcPeakResponstFactor.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.CalcPeakResponstFactor.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // CalcPeakArea0
            // 
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle13.Format = "N1";
            dataGridViewCellStyle13.NullValue = null;
            this.CalcPeakArea0.DefaultCellStyle = dataGridViewCellStyle13;
            resources.ApplyResources(this.CalcPeakArea0, "CalcPeakArea0");
            this.CalcPeakArea0.Name = "CalcPeakArea0";
            this.CalcPeakArea0.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.CalcPeakArea0.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // CalcPeakPeakname
            // 
            this.CalcPeakPeakname.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle15.NullValue = null;
            this.CalcPeakPeakname.DefaultCellStyle = dataGridViewCellStyle15;
            resources.ApplyResources(this.CalcPeakPeakname, "CalcPeakPeakname");
            this.CalcPeakPeakname.Name = "CalcPeakPeakname";
            this.CalcPeakPeakname.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.CalcPeakPeakname.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // CalcPeakCode
            // 
            dataGridViewCellStyle22.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.CalcPeakCode.DefaultCellStyle = dataGridViewCellStyle22;
            resources.ApplyResources(this.CalcPeakCode, "CalcPeakCode");
            this.CalcPeakCode.Items.AddRange(new object[] {
            "",
            "G",
            "IS",
            "RF",
            "S1",
            "S2",
            "S3",
            "S4",
            "S5",
            "S6",
            "S8",
            "S9",
            "S10"});
            this.CalcPeakCode.Name = "CalcPeakCode";
            // 
            // DeleteLine
            // 
            resources.ApplyResources(this.DeleteLine, "DeleteLine");
            this.DeleteLine.Name = "DeleteLine";
            this.DeleteLine.ReadOnly = true;
            // 
            // PeakTablePage
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImage = null;
            this.Controls.Add(this.ConcentrationPanel);
            this.Controls.Add(this.MenuToolStrip);
            this.Controls.Add(this.GraficTableSplit);
            this.DoubleBuffered = true;
            this.Font = null;
            this.Name = "PeakTablePage";
            this.GraficTableSplit.Panel1.ResumeLayout(false);
            this.GraficTableSplit.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.CalcPeakTable)).EndInit();
            this.ConcentrationPanel.ResumeLayout(false);
            this.ConcentrationPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.InputLevelNUD)).EndInit();
            this.MenuToolStrip.ResumeLayout(false);
            this.MenuToolStrip.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

        private ZedGraphControl _FrameGraph;
        private Color[] _ChromatogramColors;
        //für die interne Ansicht
        private PeakWindowAdder _InternalPeakWindowAdder;

        //für externe Ansicht
        private CompareModule.CompareModule _GraficPeakWndSelector;

        //Original Kalibierungsspalteninhalt zwischenspeichern
        private string _OriginalResponseColumneName;

        //Kanalindex
        private int _nChannelIndex;

        //tooltip for the delete button
        private ToolTip _DeleteToolTip;

        //für broadcasting
        public delegate void BroadcastPeakTable(PeakTablePage sender);
        public event BroadcastPeakTable OnBroadcastPeakTableToOtherChannels;
    
        //konstruktor
		public PeakTablePage(RALRONEX.ConfigFileReader Instrument, int nChannel)
		{
			InitializeComponent();
			RALRONEX.MonoCellParsing.Raise(CalcPeakTable);

            SetColumnModeConcentration();

            _nChannelIndex = nChannel;

            //frame invisible
            this.GraficTableSplit.Panel2Collapsed = true;


			this._nConcentrationLevels = 5;
            _OriginalResponseColumneName = CalcPeakResponstFactor.HeaderText;

            _DeleteToolTip = new ToolTip();

            SetDeleteImageBitmap();

            #region frame config

            this._FrameGraph = new ZedGraphControl();
            _FrameGraph.Dock = DockStyle.Fill;
            _FrameGraph.GraphPane.XAxis.Title.Text = "min";
            _FrameGraph.ContextMenuBuilder += new ZedGraphControl.ContextMenuBuilderEventHandler(_FrameGraph_ContextMenuBuilder);
            
            GraficTableSplit.Panel2.Controls.Add(this._FrameGraph);
            

            //peak wind interne
            this._InternalPeakWindowAdder = new ZedGraph.PeakWindowAdder();
            this._InternalPeakWindowAdder.OnSelectionChanged += new ZedGraph.PeakWindowAdder.SelectionChanged(this._PeakWindowAdder_OnSelectionChanged);
            this._InternalPeakWindowAdder.OnPeakWindowChanged += new ZedGraph.PeakWindowAdder.PeakWindowChanged(this._PeakWindowAdder_OnPeakWindowChanged);
            this._InternalPeakWindowAdder.OnAddNewWindow += new ZedGraph.PeakWindowAdder.AddNewWindow(this._PeakWindowAdder_OnNewWindow);
            this._FrameGraph.GraphPane.CurveList.Add(this._InternalPeakWindowAdder);

            
            #region externe
            //peak wind exterene
            this._GraficPeakWndSelector = new CompareModule.CompareModule();
            _GraficPeakWndSelector.Graph.EnableCostumEvents = true;
            this._GraficPeakWndSelector.Graph.GraphPane.Title.Text = ResourceControl.GetString("PeakWindowFormTitle");
           
            this._GraficPeakWndSelector.Text = ResourceControl.GetString("PeakWindowFormTitle");
            this._GraficPeakWndSelector.NoCloseOnlyHide = true;
            this._GraficPeakWndSelector.Graph.GraphPane.CurveList.Add(this._InternalPeakWindowAdder);
            this._GraficPeakWndSelector.Graph.GraphPane.XAxis.Scale.Min = 0;
            this._GraficPeakWndSelector.Graph.GraphPane.XAxis.Scale.Max = 2;
            this._GraficPeakWndSelector.Graph.GraphPane.AxisChange();
            this._GraficPeakWndSelector.Graph.ContextMenuBuilder += new ZedGraph.ZedGraphControl.ContextMenuBuilderEventHandler(_FrameGraph_ContextMenuBuilder);
            #endregion

            ChrVisual.ZedGraphAccessories.ZSkin ss = new ChrVisual.ZedGraphAccessories.ZSkin();
            ss.ApplyOn(this._FrameGraph.GraphPane);

            SetMyZStyle();

            #endregion

            if (Instrument.ConfigurationCalculationSettings != null &&
                Instrument.ConfigurationCalculationSettings.AlternativePeakTableParameterP ==
                    SolbeVo.Configuration.ConfigurationCalculationSettings.AlternativePeakTableParameter.Recovery)
            {
                CalcPeakArea0.HeaderText = ResourceControl.GetString("RecoveryColumnUpdate");
            }

            this.SetAnalysisTime(5);
        }

        #region context menu der frameansicht
        void _FrameGraph_ContextMenuBuilder(ZedGraphControl sender, ContextMenuStrip menuStrip, Point mousePt, ZedGraphControl.ContextMenuObjectState objState)
        {
            ToolStripMenuItem DeleteMenuItem = new ToolStripMenuItem(ResourceControl.GetString("DeleteSelectedWindow"));
            DeleteMenuItem.Click += new EventHandler(OnDeleteSelectedWindow);
            menuStrip.Items.Add(DeleteMenuItem);
        }

        void OnDeleteSelectedWindow(object sender, EventArgs e)
        {
            try
            {
                this.CalcPeakTable.Rows.RemoveAt(this._InternalPeakWindowAdder.Selection);
                this.InsertPeaksIntoGrafic();
                this._InternalPeakWindowAdder.Selection = -1;

            }
            catch (Exception)
            { }
        }
        #endregion

        #region öffentliche funcs
        public void SetAnalysisTime(float fTime)
        {
            this._FrameGraph.GraphPane.XAxis.Scale.Max = fTime;
            this._FrameGraph.GraphPane.AxisChange();
            this._GraficPeakWndSelector.Graph.GraphPane.XAxis.Scale.Max = fTime;
            this._GraficPeakWndSelector.Graph.GraphPane.AxisChange();
        }

        public int ConcentrationLevels
        {
            get
            {
                return _nConcentrationLevels;
            }
            set
            {
                _nConcentrationLevels = value;
                InputLevelNUD.Maximum = _nConcentrationLevels;
            }
        }
        #endregion

        #region anzeigefunktionen Frame
        private void OnGraficViewChanged(object sender, EventArgs e)
        {
            NoneFrameTSMenuItem.Checked = false;
            InternalFrameTSMenuItem.Checked = false;
            ExternalFrameTSMenuItem.Checked = false;
            (sender as ToolStripMenuItem).Checked = true;



            if (NoneFrameTSMenuItem.Checked)
            {
                GraficTableSplit.Panel2Collapsed = true;
                _GraficPeakWndSelector.Hide();
            }
            else if (InternalFrameTSMenuItem.Checked)
            {
                GraficTableSplit.Panel2Collapsed = false;
                _GraficPeakWndSelector.Hide();
            }
            else if (ExternalFrameTSMenuItem.Checked)
            {
                GraficTableSplit.Panel2Collapsed = true;
                _GraficPeakWndSelector.Show();
            }
        }
        #endregion


        #region peaktable functions
        private void OnCellParsing(object sender, DataGridViewCellParsingEventArgs e)
        {
            DataGridViewColumn c = CalcPeakTable.Columns[e.ColumnIndex];

            String sError = null;

            if (e.Value == null)
                return;

            if (e.Value == e.InheritedCellStyle.NullValue)
                return;

            if (c == CalcPeakTableTime || c == CalcPeakTableTimeEnd || c == CalcPeakArea0 ||
                c == SetValueColumn || c == NegDeviationColumn || c == PosDeviationColumn)
            {
                try
                {
                    e.Value = float.Parse(e.Value.ToString());
                }
                catch (Exception ex)
                {
                    e.Value = 0;
                    sError = ex.Message;
                }
            }
            else if (c == CalcPeakResponstFactor)
            {
                try
                {
                    e.Value = float.Parse(e.Value.ToString());
                }
                catch (Exception ex)
                {
                    e.Value = 1.0f;
                    sError = ex.Message;
                }
            }
            else if (c == CalcPeakAmt)
            {
                try
                {
                    e.Value = float.Parse(e.Value.ToString());
                }
                catch (Exception ex)
                {
                    e.Value = 0.0f;
                    sError = ex.Message;
                }

                //die konzentration richtig eintargen
                if (CalcPeakTable[e.ColumnIndex, e.RowIndex].Tag is List<float>)
                    CalcPeakTable[e.ColumnIndex, e.RowIndex].Tag = GenerateConcentrationLevels(
                        CalcPeakTable[e.ColumnIndex, e.RowIndex].Tag as List<float>);
                else
                    CalcPeakTable[e.ColumnIndex, e.RowIndex].Tag = GenerateConcentrationLevels(null);

                (CalcPeakTable[e.ColumnIndex, e.RowIndex].Tag as List<float>)[(int)InputLevelNUD.Value - 1] = (float)e.Value;
            }
            else if (c == CalcPeakPeakname)
                e.Value = e.Value.ToString();

            //anezeigen das ein Fehler beim parsen aufgetreten ist
            if (sError != null)
                this._DisplayError = new DataGridViewInputError(CalcPeakTable.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true), sError);

            e.ParsingApplied = true;
        }

        void OnPeakTablePaint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            if (this._DisplayError != null && this._DisplayError.Show)
                g.DrawRectangle(Pens.Red, _DisplayError.CellBounds);
        }

        private List<float> GenerateConcentrationLevels(List<float> Base)
        {
            List<float> NewLevels;
            if (Base != null)
                NewLevels = Base;
            else
                NewLevels = new List<float>(_nConcentrationLevels);
            while (NewLevels.Count < _nConcentrationLevels)
                NewLevels.Add(0);
            return NewLevels;
        }

        public void SetCalibration(byte bCalibration)
        {
            if (bCalibration == SolbeVo.Method.AutosamplerLine.CALCTYP_MULTI)
                CalcPeakResponstFactor.HeaderText = "K1";
            else
                CalcPeakResponstFactor.HeaderText = this._OriginalResponseColumneName;
        }
        #endregion

        #region input validation
        private void OnPeakTableCellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (CalcPeakTable[CalcPeakAmt.Index, e.RowIndex].Tag == null)
            {
                CalcPeakTable[CalcPeakAmt.Index, e.RowIndex].Tag = GenerateConcentrationLevels(null);
                CalcPeakTable[CalcPeakAmt.Index, e.RowIndex].Value = (float)((List<float>)CalcPeakTable[CalcPeakAmt.Index, e.RowIndex].Tag)[(int)InputLevelNUD.Value - 1];
            }

            InsertPeaksIntoGrafic();
            if (this._DisplayError != null)
            {
                this._DisplayError.Show = true;


                CalcPeakTable.DrawCopyGrap = false;
                Color tmp = CalcPeakTable.DefaultCellStyle.SelectionBackColor;
                CalcPeakTable.DefaultCellStyle.SelectionBackColor = Color.Red;
                
                CalcPeakTable.Invalidate();
                _DisplayError.ShowErrorForm(CalcPeakTable, CalcPeakTable.PointToScreen(new Point(_DisplayError.CellBounds.Right, _DisplayError.CellBounds.Top)));

                CalcPeakTable.DrawCopyGrap = true;
                CalcPeakTable.DefaultCellStyle.SelectionBackColor = tmp;


                this._DisplayError = null;
                CalcPeakTable.Invalidate();
            }
        }
 

        private void OnInputLevelChanged(object sender, EventArgs e)
        {
            for (int i = 0; i < CalcPeakTable.Rows.Count; i++)
                if (!CalcPeakTable.Rows[i].IsNewRow && CalcPeakTable[CalcPeakAmt.Index, i].Tag is List<float>)
                {
                    int ConcentrationLevel = (int)InputLevelNUD.Value - 1;
                    while (ConcentrationLevel >= (CalcPeakTable[CalcPeakAmt.Index, i].Tag as List<float>).Count)
                        (CalcPeakTable[CalcPeakAmt.Index, i].Tag as List<float>).Add(0);
                    CalcPeakTable[CalcPeakAmt.Index, i].Value = (CalcPeakTable[CalcPeakAmt.Index, i].Tag as List<float>)[ConcentrationLevel];
                }

            CalcPeakTable.Select();
            CalcPeakTable.Focus();
        }

        /// <summary>
        /// nun kann man werte leer lassen
        /// </summary>
        private void OnPeakTableRowLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (CalcPeakTable[CalcPeakTableTime.Index, e.RowIndex].Value == null)
                CalcPeakTable[CalcPeakTableTime.Index, e.RowIndex].Value = (float)0;

            if (CalcPeakTable[CalcPeakTableTimeEnd.Index, e.RowIndex].Value == null)
                CalcPeakTable[CalcPeakTableTimeEnd.Index, e.RowIndex].Value = (float)0;

            if (CalcPeakTable[CalcPeakResponstFactor.Index, e.RowIndex].Value == null)
                CalcPeakTable[CalcPeakResponstFactor.Index, e.RowIndex].Value = (float)1;

            if (CalcPeakTable[CalcPeakArea0.Index, e.RowIndex].Value == null)
                CalcPeakTable[CalcPeakArea0.Index, e.RowIndex].Value = (float)0;
        }

        /// <summary>
        /// löschbild zu jede reihe einfügen
        /// </summary>
        private void OnRowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            SetDeleteImageBitmap();

            InsertPeaksIntoGrafic();
        }

        private void SetDeleteImageBitmap()
        {
            for (int i = 0; i < CalcPeakTable.Rows.Count; i++)
				CalcPeakTable[DeleteLine.Index, i].Value = Bitmaps.Trash16.GetThumbnailImage(18, 18, null, new System.IntPtr());
        }

        private void OnCellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == DeleteLine.Index && e.RowIndex >= 0 && !CalcPeakTable.Rows[e.RowIndex].IsNewRow)
            {
                CalcPeakTable.Rows.RemoveAt(e.RowIndex);
                this.InsertPeaksIntoGrafic();
            }
        }

        #endregion

        #region chromatogram add
        private void SetMyZStyle()
        {
            this._FrameGraph.EnableCostumEvents = true;

            this._FrameGraph.GraphPane.IsPenWidthScaled = false;
            this._FrameGraph.GraphPane.Title.IsVisible = false;
            this._FrameGraph.GraphPane.IsFontsScaled = false;
            this._FrameGraph.GraphPane.Y2Axis.IsVisible = false;
            this._FrameGraph.GraphPane.YAxis.IsVisible = false;
            this._FrameGraph.GraphPane.Legend.Position = LegendPos.TopCenter;
            
            this._ChromatogramColors = new Color[]
            {
                Color.Green,
                Color.Black,
                Color.BlueViolet,
                Color.Coral,
                Color.ForestGreen,
                Color.Gold,
                Color.Indigo,
                Color.Olive,
                Color.Yellow,
                Color.Orange,
                Color.BlanchedAlmond,
                Color.HotPink,
                Color.Khaki,
                Color.Maroon,
                Color.Peru
            };
        }

        private void OnAddInternalChromatogram(object sender, EventArgs e)
        {
            RALRONEX.OpenChromStarFileDlg dlg = new RALRONEX.OpenChromStarFileDlg();
            dlg.OpenDialog.Multiselect = true;
            dlg.SetOpenTyp(RALRONEX.PreviewControl.DisplayTyp.ChromatogramSelection);

            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                List<string> FileNames = new List<string>();
                FileNames.AddRange(dlg.OpenDialog.FileNames);

                try
                {
                    if (FileNames.Count > 1)
                    {
                        foreach (string s in FileNames)
                        {
                            List<SolbeVo.FileIOWrapped.cstar_history_entry_wr> HistoryData = SolbeVo.FileIOWrapped.History(s, SolbeVo.FileIOWrapped.CHROMATOGRAMM);

                            if (HistoryData != null && HistoryData.Count > 0)
                                AddChromatogram(s, (int)HistoryData[0].unAffiliation);
                        }
                    }
                    else
                        AddChromatogram(FileNames[0], dlg.SelectedAffiliation);

                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// chromatogramm einladen und zeichen
        ///
        /// ohne dialog
        /// </summary>
        /// <param name="ChromatogramName"></param>
        public LineItem AddChromatogram(String ChromatogramName, int nChannel)
        {
            try
            {
                Chromatogram chroma;

                float TimeOffsetPerFile = 0 ;
                float IntensityOffsetPerFile = 0;

                //nicht per parameter übergeben -> bestimmen aus dem File
                if (nChannel < 0)
                    nChannel = (int)SolbeVo.FileIOWrapped.History(ChromatogramName, SolbeVo.FileIOWrapped.CHROMATOGRAMM)[0].unAffiliation;

                chroma = ChromContainerControl.LoadChromato(ChromatogramName, nChannel);

                LineItem myCurve;
                StockPointList spl = new StockPointList();

                for (int i = 0; i < chroma.Data.Length; i++)
                {
                    spl.Add(((double)chroma.Header.slirt * ((double)i)) / 60000d + TimeOffsetPerFile, chroma.Data[i] + IntensityOffsetPerFile);
                }


                myCurve = this._FrameGraph.GraphPane.AddCurve(Path.GetFileName(ChromatogramName), spl, Color.Blue, ZedGraph.SymbolType.Default);
                myCurve.Line.Width = 1;
                myCurve.Line.IsSmooth = true;
                myCurve.Line.IsAntiAlias = true;
                myCurve.Tag = chroma;

                
                this.ApplyColors();

                this._FrameGraph.GraphPane.XAxis.Scale.Min = 0;
                this._FrameGraph.GraphPane.XAxis.Scale.Max = this.GetMaxXScaling();
                this._FrameGraph.GraphPane.AxisChange();
                this._FrameGraph.Invalidate();
                
                return myCurve;
            }
            catch (Exception)
            {
            }
            return null;
        }

        private double GetMaxXScaling()
        {
            double fRetTime = 0;
            foreach (CurveItem c in this._FrameGraph.GraphPane.CurveList)
            {
                if (c.Tag is Chromatogram)
                    fRetTime = Math.Max(fRetTime, (c.Tag as Chromatogram).Header.runtime);
            }

            return fRetTime;
        }

        private void ApplyColors()
        {
            for (int i = 0; i < this._FrameGraph.GraphPane.CurveList.Count; i++)
                this._FrameGraph.GraphPane.CurveList[i].Color = _ChromatogramColors[i % _ChromatogramColors.Length];
        }

        private void OnResetInternalGraph(object sender, EventArgs e)
        {
            this._FrameGraph.GraphPane.CurveList.Clear();
            this._FrameGraph.GraphPane.CurveList.Add(_InternalPeakWindowAdder);
            this._FrameGraph.Invalidate();
            this._GraficPeakWndSelector.Graph.Invalidate();
        }

        public void ResetGrafikPeakTable()
        {
            this._FrameGraph.GraphPane.CurveList.Clear();
            this._FrameGraph.GraphPane.CurveList.Add(_InternalPeakWindowAdder);
            this._FrameGraph.Invalidate();
            this._GraficPeakWndSelector.Graph.Invalidate();

            //default initialisieren
            NoneFrameTSMenuItem.Checked = true;
            InternalFrameTSMenuItem.Checked = false;
            ExternalFrameTSMenuItem.Checked = false;
            GraficTableSplit.Panel2Collapsed = true;
            this._GraficPeakWndSelector.Hide();
        }
        #endregion

        #region peak window adder
        private void _PeakWindowAdder_OnNewWindow(float start, float end)
        {
            this.CalcPeakTable.Rows.Add(start, end);
        }

        private void _PeakWindowAdder_OnSelectionChanged(int nIndex)
        {
            this.MarkTableLibe(nIndex);
        }

        /// <summary>
        /// zeile markieren
        /// </summary>
        /// <param name="nRow"></param>
        private void MarkTableLibe(int nRow)
        {
            //deselect old
            for (int i = 0; i < CalcPeakTable.Rows.Count; i++)
                for (int j = 0; j < CalcPeakTable.Columns.Count; j++)
                    CalcPeakTable[j, i].Style.BackColor = Color.White;


            if (nRow < CalcPeakTable.Rows.Count)
            {
                //select new
                for (int j = 0; j < CalcPeakTable.Columns.Count; j++)
                    CalcPeakTable[j, nRow].Style.BackColor = Color.Pink;
            }
        }

        private void _PeakWindowAdder_OnPeakWindowChanged(int nIndex, float start, float end)
        {
            int nRowIndex = nIndex;

            
            CalcPeakTable.EndEdit();

            if ((int)nRowIndex < CalcPeakTable.Rows.Count)
            {
                CalcPeakTable[CalcPeakTableTime.Index, (int)nRowIndex].Value = start;
                CalcPeakTable[CalcPeakTableTimeEnd.Index, (int)nRowIndex].Value = end;
            }
        }

        private void InsertPeaksIntoGrafic()
        {
            _InternalPeakWindowAdder.PeakWnds.Clear();
            
            for (int i = 0; i < CalcPeakTable.Rows.Count; i++)
            {
                try
                {
                    this._InternalPeakWindowAdder.AddPeakWindos((float)CalcPeakTable[CalcPeakTableTime.Index, i].Value,
                        (float)CalcPeakTable[CalcPeakTableTimeEnd.Index, i].Value,
                        (string)CalcPeakTable[CalcPeakPeakname.Index, i].Value);
                }
                catch (Exception)
                { }
            }
            this._FrameGraph.Invalidate();
            this._GraficPeakWndSelector.Graph.Invalidate();
        }
             
        private void OnPeakTableRowEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Mono's grid enters its new row while InitializeComponent still fills the code
            // column, before the peak window adder exists.
            if (this._InternalPeakWindowAdder != null && e.RowIndex < this._InternalPeakWindowAdder.PeakWnds.Count)
            {
                this._InternalPeakWindowAdder.Selection = e.RowIndex;
                MarkTableLibe(e.RowIndex);
                this._FrameGraph.Invalidate();
                this._GraficPeakWndSelector.Graph.Invalidate();
            }
        }
        #endregion

        #region callback struct Table<-->struct
        public List<CalculationPeakTableLine> PeakTable
        {
            get
            {
                List<CalculationPeakTableLine> ret = new List<CalculationPeakTableLine>();

                CalcPeakTable.EndEdit();

                for (int i = 0; i < CalcPeakTable.Rows.Count; i++)
                {
                    if (!CalcPeakTable.Rows[i].IsNewRow)
                    {
                        CalculationPeakTableLine retLine = new CalculationPeakTableLine();

                        retLine.IsLineUsed = true;
                        
                        try { if (CalcPeakTable[CalcPeakTableTime.Index, i].Value is float) retLine.timeStart = (float)CalcPeakTable[CalcPeakTableTime.Index, i].Value; else retLine.timeStart = float.Parse(CalcPeakTable[CalcPeakTableTime.Index, i].Value.ToString()); }
                        catch (Exception) { retLine.timeStart = 0; }
                        try { if (CalcPeakTable[CalcPeakTableTimeEnd.Index, i].Value is float) retLine.timeEnd = (float)CalcPeakTable[CalcPeakTableTimeEnd.Index, i].Value; else retLine.timeEnd = float.Parse(CalcPeakTable[CalcPeakTableTimeEnd.Index, i].Value.ToString()); }
                        catch (Exception) { retLine.timeEnd = 0; }

                        try { if (CalcPeakTable[SetValueColumn.Index, i].Value is float)retLine.setValue = (float)CalcPeakTable[SetValueColumn.Index, i].Value; else retLine.setValue = float.Parse(CalcPeakTable[SetValueColumn.Index, i].Value.ToString()); }
                        catch (Exception) { retLine.setValue = 0; }

                        try {if (CalcPeakTable[NegDeviationColumn.Index, i].Value is float) retLine.negDeviation = (float)CalcPeakTable[NegDeviationColumn.Index, i].Value; else retLine.negDeviation = float.Parse(CalcPeakTable[NegDeviationColumn.Index, i].Value.ToString()); }
                        catch (Exception) { retLine.negDeviation = 0; }

                        try { if (CalcPeakTable[PosDeviationColumn.Index, i].Value is float) retLine.posDeviation = (float)CalcPeakTable[PosDeviationColumn.Index, i].Value; else retLine.posDeviation = float.Parse(CalcPeakTable[PosDeviationColumn.Index, i].Value.ToString()); }
                        catch (Exception) { retLine.posDeviation = 0; }

                        if (CalcPeakTable[CalcPeakAmt.Index, i].Tag is List<float>)
                            retLine.amount = CalcPeakTable[CalcPeakAmt.Index, i].Tag as List<float>;
                        else
                        {
                            retLine.amount = new List<float>();
                            for (int k = 0; k < this._nConcentrationLevels; k++)
                                retLine.amount.Add(0);
                        }

                        if (CalcPeakTable[CalcPeakResponstFactor.Index, i].Tag is List<float>)
                            retLine.response = CalcPeakTable[CalcPeakResponstFactor.Index, i].Tag as List<float>;
                        else
                            retLine.response = new List<float>(new float[] {0, 1, 0, 0});
                     

                        try { retLine.response[1] = (float)CalcPeakTable[CalcPeakResponstFactor.Index, i].Value; }
                        catch (Exception) { retLine.response = new List<float>(new float[] { 0, 1, 0, 0 }); }
                       
                        try { retLine.area0 = (float)CalcPeakTable[CalcPeakArea0.Index, i].Value; }
                        catch (Exception)
                        {
                            try { retLine.area0 = float.Parse((string)CalcPeakTable[CalcPeakArea0.Index, i].Value); }
                            catch (Exception) { retLine.area0 = 0; }
                        }

                        try { retLine.Peakname = (string)CalcPeakTable[CalcPeakPeakname.Index, i].Value; if (retLine.Peakname == null) retLine.Peakname = ""; }
                        catch (Exception) { retLine.Peakname = ""; }
                        
                        try { retLine.Code = (string)CalcPeakTable[CalcPeakCode.Index, i].Value; if (retLine.Code == null) retLine.Code = ""; }
                        catch (Exception) { retLine.Code = ""; }


                        if (CalcPeakTable.Rows[i].Tag is CalculationPeakTableLineMultiCalibData)
                            retLine.CalibPeakResults = CalcPeakTable.Rows[i].Tag as CalculationPeakTableLineMultiCalibData;

                        ret.Add(retLine);
                    }
                }
                ret.Sort(ComparePeakTableLine);
                return ret;
            }
            set
            {
                CalcPeakTable.Rows.Clear();

                if (this.InputLevelNUD.Value != 1)
                    this.InputLevelNUD.Value = 1;

                for (int i = 0; i < value.Count; i++)
                {
                    float fConc;
                    if (value[i].amount.Count > 0)
                        fConc = value[i].amount[0];
                    else
                        fConc = 0;

                    float fResponseFactor;
                    if (value[i].response.Count > 2)
                        fResponseFactor = value[i].response[1];
                    else
                        fResponseFactor = 1;


                    int nIndex = CalcPeakTable.Rows.Add(1);
                    CalcPeakTable[CalcPeakTableTime.Index, nIndex].Value = value[i].timeStart;
                    CalcPeakTable[CalcPeakTableTimeEnd.Index, nIndex].Value = value[i].timeEnd;
                    CalcPeakTable[SetValueColumn.Index, nIndex].Value = value[i].setValue;
                    CalcPeakTable[NegDeviationColumn.Index, nIndex].Value = value[i].negDeviation;
                    CalcPeakTable[PosDeviationColumn.Index, nIndex].Value = value[i].posDeviation;
                    CalcPeakTable[CalcPeakAmt.Index, nIndex].Value = fConc;
                    CalcPeakTable[CalcPeakResponstFactor.Index, nIndex].Value = fResponseFactor;
                    CalcPeakTable[CalcPeakArea0.Index, nIndex].Value = value[i].area0;
                    CalcPeakTable[CalcPeakPeakname.Index, nIndex].Value = value[i].Peakname;
                    CalcPeakTable[CalcPeakCode.Index, nIndex].Value = value[i].Code;

                    CalcPeakTable.Rows[nIndex].Tag = value[i].CalibPeakResults;


                    while (value[i].amount.Count < _nConcentrationLevels)
                        value[i].amount.Add(0.0f);

                    CalcPeakTable[CalcPeakAmt.Index, nIndex].Tag = value[i].amount;

                    while (value[i].response.Count < 4)
                        value[i].response.Add(0.0f);

                    CalcPeakTable[CalcPeakResponstFactor.Index, nIndex].Tag = value[i].response;


                    //peak anzeigen
                    this.InsertPeaksIntoGrafic();
                }
            }
        }

        private int ComparePeakTableLine(CalculationPeakTableLine x, CalculationPeakTableLine y)
        {
            if (x.timeStart < y.timeStart)
                return -1;
            else if(x.timeStart == y.timeStart)
                return 0;
            return 1;
        }

        private void OnBroadcastPeakTable(object sender, EventArgs e)
        {
            if (this.OnBroadcastPeakTableToOtherChannels != null)
                OnBroadcastPeakTableToOtherChannels(this);
        }
        #endregion

        #region addMeChromatogram
        private class InsertMeButtonTag
        {
            public String Location;
            public String DisplayFileName;
        }

        public void InsertMeChromatogram(String Chromatogram, String DisplayName)
        {
            this._GraficPeakWndSelector.AddInsertMeButton(Chromatogram, DisplayName);
            addMeToolStripMenuItem.Visible = true;

            InsertMeButtonTag tag = new InsertMeButtonTag();
            tag.DisplayFileName = DisplayName;
            tag.Location = Chromatogram;

            addMeToolStripMenuItem.Tag = tag;
        }

        private void OnAddMeChromatogram(object sender, EventArgs e)
        {
            String Location;

            LineItem addedChroma;

            try
            {
                Location = (addMeToolStripMenuItem.Tag as InsertMeButtonTag).Location;
                addedChroma = this.AddChromatogram(Location, _nChannelIndex + 1);

                if (addedChroma != null && (addMeToolStripMenuItem.Tag as InsertMeButtonTag).DisplayFileName != null)
                    addedChroma.Label.Text = (addMeToolStripMenuItem.Tag as InsertMeButtonTag).DisplayFileName;
            }
            catch (Exception)
            {
                try
                {
                    Location = (String)addMeToolStripMenuItem.Tag;
                    addedChroma = this.AddChromatogram(Location, -1);

                    if (addedChroma != null && (addMeToolStripMenuItem.Tag as InsertMeButtonTag).DisplayFileName != null)
                        addedChroma.Label.Text = (addMeToolStripMenuItem.Tag as InsertMeButtonTag).DisplayFileName;
                }
                catch (Exception) { }
            }
        }
        #endregion

        #region edit permissions

        public void SetPermisson(bool bEditPeakTable, bool bIntegrate)
        {  
            GraficTSItem.Enabled = bIntegrate?true:bEditPeakTable;

            _InternalPeakWindowAdder.AllowAdd = bEditPeakTable;
            CopyTSMenuItem.Enabled = bEditPeakTable;
            CalcPeakTable.Enabled = bEditPeakTable;
        }
        #endregion



        private void OnCellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            
            if (e.ColumnIndex == DeleteLine.Index && e.RowIndex >= 0)
            {
                Rectangle rWin = CalcPeakTable.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);
                Point ptWin = new Point(rWin.Right + CalcPeakTable.Left, rWin.Bottom + CalcPeakTable.Top);

                CalcPeakTable[DeleteLine.Index, e.RowIndex].Value = Bitmaps.Trash16Hover.GetThumbnailImage(18, 18, null, new System.IntPtr());
                _DeleteToolTip.Show(ResourceControl.GetString("Delete"), this.GraficTableSplit.Panel1, ptWin.X, ptWin.Y);
            }
        }

        private void OnCellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == DeleteLine.Index && e.RowIndex >= 0)
            {
                _DeleteToolTip.Hide(this.GraficTableSplit.Panel1);
                CalcPeakTable[DeleteLine.Index, e.RowIndex].Value = Bitmaps.Trash16.GetThumbnailImage(18, 18, null, new System.IntPtr());
            }
        }
        
        private void OnConcentrationInputClicked(object sender, EventArgs e)
        {
            SetColumnModeConcentration();
        }
        
        private void OnLimitInputClicked(object sender, EventArgs e)
        {
            SetColumnModeLimit();
        }

        private void SetColumnModeConcentration()
        {
            this.ConcentrationMenuItem.Checked = true;
            this.LimitMenuItem.Checked = false;

            this.SetValueColumn.Visible = false;
            this.NegDeviationColumn.Visible = false;
            this.PosDeviationColumn.Visible = false;
            
            this.CalcPeakAmt.Visible = true;
            this.CalcPeakResponstFactor.Visible = true;            
        }

        private void SetColumnModeLimit()
        {
            this.ConcentrationMenuItem.Checked = false;
            this.LimitMenuItem.Checked = true;

            this.SetValueColumn.Visible = true;
            this.NegDeviationColumn.Visible = true;
            this.PosDeviationColumn.Visible = true;

            this.CalcPeakAmt.Visible = false;
            this.CalcPeakResponstFactor.Visible = false;      
        }


	}
}
