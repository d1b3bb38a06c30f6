using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace SolbeVo.PeakPurity
{
    /// <summary>The peak purity table of a data file is its PEAKPURITY object, the list as XML.</summary>
    public partial class PeakPurityContainer
    {
        /// <summary>Reads the file's peak purity table; 0 on success, 1 when there is none.</summary>
        public int Load(string FileName)
        {
            byte[] data = ContainerObject.Load(FileName, FileIOWrapped.PEAKPURITY, null);
            if (data == null)
                return 1;
            _PeakPurityData = (List<PeakPurityEntry>)new XmlSerializer(typeof(List<PeakPurityEntry>)).Deserialize(new MemoryStream(data));
            return 0;
        }

        /// <summary>Writes the table as the file's peak purity table; 0 on success.</summary>
        public int Save(string FileName, string Username)
        {
            MemoryStream stream = new MemoryStream();
            new XmlSerializer(typeof(List<PeakPurityEntry>)).Serialize(stream, _PeakPurityData);
            return ContainerObject.Save(FileName, FileIOWrapped.PEAKPURITY, 0, stream.ToArray(), Username);
        }
    }
}
