/*
 * Builds calibrations for a calibration method from measured data files, either from one file or
 * averaged over several. OnePoint recalculates each channel's stored results against the method
 * and saves the method marked as calibrated. It then writes a copy of the data file with that
 * method and those results, and stores the copy's affiliation in the method. Average computes
 * per-file results and fills one MultiCalibPeakResult per peak and channel with per-file response
 * values and a harmonic-mean K1. AdditionalAverageCalculations then sets the mean C0, the standard
 * deviation C1 and the spread C2. ReCalculateAverage repeats the K1 and statistics step for
 * whichever files are still marked as used.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.IO;
using SolbeVo.ConfigFileContainer;
using SolbeVo.Peak;
using SolbeVo.PeakDataControl;
using SolbeVo.Method;
using SolbeVo.Chromatogramm;



namespace SolbeVo.Calibration
    {

    /// <summary>
    /// MultiCalibFile
    /// </summary>
    public class MultiCalibFile
        {
        /// <summary>
        /// CalibFile
        /// </summary>
        public string CalibFile;
        /// <summary>
        /// FileResults
        /// </summary>
        public List<ResultEntry>[] FileResults;
        /// <summary>
        /// nCalLevel
        /// </summary>
        public int nCalLevel;
        /// <summary>
        /// constructor with parameters
        /// </summary>
        /// <param name="Calib">Calib</param>
        /// <param name="nCalLevel">nCalLevel</param>
        public MultiCalibFile(string Calib, int nCalLevel)
            {
            // FileResults is left null here; this constructor does not size it to nCalLevel.
            this.CalibFile = Calib;
            this.nCalLevel = nCalLevel;
            }

        /// <summary>
        /// defauilt constructor
        /// </summary>
        public MultiCalibFile()
            {
            }
        }

    /// <summary>
    /// MultiCalibPeakResult
    /// </summary>
    public class MultiCalibPeakResult
        {
        /// <summary>
        /// PeakName
        /// </summary>
        public string  PeakName;
        /// <summary>
        /// AreaHight
        /// </summary>
        public float[] AreaHight;
        /// <summary>
        /// Amount
        /// </summary>
        public float[] Amount;
        /// <summary>
        /// UsedFilesForCalc
        /// </summary>
        public bool[] UsedFilesForCalc;
        /// <summary>
        /// FileName
        /// </summary>
        public string[] FileName;
        /// <summary>
        /// RetTime
        /// </summary>
        public float[] RetTime;
        /// <summary>
        /// K0
        /// </summary>
        public float K0;
        /// <summary>
        /// K1
        /// </summary>
        public float K1;
        /// <summary>
        /// K2
        /// </summary>
        public float K2;
        /// <summary>
        /// K3
        /// </summary>
        public float K3;
        /// <summary>
        /// C0
        /// </summary>
        public float C0;
        /// <summary>
        /// C1
        /// </summary>
        public float C1;
        /// <summary>
        /// C2
        /// </summary>
        public float C2;
        /// <summary>
        /// constructor with parameters
        /// </summary>
        /// <param name="nAffiliatedFiled">nAffiliatedFiled</param>
        /// <param name="PeakName">PeakName</param>
        public MultiCalibPeakResult(int nAffiliatedFiled, string PeakName)
            {
            // All five per-file arrays get the same length, so index k refers to the same file in
            // each; Average passes 0 for the internal standard peak, which therefore gets empty
            // arrays.
            this.PeakName = PeakName;
            AreaHight = new float[nAffiliatedFiled];
            Amount = new float[nAffiliatedFiled];
            FileName = new string[nAffiliatedFiled];
            UsedFilesForCalc = new bool[nAffiliatedFiled];
            RetTime = new float[nAffiliatedFiled];
            }

        /// <summary>
        /// default constructor
        /// </summary>
        public MultiCalibPeakResult()
            {
            }
        }

    /// <summary>
    /// AverageCalibResults
    /// </summary>
    public class AverageCalibResults
        {
        /// <summary>
        /// FileName
        /// </summary>
        public string FileName;
        /// <summary>
        /// FileResults
        /// </summary>
        public List<ResultEntry>[] FileResults;
        }

    /// <summary>
    /// Calibrator
    /// </summary>
    public partial class Calibrator
        {
        /// <summary>
        /// OnePoint
        /// </summary>
        /// <param name="CalibMet">CalibMet</param>
        /// <param name="CalibFile">CalibFile</param>
        /// <param name="UserName">UserName</param>
        public static void OnePoint(string CalibMet, string CalibFile, string UserName)
            {
            int nChannel;
            string dest = null;
            MethodContainer CalibMethod = new MethodContainer();
            MethodContainer FileMethod;
            int i;
            // Indexed by zero-based channel, that is channel number minus one, and filled only for
            // channels that are calculated.
            List<ResultEntry>[] ResultsEntrys = new List<ResultEntry>[9];
            List<ResultEntry> MyResultEntrys = null;
            // Created without integration defaults and bound to the calibration file; the same
            // instance recalculates every channel.
            PeakDetection MyPeakDetection = new PeakDetection(null, CalibFile);

            string TempFile;
            try
                {
                // The configuration stored inside the data file is written to this temp file,
                // which both PeakDataContainer instances and Calcul read; it is deleted in the
                // catch block or after the try block.
                dest = Path.GetTempFileName(); 
                if (ConfigFileStoreControl.ReStore(CalibFile, dest) != 0)
                    {
                    throw new Exception("Can not restore the configfile");
                    }
                // Load returns 0 on success; any other value leads to the else branch that throws.
                if(CalibMethod.Load(CalibMet) ==0)
                    {
                    PeakDataContainer MyPDC = new PeakDataContainer(CalibFile, dest);
                    for(nChannel=0; nChannel<CalibMethod.ChannelConfig.Count; nChannel++)
                        {
                        // Channels of Type 100 are skipped entirely: no method check and no
                        // results, so their slot stays null.
                        if(CalibMethod.ChannelConfig[nChannel].Type!=100)
                            {
                            // Only calculation methods 2 and 3 are accepted. Any other calculated
                            // channel throws before the method is saved, so nothing of this
                            // calibration is written.
                            if(CalibMethod.Calc[nChannel].CalcMethod!=2 && CalibMethod.Calc[nChannel].CalcMethod!=3)
                                {
                                throw new Exception("Channel " + (nChannel+1).ToString() + " can not be calibrated, because the calculation method is not internal- or external standard");
                                }
                            // LoadResults fills MyResultEntrys by ref with the stored peak results
                            // of the channel; channel numbers passed here are 1-based.
                            if(MyPDC.LoadResults(ref MyResultEntrys, (nChannel+1)) != 0)
                                {
                                throw new Exception("There are no Results for the Channel: " + (nChannel+1).ToString());
                                }
                            // Calcul updates MyResultEntrys by ref, using the restored
                            // configuration and the calibration method; a nonzero return aborts
                            // the calibration.
                            if(MyPeakDetection.Calcul(ref MyResultEntrys, 0, true, dest, nChannel+1, CalibMethod)!=0)
                                {
                                throw new Exception("Calibration failed");
                                }
                            ResultsEntrys[nChannel] = MyResultEntrys;
                            }
                        }
                    // Set before the save so the stored method carries it; the audit entry below
                    // uses the same value 1, while Average passes 2.
                    CalibMethod.Calibration = 1;
                    if(CalibMethod.Save(CalibMet, true, "Calibration") != 0)
                        {
                        throw new Exception("Can not save the Calibrationmethod");
                        }
                    // Any exception from writing the audit trail is ignored; the method has
                    // already been saved at this point.
                    try
                        {
                        List<string> CalibFiles = new List<string>();
                        CalibFiles.Add(CalibFile);
                        MethodAuditTrail.ApendCalibration(CalibMet, UserName, 1, CalibFiles);
                        }
                    catch(System.Exception)
                        {
                        }

                    // The copy keeps the calibration file's name in the temp folder.
                    TempFile = Path.Combine(Path.GetTempPath(), Path.GetFileName(CalibFile));
                    if (File.Exists(TempFile))
                        {
                        try
                            {
                            File.Delete(TempFile);
                            }
                        catch(System.Exception)
                            {
                            // If an existing file of that name cannot be deleted, a fresh unique
                            // temp file is used instead.
                            TempFile = Path.GetTempFileName();
                            }
                        }
                    // Any failure in this block sets TempFile to null, so the code below stores
                    // the affiliation of the original calibration file instead of the copy.
                    try
                        {
                        File.Copy(CalibFile, TempFile , true);
                        FileMethod = new MethodContainer();
                        if (FileMethod.Load(TempFile) != 0)
                            throw new Exception("File Method Load Error");
                        // The copy takes over the calibration method's channel configuration and
                        // calculation lists by reference, so what it saves matches the method just
                        // calibrated.
                        FileMethod.ChannelConfig = CalibMethod.ChannelConfig;
                        FileMethod.Calc          = CalibMethod.Calc;
                        FileMethod.Save(TempFile, true, "Calibration");
                        // A new container on the copy, with the same restored configuration,
                        // receives each channel's recalculated results under channel number i+1.
                        MyPDC = new PeakDataContainer(TempFile, dest);
                        for(i=0; i<ResultsEntrys.Length; i++)
                            {
                            // Null slots belong to skipped or unused channels and are not saved.
                            if(ResultsEntrys[i]!=null)
                                MyPDC.SaveResult(ResultsEntrys[i], i+1, "Calibration");
                            }
                        }
                    catch(System.Exception)
                        {
                        TempFile=null;
                        }

                    // #357 Prevent that affiliated methods are stored to calibration files that are only measured. 
                    //  Remark: The Calibration Method will hold this Information.
                    CalibDataStorer.CleanAffiliation(CalibMet);
                    // With a usable copy, the original is marked as a sample and the copy as a
                    // calibration. The copy's affiliation is stored in the method and the copy is
                    // then deleted; a failed delete is ignored.
                    if(TempFile != null)
                        {

                        // Set Peak Header of original file back to SampleType
                        ChromContainerControl.SetChromHeaderCalibTyp(CalibFile, 
                                                    (ushort)SolbeVo.Peak.SampleMeasureTypes.SampleType);

                        // Set Peak Header of temporary file
                        ChromContainerControl.SetChromHeaderCalibTyp(TempFile,  
                                                    (ushort)SolbeVo.Peak.SampleMeasureTypes.CalibrationType);

                        CalibDataStorer.StoreAffiliation(TempFile, CalibMet);
                        try
                            { File.Delete(TempFile); }
                        catch(System.Exception)
                            {
                            }
                        }
                    else
                        CalibDataStorer.StoreAffiliation(CalibFile, CalibMet);
                    }
                else
                    {
                    throw new Exception("Can not load the calib Method");
                    }
                }
            catch(System.Exception myfx)
                {                
                // The temp configuration is removed before the exception is passed on to the
                // caller.
                File.Delete(dest);
                throw myfx;
                }
            File.Delete(dest);
            }

        /// <summary>
        /// Average
        /// </summary>
        /// <param name="CalibMet">CalibMet</param>
        /// <param name="CalibFiles">CalibFiles</param>
        /// <param name="Results">Results</param>
        /// <param name="UserName">UserName</param>
        public static void Average(string CalibMet, ref List<AverageCalibResults> CalibFiles, ref List<MultiCalibPeakResult>[] Results, string UserName)
            {
            int nFile;
            // One array per calibration file, in CalibFiles order, each indexed by zero-based
            // channel; later steps rely on MyResults[k] belonging to CalibFiles[k].
            List<List<ResultEntry>[]> MyResults = new List<List<ResultEntry>[]>();
            int i;
            int j;
            int k;
            MethodContainer CalibMethod = new MethodContainer();
            // A single container is reused to load each file's own method in turn.
            MethodContainer FileMethod = new MethodContainer();
            List<ChannelConfiguration> Config;
            List<Calculation> ChellCals;
            // Stays null, so every PeakDetection created here has no integration defaults.
            PeakIntegrationDefaults MyInioDefaults=null;
            string DestFile;
            PeakDataContainer MyPDC;
            PeakDetection MyPeakDetection;
            List<ResultEntry> MyResultEntrys = null;
            if(CalibMethod.Load(CalibMet, 108) == 0)
                {
                Config = CalibMethod.ChannelConfig;
                // One list per configured channel; entries for channels of Type 100 stay null.
                Results = new List<MultiCalibPeakResult>[Config.Count];

                // Caclulate the the Results for the calib Files
                for(nFile=0; nFile<CalibFiles.Count; nFile++)
                    {
                    // The file's own method is loaded only to check that its peak tables contain
                    // every peak of the calibration method.
                    if(FileMethod.Load(CalibFiles[nFile].FileName)!= 0)
                        throw new Exception("can not load the method from the file: " + CalibFiles[nFile].FileName);
                    // This loop runs over the file method's channels but reads Config[j] and
                    // CalibMethod.Calc[j], so the file method must not have more channels than the
                    // calibration method.
                    for(j=0; j<FileMethod.Calc.Count; j++)
                        {
                        if(Config[j].Type!=100)
                            {
                            bool bFound = false;
                            // Each calibration-method peak must exist in every file's peak table;
                            // the test follows the inner loop, so all entries are checked first.
                            for(k=0; k<CalibMethod.Calc[j].PeakTable.Count; k++)
                                {
                                bFound = false;
                                for(i=0; i<FileMethod.Calc[j].PeakTable.Count; i++)
                                    {
                                    if(CalibMethod.Calc[j].PeakTable[k].Peakname ==
                                        FileMethod.Calc[j].PeakTable[i].Peakname)
                                        {
                                        bFound = true;
                                        break;
                                        }
                                    }
                                if(bFound==false)
                                    throw new Exception("The Peak \"" + CalibMethod.Calc[j].PeakTable[k].Peakname +
                                        "\" (channel " + (j+1).ToString() + ") is not avaible in : " + CalibFiles[nFile].FileName);
                                }
                            }
                        }

                    // A fresh temp file per calibration file receives that file's stored
                    // configuration and is deleted once its channels are calculated.
                    DestFile = Path.GetTempFileName();
                    if (ConfigFileStoreControl.ReStore(CalibFiles[nFile].FileName, DestFile) != 0)
                        {
                        throw new Exception("Can not restore the configfile");
                        }
                    MyPDC = new PeakDataContainer(CalibFiles[nFile].FileName, DestFile);
                    MyPeakDetection = new PeakDetection(MyInioDefaults, CalibFiles[nFile].FileName);

                    // One slot per configured channel, indexed by channel.
                    MyResults.Add(new List<ResultEntry>[Config.Count]);

                    // Every file is recalculated against the calibration method, not its own
                    // method, so all files are evaluated with the same peak table.
                    for(i=0; i<Config.Count; i++)
                        {
                        if(Config[i].Type!=100)
                            {
                            if(MyPDC.LoadResults(ref MyResultEntrys, (i+1)) != 0)
                                {
                                throw new Exception("There are no Results for the Channel: " + (i+1).ToString());
                                }
                            if(MyPeakDetection.Calcul(ref MyResultEntrys, 0, true, DestFile, i+1, CalibMethod)!=0)
                                {
                                throw new Exception("Calibration failed");
                                }
                            // Stored in the array just added for this file, at the channel's
                            // index.
                            MyResults[MyResults.Count-1][i]=MyResultEntrys;
                            }
                        }
                    System.IO.File.Delete(DestFile);
                    }

                // Calculate the Results for all peak
                for(i=0; i<Config.Count; i++)
                    {
                    if(Config[i].Type!=100)
                        {
                        string InternalName = null;
                        ChellCals = CalibMethod.Calc;
                        // For method 2, the internal standard is the first peak table entry whose
                        // Code reads IS in upper case; a missing or empty name aborts the average.
                        if(ChellCals[i].CalcMethod==2)
                            {
                            for(k=0; k<ChellCals[i].PeakTable.Count; k++)
                                {
                                if(ChellCals[i].PeakTable[k].Code.ToUpper()== "IS")
                                    {
                                    InternalName = ChellCals[i].PeakTable[k].Peakname;
                                    break;
                                    }
                                }
                            if(InternalName == null)
                                throw new Exception("Internal Standard peak for channel " + (i+1).ToString() + " not found.");

                            if(InternalName=="")
                                throw new Exception("The Internal Standard Peak for channel " + (i+1).ToString() + " is not named.");
                            }
                        Results[i] = new List<MultiCalibPeakResult>();
                        for(j=0; j<ChellCals[i].PeakTable.Count; j++)
                            {
                            // The internal standard peak gets a result with zero-length per-file
                            // arrays and only a K1. Every other peak gets arrays sized to the
                            // number of files.
                            if(ChellCals[i].CalcMethod == 2 && InternalName==ChellCals[i].PeakTable[j].Peakname)
                                {
                                Results[i].Add(new MultiCalibPeakResult(0, ChellCals[i].PeakTable[j].Peakname));
                                int MyCount=0;
                                double Mytemp=0;
                                // K1 is the harmonic mean of the nonzero Absolute values of this
                                // peak over all files: the count divided by the sum of
                                // reciprocals. Example: values 2 and 4 give 0.5 + 0.25 = 0.75 and
                                // K1 = 2 / 0.75 ≈ 2.67. Zero values are skipped, and with none
                                // left K1 is 0.
                                for(k=0; k<MyResults.Count; k++)
                                    {
                                    for(int yy=0; yy<MyResults[k][i].Count; yy++)
                                        {
                                        if(MyResults[k][i][yy].Name==ChellCals[i].PeakTable[j].Peakname)
                                            {
                                            if(MyResults[k][i][yy].Absolute != 0)
                                                {
                                                Mytemp += 1/(double)MyResults[k][i][yy].Absolute;
                                                MyCount++;
                                                }
                                            break;
                                            }
                                        }
                                    }
                                if(Mytemp!=0)
                                    {
                                    Results[i][Results[i].Count-1].K1 = (Single)(MyCount / Mytemp);
                                    }
                                else
                                    {
                                    Results[i][Results[i].Count-1].K1 =0;
                                    }
                                }
                            else
                                {
                                Results[i].Add(new MultiCalibPeakResult(MyResults.Count, ChellCals[i].PeakTable[j].Peakname));
                                int MyCount=0;
                                double Mytemp=0;
                                for(k=0; k<MyResults.Count; k++)
                                    {
                                    // A file without a result list for this channel aborts the
                                    // whole average.
                                    if(MyResults[k][i]==null)
                                        throw new Exception("The Channel was not loaded from the file ");
                                    // For methods other than 2 the divisor stays 1, so AreaHight
                                    // holds the raw area or height.
                                    double Internal=1;
                                    if(ChellCals[i].CalcMethod == 2)
                                        {
                                        // Single.MinValue marks that the internal standard has not
                                        // been found; it remains only if no result of this file
                                        // carries InternalName.
                                        Internal = Single.MinValue;
                                        int HelpCount;
                                        for(HelpCount=0; HelpCount<MyResults[k][i].Count; HelpCount++)
                                            {
                                            if(MyResults[k][i][HelpCount].Name == InternalName)
                                                {
                                                // CalcBase 0 selects area and any other value
                                                // selects height; the peak below uses the same
                                                // choice, so the ratio compares like with like.
                                                if(ChellCals[i].CalcBase==0)
                                                    Internal = (double)MyResults[k][i][HelpCount].Area;
                                                else
                                                    Internal = (double)MyResults[k][i][HelpCount].Height;
                                                break;
                                                }
                                            }
                                        if(Internal == System.Single.MinValue)
                                            throw new Exception("The internal Standard is not available in a result file.");
                                        }
                                    // Only the first result with the peak's name is used. Example
                                    // with internal standard: peak area 500 and IS area 250 give
                                    // AreaHight[k] = 2. A file lacking the peak leaves slot k at
                                    // 0, with a null file name and UsedFilesForCalc false.
                                    for(int l=0; l<MyResults[k][i].Count; l++)
                                        {
                                        if(MyResults[k][i][l].Name==ChellCals[i].PeakTable[j].Peakname)
                                            {
                                            if(ChellCals[i].CalcBase==0)
                                                Results[i][Results[i].Count-1].AreaHight[k] = (Single)((double)MyResults[k][i][l].Area / Internal);
                                            else
                                                Results[i][Results[i].Count-1].AreaHight[k] = (Single)((double)MyResults[k][i][l].Height / Internal);
                                            Results[i][Results[i].Count-1].Amount[k] = MyResults[k][i][l].Amount;
                                            Results[i][Results[i].Count-1].FileName[k] = CalibFiles[k].FileName;
                                            Results[i][Results[i].Count-1].UsedFilesForCalc[k] = true;
                                            Results[i][Results[i].Count-1].RetTime[k] = MyResults[k][i][l].time;
                                            if(MyResults[k][i][l].Absolute != 0)
                                                {
                                                Mytemp += 1/(double)MyResults[k][i][l].Absolute;
                                                MyCount++;
                                                }
                                            break;
                                            }
                                        }
                                    }
                                if(Mytemp!=0)
                                    {
                                    Results[i][Results[i].Count-1].K1 = (Single)(MyCount / Mytemp);
                                    }
                                else
                                    {
                                    Results[i][Results[i].Count-1].K1 =0;
                                    }
                                }
                            }
                        }
                    }
                // Hands each file's per-channel results back through CalibFiles; the statistics
                // step uses them to check that a file really contains the peak.
                for(i=0; i<CalibFiles.Count; i++)
                    {
                    CalibFiles[i].FileResults = MyResults[i];
                    }
                // Statistics run for every peak, including the internal standard, whose empty
                // arrays give nFile 0 and thus C0, C1 and C2 all 0.
                for(i=0; i<Config.Count; i++)
                    {
                    if(Config[i].Type!=100)
                        {
                        for(j=0; j<Results[i].Count; j++)
                            {
                            // The local reference is passed by ref, so the object in the list is
                            // updated in place.
                            MultiCalibPeakResult foo= Results[i][j];
                            AdditionalAverageCalculations(ref CalibFiles, ref foo, i);
                            }
                        }
                    }
                // The audit entry lists every averaged file with level 2; any exception from it is
                // ignored.
                try
                    {
                    List<string> tmp = new List<string>();
                    for(i=0; i<CalibFiles.Count; i++)
                        tmp.Add(CalibFiles[i].FileName);
                    MethodAuditTrail.ApendCalibration(CalibMet, UserName, 2, tmp);
                    }
                catch(System.Exception)
                    {
                    }
                }
            else
                {
                throw new Exception("Can not load the calib Method");
                }
            }

        /// <summary>
        /// AdditionalAverageCalculations
        /// </summary>
        /// <param name="AverageResults">AverageResults</param>
        /// <param name="Results">Results</param>
        /// <param name="nChannelIndex">nChannelIndex</param>
        public static void AdditionalAverageCalculations( ref List<AverageCalibResults> AverageResults, ref MultiCalibPeakResult Results, int nChannelIndex)
            {
            // calculate the average and the average deviation
            // p = 0      100%
            // p = 1      0%
            // p = 2      12,71%
            // p = 3      3,45%
            // p = 4      2,16%
            // p = 5      1,66%
            // p = 6      1,40%
            // p = 7      1,21%
            // p = 8      1,09%
            // p = 9      1,00%
            // p = 10     0,93%
            // p = 11     0,87%
            // p = 12     0,82%
            // p = 13     0,78%
            // p = 14     0,75%
            // p = 15     0,71%

            double[] P =  {0, 
                0,
                12.71, 
                3.45,
                2.16,
                1.66,
                1.40,
                1.21,
                1.09,
                1,
                0.93,
                0.87,
                0.82,
                0.78,
                0.75,
                0.71};
 
            // P[n] is the table factor for n used values; entries 0 and 1 are never read, because
            // fewer than two values return early.
            int i;
            double AreaSum = 0;
            double SquareSum = 0;
            // Collects the used values, at most one per entry of AverageResults.
            double[] AbsDiffs = new double[AverageResults.Count];
            int nFile=0;
            // A value counts only if a FileName slot matches this file, that slot is marked used
            // and the file's channel results contain the peak. The value read is AreaHight[z];
            // Average fills AreaHight in AverageResults order, so z is the matching slot.
            for(int z=0; z<AverageResults.Count; z++)
                {
                for(i=0; i<Results.FileName.Length; i++)
                    {
                    if(Results.FileName[i] == AverageResults[z].FileName)
                        {
                        if(Results.UsedFilesForCalc[i])
                            {
                            for(int j=0; j<AverageResults[z].FileResults[nChannelIndex].Count; j++)
                                {
                                if(AverageResults[z].FileResults[nChannelIndex][j].Name == Results.PeakName)
                                    {
                                    AreaSum = AreaSum + Results.AreaHight[z];
                                    SquareSum = SquareSum + (double)Results.AreaHight[z] * Results.AreaHight[z];
                                    AbsDiffs[nFile] = Results.AreaHight[z];
                                    nFile++;
                                    break;
                                    }
                                }
                            }
                        break;
                        }
                    }
                }
            // With no values all statistics are 0; with one, C0 is that value and no spread is
            // computed.
            if(nFile==0)
                {
                Results.C0 = 0;
                Results.C1 = 0;
                Results.C2 = 0;
                return;
                }
            else if(nFile==1)
                {
                Results.C0 = (Single)AreaSum;
                Results.C1 = 0;
                Results.C2 = 0;
                return;
                }
            double nFile1 = nFile;
            // C0 is the mean, and the variance uses the sample formula (n·Σx² − (Σx)²) / (n(n−1)).
            // Example: values 1, 2 and 3 give Σx = 6 and Σx² = 14, so (42 − 36) / 6 = 1, C0 = 2
            // and C1 = 1.
            Results.C0 = (Single)(AreaSum / nFile1);
            Single Varianz = (Single)((nFile1 * SquareSum - AreaSum * AreaSum) / ((nFile - 1) * nFile));
            
            if(Varianz == 0)
                {
                Results.C1 = 0;
                }
            else
                {
                Results.C1 = (Single)Math.Sqrt(Varianz);
                }

            // rest sums the absolute deviations from the mean; for 1, 2 and 3 it is 1 + 0 + 1 = 2.
            double rest = 0;
            for(i=0; i<nFile; i++)
                {
                AbsDiffs[i] = AbsDiffs[i] - Results.C0;
                if(AbsDiffs[i] < 0)
                    {
                    AbsDiffs[i] *= -1;
                    }
                rest += AbsDiffs[i];
                }

            // Calculate using the table "Students t distribution" of the student
            // Test the statistic about the signifficant 5% level : 95%
            if(nFile < P.Length)
                {
                // For 2 to 15 values, C2 is the table factor times the mean absolute deviation;
                // for 1, 2 and 3 that is 3.45 × 2/3 = 2.3.
                Results.C2 = (Single)(P[nFile] * (rest / nFile));
                }
            else
                {
                // From 16 values on, C2 is 1.96 times the standard deviation C1.
                Results.C2 = (Single)(Results.C1 * 1.96f);
                }
            }

        /// <summary>
        /// ReCalculateAverage
        /// </summary>
        /// <param name="AverageResults">AverageResults</param>
        /// <param name="Results">Results</param>
        /// <param name="nChannelIndex">nChannelIndex</param>
        public static void ReCalculateAverage( ref List<AverageCalibResults> AverageResults, ref MultiCalibPeakResult Results, int nChannelIndex)
            {
            int i;
            int j;
            int nFile=0;
            double RFSum = 0;
            // Walks the peak's file slots, so only slots still marked in UsedFilesForCalc
            // contribute; changing those flags and calling this again changes which files enter K1
            // and the statistics.
            for(i=0; i<Results.FileName.Length; i++)
                {
                if(Results.UsedFilesForCalc[i])
                    {
                    for(j=0; j<AverageResults.Count; j++)
                        {
                        // The file is matched by name; only the first matching entry and its first
                        // result with the peak's name are used.
                        if(AverageResults[j].FileName == Results.FileName[i])
                            {
                            for(int k=0; k<AverageResults[j].FileResults[nChannelIndex].Count; k++)
                                {
                                if(AverageResults[j].FileResults[nChannelIndex][k].Name == Results.PeakName)
                                    {
                                    if(AverageResults[j].FileResults[nChannelIndex][k].Absolute != 0)
                                        {
                                        RFSum = RFSum + 1/(double)AverageResults[j].FileResults[nChannelIndex][k].Absolute;
                                        nFile++;
                                        }
                                    break;
                                    }
                                }
                            break;
                            }
                        }
                    }
                }
            // K1 becomes the harmonic mean of the nonzero Absolute values of the files still
            // marked as used, as in Average; with none, K1 is 0.
            Results.K1 = (RFSum != 0) ? (Single)(nFile / RFSum) : 0;
            // The mean and spread are then recomputed from the same used flags.
            AdditionalAverageCalculations(ref AverageResults, ref Results, nChannelIndex);
            }
        }
    }
