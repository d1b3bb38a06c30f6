/*
 * Binds report controls and result grids to their data. The two report controls copy layout
 * settings between a report object and a property dialog object. When the dialog is shown, report
 * values go into the dialog; on OK they are written back and `UpdateFont` is called. The two grids
 * build their columns from `_ColumnSet` and add one row per audit-trail entry or peak-table entry.
 * Each cell is chosen by the column's value index, and a grid reports itself printable only when
 * it received at least one row.
 */
using RALRONEX;
using DADView;
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace QuasaLix {
    /// <summary>
    /// Control, which displays a ReportLabelGrid
    /// </summary>
    public class ReportLabelGridControl : ReportBoxControl {
        /// <summary>
        /// `OnlinePropertie` is cleared after the base constructor has run, so any value set there
        /// is replaced by null.
        /// </summary>
        public ReportLabelGridControl(ReportLabelGrid Report)
            : base(Report) {
            OnlinePropertie = null;
        }
        /// <summary>
        /// The base override runs first. The grid settings are copied only when `BaseReport` is a
        /// `ReportLabelGrid`; the caption settings go into the text-column properties. `UpdateFont`
        /// is called last so it sees every new font, brush and spacing value.
        /// </summary>
        protected override void OnPropertieDialogOK() {
            base.OnPropertieDialogOK();
            if (BaseReport is ReportLabelGrid) {
                (BaseReport as ReportLabelGrid).TextColumnFont = (_Propertie as ReportLabelGridPropertie).CaptionFont;
                (BaseReport as ReportLabelGrid).TextColumnBrush = (_Propertie as ReportLabelGridPropertie).CaptionBrush;
                (BaseReport as ReportLabelGrid).ValueColumnFont = (_Propertie as ReportLabelGridPropertie).ValueFont;
                (BaseReport as ReportLabelGrid).ValueColumnBrush = (_Propertie as ReportLabelGridPropertie).ValueBrush;
                (BaseReport as ReportLabelGrid).LeftOffset = (_Propertie as ReportLabelGridPropertie).LeftOffset;
                (BaseReport as ReportLabelGrid).TopOffset = (_Propertie as ReportLabelGridPropertie).TopOffset;
                (BaseReport as ReportLabelGrid).ItemMargin = (_Propertie as ReportLabelGridPropertie).ItemMargin;
                (BaseReport as ReportLabelGrid).ColumnMargin = (_Propertie as ReportLabelGridPropertie).ColumnMargin;
                (BaseReport as ReportLabelGrid).ItemHeight = (_Propertie as ReportLabelGridPropertie).ItemHeight;
                (BaseReport as ReportLabelGrid).UpdateFont();
            }
        }
        /// <summary>
        /// This mirrors `OnPropertieDialogOK` in the other direction, but without a type check. It
        /// needs `BaseReport` to be a `ReportLabelGrid` and `_Propertie` to be a
        /// `ReportLabelGridPropertie`, otherwise the `as` casts yield null and the assignments
        /// throw.
        /// </summary>
        protected override void OnPropertieShow() {
            base.OnPropertieShow();
            (_Propertie as ReportLabelGridPropertie).CaptionFont = (BaseReport as ReportLabelGrid).TextColumnFont;
            (_Propertie as ReportLabelGridPropertie).CaptionBrush = (BaseReport as ReportLabelGrid).TextColumnBrush;
            (_Propertie as ReportLabelGridPropertie).ValueFont = (BaseReport as ReportLabelGrid).ValueColumnFont;
            (_Propertie as ReportLabelGridPropertie).ValueBrush = (BaseReport as ReportLabelGrid).ValueColumnBrush;
            (_Propertie as ReportLabelGridPropertie).LeftOffset = (BaseReport as ReportLabelGrid).LeftOffset;
            (_Propertie as ReportLabelGridPropertie).TopOffset = (BaseReport as ReportLabelGrid).TopOffset;
            (_Propertie as ReportLabelGridPropertie).ItemMargin = (BaseReport as ReportLabelGrid).ItemMargin;
            (_Propertie as ReportLabelGridPropertie).ColumnMargin = (BaseReport as ReportLabelGrid).ColumnMargin;
            (_Propertie as ReportLabelGridPropertie).ItemHeight = (BaseReport as ReportLabelGrid).ItemHeight;
        }
    }

    /// <summary>
    /// A Control, which displays the spectrum parameter of a method
    /// </summary>
    public class ReportSpectrumParameterControl : ReportLabelGridControl {
        /// <summary>
        /// `_Propertie` is replaced with a `ReportSpectrumParameterPropertie` after the base
        /// constructor, so the casts in this class's overrides find that type.
        /// </summary>
        public ReportSpectrumParameterControl(ReportSpectrumParameter Report)
            : base(Report) {
            OnlinePropertie = null;
            _Propertie = new ReportSpectrumParameterPropertie();
        }
        protected override void OnPropertieDialogOK() {
            // The grid settings are copied by the base override first; the spectrum number is
            // written afterwards.
            base.OnPropertieDialogOK();
            if (BaseReport is ReportLabelGrid) {
                (BaseReport as ReportSpectrumParameter).SpectrumNo = (_Propertie as ReportSpectrumParameterPropertie).SpectrumNo;
            }
        }
        protected override void OnPropertieShow() {
            // The base override fills the grid fields of the dialog object before the spectrum
            // number is added.
            base.OnPropertieShow();
            (_Propertie as ReportSpectrumParameterPropertie).SpectrumNo = (BaseReport as ReportSpectrumParameter).SpectrumNo;
        }
    }


    /// <summary>
    /// A grid, which displays an audit trail
    /// </summary>
    public class ResultAuditTrailGrid : SaveableColumnGrid {
        /// <summary>
        /// Set by `LoadAuditTrail`: true only when the last displayed audit trail had at least one
        /// entry.
        /// </summary>
        private bool _bPrintable;
        /// <summary>
        /// Holds the container last shown; `Reload` passes it back by `ref`, so a loaded container
        /// is redisplayed instead of the file being read again.
        /// </summary>
        private SolbeVo.AuditTrail.AuditContainerControl _DisplayedAuditTrail;
        /// <summary>
        /// Stored on every load so that `Reload` can retry reading the file if no container was
        /// loaded.
        /// </summary>
        private string _FileName;
        public ResultAuditTrailGrid() {
            _ColumnSet = GetBaseColumns();
            _bPrintable = false;
            _DisplayedAuditTrail = null;
            _FileName = null;
            DrawHCellLines = true;
        }
        public override bool Printable {
            get {
                return _bPrintable;
            }
        }
        /// <summary>
        /// Gets the base colums for this audit trail grid
        /// </summary>
        /// <returns></returns>
        public override DataColumn[] GetBaseColumns() {
            // The value indices 0, 1 and 2 match the switch in `LoadAuditTrail`: entry time, user
            // name and action text. The format strings are not applied there, because those cells
            // use plain `ToString` or raw strings.
            DataColumn[] Columns = new SaveableColumnGrid.DataColumn[3];
            Columns[0] = new SaveableColumnGrid.DataColumn(GetResourceString("AuditTrailColumnTime"), 42, 0, "N0");
            Columns[1] = new SaveableColumnGrid.DataColumn(GetResourceString("AuditTrailColumnUser"), 26, 1, "N0");
            Columns[2] = new SaveableColumnGrid.DataColumn(GetResourceString("AuditTrailColumnAction"), 90, 2, "N2");
            return Columns;
        }
        /// <summary>
        /// Loads a audit trail
        /// </summary>
        /// <param name="FileName">Filename of the audit trail</param>
        /// <param name="AuditTrail">Audit trail</param>
        public void LoadAuditTrail(string FileName, ref SolbeVo.AuditTrail.AuditContainerControl AuditTrail) {
            // The file name is kept even if loading fails, so a later `Reload` tries the same file
            // again.
            _FileName = FileName;
            // Only a null container makes this method read the file. A nonzero result from `Load`
            // is turned into an exception and caught, which sets the `ref` argument back to null;
            // the caller therefore sees either the new container or null.
            if (null == AuditTrail) {
                try {
                    AuditTrail = new SolbeVo.AuditTrail.AuditContainerControl();
                    if (AuditTrail.Load(FileName) != 0) {
                        throw new System.Exception();
                    }
                } catch (System.Exception) {
                    AuditTrail = null;
                }
            }
            // An exception while filling stops at that point. The grid keeps the columns, rows and
            // cells already set, and `CalcultateReportSize` is not reached.
            try {
                if (AuditTrail != null) {
                    _DisplayedAuditTrail = AuditTrail;
                    // `Reset` is called before the columns are added again from `_ColumnSet`.
                    Reset();
                    for (int i = 0; i < _ColumnSet.Length; i++) {
                        AddColumn(_ColumnSet[i].Text, _ColumnSet[i].Width, _ColumnSet[i].nValueIndex);
                    }
                    // Rows are created up front, one per entry; for example, 5 entries give 5 rows
                    // and printable true, while 0 entries give no rows and printable false.
                    AddRow(AuditTrail.AuditTrialEntrys.Count);
                    if (AuditTrail.AuditTrialEntrys.Count != 0) {
                        _bPrintable = true;
                    } else {
                        _bPrintable = false;
                    }
                    for (int iRow = 0; iRow < AuditTrail.AuditTrialEntrys.Count; iRow++) {
                        for (int iCell = 0; iCell < _ColumnSet.Length; iCell++) {
                            // The switch is on the column's value index, not its position, so
                            // columns may be reordered in `_ColumnSet`; an index outside 0–2
                            // leaves that cell unset.
                            switch (_ColumnSet[iCell].nValueIndex) {
                                case 0:
                                    SetCell(iCell, iRow, AuditTrail.AuditTrialEntrys[iRow].EntryTime.ToString());
                                    break;
                                case 1:
                                    SetCell(iCell, iRow, AuditTrail.AuditTrialEntrys[iRow].EntryUsername);
                                    break;
                                case 2:
                                    SetCell(iCell, iRow, AuditTrail.AuditTrialEntrys[iRow].EntryString);
                                    break;
                            }
                        }
                    }
                    CalcultateReportSize();
                }
            } catch(System.Exception )
            {
            }
        }
        /// <summary>
        /// After the base reload, `LoadAuditTrail` gets the stored container. If it is non-null,
        /// the same entries are shown again without touching the file; if it is null, the file in
        /// `_FileName` is read.
        /// </summary>
        public override void Reload() {
            base.Reload();
            LoadAuditTrail(_FileName, ref _DisplayedAuditTrail);
        }
    }

    /// <summary>
    /// Shows one channel's peak table from a method container as a ten-column grid.
    /// </summary>
    public class PeakTableGrid : MethodGrid {
        private bool _bPrintable;
        public PeakTableGrid()
            : base() {
            _ColumnSet = GetBaseColumns();
            // Items are 20 high with `StringAlignment.Near` line alignment, so a multi-line amount
            // cell starts at the top of its row.
            _fItemHeight = 20;
            _ItemFont=new Font("Arial",8);
            _ItemTextFormat.LineAlignment = StringAlignment.Near;
            _bPrintable = false;
        }
        public override bool Printable {
            get {
                return _bPrintable;
            }
        }
        /// <summary>
        /// Gets the base columns for peak table grids
        /// </summary>
        /// <returns>Columns</returns>
        public override DataColumn[] GetBaseColumns() {
            // The ten value indices 0–9 match the switch in `LoadGridData`. Only the two deviation
            // columns are given "N2"; the rest use the constructor overload without a format.
            DataColumn[] Columns = new SaveableColumnGrid.DataColumn[10];
            Columns[0] = new SaveableColumnGrid.DataColumn(GetResourceString("PeakTableColumnStart"), 15, 0);
            Columns[1] = new SaveableColumnGrid.DataColumn(GetResourceString("PeakTableColumnEnd"), 15, 1);
            Columns[2] = new SaveableColumnGrid.DataColumn(GetResourceString("PeakTableColumnAmount"), 30, 2);
            Columns[3] = new SaveableColumnGrid.DataColumn(GetResourceString("PeakTableColumnResponseFactor"), 30, 3);
            Columns[4] = new SaveableColumnGrid.DataColumn(GetResourceString("PeakTableColumnArea0"), 20, 4);
            Columns[5] = new SaveableColumnGrid.DataColumn(GetResourceString("PeakTableColumnPeakName"), 40, 5);
            Columns[6] = new SaveableColumnGrid.DataColumn(GetResourceString("PeakTableColumnCode"), 10, 6);
            Columns[7] = new SaveableColumnGrid.DataColumn(GetResourceString("PeakTableColumnSetValue"), 10, 7);
            Columns[8] = new SaveableColumnGrid.DataColumn(GetResourceString("PeakTableColumnPosDev"), 10, 8, "N2");
            Columns[9] = new SaveableColumnGrid.DataColumn(GetResourceString("PeakTableColumnNegDev"), 10, 9, "N2");
            return Columns;
        }
        public override void LoadGridData(SolbeVo.Method.MethodContainer m, RALRONEX.ConfigFileReader cfg, int nChannel) {
            // The base runs first; the channel is then treated as 1-based, so 1 selects `Calc[0]`.
            // A channel of 0 or less, or a null method, returns after the base call and leaves the
            // cells and `_bPrintable` as they were.
            base.LoadGridData(m, cfg, nChannel);
            nChannel--;
            if (nChannel < 0) {
                return;
            }
            if (m == null) {
                return;
            }
            Reset();
            string str;
            for (int i = 0; i < _ColumnSet.Length; i++) {
                AddColumn(_ColumnSet[i].Text, _ColumnSet[i].Width, _ColumnSet[i].nValueIndex);
            }
            // One row is added per peak-table entry, and the grid is printable only if the table
            // has at least one entry.
            AddRow(m.Calc[nChannel].PeakTable.Count);
            if (m.Calc[nChannel].PeakTable.Count != 0) {
                _bPrintable = true;
            } else {
                _bPrintable = false;
            }
            for (int iRow = 0; iRow < m.Calc[nChannel].PeakTable.Count; iRow++) {
                for (int iCell = 0; iCell < _ColumnSet.Length; iCell++) {
                    switch (_ColumnSet[iCell].nValueIndex) {
                        case 0:
                            SetCell(iCell, iRow, m.Calc[nChannel].PeakTable[iRow].timeStart.ToString(_ColumnSet[iCell].Format));
                            break;
                        case 1:
                            SetCell(iCell, iRow, m.Calc[nChannel].PeakTable[iRow].timeEnd.ToString(_ColumnSet[iCell].Format));
                            break;
                        case 2:
                            // Every amount is formatted and followed by a newline. For example,
                            // two amounts give two lines with a trailing newline, while an empty
                            // list gives an empty cell.
                            str = "";
                            for (int i = 0; i < m.Calc[nChannel].PeakTable[iRow].amount.Count; i++) {
                                str += m.Calc[nChannel].PeakTable[iRow].amount[i].ToString(_ColumnSet[iCell].Format) + "\n";
                            }
                            SetCell(iCell, iRow, str);
                            break;
                        case 3:
                            // Only `response[1]`, the second element, is shown. The list must hold
                            // at least two values, otherwise an exception escapes with the grid
                            // partly filled, since this method has no catch.
                            SetCell(iCell, iRow, m.Calc[nChannel].PeakTable[iRow].response[1].ToString(_ColumnSet[iCell].Format));
                            break;
                        case 4:
                            SetCell(iCell, iRow, m.Calc[nChannel].PeakTable[iRow].area0.ToString(_ColumnSet[iCell].Format));
                            break;
                        case 5:
                            // The peak name and code are written with plain `ToString`, ignoring
                            // the column format.
                            SetCell(iCell, iRow, m.Calc[nChannel].PeakTable[iRow].Peakname.ToString());
                            break;
                        case 6:
                            SetCell(iCell, iRow, m.Calc[nChannel].PeakTable[iRow].Code.ToString());
                            break;
                        case 7:
                            SetCell(iCell, iRow, m.Calc[nChannel].PeakTable[iRow].setValue.ToString(_ColumnSet[iCell].Format));
                            break;
                        case 8:
                            SetCell(iCell, iRow, m.Calc[nChannel].PeakTable[iRow].posDeviation.ToString(_ColumnSet[iCell].Format));
                            break;
                        case 9:
                            SetCell(iCell, iRow, m.Calc[nChannel].PeakTable[iRow].negDeviation.ToString(_ColumnSet[iCell].Format));
                            break;
                    }
                }
            }
            // The report size is recalculated once, after every cell has been set.
            CalcultateReportSize();
        }
    }
}
