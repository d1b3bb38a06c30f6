using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Xml;

namespace SolbeVo.Documentation
{
    /// <summary>The documentation of a data file is its DOCHEADER object: one XML element with a field of Doc an
    /// attribute (DateAndTime as ticks).</summary>
    public partial class DocContainerControl
    {
        /// <summary>Reads the file's documentation into Doc; 0 on success, 1 when there is none.</summary>
        public int Load(string FileName)
        {
            byte[] data = ContainerObject.Load(FileName, FileIOWrapped.DOCHEADER, null);
            if (data == null)
                return 1;
            XmlDocument d = new XmlDocument();
            d.Load(new MemoryStream(data));
            DocumentationContainer doc = new DocumentationContainer();
            foreach (FieldInfo f in typeof(DocumentationContainer).GetFields())
            {
                XmlAttribute a = d.DocumentElement.Attributes[f.Name];
                if (a != null)
                    f.SetValue(doc, f.FieldType == typeof(ValueType) ? new DateTime(long.Parse(a.Value))
                        : Convert.ChangeType(a.Value, f.FieldType, CultureInfo.InvariantCulture));
            }
            Doc = doc;
            return 0;
        }

        /// <summary>Writes Doc as the file's documentation; 0 on success.</summary>
        public int Save(string FileName, string Username)
        {
            XmlDocument d = new XmlDocument();
            XmlElement e = (XmlElement)d.AppendChild(d.CreateElement("Documentation"));
            foreach (FieldInfo f in typeof(DocumentationContainer).GetFields())
            {
                object value = f.GetValue(Doc);
                if (value != null)
                    e.SetAttribute(f.Name, value is DateTime ? ((DateTime)value).Ticks.ToString() : Convert.ToString(value, CultureInfo.InvariantCulture));
            }
            MemoryStream stream = new MemoryStream();
            d.Save(stream);
            return ContainerObject.Save(FileName, FileIOWrapped.DOCHEADER, 0, stream.ToArray(), Username);
        }
    }
}
