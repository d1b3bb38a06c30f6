/*
 * Fills a grid with the integration events of one channel of a method container. Each event
 * becomes one row showing its time, a localized name for its function type, and its value. The
 * constructor builds the column set from GetBaseColumns, and LoadGridData rebuilds the columns and
 * rows from that set on every call. The grid is marked printable only when at least one row was
 * added. Each cell is chosen by the column's value index rather than by its position, so the order
 * of columns in _ColumnSet can change without breaking the mapping.
 */
using System;
using System.Collections.Generic;
using SolbeVo.Method;
using RALRONEX;


namespace QuasaLix
{
    /// <summary>
    /// Methodengrid für IntegrationParameter
    /// </summary>
    public class IntegrationParameterGrid : MethodGrid
    {
        /// <summary>
        /// Reported through Printable. It stays false until a load produces at least one row, and
        /// it keeps its old value when LoadGridData returns early.
        /// </summary>
        bool _bPrintable;

        /// <summary>
        /// Value indices stored in each column. LoadGridData switches on these, so each member must
        /// keep matching the index given in GetBaseColumns.
        /// </summary>
        enum COL_IDX
        {
            COL_TIME,
            COL_PARAMETER,
            COL_VALUE,
        }

        public IntegrationParameterGrid()
            : base()
        {
            _ColumnSet = GetBaseColumns();
            _bPrintable = false;
        }

        public override bool Printable
        {
            get
            {
                return _bPrintable;
            }
        }

        /// <summary>
        /// Erzeugt die Base-Columns
        /// </summary>
        /// <returns>DataCollumn[]</returns>
        public override SaveableColumnGrid.DataColumn[] GetBaseColumns()
        {
            // Widths are 15, 50 and 20 for time, parameter and value. Time and value use format
            // N2, so a time of 1.5 is shown as 1.50 with the current culture's separator. The
            // parameter column has no format because it holds text.
            SaveableColumnGrid.DataColumn[] lm = new SaveableColumnGrid.DataColumn[3];
            lm[0] = new SaveableColumnGrid.DataColumn("Time", 15f, (int)COL_IDX.COL_TIME, "N2");
            lm[1] = new SaveableColumnGrid.DataColumn("Parameter", 50f, (int)COL_IDX.COL_PARAMETER);
            lm[2] = new SaveableColumnGrid.DataColumn("Value", 20f, (int)COL_IDX.COL_VALUE, "N2");
            return lm;
        }

        /// <summary>
        /// Füllt das Grid mit Daten.
        /// </summary>
        /// <param name="m">Methodendatei</param>
        public override void LoadGridData(SolbeVo.Method.MethodContainer m,RALRONEX.ConfigFileReader cfg, int nChannel)
        {
            base.LoadGridData(m, cfg, nChannel);
            if (m == null)
            {
                return;
            }
            // The channel number is one-based: channel 1 reads ChannelConfig[0], and 0 or a
            // negative number returns before the grid is touched.
            nChannel--;
            if (nChannel < 0)
            {
                return;
            }

            List<Integration> lm = m.ChannelConfig[nChannel].Integration;
            // Reset runs before the columns are added again from _ColumnSet, so every load starts
            // its column setup from the same base set.
            Reset();

            // Spalten hinzufügen
            for (int i = 0; i < _ColumnSet.Length; i++)
            {
                AddColumn(_ColumnSet[i].Text, _ColumnSet[i].Width, _ColumnSet[i].nValueIndex);
            }

            // All rows are created up front, so SetCell below can address every row index from 0
            // to Count - 1. An empty list gives a grid with columns but no rows, and it is not
            // printable.
            AddRow(lm.Count);
            if (lm.Count == 0)
            {
                _bPrintable = false;
            }
            else
            {
                _bPrintable = true;
            }
            for (int i = 0; i < lm.Count; i++)
            {
                for (int j = 0; j < _ColumnSet.Length; j++)
                {
                    // The cell is picked by the column's value index, not by j, so j is only the
                    // target column position.
                    switch (_ColumnSet[j].nValueIndex)
                    {
                        case (int)COL_IDX.COL_PARAMETER:
                            // Each function type maps to one resource string. A type that matches
                            // none of these constants leaves the parameter cell unset.
                            if (lm[i].FunctionTyp == Integration.HORIZONTAL)
                            {
                                SetCell(j, i, this.GetResourceString("IntegrationParameterHorizontal"));
                            }
                            else if (lm[i].FunctionTyp == Integration.INTEGRATEINHIBIT)
                            {
                                SetCell(j, i, this.GetResourceString("IntegrationParameterIntegrationInhibit"));
                            }
                            else if (lm[i].FunctionTyp == Integration.MAXBASELINELEVEL)
                            {
                                SetCell(j, i, this.GetResourceString("IntegrationParameterMaxBaselineLevel"));
                            }
                            else if (lm[i].FunctionTyp == Integration.NEGATIVPEAK)
                            {
                                SetCell(j, i, this.GetResourceString("IntegrationParameterNegativePeak"));
                            }
                            else if (lm[i].FunctionTyp == Integration.NOVALLEY)
                            {
                                SetCell(j, i, this.GetResourceString("IntegrationParameterNoValley"));
                            }
                            else if (lm[i].FunctionTyp == Integration.PEAKPARAMETER)
                            {
                                SetCell(j, i, this.GetResourceString("IntegrationParameterPeakParameter"));
                            }
                            else if (lm[i].FunctionTyp == Integration.SKIMRATIO)
                            {
                                SetCell(j, i, this.GetResourceString("IntegrationParameterSkimratio"));
                            }
                            else if (lm[i].FunctionTyp == Integration.SLOPESENSITIVITY)
                            {
                                SetCell(j, i, this.GetResourceString("IntegrationParameterSlopesens"));
                            }
                            else if (lm[i].FunctionTyp == Integration.VALLEYVALLEY)
                            {
                                SetCell(j, i, this.GetResourceString("IntegrationParameterValleyValley"));
                            }
                            break;
                        case (int)COL_IDX.COL_TIME:
                            SetCell(j, i, lm[i].Time.ToString(_ColumnSet[j].Format));
                            break;
                        case (int)COL_IDX.COL_VALUE:
                            SetCell(j, i, lm[i].Value.ToString(_ColumnSet[j].Format));
                            break;
                    }
                }
            }
            // Runs last, after every cell of every row has been set.
            CalcultateReportSize();
        }

    }
}
