/*
 * A wizard page that gathers summary data for the chosen analysis files and shows it as a table.
 * LoadSummaryData passes the files, file columns, peak columns and peaks to SummaryDataManagment
 * and keeps the returned column array in SummaryData. ShowSummaryTable then builds one grid column
 * per array entry and one row per data entry. Callers read the results by index: GetSummaryData
 * and GetIndexBasedHeaderNames share the column order, so position i in one matches position i in
 * the other.
 */
using System;
using SummaryReport = SolbeVo.SummaryReport;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using SolbeVo;

namespace ChrCalib
{
    public partial class SummeryResultSheet : UserControl,ColorizibalePanel
    {

        /// <summary>
        /// The source of the localized column headers used by GetNameForColumnTyp.
        /// </summary>
        private System.Resources.ResourceManager rm = new System.Resources.ResourceManager("ChrCalib.Strings.Strings", typeof(SummeryResultSheet).Assembly);
        #region Private member
        private Region BackGroundPanel;
        private Brush  BackgroundBrush;        
        #endregion
        #region private methods
       
        #endregion 

        #region Constructor
        public SummeryResultSheet()
        {
            InitializeComponent();
            this.DoubleBuffered = true;
            BackGroundPanel = WizardSheetControler.CalculateGraficPanel(Bounds);
            BackgroundBrush = new SolidBrush(Color.Gray);
        }
        #endregion
        #region public methods
        /// <summary>
        /// Wenn aufgerufen nach LoadSummaryData liefert die eingelesenen daten in der Reihenfolge
        /// der Columns Die Namens-Bestimmung erfolgt per Indesx basiert auf die DataGrid.Columns darum die Reihenfolge bei den einzelenen 
        /// Informationsstücke DataGrid.Columns allways beachten
        /// </summary>
        /// <returns></returns>
        public SummaryReport.SummaryDataColumn[] GetSummaryData()
        {
            // This is null until LoadSummaryData has run. The stored array itself is returned.
            return SummaryData;
        }
        /// <summary>
        /// Liste der Header der Columns. Wieder Index basiert.
        /// </summary>
        /// <returns></returns>
        public String[] GetIndexBasedHeaderNames()
        {
            // Header i belongs to SummaryData[i], because ShowSummaryTable adds the columns in
            // array order.
            String[] names = new String[ResultsDGV.Columns.Count];
            for (int i = 0; i < ResultsDGV.Columns.Count; i++)
            {
                names[i] = ResultsDGV.Columns[i].HeaderText;
            }
            return names;
        }
        public void SetBackgroundBrush(Brush b)
        {
            BackgroundBrush = b;
            Invalidate();
        }
        #endregion

        #region protected overrided methods

        /// <summary>
        /// The background region is recomputed from the current Bounds.
        /// </summary>
        protected override void OnScroll(ScrollEventArgs se)
        {
            BackGroundPanel = WizardSheetControler.CalculateGraficPanel(Bounds);
        }
        /// <summary>
        /// The background region is filled with the current brush; any drawing error is ignored.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                if (BackGroundPanel != null)
                {
                    e.Graphics.FillRegion(
                        BackgroundBrush,
                        BackGroundPanel);
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion

        #region Interface ColorizibalePanel
        #endregion

        #region Summary Report Methods
        /// <summary>
        /// Einlesen der Dateien. Einlesen des gewünscheten Informationen zu den gewählten Files. Ausgabe der Iformationen
        /// in der Ergebnistabelle
        /// </summary>
        /// <param name="PeakList"> Alle gewünschten Analyten</param>
        /// <param name="FileColumns"> Alle gewünschen Informationen zu den Files</param>
        /// <param name="PeakColumns"> Alle gwünschten Peakinformationen</param>
        /// <param name="Files"> Alle gewünschten Analysefiles</param>
        public void LoadSummaryData(List<SummaryReport.PeakIdentifyer> PeakList,
                                    List<SummaryReport.FileColumnTyp>  FileColumns,
                                    List< SummaryReport.PeakColumnTyp> PeakColumns,
                                    String[] Files)
        {
            List<String> FileNames = new List<string>();
            foreach (String file in Files)
            {
                FileNames.Add(file);
            }
            // The arguments go in a different order from this method's parameters: files, file
            // columns, peak columns, then peaks. NoRetentionTimes is passed as the report mode.
            SummaryData = SummaryReport.SummaryDataManagment.GetSummaryData(
                                                                      FileNames,
                                                                      FileColumns,
                                                                      PeakColumns,
                                                                      PeakList,
            SummaryReport.ReportMode.NoRetentionTimes);

            // The grid is rebuilt from scratch on every load.
            ShowSummaryTable();
        }

        private SolbeVo.SummaryReport.SummaryDataColumn[] SummaryData;
        #endregion
        #region Private methods
       
        #endregion
        #region private methods
        /// <summary>
        /// This must run after LoadSummaryData, because it reads SummaryData directly. Clearing the
        /// columns also empties the grid's rows, so each call starts from an empty table.
        /// </summary>
        public void ShowSummaryTable()
        {
            int iLines = 0;
            ResultsDGV.Columns.Clear();
            for (int i = 0; i < SummaryData.Length; i++)
            {
                // The column name is the type's text and the header is its localized caption. A
                // type with no caption gets "Not Set".
                ResultsDGV.Columns.Add(SummaryData[i].Typ.ToString(), GetNameForColumnTyp(
                                                                      (SummaryReport.ColumnTyp) SummaryData[i].Typ));
            }

            if (SummaryData.Length >= 1)
            {
                // The row count comes from the first column only, so every column's Data is
                // expected to be an object array at least that long. Example: two columns of three
                // values each give three rows of two cells.
                iLines = ((object[])SummaryData[0].Data).Length;
            }
            if (iLines != 0)
            {
                for (int iL = 0; iL < iLines; iL++)
                {
                    // User row adding is off, so there is no placeholder row and Rows.Count - 1 is
                    // the row just added.
                    ResultsDGV.Rows.Add();
                    for (int i = 0; i < SummaryData.Length; i++)
                    {
                        if (((Object[])SummaryData[i].Data)[iL] != null)
                        {
                            ResultsDGV[i, ResultsDGV.Rows.Count - 1].Value = ((Object[])SummaryData[i].Data)[iL].ToString();
                        }
                        else
                        {
                            // Null values appear as empty cells rather than being skipped.
                            ResultsDGV[i, ResultsDGV.Rows.Count - 1].Value = "";
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Liefert für einen Column typen den Typischen Header eines solchen Columns
        /// </summary>
        /// <param name="typ"></param>
        /// <returns></returns>
        private string GetNameForColumnTyp(SummaryReport.ColumnTyp typ)
        {
            // Each listed column type maps to its resource key; any other type falls through to
            // "Not Set".
            switch (typ)
            {
                case SummaryReport.ColumnTyp.Amount:        return rm.GetString("SummeryColumnAmount");
                case SummaryReport.ColumnTyp.Area:          return rm.GetString("SummeryColumnArea");
                case SummaryReport.ColumnTyp.Filename:      return rm.GetString("SummeryColumnFileName");
                case SummaryReport.ColumnTyp.Height:        return rm.GetString("SummeryColumnHeight");
                case SummaryReport.ColumnTyp.Injection:     return rm.GetString("SummeryColumnInjetion");
                case SummaryReport.ColumnTyp.LineNo:    return rm.GetString("SummeryColumnLineNo");
                case SummaryReport.ColumnTyp.PeakName:      return rm.GetString("SummeryColumnPeakName");
                case SummaryReport.ColumnTyp.RelativeAmount:return rm.GetString("SummeryColumnRelAmount");
                case SummaryReport.ColumnTyp.RetTime:            return rm.GetString("SummeryColumnRetTime");
                case SummaryReport.ColumnTyp.SampleID:      return rm.GetString("SummeryColumnSampleID");
                case SummaryReport.ColumnTyp.Vial:          return rm.GetString("SummeryColumnVial");
                case SummaryReport.ColumnTyp.AverageAmount:
                    return rm.GetString("SummeryColumnAverageAmount");
            }
            return "Not Set";
        }
        #endregion
    }
}
