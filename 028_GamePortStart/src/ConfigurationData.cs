/*
 * Holds the plug-in's three integer settings (joystick number, button number, valve ID) and stores
 * them as attributes of a GamePortStart element in an XML configuration document. Save writes the
 * current fields. Load reads them back, falling back per field to the constructor defaults, and
 * can show an error box when any fallback happens. Both the configurator and the runtime use this
 * class.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using GamePortStart.Properties;

namespace GamePortStart
{
	/// <summary>
	/// Konfigurationsdaten des GamePort Start Plug Ins
	/// </summary>
	internal class ConfigurationData
	{
		#region CONSTRUCTORS
		public ConfigurationData()
		{
			// Defaults 0, 1, 0 match the fallbacks in Load, so an unconfigured plug-in and a
			// failed load end with the same values.
			_nJoyStick = 0;
			_nButtonNo = 1;
			_nValveID = 0;
		}
		#endregion

		#region PROPERTIES
		public int JoyStick
		{
			set
			{
				_nJoyStick = value;
			}

			get
			{
				return _nJoyStick;
			}
		}

		public int ButtonNo
		{
			set
			{
				_nButtonNo = value;
			}

			get
			{
				return _nButtonNo;
			}
		}

		public int ValveID
		{
			set
			{
				_nValveID = value;
			}

			get
			{
				return _nValveID;
			}
		}
		#endregion

		#region METHODS
		/// <summary>
		/// Appends a new GamePortStart element under the root ChromStarConfiguration node. Nothing
		/// is written if that root is missing. Any existing GamePortStart element is not removed
		/// first. Exceptions are swallowed, so a failed save gives no sign.
		/// </summary>
		public void Save(XmlDocument d)
		{
			try
			{
				XmlNode PlugInsConfig = d.SelectSingleNode("ChromStarConfiguration");
				if (PlugInsConfig != null)
				{
					XmlNode QPCRConfigNode = d.CreateElement("GamePortStart");

					XmlAttribute ns = QPCRConfigNode.Attributes.Append(d.CreateAttribute("JoystickNo"));
					ns.InnerText = _nJoyStick.ToString();

					XmlAttribute no = QPCRConfigNode.Attributes.Append(d.CreateAttribute("ButtonNo"));
					no.InnerText = _nButtonNo.ToString();

					XmlAttribute id = QPCRConfigNode.Attributes.Append(d.CreateAttribute("ValveID"));
					id.InnerText = _nValveID.ToString();

					PlugInsConfig.AppendChild(QPCRConfigNode);
				}
			}
			catch (Exception)
			{
			}
		}

		public void Load(XmlDocument d, bool bShowError)
		{
			bool bDefaultWasAssigned = false;
			// The descendant path finds a GamePortStart at any depth under the root. When there
			// are several, as repeated Save calls can leave, the first in document order is used.
			XmlNode CreateNode = d.SelectSingleNode("ChromStarConfiguration//GamePortStart");
			if (CreateNode != null)
			{
				try
				{
					// A missing attribute makes the indexer return null, and the resulting
					// exception lands in the catch just like unparsable text such as
					// JoystickNo="x". Each field falls back on its own.
					_nJoyStick = int.Parse(CreateNode.Attributes["JoystickNo"].InnerText);
				}
				catch (Exception)
				{
					_nJoyStick = 0;
					bDefaultWasAssigned = true;
				}

				try
				{
					_nButtonNo = int.Parse(CreateNode.Attributes["ButtonNo"].InnerText);
				}
				catch (Exception)
				{
					_nButtonNo = 1;
					bDefaultWasAssigned = true;
				}

				try
				{
					_nValveID = int.Parse(CreateNode.Attributes["ValveID"].InnerText);
				}
				catch (Exception)
				{
					_nValveID = 0;
					bDefaultWasAssigned = true;
				}
			}
			else
			{
				bDefaultWasAssigned = true;
			}

			// The flag is also set when the whole element is absent, so a configuration without
			// this plug-in's element reports an error when bShowError is true.
			if (bDefaultWasAssigned)
			{
				if (bShowError)
				{
					MessageBox.Show(Resource.ConfigLoadError, "GamePort Start", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}
		#endregion

		#region VARIABLES
		private int _nJoyStick;
		private int _nButtonNo;
		private int _nValveID;
		#endregion
	}
}
