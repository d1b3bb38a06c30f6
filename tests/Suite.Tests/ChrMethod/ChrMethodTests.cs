using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using ChrMethod;
using EvtaVan;
using LorsaRia;
using SolbeVo.ConfigFileContainer;
using SolbeVo.Configuration;
using SolbeVo.Method;
using SolbeVo.Peak;
using SolbeVo.PeakDataControl;
using Xunit;

namespace Suite.Tests.ChrMethodTests
{
    /// <summary>
    /// The method editor's jobs through its MainForm and audit-trail window. Each test starts without
    /// a user database beside the test host (so SuperUser with an empty password logs in) and puts
    /// back the one found there before.
    /// </summary>
    public class ChrMethodTests : IDisposable
    {
        readonly string _Dir = Path.Combine(Path.GetTempPath(), "ChrMethod" + Guid.NewGuid().ToString("N"));
        readonly string _Users = Path.Combine(Application.StartupPath, UserCtrl._UserDataFile);
        readonly string _Cwd = Environment.CurrentDirectory;
        readonly List<Form> _Forms = new List<Form>();
        readonly List<string> _Messages = new List<string>();
        readonly Timer _Boxes;

        public ChrMethodTests()
        {
            Directory.CreateDirectory(_Dir);
            // A message box that a test does not expect is closed and noted, so the test fails
            // instead of waiting.
            _Boxes = Answer(f =>
            {
                if (!f.GetType().Name.Contains("MessageBox")) return false;
                _Messages.Add(string.Join(" ", All(f).Select(c => c.Text).Concat(new[] { f.Text })));
                f.Close();
                return true;
            });
            if (File.Exists(_Users))
                File.Move(_Users, _Users + ".chrmethodsaved");
        }

        public void Dispose()
        {
            _Boxes.Dispose();
            foreach (Form f in _Forms)
                f.Dispose();
            Environment.CurrentDirectory = _Cwd;
            File.Delete(_Users);
            if (File.Exists(_Users + ".chrmethodsaved"))
                File.Move(_Users + ".chrmethodsaved", _Users);
            Directory.Delete(_Dir, true);
        }

        string Path_(string name) { return Path.Combine(_Dir, name); }

        static ChromUser SuperUser()
        {
            UserCtrl users = new UserCtrl();
            users.Load();
            return users.AuthUser("SuperUser", "");
        }

        /// <summary>An instrument with two A/D channels, UV on 1 and RI on 2.</summary>
        string Instrument()
        {
            string cfg = Path_("HPLC1.chromconfig");
            File.WriteAllText(cfg, "[ADC]\nChannel1=1\nOffset1=0\nFactor1=1\nDimension1=mV\nName1=UV\n" +
                "Channel2=2\nOffset2=0\nFactor2=1\nDimension2=mV\nName2=RI\n" +
                "ExternStop=0\nSlicewidth=200\nSlopesens=50\nSkimratio=10\nMaxbase=5\nMax=1000\nMin=-10\nBoard1=SN1\nFilter=3\n");
            return cfg;
        }

        /// <summary>The editor as Program.Main starts it, shown until it has built its method control.</summary>
        MainForm Editor(string met)
        {
            MainForm f = new MainForm(Instrument(), SuperUser(), met);
            _Forms.Add(f);
            f.Show();
            for (int i = 0; i < 100 && Controls(f) == null; i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            Application.DoEvents();
            return f;
        }

        static MethodCtrl Controls(MainForm f) { return Field<MethodCtrl>(f, "MethodControls"); }

        static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        static void Call(object o, string name, params object[] args)
        {
            Type[] types = args.Select(a => a == null ? typeof(string) : a.GetType()).ToArray();
            if (name.StartsWith("On"))
                types = new[] { typeof(object), typeof(EventArgs) };
            o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance, null, types, null).Invoke(o, args);
        }

        static void Handler(object o, string name)
        {
            Call(o, name, null, EventArgs.Empty);
        }

        static IEnumerable<Control> All(Control c)
        {
            foreach (Control child in c.Controls)
            {
                yield return child;
                foreach (Control grandchild in All(child))
                    yield return grandchild;
            }
        }

        /// <summary>Answers each dialog that opens while it runs, from a timer in the dialog's modal loop.</summary>
        static Timer Answer(Func<Form, bool> answer)
        {
            Timer t = new Timer { Interval = 150 };
            t.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                    if (f.Modal && answer(f))
                        break;
            };
            t.Start();
            return t;
        }

        /// <summary>Types the path into a file dialog and presses its Open button.</summary>
        static bool OpenInFileDialog(Form f, string file)
        {
            ComboBox name = All(f).OfType<ComboBox>().FirstOrDefault(c => c.DropDownStyle == ComboBoxStyle.DropDown);
            if (name == null || f.AcceptButton == null)
                return false;
            name.Text = file;
            f.AcceptButton.PerformClick();
            return true;
        }

        static MethodContainer Method(float runTime, int timeTableRows)
        {
            MethodContainer m = new MethodContainer();
            m.ChannelConfig[0].Type = ChannelConfiguration.ADCONVERTER;
            m.ChannelConfig[1].Type = ChannelConfiguration.ADCONVERTER;
            m.ChannelConfig[0].RunTime = runTime;
            m.ChannelConfig[0].SliceWidth = 200;
            for (int i = 0; i < timeTableRows; i++)
                m.LCPrud.Add(new LCProcedure { Time = i + 1f, FunctionType = 9, Value = new List<float> { 1f }, IsLineUsed = true });
            return m;
        }

        [Fact]
        public void MethodSavedThroughTheEditorOpensWithItsSettingsAndAnAuditEntryForTheSave()
        {
            string met = Path_("m.met");
            MainForm f = Editor(null);
            Call(f, "LoadMethod", (string)null);  // File > New
            MethodContainer m = Controls(f).Method;
            m.Info.Author = "Ann";
            Controls(f).Method = m;
            f.GetType().GetField("LastSavedFileName", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(f, met);
            Handler(f, "OnSaveMethod");
            Assert.True(File.Exists(met));

            // Opened again and changed: the save logs the change against the file as it was.
            Call(f, "LoadMethod", met);
            m = Controls(f).Method;
            m.ChannelConfig[0].RunTime = 7.5f;
            Controls(f).Method = m;
            Handler(f, "OnSaveMethod");
            f.Close();  // releases the method's lock

            MainForm g = Editor(met);
            Assert.Empty(_Messages);
            MethodContainer opened = Controls(g).Method;
            Assert.Equal("Ann", opened.Info.Author);
            Assert.Equal(7.5f, opened.ChannelConfig[0].RunTime);
            MethodAuditTrail audit = new MethodAuditTrail();
            audit.Load(met);
            XmlNode entry = audit.AuditTrail.SelectSingleNode("MethodHistory/cr");
            Assert.Equal("SuperUser", entry.Attributes["u"].InnerText);
            Assert.Contains(entry.ChildNodes.Cast<XmlNode>(), n => n.Attributes["a"].InnerText == ((int)MethodAuditTrail.MethodAktion.RuntimeChanged).ToString());
        }

        [Fact]
        public void ImportedTimeTableReplacesTheOwnAndLeavesTheChannels()
        {
            string met = Path_("own.met"), other = Path_("other.met");
            Assert.Equal(0, Method(4f, 1).Save(met, true, "ann"));
            Assert.Equal(0, Method(9f, 3).Save(other, true, "ann"));
            MainForm f = Editor(met);
            Assert.Single(Controls(f).Method.LCPrud);

            using (Answer(d => OpenInFileDialog(d, other)))
                Handler(f, "OnImportTimeTable");

            MethodContainer m = Controls(f).Method;
            Assert.Equal(new[] { 1f, 2f, 3f }, m.LCPrud.Select(l => l.Time).ToArray());
            Assert.Equal(4f, m.ChannelConfig[0].RunTime);
        }

        [Fact]
        public void OnePointCalibrationFromAChromatogramWritesTheResponseIntoThePeakTable()
        {
            string met = Path_("cal.met"), cfd = Path_("std.cfd"), ccf = Path_("i.ccf");
            MethodContainer m = Method(5f, 0);
            m.ChannelConfig[1].Type = ChannelConfiguration.NOTHING;
            m.Calc[0].CalcMethod = Calculation.EXTERNAL_STANDARD;
            m.Calc[0].PeakTable.Add(new CalculationPeakTableLine { timeStart = 1.5f, timeEnd = 2.5f, Peakname = "A", IsLineUsed = true, amount = new List<float> { 2f } });
            Assert.Equal(0, m.Save(met, true, "ann"));
            Assert.Equal(0, m.Save(cfd, true, "ann"));
            new ConfigurationFile().Save(ccf);
            Assert.Equal(0, ConfigFileStoreControl.Store(cfd, ccf));
            Assert.Equal(0, new PeakDataContainer(cfd, ccf).SaveResult(new List<ResultEntry> { new ResultEntry { time = 2f, Area = 100f, Height = 10f } }, 1, "ann"));

            MainForm f = Editor(met);
            Environment.CurrentDirectory = _Dir;
            using (Answer(d =>
            {
                ListView files = All(d).OfType<ListView>().FirstOrDefault();
                if (files != null)
                {
                    files.Items.Cast<ListViewItem>().First(i => i.Text == "std.cfd").Selected = true;
                    All(d).OfType<Button>().First(b => b.Text == "Open").PerformClick();
                }
                else
                    d.Close();  // the message that the method is calibrated
                return true;
            }))
                Handler(f, "OnDirectOnePointCalibrationClicked");

            CalculationPeakTableLine line = Controls(f).Method.Calc[0].PeakTable[0];
            Assert.Equal(2f / 100f, line.response[1], 5);
            MethodContainer saved = new MethodContainer();
            Assert.Equal(0, saved.Load(met));
            Assert.Equal(2f / 100f, saved.Calc[0].PeakTable[0].response[1], 5);
        }

        // A level changed for the calibration on a file that another program holds open is
        // reported as not saved.
        [Fact]
        public void CalibrationLevelThatCannotBeSavedIsReported()
        {
            string cfd = Path_("std.cfd");
            Assert.Equal(0, Method(5f, 0).Save(cfd, true, "ann"));
            Assert.Equal(0, SolbeVo.Chromatogramm.ChromContainerControl.SaveChromato(200, 0f, 10f, "mV", 254f, 10f, 1, 0f, 1f, 1, 1, "S-1", 1f, 1f, 0f, 1, 0, new float[10], 10, cfd, "ann"));
            CalibrationFile file = new CalibrationFile(cfd, Method(5f, 0));
            file.Level = 2;
            using (File.Open(cfd, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                file.SaveChangedSampleData();
            Assert.Single(_Messages);
        }

        [Fact]
        public void AuditTrailDateFilterShowsOnlyTheEntriesInRange()
        {
            string met = Path_("h.met");
            Assert.Equal(0, Method(5f, 0).Save(met, true, "ann"));
            MethodAuditTrail audit = new MethodAuditTrail();
            audit.ApendComment("old", "ann", DateTime.Now.AddDays(-40));
            audit.ApendComment("recent", "bob", DateTime.Now.AddDays(-2));
            audit.Save(met, "ann");

            MethodAuditTrailForm form = new MethodAuditTrailForm(met, null, SuperUser(), null);
            _Forms.Add(form);
            TreeView tree = Field<TreeView>(form, "AuditTrailTV");
            Assert.Equal(2, tree.Nodes.Cast<TreeNode>().Count(n => n.Nodes.Count == 1 && n.ImageIndex == 6));

            ComboBox start = Field<ComboBox>(form, "StartTimeCB");
            using (Answer(d =>
            {
                if (!(d is DateInputOverlayForm)) return false;
                Field<MonthCalendar>(d, "DateInput").SetDate(DateTime.Now.AddDays(-10));
                Field<Button>(d, "OKButt").PerformClick();
                return true;
            }))
                start.SelectedIndex = 1;  // "Date...": the start is picked in the calendar

            string[] shown = tree.Nodes.Cast<TreeNode>().Where(n => n.Nodes.Count == 1).Select(n => n.Nodes[0].Text).ToArray();
            Assert.Equal(new[] { "recent" }, shown);
        }
    }
}
