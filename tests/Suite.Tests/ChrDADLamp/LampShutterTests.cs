using System;
using System.IO;
using System.Windows.Forms;
using ChrDADLamp;
using Xunit;

namespace Suite.Tests.ChrDADLampTests
{
    /// <summary>LampShutter against the MMSNT stand-in (stubs/MMSNT), its state in a temporary file.</summary>
    public class LampShutterTests : IDisposable
    {
        private readonly string StateFile = Path.Combine(Path.GetTempPath(), "MMSNT-" + Guid.NewGuid().ToString("N") + ".state");

        public LampShutterTests()
        {
            Environment.SetEnvironmentVariable("MMSNT_STATE", StateFile);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("MMSNT_STATE", null);
            Environment.SetEnvironmentVariable("MMSNT_NO_DEVICE", null);
            File.Delete(StateFile);
        }

        private static T Find<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true)[0];

        [Fact]
        public void SwitchingLampAndShutterOffReachesTheSpectrometerAndShows()
        {
            File.WriteAllText(StateFile, "lamp 1 shutter 1\n");
            using (LampShutter form = new LampShutter())
            {
                form.Show();
                Assert.Equal("On", Find<Label>(form, "LampStateLBL").Text);
                Assert.Equal("Open", Find<Label>(form, "ShutterStateLBL").Text);

                Find<Button>(form, "LampBTN").PerformClick();
                Assert.Equal("lamp 0 shutter 1", File.ReadAllText(StateFile).Trim());
                Assert.Equal("Off", Find<Label>(form, "LampStateLBL").Text);

                Find<Button>(form, "ShutterBTN").PerformClick();
                Assert.Equal("lamp 0 shutter 0", File.ReadAllText(StateFile).Trim());
                Assert.Equal("Closed", Find<Label>(form, "ShutterStateLBL").Text);
                form.Close();
            }
        }

        [Fact]
        public void WithoutSpectrometerTheFormSaysSoAndCannotSwitch()
        {
            Environment.SetEnvironmentVariable("MMSNT_NO_DEVICE", "1");
            using (LampShutter form = new LampShutter())
            {
                form.Show();
                Assert.Contains("MmsInit failed", Find<Label>(form, "StatusLBL").Text);
                Assert.False(Find<Button>(form, "LampBTN").Enabled);
                Assert.False(Find<Button>(form, "ShutterBTN").Enabled);
                form.Close();
            }
            Assert.False(File.Exists(StateFile));
        }
    }
}
