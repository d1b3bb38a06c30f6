using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using ConductivityControl;
using SolbeVo.Configuration;
using Xunit;

namespace Suite.Tests.ConductivityControl
{
    /// <summary>
    /// The conductivity detector plug-in (024) called as its hosts call it: the configurator through
    /// a configuration file's save and load, the runtime and its DeviceControl against the detector
    /// stand-in (stubs/ConductivityDetector) on a socat pseudo-terminal linked to COMn in a temporary
    /// working folder (the test host opens it through the ptyserial LD_PRELOAD).
    /// </summary>
    [Collection("WorkingFolder")]
    public class ConductivityControlTests : StandInFolder
    {
        public ConductivityControlTests() : base("conduct")
        {
        }

        // COMn in the working folder; the detector stand-in on its other end, or nobody.
        private void StartPort(int port, bool detector)
        {
            SerialLine("COM" + port, detector ? StandIn("ConductivityDetector.exe") : null);
        }

        private static void WaitFor(Func<bool> condition, int seconds)
        {
            for (int i = 0; i < seconds * 20 && !condition(); i++)
                Thread.Sleep(50);
        }

        [Fact]
        public void ConfiguratorSavesItsSettingsAndFunctionsIntoAConfigurationAndLoadsThemBack()
        {
            string file = Path.Combine(Folder, "LC.ccf");
            Configurator configurator = new Configurator();
            Panel page = new Panel();
            configurator.OnPlugInPropertieUINeededSoon();
            configurator.OnSetupPropertieUI(page);
            ((NumericUpDown)page.Controls.Find("PortNUD", true)[0]).Value = 7;
            ((ComboBox)page.Controls.Find("RangeComboBox", true)[0]).SelectedIndex = 12;
            ((NumericUpDown)page.Controls.Find("TemperatureNUD", true)[0]).Value = 28;
            ((CheckBox)page.Controls.Find("ReverseCheckBox", true)[0]).Checked = true;
            configurator.OnPropertieOK();

            ConfigurationFile cfg = new ConfigurationFile();
            configurator.OnEditCofigurationBeforSave(cfg);
            cfg.OnSave += configurator.OnConfiguratorSave;
            cfg.Save(file);

            Configurator loaded = new Configurator();
            ConfigurationFile cfg2 = new ConfigurationFile();
            cfg2.OnLoad += loaded.OnConfiguratorLoad;
            cfg2.Load(file);
            Panel page2 = new Panel();
            loaded.OnPlugInPropertieUINeededSoon();
            loaded.OnSetupPropertieUI(page2);
            Assert.Equal(7, ((NumericUpDown)page2.Controls.Find("PortNUD", true)[0]).Value);
            Assert.Equal("500 µs", ((ComboBox)page2.Controls.Find("RangeComboBox", true)[0]).Text);
            Assert.Equal(28, ((NumericUpDown)page2.Controls.Find("TemperatureNUD", true)[0]).Value);
            Assert.True(((CheckBox)page2.Controls.Find("ReverseCheckBox", true)[0]).Checked);
            Assert.False(((CheckBox)page2.Controls.Find("AutozeroCheckBox", true)[0]).Checked);

            List<ConfigurationLCFunction> functions = cfg2.LCExtenstion.LCExtension;
            Assert.Equal(new[] { 6000, 6001, 6002, 6003 }, functions.Select(f => f.FunctionTyp));
            Assert.Equal(ConfigurationLCFunction.ParameterTyp.MultiChoose, functions[3].Typ);
            Assert.Equal(17, functions[3].Parameters.Count);
            Assert.Equal("10000 µs", functions[3].Parameters[16]);
        }

        // Start sends the configured values, each set read back; a method's range at t=0 is sent at
        // acquisition start, the stand-in keeps it and the runtime reads it back.
        [Fact]
        public void RuntimeSetsTheConfiguredAndTheMethodsRangeOnTheDetectorAndReadsThemBack()
        {
            StartPort(7, true);
            XmlDocument config = new XmlDocument();
            config.LoadXml("<ChromStarConfiguration><ConductivityControl Port=\"7\" Autozero=\"False\" Reverse=\"True\" Range=\"9\" Temperature=\"30\" /></ChromStarConfiguration>");
            Runtime runtime = new Runtime();
            StringBuilder output = new StringBuilder();
            List<string> errors = new List<string>();
            runtime.OnDeviceOutput += (text, channel) => { lock (output) output.Append(text); };
            runtime.OnDeviceError += errors.Add;
            Func<string> log = () => { lock (output) return output.ToString(); };
            runtime.OnLoadConfiguration(config);
            try
            {
                runtime.OnInitializeDevices();
                WaitFor(() => log().Contains("@GRNG! @9!"), 10);
                Assert.True(runtime.DeviceInitReady);
                Assert.Contains("\n@SRVS 1! @OK!", log());
                Assert.Contains("\n@GTMP! @30!", log());

                runtime.OnBeginPreviewLCFunctionTransmit();
                runtime.OnPreviewLCFunctionOnMethodInit(0, 6003, new List<float> { 12 });
                runtime.OnPreviewLCFunctionOnMethodInit(2, 6003, new List<float> { 3 });
                runtime.OnEndPreviewLCFunctionTransmit();
                runtime.OnAcquisitionStart();
                WaitFor(() => log().Contains("@GRNG! @12!"), 5);
                Assert.Contains("\n@SRNG 12! @OK!\n@GRNG! @12!", log());
                Assert.DoesNotContain("SRNG 3", log());
                Assert.Empty(errors);
            }
            finally
            {
                runtime.OnClose();
            }
        }

        [Fact]
        public void DetectorThatDoesNotAnswerTimesOutAfterOneRetry()
        {
            StartPort(8, false);
            DeviceControl control = new DeviceControl();
            StringBuilder output = new StringBuilder();
            S3315Command processed = null;
            control.OnCommunication += (ctrl, text) => { lock (output) output.Append(text); };
            control.OnCommanProcessed += (ctrl, cmd) => processed = cmd;
            control.Connect(8);
            try
            {
                control.SetRange(5);
                WaitFor(() => processed != null, 10);
                Assert.Equal(S3315Command.Status.TimeOut, processed.CommandStatus);
                lock (output)
                    Assert.Equal("\n@SRNG 5!  ...TimeOut\n@SRNG 5!  ...TimeOut", output.ToString());
            }
            finally
            {
                control.Disconnect();
            }
        }

        [Fact]
        public void DataSourceLibraryThatDoesNotLoadIsReported()
        {
            Exception e = Assert.Throws<Exception>(() => new DeviceControl().Connect("JalbeRia.dll"));
            Assert.Equal("Can not open: JalbeRia.dll", e.Message);
        }
    }
}
