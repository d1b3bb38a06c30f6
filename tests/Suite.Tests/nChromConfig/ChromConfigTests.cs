using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RALRONEX;
using Xunit;

namespace nChromConfig.Tests
{
    /// <summary>
    /// The configurator works on System\*.chromconfig beside the program: under a test that is the
    /// test runner's folder, so the instruments are made there and removed afterwards.
    /// </summary>
    public class ChromConfigTests : IDisposable
    {
        readonly string _System = Path.Combine(Application.StartupPath, "System");
        readonly string _Name = "nChromConfigTest" + Guid.NewGuid().ToString("N");
        readonly bool _MadeSystem;

        public ChromConfigTests()
        {
            _MadeSystem = !Directory.Exists(_System);
            Directory.CreateDirectory(_System);
        }

        public void Dispose()
        {
            foreach (string f in Directory.GetFiles(_System, "*" + _Name + "*")) File.Delete(f);
            if (_MadeSystem && Directory.GetFileSystemEntries(_System).Length == 0) Directory.Delete(_System);
        }

        string Instrument { get { return Path.Combine(_System, _Name + ".chromconfig"); } }

        static T Get<T>(object o, string field)
        {
            return (T)o.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
        }

        static void Call(object o, string method, params object[] args)
        {
            o.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, args);
            Application.DoEvents();
        }

        /// <summary>Opens the instrument as its button in the instrument list does.</summary>
        ChromConfig Open()
        {
            ChromConfig cfg = new ChromConfig();
            cfg.Show();
            Application.DoEvents();
            Button b = Get<FlowLayoutPanel>(cfg, "ExInstLayout").Controls.OfType<Button>()
                .Single(x => ((ChromConfig.BUTTONPROP)x.Tag).ButtonName == _Name);
            Call(cfg, "ButtonClick", b, EventArgs.Empty);
            return cfg;
        }

        static void Close(ChromConfig cfg)
        {
            cfg.SaveFlag = false;
            cfg.Close();
            cfg.Dispose();
        }

        [Fact]
        public void CreatedInstrumentHasTheDefaultSectionsButNoBoardSerialWithoutABoard()
        {
            using (ChromConfig creator = new ChromConfig())
                creator.CreateInstrument(_Name, "");
            string[] lines = File.ReadAllLines(Instrument);
            Assert.Equal(new[] { "[View]", "[ADC]" }, lines.Where(l => l.StartsWith("[")));
            Assert.Contains("Name1=Channel 1", lines);
            Assert.Contains("Slicewidth=500", lines);
            // The ADPCI7 stand-in finds no board: no serial is stored, and the reader refuses the file.
            Assert.DoesNotContain(lines, l => l.StartsWith("Board"));
            Exception e = Assert.ThrowsAny<Exception>(() => new ConfigFileReader(Instrument).ReadFile());
            Assert.Contains("No Board Serial", e.Message);
        }

        [Fact]
        public void PumpPortChangedAndSavedReadsBackThroughConfigFileReader()
        {
            // An ADC channel, whose tab the window opens on, with the serial a board stored when the file was made.
            File.WriteAllText(Instrument, "[ADC]\r\nChannel1=1\r\nName1=UV\r\nDimension1=mV\r\nOffset1=0\r\nFactor1=1\r\nSlicewidth=500\r\n" +
                "Slopesens=100\r\nMaxbase=500\r\nSkimratio=3\r\nFilter=5\r\nMax=100\r\nMin=-10\r\nBoard1=SN1\r\n[Pump]\r\nPort=2\r\nAdr=1\r\nDLL=pump.dll\r\n");
            ChromConfig cfg = Open();
            Get<NumericUpDown>(cfg, "nudPort").Value = 4;
            Call(cfg, "OnSave", null, EventArgs.Empty);
            Close(cfg);

            ConfigFileReader saved = new ConfigFileReader(Instrument);
            Assert.Equal(ConfigFileReader.ADCAVAIBLE | ConfigFileReader.PUMPAVAIBLE, saved.ReadFile() & ~ConfigFileReader.DIRECTORIESAVAIBLE);
            Assert.Equal("4,1,pump.dll,UV", saved.GetPump().nPort + "," + saved.GetPump().nAdr + "," + saved.GetPump().strDLL + "," + saved.GetADC().astrName[0]);
        }

        [Fact]
        public void DocumentationHeadersReplaceTheDocumentationSectionAndLeaveTheOthers()
        {
            File.WriteAllText(Instrument, "[ADC]\r\nChannel1=1\r\n[Documentation]\r\nHeader=Old\r\nrow\r\n[Pump]\r\nPort=2\r\n");
            using (Doku doku = new Doku(Instrument))
            {
                Panel header = Get<FlowLayoutPanel>(doku, "flowLayout").Controls[0] as Panel;
                header.Controls[0].Text = "Column";
                doku.Save_Docu();
            }
            Assert.Equal(new[] { "[ADC]", "Channel1=1", "[Documentation]", "Header=Column", "row", "[Pump]", "Port=2" }, File.ReadAllLines(Instrument));
        }

        [Fact]
        public void ReloadDropsAnUnsavedChange()
        {
            File.WriteAllText(Instrument, "[ADC]\r\nChannel1=1\r\nName1=UV\r\n[Pump]\r\nPort=2\r\nAdr=1\r\nDLL=pump.dll\r\n");
            ChromConfig cfg = Open();
            TextBox dll = Get<TextBox>(cfg, "tDllName");
            Assert.Equal("pump.dll", dll.Text);
            dll.Text = "other.dll";
            Call(cfg, "tbReload_Click", null, EventArgs.Empty);
            Assert.Equal("pump.dll", dll.Text);
            Close(cfg);
            Assert.Contains("DLL=pump.dll", File.ReadAllLines(Instrument));
        }
    }
}
