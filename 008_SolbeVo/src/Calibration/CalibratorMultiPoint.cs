using System;
using System.Collections.Generic;
using System.IO;
using SolbeVo.ConfigFileContainer;
using SolbeVo.Method;
using SolbeVo.Peak;
using SolbeVo.PeakDataControl;

namespace SolbeVo.Calibration
    {
    /// <summary>Multi-level calibration: a regression over the calibration levels of the method's peak table.</summary>
    public partial class Calibrator
        {
        /// <summary>
        /// Calibrates the method's peak tables over calibration runs of several concentration levels. Each file's
        /// results are identified as in Average; a peak's points are its signal (area or height, divided by the
        /// internal standard's for internal standard) against the known amount of the file's level (divided by
        /// the internal standard's amount). Results gets, per channel, one entry per peak table line in its order
        /// with the first order line through the points (K0 + K1 x); the internal standard itself gets K1 1. The
        /// callers write the coefficients into the method. The files' results are left in CalibFiles.
        /// </summary>
        public static void MultiPoint(string CalibMet, ref List<MultiCalibFile> CalibFiles, ref List<MultiCalibPeakResult>[] Results, string UserName)
            {
            MethodContainer CalibMethod = new MethodContainer();
            if (CalibMethod.Load(CalibMet, 108) != 0)
                throw new Exception("Can not load the calib Method");
            List<ChannelConfiguration> Config = CalibMethod.ChannelConfig;
            Results = new List<MultiCalibPeakResult>[Config.Count];
            foreach (MultiCalibFile File in CalibFiles)
                {
                string DestFile = Path.GetTempFileName();
                try
                    {
                    if (ConfigFileStoreControl.ReStore(File.CalibFile, DestFile) != 0)
                        throw new Exception("Can not restore the configfile");
                    PeakDataContainer MyPDC = new PeakDataContainer(File.CalibFile, DestFile);
                    PeakDetection MyPeakDetection = new PeakDetection(null, File.CalibFile);
                    File.FileResults = new List<ResultEntry>[Config.Count];
                    for (int i = 0; i < Config.Count; i++)
                        {
                        if (Config[i].Type == ChannelConfiguration.NOTHING)
                            continue;
                        List<ResultEntry> MyResultEntrys = null;
                        if (MyPDC.LoadResults(ref MyResultEntrys, i + 1) != 0)
                            throw new Exception("There are no Results for the Channel: " + (i + 1).ToString() + " in " + File.CalibFile);
                        if (MyPeakDetection.Calcul(ref MyResultEntrys, 0, true, DestFile, i + 1, CalibMethod) != 0)
                            throw new Exception("Calibration failed");
                        File.FileResults[i] = MyResultEntrys;
                        }
                    }
                finally
                    {
                    System.IO.File.Delete(DestFile);
                    }
                }

            for (int i = 0; i < Config.Count; i++)
                {
                if (Config[i].Type == ChannelConfiguration.NOTHING)
                    continue;
                Calculation Calc = CalibMethod.Calc[i];
                CalculationPeakTableLine Internal = null;
                if (Calc.CalcMethod == Calculation.INTERNAL_STANDARD)
                    {
                    Internal = Calc.PeakTable.Find(line => line.Code != null && line.Code.ToUpper() == "IS");
                    if (Internal == null || string.IsNullOrEmpty(Internal.Peakname))
                        throw new Exception("Internal Standard peak for channel " + (i + 1).ToString() + " not found.");
                    }
                Results[i] = new List<MultiCalibPeakResult>();
                foreach (CalculationPeakTableLine Line in Calc.PeakTable)
                    {
                    if (Line == Internal)
                        {
                        MultiCalibPeakResult IS = new MultiCalibPeakResult(0, Line.Peakname);
                        IS.K1 = 1f;
                        Results[i].Add(IS);
                        continue;
                        }
                    MultiCalibPeakResult Result = new MultiCalibPeakResult(CalibFiles.Count, Line.Peakname);
                    for (int k = 0; k < CalibFiles.Count; k++)
                        {
                        ResultEntry Peak = CalibFiles[k].FileResults[i].Find(r => r.Name == Line.Peakname);
                        if (Peak == null)
                            continue;
                        double x = Calc.CalcBase == Calculation.HEIGHT ? Peak.Height : Peak.Area;
                        double Known = LevelAmount(Line, CalibFiles[k].nCalLevel);
                        if (Internal != null)
                            {
                            ResultEntry IS = CalibFiles[k].FileResults[i].Find(r => r.Name == Internal.Peakname);
                            if (IS == null)
                                throw new Exception("The internal Standard is not available in a result file.");
                            x /= Calc.CalcBase == Calculation.HEIGHT ? IS.Height : IS.Area;
                            Known /= LevelAmount(Internal, CalibFiles[k].nCalLevel);
                            }
                        Result.AreaHight[k] = (float)x;
                        Result.Amount[k] = (float)Known;
                        Result.FileName[k] = CalibFiles[k].CalibFile;
                        Result.RetTime[k] = Peak.time;
                        Result.UsedFilesForCalc[k] = true;
                        }
                    RecalculationUNPoly(ref Result, 1, Result.UsedFilesForCalc, false, 0f);
                    Results[i].Add(Result);
                    }
                }
            try
                {
                MethodAuditTrail.ApendCalibration(CalibMet, UserName, MethodContainer.CALIBRATION_MULTI, CalibFiles.ConvertAll(f => f.CalibFile));
                }
            catch (Exception)
                {
                }
            }

        static float LevelAmount(CalculationPeakTableLine Line, int nLevel)
            {
            return Line.amount[Math.Max(1, Math.Min(nLevel, Line.amount.Count)) - 1];
            }

        /// <summary>
        /// Fits the calibration curve Amount = K0 + K1 x + K2 x x (x the area or height) by least squares over the
        /// points marked in UsedFiles: order 1 a line, 2 the parabola, 3 the square term alone (K1 0). With bZero
        /// the curve is held at K0 = ZeroValue. K3 stays 0. C0 is the mean amount of the points, C1 the correlation
        /// coefficient of the curve and the points, C2 the residual standard deviation. Throws when the points do
        /// not fix the curve.
        /// </summary>
        public static void RecalculationUNPoly(ref MultiCalibPeakResult Result, int nOrder, bool[] UsedFiles, bool bZero, float ZeroValue)
            {
            int[] Powers = nOrder == 2 ? new[] { 0, 1, 2 } : nOrder == 3 ? new[] { 0, 2 } : new[] { 0, 1 };
            if (bZero)
                Powers = Array.FindAll(Powers, p => p != 0);
            int n = Powers.Length;
            double[,] m = new double[n, n + 1];
            List<int> Points = new List<int>();
            for (int k = 0; k < Result.AreaHight.Length; k++)
                {
                if (k >= UsedFiles.Length || !UsedFiles[k])
                    continue;
                Points.Add(k);
                double y = Result.Amount[k] - (bZero ? ZeroValue : 0f);
                for (int r = 0; r < n; r++)
                    {
                    for (int c = 0; c < n; c++)
                        m[r, c] += Math.Pow(Result.AreaHight[k], Powers[r] + Powers[c]);
                    m[r, n] += Math.Pow(Result.AreaHight[k], Powers[r]) * y;
                    }
                }
            double[] Coefficients = new double[3];
            for (int c = 0; c < n; c++)
                {
                int Pivot = c;
                for (int r = c + 1; r < n; r++)
                    if (Math.Abs(m[r, c]) > Math.Abs(m[Pivot, c]))
                        Pivot = r;
                if (Points.Count < n || Math.Abs(m[Pivot, c]) < 1e-12 * Math.Max(1.0, Math.Abs(m[c, c])))
                    throw new Exception("Too few calibration points for a curve of order " + nOrder.ToString());
                for (int k = 0; k <= n; k++)
                    {
                    double t = m[c, k];
                    m[c, k] = m[Pivot, k];
                    m[Pivot, k] = t;
                    }
                for (int r = 0; r < n; r++)
                    {
                    if (r == c)
                        continue;
                    double f = m[r, c] / m[c, c];
                    for (int k = c; k <= n; k++)
                        m[r, k] -= f * m[c, k];
                    }
                }
            for (int c = 0; c < n; c++)
                Coefficients[Powers[c]] = m[c, n] / m[c, c];
            if (bZero)
                Coefficients[0] = ZeroValue;
            Result.K0 = (float)Coefficients[0];
            Result.K1 = (float)Coefficients[1];
            Result.K2 = (float)Coefficients[2];
            Result.K3 = 0f;

            double Mean = 0, Residuals = 0, Total = 0;
            foreach (int k in Points)
                Mean += Result.Amount[k] / (double)Points.Count;
            foreach (int k in Points)
                {
                double x = Result.AreaHight[k];
                double Fit = Coefficients[0] + Coefficients[1] * x + Coefficients[2] * x * x;
                Residuals += (Result.Amount[k] - Fit) * (Result.Amount[k] - Fit);
                Total += (Result.Amount[k] - Mean) * (Result.Amount[k] - Mean);
                }
            Result.C0 = (float)Mean;
            Result.C1 = Total == 0 ? 1f : (float)Math.Sqrt(Math.Max(0.0, 1.0 - Residuals / Total));
            Result.C2 = Points.Count > n ? (float)Math.Sqrt(Residuals / (Points.Count - n)) : 0f;
            }
        }
    }
