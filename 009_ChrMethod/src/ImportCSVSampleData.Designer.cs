namespace ChrMethod
{
    partial class ImportCSVSampleData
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportCSVSampleData));
            this.FileLBL = new System.Windows.Forms.Label();
            this.CSVPathEB = new System.Windows.Forms.TextBox();
            this.OpenCSVButton = new System.Windows.Forms.Button();
            this.VialNUD = new System.Windows.Forms.NumericUpDown();
            this.InjectionsCB = new System.Windows.Forms.CheckBox();
            this.InjectionsNUD = new System.Windows.Forms.NumericUpDown();
            this.RuntimeCB = new System.Windows.Forms.CheckBox();
            this.RuntimeNUD = new System.Windows.Forms.NumericUpDown();
            this.VolumneCB = new System.Windows.Forms.CheckBox();
            this.VolumnNUD = new System.Windows.Forms.NumericUpDown();
            this.IntStdCB = new System.Windows.Forms.CheckBox();
            this.IntStdNUD = new System.Windows.Forms.NumericUpDown();
            this.WeightCB = new System.Windows.Forms.CheckBox();
            this.WeightNUD = new System.Windows.Forms.NumericUpDown();
            this.FactorCB = new System.Windows.Forms.CheckBox();
            this.FactorNUD = new System.Windows.Forms.NumericUpDown();
            this.SampleIDCB = new System.Windows.Forms.CheckBox();
            this.SampleIDNUD = new System.Windows.Forms.NumericUpDown();
            this.InfoCB = new System.Windows.Forms.CheckBox();
            this.InfoNUD = new System.Windows.Forms.NumericUpDown();
            this.ConcLevelCB = new System.Windows.Forms.CheckBox();
            this.ConcLevelNUD = new System.Windows.Forms.NumericUpDown();
            this.PreviewDGV = new System.Windows.Forms.DataGridView();
            this.InjectionsDefaultNUD = new System.Windows.Forms.NumericUpDown();
            this.VolumnsDefaultNUD = new System.Windows.Forms.NumericUpDown();
            this.RuntimeDefaultNUD = new System.Windows.Forms.NumericUpDown();
            this.ReportCB = new System.Windows.Forms.CheckBox();
            this.ReportListCB = new System.Windows.Forms.ComboBox();
            this.CSVDataPreview = new System.Windows.Forms.GroupBox();
            this.DecimalPointCB = new System.Windows.Forms.ComboBox();
            this.DecimalPointLBL = new System.Windows.Forms.Label();
            this.SeperatorCB = new System.Windows.Forms.ComboBox();
            this.SeperatorLBL = new System.Windows.Forms.Label();
            this.ColumnLBL = new System.Windows.Forms.Label();
            this.StartLBL = new System.Windows.Forms.Label();
            this.StartCSVLineLBL = new System.Windows.Forms.Label();
            this.StartLineNUD = new System.Windows.Forms.NumericUpDown();
            this.StartVialNUD = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.DefaultLBL = new System.Windows.Forms.Label();
            this.ColumnNoLBL = new System.Windows.Forms.Label();
            this.VialCB = new System.Windows.Forms.CheckBox();
            this.OKButt = new System.Windows.Forms.Button();
            this.CancelButt = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.VialNUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.InjectionsNUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RuntimeNUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.VolumnNUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.IntStdNUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WeightNUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FactorNUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SampleIDNUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.InfoNUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ConcLevelNUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PreviewDGV)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.InjectionsDefaultNUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.VolumnsDefaultNUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RuntimeDefaultNUD)).BeginInit();
            this.CSVDataPreview.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.StartLineNUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.StartVialNUD)).BeginInit();
            this.SuspendLayout();
            // 
            // FileLBL
            // 
            resources.ApplyResources(this.FileLBL, "FileLBL");
            this.FileLBL.Name = "FileLBL";
            // 
            // CSVPathEB
            // 
            resources.ApplyResources(this.CSVPathEB, "CSVPathEB");
            this.CSVPathEB.Name = "CSVPathEB";
            this.CSVPathEB.TextChanged += new System.EventHandler(this.OnCSVFileChaged);
            // 
            // OpenCSVButton
            // 
            resources.ApplyResources(this.OpenCSVButton, "OpenCSVButton");
            this.OpenCSVButton.Name = "OpenCSVButton";
            this.OpenCSVButton.UseVisualStyleBackColor = true;
            this.OpenCSVButton.Click += new System.EventHandler(this.OnSelectCSVFile);
            // 
            // VialNUD
            // 
            resources.ApplyResources(this.VialNUD, "VialNUD");
            this.VialNUD.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.VialNUD.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.VialNUD.Name = "VialNUD";
            this.VialNUD.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.VialNUD.ValueChanged += new System.EventHandler(this.OnInterpreteData);
            // 
            // InjectionsCB
            // 
            resources.ApplyResources(this.InjectionsCB, "InjectionsCB");
            this.InjectionsCB.Name = "InjectionsCB";
            this.InjectionsCB.UseVisualStyleBackColor = true;
            this.InjectionsCB.CheckedChanged += new System.EventHandler(this.OnSetColumnStatus);
            // 
            // InjectionsNUD
            // 
            resources.ApplyResources(this.InjectionsNUD, "InjectionsNUD");
            this.InjectionsNUD.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.InjectionsNUD.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.InjectionsNUD.Name = "InjectionsNUD";
            this.InjectionsNUD.Value = new decimal(new int[] { 2, 0, 0, 0 });
            this.InjectionsNUD.ValueChanged += new System.EventHandler(this.OnInterpreteData);
            // 
            // RuntimeCB
            // 
            resources.ApplyResources(this.RuntimeCB, "RuntimeCB");
            this.RuntimeCB.Name = "RuntimeCB";
            this.RuntimeCB.UseVisualStyleBackColor = true;
            this.RuntimeCB.CheckedChanged += new System.EventHandler(this.OnSetColumnStatus);
            // 
            // RuntimeNUD
            // 
            resources.ApplyResources(this.RuntimeNUD, "RuntimeNUD");
            this.RuntimeNUD.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.RuntimeNUD.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.RuntimeNUD.Name = "RuntimeNUD";
            this.RuntimeNUD.Value = new decimal(new int[] { 4, 0, 0, 0 });
            this.RuntimeNUD.ValueChanged += new System.EventHandler(this.OnInterpreteData);
            // 
            // VolumneCB
            // 
            resources.ApplyResources(this.VolumneCB, "VolumneCB");
            this.VolumneCB.Name = "VolumneCB";
            this.VolumneCB.UseVisualStyleBackColor = true;
            this.VolumneCB.CheckedChanged += new System.EventHandler(this.OnSetColumnStatus);
            // 
            // VolumnNUD
            // 
            resources.ApplyResources(this.VolumnNUD, "VolumnNUD");
            this.VolumnNUD.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.VolumnNUD.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.VolumnNUD.Name = "VolumnNUD";
            this.VolumnNUD.Value = new decimal(new int[] { 3, 0, 0, 0 });
            this.VolumnNUD.ValueChanged += new System.EventHandler(this.OnInterpreteData);
            // 
            // IntStdCB
            // 
            resources.ApplyResources(this.IntStdCB, "IntStdCB");
            this.IntStdCB.Name = "IntStdCB";
            this.IntStdCB.UseVisualStyleBackColor = true;
            this.IntStdCB.CheckedChanged += new System.EventHandler(this.OnSetColumnStatus);
            // 
            // IntStdNUD
            // 
            resources.ApplyResources(this.IntStdNUD, "IntStdNUD");
            this.IntStdNUD.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.IntStdNUD.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.IntStdNUD.Name = "IntStdNUD";
            this.IntStdNUD.Value = new decimal(new int[] { 8, 0, 0, 0 });
            this.IntStdNUD.ValueChanged += new System.EventHandler(this.OnInterpreteData);
            // 
            // WeightCB
            // 
            resources.ApplyResources(this.WeightCB, "WeightCB");
            this.WeightCB.Name = "WeightCB";
            this.WeightCB.UseVisualStyleBackColor = true;
            this.WeightCB.CheckedChanged += new System.EventHandler(this.OnSetColumnStatus);
            // 
            // WeightNUD
            // 
            resources.ApplyResources(this.WeightNUD, "WeightNUD");
            this.WeightNUD.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.WeightNUD.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.WeightNUD.Name = "WeightNUD";
            this.WeightNUD.Value = new decimal(new int[] { 7, 0, 0, 0 });
            this.WeightNUD.ValueChanged += new System.EventHandler(this.OnInterpreteData);
            // 
            // FactorCB
            // 
            resources.ApplyResources(this.FactorCB, "FactorCB");
            this.FactorCB.Name = "FactorCB";
            this.FactorCB.UseVisualStyleBackColor = true;
            this.FactorCB.CheckedChanged += new System.EventHandler(this.OnSetColumnStatus);
            // 
            // FactorNUD
            // 
            resources.ApplyResources(this.FactorNUD, "FactorNUD");
            this.FactorNUD.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.FactorNUD.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.FactorNUD.Name = "FactorNUD";
            this.FactorNUD.Value = new decimal(new int[] { 6, 0, 0, 0 });
            this.FactorNUD.ValueChanged += new System.EventHandler(this.OnInterpreteData);
            // 
            // SampleIDCB
            // 
            resources.ApplyResources(this.SampleIDCB, "SampleIDCB");
            this.SampleIDCB.Name = "SampleIDCB";
            this.SampleIDCB.UseVisualStyleBackColor = true;
            this.SampleIDCB.CheckedChanged += new System.EventHandler(this.OnSetColumnStatus);
            // 
            // SampleIDNUD
            // 
            resources.ApplyResources(this.SampleIDNUD, "SampleIDNUD");
            this.SampleIDNUD.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.SampleIDNUD.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.SampleIDNUD.Name = "SampleIDNUD";
            this.SampleIDNUD.Value = new decimal(new int[] { 5, 0, 0, 0 });
            this.SampleIDNUD.ValueChanged += new System.EventHandler(this.OnInterpreteData);
            // 
            // InfoCB
            // 
            resources.ApplyResources(this.InfoCB, "InfoCB");
            this.InfoCB.Name = "InfoCB";
            this.InfoCB.UseVisualStyleBackColor = true;
            this.InfoCB.CheckedChanged += new System.EventHandler(this.OnSetColumnStatus);
            // 
            // InfoNUD
            // 
            resources.ApplyResources(this.InfoNUD, "InfoNUD");
            this.InfoNUD.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.InfoNUD.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.InfoNUD.Name = "InfoNUD";
            this.InfoNUD.Value = new decimal(new int[] { 10, 0, 0, 0 });
            this.InfoNUD.ValueChanged += new System.EventHandler(this.OnInterpreteData);
            // 
            // ConcLevelCB
            // 
            resources.ApplyResources(this.ConcLevelCB, "ConcLevelCB");
            this.ConcLevelCB.Name = "ConcLevelCB";
            this.ConcLevelCB.UseVisualStyleBackColor = true;
            this.ConcLevelCB.CheckedChanged += new System.EventHandler(this.OnSetColumnStatus);
            // 
            // ConcLevelNUD
            // 
            resources.ApplyResources(this.ConcLevelNUD, "ConcLevelNUD");
            this.ConcLevelNUD.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.ConcLevelNUD.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.ConcLevelNUD.Name = "ConcLevelNUD";
            this.ConcLevelNUD.Value = new decimal(new int[] { 9, 0, 0, 0 });
            this.ConcLevelNUD.ValueChanged += new System.EventHandler(this.OnInterpreteData);
            // 
            // PreviewDGV
            // 
            this.PreviewDGV.AllowUserToAddRows = false;
            this.PreviewDGV.AllowUserToDeleteRows = false;
            this.PreviewDGV.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(this.PreviewDGV, "PreviewDGV");
            this.PreviewDGV.Name = "PreviewDGV";
            this.PreviewDGV.RowHeadersVisible = false;
            // 
            // InjectionsDefaultNUD
            // 
            resources.ApplyResources(this.InjectionsDefaultNUD, "InjectionsDefaultNUD");
            this.InjectionsDefaultNUD.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.InjectionsDefaultNUD.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.InjectionsDefaultNUD.Name = "InjectionsDefaultNUD";
            this.InjectionsDefaultNUD.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // VolumnsDefaultNUD
            // 
            resources.ApplyResources(this.VolumnsDefaultNUD, "VolumnsDefaultNUD");
            this.VolumnsDefaultNUD.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.VolumnsDefaultNUD.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.VolumnsDefaultNUD.Name = "VolumnsDefaultNUD";
            this.VolumnsDefaultNUD.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // RuntimeDefaultNUD
            // 
            resources.ApplyResources(this.RuntimeDefaultNUD, "RuntimeDefaultNUD");
            this.RuntimeDefaultNUD.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.RuntimeDefaultNUD.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.RuntimeDefaultNUD.Name = "RuntimeDefaultNUD";
            this.RuntimeDefaultNUD.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // ReportCB
            // 
            resources.ApplyResources(this.ReportCB, "ReportCB");
            this.ReportCB.Name = "ReportCB";
            this.ReportCB.UseVisualStyleBackColor = true;
            this.ReportCB.CheckedChanged += new System.EventHandler(this.OnSetColumnStatus);
            // 
            // ReportListCB
            // 
            this.ReportListCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ReportListCB.DropDownWidth = 200;
            this.ReportListCB.FormattingEnabled = true;
            resources.ApplyResources(this.ReportListCB, "ReportListCB");
            this.ReportListCB.Name = "ReportListCB";
            // 
            // CSVDataPreview
            // 
            this.CSVDataPreview.Controls.Add(this.DecimalPointCB);
            this.CSVDataPreview.Controls.Add(this.DecimalPointLBL);
            this.CSVDataPreview.Controls.Add(this.SeperatorCB);
            this.CSVDataPreview.Controls.Add(this.SeperatorLBL);
            this.CSVDataPreview.Controls.Add(this.ColumnLBL);
            this.CSVDataPreview.Controls.Add(this.StartLBL);
            this.CSVDataPreview.Controls.Add(this.StartCSVLineLBL);
            this.CSVDataPreview.Controls.Add(this.StartLineNUD);
            this.CSVDataPreview.Controls.Add(this.StartVialNUD);
            this.CSVDataPreview.Controls.Add(this.label5);
            this.CSVDataPreview.Controls.Add(this.label4);
            this.CSVDataPreview.Controls.Add(this.DefaultLBL);
            this.CSVDataPreview.Controls.Add(this.ColumnNoLBL);
            this.CSVDataPreview.Controls.Add(this.ReportListCB);
            this.CSVDataPreview.Controls.Add(this.ReportCB);
            this.CSVDataPreview.Controls.Add(this.RuntimeDefaultNUD);
            this.CSVDataPreview.Controls.Add(this.VolumnsDefaultNUD);
            this.CSVDataPreview.Controls.Add(this.InjectionsDefaultNUD);
            this.CSVDataPreview.Controls.Add(this.PreviewDGV);
            this.CSVDataPreview.Controls.Add(this.InfoCB);
            this.CSVDataPreview.Controls.Add(this.InfoNUD);
            this.CSVDataPreview.Controls.Add(this.ConcLevelCB);
            this.CSVDataPreview.Controls.Add(this.ConcLevelNUD);
            this.CSVDataPreview.Controls.Add(this.IntStdCB);
            this.CSVDataPreview.Controls.Add(this.IntStdNUD);
            this.CSVDataPreview.Controls.Add(this.WeightCB);
            this.CSVDataPreview.Controls.Add(this.WeightNUD);
            this.CSVDataPreview.Controls.Add(this.FactorCB);
            this.CSVDataPreview.Controls.Add(this.FactorNUD);
            this.CSVDataPreview.Controls.Add(this.SampleIDCB);
            this.CSVDataPreview.Controls.Add(this.SampleIDNUD);
            this.CSVDataPreview.Controls.Add(this.RuntimeCB);
            this.CSVDataPreview.Controls.Add(this.RuntimeNUD);
            this.CSVDataPreview.Controls.Add(this.VolumneCB);
            this.CSVDataPreview.Controls.Add(this.VolumnNUD);
            this.CSVDataPreview.Controls.Add(this.InjectionsCB);
            this.CSVDataPreview.Controls.Add(this.InjectionsNUD);
            this.CSVDataPreview.Controls.Add(this.VialCB);
            this.CSVDataPreview.Controls.Add(this.VialNUD);
            resources.ApplyResources(this.CSVDataPreview, "CSVDataPreview");
            this.CSVDataPreview.Name = "CSVDataPreview";
            this.CSVDataPreview.TabStop = false;
            // 
            // DecimalPointCB
            // 
            this.DecimalPointCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DecimalPointCB.FormattingEnabled = true;
            resources.ApplyResources(this.DecimalPointCB, "DecimalPointCB");
            this.DecimalPointCB.Name = "DecimalPointCB";
            // 
            // DecimalPointLBL
            // 
            resources.ApplyResources(this.DecimalPointLBL, "DecimalPointLBL");
            this.DecimalPointLBL.Name = "DecimalPointLBL";
            // 
            // SeperatorCB
            // 
            this.SeperatorCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SeperatorCB.FormattingEnabled = true;
            resources.ApplyResources(this.SeperatorCB, "SeperatorCB");
            this.SeperatorCB.Name = "SeperatorCB";
            this.SeperatorCB.SelectedIndexChanged += new System.EventHandler(this.OnSeperatorChanged);
            // 
            // SeperatorLBL
            // 
            resources.ApplyResources(this.SeperatorLBL, "SeperatorLBL");
            this.SeperatorLBL.Name = "SeperatorLBL";
            // 
            // ColumnLBL
            // 
            resources.ApplyResources(this.ColumnLBL, "ColumnLBL");
            this.ColumnLBL.Name = "ColumnLBL";
            // 
            // StartLBL
            // 
            resources.ApplyResources(this.StartLBL, "StartLBL");
            this.StartLBL.Name = "StartLBL";
            // 
            // StartCSVLineLBL
            // 
            resources.ApplyResources(this.StartCSVLineLBL, "StartCSVLineLBL");
            this.StartCSVLineLBL.Name = "StartCSVLineLBL";
            // 
            // StartLineNUD
            // 
            resources.ApplyResources(this.StartLineNUD, "StartLineNUD");
            this.StartLineNUD.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.StartLineNUD.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.StartLineNUD.Name = "StartLineNUD";
            this.StartLineNUD.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.StartLineNUD.ValueChanged += new System.EventHandler(this.OnInterpreteData);
            // 
            // StartVialNUD
            // 
            resources.ApplyResources(this.StartVialNUD, "StartVialNUD");
            this.StartVialNUD.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.StartVialNUD.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.StartVialNUD.Name = "StartVialNUD";
            this.StartVialNUD.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.StartVialNUD.ValueChanged += new System.EventHandler(this.OnInterpreteData);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // DefaultLBL
            // 
            resources.ApplyResources(this.DefaultLBL, "DefaultLBL");
            this.DefaultLBL.Name = "DefaultLBL";
            // 
            // ColumnNoLBL
            // 
            resources.ApplyResources(this.ColumnNoLBL, "ColumnNoLBL");
            this.ColumnNoLBL.Name = "ColumnNoLBL";
            // 
            // VialCB
            // 
            resources.ApplyResources(this.VialCB, "VialCB");
            this.VialCB.Name = "VialCB";
            this.VialCB.UseVisualStyleBackColor = true;
            this.VialCB.CheckedChanged += new System.EventHandler(this.OnSetColumnStatus);
            // 
            // OKButt
            // 
            resources.ApplyResources(this.OKButt, "OKButt");
            this.OKButt.Name = "OKButt";
            this.OKButt.UseVisualStyleBackColor = true;
            this.OKButt.Click += new System.EventHandler(this.OnImportClicked);
            // 
            // CancelButt
            // 
            resources.ApplyResources(this.CancelButt, "CancelButt");
            this.CancelButt.Name = "CancelButt";
            this.CancelButt.UseVisualStyleBackColor = true;
            this.CancelButt.Click += new System.EventHandler(this.OnCancelClicked);
            // 
            // ImportCSVSampleData
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.CancelButt);
            this.Controls.Add(this.OKButt);
            this.Controls.Add(this.CSVDataPreview);
            this.Controls.Add(this.OpenCSVButton);
            this.Controls.Add(this.CSVPathEB);
            this.Controls.Add(this.FileLBL);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "ImportCSVSampleData";
            ((System.ComponentModel.ISupportInitialize)(this.VialNUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.InjectionsNUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RuntimeNUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.VolumnNUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.IntStdNUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WeightNUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FactorNUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SampleIDNUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.InfoNUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ConcLevelNUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PreviewDGV)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.InjectionsDefaultNUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.VolumnsDefaultNUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RuntimeDefaultNUD)).EndInit();
            this.CSVDataPreview.ResumeLayout(false);
            this.CSVDataPreview.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.StartLineNUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.StartVialNUD)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label FileLBL;
        private System.Windows.Forms.TextBox CSVPathEB;
        private System.Windows.Forms.Button OpenCSVButton;
        private System.Windows.Forms.NumericUpDown VialNUD;
        private System.Windows.Forms.CheckBox InjectionsCB;
        private System.Windows.Forms.NumericUpDown InjectionsNUD;
        private System.Windows.Forms.CheckBox RuntimeCB;
        private System.Windows.Forms.NumericUpDown RuntimeNUD;
        private System.Windows.Forms.CheckBox VolumneCB;
        private System.Windows.Forms.NumericUpDown VolumnNUD;
        private System.Windows.Forms.CheckBox IntStdCB;
        private System.Windows.Forms.NumericUpDown IntStdNUD;
        private System.Windows.Forms.CheckBox WeightCB;
        private System.Windows.Forms.NumericUpDown WeightNUD;
        private System.Windows.Forms.CheckBox FactorCB;
        private System.Windows.Forms.NumericUpDown FactorNUD;
        private System.Windows.Forms.CheckBox SampleIDCB;
        private System.Windows.Forms.NumericUpDown SampleIDNUD;
        private System.Windows.Forms.CheckBox InfoCB;
        private System.Windows.Forms.NumericUpDown InfoNUD;
        private System.Windows.Forms.CheckBox ConcLevelCB;
        private System.Windows.Forms.NumericUpDown ConcLevelNUD;
        private System.Windows.Forms.DataGridView PreviewDGV;
        private System.Windows.Forms.NumericUpDown InjectionsDefaultNUD;
        private System.Windows.Forms.NumericUpDown VolumnsDefaultNUD;
        private System.Windows.Forms.NumericUpDown RuntimeDefaultNUD;
        private System.Windows.Forms.CheckBox ReportCB;
        private System.Windows.Forms.ComboBox ReportListCB;
        private System.Windows.Forms.GroupBox CSVDataPreview;
        private System.Windows.Forms.Label ColumnNoLBL;
        private System.Windows.Forms.Label DefaultLBL;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox VialCB;
        private System.Windows.Forms.Button OKButt;
        private System.Windows.Forms.Button CancelButt;
        private System.Windows.Forms.NumericUpDown StartLineNUD;
        private System.Windows.Forms.NumericUpDown StartVialNUD;
        private System.Windows.Forms.Label StartLBL;
        private System.Windows.Forms.Label StartCSVLineLBL;
        private System.Windows.Forms.Label ColumnLBL;
        private System.Windows.Forms.ComboBox SeperatorCB;
        private System.Windows.Forms.Label SeperatorLBL;
        private System.Windows.Forms.ComboBox DecimalPointCB;
        private System.Windows.Forms.Label DecimalPointLBL;
    }
}
