/*
 * Sets up the main runtime window once it is shown. OnShown closes the start screen, loads the
 * instrument configuration, keeps a temporary copy of the configuration file, restores saved
 * window bounds and then calls MainInit. MainInit loads the license, builds the channel list,
 * starts the plug-ins and the optional spectrum device, creates the views and finally creates the
 * sequence process. The ADC and DAD initializers fill ChannelSet and the DAD buffers that MainInit
 * reads afterwards. Plug-in callbacks pass start, stop, abort and load requests to the UI thread
 * through Invoke, and remoting is set up only after MainInit has left the form undisposed.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using RALRONEX;
using System.Threading;
using System.Drawing;
using System.IO;
using System.Security.Permissions;
using System.Diagnostics;
using EvtaVan;
using ChrRemote;
using ChrPlug;
using LicensData;
using Microsoft.Win32;


namespace ChrRuntime
{
    public partial class MainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Adds one menu entry per .cps file found in System\ExportTemplates under the start-up
        /// path, storing the full file path in Tag. It then reselects the template whose path is
        /// stored in the user's registry entry by calling the click handler. A missing folder or a
        /// registry failure is swallowed, which leaves the menu partly or wholly unfilled.
        /// </summary>
        void FillExportTemplateMenu()
        {
            string ExportTemplate,ActTempString;

            ExportTemplate="";
            try
            {
                string[] found=Directory.GetFiles(Application.StartupPath+@"\System\ExportTemplates","*.cps");
                foreach(string Files in found)
                {
                    AdditionalExportMenu.DropDownItems.Add(Path.GetFileName(Files));
                    // The item just added is the last one in DropDownItems, so index Count - 1
                    // addresses it both for the click handler and for the Tag that carries the
                    // full file path.
                    AdditionalExportMenu.DropDownItems[AdditionalExportMenu.DropDownItems.Count - 1].Click += new EventHandler(OnExportTemplateClicked);
                    AdditionalExportMenu.DropDownItems[AdditionalExportMenu.DropDownItems.Count - 1].Tag = Files;
                }
            }
            catch(Exception ee){}
            {
                // This block runs whether or not the folder scan above threw.
                RegistryKey ActKey;
                try
                {
                    // CreateSubKey opens the key and creates it if it is absent, so on a first run
                    // the read below returns the default empty string instead of failing.
                    ActKey = Registry.CurrentUser.CreateSubKey(@"Software\BRIDEDEX GmbH\ChrRuntime");
                    ExportTemplate= (string)ActKey.GetValue("ExportTemplate", "");
                    ActKey.Close();

                    foreach (ToolStripItem item in AdditionalExportMenu.DropDownItems)
                    {
                        if (item is ToolStripMenuItem)
                        {
                            // An item whose Tag is not a string compares as an empty path.
                            if ((item as ToolStripMenuItem).Tag is String)
                                ActTempString = (String)(item as ToolStripMenuItem).Tag;
                            else
                                ActTempString = "";
                            // The comparison uses the full path stored in Tag, so the registry
                            // value must hold a full path and not only the file name shown as menu
                            // text.
                            if (ActTempString == ExportTemplate)
                            {
                                // The handler is called directly with the item as sender, as if
                                // the user had clicked it; break stops at the first match.
                                OnExportTemplateClicked(item, new EventArgs());
                                break;
                            }

                        }

                    }
                }
                catch(Exception ee){}
            }
        }


        /// <summary>
        /// Rebuilds the recent-sequences submenu and appends the same recent entries to the
        /// load-method drop-down, with both wired to OnRecentFileClicked.
        /// </summary>
        void RefreshRecentFiles()
        {
            recentSequencesToolStripMenuItem.DropDownItems.Clear();
            RecentSequences.AddToMenu(recentSequencesToolStripMenuItem.DropDownItems, new EventHandler(OnRecentFileClicked));
            // Only the recent-sequences list is cleared above, so each call appends to whatever
            // the load-method drop-down already holds.
            RecentSequences.AddToMenu(toolStripLoadMethod.DropDownItems, new EventHandler(OnRecentFileClicked));

        }

        /// <summary>
        /// At this point the StartUp-Screen can be closed
        /// </summary>
        void OnShown(object sender, EventArgs e)
        {
            if (StartScreenToClose != null)
                StartScreenToClose.CloseScreen();
            // A null result ends start-up below, because every later step reads InstrumentConfig.
            InstrumentConfig = GetConfigFile(InstrumentFileParameter);

            if (InstrumentConfig == null)
            {
                MessageBox.Show(ResourceControl.GetString("NoInstrument"), ResourceControl.GetString("GeneralMessageBoxTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                // The form is flagged as closing before it is disposed, and no audit-trail entry
                // is written for this start.
                bIsClosing = true;
                Dispose();
                return;
            }

            _CloseReason = ModuleCloseReason.FormClosed;
            // The audit entry names the module followed by the configuration file name in
            // brackets, e.g. "<module> [Lab1.cfg]".
            EvtaVan.GeneralAuditTrail.ModuleOpend(LoggedUser.Username, ResourceControl.GetString("AuditTrailModuleName") + " [" + Path.GetFileName(InstrumentConfig.Filename) + "]");

            try
            {
                // A temporary copy of the configuration file is taken at start-up. If the copy
                // fails, the path is set to null, so any reader of _ConfigurationStateCopy must
                // handle null.
                _ConfigurationStateCopy = Path.GetTempFileName();
                File.Copy(InstrumentConfig.Filename, _ConfigurationStateCopy, true);
            }
            catch (Exception)
            {
                _ConfigurationStateCopy = null;
            }


            // The saved layout is looked up by the configuration name derived from the file name,
            // so each instrument configuration keeps its own window positions.
            _FormStates.Load(StateControler.GetConfigurationNameByFileName(InstrumentConfig.Filename));

            if (_FormStates.MainBounds != Rectangle.Empty)
            {
                // Negative X or Y values are clamped to 0; e.g. (-50, 20, 800, 600) becomes (0,
                // 20, 800, 600).
                _FormStates.MainBounds = new Rectangle(Math.Max(0, _FormStates.MainBounds.X), Math.Max(0, _FormStates.MainBounds.Y), _FormStates.MainBounds.Width, _FormStates.MainBounds.Height);

                // After the clamp above, X and Y are at least 0, so in effect only the size limits
                // decide. For example, a size of 1200x3000 is rejected and the default bounds
                // remain.
                if ((_FormStates.MainBounds.Location.X > -100) && (_FormStates.MainBounds.Location.Y > -100) && (_FormStates.MainBounds.Size.Width < 4000) && (_FormStates.MainBounds.Size.Height < 2000))
                {
                    Location = _FormStates.MainBounds.Location;
                    Size = _FormStates.MainBounds.Size;
                }
            }
            // This is created before MainInit, whose first step is AddHardwareAnalysisToMenu.
            _HardwareAnalysis = new HardwareAnalysis(InstrumentConfig);
            
            MainInit();
            // MainInit disposes the form when no acquisition channel is usable, and remoting,
            // title and icon are then skipped.
            if (IsDisposed)
                return;

            SetupRemoting();

            SetTitel(null);

            try
            {
                String Iconlocation;
                // The icon is looked for beside the configuration file under the same base name;
                // e.g. Cfg\Lab1.xml gives Cfg\Lab1.ico. A missing or unreadable icon leaves the
                // default icon in place.
                Iconlocation = Path.GetDirectoryName(InstrumentConfig.Filename) + "\\" + Path.GetFileNameWithoutExtension(InstrumentConfig.Filename) + ".ico";
                if (File.Exists(Iconlocation))
                    Icon = new Icon(Iconlocation);
            }
            catch (System.Exception ee)
            {
            }
        }

        /// <summary>
        /// Remoting is needed when the configuration's remoting section enables it, or in any case
        /// in _bIsGRPMode. The listener's start, stop, load and lock events are wired before
        /// registration. It registers under "ChrRuntime@" plus the configuration's base name, e.g.
        /// "ChrRuntime@Lab1". A failed registration only shows an information box, and start-up
        /// goes on.
        /// </summary>
        private void SetupRemoting()
        {
            bool bIsRemotingNeeded=false;

            if (InstrumentConfig.GetRemoting() != null && InstrumentConfig.GetRemoting().EnableRemoting)
                bIsRemotingNeeded = true;

            if (!bIsRemotingNeeded && _bIsGRPMode)
                bIsRemotingNeeded = true;

            if (bIsRemotingNeeded)
            {
                CommandReciever = new ChrRuntimeRemoteListener();
                CommandReciever.OnRemoteMethodStart += new ChrRemote.MethodStart(OnRemoteStartMethod);
                CommandReciever.OnRemoteMethodStop += new ChrRemote.MethodStop(OnRemoteStopMethod);
                CommandReciever.OnRemoteMethodLoad += new ChrRemote.MethodLoad(OnRemoteLoadMethod);
                CommandReciever.OnRemoteLock += new ChrRemote.Lock(OnRemoteLock);
                if (!CommandReciever.RegisterService("ChrRuntime@" + Path.GetFileNameWithoutExtension(InstrumentConfig.Filename)))
                    MessageBox.Show(this, ResourceControl.GetString("RemoteIsNotAvaible"), ResourceControl.GetString("GeneralMessageBoxTitle"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        void ApplyLicens()
        {
        }


        /// <summary>
        /// Called from OnShown after the layout and hardware analysis are set up. The order
        /// matters: license and channels come first, then plug-ins, which receive the license, then
        /// the demo channel rebuild, DAD, devices, acquisition view, spectrum view, extra tracks,
        /// the read timer and the sequence process. The method may dispose the form and return
        /// early.
        /// </summary>
        void MainInit()
        {
            // One buffer with capacity 50 is passed to both getserial calls; its text after each
            // call is copied into SerialA and then SerialB.
            StringBuilder serial = new StringBuilder(50);
            string SerialA = "";
            string SerialB = "";

            AddHardwareAnalysisToMenu();

            #region IQOQStuff
            // In _bIsGRPMode, a configuration that is qualified but manipulated, or one that is
            // unqualified, only raises a warning. The IQ and OQ operators are taken only when the
            // configuration is qualified, unmanipulated and has a Qualification.
            if (_bIsGRPMode)
            {
                if (InstrumentConfig.WasManipulated && InstrumentConfig.IsQualified)
                {
                    MessageBox.Show(this, ResourceControl.GetString("IQOQManipulated"), ResourceControl.GetString("GeneralMessageBoxTitle"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else if (!InstrumentConfig.IsQualified)
                {
                    MessageBox.Show(this, ResourceControl.GetString("IQOQNotAvailable"), ResourceControl.GetString("GeneralMessageBoxTitle"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else if (InstrumentConfig.Qualification != null)
                {
                    _IQOperator = InstrumentConfig.Qualification.IQ;
                    _OQOperator = InstrumentConfig.Qualification.OQ;
                }
            }
            #endregion

            try
            {
                // A reprocess-station license is first loaded into the current _Licens, and for
                // Version_65 every data source is removed from the configuration. Failures are
                // ignored. _Licens is replaced right after, so only the data-source removal lasts
                // beyond this block.
                _Licens.LoadReprocessStationLicens(Application.StartupPath);
                if (_Licens.Version == LicensData.Licens.ChromStar7Version.Version_65)
                {
                    InstrumentConfig.RemoveAllDataSource();
                }
            }
            catch (System.Exception ee) { }
            

            //load Licens of this runtime
            _Licens = new LicensData.Licens();
            // ChannelSet is filled from the configured channels before the board serials are read.
            InitADCDevice();
            // Without an ADC section, the else branch passes one fixed serial string for both
            // boards.
            if (InstrumentConfig.GetADC() != null)
            {
                // Serials are read with arguments 1 and 3. When checkserial returns 0 for a
                // serial, Board1 or Board2 from the configuration is used instead. Both values
                // then go to LoadMyLicens.
                getserial(serial, 1);
                SerialA = serial.ToString();
                getserial(serial, 3);
                SerialB = serial.ToString();
                if (SerialA != null && checkserial(SerialA) == 0)
                    SerialA = InstrumentConfig.GetADC().Board1;
                if (SerialB != null && checkserial(SerialB) == 0)
                    SerialB = InstrumentConfig.GetADC().Board2;

                _Licens.LoadMyLicens(Application.StartupPath, SerialA, SerialB);
            }
            else
                _Licens.LoadMyLicens(Application.StartupPath, "00-00-00-00-00", "00-00-00-00-00");

            //Applay the licens
            ApplyLicens();

            // The plug-in controller is created only after the runtime license is loaded, because
            // it receives _Licens.
            InitPlugIns();

            // With the demo license, ChannelSet is rebuilt from every configured channel index
            // without any status query. This replaces the list that InitADCDevice built.
            if (_Licens.Version == LicensData.Licens.ChromStar7Version.DemoVersion)
            {
                if (InstrumentConfig.GetADC() != null)
                {
                    // The demo version reads no board: every configured channel is fed by the emulator.
                    DemoInitAdcDevice();
                    // The emulator is created only if the rebuild produced at least one channel,
                    // and it uses the ADC slice width.
                    if (ChannelSet.Count != 0)
                        _ADCEmulator = new ADCEmulator(InstrumentConfig.GetADC().nSlicewidth);
                }
            }

            // DAD initialization is skipped for license versions Version_2 and Version_3.
            // bDADInitSuccesfull is then not set here, and that flag decides below whether a
            // spectrum window is created.
            if (_Licens.Version != LicensData.Licens.ChromStar7Version.Version_2 && _Licens.Version != LicensData.Licens.ChromStar7Version.Version_3)
            {
                InitDADDevice();
            }

            InitDevices();
            CurDisplayMode = DisplayMode.DISPLAYMODE_STACK;
            // A ChannelSet that is non-null but empty still enters this branch, and the Count
            // check below handles it.
            if (ChannelSet != null)
            {
                AquiDataControl ActAddControl = new AquiDataControl();
                ActAddControl.AquiView = new AquiForm();
                ActAddControl.AquiView.MdiParent = this;
                if (_FormStates.StackedAcquisitionBounds != Rectangle.Empty)
                {
                    ActAddControl.AquiView.Location = _FormStates.StackedAcquisitionBounds.Location;
                    ActAddControl.AquiView.Size = _FormStates.StackedAcquisitionBounds.Size;
                }

                // Each view loads the skin file whose path GetRegKeySkinFile returns.
                ActAddControl.AquiView.LoadSkin(GetRegKeySkinFile());
                ActAddControl.OnChannelAcquisitionComplete += new AquiDataControl.ChannelAcquisitionComplete(OnAcquisitionComplete);
                ActAddControl.AquiView.Show();
                

                // With an ADC configured but no usable channel, the form is disposed. The
                // acquisition view has already been shown at this point, and MainInit then
                // returns.
                if (ChannelSet.Count == 0)
                {
                    MessageBox.Show(this, ResourceControl.GetString("NoChannalAvaible"), ResourceControl.GetString("GeneralMessageBoxTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Dispose();
                    return;
                }
                else
                {
                    // The view is set up with the ADC slice width and the fixed values 10f and 20.
                    ActAddControl.AquiView.InitAcusition(ChannelSet, InstrumentConfig.GetADC().nSlicewidth, 10f, 20);
                    for (int j = 0; j < ChannelSet.Count; j++)
                    {

                        // A channel is watched only when start_draw returns 0. Any other result
                        // shows an error naming the channel number and leaves that channel out of
                        // ActAddControl, although it stays in ChannelSet and later in
                        // BaseChannelSet.
                        Int16 iRetValue = start_draw((Int16)ChannelSet[j].Channel);
                        if (iRetValue == 0)
                            ActAddControl.WatchNewChannel(ChannelSet[j].Channel, GetBufferSize(1, ChannelSet[j].SliceWitdh), GetChannelname(ChannelSet[j].Channel), GetChannelUnit(ChannelSet[j].Channel), false, 0f);
                        else
                            MessageBox.Show(this, ResourceControl.GetString("CanNotStartChannelMSGPart1") + ChannelSet[j].Channel.ToString() + ResourceControl.GetString("CanNotStartChannelMSGPart2"), ResourceControl.GetString("GeneralMessageBoxTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    ActAddControl.SetFormText();
                    ActAddControl.AquiView.Show();
                    // DataControl is the list that OnPlugInGetAcquisitionForm searches by channel
                    // number.
                    DataControl.Add(ActAddControl);

                    InsertWindowReferentInMenu();
                }
            }

            // The spectrum form is created whenever DAD initialization succeeded, but it is shown
            // only if it was visible in the saved layout. The saved bounds are applied after Show.
            if (bDADInitSuccesfull)
            {
                SpecAquiForm = new AquiFormSpectrum(InstrumentConfig);
                SpecAquiForm.MdiParent = this;
                SpecAquiForm.LoadSkin(GetRegKeySkinFile());
                if (_FormStates.SpectrumVisible)
                {
                    SpecAquiForm.Show();
                    if (_FormStates.SpectrumBounds != Rectangle.Empty)
                    {
                        SpecAquiForm.Location = _FormStates.SpectrumBounds.Location;
                        SpecAquiForm.Size = _FormStates.SpectrumBounds.Size;
                    }
                }

                AddSpecToMenu();
            }

            // Plug-in tracks are added before ViewForm creates the view. View may still be null,
            // which the block below checks, and any error while restoring its bounds or skin is
            // ignored.
            _AdditionalTrackControler.AddPlugInTracks(PlugInControler);
            _AdditionalTrackControler.ViewForm(this, windowToolStripMenuItem);
            try
            {
                if (_AdditionalTrackControler.View != null)
                {
                    if (_FormStates.AdditionalTrackBounds != Rectangle.Empty)
                    {
                        _AdditionalTrackControler.View.Location = _FormStates.AdditionalTrackBounds.Location;
                        _AdditionalTrackControler.View.Size = _FormStates.AdditionalTrackBounds.Size;
                    }
                    _AdditionalTrackControler.View.LoadSkin(GetRegKeySkinFile());
                }
            }
            catch (Exception) { }

            // The read timer is started only after all acquisition and spectrum views exist.
            ReadIntervall.Start();

            // The sequence process receives the display's device control when an HPLCDisplay
            // exists, and null otherwise.
            if (HPLCDisplayCont.HPLCDisplay != null)
            {
                ProcessControl = new SequenceProcess(HPLCDisplayCont.HPLCDisplay.GetDeviceControl(), InstrumentConfig, PlugInControler, this, LoggedUser);
            }
            else
            {
                ProcessControl = new SequenceProcess(null, InstrumentConfig, PlugInControler, this, LoggedUser);
            }

            if (ProcessControl != null)
            {
                ProcessControl.CurrentMethodProcess.OnMethodActualized += new MethodProcess.MethodActualized(OnActualizedMethod);
            }
            // BaseChannelSet is a separate list holding the entries ChannelSet holds at this
            // point. A null ChannelSet is first replaced by an empty list, so later loops over it
            // run zero times.
            BaseChannelSet = new List<ChannelDisplayInfo>();
            if (ChannelSet == null)
                ChannelSet = new List<ChannelDisplayInfo>();
            for (int i = 0; i < ChannelSet.Count; i++)
            {
                BaseChannelSet.Add(ChannelSet[i]);
            }
            if (InstrumentConfig.GetDirectories() != null)
                OpenFileDlgStartUpPath = InstrumentConfig.GetDirectories().strDataDir;

            // A start-up method is loaded only while the load-method button is enabled.
            if (toolStripLoadMethod.Enabled)
                LoadStartUpMethod();

            // FirstIdle is called here only when the pump, sampler and detector sections are all
            // absent.
            if ((InstrumentConfig.GetPump() == null) && (InstrumentConfig.GetSampler() == null) && (InstrumentConfig.GetDetector() == null))
            {
                //No Device drifer, so PlugIns can do their work!
                PlugInControler.FirstIdle();
            }
        }

        /// <summary>
        /// Creates the plug-in controller from the configuration and license and subscribes each
        /// plug-in request event to a handler in this form. Initialize(this) comes last, so
        /// requests raised during Initialize already reach those handlers.
        /// </summary>
        void InitPlugIns()
        {
            PlugInControler = new RuntimePlugInControler(InstrumentConfig, _Licens);

            PlugInControler.OnAboardAcquisition += new RuntimePlugIn.AboardAcquisition(OnPlugInAboardAcquisition);
            PlugInControler.OnDeviceError += new RuntimePlugIn.DeviceError(OnPlugInDeviceError);
            PlugInControler.OnDeviceOutput += new RuntimePlugIn.DeviceOutput(OnPlugInDeviceOutput);
            PlugInControler.OnIsAcquisitionRunning += new RuntimePlugIn.IsAcquisitionRunning(OnPlugInIsAcquisitionRunning);
            PlugInControler.OnIsMethodLoaded += new RuntimePlugIn.IsMethodLoaded(OnPlugInIsMethodLoaded);
            PlugInControler.OnLoadMethod += new RuntimePlugIn.LoadMethod(OnPlugInLoadMethod);
            PlugInControler.OnStartAcquisition += new RuntimePlugIn.StartAcquisition(OnPlugInStartAcquisition);
            PlugInControler.OnStopAcquisition += new RuntimePlugIn.StopAcquisition(OnPlugInStopAcquisition);
            PlugInControler.OnAddStringToAuditTrail += new RuntimePlugIn.AddStringToAuditTrail(OnPlugInAddStringToAditTrail);
            PlugInControler.OnGetAcquisitionForm +=new RuntimePlugIn.GetAcquisitionForm(OnPlugInGetAcquisitionForm);
            
            PlugInControler.Initialize(this);
        }

        /// <summary>
        /// Returns the acquisition view of the first DataControl entry that watches nChannel. It
        /// returns null when no entry does, when DataControl is null, or when any exception occurs.
        /// </summary>
        Form OnPlugInGetAcquisitionForm(int nChannel)
        {
            try
            {
                if (DataControl == null)
                    return null;

                for (int i = 0; i < DataControl.Count; i++)
                {
                    for (int j = 0; j < DataControl[i].Channels.Count; j++)
                    {
                        if (DataControl[i].Channels[j].Channel == nChannel)
                            return DataControl[i].AquiView;
                    }
                }
            }
            catch (Exception ee) { }
            return null;
        }

        void OnPlugInAddStringToAditTrail(string Entry)
        {
            // Audit entries from plug-ins are dropped while no chromatogram generator exists.
            if (ChromatogrammGenerator != null)
                ChromatogrammGenerator.AddStringToCurrentAuditTrail(Entry);
        }

        void OnPlugInStopAcquisition(string Reason, bool bStopMethod)
        {
            try
            {
                // When bStopMethod is true the whole method stops; when it is false only the
                // current acquisition stops. StopMode must be set before StopMethod runs.
                if (bStopMethod)
                    StopMode = AcquisitionStopMode.StopMethod;
                else
                    StopMode = AcquisitionStopMode.StopCurrentAcquisition;
                // Invoke runs StopMethod on the UI thread and blocks the calling plug-in thread
                // until it finishes.
                Invoke(new DelegateCallVoidVoidFunktion(StopMethod));
            }
            catch (Exception ee)
            {
                MessageBox.Show(this, "Exception in OnPlugInStopAcquisition: " + ee.Message, "Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        void OnPlugInStartAcquisition()
        {
            // StartMethod runs on the UI thread and the caller waits for it. Unlike the stop
            // handler, exceptions are not caught here.
            Invoke(new DelegateCallVoidVoidFunktion(StartMethod));
        }

        void OnPlugInLoadMethod(string Method)
        {
            // Failures are reported to the plug-in as exceptions: one when the load-method button
            // is disabled, and another when LoadMethod, run on the UI thread, returns false.
            if (toolStripLoadMethod.Enabled)
            {
                if (!((bool)Invoke(new CallBoolStringFunc(LoadMethod), new object[] { Method })))
                    throw new Exception("Errow while loading the method");
            }
            else
                throw new Exception("Can not load the Method at this time");
        }

        bool OnPlugInIsMethodLoaded()
        {
            // A method counts as loaded when the start button is enabled.
            return toolStripStartMethod.Enabled;
        }

        bool OnPlugInIsAcquisitionRunning()
        {
            return bIsCollectiong;
        }

        void OnPlugInDeviceOutput(string Output, string Channel)
        {
            try
            {
                // Output goes to the display's command box in black, tagged with Channel. It is
                // dropped when no display exists.
                if (HPLCDisplayCont != null && HPLCDisplayCont.HPLCDisplay != null)
                {
                    HPLCDisplayCont.HPLCDisplay.CallAddStringToCommandBox(Output, Channel, Color.Black);
                }
            }
            catch (Exception ee)
            {
                MessageBox.Show(this, "Exception in OnPlugInDeviceOutput: " + ee.Message, "Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        void OnPlugInDeviceError(string Failure)
        {
            try
            {
                if (HPLCDisplayCont != null && HPLCDisplayCont.HPLCDisplay != null)
                {
                    // The failure is passed on under the fixed label "PlugIn Device Error".
                    HPLCDisplayCont.HPLCDisplay.AddDevicError(Failure, "PlugIn Device Error");
                }
            }
            catch (Exception ee)
            {
                MessageBox.Show(this, "Exception in OnPlugInDeviceError: " + ee.Message, "Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        void OnPlugInAboardAcquisition(string Reason)
        {
            try
            {
                // The abort runs first on the UI thread. The information box follows only when a
                // Reason is given, so a null Reason aborts without a message.
                Invoke(new DelegateCallVoidVoidFunktion(AbortMethod));
                if (Reason != null)
                {
                    MessageBox.Show(this, "Acquisition was aborted: " + Reason, "ChrRuntime PlugIn", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ee)
            {
                MessageBox.Show(this, "Exception in OnPlugInAboardAcquisition: " + ee.Message, "Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        void IsDriverCompatible()
        {
            Version ApiVersion;
            Version NetVersion;
            Version PCIVersion;

            bool bCompatible = true;

            try
            {
                ApiVersion = new Version(System.Diagnostics.FileVersionInfo.GetVersionInfo("ADPCI7.dll").FileVersion.Replace(',', '.').Replace(" ", ""));
                try
                {
                    NetVersion = new Version(System.Diagnostics.FileVersionInfo.GetVersionInfo(Environment.GetFolderPath(Environment.SpecialFolder.System) + "\\drivers\\ADPCIWDM.sys").FileVersion.Replace(',', '.').Replace(" ", ""));
                    if (ApiVersion >= new Version("2.2.0") && NetVersion < new Version("2.2.0") ||
                        ApiVersion < new Version("2.2.0") && NetVersion >= new Version("2.2.0"))
                    {
                        bCompatible = false;
                    }
                }
                catch (Exception)
                {
                }
                try
                {
                    PCIVersion = new Version(System.Diagnostics.FileVersionInfo.GetVersionInfo(Environment.GetFolderPath(Environment.SpecialFolder.System) + "\\drivers\\ADPCJWDM.sys").FileVersion.Replace(',', '.').Replace(" ", ""));
                    if (ApiVersion >= new Version("2.2.0") && PCIVersion < new Version("2.2.0") ||
                        ApiVersion < new Version("2.2.0") && PCIVersion >= new Version("2.2.0"))
                    {
                        bCompatible = false;
                    }
                }
                catch (Exception)
                {
                }
            }
            catch (Exception)
            {
            }
            if (!bCompatible)
            {
                MessageBox.Show(this, ResourceControl.GetString("DriverConflict"), ResourceControl.GetString("GeneralMessageBoxTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Sets the network source URLs when a NET section exists, checks driver versions only when
        /// there is no NET section, and loads an optional source plug-in. It then builds ChannelSet
        /// from the configured channels. Any exception shows its message and calls
        /// Application.Exit.
        /// </summary>
        void InitADCDevice()
        {
            try
            {
                if (InstrumentConfig.GetNET() != null)
                {
                    //Ist da ein NETADC
                    set_URL(InstrumentConfig.NETSourceWriter.strUrl1, InstrumentConfig.NETSourceWriter.strUrl2, 200);
                }

                if (InstrumentConfig.GetADC() != null)
                {
                    if (InstrumentConfig.GetNET() == null)
                    {
                        IsDriverCompatible();
                    }
                    if (InstrumentConfig.GetADC().SourcePlugIn != null)
                    {
                        if (!LoadDataSource(InstrumentConfig.GetADC().SourcePlugIn.Location, InstrumentConfig.GetADC().SourcePlugIn.Parameter))
                        {
                            MessageBox.Show(this, "Source PlugIn can not be loaded: " + InstrumentConfig.GetADC().SourcePlugIn.Location, ResourceControl.GetString("GeneralMessageBoxTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }

                    Int16 status;
                    ChannelSet = new List<ChannelDisplayInfo>();
                    // Status 0 adds the channel, 1 asks the user and adds it only on Yes, and 2
                    // only warns; any other value skips the channel silently. AddNewChannel
                    // receives the configuration index i, not the channel number.
                    for (int i = 0; i < InstrumentConfig.GetADC().m_nElements; i++)
                    {
                        status = get_channel_status((short)(InstrumentConfig.GetADC().anChannel[i]));
                        switch (status)
                        {
                            case 1:
                                if (MessageBox.Show(this, ResourceControl.GetString("ChannelIsReservedPart1") + " " + InstrumentConfig.GetADC().astrName[i] + " " + ResourceControl.GetString("ChannelIsReservedPart2"), ResourceControl.GetString("GeneralMessageBoxTitle"), MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.Yes)
                                    AddNewChannel((Int16)i);
                                break;
                            case 0:
                                AddNewChannel((Int16)i);
                                break;
                            case 2:
                                MessageBox.Show(this, ResourceControl.GetString("ChannelIsReservedPart1") + " " + InstrumentConfig.GetADC().astrName[i] + " " + ResourceControl.GetString("ChannelIsNotAvaible"), ResourceControl.GetString("GeneralMessageBoxTitle"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
            catch (Exception eeeee)
            {
                MessageBox.Show(this, eeeee.Message, ResourceControl.GetString("GeneralMessageBoxTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                System.Windows.Forms.Application.Exit();
            }
        }

        /// <summary>
        /// Rebuilds ChannelSet from every configured channel index, with no status query or prompt.
        /// </summary>
        void DemoInitAdcDevice()
        {
            if (InstrumentConfig.GetADC() != null)
            {
                ChannelSet = new List<ChannelDisplayInfo>();
                for (int i = 0; i < InstrumentConfig.GetADC().m_nElements; i++)
                {
                    AddNewChannel((Int16)i);
                }
            }
        }

        /// <summary>
        /// Runs only when a DAD section exists. It closes the lamp shutter program, sets the scan
        /// length, applies the device parameters, and then calls MmsInit and MmsStart with the
        /// configured integration and slice width. Only when both return nonzero are the slice
        /// width stored, the two spectrum buffers sized to the diode count (e.g. 512 diodes give
        /// two 512-float arrays), and the DAD menu item shown.
        /// </summary>
        void InitDADDevice()
        {
            string ReturnValue = null;
            Int64 l = 0;
            try
            {
                if (InstrumentConfig.GetDAD() != null)
                {
                    CloseDADLampShutterProgramm();

                    SpecData = new spec_data();
                    // The diode count is cast to UInt16, so it must fit in 0..65535.
                    SpecData.us_scanlength = (UInt16)InstrumentConfig.GetDAD().nDiodes;
                    try
                    {
                        // A non-null return is a failure text. It, or an exception, is shown in a
                        // message box, but initialization continues.
                        ReturnValue = SetDeviceParameter(InstrumentConfig.GetDAD().Parameter);
                        if (ReturnValue != null)
                        {
                            MessageBox.Show(this, "Can not set the DAD parameter. Reason: " + ReturnValue, ResourceControl.GetString("GeneralMessageBoxTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    catch (Exception dddddd)
                    {
                        MessageBox.Show(this, "Failure while calling \"SetDeviceParameter\": " + dddddd.Message, ResourceControl.GetString("GeneralMessageBoxTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    if (MmsInit(ref SpecData, ref l) != 0)
                    {
                        if (MmsStart(InstrumentConfig.GetDAD().nIntegration, InstrumentConfig.GetDAD().nSlicewidth) != 0)
                        {
                            ActualSliceWidthDAD = InstrumentConfig.GetDAD().nSlicewidth;
                            bDADInitSuccesfull = true;
                            SpecBuff = new float[InstrumentConfig.GetDAD().nDiodes];
                            LogSpecBuff = new float[InstrumentConfig.GetDAD().nDiodes];
                            DADTSMenuItem.Visible=true;
                        }
                        else
                            MessageBox.Show(this, ResourceControl.GetString("MMSStartFailed"), ResourceControl.GetString("GeneralMessageBoxTitle"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                        MessageBox.Show(this, ResourceControl.GetString("MMSInitFailed"), ResourceControl.GetString("GeneralMessageBoxTitle"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception e)
            {
                // Any other exception shows its message and calls Application.Exit.
                System.Windows.Forms.MessageBox.Show(this, e.Message, ResourceControl.GetString("GeneralMessageBoxTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                System.Windows.Forms.Application.Exit();
            }
        }
    }
}
