using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ChrCalib;
using EvtaVan;
using SolbeVo.AuditTrail;
using SolbeVo.Chromatogramm;
using SolbeVo.ConfigFileContainer;
using SolbeVo.Configuration;
using SolbeVo.Method;
using SolbeVo.Peak;
using SolbeVo.PeakDataControl;
using SolbeVo.SummaryReport;
using Xunit;
using Timer = System.Windows.Forms.Timer;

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

        /// <summary>A data file with its method, a stored configuration and a chromatogram with a peak at 2 min (and 5 min), on channel 2 too where height2 is given.</summary>
        string DataFile(string name, float height, float height2 = 0)
        {
            string cfd = File(name), ccf = File("i.ccf");
            new ConfigurationFile().Save(ccf);
            MethodContainer method = Method();
            if (height2 > 0)
            {
                method.ChannelConfig[1].Type = ChannelConfiguration.ADCONVERTER;
                method.ChannelConfig[1].SliceWidth = 100;
            }
            Assert.Equal(0, method.Save(cfd, true, "ann"));
            Assert.Equal(0, ConfigFileStoreControl.Store(cfd, ccf));
            float[] data = new float[6000];
            for (int i = 0; i < data.Length; i++)
            {
                double t = i / 600.0;
                data[i] = 1f + (float)(height * Math.Exp(-(t - 2) * (t - 2) / 0.02) + height / 2 * Math.Exp(-(t - 5) * (t - 5) / 0.02));
            }
            Assert.Equal(0, ChromContainerControl.SaveChromato(100, 0f, 120f, "mV", 254f, 10f, 1, 0f, 1f, 1, 3, "S-17", 1f, 2.5f, 0f, 2, 0, data, data.Length, cfd, "ann"));
            if (height2 > 0)
                Assert.Equal(0, ChromContainerControl.SaveChromato(100, 0f, 120f, "mV", 254f, 10f, 2, 0f, 1f, 1, 3, "S-17", 1f, 2.5f, 0f, 2, 0, data.Select(v => v * height2 / height).ToArray(), data.Length, cfd, "ann"));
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
            // b.cfd holds the peak on channel 2 too, five times higher: the first channel's peak is the one shown.
            string[] files = { DataFile("a.cfd", 100f), DataFile("b.cfd", 60f, 300f) };
            new JobExecuter(files.Select(f => new JobLine { Typ = WizzardTyp.Reintegration, Filename = f }).ToList(), null, false, "ann").Execute(null);

            SummeryResultSheet sheet = new SummeryResultSheet();
            sheet.LoadSummaryData(new List<PeakIdentifyer> { new PeakIdentifyer(1.5f, 2.5f) },
                new List<FileColumnTyp> { FileColumnTyp.Filename, FileColumnTyp.SampleID },
                new List<PeakColumnTyp> { PeakColumnTyp.Area, PeakColumnTyp.Height }, files);
            string csv = File("summary.csv");
            ExportSummary.ExportCSV(sheet.GetSummaryData(), sheet.GetIndexBasedHeaderNames(), ';', csv);

            string[][] lines = System.IO.File.ReadAllLines(csv).Select(l => l.Split(';')).ToArray();
            Assert.Equal(new[] { "File name", "Sample ID", "Area", "Height" }, lines.Select(l => l[0]).ToArray());
            Assert.All(lines, l => Assert.Equal(files.Length + 2, l.Length));
            Assert.Contains("a", lines[0][1]);
            Assert.Contains("b", lines[0][2]);
            Assert.Equal(new[] { "S-17", "S-17" }, lines[1].Skip(1).Take(2).ToArray());
            Assert.Equal(Results(files[1])[0].Area, float.Parse(lines[2][2], System.Globalization.CultureInfo.InvariantCulture), 1);
        }

        /// <summary>Presses the named button of each open form of the given type (the form's own, or a message box's OK), from a timer in its modal loop.</summary>
        static Timer Press(string formType, string button)
        {
            Timer t = new Timer { Interval = 150 };
            t.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToArray())
                {
                    Button b = f.Controls.OfType<Button>().FirstOrDefault(c => c.Name == button || c.Text.Replace("&", "") == "OK");
                    if (b != null && (f.GetType().Name == formType || f.GetType().Name.Contains("MessageBox")))
                    {
                        // Clicked after this tick returns: the timer ticks no more while its handler runs, and a click may open the next box.
                        f.BeginInvoke((Action)b.PerformClick);
                        return;
                    }
                }
            };
            t.Start();
            return t;
        }

        [Fact]
        public void AverageCalibrationJobWritesTheAveragedResponseIntoTheMethod()
        {
            string[] files = { DataFile("a.cfd", 100f), DataFile("b.cfd", 60f), DataFile("c.cfd", 80f) };
            string met = File("cal.met");
            Assert.Equal(0, Method().Save(met, true, "ann"));
            new JobExecuter(files.Select(f => new JobLine { Typ = WizzardTyp.Reintegration, Filename = f }).ToList(), null, false, "ann").Execute(null);

            using (Press("MultiCalibResults", "SaveButton"))
                new JobExecuter(files.Select(f => new JobLine { Typ = WizzardTyp.Average, Filename = f, Method = met }).ToList(), null, false, "ann").Execute(null);

            // The response of each file is amount / area; the average is their harmonic mean.
            float[] areas = files.Select(f => Results(f).First(r => r.time > 1.9f && r.time < 2.1f).Area).ToArray();
            MethodContainer saved = new MethodContainer();
            Assert.Equal(0, saved.Load(met));
            Assert.Equal(MethodContainer.CALIBRATION_AVERAGE, saved.Calibration);
            Assert.Equal(3 * 2f / areas.Sum(), saved.Calc[0].PeakTable[0].response[1], 6);
        }

        static object Member(object o, string name, params object[] args)
        {
            const BindingFlags all = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
            FieldInfo field = o.GetType().GetField(name, all);
            return field != null ? field.GetValue(o) : o.GetType().GetMethod(name, all).Invoke(o, args);
        }

        [Fact]
        public void WeightEditedInTheJobListIsWrittenIntoTheFileHeaderWithAnAuditEntry()
        {
            string cfd = DataFile("a.cfd", 100f);
            int audits = AuditCount(cfd);
            using (Form owner = new Form())
            using (Press(null, "OK"))   // the box that no report templates are here, and any failure
            {
                WizardSheetControler wizard = new WizardSheetControler(new ChromUser { Username = "ann" }, owner, null);
                owner.Controls.Add(wizard);
                owner.Show();
                // What the wizard does on reaching the job list: one line per chosen file, with its sample data.
                wizard.GetType().GetField("Files", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(wizard, new[] { cfd });
                Member(wizard, "CreateJoblist");
                SummarySheet sheet = (SummarySheet)Member(wizard, "SummarySheet");
                sheet.JobListTable = (List<JobLine>)Member(wizard, "JobList");

                DataGridView grid = (DataGridView)Member(sheet, "SummaryDGV");
                Assert.Equal(2.5f.ToString(), grid[7, 0].Value);
                grid.CurrentCell = grid[7, 0];
                Assert.True(grid.BeginEdit(true));
                grid.EditingControl.Text = 1.25f.ToString();
                Assert.True(grid.EndEdit());
                wizard.Finisch();
            }

            string id = null; float weight = 0f, istd = 0f, factor = 0f; int level = 0; ushort a = 0, b = 0;
            Assert.Equal(0, ChromContainerControl.GetChromHeaderSampleData(cfd, ref id, ref weight, ref istd, ref factor, ref level, ref a, ref b));
            Assert.Equal(1.25f, weight);
            Assert.Equal("S-17", id);
            Assert.Equal(2, level);
            Assert.Equal(audits + 1, AuditCount(cfd));
        }
    }
}
