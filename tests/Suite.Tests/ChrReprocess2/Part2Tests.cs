using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ChrReprocess2;
using SolbeVo.Chromatogramm;
using SolbeVo.DADContainer;
using Xunit;

namespace Suite.Tests.ChrReprocess2Tests
{
    /// <summary>ChrReprocess2 part 2: transformation, peak purity, spectra export and search.</summary>
    public partial class ReprocessTests
    {
        /// <summary>Mean absolute second difference: the point-to-point noise of a curve.</summary>
        static double Noise(float[] data)
        {
            return Enumerable.Range(1, data.Length - 2).Average(i => Math.Abs(data[i - 1] - 2 * data[i] + data[i + 1]));
        }

        [Fact]
        public void SmoothingANoisyChromatogramLowersItsNoiseAndReintegrates()
        {
            string cfd = DataFile(8);
            FileViewControl view = Open(cfd);
            TransformationToolBarForm toolbar = new TransformationToolBarForm();
            _Forms.Add(toolbar);
            toolbar.OnReintegrate += view.ReintegrateCurrentSel;
            toolbar.SetView(view, view.ChromatogrammViewControl, view.LoadedTmpFile);
            double before = Noise(ChromContainerControl.LoadChromato(view.LoadedTmpFile, 1).Data);
            int audits = Audit(view.LoadedTmpFile).Count;

            Field<ComboBox>(toolbar, "TransformationCB").SelectedIndex = 0;
            Field<ComboBox>(Field<TransformationConvolutionPoints>(toolbar, "ConvolutionPointsCtrl"), "ConvolutionPointsNUD").SelectedItem = "15";
            Call(toolbar, "OnApplyClicked", toolbar, EventArgs.Empty);

            double after = Noise(ChromContainerControl.LoadChromato(view.LoadedTmpFile, 1).Data);
            Assert.True(after < before / 2, before + " -> " + after);
            Assert.Equal(audits + 1, Audit(view.LoadedTmpFile).Count);
            Assert.Contains(Results(view.LoadedTmpFile), r => Math.Abs(r.time - 0.5f) < 0.05f);
        }

        static double Gauss(double x, double mid, double width)
        {
            return Math.Exp(-Math.Pow((x - mid) / width, 2));
        }

        /// <summary>A DAD file of 200 slices (100 ms) and 50 diodes (200-298 nm): the sum of the given peaks, each a (slice, diode of its spectrum's maximum) pair.</summary>
        static DADFile Dad(params int[][] peaks)
        {
            DADFile dad = new DADFile { m_nSpecNo = 50, m_nChromNo = 200, m_nSlirt = 100, m_fWStart = 200, m_fWEnd = 298, m_dP1 = 2 };
            dad.m_DADData = new float[200, 50];
            for (int t = 0; t < 200; t++)
                for (int w = 0; w < 50; w++)
                    dad.m_DADData[t, w] = (float)peaks.Sum(p => 100 * Gauss(t, p[0], 12) * Gauss(w, p[1], 6));
            return dad;
        }

        [Fact]
        public void PeakOfOneSpectrumIsPureOfTwoSpectraNot()
        {
            // The peak top at slice 100 (1/6 min), seen at 220 nm (diode 10).
            double pure = new PeakPurity(1 / 6f, 220f, Dad(new[] { 100, 10 }), null, null).CalculatePurity();
            double mixed = new PeakPurity(1 / 6f, 220f, Dad(new[] { 90, 10 }, new[] { 110, 35 }), null, null).CalculatePurity();
            Assert.True(pure > 0.999, "pure: " + pure);
            Assert.True(mixed < 0.95, "mixed: " + mixed);
        }

        [Fact]
        public void SpectrumExportedToJcampHoldsItsWavelengthsAndIntensities()
        {
            string cfd = DataFile();
            DADFile dad = Dad(new[] { 100, 10 });
            dad.m_nIMax = 100;
            Assert.Equal(0, new SpectrumContainer { m_fRefTime = 1 / 6f, SpectrumNotes = "Top" }.Write(cfd, 1, "ann"));
            ExportSpectraDialog dialog = new ExportSpectraDialog(cfd, dad, new SolbeVo.Documentation.DocContainerControl());
            _Forms.Add(dialog);
            Assert.Equal(1, dialog.SpectraCount);
            Field<TextBox>(dialog, "DirectoryEB").Text = _Dir;
            Call(dialog, "button1_Click", dialog, EventArgs.Empty);

            string[] lines = File.ReadAllLines(Directory.GetFiles(_Dir, "Spectrum 1*").Single());
            Func<string, string> value = key => lines.Single(l => l.StartsWith("##" + key + "=")).Substring(key.Length + 3).Trim();
            Assert.Equal("Top", value("TITLE"));
            Assert.Equal("50", value("NPOINTS"));
            double yfactor = double.Parse(value("YFACTOR"), System.Globalization.CultureInfo.InvariantCulture);
            int diode = 0;
            foreach (string line in lines.SkipWhile(l => !l.StartsWith("##XYDATA")).Skip(1).TakeWhile(l => !l.StartsWith("##")))
            {
                int[] numbers = line.Split(' ').Select(int.Parse).ToArray();
                Assert.Equal(200 + 2 * diode, numbers[0]);
                foreach (int y in numbers.Skip(1))
                    Assert.Equal(dad.m_DADData[100, diode++], y * yfactor, 3);
            }
            Assert.Equal(50, diode);
        }

        [Fact]
        public void SearchForSpectraFindsAmongThreeFilesTheOneThatMatches()
        {
            string root = Path.Combine(_Dir, "search");
            Directory.CreateDirectory(root);
            foreach (var file in new[] { Tuple.Create("a.cfd", 35), Tuple.Create("b.cfd", 10), Tuple.Create("c.cfd", 25) })
            {
                string cfd = Path.Combine(root, file.Item1);
                Assert.Equal(0, Dad(new[] { 100, file.Item2 }).Save(cfd, 200, "ann"));
                Assert.Equal(0, new SpectrumContainer { m_fRefTime = 1 / 6f, SpectrumNotes = file.Item1 }.Write(cfd, 1, "ann"));
            }
            DADFile reference = Dad(new[] { 100, 10 });
            float[] spectrum = Enumerable.Range(0, 50).Select(w => reference.m_DADData[100, w]).ToArray();
            SearchForSpectraForm form = new SearchForSpectraForm();
            _Forms.Add(form);
            form.Reference = new SearchForSpectraForm.SearchSpectra("ref.cfd", 1 / 6f, spectrum, 200, 2, 0, 0, 0);
            form.GetType().GetField("_SearchRoot", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, root);
            Assert.NotEqual(IntPtr.Zero, form.Handle);
            Call(form, "StartSearchButt_Click", form, EventArgs.Empty);
            System.Threading.Thread worker = Field<System.Threading.Thread>(form, "_BackgroundControler");
            while (worker.IsAlive)
                Application.DoEvents();

            var matches = Field<DataGridView>(form, "MatchesDGV").Rows.Cast<DataGridViewRow>().Select(r => (SearchForSpectraForm.SearchSpectra)r.Tag).ToList();
            Assert.Equal(new[] { "b.cfd" }, matches.Where(m => m.Match >= 0.9f).Select(m => Path.GetFileName(m.FileName)));
        }

        [Fact]
        public void JCampSpectrumKeepsEveryValueOfItsDataLines()
        {
            string jdx = Path.Combine(_Dir, "s.jdx");
            System.IO.File.WriteAllText(jdx, "##TITLE=s\n##FIRSTX=200\n##LASTX=207\n##NPOINTS=8\n##XYDATA=(X++(Y..Y))\n200 1 9.5 2 8\n204 -3 7 4 6\n##END=\n");
            Assert.Equal(new[] { 1f, 9.5f, 2f, 8f, -3f, 7f, 4f, 6f }, new SearchForSpectraForm.SearchSpectra(jdx).Data);
            // Compressed form: a duplicate count (T = 2, U = 3) repeats the value or difference before it.
            System.IO.File.WriteAllText(jdx, "##TITLE=s\n##FIRSTX=200\n##LASTX=207\n##NPOINTS=8\n##XYDATA=(X++(Y..Y))\n200@JT%UCJ\n##END=\n");
            Assert.Equal(new[] { 0f, 1f, 2f, 2f, 2f, 2f, 3f, 4f }, new SearchForSpectraForm.SearchSpectra(jdx).Data);
        }

        [Fact]
        public void ArithmeticResultSavedInANewChannelLeavesTheCurrentOne()
        {
            string cfd = DataFile(), other = Path.Combine(_Dir, "other.cfd");
            float[] peak = Enumerable.Range(0, 1200).Select(i => (float)(50 * Gauss(i, 150, 10))).ToArray();
            Assert.Equal(0, ChromContainerControl.SaveChromato(100, 0f, 60f, "mV", 254f, 10f, 1, 0f, 1f, 1, 4, "S-18", 1f, 2.5f, 0f, 2, 0, peak, peak.Length, other, "ann"));
            FileViewControl view = Open(cfd);
            float[] before = ChromContainerControl.LoadChromato(view.LoadedTmpFile, 1).Data;
            TransformationToolBarForm toolbar = new TransformationToolBarForm();
            _Forms.Add(toolbar);
            toolbar.SetView(view, view.ChromatogrammViewControl, view.LoadedTmpFile);
            Field<ComboBox>(toolbar, "TransformationCB").SelectedIndex = 6;

            // The dialog asks for the second chromatogram, previews the sum and is left by "Save In
            // New Channel"; a dialog still open after 10 s is closed, so the test cannot wait.
            int ticks = 0;
            using (Timer t = new Timer { Interval = 200 })
            {
                t.Tick += delegate
                {
                    Form f = Application.OpenForms.Cast<Form>().Last();
                    if (f.GetType().Name == "FileListForm")
                    {
                        Field<TextBox>(f, "_FileName").Text = other;
                        Field<Button>(f, "_Open").PerformClick();
                    }
                    else if (f is ChromatogramArithmetic && ((ChromatogramArithmetic)f).Result != null)
                        Field<Button>(f, "SaveInNewChannelButt").PerformClick();
                    else if (++ticks > 50 && f.Modal)
                        f.Close();
                };
                t.Start();
                Call(toolbar, "OnApplyClicked", toolbar, EventArgs.Empty);
            }

            Assert.Equal(before, ChromContainerControl.LoadChromato(view.LoadedTmpFile, 1).Data);
            float[] sum = ChromContainerControl.LoadChromato(view.LoadedTmpFile, 2).Data;
            Assert.Equal(before.Zip(peak, (a, b) => a + b), sum);
            Assert.Contains(Nodes(Field<TreeView>(view, "ContainerDataSelection")), n => n.Text.StartsWith("Chromatogram 2"));
        }

        [Fact]
        public void SeriesOverviewListsTheRunsOfTheFolderButNotTheFlagFileOfAnOpenedOne()
        {
            string cfd = DataFile();
            Open(cfd);
            Assert.True(File.Exists(Path.Combine(_Dir, "~run.cfd")));
            MultiCalibView.SeriesOverview.SeriesOverview series = new MultiCalibView.SeriesOverview.SeriesOverview(cfd);
            _Forms.Add(series);
            ListView runs = Field<ListView>(series, "_Runs");
            Assert.Equal(new[] { "run.cfd" }, runs.Items.Cast<ListViewItem>().Select(i => i.Text));
            Assert.Equal("S-17", runs.Items[0].SubItems[1].Text);
        }
    }
}
