using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Suite.Tests.Drivers
{
    [CollectionDefinition("WorkingFolder", DisableParallelization = true)]
    public class WorkingFolderCollection { }

    /// <summary>
    /// The data-source drivers PelneLia (030) and JalbeRia (038), called as the configurator's
    /// data-source page calls them: the driver DLL loaded from its path, the static methods of its
    /// DriverGUI found by name. The tests work in a temporary working folder (the drivers read their
    /// picture from it; SerialPort "COMn" opens the file COMn there), so they run alone.
    /// </summary>
    [Collection("WorkingFolder")]
    public class DataSourceDriverTests : IDisposable
    {
        private readonly string OldFolder = Environment.CurrentDirectory;
        private readonly string Folder = Path.Combine(Path.GetTempPath(), "drivers-" + Guid.NewGuid().ToString("N"));

        public DataSourceDriverTests()
        {
            Directory.CreateDirectory(Folder);
            Environment.CurrentDirectory = Folder;
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = OldFolder;
            Directory.Delete(Folder, true);
        }

        private static Type DriverGUI(string driver) =>
            Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, driver + ".dll")).GetType(driver + ".DriverGUI");

        private static object Call(Type type, string method, params object[] args) => type.GetMethod(method).Invoke(null, args);

        [Theory]
        [InlineData("PelneLia", "PelneLia UV-Detector", "K2500.png")]
        [InlineData("JalbeRia", "Jalberia Conductivity Detector", "Welratra3115.png")]
        public void DriverAnswersNamePictureAndCarriesThePortThroughItsGUI(string driver, string name, string picture)
        {
            Type type = DriverGUI(driver);
            Assert.Equal(name, Call(type, "GetSourceName"));
            Assert.Null(Call(type, "GetDeviceImage"));
            using (Bitmap bmp = new Bitmap(8, 8))
                bmp.Save(picture, ImageFormat.Png);
            Assert.Equal(8, ((Image)Call(type, "GetDeviceImage")).Width);

            UserControl gui = (UserControl)Call(type, "GetGUI");
            NumericUpDown port = gui.Controls.OfType<NumericUpDown>().Single();
            port.Value = 7;
            Assert.Equal("Port(7)", Call(type, "OnGetConfiguration", gui));
            Call(type, "OnSetConfiguration", "Port(12)", gui);
            Assert.Equal(12, port.Value);
            Call(type, "OnSetConfiguration", "Port()", gui);
            Assert.Equal("Port(1)", Call(type, "OnGetConfiguration", gui));
        }

        // A detector sending data on a pseudo-terminal that socat links to COM3 in the working folder;
        // the test host opens it through LD_PRELOAD=libptyserial.so (stubs/ptyserial).
        [Theory]
        [InlineData("PelneLia")]
        [InlineData("JalbeRia")]
        public void SearchFindsThePortOfTheDetectorSendingData(string driver)
        {
            Type type = DriverGUI(driver);
            UserControl gui = (UserControl)Call(type, "GetGUI");
            Button search = gui.Controls.OfType<Button>().Single(b => b.Text == "Search");
            gui.Controls.OfType<NumericUpDown>().Single().Value = 5;
            using (Form host = new Form())
            using (System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                closer.Tick += (s, e) => { foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Text == "Device found...").ToList()) f.Close(); };
                closer.Start();
                host.Controls.Add(gui);
                host.Show();

                search.PerformClick();
                Assert.Equal("Port(5)", Call(type, "OnGetConfiguration", gui));

                Process socat = Process.Start(new ProcessStartInfo("socat", "pty,raw,echo=0,link=COM3 \"EXEC:yes 0123456789\"") { UseShellExecute = false, WorkingDirectory = Folder });
                try
                {
                    for (int i = 0; i < 50 && !File.Exists("COM3"); i++)
                        Thread.Sleep(100);
                    search.PerformClick();
                    Assert.Equal("Port(3)", Call(type, "OnGetConfiguration", gui));
                }
                finally
                {
                    socat.Kill();
                    socat.WaitForExit();
                }
            }
        }
    }
}
