/*
 * Runs automatic calibration at the end of a sequence from the calibration chromatogram files
 * gathered during it. A caller picks the method with SetCalibrationMethod, starts a sequence with
 * NewSequens, adds files with AddCalibFile and arms the run with ReadyToCalibration before calling
 * DoCalibration. DoCalibration dispatches on the stored calibration type to a one-point, average
 * or multi-point run, or raises an event for any other type. For average and multi runs it writes
 * the resulting coefficients into the method file, saves per-file results and records which files
 * fed the calibration. After any of the three runs it reloads the method into the in-memory object
 * and resets the collected state.
 */
using SolbeVo.Calibration;
using System;
using SolbeVo.Method;
using SolbeVo.PeakDataControl;
using SolbeVo.Chromatogramm;
using RALRONEX;
using System.Collections.Generic;

namespace ChrRuntime
{
    class AutoCalibrator
    {
        /// <summary>
        /// Method whose LoadedFileName is the file the calibration reads and rewrites; its calc
        /// data is refreshed after a run.
        /// </summary>
        MethodProcess CalibMet;
        /// <summary>
        /// Distinct calibration chromatogram paths for the current sequence; cleared on a new
        /// method, a new sequence and after a completed calibration.
        /// </summary>
        List<string> CalibFiles;
        /// <summary>
        /// Compared against the AutosamplerLine.CALCTYP_* constants to choose the calibration path.
        /// </summary>
        byte SequensCalTyp;
        /// <summary>
        /// Gate for DoCalibration: set by ReadyToCalibration and cleared by NewSequens or after a
        /// completed calibration.
        /// </summary>
        bool bCanCalibrate;
        /// <summary>
        /// Its Username is passed to every Calibrator call.
        /// </summary>
        EvtaVan.ChromUser _LoggedUser;
        /// <summary>
        /// Raised with the collected files when the calibration type matches none of the three
        /// built-in kinds.
        /// </summary>
        public event DoAdditionalSequenceStuff OnDoAdditionalSequenceStuff;
        public AutoCalibrator(EvtaVan.ChromUser loggedUser)
        {
            CalibFiles = new List<string>();
            bCanCalibrate = false;
            _LoggedUser = loggedUser;
        }
        /// <summary>
        /// Switching method drops files gathered for the previous one, but leaves the type and the
        /// gate as they are.
        /// </summary>
        public void SetCalibrationMethod(MethodProcess CalibMethod)
        {
            CalibFiles.Clear();
            CalibMet = CalibMethod;
        }
        public MethodProcess CalibrationMethod
        {
            get
            {
                return CalibMet;
            }
        }
        public void AddCalibFile(string FileName)
        {
            // Duplicate paths are ignored, so each file is calibrated once.
            if (!CalibFiles.Contains(FileName))
                CalibFiles.Add(FileName);
        }
        public void ReadyToCalibration()
        {
            bCanCalibrate = true;
        }
        /// <summary>
        /// Begins a fresh collection, so DoCalibration does nothing until ReadyToCalibration is
        /// called again.
        /// </summary>
        public void NewSequens(byte CalTyp)
        {
            bCanCalibrate = false;
            SequensCalTyp = CalTyp;
            CalibFiles.Clear();
        }
        /// <summary>
        /// OnlyOnePoint limits the run to one-point sequences: with it set, average, multi and
        /// other types do nothing, and the gate and file list are kept.
        /// </summary>
        public void DoCalibration(bool OnlyOnePoint)
        {
            // Calls made before ReadyToCalibration return without any work.
            if (bCanCalibrate)
            {
                // Set only by the three built-in calibration paths; it controls the final reload
                // and reset.
                bool doChangedold = false;
                List<MultiCalibFile> MultiCalibs = null;
                List<AverageCalibResults> AverageCalibResults = new List<AverageCalibResults>();
                List<MultiCalibPeakResult>[] MultiLevelPeaklists = null;
                if (SequensCalTyp == AutosamplerLine.CALCTYP_ONEPOINT)
                {
                    // Each file is calibrated into the method file in turn, so later files run
                    // against the result of earlier ones.
                    foreach (string CalibChromPath in CalibFiles)
                    {
                        //doCalibration the Onepoint way
                        Calibrator.OnePoint(CalibMet.LoadedFileName, CalibChromPath, _LoggedUser.Username);
                    }
                    doChangedold = true;
                }
                else if ((SequensCalTyp == AutosamplerLine.CALCTYP_AVERAGE) && !OnlyOnePoint)
                {
                    // One empty result entry per file, tagged with its path; Calibrator.Average
                    // fills these and the peak lists through the ref parameters.
                    foreach (string CalibChromPath in CalibFiles)
                    {
                        AverageCalibResults.Add(new SolbeVo.Calibration.AverageCalibResults());
                        AverageCalibResults[AverageCalibResults.Count - 1].FileName = CalibChromPath;
                    }
                    Calibrator.Average(CalibMet.LoadedFileName, ref AverageCalibResults, ref MultiLevelPeaklists, _LoggedUser.Username);
                    doChangedold = true;
                }
                else if ((SequensCalTyp == AutosamplerLine.CALCTYP_MULTI) && !OnlyOnePoint)
                {
                    string sampleName=null;
                    float gradten=0, gradzehn=0, gradhundert=0;
                    int level=0;
                    ushort SampleType=0;
                    MultiCalibs = new List<MultiCalibFile>();
                    foreach (string CalibChromPath in CalibFiles)
                    {
                        // A non-zero return means the header could not be read; only the level is
                        // used, and it tags each file with its calibration level.
                        if (ChromContainerControl.GetChromHeaderSampleData(CalibChromPath, ref sampleName, ref gradten, ref gradzehn, ref gradhundert, ref level, ref SampleType,ref SampleType) != 0)
                            throw new Exception("Can not load a Chromtogramm header for a MultiCalibration");
                        MultiCalibs.Add(new MultiCalibFile(CalibChromPath, level));
                    }

                    // Fills MultiLevelPeaklists and the per-file results in MultiCalibs through
                    // the ref parameters.
                    Calibrator.MultiPoint(CalibMet.LoadedFileName,ref MultiCalibs,ref MultiLevelPeaklists,_LoggedUser.Username);
                    doChangedold = true;
                }
                else if (!OnlyOnePoint)
                {
                    // Handler exceptions are swallowed, and since doChangedold stays false the
                    // gate and the file list remain set.
                    try
                    {
                        if (OnDoAdditionalSequenceStuff != null)
                            OnDoAdditionalSequenceStuff(CalibFiles);
                    }
                    catch (Exception)
                    {
                    }
                }

                // Only here is the method file rewritten from the peak lists; one-point runs skip
                // this block.
                if ((SequensCalTyp == AutosamplerLine.CALCTYP_MULTI) || (SequensCalTyp == AutosamplerLine.CALCTYP_AVERAGE))
                {
                    if (!OnlyOnePoint)
                    {
                        //The Multi and Average Calib way change the Calib Method
                        MethodContainer MultiCalibMethod = new MethodContainer();
                        List<string> foundFiles = new List<string>();

                        // Works on a fresh copy loaded from disk, so the in-memory CalibMet is
                        // untouched until the reload at the end.
                        if (MultiCalibMethod.Load(CalibMet.LoadedFileName) != 0)
                            throw new Exception("can not load calib Met");

                        // The signal index selects both the peak list and Calc entry, and each
                        // list position is used as the peak table line, so lists must match the
                        // table order and length.
                        for (int signal = 0; signal < MultiLevelPeaklists.Length; signal++)
                        {
                            if (MultiLevelPeaklists[signal] != null)
                            {
                                for (int line = 0; line < MultiLevelPeaklists[signal].Count; line++)
                                {
                                    // K0 to K3 become the four response coefficients of that peak
                                    // table line.
                                    MultiCalibMethod.Calc[signal].PeakTable[line].response[0] = MultiLevelPeaklists[signal][line].K0;
                                    MultiCalibMethod.Calc[signal].PeakTable[line].response[1] = MultiLevelPeaklists[signal][line].K1;
                                    MultiCalibMethod.Calc[signal].PeakTable[line].response[2] = MultiLevelPeaklists[signal][line].K2;
                                    MultiCalibMethod.Calc[signal].PeakTable[line].response[3] = MultiLevelPeaklists[signal][line].K3;

                                    // With no amounts the line keeps whatever multi-calibration
                                    // data the loaded file already had.
                                    if (MultiLevelPeaklists[signal][line].Amount.Length > 0)
                                    {
                                        MultiCalibMethod.Calc[signal].PeakTable[line].CalibPeakResults = new CalculationPeakTableLineMultiCalibData();
                                        MultiCalibMethod.Calc[signal].PeakTable[line].CalibPeakResults.Amount = MultiLevelPeaklists[signal][line].Amount;
                                        MultiCalibMethod.Calc[signal].PeakTable[line].CalibPeakResults.AreaHight = MultiLevelPeaklists[signal][line].AreaHight;
                                        MultiCalibMethod.Calc[signal].PeakTable[line].CalibPeakResults.FileName = MultiLevelPeaklists[signal][line].FileName;
                                        MultiCalibMethod.Calc[signal].PeakTable[line].CalibPeakResults.RetTime = MultiLevelPeaklists[signal][line].RetTime;
                                        MultiCalibMethod.Calc[signal].PeakTable[line].CalibPeakResults.UsedFilesForCalc = MultiLevelPeaklists[signal][line].UsedFilesForCalc;
                                        MultiCalibMethod.Calc[signal].PeakTable[line].CalibPeakResults.C0 = MultiLevelPeaklists[signal][line].C0;
                                        MultiCalibMethod.Calc[signal].PeakTable[line].CalibPeakResults.C1 = MultiLevelPeaklists[signal][line].C1;
                                        MultiCalibMethod.Calc[signal].PeakTable[line].CalibPeakResults.C2 = MultiLevelPeaklists[signal][line].C2;
                                    }

                                    foreach (string FName in MultiLevelPeaklists[signal][line].FileName)
                                    {
                                        if (!foundFiles.Contains(FName))
                                            foundFiles.Add(FName);
                                    }
                                }
                            }
                        }
                        // Records which calibration kind produced the coefficients.
                        if (SequensCalTyp == AutosamplerLine.CALCTYP_MULTI)
                            MultiCalibMethod.Calibration = MethodContainer.CALIBRATION_MULTI;
                        else if (SequensCalTyp == AutosamplerLine.CALCTYP_AVERAGE)
                            MultiCalibMethod.Calibration = MethodContainer.CALIBRATION_AVERAGE;
                        else
                            MultiCalibMethod.Calibration = 0;

                        // A non-zero return from Save means failure and aborts before any per-file
                        // results or affiliations are written.
                        if (MultiCalibMethod.Save(CalibMet.LoadedFileName, true, "MultiCalib") != 0)
                            throw new Exception("Can not save the calibration Method");

                        //save the single results as well with amounts and the results so that it can look the same as onePoint calib files

                        if (SequensCalTyp == AutosamplerLine.CALCTYP_AVERAGE)
                        {
                            // Checked because Calibrator.Average receives the list by ref.
                            if (AverageCalibResults != null)
                            {
                                for(int file=0;file<AverageCalibResults.Count;file++)
                                {
                                    PeakDataContainer myPeakData = new PeakDataContainer(AverageCalibResults[file].FileName,"");

                                    for(int signal=0;signal<AverageCalibResults[file].FileResults.Length;signal++)
                                    {
                                        if (AverageCalibResults[file].FileResults[signal] != null)
                                            myPeakData.SaveResult(AverageCalibResults[file].FileResults[signal], signal + 1, "Calib");
                                    }
                                }

                            }
                            else
                                throw new Exception("Can not save save the calibration results");
                        }
                        else if (SequensCalTyp == AutosamplerLine.CALCTYP_MULTI)
                        {
                            // Checked because Calibrator.MultiPoint receives the list by ref.
                            if (MultiCalibs != null)
                            {
                                for (int file = 0; file < MultiCalibs.Count; file++)
                                {
                                    PeakDataContainer myPeakData = new PeakDataContainer(MultiCalibs[file].CalibFile, "");

                                    for (int signal = 0; signal < MultiCalibs[file].FileResults.Length; signal++)
                                    {
                                        if (MultiCalibs[file].FileResults[signal] != null)
                                            myPeakData.SaveResult(MultiCalibs[file].FileResults[signal], signal + 1, "Calib");
                                    }
                                }

                            }
                            else
                                throw new Exception("Can not save save the calibration results");
                        }


                        // Clearing first leaves the method linked only to the files of this run.
                        CalibDataStorer.CleanAffiliation(CalibMet.LoadedFileName);
                        foreach (string PeakContorlFile in CalibFiles)
                        {
                            CalibDataStorer.StoreAffiliation(PeakContorlFile, CalibMet.LoadedFileName);
                        }
                    }
                }

                // The reload pulls the calc data and calibration kind now stored in the method
                // file into CalibMet, then disarms the calibrator until the next sequence.
                if (doChangedold)
                {
                    MethodContainer TempMet = new MethodContainer();
                    if (TempMet.Load(CalibMet.LoadedFileName) != 0)
                        throw new Exception("Can not reload the calib Method");
                    CalibMet.UpdateCalcuationData(TempMet.Calc, TempMet.Calibration);
                    bCanCalibrate = false;
                    CalibFiles.Clear();
                }
            }
        }

        /// <summary>
        /// Handler signature for the event; receives the calibrator's live file list.
        /// </summary>
        public delegate void DoAdditionalSequenceStuff(List<string> SequenceFiles);
    }
}
