using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using ChrPlug;
using SolbeVo.Configuration;

namespace OvenControl
{
    /// <summary>
    /// The configurator's page of the plug-in (PlugInGUI: driver, its settings, initial temperature,
    /// label IDs), and the method function 7000 that sets the oven temperature.
    /// </summary>
    public class Configurator : ConfiguratorPlugIn
    {
        const int SetTemperatureFunction = 7000;

        ConfigurationData _Config;
        PlugInGUI _GUI;

        public Configurator()
        {
            _Config = new ConfigurationData();
            _GUI = new PlugInGUI();
        }

        public override void OnConfiguratorLoad(XmlDocument Config)
        {
            _Config.Load(Config);
        }

        public override void OnConfiguratorSave(XmlDocument Config)
        {
            _Config.Save(Config);
        }

        public override void OnSetupPropertieUI(Control UIControler)
        {
            UIControler.Size = new Size(_GUI.Width + 20, _GUI.Height + 45);
            _GUI.Location = new Point(10, 35);
            UIControler.Controls.Add(_GUI);
        }

        /// <summary>
        /// The driver is set first: its settings control takes the parameter only once it exists.
        /// </summary>
        public override void OnPlugInPropertieUINeededSoon()
        {
            _GUI.Driver = _Config.DriverLocation;
            _GUI.DriverParameter = _Config.DriverParameter;
            _GUI.InitTemperature = _Config.InitTemperature;
            _GUI.IsLabelID = _Config.IsVisualizationLabelID;
            _GUI.IdealLabelID = _Config.IdealVisualizationLabelID;
        }

        public override void OnPropertieOK()
        {
            _Config.DriverLocation = _GUI.Driver;
            // Without a driver control the parameter stays as it was.
            _Config.DriverParameter = _GUI.DriverParameter ?? _Config.DriverParameter;
            _Config.InitTemperature = _GUI.InitTemperature;
            _Config.IsVisualizationLabelID = _GUI.IsLabelID;
            _Config.IdealVisualizationLabelID = _GUI.IdealLabelID;
        }

        public override string OnSetupPropertieTitle()
        {
            return Properties.Resource.PlugInName;
        }

        public override void OnEditCofigurationBeforSave(ConfigurationFile cfg)
        {
            if (cfg.LCExtenstion == null)
                cfg.LCExtenstion = new ConfigurationLCExtension();
            cfg.LCExtenstion.LCExtension.Add(CreateSingleParameterFunction(SetTemperatureFunction,
                Properties.Resource.FuncTemperature, Properties.Resource.TemperatureParameter));
        }
    }
}
