using System;
using System.IO;
using System.Xml;

namespace SolbeVo.AuditTrail
{
    /// <summary>The file's audit trail is its AUDIT object: XML, one element a entry with its time (ticks) and user.</summary>
    public partial class AuditContainerControl
    {
        /// <summary>Reads the entries of the file's audit trail in place of these; 0 on success, 1 when there is none.</summary>
        public int Load(string FileName)
        {
            byte[] data = ContainerObject.Load(FileName, FileIOWrapped.AUDIT, null);
            if (data == null)
                return 1;
            XmlDocument d = new XmlDocument();
            d.Load(new MemoryStream(data));
            AuditTrialEntrys.Clear();
            foreach (XmlElement e in d.DocumentElement.ChildNodes)
            {
                AuditTrailEntry entry = new AuditTrailEntry(e.InnerText, e.GetAttribute("u"));
                entry.EntryTime = new DateTime(long.Parse(e.GetAttribute("t")));
                AuditTrialEntrys.Add(entry);
            }
            return 0;
        }

        /// <summary>Writes the entries as the file's audit trail; 0 on success.</summary>
        public int Save(string FileName, string Username)
        {
            XmlDocument d = new XmlDocument();
            XmlElement root = (XmlElement)d.AppendChild(d.CreateElement("AuditTrail"));
            foreach (AuditTrailEntry entry in AuditTrialEntrys)
            {
                XmlElement e = (XmlElement)root.AppendChild(d.CreateElement("e"));
                e.SetAttribute("t", (entry.EntryTime == null ? DateTime.Now : (DateTime)entry.EntryTime).Ticks.ToString());
                e.SetAttribute("u", entry.EntryUsername ?? "");
                e.InnerText = entry.EntryString ?? "";
            }
            MemoryStream stream = new MemoryStream();
            d.Save(stream);
            return ContainerObject.Save(FileName, FileIOWrapped.AUDIT, 0, stream.ToArray(), Username);
        }
    }
}
