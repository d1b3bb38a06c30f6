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
