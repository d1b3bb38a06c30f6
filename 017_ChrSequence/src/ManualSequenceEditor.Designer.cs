namespace ChrSequence
{
    partial class ManualSequenceEditor
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ManualSequenceEditor));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.MethodLBL = new System.Windows.Forms.Label();
            this.ReportCB = new System.Windows.Forms.ComboBox();
            this.ReportLBL = new System.Windows.Forms.Label();
            this.SampleTableDGV = new RALRONEX.ExtendedDataGridView();
            this.InjectionColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SampleIDColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FactorColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.WeightColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.InternalStandardColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LevelColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.InfoColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SampleTableContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copySelectedCellsIntoClipboardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteClipboardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.insertRowTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeRowsTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OpenMethodButt = new System.Windows.Forms.Button();
            this.MethodCB = new ChrSequence.MethodComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.SampleTableDGV)).BeginInit();
            this.SampleTableContextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // MethodLBL
            // 
            this.MethodLBL.AccessibleDescription = null;
            this.MethodLBL.AccessibleName = null;
            resources.ApplyResources(this.MethodLBL, "MethodLBL");
            this.MethodLBL.BackColor = System.Drawing.Color.Transparent;
            this.MethodLBL.Font = null;
            this.MethodLBL.Name = "MethodLBL";
            // 
            // ReportCB
            // 
            this.ReportCB.AccessibleDescription = null;
            this.ReportCB.AccessibleName = null;
            resources.ApplyResources(this.ReportCB, "ReportCB");
            this.ReportCB.BackgroundImage = null;
            this.ReportCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ReportCB.Font = null;
            this.ReportCB.FormattingEnabled = true;
            this.ReportCB.Name = "ReportCB";
            // 
            // ReportLBL
            // 
            this.ReportLBL.AccessibleDescription = null;
            this.ReportLBL.AccessibleName = null;
            resources.ApplyResources(this.ReportLBL, "ReportLBL");
            this.ReportLBL.BackColor = System.Drawing.Color.Transparent;
            this.ReportLBL.Font = null;
            this.ReportLBL.Name = "ReportLBL";
            // 
            // SampleTableDGV
            // 
            this.SampleTableDGV.AccessibleDescription = null;
            this.SampleTableDGV.AccessibleName = null;
            this.SampleTableDGV.AllowUserToAddRows = false;
            this.SampleTableDGV.AllowUserToDeleteRows = false;
            this.SampleTableDGV.AllowUserToResizeRows = false;
            resources.ApplyResources(this.SampleTableDGV, "SampleTableDGV");
            this.SampleTableDGV.BackgroundImage = null;
            this.SampleTableDGV.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.SampleTableDGV.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.InjectionColumn,
            this.SampleIDColumn,
            this.FactorColumn,
            this.WeightColumn,
            this.InternalStandardColumn,
            this.LevelColumn,
            this.InfoColumn});
            this.SampleTableDGV.ContextMenuStrip = this.SampleTableContextMenu;
            this.SampleTableDGV.DrawCopyGrap = true;
            this.SampleTableDGV.EnablePaste = false;
            this.SampleTableDGV.Font = null;
            this.SampleTableDGV.Name = "SampleTableDGV";
            this.SampleTableDGV.RowHeadersVisible = false;
            this.SampleTableDGV.RowTemplate.Height = 20;
            this.SampleTableDGV.Scroll += new System.Windows.Forms.ScrollEventHandler(this.OnSampleTableScroll);
            this.SampleTableDGV.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.OnSampleTableCellBeginEdit);
            this.SampleTableDGV.CellParsing += new System.Windows.Forms.DataGridViewCellParsingEventHandler(this.OnSampleTableParsing);
            this.SampleTableDGV.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnSampleTableCellEndEdit);
            this.SampleTableDGV.Paint += new System.Windows.Forms.PaintEventHandler(this.OnSampleTablePaint);
            this.SampleTableDGV.SelectionChanged += new System.EventHandler(this.OnSampleTableSelectionChanged);
            this.SampleTableDGV.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnSampleTableKeyUp);
            // 
            // InjectionColumn
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.InjectionColumn.DefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.InjectionColumn, "InjectionColumn");
            this.InjectionColumn.Name = "InjectionColumn";
            this.InjectionColumn.ReadOnly = true;
            // 
            // SampleIDColumn
            // 
            this.SampleIDColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.SampleIDColumn.FillWeight = 150F;
            resources.ApplyResources(this.SampleIDColumn, "SampleIDColumn");
            this.SampleIDColumn.Name = "SampleIDColumn";
            // 
            // FactorColumn
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.Format = "N4";
            this.FactorColumn.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.FactorColumn, "FactorColumn");
            this.FactorColumn.Name = "FactorColumn";
            // 
            // WeightColumn
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.Format = "N4";
            this.WeightColumn.DefaultCellStyle = dataGridViewCellStyle3;
            resources.ApplyResources(this.WeightColumn, "WeightColumn");
            this.WeightColumn.Name = "WeightColumn";
            // 
            // InternalStandardColumn
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.Format = "N4";
            this.InternalStandardColumn.DefaultCellStyle = dataGridViewCellStyle4;
            resources.ApplyResources(this.InternalStandardColumn, "InternalStandardColumn");
            this.InternalStandardColumn.Name = "InternalStandardColumn";
            // 
            // LevelColumn
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.LevelColumn.DefaultCellStyle = dataGridViewCellStyle5;
            resources.ApplyResources(this.LevelColumn, "LevelColumn");
            this.LevelColumn.Name = "LevelColumn";
            // 
            // InfoColumn
            // 
            resources.ApplyResources(this.InfoColumn, "InfoColumn");
            this.InfoColumn.Name = "InfoColumn";
            this.InfoColumn.ReadOnly = true;
            // 
            // SampleTableContextMenu
            // 
            this.SampleTableContextMenu.AccessibleDescription = null;
            this.SampleTableContextMenu.AccessibleName = null;
            resources.ApplyResources(this.SampleTableContextMenu, "SampleTableContextMenu");
            this.SampleTableContextMenu.BackgroundImage = null;
            this.SampleTableContextMenu.Font = null;
            this.SampleTableContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copySelectedCellsIntoClipboardToolStripMenuItem,
            this.pasteClipboardToolStripMenuItem,
            this.toolStripSeparator1,
            this.insertRowTSMenuItem,
            this.removeRowsTSMenuItem});
            this.SampleTableContextMenu.Name = "SampleTableContextMenu";
            // 
            // copySelectedCellsIntoClipboardToolStripMenuItem
            // 
            this.copySelectedCellsIntoClipboardToolStripMenuItem.AccessibleDescription = null;
            this.copySelectedCellsIntoClipboardToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.copySelectedCellsIntoClipboardToolStripMenuItem, "copySelectedCellsIntoClipboardToolStripMenuItem");
            this.copySelectedCellsIntoClipboardToolStripMenuItem.BackgroundImage = null;
            this.copySelectedCellsIntoClipboardToolStripMenuItem.Name = "copySelectedCellsIntoClipboardToolStripMenuItem";
            this.copySelectedCellsIntoClipboardToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.copySelectedCellsIntoClipboardToolStripMenuItem.Click += new System.EventHandler(this.copySelectedCellsIntoClipboardToolStripMenuItem_Click);
            // 
            // pasteClipboardToolStripMenuItem
            // 
            this.pasteClipboardToolStripMenuItem.AccessibleDescription = null;
            this.pasteClipboardToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.pasteClipboardToolStripMenuItem, "pasteClipboardToolStripMenuItem");
            this.pasteClipboardToolStripMenuItem.BackgroundImage = null;
            this.pasteClipboardToolStripMenuItem.Name = "pasteClipboardToolStripMenuItem";
            this.pasteClipboardToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.pasteClipboardToolStripMenuItem.Click += new System.EventHandler(this.pasteClipboardToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.AccessibleDescription = null;
            this.toolStripSeparator1.AccessibleName = null;
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // insertRowTSMenuItem
            // 
            this.insertRowTSMenuItem.AccessibleDescription = null;
            this.insertRowTSMenuItem.AccessibleName = null;
            resources.ApplyResources(this.insertRowTSMenuItem, "insertRowTSMenuItem");
            this.insertRowTSMenuItem.BackgroundImage = null;
            this.insertRowTSMenuItem.Name = "insertRowTSMenuItem";
            this.insertRowTSMenuItem.ShortcutKeyDisplayString = null;
            this.insertRowTSMenuItem.Click += new System.EventHandler(this.OnInsertRowIntoTable);
            // 
            // removeRowsTSMenuItem
            // 
            this.removeRowsTSMenuItem.AccessibleDescription = null;
            this.removeRowsTSMenuItem.AccessibleName = null;
            resources.ApplyResources(this.removeRowsTSMenuItem, "removeRowsTSMenuItem");
            this.removeRowsTSMenuItem.BackgroundImage = null;
            this.removeRowsTSMenuItem.Name = "removeRowsTSMenuItem";
            this.removeRowsTSMenuItem.ShortcutKeyDisplayString = null;
            this.removeRowsTSMenuItem.Click += new System.EventHandler(this.OnRemoveSelectedRows);
            // 
            // OpenMethodButt
            // 
            this.OpenMethodButt.AccessibleDescription = null;
            this.OpenMethodButt.AccessibleName = null;
            resources.ApplyResources(this.OpenMethodButt, "OpenMethodButt");
            this.OpenMethodButt.BackgroundImage = null;
            this.OpenMethodButt.Font = null;
            this.OpenMethodButt.Image = ChrSequence.Properties.Resources.Foulder16;
            this.OpenMethodButt.Name = "OpenMethodButt";
            this.OpenMethodButt.UseVisualStyleBackColor = true;
            this.OpenMethodButt.Click += new System.EventHandler(this.OnPreviewMethodClicked);
            // 
            // MethodCB
            // 
            this.MethodCB.AccessibleDescription = null;
            this.MethodCB.AccessibleName = null;
            resources.ApplyResources(this.MethodCB, "MethodCB");
            this.MethodCB.BackgroundImage = null;
            this.MethodCB.Font = null;
            this.MethodCB.Method = "";
            this.MethodCB.Name = "MethodCB";
            // 
            // ManualSequenceEditor
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BackgroundImage = null;
            this.Controls.Add(this.OpenMethodButt);
            this.Controls.Add(this.MethodCB);
            this.Controls.Add(this.ReportCB);
            this.Controls.Add(this.ReportLBL);
            this.Controls.Add(this.MethodLBL);
            this.Controls.Add(this.SampleTableDGV);
            this.DoubleBuffered = true;
            this.Font = null;
            this.Name = "ManualSequenceEditor";
            this.Load += new System.EventHandler(this.OnLoad);
            this.VisibleChanged += new System.EventHandler(this.OnVisibleChange);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaint);
            this.Resize += new System.EventHandler(this.OnResize);
            ((System.ComponentModel.ISupportInitialize)(this.SampleTableDGV)).EndInit();
            this.SampleTableContextMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private RALRONEX.ExtendedDataGridView SampleTableDGV;
        private System.Windows.Forms.Label MethodLBL;
        private System.Windows.Forms.ComboBox ReportCB;
        private System.Windows.Forms.Label ReportLBL;
        private MethodComboBox MethodCB;
        private System.Windows.Forms.DataGridViewTextBoxColumn InjectionColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn SampleIDColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn FactorColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn WeightColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn InternalStandardColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn LevelColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn InfoColumn;
        private System.Windows.Forms.Button OpenMethodButt;
        private System.Windows.Forms.ContextMenuStrip SampleTableContextMenu;
        private System.Windows.Forms.ToolStripMenuItem copySelectedCellsIntoClipboardToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pasteClipboardToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem insertRowTSMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem removeRowsTSMenuItem;
    }
}
