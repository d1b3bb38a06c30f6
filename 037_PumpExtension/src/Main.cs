/*
 * Implements a plug-in that drives one pump through a serial device driver. Configuration edits
 * and stores the pump settings and, before the configuration is saved, registers the pump's
 * programmable LC functions under numeric command IDs. Runtime copies the loaded settings into a
 * DeviceControl, polls pump status every five seconds once initialisation reports ready, and shows
 * a pressure alarm once per fault episode. It also answers toolbar buttons and LC function calls,
 * and a one-second timer stops the pump after a requested volume. Settings must be loaded before
 * OnInitializeDevices, because that method reads them.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using System.Xml;

using ChrPlug;

using Timer = System.Threading.Timer;



namespace PumpExtension
{
    /// <summary>
    /// Runtime side of the plug-in. _Control is created in OnInitializeDevices, so the button
    /// handlers, LC functions, OnStopDevices and OnClose depend on that call having run first.
    /// </summary>
    public class Runtime : RuntimePlugIn
    {
        /// <summary>
        /// Holds default values until OnLoadConfiguration fills it; OnInitializeDevices copies it
        /// into the driver setup.
        /// </summary>
        private ConfigurationData _Data;
        private ChrRuntime.DeviceControl.DeviceControl _Control;
        /// <summary>
        /// Stays null until the device reports that initialisation has finished, so OnClose checks
        /// it before disposing it.
        /// </summary>
        private Timer _StatusTimer;
        private readonly Timer _VolumeTimer;


        /// <summary>
        /// Latch that stops the pressure alarm box from reopening on every five-second status poll
        /// while the same fault continues.
        /// </summary>
        private bool _bPressureErrorDisplayTrigger;

        /// <summary>
        /// Most recent enquiry reply; stays null until the first status answer arrives, and the
        /// PumpVolume function branches on that.
        /// </summary>
        private ChrRuntime.DeviceControl.BaseDevice.PumpStatusAnwser _PumpAnswer;

        /// <summary>
        /// Deadline computed by the PumpVolume function; it is only acted on while
        /// _bStopVolumeActive is set.
        /// </summary>
        private DateTime _NextStopTime;
        /// <summary>
        /// Armed only by PumpVolume. The flow, start and stop functions clear it, as do
        /// OnStopDevices and a reached deadline.
        /// </summary>
        private bool _bStopVolumeActive;

        /// <summary>
        /// Flow value last sent to the pump, seeded from the configured Value; PumpVolume divides
        /// by it to get a run time.
        /// </summary>
        private float _CurrentFlowrate;

        /// <summary>
        /// True when the loaded configuration has a Visualization node; it changes the height
        /// OnInitializeDeviceControlForm reports.
        /// </summary>
        private bool _bVisualizationAvailable;
        

        public Runtime()
            : base()
        {
            _Data = new ConfigurationData();
            _StatusTimer = null;
            _bPressureErrorDisplayTrigger = false;
            _PumpAnswer = null;
            _NextStopTime = DateTime.MinValue;
            // The volume timer runs from construction, first after 5000 ms and then every 1000 ms,
            // but it does nothing until a PumpVolume call arms it.
            _VolumeTimer = new Timer(OnCheckVolumeStop, null, 5000, 1000);
            _bStopVolumeActive = false;
            _CurrentFlowrate = 0.0f;
            _bVisualizationAvailable = false;
        }

        public override bool IsDeviceControler
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Builds a single pump entry from the stored settings. Fields the user cannot configure
        /// are fixed here: no net channel, no pressure recording, no high-pressure data, no solvent
        /// confirmation and a zero equilibration stop.
        /// </summary>
        public override void OnInitializeDevices()
        {
            RALRONEX.ConfigFileReader PumpPars = new RALRONEX.ConfigFileReader();
            RALRONEX.ConfigFileReader.Pump PumpConfiguration = new RALRONEX.ConfigFileReader.Pump();

            PumpConfiguration.bIsNetChannel = false;
            PumpConfiguration.bRecordPressure = false;
            PumpConfiguration.fCycle = _Data.Cycle;
            PumpConfiguration.nAdr = _Data.Adr;
            PumpConfiguration.nMax = _Data.Max;
            PumpConfiguration.fValue = _Data.Value;
            PumpConfiguration.nMin = _Data.Min;
            PumpConfiguration.nPort = _Data.Port;
            PumpConfiguration.nBaudRate = _Data.PortBaudRate;
            PumpConfiguration.nDataBits = _Data.PortDataBits;
            PumpConfiguration.StopBits = _Data.PortStopBits;
            PumpConfiguration.Parity = _Data.PortParity;
            PumpConfiguration.strDLL = _Data.DriverDLL;
            PumpConfiguration.OptinalPar = _Data.OptinalPar;
            PumpConfiguration.HightPressureData=null;
            PumpConfiguration.bConfirmSolvent = false;
            PumpConfiguration.EqualibrationStop = 0.0f;
            PumpPars.PumpWriter = PumpConfiguration;

            // Handlers are attached before DeviceInit, so any event raised during initialisation
            // finds them.
            _Control = new ChrRuntime.DeviceControl.DeviceControl(PumpPars);
            _Control.OnInitReady += _Control_OnInitReady;
            _Control.OnError += _Control_OnError;
            _Control.OnSending += _Control_OnSending;
            _Control.OnIsRecieving += _Control_OnIsRecieving;
            _Control.OnCommandRecieved += _Control_OnCommandRecieved;

            _Control.DeviceInit();
        }

        /// <summary>
        /// Only enquiry replies are processed; their data is cast to a status answer. The
        /// visualization gets pressure, value and time, and the running flag is true only for the
        /// On state.
        /// </summary>
        void _Control_OnCommandRecieved(ChrRuntime.DeviceControl.BaseDevice.CommandTyp typ, object CommandData)
        {
            if (typ == ChrRuntime.DeviceControl.BaseDevice.CommandTyp.CmdEnquiry)
            {
                _PumpAnswer = (ChrRuntime.DeviceControl.BaseDevice.PumpStatusAnwser)CommandData;
                CallUpdateVisualizationPump(_Data.ID,_PumpAnswer.press, _PumpAnswer.value, (float)_PumpAnswer.time, _PumpAnswer.pump==ChrRuntime.DeviceControl.BaseDevice.PumpStatusAnwser.Pump.On);
                CheckPumpStatusAnswer(_PumpAnswer);
            }
        }

        /// <summary>
        /// Shows an alarm box on the first TooMuch or TooLess answer and sets the latch; any other
        /// state clears it. Trace: TooMuch, TooMuch, On, TooLess opens two boxes. TooMuch followed
        /// directly by TooLess opens only one, because the latch is still set.
        /// </summary>
        private void CheckPumpStatusAnswer(ChrRuntime.DeviceControl.BaseDevice.PumpStatusAnwser anw)
        {
            if (anw.pump == ChrRuntime.DeviceControl.BaseDevice.PumpStatusAnwser.Pump.TooMuch)
            {
                if (!_bPressureErrorDisplayTrigger)
                {
                    ChrRuntime.UnModalMessageBox o = new ChrRuntime.UnModalMessageBox(Properties.Resources.PumpOverpress, _Data.PumpName);
                    o.Show();
                }
                _bPressureErrorDisplayTrigger = true;
                return;
            }
            else if (anw.pump == ChrRuntime.DeviceControl.BaseDevice.PumpStatusAnwser.Pump.TooLess)
            {
                if (!_bPressureErrorDisplayTrigger)
                {
                    ChrRuntime.UnModalMessageBox o = new ChrRuntime.UnModalMessageBox(Properties.Resources.PumpUnderpress, _Data.PumpName);
                    o.Show();
                }
                _bPressureErrorDisplayTrigger = true;
                return;
            }
            _bPressureErrorDisplayTrigger = false;
        }

        /// <summary>
        /// Echoes raw received text into the device output under the pump's name.
        /// </summary>
        void _Control_OnIsRecieving(ChrRuntime.DeviceControl.BaseDevice.CommandTyp typ, string recieved)
        {
            CallDeviceOutput(recieved,_Data.PumpName);
        }

        /// <summary>
        /// Writes the error code to the device output, then passes the error data's text on as a
        /// device error.
        /// </summary>
        void _Control_OnError(object ErrData, ChrRuntime.DeviceControl.BaseDevice.ErrorCode c)
        {
            CallDeviceOutput("...." + c.ToString() + "\n", _Data.PumpName);
            CallDeviceError(ErrData.ToString());
        }

        /// <summary>
        /// Status polling starts only here, after initialisation: the first poll runs at once (due
        /// time 0) and then every 5000 ms.
        /// </summary>
        void _Control_OnInitReady()
        {
            CallDeviceInitFinished();
            // Start the Status Timer every 5s
            _StatusTimer = new Timer(OnGetStatus, null, 0, 5000);
        }

        void _Control_OnSending(ChrRuntime.DeviceControl.BaseDevice.CommandTyp typ, object param)
        {
            CallDeviceOutput(param.ToString(),_Data.PumpName);
        }

        /// <summary>
        /// If Load throws, the exception is dropped and the flow rate and visualization flag keep
        /// their previous values.
        /// </summary>
        public override void OnLoadConfiguration(XmlDocument Configuration)
        {
            try
            {
                _Data.Load(Configuration);
                _CurrentFlowrate = _Data.Value;
                _bVisualizationAvailable = (Configuration.SelectSingleNode("ChromStarConfiguration/Visualization")!=null);
            }
            catch (Exception)
            {
                
            }
        }

        /// <summary>
        /// Looks for the host's strip named ControltoolStrip; if several match, the last one wins.
        /// Returning 0 when there is none tells the host that no extra height is needed.
        /// </summary>
        public override int OnInitializeDeviceControlForm(Form ControlForm)
        {
            //If we have no tollbar, we need no space
            ToolStrip DetectorToolStrip = null;
            foreach (Control o in ControlForm.Controls)
            {
                if (o.Name == "ControltoolStrip")
                {
                    DetectorToolStrip = o as ToolStrip;
                }
            }
            if (DetectorToolStrip == null)
            {
                return 0;
            }

            // The host strip is taken out and added back after the new toolbar, which fixes the
            // docking order of the two top-docked strips.
            ControlForm.Controls.Remove(DetectorToolStrip);

            // We add a title to the default toolbar, to give it more
            // space for our controls
            try
            {
                // An empty strip makes Items[0] throw; the catch then leaves the strip without a
                // title label.
                if (!(DetectorToolStrip.Items[0] is ToolStripLabel))
                {
                    DetectorToolStrip.Items.Insert(0, new ToolStripLabel(Properties.Resources.Pump));
                }
            }
            catch (Exception)
            {

            }

            //create toolbar with new commands
            ToolStrip ToolBar = new ToolStrip();
            ToolBar.Dock = DockStyle.Top;
            ToolBar.GripStyle = ToolStripGripStyle.Hidden;

            ToolBar.Items.Add(new ToolStripLabel(_Data.PumpName));

            ToolStripButton button = new ToolStripButton(Properties.Resources.StopPump, Properties.Resources.StopFlow);
            button.DisplayStyle = ToolStripItemDisplayStyle.Image;
            // The stop and flow buttons get 2 extra pixels of left margin, and the start button
            // gets 10, which sets it apart from the other two.
            button.Margin = new Padding(button.Margin.Left + 2, button.Margin.Top, button.Margin.Right, button.Margin.Bottom);
            button.Click += OnStopPump;
            ToolBar.Items.Add(button);

            button = new ToolStripButton(Properties.Resources.SetFlow, Properties.Resources.Flow);
            button.DisplayStyle = ToolStripItemDisplayStyle.Image;
            button.Margin = new Padding(button.Margin.Left + 2, button.Margin.Top, button.Margin.Right, button.Margin.Bottom);
            button.Click += OnSetFlow;
            ToolBar.Items.Add(button);

            button = new ToolStripButton(Properties.Resources.StartPump, Properties.Resources.Power);
            button.DisplayStyle = ToolStripItemDisplayStyle.Image;
            button.Margin = new Padding(button.Margin.Left + 10, button.Margin.Top, button.Margin.Right, button.Margin.Bottom);
            button.Click += OnStartPump;
            ToolBar.Items.Add(button);

            ControlForm.Controls.Add(ToolBar);
            ControlForm.Controls.Add(DetectorToolStrip);

            // Reports the height the host must reserve; it is 5 less when no visualization is
            // configured.
            if (_bVisualizationAvailable)
            {
                return ToolBar.Height  ;
            }
            else
            {
                return ToolBar.Height - 5;
            }
        }

        /// <summary>
        /// Stops the pump and writes an audit trail entry naming the pump.
        /// </summary>
        void OnStopPump(object sender, EventArgs e)
        {
            _Control.StopPump();
            CannAddStringToAuditTrail(string.Format(Properties.Resources.AuditStopPump, _Data.PumpName));
        }


        /// <summary>
        /// The dialog opens with the cached flow, and an error while presetting it is ignored. Only
        /// OK sends the new flow, caches it and audits it in N2 format, so 1.5 is logged as 1.50
        /// with the culture's decimal separator.
        /// </summary>
        void OnSetFlow(object sender, EventArgs e)
        {
            ChrRuntime.SetFlow DlgFlow = new ChrRuntime.SetFlow();
            try
            {
                DlgFlow.Flow = _CurrentFlowrate;
            }
            catch (Exception)
            {

            }
            if (DlgFlow.ShowDialog() == DialogResult.OK)
            {
                _Control.SetPumpValue(DlgFlow.Flow);
                _CurrentFlowrate = DlgFlow.Flow;
                CannAddStringToAuditTrail(string.Format(Properties.Resources.AuditFlow, _Data.PumpName, _CurrentFlowrate.ToString("N2")));
            }
        }

        void OnStartPump(object sender, EventArgs e)
        {
            // In the new protocol we neet to define what solvents, we whant to pump.
            // So we use the implance command that will bes the old one.
            _Control.SetPumpSolvents(100.0f, 0.0f, 0.0f);
            CannAddStringToAuditTrail(string.Format(Properties.Resources.AuditStartPump,_Data.PumpName));
        }


        public override void OnPerfromLCFunk(float CurrentTime, int nFunctionTyp, List<float> Parameter, bool bNextParamerHaveTheTime)
        {
            // Accepts IDs from PumpFlow (17000) up to PumpOptionalBase + 10 (17110). IDs from
            // 17004 to 17099 pass this check but match no branch. Any exception, such as an empty
            // Parameter list, is swallowed.
            if ((nFunctionTyp >= (int)Configuration.LCExtenstionCommand.PumpFlow) && (nFunctionTyp <= (int)Configuration.LCExtenstionCommand.PumpOptionalBase + 10))
            {
                try
                {
                    if (nFunctionTyp == (int)Configuration.LCExtenstionCommand.PumpFlow)
                    {
                        _CurrentFlowrate = Parameter[0];
                        _Control.SetPumpValue(_CurrentFlowrate);
                        // A direct flow, start or stop cancels any pending volume-based stop.
                        _bStopVolumeActive = false;
                    }
                    else if (nFunctionTyp == (int)Configuration.LCExtenstionCommand.PumpStart)
                    {
                        _Control.SetPumpSolvents(100.0f, 0.0f, 0.0f);
                        _bStopVolumeActive = false;
                    }
                    else if (nFunctionTyp == (int)Configuration.LCExtenstionCommand.PumpStop)
                    {
                        _Control.StopPump();
                        _bStopVolumeActive = false;
                    }
                    else if (nFunctionTyp == (int)Configuration.LCExtenstionCommand.PumpVolume)
                    {
                        // Without any status reply yet, the pump is stopped instead of starting a
                        // volume run.
                        if (_PumpAnswer != null)
                        {
                            if (_CurrentFlowrate > 0.0f)
                            {
                                // Run time in minutes is volume divided by flow: a volume of 5 at
                                // flow 2 sets the stop 2.5 minutes from now. The pump is only
                                // started if the last reported state was not On.
                                _NextStopTime = DateTime.Now.AddMinutes(Parameter[0] / _CurrentFlowrate);
                                _bStopVolumeActive = true;
                                if (_PumpAnswer.pump != ChrRuntime.DeviceControl.BaseDevice.PumpStatusAnwser.Pump.On)
                                {
                                    _Control.SetPumpSolvents(100.0f, 0.0f, 0.0f);
                                }
                            }
                            else
                            {
                                CallDeviceOutput("\nInfo: The volume command will be ignored, because the flow rate is zero!\n", _Data.PumpName);
                            }
                        }
                        else
                        {
                            _Control.StopPump();
                        }
                    }
                    else if ((nFunctionTyp >= (int)Configuration.LCExtenstionCommand.PumpOptionalBase) && (nFunctionTyp <= (int)Configuration.LCExtenstionCommand.PumpOptionalBase + 10))
                    {
                        // The list index is the ID minus the base, so 17103 sends OptinalPar[3]'s
                        // command with the parameter as text. An index past the list end throws,
                        // and the catch drops the call.
                        _Control.DirectPumpCmd(_Data.OptinalPar[nFunctionTyp - (int)Configuration.LCExtenstionCommand.PumpOptionalBase].Command, Parameter[0].ToString());
                    }
                }
                catch (Exception)
                {
                    
                }
               
            }
        }

        /// <summary>
        /// Stops the pump and disarms any pending volume stop so the timer cannot act later.
        /// </summary>
        public override void OnStopDevices()
        {
            _Control.StopPump();
            _bStopVolumeActive = false;
        }

        /// <summary>
        /// Runs on a thread-pool thread every five seconds; the reply comes back through
        /// OnCommandRecieved.
        /// </summary>
        private void OnGetStatus(object o)
        {
            _Control.GetPumpStatus();
        }

        /// <summary>
        /// Checked once per second, so the pump stops up to about a second after the computed
        /// deadline.
        /// </summary>
        private void OnCheckVolumeStop(object o)
        {
            if (_bStopVolumeActive)
            {
                if (DateTime.Now >= _NextStopTime)
                {
                    _Control.StopPump();
                    _bStopVolumeActive = false;             
                }
            }
        }


        /// <summary>
        /// The timers are disposed first, each in its own try, so no callback issues commands
        /// afterwards. The three control calls share one try, so a throw in one skips the ones
        /// after it.
        /// </summary>
        public override void OnClose()
        {
            try
            {
                if (_StatusTimer != null)
                {
                    _StatusTimer.Dispose();
                }
            }
            catch (Exception)
            {
                

            }
            try
            {
                if (_VolumeTimer != null)
                {
                    _VolumeTimer.Dispose();
                }
            }
            catch (Exception)
            {

            }
            try
            {
                _Control.CancelAllCommands();
                _Control.StopPump();
                _Control.StopAllEvents();
            }
            catch (Exception)
            {
                
            }
        }
        
    }

    /// <summary>
    /// Supplies the host with the plug-in's display name, description, license identifier and
    /// picture.
    /// </summary>
    public class Information : PlugInInformation
    {
        public override string PlugInName
        {
            get { return Properties.Resources.PlugInName; }
        }

        public override string PlugInDescription
        {
            get { return Properties.Resources.PlugInDesctiption; }
        }

        public override string LicenseIdendification
        {
            // Fixed identifier string that the host checks against the license.
            get { return "Auxiliary Pump 1.0";}
        }

        public override Image PlugInPicture
        {
            get { return Properties.Resources.BRIDEDEXPump; }
        }      
    }

    /// <summary>
    /// Configurator side: shows the settings editor, loads and saves the settings, and adds the
    /// pump's LC functions to the configuration file.
    /// </summary>
    public class Configuration : ConfiguratorPlugIn
    {

        /// <summary>
        /// Numeric IDs shared with Runtime.OnPerfromLCFunk; optional commands use PumpOptionalBase
        /// plus their list index.
        /// </summary>
        public enum LCExtenstionCommand
        {
            PumpFlow = 17000,
            PumpStop = 17001,
            PumpStart = 17002,
            PumpVolume = 17003,
            PumpOptionalBase = 17100,
        }
        /// <summary>
        /// Property editor control that is placed on the host's panel in OnSetupPropertieUI.
        /// </summary>
        PumpProperties _GUI;
        private ConfigurationData _Data;

        public Configuration()
        {
            _GUI = new PumpProperties();
            _Data = new ConfigurationData();
        }

        /// <summary>
        /// Fixes the panel size and fills the editor from _Data, so loading the configuration
        /// beforehand makes the stored values appear.
        /// </summary>
        public override void OnSetupPropertieUI(Control UIControler)
        {
            UIControler.Size = new Size(260, 450);
            _GUI.Location = new Point(10, 35);
            UIControler.Controls.Add(_GUI);


            _GUI.Adr = _Data.Adr;
            _GUI.Cycle = _Data.Cycle;
            _GUI.DriverDLL = _Data.DriverDLL;
            _GUI.Value = _Data.Value;
            _GUI.Max = _Data.Max;
            _GUI.ID = _Data.ID;
            _GUI.Min = _Data.Min;
            _GUI.PumpName = _Data.PumpName;
            _GUI.OptinalPar = _Data.OptinalPar;

            //Port data
            _GUI.Port = _Data.Port;
            _GUI.PortBaudRate = _Data.PortBaudRate;
            _GUI.PortDataBits = _Data.PortDataBits;
            _GUI.PortStopBits = _Data.PortStopBits;
            _GUI.PortParity = _Data.PortParity;
        }

        /// <summary>
        /// Copies the edited values back into _Data; nothing is persisted until OnConfiguratorSave
        /// runs.
        /// </summary>
        public override void OnPropertieOK()
        {
            _Data.Adr = _GUI.Adr;
            _Data.Cycle = _GUI.Cycle;
            _Data.DriverDLL = _GUI.DriverDLL;
            _Data.Value = _GUI.Value;
            _Data.Max = _GUI.Max;
            _Data.ID = _GUI.ID;
            _Data.Min = _GUI.Min;
            _Data.PumpName = _GUI.PumpName;
            _Data.OptinalPar = _GUI.OptinalPar;

            //Port data
            _Data.Port = _GUI.Port;
            _Data.PortBaudRate = _GUI.PortBaudRate;
            _Data.PortDataBits = _GUI.PortDataBits;
            _Data.PortStopBits = _GUI.PortStopBits;
            _Data.PortParity = _GUI.PortParity;
        }

        /// <summary>
        /// Load errors are ignored, leaving _Data at its defaults or partly loaded.
        /// </summary>
        public override void OnConfiguratorLoad(XmlDocument Config)
        {
            try
            {
                _Data.Load(Config);
            }
            catch (Exception)
            {
                

            }
        }

        /// <summary>
        /// Save errors are ignored, so a failed write is not reported to the host.
        /// </summary>
        public override void OnConfiguratorSave(XmlDocument Config)
        {
            try
            {
                _Data.Save(Config);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Creates the LC extension section if needed, then adds stop, start, flow and volume. Each
        /// programmable optional parameter gets ID base + i, where i is its list position, so gaps
        /// appear when entries are not programmable. Runtime only handles i from 0 to 10.
        /// </summary>
        public override void OnEditCofigurationBeforSave( SolbeVo.Configuration.ConfigurationFile cfg)
        {
            if (cfg.LCExtenstion == null)
            {
                cfg.LCExtenstion = new SolbeVo.Configuration.ConfigurationLCExtension();
            }

            cfg.LCExtenstion.LCExtension.Add(CreateNoParameterFunction((int)LCExtenstionCommand.PumpStop, _Data.PumpName + " " + Properties.Resources.LCFunktionStop));
            cfg.LCExtenstion.LCExtension.Add(CreateNoParameterFunction((int)LCExtenstionCommand.PumpStart, _Data.PumpName + " " + Properties.Resources.LCFunktionStart));
            cfg.LCExtenstion.LCExtension.Add(CreateSingleParameterFunction((int)LCExtenstionCommand.PumpFlow, _Data.PumpName + " " + Properties.Resources.LCFunktionFlow, Properties.Resources.LCFunktionFlowParameter));
            cfg.LCExtenstion.LCExtension.Add(CreateSingleParameterFunction((int)LCExtenstionCommand.PumpVolume, _Data.PumpName + " " + Properties.Resources.LCFunktionVolume, Properties.Resources.LCFunktionVolumeParameter));
            //Add optinal commands
            for (int i=0;i<_Data.OptinalPar.Count;i++)
            {
                if (_Data.OptinalPar[i].Programmable)
                {
                    cfg.LCExtenstion.LCExtension.Add(CreateSingleParameterFunction(
                        (int)LCExtenstionCommand.PumpOptionalBase + i,
                        _Data.PumpName + " " + _Data.OptinalPar[i].Paramter,
                        _Data.OptinalPar[i].Paramter + " [" + _Data.OptinalPar[i].Units +"]"));
                }
            }
        }

        /// <summary>
        /// The settings dialog title reuses the plug-in name.
        /// </summary>
        public override string OnSetupPropertieTitle()
        {
            return Properties.Resources.PlugInName;
        }

        
    }
}
