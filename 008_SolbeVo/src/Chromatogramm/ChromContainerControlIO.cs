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

        /// <summary>Sets the calibration type (SampleMeasureTypes) in the headers of all chromatograms of the file.</summary>
        public static int SetChromHeaderCalibTyp(string FileName, ushort CalibTyp)
            {
            List<FileIOWrapped.cstar_history_entry_wr> history = FileIOWrapped.History(FileName, FileIOWrapped.CHROMATOGRAMM);
            if (history.Count == 0)
                return 1;
            foreach (FileIOWrapped.cstar_history_entry_wr entry in history)
                {
                byte[] data = null;
                System.ValueType affiliation = null;
                int nSize = 0;
                if (!FileIOWrapped.LoadCStarData(FileName, (uint)FileIOWrapped.CHROMATOGRAMM, (int)entry.unPos, ref data, ref affiliation, ref nSize) || nSize < sizeof(SLIHEAD))
                    return 1;
                fixed (byte* pData = data)
                    ((SLIHEAD*)pData)->CalibType = CalibTyp;
                if (!FileIOWrapped.Replace(FileName, (uint)FileIOWrapped.CHROMATOGRAMM, (int)entry.unPos, data, (uint)nSize))
                    return 1;
                }
            return 0;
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
