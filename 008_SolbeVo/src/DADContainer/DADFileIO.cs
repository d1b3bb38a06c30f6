using System;
using System.IO;

namespace SolbeVo.DADContainer
{
    /// <summary>
    /// The spectral chromatogram of a data file is its DAD object: the fields of DADFile in their order (the sample ID
    /// as a string), m_nChromNo the number of time slices, then the slices, m_nSpecNo floats each.
    /// </summary>
    public partial class DADFile
    {
        /// <summary>Reads the file's spectral chromatogram and remembers the file in LoadedFile; 0 on success, 1 when there is none.</summary>
        public int Read(string FileName)
        {
            byte[] data = ContainerObject.Load(FileName, FileIOWrapped.DAD, null);
            if (data == null)
                return 1;
            BinaryReader reader = new BinaryReader(new MemoryStream(data));
            m_nSpecNo = reader.ReadInt32();
            m_nChromNo = reader.ReadInt32();
            m_nIMax = reader.ReadInt32();
            m_nIMin = reader.ReadInt32();
            m_fWStart = reader.ReadSingle();
            m_fWEnd = reader.ReadSingle();
            m_fResolution = reader.ReadSingle();
            m_dP0 = reader.ReadDouble();
            m_dP1 = reader.ReadDouble();
            m_dP2 = reader.ReadDouble();
            m_dP3 = reader.ReadDouble();
            m_dP4 = reader.ReadDouble();
            m_nSlirt = reader.ReadInt32();
            m_Injection_Vial = reader.ReadUInt32();
            m_SampleID = reader.ReadString();
            if (m_nSpecNo < 0 || m_nChromNo < 0 || data.Length - reader.BaseStream.Position < 4L * m_nSpecNo * m_nChromNo)
                return 1;
            m_DADData = new float[m_nChromNo, m_nSpecNo];
            Buffer.BlockCopy(data, (int)reader.BaseStream.Position, m_DADData, 0, 4 * m_nSpecNo * m_nChromNo);
            LoadedFile = FileName;
            return 0;
        }

        /// <summary>Writes the first nSlices time slices (all when more are asked) as the file's spectral
        /// chromatogram, making the file when it is missing; 0 on success.</summary>
        public int Save(string FileName, int nSlices, string Username)
        {
            int nChrom = Math.Max(0, Math.Min(nSlices, m_DADData == null ? 0 : m_DADData.GetLength(0)));
            MemoryStream stream = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(stream);
            writer.Write(m_nSpecNo);
            writer.Write(nChrom);
            writer.Write(m_nIMax);
            writer.Write(m_nIMin);
            writer.Write(m_fWStart);
            writer.Write(m_fWEnd);
            writer.Write(m_fResolution);
            writer.Write(m_dP0);
            writer.Write(m_dP1);
            writer.Write(m_dP2);
            writer.Write(m_dP3);
            writer.Write(m_dP4);
            writer.Write(m_nSlirt);
            writer.Write(m_Injection_Vial);
            writer.Write(m_SampleID ?? "");
            byte[] points = new byte[4 * nChrom * m_nSpecNo];
            if (points.Length > 0)
                Buffer.BlockCopy(m_DADData, 0, points, 0, points.Length);
            writer.Write(points);
            return ContainerObject.Save(FileName, FileIOWrapped.DAD, 0, stream.ToArray(), Username);
        }
    }

    /// <summary>A stored spectrum is a SPECTRUM object whose affiliation is its number: m_nRefContainer, m_fRefTime, SpectrumNotes.</summary>
    public partial class SpectrumContainer
    {
        /// <summary>Reads spectrum number nAffiliation of the file; 0 on success, 1 when there is none.</summary>
        public int Read(string FileName, int nAffiliation)
        {
            byte[] data = ContainerObject.Load(FileName, FileIOWrapped.SPECTRUM, (uint)nAffiliation);
            if (data == null)
                return 1;
            BinaryReader reader = new BinaryReader(new MemoryStream(data));
            m_nRefContainer = reader.ReadInt32();
            m_fRefTime = reader.ReadSingle();
            SpectrumNotes = reader.ReadString();
            return 0;
        }

        /// <summary>Writes this spectrum as number nAffiliation of the file; 0 on success.</summary>
        public int Write(string FileName, int nAffiliation, string Username)
        {
            MemoryStream stream = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(stream);
            writer.Write(m_nRefContainer);
            writer.Write(m_fRefTime);
            writer.Write(SpectrumNotes ?? "");
            return ContainerObject.Save(FileName, FileIOWrapped.SPECTRUM, (uint)nAffiliation, stream.ToArray(), Username);
        }
    }
}
