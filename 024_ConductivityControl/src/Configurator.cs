/*
 * Links the plug-in's stored settings, its edit panel and the host's configuration file. Settings
 * live in a ConfigurationData instance that is loaded from and saved to XML. They are copied into
 * the panel before it is shown and copied back only on OK, so edits that are not confirmed never
 * reach the stored settings. Before the configuration file is saved, four LC extension functions
 * are added, each tagged with a fixed command number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ChrPlug;
using SolbeVo.Configuration;
using System.Xml;
using ConductivityControl.Properties;

namespace ConductivityControl
{
    public class Configurator : ConfiguratorPlugIn
    {
        /// <summary>
        /// The only source written to XML in OnConfiguratorSave, so panel edits are saved only
        /// after OnPropertieOK has copied them here.
        /// </summary>
        private ConfigurationData _Config;

        private ConfigurationPropertie _GUI;

        public Configurator()
        {
            _Config = new ConfigurationData();

            _GUI = new ConfigurationPropertie();
        }

        public override void OnConfiguratorLoad(XmlDocument Config)
        {
            _Config.Load(Config, false);
        }

        public override void OnConfiguratorSave(XmlDocument Config)
        {
            _Config.Save(Config);
        }

        public override void OnSetupPropertieUI(Control UIControler)
        {
            UIControler.Size = new System.Drawing.Size(270, 300);

            _GUI.Location = new System.Drawing.Point(10, 35);

            UIControler.Controls.Add(_GUI);
        }

        public override void OnPlugInPropertieUINeededSoon()
        {
            // Refreshes every field from the stored settings, which replaces any unconfirmed
            // values left in the panel from an earlier opening.
            _GUI.Port = _Config.Port;
            _GUI.Range = _Config.Range;
            _GUI.Reverse = _Config.Reverse;
            _GUI.Autozero = _Config.Autozero;
            _GUI.Temperature = _Config.Temperature;
        }

        public override void OnPropertieOK()
        {
            _Config.Port = _GUI.Port;
            _Config.Range = _GUI.Range;
            _Config.Reverse = _GUI.Reverse;
            _Config.Autozero = _GUI.Autozero;
            _Config.Temperature = _GUI.Temperature;
        }

        public override string OnSetupPropertieTitle()
        {
            return Resources.PlugInName;
        }

        /// <summary>
        /// These numbers are written into the configuration file as function identifiers, so
        /// changing one changes which identifier the host sees for that function.
        /// </summary>
        public enum LCExtenstionCommand
        {
            Autozero = 6000,
            Reverse = 6001,
            Temperature = 6002,
            Range = 6003
        }

        public override void OnEditCofigurationBeforSave(ConfigurationFile cfg)
        {
            // Creates the extension container when it is absent, so the Add calls below have a
            // list to add to. An existing container is kept and appended to.
            if (cfg.LCExtenstion == null) 
                cfg.LCExtenstion = new ConfigurationLCExtension();
            
            // Autozero and Reverse each get a two-choice function, with Off as the first choice
            // and On as the second.
            cfg.LCExtenstion.LCExtension.Add(ConfiguratorPlugIn.CreateDoubleChooseParameterFunction((int)LCExtenstionCommand.Autozero, Resources.FuncAutozero, Resources.Off, Resources.On));
            cfg.LCExtenstion.LCExtension.Add(ConfiguratorPlugIn.CreateDoubleChooseParameterFunction((int)LCExtenstionCommand.Reverse, Resources.FuncReverse, Resources.Off, Resources.On));
            cfg.LCExtenstion.LCExtension.Add(ConfiguratorPlugIn.CreateSingleParameterFunction((int)LCExtenstionCommand.Temperature, Resources.FuncTemperature, Resources.TempParamerer));
            // Seventeen range labels, passed in this order as the choices for the Range command.
            List<string> Water = new List<string>();
            Water.Add("0.05 µs");
            Water.Add("0.1 µs");
            Water.Add("0.2 µs");
            Water.Add("0.5 µs");
            Water.Add("1.0 µs");
            Water.Add("2.0 µs");
            Water.Add("5.0 µs");
            Water.Add("10 µs");
            Water.Add("20 µs");
            Water.Add("50 µs");
            Water.Add("100 µs");
            Water.Add("200 µs");
            Water.Add("500 µs");
            Water.Add("1000 µs");
            Water.Add("2000 µs");
            Water.Add("5000 µs");
            Water.Add("10000 µs");

            cfg.LCExtenstion.LCExtension.Add(ConfiguratorPlugIn.CreateMultiChooseParameterFunction((int)LCExtenstionCommand.Range, Resources.FuncRange, Water));
        }
    }
}
