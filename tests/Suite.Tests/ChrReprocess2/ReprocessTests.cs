using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ChrReprocess2;
using EvtaVan;
using SolbeVo.AuditTrail;
using SolbeVo.ConfigFileContainer;
using SolbeVo.Configuration;
using SolbeVo.Method;
using SolbeVo.Peak;
using SolbeVo.PeakDataControl;
using Xunit;
using ZedGraph;

namespace Suite.Tests.ChrReprocess2Tests
{
    /// <summary>
    /// ChrReprocess2's jobs through its FileViewControl (one data file in a tab) and the tool
    /// windows, on a data file of three peaks that each test makes in its own folder.
    /// </summary>
    [Collection("Windows Forms")]
    public partial class ReprocessTests : IDisposable
    {
        readonly string _Dir = Path.Combine(Path.GetTempPath(), "Reprocess" + Guid.NewGuid().ToString("N"));
        readonly ChromUser _User = new ChromUser { Username = "Tester", Signum = "T.E.S.T." };
        readonly List<Form> _Forms = new List<Form>();

        public ReprocessTests()
        {
            Directory.CreateDirectory(_Dir);
            _User.UserLevel.bCanReintegrate = true;
        }

        public void Dispose()
        {
            foreach (Form f in _Forms)
                f.Dispose();
            try { Directory.Delete(_Dir, true); } catch (IOException) { }
        }

        /// <summary>A data file: method, chromatogram of three peaks on channel 1 (0.5, 1.0, 1.5 min), configuration, integrated once, audit trail.</summary>
        string DataFile(double noise = 0)
        {
            Random random = new Random(7);
            string cfd = Path.Combine(_Dir, "run.cfd"), ccf = Path.Combine(_Dir, "i.ccf");
            MethodContainer method = new MethodContainer();
            method.ChannelConfig[0].Type = ChannelConfiguration.ADCONVERTER;
            method.Calc[0].CalcMethod = Calculation.PERCENT;
            Assert.Equal(0, method.Save(cfd, true, "ann"));
            float[] data = Enumerable.Range(0, 1200).Select(i => (float)(100 * Math.Exp(-Math.Pow((i - 300) / 12.0, 2)) + 60 * Math.Exp(-Math.Pow((i - 600) / 15.0, 2)) + 35 * Math.Exp(-Math.Pow((i - 900) / 10.0, 2)) + noise * (random.NextDouble() - 0.5))).ToArray();
            Assert.Equal(0, SolbeVo.Chromatogramm.ChromContainerControl.SaveChromato(100, 0f, 120f, "mV", 254f, 10f, 1, 0f, 1f, 1, 3, "S-17", 1f, 2.5f, 0f, 2, 0, data, data.Length, cfd, "ann"));
            ConfigurationFile config = new ConfigurationFile();
            config.CalculationSettings = new ConfigurationCalculationSettings();
            config.Save(ccf);
            Assert.Equal(0, ConfigFileStoreControl.Store(cfd, ccf));
            Assert.Equal(0u, new PeakDataContainer(cfd, ccf).DoIntegration(new PeakIntegrationDefaults(), "ann", 1));
            AuditContainerControl audit = new AuditContainerControl();
            audit.AuditTrialEntrys.Add(new AuditTrailEntry("Acquired", "ann"));
            Assert.Equal(0, audit.Save(cfd, "ann"));
            return cfd;
        }

        /// <summary>The file in a FileViewControl on a shown form, its chromatogram chosen in the tree.</summary>
        FileViewControl Open(string cfd)
        {
            Form host = new Form { ClientSize = new System.Drawing.Size(1000, 700) };
            _Forms.Add(host);
            FileViewControl view = new FileViewControl(cfd, _User) { Dock = DockStyle.Fill };
            host.Controls.Add(view);
            host.Show();
            TreeView tree = Field<TreeView>(view, "ContainerDataSelection");
            tree.SelectedNode = Nodes(tree).First(n => n.Text.StartsWith("Chromatogram 1"));
            Application.DoEvents();
            return view;
        }

        static IEnumerable<TreeNode> Nodes(TreeView tree)
        {
            Stack<TreeNode> open = new Stack<TreeNode>(tree.Nodes.Cast<TreeNode>());
            while (open.Count > 0)
            {
                TreeNode n = open.Pop();
                yield return n;
                foreach (TreeNode c in n.Nodes)
                    open.Push(c);
            }
        }

        static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
        }

        static void Call(object o, string name, params object[] args)
        {
            o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, args);
        }

        static List<ResultEntry> Results(string cfd)
        {
            List<ResultEntry> results = new List<ResultEntry>();
            new PeakDataContainer(cfd, null).LoadResults(ref results, 1);
            return results;
        }

        static List<string> Audit(string cfd)
        {
            AuditContainerControl audit = new AuditContainerControl();
            audit.Load(cfd);
            return audit.AuditTrialEntrys.Select(a => a.EntryString).ToList();
        }

        /// <summary>Answers the first message box with the given button, from a timer in its modal loop.</summary>
        static Timer Answer(DialogResult button)
        {
            Timer t = new Timer { Interval = 100 };
            t.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                {
                    // Mono's message box sets its buttons' DialogResult only on a click.
                    Button b = f.Controls.OfType<Button>().FirstOrDefault(c => c.DialogResult == button || c.Text.Replace("&", "") == button.ToString());
                    if (b != null && f.GetType().Name.Contains("MessageBox"))
                    {
                        t.Stop();
                        b.PerformClick();
                        return;
                    }
                }
            };
            t.Start();
            return t;
        }

        [Fact]
        public void FileViewListsObjectsReintegratesWithChangedParametersAndSaves()
        {
            string cfd = DataFile();
            FileViewControl view = Open(cfd);
            List<string> names = Nodes(Field<TreeView>(view, "ContainerDataSelection")).Select(n => n.Text).ToList();
            Assert.Contains(names, n => n.StartsWith("Chromatogram 1"));
            Assert.Contains("Method", names);
            Assert.Contains("Configuration", names);
            Assert.NotEqual(cfd, view.LoadedTmpFile);
            int before = Results(view.LoadedTmpFile).Count, audits = Audit(view.LoadedTmpFile).Count;
            Assert.True(before >= 3, "peaks found: " + before);

            // Integration inhibited from 0.8 to 1.2 min: the peak at 1.0 min is no longer found.
            List<Integration> parameters = new List<Integration>(view.CurrentMethod.ChannelConfig[0].Integration);
            parameters.Add(new Integration(0.8f, Integration.INTEGRATEINHIBIT, 1f));
            parameters.Add(new Integration(1.2f, Integration.INTEGRATEINHIBIT, 0f));
            view.UpdateIntegrationParameter(1, parameters);
            view.ReintegrateCurrentSel(true, true);

            List<ResultEntry> after = Results(view.LoadedTmpFile);
            Assert.DoesNotContain(after, r => r.time > 0.8f && r.time < 1.2f);
            Assert.Contains(after, r => Math.Abs(r.time - 0.5f) < 0.05f);
            Assert.Equal(audits + 1, Audit(view.LoadedTmpFile).Count);
            Assert.NotEqual(after.Count, Results(cfd).Count);

            view.Save();
            Assert.Equal(after.Count, Results(cfd).Count);
            Assert.Equal(Audit(view.LoadedTmpFile), Audit(cfd));
        }

        [Fact]
        public void SigningAddsAnAuditEntryWithTheSignumAndSaves()
        {
            string cfd = DataFile();
            FileViewControl view = Open(cfd);
            using (Timer t = Answer(DialogResult.Yes))
                view.Sign();
            Assert.Equal(AuditContainerControl.SIGNUM_PREFIX + ": T.E.S.T.", Audit(cfd).Last());
        }

        [Fact]
        public void ResultsExportedAsCsvAndHtmlHaveOneRowPerPeak()
        {
            string cfd = DataFile();
            FileViewControl view = Open(cfd);
            DataGridView grid = view.ChromatogrammViewControl.ResultGridView;
            int peaks = view.ChromatogrammViewControl.Results.Count;
            Assert.Equal(peaks, grid.Rows.Count);
            string csv = Path.Combine(_Dir, "r.csv"), html = Path.Combine(_Dir, "r.html");
            ExportControl.DGVToCSV(grid, csv);
            ExportControl.DGVToHTML(grid, html);

            string[] lines = File.ReadAllLines(csv);
            Assert.Equal(1 + peaks, lines.Length);
            Assert.Contains("Area", lines[0].Split(';'));
            int time = Array.IndexOf(lines[0].Split(';'), "Ret. time [min]");
            Assert.Equal(grid.Rows[0].Cells[time].FormattedValue, lines[1].Split(';')[time]);
            string page = File.ReadAllText(html);
            Assert.Equal(1 + peaks, page.Split(new[] { "<tr>" }, StringSplitOptions.None).Length - 1);

            // Chromatogram plus results: the page, its table and the picture beside it.
            string both = Path.Combine(_Dir, "c.html");
            ChromatogrammViewControl chrom = view.ChromatogrammViewControl;
            ExportControl.ExportResultsToHTML(cfd, "Channel 1", chrom.ChromatogramData, view.CurrentMethod.Calc[0], chrom.Results, chrom.PeakArray, both);
            Assert.Equal(1 + peaks, File.ReadAllText(both).Split(new[] { "<tr>" }, StringSplitOptions.None).Length - 1);
            Assert.True(new FileInfo(Path.ChangeExtension(both, ".png")).Length > 0);
        }

        [Fact]
        public void ManualBaselineDrawnThroughTheToolbarChangesThatPeaksArea()
        {
            string cfd = DataFile();
            FileViewControl view = Open(cfd);
            ChromatogrammViewControl chrom = view.ChromatogrammViewControl;
            ResultEntry first = Results(view.LoadedTmpFile).OrderBy(r => Math.Abs(r.time - 0.5f)).First();
            IntegrationToolBarForm toolbar = new IntegrationToolBarForm();
            _Forms.Add(toolbar);
            toolbar.OnReintegrate += view.ReintegrateCurrentSel;
            toolbar.SetView(chrom.ChromatogramView, chrom.PeakArrayData, chrom.ChromatogramData, view.LoadedTmpFile, view);

            // Manual mode, all baselines deleted, a new one from 0.45 to 0.52 min (inside the
            // peak, where a baseline may only start in free space): the area shrinks.
            Call(toolbar, "OnIntegrationModeChanged", toolbar, Field<IntegrationToolBarManual>(toolbar, "_ManualIntegration"));
            Call(toolbar, "OnDeleteAllClicked", toolbar, EventArgs.Empty);
            Call(toolbar, "OnNewBaselineClicked", toolbar, new InregrationParameterEventArgs(false));
            BaseLineEditor editor = Field<BaseLineEditor>(toolbar, "_Editor");
            MouseEventArgs left = new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0);
            editor.SetCurrentLocation(0.45, left);
            editor.MouseUp(left);
            editor.SetCurrentLocation(0.52, left);
            editor.MouseUp(left);
            Call(toolbar, "OnReintegrationClicked", toolbar, EventArgs.Empty);

            List<ResultEntry> after = Results(view.LoadedTmpFile);
            ResultEntry peak = after.OrderBy(r => Math.Abs(r.time - 0.5f)).First();
            Assert.True(peak.Area < first.Area * 0.9f, first.Area + " -> " + peak.Area);
            Assert.Contains(Audit(view.LoadedTmpFile), a => a.StartsWith("Manual reintegration"));
        }
    }
}
