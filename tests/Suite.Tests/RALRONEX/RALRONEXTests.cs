using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using SolbeVo.Chromatogramm;
using SolbeVo.Configuration;
using Xunit;
using ZedGraph;

namespace RALRONEX.Tests
{
    public class RALRONEXTests : IDisposable
    {
        readonly string _Dir = Path.Combine(Path.GetTempPath(), "RALRONEX" + Guid.NewGuid().ToString("N"));

        public RALRONEXTests() { Directory.CreateDirectory(_Dir); }

        public void Dispose() { Directory.Delete(_Dir, true); }

        string File(string name) { return Path.Combine(_Dir, name); }

        const string PumpIni = "[Pump]\nPort=3\nAdr=1\nDLL=pump.dll\nMin=0\nMax=400\nCycle=1.5\nValue=2.5\nOPar1=FLOW\nFLOW=1.0\n";

        const string AdcIni = "[ADC]\nChannel1=1\nOffset1=0.5\nFactor1=2\nDimension1=mV\nName1=UV\n" +
            "Channel2=2\nOffset2=0\nFactor2=1.5\nDimension2=mAU\nName2=RI\n" +
            "ExternStop=1\nSlicewidth=200\nSlopesens=50\nSkimratio=10\nMaxbase=5\nMax=1000\nMin=-10\nBoard1=SN1\nFilter=3\n";

        static string Settings(ConfigFileReader r)
        {
            ConfigFileReader.ADCSource a = r.GetADC();
            ConfigFileReader.Pump p = r.GetPump();
            string s = "";
            for (int i = 0; i < a.m_nElements; i++)
                s += string.Join(",", a.astrName[i], a.anChannel[i], a.anOffset[i], a.afFactor[i], a.strDimension[i]) + ";";
            s += string.Join(",", a.ExternalStop, a.nSlicewidth, a.nSlopesens, a.nSkimratio, a.nMaxbase, a.fMax, a.fMin, a.Board1, a.nFilter) + "|";
            return s + string.Join(",", p.nPort, p.nAdr, p.strDLL, p.nMin, p.nMax, p.fCycle, p.fValue, p.OptinalPar.Count, p.OptinalPar[0].Command, p.OptinalPar[0].Paramter);
        }

        [Fact]
        public void IniAndCcfWithTheSameSettingsGiveTheSameAnswers()
        {
            string ini = File("a.chromconfig"), ccf = File("b.ccf");
            System.IO.File.WriteAllText(ini, AdcIni + PumpIni);
            ConfigurationFile config = new ConfigurationFile();
            config.ADCSource = new ConfigurationADCSource { ExternalStop = true, Slicewidth = 200, Slopesens = 50, Skimratio = 10, Maxbase = 5, Max = 1000, Min = -10, Board1Serial = "SN1", Filter = 3 };
            config.ADCSource.Channels.Add(new ConfigurationChannel("UV", 1, "mV", 0.5f, 2f));
            config.ADCSource.Channels.Add(new ConfigurationChannel("RI", 2, "mAU", 0f, 1.5f));
            config.Pump = new ConfigurationPump { Port = 3, Adr = 1, DriverDLL = "pump.dll", Min = 0, Max = 400, Cycle = 1.5f, Value = 2.5f };
            config.Pump.OptinalPar.Add(new ConfigurationOptionalParameter("FLOW", "1.0"));
            config.Save(ccf);

            ConfigFileReader fromIni = new ConfigFileReader(ini), fromCcf = new ConfigFileReader(ccf);
            Assert.Equal(ConfigFileReader.ADCAVAIBLE | ConfigFileReader.PUMPAVAIBLE, fromIni.ReadFile());
            fromCcf.ReadFile();
            Assert.Equal("UV,1,0.5,2,mV;RI,2,0,1.5,mAU;True,200,50,10,5,1000,-10,SN1,3|3,1,pump.dll,0,400,1.5,2.5,1,FLOW,1.0", Settings(fromIni));
            Assert.Equal(Settings(fromIni), Settings(fromCcf));
            Assert.Null(fromIni.GetSampler());
            Assert.Null(fromCcf.GetSampler());
            Assert.False(fromCcf.WasManipulated);
        }

        [Fact]
        public void AValueWrittenIntoTheIniIsReadBack()
        {
            string ini = File("a.chromconfig");
            System.IO.File.WriteAllText(ini, PumpIni);
            Assert.NotEqual(0, ConfigFileReader.WritePrivateProfileStringA("Pump", "Max", "350", ini));
            Assert.NotEqual(0, ConfigFileReader.WritePrivateProfileStringA("Directories", "DataDir", "/data/runs", ini));

            ConfigFileReader r = new ConfigFileReader(ini);
            Assert.Equal(ConfigFileReader.PUMPAVAIBLE | ConfigFileReader.DIRECTORIESAVAIBLE, r.ReadFile());
            Assert.Equal(350, r.GetPump().nMax);
            Assert.Equal(3, r.GetPump().nPort);
            Assert.Equal("/data/runs", r.GetDirectories().strDataDir);
        }

        [Fact]
        public void AnIniMissingARequiredKeyOrWithABadValueIsRefused()
        {
            string ini = File("a.chromconfig");
            System.IO.File.WriteAllText(ini, AdcIni.Replace("Slicewidth=200\n", ""));
            Exception e = Assert.ThrowsAny<Exception>(() => new ConfigFileReader(ini).ReadFile());
            Assert.Contains("ADC-Slicewidth", e.Message);

            System.IO.File.WriteAllText(ini, PumpIni.Replace("Max=400", "Max=high"));
            e = Assert.ThrowsAny<Exception>(() => new ConfigFileReader(ini).ReadFile());
            Assert.Contains("\"high\"", e.Message);

            Assert.Throws<FileNotFoundException>(() => new ConfigFileReader(File("none.chromconfig")));
        }

        [Fact]
        public void InstrumentSelectionListsTheFoldersConfigurationsAsButtons()
        {
            System.IO.File.WriteAllText(File("HPLC1.chromconfig"), PumpIni);
            new ConfigurationFile().Save(File("GC2.ccf"));
            System.IO.File.WriteAllText(File("notes.txt"), "");

            using (InstrumentSelection dlg = new InstrumentSelection())
            {
                Assert.Null(dlg.LoadInstruments(_Dir, null));
                List<Button> buttons = AllControls(dlg).OfType<Button>().ToList();
                Assert.Equal(new[] { "HPLC1.chromconfig", "GC2.ccf" }, buttons.Select(b => b.Name));
                dlg.Show();
                buttons[1].PerformClick();
                Assert.Equal(File("GC2.ccf"), dlg.GetSelInstrument().Filename);
            }
            using (InstrumentSelection dlg = new InstrumentSelection())
            {
                // With only one allowed configuration there is nothing to choose: its file comes back.
                Assert.Equal(File("GC2.ccf"), dlg.LoadInstruments(_Dir, new List<string> { "GC2.ccf" }));
            }
        }

        [Fact]
        public void RecentFilesKeepTheLastEightNewestFirst()
        {
            string key = @"Software\RALRONEXTest" + Guid.NewGuid().ToString("N");
            try
            {
                RecentFileControler recent = new RecentFileControler(key);
                string[] files = Enumerable.Range(1, 9).Select(i => File(i + ".met")).ToArray();
                foreach (string f in files)
                {
                    System.IO.File.WriteAllText(f, "");
                    recent.AddRecentFiles(f);
                }
                recent.AddRecentFiles(files[4]);
                recent.Save();
                Assert.Equal(new[] { files[4], files[8], files[7], files[6], files[5], files[3], files[2], files[1] }, RecentFileControler.GetRecentFiles(key));
            }
            finally
            {
                Registry.CurrentUser.DeleteSubKeyTree(key);
            }
        }

        [Fact]
        public void TheDataFileDialogShowsTheSelectedChromatogramsPreview()
        {
            string cfd = File("run.cfd");
            float[] data = Enumerable.Range(0, 600).Select(i => (float)(1 + 100 * Math.Exp(-(i - 300) * (i - 300) / 800.0))).ToArray();
            Assert.Equal(0, ChromContainerControl.SaveChromato(100, 0f, 120f, "mV", 254f, 10f, 1, 0f, 1f, 1, 3, "S-17", 1f, 2.5f, 0f, 2, 0, data, data.Length, cfd, "ann"));
            Directory.CreateDirectory(File("sub"));
            System.IO.File.WriteAllText(File("notes.txt"), "");

            OpenChromStarFileDlg dlg = new OpenChromStarFileDlg();
            dlg.OpenDialog.InitialDirectory = _Dir;
            List<string> listed = null;
            Assert.Equal(DialogResult.OK, Choose(dlg, 1, files => listed = files.Items.Cast<ListViewItem>().Select(i => i.Text).ToList()));

            Assert.Equal(new[] { "sub", "run.cfd" }, listed);
            Assert.Equal(cfd, dlg.OpenDialog.FileName);
            ZedGraphControl chromatograms = AllControls(dlg).OfType<ZedGraphControl>().First();
            Assert.Equal(data.Length, chromatograms.GraphPane.CurveList.Single().Points.Count);
            Assert.Equal(1.0, chromatograms.GraphPane.XAxis.Scale.Max);
            dlg.Dispose();
        }

        [Fact]
        public void TheSelectionDialogGivesTheChannelClickedInItsPreview()
        {
            string cfd = File("two.cfd");
            float[] data = Enumerable.Range(0, 600).Select(i => (float)(i % 50)).ToArray();
            for (int channel = 1; channel <= 2; channel++)
                Assert.Equal(0, ChromContainerControl.SaveChromato(100, 0f, 120f, "mV", 254f, 10f, channel, 0f, 1f, 1, 3, "S-17", 1f, 2.5f, 0f, 2, 0, data, data.Length, cfd, "ann"));

            OpenChromStarFileDlg dlg = new OpenChromStarFileDlg();
            dlg.SetOpenTyp(PreviewControl.DisplayTyp.ChromatogramSelection);
            dlg.OpenDialog.InitialDirectory = _Dir;
            int tiles = 0;
            Assert.Equal(DialogResult.OK, Choose(dlg, 0, delegate
            {
                SelectablePreviewItem[] items = AllControls(dlg).OfType<SelectablePreviewItem>().ToArray();
                tiles = items.Length;
                typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(items.Single(i => i.Affiliation == 2), new object[] { EventArgs.Empty });
            }));
            Assert.Equal(2, tiles);
            Assert.Equal(2, dlg.SelectedAffiliation);
            dlg.Dispose();
        }

        [Fact]
        public void ABlockCopiedWithoutTheLastColumnPastesBackRowByRow()
        {
            using (Form form = new Form())
            {
                ExtendedDataGridView grid = new ExtendedDataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, EnablePaste = true };
                for (int c = 0; c < 3; c++)
                    grid.Columns.Add("c" + c, "c" + c);
                grid.Rows.Add(5);
                for (int r = 0; r < 5; r++)
                    for (int c = 0; c < 3; c++)
                        grid[c, r].Value = "r" + r + "c" + c;
                form.Controls.Add(grid);
                form.Show();
                grid.ClearSelection();
                foreach (int r in new[] { 0, 1 })
                    grid[0, r].Selected = grid[1, r].Selected = true;
                grid.DoCopy();
                grid.ClearSelection();
                grid[0, 2].Selected = true;
                grid.DoPaste();

                Assert.Equal(new[] { "r0c0", "r0c1", "r2c2", "r1c0", "r1c1", "r3c2", "r4c0" },
                    new[] { grid[0, 2], grid[1, 2], grid[2, 2], grid[0, 3], grid[1, 3], grid[2, 3], grid[0, 4] }.Select(cell => (string)cell.Value));
            }
        }

        /// <summary>
        /// Shows the dialog, selects the given entry of its file list, lets look do its work, then presses Open
        /// (or closes the dialog when something fails, so that the test does not wait).
        /// </summary>
        static DialogResult Choose(OpenChromStarFileDlg dlg, int entry, Action<ListView> look)
        {
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += delegate
            {
                timer.Stop();
                Form form = Application.OpenForms.Cast<Form>().Last();
                try
                {
                    ListView files = AllControls(form).OfType<ListView>().Single();
                    files.Items[entry].Selected = true;
                    look(files);
                    AllControls(form).OfType<Button>().Single(b => b.Text == "Open").PerformClick();
                }
                catch (Exception)
                {
                    form.Close();
                }
            };
            timer.Start();
            DialogResult result = dlg.ShowDialog();
            timer.Dispose();
            return result;
        }

        static IEnumerable<Control> AllControls(Control c)
        {
            foreach (Control child in c.Controls)
            {
                yield return child;
                foreach (Control grandchild in AllControls(child))
                    yield return grandchild;
            }
        }
    }
}
