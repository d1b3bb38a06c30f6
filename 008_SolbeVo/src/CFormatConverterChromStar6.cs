using System;
using System.IO;
using SolbeVo.DADContainer;
using SolbeVo.Peak;

namespace SolbeVo
{
    /// <summary>
    /// Import of the version 6 files. No such file and no description of the format is at hand; what is read is the
    /// plainest reading of the header structures that the code keeps:
    ///   .sli  a SLIHEAD (the point count at +4, the slice width at +8, the other fields in its order), then the
    ///         points as floats: the chromatogram object of a data file, saved as the chromatogram of its channel
    ///         (channel 0 is taken as channel 1);
    ///   .dad  the same head for spectra: uint32 version, uint32 slice count (+4), uint32 slice width in ms (+8),
    ///         uint32 diode count (+12), float first and last wavelength in nm (+16, +20), then the slices, a float
    ///         for each diode; the diodes are taken as evenly spaced over the wavelengths.
    /// Both write the converted file anew and return 0, or 1 when the source is shorter than its header says.
    /// </summary>
    public partial class CFormatConverter
    {
        public static int Ch6SLIToChr7(string DestFile, string SourceFile, string Username)
        {
            byte[] source = File.ReadAllBytes(SourceFile);
            int nHead = System.Runtime.InteropServices.Marshal.SizeOf(typeof(SLIHEAD));
            if (source.Length < nHead || source.Length - nHead < 4L * BitConverter.ToUInt32(source, 4))
                return 1;
            byte[] data = new byte[nHead + 4 * BitConverter.ToUInt32(source, 4)];
            Array.Copy(source, data, data.Length);
            uint channel = Math.Max(1u, BitConverter.ToUInt32(source, (int)System.Runtime.InteropServices.Marshal.OffsetOf(typeof(SLIHEAD), "channel")));
            File.Delete(DestFile);
            if (FileIOWrapped.NewCStarFile(DestFile) != 0)
                return 1;
            return FileIOWrapped.SaveCStarData(DestFile, data, (uint)FileIOWrapped.CHROMATOGRAMM, 0, Username ?? "", "Version 6 import", channel) ? 0 : 1;
        }

        public static int Ch6DADToChr7DAD(string SourceFile, string DestFile)
        {
            byte[] source = File.ReadAllBytes(SourceFile);
            if (source.Length < 24)
                return 1;
            int nChrom = (int)BitConverter.ToUInt32(source, 4), nSpec = (int)BitConverter.ToUInt32(source, 12);
            if (nChrom < 0 || nSpec < 0 || source.Length - 24 < 4L * nChrom * nSpec)
                return 1;
            DADFile dad = new DADFile();
            dad.m_nChromNo = nChrom;
            dad.m_nSpecNo = nSpec;
            dad.m_nSlirt = (int)BitConverter.ToUInt32(source, 8);
            dad.m_fWStart = BitConverter.ToSingle(source, 16);
            dad.m_fWEnd = BitConverter.ToSingle(source, 20);
            dad.m_fResolution = nSpec > 1 ? (dad.m_fWEnd - dad.m_fWStart) / (nSpec - 1) : 0f;
            dad.m_dP0 = dad.m_fWStart;
            dad.m_dP1 = dad.m_fResolution;
            dad.m_SampleID = "";
            dad.m_DADData = new float[nChrom, nSpec];
            Buffer.BlockCopy(source, 24, dad.m_DADData, 0, 4 * nChrom * nSpec);
            float min = 0f, max = 0f;
            foreach (float value in dad.m_DADData)
            {
                min = Math.Min(min, value);
                max = Math.Max(max, value);
            }
            dad.m_nIMin = (int)Math.Floor(min);
            dad.m_nIMax = (int)Math.Ceiling(max);
            File.Delete(DestFile);
            return dad.Save(DestFile, nChrom, "Version 6 import");
        }
    }
}
