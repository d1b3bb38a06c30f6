namespace Amino
{
	using System;
	using System.Collections.Generic;
    using System.Resources;
    using System.Threading;
    using System.Drawing;
	using System.Windows.Forms;
	using System.Xml;
    using System.IO;
	using ChrPlug;
    using SolbeVo.Method;
    using EvtaVan;


	/// <summary>
	/// Purpose: This class is derived from the runtime plugin and delivers
	///				all runtime features supported by the amino plugin.
	/// </summary>
	public class Runtime : RuntimePlugIn
	{
        /// <summary>
        /// CurrrentControlMode
        /// - Amino, means that the programming is running in GP Manual Mode. In this case the plug in sets and hold the GP flow.
        /// - Programm: means that the plug controls the GP transmitting the programm to the GP module.
        ///             For the trasmit detection the timetable of the metod is checked.
        /// </summary>
        public enum ProgrammMode
        {
            /// <summary>
            /// GP is on manual mode and the plug controls the GP.
            /// </summary>
            Amino,
            /// <summary>
            /// GP is in ChromStar mode. The methods Timetable programmes the GP.
            /// </summary>
            Programm
        }

        /// <summary>
        /// Defines the reason why ChromStar controls the GP instead of the Plugins
        /// </summary>
        public enum TimeTableModeReason
        {
            /// <summary>
            /// Dummy
            /// </summary>
            None,
            /// <summary>
            /// GP is in ChromStar mode becourse of reagent valve time line is defined.
            /// </summary>
            ReagentValve,
            /// <summary>
            /// GP is in ChromStar mode becourse of the reactor temperature is defined more the once.
            /// </summary>
            Reactor,
            /// <summary>
            /// GP is in ChromStar mode becourse of the flow rate is defined more the once.
            /// </summary>
            FlowRate,
            /// <summary>
            /// GP is in ChromStar mode becourse of the autozero time is defined more the once.
            /// </summary>
            Autozero,
            Temperature,
        }

        /// <summary>
        /// InitializeCommandCount counted down for all zero after the intialization commands are sended
        /// so the plugin can determine when the initialisation is finished.
        /// </summary>
        private int _InitializeCommandCount;
		/// <summary>
		/// bIsInitaiting to identify that the plug in is in initialization mode
		/// </summary>
		private bool _bIsInitializing;
        /// <summary>
        /// CanUpdateStatus is used to activate the cyclic requesting of the healt states
        /// of the GP becourse this can not be done durring the initialization.
        /// </summary>
        private bool _bCanUpdateStatus = false;
		/// <summary>
		/// True if the SOS Method is running and the GP is in an error state (in this case this means
		/// a pressure error.
		/// </summary>
		private bool _MySOSMethodRunning;
		/// <summary>
		/// Indicates that we are already dealing with a pressure error.
		/// This flag prevents the plug in from asking again for an SOS Method execution if a previuse error is not solved.
		/// </summary>
		private bool _CurrentPressureErrorShown;
        /// <summary>
        /// cahced string resourcemanager
        /// </summary>
        private ResourceManager _rm;

        /// <summary>
        /// Control mode GP Modul or Amino
        /// </summary>
        private ProgrammMode _ControlMode;
        /// <summary>
        /// Set while the SOS method is loaded, so the start checks of the method are skipped.
        /// </summary>
        private bool _bIgnoreInvalidStates = false;
		/// <summary>
		/// Used to store the command line settings and the configuration fromt the config xml file.
		/// </summary>
		private ConfigurationData _AminoConfiguration;
        /// <summary>
        /// simulates the GP valve states, if programm mode aktive and
        /// TimeTableModeReason = ReagentValve
        /// </summary>
        private bool _bSimulatedValveState;
        /// <summary>
        /// If we are getting to the acqsmp run, becourse of the reagent valve
        /// cant be programmed in advaneced, so thats means we have to wait
        /// till the analysis is startet and then the timtable of is known.
        /// </summary>
        private bool _bNeedReprogram;
        /// <summary>
        /// The method has a other programm for the first injection as for the rest,
        /// to prevent the timetable returning back to the start state is it need to know
        /// if it the first injection.
        /// </summary>
        private bool _bFirstInjection;
        /// <summary>
        /// Here is stored the reason why ChromStar controles the GP
        /// </summary>
        private TimeTableModeReason _ModeReason = TimeTableModeReason.None;
        /// <summary>
        /// Set when a detector zero is received and kept until the functions of the same time are transmitted.
        /// </summary>
        private bool _bAutoZeroPending = false;

		private AminoDeviceControl _AminoDeviceControl;
		/// <summary>
		/// List to store the functions that were received from the toolbar of Chromstar.
		/// </summary>
		private List<AminoLCFunction> _MyLCTable;
		/// <summary>
		/// Contains the current acquisition programm (sum up of the selected method and the toolbar actions)
		/// </summary>
		private AminoProgramm _CurrentProgramm;

		private System.Windows.Forms.Timer _AminoStatusTimer;
		private ToolStrip _AminoToolStrip;
		private SingleParameterInput _SingleParameterInputForm;
        private SolventCalculator _SolventCalculator;
		private ToolStripMenuItem _SolventMenu;
		private SolventSetup _SolvenSetup;
		private Form _ControlForm;
        private SOSMethodForm _SOSForm;
        private Thread _SOSThread;

        private MethodStartWarningForm _StartWarning;
        private SolventsLowUI _SolventWarning;
        private ReactorNotReadyUI _ReactorWarning;
        private ProgramControlModeWarningUI _ControlModeWarning;
        private ColumnOvenNotReadyUI _ColumnWarning;
		
		/// <summary>
		/// Set to true if a vizualisation window is added to the chromstar main window.
		/// </summary>
		private bool _bVisualizationAvailable;

        /// <summary>
        /// Number of the sub tracks that are recorded in the additional track.
        /// </summary>
        private int _nRecordSubTrackSize;

        /// <summary>
        /// For Audit Trail activation state
        /// </summary>
        private bool _bAcquisitionRunning;
        private Form _MDIForm;

		/// <summary>
		/// Constructor of class used to initialize some stuff.
		/// </summary>
		public Runtime()
		{
            _rm = new ResourceManager("Amino.LocalStrings.Strings", System.Reflection.Assembly.GetExecutingAssembly());

			_ControlMode = ProgrammMode.Programm;

			// To prevent showing a message that we're dealing with a sys pressure high or low error again and again.
			// The flag is reset when the error disappears.
			_CurrentPressureErrorShown	= false;
			_bVisualizationAvailable	= false;

			// To detect that we're starting an SOS method
			_MySOSMethodRunning			= false;

			// To reduce some over-notifications.
			_bIsInitializing			= false;
            _bCanUpdateStatus = false;
            _bIgnoreInvalidStates = false;
			
            _bFirstInjection = true;

            // So we know when the plugin has finished all its initialisation.
			_InitializeCommandCount			= 0;

            // Initializes the plug in configuration management
            _AminoConfiguration = new ConfigurationData();
            // Creates a "blanco" programm
            _CurrentProgramm = new AminoProgramm();

			// The controler which kommunicates with the GP module
			_AminoDeviceControl			= new AminoDeviceControl(this);
			_AminoDeviceControl.OnStatusChanged += new AminoDeviceControl.StatusChanged(_AminoDeviceControl_OnStatusChanged);
            _AminoDeviceControl.OnBroadcastCommandProgressed += new DeviceCommandControler.CommandProgressed(OnCommandProgressed);
 
            // for single parameter dialog, becourse it is used multiple times
            _SingleParameterInputForm = new SingleParameterInput();

            InitializeUI();

            _SOSForm = null;
            _SOSThread = null;

            _bSimulatedValveState = false;
            _bNeedReprogram = false;
            _ModeReason = TimeTableModeReason.None;
            _nRecordSubTrackSize = 0;
            _bAcquisitionRunning = false;

			_AminoStatusTimer			= new System.Windows.Forms.Timer();
			// The device status is polled every 2500 ms once _bCanUpdateStatus is set.
			_AminoStatusTimer.Interval	= 2500;	// Every 2.5 seconds
			_AminoStatusTimer.Tick		+= new EventHandler( OnGetAminoStatus );
			_AminoStatusTimer.Start();
		}

		/// <summary>
		/// Initializes the UI
		/// </summary>
		private void InitializeUI()
		{
			_SolventMenu = new ToolStripMenuItem( _rm.GetString("SolventMenuTitle") );
			ToolStripMenuItem SetupItem = new ToolStripMenuItem( _rm.GetString("SolventSetupMenuItem") );
			SetupItem.Image = Images.BottleIcon;
			SetupItem.Click += new EventHandler( OnSetupSolventsClick );
			_SolventMenu.DropDownItems.Add( SetupItem );

			_SolvenSetup = new SolventSetup();
		}


		/// <summary>
		/// Here the plug in can add an additional track to the acquisition of ChromStar,
		/// if the recording of the pump pressure or of the temperatures is configured.
		/// </summary>
		/// <param name="nTrackType">receives the track type id from the configuration</param>
		/// <returns>The name of the track as it is shown on screen, or null if no track is recorded</returns>
		public override string OnRecordsAdditionalTracks( ref int nTrackType )
		{
            // One track covers all the recorded values. Its sub tracks are named in
            // OnAdditionalTrackDefinition.
            if (_AminoConfiguration.RecorfPumpPreassure || _AminoConfiguration.RecordColumnTemperature || _AminoConfiguration.RecordReactorTemperature)
            {
                nTrackType = _AminoConfiguration.TrackID;
                return _rm.GetString("TrackTitle");
            }
            return null;
		}

        /// <summary>
        /// If a additional track is created by OnRecordsAdditionalTracks
        /// this returns a string array containing the names of its sub tracks.
        /// ChromStar well call this function after the track creation.
        /// </summary>
        /// <returns>the names of the sub tracks</returns>
        public override string[] OnAdditionalTrackDefinition()
        {
            List<string> SubTracksNames = new List<string>();
            if (_AminoConfiguration.RecorfPumpPreassure)
            {
                SubTracksNames.Add(_rm.GetString("TrackTitlePressure"));
                if (_AminoConfiguration.PumpPreassureFactor != 1)
                {
                    // A factor other than 1 is added to the name, so a factor of 10 gives "(·10)"
                    // after the pressure title.
                    SubTracksNames[SubTracksNames.Count-1] += " (·"+_AminoConfiguration.PumpPreassureFactor.ToString()+")";
                }
                _nRecordSubTrackSize++;
            }
            if (_AminoConfiguration.RecordColumnTemperature)
            {
                SubTracksNames.Add(_rm.GetString("TrackTitleOfen"));
                _nRecordSubTrackSize++;
            }
            if (_AminoConfiguration.RecordReactorTemperature)
            {
                SubTracksNames.Add(_rm.GetString("TrackTitleRector"));
                _nRecordSubTrackSize++;
            }

            return SubTracksNames.ToArray();
        }

		/// <summary>
		/// Initializes the dialog to setup the solvents aktive volumn calculation.
		/// </summary>
		private void OnSetupSolventsClick( object sender, EventArgs e )
		{
            // Before OnLoadConfiguration has created the calculator, the setup menu does nothing.
            if (_SolventCalculator != null)
            {
                _SolvenSetup.SetValues(_SolventCalculator);
                if (_SolvenSetup.ShowDialog() == DialogResult.OK)
                    _SolvenSetup.GetValues(_SolventCalculator);
            }
		}
		

		private void _AminoDeviceControl_OnStatusChanged()
		{
            try 
            {
                bool bAllRight = true;
                
                // Check the error code
                if (_AminoDeviceControl.CurrentStatus.ErrorCode != 0 && _bIsInitializing == true)
                {
                    // Something went wrong while initializing dummy commands!.
                    _InitializeCommandCount++;
                    ClearCommands();

                    _AminoDeviceControl.SetProgramm( AminoDeviceControl.ProgramControlCode.Error );
                    _AminoDeviceControl.SetProgramm( AminoDeviceControl.ProgramControlCode.Stop );
                    _AminoDeviceControl.ClearProgramm();
                }
                if (_bIsInitializing == false)
			    {
                    if (_AminoConfiguration.SOSMode)
                    {
                        // A pressure of zero is not treated as under pressure, so a stopped pump
                        // doesn't start the SOS dialog.
                        if ((_AminoDeviceControl.CurrentStatus.Pressure < _AminoConfiguration.MinPressure)
                            && 
                            (_AminoDeviceControl.CurrentStatus.Pressure > 0))
                        {
                            bAllRight = false;
                            CreateUnderPressureDialog(_rm.GetString("AminoUnderPressureCaption"), _rm.GetString("AminoUnderPressureCaption")
                                        , _rm.GetString("AminoUnderPressureText"));
                        }
                        // Both limits come from the configuration, the same values copied into
                        // Pump.MinPressure and Pump.MaxPressure at load.
                        if (_AminoDeviceControl.CurrentStatus.Pressure > _AminoConfiguration.MaxPressure)
                        {
                            CreateOverPressureDialog(_rm.GetString("AminoOverPressureCaption"), _rm.GetString("AminoOverPressureCaption")
                                , _rm.GetString("AminoOverPressureText"));
                            bAllRight = false;
                        }
                    }
                    else
                    {
                        if ((_AminoDeviceControl.CurrentStatus.Pressure < _AminoConfiguration.MinPressure
                            && _AminoDeviceControl.CurrentStatus.Pressure > 0)
                            || _AminoDeviceControl.CurrentStatus.Pressure > _AminoConfiguration.MaxPressure)
                        {
                            bAllRight = false;
                        }
                        if (bAllRight == false)
                        {
                            _AminoDeviceControl.ClearCommands();

                            _AminoDeviceControl.SetProgramm( AminoDeviceControl.ProgramControlCode.Stop );
                            _AminoDeviceControl.ClearProgramm();
                            
                            SendDeviceError(_rm.GetString("RuntimeErrorPressure"));
                        }
                    }

                    // Here a debug record is added to the currecnt Method, they are records in a additional record track.
                    if (_nRecordSubTrackSize > 0)
                    {
                        try
                        {
                            // The order of the values here must match the order of the names in
                            // OnAdditionalTrackDefinition: pressure, column, reactor.
                            float[] subValues = new float[_nRecordSubTrackSize];
 
                            int nValueIndex = 0;
                            if (_AminoConfiguration.RecorfPumpPreassure)
                            {
                                // The recorded pressure is scaled by the same factor that appears
                                // in the sub track name, so a factor of 10 turns 12.5 into 125.
                                subValues[nValueIndex] = _AminoDeviceControl.CurrentStatus.Pressure * _AminoConfiguration.PumpPreassureFactor;
                                nValueIndex++;
                            }
                            if (_AminoConfiguration.RecordColumnTemperature)
                            {
                                subValues[nValueIndex] = _AminoDeviceControl.CurrentStatus.ColumnTemperature;
                                nValueIndex++;
                            }
                            if (_AminoConfiguration.RecordReactorTemperature)
                            {
                                subValues[nValueIndex] = _AminoDeviceControl.CurrentStatus.ReactorTemperature;
                                nValueIndex++;
                            }
                            CallAddAdditionalTrackData(this, subValues);
                        }
                        catch (Exception)
                        {
                        }
                    }

                    // when sun warnings sind opeen and there is a new temparure relevante message of the GP
                    // then update the warning box of the start method
                    if (_ReactorWarning != null)
                        _ReactorWarning.SetTemperatureInput(_AminoDeviceControl.CurrentStatus.ReactorTemperature);
                    if (_ColumnWarning != null)
                        _ColumnWarning.SetTemperatureInput(_AminoDeviceControl.CurrentStatus.ColumnTemperature);
			    }
			    // The shown-error flag is cleared only on a status that is inside both limits. A
			    // fault that continues therefore opens the SOS dialog only once.
			    if (bAllRight == true)
			    {
				    // Remove the error
				    _CurrentPressureErrorShown = false;
			    }

			    CallUpdateVisualization(_AminoConfiguration.RectorTemperaturID,
				    _AminoDeviceControl.CurrentStatus.ReactorTemperature.ToString() + " °C");
			    CallUpdateVisualization(_AminoConfiguration.ColumnTemperaturID, 
				    _AminoDeviceControl.CurrentStatus.ColumnTemperature.ToString() + " °C");
                CallUpdateVisualizationPump(_AminoConfiguration.ReagentPumpID,
                    _AminoDeviceControl.CurrentStatus.Pressure,
                    _AminoDeviceControl.CurrentStatus.Flow,
                    _AminoDeviceControl.CurrentStatus.Runtime,
                    !(_AminoDeviceControl.CurrentStatus.Flow == 0 && _AminoDeviceControl.CurrentStatus.CurrentStatus == AminoDeviceControl.Status.Stop));
                // In programm mode the valve state is the configuration state not the captured status
                // the reason is that the dive status LED is flacking in the moment when the porcess is programming
                if (_ControlMode == ProgrammMode.Programm)
                {
                    CallUpdateVisualizationValve(_AminoConfiguration.ReagentValveID,
                        _CurrentProgramm.Analysis.ValveOnTime == 0 ? 0 : 1);
                }
                else
                {
                    CallUpdateVisualizationValve(_AminoConfiguration.ReagentValveID, 
                        _bSimulatedValveState == false ? 0 : 1);
                }
            }
            catch (Exception)
            {
                // Just trap the exception and don't react.
            }
		}
		
		
		/// <summary>
		/// To cyclic read out the status of the GP.
		/// </summary>
		private void OnGetAminoStatus( object sender, EventArgs e )
		{
            // No polling happens until initialization has finished, so status requests don't mix
            // with the initialization commands.
            if(_bCanUpdateStatus)
			    _AminoDeviceControl.UpdateStatus();
		}

        private void OnCommandProgressed(DeviceCommandControler.DeviceCommand CommandData)
        {
            if (_bIsInitializing == true)
            {
                // A completion that arrives outside initialization is ignored. At zero the host is
                // told the device is ready, and only then does status polling start.
                _InitializeCommandCount--;
                if (_InitializeCommandCount == 0)
                {
                    CallDeviceInitFinished();
                    _bCanUpdateStatus = true;
                    _bIsInitializing = false;
                }
            }
        }

		public override void OnFirstIdle()
		{
            base.OnFirstIdle();
            if (_AminoConfiguration.SolventCalculationAktive)
                _SolventCalculator.Update();
		}


		public override void OnAcquisitionStop()
		{
            base.OnAcquisitionStop();
            
            _MySOSMethodRunning = false;
            // After a run has stopped, the next acquisition start reprograms the device, because
            // the run has changed its state.
            _bNeedReprogram = true;
            _bAcquisitionRunning = false;

            if (_ControlMode == ProgrammMode.Programm)
            {
                // sets the GP back to hold mode
                _AminoDeviceControl.SetProgramm(AminoDeviceControl.ProgramControlCode.Hold);
            }
		}

		public override void OnAcquisitionStart()
		{
            base.OnAcquisitionStart();
            _bAcquisitionRunning = true;

            // Reprogramming comes before the mode command below, so Hold or Run acts on the fresh
            // programme.
            if (_bNeedReprogram)
            {
                Reprogram();
            }
            // In Programm mode ChromStar drives the steps, so the device waits in Hold. In Amino
            // mode it runs its own programme.
            if(_ControlMode == ProgrammMode.Programm)
            {
                // Starts hold programm to be in manual mode
                _AminoDeviceControl.SetProgramm(AminoDeviceControl.ProgramControlCode.Hold); 
            }
            else
            {
                // Starts run programm (manual flow mode "amino")
                _AminoDeviceControl.SetProgramm(AminoDeviceControl.ProgramControlCode.Run);
            }
		}


        /// <summary>
        /// If you want to provide a device controler with this plugin after loading 
        /// override this with a return value of true.
        /// After the connfiguration is load the ChromStar installs the channel configuration and additional available 
        /// transmition channels depending from your reply.
        /// </summary>
        public override bool IsDeviceControler
        {
            get { return true; }
        }

		/// <summary>
		/// Called when the ChromStar system initialize all installed detector and thransmission devices.
		/// Also this plugin and this interface will be initialized.
		/// </summary>
		public override void OnInitializeDevices()
		{
            base.OnInitializeDevices();

	        _AminoDeviceControl.PrepareForCommunication(_AminoConfiguration.Port);

	        _bIsInitializing			= true;
	        // This is one count for each of the three commands sent below: UpdateStatus, Stop and
	        // ClearProgramm. Each completed command counts down in OnCommandProgressed, and init
	        // is finished only when the count reaches exactly zero.
	        _InitializeCommandCount		= 3;

	        // The initializing flag and the count are set before any command is sent, so an early
	        // completion can't be missed.
	        _AminoDeviceControl.UpdateStatus();
	        _AminoDeviceControl.SetProgramm(AminoDeviceControl.ProgramControlCode.Stop);
	        _AminoDeviceControl.ClearProgramm();
		}


		/// <summary>
		/// Called when the transmission device need send information about a special command
		/// to the ChromStar LogFile.
		/// </summary>
		/// <param name="Command">Is the string of the message</param>
		public void DeviceOutputLine( string Command )
		{
			CallDeviceOutput( Command, "Amino" );
		}
		
		/// <summary>
		/// Called when ChromStar or the ChromStar soft whatdog want terminate this plugin.
		/// </summary>
		public override void OnClose()
		{
            base.OnClose();
            // Pending commands are dropped before the device connection is closed.
            ClearCommands();
            _AminoDeviceControl.Close();
            
            if (_SolventCalculator != null)
            {
                // Solvent levels are saved after the calculator has stopped, so the last state
                // kept is final.
                _SolventCalculator.Stop();
                _SolventCalculator.Save();
            }

            // An SOS dialog thread that is still running is ended on close, and any error from
            // doing so is ignored.
            if (_SOSThread != null)
            {
                try
                {
                    _SOSThread.Abort();
                }
                catch (Exception)
                {
                }
            }
		}

		public void SendDeviceError( string Message )
		{
			CallDeviceError(Message);
		}

		/// <summary>
		/// Called from ChromStar when the Device Control form is initialized. By providing here a reference
		/// ChromStar makes sure only to allow one reference to existes which prevent you from
		/// selfinvented memory leaks.
		/// </summary>
		/// <param name="ControlForm">reference to the Device Control form</param>
		/// <returns>you could override the reply with a delta of height to the ChromStar Device Control window which should be regarded</returns>
		public override int OnInitializeDeviceControlForm(Form ControlForm)
		{
            _ControlForm = ControlForm;          
            ToolStrip ControlForm_ToolStrip = null;
           
            // Search the ToolStrip in the Toolbar which he added to it:
            foreach (Control c in ControlForm.Controls)
            {
                // Only the host's "ControltoolStrip" is extended. When it is missing, the plugin
                // adds nothing and asks for no extra height.
                if (c.Name == "ControltoolStrip")
                {
                    ControlForm_ToolStrip = c as ToolStrip;
                }
            }
            
            if ( ControlForm_ToolStrip == null)
		    {
			    return 0;
		    }
            // The host strip is taken out and added back after the Amino strip, so both end up in
            // the controls in that order.
            ControlForm.Controls.Remove((Control)ControlForm_ToolStrip);

            // Create a label for this plugin:
            ControlForm_ToolStrip.Items.Insert(0, new ToolStripLabel(_rm.GetString("RuntimeGradientPumpTSLabel")));
                


            // Assign toolStripFlow to _AminoToolStrip for easy access to:
            _AminoToolStrip = new ToolStrip();
            _AminoToolStrip.Dock = DockStyle.Top;
            // GripStyle to suppress the grip at the end of the ToolStrip.
            _AminoToolStrip.GripStyle = ToolStripGripStyle.Hidden;
            // Create a label for Amino module:
            _AminoToolStrip.Items.Add(new ToolStripLabel(_rm.GetString("RuntimeAminoModuleTSLabel")));
            
            // Create Button for Stopping GP pump
            ToolStripButton btn = new ToolStripButton(
                _rm.GetString("RuntimeItemNamePumpStop"),
                GetButtinImage(ControlForm_ToolStrip, "toolStripPStop"));
            btn.DisplayStyle = ToolStripItemDisplayStyle.Image;
            btn.Margin = new Padding(btn.Margin.Left + 2
                , btn.Margin.Top, btn.Margin.Right, btn.Margin.Bottom);
            btn.Click += new EventHandler(OnStopPump);
            _AminoToolStrip.Items.Add(btn);

            // Create Button for Setting flowrate and Starting GP pump
            btn = new ToolStripButton(
                _rm.GetString("RuntimeItemNamePumpFlow"),
                GetButtinImage(ControlForm_ToolStrip, "toolStripFlow"));
            btn.DisplayStyle = ToolStripItemDisplayStyle.Image;
            btn.Margin = new Padding(btn.Margin.Left + 2
                , btn.Margin.Top, btn.Margin.Right, btn.Margin.Bottom);
            btn.Click += new EventHandler(OnSetFlowAndStartPump);
            _AminoToolStrip.Items.Add(btn);

            // Create Button for Starting the Water Mode
            btn = new ToolStripButton(
                _rm.GetString("RuntimeItemNamePumpWater"),
                Images.WaterFLow);
            btn.DisplayStyle = ToolStripItemDisplayStyle.Image;
            btn.Margin = new Padding(btn.Margin.Left + 42
                , btn.Margin.Top, btn.Margin.Right, btn.Margin.Bottom);
            btn.Click += new EventHandler(OnFlowWater);
            _AminoToolStrip.Items.Add(btn);

            // Create Button for Starting the Ninhydrin Mode
            btn = new ToolStripButton(
                _rm.GetString("RuntimeItemNamePumpNinhydrin"),
                Images.Ninh
                );
            btn.DisplayStyle = ToolStripItemDisplayStyle.Image;
            btn.Margin = new Padding(btn.Margin.Left
                , btn.Margin.Top, btn.Margin.Right, btn.Margin.Bottom);
            btn.Click += new EventHandler(OnFlowNinhydrin);
            _AminoToolStrip.Items.Add(btn);

            // Create Button for Column Ofen Temp
            btn = new ToolStripButton(
                _rm.GetString("RuntimeItemNamePumpColumnTemp"),
                Images.ColumnTemperature);
            btn.DisplayStyle = ToolStripItemDisplayStyle.Image;
            btn.Margin = new Padding(btn.Margin.Left + 5
                , btn.Margin.Top, btn.Margin.Right, btn.Margin.Bottom);
            btn.Click += new EventHandler(OnSetColumnTemperature);
            _AminoToolStrip.Items.Add(btn);

            // Create Button for Column Rektor Temp
            btn = new ToolStripButton(
                _rm.GetString("RuntimeItemNamePumpReactorTemp"),
                Images.ReactorTemperature);
            btn.DisplayStyle = ToolStripItemDisplayStyle.Image;
            btn.Margin = new Padding(btn.Margin.Left
                , btn.Margin.Top, btn.Margin.Right, btn.Margin.Bottom);
            btn.Click += new EventHandler(OnSetRectorTemperatur);
            _AminoToolStrip.Items.Add(btn);

            // Add Amino Module Toolbar to control form:
            ControlForm.Controls.Add(_AminoToolStrip);

            ControlForm.Controls.Add(ControlForm_ToolStrip);

            // The height must be delived by the plugin
            return _AminoToolStrip.Height
                - (_bVisualizationAvailable ? 0 : 8);
		}

		/// <summary>
		/// Shows a dialog with one input parameter of type INT 
		/// that defines the Reactor Temperature untill the cyclying mode
		/// is changed back to GP.
		/// </summary>
		private void OnSetRectorTemperatur(object sender, EventArgs e)
		{
			_SingleParameterInputForm.Configure( _rm.GetString("FormTitleReactor"),_rm.GetString("FormReactorDescription"),
				0, 1, 20, 180, " in °C");
			_SingleParameterInputForm.Value = _CurrentProgramm.Analysis.RectorTemperature;
			if ( _SingleParameterInputForm.ShowDialog( _ControlForm ) == DialogResult.OK )
			{
                // A manual change always switches to Programm mode, so the method programme no
                // longer holds once the toolbar has been used.
                _ControlMode = ProgrammMode.Programm;
                _AminoDeviceControl.ClearCommands();
                _AminoDeviceControl.SetProgramm(AminoDeviceControl.ProgramControlCode.Stop);
                _CurrentProgramm.Analysis.RectorTemperature = (int)_SingleParameterInputForm.Value;
				// The device is stopped and cleared before the new value is sent, and it resumes
				// in Hold afterwards.
				UpdateProgramm();
				_AminoDeviceControl.SetProgramm(AminoDeviceControl.ProgramControlCode.Hold); 
                // During an acquisition the change goes to the run's audit trail, otherwise it
                // goes to the general audit trail.
                if (_bAcquisitionRunning)
                    CannAddStringToAuditTrail(_rm.GetString("AuditReactorTemperature"));
                else
                    AddMDFToGAT(_rm.GetString("GAuditReactorTemperature"));
			}
		}

        /// <summary>
        /// Adds a manual device function to the general audit trail for the logged user.
        /// </summary>
        private void AddMDFToGAT(string Text)
        {
            // No audit entry is written when no logged user name can be found.
            string UserName = GetLoggedUser();
            if (UserName != null)
                GeneralAuditTrail.MDFPerformed(UserName, Text);
        }

		/// <summary>
		/// Shows a dialog with one input parameter of type INT 
		/// that defines the column temperature untill the cyclying mode
		/// is changed back to GP.
		/// </summary>
		private void OnSetColumnTemperature( object sender, EventArgs e )
		{
			_SingleParameterInputForm.Configure( _rm.GetString("FormTitleColumn"),_rm.GetString("FormColumnDescription"),
				0, 1, 20, 90, " in °C");
			_SingleParameterInputForm.Value  = _CurrentProgramm.Temperature.StartTemperature;
			if ( _SingleParameterInputForm.ShowDialog( _ControlForm ) == DialogResult.OK )
			{
                _ControlMode = ProgrammMode.Programm;
                _AminoDeviceControl.ClearCommands();
                _AminoDeviceControl.SetProgramm(AminoDeviceControl.ProgramControlCode.Stop);
                _CurrentProgramm.Temperature.StartTemperature = (int)_SingleParameterInputForm.Value;
				UpdateProgramm();
				_AminoDeviceControl.SetProgramm(AminoDeviceControl.ProgramControlCode.Hold); 
                if (_bAcquisitionRunning)
                    CannAddStringToAuditTrail(_rm.GetString("AuditColumnTemperature"));
                else
                    AddMDFToGAT(_rm.GetString("GAuditColumnTemperature"));
			}
		}
		

		/// <summary>
		/// Used for the ninhydrin modus, it stops the water flow.
		/// e.g. water flow from the toolbar overrides the chro gradient that
		/// is used to detect the analyte.
		/// </summary>
		private void OnFlowNinhydrin( object sender, EventArgs e )
		{
            _ControlMode = ProgrammMode.Programm;
            _AminoDeviceControl.ClearCommands();
            _AminoDeviceControl.SetProgramm(AminoDeviceControl.ProgramControlCode.Stop);
            // ValveOnTime 0 with ValveOffTime 60 is the ninhydrin setting, the reverse of the
            // water button.
            _CurrentProgramm.Analysis.ValveOnTime		= 0;
			_CurrentProgramm.Analysis.ValveOffTime		= 60;
			UpdateProgramm();
			_AminoDeviceControl.SetProgramm(AminoDeviceControl.ProgramControlCode.Hold); 
            if (_bAcquisitionRunning)
                CannAddStringToAuditTrail(_rm.GetString("AuditPumpNinhydrin"));
            else
                AddMDFToGAT(_rm.GetString("GAuditPumpNinhydrin"));
		}

		/// <summary>
		/// Used for the water modus, it stops the ninhydrin flow.
		/// e.g. water flow from the toolbar overrides the chro gradient that
		/// is used to detect the analyte.
		/// </summary>
		private void OnFlowWater( object sender, EventArgs e )
		{
            _ControlMode = ProgrammMode.Programm;
            _AminoDeviceControl.ClearCommands();
            _AminoDeviceControl.SetProgramm(AminoDeviceControl.ProgramControlCode.Stop);
            _CurrentProgramm.Analysis.ValveOnTime		= 60;
			_CurrentProgramm.Analysis.ValveOffTime		= 0;
			UpdateProgramm();
			_AminoDeviceControl.SetProgramm(AminoDeviceControl.ProgramControlCode.Hold); 
            if (_bAcquisitionRunning)
                CannAddStringToAuditTrail(_rm.GetString("AuditPumpWater"));
            else
                AddMDFToGAT(_rm.GetString("GAuditPumpWater"));
		}

		/// <summary>
        /// Used for the flowrate modus, it stops the pump and sets a defined
        /// flow rate (0 to 20 ml/min) untill the chro gradient overrides the
        /// pump control performed here.
		/// </summary>
		private void OnSetFlowAndStartPump( object sender, EventArgs e )
		{
            _ControlMode = ProgrammMode.Programm;
            _AminoDeviceControl.ClearCommands();
            _AminoDeviceControl.SetProgramm(AminoDeviceControl.ProgramControlCode.Stop);
			_SingleParameterInputForm.Configure( _rm.GetString("FormTitleFlowrate"),_rm.GetString("FormFlowrateDescription"),
				2, 0.5f, 0, 20, " in ml/min");
			_SingleParameterInputForm.Value = _CurrentProgramm.Pump.Flow;
			if ( _SingleParameterInputForm.ShowDialog( _ControlForm ) == DialogResult.OK )
			{
                _CurrentProgramm.Pump.Flow = _SingleParameterInputForm.Value;
				UpdateProgramm();
				_AminoDeviceControl.SetProgramm(AminoDeviceControl.ProgramControlCode.Hold); 
                if (_bAcquisitionRunning)
                    CannAddStringToAuditTrail(_rm.GetString("AuditPumpFlow"));
                else
                    AddMDFToGAT(_rm.GetString("GAuditPumpFlow"));
			}
		}

		/// <summary>
		/// Only a stop is sent here. The programme and the control mode stay as they are.
		/// </summary>
		private void OnStopPump( object sender, EventArgs e )
		{
            _AminoDeviceControl.ClearCommands();
            _AminoDeviceControl.SetProgramm(AminoDeviceControl.ProgramControlCode.Stop);
            if (_bAcquisitionRunning)
                CannAddStringToAuditTrail(_rm.GetString("AuditPumpStop"));
            else
                AddMDFToGAT(_rm.GetString("GAuditPumpStop"));
        }

		public void UpdateProgramm()
		{
            // The old programme is cleared first. Then configuration, temperature, pump and
            // analysis blocks are sent in this order, and only LoadProgram makes them active.
            _AminoDeviceControl.ClearProgramm();

			_AminoDeviceControl.TransmitDeviceConfiguration( _CurrentProgramm.Configuration.HightPressureDelay, _CurrentProgramm.Configuration.LowPressureDelay,
				_CurrentProgramm.Configuration.WaveA, _CurrentProgramm.Configuration.WaveB, _CurrentProgramm.Configuration.FlowRange );
			_AminoDeviceControl.TransmitTemperaturProgramm( _CurrentProgramm.Temperature.StartTemperature, _CurrentProgramm.Temperature.Time,
				_CurrentProgramm.Temperature.TemperaturePerTime);
			_AminoDeviceControl.TransmitPumpProgramm( _CurrentProgramm.Pump.Flow, _CurrentProgramm.Pump.MinPressure, _CurrentProgramm.Pump.MaxPressure);
			_AminoDeviceControl.TransmitAnalythicProgramm(_CurrentProgramm.Analysis.RectorTemperature,_CurrentProgramm.Analysis.ValveOnTime,
				_CurrentProgramm.Analysis.ValveOffTime,_CurrentProgramm.Analysis.AutoZeroTime);

			_AminoDeviceControl.LoadProgram();
		}

		private Image GetButtinImage( ToolStrip Menu, string ItemName )
		{
			foreach ( ToolStripItem Item in Menu.Items )
			{
				if ( Item.Name == ItemName )
				{
					return Item.Image;
				}
			}
			return null;
		}

		/// <summary>
		/// Called by ChromStar when it is starting up, configuration of ChromStar and this plugin are load 
		/// this is the first plug call after this.
		/// </summary>
		/// <param name="Configuration">A reference to the main configuration of ChromStar or the Cascade System.
		/// This should not store for late access.</param>
		public override void OnLoadConfiguration(XmlDocument Configuration)
		{
            base.OnLoadConfiguration(Configuration);
            _AminoConfiguration.Load(Configuration);

            // The calculator is always created so that the setup menu works, but it is only
            // started when the calculation is active.
            _SolventCalculator = new SolventCalculator(this,
                _AminoConfiguration.SolveABottleVolumne, _AminoConfiguration.SolveBBottleVolumne,
                _AminoConfiguration.SolveCBottleVolumne, _AminoConfiguration.SolveDBottleVolumne,
                _AminoConfiguration.WaterBottleVolumne, _AminoConfiguration.NinhydrinBottleVolumne,
                _AminoConfiguration.WasteVolumne);

            if (_AminoConfiguration.SolventCalculationAktive)
            {
                _SolventCalculator.Start();
            }

            // The configured limits are the start values of the programme, and they are the same
            // ones the status handler checks.
            _CurrentProgramm.Pump.MinPressure	= _AminoConfiguration.MinPressure;
            _CurrentProgramm.Pump.MaxPressure	= _AminoConfiguration.MaxPressure;

            _CurrentProgramm.Temperature.StartTemperature = (int)_AminoConfiguration.StartColumnOfenTemperature;
            _CurrentProgramm.Analysis.RectorTemperature   = (int)_AminoConfiguration.StartRectorTemperature;

            // The visualization flag has to be set here, before OnInitializeDeviceControlForm uses
            // it for the height.
            _bVisualizationAvailable = !(Configuration.SelectSingleNode("ChromStarConfiguration/Visualization") == null);
		}

		/// <summary>
		/// Called when the user disconnects the detector and transmission ChromStar hardware
		/// from the ChromStar./Cascade system.
		/// </summary>
		public override void OnStopDevices()
		{
            base.OnStopDevices();
            _AminoDeviceControl.SetProgramm(AminoDeviceControl.ProgramControlCode.Stop);
            _AminoDeviceControl.ClearProgramm();
		}

        /// <summary>
        /// Clears the pending commands of the GP device control.
        /// </summary>
		public void ClearCommands()
		{
            _AminoDeviceControl.ClearCommands();
		}

		/// <summary>
		/// Called by ChromStar to perform a plugin function of the method time table.
		/// Only the functions of this plugin are processed, and only in the programm mode
		/// the GP is programmed with them.
		/// </summary>
		/// <param name="CurrentTime">The time of the event in time line</param>
		/// <param name="nFunctionTyp">The record type value defined in runtime or autosampler plugins</param>
		/// <param name="Parameter">Contains only one float object use this for any numerical values</param>
		/// <param name="bNextParamerHaveTheTime">true if the next function has the same time</param>
		public override void OnPerfromLCFunk(float CurrentTime,int nFunctionTyp, List<float> Parameter, bool bNextParamerHaveTheTime)
		{
            // Only use the function when it is a plugin specific function the plugin is able to proceed
			bool bCommandFound = false;
			bool bRunModul = true;
			Configurator.LCExtenstionCommand hCommand = Configurator.LCExtenstionCommand.ColumnTemperature;
			
			// Define the current autro zero time;
			float nAutoZeroTime = 80;
			// if the current time is null the command as to be executed before the acquisition start
			//   and thats happen on the toolbar
            
            if (CurrentTime == 0)
            {
                return;
            }

            foreach (Configurator.LCExtenstionCommand tCommnd in Enum.GetValues(typeof(Configurator.LCExtenstionCommand)))
			{
                if (nFunctionTyp == (int)tCommnd)
				{
					bCommandFound = true;
					hCommand = tCommnd;
					break;
				}
			} 

			if ( bCommandFound )
			{
				if (_ControlMode == ProgrammMode.Programm)
				{
					try
					{
						switch (hCommand)
						{
							case Configurator.LCExtenstionCommand.ColumnTemperature:
								_CurrentProgramm.Temperature.StartTemperature = (int)Parameter[0];
								break;
							case Configurator.LCExtenstionCommand.DetectorZero:
								nAutoZeroTime = 0;
								break;
							case Configurator.LCExtenstionCommand.PumpFlow:
								_CurrentProgramm.Pump.Flow = Parameter[0];
								break;
							case Configurator.LCExtenstionCommand.ReactorTemperatur:
								_CurrentProgramm.Analysis.RectorTemperature = (int)Parameter[0];
								break;
							case Configurator.LCExtenstionCommand.ReagentValve:
								// Parameter 0 gives the same settings as the water button,
								// ValveOnTime 60 and ValveOffTime 0. Any other value gives the
								// ninhydrin settings.
								if ( Parameter[0] == 0 )
								{
									_CurrentProgramm.Analysis.ValveOnTime = 60;
									_CurrentProgramm.Analysis.ValveOffTime = 0;
								}
								else
								{
									_CurrentProgramm.Analysis.ValveOnTime = 0;
									_CurrentProgramm.Analysis.ValveOffTime = 60;
								}
								break;
							// After AminoStop the module must stay stopped, so the transmit below
							// is skipped.
							case Configurator.LCExtenstionCommand.AminoStop:
								_AminoDeviceControl.SetProgramm(AminoDeviceControl.ProgramControlCode.Stop);
								_AminoDeviceControl.ClearProgramm();
								bRunModul = false;
								break;
						}
						if (nAutoZeroTime == 0)
							_bAutoZeroPending = true;
						_CurrentProgramm.Analysis.AutoZeroTime		= _bAutoZeroPending ? 0 : nAutoZeroTime;
						if (bNextParamerHaveTheTime == false)
							_bAutoZeroPending = false;
					}
					catch (Exception)
					{
						// Just catch the emxpetion and do nothing
					}
					// if the next command is also at the time zero the transmission 
					// and programming of the GP will done by this next call, els transmit the parameters
					// to the GP
                    if ( bNextParamerHaveTheTime == false )
					{
						// This in the stop mode not needed
						if ( bRunModul )
						{
							_AminoDeviceControl.SetProgramm(AminoDeviceControl.ProgramControlCode.Stop);
							UpdateProgramm();
							_AminoDeviceControl.SetProgramm(AminoDeviceControl.ProgramControlCode.Hold);
						}
					}
				}
				else if (hCommand == Configurator.LCExtenstionCommand.ReagentValve)
				{
					if (Parameter[0] == 0)
					{
						_bSimulatedValveState = false;
					}
					else
					{
						_bSimulatedValveState = true;
					}				
				}
			}
		}

		/// <summary>
		/// Called by this plugin before the records are perofmerd. 
		/// Used here to create a temporary list model,
		/// to find out if the whole programm can be transmitted to the Amino module
		/// or if ChromStar should contol the module stamp by stamp.
		/// </summary>
		public override void OnBeginPreviewLCFunctionTransmit()
		{
			base.OnBeginPreviewLCFunctionTransmit();
			_MyLCTable = new List<AminoLCFunction>();
		}

		/// <summary>
		/// Called by ChromStar in contexe of OnBeginPreviewLCFunctionTransmit and OnPreviewLCFunction...
		/// </summary>
		public override void OnPreviewLCFunctionOnMethodInit(float Time, int nFunctionTyp, List<float> Parameter)
		{
			bool bCommandFound = false;
			base.OnPreviewLCFunctionOnMethodInit( Time, nFunctionTyp, Parameter );

			foreach (Configurator.LCExtenstionCommand tCommnd in Enum.GetValues(typeof(Configurator.LCExtenstionCommand))) 
			{
                if (nFunctionTyp == (int)tCommnd)
                {
					bCommandFound = true;
					break;
				}
			}

			// if is it one of ours ad it to the fake transmission list to detect 
			// if the GP will be program in the opesated misch programming or if 
			// chromstar do the job all times
			if ( bCommandFound )
			{
				// The raw function type is stored as the enum. This is safe because it was just
				// matched against that enum.
				_MyLCTable.Add(new AminoLCFunction(Time, (Configurator.LCExtenstionCommand)nFunctionTyp, Parameter));
			}
		}
		public override void OnEndPreviewLCFunctionTransmit()
		{
			base.OnEndPreviewLCFunctionTransmit();
		}

        /// <summary>
        /// Called when the method gets loaded, used here to detect if the ChromStar need interact in the proccess,
        /// of if the programmes can be send to the GP .
        /// 
        /// logik for the misch run detection a run is not a misch run if the following 
        /// criterias have shown up:
        /// - Valve On and OF in the same run
        /// - Temperature more the once in the run
        /// - Flow rate more the oce in the run
        /// - Autozero more the once in th run
        /// </summary>
        /// <param name="MethodName">name of the loaded method</param>
        /// <param name="m">the loaded method</param>
		public override void OnMethodLoaded(string MethodName, MethodContainer m)
		{
			base.OnMethodLoaded (MethodName, m);

            // A newly loaded method counts its next injection as the first one again, so
            // OnAutosamplerStartInjection won't reprogram what is sent here.
            _bFirstInjection = true;
            // This relies on _MyLCTable having been filled by the preview calls before the method
            // load is reported. The reason is kept so that OnStartMethod can show it in the
            // control mode warning.
            _ControlMode = GetProgrammMode( _MyLCTable, out _ModeReason );
			if ( _ControlMode == ProgrammMode.Programm)
			{
				ProgramInitializeParameter();
			}
			else
			{
                GenerateAndProgramAminoProgram();
			}
		}

		private ProgrammMode GetProgrammMode( List<AminoLCFunction> TimeTable
										, out TimeTableModeReason Reason)
		{
            Reason = TimeTableModeReason.None;

            try
            {
                float nValveOnTime = -1;
                float nValveOffTime = -1;
                bool bTempFound = false;
                bool bFlowFound = false;
                bool bAutoZeroFound = false;
                int nIncubatorCounter = 0;

                // This walks the preview table that OnPreviewLCFunctionOnMethodInit filled. The
                // first entry that breaks a "once only" rule ends the scan, so Reason names only
                // that first rule.
                for (int i = 0; i < _MyLCTable.Count; i++)
                {
                    switch (_MyLCTable[i].Function)
                    {
                        // A valve-off at time zero is skipped, since ProgramInitializeParameter
                        // handles it as a start state. One later valve-off and one valve-on of any
                        // time are accepted, and a second one of either kind forces Programm mode.
                        case Configurator.LCExtenstionCommand.ReagentValve:
                            // allow one valve off event and one valve on event for the full sum up time of both	
                            if (_MyLCTable[i].Parameter[0] == 0)
                            {
                                if (_MyLCTable[i].Time > 0)
                                {
                                    if (nValveOffTime < 0)
                                    {
                                        nValveOffTime = _MyLCTable[i].Time;
                                        continue;
                                    }
                                }
                                else
                                {
                                    continue;
                                }
                            }
                            else
                            {
                                if (nValveOnTime < 0)
                                {
                                    nValveOnTime = _MyLCTable[i].Time;
                                    continue;
                                }
                            }
                            // was at least one time true else we have to reprogram the device it
                            Reason = TimeTableModeReason.ReagentValve;
                            return ProgrammMode.Programm;

                        case Configurator.LCExtenstionCommand.ReactorTemperatur:
                            if (bTempFound == false)
                            {
                                bTempFound = true;
                                continue;
                            }
                            Reason = TimeTableModeReason.Reactor;
                            return ProgrammMode.Programm;

                        // A flow entry after time zero can't go into the single Pump.Flow value of
                        // the device programme, so any such entry forces Programm mode. At time
                        // zero only one flow entry is allowed.
                        case Configurator.LCExtenstionCommand.PumpFlow:
                            // Sometimes this is transmitted by the city transmission after the run.
                            // but this would only be allowed to start like 0 and not 30,5
                            if (_MyLCTable[i].Time > 0)
                            {
                                Reason = TimeTableModeReason.FlowRate;
                                return ProgrammMode.Programm;
                            }
                            if (bFlowFound == false)
                            {
                                bFlowFound = true;
                                continue;
                            }
                            Reason = TimeTableModeReason.FlowRate;
                            return ProgrammMode.Programm;

                        // Only one autozero entry fits the single Analysis.AutoZeroTime slot, so a
                        // second one forces Programm mode.
                        case Configurator.LCExtenstionCommand.DetectorZero:
                            // Sometimes the autozero command is transmitted at the end of the method
                            // doesent mind how much time is needed for this, ok whill make not good results
                            // but they are due to the run times 
                            // the task is to prevent device programming while methods are running
                            if (bAutoZeroFound == false)
                            {
                                bAutoZeroFound = true;
                                continue;
                            }
                            Reason = TimeTableModeReason.Autozero;
                            return ProgrammMode.Programm;

                        // Column temperature entries never force Programm mode on their own here.
                        // They are only counted, and the limit is checked after the loop.
                        case Configurator.LCExtenstionCommand.ColumnTemperature:
                            // further more only the first command about the temperatur has to be set during the method
                            // other wise the device need reprogramming while the method run. but this should not be a problem.
                            // Thats also the trick, after a method with this misch programming is done the user should not be
                            // lock to the misch programming so as soon as he has selected the temperatur column the second time
                            // change over pack to one time stamp transmission
                            if (_MyLCTable[i].Time > 0)
                            {
                                nIncubatorCounter++;
                            }
                            break;
                    }
                }
                // Amino mode is kept only while fewer than 12 column temperature entries come
                // after time zero. The same count indexes the Temperature.TemperaturePerTime and
                // Temperature.Time slots filled in GenerateAndProgramAminoProgram, so the two
                // limits have to move together.
                if (nIncubatorCounter < 12)
                {
                    return ProgrammMode.Amino;
                }
            }
            catch (Exception)
            {
            }
            // This line is reached for 12 or more timed column temperature entries and also for
            // any exception in the scan. Either way ChromStar drives the module step by step, with
            // Temperature as the reason.
            Reason = TimeTableModeReason.Temperature;
            return ProgrammMode.Programm;
		}

		private void GenerateAndProgramAminoProgram()
		{
			int nIncubatorCounter = 0;
			float fLastTime = 0;
            // Just perform all transactions from the Method Table to the Temparary Amino Programm
            for ( int i=0; i<_MyLCTable.Count; i++ )
			{
				switch (_MyLCTable[i].Function)
				{
					case Configurator.LCExtenstionCommand.AminoStop:
						break;
					case Configurator.LCExtenstionCommand.ColumnTemperature:
						// the first time transmission is done by the meaning of an initial programm, so not needed here
						if ( _MyLCTable[i].Time == 0)
						{
							// save the start temperature for initializing
							_CurrentProgramm.Temperature.StartTemperature   = (int)_MyLCTable[i].Parameter[0];
						}
						else
						{
							// incubator time, store a incubator cycle
							_CurrentProgramm.Temperature.TemperaturePerTime[nIncubatorCounter] = (int)_MyLCTable[i].Parameter[0];
							// in the method it is defined on total run time. the devide needs the incremental running time
							_CurrentProgramm.Temperature.Time[nIncubatorCounter] =_MyLCTable[i].Time - fLastTime;
							fLastTime = _MyLCTable[i].Time;
							nIncubatorCounter++;
						}
						break;
					case Configurator.LCExtenstionCommand.DetectorZero:
						_CurrentProgramm.Analysis.AutoZeroTime = _MyLCTable[i].Time;
						break;
					case Configurator.LCExtenstionCommand.ReactorTemperatur:
						_CurrentProgramm.Analysis.RectorTemperature = (int)_MyLCTable[i].Parameter[0];
						break;
					case Configurator.LCExtenstionCommand.ReagentValve:
						// prevent that the gradient starts with the reagent valve so it has not to be done, every time the plugin restarts its programm
						// to program the device any time when the method runns
						if ( _MyLCTable[i].Parameter[0] == 0 )
						{
							_CurrentProgramm.Analysis.ValveOffTime = _MyLCTable[i].Time;
						}
						else
						{
							_CurrentProgramm.Analysis.ValveOnTime = _MyLCTable[i].Time;
						}
						break;
					case Configurator.LCExtenstionCommand.PumpFlow:
						_CurrentProgramm.Pump.Flow = _MyLCTable[i].Parameter[0];
						break;
				}
			}

            // for simulation
            if (_CurrentProgramm.Analysis.ValveOnTime == 0)
                _bSimulatedValveState = true;
            else
                _bSimulatedValveState = false;

			// The device is stopped before the programme is replaced and then put in Hold. The
			// same Stop, UpdateProgramm, Hold order is used at every reprogramming.
			_AminoDeviceControl.SetProgramm(AminoDeviceControl.ProgramControlCode.Stop);
			UpdateProgramm();
			_AminoDeviceControl.SetProgramm(AminoDeviceControl.ProgramControlCode.Hold);
		}

		private void ProgramInitializeParameter()
		{
            // check in the method if there any parameter defined
            // for the start run thats all time zero parameters
			bool bRunGP = true;
            // prevent for nullreference, when the methode is not using plugin interface parameter
			if ( _MyLCTable == null )
			{
				// A method without any plugin functions never starts a preview, so the list can
				// still be null here.
				_MyLCTable = new List<AminoLCFunction>();
			}
            // Just perform all transactions from the Method Table to the Temparary Amino Programm
            foreach (AminoLCFunction Command in _MyLCTable)	// allready sorted
			{
				// Only time-zero entries give the start state. Later entries are handled one by
				// one in OnPerfromLCFunk while the run goes on.
				if ( Command.Time == 0)
				{
					try
					{
						switch (Command.Function)
						{
							case Configurator.LCExtenstionCommand.ColumnTemperature:
								_CurrentProgramm.Temperature.StartTemperature = (int)Command.Parameter[0];
								break;
							case Configurator.LCExtenstionCommand.DetectorZero:
								_CurrentProgramm.Analysis.AutoZeroTime = 0;
								break;
							case Configurator.LCExtenstionCommand.PumpFlow:
								_CurrentProgramm.Pump.Flow = Command.Parameter[0];
								break;
							case Configurator.LCExtenstionCommand.ReactorTemperatur:
								_CurrentProgramm.Analysis.RectorTemperature = (int)Command.Parameter[0];
								break;
							case Configurator.LCExtenstionCommand.ReagentValve:
								if ( Command.Parameter[0] == 0 )
								{
									_CurrentProgramm.Analysis.ValveOnTime = 60;
									_CurrentProgramm.Analysis.ValveOffTime = 0;
								}
								else
								{
									_CurrentProgramm.Analysis.ValveOnTime = 0;
									_CurrentProgramm.Analysis.ValveOffTime = 60;
								}
								break;
							case Configurator.LCExtenstionCommand.AminoStop:
								_AminoDeviceControl.SetProgramm(AminoDeviceControl.ProgramControlCode.Stop);
								_AminoDeviceControl.ClearProgramm();
								bRunGP = false;
								break;
						}
					}
					catch (Exception)
					{
						// Just catch the emxpetion and do nothing
					}
				}
			}

			// only run this so if there a zero times commands the device has to start
			if ( bRunGP )
			{
				_AminoDeviceControl.SetProgramm(AminoDeviceControl.ProgramControlCode.Stop);
				UpdateProgramm();
				_AminoDeviceControl.SetProgramm(AminoDeviceControl.ProgramControlCode.Hold);
			}
		}

		/// <summary>
		/// For device pluings which also are device controles. Called by ChromStar
		/// if any detector or device run error is shown up. Providing here a 
		/// autometed error handling for the SOS method. SOS method is a high presure
		/// error dialog provided by the Amino plugin.
		/// </summary>
		/// <param name="Error">the error code shown up shown up</param>
		/// <returns>if true the error processing is additionally done by a internal plugin dialog and ChromStar 
		/// has not to display any other dialog.</returns>
		public override bool OnStandardDeviceError( DeviceErrorCode Error )
		{
			if (_AminoConfiguration.SOSMode)
			{
				switch ( Error )
				{
					case DeviceErrorCode.GradientPumpHighPressure:
						CreateOverPressureDialog( _rm.GetString("StdOverPressureCaption"), _rm.GetString("StdOverPressureCaption")
							,_rm.GetString("StdOverPressureText"));
						break;
					case DeviceErrorCode.GradientPumpLowPressure:
						CreateUnderPressureDialog( _rm.GetString("StdUnderPressureCaption"), _rm.GetString("StdUnderPressureCaption")
							, _rm.GetString("StdUnderPressureText"));
						break;
				} 
			}
			// This returns true while an SOS dialog is open, so ChromStar doesn't show its own
			// error dialog as well.
			return _SOSForm != null;
		}

		/// <summary>
		/// Under pressure happens and try to execute a SOS methode
		/// </summary>
		/// <param name="Title">used for dialog not for detection</param>
		/// <param name="Caption">used for the headline of the check regular</param>
		/// <param name="Text">a display string of what is going on</param>
		private void CreateUnderPressureDialog( string Title, string Caption, string Text )
		{
            // No new dialog opens while one is already open, while the SOS method is running, or
            // while this fault is already shown. Without these checks a repeated status would
            // stack dialogs.
            if ( _SOSForm == null && _MySOSMethodRunning == false 
                && _CurrentPressureErrorShown == false)
			{
				// The pump is stopped and pending commands are dropped before the user is asked
				// anything.
				_AminoDeviceControl.ClearCommands();
				_AminoDeviceControl.SetProgramm(AminoDeviceControl.ProgramControlCode.Stop);
                try
                {
                    // The dialog gets 15 and the configured SOSWave. OnTimeEllapsed loads the SOS
                    // method, whether from a Yes or from the timeout.
                    _SOSForm = new SOSMethodForm(Images.Underpressure, Title, Caption, Text, 15, _AminoConfiguration.SOSWave);
                    _SOSForm.OnTimeEllapsed += new SOSMethodForm.TimeEllapsed(OnDoSOS);
                    _SOSForm.FormClosed += new FormClosedEventHandler(SOSForm_FormClosed);

                    StartSOSForm();
                }
                catch (Exception)
                {
                    // If the dialog can't be created, the SOS method is loaded straight away.
                    LoadSOSMethod();
                }
			}
		}

        /// <summary>
        /// For invoke SOS Form in window context without "Invoke"
        /// </summary>
        private void ShowSOSForm()
        {
            if (_SOSForm != null)
            {
                // The flag is set on the dialog thread. A status update that comes before this can
                // still reach the checks above.
                _CurrentPressureErrorShown = true;
                _SOSForm.Show();
                // The loop ends when the dialog closes, because FormClosed sets _SOSForm to null.
                while (_SOSForm != null && _SOSForm.Visible == true)
                    Application.DoEvents();
            }
            _SOSThread = null;
        }

        /// <summary>
        /// The dialog is shown on the thread of the host window. Only without a host window it
        /// runs on its own thread and keeps its own message loop.
        /// </summary>
        private void StartSOSForm()
        {
            if (_MDIForm != null)
            {
                _MDIForm.BeginInvoke(new MethodInvoker(ShowSOSFormOnUI));
            }
            else
            {
                _SOSThread = new Thread(new ThreadStart(ShowSOSForm));
                _SOSThread.Start();
            }
        }

        /// <summary>
        /// Shows the SOS Form on the thread of the host window.
        /// </summary>
        private void ShowSOSFormOnUI()
        {
            if (_SOSForm != null)
            {
                _CurrentPressureErrorShown = true;
                _SOSForm.Show();
            }
        }

		/// <summary>
		/// Over pressure happens and try to execute a SOS methode.
		/// </summary>
		/// <param name="Title">used for dialog not for detection</param>
		/// <param name="Caption">used for the headline of the check regular</param>
		/// <param name="Text">a display string of what is going on</param>
		private void CreateOverPressureDialog( string Title, string Caption, string Text )
	    {
            if (_SOSForm == null && _MySOSMethodRunning == false 
                && _CurrentPressureErrorShown == false)
			{
				_AminoDeviceControl.ClearCommands();
				_AminoDeviceControl.SetProgramm(AminoDeviceControl.ProgramControlCode.Stop);
                try
                {
                    _SOSForm = new SOSMethodForm(Images.OverPressure, Title, Caption, Text, 15, _AminoConfiguration.SOSWave);
                    _SOSForm.OnTimeEllapsed += new SOSMethodForm.TimeEllapsed(OnDoSOS);
                    _SOSForm.FormClosed += new FormClosedEventHandler(SOSForm_FormClosed);

                    StartSOSForm();
                }
                catch (Exception)
                {
                    LoadSOSMethod();
                }
			}
		}

        /// <summary>
        /// After error Yes or Timeout started, the SOS Methode is load
        /// </summary>
        private void LoadSOSMethod()
        {
            // While this is set, OnStartMethod skips all solvent, temperature and mode warnings,
            // so the SOS method starts without a dialog. The flag is cleared again at the end in
            // every case.
            _bIgnoreInvalidStates = true;
            // When acq aktive, stop it first
            if (IsCollectingRunning())
            {
                // A running acquisition is stopped first, because a new method can't be loaded
                // while one is running.
                CallStopAcquisition("SOS Method will be loaded.");
            }
             // Prevent dialog when SOS is not defined
            if (File.Exists(_AminoConfiguration.SOSMethod))
            {
                CallLoadMethod(_AminoConfiguration.SOSMethod);
                if (IsAcquisitionMethodLoaded())
                {
                    CallStartAcquisition();
                    // The SOS state is set only when the acquisition really runs.
                    // OnAcquisitionStop clears it.
                    if (IsCollectingRunning())
                    {
                        _MySOSMethodRunning = true;
                    }
                }
            }
            _bIgnoreInvalidStates = false;
        }

        private void SOSForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            _SOSForm = null;
        }

        /// <summary>
        /// If User set Yes or Timeout start SOS Method
        /// </summary>
        private void OnDoSOS()
        {
            // The dialog is closed first, and its FormClosed handler sets _SOSForm to null.
            _SOSForm.Close();
            LoadSOSMethod();
        }

        /// <summary>
        /// The MDI window of chromStar well be provided and the solvent control menu item well be installed to it
        /// </summary>
        /// <param name="MDIForm">the main window of ChromStar</param>
        public override void OnInizialize(Form MDIForm)
        {
            _MDIForm = MDIForm;
            (MDIForm.Controls["MainMenu"] as MenuStrip).Items.Insert(4, _SolventMenu);
            GetLoggedUser();
        }

        private string GetLoggedUser()
        {
            // To get User Name is their a dynamic way
            if (_MDIForm != null)
            {
                // The user name is looked up by reflection on the main window. If there is no
                // GetLoggedUserName method, the result is null.
                System.Reflection.MethodInfo mi = _MDIForm.GetType().GetMethod("GetLoggedUserName");
                if (mi != null)
                {
                    return mi.Invoke(_MDIForm, null) as string;
                }
            }
            return null;
        }

        /// <summary>
        /// Get the Hardware Control Class 
        /// </summary>
        public AminoDeviceControl AminoDeviceControl
		{
			get { return _AminoDeviceControl; }
		}

        /// <summary>
        /// Get the Current Programm. Through are combined the makro structur and the
        /// toolbar events
        /// </summary>
		public AminoProgramm CurrentProgramm
		{
			get { return _CurrentProgramm; }
		}

        /// <summary>
        /// is the Plugin in the init process
        /// </summary>
		public bool Initializing
		{
			get { return _bIsInitializing; }
		}

		/// <summary>
		/// Gets the gradient pump information from ChromStar.
		/// </summary>
		public void GetGradientPumpInformation( out float Flow, out float Pressure, out float SolvA, out float SolvB,out float SolvC ,out float SolvD )
		{
			CallPumpInformation( out Flow, out Pressure,out SolvA, out SolvB, out SolvC, out SolvD );
		}
		
		/// <summary>
		/// Update Visualization for the gradient pump solvent bottels.
		/// </summary>
		public void UpdateGradientPumpSolventBottels( int A, int B,	int C, int D )
		{
            CallUpdateVisualizationBottle(_AminoConfiguration.SolvABottleID, A);
            CallUpdateVisualizationBottle(_AminoConfiguration.SolvBBottleID, B);
            CallUpdateVisualizationBottle(_AminoConfiguration.SolvCBottleID, C);
            CallUpdateVisualizationBottle(_AminoConfiguration.SolvDBottleID, D);
		}

		/// <summary>
		/// Update Visualization for Reagent Bottels.
		/// </summary>
		public void UpdateReagentPumpSolventBottels( int Water, int Ninhydrin )
		{
			CallUpdateVisualizationBottle(_AminoConfiguration.WaterBottleID , Water);
			CallUpdateVisualizationBottle(_AminoConfiguration.NinhydrinBottleID, Ninhydrin);
		}

		/// <summary>
		/// Update Visualization for Waste Bottel.
		/// </summary>
		public void UpdateWasteBottel( int Waste )
		{
			CallUpdateVisualizationBottle(_AminoConfiguration.WasteBottleID, Waste );
		}

        /// <summary>
        /// called by chromStar to confirm, start a new analysis. 
        /// The plugin could cancel the analysis with the retun value false
        /// if it is happen the plugin should also providing a 
        /// dialog of the reason within the function. 
        /// This function well also providing a error check for GP plugin.
        /// </summary>
        /// <returns>false if the analysis is cancelled</returns>
        public override bool OnStartMethod()
        {

            bool warning = false;
            if (_SolventCalculator != null && _bIgnoreInvalidStates == false)
            {
                if (_AminoConfiguration.SolventCalculationAktive)
                {
                    // Each level is turned into a whole percent. It warns at 15 % or less for the
                    // solvents and reagents and at 75 % or more for waste. For example, 159 of
                    // 1000 ml gives 15.9, which becomes 15 and warns.
                    if ((int)(_SolventCalculator.SolvA * 100f / _SolventCalculator.SolvAVolumn) <= 15 ||
                            (int)(_SolventCalculator.SolvB * 100f / _SolventCalculator.SolvBVolumn) <= 15 ||
                            (int)(_SolventCalculator.SolvC * 100f / _SolventCalculator.SolvCVolumn) <= 15 ||
                            (int)(_SolventCalculator.SolvD * 100f / _SolventCalculator.SolvDVolumn) <= 15 ||
                            (int)(_SolventCalculator.Water * 100f / _SolventCalculator.WaterVolumn) <= 15 ||
                            (int)(_SolventCalculator.Ninhydrin * 100f / _SolventCalculator.NinhydrinVolumen) <= 15 ||
                            (int)(_SolventCalculator.Waste * 100f / _SolventCalculator.WasteVolumn) >= 75)
                    {
                        _SolventWarning = new SolventsLowUI(_SolventCalculator);
                        warning = true;
                    }
                }
            }
            if (_AminoDeviceControl.CurrentStatus != null && _CurrentProgramm != null
                && _bIgnoreInvalidStates == false)
            {
                // When the column temperature differs from the setting, the column warning is
                // added.
                if (Math.Sqrt(Math.Pow(_CurrentProgramm.Temperature.StartTemperature
                    - _AminoDeviceControl.CurrentStatus.ColumnTemperature, 2)) >= 2)
                {
                    warning = true;

                    _ColumnWarning = new ColumnOvenNotReadyUI(_CurrentProgramm.Temperature.StartTemperature);

                }
                // This gives the absolute gap between the set and the measured reactor
                // temperature, and a gap of 4 °C or more warns.
                if (Math.Sqrt(Math.Pow(_CurrentProgramm.Analysis.RectorTemperature
                    - _AminoDeviceControl.CurrentStatus.ReactorTemperature, 2)) >= 4)
                {
                    warning = true;

                    _ReactorWarning = new ReactorNotReadyUI(_CurrentProgramm.Analysis.RectorTemperature);
                }
                // Programm mode always warns, showing the reason found when the method was loaded.
                if (_ControlMode == ProgrammMode.Programm)
                {
                    _ControlModeWarning = new ProgramControlModeWarningUI(_ModeReason);
                    warning = true;
                }
            }

            if (warning == true)
            {
                _StartWarning = new MethodStartWarningForm();
                if (_ControlModeWarning != null)
                    _StartWarning.AddWarning(_ControlModeWarning);
                if (_SolventWarning != null)
                    _StartWarning.AddWarning(_SolventWarning);
                if (_ReactorWarning != null)
                    _StartWarning.AddWarning(_ReactorWarning);
                if (_ColumnWarning != null)
                    _StartWarning.AddWarning(_ColumnWarning);

                // The warning fields are cleared on both answers, so the next start builds new
                // controls and the status handler stops updating old ones.
                if (_StartWarning.ShowDialog() == DialogResult.OK)
                {
                    // clean up the warning dialogs:
                    CleanWarning();
                    return true;
                }
                else
                {
                    // clean up the warning dialogs:
                    CleanWarning();
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// For vial one is comming up, and waiting user confirmation from the autosampler device.
        /// Here called by ChromStar through the autosampler device interface because of the fact that
        /// the GP runs in waiting means if it is in the stop modus. We have to switch back to 
        /// hold modus. We could save us this under some conditions but become lost of the mechanism
        /// will jump in anyway if the method was canclled when vial one comming up,
        /// The work to do this mechanism would also exceed the benefit.
        /// </summary>
        public override void OnMethodAboard()
        {
            // the GP leaves the waiting mode to hold
            _AminoDeviceControl.SetProgramm(AminoDeviceControl.ProgramControlCode.Hold);
        }

        /// <summary>
        /// Called when the GP module will be programm again, becourse of the
        /// reagent vlave was detected in the TimeLine and vial one has brought up.
        /// </summary>
        public override void OnAutosamplerStartInjection()
        {
            // At the first injection the device still holds what was sent at method load. Only
            // later injections reprogram it back to the start state.
            if (_bFirstInjection == false)
            {
                Reprogram();
            }
            _bFirstInjection = false;
            // A reprogram already done by the injection makes the one in OnAcquisitionStart
            // unnecessary.
            _bNeedReprogram = false;
        }

        private void Reprogram()
        {
            if (_ControlMode == ProgrammMode.Programm)
            {
                ProgramInitializeParameter();
            }
            else
            {
                GenerateAndProgramAminoProgram();
            }
        }

        private void CleanWarning()
        {
            _SolventWarning = null;
            _ColumnWarning = null;
            _ReactorWarning = null;
            _StartWarning = null;
            _ControlModeWarning = null;

            // because of memory garbige reason for warning controles
            GC.Collect();
        }

    }
}
