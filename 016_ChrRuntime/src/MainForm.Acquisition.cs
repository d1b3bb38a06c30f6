/*
 * Runs a chromatography method: either starts one acquisition directly, or hands control to an
 * autosampler controller whose events drive each injection. The autosampler path goes
 * OnWaitForInjection (shows a waiting form), then OnInjected (starts StartAquisition), and finally
 * OnAutosamplerFinisch. These events are marshalled onto the form's thread with Invoke.
 * StartAquisition sizes per-channel data buffers from the method runtimes and calls
 * PrepareChannelsToSave, which names the result file, writes a flag file and sample info, and
 * registers each channel with the chromatogram generator. Shared form state such as
 * bIsCollectiong, bMethodRunning, InjectionNoVial/InjectionProVial and AutoSContoler ties these
 * steps together, and the status labels and toolbar are updated from it.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

using RALRONEX;


using SolbeVo;
using SolbeVo.Method;
using SolbeVo.Sequence;

using ChrPlug;


using DADView;

using LorsaRia;

using QuasaLix;

using Visualization;





using LicensData;
using System.Threading;

namespace ChrRuntime
{
	public partial class MainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Starts a method run. Without an autosampler it acquires at once; with one it only starts
		/// the autosampler run, and acquisition begins later from OnInjected. Any exception is
		/// shown to the user and leaves the toolbar state unchanged.
		/// </summary>
		private void StartMethod()
		{
			// Only the non-autosampler branch can set this to false; in the autosampler branch it
			// stays true.
			bool bAquiStartSuccesfull = true;
			try
			{
				// A second start while data is being collected is ignored.
				if (bIsCollectiong)
					return;

				// The plug-in can veto the start; returning here leaves the UI untouched.
				if (!this.PlugInControler.StartMethod())
                    return;

                StopMode = AcquisitionStopMode.StopMethod;

                // The plug-in controller is preferred when it reports itself as an autosampler.
                // Otherwise a generic AutosamplerControler is built on the HPLC display's device
                // control, which needs that display to exist.
                if (ProcessControl.CurrentMethodProcess.Autosampler)
                {
                    AutoSContoler = null;
                    if(PlugInControler != null && PlugInControler.IsAutosampler)
                        AutoSContoler = PlugInControler;

                    if (AutoSContoler == null && HPLCDisplayCont.HPLCDisplay != null)
                        AutoSContoler = new AutosamplerControler(ProcessControl.CurrentMethodProcess, this, HPLCDisplayCont.HPLCDisplay.GetDeviceControl());

                    if (AutoSContoler != null)
                    {
                        try
                        {
                            // Handlers are removed before being added so that a controller reused
                            // across runs, such as the plug-in controller, does not call each
                            // handler twice. Removing a handler that was never attached is a no-op
                            // for C# events.
                            AutoSContoler.OnAutosamplerFinisch -= new BaseAutosamplerControl.AutosamplerFinisch(this.OnAutosamplerFinisch);
                            AutoSContoler.OnErrorStop -= new BaseAutosamplerControl.ErrorStop(this.OnErrorStop);
                            AutoSContoler.OnInjected -= new BaseAutosamplerControl.Injected(this.OnInjected);
                            AutoSContoler.OWaitForInjection -= new BaseAutosamplerControl.WaitForInjection(this.OnWaitForInjection);
                            AutoSContoler.OnTimeToInjectionChanged -= new BaseAutosamplerControl.TimeToInjectionChanged(this.OnAutosamplerNextInjectionTimeChanged);
                        }
                        catch (System.Exception)
                        {
                        }

                        AutoSContoler.OnAutosamplerFinisch += new BaseAutosamplerControl.AutosamplerFinisch(this.OnAutosamplerFinisch);
                        AutoSContoler.OnErrorStop += new BaseAutosamplerControl.ErrorStop(this.OnErrorStop);
                        AutoSContoler.OnInjected += new BaseAutosamplerControl.Injected(this.OnInjected);
                        AutoSContoler.OWaitForInjection += new BaseAutosamplerControl.WaitForInjection(this.OnWaitForInjection);
                        AutoSContoler.OnTimeToInjectionChanged += new BaseAutosamplerControl.TimeToInjectionChanged(this.OnAutosamplerNextInjectionTimeChanged);
                        // The stored start line and injection are passed with one added, while the
                        // vial is passed unchanged.
                        AutoSContoler.StartRun(this.StartASLine + 1, this.StartASVial, this.StartASInjecton + 1);
                        // Waits for any running acquisition to end, then hands the sequence's
                        // calibration mode and report file to the calibrator.
                        this.OnNewSequens(ProcessControl.CalibrationMode, ProcessControl.ReportFile);
                        // From here a stop request ends only the current acquisition instead of
                        // the whole method.
                        StopMode = AcquisitionStopMode.StopCurrentAcquisition;
                    }
                }
                else
                    bAquiStartSuccesfull = (StartAquisition());

                // Switches the UI into the running state: loading and start are disabled, while
                // stop, abort and temporary integration are enabled.
                if (bAquiStartSuccesfull)
                {
                    DisableMethodLoading();
                    this.toolStripStartMethod.Enabled = false;
                    menuStartMethod.Enabled = false;
                    toolStripStopMethod.Enabled = true;
                    menuStopMethod.Enabled = true;

                    TemporaryIntegrationTSItem.Enabled = true;

                    this.EnableAboardButton(true);
                    viewModeToolStripMenuItem.Enabled = false;
                    setNextTSMenuItem.Enabled = false;
					bMethodRunning = true;
                    this.PlugInControler.MethodStarted();

                    // Records the start in the general audit trail and appends a start entry to
                    // the sequence file's own audit trail.
                    EvtaVan.GeneralAuditTrail.AcquisitionSequenceStarted(LoggedUser.Username, ProcessControl.LoadedSequenceFileName);
					this.AddSequqnceAuditTrailEntry(SequenceAuditTrail.SequenceChangeGroupType.SequenceStarted);
                }
			}
			catch (System.Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ResourceControl.GetString("FailiureWhileStartingMethod") + ex.Message, ResourceControl.GetString("GeneralMessageBoxTitle"), MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Appends one entry to the audit trail stored for the loaded sequence file. If that file
		/// cannot be loaded, the entry goes into a fresh trail, which then overwrites it on save.
		/// All errors are swallowed, so a failed audit write never interrupts a run.
		/// </summary>
		private void AddSequqnceAuditTrailEntry(SequenceAuditTrail.SequenceChangeGroupType type)
		{
			if (ProcessControl != null)
			{
				try
				{
					SequenceAuditTrail at = new SequenceAuditTrail();
					try
					{
                        at.Load(ProcessControl.LoadedSequenceFileName);
					}
					catch (System.Exception)
					{}

                    at.Changes.Add(SequenceAuditTrail.SequenceChangeGroup.GetGroupTypeEntry(type, LoggedUser.Username));

                    // File watching is paused around the save so this program's own write to the
                    // sequence file is not taken as an outside change.
                    ProcessControl.PauseFileWatch();
                    at.Save(ProcessControl.LoadedSequenceFileName, LoggedUser.Username);
                    ProcessControl.ResumeFileWatch();
				}
				catch (System.Exception)
				{}
			}
		}


        /// <summary>
        /// With true, shows the abort command. With false, the same button becomes a device-stop
        /// command while a pump, sampler or plug-in device control exists, and is disabled only
        /// when none of them does.
        /// </summary>
        private void EnableAboardButton(bool bEnable)
        {
            if (bEnable)
            {
                this.toolStripAbort.Enabled = true;
				this.menuAboardMethod.Enabled = true;
                this.toolStripAbort.Image = ChrRuntime.Properties.Resources.abort;
                this.toolStripAbort.ToolTipText = ResourceControl.GetString("AboardMethodToolTip");
            }
            else
            {
				bool bCommandAvaible = (InstrumentConfig.GetPump() != null) || (InstrumentConfig.GetSampler() != null) || (this.PlugInControler.DeviceControlerOnBoard);
                
				if (!bCommandAvaible)
                {
                    this.toolStripAbort.Enabled = false;
					this.menuAboardMethod.Enabled = false;
                    this.toolStripAbort.Image = ChrRuntime.Properties.Resources.abort;
                    this.toolStripAbort.ToolTipText = ResourceControl.GetString("AboardMethodToolTip");
                }
                else
                {
                    this.toolStripAbort.Enabled = true;
					this.menuAboardMethod.Enabled = true;
                    this.toolStripAbort.Image = ChrRuntime.Properties.Resources.DeviceStop;
                    this.toolStripAbort.ToolTipText = ResourceControl.GetString("StopDevicesToolTip");
                }
            }
        }

		/// <summary>
		/// Starts one acquisition and returns false if anything throws. In that case it has already
		/// shown the error and called AbortMethod. Runtimes are in minutes, as the end-time
		/// calculation below shows.
		/// </summary>
		private bool StartAquisition()
		{
			try
			{
				float biggestRuntime; 

				ChannelAcquisitionCount = 0;
				// A DAD reference spectrum is saved once before an acquisition when the current
				// one is not marked valid. The flag is then cleared, so every later start saves
				// again unless something sets it back.
				if (!this.bIsValidReferenceSpecc && this.bDADInitSuccesfull)
					this.SaveRefSpectrum();
					
				this.bIsValidReferenceSpecc = false;

                // Without an autosampler the vial counter advances here and the calibration type
                // is reset to 0. With an autosampler both come from OnWaitForInjection and
                // OnNewSequens.
                if (ProcessControl.CurrentMethodProcess.Autosampler == false)
                {
                    // update of injection counter is done in OnWaitForInjection if AS is present
                    InjectionNoVial++;
                    usCalibrationTyp = 0;
                }

                TimeTableView.UpdateSequence(ProcessControl.CurrentSequenceProcess, ProcessControl.CurrentSequencePart, InjectionNoVial, InjectionProVial);
                TimeTableView.StartAnalysis(ProcessControl.CurrentSequencePart, InjectionNoVial, InjectionProVial);

                // Default runtime, which is kept as is when the display mode matches neither case
                // below.
                biggestRuntime = ProcessControl.CurrentMethodProcess.GetBiggestRuntime();
				DisplayMode ccurDisplayMode = CurDisplayMode;

                switch (ccurDisplayMode)
				{
					// Stack mode puts every channel into the first data control. Each buffer is
					// sized to that channel's runtime. The view buffer then gets the runtime of
					// the last channel in ChannelSet, not the largest one.
					case DisplayMode.DISPLAYMODE_STACK:
					{
						foreach(ChannelDisplayInfo info in this.ChannelSet)
						{
							biggestRuntime = this.ProcessControl.CurrentMethodProcess.GetRuntime(info.Channel);
							if (this.AutoSContoler != null && ProcessControl.CurrentMethodProcess.Autosampler == true)
							{
								// A positive vial runtime caps the channel runtime. Example:
								// channel 12, vial 10, so the buffer is 10 minutes. Below 0.25
								// minutes the start fails.
								if (AutoSContoler.CurrentVialRuntime > 0)
									biggestRuntime = Math.Min(biggestRuntime, AutoSContoler.CurrentVialRuntime);

								if (biggestRuntime < 0.25f)
									throw new System.Exception(ResourceControl.GetString("RuntimeTooSmall"));

								// The next-injection hint is shown only when the vial runtime
								// exceeds the channel runtime by at least 0.25 minutes. Example:
								// vial 11 and channel 10 give true.
								if ((AutoSContoler.CurrentVialRuntime - biggestRuntime) >= 0.25)
									bShowNextASInjectionLabel = true;
								else
									bShowNextASInjectionLabel = false;
							}

							DataControl[0].CreateDataBuffer(info.Channel, biggestRuntime, ProcessControl.CurrentMethodProcess.GetUsedSliceWitdh());
							ChannelAcquisitionCount++;
						}
						if (DataControl.Count > 0)
							DataControl[0].NewViewBuffer(biggestRuntime);

						break;
					}
					// Split mode gives each data control at most one channel. The channels are
					// tried in order until CreateDataBuffer accepts one. Here the vial runtime is
					// applied without a positivity check, and the lower limit is 1 minute.
					case DisplayMode.DISPLAYMODE_SPLIT:
					{
						foreach(AquiDataControl ctrl in DataControl)
						{
							foreach(ChannelDisplayInfo info in ChannelSet)
							{
								biggestRuntime = ProcessControl.CurrentMethodProcess.GetRuntime(info.Channel);
								if (this.AutoSContoler != null && ProcessControl.CurrentMethodProcess.Autosampler == true)
								{
								    biggestRuntime = Math.Min(biggestRuntime, AutoSContoler.CurrentVialRuntime);

									if (biggestRuntime < 1)
										throw new System.Exception(ResourceControl.GetString("RuntimeTooSmall"));
								}

								if (ctrl.CreateDataBuffer(info.Channel, biggestRuntime, ProcessControl.CurrentMethodProcess.GetUsedSliceWitdh()))
								{
									ChannelAcquisitionCount++;
									break;
								}
							}
							// Runs even when no channel was accepted, in which case the runtime of
							// the last channel tried is used.
							ctrl.NewViewBuffer(biggestRuntime);
						}
						break;
					}
				}

				if(this.bDADInitSuccesfull && this.AquisitionDADFile != null && this.DADAquiForm != null)
				{
					this.DADAquiForm.ActiveView.UpdateRuntime(biggestRuntime);
				}

				
				// Must run before the data controls start, because it registers the channel
				// buffers with the chromatogram generator. It throws if the result file name
				// already exists, which aborts the start through the catch below.
				this.PrepareChannelsToSave();
                this.PlugInControler.StartAquisition();

				// The emulator, if present, is spooled once per acquisition.
				if (_ADCEmulator != null)
					_ADCEmulator.SpoolOnce();

				if (_AdditionalTrackControler != null)
					_AdditionalTrackControler.StartAcquisition(biggestRuntime);

				foreach(AquiDataControl ctrl in DataControl)
					ctrl.Start();

				// The generator cycle starts before the method's own timing so that the audit
				// trail lines below go into this acquisition's trail.
				ChromatogrammGenerator.StartCycle();
				ProcessControl.CurrentMethodProcess.StartMethod();

				if (!this._bGLPConform)
					ChromatogrammGenerator.AddStringToCurrentAuditTrail(ResourceControl.GetString("NotGLPKomform"));

				// The start audit line records the current pump pressure when device control
				// exists, otherwise a no-device-control note.
				if(this.HPLCDisplayCont != null && this.HPLCDisplayCont != null && this.HPLCDisplayCont.HPLCDisplay != null)
					ChromatogrammGenerator.AddStringToCurrentAuditTrail(ResourceControl.GetString("AuditStart") + this.HPLCDisplayCont.HPLCDisplay.GetPressure().ToString());
				else
					ChromatogrammGenerator.AddStringToCurrentAuditTrail(ResourceControl.GetString("AuditStart") + ResourceControl.GetString("AuditNoDeviceControl"));
				
				// Set only after everything above succeeded; other handlers test this flag to know
				// an acquisition is running.
				bIsCollectiong = true;
				this.SetAquiStateLabelAcquisition();
				this.UpdateInjectionStatusLabel(null);

				this._CurrentTimeBase = DateTime.Now;
				this._AcquisitionStart = DateTime.Now;
				// Planned end is the start time plus the method's largest runtime. Example: 12.5
				// gives 12 min 30 s after start.
				this._NextAcquisitionEnd = this._AcquisitionStart.Add(TimeSpan.FromMinutes((double)ProcessControl.CurrentMethodProcess.GetBiggestRuntime()));
				this._StopTriggerReady = true;

				if (this.HPLCDisplayCont != null && this.HPLCDisplayCont.HPLCDisplay != null)
				{
					this.HPLCDisplayCont.HPLCDisplay.SetAcquisitionStatus(true);
				}
			}
			catch (System.Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(this, ResourceControl.GetString("AcquisitionStartError") + ex.Message , ResourceControl.GetString("GeneralMessageBoxTitle"), MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
				AbortMethod();

				return false;
			}

			return true;
		}

        /// <summary>
        /// Called on the form's thread when the autosampler reports the end of its run. It finishes
        /// the sequence part and then either chains to the next sequence line or returns the UI to
        /// idle.
        /// </summary>
        private void AutoSamplerFinish()
        {
            OnSequnsFinish();

            if (ProcessControl.NextSequenceAvailable)
            {
                // try load next method
                try
                {
                    ProcessControl.LoadNextMethod();
                    this.PlugInControler.NextMethodLoaded(ProcessControl.CurrentMethodProcess.LoadedFileName, ProcessControl.CurrentMethodProcess.GetMethod());
                    this.UpdatePeakWindow();

                    if (this.AutoSContoler != null)
                    {
                        this.AutoSContoler.StartRun(1, ProcessControl.NextStartVial, 1);
                        this.OnNewSequens(ProcessControl.CalibrationMode, ProcessControl.ReportFile);
                    }
                }
                catch (FileNotFoundException)
                {
                    new UnModalMessageBox("The new sequence line contains an invalid method path. The run will be terminated.", "Runtme").Show();
                }
            }
            else
            {
                // Idle state with start and stop both disabled, and the abort button reduced to
                // device stop when devices exist. The autosampler is stopped and its reference
                // dropped so the next StartMethod picks a controller again.
                this.bMethodRunning = false;
                this.EnableMethodLoading();
                this.toolStripStartMethod.Enabled = false;
                this.menuStartMethod.Enabled = false;
                this.toolStripStopMethod.Enabled = false;
                this.menuStopMethod.Enabled = false;
                
                this.TemporaryIntegrationTSItem.Enabled = false;
                this.setNextTSMenuItem.Enabled = true;
                this.EnableAboardButton(false);

                if (AutoSContoler != null)
                {
                    AutoSContoler.StopAutosampler();
                    AutoSContoler = null;
                }
                this.UpdateInjectionStatusLabel("");
                this.SetAquiStateLabelBaseline();
            }
        }

        private delegate void DelegateCallVoidVoidFunktion();
        /// <summary>
        /// Runs calibration for the finished sequence part and deletes its flag files. It first
        /// pumps messages for up to 70 rounds of 25 ms (about 1.75 s) while a stop is in progress,
        /// and does nothing if that wait runs out.
        /// </summary>
        private void OnSequnsFinish()
        {
            int nCounter = 0;
            while (bIsStopping && nCounter++ < 70)
            {
                System.Windows.Forms.Application.DoEvents();
                System.Threading.Thread.Sleep(25);
            }

            if (nCounter >= 70)
                return;

            // Calibration is skipped while an acquisition is still collecting. Method file
            // watching is suspended during calibration and restarted even when calibration fails.
            if (!bIsCollectiong)
            {
                ProcessControl.CurrentMethodProcess.StopWatchMethodForChanged();
                try
                {
                    this.Calibrator.DoCalibration(false);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ResourceControl.GetString("CalibrationFailed") + ex.Message, ResourceControl.GetString("GeneralMessageBoxTitle"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                ProcessControl.CurrentMethodProcess.StartWatchMethodForChanged();
            }

            try
            {
                // Flag files written by PrepareChannelsToSave are removed one by one. A failure on
                // one file does not stop the others, and the list is cleared afterwards.
                foreach(string sFlaggedFile in this.FlaggedFiles)
                {
                    try
                    {
                        FlagFile.CleanFlagFile(sFlaggedFile);
                    }
                    catch (System.Exception)
                    {}
                }
                this.FlaggedFiles.Clear();
            }
            catch (System.Exception)
            {}
        }

        private void OnAutosamplerFinisch()
        {
            // Invoke blocks the calling thread until AutoSamplerFinish has finished on the form's
            // thread.
            this.Invoke(new DelegateCallVoidVoidFunktion(this.AutoSamplerFinish));
        }

		/// <summary>
		/// Stores the vial, injection, sequence line and volume reported by the autosampler. Later
		/// starts use these for naming and labels. Plug-in and pump failures are ignored so the
		/// waiting form is still shown.
		/// </summary>
		private void OnWaitForInjection(int nVial, int nInjection, int nASLine, float fCurrentInjectionVolume)
        {
            // only display dialog if form is not diplaied (was not hidden by OnInjection before automatic injection coud abort if devices were not ready)
            if (InjectionForm == null)
            {
                InjectionNoVial = nVial;
                InjectionProVial = nInjection;
                this.CurrentASLine = nASLine;
                this.CurrentInjectionVolume = fCurrentInjectionVolume;

                try
                {
                    this.PlugInControler.AutosamplerStartInjection();
                }
                catch (System.Exception)
                {}
                try
                {
                    ProcessControl.CurrentMethodProcess.InitializePump();
                }
                catch (System.Exception)
                { }

                

                Invoke(new DelegateCallVoidVoidFunktion(DisplayInjectedWaitingForm));
            }
        }

        /// <summary>
        /// Shows the waiting-for-injection form as an MDI child. The plug-in may supply its own
        /// form; otherwise a default form shows the vial and the one-based injection number. The
        /// flag blocks re-entry while this runs.
        /// </summary>
        private void DisplayInjectedWaitingForm()
        {
            if (bDisplayInjectionFormTrigger)
                return;

            bDisplayInjectionFormTrigger = true;

            try
            {
                if(InjectionForm != null)
                    HideInjectedWaitingForm();

                Form f = null;

                try
                {
                    f = this.PlugInControler.GetInjectionForm();
                }
                catch (System.Exception)
                {
                    f = null;
                }

                if (f != null)
                    InjectionForm = f;
                else
                    this.InjectionForm = new WaitingForInjectionForm(this.InjectionNoVial, this.InjectionProVial + 1);

                // This tag lets HideInjectedWaitingForm find and close stray copies among the MDI
                // children.
                InjectionForm.Tag = "WaitingForInjecton";
                InjectionForm.MdiParent = this;
                InjectionForm.Show();
                // Centres the form in the main window after Show, when its size is known. Example:
                // window 800×600 and form 300×200 give (250, 200).
                InjectionForm.Location = new Point((this.Size.Width / 2) - (InjectionForm.Width / 2), (this.Size.Height / 2) - (InjectionForm.Height / 2));

                if (HPLCDisplayCont != null && HPLCDisplayCont.HPLCDisplay != null)
                {
                    HPLCDisplayCont.HPLCDisplay.SetAutosamplerData(true, InjectionNoVial, InjectionProVial + 1);
                }
            }
            catch (System.Exception)
            {}
            bDisplayInjectionFormTrigger = false;
        }

        /// <summary>
        /// Closes the waiting form, tells the HPLC display that no injection is pending, and then
        /// disposes any MDI child still carrying the waiting tag. Any exception is swallowed.
        /// </summary>
        private void HideInjectedWaitingForm()
        {
            // try to close it save because this method is called from event at none main thread
            try
            {

                if (InjectionForm != null)
                {
                    InjectionForm.Hide();
                    InjectionForm.Dispose();
                }

                InjectionForm = null;

                if (HPLCDisplayCont != null && HPLCDisplayCont.HPLCDisplay != null)
                {
                    HPLCDisplayCont.HPLCDisplay.SetAutosamplerData(false, InjectionNoVial, InjectionProVial + 1);
                }

                // try to close it nevertheless
                foreach (System.Windows.Forms.Form f in this.MdiChildren)
                {
                    if (f.Tag is string && (f.Tag as string) == "WaitingForInjecton")
                    {
                        f.Hide();
                        f.Dispose();
                    }
                }
            }
            catch (System.Exception)
            {}

        }

        /// <summary>
        /// Guards OnInjected against running twice at once.
        /// </summary>
        bool bOnInjectionTrigger = false;
        /// <summary>
        /// On an injection report, and only while not collecting, removes the waiting form and
        /// starts acquisition on the form's thread.
        /// </summary>
        private void OnInjected()
        {
            if (bOnInjectionTrigger)
                return;

            bOnInjectionTrigger = true;

            if (!bIsCollectiong)
            {
                Invoke(new DelegateCallVoidVoidFunktion(this.HideInjectedWaitingForm));

                // alway try to start it if it is avaible for timeslices
                Invoke(new DelegateCallBoolVoidFunktion(StartAquisition));
            }
            bOnInjectionTrigger = false;
        }


        /// <summary>
        /// Every reason except SkipVial stops the whole method and shows an error. A skipped vial
        /// keeps the run going and only warns, from a separate thread.
        /// </summary>
        private void OnErrorStop(BaseAutosamplerControl.AutosamplerErrorReason Reason)
        {
            if (Reason != BaseAutosamplerControl.AutosamplerErrorReason.SkipVial)
            {
                StopMode = AcquisitionStopMode.StopMethod;
                Invoke(new DelegateCallVoidVoidFunktion(StopMethod));
                this.Invoke(new DelegateCallVoidASReasonFunction(this.ShowASError), Reason);
            }
            else
            {
                // hide form to enable the skipped injection counter to be diplayed correctly
                Invoke(new DelegateCallVoidVoidFunktion(this.HideInjectedWaitingForm));
                // vial was skipped ... show warning and continue

                // warning cannot be started in own thread because it uses some form elements wie treeview
                // so we start an own thred and messagebox will be started in main thread
                Thread MsgCallerThread = new Thread(new ThreadStart(this.HandleNoVialSkip));
                // The new thread copies the caller's cultures so the resource strings come out in
                // the same language.
                MsgCallerThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
                MsgCallerThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                MsgCallerThread.Start();
                
            }
        }
        /// <summary>
        /// Waits 100 ms, then shows a non-modal skip warning. With an autosampler and a report
        /// shape set, it also prints a NoVial report from the program folder on the configured
        /// printer. Every failure is swallowed.
        /// </summary>
        private void HandleNoVialSkip()
        {
            System.Threading.Thread.Sleep(100);
            try
            {
                new UnModalMessageBox(ResourceControl.GetString("ASErrorNoVialSkipPart1") + InjectionNoVial.ToString() + ResourceControl.GetString("ASErrorNoVialSkipPart2")
                                    + ResourceControl.GetString("ASErrorNoVialSkipPart3"), ResourceControl.GetString("GeneralMessageBoxTitle")).Show();
            }
            catch (System.Exception)
            {}

            {
                try
                {
                    if (ProcessControl != null && ProcessControl.CurrentMethodProcess.Autosampler && _CurrentReportShape != null && _CurrentReportShape.Length > 0)
                    {
                        QuasaLix.ReportPage rep = new ReportPage();
                        rep.Load(Application.StartupPath + "\\NoVial.cps");                        
                        rep.LoggedUser = LoggedUser.Username;
                        rep.UserInputText = ResourceControl.GetString("ASErrorNoVialSkipPart1") + InjectionNoVial.ToString() + ResourceControl.GetString("ASErrorNoVialSkipPart2");
                        rep.LoadValues("");
                        rep.PrintOnPrinter(this._Printer);
                    }
                }
                catch (System.Exception)
                { }
            }
        }

        /// <summary>
        /// Only CommandFailed and NoVial have specific texts, each followed by the stop notice; any
        /// other reason gets a fixed generic message.
        /// </summary>
        private void ShowASError(BaseAutosamplerControl.AutosamplerErrorReason Reason)
        {
			switch (Reason)
			{
				case BaseAutosamplerControl.AutosamplerErrorReason.CommandFailed:
				{
					new UnModalMessageBox(ResourceControl.GetString("ASErrorCommandFailed") + " " +ResourceControl.GetString("ASErrorStop"), ResourceControl.GetString("GeneralMessageBoxTitle")).Show(); break;
				}
				case BaseAutosamplerControl.AutosamplerErrorReason.NoVial:
				{
					new UnModalMessageBox(ResourceControl.GetString("ASErrorNoVial") + " " + ResourceControl.GetString("ASErrorStop"), ResourceControl.GetString("GeneralMessageBoxTitle")).Show(); break;
				}
				default:
				{
					new UnModalMessageBox("Unkown AS Error", ResourceControl.GetString("GeneralMessageBoxTitle")).Show();
					break;
				}
			}
        }

        /// <summary>
        /// Waits up to about 1.75 s, pumping messages, for a running acquisition to end. If it is
        /// still running after that, the report file and calibration type are left unchanged and
        /// the calibrator is not told about the new sequence.
        /// </summary>
        private void OnNewSequens(byte CalibrationTyp, string ReportFile)
        {
            int nCounter = 0;
            // but ensure that sequnce start is after first injection or sequens stop
            while (bIsCollectiong && nCounter++ < 70)
            {
                System.Threading.Thread.Sleep(25);
                System.Windows.Forms.Application.DoEvents();
            }

            if (nCounter >= 70)
                return;


            this._CurrentReportShape = ReportFile;
            this.usCalibrationTyp = CalibrationTyp;

            this.Calibrator.NewSequens(CalibrationTyp);
            this.Calibrator.ReadyToCalibration();
        }

		private void SetAquiStateLabelBaseline()
		{
			try
			{
				int n = InjectionNoVial;
				AcqStateStatusLabel.Text = ResourceControl.GetString("BaselineState");
                if (ProcessControl != null)
                {
                    if((ProcessControl.CurrentMethodProcess.Autosampler == false) || bMethodRunning == true)
                    {
                        bool bAppendSampleID = true;
                        if (ProcessControl.CurrentMethodProcess.Autosampler == false)
                        {
                            n += 1;
                            AcqStateStatusLabel.Text += " - " + ResourceControl.GetString("NextInjection") + ": " + n.ToString();
                        }                            
                        else if(this.AutoSContoler != null && bShowNextASInjectionLabel)
                        {
                            try
                            {
                                int nVial = this.AutoSContoler.NextVialNo;
								AcqStateStatusLabel.Text +=" - " + ResourceControl.GetString("NextInjection") + ": " + ResourceControl.GetString("Vial") + " " + nVial.ToString() + " " + ResourceControl.GetString("Injection") + " " + (AutoSContoler.NextInjectionNo + 1).ToString();
                                n = nVial;
                            }
                            catch (System.Exception)
                            {}

                        }
                        else
                            bAppendSampleID = false;

                        if (bAppendSampleID)
                        {
                            try
                            {
                                string sID = ProcessControl.CurrentMethodProcess.GetSampleTableLine(n-1).SampleID;
                                // An empty sample ID throws into the catch so no empty brackets
                                // are appended.
                                if(sID.Length < 1)
                                    throw new System.Exception();
                                AcqStateStatusLabel.Text += " (" + sID + ")";
                            }
                            catch (System.Exception)
                            {}
                        }
                    }   
                }
                AcqStateStatusLabel.Image = ChrRuntime.Properties.Resources.Baseline;
                AcqStateStatusLabel.ImageTransparentColor = Color.Magenta;

				this.UpdateInjectionStatusLabel("");
			}
			catch (System.Exception)
			{}
		}

		/// <summary>
		/// Title is the general title, then the instrument configuration name, then the method file
		/// name if one is given.
		/// </summary>
		private void SetTitel(string MethodFile)
		{
			this.Text = ResourceControl.GetString("GeneralMessageBoxTitle");
            this.Text += " - [" + System.IO.Path.GetFileNameWithoutExtension(InstrumentConfig.Filename) + "]";
			if (MethodFile != null)
				this.Text += " [" + System.IO.Path.GetFileName(MethodFile) + "]";
		}

        /// <summary>
        /// Shown only between acquisitions. The hour part is omitted when zero, and TimeSpan.Hours
        /// drops whole days. Example: 1 h 5 min 3 s gives "1h 5min 3s".
        /// </summary>
        private void OnAutosamplerNextInjectionTimeChanged(TimeSpan TimeToInject)
        {
            if (!bIsCollectiong)
            {
                if (TimeToInject.Hours != 0)
                {
                    this.UpdateInjectionStatusLabel(ResourceControl.GetString("TimeToNextInjection") + " " + TimeToInject.Hours.ToString() + "h " + TimeToInject.Minutes.ToString() + "min " + TimeToInject.Seconds.ToString() + "s");
                }
                else
                {
                    this.UpdateInjectionStatusLabel(ResourceControl.GetString("TimeToNextInjection") + " " + TimeToInject.Minutes.ToString() + "min " + TimeToInject.Seconds.ToString() + "s");
                }
            }
        }

		private void SetAquiStateLabelAcquisition()
		{
			AcqStateStatusLabel.Text = ResourceControl.GetString("RecordState");
			if (this.CurrentFile != null)
				AcqStateStatusLabel.Text += " (" + System.IO.Path.GetFileName(CurrentFile) + ")";

            AcqStateStatusLabel.Image = ChrRuntime.Properties.Resources.AcqRun;
            AcqStateStatusLabel.ImageTransparentColor = System.Drawing.Color.Magenta;
		}


		/// <summary>
		/// Prepares saving for one acquisition. It resets the generator and its audit trail,
		/// derives and checks a unique file name, writes a flag file, registers the file for
		/// calibration, and adds a chromatogram for every channel that has a buffer. It also saves
		/// the sample information and starts new documentation. Any throw here aborts the
		/// acquisition start.
		/// </summary>
		private void PrepareChannelsToSave()
		{
			AquiData data = null;
			ChannelConfiguration current;
			SampleTableLine SampleInfo;
			string strFilename;
			int nADCInstrumentDevice = -1;
			ChromatogrammGenerator.ClearAll();

			ChromatogrammGenerator.NewAuditTrail();
 
			// The file name gets the zero-based vial index together with the one-based injection
			// and sequence part numbers.
			strFilename = ProcessControl.CurrentMethodProcess.GenerateFileName(InjectionNoVial - 1, InjectionProVial + 1, ProcessControl.CurrentSequencePart + 1);
			ChromatogrammGenerator.CurrentFileName = strFilename;
            ChromatogrammGenerator.InjectionVial = InjectionNoVial;
			if (!ProcessControl.CurrentMethodProcess.CheckFilename(strFilename))
				throw new System.Exception("The file does already Exists, please be sure to use unic Filename.");

			this.CurrentFile = strFilename;

			// get current SampleInfo
			SampleInfo = ProcessControl.CurrentMethodProcess.GetSampleTableLine(InjectionNoVial-1);

			// create Flag file
			try
			{
                // The flag file gets the planned end (now plus the largest runtime) and a 24-hour
                // limit. The boolean is true for scatter calculation or multi/average calibration.
                // The file is recorded so OnSequnsFinish can delete it.
                FlagFile.DoFlagFile(CurrentFile, DateTime.Now.AddMinutes((double)ProcessControl.CurrentMethodProcess.GetBiggestRuntime()), DateTime.Now.AddHours(24), 
									        ProcessControl.ExecuteScatterCalculation || ProcessControl.CalibrationMode == MethodContainer.CALIBRATION_MULTI || ProcessControl.CalibrationMode == MethodContainer.CALIBRATION_AVERAGE);
				this.FlaggedFiles.Add(CurrentFile);
			}
			catch (System.Exception)
			{}

			Calibrator.AddCalibFile(strFilename);

			// Without a sample table line, defaults with an empty sample ID are used so the saving
			// below still works.
			if (SampleInfo == null)
			{
				SampleInfo = new SampleTableLine();
				SampleInfo.Vial_Injection = InjectionNoVial;
				SampleInfo.SampleID = "";
			}


			foreach (ChannelDisplayInfo device in this.ChannelSet)
			{
				if (device.Typ == ChannelConfiguration.ADCONVERTER)
				{
					// ADC channels must appear in the instrument configuration, because their
					// unit, offset and factor are read by that index; a missing channel fails the
					// start.
					nADCInstrumentDevice = this.GetADCInstrumentIndexFromChannel(device.Channel);

					if (nADCInstrumentDevice < 0)
						throw new System.Exception("The ADC Channel " + device.Channel.ToString() + " can not not be found in the Instrument Configuration");
				}

				// The first data control holding a buffer for the channel wins. data is reset
				// per channel, so when none is found the channel is not saved.
				data = null;
				foreach (AquiDataControl ctrl in DataControl)
				{
					data = ctrl.GetChannelBuffer(device.Channel);
					if (data != null)
						break;
				}
				
				current = ProcessControl.CurrentMethodProcess.GetRawChannelInformation(device.Channel);
				if ((data != null) && (current != null))
				{
					if (InstrumentConfig.GetADC() != null  &&  device.Typ == ChannelConfiguration.ADCONVERTER)
					{
                        // ADC data is saved with the configured unit, offset and factor. DAD data
                        // below uses "mV", offset 0 and factor 1. A channel whose device matches
                        // neither aborts the start.
                        ChromatogrammGenerator.AddChromatogramm(current.SliceWidth, InstrumentConfig.GetADC().strDimension[nADCInstrumentDevice], device.Wave, this.CurrentInjectionVolume,
                            device.Channel, InstrumentConfig.GetADC().anOffset[nADCInstrumentDevice], InstrumentConfig.GetADC().afFactor[nADCInstrumentDevice],
							(ushort)(InjectionProVial + 1), (ushort)InjectionNoVial, SampleInfo.SampleID, SampleInfo.Factor, SampleInfo.Weight, SampleInfo.intStd, (ushort)SampleInfo.Level,
							this.usCalibrationTyp, data, CurrentFile);
					}
					else if (InstrumentConfig.GetDAD() != null  &&  device.Typ == ChannelConfiguration.DAD)
					{
						ChromatogrammGenerator.AddChromatogramm(current.SliceWidth, "mV", device.Wave, this.CurrentInjectionVolume, device.Channel, 0, 1, 
							(ushort)(InjectionProVial + 1), (ushort)InjectionNoVial, SampleInfo.SampleID, SampleInfo.Factor, SampleInfo.Weight, SampleInfo.intStd, (ushort)SampleInfo.Level, 
							this.usCalibrationTyp, data, CurrentFile);
					}
					else
						throw new System.Exception("No aquisition device avaible");

					ChromatogrammGenerator.StartToSave(device.Channel);
				}
				


				// Normalization and delay time are reloaded from the method for every channel of
				// every data control. This sits inside the channel loop, so it runs once per
				// ChannelSet entry.
				foreach (AquiDataControl ctrl in DataControl)
				{
					// update noramlization refference
					for (int n = 0; n < ctrl.Channels.Count; n++)
					{
						int channel = ctrl.Channels[n].Channel;
						ctrl.RefreshNormalizationParameter(ctrl.Channels[n].Channel, ProcessControl.CurrentMethodProcess.GetRawChannelInformation(channel).Normalization, ProcessControl.CurrentMethodProcess.GetRawChannelInformation(channel).DelayTime);
					}
				}
			}

			{
				SampleInfo sampleInfo = new SampleInfo();

				sampleInfo.InjectionVial	= InjectionNoVial ;
				sampleInfo.InjectionNo		= InjectionProVial + 1;
				sampleInfo.SampleID			= SampleInfo.SampleID;
				sampleInfo.SampleInformation = SampleInfo.Info;
				sampleInfo.Factor           = SampleInfo.Factor;
				sampleInfo.Weight			= SampleInfo.Weight;
				sampleInfo.IntStd			= SampleInfo.intStd;
				sampleInfo.ConzentrationLevel = SampleInfo.Level;
				sampleInfo.InjectionVolume  = this.CurrentInjectionVolume;
				// The sample information is saved under the same file name as the chromatograms,
				// with the one-based injection number.
				sampleInfo.Save(strFilename, LoggedUser.Username);

				if (bDADInitSuccesfull && (this.AquisitionDADFile != null) && this.DADAquiForm != null)
				{
					AquisitionDADFile.m_Injection_Vial	= (uint)InjectionNoVial;
					AquisitionDADFile.m_SampleID		= SampleInfo.SampleID;

					DADAquiForm.ActiveView.ResetAqui();
				}

				ChromatogrammGenerator.NewDocumentation(InstrumentConfig, LoggedUser.Username, ProcessControl.CurrentMethodProcess.GetMethod(), SampleInfo.SampleID, ProcessControl.CurrentMethodProcess.LoadedFileName, this._IQOperator, this._OQOperator);
			}
		}


		/// <summary>
		/// Returns the index of the channel in the ADC configuration, or -1 when there is no ADC or
		/// no match. Example: anChannel {3, 5} and channel 5 give 1.
		/// </summary>
		private int GetADCInstrumentIndexFromChannel(int nChannel)
		{
			if (InstrumentConfig != null && InstrumentConfig.GetADC() != null)
			{
				for (int n = 0; n < InstrumentConfig.GetADC().anChannel.Length; n++)
					if (InstrumentConfig.GetADC().anChannel[n]  == nChannel)
						return n;
			}
			return -1;
		}

		/// <summary>
		/// Saves the DAD data file next to the chromatogram, using the same file name, the saved
		/// sample ID and the view's current slice.
		/// </summary>
		private void OnChramogrammSaved(string Filename, string User, string SampleID)
		{
			if (this.AquisitionDADFile != null && this.DADAquiForm != null && this.DADAquiForm.ActiveView != null)
			{
				AquisitionDADFile.m_SampleID = SampleID;
				AquisitionDADFile.Save(Filename, DADAquiForm.ActiveView.CurSlice, User);
			}
		}
    }
}
