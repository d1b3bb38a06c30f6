/*
 * Loads the runtime plug-ins listed in the configuration and keeps each one that has a runtime
 * part and either needs no license identifier or finds it in the license. It then acts as the
 * single hub between those plug-ins and the host. Each kept plug-in's events are relayed through
 * this class's own events. Host lifecycle calls such as initialize, method loaded, acquisition
 * start and stop, and unload are fanned out to the kept plug-ins in configuration order. The first
 * kept plug-in that reports being an autosampler controller backs the inherited autosampler
 * members. Plug-ins that declare an additional track get a TrackStorage entry from
 * GetAdditionalTracks, which must run before their track data arrives, since data from plug-ins
 * without an entry is dropped.
 */
using RALRONEX;
using SolbeVo.Method;
using SolbeVo.ParallelTracks;
using ChrPlug;
using LicensData;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Path = System.IO.Path;

namespace ChrRuntime 
{
    public class RuntimePlugInControler : BaseAutosamplerControl
    {
        /// <summary>
        /// Loaded plug-ins in configuration order; an entry is added only when its runtime part is
        /// not null, and the fan-out methods below dereference that part for every entry.
        /// </summary>
        List<ChrPlugIn> _PlugIns;

        #region Events
        /// <summary>
        /// Each event mirrors a plug-in event of the same delegate type; the RuntimePlugInPart_
        /// handlers re-raise plug-in events here, so the host subscribes once however many plug-ins
        /// are loaded.
        /// </summary>
        public event RuntimePlugIn.UpdateVisualization OnUpdateVisualization;
        public event RuntimePlugIn.LoadMethod OnLoadMethod;
        public event RuntimePlugIn.StartAcquisition OnStartAcquisition;
        public event RuntimePlugIn.StopAcquisition OnStopAcquisition;
        public event RuntimePlugIn.AboardAcquisition OnAboardAcquisition;
        public event RuntimePlugIn.DeviceError OnDeviceError;
        public event RuntimePlugIn.DeviceOutput OnDeviceOutput;
        public event RuntimePlugIn.IsMethodLoaded OnIsMethodLoaded;
        public event RuntimePlugIn.IsAcquisitionRunning OnIsAcquisitionRunning;
        public event RuntimePlugIn.DeviceInitFinished OnDeviceInitFinished;
        public event RuntimePlugIn.UpdateVisualizationPump OnUpdateVisualizationPump;
        public event RuntimePlugIn.UpdateVisualizationValve OnUpdateVisualizationValve;
        public event RuntimePlugIn.PumpInformation OnPumpInformation;
        public event RuntimePlugIn.IsPumpRunning OnIsPumpRunning;
        public event RuntimePlugIn.UpdateVisualizationBottle OnUpdateVisualizationBottle;
        public event RuntimePlugIn.AddStringToAuditTrail OnAddStringToAuditTrail;
        public event RuntimePlugIn.GetAcquisitionForm OnGetAcquisitionForm;
        public event RuntimePlugIn.SwitchValve OnSwitchValve;
        #endregion


        /// <summary>
        /// Each configured plug-in is loaded inside its own try block, so a failing plug-in shows
        /// an error box naming its file and loading continues with the next entry.
        /// </summary>
        public RuntimePlugInControler(ConfigFileReader cfg, Licens ChromStarLicense)
        {
            bool bLicenseContained;
            // The autosampler reference starts as null and the track dictionary starts empty; both
            // are filled later, the autosampler here and the tracks by GetAdditionalTracks.
            _PlugIns = new List<ChrPlugIn>();
            _Autosampler = null;
            _PlugInTracks = new Dictionary<RuntimePlugIn, TrackStorage>();

            if (cfg.GetPlugIns() != null)  //There were some PlugIns added to the configuration
            {
                for (int i = 0; i < cfg.GetPlugIns().PlugIns.Count; i++)    //The file path of the PlugIn .dll
                {
                    try
                    {
                        bLicenseContained = false;
                        ChrPlugIn PlugIn = new ChrPlugIn(cfg.GetPlugIns().PlugIns[i].PlugInPath);
                        
                        // License matching is a case-sensitive substring test against every
                        // additional identification, e.g. a plug-in identifier "PUMP" matches a
                        // license entry "PUMP-EXT". A null identifier means no license is
                        // required; an empty identification list leaves any non-null identifier
                        // unmatched.
                        if(PlugIn.PlugInInformation.LicenseIdendification != null)
                        {
                            foreach (string strLicenseIdend in ChromStarLicense.AdditionalIdentifications)
                                if(strLicenseIdend.Contains(PlugIn.PlugInInformation.LicenseIdendification))
                                    bLicenseContained = true;
                        }
                        else
                            bLicenseContained = true;
                        
                        // An unlicensed plug-in is reported and not added; a licensed plug-in
                        // without a runtime part is skipped without a message.
                        if (bLicenseContained == false)
                            MessageBox.Show(ResourceControl.GetString("NoPlugInLicenseAvailablePart1") + PlugIn.PlugInInformation.PlugInName +
                                ResourceControl.GetString("NoPlugInLicenseAvailablePart2"), 
                                ResourceControl.GetString("GeneralMessageBoxTitle"), 
                                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        else if (PlugIn.RuntimePlugInPart != null)
                        {
                            _PlugIns.Add(PlugIn);
                            // Configuration is handed over before the event subscriptions below,
                            // so events the plug-in raises during OnLoadConfiguration reach no
                            // host handler.
                            PlugIn.RuntimePlugInPart.OnLoadConfiguration(cfg.CurrentXmlDocument);

                            PlugIn.RuntimePlugInPart.OnAboardAcquisition += new RuntimePlugIn.AboardAcquisition(RuntimePlugInPart_OnAboardAcquisition);
                            PlugIn.RuntimePlugInPart.OnDeviceError += new RuntimePlugIn.DeviceError(RuntimePlugInPart_OnDeviceError);
                            PlugIn.RuntimePlugInPart.OnDeviceOutput += new RuntimePlugIn.DeviceOutput(RuntimePlugInPart_OnDeviceOutput);
                            PlugIn.RuntimePlugInPart.OnIsAcquisitionRunning += new RuntimePlugIn.IsAcquisitionRunning(RuntimePlugInPart_OnIsAcquisitionRunning);
                            PlugIn.RuntimePlugInPart.OnIsMethodLoaded += new RuntimePlugIn.IsMethodLoaded(RuntimePlugInPart_OnIsMethodLoaded);
                            PlugIn.RuntimePlugInPart.OnLoadMethod += new RuntimePlugIn.LoadMethod(RuntimePlugInPart_OnLoadMethod);
                            PlugIn.RuntimePlugInPart.OnStartAcquisition += new RuntimePlugIn.StartAcquisition(RuntimePlugInPart_OnStartAcquisition);
                            PlugIn.RuntimePlugInPart.OnStopAcquisition += new RuntimePlugIn.StopAcquisition(RuntimePlugInPart_OnStopAcquisition);
                            PlugIn.RuntimePlugInPart.OnUpdateVisualization += new RuntimePlugIn.UpdateVisualization(RuntimePlugInPart_OnUpdateVisualization);
                            PlugIn.RuntimePlugInPart.OnDeviceInitFinished += new RuntimePlugIn.DeviceInitFinished(RuntimePlugInPart_OnDeviceInitFinished);
                            PlugIn.RuntimePlugInPart.OnUpdateVisualizationPump += new RuntimePlugIn.UpdateVisualizationPump(RuntimePlugInPart_OnUpdateVisualizationPump);
                            PlugIn.RuntimePlugInPart.OnUpdateVisualizationValve += new RuntimePlugIn.UpdateVisualizationValve(RuntimePlugInPart_OnUpdateVisualizationValve);
                            PlugIn.RuntimePlugInPart.OnPumpInformation += new RuntimePlugIn.PumpInformation(RuntimePlugInPart_OnPumpInformation);
                            PlugIn.RuntimePlugInPart.OnIsPumpRunning += new RuntimePlugIn.IsPumpRunning(RuntimePlugInPart_OnIsPumpRunning);
                            PlugIn.RuntimePlugInPart.OnUpdateVisualizationBottle += new RuntimePlugIn.UpdateVisualizationBottle(RuntimePlugInPart_OnUpdateVisualizationBottle);
                            PlugIn.RuntimePlugInPart.OnAddStringToAuditTrail += new RuntimePlugIn.AddStringToAuditTrail(RuntimePlugInPart_OnAddStringToAuditTrail);
                            PlugIn.RuntimePlugInPart.OnGetAcquisitionForm += new RuntimePlugIn.GetAcquisitionForm(RuntimePlugInPart_OnGetAcquisitionForm);
                            // Track data has no public counterpart event; it is consumed here to
                            // fill the TrackStorage entries.
                            PlugIn.RuntimePlugInPart.OnAddAdditionalTrackData += new RuntimePlugIn.AddAdditionalTrackData(RuntimePlugInPart_OnAddAdditionalTrackData);
                            PlugIn.RuntimePlugInPart.OnSwitchValve += new RuntimePlugIn.SwitchValve(RuntimePlugInPart_OnSwitchValve);

                            // Only the first autosampler-capable plug-in is chosen. Later ones are
                            // still loaded and receive the fan-out calls, but their autosampler
                            // events are not subscribed.
                            if(_Autosampler == null && PlugIn.RuntimePlugInPart.IsAutosamplerControler)
                            {
                                _Autosampler = PlugIn.RuntimePlugInPart;

                                _Autosampler.OAutosamplerWaitForInjection += new RuntimePlugIn.WaitForInjection(_Autosampler_OAutosamplerWaitForInjection);
                                _Autosampler.OnAutosamplerErrorStop += new RuntimePlugIn.ErrorStop(_Autosampler_OnAutosamplerErrorStop);
                                _Autosampler.OnAutosamplerFinisch += new RuntimePlugIn.AutosamplerFinisch(_Autosampler_OnAutosamplerFinisch);
                                _Autosampler.OnAutosamplerInjected += new RuntimePlugIn.Injected(_Autosampler_OnAutosamplerInjected);
                                _Autosampler.OnAutosamplerNewSequens += new RuntimePlugIn.NewSequens(_Autosampler_OnAutosamplerNewSequens);
                                _Autosampler.OnAutosamplerSequnsFinish += new RuntimePlugIn.SequnsFinish(_Autosampler_OnAutosamplerSequnsFinish);
                                _Autosampler.OnAutosamplerTimeToInjectionChanged += new RuntimePlugIn.TimeToInjectionChanged(_Autosampler_OnAutosamplerTimeToInjectionChanged);    
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        //During the load process of the PlugIns an exception (internal) was caught
                        MessageBox.Show(ResourceControl.GetString("InvalidPlugInMsgPart1") + Path.GetFileNameWithoutExtension(
                            cfg.GetPlugIns().PlugIns[i].PlugInPath) + ResourceControl.GetString("InvalidPlugInMsgPart2") + e.Message,
                            "ChrRuntime", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            // The XML document is cleared once after the loop, so plug-ins can read configuration
            // only inside OnLoadConfiguration during construction.
            cfg.ClearXmlDoc();  //Preference data is no more needed so the xml doc can be cleared

        }
        void RuntimePlugInPart_OnSwitchValve(int nValve, int nPosition)
        {
            if (OnSwitchValve != null)
                OnSwitchValve(nValve, nPosition);
        }
        #region Functions Connected with tracks

        /// <summary>
        /// Returns 0 when the host has attached no handler.
        /// </summary>
        private int RuntimePlugInPart_OnIsPumpRunning()
        {
            if (OnIsPumpRunning != null)
                return OnIsPumpRunning();
            return 0;
        }
        /// <summary>
        /// Associate with the class to store the tracks of the sample.
        /// </summary>
        /// <param name="sender">The runtime plugin reference name where the additional data are comming from.</param>
        /// <param name="Values">The actual values wich are to add at the end of the current track.</param>
        void RuntimePlugInPart_OnAddAdditionalTrackData(object sender, float[] Values)
        {
            // Senders that are not runtime plug-ins, and plug-ins without a track entry from
            // GetAdditionalTracks, are ignored.
            if(sender is RuntimePlugIn)
            {
                BasisTrackData track;
                RuntimePlugIn plugin = sender as RuntimePlugIn;
                //Is the sender makeing a anony calling for adding datat to the record file
                if(_PlugInTracks.ContainsKey(plugin))
                {
                    //If so the data is added to the stored track data and a new time point from the last storage time
                    //point is searched and creates a additional time point value in the stored track.
                    track = new BasisTrackData();
                    track.Values = Values;
                    // The first point gets time 0. Each later point gets the previous point's time
                    // plus the wall-clock minutes since the previous point was stored. For
                    // example, a last point at 2.0 followed by a call 30 seconds later gives 2.5.
                    if (_PlugInTracks[plugin].Track.Data.Count <= 0)
                        track.Time = 0;
                    else
                        track.Time = _PlugInTracks[plugin].Track.Data[_PlugInTracks[plugin].Track.Data.Count - 1].Time +
                            (float)DateTime.Now.Subtract(_PlugInTracks[plugin].LastPointTime).TotalMinutes; //added minutes...
                    _PlugInTracks[plugin].Track.Data.Add(track);
                    // The timestamp is refreshed after every stored point, so each interval is
                    // measured from the latest point and not from the first one.
                    _PlugInTracks[plugin].LastPointTime = DateTime.Now;
                }
            }
        }
        /// <summary>
        /// Maps each recording runtime part to its track and the timestamp of its last point; the
        /// whole map is rebuilt by GetAdditionalTracks.
        /// </summary>
        Dictionary<RuntimePlugIn, TrackStorage> _PlugInTracks;
        /// <summary>
        /// Receives the defined tracks from the device controler plugins and
        /// creates the empty track datechasses.
        /// </summary>
        /// <returns>Return a list of the additional tracks.</returns>
        public List<Track> GetAdditionalTracks()
        {
            List<Track> Tracks = new List<Track>();
            // Clearing drops earlier tracks and their timing, so each call starts fresh tracks,
            // and Track objects returned by an earlier call receive no further data.
            _PlugInTracks.Clear();
            int nTracktyp;
	        string strTrackName;
            Track ntrack;
            //For all runtime plugins that are connected with the controler
            foreach (ChrPlugIn plgIn in _PlugIns)
                //Are we having a end point that is a runtime plugin
                if (plgIn.RuntimePlugInPart != null)
                {
                    // The type is preset to the basic plug-in track id, and the plug-in may
                    // replace it through the ref parameter.
                    nTracktyp = Track.BASIC_PLUGIN_TRACK_ID;
                    strTrackName = plgIn.RuntimePlugInPart.OnRecordsAdditionalTracks(ref nTracktyp);
                    //If the plugin wants to record a aditional track, Track now contains the name 
                    //and the typ and we can ask again for the defined datachasses
                    if (strTrackName != null)
                    {
                        ntrack = new Track();
                        ntrack.TrackTyp = nTracktyp;
                        ntrack.TrackName = strTrackName;
                        // The parameter names come from a second plug-in call, made only after the
                        // plug-in has named a track.
                        ntrack.TrackDataParameterNames.AddRange(plgIn.RuntimePlugInPart.OnAdditionalTrackDefinition());
                        _PlugInTracks.Add(plgIn.RuntimePlugInPart, new TrackStorage(ntrack));
                        Tracks.Add(ntrack);
                    }
                }
            return Tracks;
        }
        /// <summary>
        /// Pairs a track with the wall-clock time its last point was stored; that time is needed to
        /// derive the minute offset of the next point.
        /// </summary>
        private class TrackStorage
        {
            public Track Track;
            public DateTime LastPointTime;
            public TrackStorage(Track t)
            {
                Track = t;
            }
        }
        #endregion
        #region Runtime Functions of the Autosampler
        /// <summary>
        /// The autosampler handlers below relay the chosen autosampler plug-in's events through the
        /// overridden base-class events, doing nothing when the host has no handler.
        /// </summary>
        void _Autosampler_OnAutosamplerSequnsFinish()
        {
            if (OnSequnsFinish != null)
                OnSequnsFinish();
        }

        void _Autosampler_OnAutosamplerTimeToInjectionChanged(TimeSpan TimeToInj)
        {
            if (OnTimeToInjectionChanged != null)
                OnTimeToInjectionChanged(TimeToInj);
        }

        void _Autosampler_OnAutosamplerFinisch()
        {
            if (OnAutosamplerFinisch != null)
                OnAutosamplerFinisch();
        }


        void _Autosampler_OnAutosamplerNewSequens(byte CalibrationTyp, string ReportFile)
        {
            if (OnNewSequens != null)
                OnNewSequens(CalibrationTyp, ReportFile);
        }

        void _Autosampler_OnAutosamplerInjected()
        {
            if (OnInjected != null)
                OnInjected();
        }


        void _Autosampler_OnAutosamplerErrorStop(RuntimePlugIn.AutosamplerErrorReason Reason)
        {
            // The reason is converted by its underlying numeric value, so the two enum types must
            // keep matching values.
            if (OnErrorStop != null)
                OnErrorStop((BaseAutosamplerControl.AutosamplerErrorReason)Reason);
        }


        void _Autosampler_OAutosamplerWaitForInjection(int nVial, int nInjection, int ASLine, float fCurrentProgrammedVolume)
        {
            if (OWaitForInjection != null)
                OWaitForInjection(nVial, nInjection, ASLine, fCurrentProgrammedVolume);
        }
        #endregion
        #region Runtime Functions of the PlugIns

        /// <summary>
        /// Returns null when the host has no handler; with several handlers, the form from the last
        /// one invoked is returned.
        /// </summary>
        Form RuntimePlugInPart_OnGetAcquisitionForm(int nChannel)
        {
            if(OnGetAcquisitionForm != null)
               return OnGetAcquisitionForm(nChannel);
            return null;
        }

        void RuntimePlugInPart_OnAddStringToAuditTrail(string Entry)
        {
            if (OnAddStringToAuditTrail != null)
                OnAddStringToAuditTrail(Entry);
        }

        void RuntimePlugInPart_OnUpdateVisualizationBottle(int BottleID, int Percent)
        {
            if (OnUpdateVisualizationBottle != null)
                OnUpdateVisualizationBottle(BottleID, Percent);
        }

        /// <summary>
        /// The out values must be assigned, so without a host handler an exception is thrown back
        /// to the plug-in raising the event.
        /// </summary>
        void RuntimePlugInPart_OnPumpInformation(out float Flow, out float Pressure, out float SolvA, out float SolvB, out float SolvC, out float SolvD)
        {
            if (OnPumpInformation != null)
                OnPumpInformation(out Flow, out Pressure, out SolvA, out SolvB, out SolvC, out SolvD);
            else
                throw new NullReferenceException("No event atached...");
        }

        void RuntimePlugInPart_OnUpdateVisualizationValve(int ValveUD, int Position)
        {
            if (OnUpdateVisualizationValve != null)
                OnUpdateVisualizationValve(ValveUD, Position);
        }

        void RuntimePlugInPart_OnUpdateVisualizationPump(int nPump, float fPressure, float fFlow, float fRuntime, bool bRunning)
        {
            if (OnUpdateVisualizationPump != null)
                OnUpdateVisualizationPump(nPump, fPressure, fFlow, fRuntime, bRunning);
        }

        /// <summary>
        /// Returns true if any plugin is a device controler
        /// </summary>
        public bool DeviceControlerOnBoard
        {
            // Stops at the first device controller found; an empty list gives false.
            get
            {
                foreach (ChrPlugIn plugIn in _PlugIns)
                {
                    if (plugIn.RuntimePlugInPart.IsDeviceControler)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Is called when a device controler plugin finisches the individual device init routine.
        /// </summary>
        void RuntimePlugInPart_OnDeviceInitFinished()
        {
            // Every finish signal rechecks all device controllers and raises the host event only
            // when each one reports ready. For example, with two controllers the first signal does
            // not raise it and the second does. Any signal after that, while all remain ready,
            // raises it again.
            bool finished = true;

            foreach (ChrPlugIn plgIn in _PlugIns)
            {
                if (plgIn.RuntimePlugInPart.IsDeviceControler && 
                    !plgIn.RuntimePlugInPart.DeviceInitReady)
                    finished = false;
            }

            if (finished && OnDeviceInitFinished != null)
                OnDeviceInitFinished();
        }
        void RuntimePlugInPart_OnUpdateVisualization(int LabelID, string value)
        {
            if (OnUpdateVisualization != null)
                OnUpdateVisualization(LabelID, value);
        }

        void RuntimePlugInPart_OnStopAcquisition(string Reason, bool bStopMode)
        {
            if (OnStopAcquisition != null)
                OnStopAcquisition(Reason, bStopMode);
        }

        void RuntimePlugInPart_OnStartAcquisition()
        {
            if (OnStartAcquisition != null)
                OnStartAcquisition();
        }

        void RuntimePlugInPart_OnLoadMethod(string Method)
        {
            if (OnLoadMethod != null)
                OnLoadMethod(Method);
        }

        /// <summary>
        /// Gives false when the host has no handler; otherwise the host's answer is passed back to
        /// the plug-in.
        /// </summary>
        bool RuntimePlugInPart_OnIsMethodLoaded()
        {
            return OnIsMethodLoaded != null &&
					OnIsMethodLoaded( );
        }

        /// <summary>
        /// Same pattern as the method-loaded query: false without a host handler.
        /// </summary>
        bool RuntimePlugInPart_OnIsAcquisitionRunning()
        {
            return OnIsAcquisitionRunning != null &&
					OnIsAcquisitionRunning( );
        }

        void RuntimePlugInPart_OnDeviceOutput(string Output, string Channel)
        {
            if (OnDeviceOutput != null)
                OnDeviceOutput(Output, Channel);
        }

        void RuntimePlugInPart_OnDeviceError(string Failure)
        {
            if (OnDeviceError != null)
                OnDeviceError(Failure);
        }

        void RuntimePlugInPart_OnAboardAcquisition(string Reason)
        {
            if (OnAboardAcquisition != null)
                OnAboardAcquisition(Reason);
        }

        #endregion


        #region Device Controler Function
        /// <summary>
        /// Calls this function after the MainForm is loaded for the first time and then
        /// this controler passes the parameter to all connected plugins.
        /// </summary>
        /// <param name="MainForm">The runtime MainForm</param>
        public void Initialize(Form MainForm)
        {
            // Every loaded plug-in receives the main form, device controller or not.
            foreach (ChrPlugIn plgIn in _PlugIns)
            {
                plgIn.RuntimePlugInPart.OnInizialize(MainForm);
            }
        }

        /// <summary>
        /// Starts the device and hardware initialisation, and if needed hardware wakeup process.
        /// </summary>
        public void InitializeDevices()
        {
            // Only plug-ins flagged as device controllers start hardware initialization; their
            // completion is collected by the device-init-finished handler.
            foreach (ChrPlugIn plgIn in _PlugIns)
            {
                if(plgIn.RuntimePlugInPart.IsDeviceControler)
                    plgIn.RuntimePlugInPart.OnInitializeDevices();
            }
        }

        /// <summary>
        /// The first Idle call of the main form. All front and backend connections 
        /// should and must be finished. If a device controler need a
        /// fully loaded mainform and all runtime connections are initialied, this
        /// function must be used to this adjustments.
        /// </summary>
        public void FirstIdle()
        {
            // Forwarded to every plug-in in list order.
            foreach (ChrPlugIn plgIn in _PlugIns)
            {
                plgIn.RuntimePlugInPart.OnFirstIdle();
            }
        }

        /// <summary>
        /// This function is called when a new method is loaded. You can process spezific members of the method.
        /// The ChrMethod is not meand to use.
        /// </summary>
        /// <param name="FileName">The Method file name.</param>
        /// <param name="Method">The runtime method representation.</param>
        public void MethodLoaded(string FileName, MethodContainer Method)
        {
            // Every plug-in receives the same file name and method container instance.
            foreach (ChrPlugIn plgIn in _PlugIns)
            {
                plgIn.RuntimePlugInPart.OnMethodLoaded(FileName, Method);
            }
        }

        /// <summary>
        /// Same fan-out as MethodLoaded, but for the method queued to run next.
        /// </summary>
        public void NextMethodLoaded(string FileName, MethodContainer Method)
        {
            foreach (ChrPlugIn plgIn in _PlugIns)
            {
                plgIn.RuntimePlugInPart.OnNextMethodLoaded(FileName, Method);
            }
        }

        /// <summary>
        /// Radys the device for the aquisition, collects all the informations that are needed for logging the device.
        /// </summary>
        public void StartAquisition()
        {
            // Forwarded to every plug-in in list order; nothing is returned, so no plug-in can
            // block the start here.
            foreach (ChrPlugIn plgIn in _PlugIns)
            {
                plgIn.RuntimePlugInPart.OnAcquisitionStart();
            }
        }

        /// <summary>
        /// Causes the autosampler to start injection. All other controler should not before do external
        /// activities except initialisation.
        /// </summary>
        public void AutosamplerStartInjection()
        {
            // Every plug-in is called, not only the chosen autosampler, so each plug-in decides
            // whether the call applies to it.
            foreach (ChrPlugIn plgIn in _PlugIns)
            {
                plgIn.RuntimePlugInPart.OnAutosamplerStartInjection();
            }
        }
        /// <summary>
        /// Is calld after a Aquisition Finished. This could be manuel or automatic triggert and so the
        /// status of the device after the call must be to.
        /// </summary>
        public void StopAquisition()
        {
            // Forwarded to every plug-in in list order.
            foreach (ChrPlugIn plgIn in _PlugIns)
            {
                plgIn.RuntimePlugInPart.OnAcquisitionStop();
            }
        }

        /// <summary>
        /// Forwarded to every plug-in so each can react to an aborted method.
        /// </summary>
        public void AboartMethod()
        {
            foreach (ChrPlugIn plgIn in _PlugIns)
            {
                plgIn.RuntimePlugInPart.OnMethodAboard();
            }
        }

        /// <summary>
        /// Forwarded to every plug-in in list order.
        /// </summary>
        public void StopDevices()
        {
            foreach (ChrPlugIn plgIn in _PlugIns)
            {
                plgIn.RuntimePlugInPart.OnStopDevices();
            }
        }

        /// <summary>
        /// Returns the sum of the counts reported by each plug-in for the control form; an empty
        /// list gives 0.
        /// </summary>
        public int InitializeControlForm(Form ControlForm)
        {
            int forms = 0;
            foreach (ChrPlugIn plgIn in _PlugIns)
            {
                forms += plgIn.RuntimePlugInPart.OnInitializeDeviceControlForm(ControlForm);
            }
            return forms;
        }

        /// <summary>
        /// The same parameter list instance is passed to each plug-in in turn, so a change made by
        /// one plug-in is seen by the plug-ins after it.
        /// </summary>
        public void PerformLCFunction(float CurrentTime, int nFunctionTyp, List<float> Parameter, bool bNextParamerHaveTheTime)
        {
            foreach (ChrPlugIn plgIn in _PlugIns)
            {
                plgIn.RuntimePlugInPart.OnPerfromLCFunk(CurrentTime, nFunctionTyp, Parameter, bNextParamerHaveTheTime);
            }
        }

        /// <summary>
        /// Preview transmission is bracketed: Begin, then one PreviewLCFunctionOnMethodInit call
        /// per function, then EndPreviewLCFunctionTransmit.
        /// </summary>
        public void BeginPreviewLCFunctionTransmit()
        {
            foreach (ChrPlugIn plgIn in _PlugIns)
            {
                plgIn.RuntimePlugInPart.OnBeginPreviewLCFunctionTransmit();
            }
        }

        public void PreviewLCFunctionOnMethodInit(float Time, int nFunctionTyp, List<float> Parameter)
        {
            foreach (ChrPlugIn plgIn in _PlugIns)
            {
                plgIn.RuntimePlugInPart.OnPreviewLCFunctionOnMethodInit(Time, nFunctionTyp, Parameter);
            }
        }

        public void EndPreviewLCFunctionTransmit()
        {
            foreach (ChrPlugIn plgIn in _PlugIns)
            {
                plgIn.RuntimePlugInPart.OnEndPreviewLCFunctionTransmit();
            }
        }

        /// <summary>
        /// The same data array is passed to each plug-in in turn, so edits accumulate in list
        /// order.
        /// </summary>
        public void EditChromatogramOnFinisch(int nChannel, int nSlirt, float[] Data)
        {
            foreach (ChrPlugIn plgIn in _PlugIns)
            {
                plgIn.RuntimePlugInPart.OnEditChromatogramOnFinisch(nChannel, nSlirt, Data);
            }
        }

        /// <summary>
        /// As with the chromatogram edit, each plug-in works on the same buffer, and
        /// nPointsInBuffer tells how much of it holds data.
        /// </summary>
        public void EditDataPoints(int nChannel, float[] Points, int nPointsInBuffer)
        {
            foreach (ChrPlugIn plgIn in _PlugIns)
            {
                plgIn.RuntimePlugInPart.OnEditDataPoints(nChannel, Points, nPointsInBuffer);
            }
        }
        /// <summary>
        /// Unload plugin
        /// </summary>
        public void Unload()
        {
            // Each plug-in is closed before the list is emptied, so later fan-out calls reach no
            // plug-in; the chosen autosampler reference is not reset here.
            foreach (ChrPlugIn plgIn in _PlugIns)
            {
                plgIn.RuntimePlugInPart.OnClose();
            }
            _PlugIns.Clear();
        }
        /// <summary>
        /// Standard device error unfinisch means that after a run the stop event must handle this waring.
        /// </summary>
        /// <param name="Error"></param>
        /// <returns></returns>
        public bool StandardDeviceError(RuntimePlugIn.DeviceErrorCode Error)
        {
            // Combines the results with a non-short-circuit AND, so every plug-in is still called
            // after one returns false. For example, true, false, true gives false, and an empty
            // list gives true.
            bool bErrorHandled = true;
            foreach (ChrPlugIn plgIn in _PlugIns)
            {
                bErrorHandled &= plgIn.RuntimePlugInPart.OnStandardDeviceError(Error);
            }
            return bErrorHandled;
        }

        public bool StartMethod()
        {
            // Ready only if every plug-in agrees. As above, each plug-in is still asked after one
            // refuses, and an empty list counts as ready.
            bool bReady = true;
            foreach (ChrPlugIn plgIn in _PlugIns)
            {
                bReady &= plgIn.RuntimePlugInPart.OnStartMethod();
            }
            return bReady;
        }

        public void MethodStarted()
        {
            foreach (ChrPlugIn plgIn in _PlugIns)
            {
                plgIn.RuntimePlugInPart.OnMethodStarted();
            }
        }
        /// <summary>
        /// Returns the injection form of the Autosampler, if any autosampler are to use
        /// and if one exists.
        /// </summary>
        /// <returns></returns>
        public Form GetInjectionForm()
        {
            // Returns the first non-null injection form in list order, or null when no plug-in
            // supplies one.
            Form InjForm = null;
            foreach (ChrPlugIn plugin in _PlugIns)
            {
                InjForm = plugin.RuntimePlugInPart.AutosamplerInjectionForm;
                if (InjForm != null)
                    return InjForm;
            }
            return null;
        }

        #region IOnRuntimeAutosamplerControl Members

        public override event AutosamplerFinisch OnAutosamplerFinisch;

        public override event WaitForInjection OWaitForInjection;

        public override event Injected OnInjected;

        public override event ErrorStop OnErrorStop;

        public override event TimeToInjectionChanged OnTimeToInjectionChanged;

        public override event NewSequens OnNewSequens;

        public override event SequnsFinish OnSequnsFinish;

        /// <summary>
        /// These overrides forward to the chosen autosampler plug-in. They require one to have been
        /// chosen; otherwise the null reference throws, so callers check IsAutosampler first.
        /// </summary>
        public override TimeSpan TimeToNextInjection
        {
            get { return _Autosampler.AutosamplerTimeToNextInjection; }
        }

        public override bool IsFinisch
        {
            get { return _Autosampler.IsAutosamplerFinisch; }
        }

        public override float CurrentVialRuntime
        {
            get { return _Autosampler.AutosamplerCurrentVialRuntime; }
        }

        public override int NextVialNo
        {
            get { return _Autosampler.AutosamplerNextVialNo; }
        }

        public override int NextInjectionNo
        {
            get { return _Autosampler.AutosamplerNextInjectionNo; }
        }

        /// <summary>
        /// Starting line, vial and injection numbers are passed through unchanged to the
        /// autosampler plug-in.
        /// </summary>
        public override void StartRun(int nStartASLine, int nStartASVial, int nStartASInjection)
        {
            _Autosampler.StartRun(nStartASLine, nStartASVial, nStartASInjection);
        }

        public override void StopAutosampler()
        {
            _Autosampler.StopRun();
        }

        #endregion

        /// <summary>
        /// Set in the constructor to the first loaded plug-in whose IsAutosamplerControler is true;
        /// it stays null when there is none.
        /// </summary>
        private RuntimePlugIn _Autosampler;

        public bool IsAutosampler
        {
            get 
            {
                // True once an autosampler plug-in was chosen; this guards the autosampler
                // overrides above.
                return (_Autosampler == null ? false : true); 
            }
        }
        #endregion
    }
}
