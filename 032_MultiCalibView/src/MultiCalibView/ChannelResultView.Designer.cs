namespace MultiCalibView
{
    partial class ChannelResultView
    {
        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChannelResultView));
            this.ViewDataSplitter = new System.Windows.Forms.SplitContainer();
            this.MultiCalibViewPanel = new System.Windows.Forms.Panel();
            this.PeakDataDGV = new System.Windows.Forms.DataGridView();
            this.No = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RetTimeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Amount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Area = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EnabledColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.FileName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OrderGB = new System.Windows.Forms.GroupBox();
            this.SecOrderCheckB = new System.Windows.Forms.RadioButton();
            this.FirstOrderCheckB = new System.Windows.Forms.RadioButton();
            this.ThirdCheckB = new System.Windows.Forms.RadioButton();
            this.PeakCB = new System.Windows.Forms.ComboBox();
            this.PeakLBL = new System.Windows.Forms.Label();
            this.K1Label = new System.Windows.Forms.Label();
            this.K2Label = new System.Windows.Forms.Label();
            this.K3Label = new System.Windows.Forms.Label();
            this.K0Label = new System.Windows.Forms.Label();
            this.K0ValueLabl = new System.Windows.Forms.Label();
            this.K1ValueLabel = new System.Windows.Forms.Label();
            this.K2ValueLabel = new System.Windows.Forms.Label();
            this.K3ValueLabel = new System.Windows.Forms.Label();
            this.CoeffiGB = new System.Windows.Forms.GroupBox();
            this.corrLabel = new System.Windows.Forms.Label();
            this.stdestLabel = new System.Windows.Forms.Label();
            this.StatisticsGB = new System.Windows.Forms.GroupBox();
            this.C3ValueLabel = new System.Windows.Forms.Label();
            this.C1ValueLabel = new System.Windows.Forms.Label();
            this.ZeroableCB = new System.Windows.Forms.CheckBox();
            this.ZeroValue = new System.Windows.Forms.TextBox();
            this.ResponseGB = new System.Windows.Forms.GroupBox();
            this.ResponstValueLabel = new System.Windows.Forms.Label();
            this.ResponseLabal = new System.Windows.Forms.Label();
            this.AverageStatisticsGB = new System.Windows.Forms.GroupBox();
            this.lvlAverageC2ValuePercent = new System.Windows.Forms.Label();
            this.lvlAverageC1ValuePercent = new System.Windows.Forms.Label();
            this.lvlAverageC2Value = new System.Windows.Forms.Label();
            this.lvlAverageC2 = new System.Windows.Forms.Label();
            this.lvlAverageC1Value = new System.Windows.Forms.Label();
            this.lvlAverageC1 = new System.Windows.Forms.Label();
            this.lvlAverageC0Value = new System.Windows.Forms.Label();
            this.lvlAverageC0 = new System.Windows.Forms.Label();
            this.ZoomCB = new System.Windows.Forms.CheckBox();
            this.InversCB = new System.Windows.Forms.CheckBox();
            this.ViewDataSplitter.Panel1.SuspendLayout();
            this.ViewDataSplitter.Panel2.SuspendLayout();
            this.ViewDataSplitter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PeakDataDGV)).BeginInit();
            this.OrderGB.SuspendLayout();
            this.CoeffiGB.SuspendLayout();
            this.StatisticsGB.SuspendLayout();
            this.ResponseGB.SuspendLayout();
            this.AverageStatisticsGB.SuspendLayout();
            this.SuspendLayout();
            // 
            // ViewDataSplitter
            // 
            resources.ApplyResources(this.ViewDataSplitter, "ViewDataSplitter");
            this.ViewDataSplitter.Name = "ViewDataSplitter";
            // 
            // ViewDataSplitter.Panel1
            // 
            resources.ApplyResources(this.ViewDataSplitter.Panel1, "ViewDataSplitter.Panel1");
            this.ViewDataSplitter.Panel1.Controls.Add(this.MultiCalibViewPanel);
            // 
            // ViewDataSplitter.Panel2
            // 
            resources.ApplyResources(this.ViewDataSplitter.Panel2, "ViewDataSplitter.Panel2");
            this.ViewDataSplitter.Panel2.Controls.Add(this.PeakDataDGV);
            // 
            // MultiCalibViewPanel
            // 
            resources.ApplyResources(this.MultiCalibViewPanel, "MultiCalibViewPanel");
            this.MultiCalibViewPanel.Name = "MultiCalibViewPanel";
            // 
            // PeakDataDGV
            // 
            this.PeakDataDGV.AllowUserToAddRows = false;
            this.PeakDataDGV.AllowUserToDeleteRows = false;
            resources.ApplyResources(this.PeakDataDGV, "PeakDataDGV");
            this.PeakDataDGV.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.PeakDataDGV.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.PeakDataDGV.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.No,
            this.RetTimeColumn,
            this.Amount,
            this.Area,
            this.EnabledColumn,
            this.FileName});
            this.PeakDataDGV.Name = "PeakDataDGV";
            this.PeakDataDGV.ReadOnly = true;
            this.PeakDataDGV.RowHeadersVisible = false;
            this.PeakDataDGV.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.PeakDataDGV.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnCellDClicked);
            this.PeakDataDGV.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnCellClicked);
            // 
            // No
            // 
            this.No.FillWeight = 25F;
            resources.ApplyResources(this.No, "No");
            this.No.Name = "No";
            this.No.ReadOnly = true;
            // 
            // RetTimeColumn
            // 
            this.RetTimeColumn.FillWeight = 50F;
            resources.ApplyResources(this.RetTimeColumn, "RetTimeColumn");
            this.RetTimeColumn.Name = "RetTimeColumn";
            this.RetTimeColumn.ReadOnly = true;
            // 
            // Amount
            // 
            this.Amount.FillWeight = 75F;
            resources.ApplyResources(this.Amount, "Amount");
            this.Amount.Name = "Amount";
            this.Amount.ReadOnly = true;
            // 
            // Area
            // 
            this.Area.FillWeight = 75F;
            resources.ApplyResources(this.Area, "Area");
            this.Area.Name = "Area";
            this.Area.ReadOnly = true;
            // 
            // EnabledColumn
            // 
            this.EnabledColumn.FillWeight = 25F;
            resources.ApplyResources(this.EnabledColumn, "EnabledColumn");
            this.EnabledColumn.Name = "EnabledColumn";
            this.EnabledColumn.ReadOnly = true;
            // 
            // FileName
            // 
            resources.ApplyResources(this.FileName, "FileName");
            this.FileName.Name = "FileName";
            this.FileName.ReadOnly = true;
            // 
            // OrderGB
            // 
            resources.ApplyResources(this.OrderGB, "OrderGB");
            this.OrderGB.Controls.Add(this.SecOrderCheckB);
            this.OrderGB.Controls.Add(this.FirstOrderCheckB);
            this.OrderGB.Controls.Add(this.ThirdCheckB);
            this.OrderGB.Name = "OrderGB";
            this.OrderGB.TabStop = false;
            // 
            // SecOrderCheckB
            // 
            resources.ApplyResources(this.SecOrderCheckB, "SecOrderCheckB");
            this.SecOrderCheckB.Name = "SecOrderCheckB";
            this.SecOrderCheckB.UseVisualStyleBackColor = true;
            this.SecOrderCheckB.Click += new System.EventHandler(this.OnSecoundOrderClicked);
            // 
            // FirstOrderCheckB
            // 
            resources.ApplyResources(this.FirstOrderCheckB, "FirstOrderCheckB");
            this.FirstOrderCheckB.Checked = true;
            this.FirstOrderCheckB.Name = "FirstOrderCheckB";
            this.FirstOrderCheckB.TabStop = true;
            this.FirstOrderCheckB.UseVisualStyleBackColor = true;
            this.FirstOrderCheckB.Click += new System.EventHandler(this.OnFirstOrderClicked);
            // 
            // ThirdCheckB
            // 
            resources.ApplyResources(this.ThirdCheckB, "ThirdCheckB");
            this.ThirdCheckB.Name = "ThirdCheckB";
            this.ThirdCheckB.UseVisualStyleBackColor = true;
            this.ThirdCheckB.Click += new System.EventHandler(this.OnThridOrderClicked);
            // 
            // PeakCB
            // 
            resources.ApplyResources(this.PeakCB, "PeakCB");
            this.PeakCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.PeakCB.FormattingEnabled = true;
            this.PeakCB.Name = "PeakCB";
            this.PeakCB.SelectedIndexChanged += new System.EventHandler(this.OnPeakChange);
            // 
            // PeakLBL
            // 
            resources.ApplyResources(this.PeakLBL, "PeakLBL");
            this.PeakLBL.Name = "PeakLBL";
            // 
            // K1Label
            // 
            resources.ApplyResources(this.K1Label, "K1Label");
            this.K1Label.Name = "K1Label";
            // 
            // K2Label
            // 
            resources.ApplyResources(this.K2Label, "K2Label");
            this.K2Label.Name = "K2Label";
            // 
            // K3Label
            // 
            resources.ApplyResources(this.K3Label, "K3Label");
            this.K3Label.Name = "K3Label";
            // 
            // K0Label
            // 
            resources.ApplyResources(this.K0Label, "K0Label");
            this.K0Label.Name = "K0Label";
            // 
            // K0ValueLabl
            // 
            resources.ApplyResources(this.K0ValueLabl, "K0ValueLabl");
            this.K0ValueLabl.Name = "K0ValueLabl";
            // 
            // K1ValueLabel
            // 
            resources.ApplyResources(this.K1ValueLabel, "K1ValueLabel");
            this.K1ValueLabel.Name = "K1ValueLabel";
            // 
            // K2ValueLabel
            // 
            resources.ApplyResources(this.K2ValueLabel, "K2ValueLabel");
            this.K2ValueLabel.Name = "K2ValueLabel";
            // 
            // K3ValueLabel
            // 
            resources.ApplyResources(this.K3ValueLabel, "K3ValueLabel");
            this.K3ValueLabel.Name = "K3ValueLabel";
            // 
            // CoeffiGB
            // 
            resources.ApplyResources(this.CoeffiGB, "CoeffiGB");
            this.CoeffiGB.Controls.Add(this.K3ValueLabel);
            this.CoeffiGB.Controls.Add(this.K2ValueLabel);
            this.CoeffiGB.Controls.Add(this.K1ValueLabel);
            this.CoeffiGB.Controls.Add(this.K0ValueLabl);
            this.CoeffiGB.Controls.Add(this.K0Label);
            this.CoeffiGB.Controls.Add(this.K3Label);
            this.CoeffiGB.Controls.Add(this.K2Label);
            this.CoeffiGB.Controls.Add(this.K1Label);
            this.CoeffiGB.Name = "CoeffiGB";
            this.CoeffiGB.TabStop = false;
            // 
            // corrLabel
            // 
            resources.ApplyResources(this.corrLabel, "corrLabel");
            this.corrLabel.Name = "corrLabel";
            // 
            // stdestLabel
            // 
            resources.ApplyResources(this.stdestLabel, "stdestLabel");
            this.stdestLabel.Name = "stdestLabel";
            // 
            // StatisticsGB
            // 
            resources.ApplyResources(this.StatisticsGB, "StatisticsGB");
            this.StatisticsGB.Controls.Add(this.C3ValueLabel);
            this.StatisticsGB.Controls.Add(this.C1ValueLabel);
            this.StatisticsGB.Controls.Add(this.stdestLabel);
            this.StatisticsGB.Controls.Add(this.corrLabel);
            this.StatisticsGB.Name = "StatisticsGB";
            this.StatisticsGB.TabStop = false;
            // 
            // C3ValueLabel
            // 
            resources.ApplyResources(this.C3ValueLabel, "C3ValueLabel");
            this.C3ValueLabel.Name = "C3ValueLabel";
            // 
            // C1ValueLabel
            // 
            resources.ApplyResources(this.C1ValueLabel, "C1ValueLabel");
            this.C1ValueLabel.Name = "C1ValueLabel";
            // 
            // ZeroableCB
            // 
            resources.ApplyResources(this.ZeroableCB, "ZeroableCB");
            this.ZeroableCB.Name = "ZeroableCB";
            this.ZeroableCB.UseVisualStyleBackColor = true;
            this.ZeroableCB.CheckedChanged += new System.EventHandler(this.ZeroableChange);
            // 
            // ZeroValue
            // 
            resources.ApplyResources(this.ZeroValue, "ZeroValue");
            this.ZeroValue.Name = "ZeroValue";
            this.ZeroValue.TextChanged += new System.EventHandler(this.OnZeroableTextChanged);
            // 
            // ResponseGB
            // 
            resources.ApplyResources(this.ResponseGB, "ResponseGB");
            this.ResponseGB.Controls.Add(this.ResponstValueLabel);
            this.ResponseGB.Controls.Add(this.ResponseLabal);
            this.ResponseGB.Name = "ResponseGB";
            this.ResponseGB.TabStop = false;
            // 
            // ResponstValueLabel
            // 
            resources.ApplyResources(this.ResponstValueLabel, "ResponstValueLabel");
            this.ResponstValueLabel.Name = "ResponstValueLabel";
            // 
            // ResponseLabal
            // 
            resources.ApplyResources(this.ResponseLabal, "ResponseLabal");
            this.ResponseLabal.Name = "ResponseLabal";
            // 
            // AverageStatisticsGB
            // 
            resources.ApplyResources(this.AverageStatisticsGB, "AverageStatisticsGB");
            this.AverageStatisticsGB.Controls.Add(this.lvlAverageC2ValuePercent);
            this.AverageStatisticsGB.Controls.Add(this.lvlAverageC1ValuePercent);
            this.AverageStatisticsGB.Controls.Add(this.lvlAverageC2Value);
            this.AverageStatisticsGB.Controls.Add(this.lvlAverageC2);
            this.AverageStatisticsGB.Controls.Add(this.lvlAverageC1Value);
            this.AverageStatisticsGB.Controls.Add(this.lvlAverageC1);
            this.AverageStatisticsGB.Controls.Add(this.lvlAverageC0Value);
            this.AverageStatisticsGB.Controls.Add(this.lvlAverageC0);
            this.AverageStatisticsGB.Name = "AverageStatisticsGB";
            this.AverageStatisticsGB.TabStop = false;
            // 
            // lvlAverageC2ValuePercent
            // 
            resources.ApplyResources(this.lvlAverageC2ValuePercent, "lvlAverageC2ValuePercent");
            this.lvlAverageC2ValuePercent.ForeColor = System.Drawing.Color.Green;
            this.lvlAverageC2ValuePercent.Name = "lvlAverageC2ValuePercent";
            // 
            // lvlAverageC1ValuePercent
            // 
            resources.ApplyResources(this.lvlAverageC1ValuePercent, "lvlAverageC1ValuePercent");
            this.lvlAverageC1ValuePercent.ForeColor = System.Drawing.Color.Blue;
            this.lvlAverageC1ValuePercent.Name = "lvlAverageC1ValuePercent";
            // 
            // lvlAverageC2Value
            // 
            resources.ApplyResources(this.lvlAverageC2Value, "lvlAverageC2Value");
            this.lvlAverageC2Value.ForeColor = System.Drawing.Color.Green;
            this.lvlAverageC2Value.Name = "lvlAverageC2Value";
            // 
            // lvlAverageC2
            // 
            resources.ApplyResources(this.lvlAverageC2, "lvlAverageC2");
            this.lvlAverageC2.ForeColor = System.Drawing.Color.Green;
            this.lvlAverageC2.Name = "lvlAverageC2";
            // 
            // lvlAverageC1Value
            // 
            resources.ApplyResources(this.lvlAverageC1Value, "lvlAverageC1Value");
            this.lvlAverageC1Value.ForeColor = System.Drawing.Color.Blue;
            this.lvlAverageC1Value.Name = "lvlAverageC1Value";
            // 
            // lvlAverageC1
            // 
            resources.ApplyResources(this.lvlAverageC1, "lvlAverageC1");
            this.lvlAverageC1.ForeColor = System.Drawing.Color.Blue;
            this.lvlAverageC1.Name = "lvlAverageC1";
            // 
            // lvlAverageC0Value
            // 
            resources.ApplyResources(this.lvlAverageC0Value, "lvlAverageC0Value");
            this.lvlAverageC0Value.ForeColor = System.Drawing.Color.Red;
            this.lvlAverageC0Value.Name = "lvlAverageC0Value";
            // 
            // lvlAverageC0
            // 
            resources.ApplyResources(this.lvlAverageC0, "lvlAverageC0");
            this.lvlAverageC0.ForeColor = System.Drawing.Color.Red;
            this.lvlAverageC0.Name = "lvlAverageC0";
            // 
            // ZoomCB
            // 
            resources.ApplyResources(this.ZoomCB, "ZoomCB");
            this.ZoomCB.Name = "ZoomCB";
            this.ZoomCB.UseVisualStyleBackColor = true;
            this.ZoomCB.CheckedChanged += new System.EventHandler(this.OnZoomChange);
            // 
            // InversCB
            // 
            resources.ApplyResources(this.InversCB, "InversCB");
            this.InversCB.Name = "InversCB";
            this.InversCB.UseVisualStyleBackColor = true;
            this.InversCB.CheckedChanged += new System.EventHandler(this.OnInverseAxesChange);
            // 
            // ChannelResultView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.InversCB);
            this.Controls.Add(this.ZoomCB);
            this.Controls.Add(this.AverageStatisticsGB);
            this.Controls.Add(this.ResponseGB);
            this.Controls.Add(this.ZeroValue);
            this.Controls.Add(this.ZeroableCB);
            this.Controls.Add(this.StatisticsGB);
            this.Controls.Add(this.CoeffiGB);
            this.Controls.Add(this.PeakLBL);
            this.Controls.Add(this.OrderGB);
            this.Controls.Add(this.ViewDataSplitter);
            this.Controls.Add(this.PeakCB);
            this.Name = "ChannelResultView";
            this.ViewDataSplitter.Panel1.ResumeLayout(false);
            this.ViewDataSplitter.Panel2.ResumeLayout(false);
            this.ViewDataSplitter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PeakDataDGV)).EndInit();
            this.OrderGB.ResumeLayout(false);
            this.OrderGB.PerformLayout();
            this.CoeffiGB.ResumeLayout(false);
            this.CoeffiGB.PerformLayout();
            this.StatisticsGB.ResumeLayout(false);
            this.StatisticsGB.PerformLayout();
            this.ResponseGB.ResumeLayout(false);
            this.ResponseGB.PerformLayout();
            this.AverageStatisticsGB.ResumeLayout(false);
            this.AverageStatisticsGB.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox OrderGB;
        private System.Windows.Forms.RadioButton SecOrderCheckB;
        private System.Windows.Forms.RadioButton FirstOrderCheckB;
        private System.Windows.Forms.RadioButton ThirdCheckB;
        private System.Windows.Forms.SplitContainer ViewDataSplitter;
        private System.Windows.Forms.Panel MultiCalibViewPanel;
        private CalibView View;
        private System.Windows.Forms.DataGridView PeakDataDGV;
        private System.Windows.Forms.ComboBox PeakCB;
        private System.Windows.Forms.Label PeakLBL;
        private int nSelectedPeak;
        private System.Windows.Forms.Label K1Label;
        private System.Windows.Forms.Label K2Label;
        private System.Windows.Forms.Label K3Label;
        private System.Windows.Forms.Label K0Label;
        private System.Windows.Forms.Label K0ValueLabl;
        private System.Windows.Forms.Label K1ValueLabel;
        private System.Windows.Forms.Label K2ValueLabel;
        private System.Windows.Forms.Label K3ValueLabel;
        private System.Windows.Forms.GroupBox CoeffiGB;
        private System.Windows.Forms.Label corrLabel;
        private System.Windows.Forms.Label stdestLabel;
        private System.Windows.Forms.GroupBox StatisticsGB;
        private System.Windows.Forms.Label C3ValueLabel;
        private System.Windows.Forms.Label C1ValueLabel;
        private System.Windows.Forms.CheckBox ZeroableCB;
        private System.Windows.Forms.TextBox ZeroValue;
        private System.Windows.Forms.GroupBox ResponseGB;
        private System.Windows.Forms.Label ResponstValueLabel;
        private System.Windows.Forms.Label ResponseLabal;
        private int _nCalculationMetod;
        private System.Windows.Forms.DataGridViewTextBoxColumn No;
        private System.Windows.Forms.DataGridViewTextBoxColumn RetTimeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn Amount;
        private System.Windows.Forms.DataGridViewTextBoxColumn Area;
        private System.Windows.Forms.DataGridViewCheckBoxColumn EnabledColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn FileName;
        private System.Windows.Forms.GroupBox AverageStatisticsGB;
        private System.Windows.Forms.Label lvlAverageC2Value;
        private System.Windows.Forms.Label lvlAverageC2;
        private System.Windows.Forms.Label lvlAverageC1Value;
        private System.Windows.Forms.Label lvlAverageC1;
        private System.Windows.Forms.Label lvlAverageC0Value;
        private System.Windows.Forms.Label lvlAverageC0;
        private System.Windows.Forms.CheckBox ZoomCB;
        private System.Windows.Forms.Label lvlAverageC2ValuePercent;
        private System.Windows.Forms.Label lvlAverageC1ValuePercent;
        private System.Windows.Forms.CheckBox InversCB;
        private System.Collections.Generic.List<SolbeVo.Calibration.MultiCalibPeakResult> ResultData;
        private System.Collections.Generic.List<SolbeVo.Calibration.AverageCalibResults> AverageResults;
        private bool bIsReadOnly;
        private byte CalTyp;
        private int nChannelIndex;
        private int nCoulumOffset;
    }
}
