using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using ChrPlug;
using PumpExtension;
using Xunit;

namespace Suite.Tests.PlugIns
{
    /// <summary>
    /// PumpExtension's runtime, loaded as the host loads it (ChrPlugIn) with a configuration its
    /// ConfigurationData wrote, driving the stand-in pump (stubs/MultComStandIn, address 1) on COM7
    /// through ChrRuntime's DeviceControl. Its status poll runs every 5 s.
    /// </summary>
    [Collection("Windows Forms")]
    public class PumpExtensionTests : StandInFolder
    {
        private readonly ConcurrentQueue<float[]> Statuses = new ConcurrentQueue<float[]>(); // pressure, flow
        private readonly List<string> Audit = new List<string>();
        private RuntimePlugIn Runtime;

        public PumpExtensionTests() : base("pumpext")
        {
        }

        public override void Dispose()
        {
            if (Runtime != null)
                Runtime.OnClose();
            foreach (Form f in Application.OpenForms.OfType<ChrRuntime.UnModalMessageBox>().ToList())
                f.Dispose();
            base.Dispose();
        }

        // The plug-in started on a pump whose pressure limit is maxPressure bar, after init is ready.
        private void Start(int maxPressure)
        {
            Assert.True(SerialLine("COM7", StandIn("MultComStandIn.exe", "pump=1")));
            XmlDocument config = new XmlDocument();
            config.LoadXml("<ChromStarConfiguration />");
            new ConfigurationData { Port = 7, Adr = 1, Max = maxPressure, ID = 2 }.Save(config);

            Runtime = new ChrPlugIn(typeof(Information).Assembly.Location).RuntimePlugInPart;
            bool ready = false;
            Runtime.OnDeviceInitFinished += () => ready = true;
            Runtime.OnUpdateVisualizationPump += (pump, pressure, flow, time, running) => Statuses.Enqueue(new[] { pressure, flow });
            Runtime.OnAddStringToAuditTrail += entry => Audit.Add(entry);
            Runtime.OnLoadConfiguration(config);
            Runtime.OnInitializeDevices();
            Assert.True(Wait(() => ready, 10), "init not ready");
        }

        private static bool Wait(Func<bool> done, int seconds)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            bool ok;
            while (!(ok = done()) && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return ok;
        }

        // The next status polled, after those already seen.
        private float[] NextStatus()
        {
            while (Statuses.TryDequeue(out _)) { }
            float[] s = null;
            Assert.True(Wait(() => Statuses.TryDequeue(out s), 8), "no pump status");
            return s;
        }

        // The first status polled that shows this pressure; those before it are skipped.
        private void StatusWithPressure(float pressure)
        {
            Assert.True(Wait(() => Statuses.TryDequeue(out float[] s) && s[0] == pressure, 12), "no status at " + pressure + " bar");
        }

        // The warnings shown, once the box that follows a status (after the visualization) had 1 s to open.
        private static int Warnings(int expected)
        {
            Func<int> count = () => Application.OpenForms.OfType<ChrRuntime.UnModalMessageBox>().Count();
            Wait(() => count() > expected, 1);
            return count();
        }

        [Fact]
        public void FlowSetThroughTheToolbarReachesThePump()
        {
            Start(400);
            using (Form host = new Form())
            {
                host.Controls.Add(new ToolStrip { Name = "ControltoolStrip" });
                host.Show();
                Assert.True(Runtime.OnInitializeDeviceControlForm(host) > 0);
                ToolStrip bar = host.Controls.OfType<ToolStrip>().Single(t => t.Name != "ControltoolStrip");

                // The Set flow button opens ChrRuntime's SetFlow dialog; 2.5 is entered and OK pressed.
                EventHandler idle = null;
                idle = (s, e) =>
                {
                    ChrRuntime.SetFlow dlg = Application.OpenForms.OfType<ChrRuntime.SetFlow>().FirstOrDefault();
                    if (dlg == null)
                        return;
                    Application.Idle -= idle;
                    dlg.Flow = 2.5f;
                    dlg.DialogResult = DialogResult.OK;
                };
                Application.Idle += idle;
                bar.Items.OfType<ToolStripButton>().Single(b => b.Text == "Set flow").PerformClick();
            }
            // A poll already under way may still answer the old flow: the next polls must show 2.5.
            Assert.True(Wait(() => Statuses.TryDequeue(out float[] s) && s[1] == 2.5f, 12), "no status with flow 2.5");
            Assert.Contains(Audit, a => a.Contains("2.50") || a.Contains("2,50"));
        }

        // Limit 40 bar; the stand-in's pressure is 40 bar per ml/min while it pumps.
        [Fact]
        public void OverPressureWarnsOncePerEpisode()
        {
            Start(40);
            Runtime.OnPerfromLCFunk(0, (int)Configuration.LCExtenstionCommand.PumpFlow, new List<float> { 2 }, false);
            Runtime.OnPerfromLCFunk(0, (int)Configuration.LCExtenstionCommand.PumpStart, new List<float>(), false);
            StatusWithPressure(80);
            Assert.Equal(80f, NextStatus()[0]);
            Assert.Equal(1, Warnings(1));

            // Back to normal ends the episode; the next over-pressure warns again.
            Runtime.OnPerfromLCFunk(0, (int)Configuration.LCExtenstionCommand.PumpFlow, new List<float> { 0.5f }, false);
            StatusWithPressure(20);
            Assert.Equal(1, Warnings(1));
            Runtime.OnPerfromLCFunk(0, (int)Configuration.LCExtenstionCommand.PumpFlow, new List<float> { 2 }, false);
            StatusWithPressure(80);
            Assert.Equal(2, Warnings(2));
        }
    }
}
