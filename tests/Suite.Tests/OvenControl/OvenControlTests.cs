using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using ChrPlug;
using OvenControl;
using SolbeVo.Configuration;
using SolbeVo.Method;
using Xunit;

namespace Suite.Tests.OvenControlTests
{
    /// <summary>
    /// OvenControl (036) with its drivers JetStreamV22B (029) and Mistral (031), against the stand-in
    /// ovens (stubs/OvenStandIn) that socat links to COM7 in a temporary working folder. The plug-in
    /// is loaded and configured as the hosts do, past ChrRuntime's licence check (ChrRuntime is not
    /// built): ChrPlugIn over OvenControl.dll, its Configurator's page saving the configuration that
    /// the Runtime part loads. The drivers' timers run while the test pumps messages.
    /// </summary>
    [Collection("Windows Forms")]
    public class OvenControlTests : StandInFolder
    {
        private readonly ConcurrentDictionary<int, string> Labels = new ConcurrentDictionary<int, string>();
        private readonly ConcurrentQueue<string> Errors = new ConcurrentQueue<string>();
        private RuntimePlugIn Runtime;

        public OvenControlTests() : base("oven")
        {
        }

        public override void Dispose()
        {
            if (Runtime != null)
                Runtime.OnClose();
            base.Dispose();
        }

        // oven null: nothing answers on the port.
        private void Oven(string oven)
        {
            SerialLine("COM7", oven == null ? null : StandIn("OvenStandIn.exe", oven));
        }

        private void Start(string driver, float initTemperature)
        {
            ChrPlugIn plugIn = new ChrPlugIn(Out("OvenControl.dll"));
            ConfiguratorPlugIn configurator = plugIn.ConfiguratorPlugInPart;
            Panel page = new Panel();
            configurator.OnSetupPropertieUI(page);
            configurator.OnPlugInPropertieUINeededSoon();
            PlugInGUI gui = page.Controls.OfType<PlugInGUI>().Single();
            gui.Driver = Out(driver + ".dll");
            gui.DriverParameter = "Port(7)";
            gui.InitTemperature = initTemperature;
            configurator.OnPropertieOK();
            XmlDocument configuration = new XmlDocument();
            configuration.AppendChild(configuration.CreateElement("ChromStarConfiguration"));
            configurator.OnConfiguratorSave(configuration);

            Runtime = plugIn.RuntimePlugInPart;
            Runtime.OnLoadConfiguration(configuration);
            Runtime.OnUpdateVisualization += (id, value) => Labels[id] = value;
            Runtime.OnDeviceError += e => Errors.Enqueue(e);
            Runtime.OnInitializeDevices();
        }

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

        [Fact]
        public void OvenControlerLoadsTheMistralDriverAndRefusesADllWithoutOne()
        {
            Assert.Equal("Mistral V1.0", new OvenControler(Out("Mistral.dll")).Driver.DriverName);
            Exception e = Assert.Throws<Exception>(() => new OvenControler(Out("ChrPlug.dll")));
            Assert.Contains("No oven driver", e.Message);
        }

        // The oven starts at 22 °C and moves towards its set point: 30 °C comes back only once the
        // set temperature has reached it.
        [Theory]
        [InlineData("JetStreamV22B", "JetStream")]
        [InlineData("Mistral", "Mistral")]
        public void SetTemperatureReachesTheOvenAndItsTemperatureComesBack(string driver, string oven)
        {
            Oven(oven);
            Start(driver, 30);
            Assert.True(Pump(() => Label(25000) == "30 °C", 10), "actual temperature label: " + Label(25000));
            Assert.Equal("30 °C", Label(25001));
            Assert.Empty(Errors);
        }

        // A set point of three digits reaches the Mistral oven whole: 100 °C warms it from 22 °C.
        [Fact]
        public void MistralSetPointOf100DegreesWarmsTheOven()
        {
            Oven("Mistral");
            Start("Mistral", 100);
            Assert.True(Pump(() => float.TryParse(Label(25000)?.Split(' ')[0], out float t) && t > 40, 10), "actual temperature label: " + Label(25000));
        }

        [Fact]
        public void Function7000InTheTimeTableSetsTheOvenTemperature()
        {
            ConfigurationFile cfg = new ConfigurationFile();
            new ChrPlugIn(Out("OvenControl.dll")).ConfiguratorPlugInPart.OnEditCofigurationBeforSave(cfg);
            ConfigurationLCFunction function = cfg.LCExtenstion.LCExtension.Single();
            Assert.Equal(ConfigurationLCFunction.ParameterTyp.Single, function.Typ);

            Oven("JetStream");
            Start("JetStreamV22B", 25);
            LCProcedure line = new LCProcedure { Time = 0.5f, FunctionType = function.FunctionTyp, Value = new List<float> { 35 }, IsLineUsed = true };
            Runtime.OnPerfromLCFunk(line.Time, line.FunctionType, line.Value, false);
            Assert.Equal("35 °C", Label(25001));
            Assert.True(Pump(() => Label(25000) == "35 °C", 10), "actual temperature label: " + Label(25000));
        }

        [Fact]
        public void JetStreamOvenThatDoesNotAcknowledgeRaisesDeviceError()
        {
            Oven(null);
            Start("JetStreamV22B", 30);
            Assert.True(Pump(() => Errors.Any(e => e.Contains("Timeout on: LogIn")), 8), string.Join("|", Errors));
            Assert.Null(Label(25000));
        }
    }
}
