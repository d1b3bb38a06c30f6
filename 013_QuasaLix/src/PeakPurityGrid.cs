/*
 * Shows peak purity results read from a file as a grid, with one row per result entry. Each row
 * holds retention time, wavelength range, minimum intensity, peak limits, an info text and the
 * purity value. LoadPurity caches the loaded container together with its file name and hands it
 * back through the ref parameter. A caller that passes the same file and the same container again
 * gets the grid rebuilt without the file being read a second time. Reload repeats the last
 * LoadPurity with the cached container, which re-reads the file only if the previous load failed.
 * A failed load leaves the grid content unchanged and reports it as not splittable for printing.
 */
using System;

namespace QuasaLix
{
    public class PeakPurityGrid : SaveableColumnGrid
    {

        /// <summary>
        /// File name and container of the last LoadPurity call. Together they decide whether the
        /// next call must read the file again.
        /// </summary>
        private string _FileName;
        private SolbeVo.PeakPurity.PeakPurityContainer _PurityData;
        /// <summary>
        /// Returned by IsPrintSplitable. It is true only while the last load produced at least one
        /// result row.
        /// </summary>
        private bool _bPrintable;

        /// <summary>
        /// Value index per column, equal to the array position used in GetBaseColumns. The cell
        /// switch in LoadPurity relies on these numbers.
        /// </summary>
        enum COL_IDX 
        {
		    COL_RET_TIME,
		    COL_WAVE,
            COL_START_WAVE,
            COL_END_WAVE,
            COL_MIN_INTENSITY,
            COL_PEAK_START,
            COL_PEAK_END,
            COL_INFO,
            COL_PEAK_PURITY,
	    }

        public PeakPurityGrid()
            : base()
        {
            _ColumnSet = GetBaseColumns();
            _PurityData = null;
            _FileName = null;
            _bPrintable = false;
        }

        /// <summary>
        /// Erzeugt die Base-Columns
        /// </summary>
        /// <returns>DataCollumn[]</returns>
        public override DataColumn[] GetBaseColumns()
        {
            DataColumn[] lm = new DataColumn[9];
			// Headers come from resource strings. N3 shows three decimals, so a retention time of
			// 2.5 becomes 2.500, while the wavelength columns use N1 and show one decimal.
			lm[0] = new DataColumn(GetResourceString("PeakPurityRetTime"),20f, (int)COL_IDX.COL_RET_TIME,"N3");
			lm[1] = new DataColumn(GetResourceString("PeakPurityWave"),22f, (int)COL_IDX.COL_WAVE,"N1");
			lm[2] = new DataColumn(GetResourceString("PeakPurityStartWave"),22f, (int)COL_IDX.COL_START_WAVE,"N1");
			lm[3] = new DataColumn(GetResourceString("PeakPurityEndWave"),22f, (int)COL_IDX.COL_END_WAVE,"N1");
			lm[4] = new DataColumn(GetResourceString("PeakPurityMinIntensity"),18f, (int)COL_IDX.COL_MIN_INTENSITY,"N2");
            lm[5] = new DataColumn(GetResourceString("PeakPurityPeakStart"),18f, (int)COL_IDX.COL_PEAK_START, "N3");
            lm[6] = new DataColumn(GetResourceString("PeakPurityPeakEnde"), 18f, (int)COL_IDX.COL_PEAK_END, "N3");
			lm[7] = new DataColumn(GetResourceString("PeakPurityInfo"),60f, (int)COL_IDX.COL_INFO);
			lm[8] = new DataColumn(GetResourceString("PeakPurityPurity"), 15f, (int)COL_IDX.COL_PEAK_PURITY, "N3");
            return lm;
        }



        public override void Reload()
        {
            if (_FileName != null)
            {
                // The field itself is passed by ref, so pp equals _PurityData inside LoadPurity.
                // With the same file name, the file is read again only when _PurityData is null,
                // for example after a failed load.
                this.LoadPurity(_FileName, ref _PurityData);
            }
        }


        public override bool IsPrintSplitable
        {
            get
            {
                return _bPrintable;
            }
        }

        public void LoadPurity(string Filename, ref  SolbeVo.PeakPurity.PeakPurityContainer pp)
        {
            // Cleared before any work, so a failed or empty load reports false.
            _bPrintable = false;
            // Any one of three triggers causes the file to be read: a different file name, a
            // caller container different from the cached one, or no cached container yet. Example:
            // a second call with the same name and the pp returned by the first call skips the
            // read.
            if (_FileName != Filename || pp != _PurityData || _PurityData == null)
            {
                _FileName = Filename;
                _PurityData = new SolbeVo.PeakPurity.PeakPurityContainer();
                try
                {
                    _PurityData.Load(_FileName);
                }
                catch (Exception)
                {
                    // Any load exception discards the partly filled container. pp then receives
                    // null as well, and the grid below is not touched.
                    _PurityData = null;
                }
                // Writes the cache back to the caller, so the next call can pass the same instance
                // and skip reloading.
                pp = _PurityData;
            }
            if (_PurityData != null)
            {
                Reset();

                // Spalten hinzufügen
                for (int i = 0; i < _ColumnSet.Length; i++)
                {
                    AddColumn(_ColumnSet[i].Text, _ColumnSet[i].Width, _ColumnSet[i].nValueIndex);
                }

                // One row per result entry, created before filling so that every row index used
                // below exists.
                AddRow(_PurityData._PeakPurityData.Count);
                if (_PurityData._PeakPurityData.Count == 0)
                {
                    _bPrintable = false;
                }
                else
                {
                    _bPrintable = true;
                }
                for (int i = 0; i < _PurityData._PeakPurityData.Count; i++)
                {
                    for (int j = 0; j < _ColumnSet.Length; j++)
                    {
                        // Each cell is guarded on its own: a cell whose value fails shows Error,
                        // while the remaining cells and rows are still filled.
                        try
                        {
                            switch (_ColumnSet[j].nValueIndex)
                            {
                                case (int)COL_IDX.COL_RET_TIME:
                                    SetCell(j, i, _PurityData._PeakPurityData[i]._fRetentionTime.ToString(_ColumnSet[j].Format));
                                    break;
                                case (int)COL_IDX.COL_WAVE:
                                    SetCell(j,i,_PurityData._PeakPurityData[i]._fWaveLength.ToString(_ColumnSet[j].Format));
                                    break;
                                case (int)COL_IDX.COL_START_WAVE:
                                    SetCell(j, i, _PurityData._PeakPurityData[i]._fLeftWave.ToString(_ColumnSet[j].Format));
                                    break;
                                case (int)COL_IDX.COL_END_WAVE:
                                    SetCell(j, i, _PurityData._PeakPurityData[i]._fRightWave.ToString(_ColumnSet[j].Format));
                                    break;
                                case (int)COL_IDX.COL_MIN_INTENSITY:
                                    SetCell(j, i, _PurityData._PeakPurityData[i]._fMinIntensity.ToString(_ColumnSet[j].Format));
                                    break;
                                case (int)COL_IDX.COL_PEAK_START:
                                    SetCell(j, i, _PurityData._PeakPurityData[i]._fPeakStart.ToString(_ColumnSet[j].Format));
                                    break;
                                case (int)COL_IDX.COL_PEAK_END:
                                    SetCell(j, i, _PurityData._PeakPurityData[i]._fPeakEnd.ToString(_ColumnSet[j].Format));
                                    break;
                                case (int)COL_IDX.COL_INFO:
                                    // Info is already text and is set without a format string.
                                    SetCell(j, i, _PurityData._PeakPurityData[i]._Info);
                                    break;
                                case (int)COL_IDX.COL_PEAK_PURITY:
                                    SetCell(j, i, _PurityData._PeakPurityData[i]._dPeakPurity.ToString(_ColumnSet[j].Format));
                                    break;
                            }
                        }
                        catch (Exception)
                        {
                            SetCell(j, i, "Error");
                        }
                    }
                }
                // Runs only after a successful load, once all cells are set.
                CalcultateReportSize();
            }
        }
    }
}
