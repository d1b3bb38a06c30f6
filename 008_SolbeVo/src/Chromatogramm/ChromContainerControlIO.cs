using System.Collections.Generic;
using SolbeVo.Peak;

namespace SolbeVo.Chromatogramm
    {
    /// <summary>
    /// A chromatogram is a CHROMATOGRAMM object whose affiliation is its channel: a SLIHEAD header, then its
    /// points as floats.
    /// </summary>
    public unsafe partial class ChromContainerControl
        {
        /// <summary>The newest chromatogram of the channel, or null when the file holds none.</summary>
        public static Chromatogram LoadChromato(string FileName, int nChannel)
            {
            byte[] data = LoadChromatogramObject(FileName, nChannel, out _);
            if (data == null)
                return null;
            Chromatogram chrom = new Chromatogram();
            fixed (byte* pData = data)
                {
                SLIHEAD* head = (SLIHEAD*)pData;
                ChromatogramHeader h = new ChromatogramHeader();
                h.version = head->version;
                h.no = head->no;
                h.slirt = head->slirt;
                h.runtime = head->runtime;
                h.vmin = head->vmin;
                h.vmax = head->vmax;
                h.dimension = new string(head->dimension);
                h.wavelength = head->wavelength;
                h.InjectionVolume = head->InjectionVolume;
                h.channel = head->channel;
                h.recoffset = head->recoffset;
                h.recfactor = head->recfactor;
                h.Injection_Vial = head->Injection_Vial;
                h.InjetionProVial = head->InjetionProVial;
                h.SampleID = new string(head->SampleID);
                h.Factor = head->Factor;
                h.Weight = head->Weight;
                h.Int_Std = head->Int_Std;
                h.ConcLevel = head->ConcLevel;
                h.CalibType = head->CalibType;
                chrom.Header = h;
                chrom.Data = new float[h.no];
                for (int i = 0; i < h.no; i++)
                    chrom.Data[i] = ((float*)(pData + sizeof(SLIHEAD)))[i];
                }
            return chrom;
            }

        /// <summary>Sample data of the first channel's header: sample ID, weight, internal standard, factor,
        /// concentration level, injection of the vial and vial; 0 on success.</summary>
        public static int GetChromHeaderSampleData(string FileName, ref string SampleID, ref float Weight, ref float Int_Std, ref float Factor, ref int ConcLevel, ref ushort InjectionProVial, ref ushort InjectionVial)
            {
            List<FileIOWrapped.cstar_history_entry_wr> history = FileIOWrapped.History(FileName, FileIOWrapped.CHROMATOGRAMM);
            Chromatogram chrom = history.Count == 0 ? null : LoadChromato(FileName, (int)history[history.Count - 1].unAffiliation);
            if (chrom == null)
                return 1;
            SampleID = chrom.Header.SampleID;
            Factor = chrom.Header.Factor;
            Weight = chrom.Header.Weight;
            Int_Std = chrom.Header.Int_Std;
            ConcLevel = chrom.Header.ConcLevel;
            InjectionProVial = chrom.Header.InjetionProVial;
            InjectionVial = chrom.Header.Injection_Vial;
            return 0;
            }

        /// <summary>
        /// Saves a chromatogram of nCount points as the channel's CHROMATOGRAMM object: the file is made when it
        /// is missing, a chromatogram the channel already holds is replaced (a running acquisition saves again and
        /// again), else one is added. The point count is nCount, the run time follows from it and the slice width.
        /// Returns 0 on success.
        /// </summary>
        public static int SaveChromato(int slirt, float vmin, float vmax, string dimension, float wavelength, float InjectionVolume,
            int channel, float recoffset, float recfactor, ushort InjectionProVial, ushort Injection_Vial, string SampleID,
            float Factor, float Weight, float Int_Std, int ConcLevel, ushort CalibType, float[] Data, int nCount, string FileName, string Username)
            {
            if (Data == null || nCount < 0 || nCount > Data.Length || FileIOWrapped.NewCStarFile(FileName) == 2)
                return 1;
            byte[] data = new byte[sizeof(SLIHEAD) + 4 * nCount];
            fixed (byte* pData = data)
                {
                SLIHEAD* head = (SLIHEAD*)pData;
                head->no = (uint)nCount;
                head->slirt = (uint)slirt;
                head->runtime = nCount * slirt / 60000f;
                head->vmin = vmin;
                head->vmax = vmax;
                StringToWBuff(dimension ?? "", head->dimension, 15);
                head->wavelength = wavelength;
                head->InjectionVolume = InjectionVolume;
                head->channel = (uint)channel;
                head->recoffset = recoffset;
                head->recfactor = recfactor;
                head->Injection_Vial = Injection_Vial;
                head->InjetionProVial = InjectionProVial;
                StringToWBuff(SampleID ?? "", head->SampleID, 63);
                head->Factor = Factor;
                head->Weight = Weight;
                head->Int_Std = Int_Std;
                head->ConcLevel = (ushort)ConcLevel;
                head->CalibType = CalibType;
                for (int i = 0; i < nCount; i++)
                    ((float*)(pData + sizeof(SLIHEAD)))[i] = Data[i];
                }
            int nPos;
            LoadChromatogramObject(FileName, channel, out nPos);
            bool saved = nPos >= 0
                ? FileIOWrapped.Replace(FileName, (uint)FileIOWrapped.CHROMATOGRAMM, nPos, data, (uint)data.Length)
                : FileIOWrapped.SaveCStarData(FileName, data, (uint)FileIOWrapped.CHROMATOGRAMM, 0, Username, "", (uint)channel);
            return saved ? 0 : 1;
            }

        /// <summary>Writes the sample data into the headers of all chromatograms of the file; 0 on success.</summary>
        public static int SetChromHeaderSampleData(string FileName, string SampleID, float Weight, float Int_Std, float Factor, int ConcLevel)
            {
            return ChangeHeaders(FileName, -1, head =>
                {
                for (int i = 0; i < 64; i++)
                    head->SampleID[i] = '\0';
                StringToWBuff(SampleID ?? "", head->SampleID, 63);
                head->Weight = Weight;
                head->Int_Std = Int_Std;
                head->Factor = Factor;
                head->ConcLevel = (ushort)ConcLevel;
                });
            }

        /// <summary>Sets the calibration type (SampleMeasureTypes) in the headers of all chromatograms of the file.</summary>
        public static int SetChromHeaderCalibTyp(string FileName, ushort CalibTyp)
            {
            return ChangeHeaders(FileName, -1, head => head->CalibType = CalibTyp);
            }

        /// <summary>Sets the intensity range shown (vmin, vmax) in the header of the channel's chromatogram; 0 on success.</summary>
        public static int SetChromHeaderIntensity(string FileName, float vmin, float vmax, int nChannel)
            {
            return ChangeHeaders(FileName, nChannel, head =>
                {
                head->vmin = vmin;
                head->vmax = vmax;
                });
            }

        /// <summary>Wavelength in the header of the chromatogram at position unPos; 0 on success.</summary>
        public static int GetChromatogramWaveLength(string FileName, uint unPos, ref float WaveLength)
            {
            byte[] data = null;
            System.ValueType affiliation = null;
            int nSize = 0;
            if (!FileIOWrapped.LoadCStarData(FileName, (uint)FileIOWrapped.CHROMATOGRAMM, (int)unPos, ref data, ref affiliation, ref nSize) || nSize < sizeof(SLIHEAD))
                return 1;
            fixed (byte* pData = data)
                WaveLength = ((SLIHEAD*)pData)->wavelength;
            return 0;
            }

        unsafe delegate void HeaderChange(SLIHEAD* head);

        /// <summary>Changes the headers of the chromatograms of one channel (all channels for -1) in place; 1 when
        /// there is none or one cannot be written.</summary>
        static int ChangeHeaders(string FileName, int nChannel, HeaderChange change)
            {
            int changed = 0;
            foreach (FileIOWrapped.cstar_history_entry_wr entry in FileIOWrapped.History(FileName, FileIOWrapped.CHROMATOGRAMM))
                {
                if (nChannel >= 0 && entry.unAffiliation != (uint)nChannel)
                    continue;
                byte[] data = null;
                System.ValueType affiliation = null;
                int nSize = 0;
                if (!FileIOWrapped.LoadCStarData(FileName, (uint)FileIOWrapped.CHROMATOGRAMM, (int)entry.unPos, ref data, ref affiliation, ref nSize) || nSize < sizeof(SLIHEAD))
                    return 1;
                fixed (byte* pData = data)
                    change((SLIHEAD*)pData);
                if (!FileIOWrapped.Replace(FileName, (uint)FileIOWrapped.CHROMATOGRAMM, (int)entry.unPos, data, (uint)nSize))
                    return 1;
                changed++;
                }
            return changed == 0 ? 1 : 0;
            }

        /// <summary>Data of the newest CHROMATOGRAMM object of the channel and its position, or null.</summary>
        internal static byte[] LoadChromatogramObject(string FileName, int nChannel, out int nPos)
            {
            nPos = -1;
            foreach (FileIOWrapped.cstar_history_entry_wr entry in FileIOWrapped.History(FileName, FileIOWrapped.CHROMATOGRAMM))
                {
                if (entry.unAffiliation != (uint)nChannel)
                    continue;
                byte[] data = null;
                System.ValueType affiliation = null;
                int nSize = 0;
                if (!FileIOWrapped.LoadCStarData(FileName, (uint)FileIOWrapped.CHROMATOGRAMM, (int)entry.unPos, ref data, ref affiliation, ref nSize)
                    || nSize < sizeof(SLIHEAD) || nSize < sizeof(SLIHEAD) + 4L * System.BitConverter.ToUInt32(data, 4))
                    return null;
                nPos = (int)entry.unPos;
                return data;
                }
            return null;
            }
        }
    }
