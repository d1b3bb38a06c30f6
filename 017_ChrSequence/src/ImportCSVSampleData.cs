/*
 * A modal dialog that reads a delimited text file of sample lines and lets the user map each
 * sample field to a 1-based column. It previews the result in a grid and turns the accepted rows
 * into a list of ConvertedLine objects sorted by vial. Changing the path loads every line into
 * _CSVFile. Any change to a checkbox, column number, start value or separator rebuilds the preview
 * through SetupPreviewHeader and InterpreteData. The import button parses the grid cells rather
 * than the raw file, so the preview decides what is imported. Callers read the list through
 * CSVData after the dialog closes with OK; otherwise it is null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using ChrSequence.Properties;
using System.Text.RegularExpressions;

namespace ChrSequence
{
    public class ImportCSVSampleData : Form
    {
        #region PRIVATE MEMBERS

        /// <summary>
        /// Designer component container, released in Dispose when it is not null.
        /// </summary>
        private IContainer components;
        private Label FileLBL;
        /// <summary>
        /// Every change of this text tries to load the file, so typing a path triggers a load
        /// attempt on each keystroke.
        /// </summary>
        private TextBox CSVPathEB;
        private Button OpenCSVButton;

        /// <summary>
        /// Raw lines of the loaded file, one entry per line. It is null when nothing is loaded or
        /// the last read failed, and then InterpreteData does nothing.
        /// </summary>
        private List<string> _CSVFile;

        /// <summary>
        /// Each sample field pairs a checkbox, which maps it to the file, with a box holding its
        /// 1-based column number. The designer presets columns 1 to 10 in the order Vial,
        /// Injections, Volume, Runtime, SampleID, Factor, Weight, IntStd, ConcLevel, Info, each
        /// limited to 1..1000.
        /// </summary>
        private NumericUpDown VialNUD;
        private CheckBox InjectionsCB;
        private NumericUpDown InjectionsNUD;
        private CheckBox RuntimeCB;
        private NumericUpDown RuntimeNUD;
        private CheckBox VolumneCB;
        private NumericUpDown VolumnNUD;
        private CheckBox IntStdCB;
        private NumericUpDown IntStdNUD;
        private CheckBox WeightCB;
        private NumericUpDown WeightNUD;
        private CheckBox FactorCB;
        private NumericUpDown FactorNUD;
        private CheckBox SampleIDCB;
        private NumericUpDown SampleIDNUD;
        private CheckBox InfoCB;
        private NumericUpDown InfoNUD;
        private CheckBox ConcLevelCB;
        private NumericUpDown ConcLevelNUD;
        /// <summary>
        /// Its columns are named after the mapped fields, and both InterpreteData and
        /// OnImportClicked look up cells by those names.
        /// </summary>
        private DataGridView PreviewDGV;
        /// <summary>
        /// Fallback values for injections, volume and runtime, used on import when that field is
        /// not mapped.
        /// </summary>
        private NumericUpDown InjectionsDefaultNUD;
        private NumericUpDown VolumnsDefaultNUD;
        private NumericUpDown RuntimeDefaultNUD;
        private CheckBox ReportCB;
        /// <summary>
        /// Holds a blank entry followed by the template file names found by FillReportComboBoxes.
        /// </summary>
        private ComboBox ReportListCB;
        private GroupBox CSVDataPreview;
        private Label ColumnNoLBL;
        private Label DefaultLBL;
        private Label label5;
        private Label label4;
        private CheckBox VialCB;
        private Button OKButt;
        private Button CancelButt;
        /// <summary>
        /// First file line to read, 1-based; 1 starts at the top of the file.
        /// </summary>
        private NumericUpDown StartLineNUD;
        /// <summary>
        /// Vial number given to the first line when vials are not read from the file; later lines
        /// count up from it.
        /// </summary>
        private NumericUpDown StartVialNUD;
        private Label StartLBL;
        private Label StartCSVLineLBL;
        private Label ColumnLBL;
        /// <summary>
        /// Holds Seperator objects; the selected one picks the split character.
        /// </summary>
        private ComboBox SeperatorCB;
        private Label SeperatorLBL;
        /// <summary>
        /// Holds DecimalPoint objects. It has no change handler, so the choice leaves the preview
        /// alone and only matters when OnImportClicked parses numbers.
        /// </summary>
        private ComboBox DecimalPointCB;
        private Label DecimalPointLBL;
        /// <summary>
        /// Copy of the constructor flag, kept so OnSetColumnStatus can keep the default boxes
        /// disabled when it is false.
        /// </summary>
        private bool _bAutosamplerAvailable;

        /// <summary>
        /// Result of the import, null until OnImportClicked runs; exposed through CSVData.
        /// </summary>
        private List<ConvertedLine> _Data;

        #endregion

        #region INITIALIZE_METHODS

        /// <summary>
        /// Disposes the designer container when disposing is true; the base call then releases the
        /// form and its controls.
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
        /// Builds the layout from the form's resources and wires the events. The path box loads the
        /// file, and each checkbox runs OnSetColumnStatus. The separator, each column number, the
        /// start line and the start vial rerun InterpreteData. The three default boxes have no
        /// handler, because their values are only read on import.
        /// </summary>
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
            this.VialNUD.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.VialNUD.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.VialNUD.Name = "VialNUD";
            this.VialNUD.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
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
            this.InjectionsNUD.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.InjectionsNUD.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.InjectionsNUD.Name = "InjectionsNUD";
            this.InjectionsNUD.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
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
            this.RuntimeNUD.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.RuntimeNUD.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.RuntimeNUD.Name = "RuntimeNUD";
            this.RuntimeNUD.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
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
            this.VolumnNUD.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.VolumnNUD.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.VolumnNUD.Name = "VolumnNUD";
            this.VolumnNUD.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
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
            this.IntStdNUD.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.IntStdNUD.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.IntStdNUD.Name = "IntStdNUD";
            this.IntStdNUD.Value = new decimal(new int[] {
            8,
            0,
            0,
            0});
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
            this.WeightNUD.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.WeightNUD.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.WeightNUD.Name = "WeightNUD";
            this.WeightNUD.Value = new decimal(new int[] {
            7,
            0,
            0,
            0});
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
            this.FactorNUD.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.FactorNUD.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.FactorNUD.Name = "FactorNUD";
            this.FactorNUD.Value = new decimal(new int[] {
            6,
            0,
            0,
            0});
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
            this.SampleIDNUD.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.SampleIDNUD.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.SampleIDNUD.Name = "SampleIDNUD";
            this.SampleIDNUD.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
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
            this.InfoNUD.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.InfoNUD.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.InfoNUD.Name = "InfoNUD";
            this.InfoNUD.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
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
            this.ConcLevelNUD.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.ConcLevelNUD.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.ConcLevelNUD.Name = "ConcLevelNUD";
            this.ConcLevelNUD.Value = new decimal(new int[] {
            9,
            0,
            0,
            0});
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
            this.InjectionsDefaultNUD.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.InjectionsDefaultNUD.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.InjectionsDefaultNUD.Name = "InjectionsDefaultNUD";
            this.InjectionsDefaultNUD.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // VolumnsDefaultNUD
            // 
            resources.ApplyResources(this.VolumnsDefaultNUD, "VolumnsDefaultNUD");
            this.VolumnsDefaultNUD.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.VolumnsDefaultNUD.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.VolumnsDefaultNUD.Name = "VolumnsDefaultNUD";
            this.VolumnsDefaultNUD.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // RuntimeDefaultNUD
            // 
            resources.ApplyResources(this.RuntimeDefaultNUD, "RuntimeDefaultNUD");
            this.RuntimeDefaultNUD.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.RuntimeDefaultNUD.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.RuntimeDefaultNUD.Name = "RuntimeDefaultNUD";
            this.RuntimeDefaultNUD.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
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
            this.StartLineNUD.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.StartLineNUD.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.StartLineNUD.Name = "StartLineNUD";
            this.StartLineNUD.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.StartLineNUD.ValueChanged += new System.EventHandler(this.OnInterpreteData);
            // 
            // StartVialNUD
            // 
            resources.ApplyResources(this.StartVialNUD, "StartVialNUD");
            this.StartVialNUD.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.StartVialNUD.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.StartVialNUD.Name = "StartVialNUD";
            this.StartVialNUD.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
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
        #endregion

        #region PUBLIC METHODS

        /// <summary>
        /// The flag enables the injections, volume, runtime and report checkboxes and the three
        /// default boxes. When it is false they stay disabled, and those fields take their default
        /// box values on import.
        /// </summary>
        public ImportCSVSampleData(bool bAutosamplerAvailable)
        {
            InitializeComponent();

            // Scales the open-file icon to a square 5 pixels smaller than the button height.
            OpenCSVButton.Image = Resources.fileopen_24.GetThumbnailImage(OpenCSVButton.Height - 5, OpenCSVButton.Height - 5, null, IntPtr.Zero);

            _Data = null;

            // The preview stays disabled until a file has been read.
            CSVDataPreview.Enabled = false;

            // No file is loaded yet, so this only syncs control states and builds the header;
            // InterpreteData returns at once. It runs before _bAutosamplerAvailable is assigned,
            // so the lines below set the default boxes again.
            OnSetColumnStatus(null, null);

            _bAutosamplerAvailable = bAutosamplerAvailable;

            // Each chained assignment gives a default box and its checkbox the same enabled state
            // from the flag.
            InjectionsDefaultNUD.Enabled = InjectionsCB.Enabled = bAutosamplerAvailable;
            VolumnsDefaultNUD.Enabled = VolumneCB.Enabled = bAutosamplerAvailable;
            RuntimeDefaultNUD.Enabled = RuntimeCB.Enabled = bAutosamplerAvailable;
            ReportCB.Enabled = bAutosamplerAvailable;

            SeperatorCB.Items.Add(new Seperator(Seperator.Seperators.Semicolon));
            SeperatorCB.Items.Add(new Seperator(Seperator.Seperators.Tabulator));

            // InterpreteData reads the selected separator's type, so a selection must exist before
            // any file is read. Selecting it raises OnSeperatorChanged, which does nothing yet
            // because no file is loaded.
            SeperatorCB.SelectedItem = SeperatorCB.Items[0];

            DecimalPointCB.Items.Add(new DecimalPoint(DecimalPoint.DecimalPointTyp.Point));
            DecimalPointCB.Items.Add(new DecimalPoint(DecimalPoint.DecimalPointTyp.Comma));

            // Point is the initial choice, so numbers are parsed with the en culture unless the
            // user picks Comma.
            DecimalPointCB.SelectedItem = DecimalPointCB.Items[0];

            // Looks for templates with the .cps extension in the templates folder under the
            // application directory.
            FillReportComboBoxes(Application.StartupPath + "\\System\\Templates\\", "*.cps");
        }

        #endregion

        #region PRIVATE METHODS

        /// <summary>
        /// Keeps each column box enabled only while its field is mapped. When the vial is not read
        /// from the file, the start vial box and its label take over. The injections, volume and
        /// runtime default boxes are enabled when their field is unmapped and the flag is set. The
        /// header is rebuilt before InterpreteData because that method fills cells by column name.
        /// </summary>
        private void OnSetColumnStatus(object sender, EventArgs e)
        {
            VialNUD.Enabled = VialCB.Checked;
            StartVialNUD.Enabled = !VialCB.Checked;
            StartLBL.Visible = !VialCB.Checked;

            InjectionsNUD.Enabled = InjectionsCB.Checked;
            InjectionsDefaultNUD.Enabled = !InjectionsCB.Checked && _bAutosamplerAvailable;

            VolumnNUD.Enabled = VolumneCB.Checked;
            VolumnsDefaultNUD.Enabled = !VolumneCB.Checked && _bAutosamplerAvailable;

            RuntimeNUD.Enabled = RuntimeCB.Checked;
            RuntimeDefaultNUD.Enabled = !RuntimeCB.Checked && _bAutosamplerAvailable;

            SampleIDNUD.Enabled = SampleIDCB.Checked;

            FactorNUD.Enabled = FactorCB.Checked;
            WeightNUD.Enabled = WeightCB.Checked;
            IntStdNUD.Enabled = IntStdCB.Checked;

            ConcLevelNUD.Enabled = ConcLevelCB.Checked;

            InfoNUD.Enabled = InfoCB.Checked;

            ReportListCB.Enabled = ReportCB.Checked;

            SetupPreviewHeader();

            InterpreteData();
        }

        private void SetupPreviewHeader()
        {
            PreviewDGV.Columns.Clear();

            // Vial is always the first column, since every line gets a vial number, either read
            // from the file or counted from the start vial.
            PreviewDGV.Columns.Add("Vial", "Vial");
            // The other columns follow in a fixed order and exist only for checked fields; a
            // missing column tells OnImportClicked to use that field's default.
            if (InjectionsCB.Checked)
            {
                PreviewDGV.Columns.Add("Injections", "Injections");
            }
            if (VolumneCB.Checked)
            {
                PreviewDGV.Columns.Add("Volumne", "Volumne");
            }
            if (RuntimeCB.Checked)
            {
                PreviewDGV.Columns.Add("Runtime", "Runtime");
            }
            if (SampleIDCB.Checked)
            {
                PreviewDGV.Columns.Add("SampleID", "SampleID");
            }
            if (FactorCB.Checked)
            {
                PreviewDGV.Columns.Add("Factor", "Factor");
            }
            if (WeightCB.Checked)
            {
                PreviewDGV.Columns.Add("Weight", "Weight");
            }
            if (IntStdCB.Checked)
            {
                PreviewDGV.Columns.Add("IntStd", "IntStd");
            }
            if (ConcLevelCB.Checked)
            {
                PreviewDGV.Columns.Add("ConcLevel", "ConcLevel");
            }
            if (InfoCB.Checked)
            {
                PreviewDGV.Columns.Add("Info", "Info");
            }
        }

        /// <summary>
        /// Fills the report list with a blank first entry and then the bare file names in Path
        /// matching ext. If the folder cannot be listed, the exception is swallowed and only the
        /// blank entry remains.
        /// </summary>
        void FillReportComboBoxes(string Path, string ext)
        {
            try
            {
                // The blank entry stands for no report; OnImportClicked ignores an empty
                // selection.
                ReportListCB.Items.Add("");
                string[] templateNames = System.IO.Directory.GetFiles(Path, ext);
                foreach (string file in templateNames)
                {
                    ReportListCB.Items.Add(System.IO.Path.GetFileName(file));
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Setting the path text raises TextChanged, which loads the chosen file through
        /// OnCSVFileChaged.
        /// </summary>
        private void OnSelectCSVFile(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "Semicolon-Separated Values (*.csv)|*.csv";

            if (ofd.ShowDialog(this)==DialogResult.OK)
            {
                CSVPathEB.Text = ofd.FileName;
            }
        }

        /// <summary>
        /// Reads the whole file named in CSVPathEB into a fresh _CSVFile, then enables and
        /// refreshes the preview.
        /// </summary>
        private void OnCSVFileChaged(object sender, EventArgs e)
        {
            try
            {
                _CSVFile = new List<string>();
                
                using (StreamReader sr = new StreamReader(CSVPathEB.Text))
                {
                    string line;

                    // Read lines from the file until the end of 
                    // the file is reached.
                    while ((line = sr.ReadLine()) != null)
                    {
                        _CSVFile.Add(line);
                    }
                }

                // The preview is enabled only after every line has been read.
                CSVDataPreview.Enabled = true;

                InterpreteData();
            }
            catch (FileNotFoundException)
            {
                // A missing file, as happens while a path is still being typed, clears the data
                // and disables the preview without a message.
                _CSVFile = null;
                CSVDataPreview.Enabled = false;
            }
            catch (Exception Ex)
            {
                // Any other read failure also clears the data but reports the error.
                _CSVFile = null;
                CSVDataPreview.Enabled = false;
                MessageBox.Show(this,"The file could not be read: "+Ex.Message, "ChrMethod", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void OnInterpreteData(object sender, EventArgs e)
        {
            InterpreteData();
        }

        private void InterpreteData()
        {
            // There is nothing to show without loaded lines or before the header exists. After
            // SetupPreviewHeader there is always at least the Vial column.
            if(_CSVFile==null ||
                PreviewDGV.Columns.Count<1)
            {
                return;
            }

            // Every call rebuilds all rows from _CSVFile rather than updating existing ones.
            PreviewDGV.Rows.Clear();

            string[] Splitted;
            Regex value;
            
            // The pattern is a single literal character, so Regex.Split cuts the line at every tab
            // or semicolon.
            if ((SeperatorCB.SelectedItem as Seperator).SeperatorTyp == Seperator.Seperators.Tabulator)
            {
                value = new Regex("\t");
            }
            else
            {
                value = new Regex(";");
            }


            // StartLineNUD is 1-based: a value of 3 starts at index 2 and skips two lines. A start
            // past the end of the file gives no rows.
            for (int row = (int)StartLineNUD.Value - 1; row < _CSVFile.Count; row++)
            {
                Splitted = value.Split(_CSVFile[row]);

                if (Splitted == null)
                {
                    continue;
                }

                // A row is added for every line, including blank ones. A blank line splits into
                // one empty field.
                PreviewDGV.Rows.Add();

                // A line that lacks a mapped column is marked in the preview and left out of the
                // import, so no field of it falls back to a made-up value.
                if (Splitted.Length < MappedColumnCount())
                {
                    // The line number in the message is 1-based, matching StartLineNUD.
                    PreviewDGV.Rows[PreviewDGV.Rows.Count - 1].ErrorText = Resources.CSVColumnMissing + (row + 1).ToString();
                }

                // Column numbers are 1-based, so VialNUD 1 reads Splitted[0].
                if (VialCB.Checked &&
                    PreviewDGV.Columns["Vial"] != null &&
                    (int)VialNUD.Value - 1 < Splitted.Length)
                {
                    PreviewDGV["Vial", PreviewDGV.Rows.Count - 1].Value = Splitted[(int)VialNUD.Value - 1];
                }
                else
                {
                    // Used when the vial is unmapped or its column lies past the end of this line.
                    // With StartLineNUD 3 and StartVialNUD 10, the first read line has row 2 and
                    // gets 2 + 10 - 3 + 1 = 10, and the next gets 11. Blank lines count too.
                    PreviewDGV["Vial", PreviewDGV.Rows.Count - 1].Value = (row + StartVialNUD.Value - StartLineNUD.Value + 1).ToString();
                }
                
                

                // The remaining fields are copied the same way, only when mapped and the line is
                // long enough; otherwise the cell stays empty.
                if (InjectionsCB.Checked &&
                    PreviewDGV.Columns["Injections"] != null &&
                    (int)InjectionsNUD.Value - 1 < Splitted.Length)
                {
                    PreviewDGV["Injections", PreviewDGV.Rows.Count - 1].Value = Splitted[(int)InjectionsNUD.Value - 1];
                }

                if (VolumneCB.Checked &&
                    PreviewDGV.Columns["Volumne"] != null &&
                    (int)VolumnNUD.Value - 1 < Splitted.Length)
                {
                    PreviewDGV["Volumne", PreviewDGV.Rows.Count - 1].Value = Splitted[(int)VolumnNUD.Value - 1];
                }

                if (RuntimeCB.Checked &&
                    PreviewDGV.Columns["Runtime"] != null &&
                    (int)RuntimeNUD.Value - 1 < Splitted.Length)
                {
                    PreviewDGV["Runtime", PreviewDGV.Rows.Count - 1].Value = Splitted[(int)RuntimeNUD.Value - 1];
                }

                if (SampleIDCB.Checked &&
                    PreviewDGV.Columns["SampleID"] != null &&
                    (int)SampleIDNUD.Value - 1 < Splitted.Length)
                {
                    PreviewDGV["SampleID", PreviewDGV.Rows.Count - 1].Value = Splitted[(int)SampleIDNUD.Value - 1];
                }

                if (FactorCB.Checked &&
                    PreviewDGV.Columns["Factor"] != null &&
                    (int)FactorNUD.Value - 1 < Splitted.Length)
                {
                    PreviewDGV["Factor", PreviewDGV.Rows.Count - 1].Value = Splitted[(int)FactorNUD.Value - 1];
                }

                if (WeightCB.Checked &&
                    PreviewDGV.Columns["Weight"] != null &&
                    (int)WeightNUD.Value - 1 < Splitted.Length)
                {
                    PreviewDGV["Weight", PreviewDGV.Rows.Count - 1].Value = Splitted[(int)WeightNUD.Value - 1];
                }

                if (IntStdCB.Checked &&
                    PreviewDGV.Columns["IntStd"] != null &&
                    (int)IntStdNUD.Value - 1 < Splitted.Length)
                {
                    PreviewDGV["IntStd", PreviewDGV.Rows.Count - 1].Value = Splitted[(int)IntStdNUD.Value - 1];
                }

                if (ConcLevelCB.Checked &&
                    PreviewDGV.Columns["ConcLevel"] != null &&
                    (int)ConcLevelNUD.Value - 1 < Splitted.Length)
                {
                    PreviewDGV["ConcLevel", PreviewDGV.Rows.Count - 1].Value = Splitted[(int)ConcLevelNUD.Value - 1];
                }

                if (InfoCB.Checked &&
                    PreviewDGV.Columns["Info"] != null &&
                    (int)InfoNUD.Value - 1 < Splitted.Length)
                {
                    PreviewDGV["Info", PreviewDGV.Rows.Count - 1].Value = Splitted[(int)InfoNUD.Value - 1];
                }
                
            }
        }

        /// <summary>
        /// The highest column number that a checked field reads: a line needs that many fields.
        /// </summary>
        private int MappedColumnCount()
        {
            // The two arrays are parallel: index i pairs a field's checkbox with its column box,
            // so both must keep the same order.
            CheckBox[] Fields = { VialCB, InjectionsCB, VolumneCB, RuntimeCB, SampleIDCB, FactorCB, WeightCB, IntStdCB, ConcLevelCB, InfoCB };
            NumericUpDown[] Columns = { VialNUD, InjectionsNUD, VolumnNUD, RuntimeNUD, SampleIDNUD, FactorNUD, WeightNUD, IntStdNUD, ConcLevelNUD, InfoNUD };
            int n = 0;
            for (int i = 0; i < Fields.Length; i++)
            {
                if (Fields[i].Checked)
                {
                    // Example: Vial mapped to column 1 and Info to column 10 gives 10, so a line
                    // with nine fields is flagged. With nothing mapped the result is 0 and no line
                    // is flagged.
                    n = Math.Max(n, (int)Columns[i].Value);
                }
            }
            return n;
        }

        private void OnSeperatorChanged(object sender, EventArgs e)
        {
            // Only the split changes; _CSVFile is kept, so the file is not read again.
            InterpreteData();
        }

        /// <summary>
        /// Builds one ConvertedLine per unflagged grid row, taking values from the preview cells
        /// rather than from _CSVFile. It then sorts the lines by vial, stores the list in _Data and
        /// closes the dialog with OK.
        /// </summary>
        private void OnImportClicked(object sender, EventArgs e)
        {
            List<ConvertedLine> Data = new List<ConvertedLine>();

            ConvertedLine clTemp;

            for (int i = 0; i < PreviewDGV.Rows.Count; i++)
            {
                // Lines marked in the preview for a missing column are not imported.
                if (!string.IsNullOrEmpty(PreviewDGV.Rows[i].ErrorText))
                {
                    continue;
                }
                clTemp = new ConvertedLine();

                // Each field is parsed in its own try block, so a bad value only resets that
                // field. A mapped but unreadable value falls back to 1, not to the default field
                // value.
                try
                {
                    if (PreviewDGV.Columns["Vial"] != null)
                    {
                        // The Vial column always exists, so the vial is always parsed from its
                        // cell, whether it was read or counted; text that is not an integer gives
                        // vial 1.
                        clTemp.InjectionVial = int.Parse((string)PreviewDGV["Vial", i].Value);
                    }
                }
                catch (Exception)
                {
                    clTemp.InjectionVial = 1;
                }

                try
                {
                    if (PreviewDGV.Columns["Injections"] != null)
                    {
                        clTemp.Injections = int.Parse((string)PreviewDGV["Injections", i].Value);
                    }
                    else
                    {
                        // An unmapped injection count takes the default box value, even while that
                        // box is disabled.
                        clTemp.Injections = (int)InjectionsDefaultNUD.Value;
                    }
                }
                catch (Exception)
                {
                    clTemp.Injections = 1;
                }
                
                try
                {
                    if (PreviewDGV.Columns["Volumne"] != null)
                    {
                        // This is parsed as a float through the chosen decimal mark culture.
                        if ((DecimalPointCB.SelectedItem as DecimalPoint).PointTyp == DecimalPoint.DecimalPointTyp.Point)
                        {
                            // float.Parse accepts thousands separators by default, so under en
                            // "2.5" gives 2.5 while "2,5" gives 25; under de the two marks swap
                            // roles.
                            clTemp.Volumen = float.Parse((string)PreviewDGV["Volumne", i].Value, System.Globalization.CultureInfo.CreateSpecificCulture("en"));
                        }
                        else
                        {
                            clTemp.Volumen = float.Parse((string)PreviewDGV["Volumne", i].Value, System.Globalization.CultureInfo.CreateSpecificCulture("de"));
                        }
                    }
                    else
                    {
                        // An unmapped volume takes the default box value, cast to a whole number.
                        clTemp.Volumen = (int)VolumnsDefaultNUD.Value;
                    }
                }
                catch (Exception)
                {
                    clTemp.Volumen = 1;
                }

                try
                {
                    if (PreviewDGV.Columns["Runtime"] != null)
                    {
                        if ((DecimalPointCB.SelectedItem as DecimalPoint).PointTyp == DecimalPoint.DecimalPointTyp.Point)
                        {
                            clTemp.Runtime = float.Parse((string)PreviewDGV["Runtime", i].Value, System.Globalization.CultureInfo.CreateSpecificCulture("en"));
                        }
                        else
                        {
                            clTemp.Runtime = float.Parse((string)PreviewDGV["Runtime", i].Value, System.Globalization.CultureInfo.CreateSpecificCulture("de"));
                        }
                    }
                    else
                    {
                        clTemp.Runtime = (float)RuntimeDefaultNUD.Value;
                    }
                }
                catch (Exception)
                {
                    clTemp.Runtime = 1;
                }

                try
                {
                    if (PreviewDGV.Columns["SampleID"] != null)
                    {
                        clTemp.SampleID = (string)PreviewDGV["SampleID", i].Value;
                    }
                    else
                    {
                        clTemp.SampleID = "";
                    }
                }
                catch (Exception)
                {
                    clTemp.SampleID = "";
                }

                try
                {
                    if (PreviewDGV.Columns["Factor"] != null)
                    {
                        if ((DecimalPointCB.SelectedItem as DecimalPoint).PointTyp == DecimalPoint.DecimalPointTyp.Point)
                        {
                            clTemp.Factor = float.Parse((string)PreviewDGV["Factor", i].Value, System.Globalization.CultureInfo.CreateSpecificCulture("en"));
                        }
                        else
                        {
                            clTemp.Factor = float.Parse((string)PreviewDGV["Factor", i].Value, System.Globalization.CultureInfo.CreateSpecificCulture("de"));
                        }
                    }
                    else
                    {
                        // Unmapped factor and weight become 1, and unmapped IntStd and ConcLevel
                        // become 0; a value that fails to parse gets the same result.
                        clTemp.Factor = 1;
                    }
                }
                catch (Exception)
                {
                    clTemp.Factor = 1;
                }

                try
                {
                    if (PreviewDGV.Columns["Weight"] != null)
                    {
                        if ((DecimalPointCB.SelectedItem as DecimalPoint).PointTyp == DecimalPoint.DecimalPointTyp.Point)
                        {
                            clTemp.Weight = float.Parse((string)PreviewDGV["Weight", i].Value, System.Globalization.CultureInfo.CreateSpecificCulture("en"));
                        }
                        else
                        {
                            clTemp.Weight = float.Parse((string)PreviewDGV["Weight", i].Value, System.Globalization.CultureInfo.CreateSpecificCulture("de"));
                        }
                    }
                    else
                    {
                        clTemp.Weight = 1;
                    }
                }
                catch (Exception)
                {
                    clTemp.Weight = 1;
                }

                try
                {
                    if (PreviewDGV.Columns["IntStd"] != null)
                    {
                        if ((DecimalPointCB.SelectedItem as DecimalPoint).PointTyp == DecimalPoint.DecimalPointTyp.Point)
                        {
                            clTemp.IntStd = float.Parse((string)PreviewDGV["IntStd", i].Value, System.Globalization.CultureInfo.CreateSpecificCulture("en"));
                        }
                        else
                        {
                            clTemp.IntStd = float.Parse((string)PreviewDGV["IntStd", i].Value, System.Globalization.CultureInfo.CreateSpecificCulture("de"));
                        }
                    }
                    else
                    {
                        clTemp.IntStd = 0;
                    }
                }
                catch (Exception)
                {
                    clTemp.IntStd = 0;
                }

                try
                {
                    if (PreviewDGV.Columns["ConcLevel"] != null)
                    {
                        // ConcLevel is parsed as an integer, so a value such as "1.5" fails and
                        // becomes 0.
                        clTemp.ConcLevel = int.Parse((string)PreviewDGV["ConcLevel", i].Value);
                    }
                    else
                    {
                        clTemp.ConcLevel = 0;
                    }
                }
                catch (Exception)
                {
                    clTemp.ConcLevel = 0;
                }

                try
                {
                    if (PreviewDGV.Columns["Info"] != null)
                    {
                        clTemp.Info = (string)PreviewDGV["Info", i].Value;
                    }
                    else
                    {
                        clTemp.Info = "";
                    }
                }
                catch (Exception)
                {
                    clTemp.Info = "";
                }

                // The list shows file names of the templates folder; the line keeps the full path.
                if (ReportCB.Checked && !string.IsNullOrEmpty(ReportListCB.SelectedItem as string))
                {
                    clTemp.Report = System.IO.Path.Combine(Application.StartupPath + "\\System\\Templates", (string)ReportListCB.SelectedItem);
                }

                // When no template is selected or the report checkbox is off, the line is added
                // with Report left null.
                Data.Add(clTemp);
            }

            _Data = Data;

            try
            {
                // List.Sort is not stable, so lines that share a vial number may change their
                // relative order.
                _Data.Sort(CompareConvertedLine);
            }
            catch (Exception)
            {
            }

            // Setting DialogResult tells a modal caller that CSVData now holds the imported lines.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Orders lines by InjectionVial ascending, so vial 3 comes before vial 12; equal vials
        /// compare as 0.
        /// </summary>
        private static int CompareConvertedLine(ConvertedLine x, ConvertedLine y)
        {
            if(x.InjectionVial == y.InjectionVial)
            {
                return 0;
            }

            if(x.InjectionVial < y.InjectionVial)
            {
                return -1;
            }

            return 1;
        }

        #endregion

        #region PUBLIC_PROPERTIES

        /// <summary>
        /// Null until an import runs, and it stays null after Cancel.
        /// </summary>
        public List<ConvertedLine> CSVData
        {
            get
            {
                return _Data;
            }
        }
        #endregion

        /// <summary>
        /// Leaves _Data untouched, so CSVData stays null for a cancelled dialog.
        /// </summary>
        private void OnCancelClicked(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
        #region PUBLIC_DATACLASS

        /// <summary>
        /// One imported sample line. Unmapped fields hold the defaults set in OnImportClicked, and
        /// Report is null unless a template was chosen.
        /// </summary>
        public class ConvertedLine
        {
            public int InjectionVial;
            public int Injections;
            public float Volumen;
            public float Runtime;
            public string SampleID;
            public float Factor;
            public float Weight;
            public float IntStd;
            public int ConcLevel;
            public string Info;
            public string Report;
        }

        #endregion

        /// <summary>
        /// Wraps the separator choice so the combo box shows a localized name through ToString,
        /// while InterpreteData reads SeperatorTyp.
        /// </summary>
        public class Seperator
        {
            public enum Seperators
            {
                Semicolon,
                Tabulator
            }

            public Seperators SeperatorTyp;

            public Seperator(Seperators s)
            {
                SeperatorTyp = s;
            }

            public override string ToString()
            {
                switch (SeperatorTyp)
                {
                    case Seperators.Semicolon:
                        return Resources.Semicolon;
                    case Seperators.Tabulator:
                        return Resources.Tabulator;
                    default:
                        // A value outside the two enum members shows no text.
                        return null;
                }
            }
        }

        /// <summary>
        /// Same pattern for the decimal mark; OnImportClicked maps Point to the en culture and
        /// Comma to the de culture.
        /// </summary>
        public class DecimalPoint
        {
            public enum DecimalPointTyp
            {
                Point,
                Comma
            }

            public DecimalPointTyp PointTyp;

            public DecimalPoint(DecimalPointTyp s)
            {
                PointTyp = s;
            }

            public override string ToString()
            {
                switch (PointTyp)
                {
                    case DecimalPointTyp.Comma:
                        return Resources.DecimalComma;
                    case DecimalPointTyp.Point:
                        return Resources.DecimalPoint;
                    default:
                        return null;
                }
            }

        }

    }
}
