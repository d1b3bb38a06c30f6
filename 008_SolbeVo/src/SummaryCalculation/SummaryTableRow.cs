/*
 * Describes one summary table row: the source file name, a ValueIdentifier, an IsMyRow flag and a
 * list of cells. Both constructors start with an empty cell list and IsMyRow false. The
 * parameterless one uses a null file name and ValueIdentifier.Unknown. The Cells setter stores the
 * list it is given, not a copy, so the caller and the row share it.
 */
using System.Collections.Generic;

namespace SolbeVo.SummaryCalculation
{
    public class SummaryTableRow
    {
        private bool _bIsMyRow;
        private string _FileName;
        private ValueIdentifier _Identifier;
        private List<SummaryTableCell> _Cells;

        public SummaryTableRow(string FileName, ValueIdentifier iv)
        {
            _FileName = FileName;
            _Identifier = iv;
            _Cells = new List<SummaryTableCell>();
            _bIsMyRow = false;
        }

        public SummaryTableRow()
        {
            _FileName = null;
            _Identifier = ValueIdentifier.Unknown;
            _Cells = new List<SummaryTableCell>();
            _bIsMyRow = false;
        }
            

        public bool IsMyRow
        {
            get { return _bIsMyRow; }
            set { _bIsMyRow = value; }
        }

        public string FileName
        {
            get { return _FileName; }
            set { _FileName = value; }
        }

        public ValueIdentifier Identifier
        {
            get { return _Identifier; }
            set { _Identifier = value; }
        }

        public List<SummaryTableCell> Cells
        {
            get { return _Cells; }
            set { _Cells = value; }
        }
    }
}
