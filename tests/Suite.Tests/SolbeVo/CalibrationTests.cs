using System;
using System.Collections.Generic;
using System.IO;
using SolbeVo.Calibration;
using SolbeVo.ConfigFileContainer;
using SolbeVo.Configuration;
using SolbeVo.Method;
using SolbeVo.Peak;
using SolbeVo.PeakDataControl;
using Xunit;

namespace SolbeVoTests
{
    public class CalibrationTests : IDisposable
    {
        readonly string _Dir = Path.Combine(Path.GetTempPath(), "SolbeVoCalib" + Guid.NewGuid().ToString("N"));

        public CalibrationTests() { Directory.CreateDirectory(_Dir); }

        public void Dispose() { Directory.Delete(_Dir, true); }

        string File(string name) { return Path.Combine(_Dir, name); }

        // A method with one external-standard peak "A" (1.5–2.5 min) calibrated on three levels 1, 2 and 4.
        internal static MethodContainer Method()
        {
            MethodContainer method = new MethodContainer();
            method.ChannelConfig[0].Type = ChannelConfiguration.ADCONVERTER;
            method.Calc[0].CalcMethod = Calculation.EXTERNAL_STANDARD;
            CalculationPeakTableLine line = new CalculationPeakTableLine { timeStart = 1.5f, timeEnd = 2.5f, Peakname = "A", IsLineUsed = true };
            line.amount = new List<float> { 1f, 2f, 4f };
            method.Calc[0].PeakTable.Add(line);
            return method;
        }

        static List<ResultEntry> Peak(float area)
        {
            return new List<ResultEntry> { new ResultEntry { time = 2f, Area = area, Height = area / 10f } };
        }

        [Fact]
        public void ThreeLevelCalibrationGivesTheLineThroughItsPointsAndTheAmountOfAnUnknown()
        {
            string met = File("cal.met"), ccf = File("i.ccf");
            Assert.Equal(0, Method().Save(met, true, "ann"));
            new ConfigurationFile().Save(ccf);
            List<MultiCalibFile> files = new List<MultiCalibFile>();
            float[] areas = { 110f, 210f, 410f };
            for (int level = 1; level <= 3; level++)
            {
                string cfd = File("cal" + level + ".cfd");
                Assert.Equal(0, Method().Save(cfd, true, "ann"));
                Assert.Equal(0, ConfigFileStoreControl.Store(cfd, ccf));
                Assert.Equal(0, new PeakDataContainer(cfd, ccf).SaveResult(Peak(areas[level - 1]), 1, "ann"));
                files.Add(new MultiCalibFile(cfd, level));
            }
            List<MultiCalibPeakResult>[] results = null;

            Calibrator.MultiPoint(met, ref files, ref results, "ann");

            MultiCalibPeakResult a = Assert.Single(results[0]);
            Assert.Equal(new float[] { 1f, 2f, 4f }, a.Amount);
            Assert.Equal(areas, a.AreaHight);
            Assert.Equal(-0.1f, a.K0, 4);
            Assert.Equal(0.01f, a.K1, 6);
            Assert.Equal(1f, a.C1, 4);
            Assert.Null(results[1]);

            MethodContainer method = Method();
            method.Calc[0].PeakTable[0].response[0] = a.K0;
            method.Calc[0].PeakTable[0].response[1] = a.K1;
            List<ResultEntry> unknown = Peak(310f);
            Assert.Equal(0u, new PeakDetection(null, File("u.cfd")).Calcul(ref unknown, 1, false, ccf, 1, method));
            Assert.Equal("A", unknown[0].Name);
            Assert.Equal(3f, unknown[0].Absolute, 4);

            a.UsedFilesForCalc[1] = a.UsedFilesForCalc[2] = false;
            Assert.Throws<Exception>(() => Calibrator.RecalculationUNPoly(ref a, 1, a.UsedFilesForCalc, false, 0f));
            Calibrator.RecalculationUNPoly(ref a, 1, a.UsedFilesForCalc, true, 0f);
            Assert.Equal(1f / 110f, a.K1, 6);
        }

        [Fact]
        public void CalibrationFindsItsPeaksInFilesThatListThemInAnotherOrder()
        {
            string met = File("cal.met"), ccf = File("i.ccf");
            MethodContainer method = Method();
            CalculationPeakTableLine b = new CalculationPeakTableLine { timeStart = 3.5f, timeEnd = 4.5f, Peakname = "B", IsLineUsed = true };
            b.amount = new List<float> { 1f, 2f, 4f };
            method.Calc[0].PeakTable.Add(b);
            Assert.Equal(0, method.Save(met, true, "ann"));
            // The runs' own method lists B before A.
            method.Calc[0].PeakTable.Reverse();
            new ConfigurationFile().Save(ccf);
            List<AverageCalibResults> files = new List<AverageCalibResults>();
            for (int level = 1; level <= 2; level++)
            {
                string cfd = File("cal" + level + ".cfd");
                Assert.Equal(0, method.Save(cfd, true, "ann"));
                Assert.Equal(0, ConfigFileStoreControl.Store(cfd, ccf));
                List<ResultEntry> peaks = Peak(100f * level);
                peaks.Add(new ResultEntry { time = 4f, Area = 50f * level, Height = 5f * level });
                Assert.Equal(0, new PeakDataContainer(cfd, ccf).SaveResult(peaks, 1, "ann"));
                files.Add(new AverageCalibResults { FileName = cfd });
            }
            List<MultiCalibPeakResult>[] results = null;

            Calibrator.Average(met, ref files, ref results, "ann");

            Assert.Equal(new[] { "A", "B" }, results[0].ConvertAll(r => r.PeakName));
        }

        [Fact]
        public void ResultsBelowTheMethodsMinimumAreaOrHeightAreNotReportedNorCounted()
        {
            string ccf = File("i.ccf");
            new ConfigurationFile().Save(ccf);
            MethodContainer method = Method();
            method.Calc[0].CalcMethod = Calculation.PERCENT;
            method.Calc[0].MinumumAreaHeight = 200f;
            foreach (int calcBase in new[] { Calculation.AREA, Calculation.HEIGHT })
            {
                method.Calc[0].CalcBase = calcBase;
                List<ResultEntry> results = new List<ResultEntry> { new ResultEntry { time = 2f, Area = 300f, Height = 30f }, new ResultEntry { time = 3f, Area = 100f, Height = 250f } };
                Assert.Equal(0u, new PeakDetection(null, File("u.cfd")).Calcul(ref results, 1, false, ccf, 1, method));
                ResultEntry kept = Assert.Single(results);
                Assert.Equal(calcBase == Calculation.AREA ? 300f : 100f, kept.Area);
                Assert.Equal(100f, kept.Amount);
            }
        }

        [Fact]
        public void CalibrationFileWithoutResultsOrConfigurationFails()
        {
            string met = File("cal.met"), cfd = File("c.cfd"), ccf = File("i.ccf");
            Assert.Equal(0, Method().Save(met, true, "ann"));
            Assert.Equal(0, Method().Save(cfd, true, "ann"));
            List<MultiCalibFile> files = new List<MultiCalibFile> { new MultiCalibFile(cfd, 1) };
            List<MultiCalibPeakResult>[] results = null;
            Assert.Contains("configfile", Assert.Throws<Exception>(() => Calibrator.MultiPoint(met, ref files, ref results, "ann")).Message);
            new ConfigurationFile().Save(ccf);
            ConfigFileStoreControl.Store(cfd, ccf);
            Assert.Contains("no Results", Assert.Throws<Exception>(() => Calibrator.MultiPoint(met, ref files, ref results, "ann")).Message);
        }
    }
}
