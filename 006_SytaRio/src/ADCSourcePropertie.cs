using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using SolbeVo.Configuration;

namespace SytaRio
{
    /// <summary>
    /// The data-source part of the AD board and net box pages: the board itself or a data-source
    /// driver found beside the programs. A driver X.dll is one whose class X.DriverGUI answers
    /// GetSourceName, GetDeviceImage and GetGUI; its settings page is hosted here and its settings
    /// string goes through OnSetConfiguration / OnGetConfiguration into ADCSource.SourcePlugIn.
    /// </summary>
    public class ADCSourcePropertie : UserControl
    {
        private class SourceItem
        {
            public string Path;
            public Type DriverGUI;
            public string Name;
            public override string ToString() { return Name; }
        }

        private ConfigurationFile _Config;
        private bool _bReprocessView;
        private ComboBox SourceCB;
        private CheckBox ExternalStopCB;
        private PictureBox DevicePB;
        private Panel DriverGUIPanel;
        private Control _DriverGUI;

        public ADCSourcePropertie()
        {
            BackColor = Color.Transparent;
            Size = new Size(400, 190);
            SourceCB = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(90, 2), Size = new Size(240, 21) };
            SourceCB.Items.Add("AD board");
            SourceCB.SelectedIndex = 0;
            SourceCB.SelectedIndexChanged += delegate { ShowDriverGUI(); };
            ExternalStopCB = new CheckBox { Text = "External stop", Location = new Point(3, 28), Size = new Size(150, 20) };
            DevicePB = new PictureBox { Location = new Point(335, 2), Size = new Size(60, 46), SizeMode = PictureBoxSizeMode.Zoom };
            DriverGUIPanel = new Panel { Location = new Point(3, 52), Size = new Size(394, 136), AutoScroll = true };
            Controls.AddRange(new Control[] { new Label { Text = "Data source:", Location = new Point(3, 5), Size = new Size(85, 18) },
                SourceCB, ExternalStopCB, DevicePB, DriverGUIPanel });
            foreach (string dir in new[] { Application.StartupPath, System.IO.Path.Combine(Application.StartupPath, "System") })
                if (Directory.Exists(dir))
                    foreach (string f in Directory.GetFiles(dir, "*.dll"))
                        AddSource(f);
        }

        private void AddSource(string path)
        {
            try
            {
                string name = System.IO.Path.GetFileNameWithoutExtension(path);
                Type t = Assembly.LoadFrom(path).GetType(name + ".DriverGUI");
                if (t != null && t.GetMethod("GetGUI") != null)
                    SourceCB.Items.Add(new SourceItem { Path = path, DriverGUI = t, Name = (string)t.GetMethod("GetSourceName").Invoke(null, null) });
            }
            catch (Exception) { }
        }

        private static object Call(SourceItem s, string method, params object[] args)
        {
            return s.DriverGUI.GetMethod(method).Invoke(null, args);
        }

        private void ShowDriverGUI()
        {
            DriverGUIPanel.Controls.Clear();
            _DriverGUI = null;
            DevicePB.Image = null;
            SourceItem s = SourceCB.SelectedItem as SourceItem;
            if (s == null)
                return;
            try
            {
                DevicePB.Image = Call(s, "GetDeviceImage") as Image;
                _DriverGUI = (Control)Call(s, "GetGUI");
                DriverGUIPanel.Controls.Add(_DriverGUI);
                _DriverGUI.Enabled = !_bReprocessView;
                ConfigurationSourcePlugIn sp = _Config != null && _Config.ADCSource != null ? _Config.ADCSource.SourcePlugIn : null;
                if (sp != null && sp.Location != null && System.IO.Path.GetFileName(sp.Location).ToUpper() == System.IO.Path.GetFileName(s.Path).ToUpper())
                    Call(s, "OnSetConfiguration", sp.Parameter ?? "", _DriverGUI);
            }
            catch (Exception) { }
        }

        public ConfigurationFile Config
        {
            get { return _Config; }
            set
            {
                _Config = value;
                if (_Config == null)
                    return;
                int sel = 0;
                ConfigurationSourcePlugIn sp = _Config.ADCSource != null ? _Config.ADCSource.SourcePlugIn : null;
                for (int i = 1; sp != null && sp.Location != null && i < SourceCB.Items.Count; i++)
                    if (System.IO.Path.GetFileName(((SourceItem)SourceCB.Items[i]).Path).ToUpper() == System.IO.Path.GetFileName(sp.Location).ToUpper())
                        sel = i;
                ExternalStopCB.Checked = _Config.ADCSource != null && _Config.ADCSource.ExternalStop;
                if (SourceCB.SelectedIndex == sel)
                    ShowDriverGUI();
                SourceCB.SelectedIndex = sel;
            }
        }

        public bool ReprocessView
        {
            get { return _bReprocessView; }
            set
            {
                _bReprocessView = value;
                SourceCB.Enabled = ExternalStopCB.Enabled = !value;
                if (_DriverGUI != null)
                    _DriverGUI.Enabled = !value;
            }
        }

        /// <summary>
        /// Writes the chosen source back into the configuration; false when the driver refuses its
        /// page's values.
        /// </summary>
        public bool StoreControlData()
        {
            try
            {
                if (_Config.ADCSource == null)
                    _Config.ADCSource = new ConfigurationADCSource();
                _Config.ADCSource.ExternalStop = ExternalStopCB.Checked;
                SourceItem s = SourceCB.SelectedItem as SourceItem;
                if (s == null)
                {
                    _Config.ADCSource.SourcePlugIn = null;
                    return true;
                }
                ConfigurationSourcePlugIn sp = _Config.ADCSource.SourcePlugIn ?? new ConfigurationSourcePlugIn();
                // A driver other than the stored one gets a channel of its own, named after it.
                if (sp.Channels == null || sp.Location == null || System.IO.Path.GetFileName(sp.Location).ToUpper() != System.IO.Path.GetFileName(s.Path).ToUpper())
                    sp.Channels = new List<ConfigurationChannel>();
                sp.Location = s.Path;
                sp.Parameter = (string)Call(s, "OnGetConfiguration", _DriverGUI);
                if (sp.Channels.Count == 0)
                    sp.Channels.Add(new ConfigurationChannel(s.Name, 1, "mV", 0, 1));
                _Config.ADCSource.SourcePlugIn = sp;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
