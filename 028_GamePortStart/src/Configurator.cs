/*
 * Connects the settings data and the settings panel to the host's configurator hooks. Load and
 * save go to the XML document, the panel is filled from the data before it is shown, and its
 * values are copied back on OK.
 */
using System.Windows.Forms;
using ChrPlug;
using System.Xml;
using System.Drawing;

namespace GamePortStart
{
	internal class Configurator : ConfiguratorPlugIn
	{
		#region CONSTRUCTORS
		public Configurator()
		{
			_GUI = new ConfigurationProperties();
			_Config = new ConfigurationData();
		}
		#endregion

		#region METHODS
		public override void OnConfiguratorLoad(XmlDocument Config)
		{
			// Passing false keeps load errors silent here; the runtime passes true and shows them.
			_Config.Load(Config, false);
		}

		public override void OnConfiguratorSave(XmlDocument Config)
		{
			_Config.Save(Config);
		}

		public override void OnSetupPropertieUI(Control UIControler)
		{
			UIControler.Size = new Size(230, 150);
			_GUI.Location = new Point(10, 25);
			UIControler.Controls.Add(_GUI);
		}

		public override void OnPlugInPropertieUINeededSoon()
		{
			_GUI.JoystickNo = _Config.JoyStick;
			_GUI.ButtonkNo = _Config.ButtonNo;
			_GUI.ValveID = _Config.ValveID;
		}

		public override void OnPropertieOK()
		{
			// Only OK copies the panel values into the data. Until then, edits exist only in the
			// panel.
			_Config.JoyStick = _GUI.JoystickNo;
			_Config.ButtonNo = _GUI.ButtonkNo;
			_Config.ValveID = _GUI.ValveID;
		}

		public override string OnSetupPropertieTitle()
		{
			return "GamePort Start";
		}
		#endregion

		#region VARIABLES
		private ConfigurationProperties _GUI;
		private ConfigurationData _Config;
		#endregion
	}
}
