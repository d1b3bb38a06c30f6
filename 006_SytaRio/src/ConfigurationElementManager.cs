using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ChrPlug;
using SolbeVo.Configuration;

namespace SytaRio
{
    /// <summary>
    /// Builds the diagram of a ConfigurationFile on its host view, routes the host's mouse to the
    /// elements, and shows one property panel at a time at the ring button that opened it, hiding
    /// it again when the panel asks (OnHideMe).
    /// </summary>
    public class ConfigurationElementManager
    {
        public delegate void HidePropertie(object sender);
        public delegate void ButtonClicked(ConfigurationButton sender, ConfigurationElement element);

        public event EventHandler OnPropertieClosed;

        private Control _Host;
        private ConfigurationFile _Config;
        private bool _bReprocessView;
        private bool _bSuperUser;
        private List<ConfigurationElement> _Elements = new List<ConfigurationElement>();
        private List<Drawable> _Drawables = new List<Drawable>();
        private Control _OpenPropertie;
        private string _HoverText;

        public ConfigurationElementManager(Control host)
        {
            _Host = host;
        }

        public bool PropertieIsOpen
        {
            get { return _OpenPropertie != null; }
        }

        public Control OpenPropertie
        {
            get { return _OpenPropertie; }
        }

        public List<ConfigurationElement> Elements
        {
            get { return _Elements; }
        }

        public void Setup(ConfigurationFile cfg, bool bReprocessView, bool bSuperUser)
        {
            CloseOpenPropertie();
            _Config = cfg;
            _bReprocessView = bReprocessView;
            _bSuperUser = bSuperUser;
            Build();
        }

        #region Diagram
        private ButtonClicked Open(Func<Control> create)
        {
            return delegate (ConfigurationButton b, ConfigurationElement el) { ShowPropertie(b.Bounds.Location, create()); };
        }

        private ButtonClicked Add(Action add)
        {
            return delegate (ConfigurationButton b, ConfigurationElement el) { add(); OnPropertieClosed?.Invoke(this, EventArgs.Empty); Build(); _Host.Invalidate(); };
        }

        private void OnHover(ConfigurationButton b, bool bOver)
        {
            _HoverText = bOver ? b.Description : null;
            _Host.Invalidate();
        }

        private static Image DeviceFace(string name, Image picture)
        {
            Bitmap b = new Bitmap(80, 80);
            using (Graphics g = Graphics.FromImage(b))
            using (Font f = new Font(FontFamily.GenericSansSerif, name.Length > 12 ? 6.5f : 8f, FontStyle.Bold))
            using (StringFormat sf = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
            {
                if (picture != null)
                    g.DrawImage(ConfigurationView.GetScaledInstrumentImage(picture, new Size(56, 40)), 12, 4);
                g.DrawString(name, f, Brushes.Black, new RectangleF(0, picture != null ? 44 : 0, 80, picture != null ? 36 : 80), sf);
            }
            return b;
        }

        private ConfigurationEllipseElement Device(Point p, string name, Image picture)
        {
            ConfigurationEllipseElement e = new ConfigurationEllipseElement(p, 62, 18);
            e.Face = DeviceFace(name, picture);
            e.Tag = name;
            return e;
        }

        private void AddElement(ConfigurationElement e)
        {
            e.OnShowPropertie += ShowPropertie;
            e.OnNeedReDraw += delegate { _Host.Invalidate(); };
            _Elements.Add(e);
        }

        /// <summary>
        /// Lays out the diagram from the configuration: the instrument in the middle with the
        /// instrument-wide pages, each device and plug-in on a circle around it.
        /// </summary>
        public void Build()
        {
            _Elements.Clear();
            _Drawables.Clear();
            _HoverText = null;
            if (_Config == null)
                return;
            ConfigurationFile cfg = _Config;
            bool edit = !_bReprocessView;
            Point c = new Point(Math.Max(_Host.Width, 500) / 2, Math.Max(_Host.Height, 440) / 2);

            ConfigurationEllipseElement root = new ConfigurationEllipseElement(c, 95, 24);
            Image picture = null;
            try
            {
                if (cfg.View != null && cfg.View.ImagePath != null)
                {
                    string path = ConfigurationFile.GetPath(Application.StartupPath, cfg.View.ImagePath);
                    if (!System.IO.File.Exists(path))
                        path = System.IO.Path.Combine(System.IO.Path.Combine(Application.StartupPath, "System"), path);
                    picture = Image.FromFile(path);
                }
            }
            catch (Exception) { }
            root.Face = picture != null ? ConfigurationView.GetScaledInstrumentImage(picture, new Size(120, 120)) : DeviceFace("Instrument", null);
            root.Tag = "Instrument";
            List<KeyValuePair<string, ButtonClicked>> rb = new List<KeyValuePair<string, ButtonClicked>>();
            rb.Add(new KeyValuePair<string, ButtonClicked>("i|Instrument settings", Open(() => new RootPropertie(cfg, _bSuperUser))));
            rb.Add(new KeyValuePair<string, ButtonClicked>("Doc|Documentation", Open(() => new DocumentationPropertie(cfg))));
            rb.Add(new KeyValuePair<string, ButtonClicked>("Calc|Calculation", Open(() => new CalculationPropertie(cfg))));
            rb.Add(new KeyValuePair<string, ButtonClicked>("Vis|Visualization", Open(() => new VisualizationPropertie(cfg))));
            if (edit)
            {
                rb.Add(new KeyValuePair<string, ButtonClicked>("COM|Search devices on the serial ports", Open(() => new MultComWizard(cfg))));
                rb.Add(new KeyValuePair<string, ButtonClicked>("+Plg|Add a plug-in", Open(() => new PlugInAdder(cfg))));
                if (cfg.ADCSource == null)
                    rb.Add(new KeyValuePair<string, ButtonClicked>("+AD|Add the AD board", Add(() => { cfg.ADCSource = new ConfigurationADCSource(); AddChannel(cfg); })));
                if (cfg.Pump == null)
                    rb.Add(new KeyValuePair<string, ButtonClicked>("+P|Add a pump", Add(() => cfg.Pump = new ConfigurationPump())));
                if (cfg.Detector == null)
                    rb.Add(new KeyValuePair<string, ButtonClicked>("+D|Add a detector", Add(() => cfg.Detector = new ConfigurationDetector())));
                if (cfg.DADSource == null)
                    rb.Add(new KeyValuePair<string, ButtonClicked>("+DAD|Add a DAD", Add(() => cfg.DADSource = new ConfigurationDADSource())));
            }
            for (int i = 0; i < rb.Count; i++)
            {
                string[] s = rb[i].Key.Split('|');
                root.AddButton(360f * i / rb.Count, 16, Images.Face(s[0], Color.FromArgb(20, 60, 90)), Images.Face(s[0], Color.DarkRed), rb[i].Value, OnHover, s[1]);
            }

            List<ConfigurationEllipseElement> devices = new List<ConfigurationEllipseElement>();
            if (cfg.ADCSource != null)
            {
                bool net = cfg.NetSource != null;
                ConfigurationEllipseElement d = Device(Point.Empty, net ? "Net box" : "AD board", null);
                List<KeyValuePair<string, ButtonClicked>> b = new List<KeyValuePair<string, ButtonClicked>>();
                b.Add(new KeyValuePair<string, ButtonClicked>(net ? "Net|Net box and data source" : "AD|AD board and data source", Open(() => net ? (Control)new NetBoxPropertie(cfg) : new ADBoardPropertie(cfg))));
                for (int i = 0; i < cfg.ADCSource.Channels.Count; i++)
                {
                    int n = i;
                    b.Add(new KeyValuePair<string, ButtonClicked>((i + 1) + "|Channel " + (i + 1), Open(() => new ChannelPropertie(cfg, n, false))));
                }
                if (cfg.ADCSource.SourcePlugIn != null && cfg.ADCSource.SourcePlugIn.Channels != null)
                    for (int i = 0; i < cfg.ADCSource.SourcePlugIn.Channels.Count; i++)
                    {
                        int n = i;
                        b.Add(new KeyValuePair<string, ButtonClicked>("S" + (i + 1) + "|Data-source channel " + (i + 1), Open(() => new ChannelPropertie(cfg, n, true))));
                    }
                if (edit && cfg.ADCSource.Channels.Count < 4)
                    b.Add(new KeyValuePair<string, ButtonClicked>("+Ch|Add a channel", Add(() => AddChannel(cfg))));
                b.Add(new KeyValuePair<string, ButtonClicked>("X|Remove the " + (net ? "net box" : "AD board"), edit ? Add(() => cfg.ADCSource = null) : null));
                devices.Add(d);
                d.Tag = new object[] { d.Tag, b };
            }
            if (cfg.Pump != null)
                devices.Add(DeviceWith("Pump", null, "P|Pump", Open(() => new PumpPropertie(cfg)), edit ? Add(() => cfg.Pump = null) : null));
            if (cfg.Detector != null)
                devices.Add(DeviceWith("Detector", null, "D|Detector", Open(() => new DetectorPropertie(cfg)), edit ? Add(() => cfg.Detector = null) : null));
            if (cfg.DADSource != null)
                devices.Add(DeviceWith("DAD", null, "DAD|Diode array detector", Open(() => new DADPropertie(cfg)), edit ? Add(() => cfg.DADSource = null) : null));
            if (cfg.PlugInManager != null)
                foreach (ConfigurationPlugIn p in cfg.PlugInManager.PlugIns)
                {
                    ConfigurationPlugIn plugin = p;
                    if (!(plugin.Module is ChrPlugIn))
                        try { plugin.Module = new ChrPlugIn(plugin.PlugInPath); }
                        catch (Exception) { }
                    ChrPlugIn pin = plugin.Module as ChrPlugIn;
                    string name = pin != null ? pin.PlugInInformation.PlugInName : System.IO.Path.GetFileNameWithoutExtension(plugin.PlugInPath);
                    Image pic = pin != null ? pin.PlugInInformation.PlugInPicture : null;
                    devices.Add(DeviceWith(name, pic ?? Images.PlugIn, "S|" + name + " settings",
                        pin != null && pin.ConfiguratorPlugInPart != null ? Open(() => new PlugInPropertie(pin, cfg)) : null,
                        edit ? Add(() => cfg.PlugInManager.PlugIns.Remove(plugin)) : null));
                }

            int radius = Math.Max(200, Math.Min(c.X, c.Y) - 70);
            for (int i = 0; i < devices.Count; i++)
            {
                double a = Math.PI * 2 * i / devices.Count - Math.PI / 2 + 0.3;
                Point p = new Point(c.X + (int)(radius * 1.25 * Math.Cos(a)), c.Y + (int)(radius * 0.85 * Math.Sin(a)));
                object[] tag = (object[])devices[i].Tag;
                List<KeyValuePair<string, ButtonClicked>> b = (List<KeyValuePair<string, ButtonClicked>>)tag[1];
                ConfigurationEllipseElement d = new ConfigurationEllipseElement(p, 62, 18);
                d.Tag = tag[0];
                d.Face = devices[i].Face;
                for (int j = 0; j < b.Count; j++)
                    if (b[j].Value != null)
                    {
                        string[] s = b[j].Key.Split('|');
                        d.AddButton(360f * j / Math.Max(b.Count, 6), 14, Images.Face(s[0], Color.FromArgb(20, 60, 90)), Images.Face(s[0], Color.DarkRed), b[j].Value, OnHover, s[1]);
                    }
                _Drawables.Add(new ConnectionLine(c, p, new Pen(Color.FromArgb(39, 126, 158), 3)));
                AddElement(d);
            }
            AddElement(root);
        }

        private static void AddChannel(ConfigurationFile cfg)
        {
            int n = cfg.ADCSource.Channels.Count + 1;
            cfg.ADCSource.Channels.Add(new ConfigurationChannel("Channel " + n, n, "mV", 0, 1));
        }

        private ConfigurationEllipseElement DeviceWith(string name, Image picture, string open, ButtonClicked show, ButtonClicked remove)
        {
            ConfigurationEllipseElement d = Device(Point.Empty, name, picture);
            List<KeyValuePair<string, ButtonClicked>> b = new List<KeyValuePair<string, ButtonClicked>>();
            b.Add(new KeyValuePair<string, ButtonClicked>(open, show));
            b.Add(new KeyValuePair<string, ButtonClicked>("X|Remove " + name, remove));
            d.Tag = new object[] { d.Tag, b };
            return d;
        }
        #endregion

        #region Panels
        /// <summary>
        /// Shows a property panel at p on the host, inside its bounds; an open panel is closed
        /// first.
        /// </summary>
        public void ShowPropertie(Point p, Control propertie)
        {
            CloseOpenPropertie();
            propertie.Location = new Point(Math.Max(0, Math.Min(p.X, _Host.Width - propertie.Width)), Math.Max(0, Math.Min(p.Y, _Host.Height - propertie.Height)));
            _OpenPropertie = propertie;
            _Host.Controls.Add(propertie);
            if (propertie is ConfigurationPropertieControl)
            {
                (propertie as ConfigurationPropertieControl).OnHideMe += OnHideMe;
                (propertie as ConfigurationPropertieControl).BeforShow(_bReprocessView);
            }
            propertie.BringToFront();
            propertie.Show();
        }

        private void CloseOpenPropertie()
        {
            if (_OpenPropertie == null)
                return;
            Control c = _OpenPropertie;
            _OpenPropertie = null;
            _Host.Controls.Remove(c);
            c.Dispose();
        }

        private void OnHideMe(object sender)
        {
            if (sender != _OpenPropertie)
                return;
            CloseOpenPropertie();
            if (OnPropertieClosed != null)
                OnPropertieClosed(this, EventArgs.Empty);
            Build();
            _Host.Invalidate();
        }
        #endregion

        #region Drawing and mouse
        public void Draw(Graphics g)
        {
            foreach (Drawable d in _Drawables)
                d.Draw(g);
            foreach (ConfigurationElement e in _Elements)
                e.Draw(g);
            if (_HoverText != null)
                using (Font f = new Font(FontFamily.GenericSansSerif, 10f, FontStyle.Bold))
                    g.DrawString(_HoverText, f, Brushes.Black, 10, _Host.Height - 26);
        }

        public void MouseMove(MouseEventArgs e)
        {
            foreach (ConfigurationElement el in _Elements.ToArray())
                el.MouseMove(e);
        }

        public void MouseUp(MouseEventArgs e)
        {
            foreach (ConfigurationElement el in _Elements.ToArray())
                el.MouseUp(e);
        }

        public void MouseDown(MouseEventArgs e)
        {
            foreach (ConfigurationElement el in _Elements.ToArray())
                el.MouseDown(e);
        }
        #endregion
    }
}
