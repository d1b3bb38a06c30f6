using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using ChrPlug;
using OnlineDecayRecalculator.Properties;

namespace OnlineDecayRecalculator
{
	/// <summary>
	/// Shows ConfiguratorProperties in the host configurator and keeps its values in the
	/// configuration file.
	/// </summary>
	public class Configurator : ConfiguratorPlugIn
	{
		private ConfigurationData _Config;
		private ConfiguratorProperties _GUI;

		public Configurator()
		{
			_Config = new ConfigurationData();
			_GUI = null;
		}

		public override void OnConfiguratorLoad(XmlDocument Config)
		{
			_Config.Load(Config);
		}

		public override void OnConfiguratorSave(XmlDocument Config)
		{
			_Config.Save(Config);
		}

		/// <summary>
		/// Creates the panel once and fills it with the stored values; the other panel hooks rely
		/// on this running first.
		/// </summary>
		public override void OnPlugInPropertieUINeededSoon()
		{
			if (_GUI == null)
				_GUI = new ConfiguratorProperties();
			_GUI.Channel = _Config.Channel;
			_GUI.HalfLifeTime = _Config.HalfLifeTime;
			_GUI.RefStart = _Config.RefStart;
			_GUI.RefEnd = _Config.RefEnd;
		}

		public override void OnSetupPropertieUI(Control UIControler)
		{
			UIControler.Size = new Size(_GUI.Width + 20, _GUI.Height + 65);
			_GUI.Location = new Point(10, 25);
			UIControler.Controls.Add(_GUI);
		}

		/// <summary>
		/// The panel's values reach the file only with the next OnConfiguratorSave.
		/// </summary>
		public override void OnPropertieOK()
		{
			_Config.Channel = _GUI.Channel;
			_Config.HalfLifeTime = _GUI.HalfLifeTime;
			_Config.RefStart = _GUI.RefStart;
			_Config.RefEnd = _GUI.RefEnd;
		}

		public override string OnSetupPropertieTitle()
		{
			return Resource.PropertyTitle;
		}
	}
}
