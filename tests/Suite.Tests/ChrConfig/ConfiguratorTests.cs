using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ChrConfig;
using ChrPlug;
using EvtaVan;
using Microsoft.CSharp;
using SolbeVo.Configuration;
using SytaRio;
using Xunit;

namespace Suite.Tests.ChrConfigTests
{
    /// <summary>
    /// The configurator as its window joins it: ConfigFileMenu's tiles over the System folder
    /// beside the programs, SytaRio's diagram of the chosen configuration, whose ring buttons open
    /// the property panels. Each test writes its own configurations there and removes them.
    /// </summary>
    [Collection("WorkingFolder")]
    public class ConfiguratorTests : IDisposable
    {
        private readonly string Dir = Path.Combine(Application.StartupPath, "System");
        private readonly string Name = "Test" + Guid.NewGuid().ToString("N").Substring(0, 8);
        private readonly List<string> Files = new List<string>();
        private readonly Timer Answerer = new Timer { Interval = 100 };

        public ConfiguratorTests()
        {
            Directory.CreateDirectory(Dir);
            foreach (string f in Directory.GetFiles(Dir, "*.ccf"))
                File.Delete(f);
            // Message boxes (a reload's question, a panel's warning) are answered Yes, or closed.
            Answerer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToList())
                {
                    Button yes = AllControls(f).OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == "Yes");
                    if (yes != null) yes.PerformClick(); else f.Close();
                }
            };
            Answerer.Start();
        }

        public void Dispose()
        {
            Answerer.Dispose();
            foreach (string f in Files.Concat(new[] { Path.Combine(Dir, Name + ".ccf") }))
                if (File.Exists(f)) File.Delete(f);
        }

        private static IEnumerable<Control> AllControls(Control c)
        {
            foreach (Control child in c.Controls)
            {
                yield return child;
                foreach (Control grand in AllControls(child))
                    yield return grand;
            }
        }

        private string Path_ => Path.Combine(Dir, Name + ".ccf");

        private void Write(ConfigurationFile cfg) => cfg.Save(Path_);

        private static ConfigurationFile WithPump()
        {
            ConfigurationFile cfg = new ConfigurationFile();
            cfg.Pump = new ConfigurationPump { Port = 3, PortBaudRate = 9600, Min = 0, Max = 400, Value = 1, Cycle = 1 };
            return cfg;
        }

        private MainForm Start(string user, bool bIsGLP)
        {
            MainForm f = new MainForm(bIsGLP, new ChromUser { Username = user }, Name + ".ccf");
            f.Show();
            Application.DoEvents();
            return f;
        }

        private static ConfigFileMenuEntry Tile(MainForm f, string name) =>
            f.Menu.FlowLayoutItems.OfType<ConfigFileMenuEntry>().Single(e => Path.GetFileNameWithoutExtension(e.LoadedFileName) == name);

        // The ring button at the top of the diagram element named name, clicked as the mouse does.
        private static Control Click(SytaRio.ConfigurationView view, string name)
        {
            ConfigurationElement el = view.Manager.Elements.Single(e => (string)e.Tag == name);
            MouseEventArgs at = new MouseEventArgs(MouseButtons.Left, 1, el.Bounds.X + el.Bounds.Width / 2, el.Bounds.Y + 5, 0);
            el.MouseMove(at);
            el.MouseUp(at);
            Application.DoEvents();
            return view.Manager.OpenPropertie;
        }

        [Fact]
        public void NewConfigurationIsWrittenAndShownAsTile()
        {
            using (MainForm f = Start("SuperUser", false))
            {
                f.Menu.CreateNewConfiguration(Name, null);

                Assert.True(File.Exists(Path_));
                ConfigFileMenuEntry tile = Tile(f, Name);
                Assert.True(tile.SelectMe);
                Assert.Equal(1, f.Menu.InstrumentCount);
                Assert.Same(tile.MyConfiguration, f.View.Configuration);
                ConfigurationFile saved = new ConfigurationFile();
                saved.Load(Path_);
                Assert.NotNull(saved.CalculationSettings);
            }
        }

        [Fact]
        public void PumpPortAndBaudRateAreSavedAndReloadDropsAnUnsavedChange()
        {
            Write(WithPump());
            using (MainForm f = Start("SuperUser", false))
            {
                ConfigFileMenuEntry tile = Tile(f, Name);
                Control pump = Click(f.View, "Pump");
                Assert.IsType<PumpPropertie>(pump);
                GenerellDevicePropertie device = (GenerellDevicePropertie)pump.Controls["DevicePropertie"];
                Assert.Equal(3, device.Port);
                device.Port = 7;
                device.BaudRate = 19200;
                ((Button)pump.Controls["OKButt"]).PerformClick();
                Assert.False(f.View.PropertieIsOpen);
                Assert.True(f.View.Changed);
                Assert.True(tile.Save());

                ConfigurationFile saved = new ConfigurationFile();
                saved.Load(Path_);
                Assert.Equal(7, saved.Pump.Port);
                Assert.Equal(19200, saved.Pump.PortBaudRate);

                pump = Click(f.View, "Pump");
                ((GenerellDevicePropertie)pump.Controls["DevicePropertie"]).Port = 9;
                ((Button)pump.Controls["OKButt"]).PerformClick();
                Assert.Equal(9, tile.MyConfiguration.Pump.Port);
                typeof(ConfigFileMenuEntry).GetMethod("OnReload", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tile, new object[] { null, EventArgs.Empty });
                Assert.Equal(7, tile.MyConfiguration.Pump.Port);
                Assert.Same(tile.MyConfiguration, f.View.Configuration);
            }
        }

        // A net box moved to an address where no box answers keeps no serial of the box before it;
        // a panel on a configuration without a net source takes its OK.
        [Fact]
        public void NetBoxAddressChangedDropsTheSerialOfTheBoxBefore()
        {
            ConfigurationFile cfg = new ConfigurationFile();
            cfg.ADCSource = new ConfigurationADCSource { Board1Serial = "4711" };
            cfg.NetSource = new ConfigurationNetSource { Url1 = "box1.local" };
            Write(cfg);
            using (MainForm f = Start("SuperUser", false))
            {
                Tile(f, Name);
                Control box = Click(f.View, "Net box");
                Assert.IsType<NetBoxPropertie>(box);
                box.Controls.Find("NetBoxURL1EB", true)[0].Text = "box2.local";
                ((Button)box.Controls.Find("OKButt", true)[0]).PerformClick();
                Assert.Equal("box2.local", f.View.Configuration.NetSource.Url1);
                Assert.Null(f.View.Configuration.ADCSource.Board1Serial);
            }

            NetBoxPropertie panel = new NetBoxPropertie(new ConfigurationFile { ADCSource = new ConfigurationADCSource() });
            panel.BeforShow(false);
            ((Button)panel.Controls.Find("OKButt", true)[0]).PerformClick();
        }

        private const string PlugInSource =
            "public class Info : ChrPlug.PlugInInformation { public override string PlugInName { get { return \"Test plug-in\"; } } }" +
            "public class Page : ChrPlug.ConfiguratorPlugIn {" +
            " System.Windows.Forms.TextBox Box = new System.Windows.Forms.TextBox { Name = \"TestBox\" };" +
            " public override void OnSetupPropertieUI(System.Windows.Forms.Control c) { Box.Location = new System.Drawing.Point(10, 35); c.Controls.Add(Box); }" +
            " public override string OnSetupPropertieTitle() { return \"Test page\"; }" +
            " public override void OnPlugInPropertieUINeededSoon() { Box.Text = \"shown\"; }" +
            " public override void OnPropertieOK() { CallEditConfiguration().Directories = new SolbeVo.Configuration.ConfigurationDirectories { DataDirectory = Box.Text }; } }";

        [Fact]
        public void PlugInAddedThroughPlugInAdderIsSavedAndItsPageRunsThroughTheHooks()
        {
            string plugIn = Path.Combine(Application.StartupPath, "TestConfigPlugIn" + Name + ".dll");
            Files.Add(plugIn);
            CompilerParameters p = new CompilerParameters(new[] { "System.dll", "System.Drawing.dll", "System.Windows.Forms.dll", "System.Xml.dll",
                typeof(ChrPlugIn).Assembly.Location, typeof(ConfigurationFile).Assembly.Location }, plugIn);
            CompilerResults r = new CSharpCodeProvider().CompileAssemblyFromSource(p, PlugInSource);
            Assert.False(r.Errors.HasErrors);
            Write(new ConfigurationFile());
            using (MainForm f = Start("SuperUser", false))
            {
                ConfigFileMenuEntry tile = Tile(f, Name);
                Control adder = new PlugInAdder(f.View.Configuration);
                f.View.Manager.ShowPropertie(Point.Empty, adder);
                PlugInEntry entry = AllControls(adder).OfType<PlugInEntry>().Single(e => e.PlugInPath == plugIn);
                typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(entry, new object[] { EventArgs.Empty });
                Assert.False(f.View.PropertieIsOpen);
                Assert.True(tile.Save());
                ConfigurationFile saved = new ConfigurationFile();
                saved.Load(Path_);
                Assert.Contains(saved.PlugInManager.PlugIns, x => x.PlugInPath == plugIn);

                Control page = Click(f.View, "Test plug-in");
                Assert.IsType<PlugInPropertie>(page);
                Assert.Contains(page.Controls.OfType<Label>(), l => l.Text == "Test page");
                TextBox box = (TextBox)page.Controls["TestBox"];
                Assert.Equal("shown", box.Text);
                box.Text = "from the page";
                page.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
                Assert.Equal("from the page", tile.MyConfiguration.Directories.DataDirectory);
            }
        }

        [Fact]
        public void DataSourceChannelIsNamedAfterTheDriverChosenLast()
        {
            foreach (string driver in new[] { "PelneLia.dll", "JalbeRia.dll" })   // found beside the program
                if (!File.Exists(Path.Combine(Application.StartupPath, driver)))
                {
                    File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, driver), Path.Combine(Application.StartupPath, driver));
                    Files.Add(Path.Combine(Application.StartupPath, driver));
                }
            Write(new ConfigurationFile { ADCSource = new ConfigurationADCSource() });
            using (MainForm f = Start("SuperUser", false))
            {
                ConfigFileMenuEntry tile = Tile(f, Name);
                foreach (string driver in new[] { "PelneLia UV-Detector", "Jalberia Conductivity Detector" })
                {
                    Control board = Click(f.View, "AD board");
                    ComboBox source = AllControls(board).OfType<ComboBox>().First();
                    source.SelectedItem = source.Items.Cast<object>().Single(i => i.ToString() == driver);
                    AllControls(board).OfType<Button>().Single(b => b.Text == "OK").PerformClick();
                }
                Assert.True(tile.Save());
                ConfigurationFile saved = new ConfigurationFile();
                saved.Load(Path_);
                Assert.EndsWith("JalbeRia.dll", saved.ADCSource.SourcePlugIn.Location);
                Assert.Equal("Jalberia Conductivity Detector", saved.ADCSource.SourcePlugIn.Channels.Single().Name);
            }
        }

        [Fact]
        public void QualifiedConfigurationInGLPModeIsReadOnlyButForTheSuperUser()
        {
            ConfigurationFile cfg = WithPump();
            cfg.Qualification = new ConfigurationQualification { IQ = "IQ-1", OQ = "OQ-1" };
            Write(cfg);
            using (MainForm f = Start("Operator", true))
            {
                Assert.False(Tile(f, Name).Saveable);
                Assert.True(Tile(f, Name).MyConfiguration.IsQualificated);
                Control pump = Click(f.View, "Pump");
                Assert.False(pump.Controls["MinPressureNUD"].Enabled);
            }
            using (MainForm f = Start("SuperUser", true))
            {
                Assert.True(Tile(f, Name).Saveable);
                Assert.True(Click(f.View, "Pump").Controls["MinPressureNUD"].Enabled);
            }
            using (MainForm f = Start("Operator", false))
                Assert.True(Tile(f, Name).Saveable);
        }
    }
}
