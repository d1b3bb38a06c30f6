/*
 * Edits the detector section of a configuration: serial or network connection settings,
 * wavelength, range, range units and optional parameters. `BeforShow` copies each stored detector
 * value into the controls. Each copy sits in its own try block, so one bad value does not stop the
 * rest, and a single message reports any failure. OK writes every control back to
 * `_Config.Detector` and then raises `OnHideMe`; any exception shows a message and keeps the panel
 * open. Whenever the driver text changes, and on each show, `IsDataSource` compares the driver
 * file name with the ADC source plug-in and passes the result to the device control.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using SolbeVo.Configuration;


namespace SytaRio
{
    public partial class DetectorPropertie : UserControl, ConfigurationPropertieControl
    {
        /// <summary>
        /// Shared by `BeforShow`, the OK handler and `IsDataSource`. All three read `Detector` or
        /// `ADCSource` from it at the moment they run.
        /// </summary>
        private ConfigurationFile _Config;
        private Brush _Background = null;
        public DetectorPropertie(ConfigurationFile cfg)
            :base()
        {
           InitializeComponent();
           _Config = cfg;
           SetupBackground();

           // Every edit to the driver text recomputes the data-source flag, so the device control
           // follows the typed driver name without waiting for a new show.
           DevicePropertie.DriverInput.TextChanged += new EventHandler(OnDriverChanged);

        }
        private void OnDriverChanged(object sender, EventArgs e)
        {
            DevicePropertie.IsDetectorDataSorce = IsDataSource();                                              
        }


        private void SetupBackground()
        {
            _Background = new System.Drawing.Drawing2D.LinearGradientBrush(new Rectangle(0, 0, this.Width, this.Height), Color.White, Color.White, 90.0f);
            
            System.Drawing.Drawing2D.ColorBlend crBlend = new System.Drawing.Drawing2D.ColorBlend();
            // The gradient runs top to bottom with positions 0, 0.06, 0.07 and 1. On a 500 px tall
            // control the first 30 px are dark, 30 to 35 px blend, and the rest is light.
            crBlend.Positions = new float[] { 0.0f, 0.06f,0.07f, 1.0f };
            crBlend.Colors = new Color[] { Color.FromArgb(240, 39, 126, 158),
                                           Color.FromArgb(240, 39, 126, 158),
                                           Color.FromArgb(240, 184, 197, 204),
                                           Color.FromArgb(240, 184, 197, 204)
                                           };
                                           ((System.Drawing.Drawing2D.LinearGradientBrush)_Background).InterpolationColors = crBlend;
        }



        private void OnExitButtonClicked(object sender,EventArgs e)
        {
            HideMe();
        }
        /// <summary>
        /// Copies the handler to a local first, so the null check and the call see the same
        /// delegate.
        /// </summary>
        private void HideMe()
        {
            ConfigurationElementManager.HidePropertie hp = _HideMeHandler;
            if (hp != null)
            {
                hp(this);
            }
        }
        private void OnPaint(object sender, PaintEventArgs e)
        {            
            Graphics g = e.Graphics;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            // Draws a rounded rectangle with a 35 radius over the full control, using the brush
            // from `SetupBackground`.
            ConfigurationView.DrawRoundedRectangle(g, 0, 0, this.Width, this.Height, 35.0f, _Background, null);        
        }

        #region ConfigurationPropertieControl Members

        public void BeforShow(bool bReprocessView)
        {
            bool bWrongValue = false;
            // When the configuration has no detector, nothing is copied, and the controls keep
            // their current values; on first show these are the designer defaults such as baud
            // rate 9600, 8 data bits and port 1.
            if (_Config.Detector != null)
            {
                try
                {
                    // A separate try around each assignment lets a setter that rejects one value
                    // mark the load as wrong while the remaining fields still load.
                    DevicePropertie.Port = _Config.Detector.Port;
                }
                catch (Exception)
                {
                    bWrongValue = true;
                }
                try
                {
                    DevicePropertie.Adress = _Config.Detector.Adr;
                }
                catch (Exception)
                {
                    bWrongValue = true;
                }
                try
                {
                    DevicePropertie.NetChannel = _Config.Detector.IsNetChannel;
                }
                catch (Exception)
                {
                    bWrongValue = true;
                }

                try
                {
                    DevicePropertie.Driver = _Config.Detector.DriverDLL;
                }
                catch (Exception)
                {
                    bWrongValue = true;
                }
                try
                {
                    DevicePropertie.BaudRate = _Config.Detector.PortBaudRate;
                }
                catch (Exception)
                {
                    bWrongValue = true;
                }
                try
                {
                    DevicePropertie.RTSEnabled = _Config.Detector.RTSEnabled;
                }
                catch (Exception)
                {
                    bWrongValue = true;
                }
                try
                {
                    DevicePropertie.DataBits = _Config.Detector.PortDataBits;
                }
                catch (Exception)
                {
                    bWrongValue = true;
                }

                try
                {
                    DevicePropertie.StopBits = _Config.Detector.PortStopBits;
                }
                catch (Exception)
                {
                    bWrongValue = true;
                }

                try
                {
                    DevicePropertie.Parity = _Config.Detector.PotParity;
                }
                catch (Exception)
                {
                    bWrongValue = true;
                }

                try
                {
                    DevicePropertie.Network = _Config.Detector.IsNetwork;
                }
                catch (Exception)
                {
                    bWrongValue = true;
                }
                try
                {
                    DevicePropertie.NetwortAdress = _Config.Detector.NetwortkAdress;
                }
                catch (Exception)
                {
                    bWrongValue = true;
                }
                try
                {
                    DevicePropertie.NetworkPort = _Config.Detector.NetworkPort;
                }
                catch (Exception)
                {
                    bWrongValue = true;
                }

                try
                {
                    DevicePropertie.Network = _Config.Detector.IsNetwork;
                }
                catch (Exception)
                {
                    bWrongValue = true;
                }
                try
                {
                    DevicePropertie.NetwortAdress = _Config.Detector.NetwortkAdress;
                }
                catch (Exception)
                {
                    bWrongValue = true;
                }
                try
                {
                    DevicePropertie.NetworkPort = _Config.Detector.NetworkPort;
                }
                catch (Exception)
                {
                    bWrongValue = true;
                }
                try
                {
                    // `NumericUpDown.Value` throws when the value lies outside
                    // `Minimum`..`Maximum`; `Maximum` is 10000 here. For example, a stored
                    // wavelength of 12000 leaves the old value in place and sets the flag.
                    WavelegthNUD.Value = _Config.Detector.Wavelength;
                }
                catch (Exception)
                {
                    bWrongValue = true;
                }
                try
                {
                    RangeNUD.Value = _Config.Detector.Range;
                }
                catch (Exception)
                {
                    bWrongValue = true;
                }
                try
                {
                    OptionalParameterCtrl.SetParamter(_Config.Detector.OptinalPar);
                }
                catch (Exception)
                {
                    bWrongValue = true;
                }

                try
                {
                    // Sets the combo box text directly, so a unit string that is not one of its
                    // two resource items is still shown as it is.
                    UnitCB.Text = _Config.Detector.RangeUnits;
                }
                catch (Exception)
                {
                    bWrongValue = true;
                }
                    
                    
            }

            // In reprocess view the device control is told about it, and range, wavelength and
            // optional parameters are disabled; the unit box stays editable.
            DevicePropertie.ReprocessView = bReprocessView;
            RangeNUD.Enabled = !bReprocessView;
            WavelegthNUD.Enabled = !bReprocessView;
            OptionalParameterCtrl.Enabled = !bReprocessView;
            // Recomputed after the driver has been loaded above, so the flag matches the driver
            // that is shown.
            DevicePropertie.IsDetectorDataSorce = IsDataSource();  
            // Shown once, after all fields have been tried, however many of them failed.
            if (bWrongValue)
            {
                MessageBox.Show(this,"Invalid Valuies");
            }
        }


        #endregion

        private ConfigurationElementManager.HidePropertie _HideMeHandler;
        public event ConfigurationElementManager.HidePropertie OnHideMe
        {
            add
            {
                lock (this)
                {
                    // `Delegate.Combine` and `Delegate.Remove` return new delegates, so the field
                    // is replaced under the lock rather than changed in place.
                    _HideMeHandler = (ConfigurationElementManager.HidePropertie)Delegate.Combine(_HideMeHandler, value);
                }
               
            }
            remove
            {
                lock (this)
                {
                    _HideMeHandler = (ConfigurationElementManager.HidePropertie)Delegate.Remove(_HideMeHandler, value);
                }

            }
        }

        #region ConfigurationPropertieControl Members


        public bool IsOnlyFunction()
        {
            return false;
        }

        #endregion

        private void OKButt_Click(object sender, EventArgs e)
        {            
            try
            {
                // Fails with an exception if the configuration has no detector, which lands in the
                // catch below. Values are assigned in order, so if a later setter throws, the
                // fields already written stay changed in the configuration.
                _Config.Detector.Port = DevicePropertie.Port;
                _Config.Detector.Adr = DevicePropertie.Adress;
                _Config.Detector.IsNetChannel = DevicePropertie.NetChannel;
                _Config.Detector.DriverDLL = DevicePropertie.Driver;

                _Config.Detector.PortBaudRate = DevicePropertie.BaudRate;
                _Config.Detector.PortDataBits = DevicePropertie.DataBits;
                _Config.Detector.PortStopBits = DevicePropertie.StopBits;
                _Config.Detector.PotParity = DevicePropertie.Parity;
                _Config.Detector.RTSEnabled = DevicePropertie.RTSEnabled;

                _Config.Detector.IsNetwork = DevicePropertie.Network;
                _Config.Detector.NetwortkAdress = DevicePropertie.NetwortAdress;
                _Config.Detector.NetworkPort = DevicePropertie.NetworkPort;

                // The decimal-to-int cast drops any fractional part; for example, 532.7 is stored
                // as 532.
                _Config.Detector.Wavelength = (int)WavelegthNUD.Value;
                _Config.Detector.Range = (int)RangeNUD.Value;
                _Config.Detector.RangeUnits = UnitCB.Text;
                _Config.Detector.OptinalPar = OptionalParameterCtrl.GetParamter();

                // The panel is asked to hide only after every value has been written without an
                // exception.
                ConfigurationElementManager.HidePropertie hp = _HideMeHandler;
                hp(this);
            }
            catch (Exception)
            {
                MessageBox.Show(this, "Invalid Values, correct them ");

            }

        }

        /// <summary>
        /// Returns true when the ADC source plug-in and the entered driver have the same file name,
        /// ignoring extension and case. For example, a plug-in location "C:\p\Foo.dll" and a driver
        /// "foo.DLL" both reduce to "FOO". Missing source or plug-in gives false.
        /// </summary>
        private bool IsDataSource()
        {
            string sPluginName = null;
            try
            {
                if (_Config.ADCSource != null)
                {
                    if (_Config.ADCSource.SourcePlugIn != null)
                    {
                        sPluginName = System.IO.Path.GetFileNameWithoutExtension(_Config.ADCSource.SourcePlugIn.Location);
                    }
                }
                if (sPluginName != null)
                {
                    // If the driver text is null, `GetFileNameWithoutExtension` returns null and
                    // `ToUpper` throws; the catch turns that into false.
                    if (sPluginName.ToUpper() == System.IO.Path.GetFileNameWithoutExtension(DevicePropertie.Driver).ToUpper())
                    {
                        return true;
                    }
                }
               
            }
            catch (Exception)
            {
                sPluginName = null;
            }
            return false;
        }

    }
}
