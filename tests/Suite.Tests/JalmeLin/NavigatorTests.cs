using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using EvtaVan;
using JalmeLin;
using Microsoft.Win32;
using RALRONEX;
using Xunit;

namespace Suite.Tests.JalmeLinTests
{
    /// <summary>
    /// The navigator's jobs through its main form; the form hands the program starts it asks for
    /// to the test instead of to Process.Start.
    /// </summary>
    [Collection("Windows Forms")]
    public class NavigatorTests : IDisposable
    {
        readonly string _Dir = Path.Combine(Path.GetTempPath(), "JalmeLin" + Guid.NewGuid().ToString("N"));

        public NavigatorTests() { Directory.CreateDirectory(_Dir); }

        public void Dispose() { Directory.Delete(_Dir, true); }

        class Navigator : MainForm
        {
            public List<string> Started = new List<string>();

            public Navigator(string Password = "pw 1") : base(new ChromUser { Username = "Tess Ter", Password = Password }, false) { }

            protected override void StartProcess(string FileName, string Arguments)
            {
                Started.Add(Path.GetFileName(FileName) + " " + Arguments);
            }

            public void Mouse(string what, PointF p)
            {
                MouseEventArgs e = new MouseEventArgs(what == "right" ? MouseButtons.Right : MouseButtons.Left, 1, (int)p.X, (int)p.Y, 0);
                if (what == "down") OnMouseDown(e);
                else if (what == "move") OnMouseMove(e);
                else OnMouseUp(e);
            }

            public T Field<T>(string name)
            {
                return (T)typeof(MainForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(this);
            }

            public Point MethodButton { get { return Field<ShortCutManager>("_ShortCuts").GetMethodButtonCenter(); } }

            public Point Button(ProgrammShortCut.Typ t)
            {
                Rectangle b = Field<ShortCutManager>("_ShortCuts").ShortCuts.Single(s => s.ShortCutTyp == t).Bounds;
                return new Point(b.X + b.Width / 2, b.Y + b.Height / 2);
            }

            public VisualElementMenu Menu { get { return Field<VisualElementMenu>("_Menu"); } }
        }

        static PointF Centre(VisualElementMenuNode n)
        {
            return new PointF(n.Bounds.X + 30, n.Bounds.Y + n.Bounds.Height / 2);
        }

        [Fact]
        public void AClickOnTheMethodShortcutStartsChrMethodForTheUser()
        {
            using (Navigator nav = new Navigator())
            {
                nav.Show();
                Thread.Sleep(900);   // the ring takes no click in its first 800 ms
                nav.Mouse("move", nav.MethodButton);
                nav.Mouse("up", nav.MethodButton);
                Assert.Single(nav.Started);
                Assert.StartsWith("ChrMethod.exe \"\" \"Tess%Ter\" \"pw%1\"", nav.Started[0]);
            }
        }

        /// <summary>Drags the file of that name, in a folder of the tree, onto a shortcut of the ring; what is started.</summary>
        string Drop(string Name, ProgrammShortCut.Typ Target)
        {
            string path = Path.Combine(_Dir, Name);
            File.WriteAllText(path, "");
            using (Navigator nav = new Navigator())
            {
                nav.Show();
                nav.AddFolder(_Dir);
                VisualElementMenuNode folder = nav.Menu.Nodes.Single(n => ((FileData)n.Tag).FileName == _Dir);
                nav.Mouse("move", Centre(folder));
                nav.Mouse("up", Centre(folder));
                Assert.True(folder.IsExpanded);
                VisualElementMenuNode file = folder.SubNodes.Single();
                nav.Mouse("move", Centre(file));
                nav.Mouse("down", Centre(file));
                Point button = nav.Button(Target);
                nav.Mouse("move", button);
                nav.Refresh();   // the drop target is taken when the dragged file is drawn
                nav.Mouse("up", button);
                return Assert.Single(nav.Started);
            }
        }

        [Fact]
        public void AMethodDroppedOnTheMethodShortcutStartsChrMethodWithIt()
        {
            // ChrMethod reads the instrument (none chosen here), the user and the method to open.
            Assert.Equal("ChrMethod.exe \"\" \"Tess%Ter\" \"pw%1\" \"" + Path.Combine(_Dir, "my method.met").Replace(" ", "%") + "\"", Drop("my method.met", ProgrammShortCut.Typ.Method));
        }

        [Fact]
        public void ATemplateDroppedOnTheReportEditorStartsBraleTorWithIt()
        {
            // BraleTor reads the user, the password and the template to open.
            Assert.Equal("BraleTor.exe \"Tess%Ter\" \"pw%1\" \"" + Path.Combine(_Dir, "my report.cps").Replace(" ", "%") + "\"", Drop("my report.cps", ProgrammShortCut.Typ.ReportEditor));
        }

        [Fact]
        public void AnEmptyPasswordIsPassedAsAnEmptyArgument()
        {
            using (Navigator nav = new Navigator(""))
            {
                nav.Show();
                Thread.Sleep(900);
                Point admin = nav.Button(ProgrammShortCut.Typ.Admin);
                nav.Mouse("move", admin);
                nav.Mouse("up", admin);
                Assert.Equal("SolreZo.exe \"Tess%Ter\" \"\"", Assert.Single(nav.Started));
            }
        }

        [Fact]
        public void TheFileTreeListsAFoldersDataFilesWithTheirKinds()
        {
            foreach (string f in new[] { "a.cfd", "b.met", "c.csq", "d.cps", "e.txt" })
                File.WriteAllText(Path.Combine(_Dir, f), "");
            Directory.CreateDirectory(Path.Combine(_Dir, "sub"));
            using (Navigator nav = new Navigator())
            {
                nav.AddFolder(_Dir);
                VisualElementMenuNode folder = nav.Menu.Nodes.Single(n => ((FileData)n.Tag).FileName == _Dir);
                string listed = string.Join(";", folder.SubNodes.Select(n => n.Text + "=" + MainForm.KindOf(((FileData)n.Tag).FileName)).OrderBy(s => s));
                Assert.Equal("a.cfd=Chromatogram;b.met=Method;c.csq=Sequence;d.cps=ReportShape;sub=Directory", listed);
            }
        }

        [Fact]
        public void TheSortModeChosenOnTheTreeSortsItAndGoesToTheRegistryForChrReprocess2()
        {
            foreach (string f in new[] { "b.met", "a.csq", "c.cfd" })
                File.WriteAllText(Path.Combine(_Dir, f), "");
            const string Key = @"HKEY_CURRENT_USER\Software\BRIDEDEX GmbH\JalmeLin";
            object before = Registry.GetValue(Key, "SortMode", null);
            try
            {
                using (Navigator nav = new Navigator())
                {
                    nav.Show();
                    nav.AddFolder(_Dir);
                    VisualElementMenuNode folder = nav.Menu.Nodes.Single(n => ((FileData)n.Tag).FileName == _Dir);
                    nav.Mouse("move", Centre(folder));
                    nav.Mouse("right", Centre(folder));
                    ContextMenuStrip menu = (ContextMenuStrip)typeof(VisualElementMenu).GetField("_ContextMenu", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(nav.Menu);
                    menu.Items[3].PerformClick();   // by name, descending
                    menu.Close();
                    Assert.Equal(3, Registry.GetValue(Key, "SortMode", null));
                    Assert.Equal("c.cfd;b.met;a.csq", string.Join(";", folder.SubNodes.Select(n => n.Text)));
                }
            }
            finally
            {
                Registry.SetValue(Key, "SortMode", before ?? 0);
            }
        }

        [Fact]
        public void AnOldConfigurationWithTwoChannelsAndAPumpIsConvertedToTheSameSettings()
        {
            string ini = Path.Combine(_Dir, "old.chromconfig"), ccf = Path.Combine(_Dir, "new.ccf");
            File.WriteAllText(ini, "[ADC]\nChannel1=1\nOffset1=0.5\nFactor1=2\nDimension1=mV\nName1=UV\n" +
                "Channel2=2\nOffset2=0\nFactor2=1.5\nDimension2=mAU\nName2=RI\n" +
                "ExternStop=1\nSlicewidth=200\nSlopesens=50\nSkimratio=10\nMaxbase=5\nMax=1000\nMin=-10\nBoard1=SN1\nBoard2=SN2\nFilter=3\n" +
                "[Pump]\nPort=3\nAdr=1\nDLL=pump.dll\nMin=0\nMax=400\nCycle=1.5\nValue=2.5\nOPar1=FLOW\nFLOW=1.0\n");
            ConfigurationConverter.ConvertToCCF(ini, ccf);

            ConfigFileReader from = new ConfigFileReader(ini), to = new ConfigFileReader(ccf);
            from.ReadFile();
            to.ReadFile();
            Assert.Equal("UV,1,0.5,2,mV;RI,2,0,1.5,mAU;True,200,50,10,5,1000,-10,SN1,SN2,3|3,1,pump.dll,0,400,1.5,2.5,FLOW,1.0", Settings(from));
            Assert.Equal(Settings(from), Settings(to));
            Assert.Null(to.GetSampler());
            Assert.False(to.WasManipulated);
        }

        [Fact]
        public void AConfigurationThatCannotBeReadIsNotConverted()
        {
            string ini = Path.Combine(_Dir, "old.chromconfig"), ccf = Path.Combine(_Dir, "new.ccf");
            File.WriteAllText(ini, "[Pump]\nPort=three\n");
            Assert.ThrowsAny<Exception>(() => ConfigurationConverter.ConvertToCCF(ini, ccf));
            Assert.False(File.Exists(ccf));
        }

        static string Settings(ConfigFileReader r)
        {
            ConfigFileReader.ADCSource a = r.GetADC();
            ConfigFileReader.Pump p = r.GetPump();
            string s = "";
            for (int i = 0; i < a.m_nElements; i++)
                s += string.Join(",", a.astrName[i], a.anChannel[i], a.anOffset[i], a.afFactor[i], a.strDimension[i]) + ";";
            s += string.Join(",", a.ExternalStop, a.nSlicewidth, a.nSlopesens, a.nSkimratio, a.nMaxbase, a.fMax, a.fMin, a.Board1, a.Board2, a.nFilter) + "|";
            return s + string.Join(",", p.nPort, p.nAdr, p.strDLL, p.nMin, p.nMax, p.fCycle, p.fValue, p.OptinalPar[0].Command, p.OptinalPar[0].Paramter);
        }
    }
}
