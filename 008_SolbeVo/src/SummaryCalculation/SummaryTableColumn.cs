/*
 * Holds the peak name for one summary table column. The parameterless constructor leaves the name
 * null until PeakName is set.
 */
namespace SolbeVo.SummaryCalculation
{
    public class SummaryTableColumn
    {
        private string _PeakName;

        public SummaryTableColumn(string name)
        {
            _PeakName = name;
        }

        public SummaryTableColumn()
        {
            _PeakName = null;
        }

        public string PeakName
        {
            get { return _PeakName; }
            set { _PeakName = value; }
        }
    }
}
