namespace ChrReprocess2 {
    partial class ResultGridConfigForm {
		
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ResultGridConfigForm));
            this.ButtonOK = new System.Windows.Forms.Button();
            this.ButtonCancel = new System.Windows.Forms.Button();
            this.ColumnSetupDGV = new System.Windows.Forms.DataGridView();
            this.ColumnName = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.FormatColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.DecimalPlacesColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MoveUpColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.MoveDownColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.DeleteColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.RightAlignmentCB = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.ColumnSetupDGV)).BeginInit();
            this.SuspendLayout();
            // 
            // ButtonOK
            // 
            resources.ApplyResources(this.ButtonOK, "ButtonOK");
            this.ButtonOK.AccessibleDescription = null;
            this.ButtonOK.AccessibleName = null;
            this.ButtonOK.BackgroundImage = null;
            this.ButtonOK.Font = null;
            this.ButtonOK.Name = "ButtonOK";
            this.ButtonOK.UseVisualStyleBackColor = true;
            this.ButtonOK.Click += new System.EventHandler(this.OnOK);
            // 
            // ButtonCancel
            // 
            resources.ApplyResources(this.ButtonCancel, "ButtonCancel");
            this.ButtonCancel.AccessibleDescription = null;
            this.ButtonCancel.AccessibleName = null;
            this.ButtonCancel.BackgroundImage = null;
            this.ButtonCancel.Font = null;
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.UseVisualStyleBackColor = true;
            // 
            // ColumnSetupDGV
            // 
            resources.ApplyResources(this.ColumnSetupDGV, "ColumnSetupDGV");
            this.ColumnSetupDGV.AccessibleDescription = null;
            this.ColumnSetupDGV.AccessibleName = null;
            this.ColumnSetupDGV.AllowUserToDeleteRows = false;
            this.ColumnSetupDGV.BackgroundImage = null;
            this.ColumnSetupDGV.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ColumnSetupDGV.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnName,
            this.FormatColumn,
            this.DecimalPlacesColumn,
            this.MoveUpColumn,
            this.MoveDownColumn,
            this.DeleteColumn});
            this.ColumnSetupDGV.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.ColumnSetupDGV.Font = null;
            this.ColumnSetupDGV.Name = "ColumnSetupDGV";
            this.ColumnSetupDGV.RowHeadersVisible = false;
            this.ColumnSetupDGV.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.ColumnSetupDGV.CellParsing += new System.Windows.Forms.DataGridViewCellParsingEventHandler(this.OnCellParsing);
            this.ColumnSetupDGV.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.OnCellFormating);
            this.ColumnSetupDGV.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnCellClick);
            // 
            // ColumnName
            // 
            resources.ApplyResources(this.ColumnName, "ColumnName");
            this.ColumnName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnName.Name = "ColumnName";
            // 
            // FormatColumn
            // 
            resources.ApplyResources(this.FormatColumn, "FormatColumn");
            this.FormatColumn.Items.AddRange(new object[] {
            "Auto",
            "Normal",
            "Exponential"});
            this.FormatColumn.Name = "FormatColumn";
            this.FormatColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // DecimalPlacesColumn
            // 
            resources.ApplyResources(this.DecimalPlacesColumn, "DecimalPlacesColumn");
            this.DecimalPlacesColumn.Name = "DecimalPlacesColumn";
            // 
            // MoveUpColumn
            // 
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.MoveUpColumn.DefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.MoveUpColumn, "MoveUpColumn");
            this.MoveUpColumn.Image = ChrReprocess2.Properties.Resources.ArrowUp;
            this.MoveUpColumn.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Stretch;
            this.MoveUpColumn.Name = "MoveUpColumn";
            this.MoveUpColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // MoveDownColumn
            // 
            resources.ApplyResources(this.MoveDownColumn, "MoveDownColumn");
            this.MoveDownColumn.Image = ChrReprocess2.Properties.Resources.ArrowDown;
            this.MoveDownColumn.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Stretch;
            this.MoveDownColumn.Name = "MoveDownColumn";
            this.MoveDownColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // DeleteColumn
            // 
            resources.ApplyResources(this.DeleteColumn, "DeleteColumn");
            this.DeleteColumn.Image = ChrReprocess2.Properties.Resources.Delete;
            this.DeleteColumn.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Stretch;
            this.DeleteColumn.Name = "DeleteColumn";
            this.DeleteColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // RightAlignmentCB
            // 
            resources.ApplyResources(this.RightAlignmentCB, "RightAlignmentCB");
            this.RightAlignmentCB.AccessibleDescription = null;
            this.RightAlignmentCB.AccessibleName = null;
            this.RightAlignmentCB.BackgroundImage = null;
            this.RightAlignmentCB.Font = null;
            this.RightAlignmentCB.Name = "RightAlignmentCB";
            this.RightAlignmentCB.UseVisualStyleBackColor = true;
            // 
            // ResultGridConfigForm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.RightAlignmentCB);
            this.Controls.Add(this.ColumnSetupDGV);
            this.Controls.Add(this.ButtonCancel);
            this.Controls.Add(this.ButtonOK);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ResultGridConfigForm";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.ColumnSetupDGV)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button ButtonOK;
        private System.Windows.Forms.Button ButtonCancel;
        private System.Windows.Forms.DataGridView ColumnSetupDGV;
        private System.Windows.Forms.DataGridViewComboBoxColumn ColumnName;
        private System.Windows.Forms.DataGridViewComboBoxColumn FormatColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn DecimalPlacesColumn;
        private System.Windows.Forms.DataGridViewImageColumn MoveUpColumn;
        private System.Windows.Forms.DataGridViewImageColumn MoveDownColumn;
        private System.Windows.Forms.DataGridViewImageColumn DeleteColumn;
        private System.Windows.Forms.CheckBox RightAlignmentCB;

        System.Resources.ResourceManager rm = new System.Resources.ResourceManager("ChrReprocess2.Strings.Strings", typeof(ResultGridConfigForm).Assembly);
    }
}
