using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using SolbeVo.Peak;

namespace SolbeVo.PeakDataControl
{
    /// <summary>
    /// The peak marks (PEAKARRAY) and results (RESULT) of a channel are objects whose affiliation is the channel,
    /// each holding its list as XML.
    /// </summary>
    public partial class PeakDataContainer
    {
        public int LoadResults(ref List<ResultEntry> Results, int Channel)
        {
            return Load(FileIOWrapped.RESULT, Channel, ref Results);
        }

        public int SaveResult(List<ResultEntry> Results, int Channel, string Username)
        {
            return Save(FileIOWrapped.RESULT, Channel, Results, Username);
        }

        public int LoadPeakArray(ref List<PeakArrayEntry> PeakArray, int Channel)
        {
            return Load(FileIOWrapped.PEAKARRAY, Channel, ref PeakArray);
        }

        public int SavePeakArray(List<PeakArrayEntry> PeakArray, int Channel, string Username)
        {
            return Save(FileIOWrapped.PEAKARRAY, Channel, PeakArray, Username);
        }

        /// <summary>
        /// Integrates every channel whose chromatogram the file holds, as the channel form does for one; 1 when the
        /// file holds no chromatogram, else the first channel's failure code (0 when all succeed).
        /// </summary>
        public uint DoIntegration(PeakIntegrationDefaults ConfigDefaults, string Username)
        {
            return ForEachChannel(FileIOWrapped.CHROMATOGRAMM, Channel => DoIntegration(ConfigDefaults, Username, Channel));
        }

        /// <summary>
        /// Calculates the amounts of the stored results of every channel again, from the method and the
        /// configuration as they stand now; 1 when the file holds no results, 2 when the calculation fails, 3 when
        /// the results cannot be written.
        /// </summary>
        public uint DoReCalculation(string Username)
        {
            PeakDetection peak = new PeakDetection(null, Filename);
            return ForEachChannel(FileIOWrapped.RESULT, Channel =>
            {
                List<ResultEntry> results = new List<ResultEntry>();
                if (LoadResults(ref results, Channel) != 0 || peak.Calcul(ref results, 1, false, InstrumentName, Channel, null) != 0)
                    return 2u;
                return SaveResult(results, Channel, Username) == 0 ? 0u : 3u;
            });
        }

        private uint ForEachChannel(int nTyp, Func<int, uint> Job)
        {
            List<uint> channels = new List<uint>();
            foreach (FileIOWrapped.cstar_history_entry_wr entry in FileIOWrapped.History(Filename, nTyp, false))
                if (!channels.Contains(entry.unAffiliation))
                    channels.Add(entry.unAffiliation);
            if (channels.Count == 0)
                return 1;
            uint ret = 0;
            foreach (uint Channel in channels)
            {
                uint result = Job((int)Channel);
                if (ret == 0)
                    ret = result;
            }
            return ret;
        }

        /// <summary>Position of the newest object of the type for the channel, or -1.</summary>
        private int FindChannel(int nTyp, int Channel)
        {
            foreach (FileIOWrapped.cstar_history_entry_wr entry in FileIOWrapped.History(Filename, nTyp))
                if (entry.unAffiliation == (uint)Channel)
                    return (int)entry.unPos;
            return -1;
        }

        private int Load<T>(int nTyp, int Channel, ref List<T> List)
        {
            int nPos = FindChannel(nTyp, Channel);
            byte[] data = null;
            ValueType affiliation = null;
            int nSize = 0;
            if (nPos < 0 || !FileIOWrapped.LoadCStarData(Filename, (uint)nTyp, nPos, ref data, ref affiliation, ref nSize))
                return 1;
            List = (List<T>)new XmlSerializer(typeof(List<T>)).Deserialize(new MemoryStream(data));
            return 0;
        }

        private int Save<T>(int nTyp, int Channel, List<T> List, string Username)
        {
            MemoryStream stream = new MemoryStream();
            new XmlSerializer(typeof(List<T>)).Serialize(stream, List);
            byte[] data = stream.ToArray();
            int nPos = FindChannel(nTyp, Channel);
            bool saved = nPos >= 0
                ? FileIOWrapped.Replace(Filename, (uint)nTyp, nPos, data, (uint)data.Length)
                : FileIOWrapped.SaveCStarData(Filename, data, (uint)nTyp, 0, Username, "", (uint)Channel);
            return saved ? 0 : 1;
        }
    }
}
