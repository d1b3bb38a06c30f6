using System.Collections.Generic;

namespace QuasaLix
{
    /// <summary>
    /// One cell of a ReportGrid column: its text and whether it is drawn turned by 90 degrees.
    /// </summary>
    public class ReportGridCell
    {
        public string Value;
        public bool bDisplayVertical;

        public ReportGridCell()
        {
            Value = "";
        }

        public ReportGridCell(string Value)
        {
            this.Value = Value;
        }
    }

    /// <summary>
    /// The cells of one ReportGrid column, top to bottom.
    /// </summary>
    public class CellCollection : List<ReportGridCell>
    {
    }
}
