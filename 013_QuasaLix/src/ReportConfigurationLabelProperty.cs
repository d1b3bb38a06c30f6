/*
 * Adds a drop-down to a label property editor for choosing which configuration value a report
 * label shows. The constructor fills the drop-down with localized entries, each pairing a
 * ConfigurationDockValue with its display text. SelectedDockValue converts between the selected
 * entry and the enum's integer value in both directions. InitializeComponent in the designer half
 * creates DockValueCB and places it on PropertieTabPage, so it has to run before any item is
 * added.
 */
using System.Text;
using System.Windows.Forms;
using System.Drawing.Design;

namespace QuasaLix
{
    public partial class ReportConfigurationLabelProperty : ReportLabelPropertie
    {
        /// <summary>
        /// The combo box displays an item through ToString, so Text is what the user sees and Value
        /// is what SelectedDockValue reads or matches.
        /// </summary>
        private class ComboBoxDockItem
        {
            public ConfigurationDockValue Value;
            public string Text;

            public ComboBoxDockItem()
            {
                Value = ConfigurationDockValue.Nothing;

                Text = null;
            }

            public ComboBoxDockItem(ConfigurationDockValue value, string text)
            {
                Value = value;
                Text = text;
            }

            /// <summary>
            /// Falls back to the type name when Text is null. That happens with the parameterless
            /// constructor, or when GetString finds no resource under the requested name.
            /// </summary>
            public override string ToString()
            {
                if (Text != null) return Text;
                return base.ToString();
            }
        }

        /// <summary>
        /// Looks strings up in the QuasaLix.LocalStrings.Strings resources of this assembly.
        /// GetString(name) resolves them for the current UI culture.
        /// </summary>
        private System.Resources.ResourceManager _rm = new System.Resources.ResourceManager("QuasaLix.LocalStrings.Strings", System.Reflection.Assembly.GetExecutingAssembly());

        public ReportConfigurationLabelProperty() : base()
        {
            // Must come first, because DockValueCB is null until the designer code creates it.
            InitializeComponent();

            DockValueCB.Items.Add(new ComboBoxDockItem(ConfigurationDockValue.PumpValue,  _rm.GetString("ConfigurationDockValuePumpValue")));
            DockValueCB.Items.Add(new ComboBoxDockItem(ConfigurationDockValue.PumpCycle, _rm.GetString("ConfigurationDockValuePumpCycle")));
            DockValueCB.Items.Add(new ComboBoxDockItem(ConfigurationDockValue.PumpIsocratic, _rm.GetString("ConfigurationDockValuePumpIsocratic")));
            DockValueCB.Items.Add(new ComboBoxDockItem(ConfigurationDockValue.PumpMin, _rm.GetString("ConfigurationDockValuePumpMin")));
            DockValueCB.Items.Add(new ComboBoxDockItem(ConfigurationDockValue.PumpMax, _rm.GetString("ConfigurationDockValuePumpMax")));

            // Adds three entries for each of five optional parameter slots, with the value set to
            // the base member plus i. For example, i = 2 gives PumpOptionalParamterName + 2, and
            // the format string receives 3, so the text numbers the slots 1 to 5.
            for (int i = 0; i < 5; i++)
            {
                DockValueCB.Items.Add(new ComboBoxDockItem(ConfigurationDockValue.PumpOptionalParamterName + i, string.Format(_rm.GetString("ConfigurationDockValuePumpOPName"), i + 1)));
                DockValueCB.Items.Add(new ComboBoxDockItem(ConfigurationDockValue.PumpOptionalParamterParameter + i, string.Format(_rm.GetString("ConfigurationDockValuePumpOPParameter"), i + 1)));
                DockValueCB.Items.Add(new ComboBoxDockItem(ConfigurationDockValue.PumpOptionalParamterUnit + i, string.Format(_rm.GetString("ConfigurationDockValuePumpOPUnit"), i + 1)));
            }

            DockValueCB.Items.Add(new ComboBoxDockItem(ConfigurationDockValue.AutosamplerLoopVolume, _rm.GetString("ConfigurationDockValueAutosamplerLoopVolume")));
            DockValueCB.Items.Add(new ComboBoxDockItem(ConfigurationDockValue.AutosamplerInjectionVolume, _rm.GetString("ConfigurationDockValueAutosamplerInjectionVolume")));
            DockValueCB.Items.Add(new ComboBoxDockItem(ConfigurationDockValue.AutosamplerMaxVolume, _rm.GetString("ConfigurationDockValueAutosamplerMaxVolume")));
            DockValueCB.Items.Add(new ComboBoxDockItem(ConfigurationDockValue.AutosamplerMaxInjections, _rm.GetString("ConfigurationDockValueAutosamplerMaxInjections")));

            // Adds autosampler entries in the same three-per-slot pattern as the pump loop above.
            for (int i = 0; i < 5; i++)
            {
                DockValueCB.Items.Add(new ComboBoxDockItem(ConfigurationDockValue.AutosamplerOptionalParameterName + i, string.Format(_rm.GetString("ConfigurationDockValueAutosamplerOPName"), i + 1)));
                DockValueCB.Items.Add(new ComboBoxDockItem(ConfigurationDockValue.AutosamplerOptionalParameterParameter + i, string.Format(_rm.GetString("ConfigurationDockValueAutosamplerOPParameter"), i + 1)));
                DockValueCB.Items.Add(new ComboBoxDockItem(ConfigurationDockValue.AutosamplerOptionalParameterUnit + i, string.Format(_rm.GetString("ConfigurationDockValueAutosamplerOPUnit"), i + 1)));
            }

            DockValueCB.Items.Add(new ComboBoxDockItem(ConfigurationDockValue.DetectorWaveLength, _rm.GetString("ConfigurationDockValueDetectorWaveLength")));
            DockValueCB.Items.Add(new ComboBoxDockItem(ConfigurationDockValue.DetectorRange, _rm.GetString("ConfigurationDockValueDetectorRange")));
            DockValueCB.Items.Add(new ComboBoxDockItem(ConfigurationDockValue.DetectorRangeUnit, _rm.GetString("ConfigurationDockValueDetectorUnit")));
            
            // Adds detector entries in the same three-per-slot pattern as the pump loop above.
            for (int i = 0; i < 5; i++)
            {
                DockValueCB.Items.Add(new ComboBoxDockItem(ConfigurationDockValue.DetectorOptionalParameterName + i, string.Format(_rm.GetString("ConfigurationDockValueDetectorOPName"), i + 1)));
                DockValueCB.Items.Add(new ComboBoxDockItem(ConfigurationDockValue.DetectorOptionalParameterParameter + i, string.Format(_rm.GetString("ConfigurationDockValueDetectorOPParameter"), i + 1)));
                DockValueCB.Items.Add(new ComboBoxDockItem(ConfigurationDockValue.DetectorOptionalParameterUnit + i, string.Format(_rm.GetString("ConfigurationDockValueDetectorOPUnit"), i + 1)));
            }

            // Selects the first entry (PumpValue), so the getter has an item to read right after
            // construction.
            DockValueCB.SelectedIndex = 0;
        }

        public int SelectedDockValue
        {
            // The getter expects a ComboBoxDockItem to be selected. If nothing is selected, the
            // as-cast yields null and reading Value throws.
            get { return (int)(DockValueCB.SelectedItem as ComboBoxDockItem).Value; }
            set
            {
                // Searches the items in order by their integer value and selects the first match.
                // If no item matches, the current selection stays unchanged.
                for (int i = 0; i < DockValueCB.Items.Count; i++)
                {
                    if (DockValueCB.Items[i] is ComboBoxDockItem && (int)((DockValueCB.Items[i] as ComboBoxDockItem).Value) == value)
                    {
                        DockValueCB.SelectedItem = DockValueCB.Items[i];
                        break;
                    }
                }
            }
        }
    }
}
