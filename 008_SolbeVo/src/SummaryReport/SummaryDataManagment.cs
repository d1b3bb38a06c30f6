/*
 * Builds the columns of a summary report, with one cell per result file.
 * GetSummaryDataByMethodName loads a method file and passes its folder to GetSummaryDataByMethod,
 * which picks that folder's .cfd files by the method's naming options and hands them to
 * GetSummaryData. That method lays out the base columns, then one block of peak columns per
 * PeakIdentifyer. It fills the cells from each file's header and channel results, then folds each
 * AverageAmount column into one value per run of the same vial.
 */
using System;
using System.Collections.Generic;
using SolbeVo.Method;
using System.IO;
using SolbeVo.PeakDataControl;
using SolbeVo.Chromatogramm;
using SolbeVo.Peak;

namespace SolbeVo.SummaryReport
{
    public class SummaryDataManagment
    {
        public static SummaryDataColumn[] GetSummaryDataByMethod(SolbeVo.Method.MethodContainer Method, string path, System.Collections.Generic.List<FileColumnTyp> BaseColumns, System.Collections.Generic.List<PeakColumnTyp> PeakColumns, System.Collections.Generic.List<PeakIdentifyer> PeakList, int nChannel)
        {
            int i;
            string[] files;
            System.Collections.Generic.List<string> usedfiles = new System.Collections.Generic.List<string>();
            //the info object of the current method container
            SolbeVo.Method.Information Info;

            files = System.IO.Directory.GetFiles(path, "*.cfd");

            // Files are collected only when the autosampler flag is set; otherwise usedfiles stays
            // empty and every column comes back with no rows.
            if (Method.Info.ASFlag == true) // sample scheduler

                for (int n = 0; n < Method.AutosamplerTable.Count; n++)
                {
                    for (i = 0; i < files.Length; i++)
                    {
                        Info = Method.Info;

                        // Each enabled naming option must hold for the file, while a disabled one
                        // lets every file through; with the line-number option off, each
                        // autosampler line passes the same files.
                        if (Info.UseCostumFileName && !(Path.GetFileName(files[i]).Contains(Info.UserdefinedName))) continue;     // user defined
                        if (Method.Info.DisplayFilenameMethodFile && !(Path.GetFileNameWithoutExtension(files[i]).Contains(Method.BaseMethod))) continue;     // method name
                        // The line number must stand alone in the name, so line 1 does not match
                        // names containing "10" or "11".
                        if (Method.Info.DisplayFilenameASLineNo && !System.Text.RegularExpressions.Regex.IsMatch(Path.GetFileNameWithoutExtension(files[i]), @"(?<!\d)" + (n + 1).ToString() + @"(?!\d)")) continue;

                         // A file is kept once, at its first match, so the order is by autosampler
                         // line and then by directory listing.
                         if (!usedfiles.Contains(files[i])) usedfiles.Add(files[i]); 
                    }
                }

            return GetSummaryData(usedfiles, BaseColumns, PeakColumns, PeakList, nChannel);
        }

        public static SummaryDataColumn[] GetSummaryDataByMethodName(string MethodFileName, System.Collections.Generic.List<FileColumnTyp> BaseColumns, System.Collections.Generic.List<PeakColumnTyp> PeakColumns, System.Collections.Generic.List<PeakIdentifyer> PeakList, int nChannel)
        {
            MethodContainer m = new MethodContainer();
            // A non-zero result from Load stops here, before any folder is searched.
            if (m.Load(MethodFileName, 108) != 0)
            {
                throw new Exception("No Method Avaible...");
            }
            return GetSummaryDataByMethod(m, Path.GetDirectoryName(MethodFileName), BaseColumns, PeakColumns, PeakList, nChannel);
        }

        /// <summary>The summary of all channels of the files, with what Mode leaves out left out.</summary>
        public static SummaryDataColumn[] GetSummaryData(System.Collections.Generic.List<string> Files, System.Collections.Generic.List<FileColumnTyp> BaseColumns, System.Collections.Generic.List<PeakColumnTyp> PeakColumns, System.Collections.Generic.List<PeakIdentifyer> PeakList, ReportMode Mode)
        {
            // Retention-time columns are removed in a new list, leaving the caller's list as it
            // is, and channel 0 makes all eight channels be read.
            return GetSummaryData(Files, BaseColumns, PeakColumns.FindAll(c => c != PeakColumnTyp.RetTime), PeakList, 0);
        }

        /// <summary>
        /// Returns BaseColumns.Count + PeakColumns.Count times PeakList.Count columns, each with
        /// one cell per file in Files order. nChannel of 0 or less reads channels 1 to 8; a
        /// positive value reads only that channel. Example: 2 base columns, 3 peak columns and 4
        /// peaks give 14 columns.
        /// </summary>
        public static SummaryDataColumn[] GetSummaryData(System.Collections.Generic.List<string> Files, System.Collections.Generic.List<FileColumnTyp> BaseColumns, System.Collections.Generic.List<PeakColumnTyp> PeakColumns, System.Collections.Generic.List<PeakIdentifyer> PeakList, int nChannel)
        {
            int nInjNo=0;
            float fAmount=0;
            float fVial=0;
            float lfTemperature=0;

            int FileCount = Files.Count;
            int m, n, nPeaks = 0, nIdx2;
            ResultEntry entry = null;
            // Set once any AverageAmount cell is filled; only then does the per-vial averaging
            // pass run.
            bool averageinitialised = false;

            SummaryDataColumn[] ret;

            //the base columns and one set of peak columns for each peak
            int ncols = BaseColumns.Count + (PeakColumns.Count * PeakList.Count);

            ret = new SummaryDataColumn[ncols];

            averageinitialised = false;

            #region "Jump Table", create columns
            // nIdx runs on across both loops, so the base columns come first and then one block
            // per peak, each in PeakColumns order.
            int nIdx = 0;
            for (nIdx2 = 0; nIdx2 < BaseColumns.Count; nIdx++, nIdx2++)
                ret[nIdx] = new SummaryDataColumn((ColumnTyp)BaseColumns[nIdx2], FileCount);

            for (nPeaks = 0; nPeaks < PeakList.Count; nPeaks++)
            {
                for (nIdx2 = 0; nIdx2 < PeakColumns.Count; nIdx++, nIdx2++)
                {
                    ret[nIdx] = new SummaryDataColumn((ColumnTyp)PeakColumns[nIdx2], FileCount);
                }
            }
            #endregion
            for (int nFile = 0; nFile < FileCount; nFile++)
            {
                // Slot m holds the results of channel m+1; slots that stay null are skipped below.
                List<ResultEntry>[] resultentries = new List<ResultEntry>[8];
                // One flag per peak, fresh for each file, set once a channel of this file has
                // matched that peak.
                bool[] identified = new bool[PeakList.Count];

                PeakDataContainer d = new PeakDataContainer(Files[nFile], ""); 
                // method, unInjectionNo and unVial start empty or 0 for each file and stay so if
                // the header read throws before setting them.
                string method = "";

                ushort unInjectionNo = 0;
                ushort unVial = 0;
                

#region read sampledata
                // A failing header read is ignored and the file still gets its row.
                try
                {
                    ChromContainerControl.GetChromHeaderSampleData( Files[nFile], ref method, ref lfTemperature, ref fVial, ref fAmount, ref nInjNo, ref unInjectionNo, ref unVial);
                }
                catch(Exception)
                {}
#endregion

#region read peakdata
                try
                {
                    // Example: nChannel 3 loads only slot 2. A load that throws ends loading for
                    // this file, and the slots not yet filled stay null.
                    if (nChannel <= 0)
                    {
                        for (m = 0; m < 8; m++)
                        {
                            d.LoadResults(ref resultentries[m], m + 1);
                        }
                    }
                    else
                        d.LoadResults(ref resultentries[nChannel - 1], nChannel);
                }
                catch (Exception)
                {
                }

#endregion
                //add data to datacolumns
                for (n = 0; n < 8; n++)
                {
                    // Reset for each channel, so this channel's first peak column always triggers
                    // a new identification.
                    int lastrtident = -1;
                    // Base cells are written only inside this channel loop, so a file with no
                    // loaded channel keeps every cell null, line number and file name included.
                    if (resultentries[n] == null)
                        continue;

                    for (int j = 0; j < ret.Length; j++)
                    {
                        SummaryDataColumn cur;

                        cur = ret[j];

                        switch (cur.Typ)
                        {
                            case ColumnTyp.LineNo:
                                // The line number is the file's position in Files plus one.
                                cur.Data[nFile] = nFile + 1;
                                break;
                            case ColumnTyp.Filename:
                                ret[j].Data[nFile] = Files[nFile];
                                break;
                            case ColumnTyp.SampleID:
                                cur.Data[nFile] = method;
                                break;

                            case ColumnTyp.Vial:
                                cur.Data[nFile] = unVial;
                                break;
                            case ColumnTyp.Injection:
                                cur.Data[nFile] = unInjectionNo;
                                break;
                        }

                    // An exception while filling a peak cell is swallowed and the loop goes on
                    // with the next column.
                    try
                    {
						// Integer division gives the peak of column j, and entry is looked up only
						// when that changes, so one block's columns share it. Example: with 2 base
						// and 3 peak columns, j = 2 to 4 is peak 0 and j = 5 starts peak 1.
						if(j >= BaseColumns.Count)
						{
							//initialize new result by identifier
							if((j - BaseColumns.Count) / PeakColumns.Count != lastrtident )
							{
								//read new identifier
								lastrtident = (j - BaseColumns.Count) / PeakColumns.Count;
								// The first channel that holds the peak fills its cells, as Identify
								// takes the first match; later channels leave them.
								entry = identified[lastrtident] ? null : PeakList[lastrtident].Identify(resultentries[n]);
								// The flag stays false when nothing matched, so the next channel
								// of this file gets its own try.
								identified[lastrtident] |= entry != null;
							}
							
							// A peak found in no channel leaves its cells null for this file.
							if (entry != null)
							{

								cur = ret[j];
								switch (cur.Typ)
								{
									case ColumnTyp.RetTime:
										cur.Data[nFile] = entry.time;
										break;
									case ColumnTyp.Area:
										cur.Data[nFile] = entry.Area;
										break;
									case ColumnTyp.Height:
										cur.Data[nFile] = entry.Height;
										break;
									case ColumnTyp.Amount:
										cur.Data[nFile] = entry.Absolute;
										break;
									case ColumnTyp.ResultUnit:
										cur.Data[nFile] = null;
										break;
									case ColumnTyp.PeakName:
										cur.Data[nFile] = entry.Name;
										break;
									//this required the temporary type of AverageTemporaryAmount to calculate the
									//average taking into account that no result is available.
									case ColumnTyp.AverageAmount:
										// The cell keeps the raw amount with its vial until the
										// averaging pass below replaces it.
										ret[j].Data[nFile] = new TemporaryAverageDateStore(entry.Absolute, (int)unVial, (int)unInjectionNo);
										averageinitialised = true;
										break;
								}
							}
						}
                    }
                    catch (Exception ex)
                    {
                    }
                    
                    }
                }//for n
            }//for Files

            #region calculating average amount temporarily
            //calculate average amount
            int nNextLine;
            // -1 means no vial group is open.
            int nCurVialNo = -1;
            int nN = 0;
            if (averageinitialised)
            {
                try
                {
                    for (int i = 0; i < ret.Length; i++)
                    {
                        //the interesting column
                        if (ret[i] != null && ret[i].Typ == ColumnTyp.AverageAmount)
                        {
                            double lfVal = 0;
                            nCurVialNo = -1;
                            nN = 0;
                            // Each vial's rows are blanked, and its average is written into the
                            // last row of that vial. The last row gets the rounded average of
                            // the open group.
                            for (int j = 0; j < ret[i].Data.Length; j++)
                            {
                                // Example: vials 1, 1, 2 with amounts 2, 4, 6 end as "", 3, 6; the
                                // vial change at the third row writes 6 / 2 unrounded into the
                                // second row, and the last row then holds vial 2's single value.
                                TemporaryAverageDateStore nTAD;

                                // A row with no stored amount, because the peak was not found,
                                // throws at the field access and is skipped, leaving its cell null
                                // and the open group as it was.
                                try
                                {
                                    //initialise
                                    if (nCurVialNo == -1)
                                    {
                                        nTAD = (TemporaryAverageDateStore)ret[i].Data[j];
                                        lfVal = nTAD.fAmount;
                                        nCurVialNo = nTAD.nVial;
                                        nNextLine = nTAD.nInjectionNo;
                                        ret[i].Data[j] = "";
                                        nN = 1;
                                    }
                                    else
                                    {
                                        nTAD = (TemporaryAverageDateStore)ret[i].Data[j];
                                        // Rows of one vial must follow each other; a vial that
                                        // comes back after another starts a new group.
                                        if (nCurVialNo == nTAD.nVial)
                                        {
                                            //add to temporary variable
                                            lfVal += nTAD.fAmount;
                                            nN++;
                                            ret[i].Data[j] = "";
                                        }
                                        else
                                        {
                                            //new vial
                                            ret[i].Data[j - 1] =  (object)(lfVal / nN);
                                            lfVal = nTAD.fAmount;
                                            nCurVialNo = nTAD.nVial;
                                            nNextLine = nTAD.nInjectionNo;
                                            nN = 1;
                                            ret[i].Data[j] = "";
                                        }
                                    }

                                    // Checked after this row joined or opened a group, so a last
                                    // row that opened one shows its own amount alone.
                                    if (j == ret[i].Data.Length - 1)
                                    {
                                        //last in one row (vial)
                                        ret[i].Data[j] = (object)Math.Round(lfVal / nN, 6);
                                        nCurVialNo = -1;
                                        nNextLine = -1;
                                        nN = 0;
                                    }
                                }
                                catch (Exception ex)
                                {
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                }
            }
            #endregion

            // Cells never filled stay null, such as peaks not found, files with no loaded channel
            // and ResultUnit cells.
            return ret;
        }
    }
}
