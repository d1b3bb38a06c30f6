using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using QuasaLix;
using SolbeVo.ConfigFileContainer;
using SolbeVo.Configuration;
using SolbeVo.Method;
using SolbeVo.Peak;
using SolbeVo.PeakDataControl;
using Xunit;

namespace QuasaLixTests
{
    public class ReportPageTests : IDisposable
    {
        readonly string _Dir = Path.Combine(Path.GetTempPath(), "QuasaLix" + Guid.NewGuid().ToString("N"));

        public ReportPageTests() { Directory.CreateDirectory(_Dir); }

        public void Dispose() { Directory.Delete(_Dir, true); }

        string File(string name) { return Path.Combine(_Dir, name); }

        /// <summary>
        /// A template of a label, a box on channel 1 holding a result grid, and a chromatogram of
        /// channel 1, saved and loaded back.
        /// </summary>
        ReportPage Template(string cps, params BaseReport[] before)
        {
            ReportPage page = new ReportPage();
            page.ReportBodyItems.AddRange(before);
            ReportLabel label = new ReportLabel();
            label.Text = "Report of the run";
            label.Location = new PointF(10, 5);
            page.ReportBodyItems.Add(label);
            ReportBox box = new ReportBox();
            box.EnableResizeEvents();
            box.Location = new PointF(10, 20);
            ResultGrid grid = new ResultGrid();
            grid.Location = new PointF(10, 30);
            box.AddReport(grid);
            page.ReportBodyItems.Add(box);
            ReportChromatogram chrom = new ReportChromatogram();
            chrom.Location = new PointF(10, 120);
            chrom.Size = new SizeF(160, 80);
            chrom.Channels.Add(1);
            page.ReportBodyItems.Add(chrom);
            page.Save(cps);
            ReportPage loaded = new ReportPage();
            loaded.Load(cps);
            return loaded;
        }

        /// <summary>
        /// A data file with a method, a chromatogram and two results on channel 1 and the
        /// instrument configuration.
        /// </summary>
        string DataFile()
        {
            string cfd = File("run.cfd"), ccf = File("i.ccf");
            MethodContainer method = new MethodContainer();
            method.ChannelConfig[0].Type = ChannelConfiguration.ADCONVERTER;
            method.Calc[0].CalcMethod = Calculation.PERCENT;
            Assert.Equal(0, method.Save(cfd, true, "ann"));
            float[] data = Enumerable.Range(0, 600).Select(i => (float)(100 * Math.Exp(-Math.Pow((i - 200) / 10.0, 2)) + 50 * Math.Exp(-Math.Pow((i - 400) / 10.0, 2)))).ToArray();
            Assert.Equal(0, SolbeVo.Chromatogramm.ChromContainerControl.SaveChromato(100, 0f, 120f, "mV", 254f, 10f, 1, 0f, 1f, 1, 3, "S-17", 1f, 2.5f, 0f, 2, 0, data, data.Length, cfd, "ann"));
            ConfigurationFile config = new ConfigurationFile();
            config.CalculationSettings = new ConfigurationCalculationSettings();
            config.Save(ccf);
            Assert.Equal(0, ConfigFileStoreControl.Store(cfd, ccf));
            List<ResultEntry> results = new List<ResultEntry>
            {
                new ResultEntry { Name = "Caffeine", time = 2f, Area = 1250.5f, Height = 100f },
                new ResultEntry { Name = "Theobromine", time = 4f, Area = 625.25f, Height = 50f },
            };
            Assert.Equal(0, new PeakDataContainer(cfd, ccf).SaveResult(results, 1, "ann"));
            return cfd;
        }

        static T Find<T>(IEnumerable<BaseReport> items) where T : BaseReport
        {
            foreach (BaseReport r in items)
            {
                if (r is T) return (T)r;
                T sub = Find<T>(r.SubReports);
                if (sub != null) return sub;
            }
            return null;
        }

        static List<string> Column(ReportGrid grid, string caption)
        {
            string[] lines = grid.ToCSV("\t").Split(new[] { "\r\n" }, StringSplitOptions.None);
            int c = Array.IndexOf(lines[0].Split('\t'), caption);
            Assert.True(c >= 0, caption + " not in " + lines[0]);
            return lines.Skip(1).Where(l => l.Length > 0).Select(l => l.Split('\t')[c]).ToList();
        }

        [Fact]
        public void TemplateSavedAndLoadedBackKeepsItsItemsAndPlaces()
        {
            ReportPage page = Template(File("t.cps"));

            Assert.Equal(3, page.ReportBodyItems.Count);
            ReportLabel label = Assert.IsType<ReportLabel>(page.ReportBodyItems[0]);
            Assert.Equal("Report of the run", label.Text);
            Assert.Equal(new PointF(10, 5), label.Location);
            ReportBox box = Assert.IsType<ReportBox>(page.ReportBodyItems[1]);
            Assert.Equal(new PointF(10, 20), box.Location);
            ResultGrid grid = Assert.Single(box.SubReports.OfType<ResultGrid>());
            Assert.Equal(new PointF(10, 30), grid.Location);
            ReportChromatogram chrom = Assert.IsType<ReportChromatogram>(page.ReportBodyItems[2]);
            Assert.Equal(new RectangleF(10, 120, 160, 80), chrom.Bounds);
            Assert.Equal(new List<int> { 1 }, chrom.Channels);
            Assert.Throws<Exception>(() => new ReportPage().Load(File("none.cps")));
        }

        [Fact]
        public void LoadValuesFillsTheResultGridAndTheChromatogram()
        {
            ReportPage page = Template(File("t.cps"));
            page.LoadValues(DataFile());

            ResultGrid grid = Find<ResultGrid>(page.ReportBodyItems);
            Assert.True(grid.Printable);
            Assert.Equal(new List<string> { "Caffeine", "Theobromine" }, Column(grid, "Name"));
            Assert.Equal(new List<float> { 2f, 4f }, Column(grid, "Time [min]").Select(float.Parse).ToList());
            Assert.Equal(2, Column(grid, "Area").Count);
            ReportChromatogram chrom = Find<ReportChromatogram>(page.ReportBodyItems);
            Assert.True(chrom.Printable);
            Assert.Equal(600, chrom.ChromatogramVisualization.CurveList.Max(c => c.Points.Count));
        }

        [Fact]
        public void LoadValuesOfAMethodFileLeavesTheResultGridEmpty()
        {
            string met = File("m.met"), ccf = File("i.ccf");
            MethodContainer method = new MethodContainer();
            method.ChannelConfig[0].Type = ChannelConfiguration.ADCONVERTER;
            Assert.Equal(0, method.Save(met, true, "ann"));
            new ConfigurationFile().Save(ccf);
            Assert.Equal(0, ConfigFileStoreControl.Store(met, ccf));
            ReportPage page = Template(File("t.cps"));
            page.LoadValues(met);

            Assert.Equal("", Find<ResultGrid>(page.ReportBodyItems).ToCSV("\t").Trim());
        }

        [Fact]
        public void ToCSVWritesTheResultRowsWithTheSeparatorItemsSeparator()
        {
            ReportCSVSeperator sep = new ReportCSVSeperator();
            sep.SeperatorString = "|";
            ReportPage page = Template(File("t.cps"), sep);
            page.LoadValues(DataFile());
            page.ToCSV(File("out.csv"));

            string csv = System.IO.File.ReadAllText(File("out.csv"));
            Assert.Contains("Name|", csv);
            Assert.Contains("Caffeine|", csv);
            Assert.Contains("Theobromine|", csv);
            Assert.DoesNotContain("Caffeine;", csv);
        }

        [Fact]
        public void PrintingAFilledTemplateGivesItsPagesAndTheDemoOverlay()
        {
            ReportPage page = Template(File("t.cps"), new NewPageMarker());
            page.LoadValues(DataFile());
            Assert.Equal(2, page.GetPageCount());

            // The preview runs the print handlers (begin print, first page) into an image; a
            // printer is not needed for it.
            Bitmap plain = (Bitmap)page.GetPreview(Color.White);
            page.PrintDemoOverlay = true;
            Bitmap demo = (Bitmap)page.GetPreview(Color.White);
            Assert.True(RedPixels(demo) > RedPixels(plain) + 1000);
        }

        static int RedPixels(Bitmap b)
        {
            int n = 0;
            for (int y = 0; y < b.Height; y += 2)
                for (int x = 0; x < b.Width; x += 2)
                {
                    Color c = b.GetPixel(x, y);
                    if (c.A > 0 && c.R > 200 && c.G < 190 && c.B < 190) n++;
                }
            return n;
        }
    }
}
