/*
 * Lets the user choose, order and format the columns of a result grid, one grid row per column.
 * The constructor builds a fixed catalogue of columns (localized display name plus identifier) and
 * fills the name combo from it. PrefillUsedColumns turns a saved list of entries into grid rows.
 * OnOK turns the rows back into entries in the opposite direction, and the caller reads them
 * through ResultHeaderStructure after the dialog returns OK. The two directions meet through a
 * format string: an optional leading 'N' or 'E' followed by the decimal places.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ChrReprocess2 {
    /// <summary>
    /// This Form is used to setup the coulum for results.
    /// </summary>
    public partial class ResultGridConfigForm : Form {
        
        public ResultGridConfigForm() {
            InitializeComponent();
            // Called right after InitializeComponent, so the grid already has its columns and its
            // handlers attached.
            RALRONEX.MonoCellParsing.Raise(ColumnSetupDGV);
            this.AcceptButton = this.ButtonOK;
            // Setting DialogResult on the buttons closes the dialog with that result once the
            // click is handled. OnOK runs during the OK click, so _ResultHeader is filled before
            // ShowDialog returns OK.
            this.AcceptButton.DialogResult = DialogResult.OK;
            this.CancelButton = this.ButtonCancel;
            this.CancelButton.DialogResult = DialogResult.Cancel;

            // The identifier strings are compared exactly with ResultDisplayTableEntry.ColumnKey
            // in PrefillUsedColumns, and they are also used by the header presets below, so their
            // spelling must stay as it is.
            _AvailableColumns = new List<ColumnNameKey>();
            _AvailableColumns.Add(new ColumnNameKey(rm.GetString("ResultGridColumnPeakNrText"), "PeakNr"));
            _AvailableColumns.Add(new ColumnNameKey(rm.GetString("ResultGridColumnRetTimeText"), "RetTime"));
            _AvailableColumns.Add(new ColumnNameKey(rm.GetString("ResultGridColumnAreaText"), "Area"));
            _AvailableColumns.Add(new ColumnNameKey(rm.GetString("ResultGridColumnHeightText"), "Height"));
            _AvailableColumns.Add(new ColumnNameKey(rm.GetString("ResultGridColumnNameText"), "Name"));
            _AvailableColumns.Add(new ColumnNameKey(rm.GetString("ResultGridColumnPeakStartText"), "PeakStart"));
            _AvailableColumns.Add(new ColumnNameKey(rm.GetString("ResultGridColumnPeakEndText"), "PeakEnd"));
            _AvailableColumns.Add(new ColumnNameKey(rm.GetString("ResultGridColumnWinnumberText"), "Winnumber"));
            _AvailableColumns.Add(new ColumnNameKey(rm.GetString("ResultGridColumnAbsoluteText"), "Absolute"));
            _AvailableColumns.Add(new ColumnNameKey(rm.GetString("ResultGridColumnAmountText"), "Amount"));
            _AvailableColumns.Add(new ColumnNameKey(rm.GetString("ResultGridColumnBandWithText"), "BandWith"));
            _AvailableColumns.Add(new ColumnNameKey(rm.GetString("ResultGridColumnAsymetryText"), "Asymentry"));
            _AvailableColumns.Add(new ColumnNameKey(rm.GetString("ResultGridColumnPlatenoText"), "Plateno"));
            _AvailableColumns.Add(new ColumnNameKey(rm.GetString("ResultGridColumnHetpText"), "Hetp"));
            _AvailableColumns.Add(new ColumnNameKey(rm.GetString("ResultGridColumnKPrimeText"), "KPrime"));
            _AvailableColumns.Add(new ColumnNameKey(rm.GetString("ResultGridColumnResolutionText"), "Resulution"));
            _AvailableColumns.Add(new ColumnNameKey(rm.GetString("ResultGridColumnSelectivityText"), "Selectivity"));
            _AvailableColumns.Add(new ColumnNameKey(rm.GetString("ResultGridColumnCodeText"), "Code"));
            _AvailableColumns.Add(new ColumnNameKey(rm.GetString("ResultGridColumnDeviationText"), "DeviationResult"));

            // Combo list order follows _AvailableColumns.
            // All in one AddRange: under Mono, with EditOnEnter, a second single Add of a combo
            // column's items throws.
            List<object> Names = new List<object>();
            foreach (ColumnNameKey ck in _AvailableColumns) {
                Names.Add(ck.ColumnName);
            }
            ColumnName.Items.AddRange(Names.ToArray());

        }

        /// <summary>
        /// Passes straight through to the checkbox, so a value set before ShowDialog is what the
        /// user starts with.
        /// </summary>
        public bool IsRightAlignment {
            get {
                return RightAlignmentCB.Checked;
            }
            set {
                RightAlignmentCB.Checked = value;
            }
        }

        /// <summary>
        /// Each preset entry becomes one row, in list order. An entry whose ColumnKey matches no
        /// catalogue identifier is skipped. A format such as "N3" gives Normal with "3" decimals,
        /// and "E2" gives Exponential with "2". A null format gives Auto with blank decimals, and
        /// so does a one-character format such as "N". Any other leading letter keeps Auto but
        /// still takes the rest as decimals, so "F2" gives Auto with "2".
        /// </summary>
        public void PrefillUsedColumns(List<ResultDisplayTableEntry> PreSet) {
            // Any existing rows, including ones the user edited earlier, are discarded before the
            // preset is loaded.
            ColumnSetupDGV.Rows.Clear();
            foreach (ResultDisplayTableEntry rt in PreSet) {
                for (int i = 0; i < _AvailableColumns.Count; i++) {
                    if (_AvailableColumns[i].ColumnIdentifyer == rt.ColumnKey) {
                        string format = (string)FormatColumn.Items[0];
                        string deci = null;
                        if (rt.ColumnFormat != null && rt.ColumnFormat.Length > 1) {
                            deci = rt.ColumnFormat.Substring(1);
                            if (rt.ColumnFormat[0] == 'N') {
                                format = FormatColumn.Items[1] + "";
                            }
                            if (rt.ColumnFormat[0] == 'E') {
                                format = FormatColumn.Items[2] + "";
                            }
                        }
                        ColumnSetupDGV.Rows.Add(_AvailableColumns[i].ColumnName, format, deci);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// The OK button has been pressed. Generate the results in
        /// the internal list.
        /// </summary>
        private void OnOK(object sender, EventArgs e) {
            // A new list is built on each OK press, so earlier results are replaced and not
            // appended to.
            _ResultHeader = new List<ResultDisplayTableEntry>();

            string colfomat;
            // Rows are matched by their localized display name, not by identifier. The uncommitted
            // new row at the end has no name, so it matches nothing and is skipped, as is any row
            // with no name chosen. Duplicate names each produce an entry.
            for (int row = 0; row < ColumnSetupDGV.Rows.Count; row++) {
                for (int i = 0; i < _AvailableColumns.Count; i++) {
                    if (_AvailableColumns[i].ColumnName == (string)ColumnSetupDGV[ColumnName.Index, row].Value) {
                        colfomat = null;
                        if ((string)ColumnSetupDGV[FormatColumn.Index, row].Value == (string)FormatColumn.Items[1]) {
                            colfomat = "N";
                        }
                        if ((string)ColumnSetupDGV[FormatColumn.Index, row].Value == (string)FormatColumn.Items[2]) {
                            colfomat = "E";
                        }
                        // String concatenation treats null as empty. Auto with decimals "3" gives
                        // "3", Normal with "3" gives "N3", and Auto with no decimals gives "".
                        colfomat += (string)ColumnSetupDGV[DecimalPlacesColumn.Index, row].Value;

                        _ResultHeader.Add(new ResultDisplayTableEntry(_AvailableColumns[i].ColumnName, _AvailableColumns[i].ColumnIdentifyer, colfomat));
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Stays null until OK has been pressed at least once.
        /// </summary>
        public List<ResultDisplayTableEntry> ResultHeaderStructure {
            get{
                return _ResultHeader;
            }
        }

        /// <summary>
        /// Each get builds a fresh list from the two-argument constructor, so callers may change
        /// the result freely. The same holds for the two presets below.
        /// </summary>
        public List<ResultDisplayTableEntry> DefaultResultHeaderStruct {
            get {
                List<ResultDisplayTableEntry> DefaultStruct = new List<ResultDisplayTableEntry>();
                DefaultStruct.Add(new ResultDisplayTableEntry(rm.GetString("ResultGridColumnPeakNrText"), "PeakNr"));
                DefaultStruct.Add(new ResultDisplayTableEntry(rm.GetString("ResultGridColumnRetTimeText"), "RetTime"));
                DefaultStruct.Add(new ResultDisplayTableEntry(rm.GetString("ResultGridColumnHeightText"), "Height"));
                DefaultStruct.Add(new ResultDisplayTableEntry(rm.GetString("ResultGridColumnAreaText"), "Area"));
                DefaultStruct.Add(new ResultDisplayTableEntry(rm.GetString("ResultGridColumnAbsoluteText"), "Absolute"));
                DefaultStruct.Add(new ResultDisplayTableEntry(rm.GetString("ResultGridColumnNameText"), "Name"));
                return DefaultStruct;
            }
        }

        public List<ResultDisplayTableEntry> CalibrationtResultHeaderStruct {
            get {
                List<ResultDisplayTableEntry> DefaultStruct = new List<ResultDisplayTableEntry>();
                DefaultStruct.Add(new ResultDisplayTableEntry(rm.GetString("ResultGridColumnPeakNrText"), "PeakNr"));
                DefaultStruct.Add(new ResultDisplayTableEntry(rm.GetString("ResultGridColumnRetTimeText"), "RetTime"));
                DefaultStruct.Add(new ResultDisplayTableEntry(rm.GetString("ResultGridColumnHeightText"), "Height"));
                DefaultStruct.Add(new ResultDisplayTableEntry(rm.GetString("ResultGridColumnAreaText"), "Area"));
                DefaultStruct.Add(new ResultDisplayTableEntry(rm.GetString("ResultGridColumnAbsoluteText"), "Absolute"));
                DefaultStruct.Add(new ResultDisplayTableEntry(rm.GetString("ResultGridColumnAmountText"), "Amount"));
                DefaultStruct.Add(new ResultDisplayTableEntry(rm.GetString("ResultGridColumnNameText"), "Name"));
                return DefaultStruct;
            }
        }

        public List<ResultDisplayTableEntry> ColumnCoeffResultHeaderStruct {
            get {
                List<ResultDisplayTableEntry> DefaultStruct = new List<ResultDisplayTableEntry>();
                DefaultStruct.Add(new ResultDisplayTableEntry(rm.GetString("ResultGridColumnPeakNrText"), "PeakNr"));
                DefaultStruct.Add(new ResultDisplayTableEntry(rm.GetString("ResultGridColumnRetTimeText"), "RetTime"));
                DefaultStruct.Add(new ResultDisplayTableEntry(rm.GetString("ResultGridColumnNameText"), "Name"));
                DefaultStruct.Add(new ResultDisplayTableEntry(rm.GetString("ResultGridColumnAreaText"), "Area"));
                DefaultStruct.Add(new ResultDisplayTableEntry(rm.GetString("ResultGridColumnAsymetryText"), "Asymentry"));
                DefaultStruct.Add(new ResultDisplayTableEntry(rm.GetString("ResultGridColumnBandWithText"), "BandWith"));
                DefaultStruct.Add(new ResultDisplayTableEntry(rm.GetString("ResultGridColumnHetpText"), "Hetp"));
                DefaultStruct.Add(new ResultDisplayTableEntry(rm.GetString("ResultGridColumnPlatenoText"), "Plateno"));
                DefaultStruct.Add(new ResultDisplayTableEntry(rm.GetString("ResultGridColumnKPrimeText"), "KPrime"));
                DefaultStruct.Add(new ResultDisplayTableEntry(rm.GetString("ResultGridColumnResolutionText"), "Resulution"));
                DefaultStruct.Add(new ResultDisplayTableEntry(rm.GetString("ResultGridColumnSelectivityText"), "Selectivity"));

                return DefaultStruct;
            }
        }

        

        /// <summary>
        /// A Button in the data grid has pushed. Find out which one and
        /// move accordingly.
        /// </summary>
        private void OnCellClick(object sender, DataGridViewCellEventArgs e) {
            // A negative row index means a header click.
            if (e.RowIndex < 0) return;
            // The placeholder row for new input cannot be moved or removed, so clicks on it are
            // ignored.
            if (ColumnSetupDGV.Rows[e.RowIndex].IsNewRow) return;

            if (e.ColumnIndex == MoveUpColumn.Index) {
                DataGridViewRow row = ColumnSetupDGV.Rows[e.RowIndex];
                ColumnSetupDGV.Rows.RemoveAt(e.RowIndex);
                // The row is removed first and then reinserted. Clamping to 0 leaves the top row
                // where it is.
                int index = Math.Max(0, e.RowIndex - 1);
                ColumnSetupDGV.Rows.Insert(index, row);
                // Selection is moved to the row's new position so it stays highlighted after the
                // move.
                ColumnSetupDGV.ClearSelection();
                ColumnSetupDGV.Rows[index].Selected = true;
            }
            if (e.ColumnIndex == MoveDownColumn.Index) {
                DataGridViewRow row = ColumnSetupDGV.Rows[e.RowIndex];
                ColumnSetupDGV.Rows.RemoveAt(e.RowIndex);
                // Count is taken after the removal, and its last index is the new-row placeholder.
                // With rows A, B and the placeholder, moving B down removes it (Count 2), then
                // min(1, 2) = 1 puts B back at 1, still ahead of the placeholder.
                int index = Math.Min(ColumnSetupDGV.Rows.Count - 1, e.RowIndex + 1);
                ColumnSetupDGV.Rows.Insert(index, row);
                ColumnSetupDGV.ClearSelection();
                ColumnSetupDGV.Rows[index].Selected = true;
            }
            if (e.ColumnIndex == DeleteColumn.Index) {
                // This is the only way rows are deleted, because the designer turns off user
                // deletion of rows.
                ColumnSetupDGV.Rows.RemoveAt(e.RowIndex);
            }
        }

        /// <summary>
        /// Set pictures on the dataGrid.
        /// </summary>
        private void OnCellFormating(object sender, DataGridViewCellFormattingEventArgs e) {
            // Every cell of the three image columns, the placeholder row included, is given its
            // icon. FormattingApplied stops the grid from converting the value any further.
            if (e.ColumnIndex == MoveUpColumn.Index) {
                e.Value = ChrReprocess2.Properties.Resources.ArrowUp;
                e.FormattingApplied = true;
            }
            if (e.ColumnIndex == MoveDownColumn.Index) {
                e.Value = ChrReprocess2.Properties.Resources.ArrowDown;
                e.FormattingApplied = true;
            }
            if (e.ColumnIndex == DeleteColumn.Index) {
                e.Value = ChrReprocess2.Properties.Resources.Delete;
                e.FormattingApplied = true;
            }
        }
        
        /// <summary>
        /// Normalises the decimal places entry to an integer text;
        /// anything that cannot be parsed becomes "0".
        /// </summary>
        private void OnCellParsing(object sender, DataGridViewCellParsingEventArgs e) {
            // Only the decimal places column is normalized, and the other columns keep the grid's
            // default parsing.
            if (e.ColumnIndex == DecimalPlacesColumn.Index) {

                try {
                    // int.Parse accepts surrounding whitespace and leading zeros, so " 07" becomes
                    // "7".
                    e.Value = int.Parse((string)e.Value).ToString();
                } catch (Exception) {
                    // Text that is empty, null, non-numeric or too large for an int becomes "0".
                    e.Value = "0";
                }
               e.ParsingApplied = true;
            }
        }


        /// <summary>
        /// The column catalogue, filled once in the constructor. Its order sets the order of the
        /// combo items.
        /// </summary>
        List<ColumnNameKey> _AvailableColumns;

        /// <summary>
        /// The result of the last OK press, exposed through ResultHeaderStructure.
        /// </summary>
        List<ResultDisplayTableEntry> _ResultHeader;

        /// <summary>
        /// Pairs a localized display name, which the grid shows and OnOK matches on, with an
        /// identifier, which PrefillUsedColumns matches on.
        /// </summary>
        private class ColumnNameKey{
            public string ColumnName;
            public string ColumnIdentifyer;
            public ColumnNameKey(string name, string id) {
                ColumnName = name;
                ColumnIdentifyer = id;
            }
        }

    }
}
