using System.Globalization;
using System.Xml;

namespace OvenControl
{
    /// <summary>
    /// The plug-in's settings, kept in the instrument configuration as
    /// &lt;OvenControl DriverLocation= DriverParameter= InitTemperature= IsVisualizationLabelID= IdealVisualizationLabelID= /&gt;
    /// under ChromStarConfiguration.
    /// </summary>
    public class ConfigurationData
    {
        public string DriverLocation = "";
        public string DriverParameter = "Port(1)";
        public float InitTemperature = 40;
        public int IsVisualizationLabelID = 25000;
        public int IdealVisualizationLabelID = 25001;

        /// <summary>
        /// Appends the element under the root; nothing is written without a ChromStarConfiguration root.
        /// </summary>
        public void Save(XmlDocument d)
        {
            XmlNode root = d.SelectSingleNode("ChromStarConfiguration");
            if (root == null)
                return;
            XmlElement e = d.CreateElement("OvenControl");
            e.SetAttribute("DriverLocation", DriverLocation);
            e.SetAttribute("DriverParameter", DriverParameter);
            e.SetAttribute("InitTemperature", InitTemperature.ToString(CultureInfo.InvariantCulture));
            e.SetAttribute("IsVisualizationLabelID", IsVisualizationLabelID.ToString());
            e.SetAttribute("IdealVisualizationLabelID", IdealVisualizationLabelID.ToString());
            root.AppendChild(e);
        }

        /// <summary>
        /// Reads the first OvenControl element; a missing or bad value keeps its default.
        /// </summary>
        public void Load(XmlDocument d)
        {
            XmlElement e = d.SelectSingleNode("ChromStarConfiguration//OvenControl") as XmlElement;
            if (e == null)
                return;
            if (e.HasAttribute("DriverLocation"))
                DriverLocation = e.GetAttribute("DriverLocation");
            if (e.HasAttribute("DriverParameter"))
                DriverParameter = e.GetAttribute("DriverParameter");
            float f;
            int n;
            if (float.TryParse(e.GetAttribute("InitTemperature"), NumberStyles.Float, CultureInfo.InvariantCulture, out f))
                InitTemperature = f;
            if (int.TryParse(e.GetAttribute("IsVisualizationLabelID"), out n))
                IsVisualizationLabelID = n;
            if (int.TryParse(e.GetAttribute("IdealVisualizationLabelID"), out n))
                IdealVisualizationLabelID = n;
        }
    }
}
