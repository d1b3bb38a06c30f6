using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using ChrPlug;
using Xunit;

namespace Suite.Tests.PlugIns
{
    /// <summary>
    /// GamePortStart as ChrRuntime runs it: settings written by its configurator, its runtime
    /// polling the winmm stand-in (stubs/winmm), which plugs a joystick in only while the test sets
    /// WINMM_JOY_BUTTONS.
    /// </summary>
    public class GamePortStartTests : IDisposable
    {
        private int _nStarts;
        private readonly List<int> _ValvePositions = new List<int>();

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("WINMM_JOY_BUTTONS", null);
        }

        // The configurator's page as ChrConfig runs it: loaded, shown, changed by edit, OK and saved.
        private static XmlDocument Configure(ChrPlugIn plugIn, Action<Panel> edit)
        {
            XmlDocument config = new XmlDocument();
            config.AppendChild(config.CreateElement("ChromStarConfiguration"));
            plugIn.ConfiguratorPlugInPart.OnConfiguratorLoad(config);
            plugIn.ConfiguratorPlugInPart.OnPlugInPropertieUINeededSoon();
            Panel panel = new Panel();
            plugIn.ConfiguratorPlugInPart.OnSetupPropertieUI(panel);
            edit(panel);
            plugIn.ConfiguratorPlugInPart.OnPropertieOK();
            plugIn.ConfiguratorPlugInPart.OnConfiguratorSave(config);
            return config;
        }

        // Joystick 0, button 1, valve 0 (the panel's values), saved and read back by the runtime.
        private RuntimePlugIn StartRuntime()
        {
            ChrPlugIn plugIn = new ChrPlugIn(typeof(GamePortStart.Information).Assembly.Location);
            XmlDocument config = Configure(plugIn, panel => { });
            Assert.Equal("1", config.SelectSingleNode("ChromStarConfiguration/GamePortStart/@ButtonNo").Value);

            RuntimePlugIn runtime = plugIn.RuntimePlugInPart;
            runtime.OnLoadConfiguration(config);
            runtime.OnIsMethodLoaded += () => true;
            runtime.OnIsAcquisitionRunning += () => false;
            runtime.OnStartAcquisition += () => Interlocked.Increment(ref _nStarts);
            runtime.OnUpdateVisualizationValve += (valve, position) => { lock (_ValvePositions) _ValvePositions.Add(position); };
            runtime.OnFirstIdle();
            return runtime;
        }

        [Fact]
        public void EachPressOfTheButtonStartsTheAcquisitionOnce()
        {
            RuntimePlugIn runtime = StartRuntime();
            foreach (string buttons in new[] { "0", "1", "0", "1" })
            {
                Environment.SetEnvironmentVariable("WINMM_JOY_BUTTONS", buttons);
                Thread.Sleep(700);
            }
            runtime.OnClose();

            Assert.Equal(2, _nStarts);
            Assert.Equal(new[] { 1, 0, 1 }, _ValvePositions);
        }

        [Fact]
        public void WithoutJoystickNothingStartsAndPollingGoesOnUntilClose()
        {
            RuntimePlugIn runtime = StartRuntime();
            Thread.Sleep(700);
            runtime.OnClose();

            Assert.Equal(0, _nStarts);
            Assert.Empty(_ValvePositions);
        }

        // Buttons count from 1: a 0 typed into the panel's button box is saved as button 1.
        [Fact]
        public void ButtonTypedAsZeroIsSavedAsTheFirstButton()
        {
            // The page's boxes in order: joystick, button, valve.
            XmlDocument config = Configure(new ChrPlugIn(typeof(GamePortStart.Information).Assembly.Location),
                panel => panel.Controls[0].Controls.OfType<NumericUpDown>().ElementAt(1).Text = "0");
            Assert.Equal("1", config.SelectSingleNode("ChromStarConfiguration/GamePortStart/@ButtonNo").Value);
        }
    }
}
