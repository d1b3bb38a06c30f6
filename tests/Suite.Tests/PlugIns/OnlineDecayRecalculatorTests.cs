using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using ChrPlug;
using OnlineDecayRecalculator;
using Xunit;

namespace Suite.Tests.PlugIns
{
    /// <summary>
    /// OnlineDecayRecalculator set up through its configurator panel and fed by the host's
    /// data-point and chromatogram-edit hooks.
    /// </summary>
    public class OnlineDecayRecalculatorTests
    {
        [Fact]
        public void DecayOfKnownHalfLifeBecomesFlatAfterTheReferencePeriod()
        {
            ChrPlugIn plugIn = new ChrPlugIn(typeof(Information).Assembly.Location);
            XmlDocument config = new XmlDocument();
            config.LoadXml("<ChromStarConfiguration><ADCSource SliceWidth=\"600\" /></ChromStarConfiguration>");
            ConfiguratorPlugIn configurator = plugIn.ConfiguratorPlugInPart;
            configurator.OnConfiguratorLoad(config);
            configurator.OnPlugInPropertieUINeededSoon();
            Panel page = new Panel();
            configurator.OnSetupPropertieUI(page);
            ConfiguratorProperties properties = (ConfiguratorProperties)page.Controls[0];
            properties.Channel = 2;
            properties.HalfLifeTime = 2f;
            properties.RefStart = 0.1f;
            properties.RefEnd = 0.3f;
            configurator.OnPropertieOK();
            configurator.OnConfiguratorSave(config);

            List<string> status = new List<string>();
            List<string> audit = new List<string>();
            RuntimePlugIn runtime = plugIn.RuntimePlugInPart;
            runtime.OnLoadConfiguration(config);
            runtime.OnDeviceOutput += (output, channel) => status.Add(output + " " + channel);
            runtime.OnAddStringToAuditTrail += entry => audit.Add(entry);
            runtime.OnAcquisitionStart();

            // 600 ms a point: point i at i / 100 min, half-life 2 min, in buffers of 10 points.
            float[] measured = new float[100], corrected = new float[100], other = new float[10];
            for (int i = 0; i < measured.Length; i++)
                measured[i] = (float)(1000 * Math.Pow(2, -i / 100.0 / 2));
            for (int n = 0; n < 100; n += 10)
            {
                float[] buffer = new float[16];
                Array.Copy(measured, n, buffer, 0, 10);
                runtime.OnEditDataPoints(1, other, other.Length);
                runtime.OnEditDataPoints(2, buffer, 10);
                Array.Copy(buffer, 0, corrected, n, 10);
            }
            runtime.OnEditChromatogramOnFinisch(2, 600, corrected);

            for (int i = 0; i <= 30; i++)
                Assert.Equal(measured[i], corrected[i]);
            for (int i = 31; i < 100; i++)
                Assert.Equal(measured[30], corrected[i], 2);
            Assert.Equal(new float[10], other);
            Assert.Equal(new[] { "Reference 2", "Correcting 2" }, status);
            Assert.Single(audit);
            Assert.Contains("on Chanel 2", audit[0]);
            Assert.Contains("Half Decay Time 2 min Correction Period From: 0.1 min To: 0.3 min", audit[0]);
        }
    }
}
