using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ChrCalib;
using SolbeVo.AuditTrail;
using SolbeVo.Chromatogramm;
using SolbeVo.ConfigFileContainer;
using SolbeVo.Configuration;
using SolbeVo.Method;
using SolbeVo.Peak;
using SolbeVo.PeakDataControl;
using SolbeVo.SummaryReport;
using Xunit;

namespace ChrCalibTests
{
    public class ChrCalibTests : IDisposable
    {
        readonly string _Dir = Path.Combine(Path.GetTempPath(), "ChrCalib" + Guid.NewGuid().ToString("N"));

        public ChrCalibTests() { Directory.CreateDirectory(_Dir); }

        public void Dispose() { Directory.Delete(_Dir, true); }

        string File(string name) { return Path.Combine(_Dir, name); }

        static MethodContainer Method()
        {
            MethodContainer method = new MethodContainer();
            method.ChannelConfig[0].Type = ChannelConfiguration.ADCONVERTER;
            method.ChannelConfig[0].SliceWidth = 100;
            method.Calc[0].CalcMethod = Calculation.EXTERNAL_STANDARD;
            CalculationPeakTableLine line = new CalculationPeakTableLine { timeStart = 1.5f, timeEnd = 2.5f, Peakname = "A", IsLineUsed = true };
            line.amount = new List<float> { 2f };
            method.Calc[0].PeakTable.Add(line);
            return method;
        }

        /// <summary>A data file with its method, a stored configuration and a chromatogram with a peak at 2 min (and 5 min).</summary>
        string DataFile(string name, float height)
        {
            string cfd = File(name), ccf = File("i.ccf");
            new ConfigurationFile().Save(ccf);
            Assert.Equal(0, Method().Save(cfd, true, "ann"));
            Assert.Equal(0, ConfigFileStoreControl.Store(cfd, ccf));
            float[] data = new float[6000];
            for (int i = 0; i < data.Length; i++)
            {
                double t = i / 600.0;
                data[i] = 1f + (float)(height * Math.Exp(-(t - 2) * (t - 2) / 0.02) + height / 2 * Math.Exp(-(t - 5) * (t - 5) / 0.02));
            }
            Assert.Equal(0, ChromContainerControl.SaveChromato(100, 0f, 120f, "mV", 254f, 10f, 1, 0f, 1f, 1, 3, "S-17", 1f, 2.5f, 0f, 2, 0, data, data.Length, cfd, "ann"));
            return cfd;
        }

        static List<ResultEntry> Results(string cfd)
        {
            List<ResultEntry> results = new List<ResultEntry>();
            new PeakDataContainer(cfd, "").LoadResults(ref results, 1);
            return results;
        }

        static int AuditCount(string cfd)
        {
            AuditContainerControl acc = new AuditContainerControl();
            acc.Load(cfd);
            return acc.AuditTrialEntrys.Count;
        }

        [Fact]
        public void ReintegrationJobWritesNewResultsAndAnAuditEntryIntoEachFile()
        {
            string[] files = { DataFile("a.cfd", 100f), DataFile("b.cfd", 60f) };
            int[] audits = files.Select(AuditCount).ToArray();
            Assert.All(files, f => Assert.Empty(Results(f)));

            List<JobLine> jobs = files.Select(f => new JobLine { Typ = WizzardTyp.Reintegration, Filename = f }).ToList();
            new JobExecuter(jobs, null, false, "ann").Execute(null);

            for (int i = 0; i < files.Length; i++)
            {
                Assert.Contains(Results(files[i]), r => r.time > 1.9f && r.time < 2.1f);
                Assert.Equal(audits[i] + 1, AuditCount(files[i]));
            }
        }

        [Fact]
        public void SummaryJobExportsTheChosenPeakColumnsOfEachFile()
        {
            string[] files = { DataFile("a.cfd", 100f), DataFile("b.cfd", 60f) };
            new JobExecuter(files.Select(f => new JobLine { Typ = WizzardTyp.Reintegration, Filename = f }).ToList(), null, false, "ann").Execute(null);

            SummeryResultSheet sheet = new SummeryResultSheet();
            sheet.LoadSummaryData(new List<PeakIdentifyer> { new PeakIdentifyer(1.5f, 2.5f) },
                new List<FileColumnTyp> { FileColumnTyp.Filename },
                new List<PeakColumnTyp> { PeakColumnTyp.Area, PeakColumnTyp.Height }, files);
            string csv = File("summary.csv");
            ExportSummary.ExportCSV(sheet.GetSummaryData(), sheet.GetIndexBasedHeaderNames(), ';', csv);

            string[][] lines = System.IO.File.ReadAllLines(csv).Select(l => l.Split(';')).ToArray();
            Assert.Equal(new[] { "File name", "Area", "Height" }, lines.Select(l => l[0]).ToArray());
            Assert.All(lines, l => Assert.Equal(files.Length + 2, l.Length));
            Assert.Contains("a", lines[0][1]);
            Assert.Contains("b", lines[0][2]);
            Assert.Equal(Results(files[1])[0].Area, float.Parse(lines[1][2], System.Globalization.CultureInfo.InvariantCulture), 1);
        }
    }
}
