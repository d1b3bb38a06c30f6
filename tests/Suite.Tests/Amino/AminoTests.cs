using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Amino;
using ChrPlug;
using SolbeVo.Configuration;
using SolbeVo.Method;
using Xunit;

namespace Suite.Tests.AminoTests
{
    /// <summary>
    /// Amino (001) as its hosts call it, past ChrRuntime's licence check (the hosts are not built):
    /// ChrPlugIn over Amino.dll, its Configurator's page, and its Runtime against the stand-in
    /// module (stubs/AminoModule, back-pressure 40 bar per ml/min) that socat links to COM7 in a
    /// temporary working folder. The runtime's timers run while the test pumps messages.
    /// </summary>
    [Collection("Windows Forms")]
    public class AminoTests : StandInFolder
    {
        private readonly ConcurrentDictionary<int, string> Labels = new ConcurrentDictionary<int, string>();
        private readonly ConcurrentQueue<string> Errors = new ConcurrentQueue<string>();
        private readonly ConcurrentQueue<string> Output = new ConcurrentQueue<string>();
        private volatile float Flow = -1, Pressure = -1;
        private volatile bool InitFinished;
        private volatile string LoadedMethod;
        private RuntimePlugIn Runtime;

        public AminoTests() : base("amino")
        {
        }

        public override void Dispose()
        {
            if (Runtime != null)
                Runtime.OnClose();
            base.Dispose();
        }

        private static T Field<T>(object o, string name) => (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

        private static bool Pump(Func<bool> done, int seconds)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return done();
        }

        private string Label(int id) => Labels.TryGetValue(id, out string value) ? value : null;

        private static XmlDocument Configuration(ConfigurationData data)
        {
            XmlDocument configuration = new XmlDocument();
            configuration.AppendChild(configuration.CreateElement("ChromStarConfiguration"));
            data.Port = 7;
            data.SolventCalculationAktive = false;
            data.Save(configuration);
            return configuration;
        }

        // Starts the stand-in module on COM7 and the runtime part as ChrRuntime does: configuration,
        // host events, device initialization (status, stop, clear) until the plug-in reports it done.
        private void Start(ConfigurationData data)
        {
            SerialLine("COM7", StandIn("AminoModule.exe"));

            Runtime = new ChrPlugIn(Out("Amino.dll")).RuntimePlugInPart;
            Runtime.OnLoadConfiguration(Configuration(data));
            Runtime.OnUpdateVisualization += (id, value) => Labels[id] = value;
            Runtime.OnUpdateVisualizationPump += (id, pressure, flow, runtime, running) => { Pressure = pressure; Flow = flow; };
            Runtime.OnDeviceError += e => Errors.Enqueue(e);
            Runtime.OnDeviceOutput += (o, channel) => Output.Enqueue(o);
            Runtime.OnDeviceInitFinished += () => InitFinished = true;
            Runtime.OnLoadMethod += m => LoadedMethod = m;
            Runtime.OnIsMethodLoaded += () => LoadedMethod != null;
            Runtime.OnInitializeDevices();
            Assert.True(Pump(() => InitFinished, 10), "init: " + string.Join("|", Errors));
        }

        [Fact]
        public void ConfiguratorPageSavesItsSettingsAndLoadsThemBack()
        {
            Configurator configurator = (Configurator)new ChrPlugIn(Out("Amino.dll")).ConfiguratorPlugInPart;
            configurator.OnPlugInPropertieUINeededSoon();
            configurator.OnSetupPropertieUI(new Panel());
            Field<NumericUpDown>(configurator, "_PortNUD").Value = 7;
            Field<NumericUpDown>(configurator, "_MaxNUD").Value = 30;
            Field<NumericUpDown>(configurator, "_StartRectprTemperatureNUD").Value = 125;
            Field<CheckBox>(configurator, "_SOSModeCB").Checked = true;
            Field<TextBox>(configurator, "_SOSMethodPathEB").Text = "sos.csq";
            Field<RecordProperty>(configurator, "_RecordPropertieForm").RecorfPumpPreassure = true;
            configurator.OnPropertieOK();
            XmlDocument configuration = new XmlDocument();
            configuration.AppendChild(configuration.CreateElement("ChromStarConfiguration"));
            configurator.OnConfiguratorSave(configuration);

            Configurator again = (Configurator)new ChrPlugIn(Out("Amino.dll")).ConfiguratorPlugInPart;
            again.OnConfiguratorLoad(configuration);
            again.OnPlugInPropertieUINeededSoon();
            again.OnSetupPropertieUI(new Panel());
            Assert.Equal(7, Field<NumericUpDown>(again, "_PortNUD").Value);
            Assert.Equal(30, Field<NumericUpDown>(again, "_MaxNUD").Value);
            Assert.True(Field<CheckBox>(again, "_SOSModeCB").Checked);
            Assert.Equal("sos.csq", Field<TextBox>(again, "_SOSMethodPathEB").Text);
            Assert.True(Field<RecordProperty>(again, "_RecordPropertieForm").RecorfPumpPreassure);

            // The LC procedure commands 5000-5005 go into the configuration, the reactor's default
            // being the configured start temperature.
            ConfigurationFile cfg = new ConfigurationFile();
            again.OnEditCofigurationBeforSave(cfg);
            Assert.Equal(new[] { 5000, 5001, 5002, 5003, 5004, 5005 }, cfg.LCExtenstion.LCExtension.Select(f => f.FunctionTyp).OrderBy(t => t));
            Assert.Equal("125", cfg.LCExtenstion.LCExtension.Single(f => f.FunctionTyp == 5002).Parameters[1]);
        }

        // The flow button of the toolbar in the host's control panel asks for the flow in
        // SingleParameterInput; the module then pumps it and reports the pressure it makes.
        [Fact]
        public void RuntimeReportsTheModulesTemperaturesAndPressureAndAToolbarFlowReachesIt()
        {
            Start(new ConfigurationData());
            Assert.True(Pump(() => Label(20000) == "22 °C" && Label(20001) == "22 °C" && Flow == 0, 8), "labels: " + Label(20000) + ", " + Label(20001));

            Form controlForm = new Form();
            ToolStrip hostStrip = new ToolStrip { Name = "ControltoolStrip" };
            controlForm.Controls.Add(hostStrip);
            Runtime.OnInitializeDeviceControlForm(controlForm);
            ToolStrip aminoStrip = controlForm.Controls.OfType<ToolStrip>().Single(s => s != hostStrip);
            System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer { Interval = 200 };
            answer.Tick += (s, e) =>
            {
                foreach (SingleParameterInput input in Application.OpenForms.OfType<SingleParameterInput>().ToArray())
                {
                    input.Value = 0.5f;
                    input.DialogResult = DialogResult.OK;
                }
            };
            answer.Start();
            aminoStrip.Items.OfType<ToolStripButton>().Single(b => b.Text == "Flow").PerformClick();
            answer.Stop();

            Assert.True(Pump(() => Flow == 0.5f && Pressure == 20 && Label(20000) == "40 °C", 8), "flow " + Flow + ", pressure " + Pressure + ", column " + Label(20000));
            Assert.Contains("$PPPU 0.50 0 25\r", Output);
            Assert.Empty(Errors);
        }

        // The host hands the method's plug-in lines over before it reports the method loaded; a
        // table the module can run alone becomes its program.
        [Fact]
        public void MethodTimeTableBecomesTheProgramTheModuleLoads()
        {
            Start(new ConfigurationData());
            Runtime.OnBeginPreviewLCFunctionTransmit();
            Runtime.OnPreviewLCFunctionOnMethodInit(0, 5003, new List<float> { 50 });
            Runtime.OnPreviewLCFunctionOnMethodInit(0, 5000, new List<float> { 0.3f });
            Runtime.OnPreviewLCFunctionOnMethodInit(0, 5002, new List<float> { 100 });
            Runtime.OnPreviewLCFunctionOnMethodInit(5, 5004, new List<float> { 1 });
            Runtime.OnPreviewLCFunctionOnMethodInit(10, 5003, new List<float> { 60 });
            Runtime.OnEndPreviewLCFunctionTransmit();
            Runtime.OnMethodLoaded("amino.met", new MethodContainer());

            Assert.True(Pump(() => Flow == 0.3f && Label(20000) == "50 °C", 8), "flow " + Flow + ", column " + Label(20000));
            string[] sent = Output.Where(o => o.StartsWith("$")).ToArray();
            Assert.Contains("$PPCO 50 10.0 60 0.0 56 0.0 56 0.0 56 0.0 56 0.0 56 0.0 56 0.0 56 0.0 56 0.0 56 0.0 56\r", sent);
            Assert.Contains("$PPAN 1 100 5.0 0.0 500.0 1\r", sent);
            Assert.Equal("$CMND H\r", sent.Last(o => !o.StartsWith("$STAT")));
            Assert.Contains("$LOAD\r", sent);
            Assert.Empty(Errors);
        }

        [Fact]
        public void HoldWithoutALoadedProgramIsRefusedByTheModule()
        {
            Start(new ConfigurationData());
            Runtime.OnMethodAboard();
            Assert.True(Pump(() => Errors.Any(), 5));
            Assert.Contains("Command: $CMND H", Errors.Single());
        }

        // The recovery that repeated bad status answers start stops the module and sends it its
        // program again once the line is clean.
        [Fact]
        public void RecoveryAfterBadStatusAnswersSendsTheModuleItsProgramAgain()
        {
            Start(new ConfigurationData());
            object device = Field<object>(Runtime, "_AminoDeviceControl");
            // Mono's ReadExisting waits for a byte where Windows returns what is there.
            Field<System.IO.Ports.SerialPort>(device, "_ComPort").ReadTimeout = 200;
            device.GetType().GetMethod("ErrorReprogramm").Invoke(device, null);
            Assert.True(Pump(() => Output.SkipWhile(o => !o.Contains("Communication cleaned up")).Any(o => o.Contains("$CMND S")), 5),
                string.Join("|", Output));
        }

        // A module that answers at once, while the answer's handler queues the next command.
        [Fact]
        public void ACommandQueuedWhenTheLastOneIsAnsweredIsSent()
        {
            DeviceCommandControler queue = new DeviceCommandControler(new[] { ">", "<" }, 4);
            List<string> sent = new List<string>();
            queue.OnDeviceOutput += command => { sent.Add(command); queue.DeviceInput(">OK<"); };
            queue.OnCommandProgressed += done => { if (done.Command == "$STAT") queue.SendCommand("$VERS"); };
            queue.SendCommand("$STAT");
            Assert.Equal(new[] { "$STAT", "$VERS" }, sent);
        }

        // Over pressure without SOS mode: the plug-in stops the pump and reports the error.
        [Fact]
        public void PressureErrorWithoutSOSModeStopsThePumpAndIsReported()
        {
            Start(new ConfigurationData());
            Runtime.OnPerfromLCFunk(1, 5000, new List<float> { 1 }, false);

            Assert.True(Pump(() => Pressure == 40, 8), "pressure " + Pressure);
            Assert.True(Pump(() => Flow == 0, 8), "the pump was not stopped");
            Assert.NotEmpty(Errors);
        }

        // Over pressure: the plug-in stops the pump and counts 15 s down in SOSMethodForm, then
        // asks the host to load the SOS sequence.
        [Fact]
        public void PressureErrorStartsTheSOSCountdownAndItsEndLoadsTheSOSSequence()
        {
            string sos = Path.Combine(Folder, "sos.csq");
            File.WriteAllText(sos, "");
            Start(new ConfigurationData { SOSMode = true, SOSMethod = sos });
            Runtime.OnPerfromLCFunk(1, 5000, new List<float> { 1 }, false);

            Assert.True(Pump(() => Pressure == 40, 8), "pressure " + Pressure);
            Assert.True(Pump(() => Flow == 0, 8), "the pump was not stopped");
            Assert.Null(LoadedMethod);
            Assert.True(Pump(() => LoadedMethod != null, 20));
            Assert.Equal(sos, LoadedMethod);
        }
    }
}
