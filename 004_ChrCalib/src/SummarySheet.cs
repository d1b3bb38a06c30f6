/*
 * Shows a list of JobLine records as an editable grid on a gray panel and turns the edited grid
 * back into JobLine records. Setting JobListTable fills one row per job, keeps directories in cell
 * tags and marks each row as unedited. The CellParsing handler marks a row edited, and
 * UpdateJobList reads every row back, rebuilding full paths and the Changed flag. The localized
 * Typ combo entries are the link between grid text and WizzardTyp values through their positions.
 * Add defers to the OnAddMoreFiles event, Delete removes the selected rows, and the context menu
 * opens a row's file or method through the shell.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ChrCalib
{
    public class SummarySheet : System.Windows.Forms.UserControl, ColorizibalePanel
    {
        /// <summary>
        /// Raised by the Add button; the control adds no rows itself, so any new rows must come
        /// from the subscriber.
        /// </summary>
        public delegate void AddMoreFiles();
        public event AddMoreFiles OnAddMoreFiles;

        /// <summary>
        /// Win32 shell call used by the context menu to open a job's file or method with the "open"
        /// verb.
        /// </summary>
        [DllImport("shell32.dll", EntryPoint = "ShellExecute")]
        public static extern long ShellExecute(int hwnd, string cmd, string file, string param1, string param2, int swmode);

        /// <summary>
        /// Region filled with BackgroundBrush in OnPaint; it is computed from the control bounds in
        /// the constructor and again on each scroll.
        /// </summary>
        Region BackGroundPanel;
        /// <summary>
        /// Holds the list last assigned through JobListTable; the context menu handlers index into
        /// it, while UpdateJobList builds a new list and leaves this one as is.
        /// </summary>
        List<JobLine> JobList;
        Brush BackgroundBrush;

        #region Component Designer generated code
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button DeleteButton;
        private System.Windows.Forms.Button AddButton;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openMethodToolStripMenuItem;
        private RALRONEX.DoubleBufferedDataGrid SummaryDGV;
        private System.Windows.Forms.DataGridViewTextBoxColumn Number;
        private System.Windows.Forms.DataGridViewComboBoxColumn ReportFile;
        private System.Windows.Forms.DataGridViewComboBoxColumn Typ;
        private System.Windows.Forms.DataGridViewTextBoxColumn FileName;
        private System.Windows.Forms.DataGridViewTextBoxColumn Method;
        private System.Windows.Forms.DataGridViewTextBoxColumn ConcLevel;
        private System.Windows.Forms.DataGridViewTextBoxColumn SampleID;
        private System.Windows.Forms.DataGridViewTextBoxColumn Weight;
        private System.Windows.Forms.DataGridViewTextBoxColumn IntStd;
        private System.Windows.Forms.DataGridViewTextBoxColumn Factor;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Visual Studio Generated Code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SummarySheet));
            this.SummaryDGV = new RALRONEX.DoubleBufferedDataGrid();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openMethodToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DeleteButton = new System.Windows.Forms.Button();
            this.AddButton = new System.Windows.Forms.Button();
            this.Number = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ReportFile = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Typ = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.FileName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Method = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ConcLevel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SampleID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Weight = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IntStd = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Factor = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.SummaryDGV)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // SummaryDGV
            // 
            this.SummaryDGV.AccessibleDescription = null;
            this.SummaryDGV.AccessibleName = null;
            this.SummaryDGV.AllowUserToAddRows = false;
            resources.ApplyResources(this.SummaryDGV, "SummaryDGV");
            this.SummaryDGV.BackgroundImage = null;
            this.SummaryDGV.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.SummaryDGV.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Number,
            this.ReportFile,
            this.Typ,
            this.FileName,
            this.Method,
            this.ConcLevel,
            this.SampleID,
            this.Weight,
            this.IntStd,
            this.Factor});
            this.SummaryDGV.ContextMenuStrip = this.contextMenuStrip1;
            this.SummaryDGV.Font = null;
            this.SummaryDGV.Name = "SummaryDGV";
            this.SummaryDGV.RowHeadersVisible = false;
            this.SummaryDGV.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.SummaryDGV.CellParsing += new System.Windows.Forms.DataGridViewCellParsingEventHandler(this.OnSummaryTableParse);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.AccessibleDescription = null;
            this.contextMenuStrip1.AccessibleName = null;
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            this.contextMenuStrip1.BackgroundImage = null;
            this.contextMenuStrip1.Font = null;
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem,
            this.openMethodToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.AccessibleDescription = null;
            this.openToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.openToolStripMenuItem, "openToolStripMenuItem");
            this.openToolStripMenuItem.BackgroundImage = null;
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // openMethodToolStripMenuItem
            // 
            this.openMethodToolStripMenuItem.AccessibleDescription = null;
            this.openMethodToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.openMethodToolStripMenuItem, "openMethodToolStripMenuItem");
            this.openMethodToolStripMenuItem.BackgroundImage = null;
            this.openMethodToolStripMenuItem.Name = "openMethodToolStripMenuItem";
            this.openMethodToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.openMethodToolStripMenuItem.Click += new System.EventHandler(this.openMethodToolStripMenuItem_Click);
            // 
            // DeleteButton
            // 
            this.DeleteButton.AccessibleDescription = null;
            this.DeleteButton.AccessibleName = null;
            resources.ApplyResources(this.DeleteButton, "DeleteButton");
            this.DeleteButton.BackgroundImage = null;
            this.DeleteButton.Font = null;
            this.DeleteButton.Name = "DeleteButton";
            this.DeleteButton.UseVisualStyleBackColor = true;
            this.DeleteButton.Click += new System.EventHandler(this.OnDeleteFiles);
            // 
            // AddButton
            // 
            this.AddButton.AccessibleDescription = null;
            this.AddButton.AccessibleName = null;
            resources.ApplyResources(this.AddButton, "AddButton");
            this.AddButton.BackgroundImage = null;
            this.AddButton.Font = null;
            this.AddButton.Name = "AddButton";
            this.AddButton.UseVisualStyleBackColor = true;
            this.AddButton.Click += new System.EventHandler(this.OnAddFiles);
            // 
            // Number
            // 
            resources.ApplyResources(this.Number, "Number");
            this.Number.Name = "Number";
            this.Number.ReadOnly = true;
            // 
            // ReportFile
            // 
            resources.ApplyResources(this.ReportFile, "ReportFile");
            this.ReportFile.Name = "ReportFile";
            // 
            // Typ
            // 
            this.Typ.DropDownWidth = 200;
            resources.ApplyResources(this.Typ, "Typ");
            this.Typ.Items.AddRange(new object[] {
            "Printjob",
            "Reintegration",
            "OnePoint",
            "Average",
            "Multi",
            "Summary",
            "Recalculation",
            "RecalculationWithMethod",
            "IntegrationWithMethod",
            "Compare",
            "DataConversion",
            "ScatterCalculation"});
            this.Typ.MaxDropDownItems = 12;
            this.Typ.Name = "Typ";
            // 
            // FileName
            // 
            resources.ApplyResources(this.FileName, "FileName");
            this.FileName.Name = "FileName";
            // 
            // Method
            // 
            resources.ApplyResources(this.Method, "Method");
            this.Method.Name = "Method";
            // 
            // ConcLevel
            // 
            resources.ApplyResources(this.ConcLevel, "ConcLevel");
            this.ConcLevel.Name = "ConcLevel";
            // 
            // SampleID
            // 
            resources.ApplyResources(this.SampleID, "SampleID");
            this.SampleID.Name = "SampleID";
            // 
            // Weight
            // 
            resources.ApplyResources(this.Weight, "Weight");
            this.Weight.Name = "Weight";
            // 
            // IntStd
            // 
            resources.ApplyResources(this.IntStd, "IntStd");
            this.IntStd.Name = "IntStd";
            // 
            // Factor
            // 
            resources.ApplyResources(this.Factor, "Factor");
            this.Factor.Name = "Factor";
            // 
            // SummarySheet
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImage = null;
            this.Controls.Add(this.AddButton);
            this.Controls.Add(this.DeleteButton);
            this.Controls.Add(this.SummaryDGV);
            this.DoubleBuffered = true;
            this.Font = null;
            this.Name = "SummarySheet";
            ((System.ComponentModel.ISupportInitialize)(this.SummaryDGV)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        #endregion

        #region ctor
        /// <summary>
        /// Resource strings for the localized Typ entries, looked up in the assembly that contains
        /// FileColumnsSheet.
        /// </summary>
        ResourceManager rm = new ResourceManager("ChrCalib.Strings.Strings", typeof(FileColumnsSheet).Assembly);

        public SummarySheet()
        {
            InitializeComponent();
            this.DoubleBuffered = true;
            // Runs after InitializeComponent, so Bounds already carries the size applied from
            // resources.
            BackGroundPanel = WizardSheetControler.CalculateGraficPanel(this.Bounds);
            BackgroundBrush = new SolidBrush(Color.Gray);

            // Replaces the designer's English entries with localized text. The order must stay as
            // it is: the JobListTable setter shows entry number (int)Typ, and UpdateJobList turns
            // the matched position back into a WizzardTyp, so the fifth entry means the value 4.
            Typ.Items.Clear();
            Typ.Items.Add(rm.GetString("TypeItemPrintjob"));
            Typ.Items.Add(rm.GetString("TypeItemReintegration"));
            Typ.Items.Add(rm.GetString("TypeItemOnePoint"));
            Typ.Items.Add(rm.GetString("TypeItemAverage"));
            Typ.Items.Add(rm.GetString("TypeItemMulti"));
            Typ.Items.Add(rm.GetString("TypeItemSummary"));
            Typ.Items.Add(rm.GetString("TypeItemRecalculation"));
            Typ.Items.Add(rm.GetString("TypeItemRecalculationWithMethod"));
            Typ.Items.Add(rm.GetString("TypeItemIntegrationWithMethod"));
            Typ.Items.Add(rm.GetString("TypeItemCompare"));
            Typ.Items.Add(rm.GetString("TypeItemDataConversion"));
            Typ.Items.Add(rm.GetString("TypeItemScatterCalculation"));

            RALRONEX.MonoCellParsing.Raise(SummaryDGV);
        }
        #endregion

        #region Background
        /// <summary>
        /// Swaps the fill brush and invalidates the control so the next paint uses it.
        /// </summary>
        public void SetBackgroundBrush(Brush b)
        {
            BackgroundBrush = b;
            this.Invalidate();
        }

        protected override void OnScroll(ScrollEventArgs se)
        {
            BackGroundPanel = WizardSheetControler.CalculateGraficPanel(this.Bounds);
        }

        /// <summary>
        /// Fills only the panel region; any exception during drawing is swallowed, so a paint
        /// failure does not surface.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                if (BackGroundPanel != null)
                {
                    e.Graphics.FillRegion(BackgroundBrush, BackGroundPanel);
                }
            }
            catch (Exception)
            { }
        }
        #endregion

        #region Properties
        public List<JobLine> JobListTable
        {
            get
            {
                return JobList;
            }
            // Rebuilds the grid from scratch: it clears the rows, adds JobList.Count empty rows in
            // one call (skipped for an empty list), then fills each one.
            set
            {
                JobList = value;
                SummaryDGV.Rows.Clear();
                if (JobList.Count > 0)
                    SummaryDGV.Rows.Add(JobList.Count);
                for (int i = 0; i < JobList.Count; i++)
                {
                    // A row tag of false means unedited; OnSummaryTableParse flips it, and
                    // UpdateJobList copies it to Changed.
                    SummaryDGV.Rows[i].Tag = false;
                    // The Number column holds the 1-based position in this JobList, which the
                    // open-file menu reads back.
                    SummaryDGV[0, i].Value = (i + 1).ToString();
                    SummaryDGV[1, i].Value = Path.GetFileName(JobList[i].Report);
                    // The Report cell cannot be edited for MultiCalib and Average jobs.
                    if (JobList[i].Typ == WizzardTyp.MultiCalib || JobList[i].Typ == WizzardTyp.Average)
                    {
                        SummaryDGV[1, i].ReadOnly = true;
                    }
                    SummaryDGV[2, i].Value = Typ.Items[(int)JobList[i].Typ];
                    SummaryDGV[3, i].Value = Path.GetFileNameWithoutExtension(JobList[i].Filename);
                    // Only the name is shown; the directory rides in the cell tag so that
                    // UpdateJobList can rebuild the path.
                    SummaryDGV[3, i].Tag = Path.GetDirectoryName(JobList[i].Filename);
                    SummaryDGV[4, i].Value = Path.GetFileName(JobList[i].Method);
                    SummaryDGV[4, i].Tag = Path.GetDirectoryName(JobList[i].Method);
                    // Numbers are written with ToString in the current culture, which matches the
                    // current-culture Parse calls in UpdateJobList.
                    SummaryDGV[5, i].Value = JobList[i].ConcLevel.ToString();
                    SummaryDGV[6, i].Value = JobList[i].SampleID;
                    SummaryDGV[7, i].Value = JobList[i].Weight.ToString();
                    SummaryDGV[8, i].Value = JobList[i].IntStd.ToString();
                    SummaryDGV[9, i].Value = JobList[i].Factor.ToString();
                }
            }
        }

        public string[] RptFiles
        {
            set
            {
                // An empty entry goes first, ahead of the file names; each assignment appends to
                // the existing items rather than replacing them.
                ReportFile.Items.Add("");
                foreach (string file in value)
                {
                    ReportFile.Items.Add(Path.GetFileName(file));
                }
            }
        }
        #endregion

        /// <summary>
        /// Reads every grid row back into a new JobLine list, in grid order.
        /// </summary>
        public List<JobLine> UpdateJobList()
        {
            List<JobLine> jobs = new List<JobLine>();
            JobLine job;
            int line = 0;
            try
            {
                for (int row = 0; row < SummaryDGV.Rows.Count; row++)
                {
                    job = new JobLine();
                    // Remembered so that a failure in any later cell of this row can report which
                    // job it was.
                    line = int.Parse((string)SummaryDGV[0, row].Value);
                    // The Report path is rebuilt under the application's System\Templates folder
                    // from the chosen file name.
                    job.Report = Application.StartupPath + "\\System\\Templates\\" + (string)SummaryDGV[1, row].Value;
                    DataGridViewComboBoxCell typCell = (DataGridViewComboBoxCell)SummaryDGV[2, row];
                    // Finds the row's Typ text among the combo entries, and the matching position
                    // becomes the enum value; if nothing matches, job.Typ is not assigned here.
                    for (int t = 0; t < typCell.Items.Count; t++)
                    {
                        if ((string)typCell.Items[t] == (string)SummaryDGV[2, row].Value)
                        {
                            job.Typ = (WizzardTyp)t;
                            break;
                        }
                    }
                    // Combines directory tag, name and ".cfd"; for example, tag C:\data and name
                    // run1 give C:\data\run1.cfd.
                    job.Filename = (string)SummaryDGV[3, row].Tag + "\\" + (string)SummaryDGV[3, row].Value + ".cfd";
                    // Method is only set when the row carries a directory tag.
                    if (SummaryDGV[4, row].Tag != null)
                    {
                        job.Method = (string)SummaryDGV[4, row].Tag + "\\" + (string)SummaryDGV[4, row].Value;
                    }
                    // Parse calls throw on empty or malformed text, and that exception lands in
                    // the catch below.
                    job.ConcLevel = int.Parse((string)SummaryDGV[5, row].Value);
                    job.SampleID = (string)SummaryDGV[6, row].Value;
                    job.Weight = float.Parse((string)SummaryDGV[7, row].Value);
                    job.IntStd = float.Parse((string)SummaryDGV[8, row].Value);
                    job.Factor = float.Parse((string)SummaryDGV[9, row].Value);
                    job.Changed = (bool)SummaryDGV.Rows[row].Tag;
                    jobs.Add(job);
                }
            }
            catch (Exception)
            {
                // Any exception, whether from a cast, a parse or a missing tag, is replaced by one
                // naming the Number value of the failing row; the original exception is not kept.
                throw new Exception("Failure in line: " + line.ToString());
            }
            return jobs;
        }

        private void OnSummaryTableParse(object sender, DataGridViewCellParsingEventArgs e)
        {
            // Marks the row as edited when the typed value differs from the stored one.
            if (SummaryDGV[e.ColumnIndex, e.RowIndex].Value != e.Value)
            {
                SummaryDGV.Rows[e.RowIndex].Tag = true;
            }
            // Tells the grid to store e.Value as given, so cells keep string values, which
            // UpdateJobList casts with (string).
            e.ParsingApplied = true;
        }

        #region buttons
        private void OnAddFiles(object sender, EventArgs e)
        {
            if (OnAddMoreFiles != null)
            {
                OnAddMoreFiles();
            }
        }

        /// <summary>
        /// Selected rows are collected first and removed afterwards, because removing inside the
        /// index loop would shift the later rows. The remaining rows keep their Number values.
        /// </summary>
        private void OnDeleteFiles(object sender, EventArgs e)
        {
            List<DataGridViewRow> selected = new List<DataGridViewRow>();
            for (int i = 0; i < SummaryDGV.Rows.Count; i++)
            {
                if (SummaryDGV.Rows[i].Selected)
                {
                    selected.Add(SummaryDGV.Rows[i]);
                }
            }
            for (int i = 0; i < selected.Count; i++)
            {
                SummaryDGV.Rows.Remove(selected[i]);
            }
        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Uses the Number column of the selected row to find its JobList entry. Any failure, such as having
                // no selected row, is ignored. The value 5 is the standard Win32 SW_SHOW.
                ShellExecute(0, "open", JobList[int.Parse((string)SummaryDGV[0, SummaryDGV.SelectedRows[0].Index].Value) - 1].Filename, "", "", 5);
            }
            catch (Exception)
            { }
        }

        private void openMethodToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Here the row's grid position, not its Number value, is used as the JobList
                // index.
                ShellExecute(0, "open", JobList[SummaryDGV.SelectedRows[0].Index].Method, "", "", 5);
            }
            catch (Exception)
            { }
        }
        #endregion
    }
}
