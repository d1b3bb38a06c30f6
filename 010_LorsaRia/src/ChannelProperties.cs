/*
 * A Windows Forms user control edits the settings of one channel of a method: the channel type and
 * acquisition limits, a table of timed integration events, and the calculation settings. The
 * constructor fills the combo boxes and seeds four default integration rows from the instrument's
 * ADC or DAD configuration. The ChannelConfiguration and Calculation properties then copy values
 * between the controls and SolbeVo.Method objects. Edits to the integration grid pass through the
 * CellParsing handler, which converts and clamps each value, records any parse error for
 * CellEndEdit to show, and raises IntegrationParameterEdited. Help popups, a per-function info
 * popup and the calibration views sit alongside, while SetReprocessView and SetPermisson decide
 * which parts can be edited.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using SolbeVo;
using RALRONEX;
using EvtaVan;
using System.Diagnostics;
using System.Drawing;
using System.IO;

namespace LorsaRia
{
    /// <summary>
    /// One instance serves the channel number passed to its constructor. It reads instrument limits
    /// from the ConfigFileReader and writes the concentration level count into the shared
    /// PeakTablePage.
    /// </summary>
    public class ChannelProperties : UserControl
    {
        /// <summary>
        /// Pairs a numeric ID from SolbeVo.Method with a localized caption. ComboBox calls ToString
        /// for the display text, and GetComboBoxValue and SetComboBoxValue work only through ID.
        /// </summary>
        private class IDComboBoxItem
        {
            /// <summary>
            /// The value that is stored in the method objects. It is compared with ==, so two items
            /// with the same ID are interchangeable for SetComboBoxValue, which picks the first.
            /// </summary>
            public int ID;
            string _Display;

            public IDComboBoxItem(int nID, string Display)
            {
                ID = nID;
                _Display = Display;
            }

            /// <summary>
            /// The combo box shows this caption. The ID never appears on screen.
            /// </summary>
            public override string ToString()
            {
                return _Display;
            }
        }

        /// <summary>
        /// Shared with the rest of the editor. ConcentrationLevels is written here, and
        /// ShowCalibration reads PeakTable from it.
        /// </summary>
        PeakTablePage _PeakTable;
        RALRONEX.ConfigFileReader _Instrument;
        /// <summary>
        /// Set by OnIntegrationGridParsing when a number fails to parse. OnPaintIntegrationGrid
        /// draws it and OnIntegrationGridCellEndEdit shows it and then clears it, so it lives for a
        /// single edit.
        /// </summary>
        PeakTablePage.DataGridViewInputError _DisplayError;

        /// <summary>
        /// A borderless popup built once by CreateInfoForm and reused for every info-cell hover. It
        /// is moved and refilled rather than recreated.
        /// </summary>
        Form _IntegrationFunctionInfo;
        RichTextBox _InfoDisplay;

        /// <summary>
        /// The calibration kind last passed to SetCalibration. OnShowCalibration uses it to choose
        /// between the one-point path and the multi/average view.
        /// </summary>
        byte _bCalibration;
        /// <summary>
        /// The method path handed to the calibration views and to the calibration-history lookup.
        /// It is null until the owner sets LoadedMethod.
        /// </summary>
        string _LoadedMethod;

        ChromUser _LoggedUser;

        int _nMyChannel;

        /// <summary>
        /// Every HelpControl created by AddToolTipHelp. ShowInformation toggles all of them
        /// together.
        /// </summary>
        List<Control> _MoveOverHelps;

        /// <summary>
        /// True only while the Calculation setter runs.
        /// </summary>
        bool _bIsStoring;
        /// <summary>
        /// The integration-editing permission from SetPermisson. It starts true, so the grid is
        /// editable until the owner revokes it.
        /// </summary>
        bool _bIntegrationParameter = true;
        /// <summary>
        /// These two remember the last SetReprocessView arguments so OnChannelTypeChanged can apply
        /// them again after a type change.
        /// </summary>
        bool _bReprocessView;
        bool _bIsOnlyView;
        private System.Windows.Forms.ToolTip _DeleteToolTip;

        #region Designer Code

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Label lblResolution;
        private System.Windows.Forms.CheckBox NormalisationCB;
        internal System.Windows.Forms.Label lblMaxIntensity;
        internal System.Windows.Forms.Label lblMinIntensity;
        internal System.Windows.Forms.Label lblWave;
        internal System.Windows.Forms.Label lblDelayTime;
        private System.Windows.Forms.Label lblCalTyp;
        private System.Windows.Forms.Label lblColumnsDeathtime;
        private System.Windows.Forms.Label lblColumnLength;
        private System.Windows.Forms.Label lblCalcUnits;
        private System.Windows.Forms.Button buttonShowMultiCal;
        private System.Windows.Forms.Label lblNumOfLevel;
        private System.Windows.Forms.CheckBox cbRelWndUpdate;
        private System.Windows.Forms.Label lblMinimumAreaHeight;
        private System.Windows.Forms.TextBox txtCalculatipnUnits;
        internal System.Windows.Forms.Label AcquisitionLBL;
        private System.Windows.Forms.ComboBox TypeCB;
        internal System.Windows.Forms.Label IntegrationLBL;
        private System.Windows.Forms.Label TypeLBL;
        internal System.Windows.Forms.Label CalculationLBL;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox CalculationBaseCB;
        private System.Windows.Forms.ComboBox CalculationMethodCB;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Panel DADPanel;
        private System.Windows.Forms.Panel AcquisitionParameter;
        private System.Windows.Forms.PictureBox pictureBox1;
        private DoubleBufferedNumericUpDown LevelsNUD;
        private DoubleBufferedNumericUpDown DelayTimeNUD;
        private DoubleBufferedNumericUpDown MinIntensityNUD;
        private DoubleBufferedNumericUpDown MaxIntensityNUD;
        private DoubleBufferedNumericUpDown WaveLengthNUD;
        private DoubleBufferedNumericUpDown ResolutionNUD;
        private DoubleBufferedNumericUpDown MinimumAreaHeightNUD;
        private DoubleBufferedNumericUpDown ColumnLengthNUD;
        private DoubleBufferedNumericUpDown ColumnDeadTime;
        private DoubleBufferedDataGridView IntegrationGrid;
        private System.Windows.Forms.DataGridViewTextBoxColumn IntegrationTimeColumn;
        private System.Windows.Forms.DataGridViewComboBoxColumn IntegrationFunctionColumn;
        private System.Windows.Forms.DataGridViewImageColumn IntegrationInfoColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn IntegrationValueColumn;
        private System.Windows.Forms.DataGridViewImageColumn IntegrationDeleteColumn;

        /// <summary>
        /// Disposes the designer's component container, then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. The decimal arrays set signed ranges: resolution ±100,000,000 with 2
        /// decimals, intensities ±10,000,000, delay 0 to 1,000,000, wavelength 0 to 5000 (the
        /// constructor narrows this when a DAD exists), and levels 1 to 30, which raises
        /// OnConcentrationLevelsChanged. The grid edits on enter and forbids keyboard row deletion,
        /// so rows are removed only through the trash column. Its CellParsing, CellEndEdit, mouse,
        /// click, RowsAdded, Validated and Paint events are wired to the handlers below.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LorsaRia.ChannelProperties));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.lblResolution = new System.Windows.Forms.Label();
            this.NormalisationCB = new System.Windows.Forms.CheckBox();
            this.lblMaxIntensity = new System.Windows.Forms.Label();
            this.lblMinIntensity = new System.Windows.Forms.Label();
            this.lblWave = new System.Windows.Forms.Label();
            this.lblDelayTime = new System.Windows.Forms.Label();
            this.lblCalTyp = new System.Windows.Forms.Label();
            this.lblColumnsDeathtime = new System.Windows.Forms.Label();
            this.lblColumnLength = new System.Windows.Forms.Label();
            this.lblCalcUnits = new System.Windows.Forms.Label();
            this.buttonShowMultiCal = new System.Windows.Forms.Button();
            this.lblNumOfLevel = new System.Windows.Forms.Label();
            this.cbRelWndUpdate = new System.Windows.Forms.CheckBox();
            this.lblMinimumAreaHeight = new System.Windows.Forms.Label();
            this.txtCalculatipnUnits = new System.Windows.Forms.TextBox();
            this.AcquisitionLBL = new System.Windows.Forms.Label();
            this.TypeCB = new System.Windows.Forms.ComboBox();
            this.IntegrationLBL = new System.Windows.Forms.Label();
            this.TypeLBL = new System.Windows.Forms.Label();
            this.CalculationLBL = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.CalculationBaseCB = new System.Windows.Forms.ComboBox();
            this.CalculationMethodCB = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.DADPanel = new System.Windows.Forms.Panel();
            this.ResolutionNUD = new DoubleBufferedNumericUpDown();
            this.WaveLengthNUD = new DoubleBufferedNumericUpDown();
            this.AcquisitionParameter = new System.Windows.Forms.Panel();
            this.MaxIntensityNUD = new DoubleBufferedNumericUpDown();
            this.MinIntensityNUD = new DoubleBufferedNumericUpDown();
            this.DelayTimeNUD = new DoubleBufferedNumericUpDown();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.IntegrationGrid = new DoubleBufferedDataGridView();
            this.ColumnDeadTime = new DoubleBufferedNumericUpDown();
            this.ColumnLengthNUD = new DoubleBufferedNumericUpDown();
            this.MinimumAreaHeightNUD = new DoubleBufferedNumericUpDown();
            this.LevelsNUD = new DoubleBufferedNumericUpDown();
            this.IntegrationTimeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IntegrationFunctionColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.IntegrationInfoColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.IntegrationValueColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IntegrationDeleteColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.DADPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ResolutionNUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WaveLengthNUD)).BeginInit();
            this.AcquisitionParameter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MaxIntensityNUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MinIntensityNUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DelayTimeNUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.IntegrationGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ColumnDeadTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ColumnLengthNUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MinimumAreaHeightNUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LevelsNUD)).BeginInit();
            this.SuspendLayout();
            // 
            // lblResolution
            // 
            this.lblResolution.AccessibleDescription = null;
            this.lblResolution.AccessibleName = null;
            resources.ApplyResources(this.lblResolution, "lblResolution");
            this.lblResolution.Font = null;
            this.lblResolution.ForeColor = System.Drawing.Color.Black;
            this.lblResolution.Name = "lblResolution";
            // 
            // NormalisationCB
            // 
            this.NormalisationCB.AccessibleDescription = null;
            this.NormalisationCB.AccessibleName = null;
            resources.ApplyResources(this.NormalisationCB, "NormalisationCB");
            this.NormalisationCB.BackgroundImage = null;
            this.NormalisationCB.Checked = true;
            this.NormalisationCB.CheckState = System.Windows.Forms.CheckState.Checked;
            this.NormalisationCB.Font = null;
            this.NormalisationCB.ForeColor = System.Drawing.Color.Black;
            this.NormalisationCB.Name = "NormalisationCB";
            this.NormalisationCB.UseVisualStyleBackColor = true;
            // 
            // lblMaxIntensity
            // 
            this.lblMaxIntensity.AccessibleDescription = null;
            this.lblMaxIntensity.AccessibleName = null;
            resources.ApplyResources(this.lblMaxIntensity, "lblMaxIntensity");
            this.lblMaxIntensity.Font = null;
            this.lblMaxIntensity.ForeColor = System.Drawing.Color.Black;
            this.lblMaxIntensity.Name = "lblMaxIntensity";
            // 
            // lblMinIntensity
            // 
            this.lblMinIntensity.AccessibleDescription = null;
            this.lblMinIntensity.AccessibleName = null;
            resources.ApplyResources(this.lblMinIntensity, "lblMinIntensity");
            this.lblMinIntensity.Font = null;
            this.lblMinIntensity.ForeColor = System.Drawing.Color.Black;
            this.lblMinIntensity.Name = "lblMinIntensity";
            // 
            // lblWave
            // 
            this.lblWave.AccessibleDescription = null;
            this.lblWave.AccessibleName = null;
            resources.ApplyResources(this.lblWave, "lblWave");
            this.lblWave.Font = null;
            this.lblWave.ForeColor = System.Drawing.Color.Black;
            this.lblWave.Name = "lblWave";
            // 
            // lblDelayTime
            // 
            this.lblDelayTime.AccessibleDescription = null;
            this.lblDelayTime.AccessibleName = null;
            resources.ApplyResources(this.lblDelayTime, "lblDelayTime");
            this.lblDelayTime.Font = null;
            this.lblDelayTime.ForeColor = System.Drawing.Color.Black;
            this.lblDelayTime.Name = "lblDelayTime";
            // 
            // lblCalTyp
            // 
            this.lblCalTyp.AccessibleDescription = null;
            this.lblCalTyp.AccessibleName = null;
            resources.ApplyResources(this.lblCalTyp, "lblCalTyp");
            this.lblCalTyp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(201)))), ((int)(((byte)(255)))));
            this.lblCalTyp.Font = null;
            this.lblCalTyp.Name = "lblCalTyp";
            // 
            // lblColumnsDeathtime
            // 
            this.lblColumnsDeathtime.AccessibleDescription = null;
            this.lblColumnsDeathtime.AccessibleName = null;
            resources.ApplyResources(this.lblColumnsDeathtime, "lblColumnsDeathtime");
            this.lblColumnsDeathtime.Font = null;
            this.lblColumnsDeathtime.Name = "lblColumnsDeathtime";
            // 
            // lblColumnLength
            // 
            this.lblColumnLength.AccessibleDescription = null;
            this.lblColumnLength.AccessibleName = null;
            resources.ApplyResources(this.lblColumnLength, "lblColumnLength");
            this.lblColumnLength.Font = null;
            this.lblColumnLength.Name = "lblColumnLength";
            // 
            // lblCalcUnits
            // 
            this.lblCalcUnits.AccessibleDescription = null;
            this.lblCalcUnits.AccessibleName = null;
            resources.ApplyResources(this.lblCalcUnits, "lblCalcUnits");
            this.lblCalcUnits.Font = null;
            this.lblCalcUnits.Name = "lblCalcUnits";
            // 
            // buttonShowMultiCal
            // 
            this.buttonShowMultiCal.AccessibleDescription = null;
            this.buttonShowMultiCal.AccessibleName = null;
            resources.ApplyResources(this.buttonShowMultiCal, "buttonShowMultiCal");
            this.buttonShowMultiCal.BackColor = System.Drawing.Color.White;
            this.buttonShowMultiCal.BackgroundImage = null;
            this.buttonShowMultiCal.Font = null;
            this.buttonShowMultiCal.Name = "buttonShowMultiCal";
            this.buttonShowMultiCal.UseVisualStyleBackColor = false;
            this.buttonShowMultiCal.Click += new System.EventHandler(this.OnShowCalibration);
            // 
            // lblNumOfLevel
            // 
            this.lblNumOfLevel.AccessibleDescription = null;
            this.lblNumOfLevel.AccessibleName = null;
            resources.ApplyResources(this.lblNumOfLevel, "lblNumOfLevel");
            this.lblNumOfLevel.Font = null;
            this.lblNumOfLevel.Name = "lblNumOfLevel";
            // 
            // cbRelWndUpdate
            // 
            this.cbRelWndUpdate.AccessibleDescription = null;
            this.cbRelWndUpdate.AccessibleName = null;
            resources.ApplyResources(this.cbRelWndUpdate, "cbRelWndUpdate");
            this.cbRelWndUpdate.BackgroundImage = null;
            this.cbRelWndUpdate.Font = null;
            this.cbRelWndUpdate.Name = "cbRelWndUpdate";
            this.cbRelWndUpdate.UseVisualStyleBackColor = true;
            // 
            // lblMinimumAreaHeight
            // 
            this.lblMinimumAreaHeight.AccessibleDescription = null;
            this.lblMinimumAreaHeight.AccessibleName = null;
            resources.ApplyResources(this.lblMinimumAreaHeight, "lblMinimumAreaHeight");
            this.lblMinimumAreaHeight.Font = null;
            this.lblMinimumAreaHeight.Name = "lblMinimumAreaHeight";
            // 
            // txtCalculatipnUnits
            // 
            this.txtCalculatipnUnits.AccessibleDescription = null;
            this.txtCalculatipnUnits.AccessibleName = null;
            resources.ApplyResources(this.txtCalculatipnUnits, "txtCalculatipnUnits");
            this.txtCalculatipnUnits.BackgroundImage = null;
            this.txtCalculatipnUnits.Font = null;
            this.txtCalculatipnUnits.Name = "txtCalculatipnUnits";
            // 
            // AcquisitionLBL
            // 
            this.AcquisitionLBL.AccessibleDescription = null;
            this.AcquisitionLBL.AccessibleName = null;
            resources.ApplyResources(this.AcquisitionLBL, "AcquisitionLBL");
            this.AcquisitionLBL.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(111)))), ((int)(((byte)(179)))));
            this.AcquisitionLBL.Name = "AcquisitionLBL";
            // 
            // TypeCB
            // 
            this.TypeCB.AccessibleDescription = null;
            this.TypeCB.AccessibleName = null;
            resources.ApplyResources(this.TypeCB, "TypeCB");
            this.TypeCB.BackgroundImage = null;
            this.TypeCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.TypeCB.Font = null;
            this.TypeCB.FormattingEnabled = true;
            this.TypeCB.Name = "TypeCB";
            this.TypeCB.SelectedIndexChanged += new System.EventHandler(this.OnChannelTypeChanged);
            // 
            // IntegrationLBL
            // 
            this.IntegrationLBL.AccessibleDescription = null;
            this.IntegrationLBL.AccessibleName = null;
            resources.ApplyResources(this.IntegrationLBL, "IntegrationLBL");
            this.IntegrationLBL.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(111)))), ((int)(((byte)(179)))));
            this.IntegrationLBL.Name = "IntegrationLBL";
            // 
            // TypeLBL
            // 
            this.TypeLBL.AccessibleDescription = null;
            this.TypeLBL.AccessibleName = null;
            resources.ApplyResources(this.TypeLBL, "TypeLBL");
            this.TypeLBL.Font = null;
            this.TypeLBL.Name = "TypeLBL";
            // 
            // CalculationLBL
            // 
            this.CalculationLBL.AccessibleDescription = null;
            this.CalculationLBL.AccessibleName = null;
            resources.ApplyResources(this.CalculationLBL, "CalculationLBL");
            this.CalculationLBL.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(111)))), ((int)(((byte)(179)))));
            this.CalculationLBL.Name = "CalculationLBL";
            // 
            // label4
            // 
            this.label4.AccessibleDescription = null;
            this.label4.AccessibleName = null;
            resources.ApplyResources(this.label4, "label4");
            this.label4.Font = null;
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Name = "label4";
            // 
            // CalculationBaseCB
            // 
            this.CalculationBaseCB.AccessibleDescription = null;
            this.CalculationBaseCB.AccessibleName = null;
            resources.ApplyResources(this.CalculationBaseCB, "CalculationBaseCB");
            this.CalculationBaseCB.BackgroundImage = null;
            this.CalculationBaseCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CalculationBaseCB.Font = null;
            this.CalculationBaseCB.FormattingEnabled = true;
            this.CalculationBaseCB.Name = "CalculationBaseCB";
            // 
            // CalculationMethodCB
            // 
            this.CalculationMethodCB.AccessibleDescription = null;
            this.CalculationMethodCB.AccessibleName = null;
            resources.ApplyResources(this.CalculationMethodCB, "CalculationMethodCB");
            this.CalculationMethodCB.BackgroundImage = null;
            this.CalculationMethodCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CalculationMethodCB.Font = null;
            this.CalculationMethodCB.FormattingEnabled = true;
            this.CalculationMethodCB.Name = "CalculationMethodCB";
            this.CalculationMethodCB.SelectedIndexChanged += new System.EventHandler(this.OnCalculationMethodChanged);
            // 
            // label5
            // 
            this.label5.AccessibleDescription = null;
            this.label5.AccessibleName = null;
            resources.ApplyResources(this.label5, "label5");
            this.label5.Font = null;
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Name = "label5";
            // 
            // DADPanel
            // 
            this.DADPanel.AccessibleDescription = null;
            this.DADPanel.AccessibleName = null;
            resources.ApplyResources(this.DADPanel, "DADPanel");
            this.DADPanel.BackgroundImage = null;
            this.DADPanel.Controls.Add(this.ResolutionNUD);
            this.DADPanel.Controls.Add(this.WaveLengthNUD);
            this.DADPanel.Controls.Add(this.lblResolution);
            this.DADPanel.Controls.Add(this.lblWave);
            this.DADPanel.Font = null;
            this.DADPanel.Name = "DADPanel";
            // 
            // ResolutionNUD
            // 
            this.ResolutionNUD.AccessibleDescription = null;
            this.ResolutionNUD.AccessibleName = null;
            resources.ApplyResources(this.ResolutionNUD, "ResolutionNUD");
            this.ResolutionNUD.DecimalPlaces = 2;
            this.ResolutionNUD.Font = null;
            this.ResolutionNUD.Maximum = new decimal(new int[] {
        100000000,
        0,
        0,
        0});
            this.ResolutionNUD.Minimum = new decimal(new int[] {
        100000000,
        0,
        0,
        -2147483648});
            this.ResolutionNUD.Name = "ResolutionNUD";
            // 
            // WaveLengthNUD
            // 
            this.WaveLengthNUD.AccessibleDescription = null;
            this.WaveLengthNUD.AccessibleName = null;
            resources.ApplyResources(this.WaveLengthNUD, "WaveLengthNUD");
            this.WaveLengthNUD.Font = null;
            this.WaveLengthNUD.Maximum = new decimal(new int[] {
        5000,
        0,
        0,
        0});
            this.WaveLengthNUD.Name = "WaveLengthNUD";
            // 
            // AcquisitionParameter
            // 
            this.AcquisitionParameter.AccessibleDescription = null;
            this.AcquisitionParameter.AccessibleName = null;
            resources.ApplyResources(this.AcquisitionParameter, "AcquisitionParameter");
            this.AcquisitionParameter.BackgroundImage = null;
            this.AcquisitionParameter.Controls.Add(this.DADPanel);
            this.AcquisitionParameter.Controls.Add(this.MaxIntensityNUD);
            this.AcquisitionParameter.Controls.Add(this.MinIntensityNUD);
            this.AcquisitionParameter.Controls.Add(this.DelayTimeNUD);
            this.AcquisitionParameter.Controls.Add(this.NormalisationCB);
            this.AcquisitionParameter.Controls.Add(this.lblMaxIntensity);
            this.AcquisitionParameter.Controls.Add(this.lblMinIntensity);
            this.AcquisitionParameter.Controls.Add(this.lblDelayTime);
            this.AcquisitionParameter.Font = null;
            this.AcquisitionParameter.Name = "AcquisitionParameter";
            // 
            // MaxIntensityNUD
            // 
            this.MaxIntensityNUD.AccessibleDescription = null;
            this.MaxIntensityNUD.AccessibleName = null;
            resources.ApplyResources(this.MaxIntensityNUD, "MaxIntensityNUD");
            this.MaxIntensityNUD.DecimalPlaces = 2;
            this.MaxIntensityNUD.Font = null;
            this.MaxIntensityNUD.Maximum = new decimal(new int[] {
        10000000,
        0,
        0,
        0});
            this.MaxIntensityNUD.Minimum = new decimal(new int[] {
        10000000,
        0,
        0,
        -2147483648});
            this.MaxIntensityNUD.Name = "MaxIntensityNUD";
            // 
            // MinIntensityNUD
            // 
            this.MinIntensityNUD.AccessibleDescription = null;
            this.MinIntensityNUD.AccessibleName = null;
            resources.ApplyResources(this.MinIntensityNUD, "MinIntensityNUD");
            this.MinIntensityNUD.DecimalPlaces = 2;
            this.MinIntensityNUD.Font = null;
            this.MinIntensityNUD.Maximum = new decimal(new int[] {
        10000000,
        0,
        0,
        0});
            this.MinIntensityNUD.Minimum = new decimal(new int[] {
        10000000,
        0,
        0,
        -2147483648});
            this.MinIntensityNUD.Name = "MinIntensityNUD";
            // 
            // DelayTimeNUD
            // 
            this.DelayTimeNUD.AccessibleDescription = null;
            this.DelayTimeNUD.AccessibleName = null;
            resources.ApplyResources(this.DelayTimeNUD, "DelayTimeNUD");
            this.DelayTimeNUD.DecimalPlaces = 2;
            this.DelayTimeNUD.Font = null;
            this.DelayTimeNUD.Maximum = new decimal(new int[] {
        1000000,
        0,
        0,
        0});
            this.DelayTimeNUD.Name = "DelayTimeNUD";
            // 
            // pictureBox1
            // 
            this.pictureBox1.AccessibleDescription = null;
            this.pictureBox1.AccessibleName = null;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.BackgroundImage = null;
            this.pictureBox1.Font = null;
            this.pictureBox1.Image = global::LorsaRia.Bitmaps.CalibrationFrame;
            this.pictureBox1.ImageLocation = null;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // IntegrationGrid
            // 
            this.IntegrationGrid.AccessibleDescription = null;
            this.IntegrationGrid.AccessibleName = null;
            this.IntegrationGrid.AllowUserToDeleteRows = false;
            this.IntegrationGrid.AllowUserToResizeColumns = false;
            this.IntegrationGrid.AllowUserToResizeRows = false;
            resources.ApplyResources(this.IntegrationGrid, "IntegrationGrid");
            this.IntegrationGrid.BackgroundImage = null;
            this.IntegrationGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.IntegrationGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.IntegrationTimeColumn,
            this.IntegrationFunctionColumn,
            this.IntegrationInfoColumn,
            this.IntegrationValueColumn,
            this.IntegrationDeleteColumn});
            this.IntegrationGrid.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.IntegrationGrid.Font = null;
            this.IntegrationGrid.Name = "IntegrationGrid";
            this.IntegrationGrid.RowHeadersVisible = false;
            this.IntegrationGrid.RowTemplate.Height = 20;
            this.IntegrationGrid.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnIntegrationCellValueChanged);
            this.IntegrationGrid.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnIntegrationGridCellMouseLeave);
            this.IntegrationGrid.Validated += new System.EventHandler(this.OnValidated);
            this.IntegrationGrid.CellParsing += new System.Windows.Forms.DataGridViewCellParsingEventHandler(this.OnIntegrationGridParsing);
            this.IntegrationGrid.RowLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnRowLeave);
            this.IntegrationGrid.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.OnRowsAdded);
            this.IntegrationGrid.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnIntegrationGridCellMouseEnter);
            this.IntegrationGrid.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnIntegrationGridCellEndEdit);
            this.IntegrationGrid.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnIntegrationGridCellClicked);
            this.IntegrationGrid.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaintIntegrationGrid);
            // 
            // ColumnDeadTime
            // 
            this.ColumnDeadTime.AccessibleDescription = null;
            this.ColumnDeadTime.AccessibleName = null;
            resources.ApplyResources(this.ColumnDeadTime, "ColumnDeadTime");
            this.ColumnDeadTime.DecimalPlaces = 4;
            this.ColumnDeadTime.Font = null;
            this.ColumnDeadTime.Maximum = new decimal(new int[] {
        1000000,
        0,
        0,
        0});
            this.ColumnDeadTime.Minimum = new decimal(new int[] {
        1000000,
        0,
        0,
        -2147483648});
            this.ColumnDeadTime.Name = "ColumnDeadTime";
            this.ColumnDeadTime.Value = new decimal(new int[] {
        1,
        0,
        0,
        0});
            // 
            // ColumnLengthNUD
            // 
            this.ColumnLengthNUD.AccessibleDescription = null;
            this.ColumnLengthNUD.AccessibleName = null;
            resources.ApplyResources(this.ColumnLengthNUD, "ColumnLengthNUD");
            this.ColumnLengthNUD.DecimalPlaces = 2;
            this.ColumnLengthNUD.Font = null;
            this.ColumnLengthNUD.Maximum = new decimal(new int[] {
        1000000,
        0,
        0,
        0});
            this.ColumnLengthNUD.Name = "ColumnLengthNUD";
            this.ColumnLengthNUD.Value = new decimal(new int[] {
        125,
        0,
        0,
        0});
            // 
            // MinimumAreaHeightNUD
            // 
            this.MinimumAreaHeightNUD.AccessibleDescription = null;
            this.MinimumAreaHeightNUD.AccessibleName = null;
            resources.ApplyResources(this.MinimumAreaHeightNUD, "MinimumAreaHeightNUD");
            this.MinimumAreaHeightNUD.Font = null;
            this.MinimumAreaHeightNUD.Maximum = new decimal(new int[] {
        100000000,
        0,
        0,
        0});
            this.MinimumAreaHeightNUD.Minimum = new decimal(new int[] {
        100000000,
        0,
        0,
        -2147483648});
            this.MinimumAreaHeightNUD.Name = "MinimumAreaHeightNUD";
            this.MinimumAreaHeightNUD.Value = new decimal(new int[] {
        10,
        0,
        0,
        0});
            // 
            // LevelsNUD
            // 
            this.LevelsNUD.AccessibleDescription = null;
            this.LevelsNUD.AccessibleName = null;
            resources.ApplyResources(this.LevelsNUD, "LevelsNUD");
            this.LevelsNUD.BackColor = System.Drawing.Color.Khaki;
            this.LevelsNUD.Font = null;
            this.LevelsNUD.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.LevelsNUD.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.LevelsNUD.Name = "LevelsNUD";
            this.LevelsNUD.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.LevelsNUD.ValueChanged += new System.EventHandler(this.OnConcentrationLevelsChanged);
            // 
            // IntegrationTimeColumn
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.Format = "N3";
            this.IntegrationTimeColumn.DefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.IntegrationTimeColumn, "IntegrationTimeColumn");
            this.IntegrationTimeColumn.Name = "IntegrationTimeColumn";
            this.IntegrationTimeColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // IntegrationFunctionColumn
            // 
            this.IntegrationFunctionColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.IntegrationFunctionColumn, "IntegrationFunctionColumn");
            this.IntegrationFunctionColumn.Name = "IntegrationFunctionColumn";
            // 
            // IntegrationInfoColumn
            // 
            resources.ApplyResources(this.IntegrationInfoColumn, "IntegrationInfoColumn");
            this.IntegrationInfoColumn.Name = "IntegrationInfoColumn";
            // 
            // IntegrationValueColumn
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.IntegrationValueColumn.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.IntegrationValueColumn, "IntegrationValueColumn");
            this.IntegrationValueColumn.Name = "IntegrationValueColumn";
            this.IntegrationValueColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // IntegrationDeleteColumn
            // 
            resources.ApplyResources(this.IntegrationDeleteColumn, "IntegrationDeleteColumn");
            this.IntegrationDeleteColumn.Image = global::LorsaRia.Bitmaps.Trash16;
            this.IntegrationDeleteColumn.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
            this.IntegrationDeleteColumn.Name = "IntegrationDeleteColumn";
            this.IntegrationDeleteColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // $this
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = null;
            this.Controls.Add(this.lblCalTyp);
            this.Controls.Add(this.buttonShowMultiCal);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.AcquisitionParameter);
            this.Controls.Add(this.IntegrationGrid);
            this.Controls.Add(this.ColumnDeadTime);
            this.Controls.Add(this.ColumnLengthNUD);
            this.Controls.Add(this.MinimumAreaHeightNUD);
            this.Controls.Add(this.CalculationMethodCB);
            this.Controls.Add(this.lblColumnsDeathtime);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.CalculationBaseCB);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.lblColumnLength);
            this.Controls.Add(this.CalculationLBL);
            this.Controls.Add(this.TypeLBL);
            this.Controls.Add(this.IntegrationLBL);
            this.Controls.Add(this.TypeCB);
            this.Controls.Add(this.AcquisitionLBL);
            this.Controls.Add(this.lblCalcUnits);
            this.Controls.Add(this.lblNumOfLevel);
            this.Controls.Add(this.cbRelWndUpdate);
            this.Controls.Add(this.LevelsNUD);
            this.Controls.Add(this.lblMinimumAreaHeight);
            this.Controls.Add(this.txtCalculatipnUnits);
            this.DoubleBuffered = true;
            this.Font = null;
            this.Name = "ChannelProperties";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaint);
            this.DADPanel.ResumeLayout(false);
            this.DADPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ResolutionNUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WaveLengthNUD)).EndInit();
            this.AcquisitionParameter.ResumeLayout(false);
            this.AcquisitionParameter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MaxIntensityNUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MinIntensityNUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DelayTimeNUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.IntegrationGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ColumnDeadTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ColumnLengthNUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MinimumAreaHeightNUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LevelsNUD)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Raised once for every grid cell that passes through OnIntegrationGridParsing, including
        /// a failed parse that was reset to 0.
        /// </summary>
        public event EventHandler IntegrationParameterEdited;

        #region Constructor

        /// <summary>
        /// Order matters here. The controls must exist before the help popups attach to their
        /// parents, _Instrument must be set before SetupComboBoxValues checks for a DAD, and the
        /// function column's items must be filled before rows carrying those strings are added.
        /// </summary>
        public ChannelProperties(RALRONEX.ConfigFileReader Instrument, PeakTablePage PeakTable, int Channel)
        {
            InitializeComponent();
            // Hooks the grid up to RALRONEX's cell-parsing helper as soon as the grid exists and
            // before any rows are added.
            RALRONEX.MonoCellParsing.Raise(IntegrationGrid);
            _PeakTable = PeakTable;
            _Instrument = Instrument;
            _LoggedUser = new ChromUser();
            _nMyChannel = Channel;
            _MoveOverHelps = new List<Control>();
            _DeleteToolTip = new System.Windows.Forms.ToolTip();

            // Pushes the designer's initial level count of 1 to the peak table. LevelsNUD's
            // ValueChanged handler keeps it in step from here on.
            _PeakTable.ConcentrationLevels = (int)LevelsNUD.Value;
            // Selecting index 0 of TypeCB inside this call runs OnChannelTypeChanged with the
            // "nothing" type. That disables the acquisition panel and the grid, but the
            // SetReprocessView(false, false) call that follows sets both back to enabled.
            SetupComboBoxValues();
            DisplayInfoRowItems();
            CreateInfoForm();
            _bCalibration = 0;
            _LoadedMethod = null;

            // With a DAD, the wavelength range comes from the device and the resolution floor is
            // the device's resolution. Without one, the whole DAD panel is hidden.
            if (_Instrument.GetDAD() != null)
            {
                WaveLengthNUD.Minimum = (decimal)_Instrument.GetDAD().fWaveMin;
                WaveLengthNUD.Maximum = (decimal)_Instrument.GetDAD().fWaveMax;
                ResolutionNUD.Minimum = (decimal)_Instrument.GetDAD().dResolution;
            }
            else
                DADPanel.Hide();

            // set defaults
            if (_Instrument.GetADC() != null)
            {
                // A direct Value assignment throws if the device limit lies outside the designer
                // range of ±10,000,000. SetNumericValue clamps instead.
                MinIntensityNUD.Value = (decimal)_Instrument.GetADC().fMin;
                MaxIntensityNUD.Value = (decimal)_Instrument.GetADC().fMax;
                // Seeds four default events at time 0, taken from the ADC's settings. An ADC takes
                // precedence over a DAD, and with neither device present the grid keeps no seeded
                // rows.
                IntegrationGrid.Rows.Clear();
                IntegrationGrid.Rows.Add(0f, FunctionIntToFunctionString(SolbeVo.Method.Integration.SLOPESENSITIVITY), null, (float)Instrument.GetADC().nSlopesens);
                IntegrationGrid.Rows.Add(0f, FunctionIntToFunctionString(SolbeVo.Method.Integration.SKIMRATIO), null, (float)Instrument.GetADC().nSkimratio);
                IntegrationGrid.Rows.Add(0f, FunctionIntToFunctionString(SolbeVo.Method.Integration.MAXBASELINELEVEL), null, (float)Instrument.GetADC().nMaxbase);
                IntegrationGrid.Rows.Add(0f, FunctionIntToFunctionString(SolbeVo.Method.Integration.PEAKPARAMETER), null, (float)Instrument.GetADC().nFilter);
            }
            else if (_Instrument.GetDAD() != null)
            {
                // Only reached when there is no ADC. The DAD's own limits and integration settings
                // become the defaults.
                MinIntensityNUD.Value = (decimal)_Instrument.GetDAD().nMin;
                MaxIntensityNUD.Value = (decimal)_Instrument.GetDAD().nMax;
                IntegrationGrid.Rows.Clear();
                IntegrationGrid.Rows.Add(0f, FunctionIntToFunctionString(SolbeVo.Method.Integration.SLOPESENSITIVITY), null, (float)Instrument.GetDAD().nSlopesens);
                IntegrationGrid.Rows.Add(0f, FunctionIntToFunctionString(SolbeVo.Method.Integration.SKIMRATIO), null, (float)Instrument.GetDAD().nSkimratio);
                IntegrationGrid.Rows.Add(0f, FunctionIntToFunctionString(SolbeVo.Method.Integration.MAXBASELINELEVEL), null, (float)Instrument.GetDAD().nMaxbase);
                IntegrationGrid.Rows.Add(0f, FunctionIntToFunctionString(SolbeVo.Method.Integration.PEAKPARAMETER), null, (float)Instrument.GetDAD().nFilter);
            }

            // Must run after the controls are parented, because each help popup is added to its
            // target control's Parent.
            SetUpHelp();

        }

        #endregion

        #region Helpfunctions

        /// <summary>
        /// Creates a hidden one-entry help popup 5 px to the right of c, vertically centered on it.
        /// For example, with c.Top=40, c.Height=20 and a popup height of 10, the popup's Y is
        /// 40+10-5=45. It is added to c's parent, not to this control, so it moves with c's
        /// container.
        /// </summary>
        private void AddToolTipHelp(Control c, string text, string caption)
        {
            HelpControl helpControl = new HelpControl();
            helpControl.AddToolStrip(caption, text);

            _MoveOverHelps.Add(helpControl);
            helpControl.Location = new Point(c.Right + 5, c.Top + c.Height / 2 - helpControl.Height / 2);
            c.Parent.Controls.Add(helpControl);
            helpControl.BringToFront();
            helpControl.Hide();
        }

        /// <summary>
        /// Two-entry variant. IDCallback returns the ID currently selected in the related combo
        /// box, so the popup can relate its entries to the current choice.
        /// </summary>
        private void AddToolTipHelp(Control c,
            string text1, string caption1,
            string text2, string caption2,
            HelpControl.ResolveHelp IDCallback)
        {
            HelpControl helpControl = new HelpControl();
            helpControl.AddToolStrip(caption1, text1);
            helpControl.AddToolStrip(caption2, text2);
            helpControl.OnResolveHelp += IDCallback;

            _MoveOverHelps.Add(helpControl);
            helpControl.Location = new Point(c.Right + 5, c.Top + c.Height / 2 - helpControl.Height / 2);
            c.Parent.Controls.Add(helpControl);
            helpControl.BringToFront();
            helpControl.Hide();

        }

        /// <summary>
        /// Four-entry variant used for the calculation method box, one entry for each method
        /// offered in SetupComboBoxValues.
        /// </summary>
        private void AddToolTipHelp(Control c,
            string text1, string caption1,
            string text2, string caption2,
            string text3, string caption3,
            string text4, string caption4,
            HelpControl.ResolveHelp IDCallback)
        {
            HelpControl helpControl = new HelpControl();
            helpControl.AddToolStrip(caption1, text1);
            helpControl.AddToolStrip(caption2, text2);
            helpControl.AddToolStrip(caption3, text3);
            helpControl.AddToolStrip(caption4, text4);
            helpControl.OnResolveHelp += IDCallback;

            _MoveOverHelps.Add(helpControl);
            helpControl.Location = new Point(c.Right + 5, c.Top + c.Height / 2 - helpControl.Height / 2);
            c.Parent.Controls.Add(helpControl);
            helpControl.BringToFront();
            helpControl.Hide();
        }

        // will be called from external
        public void ShowInformation(bool bShow)
        {
            for (int i = 0; i < _MoveOverHelps.Count; i++)
            {
                _MoveOverHelps[i].Visible = bShow;
            }
        }

        /// <summary>
        /// Returns the selected calculation base ID, or -1 when nothing is selected.
        /// </summary>
        private int OnResolveAreaSelection(HelpControl sender)
        {
            // find the selected index here
            return GetComboBoxValue(CalculationBaseCB);
        }

        private int OnResolveMethodSelection(HelpControl sender)
        {
            // find the selected index here
            return GetComboBoxValue(CalculationMethodCB);
        }

        /// <summary>
        /// All help texts and captions are resource keys fetched through ResourceControl at
        /// construction, so the language is fixed when the control is built.
        /// </summary>
        private void SetUpHelp()
        {
            #region Parameter

            AddToolTipHelp(DelayTimeNUD, ResourceControl.GetString("HelpDelayTimeText"), ResourceControl.GetString("HelpDelayTimeCaption"));
            AddToolTipHelp(MaxIntensityNUD, ResourceControl.GetString("HelpMaxIntensityText"), ResourceControl.GetString("HelpMaxIntensityCaption"));
            AddToolTipHelp(MinIntensityNUD, ResourceControl.GetString("HelpMinIntensityText"), ResourceControl.GetString("HelpMinIntensityCaption"));
            AddToolTipHelp(WaveLengthNUD, ResourceControl.GetString("HelpWaveText"), ResourceControl.GetString("HelpWaveCaption"));
            AddToolTipHelp(ResolutionNUD, ResourceControl.GetString("HelpResolutionText"), ResourceControl.GetString("HelpResolutionCaption"));
            AddToolTipHelp(NormalisationCB, ResourceControl.GetString("HelpNormalizationText"), ResourceControl.GetString("HelpNormalizationCaption"));

            #endregion

            #region Calculation

            AddToolTipHelp(txtCalculatipnUnits, ResourceControl.GetString("HelpCalcUnitText"), ResourceControl.GetString("HelpCalcUnitCaption"));
            AddToolTipHelp(MinimumAreaHeightNUD, ResourceControl.GetString("HelpMinAreaHeightText"), ResourceControl.GetString("HelpMinAreaHeightCaption"));
            AddToolTipHelp(LevelsNUD, ResourceControl.GetString("HelpConclvlText"), ResourceControl.GetString("HelpConcLvlCaption"));
            AddToolTipHelp(cbRelWndUpdate, ResourceControl.GetString("HelpRelWndUpdateText"), ResourceControl.GetString("HelpRelWndUpdateCaption"));
            AddToolTipHelp(ColumnLengthNUD, ResourceControl.GetString("HelpColumnLengthText"), ResourceControl.GetString("HelpColumnLengthCaption"));
            AddToolTipHelp(ColumnDeadTime, ResourceControl.GetString("HelpColumnDeadtimeText"), ResourceControl.GetString("HelpColumnDeadtimeCaption"));


            // The entries follow the order of CalculationBaseCB's items: area, then height.
            AddToolTipHelp(CalculationBaseCB,
                ResourceControl.GetString("HelpAreaText"), ResourceControl.GetString("HelpAreaCaption"),
                ResourceControl.GetString("HelpHeightText"), ResourceControl.GetString("HelpHeightCaption"),
                OnResolveAreaSelection);

            // The entries follow the order of CalculationMethodCB's items: percent, normalisation,
            // internal standard, external standard.
            AddToolTipHelp(CalculationMethodCB,
                ResourceControl.GetString("HelpCalcMetPercentText"), ResourceControl.GetString("HelpCalcMetPercentCaption"),
                ResourceControl.GetString("HelpCalcMetNormalText"), ResourceControl.GetString("HelpCalcMetNormalCaption"),
                ResourceControl.GetString("HelpCalcMetInternalStdText"), ResourceControl.GetString("HelpCalcMetInternalStdCaption"),
                ResourceControl.GetString("HelpCalcMetExnternalStdText"), ResourceControl.GetString("HelpCalcMetExnternalStdCaption"),
                OnResolveMethodSelection);

            #endregion

        }

        /// <summary>
        /// The "nothing" type disables all acquisition input and the integration grid. Any other
        /// type enables them, and the DAD controls are enabled only for the DAD type. For the A/D
        /// type the DAD panel stays visible but disabled, when it exists.
        /// </summary>
        private void SetChannelTyp(int nChannelTyp)
        {
            if (nChannelTyp == SolbeVo.Method.ChannelConfiguration.NOTHING)
            {
                EnableAquisitionParameter(false);
                return;
            }

            EnableAquisitionParameter(true);

            DADPanel.Enabled = nChannelTyp == SolbeVo.Method.ChannelConfiguration.DAD;
        }

        private void EnableAquisitionParameter(bool bEnabled)
        {
            AcquisitionParameter.Enabled = bEnabled;
            IntegrationGrid.Enabled = bEnabled;
        }

        /// <summary>
        /// Rewrites the info and trash icons in every row, the grid's new-row placeholder included.
        /// OnRowsAdded calls this after each add, so rows added by Rows.Add or by the user always
        /// show both icons.
        /// </summary>
        private void DisplayInfoRowItems()
        {
            for (int i = 0; i < IntegrationGrid.Rows.Count; i++)
            {
                IntegrationGrid[IntegrationInfoColumn.Index, i].Value = Bitmaps.Info16;
                IntegrationGrid[IntegrationDeleteColumn.Index, i].Value = Bitmaps.Trash16;
            }
        }

        private void OnRowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            DisplayInfoRowItems();
        }

        #endregion

        #region Values

        /// <summary>
        /// The Type list always has "nothing" and A/D, and DAD only when the instrument reports a
        /// DAD. Index 0 is selected in each box, so GetComboBoxValue returns a real ID from the
        /// start.
        /// </summary>
        private void SetupComboBoxValues()
        {
            // Type
            TypeCB.Items.Add(new IDComboBoxItem(SolbeVo.Method.ChannelConfiguration.NOTHING, ResourceControl.GetString("ChannelTypNone")));
            TypeCB.Items.Add(new IDComboBoxItem(SolbeVo.Method.ChannelConfiguration.ADCONVERTER, ResourceControl.GetString("ChannelTypAD")));
            if (_Instrument.GetDAD() != null)
                TypeCB.Items.Add(new IDComboBoxItem(SolbeVo.Method.ChannelConfiguration.DAD, ResourceControl.GetString("ChannelTypDAD")));
            TypeCB.SelectedIndex = 0;

            // Calculation
            CalculationBaseCB.Items.Add(new IDComboBoxItem(SolbeVo.Method.Calculation.AREA, ResourceControl.GetString("CalculationBaseArea")));
            CalculationBaseCB.Items.Add(new IDComboBoxItem(SolbeVo.Method.Calculation.HEIGHT, ResourceControl.GetString("CalculationBaseHeight")));
            CalculationBaseCB.SelectedIndex = 0;

            CalculationMethodCB.Items.Add(new IDComboBoxItem(SolbeVo.Method.Calculation.PERCENT, ResourceControl.GetString("CalculationMethodPercent")));
            CalculationMethodCB.Items.Add(new IDComboBoxItem(SolbeVo.Method.Calculation.NORMALISATION, ResourceControl.GetString("CalculationMethodNorm")));
            CalculationMethodCB.Items.Add(new IDComboBoxItem(SolbeVo.Method.Calculation.INTERNAL_STANDARD, ResourceControl.GetString("CalculationMethodIS")));
            CalculationMethodCB.Items.Add(new IDComboBoxItem(SolbeVo.Method.Calculation.EXTERNAL_STANDARD, ResourceControl.GetString("CalculationMethodES")));
            CalculationMethodCB.SelectedIndex = 0;

            // Integration function
            IntegrationFunctionColumn.Items.Add(FunctionIntToFunctionString(SolbeVo.Method.Integration.SLOPESENSITIVITY));
            IntegrationFunctionColumn.Items.Add(FunctionIntToFunctionString(SolbeVo.Method.Integration.MAXBASELINELEVEL));
            IntegrationFunctionColumn.Items.Add(FunctionIntToFunctionString(SolbeVo.Method.Integration.SKIMRATIO));
            IntegrationFunctionColumn.Items.Add(FunctionIntToFunctionString(SolbeVo.Method.Integration.VALLEYVALLEY));
            IntegrationFunctionColumn.Items.Add(FunctionIntToFunctionString(SolbeVo.Method.Integration.HORIZONTAL));
            IntegrationFunctionColumn.Items.Add(FunctionIntToFunctionString(SolbeVo.Method.Integration.INTEGRATEINHIBIT));
            IntegrationFunctionColumn.Items.Add(FunctionIntToFunctionString(SolbeVo.Method.Integration.NEGATIVPEAK));
            IntegrationFunctionColumn.Items.Add(FunctionIntToFunctionString(SolbeVo.Method.Integration.PEAKPARAMETER));
            IntegrationFunctionColumn.Items.Add(FunctionIntToFunctionString(SolbeVo.Method.Integration.ZERONOW));
            IntegrationFunctionColumn.Items.Add(FunctionIntToFunctionString(SolbeVo.Method.Integration.REFERENCE_AREA));
        }

        /// <summary>
        /// Converts the text typed into a grid cell into the value that is stored. Time and value
        /// cells become floats, with time clamped to at least 0. A value cell is then clamped to
        /// the range of the row's function. Setting ParsingApplied stops the grid from parsing the
        /// cell again itself.
        /// </summary>
        private void OnIntegrationGridParsing(object sender, DataGridViewCellParsingEventArgs e)
        {
            DataGridViewColumn Column = IntegrationGrid.Columns[e.ColumnIndex];
            string strErrorText = null;

            // A null value, or the cell style's null placeholder, returns without setting
            // ParsingApplied, so the grid handles the cell itself and no edit event is raised.
            if (e.Value == null)
                return;
            if (e.Value == e.InheritedCellStyle.NullValue)
                return;

            // try to parse values
            if (Column == IntegrationTimeColumn || Column == IntegrationValueColumn)
            {
                try
                {
                    // For example, "-2.5" in the time column parses to -2.5 and is stored as 0.
                    // "abc" throws, so the cell becomes 0 and the exception message becomes the
                    // error text.
                    e.Value = float.Parse(e.Value.ToString());
                    if (Column == IntegrationTimeColumn)
                        e.Value = (float)System.Math.Max(0f, (float)e.Value);
                }
                catch (Exception ex)
                {
                    e.Value = 0f;
                    strErrorText = ex.Message;
                }
            }

            // Choosing a function fills any empty time or value cell of that row with 0, so a new
            // row becomes complete enough for the ChannelConfiguration getter to read it.
            if (strErrorText == null &&
                Column == IntegrationFunctionColumn)
            {
                // Show default time and value, if unset.
                SetIntegrationRowDefaults(e.RowIndex, 0f, 0f);
            }

            if (strErrorText == null &&
                Column == IntegrationValueColumn) // or, Value has been changed
            {
                try
                {
                    // The row's function name is converted back to its ID. A missing or unknown
                    // name makes the conversion throw, the empty catch swallows it, and the value
                    // keeps its parsed, unclamped number.
                    int nFunction = FunctionStringToFunctionInt((string)IntegrationGrid[IntegrationFunctionColumn.Index, e.RowIndex].Value);
                    if (nFunction == SolbeVo.Method.Integration.SLOPESENSITIVITY)
                    {
                        // Slope sensitivity is kept within 0.001 to 9999. Entering 0 stores 0.001.
                        e.Value = System.Math.Max(0.001f, System.Math.Min(9999f, (float)e.Value));
                    }
                    else if (nFunction == SolbeVo.Method.Integration.MAXBASELINELEVEL)
                    {
                        e.Value = System.Math.Max(0f, System.Math.Min(9999f, (float)e.Value));
                    }
                    else if (nFunction == SolbeVo.Method.Integration.SKIMRATIO)
                    {
                        // Skim ratio is kept within 0 to 20. Entering 35 stores 20.
                        e.Value = System.Math.Max(0f, System.Math.Min(20f, (float)e.Value));
                    }
                    else if (nFunction == SolbeVo.Method.Integration.PEAKPARAMETER)
                    {
                        // Filter factor is kept within 3 to 15. Entering 1 stores 3.
                        e.Value = System.Math.Max(3f, System.Math.Min(15f, (float)e.Value));
                    }
                    else if (nFunction == SolbeVo.Method.Integration.ZERONOW)
                    {
                        // Zero Now ignores the value entered and always stores 0.
                        e.Value = 0f;
                    }
                    else if (nFunction == SolbeVo.Method.Integration.INTEGRATEINHIBIT)
                    {
                        e.Value = System.Math.Max(0f, (float)e.Value);
                    }
                }
                catch (Exception)
                {
                }
            }

            // The error is only recorded here. The red outline and message appear in
            // OnIntegrationGridCellEndEdit, after the edit closes.
            if (strErrorText != null)
            {
                _DisplayError = new PeakTablePage.DataGridViewInputError(
                    IntegrationGrid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true), strErrorText);
            }

            e.ParsingApplied = true;
            if( IntegrationParameterEdited != null )
                IntegrationParameterEdited(this, EventArgs.Empty);
        }

        /// <summary>
        /// Fills only cells that are still null, so values the user already typed are kept when the
        /// function is changed.
        /// </summary>
        private void SetIntegrationRowDefaults(int nRow, float fTimeDefault, float fValueTimeDefault)
        {
            if (IntegrationGrid[IntegrationTimeColumn.Name, nRow].Value == null)
                IntegrationGrid[IntegrationTimeColumn.Name, nRow].Value = fTimeDefault;
            if (IntegrationGrid[IntegrationValueColumn.Name, nRow].Value == null)
                IntegrationGrid[IntegrationValueColumn.Name, nRow].Value = fValueTimeDefault;
        }

        /// <summary>
        /// The inverse of FunctionIntToFunctionString, matching the fixed English names exactly and
        /// case-sensitively. A null or unknown name reaches the throw, and every caller in this
        /// class catches it.
        /// </summary>
        private int FunctionStringToFunctionInt(string Function)
        {
            switch (Function)
            {
                case "Slope Sensitivity": return SolbeVo.Method.Integration.SLOPESENSITIVITY;
                case "Max Baseline Level": return SolbeVo.Method.Integration.MAXBASELINELEVEL;
                case "Skim Ratio": return SolbeVo.Method.Integration.SKIMRATIO;
                case "Valley Valley": return SolbeVo.Method.Integration.VALLEYVALLEY;
                case "Horizontal": return SolbeVo.Method.Integration.HORIZONTAL;
                case "Integrate Inhibit": return SolbeVo.Method.Integration.INTEGRATEINHIBIT;
                case "Negative Peak": return SolbeVo.Method.Integration.NEGATIVPEAK;
                case "Filter Factor": return SolbeVo.Method.Integration.PEAKPARAMETER;
                case "Zero Now": return SolbeVo.Method.Integration.ZERONOW;
                case "Reference Area": return SolbeVo.Method.Integration.REFERENCE_AREA;
            }

            throw new Exception();
        }

        /// <summary>
        /// Public and static so other code can produce the same names the grid uses. Any ID outside
        /// these ten throws.
        /// </summary>
        public static string FunctionIntToFunctionString(int Function)
        {
            if (Function == SolbeVo.Method.Integration.SLOPESENSITIVITY) return "Slope Sensitivity";
            if (Function == SolbeVo.Method.Integration.MAXBASELINELEVEL) return "Max Baseline Level";
            if (Function == SolbeVo.Method.Integration.SKIMRATIO) return "Skim Ratio";
            if (Function == SolbeVo.Method.Integration.VALLEYVALLEY) return "Valley Valley";
            if (Function == SolbeVo.Method.Integration.HORIZONTAL) return "Horizontal";
            if (Function == SolbeVo.Method.Integration.INTEGRATEINHIBIT) return "Integrate Inhibit";
            if (Function == SolbeVo.Method.Integration.NEGATIVPEAK) return "Negative Peak";
            if (Function == SolbeVo.Method.Integration.PEAKPARAMETER) return "Filter Factor";
            if (Function == SolbeVo.Method.Integration.ZERONOW) return "Zero Now";
            if (Function == SolbeVo.Method.Integration.REFERENCE_AREA) return "Reference Area";
            throw new Exception();
        }

        #endregion

        #region Event Handling

        /// <summary>
        /// Draws a separator line to the right of each section heading, at the heading's vertical
        /// middle. The acquisition line stops 30 px before the integration heading, and the other
        /// two run to 30 px from the right edge. Drawing errors are ignored.
        /// </summary>
        private void OnPaint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            try
            {
                // Drawing Seperator lines
                MethodCtrl.DrawSeperator(g, AcquisitionLBL.Top + AcquisitionLBL.Height / 2 + 1, AcquisitionLBL.Right + 3, IntegrationLBL.Left - 30);
                MethodCtrl.DrawSeperator(g, IntegrationLBL.Top + IntegrationLBL.Height / 2 + 1, IntegrationLBL.Right + 3, Width - 30);
                MethodCtrl.DrawSeperator(g, CalculationLBL.Top + CalculationLBL.Height / 2 + 1, CalculationLBL.Right + 3, Width - 30);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Called both for user changes and for changes made by the Calculation setter, so the peak
        /// table always receives the current level count.
        /// </summary>
        private void OnConcentrationLevelsChanged(object sender, EventArgs e)
        {
            // set and update the column width
            _PeakTable.ConcentrationLevels = (int)LevelsNUD.Value;
        }

        /// <summary>
        /// Shows the error recorded by the last parse. It sets Show so the grid paints a red
        /// outline, turns the selection red, opens the error form at the cell's top-right in screen
        /// coordinates, then restores the selection color and clears the error.
        /// </summary>
        private void OnIntegrationGridCellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (_DisplayError != null)
            {
                _DisplayError.Show = true;
                Color c = IntegrationGrid.DefaultCellStyle.SelectionBackColor;
                IntegrationGrid.DefaultCellStyle.SelectionBackColor = Color.Red;
                IntegrationGrid.Invalidate();
                _DisplayError.ShowErrorForm(IntegrationGrid,
                    IntegrationGrid.PointToScreen(
                        new Point(_DisplayError.CellBounds.Right, _DisplayError.CellBounds.Top)));
                IntegrationGrid.DefaultCellStyle.SelectionBackColor = c;
                _DisplayError = null;
                IntegrationGrid.Invalidate();
            }
        }

        /// <summary>
        /// The outline is drawn only while an error exists and Show is set, which is between the
        /// start of CellEndEdit and the moment it clears the error.
        /// </summary>
        private void OnPaintIntegrationGrid(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            if (_DisplayError != null && _DisplayError.Show)
                g.DrawRectangle(Pens.Red, _DisplayError.CellBounds);
        }

        /// <summary>
        /// Every mouse entry commits the current edit first, which runs parsing for an edited cell
        /// before any popup opens.
        /// </summary>
        private void OnIntegrationGridCellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {

            IntegrationGrid.EndEdit();
            if (e.ColumnIndex == IntegrationInfoColumn.Index && e.RowIndex >= 0)
            {
                try
                {
                    // Only the first eight function names have help text. Zero Now and Reference
                    // Area reach the throw, and the catch leaves the popup unshown.
                    int nFunction = FunctionStringToFunctionInt((string)IntegrationGrid[IntegrationFunctionColumn.Index, e.RowIndex].Value);

                    Rectangle r;
                    r = IntegrationGrid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);
                    // The popup opens directly below the hovered cell, converted from grid
                    // coordinates to screen coordinates.
                    _IntegrationFunctionInfo.Location = IntegrationGrid.PointToScreen(
                        new Point(r.Left, r.Bottom));

                    string strInfo;
                    if (nFunction == SolbeVo.Method.Integration.SLOPESENSITIVITY)
                    {
                        strInfo = ResourceControl.GetString("SlopeText");
                    }
                    else if (nFunction == SolbeVo.Method.Integration.MAXBASELINELEVEL)
                    {
                        strInfo = ResourceControl.GetString("MaxBaslineText");
                    }
                    else if (nFunction == SolbeVo.Method.Integration.SKIMRATIO)
                    {
                        strInfo = ResourceControl.GetString("SkimRatioText");
                    }
                    else if (nFunction == SolbeVo.Method.Integration.VALLEYVALLEY)
                    {
                        strInfo = ResourceControl.GetString("ValleyText");
                    }
                    else if (nFunction == SolbeVo.Method.Integration.HORIZONTAL)
                    {
                        strInfo = ResourceControl.GetString("HorizontalText");
                    }
                    else if (nFunction == SolbeVo.Method.Integration.INTEGRATEINHIBIT)
                    {
                        strInfo = ResourceControl.GetString("IntegrateText");
                    }
                    else if (nFunction == SolbeVo.Method.Integration.NEGATIVPEAK)
                    {
                        strInfo = ResourceControl.GetString("NegativePeakText");
                    }
                    else if (nFunction == SolbeVo.Method.Integration.PEAKPARAMETER)
                    {
                        strInfo = ResourceControl.GetString("PeakParameterText");
                    }
                    else
                        throw new Exception();

                    _InfoDisplay.Text = "";

                    // The text is written through the selection: first the function name in bold
                    // with a blank line after it, then the description in the regular style.
                    _InfoDisplay.SelectionFont = new Font("Microsoft Sans Serif", 8, FontStyle.Bold);
                    _InfoDisplay.SelectedText = (string)IntegrationGrid[IntegrationFunctionColumn.Index, e.RowIndex].Value + "\n\n";
                    _InfoDisplay.SelectionFont = new Font("Microsoft Sans Serif", 8, FontStyle.Regular);
                    _InfoDisplay.SelectedText = strInfo;

                    _IntegrationFunctionInfo.Show(this);
                }
                catch (Exception)
                {
                }
            }
            else if (e.ColumnIndex == IntegrationDeleteColumn.Index && e.RowIndex >= 0)
            {
                Rectangle r = IntegrationGrid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);
                // The tooltip is placed relative to this control, so the cell's bottom-right
                // corner is shifted by the grid's offset inside it.
                Point p = new Point(r.Right + IntegrationGrid.Left,
                                    r.Bottom + IntegrationGrid.Top);
                IntegrationGrid[IntegrationDeleteColumn.Index, e.RowIndex].Value = Bitmaps.Trash16Hover;
                _DeleteToolTip.Show(ResourceControl.GetString("Delete"), this, p.X, p.Y);
            }

        }

        /// <summary>
        /// Leaving any info cell hides the popup, including the header row's. Leaving a trash cell
        /// restores the normal icon and hides the delete tooltip.
        /// </summary>
        private void OnIntegrationGridCellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == IntegrationInfoColumn.Index)
            {
                _IntegrationFunctionInfo.Hide();
            }
            else if (e.ColumnIndex == IntegrationDeleteColumn.Index && e.RowIndex >= 0)
            {
                IntegrationGrid[IntegrationDeleteColumn.Index, e.RowIndex].Value = Bitmaps.Trash16;
                _DeleteToolTip.Hide(this);
            }


        }

        /// <summary>
        /// The rich text box sits 1 px inside the black form, so the black shows as a 1 px border.
        /// Manual start position lets the hover handler set Location directly.
        /// </summary>
        private void CreateInfoForm()
        {
            _IntegrationFunctionInfo = new Form();
            _IntegrationFunctionInfo.Size = new Size(300, 150);
            _IntegrationFunctionInfo.StartPosition = FormStartPosition.Manual;
            _IntegrationFunctionInfo.FormBorderStyle = FormBorderStyle.None;
            _IntegrationFunctionInfo.ShowInTaskbar = false;
            _IntegrationFunctionInfo.BackColor = Color.Black;

            _InfoDisplay = new RichTextBox();
            _InfoDisplay.BorderStyle = BorderStyle.None;
            _InfoDisplay.Location = new Point(1, 1);
            _InfoDisplay.Size = new Size(_IntegrationFunctionInfo.Width - 2, _IntegrationFunctionInfo.Height - 2);
            _InfoDisplay.ReadOnly = true;
            _InfoDisplay.BackColor = Color.LightYellow;
            _InfoDisplay.ForeColor = Color.Black;

            _IntegrationFunctionInfo.Controls.Add(_InfoDisplay);
        }

        private void OnRowLeave(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// The row-index checks skip the header row (-1) and the grid's uncommitted new row, which
        /// cannot be removed.
        /// </summary>
        private void OnIntegrationGridCellClicked(object sender, DataGridViewCellEventArgs e)
        {
            // handle Trash columns clicked
            if (e.ColumnIndex == IntegrationDeleteColumn.Index &&
                e.RowIndex < IntegrationGrid.Rows.Count &&
                e.RowIndex >= 0 &&
                !IntegrationGrid.Rows[e.RowIndex].IsNewRow)
            {
                IntegrationGrid.Rows.RemoveAt(e.RowIndex);
            }
        }

        // when channel type is changed
        private void OnChannelTypeChanged(object sender, EventArgs e)
        {
            // The selected item is always an IDComboBoxItem when one is selected. SetReprocessView
            // is applied again afterwards so the reprocess and view-only restrictions still hold
            // after SetChannelTyp changes the enabled states.
            if (TypeCB.SelectedItem is IDComboBoxItem)
            {
                SetChannelTyp((TypeCB.SelectedItem as IDComboBoxItem).ID);
                SetReprocessView(_bReprocessView, _bIsOnlyView);
            }
        }

        #endregion

        #region Access Functions

        /// <summary>
        /// Returns -1 when nothing is selected. The property getters turn -1 into a default ID.
        /// </summary>
        private int GetComboBoxValue(ComboBox box)
        {
            if (box.SelectedItem is IDComboBoxItem)
            {
                return (box.SelectedItem as IDComboBoxItem).ID;
            }

            return -1;
        }

        /// <summary>
        /// If no item has nValue, the selection is left as it was. For example, a DAD type loaded
        /// on an instrument without a DAD leaves TypeCB unchanged.
        /// </summary>
        private void SetComboBoxValue(ComboBox box, int nValue)
        {
            for (int i = 0; i < box.Items.Count; i++)
            {
                if (box.Items[i] is IDComboBoxItem && (box.Items[i] as IDComboBoxItem).ID == nValue)
                {
                    box.SelectedIndex = i;
                    return;
                }
            }
        }

        /// <summary>
        /// Clamps instead of throwing. For example, a wavelength of 6000 against a maximum of 5000
        /// is stored as 5000.
        /// </summary>
        private void SetNumericValue(NumericUpDown NUD, decimal value)
        {
            if (value < NUD.Minimum)
                NUD.Value = NUD.Minimum;
            else if (value > NUD.Maximum)
                NUD.Value = NUD.Maximum;
            else
                NUD.Value = value;
        }

        public SolbeVo.Method.ChannelConfiguration ChannelConfiguration
        {
            // Building the result changes the grid. It commits the pending edit and sorts the rows
            // by time, so the returned events are in ascending time order.
            get
            {
                IntegrationGrid.EndEdit();

                // Sort the integration values
                IntegrationGrid.Sort(IntegrationTimeColumn, System.ComponentModel.ListSortDirection.Ascending);

                SolbeVo.Method.ChannelConfiguration ChannelConfig = new SolbeVo.Method.ChannelConfiguration();

                ChannelConfig.Type = GetComboBoxValue(TypeCB);
                // When nothing is selected, the configuration falls back to the "nothing" channel
                // type.
                if (ChannelConfig.Type < 0)
                    ChannelConfig.Type = SolbeVo.Method.ChannelConfiguration.NOTHING;

                ChannelConfig.Normalization = NormalisationCB.Checked;
                ChannelConfig.DelayTime = (float)DelayTimeNUD.Value;
                ChannelConfig.MinIntensity = (float)MinIntensityNUD.Value;
                ChannelConfig.MaxIntensity = (float)MaxIntensityNUD.Value;
                // The cast to int truncates any fraction. WaveLengthNUD has no decimal places, so
                // normally there is none.
                ChannelConfig.Wave = (int)WaveLengthNUD.Value;
                ChannelConfig.Resulotion = (float)ResolutionNUD.Value;

                ChannelConfig.Integration = new List<SolbeVo.Method.Integration>();

                for (int i = 0; i < IntegrationGrid.Rows.Count; i++)
                {
                    if (!IntegrationGrid.Rows[i].IsNewRow)
                    {
                        try
                        {
                            // A row whose time or value cell is empty or not a float, or whose
                            // function name is unknown, throws during the cast or conversion and
                            // is left out without any message.
                            ChannelConfig.Integration.Add(new SolbeVo.Method.Integration((float)IntegrationGrid[IntegrationTimeColumn.Index, i].Value,
                                FunctionStringToFunctionInt((string)IntegrationGrid[IntegrationFunctionColumn.Index, i].Value),
                                (float)IntegrationGrid[IntegrationValueColumn.Index, i].Value));
                        }
                        catch (Exception)
                        {
                        }
                    }
                }

                return ChannelConfig;
            }
            set
            {
                // Selecting a different type raises OnChannelTypeChanged, which updates the
                // enabled states before the remaining values are loaded.
                SetComboBoxValue(TypeCB, value.Type);
                NormalisationCB.Checked = value.Normalization;
                SetNumericValue(DelayTimeNUD, (decimal)value.DelayTime);
                SetNumericValue(MinIntensityNUD, (decimal)value.MinIntensity);
                SetNumericValue(MaxIntensityNUD, (decimal)value.MaxIntensity);
                SetNumericValue(WaveLengthNUD, (decimal)value.Wave);
                SetNumericValue(ResolutionNUD, (decimal)value.Resulotion);

                // The grid is cleared first, so the loaded list replaces all current rows. Entries
                // with an unknown FunctionTyp are skipped, and every added row gets its icons
                // through OnRowsAdded.
                IntegrationGrid.Rows.Clear();
                if (value.Integration != null)
                {
                    for (int i = 0; i < value.Integration.Count; i++)
                    {
                        try
                        {
                            IntegrationGrid.Rows.Add(value.Integration[i].Time,
                                FunctionIntToFunctionString(value.Integration[i].FunctionTyp),
                                null,
                                value.Integration[i].Value);
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
        }

        public SolbeVo.Method.Calculation Calculation
        {
            // Builds a fresh Calculation from the controls. An empty selection falls back to area
            // and to percent.
            get
            {
                SolbeVo.Method.Calculation Calculation = new SolbeVo.Method.Calculation();
                Calculation.CalcBase = GetComboBoxValue(CalculationBaseCB);
                if (Calculation.CalcBase < 0)
                    Calculation.CalcBase = SolbeVo.Method.Calculation.AREA;

                Calculation.CalcMethod = GetComboBoxValue(CalculationMethodCB);
                if (Calculation.CalcMethod < 0)
                    Calculation.CalcMethod = SolbeVo.Method.Calculation.PERCENT;

                Calculation.CalculationUnits = txtCalculatipnUnits.Text;

                Calculation.MinumumAreaHeight = (float)MinimumAreaHeightNUD.Value;
                Calculation.NumOfConcLevels = (int)LevelsNUD.Value;

                Calculation.RelativeWindowUpate = cbRelWndUpdate.Checked;

                Calculation.ColumnLength = (float)ColumnLengthNUD.Value;
                Calculation.DeadTime = (float)ColumnDeadTime.Value;
                return Calculation;
            }
            set
            {
                // set a flag to prevent messages
                _bIsStoring = true;

                SetComboBoxValue(CalculationBaseCB, value.CalcBase);
                SetComboBoxValue(CalculationMethodCB, value.CalcMethod);
                txtCalculatipnUnits.Text = value.CalculationUnits;
                SetNumericValue(MinimumAreaHeightNUD, (decimal)value.MinumumAreaHeight);
                // A level count outside 1 to 30 is clamped. For example, 0 becomes 1, and the
                // ValueChanged handler then updates the peak table.
                SetNumericValue(LevelsNUD, (decimal)value.NumOfConcLevels);
                cbRelWndUpdate.Checked = value.RelativeWindowUpate;
                SetNumericValue(ColumnLengthNUD, (decimal)value.ColumnLength);
                SetNumericValue(ColumnDeadTime, (decimal)value.DeadTime);

                _bIsStoring = false;
            }
        }

        /// <summary>
        /// The label shows the description text followed by the calibration kind. A byte matching
        /// none of the four kinds leaves only the description.
        /// </summary>
        public void SetCalibration(byte bCalibration)
        {
            _bCalibration = bCalibration;
            lblCalTyp.Text = ResourceControl.GetString("CalibrationTypDescription");
            if (bCalibration == SolbeVo.Method.AutosamplerLine.CALCTYP_NONE)
                lblCalTyp.Text += ResourceControl.GetString("CalibrationTypNone");
            else if (bCalibration == SolbeVo.Method.AutosamplerLine.CALCTYP_ONEPOINT)
                lblCalTyp.Text += ResourceControl.GetString("CalibrationTypOnePoint");
            else if (bCalibration == SolbeVo.Method.AutosamplerLine.CALCTYP_AVERAGE)
                lblCalTyp.Text += ResourceControl.GetString("CalibrationTypAverage");
            else if (bCalibration == SolbeVo.Method.AutosamplerLine.CALCTYP_MULTI)
                lblCalTyp.Text += ResourceControl.GetString("CalibrationTypMulti");
        }

        public string LoadedMethod
        {
            get { return _LoadedMethod; }
            set { _LoadedMethod = value; }
        }

        public ChromUser LoggedUser
        {
            get { return _LoggedUser; }
            set { _LoggedUser = value; }
        }

        #endregion

        #region Integration

        /// <summary>
        /// The one-point kind opens the stored calibration chromatogram. Every other kind goes to
        /// ShowCalibration.
        /// </summary>
        private void OnShowCalibration(object sender, EventArgs e)
        {
            if (_bCalibration == SolbeVo.Method.MethodContainer.CALIBRATION_ONEPOINT)
                ShowOnePointCalibrationAffiliation();
            else
                ShowCalibration();
        }

        /// <summary>
        /// Builds one MultiCalibPeakResult for each peak-table line that has calibration results.
        /// The four response factors come from the first four entries of the line's response array.
        /// </summary>
        private void ShowCalibration()
        {
            SolbeVo.Calibration.MultiCalibPeakResult MCPRes;
            List<SolbeVo.Calibration.MultiCalibPeakResult> MultiCalibPeakResults = new List<SolbeVo.Calibration.MultiCalibPeakResult>();

            List<SolbeVo.Method.CalculationPeakTableLine> PeakTable = _PeakTable.PeakTable;

            foreach (SolbeVo.Method.CalculationPeakTableLine peak in PeakTable)
            {
                if (peak.CalibPeakResults != null)
                {
                    MCPRes = new SolbeVo.Calibration.MultiCalibPeakResult();

                    MCPRes.Amount = peak.CalibPeakResults.Amount;
                    MCPRes.AreaHight = peak.CalibPeakResults.AreaHight;
                    MCPRes.FileName = peak.CalibPeakResults.FileName;
                    MCPRes.RetTime = peak.CalibPeakResults.RetTime;
                    MCPRes.UsedFilesForCalc = peak.CalibPeakResults.UsedFilesForCalc;

                    MCPRes.PeakName = peak.Peakname;
                    MCPRes.K0 = peak.response[0];
                    MCPRes.K1 = peak.response[1];
                    MCPRes.K2 = peak.response[2];
                    MCPRes.K3 = peak.response[3];
                    MCPRes.C0 = peak.CalibPeakResults.C0;
                    MCPRes.C1 = peak.CalibPeakResults.C1;
                    MCPRes.C2 = peak.CalibPeakResults.C2;

                    MultiCalibPeakResults.Add(MCPRes);
                }
            }

            try
            {
                // The view opens only for the multi and average kinds. Any exception while
                // building it, including a failure in the Calculation getter, is reported as "no
                // calibration results".
                if (_bCalibration == SolbeVo.Method.MethodContainer.CALIBRATION_MULTI || _bCalibration == SolbeVo.Method.MethodContainer.CALIBRATION_AVERAGE)
                {
                    MultiCalibViewForm Form = new MultiCalibViewForm(MultiCalibPeakResults, _LoadedMethod, _LoggedUser, _bCalibration, _nMyChannel, Calculation.CalcBase, Calculation.CalcMethod);
                    Form.Show(this);
                }
            }
            catch (Exception)
            {
                MessageBox.Show(this, ResourceControl.GetString("NoCalibrationResultsAvaible"), "ChrMethod",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void ShowOnePointCalibrationAffiliation()
        {
            if (_bCalibration == SolbeVo.Method.MethodContainer.CALIBRATION_ONEPOINT)
            {
                try
                {
                    List<SolbeVo.FileIOWrapped.cstar_history_entry_wr> history;
                    // Looks up the calibration-data history stored for the loaded method. Only the
                    // first entry is used: its Reason is shown in the prompt and also names the
                    // restored file.
                    history = SolbeVo.FileIOWrapped.History(_LoadedMethod, SolbeVo.FileIOWrapped.CALIBDATA);

                    if (history.Count > 0)
                    {
                        if (MessageBox.Show(this, ResourceControl.GetString("OpenCalibrationChromatogramPart1") + history[0].Reason +
                            ResourceControl.GetString("OpenCalibrationChromatogramPart2"),
                            "ChromStar Method", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            string sSample;
                            // The chromatogram is restored to "tmp" + Reason + ".cfd" in the
                            // user's temp folder. A nonzero return from ReStoreAffiliation counts
                            // as a failure.
                            sSample = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "tmp" + history[0].Reason + ".cfd");
                            if (SolbeVo.Calibration.CalibDataStorer.ReStoreAffiliation(
                                _LoadedMethod,
                                history[0].Reason,
                                sSample) != 0)
                            {
                                throw new Exception(ResourceControl.GetString("ShowOnePointCalibrationErrorLoadError"));
                            }

                            #region Startparameter
                            string sParameter;

                            string sUsername;
                            string sPassword;

                            // A quote inside a value is escaped, so it stays one argument.
                            sUsername = "\"" + _LoggedUser.Username.Replace("\"", "\\\"") + "%\" ";
                            sPassword = "\"" + _LoggedUser.Password.Replace("\"", "\\\"") + "%\" ";

                            // Each argument is quoted, the credentials end with '%', and every
                            // space in the sample path becomes '%'. For user ab, password cd and
                            // path C:\Temp Dir\tmp1.cfd, the result is "ab%" "cd%"
                            // "C:\Temp%Dir\tmp1.cfd".
                            sParameter = sUsername + sPassword + "\"" + (sSample.Replace(" ", "%")) + "\"";

                            // The viewer is started from the application's own folder and runs as
                            // a separate process. This method does not wait for it.
                            System.Diagnostics.Process.Start(Application.StartupPath + @"\ChrReprocess2.exe", sParameter);
                            #endregion

                        }
                    }
                    else
                    {
                        throw new Exception(ResourceControl.GetString("ShowOnePointCalibrationErrorNotAvailable"));
                    }
                }
                catch (Exception e)
                {
                    // Every failure in this path, including an empty history and a failed restore,
                    // ends here. The localized prefix is followed by the exception message.
                    MessageBox.Show(ResourceControl.GetString("ShowOnePointCalibrationError") + e.Message);
                }
            }
        }

        private void OnCalculationMethodChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Reprocess mode locks the channel type and acquisition panel. View-only mode locks every
        /// calculation control, and a later call with false does not unlock them. The stored
        /// integration permission is then applied to the grid again.
        /// </summary>
        public void SetReprocessView(bool bIsReprocess, bool bIsOnlyView)
        {
            _bReprocessView = bIsReprocess;
            _bIsOnlyView = bIsOnlyView;
            TypeCB.Enabled = !bIsReprocess;
            AcquisitionParameter.Enabled = !bIsReprocess;
            TypeLBL.Enabled = !bIsReprocess;

            if (_bIsOnlyView)
            {
                CalculationBaseCB.Enabled = false;
                CalculationMethodCB.Enabled = false;
                txtCalculatipnUnits.Enabled = false;
                MinimumAreaHeightNUD.Enabled = false;
                LevelsNUD.Enabled = false;
                cbRelWndUpdate.Enabled = false;
                ColumnLengthNUD.Enabled = false;
                ColumnDeadTime.Enabled = false;
            }

            SetPermisson(_bIntegrationParameter);
        }

        /// <summary>
        /// Stores the permission and applies it straight to the grid. SetReprocessView and
        /// EnableIntegratonParameterEditing reuse the stored value.
        /// </summary>
        public void SetPermisson(bool bIntegrationParameter)
        {
            _bIntegrationParameter = bIntegrationParameter;
            IntegrationGrid.Enabled = _bIntegrationParameter;
        }

        /// <summary>
        /// Enables the grid only when both the caller and the stored permission allow it. The
        /// stored permission itself is left unchanged.
        /// </summary>
        public void EnableIntegratonParameterEditing(bool bEnable)
        {
            IntegrationGrid.Enabled = (bEnable && _bIntegrationParameter);
        }

        private void OnIntegrationCellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
              
        }

        /// <summary>
        /// Re-sorts the rows by time each time the grid is validated on losing focus, so the
        /// displayed order matches what the ChannelConfiguration getter returns.
        /// </summary>
        private void OnValidated(object sender, EventArgs e)
        {
            IntegrationGrid.Sort(IntegrationTimeColumn, System.ComponentModel.ListSortDirection.Ascending);
        }

        #endregion
    }
}
