using System;
using System.IO;
using SolbeVo.AuditTrail;
using SolbeVo.ConfigFileContainer;
using SolbeVo.Configuration;
using SolbeVo.DADContainer;
using Xunit;

namespace SolbeVoTests
{
    public class DataFileTests : IDisposable
    {
        readonly string _Dir = Path.Combine(Path.GetTempPath(), "SolbeVoData" + Guid.NewGuid().ToString("N"));

        public DataFileTests() { Directory.CreateDirectory(_Dir); }

        public void Dispose() { Directory.Delete(_Dir, true); }

        string File(string name) { return Path.Combine(_Dir, name); }

        [Fact]
        public void ConfigurationStoredIntoADataFileComesBackEqual()
        {
            string cfd = File("d.cfd"), ccf = File("i.ccf"), back = File("back.ccf");
            ConfigurationFile config = new ConfigurationFile();
            config.Pump = new ConfigurationPump { Name = "P1" };
            config.Save(ccf);
            ChromatogramTests.Save(cfd, 1, new float[] { 1f, 2f });

            Assert.Equal(0, ConfigFileStoreControl.Store(cfd, ccf));
            Assert.Equal(0, ConfigFileStoreControl.ReStore(cfd, back));
            Assert.Equal(System.IO.File.ReadAllBytes(ccf), System.IO.File.ReadAllBytes(back));
            Assert.NotNull(SolbeVo.Chromatogramm.ChromContainerControl.LoadChromato(cfd, 1));
            Assert.NotEqual(0, ConfigFileStoreControl.ReStore(File("none.cfd"), back));
        }

        [Fact]
        public void AuditTrailEntrySavedIntoADataFileLoadsBack()
        {
            string cfd = File("a.cfd");
            AuditContainerControl audit = new AuditContainerControl();
            Assert.NotEqual(0, audit.Load(cfd));
            audit.AuditTrialEntrys.Add(new AuditTrailEntry("Reintegration", "ann"));
            DateTime time = (DateTime)audit.AuditTrialEntrys[0].EntryTime;
            Assert.Equal(0, audit.Save(cfd, "ann"));

            AuditContainerControl back = new AuditContainerControl();
            Assert.Equal(0, back.Load(cfd));
            AuditTrailEntry entry = Assert.Single(back.AuditTrialEntrys);
            Assert.Equal(new object[] { "Reintegration", "ann", time }, new object[] { entry.EntryString, entry.EntryUsername, entry.EntryTime });
        }

        [Fact]
        public void SpectralChromatogramAndItsSpectraSavedLoadBack()
        {
            string cfd = File("dad.cfd");
            DADFile dad = new DADFile { m_nSpecNo = 3, m_nSlirt = 200, m_fWStart = 200f, m_fWEnd = 400f, m_dP1 = 2.5, m_SampleID = "S1" };
            dad.m_DADData = new float[4, 3] { { 1, 2, 3 }, { 4, 5, 6 }, { 7, 8, 9 }, { 0, 0, 0 } };
            Assert.Equal(0, dad.Save(cfd, 3, "ann"));
            Assert.Equal(0, new SpectrumContainer { m_fRefTime = 0.01f, SpectrumNotes = "apex" }.Write(cfd, 2, "ann"));

            DADFile back = new DADFile();
            Assert.Equal(0, back.Read(cfd));
            Assert.Equal(new float[3, 3] { { 1, 2, 3 }, { 4, 5, 6 }, { 7, 8, 9 } }, back.m_DADData);
            Assert.Equal(new object[] { 3, 3, 200, 200f, 400f, 2.5, "S1", cfd }, new object[] { back.m_nChromNo, back.m_nSpecNo, back.m_nSlirt, back.m_fWStart, back.m_fWEnd, back.m_dP1, back.m_SampleID, back.LoadedFile });
            SpectrumContainer spectrum = new SpectrumContainer();
            Assert.Equal(0, spectrum.Read(cfd, 2));
            Assert.Equal(new object[] { 0.01f, "apex" }, new object[] { spectrum.m_fRefTime, spectrum.SpectrumNotes });
            Assert.NotEqual(0, spectrum.Read(cfd, 1));
        }
    }
}
