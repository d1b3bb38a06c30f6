using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using ChrPlug;
using Microsoft.CSharp;
using Xunit;

namespace Suite.Tests.PlugIns
{
    /// <summary>
    /// PumpStopSecurity in a host form with ChrRuntime's MainToolStrip, switched on through its
    /// toolbar button and FlowObservationForm, the host reporting pump status 2.
    /// </summary>
    public class PumpStopSecurityTests
    {
        // Clicks the toolbar button and, once FlowObservationForm is up, its button of that name.
        private static void Answer(ToolStripItem observe, string button)
        {
            EventHandler idle = null;
            idle = (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                    if (f is PumpStopSecurity.FlowObservationForm)
                    {
                        Application.Idle -= idle;
                        ((Button)f.Controls[button]).PerformClick();
                        return;
                    }
            };
            Application.Idle += idle;
            observe.PerformClick();
        }

        [Fact]
        public void PumpStatusTwoStopsTheAcquisitionAndStartsTheEmergencySequenceOncePerDeadTime()
        {
            string sequence = Path.Combine(Path.GetTempPath(), "Emergency" + Guid.NewGuid().ToString("N") + ".csq");
            File.WriteAllText(sequence, "");
            XmlDocument config = new XmlDocument();
            config.LoadXml("<ChromStarConfiguration><PumpStopSecurity Sequence=\"" + sequence + "\" MaxRuntime=\"0\" /></ChromStarConfiguration>");

            int nPumpQueries = 0, nStops = 0, nStarts = 0;
            List<string> loaded = new List<string>();
            RuntimePlugIn runtime = new ChrPlugIn(typeof(PumpStopSecurity.Information).Assembly.Location).RuntimePlugInPart;
            runtime.OnLoadConfiguration(config);
            runtime.OnPumpInformation += (out float flow, out float pressure, out float a, out float b, out float c, out float d) =>
            {
                nPumpQueries++;
                flow = 1f; pressure = 50f; a = 100f; b = c = d = 0f;
            };
            runtime.OnIsPumpRunning += () => 2;
            runtime.OnIsAcquisitionRunning += () => true;
            runtime.OnStopAcquisition += (reason, stopMethod) => nStops++;
            runtime.OnLoadMethod += method => loaded.Add(method);
            runtime.OnStartAcquisition += () => nStarts++;

            using (Form host = new Form())
            {
                ToolStrip toolStrip = new ToolStrip();
                toolStrip.Name = "MainToolStrip";
                host.Controls.Add(toolStrip);
                host.Show();
                runtime.OnInizialize(host);
                ToolStripItem observe = toolStrip.Items[0];
                Answer(observe, "OKButt");

                // Two checks 2.5 s apart, both within the 20 s dead time.
                DateTime end = DateTime.Now.AddSeconds(10);
                while (nPumpQueries < 2 && DateTime.Now < end)
                {
                    Application.DoEvents();
                    Thread.Sleep(20);
                }
                Answer(observe, "deactivateButt");
            }
            File.Delete(sequence);

            Assert.Equal(2, nPumpQueries);
            Assert.Equal(1, nStops);
            Assert.Equal(new[] { sequence }, loaded);
            Assert.Equal(1, nStarts);
        }

        // A host named ChrRuntime of the given version, run as the entry assembly of its own
        // domain, loads the plug-in as ChrRuntime does: 0 loaded, 1 refused for its version.
        [Theory]
        [InlineData("1.1.7.6", 1)]
        [InlineData("1.1.7.7", 0)]
        public void ChrRuntimeOlderThan1177IsRefused(string version, int expected)
        {
            string dir = Path.Combine(Path.GetTempPath(), "Host" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string bin = Path.GetDirectoryName(typeof(ChrPlugIn).Assembly.Location);
            CompilerParameters p = new CompilerParameters(new[] { "System.dll", typeof(ChrPlugIn).Assembly.Location },
                Path.Combine(dir, "ChrRuntime.exe"), false) { GenerateExecutable = true };
            CompilerResults r = new CSharpCodeProvider().CompileAssemblyFromSource(p,
                "[assembly: System.Reflection.AssemblyVersion(\"" + version + "\")] class Host { static int Main(string[] a) { " +
                "try { new ChrPlug.ChrPlugIn(a[0]); return 0; } catch (System.Exception e) { " +
                "return e.InnerException != null && e.InnerException.Message.Contains(\"need to be updated\") ? 1 : 2; } } }");
            Assert.False(r.Errors.HasErrors);
            AppDomain host = AppDomain.CreateDomain("ChrRuntime", null, new AppDomainSetup { ApplicationBase = bin });
            try
            {
                Assert.Equal(expected, host.ExecuteAssembly(r.PathToAssembly, new[] { typeof(PumpStopSecurity.Information).Assembly.Location }));
            }
            finally
            {
                AppDomain.Unload(host);
                Directory.Delete(dir, true);
            }
        }
    }
}
