using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Linq;
using SolbeVo;
using SolbeVo.Configuration;
using SolbeVo.Method;
using SolbeVo.Sequence;
using Xunit;

namespace SolbeVoTests
{
    public class SolbeVoTests : IDisposable
    {
        readonly string _Dir = Path.Combine(Path.GetTempPath(), "SolbeVoTests" + Guid.NewGuid().ToString("N"));

        public SolbeVoTests() { Directory.CreateDirectory(_Dir); }

        public void Dispose() { Directory.Delete(_Dir, true); }

        string File(string name) { return Path.Combine(_Dir, name); }

        [Fact]
        public void MethodSavedToMetLoadsBackWithItsInformationChannelsIntegrationAndPeakTable()
        {
            MethodContainer m = new MethodContainer();
            m.Info.Author = "Ann";
            m.Info.Notes = "isocratic";
            m.Info.LCFlag = true;
            m.BaseMethod = "base.met";
            m.Calibration = MethodContainer.CALIBRATION_ONEPOINT;
            m.ChannelConfig[0].Type = ChannelConfiguration.ADCONVERTER;
            m.ChannelConfig[0].SliceWidth = 200;
            m.ChannelConfig[0].RunTime = 12.5f;
            m.ChannelConfig[0].Integration.Add(new Integration(1.5f, Integration.SKIMRATIO, 3f));
            m.Calc[0].CalcMethod = Calculation.EXTERNAL_STANDARD;
            m.Calc[0].CalculationUnits = "mg/l";
            CalculationPeakTableLine line = new CalculationPeakTableLine();
            line.timeStart = 1f;
            line.timeEnd = 2f;
            line.setValue = 4f;
            line.Peakname = "Caffeine";
            line.Code = "IS";
            line.amount[0] = 5f;
            line.response[1] = 0.25f;
            line.IsLineUsed = true;
            line.CalibPeakResults = new CalculationPeakTableLineMultiCalibData(1);
            line.CalibPeakResults.FileName[0] = "cal1.cfd";
            line.CalibPeakResults.AreaHight[0] = 20f;
            line.CalibPeakResults.C1 = 0.25f;
            m.Calc[0].PeakTable.Add(line);
            m.SampleTable.Add(new SampleTableLine { Vial_Injection = 1, SampleID = "S1", Level = 2, IsLineUsed = true });
            m.LCPrud.Add(new LCProcedure { Time = 0.5f, FunctionType = 3, Value = new List<float> { 1f, 2f }, IsLineUsed = true });
            string met = File("m.met");

            Assert.Equal(0, m.Save(met, true, "tester"));
            m.Info.Notes = "gradient";
            Assert.Equal(0, m.Save(met, true, "tester"));
            MethodContainer back = new MethodContainer();
            Assert.Equal(0, back.Load(met));

            Assert.Single(FileIOWrapped.History(met, FileIOWrapped.METHOD));
            Assert.Equal("Ann", back.Info.Author);
            Assert.Equal("gradient", back.Info.Notes);
            Assert.True(back.Info.LCFlag);
            Assert.Equal("base.met", back.BaseMethod);
            Assert.Equal(MethodContainer.CALIBRATION_ONEPOINT, back.Calibration);
            Assert.Equal(8, back.ChannelConfig.Count);
            Assert.Equal(200, back.ChannelConfig[0].SliceWidth);
            Assert.Equal(12.5f, back.ChannelConfig[0].RunTime);
            Assert.Equal(Integration.SKIMRATIO, back.ChannelConfig[0].Integration[0].FunctionTyp);
            Assert.Equal(3f, back.ChannelConfig[0].Integration[0].Value);
            Assert.Equal(Calculation.EXTERNAL_STANDARD, back.Calc[0].CalcMethod);
            Assert.Equal("mg/l", back.Calc[0].CalculationUnits);
            CalculationPeakTableLine peak = back.Calc[0].PeakTable[0];
            Assert.Equal(new object[] { "Caffeine", "IS", 1f, 2f, 4f, 5f, 0.25f }, new object[] { peak.Peakname, peak.Code, peak.timeStart, peak.timeEnd, peak.setValue, peak.amount[0], peak.response[1] });
            Assert.Equal("cal1.cfd", peak.CalibPeakResults.FileName[0]);
            Assert.Equal(20f, peak.CalibPeakResults.AreaHight[0]);
            Assert.Equal("S1", back.SampleTable[0].SampleID);
            Assert.Equal(new List<float> { 1f, 2f }, back.LCPrud[0].Value);
            Assert.NotEqual(0, new MethodContainer().Load(File("missing.met")));
        }

        [Fact]
        public void ConfigurationSavedAndLoadedIsEqualAndAChangedFileFailsItsHash()
        {
            ConfigurationFile config = new ConfigurationFile();
            config.ADCSource = new ConfigurationADCSource();
            config.ADCSource.Slicewidth = 200;
            config.ADCSource.Channels.Add(new ConfigurationChannel("UV", 1, "mV", 0.5f, 2f));
            config.Pump = new ConfigurationPump();
            config.Pump.Name = "Pump";
            config.Pump.Port = 3;
            config.Pump.PortStopBits = StopBits.Two;
            config.Pump.OptinalPar.Add(new ConfigurationOptionalParameter("FLOW", "1.0"));
            config.CalculationSettings = new ConfigurationCalculationSettings();
            config.CalculationSettings.PeakWindowCalculationP = ConfigurationCalculationSettings.PeakWindowCalculation.HighestPeakOnly;
            config.Documentation = new ConfigurationDoc();
            config.Documentation.Documentation.Add(new ConfigurationDocEntry { Title = "Column" });
            config.Documentation.Documentation[0].Entrys.Add("Length");
            config.Qualification = new ConfigurationQualification { IQ = "2026-01-01", OQ = "2026-02-01" };
            string ccf = File("a.ccf"), copy = File("b.ccf");
            config.Save(ccf);

            ConfigurationFile loaded = new ConfigurationFile();
            loaded.Load(ccf);
            Assert.True(loaded.HashVerified);
            Assert.True(loaded.IsQualificated);
            Assert.Equal(StopBits.Two, loaded.Pump.PortStopBits);
            Assert.Equal("FLOW", loaded.Pump.OptinalPar[0].Command);
            Assert.Equal(ConfigurationCalculationSettings.PeakWindowCalculation.HighestPeakOnly, loaded.CalculationSettings.PeakWindowCalculationP);
            loaded.Save(copy);
            Assert.Equal(System.IO.File.ReadAllText(ccf), System.IO.File.ReadAllText(copy));

            System.IO.File.WriteAllText(ccf, System.IO.File.ReadAllText(ccf).Replace("Port=\"3\"", "Port=\"4\""));
            ConfigurationFile changed = new ConfigurationFile();
            changed.Load(ccf);
            Assert.False(changed.HashVerified);
            Assert.False(changed.IsQualificated);
        }

        [Fact]
        public void SequenceSavedIntoAFileLoadsBackEqual()
        {
            Sequence sequence = new Sequence();
            sequence.Typ = SeqenceTyp.Autosampler;
            sequence.ChromatogramGeneration = ChromatogramOutput.ToSequence;
            AutosamplerSequence part = new AutosamplerSequence();
            part.Method = "a.met";
            part.CalibrationMode = 2;
            part.SummaryReport = "summary";
            part.Vials.Add(new AutosamplerVial { VialNo = 3, Injections = 2, Volumne = 10f, SampleID = "S3", Weight = 1.5f });
            sequence.Sequences.Add(part);
            string csq = File("s.csq");
            sequence.Save(csq, true);

            Sequence back = new Sequence();
            back.Load(csq);
            Assert.Single(FileIOWrapped.History(csq, FileIOWrapped.SEQUENCE));
            Assert.Equal(SeqenceTyp.Autosampler, back.Typ);
            Assert.Equal(ChromatogramOutput.ToSequence, back.ChromatogramGeneration);
            AutosamplerSequence loaded = Assert.IsType<AutosamplerSequence>(Assert.Single(back.Sequences));
            Assert.Equal(new object[] { "a.met", (byte)2, "summary" }, new object[] { loaded.Method, loaded.CalibrationMode, loaded.SummaryReport });
            AutosamplerVial vial = Assert.Single(loaded.Vials);
            Assert.Equal(new object[] { 3, 2, 10f, "S3", 1.5f }, new object[] { vial.VialNo, vial.Injections, vial.Volumne, vial.SampleID, vial.Weight });
        }

        [Fact]
        public void ContainerListsItsObjectsWithAuthorAndReasonAndShowsReplaceAndDelete()
        {
            string cfd = File("c.cfd");
            Assert.Equal(0, FileIOWrapped.NewCStarFile(cfd));
            Assert.Equal(1, FileIOWrapped.NewCStarFile(cfd));
            Assert.True(FileIOWrapped.SaveCStarData(cfd, new byte[] { 1, 2 }, (uint)FileIOWrapped.RESULT, 0, "ann", "first run", 1));
            Assert.True(FileIOWrapped.SaveCStarData(cfd, new byte[] { 3 }, (uint)FileIOWrapped.RESULT, 0, "bob", "second run", 2));
            Assert.True(FileIOWrapped.SaveCStarData(cfd, new byte[] { 4 }, (uint)FileIOWrapped.SAMPLEINFO, 0, "cid", "sample", 0));

            List<FileIOWrapped.cstar_history_entry_wr> results = FileIOWrapped.History(cfd, FileIOWrapped.RESULT);
            Assert.Equal(new[] { "bob", "ann" }, results.ConvertAll(h => h.Autor));
            Assert.Equal(new[] { "second run", "first run" }, results.ConvertAll(h => h.Reason));
            Assert.Equal(new uint[] { 2, 1 }, results.ConvertAll(h => h.unAffiliation));
            Assert.Equal("cid", Assert.Single(FileIOWrapped.History(cfd, FileIOWrapped.SAMPLEINFO)).Autor);

            Assert.True(FileIOWrapped.Replace(cfd, (uint)FileIOWrapped.RESULT, (int)results[1].unPos, new byte[] { 9, 9, 9 }, 3));
            Assert.True(FileIOWrapped.DeleteObject(cfd, (uint)FileIOWrapped.RESULT, (int)results[0].unPos));
            Assert.False(FileIOWrapped.DeleteObject(cfd, (uint)FileIOWrapped.RESULT, (int)results[0].unPos));

            FileIOWrapped.cstar_history_entry_wr left = Assert.Single(FileIOWrapped.History(cfd, FileIOWrapped.RESULT));
            Assert.Equal(new object[] { "ann", "first run", results[1].unPos }, new object[] { left.Autor, left.Reason, left.unPos });
            byte[] data = null;
            ValueType affiliation = null;
            int size = 0;
            Assert.True(FileIOWrapped.LoadCStarData(cfd, (uint)FileIOWrapped.RESULT, (int)left.unPos, ref data, ref affiliation, ref size));
            Assert.Equal(new byte[] { 9, 9, 9 }, data);
            Assert.Equal(1u, (uint)affiliation);
            Assert.True(FileIOWrapped.ValidateFileLength(cfd));
        }

        [Fact]
        public void MalformedOrTruncatedContainerIsRefused()
        {
            string cfd = File("t.cfd"), text = File("x.cfd");
            FileIOWrapped.NewCStarFile(cfd);
            Assert.Equal(0, new MethodContainer().Save(cfd, true, "tester"));
            byte[] whole = System.IO.File.ReadAllBytes(cfd);
            System.IO.File.WriteAllBytes(cfd, whole.Take(whole.Length - 1).ToArray());
            System.IO.File.WriteAllText(text, "<ChromStarSequence T=\"0\" />");

            foreach (string file in new[] { cfd, text, File("missing.cfd") })
            {
                Assert.False(FileIOWrapped.ValidateFileLength(file));
                Assert.Empty(FileIOWrapped.History(file, FileIOWrapped.METHOD));
                Assert.NotEqual(0, new MethodContainer().Load(file));
                Assert.False(FileIOWrapped.SaveCStarData(file, new byte[] { 1 }, (uint)FileIOWrapped.RESULT, 0, "a", "b", 0));
            }
            byte[] data = null;
            ValueType affiliation = null;
            int size = 0;
            Assert.False(FileIOWrapped.LoadCStarData(cfd, (uint)FileIOWrapped.METHOD, 1, ref data, ref affiliation, ref size));
            Assert.Equal(whole.Length - 1, System.IO.File.ReadAllBytes(cfd).Length);
        }
    }
}
