using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ChrRuntime;
using EvtaVan;
using RALRONEX;
using SolbeVo;
using SolbeVo.Configuration;
using SolbeVo.Method;
using SolbeVo.Sequence;
using Xunit;

namespace Suite.Tests.ChrRuntimeProgram
{
    /// <summary>
    /// The acquisition program (016) as it runs unlicensed: the demo version, where ADCEmulator
    /// replays the Simulation.cfd shipped beside the program instead of the A/D board. Each test
    /// writes an instrument configuration, methods and a sequence into a temporary folder, opens
    /// MainForm on them and works it through its toolbar; message boxes are answered Yes/OK.
    /// </summary>
    [Collection("Windows Forms")]
    public class RuntimeTests : IDisposable
    {
        private readonly string Folder = Path.Combine(Path.GetTempPath(), "runtime-" + Guid.NewGuid().ToString("N"));
        private readonly string Simulation = Path.Combine(Application.StartupPath, ADCEmulator._SOOLING_FILE);
        private readonly List<string> Messages = new List<string>();
        private readonly System.Windows.Forms.Timer Answer = new System.Windows.Forms.Timer();
        private Action<Form> OnDialog;
        private MainForm Form;
        private readonly string OldFolder = Environment.CurrentDirectory;
        private Process Line;

        public RuntimeTests()
        {
            Directory.CreateDirectory(Folder);
            // The file that the build writes into out/ (016_ChrRuntime/ChrRuntime.csproj).
            string shipped = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "out", ADCEmulator._SOOLING_FILE));
            File.Copy(shipped, Simulation, true);
            // A timer ticks in modal loops too: it answers the message boxes and dialogs.
            Answer.Interval = 100;
            Answer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                {
                    if (!(f.Modal || f is UnModalMessageBox) || !f.Visible)
                        continue;
                    // Mono's message box draws its text: it is kept in a field.
                    FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    Messages.Add(text != null ? (string)text.GetValue(f) : string.Join(" ", f.Controls.Cast<Control>().Select(c => c.Text)));
                    if (OnDialog != null)
                        OnDialog(f);
                    if (f.Visible && f.Modal)
                        f.DialogResult = DialogResult.Yes;
                    else if (f.Visible)
                        f.Close();
                }
            };
            Answer.Start();
        }

        public void Dispose()
        {
            if (Form != null && !Form.IsDisposed)
            {
                // The runtime's read timer is no component of the form: it ends with the
                // program's message loop, which goes on here for the next tests.
                Field<System.Windows.Forms.Timer>("ReadIntervall").Stop();
                Form.Close();
                Pump(1);
            }
            Answer.Stop();
            if (Line != null)
            {
                Line.Kill();
                Line.WaitForExit();
            }
            Environment.CurrentDirectory = OldFolder;
            Environment.SetEnvironmentVariable("MMSNT_STATE", null);
            File.Delete(Simulation);
            Directory.Delete(Folder, true);
        }

        private static void Pump(double seconds)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        private static bool Wait(Func<bool> done, double seconds)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!done())
            {
                if (DateTime.Now > end)
                    return false;
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return true;
        }

        private T Field<T>(string name) => (T)typeof(MainForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Form);

        private string Configuration(Action<ConfigurationFile> more = null)
        {
            ConfigurationFile cfg = new ConfigurationFile();
            cfg.ADCSource = new ConfigurationADCSource();
            cfg.ADCSource.Slicewidth = 100;
            cfg.CalculationSettings = new ConfigurationCalculationSettings();
            cfg.ADCSource.Channels.Add(new ConfigurationChannel("Detector", 1, "mV", 0f, 1f));
            if (more != null)
                more(cfg);
            string file = Path.Combine(Folder, "Instrument.ccf");
            cfg.Save(file);
            return file;
        }

        private string Method(string name, float minutes)
        {
            MethodContainer m = new MethodContainer();
            m.ChannelConfig[0].Type = ChannelConfiguration.ADCONVERTER;
            m.ChannelConfig[0].SliceWidth = 100;
            m.ChannelConfig[0].RunTime = minutes;
            m.ChannelConfig[0].MaxIntensity = 130;
            m.Info.DisplayFilenameSampleID = true;
            m.Info.DisplayFilenameAutoInc = true;
            string file = Path.Combine(Folder, name + ".met");
            Assert.Equal(0, m.Save(file, true, "Tester"));
            return file;
        }

        // A manual-injection sequence as ChrSequence writes it: one part, an injection line a sample.
        private string ManualSequence(string method, params string[] samples)
        {
            Sequence s = new Sequence();
            ManualSequence ms = new ManualSequence();
            ms.Method = method;
            for (int i = 0; i < samples.Length; i++)
                ms.Injections.Add(new ManualInjection { InjectionNumber = i + 1, SampleID = samples[i] });
            s.Sequences.Add(ms);
            string file = Path.Combine(Folder, "Run.csq");
            s.Save(file, false);
            return file;
        }

        private void Open(string cfg, string sequence)
        {
            ChromUser user = new ChromUser { Username = "Tester" };
            user.UserLevel.bCanRecord = true;
            Form = new MainForm(cfg, user, null, sequence, false, true);
            Form.Show();
            if (sequence == null)
                return;
            Assert.True(Wait(() => Field<ToolStripButton>("toolStripStartMethod").Enabled, 30), "sequence loaded: " + string.Join(" | ", Messages));
        }

        // Starts a run from the toolbar and waits for its end (the method's run time).
        private void Run()
        {
            Field<ToolStripButton>("toolStripStartMethod").PerformClick();
            Assert.True(Wait(() => Form.IsCollecting, 10), "started: " + string.Join(" | ", Messages));
            Assert.True(Wait(() => !Form.IsCollecting && Field<ToolStripButton>("toolStripStartMethod").Enabled, 60), "ended: " + string.Join(" | ", Messages));
        }

        [Fact]
        public void AcquisitionWithTheEmulatorWritesChromatogramMethodConfigurationAndResults()
        {
            Method("Peaks", 0.2f);
            Open(Configuration(), ManualSequence("Peaks.met", "S1"));
            Run();

            string cfd = Directory.GetFiles(Folder, "*.cfd").Single();
            StringAssert(Path.GetFileName(cfd), "S1");
            // The chromatogram: 0.2 min at 100 ms, with the first peak of Simulation.cfd (0.1 min, 40 mV).
            SolbeVo.Chromatogramm.Chromatogram c = SolbeVo.Chromatogramm.ChromContainerControl.LoadChromato(cfd, 1);
            Assert.InRange(c.Data.Length, 100, 130);
            Assert.InRange(c.Data.Max(), 30f, 45f);
            // The method, the configuration and the integration results beside it.
            MethodContainer m = new MethodContainer();
            Assert.Equal(0, m.Load(cfd));
            Assert.Equal(0.2f, m.ChannelConfig[0].RunTime);
            string restored = Path.Combine(Folder, "Restored.ccf");
            Assert.Equal(0, SolbeVo.ConfigFileContainer.ConfigFileStoreControl.ReStore(cfd, restored));
            Assert.Contains("Detector", File.ReadAllText(restored));
            List<SolbeVo.Peak.ResultEntry> results = new List<SolbeVo.Peak.ResultEntry>();
            Assert.Equal(0u, (uint)new SolbeVo.PeakDataControl.PeakDataContainer(cfd, Path.Combine(Folder, "Instrument.ccf")).LoadResults(ref results, 1));
            Assert.NotEmpty(results);
        }

        private static void StringAssert(string text, string part) => Assert.Contains(part, text);

        [Fact]
        public void TwoLineManualSequenceRunsBothLinesIntoFilesWithTheirSampleIDs()
        {
            Method("Short", 0.05f);
            Open(Configuration(), ManualSequence("Short.met", "First", "Second"));
            Run();
            Run();

            string[] files = Directory.GetFiles(Folder, "*.cfd").Select(Path.GetFileName).OrderBy(f => f).ToArray();
            Assert.Equal(2, files.Length);
            Assert.StartsWith("First", files[0]);
            Assert.StartsWith("Second", files[1]);
            Assert.Equal("Second", SolbeVo.Chromatogramm.ChromContainerControl.LoadChromato(Path.Combine(Folder, files[1]), 1).Header.SampleID);
        }

        // The stand-in pump and autosampler (stubs/MultComStandIn) on COM7 of the working folder.
        private void StandIn(string devices)
        {
            Environment.CurrentDirectory = Folder;
            Line = Process.Start(new ProcessStartInfo("socat", "pty,raw,echo=0,link=COM7 \"EXEC:mono " +
                Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MultComStandIn.exe") + " " + devices + "\"") { UseShellExecute = false });
            Assert.True(Wait(() => File.Exists("COM7"), 5));
        }

        // Once the devices are ready, the runtime loads the sequence again (MainForm.OnDeviceInitReady).
        private ControlForm DevicesReady()
        {
            ControlForm panel = Form.GetMyDeviceControlForm();
            ToolStripStatusLabel state = (ToolStripStatusLabel)typeof(ControlForm).GetField("DeviceStatusLabel", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(panel);
            Assert.True(Wait(() => state.Text == "Devices ready", 15), state.Text);
            Pump(1);
            return panel;
        }

        [Fact]
        public void AutosamplerSequenceInjectsEachVialOfTheStandInSamplerIntoItsFile()
        {
            StandIn("pump=1 sampler=2");
            Method("Vials", 0.25f);
            AutosamplerSequence line = new AutosamplerSequence { Method = "Vials.met" };
            line.Vials.Add(new AutosamplerVial { VialNo = 2, Injections = 1, Volumne = 10, Runtime = 0.25f, SampleID = "S-V2" });
            line.Vials.Add(new AutosamplerVial { VialNo = 3, Injections = 1, Volumne = 20, Runtime = 0.25f, SampleID = "S-V3" });
            Sequence s = new Sequence { Typ = SeqenceTyp.Autosampler };
            s.Sequences.Add(line);
            s.Save(Path.Combine(Folder, "Vials.csq"), false);
            Open(Configuration(c =>
            {
                c.Pump = new ConfigurationPump { Port = 7, Adr = 1, Max = 400, DriverDLL = "" };
                c.Sampler = new ConfigurationSampler { Port = 7, Adr = 2, DriverDLL = "" };
            }), Path.Combine(Folder, "Vials.csq"));
            DevicesReady();

            Field<ToolStripButton>("toolStripStartMethod").PerformClick();
            Assert.True(Wait(() => Directory.GetFiles(Folder, "*.cfd").Length == 2 && !Form.IsCollecting, 90), string.Join(" | ", Messages));
            string[] files = Directory.GetFiles(Folder, "*.cfd").OrderBy(f => f).ToArray();
            SolbeVo.Chromatogramm.ChromatogramHeader[] h = files.Select(f => SolbeVo.Chromatogramm.ChromContainerControl.LoadChromato(f, 1).Header).ToArray();
            Assert.Equal(new[] { "2/10/S-V2", "3/20/S-V3" }, h.Select(x => x.Injection_Vial + "/" + x.InjectionVolume + "/" + x.SampleID));
        }

        [Fact]
        public void InstrumentWithADADStartsAndWritesTheSpectraOfARunIntoTheDataFile()
        {
            // The spectrometer (stubs/MMSNT) with its lamp state in the test's folder: lamp off, dark spectra.
            Environment.SetEnvironmentVariable("MMSNT_STATE", Path.Combine(Folder, "MMSNT.state"));
            string method = Method("Spectra", 0.1f);
            MethodContainer m = new MethodContainer();
            m.Load(method);
            m.ChannelConfig[1].Type = ChannelConfiguration.DAD;
            m.ChannelConfig[1].Wave = 250;
            m.ChannelConfig[1].Resulotion = 4;
            m.ChannelConfig[1].SliceWidth = 100;
            m.ChannelConfig[1].RunTime = 0.1f;
            m.ChannelConfig[1].MaxIntensity = 200;
            Assert.Equal(0, m.Save(method, false, "Tester"));
            // A DAD of 256 diodes over 190-400 nm, as ChrConfig writes it.
            Open(Configuration(c => c.DADSource = new ConfigurationDADSource { P0 = 190, P1 = 0.82 }), ManualSequence("Spectra.met", "S1"));

            Assert.True(Field<ToolStripMenuItem>("DADTSMenuItem").Available, string.Join(" | ", Messages));
            Run();

            // 0.1 min of spectra at 100 ms, stored with the chromatogram.
            SolbeVo.DADContainer.DADFile dad = new SolbeVo.DADContainer.DADFile();
            Assert.Equal(0, dad.Read(Directory.GetFiles(Folder, "*.cfd").Single()));
            Assert.Equal(256, dad.m_nSpecNo);
            Assert.InRange(dad.m_nChromNo, 40, 60);
            Assert.Equal("S1", dad.m_SampleID);
        }

        [Fact]
        public void TimeTableOfTheMethodSetsTheStandInPumpsFlowAtItsTime()
        {
            StandIn("pump=1");
            string method = Method("Gradient", 0.15f);
            MethodContainer m = new MethodContainer();
            m.Load(method);
            m.Info.LCFlag = true;
            m.LCPrud.Add(new LCProcedure { Time = 0f, FunctionType = 3, Value = new List<float> { 1f }, IsLineUsed = true });
            m.LCPrud.Add(new LCProcedure { Time = 0.08f, FunctionType = 3, Value = new List<float> { 2f }, IsLineUsed = true });
            Assert.Equal(0, m.Save(method, false, "Tester"));
            Open(Configuration(c => c.Pump = new ConfigurationPump { Port = 7, Adr = 1, Max = 400, DriverDLL = "" }), ManualSequence("Gradient.met", "G"));

            ControlForm panel = DevicesReady();
            Label flow = (Label)typeof(ControlForm).GetField("FlowDisplay", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(panel);
            Field<ToolStripButton>("toolStripStartMethod").PerformClick();
            DateTime start = DateTime.Now;
            Assert.True(Wait(() => flow.Text.StartsWith("1.00"), 5), "flow " + flow.Text);
            Assert.True(Wait(() => flow.Text.StartsWith("2.00"), 15), "flow " + flow.Text);
            // The second step comes at 0.08 min (4.8 s) after the start, give or take the status polling.
            Assert.InRange(DateTime.Now.Subtract(start).TotalSeconds, 3.5, 9);
            Assert.True(Wait(() => !Form.IsCollecting, 15));
            // The pump is stopped from the panel before the runtime closes.
            ((ToolStripButton)typeof(ControlForm).GetField("toolStripPStop", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(panel)).PerformClick();
            Assert.True(Wait(() => !panel.IsPumpRunning(), 10));
        }

        [Fact]
        public void SequenceHandedOverByASecondStartIsLoaded()
        {
            Method("Peaks", 0.2f);
            Open(Configuration(), null);
            Pump(1);
            // No sequence yet: nothing to start.
            Assert.False(Field<ToolStripButton>("toolStripStartMethod").Enabled || Field<ToolStripMenuItem>("menuStartMethod").Enabled);
            string sequence = ManualSequence("Peaks.met", "H1");
            // What Program.Main of a second start for this configuration sends to the first one's window.
            Type copy = typeof(MainForm).Assembly.GetType("ChrRuntime.Program+COPYDATASTRUCT");
            object cd = Activator.CreateInstance(copy);
            copy.GetField("dwData").SetValue(cd, new UIntPtr(42u));
            copy.GetField("cbData").SetValue(cd, sequence.Length);
            copy.GetField("lpData").SetValue(cd, sequence);
            IntPtr data = System.Runtime.InteropServices.Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(copy));
            try
            {
                System.Runtime.InteropServices.Marshal.StructureToPtr(cd, data, false);
                object[] message = { Message.Create(Form.Handle, 0x4A, IntPtr.Zero, data) };
                typeof(MainForm).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Form, message);
            }
            finally
            {
                System.Runtime.InteropServices.Marshal.FreeHGlobal(data);
            }
            Assert.True(Wait(() => Field<SequenceProcess>("ProcessControl").LoadedSequenceFileName == sequence, 10), string.Join(" | ", Messages));
        }

        [Fact]
        public void PlugInWhoseLicenceIdIsNotListedIsNotLoaded()
        {
            string licensed = Compile("Licensed", "\"NotInTheLicence\"");
            string free = Compile("Free", "null");
            ConfigFileReader cfg = new ConfigFileReader(Configuration(c =>
            {
                c.PlugInManager = new ConfigurationPlugInManager();
                c.PlugInManager.PlugIns.Add(new ConfigurationPlugIn(licensed));
                c.PlugInManager.PlugIns.Add(new ConfigurationPlugIn(free));
            }));
            cfg.ReadFile();

            RuntimePlugInControler plugins = new RuntimePlugInControler(cfg, new LicensData.Licens());

            Assert.Contains(Messages, m => m.Contains("Licensed"));
            Assert.DoesNotContain(Messages, m => m.Contains("Free"));
            List<ChrPlug.ChrPlugIn> loaded = (List<ChrPlug.ChrPlugIn>)typeof(RuntimePlugInControler).GetField("_PlugIns", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(plugins);
            Assert.Equal(new[] { "Free" }, loaded.Select(l => l.PlugInInformation.PlugInName));
        }

        // A plug-in assembly with a PlugInInformation (licence id as given) and a RuntimePlugIn.
        private string Compile(string name, string licence)
        {
            string file = Path.Combine(Folder, name + ".dll");
            CompilerParameters p = new CompilerParameters(new[] { "System.dll", "System.Drawing.dll", "System.Windows.Forms.dll", "System.Xml.dll", typeof(ChrPlug.RuntimePlugIn).Assembly.Location }, file);
            CompilerResults r = new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(p,
                "public class Info : ChrPlug.PlugInInformation { public override string PlugInName { get { return \"" + name + "\"; } } " +
                "public override string LicenseIdendification { get { return " + licence + "; } } }\n" +
                "public class Part : ChrPlug.RuntimePlugIn { }");
            Assert.False(r.Errors.HasErrors, string.Join("\n", r.Errors.Cast<CompilerError>().Select(e => e.ToString())));
            return file;
        }
    }
}
