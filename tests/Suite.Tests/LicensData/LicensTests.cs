using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace LicensData.Tests
{
    // Windows Forms under Mono crashes when two threads show forms at once: one collection runs them in turn.
    [Collection("Windows Forms")]
    public class LicensTests
    {
        private static string NewFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "LicensTests" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        private static void AssertDemo(Licens licens)
        {
            Assert.Equal(Licens.ChromStar7Version.DemoVersion, licens.Version);
            Assert.Empty(licens.AdditionalIdentifications);
        }

        [Fact]
        public void WithoutLicenceFileTheProgramsRunAsDemoVersion()
        {
            string dir = NewFolder();
            Licens station = new Licens();
            station.LoadReprocessStationLicens(dir);
            AssertDemo(station);
            Licens runtime = new Licens();
            runtime.LoadMyLicens(dir, "00-00-00-00-00", "00-00-00-00-00");
            AssertDemo(runtime);
            Assert.Throws<FileNotFoundException>(() => new Licens().Load(Path.Combine(dir, "missing.lns")));
            Directory.Delete(dir, true);
        }

        [Fact]
        public void AFileThatIsNoValidLicenceLeavesTheDemoVersion()
        {
            string dir = NewFolder();
            string file = Path.Combine(dir, "instrument.lns");
            File.WriteAllText(file, "not a licence");
            Licens update = new Licens();
            update.Load(file);
            AssertDemo(update);
            Assert.Null(update.ApplicationVersion);
            Licens runtime = new Licens();
            runtime.LoadMyLicens(dir, "12-34-56-78-9A", "00-00-00-00-00");
            AssertDemo(runtime);
            Directory.Delete(dir, true);
        }

        [Fact]
        public void AboutBoxShowsTheLicenceState()
        {
            using (AboutBox about = new AboutBox(new Licens()))
            {
                about.Show();
                Assert.Contains(about.Controls.Cast<Control>(), c => c.Text.Contains("Licence: DemoVersion"));
                about.Close();
            }
        }
    }
}
