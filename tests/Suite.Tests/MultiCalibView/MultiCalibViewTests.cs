using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using MultiCalibView;
using SolbeVo.Calibration;
using SolbeVo.Chromatogramm;
using SolbeVo.ConfigFileContainer;
using SolbeVo.Configuration;
using SolbeVo.Method;
using SolbeVo.Peak;
using SolbeVo.PeakDataControl;
using Xunit;

namespace MultiCalibViewTests
{
    public class MultiCalibViewTests : IDisposable
    {
        readonly string _Dir = Path.Combine(Path.GetTempPath(), "MultiCalibView" + Guid.NewGuid().ToString("N"));

        public MultiCalibViewTests() { Directory.CreateDirectory(_Dir); }

        public void Dispose() { Directory.Delete(_Dir, true); }

        string File(string name) { return Path.Combine(_Dir, name); }

        static MethodContainer Method() => SolbeVoTests.CalibrationTests.Method();

        [Fact]
        public void ThreeLevelCalibrationShowsItsPointsAndExcludingOneRefits()
        {
            string met = File("cal.met"), ccf = File("i.ccf");
            Assert.Equal(0, Method().Save(met, true, "ann"));
            new ConfigurationFile().Save(ccf);
            List<MultiCalibFile> files = new List<MultiCalibFile>();
            float[] areas = { 110f, 210f, 500f };
            for (int level = 1; level <= 3; level++)
            {
                string cfd = File("cal" + level + ".cfd");
                Assert.Equal(0, Method().Save(cfd, true, "ann"));
                Assert.Equal(0, ConfigFileStoreControl.Store(cfd, ccf));
                List<ResultEntry> peak = new List<ResultEntry> { new ResultEntry { time = 2f, Area = areas[level - 1], Height = 1f } };
                Assert.Equal(0, new PeakDataContainer(cfd, ccf).SaveResult(peak, 1, "ann"));
                files.Add(new MultiCalibFile(cfd, level));
            }
            List<MultiCalibPeakResult>[] results = null;
            Calibrator.MultiPoint(met, ref files, ref results, "ann");
            List<MultiCalibPeakResult> channel = results[0];
            List<AverageCalibResults> average = null;
            float fittedK1 = channel[0].K1;

            ChannelResultView view = new ChannelResultView(ref channel, MethodContainer.CALIBRATION_MULTI, ref average, 0, Calculation.AREA, Calculation.EXTERNAL_STANDARD);

            DataGridView points = (DataGridView)view.Controls.Find("PeakDataDGV", true)[0];
            Assert.Equal(3, points.Rows.Count);
            Assert.Equal("500", points[3, 2].Value);
            Assert.Equal("cal3", points[5, 2].Value);
            Assert.IsType<MultiCalibView.MultiCalibView>(Assert.Single(view.Controls.Find("MultiCalibViewPanel", true)[0].Controls));

            // A click in the include box of the third point leaves it out and refits the line
            // through the other two.
            typeof(ChannelResultView).GetMethod("OnCellClicked", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(view, new object[] { points, new DataGridViewCellEventArgs(4, 2) });

            Assert.False(channel[0].UsedFilesForCalc[2]);
            Assert.NotEqual(fittedK1, channel[0].K1);
            Assert.Equal(0.01f, channel[0].K1, 6);
            Assert.Equal(-0.1f, channel[0].K0, 4);
        }

        static void Save(string file, float level)
        {
            float[] data = new float[10];
            for (int i = 0; i < data.Length; i++)
                data[i] = level + i;
            Assert.Equal(0, ChromContainerControl.SaveChromato(500, 0f, 100f, "mV", 254f, 10f, 1, 0f, 1f, 1, 1, "S", 1f, 1f, 0f, 1, 0, data, data.Length, file, "ann"));
        }

        [Fact]
        public void TwoFilesAreTwoCurvesAndTheOffsetMovesTheSecond()
        {
            Save(File("a.cfd"), 0f);
            Save(File("b.cfd"), 100f);
            CompareModule.CompareModule compare = new CompareModule.CompareModule();

            Assert.NotNull(compare.AddChromatogram(File("a.cfd"), 1));
            Assert.NotNull(compare.AddChromatogram(File("b.cfd"), -1));

            Assert.Equal(2, compare.Graph.GraphPane.CurveList.Count);
            Assert.Equal(new[] { File("a.cfd"), File("b.cfd") }, compare.LoadedFileList);
            ZedGraph.CurveItem first = compare.Graph.GraphPane.CurveList[0], second = compare.Graph.GraphPane.CurveList[1];
            Assert.Equal(105.0, second.Points[5].Y);
            Assert.Equal(5 * 500 / 60000.0, second.Points[5].X, 9);

            compare.DoOffsetChromatogram(0.5f, 10f);

            Assert.Equal(5.0, first.Points[5].Y);
            Assert.Equal(115.0, second.Points[5].Y);
            Assert.Equal(5 * 500 / 60000.0 + 0.5, second.Points[5].X, 6);
            Assert.Null(compare.AddChromatogram(File("missing.cfd"), 1));
            Assert.Equal(2, compare.Graph.GraphPane.CurveList.Count);
        }
    }
}
