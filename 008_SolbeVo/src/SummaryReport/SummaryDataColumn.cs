/*
 * One summary report column: its type and one data cell per file row.
 */
namespace SolbeVo.SummaryReport
{
    public class SummaryDataColumn
    {
        public ColumnTyp Typ;
        public object[] Data;

        public SummaryDataColumn(ColumnTyp Typ, int nRows)
        {
            Data = new object[nRows];
            this.Typ = Typ;
        }
    }
}
