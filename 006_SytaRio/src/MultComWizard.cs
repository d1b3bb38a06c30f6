/*
 * Lets the user discover devices through two explorers and copy what they found into a shared
 * ConfigurationFile. Each BeforShow and each Refresh click runs Search, which calls Explore on the
 * serial explorer and on the DLL explorer, then rebuilds the tree from their results with one node
 * per port. OK walks the same two result lists again, serial first and DLL second, writes address,
 * port and fixed default settings into the pump, detector and sampler entries of the
 * configuration, and then raises OnHideMe. Exit raises OnHideMe without touching the
 * configuration.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Drawing2D;
using SolbeVo.Configuration;
using SolbeVo;

namespace SytaRio
{
    public partial class MultComWizard : UserControl,ConfigurationPropertieControl 
    {
        /// <summary>
        /// Configuration passed in by the caller; OKButt_Click writes found devices into it and
        /// creates the pump, detector or sampler entry when it is null.
        /// </summary>
        private ConfigurationFile _Config;
        /// <summary>
        /// Gradient brush built once in SetupBackground and used by OnPaint to fill the rounded
        /// background.
        /// </summary>
        private Brush _Background;

        /// <summary>
        /// Serial explorer; its Ports list, filled by Explore, holds per-port Devices and is read
        /// by both FillTreeNode and OKButt_Click.
        /// </summary>
        private MultComDeviceExploerer _Explorer;
        /// <summary>
        /// Explorer for devices reached through driver DLLs; its flat Devices list carries each
        /// device's own port and Driver.
        /// </summary>
        private MultComDLLExplorer _DllExplorer;

        public MultComWizard(ConfigurationFile cfg)
        {
            InitializeComponent();
            _Explorer = new MultComDeviceExploerer();
            _DllExplorer = new MultComDLLExplorer();
            _Config = cfg;
            // Must run after InitializeComponent, because the brush rectangle takes Width and
            // Height, which are only set once the designer code applies the resources.
            SetupBackground();
        }

        private void SetupBackground()
        {

            // Angle 90 makes the gradient run top to bottom over the control's size at this
            // moment; the rectangle stays fixed after that.
            _Background = new LinearGradientBrush(new Rectangle(0, 0, this.Width, this.Height), Color.White, Color.White, 90);
            ColorBlend cB = new ColorBlend();
            // Positions pair with Colors: the first colour holds from 0 to 8% of the height,
            // switches to the second colour by 8.5% and holds to the bottom. For a height of 400
            // the dark band ends at y=32 and the light fill is reached at y=34.
            cB.Positions = new[] { 0, 0.08F, 0.085F, 1 };
            cB.Colors = new Color[]{Color.FromArgb(240,39,126,158),Color.FromArgb(240,39,126,158),
                                    Color.FromArgb(240,184,197,204),Color.FromArgb(240,184,197,204)
            };
            (_Background as LinearGradientBrush).InterpolationColors = cB;
        }

        private void Search()
        {
            // Processes pending window messages before the wait cursor is set and the explorer
            // calls run on this thread.
            Application.DoEvents();
            Cursor = Cursors.WaitCursor;
            // Both explorers get the same arguments; FillTreeNode then reads whatever lists they
            // hold after these calls.
            _Explorer.Explore(1, 16);
            _DllExplorer.Explore(1, 16);
            FillTreeNode();
            Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// Rebuilds the tree from scratch. It adds one node per serial port with a child per
        /// device, then adds each DLL-found device under the node for its own port, and creates
        /// that port node if the serial pass did not.
        /// </summary>
        private void FillTreeNode()
        {
            DeviceView.Nodes.Clear();
            TreeNode t;
            //
            //Erst alle Objekte die im seriellen Port gefunden wurden
            // 
            for (int i = 0; i < _Explorer.Ports.Count; i++)
            {
                // Text and Name are both "COM n" so the DLL pass below can look the port up
                // through Nodes[key].
                t = new TreeNode("COM " + _Explorer.Ports[i].Port.ToString(), 6, 6);
                t.Name = t.Text;
                for (int j = 0; j < _Explorer.Ports[i].Devices.Count; j++)
                {                
                    switch (_Explorer.Ports[i].Devices[j].DeviceTyp)
                    {
                        case MultComDeviceExploerer.MultComDevice.Typ.Pump: t.Nodes.Add("Pump", "Pump", 0, 0); break;
                        case MultComDeviceExploerer.MultComDevice.Typ.Autosampler: t.Nodes.Add("Autosampler", "Autosampler", 2, 2); break;
                        case MultComDeviceExploerer.MultComDevice.Typ.Detector: t.Nodes.Add("Detector", "Detector", 3, 3); break;
                        // Any type other than pump, autosampler and detector gets an "Unkown"
                        // child with image 5.
                        default: t.Nodes.Add("Unkown", "Unkown", 5, 5); break;
                    }
                }
                DeviceView.Nodes.Add(t);
            }

            //
            //Jetzt alle Objekte die für DLLs im Memory gefunden wurden
            //
            for (int i = 0; i < _DllExplorer.Devices.Count; i++)
            {
                // Returns null when no node has this key, for example a DLL device on COM 5 when
                // the serial pass found only COM 1.
                t = DeviceView.Nodes["COM " + _DllExplorer.Devices[i].MyOwnPort];
                if (t == null)
                { //Es gibt den COM-Port noch nicht, also anlegen
                    t = new TreeNode("COM " + _DllExplorer.Devices[i].MyOwnPort, 6, 6);
                    t.Name = t.Text;
                }
                switch (_DllExplorer.Devices[i].DeviceTyp)
                {
                    case MultComDeviceExploerer.MultComDevice.Typ.Pump: t.Nodes.Add("Pump", "Pump", 0, 0); break;
                    case MultComDeviceExploerer.MultComDevice.Typ.Autosampler: t.Nodes.Add("Autosampler", "Autosampler", 2, 2); break;
                    case MultComDeviceExploerer.MultComDevice.Typ.Detector: t.Nodes.Add("Detector", "Detector", 3, 3); break;
                    default: t.Nodes.Add("Unkown", "Unkown", 5, 5); break;
                }
                // For a port node that is already in the tree, Add throws and the empty catch
                // swallows it. The device child was added to that node above, so it still shows.
                // Only newly created port nodes are actually added here.
                try
                {
                    DeviceView.Nodes.Add(t);//Port schon dazugefügt, dann gehts hier Kracht
                }
                catch (Exception)	{}	
            }
        }

        #region Drawing
        private void OnPaint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.HighQuality;
            ConfigurationView.DrawRoundedRectangle(g, 0, 0, Width, Height, 35.0F, _Background, null);
        }
        #endregion

        /// <summary>
        /// The flag is ignored; every show triggers a fresh Search.
        /// </summary>
        public void BeforShow(bool bReprocessView)
        {
            Search();
        }


        #region ConfigurationControl Members

        public event ConfigurationElementManager.HidePropertie OnHideMe;

        public bool IsOnlyFunction()
        {
            return false;
        }

        #endregion
        /// <summary>
        /// Raises OnHideMe with this control only when a handler is attached.
        /// </summary>
        private void HideMe()
        {
            if (OnHideMe != null)
            {
                OnHideMe(this);
            }
        }

        private void OnExitClicked(object sender, EventArgs e)
        {
            HideMe();
        }

        private void RefreshButt_Click(object sender, EventArgs e)
        {
            Search();
        }

        /// <summary>
        /// Copies every found device into _Config. Serial devices are written first and DLL devices
        /// second, so when both passes find the same type the DLL device's values win. Within a
        /// pass the last device of a type wins; for example, serial pumps on COM 1 and COM 2 leave
        /// Port set to 2. Each hit resets the fixed defaults as well, and types other than pump,
        /// detector and autosampler are ignored.
        /// </summary>
        private void OKButt_Click(object sender, EventArgs e)
        {
            //
            //seriell gefundene Geräte
            //
            for(int i = 0; i < _Explorer.Ports.Count; i++)
            {
                for (int j = 0; j < _Explorer.Ports[i].Devices.Count; j++ )
                { 
                    switch (_Explorer.Ports[i].Devices[j].DeviceTyp)
                    {
                        case MultComDeviceExploerer.MultComDevice.Typ.Pump:
                        {
                            // Entries are created only when missing, so an existing pump keeps its
                            // other settings and only the fields set here change.
                            if (_Config.Pump == null)
                            {
                                _Config.Pump = new ConfigurationPump();
                            }
                            _Config.Pump.Adr = _Explorer.Ports[i].Devices[j].Adress;
                            // The serial pass sets no DriverDLL, so an existing entry keeps
                            // whatever driver it already had.
                            _Config.Pump.Port = _Explorer.Ports[i].Port;
                            _Config.Pump.Min = 0;
                            _Config.Pump.Max = 200;
                            _Config.Pump.Value = 1;
                            break;
                        }
                        case MultComDeviceExploerer.MultComDevice.Typ.Detector:
                        {
                            if (_Config.Detector == null)
                            {
                                _Config.Detector = new ConfigurationDetector();
                            }
                            _Config.Detector.Adr = _Explorer.Ports[i].Devices[j].Adress;
                            _Config.Detector.Port = _Explorer.Ports[i].Port; ;
                            _Config.Detector.Wavelength = 254;
                            _Config.Detector.RangeUnits = "mV";
                            break;
                        }
                        case MultComDeviceExploerer.MultComDevice.Typ.Autosampler:
                        {
                            if (_Config.Sampler == null)
                            {
                                _Config.Sampler = new ConfigurationSampler();
                            }
                            _Config.Sampler.Adr = _Explorer.Ports[i].Devices[j].Adress;
                            _Config.Sampler.Port = _Explorer.Ports[i].Port;
                            _Config.Sampler.Loop = 100;
                            _Config.Sampler.MaxVol = 50;
                            _Config.Sampler.Volume = 10;
                            _Config.Sampler.MaxInj = 9;
                            break;
                        }
                    }
                }
            }
            //
            //Memory gefundene Geräte
            //
            for (int i = 0; i < _DllExplorer.Devices.Count; i++)
            {
                switch ( _DllExplorer.Devices[i].DeviceTyp)
                {
                    case MultComDeviceExploerer.MultComDevice.Typ.Pump:
                        {
                            if (_Config.Pump == null)
                            {
                                _Config.Pump = new ConfigurationPump();
                            }
                            _Config.Pump.Adr = _DllExplorer.Devices[i].Adress;
                            _Config.Pump.Port = _DllExplorer.Devices[i].MyOwnPort;
                            _Config.Pump.Min = 0;
                            _Config.Pump.Max = 200;
                            _Config.Pump.Value = 1;
                            // Only the DLL pass records the driver for the device.
                            _Config.Pump.DriverDLL = _DllExplorer.Devices[i].Driver;
                            break;
                        }
                    case MultComDeviceExploerer.MultComDevice.Typ.Detector:
                        {
                            if (_Config.Detector == null)
                            {
                                _Config.Detector = new ConfigurationDetector();
                            }
                            _Config.Detector.Adr = _DllExplorer.Devices[i].Adress;
                            _Config.Detector.Port = _DllExplorer.Devices[i].MyOwnPort; ;
                            _Config.Detector.DriverDLL = _DllExplorer.Devices[i].Driver;
                            _Config.Detector.Wavelength = 254;
                            _Config.Detector.RangeUnits = "mV";
                            break;
                        }
                    case MultComDeviceExploerer.MultComDevice.Typ.Autosampler:
                        {
                            if (_Config.Sampler == null)
                            {
                                _Config.Sampler = new ConfigurationSampler();
                            }
                            _Config.Sampler.Adr = _DllExplorer.Devices[i].Adress;
                            _Config.Sampler.Port = _DllExplorer.Devices[i].MyOwnPort;
                            _Config.Sampler.Loop = 100;
                            _Config.Sampler.MaxVol = 50;
                            _Config.Sampler.Volume = 10;
                            _Config.Sampler.MaxInj = 9;
                            _Config.Sampler.DriverDLL=_DllExplorer.Devices[i].Driver;
                            break;
                        }
                }
            }
            // Hides the wizard after writing, even when no device was found and nothing changed.
            HideMe();
        }

    }
}
