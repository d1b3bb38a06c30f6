using System;
using SolbeVo.SummaryCalculation;

namespace QuasaLix
{
    /// <summary>
    /// The summary calculation stored in the data file for one channel: a row per file and per
    /// statistic (average, deviations), a column per peak.
    /// </summary>
    public class SummaryCalculationGrid : ReportGrid
    {
        private bool _bPrintable;

        public SummaryCalculationGrid()
        {
            _bPrintable = false;
            _bDrawHCellLines = true;
        }

        public override bool Printable
        {
            get { return _bPrintable; }
        }

        public void LoadSummary(string FileName, ref SummaryTableControl Summary, int nChannel)
        {
            _bPrintable = false;
            if (Summary == null)
            {
                try
                {
                    Summary = new SummaryTableControl();
                    Summary.Load(FileName);
                }
                catch (Exception)
                {
                    Summary = null;
                }
            }
            if (Summary == null || nChannel < 1 || nChannel > Summary.SumaryTable.Length)
                return;
            SummaryTable t = Summary.SumaryTable[nChannel - 1];
            if (t == null)
                return;

            Reset();
            AddColumn(GetResourceString("SummaryColumnFile"), 40, -1);
            foreach (SummaryTableColumn c in t.Columns)
                AddColumn(c.PeakName, 25, null);
            AddRow(t.Rows.Count);
            for (int r = 0; r < t.Rows.Count; r++)
            {
                SummaryTableRow row = t.Rows[r];
                SetCell(0, r, row.Identifier == ValueIdentifier.FileValue ? System.IO.Path.GetFileName(row.FileName) : GetResourceString("Summary" + row.Identifier.ToString()));
                for (int c = 0; c < row.Cells.Count && c + 1 < _Columns.Count; c++)
                    SetCell(c + 1, r, double.IsNaN(row.Cells[c].Value) ? "" : row.Cells[c].Value.ToString("N3"));
            }
            _bPrintable = t.Rows.Count > 0;
            CalcultateReportSize();
        }
    }
}
