/*
 * Builds a printable calibration table for one peak. LoadCalibration looks up the peak's
 * calibration results and fills the inherited grid with one row per calibration point, using the
 * column set fixed at construction. It then sizes a title strip from the peak name and asks the
 * base class to recompute the report size. DrawHeader and PrintHeader let the base draw its header
 * and then place the peak name over it, scaling the title font only for on-screen drawing. _Title
 * stays null until LoadCalibration finds calibration data.
 */
using System;
using System.IO;
using System.Drawing.Printing;
using System.Drawing;

namespace QuasaLix
{
    public class ReportCalibrationTable : SaveableColumnGrid
    {
        protected Boolean _bShowTitle;
        protected String _Title;
        protected System.Drawing.Font _TitleFont;
        protected System.Drawing.Brush _TileFontBrush;
        protected System.Drawing.StringFormat _TitleFormat;
        /// <summary>
        /// Space added below the title text when the header height is computed.
        /// </summary>
        protected float _fTileGap = 3;

        public ReportCalibrationTable()
            : base()
        {
            // The column set is fixed here; each column's value index later chooses which
            // calibration array fills that column.
            _ColumnSet = GetBaseColumns();
            _bShowTitle = true;
            _TitleFont = new System.Drawing.Font("Arial", 10);
            _TileFontBrush = new System.Drawing.SolidBrush(Color.Black);
            _TitleFormat = new System.Drawing.StringFormat();
            _TitleFormat.Alignment = System.Drawing.StringAlignment.Center;
            _TitleFormat.LineAlignment = System.Drawing.StringAlignment.Center;
        }

        public Boolean ShowTitle
        {
            get { return _bShowTitle; }
            set { _bShowTitle = value; }
        }

        public System.Drawing.Font TitleFont
        {
            get { return _TitleFont; }
            set { _TitleFont = value; }
        }

        public System.Drawing.Brush TileFontBrush
        {
            get { return _TileFontBrush; }
            set { _TileFontBrush = value; }
        }

        public override QuasaLix.SaveableColumnGrid.DataColumn[] GetBaseColumns()
        {
            return BaseColumns();
        }

        /// <summary>
        /// Each entry pairs a caption, a width, a value index (0 to 5, matched by the switch in
        /// LoadCalibration) and, for numeric columns, a .NET numeric format string. The last two
        /// columns have no format because they are filled with file names and Yes/No text.
        /// </summary>
        public static new DataColumn[] BaseColumns()
        {
            DataColumn[] Columns = new DataColumn[6];
            Columns[0] = new DataColumn("No.", 15, 0, "N0");
            Columns[1] = new DataColumn("RetTime", 15, 1, "N2");
            Columns[2] = new DataColumn("Amount", 15, 2, "N4");
            Columns[3] = new DataColumn("AreaHeight", 15, 3, "N4");
            Columns[4] = new DataColumn("Filename", 40, 4);
            Columns[5] = new DataColumn("Used", 15, 5);

            return Columns;
        }


        /// <summary>
        /// Gives the height reserved for the title: the font's point size times a fixed factor,
        /// plus the gap. For example, 10 pt gives 10 × 0.35277778 ≈ 3.53, plus 3 = 6.53. It returns
        /// 0 when there is no title, the title is hidden or no font is set, so the header strip
        /// collapses.
        /// </summary>
        private float CalculateHeaderSize()
        {
            if ((_Title != null) && (_bShowTitle) && (_TitleFont != null))
            {
                float fTextSize = _TitleFont.SizeInPoints * 0.35277778f;
                return fTextSize + _fTileGap;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// nChannel counts from 1, since it is reduced by one before indexing, while nPeak is used
        /// as given. Any exception during the lookup leaves calibset null; then nothing is reset,
        /// so the table keeps its earlier contents.
        /// </summary>
        public void LoadCalibration(SolbeVo.Method.MethodContainer c, int nChannel, int nPeak)
        {
            SolbeVo.Method.CalculationPeakTableLineMultiCalibData calibset;
            try
            {
                calibset = c.Calc[nChannel - 1].PeakTable[nPeak].CalibPeakResults;
            }
            catch (Exception)
            {
                calibset = null;
            }
            if (calibset != null)
            {
                // Reset comes before columns and rows are added, so a reload does not append to
                // the previous table.
                Reset();

                _Title = c.Calc[nChannel - 1].PeakTable[nPeak].Peakname;
                for (int i = 0; i < _ColumnSet.Length; i++)
                {
                    AddColumn(_ColumnSet[i].Text, _ColumnSet[i].Width, _ColumnSet[i].nValueIndex);
                }
                // The row count comes from Amount. RetTime, AreaHight, FileName and
                // UsedFilesForCalc are indexed by the same row number, so each must be at least as
                // long.
                AddRow(calibset.Amount.Length);
                for (int i = 0; i < calibset.Amount.Length; i++)
                {
                    for (int c_i = 0; c_i < _ColumnSet.Length; c_i++)
                    {
                        // A value index outside 0 to 5 leaves that cell unset. Index 0 shows the
                        // 1-based row number, so the third point reads 3.
                        switch (_ColumnSet[c_i].nValueIndex)
                        {
                            case 0:
                                SetCell(c_i, i, (i + 1).ToString(_ColumnSet[c_i].Format));
                                break;
                            case 1:
                                SetCell(c_i, i, calibset.RetTime[i].ToString(_ColumnSet[c_i].Format));
                                break;
                            case 2:
                                SetCell(c_i, i, calibset.Amount[i].ToString(_ColumnSet[c_i].Format));
                                break;
                            case 3:
                                SetCell(c_i, i, calibset.AreaHight[i].ToString(_ColumnSet[c_i].Format));
                                break;
                            case 4:
                                // Only the file name is shown; the directory part is dropped.
                                SetCell(c_i, i, Path.GetFileName(calibset.FileName[i]));
                                break;
                            case 5:
                                if (calibset.UsedFilesForCalc[i])
                                {
                                    SetCell(c_i, i, "Yes");
                                }
                                else
                                {
                                    SetCell(c_i, i, "No");
                                }
                                break;

                        }
                    }
                }

                // Runs after _Title is set, because the header height depends on it, and before
                // the report size is recalculated.
                _fHeaderHeight = CalculateHeaderSize();
                CalcultateReportSize();
            }
        }

        /// <summary>
        /// The title font is swapped for a scaled copy only for this call and restored afterwards,
        /// so repeated draws never scale an already scaled font.
        /// </summary>
        protected override void DrawHeader(System.Drawing.Graphics g, float fScaling, float fPaperScreenScaling, System.Drawing.RectangleF Border)
        {
            base.DrawHeader(g, fScaling, fPaperScreenScaling, Border);
            System.Drawing.Font Oldf = _TitleFont;
            _TitleFont = BaseReport.ScaleFont(fPaperScreenScaling, _TitleFont);

            g.DrawString(_Title, _TitleFont, _TileFontBrush, Border, _TitleFormat);

            _TitleFont = Oldf;
        }

        /// <summary>
        /// Unlike DrawHeader, printing uses the unscaled title font. It draws in a strip at the top
        /// of Bounds as tall as the computed header height.
        /// </summary>
        protected override void PrintHeader(System.Drawing.Graphics g)
        {
            base.PrintHeader(g);

            System.Drawing.RectangleF r;
            System.Drawing.RectangleF Border = Bounds;
            r = new System.Drawing.RectangleF(Border.X, Bounds.Y,
                         Bounds.Width,
                         _fHeaderHeight);
            g.DrawString(_Title, _TitleFont, _TileFontBrush, r, _TitleFormat);
        }

    }
}
