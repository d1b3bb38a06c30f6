namespace ChrReprocess2
{
    partial class AuditTrailViewControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AuditTrailViewControl));
            this.DocAuditSplitter = new System.Windows.Forms.SplitContainer();
            this.RecordParameterGB = new System.Windows.Forms.Panel();
            this.OQValueLabel = new System.Windows.Forms.Label();
            this.OQLabel = new System.Windows.Forms.Label();
            this.IQValueLabel = new System.Windows.Forms.Label();
            this.IQLabel = new System.Windows.Forms.Label();
            this.CaptionLBL = new System.Windows.Forms.Label();
            this.ADSerial2ValueLBL = new System.Windows.Forms.Label();
            this.ADSerial2LBL = new System.Windows.Forms.Label();
            this.RecordMethodValueLBL = new System.Windows.Forms.Label();
            this.RecordMethodLBL = new System.Windows.Forms.Label();
            this.DADPanel = new System.Windows.Forms.Panel();
            this.P4ValueLBL = new System.Windows.Forms.Label();
            this.P3ValueLBL = new System.Windows.Forms.Label();
            this.P2ValueLBL = new System.Windows.Forms.Label();
            this.P1ValueLBL = new System.Windows.Forms.Label();
            this.P0ValueLBL = new System.Windows.Forms.Label();
            this.ExposerTimeValueLBL = new System.Windows.Forms.Label();
            this.PixelDistanceValueLBL = new System.Windows.Forms.Label();
            this.P4LBL = new System.Windows.Forms.Label();
            this.P3LBL = new System.Windows.Forms.Label();
            this.P2LBL = new System.Windows.Forms.Label();
            this.P1LBL = new System.Windows.Forms.Label();
            this.P0LBL = new System.Windows.Forms.Label();
            this.ExposerTimeLBL = new System.Windows.Forms.Label();
            this.PixelDistanceLBL = new System.Windows.Forms.Label();
            this.SampleIDValueLBL = new System.Windows.Forms.Label();
            this.SampleIDLBL = new System.Windows.Forms.Label();
            this.SampleInfoValueLBL = new System.Windows.Forms.Label();
            this.SampleInfoLBL = new System.Windows.Forms.Label();
            this.LicenseInfo1ValueLBL = new System.Windows.Forms.Label();
            this.LicenseInfo1LBL = new System.Windows.Forms.Label();
            this.ChromatographySystemValueLBL = new System.Windows.Forms.Label();
            this.ChromatographySystemLBL = new System.Windows.Forms.Label();
            this.OperationSystemValueLBL = new System.Windows.Forms.Label();
            this.OperationSystemLBL = new System.Windows.Forms.Label();
            this.InstrumentNameValueLBL = new System.Windows.Forms.Label();
            this.InstrumentNameLBL = new System.Windows.Forms.Label();
            this.ComputerNameValueLBL = new System.Windows.Forms.Label();
            this.ComputerNameLBL = new System.Windows.Forms.Label();
            this.ADSerialValueLBL = new System.Windows.Forms.Label();
            this.ADSerialLBL = new System.Windows.Forms.Label();
            this.DateTimeValueLBL = new System.Windows.Forms.Label();
            this.DateTimeLBL = new System.Windows.Forms.Label();
            this.UsernameValueLBL = new System.Windows.Forms.Label();
            this.UsernameLBL = new System.Windows.Forms.Label();
            this.ChromatogramNameValueLBL = new System.Windows.Forms.Label();
            this.FirstChromatogramNameLBL = new System.Windows.Forms.Label();
            this.AddTextButton = new System.Windows.Forms.Button();
            this.AuditTrailGrid = new System.Windows.Forms.DataGridView();
            this.GridColumnDateTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UserNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DataGridColumnText = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DocAuditSplitter.Panel1.SuspendLayout();
            this.DocAuditSplitter.Panel2.SuspendLayout();
            this.DocAuditSplitter.SuspendLayout();
            this.RecordParameterGB.SuspendLayout();
            this.DADPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AuditTrailGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // DocAuditSplitter
            // 
            resources.ApplyResources(this.DocAuditSplitter, "DocAuditSplitter");
            this.DocAuditSplitter.BackColor = System.Drawing.Color.Transparent;
            this.DocAuditSplitter.Name = "DocAuditSplitter";
            // 
            // DocAuditSplitter.Panel1
            // 
            resources.ApplyResources(this.DocAuditSplitter.Panel1, "DocAuditSplitter.Panel1");
            this.DocAuditSplitter.Panel1.Controls.Add(this.RecordParameterGB);
            // 
            // DocAuditSplitter.Panel2
            // 
            resources.ApplyResources(this.DocAuditSplitter.Panel2, "DocAuditSplitter.Panel2");
            this.DocAuditSplitter.Panel2.Controls.Add(this.AddTextButton);
            this.DocAuditSplitter.Panel2.Controls.Add(this.AuditTrailGrid);
            // 
            // RecordParameterGB
            // 
            resources.ApplyResources(this.RecordParameterGB, "RecordParameterGB");
            this.RecordParameterGB.Controls.Add(this.OQValueLabel);
            this.RecordParameterGB.Controls.Add(this.OQLabel);
            this.RecordParameterGB.Controls.Add(this.IQValueLabel);
            this.RecordParameterGB.Controls.Add(this.IQLabel);
            this.RecordParameterGB.Controls.Add(this.CaptionLBL);
            this.RecordParameterGB.Controls.Add(this.ADSerial2ValueLBL);
            this.RecordParameterGB.Controls.Add(this.ADSerial2LBL);
            this.RecordParameterGB.Controls.Add(this.RecordMethodValueLBL);
            this.RecordParameterGB.Controls.Add(this.RecordMethodLBL);
            this.RecordParameterGB.Controls.Add(this.DADPanel);
            this.RecordParameterGB.Controls.Add(this.SampleIDValueLBL);
            this.RecordParameterGB.Controls.Add(this.SampleIDLBL);
            this.RecordParameterGB.Controls.Add(this.SampleInfoValueLBL);
            this.RecordParameterGB.Controls.Add(this.SampleInfoLBL);
            this.RecordParameterGB.Controls.Add(this.LicenseInfo1ValueLBL);
            this.RecordParameterGB.Controls.Add(this.LicenseInfo1LBL);
            this.RecordParameterGB.Controls.Add(this.ChromatographySystemValueLBL);
            this.RecordParameterGB.Controls.Add(this.ChromatographySystemLBL);
            this.RecordParameterGB.Controls.Add(this.OperationSystemValueLBL);
            this.RecordParameterGB.Controls.Add(this.OperationSystemLBL);
            this.RecordParameterGB.Controls.Add(this.InstrumentNameValueLBL);
            this.RecordParameterGB.Controls.Add(this.InstrumentNameLBL);
            this.RecordParameterGB.Controls.Add(this.ComputerNameValueLBL);
            this.RecordParameterGB.Controls.Add(this.ComputerNameLBL);
            this.RecordParameterGB.Controls.Add(this.ADSerialValueLBL);
            this.RecordParameterGB.Controls.Add(this.ADSerialLBL);
            this.RecordParameterGB.Controls.Add(this.DateTimeValueLBL);
            this.RecordParameterGB.Controls.Add(this.DateTimeLBL);
            this.RecordParameterGB.Controls.Add(this.UsernameValueLBL);
            this.RecordParameterGB.Controls.Add(this.UsernameLBL);
            this.RecordParameterGB.Controls.Add(this.ChromatogramNameValueLBL);
            this.RecordParameterGB.Controls.Add(this.FirstChromatogramNameLBL);
            this.RecordParameterGB.Name = "RecordParameterGB";
            this.RecordParameterGB.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaintRecordParameter);
            // 
            // OQValueLabel
            // 
            resources.ApplyResources(this.OQValueLabel, "OQValueLabel");
            this.OQValueLabel.Name = "OQValueLabel";
            // 
            // OQLabel
            // 
            resources.ApplyResources(this.OQLabel, "OQLabel");
            this.OQLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(66)))), ((int)(((byte)(106)))));
            this.OQLabel.Name = "OQLabel";
            // 
            // IQValueLabel
            // 
            resources.ApplyResources(this.IQValueLabel, "IQValueLabel");
            this.IQValueLabel.Name = "IQValueLabel";
            // 
            // IQLabel
            // 
            resources.ApplyResources(this.IQLabel, "IQLabel");
            this.IQLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(66)))), ((int)(((byte)(106)))));
            this.IQLabel.Name = "IQLabel";
            // 
            // CaptionLBL
            // 
            resources.ApplyResources(this.CaptionLBL, "CaptionLBL");
            this.CaptionLBL.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(111)))), ((int)(((byte)(179)))));
            this.CaptionLBL.Name = "CaptionLBL";
            // 
            // ADSerial2ValueLBL
            // 
            resources.ApplyResources(this.ADSerial2ValueLBL, "ADSerial2ValueLBL");
            this.ADSerial2ValueLBL.Name = "ADSerial2ValueLBL";
            // 
            // ADSerial2LBL
            // 
            resources.ApplyResources(this.ADSerial2LBL, "ADSerial2LBL");
            this.ADSerial2LBL.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(66)))), ((int)(((byte)(106)))));
            this.ADSerial2LBL.Name = "ADSerial2LBL";
            // 
            // RecordMethodValueLBL
            // 
            resources.ApplyResources(this.RecordMethodValueLBL, "RecordMethodValueLBL");
            this.RecordMethodValueLBL.Name = "RecordMethodValueLBL";
            // 
            // RecordMethodLBL
            // 
            resources.ApplyResources(this.RecordMethodLBL, "RecordMethodLBL");
            this.RecordMethodLBL.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(66)))), ((int)(((byte)(106)))));
            this.RecordMethodLBL.Name = "RecordMethodLBL";
            // 
            // DADPanel
            // 
            resources.ApplyResources(this.DADPanel, "DADPanel");
            this.DADPanel.Controls.Add(this.P4ValueLBL);
            this.DADPanel.Controls.Add(this.P3ValueLBL);
            this.DADPanel.Controls.Add(this.P2ValueLBL);
            this.DADPanel.Controls.Add(this.P1ValueLBL);
            this.DADPanel.Controls.Add(this.P0ValueLBL);
            this.DADPanel.Controls.Add(this.ExposerTimeValueLBL);
            this.DADPanel.Controls.Add(this.PixelDistanceValueLBL);
            this.DADPanel.Controls.Add(this.P4LBL);
            this.DADPanel.Controls.Add(this.P3LBL);
            this.DADPanel.Controls.Add(this.P2LBL);
            this.DADPanel.Controls.Add(this.P1LBL);
            this.DADPanel.Controls.Add(this.P0LBL);
            this.DADPanel.Controls.Add(this.ExposerTimeLBL);
            this.DADPanel.Controls.Add(this.PixelDistanceLBL);
            this.DADPanel.Name = "DADPanel";
            // 
            // P4ValueLBL
            // 
            resources.ApplyResources(this.P4ValueLBL, "P4ValueLBL");
            this.P4ValueLBL.Name = "P4ValueLBL";
            // 
            // P3ValueLBL
            // 
            resources.ApplyResources(this.P3ValueLBL, "P3ValueLBL");
            this.P3ValueLBL.Name = "P3ValueLBL";
            // 
            // P2ValueLBL
            // 
            resources.ApplyResources(this.P2ValueLBL, "P2ValueLBL");
            this.P2ValueLBL.Name = "P2ValueLBL";
            // 
            // P1ValueLBL
            // 
            resources.ApplyResources(this.P1ValueLBL, "P1ValueLBL");
            this.P1ValueLBL.Name = "P1ValueLBL";
            // 
            // P0ValueLBL
            // 
            resources.ApplyResources(this.P0ValueLBL, "P0ValueLBL");
            this.P0ValueLBL.Name = "P0ValueLBL";
            // 
            // ExposerTimeValueLBL
            // 
            resources.ApplyResources(this.ExposerTimeValueLBL, "ExposerTimeValueLBL");
            this.ExposerTimeValueLBL.Name = "ExposerTimeValueLBL";
            // 
            // PixelDistanceValueLBL
            // 
            resources.ApplyResources(this.PixelDistanceValueLBL, "PixelDistanceValueLBL");
            this.PixelDistanceValueLBL.Name = "PixelDistanceValueLBL";
            // 
            // P4LBL
            // 
            resources.ApplyResources(this.P4LBL, "P4LBL");
            this.P4LBL.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(66)))), ((int)(((byte)(106)))));
            this.P4LBL.Name = "P4LBL";
            // 
            // P3LBL
            // 
            resources.ApplyResources(this.P3LBL, "P3LBL");
            this.P3LBL.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(66)))), ((int)(((byte)(106)))));
            this.P3LBL.Name = "P3LBL";
            // 
            // P2LBL
            // 
            resources.ApplyResources(this.P2LBL, "P2LBL");
            this.P2LBL.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(66)))), ((int)(((byte)(106)))));
            this.P2LBL.Name = "P2LBL";
            // 
            // P1LBL
            // 
            resources.ApplyResources(this.P1LBL, "P1LBL");
            this.P1LBL.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(66)))), ((int)(((byte)(106)))));
            this.P1LBL.Name = "P1LBL";
            // 
            // P0LBL
            // 
            resources.ApplyResources(this.P0LBL, "P0LBL");
            this.P0LBL.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(66)))), ((int)(((byte)(106)))));
            this.P0LBL.Name = "P0LBL";
            // 
            // ExposerTimeLBL
            // 
            resources.ApplyResources(this.ExposerTimeLBL, "ExposerTimeLBL");
            this.ExposerTimeLBL.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(66)))), ((int)(((byte)(106)))));
            this.ExposerTimeLBL.Name = "ExposerTimeLBL";
            // 
            // PixelDistanceLBL
            // 
            resources.ApplyResources(this.PixelDistanceLBL, "PixelDistanceLBL");
            this.PixelDistanceLBL.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(66)))), ((int)(((byte)(106)))));
            this.PixelDistanceLBL.Name = "PixelDistanceLBL";
            // 
            // SampleIDValueLBL
            // 
            resources.ApplyResources(this.SampleIDValueLBL, "SampleIDValueLBL");
            this.SampleIDValueLBL.Name = "SampleIDValueLBL";
            // 
            // SampleIDLBL
            // 
            resources.ApplyResources(this.SampleIDLBL, "SampleIDLBL");
            this.SampleIDLBL.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(66)))), ((int)(((byte)(106)))));
            this.SampleIDLBL.Name = "SampleIDLBL";
            // 
            // SampleInfoValueLBL
            // 
            resources.ApplyResources(this.SampleInfoValueLBL, "SampleInfoValueLBL");
            this.SampleInfoValueLBL.Name = "SampleInfoValueLBL";
            // 
            // SampleInfoLBL
            // 
            resources.ApplyResources(this.SampleInfoLBL, "SampleInfoLBL");
            this.SampleInfoLBL.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(66)))), ((int)(((byte)(106)))));
            this.SampleInfoLBL.Name = "SampleInfoLBL";
            // 
            // LicenseInfo1ValueLBL
            // 
            resources.ApplyResources(this.LicenseInfo1ValueLBL, "LicenseInfo1ValueLBL");
            this.LicenseInfo1ValueLBL.Name = "LicenseInfo1ValueLBL";
            // 
            // LicenseInfo1LBL
            // 
            resources.ApplyResources(this.LicenseInfo1LBL, "LicenseInfo1LBL");
            this.LicenseInfo1LBL.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(66)))), ((int)(((byte)(106)))));
            this.LicenseInfo1LBL.Name = "LicenseInfo1LBL";
            // 
            // ChromatographySystemValueLBL
            // 
            resources.ApplyResources(this.ChromatographySystemValueLBL, "ChromatographySystemValueLBL");
            this.ChromatographySystemValueLBL.Name = "ChromatographySystemValueLBL";
            // 
            // ChromatographySystemLBL
            // 
            resources.ApplyResources(this.ChromatographySystemLBL, "ChromatographySystemLBL");
            this.ChromatographySystemLBL.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(66)))), ((int)(((byte)(106)))));
            this.ChromatographySystemLBL.Name = "ChromatographySystemLBL";
            // 
            // OperationSystemValueLBL
            // 
            resources.ApplyResources(this.OperationSystemValueLBL, "OperationSystemValueLBL");
            this.OperationSystemValueLBL.Name = "OperationSystemValueLBL";
            // 
            // OperationSystemLBL
            // 
            resources.ApplyResources(this.OperationSystemLBL, "OperationSystemLBL");
            this.OperationSystemLBL.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(66)))), ((int)(((byte)(106)))));
            this.OperationSystemLBL.Name = "OperationSystemLBL";
            // 
            // InstrumentNameValueLBL
            // 
            resources.ApplyResources(this.InstrumentNameValueLBL, "InstrumentNameValueLBL");
            this.InstrumentNameValueLBL.Name = "InstrumentNameValueLBL";
            // 
            // InstrumentNameLBL
            // 
            resources.ApplyResources(this.InstrumentNameLBL, "InstrumentNameLBL");
            this.InstrumentNameLBL.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(66)))), ((int)(((byte)(106)))));
            this.InstrumentNameLBL.Name = "InstrumentNameLBL";
            // 
            // ComputerNameValueLBL
            // 
            resources.ApplyResources(this.ComputerNameValueLBL, "ComputerNameValueLBL");
            this.ComputerNameValueLBL.Name = "ComputerNameValueLBL";
            // 
            // ComputerNameLBL
            // 
            resources.ApplyResources(this.ComputerNameLBL, "ComputerNameLBL");
            this.ComputerNameLBL.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(66)))), ((int)(((byte)(106)))));
            this.ComputerNameLBL.Name = "ComputerNameLBL";
            // 
            // ADSerialValueLBL
            // 
            resources.ApplyResources(this.ADSerialValueLBL, "ADSerialValueLBL");
            this.ADSerialValueLBL.Name = "ADSerialValueLBL";
            // 
            // ADSerialLBL
            // 
            resources.ApplyResources(this.ADSerialLBL, "ADSerialLBL");
            this.ADSerialLBL.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(66)))), ((int)(((byte)(106)))));
            this.ADSerialLBL.Name = "ADSerialLBL";
            // 
            // DateTimeValueLBL
            // 
            resources.ApplyResources(this.DateTimeValueLBL, "DateTimeValueLBL");
            this.DateTimeValueLBL.Name = "DateTimeValueLBL";
            // 
            // DateTimeLBL
            // 
            resources.ApplyResources(this.DateTimeLBL, "DateTimeLBL");
            this.DateTimeLBL.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(66)))), ((int)(((byte)(106)))));
            this.DateTimeLBL.Name = "DateTimeLBL";
            // 
            // UsernameValueLBL
            // 
            resources.ApplyResources(this.UsernameValueLBL, "UsernameValueLBL");
            this.UsernameValueLBL.Name = "UsernameValueLBL";
            // 
            // UsernameLBL
            // 
            resources.ApplyResources(this.UsernameLBL, "UsernameLBL");
            this.UsernameLBL.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(66)))), ((int)(((byte)(106)))));
            this.UsernameLBL.Name = "UsernameLBL";
            // 
            // ChromatogramNameValueLBL
            // 
            resources.ApplyResources(this.ChromatogramNameValueLBL, "ChromatogramNameValueLBL");
            this.ChromatogramNameValueLBL.Name = "ChromatogramNameValueLBL";
            // 
            // FirstChromatogramNameLBL
            // 
            resources.ApplyResources(this.FirstChromatogramNameLBL, "FirstChromatogramNameLBL");
            this.FirstChromatogramNameLBL.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(66)))), ((int)(((byte)(106)))));
            this.FirstChromatogramNameLBL.Name = "FirstChromatogramNameLBL";
            // 
            // AddTextButton
            // 
            resources.ApplyResources(this.AddTextButton, "AddTextButton");
            this.AddTextButton.Name = "AddTextButton";
            this.AddTextButton.UseVisualStyleBackColor = true;
            this.AddTextButton.Click += new System.EventHandler(this.OnWriteCommenClicked);
            // 
            // AuditTrailGrid
            // 
            resources.ApplyResources(this.AuditTrailGrid, "AuditTrailGrid");
            this.AuditTrailGrid.AllowUserToAddRows = false;
            this.AuditTrailGrid.AllowUserToDeleteRows = false;
            this.AuditTrailGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.AuditTrailGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.GridColumnDateTime,
            this.UserNameColumn,
            this.DataGridColumnText});
            this.AuditTrailGrid.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.AuditTrailGrid.Name = "AuditTrailGrid";
            this.AuditTrailGrid.ReadOnly = true;
            this.AuditTrailGrid.RowHeadersVisible = false;
            this.AuditTrailGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // GridColumnDateTime
            // 
            resources.ApplyResources(this.GridColumnDateTime, "GridColumnDateTime");
            this.GridColumnDateTime.Name = "GridColumnDateTime";
            this.GridColumnDateTime.ReadOnly = true;
            // 
            // UserNameColumn
            // 
            resources.ApplyResources(this.UserNameColumn, "UserNameColumn");
            this.UserNameColumn.Name = "UserNameColumn";
            this.UserNameColumn.ReadOnly = true;
            // 
            // DataGridColumnText
            // 
            this.DataGridColumnText.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.DataGridColumnText, "DataGridColumnText");
            this.DataGridColumnText.Name = "DataGridColumnText";
            this.DataGridColumnText.ReadOnly = true;
            // 
            // AuditTrailViewControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.DocAuditSplitter);
            this.Name = "AuditTrailViewControl";
            this.DocAuditSplitter.Panel1.ResumeLayout(false);
            this.DocAuditSplitter.Panel2.ResumeLayout(false);
            this.DocAuditSplitter.ResumeLayout(false);
            this.RecordParameterGB.ResumeLayout(false);
            this.RecordParameterGB.PerformLayout();
            this.DADPanel.ResumeLayout(false);
            this.DADPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AuditTrailGrid)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer DocAuditSplitter;
        private System.Windows.Forms.Panel RecordParameterGB;
        private System.Windows.Forms.Label P4LBL;
        private System.Windows.Forms.Label P3LBL;
        private System.Windows.Forms.Label P2LBL;
        private System.Windows.Forms.Label P1LBL;
        private System.Windows.Forms.Label P0LBL;
        private System.Windows.Forms.Label ExposerTimeLBL;
        private System.Windows.Forms.Label PixelDistanceLBL;
        private System.Windows.Forms.Label P4ValueLBL;
        private System.Windows.Forms.Label P3ValueLBL;
        private System.Windows.Forms.Label P2ValueLBL;
        private System.Windows.Forms.Label P1ValueLBL;
        private System.Windows.Forms.Label P0ValueLBL;
        private System.Windows.Forms.Label ExposerTimeValueLBL;
        private System.Windows.Forms.Label PixelDistanceValueLBL;
        private System.Windows.Forms.Panel DADPanel;
        private System.Windows.Forms.Label RecordMethodValueLBL;
        private System.Windows.Forms.Label RecordMethodLBL;
        private System.Windows.Forms.Label ADSerial2ValueLBL;
        private System.Windows.Forms.Label ADSerial2LBL;
        private System.Windows.Forms.Label CaptionLBL;
        private System.Windows.Forms.Label SampleIDValueLBL;
        private System.Windows.Forms.Label SampleIDLBL;
        private System.Windows.Forms.Label SampleInfoValueLBL;
        private System.Windows.Forms.Label SampleInfoLBL;
        private System.Windows.Forms.Label LicenseInfo1ValueLBL;
        private System.Windows.Forms.Label LicenseInfo1LBL;
        private System.Windows.Forms.Label ChromatographySystemValueLBL;
        private System.Windows.Forms.Label ChromatographySystemLBL;
        private System.Windows.Forms.Label OperationSystemValueLBL;
        private System.Windows.Forms.Label OperationSystemLBL;
        private System.Windows.Forms.Label InstrumentNameValueLBL;
        private System.Windows.Forms.Label InstrumentNameLBL;
        private System.Windows.Forms.Label ComputerNameValueLBL;
        private System.Windows.Forms.Label ComputerNameLBL;
        private System.Windows.Forms.Label ADSerialValueLBL;
        private System.Windows.Forms.Label ADSerialLBL;
        private System.Windows.Forms.Label DateTimeValueLBL;
        private System.Windows.Forms.Label DateTimeLBL;
        private System.Windows.Forms.Label UsernameValueLBL;
        private System.Windows.Forms.Label UsernameLBL;
        private System.Windows.Forms.Label ChromatogramNameValueLBL;
        private System.Windows.Forms.Label FirstChromatogramNameLBL;
        private System.Windows.Forms.DataGridView AuditTrailGrid;
        private System.Windows.Forms.DataGridViewTextBoxColumn GridColumnDateTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn UserNameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn DataGridColumnText;
        private System.Windows.Forms.Label IQValueLabel;
        private System.Windows.Forms.Label IQLabel;
        private System.Windows.Forms.Label OQValueLabel;
        private System.Windows.Forms.Label OQLabel;
        private System.Windows.Forms.Button AddTextButton;
    }
}
