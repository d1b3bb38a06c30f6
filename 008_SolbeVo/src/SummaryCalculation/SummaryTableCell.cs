/*
 * Holds one numeric summary table value. A cell created without a value holds NaN rather than
 * zero.
 */
namespace SolbeVo.SummaryCalculation
{
    public class SummaryTableCell
    {
        private double _Value;

        public SummaryTableCell(double value)
        {
            _Value = value;
        }

        public SummaryTableCell()
        {
            _Value = double.NaN;
        }

        public double Value
        {
            get { return _Value; }
            set { _Value = value; }
        }
    }
}
