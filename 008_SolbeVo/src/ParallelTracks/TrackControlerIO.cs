using System.Collections.Generic;
using System.IO;

namespace SolbeVo.ParallelTracks
{
    /// <summary>
    /// Each track of a data file is an ADDITIONALTRACK object whose affiliation is its number (1, 2, …): track type,
    /// name, parameter names, then its rows (BasisTrackData.ToBinary, each after its byte count).
    /// </summary>
    public partial class TrackControler
    {
        /// <summary>Reads the file's tracks in place of these; 0 on success (a file without tracks gives none).</summary>
        public int Load(string FileName)
        {
            List<FileIOWrapped.cstar_history_entry_wr> history = FileIOWrapped.History(FileName, FileIOWrapped.ADDITIONALTRACK, false);
            history.Sort((a, b) => a.unAffiliation.CompareTo(b.unAffiliation));
            List<Track> tracks = new List<Track>();
            foreach (FileIOWrapped.cstar_history_entry_wr entry in history)
            {
                byte[] data = ContainerObject.Load(FileName, FileIOWrapped.ADDITIONALTRACK, entry.unAffiliation);
                if (data == null)
                    return 1;
                BinaryReader reader = new BinaryReader(new MemoryStream(data));
                Track track = new Track();
                track.TrackTyp = reader.ReadInt32();
                track.TrackName = reader.ReadString();
                for (int i = reader.ReadInt32(); i > 0; i--)
                    track.TrackDataParameterNames.Add(reader.ReadString());
                for (int i = reader.ReadInt32(); i > 0; i--)
                {
                    BasisTrackData row = new BasisTrackData();
                    row.FromBinary(reader.ReadBytes(reader.ReadInt32()));
                    track.Data.Add(row);
                }
                tracks.Add(track);
            }
            _TrackList = tracks;
            return 0;
        }

        /// <summary>Writes the tracks into the file; 0 on success.</summary>
        public int Save(string FileName, string Username)
        {
            for (int t = 0; t < _TrackList.Count; t++)
            {
                Track track = _TrackList[t];
                MemoryStream stream = new MemoryStream();
                BinaryWriter writer = new BinaryWriter(stream);
                writer.Write(track.TrackTyp);
                writer.Write(track.TrackName ?? "");
                writer.Write(track.TrackDataParameterNames.Count);
                foreach (string name in track.TrackDataParameterNames)
                    writer.Write(name);
                writer.Write(track.Data.Count);
                foreach (BasisTrackData row in track.Data)
                {
                    byte[] bytes = row.ToBinary ?? System.BitConverter.GetBytes(row.Time);
                    writer.Write(bytes.Length);
                    writer.Write(bytes);
                }
                if (ContainerObject.Save(FileName, FileIOWrapped.ADDITIONALTRACK, (uint)(t + 1), stream.ToArray(), Username) != 0)
                    return 1;
            }
            return 0;
        }
    }
}
