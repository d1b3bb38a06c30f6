using System;
using System.Reflection;
using System.Windows.Forms;

namespace RALRONEX
{
    /// <summary>
    /// Mono's DataGridView never raises CellParsing, so the handlers that convert, check or note
    /// an edited value never run there. On Mono, Raise makes a grid raise it where .NET does: when
    /// an edit is committed (CellValidating in edit mode, the cell still holding its old value);
    /// a value the handlers parsed (ParsingApplied) is stored once the grid has committed the
    /// edit. Elsewhere it does nothing.
    /// </summary>
    public static class MonoCellParsing
    {
        private static readonly MethodInfo OnCellParsing = typeof(DataGridView).GetMethod("OnCellParsing", BindingFlags.NonPublic | BindingFlags.Instance);

        public static void Raise(DataGridView Grid)
        {
            if (Type.GetType("Mono.Runtime") == null)
                return;
            DataGridViewCellParsingEventArgs Parsed = null;
            Grid.CellValidating += delegate(object sender, DataGridViewCellValidatingEventArgs e)
            {
                Parsed = null;
                if (!Grid.IsCurrentCellInEditMode)
                    return;
                DataGridViewCell Cell = Grid[e.ColumnIndex, e.RowIndex];
                DataGridViewCellParsingEventArgs Args = new DataGridViewCellParsingEventArgs(e.RowIndex, e.ColumnIndex, e.FormattedValue, Cell.ValueType, Cell.InheritedStyle);
                OnCellParsing.Invoke(Grid, new object[] { Args });
                if (Args.ParsingApplied)
                    Parsed = Args;
            };
            Grid.CellEndEdit += delegate(object sender, DataGridViewCellEventArgs e)
            {
                if (Parsed != null && Parsed.RowIndex == e.RowIndex && Parsed.ColumnIndex == e.ColumnIndex)
                    Grid[e.ColumnIndex, e.RowIndex].Value = Parsed.Value;
                Parsed = null;
            };
        }
    }
}
