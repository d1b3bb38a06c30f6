using System;
using System.Globalization;
using System.Xml;
using OnlineDecayRecalculator.Properties;

namespace OnlineDecayRecalculator
{
	/// <summary>
	/// Settings of the decay recalculation: the channel (1 to 4), the half-life and the reference
	/// period, all times in minutes. Stored as an OnlineDecayRecalculator element with one attribute
	/// each under the configuration's root. The defaults are those of ConfiguratorProperties.
	/// </summary>
	internal class ConfigurationData
	{
		public ConfigurationData()
		{
			Channel = 1;
			HalfLifeTime = 2f;
			RefStart = 0f;
			RefEnd = 0.3f;
		}

		public int Channel { get; set; }
		public float HalfLifeTime { get; set; }
		public float RefStart { get; set; }
		public float RefEnd { get; set; }

		/// <summary>
		/// Appends the element under ChromStarConfiguration; nothing is written without that root.
		/// </summary>
		public void Save(XmlDocument d)
		{
			XmlNode root = d.SelectSingleNode("ChromStarConfiguration");
			if (root == null)
				return;
			XmlNode node = root.AppendChild(d.CreateElement("OnlineDecayRecalculator"));
			node.Attributes.Append(d.CreateAttribute("Channel")).InnerText = Channel.ToString(CultureInfo.InvariantCulture);
			node.Attributes.Append(d.CreateAttribute("HalfLifeTime")).InnerText = HalfLifeTime.ToString("R", CultureInfo.InvariantCulture);
			node.Attributes.Append(d.CreateAttribute("RefStart")).InnerText = RefStart.ToString("R", CultureInfo.InvariantCulture);
			node.Attributes.Append(d.CreateAttribute("RefEnd")).InnerText = RefEnd.ToString("R", CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Without the element the defaults stay and null is returned. A missing or unreadable
		/// attribute stops the reading there and gives the read error text, naming the attribute.
		/// </summary>
		public string Load(XmlDocument d)
		{
			XmlNode node = d.SelectSingleNode("ChromStarConfiguration//OnlineDecayRecalculator");
			if (node == null)
				return null;
			string param = "Channel";
			try
			{
				Channel = int.Parse(node.Attributes[param].InnerText, CultureInfo.InvariantCulture);
				param = "HalfLifeTime";
				HalfLifeTime = float.Parse(node.Attributes[param].InnerText, CultureInfo.InvariantCulture);
				param = "RefStart";
				RefStart = float.Parse(node.Attributes[param].InnerText, CultureInfo.InvariantCulture);
				param = "RefEnd";
				RefEnd = float.Parse(node.Attributes[param].InnerText, CultureInfo.InvariantCulture);
			}
			catch (Exception e)
			{
				return Resource.ConfigReadError1 + "\n" + Resource.ConfigReadErrorPart2 + ": " + param + "\n" +
					Resource.ConfigReadErrorPart3 + ": " + DateTime.Now + "\n" +
					Resource.ConfigReadErrorPart4 + e.GetType().Name + "\n" + Resource.ConfigReadErrorPart5 + ": " + e.Message;
			}
			return null;
		}
	}
}
