using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SolbeVo;
using SolbeVo.Chromatogramm;
using SolbeVo.DADContainer;
using SolbeVo.Method;
using SolbeVo.Peak;
using SolbeVo.PeakDataControl;
using Xunit;

namespace SolbeVoTests
{
    public class ChromatogramTests : IDisposable
    {
        readonly string _Dir = Path.Combine(Path.GetTempPath(), "SolbeVoChrom" + Guid.NewGuid().ToString("N"));

        public ChromatogramTests() { Directory.CreateDirectory(_Dir); }

        public void Dispose() { Directory.Delete(_Dir, true); }

        string File(string name) { return Path.Combine(_Dir, name); }

        /// <summary>Ten minutes at 100 ms a point: Gaussian peaks (time in minutes, height), sigma 0.1 min, on a flat baseline of 1.</summary>
        internal static float[] Peaks(params float[] timeHeight)
        {
            float[] data = new float[6000];
            for (int i = 0; i < data.Length; i++)
            {
                double t = i / 600.0;
                data[i] = 1f;
                for (int p = 0; p < timeHeight.Length; p += 2)
                    data[i] += (float)(timeHeight[p + 1] * Math.Exp(-(t - timeHeight[p]) * (t - timeHeight[p]) / (2 * 0.01)));
            }
            return data;
        }

        internal static int Save(string file, int channel, float[] data)
        {
            return ChromContainerControl.SaveChromato(100, 0f, 120f, "mV", 254f, 10f, channel, 0f, 1f, 1, 3, "S-17", 1f, 2.5f, 0f, 2, 0, data, data.Length, file, "ann");
        }

        [Fact]
        public void ChromatogramSavedLoadsBackWithItsHeaderAndPoints()
        {
            string cfd = File("c.cfd");
            float[] data = Peaks(2f, 100f);
            Assert.Equal(0, Save(cfd, 1, data));
            Assert.Equal(0, ChromContainerControl.SetChromHeaderIntensity(cfd, -5f, 150f, 1));
            Assert.Equal(0, ChromContainerControl.SetChromHeaderSampleData(cfd, "S-18", 3f, 0.5f, 2f, 3));

            Chromatogram back = ChromContainerControl.LoadChromato(cfd, 1);
            ChromatogramHeader h = back.Header;
            Assert.Equal(data, back.Data);
            Assert.Equal(new object[] { 6000u, 100u, 10f, -5f, 150f, "mV", 254f, 10f, 1u, (ushort)3, (ushort)1, "S-18", 2f, 3f, 0.5f, (ushort)3 },
                new object[] { h.no, h.slirt, h.runtime, h.vmin, h.vmax, h.dimension, h.wavelength, h.InjectionVolume, h.channel, h.Injection_Vial, h.InjetionProVial, h.SampleID, h.Factor, h.Weight, h.Int_Std, h.ConcLevel });
            float wave = 0f;
            Assert.Equal(0, ChromContainerControl.GetChromatogramWaveLength(cfd, FileIOWrapped.History(cfd, FileIOWrapped.CHROMATOGRAMM)[0].unPos, ref wave));
            Assert.Equal(254f, wave);
            Assert.Null(ChromContainerControl.LoadChromato(cfd, 2));
            Assert.NotEqual(0, ChromContainerControl.SetChromHeaderIntensity(cfd, 0f, 1f, 2));
        }

        static readonly PeakIntegrationDefaults Defaults = new PeakIntegrationDefaults { SlopeSensitivity = 20f, MaxBaselineLevel = 5f, SkimRatio = 10f, PeakParameter = 7f };

        /// <summary>Writes the data with a method into the file, integrates it and loads its results back.</summary>
        List<ResultEntry> Integrate(string cfd, float[] data)
        {
            MethodContainer method = new MethodContainer();
            method.ChannelConfig[0].Type = ChannelConfiguration.ADCONVERTER;
            method.ChannelConfig[0].SliceWidth = 100;
            Assert.Equal(0, method.Save(cfd, true, "ann"));
            Assert.Equal(0, Save(cfd, 1, data));
            Assert.Equal(0u, new PeakDataContainer(cfd, File("none.ccf")).DoIntegration(Defaults, "ann"));
            List<ResultEntry> results = new List<ResultEntry>();
            Assert.Equal(0, new PeakDataContainer(cfd, "").LoadResults(ref results, 1));
            return results;
        }

        [Fact]
        public void IntegrationFindsTwoGaussianPeaksAndSavesResultsThatLoadBack()
        {
            List<ResultEntry> results = Integrate(File("i.cfd"), Peaks(2f, 100f, 5f, 50f));
            Assert.Equal(2, results.Count);
            Assert.Equal(2f, results[0].time, 2);
            Assert.Equal(5f, results[1].time, 2);
            Assert.InRange(results[0].Area / results[1].Area, 1.96f, 2.04f);
            Assert.Equal(1u, new PeakDataContainer(File("empty.cfd"), "").DoIntegration(Defaults, "ann"));
        }

        [Fact]
        public void IntegrationMeasuresATrailingShoulderWithinItsOwnBounds()
        {
            List<ResultEntry> results = Integrate(File("s.cfd"), Peaks(2f, 100f, 2.35f, 5f));
            Assert.Equal(2, results.Count);
            ResultEntry shoulder = results[1];
            Assert.InRange(shoulder.time, shoulder.PeakStart, shoulder.PeakEnd);
            Assert.InRange(shoulder.Height, 1f, 10f);
            Assert.True(shoulder.Area > 0f);
        }

        [Fact]
        public void SecondDerivativeOfAStraightLineIsZero()
        {
            foreach (int length in new[] { 5, 15 })
            {
                Chromatogram line = new Chromatogram { Header = new ChromatogramHeader(), Data = Enumerable.Range(0, 60).Select(i => 100f + 2f * i).ToArray() };
                Transformation.SecoundDerivative(line, length);
                for (int i = length; i < 60 - length; i++)
                    Assert.Equal(0f, line.Data[i], 3);
            }
        }

        [Fact]
        public void ChromatogramExportedAsTextHoldsItsPoints()
        {
            string cfd = File("t.cfd"), txt = File("t.txt");
            Save(cfd, 2, new float[] { 0.5f, 1.25f, 3f });

            Assert.Equal(0, CFormatConverter.ChromatogramToText(cfd, 2, txt, "en-US"));

            string[] lines = System.IO.File.ReadAllLines(txt);
            Assert.Contains("Sample ID: S-17", lines);
            Assert.Contains("Datapoints: 3", lines);
            Assert.Equal(new[] { "", "0.5", "1.25", "3" }, lines.Skip(lines.Length - 4));
            Assert.Throws<Exception>(() => CFormatConverter.ChromatogramToText(cfd, 1, txt, "en-US"));
        }

        [Fact]
        public void Version6ChromatogramAndDADFilesImport()
        {
            string cfd = File("s.cfd"), sli = File("old.sli"), dad = File("old.dad"), back = File("old.cfd");
            Save(cfd, 3, new float[] { 1f, 2f, 4f });
            byte[] slice = null;
            ValueType affiliation = null;
            int size = 0;
            FileIOWrapped.LoadCStarData(cfd, (uint)FileIOWrapped.CHROMATOGRAMM, (int)FileIOWrapped.History(cfd, FileIOWrapped.CHROMATOGRAMM)[0].unPos, ref slice, ref affiliation, ref size);
            System.IO.File.WriteAllBytes(sli, slice);

            Assert.Equal(0, CFormatConverter.Ch6SLIToChr7(back, sli, "ann"));
            Chromatogram chrom = ChromContainerControl.LoadChromato(back, 3);
            Assert.Equal(new float[] { 1f, 2f, 4f }, chrom.Data);
            Assert.Equal("S-17", chrom.Header.SampleID);
            System.IO.File.WriteAllBytes(sli, slice.Take(slice.Length - 1).ToArray());
            Assert.Equal(1, CFormatConverter.Ch6SLIToChr7(back, sli, "ann"));

            BinaryWriter w = new BinaryWriter(System.IO.File.Create(dad));
            foreach (uint u in new uint[] { 6, 2, 400, 3 }) w.Write(u);
            foreach (float f in new float[] { 200f, 300f, 1f, 2f, 3f, 4f, 5f, 6f }) w.Write(f);
            w.Close();
            Assert.Equal(0, CFormatConverter.Ch6DADToChr7DAD(dad, back));
            DADFile spectra = new DADFile();
            Assert.Equal(0, spectra.Read(back));
            Assert.Equal(new float[2, 3] { { 1f, 2f, 3f }, { 4f, 5f, 6f } }, spectra.m_DADData);
            Assert.Equal(new object[] { 400, 200f, 300f, 50f }, new object[] { spectra.m_nSlirt, spectra.m_fWStart, spectra.m_fWEnd, spectra.m_fResolution });
        }
    }
}
