/*
 * Holds two plug-in settings, a sequence file path and a maximal runtime, and moves them to and
 * from an XML configuration document. Save appends a PumpStopSecurity element carrying Sequence
 * and MaxRuntime attributes under the ChromStarConfiguration root. Load reads them back from the
 * first such element found at any depth below that root. Errors are swallowed in both directions,
 * so a missing attribute or an unparsable number leaves the value the object already held.
 */
using System;
using System.Xml;

namespace PumpStopSecurity
{
    public class ConfigurationData
    {
        private String _Sequence;
        private double _dMaximalRuntime;

        public ConfigurationData()
        {
            _Sequence = "";
            _dMaximalRuntime = 0.0;
        }

        public String Sequence
        {
            get { return _Sequence; }
            set { _Sequence = value; }
        }

        public double MaximalRuntime
        {
            get { return _dMaximalRuntime; }
            set { _dMaximalRuntime = value; }
        }

        /// <summary>
        /// Does nothing when the document's root is not ChromStarConfiguration. Each call appends a
        /// new element, so saving twice into one document gives two elements.
        /// </summary>
        public void Save(XmlDocument d)
        {
            try
            {
                XmlNode BaseNode = d.SelectSingleNode("ChromStarConfiguration");
                if (BaseNode != null)
                {
                    XmlNode PlugInNode = d.CreateElement("PumpStopSecurity");
                    PlugInNode.Attributes.Append(d.CreateAttribute("Sequence")).InnerText = _Sequence.ToString();
                    // Written with the current culture's format, which is also what double.Parse
                    // in Load uses; for example, 2.5 may be stored as "2,5".
                    PlugInNode.Attributes.Append(d.CreateAttribute("MaxRuntime")).InnerText = _dMaximalRuntime.ToString();
                    BaseNode.AppendChild(PlugInNode);
                }
            }
            catch (Exception)
            {
            }
        }

        public void Load(XmlDocument d)
        {
            XmlNode PlugInNode = d.SelectSingleNode("ChromStarConfiguration//PumpStopSecurity");
            if (PlugInNode != null)
            {
                try
                {
                    _Sequence = PlugInNode.Attributes["Sequence"].InnerText;
                }
                catch (Exception)
                {
                }
                try
                {
                    // A missing attribute makes the indexer return null, and unparsable text makes
                    // Parse throw; either way the previous runtime is kept. The sequence is read
                    // in its own try, so a failure here does not discard it.
                    _dMaximalRuntime = double.Parse(PlugInNode.Attributes["MaxRuntime"].InnerText);
                }
                catch (Exception)
                {
                }

            }
        }
    }
}
