/*
 * Defines two enums: item kinds named for dragging, and display styles in which Folder shares
 * Group's value.
 */
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace JalmeLin
{
    public enum DragTyp
    {
        NewSequence,
        NewMethod,
        Chromatogram,
        Method,
        Sequence,
        ReportShape,
        Visualisiation,
        Directory,
        None
    }
    public enum DisplayStyle
    {
        Group,
        Item,
        Folder = Group
    }

   
}
