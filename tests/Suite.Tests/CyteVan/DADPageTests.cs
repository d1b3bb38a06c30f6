using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace CyteVan.Tests
{
    /// <summary>
    /// DADPage reads Components\DAD beside the program and installs beside it: under a test that is
    /// the test runner's folder, so the drivers are made there and removed afterwards.
    /// </summary>
    public class DADPageTests : IDisposable
    {
        readonly string _Components = Path.Combine(Application.StartupPath, "Components");
        readonly string _Prefix = "CyteVanTest" + Guid.NewGuid().ToString("N");

        public DADPageTests()
        {
            Assert.False(Directory.Exists(_Components), _Components + " is there already");
            foreach (string driver in new[] { "DriverA", "DriverB" })
            {
                string dir = Directory.CreateDirectory(Path.Combine(_Components, "DAD", driver)).FullName;
                File.WriteAllText(Path.Combine(dir, _Prefix + driver + ".dll"), driver);
                File.WriteAllText(Path.Combine(dir, _Prefix + ".ini"), "new " + driver);
            }
        }

        public void Dispose()
        {
            Directory.Delete(_Components, true);
            foreach (string f in Directory.GetFiles(Application.StartupPath, _Prefix + "*")) File.Delete(f);
        }

        static DeviceDriverEntry[] Tiles(DADPage page)
        {
            return page.Controls.OfType<DeviceDriver>().Single().Controls.OfType<DeviceDriverEntry>().ToArray();
        }

        [Fact]
        public void LoadDADDriverShowsATileForEachDriverFolder()
        {
            using (DADPage page = new DADPage())
            {
                page.LoadDADDriver();
                Assert.Equal(2, Tiles(page).Length);
            }
        }

        [Fact]
        public void InstallMovesTheSelectedDriversFilesAndKeepsAnExistingFile()
        {
            string beside = Path.Combine(Application.StartupPath, _Prefix + ".ini");
            File.WriteAllText(beside, "old");

            using (DADPage page = new DADPage())
            {
                page.LoadDADDriver();
                DeviceDriverEntry tile = Tiles(page).Single(t => t.Controls.OfType<Label>().Single().Text == "DriverB");
                // The user's click on the tile.
                typeof(Control).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(tile, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });
                Assert.True(tile.Selected);
                page.Install();
            }

            string driverB = Path.Combine(_Components, "DAD", "DriverB");
            Assert.Equal("DriverB", File.ReadAllText(Path.Combine(Application.StartupPath, _Prefix + "DriverB.dll")));
            Assert.False(File.Exists(Path.Combine(driverB, _Prefix + "DriverB.dll")));
            Assert.Equal("old", File.ReadAllText(beside));
            Assert.True(File.Exists(Path.Combine(driverB, _Prefix + ".ini")));
            Assert.False(File.Exists(Path.Combine(Application.StartupPath, _Prefix + "DriverA.dll")));
        }
    }
}
