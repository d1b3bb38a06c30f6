/*
 * Runs the rows of the method's autosampler table on an autosampler device. StartRun picks the
 * first row, and ProceedNextLine moves to each used row and programs the device on a new thread
 * through SetASTask. Device replies arrive in OnCommandRecieved: a successful start or ready
 * begins a 500 ms status poll, an INJECTED status schedules the next injection after the row's run
 * time, and NO_VIAL stops or skips the vial. The 1 s InjectionTimer reports the remaining time and
 * calls NextInjection when it is due, which steps the injection, then the vial, then the row.
 * Timer and worker threads share the counters and flags.
 */
#region using

using System;
using System.Timers;
using System.Threading;
using ChrRuntime.Properties;
using ChrRuntime.DeviceControl;
#endregion

namespace ChrRuntime
{
    public class AutosamplerControler : BaseAutosamplerControl
    {
        /// <summary>
        /// True from an INJECTED status until NextInjection reports success; only while it is true
        /// does the InjectionTimer callback act.
        /// </summary>
        private bool bIsInjectedTimerValid;		// !=0: CounterExpired (InjectedPoller nicht mehr benötigt)
        private bool bError;			// !=0: Error protocol mode
        /// <summary>
        /// Set by StartRun and cleared by StopRun and StopAutosampler; while it is false
        /// NextInjection advances nothing and the status poll is not started.
        /// </summary>
        private bool bStarted;			// Stop AutoS.Sequenz
        /// <summary>
        /// Set when ProceedNextLine runs out of rows, and read through IsFinisch.
        /// </summary>
        private bool bFinisch;
        /// <summary>
        /// While true, SetASTask programs the start vial and start injection given to StartRun
        /// instead of the row's first vial; it is cleared after the first successful programming.
        /// </summary>
        private bool bFirstStart=true;
        private int nStartVial=0;
        private int nStartInjection = 0;

        /// <summary>
        /// After ProceedNextLine this is the 1-based row number, so every table access uses
        /// nCurrentASLine - 1; StartRun briefly stores the 0-based index of the row to start.
        /// </summary>
        private int nCurrentASLine;	// Current autosampler table line number
        private int nCurrentVial;		// Current vial number
        private int nCurrentInj;		// Current injection number
        private float fCurrentProgrammedVolume;	// Volume that was recently programmed in autosampler

        private DeviceControl.DeviceControl HPLC;
        private MethodProcess MethodControler;
        private MainForm Creater;

        private System.Timers.Timer InjectedPoller;	// PollTimer when Autosampler idle
        private System.Timers.Timer InjectionTimer;	// Time to next injection
        /// <summary>
        /// Before the first INJECTED status this holds DateTime's default value.
        /// </summary>
        private DateTime StartInjection;     			// Time of the next injection

        private TimeSpan ZeroSpan = new TimeSpan(0L);

        /** <summary>Holds the busyflag for the InjectionPoller event.</summary>*/
        private bool bInjectionBusyFlag = false;
        /** <summary>Holds the busyflag for the NextInjectionPoller event.</summary>*/
        private bool bNextInjectionBusyFlag = false;

        //Set First Vial Nr begin, set last vial number, set leading time, set volume, program inj. param., start autosampler,

        public AutosamplerControler(MethodProcess MethodControler, MainForm m, DeviceControl.DeviceControl HPLC)
        {
            this.HPLC = HPLC;
            this.MethodControler = MethodControler;
            Creater = m;
            HPLC.OnError += new DeviceControl.BaseDevice.Error(OnError);
            HPLC.OnCommandRecieved += new DeviceControl.BaseDevice.CommandRecieved(OnCommandRecieved);
            // Both timers stay stopped until device replies start them: the poller on a successful
            // start or ready, the injection timer on an INJECTED status.
            InjectedPoller = new System.Timers.Timer(500);
            InjectedPoller.Elapsed += new ElapsedEventHandler(InjctedAsker);
            InjectedPoller.Stop();
            InjectionTimer = new System.Timers.Timer(1000);
            InjectionTimer.Elapsed += new ElapsedEventHandler(NextInjectionTimer);
            InjectionTimer.Stop();
            bIsInjectedTimerValid = false;
        }

        private void InjctedAsker(object sender, ElapsedEventArgs e)
        {
            // The flag is set while the body runs, so a call that sees it set does nothing; it is
            // cleared again before any exception is rethrown.
            if (!bInjectionBusyFlag)
            {
                try
                {
                    bInjectionBusyFlag = true;
                    // A status request is sent only when at most one AUTOSSTATUS command is
                    // already counted for the device, so the 500 ms ticks don't pile up requests.
                    if ((HPLC.AutosamplerDevice != null) && (HPLC.AutosamplerDevice.CountCommands(BaseDevice.CommandTyp.AUTOSSTATUS) <= 1))
                        HPLC.GetAutosamplerStatus();
                    bInjectionBusyFlag = false;
                }
                catch
                {
                    bInjectionBusyFlag = false;
                    throw;
                };
            }
        }

        private void NextInjectionTimer(object sender, ElapsedEventArgs e)
        {

            if (!bNextInjectionBusyFlag)
            {
                try
                {
                    bNextInjectionBusyFlag = true;
                    if (bIsInjectedTimerValid == true)
                    {
                        // The reported remaining time is clamped to zero once the injection time
                        // has passed.
                        if (this.OnTimeToInjectionChanged != null)
                            this.OnTimeToInjectionChanged(TimeToNextInjection < ZeroSpan ? ZeroSpan : TimeToNextInjection);
                        // NextInjection returns false while a run is still being collected, so the
                        // flag stays set and the check repeats on the next 1 s tick; any other
                        // return clears the flag until the next INJECTED status.
                        if ((StartInjection <= e.SignalTime) && NextInjection())
                            bIsInjectedTimerValid = false;
                    }
                    bNextInjectionBusyFlag = false;
                }
                catch
                {
                    bNextInjectionBusyFlag = false;
                    throw;
                }
            }
        }

        public override void  StartRun(int nStartASLine, int nStartASVial, int nStartASInjection)
        {
            bFinisch = false;
            bError = false;
            bStarted = true;
            // Stores the 0-based row index here, which ProceedNextLine checks and raises to the
            // 1-based row number. Example: StartRun(1, 5, 1) checks row 0, sets the line to 1, and
            // starts at vial 5 with injection index 0.
            nCurrentASLine = nStartASLine - 1;
            nStartVial = nStartASVial;
            nStartInjection = nStartASInjection-1;
            bFirstStart = true;
            ProceedNextLine();
        }

        public void StopRun()
        {
            bStarted = false;
        }

        // Next injection
        // Control might be called from running timer
        public bool NextInjection()
        {
            // bOK becomes true only when the device must inject again within the same row; a row
            // change leaves it false because SetASTask sends the injection for the new row.
            bool bOK = false;

            // Rennt gerade ein Lauf, dann diese Injektion überspringen
            if (Creater.IsCollecting)
                return false;

			if ( bStarted && !bError)
			{
				// Example with Injections = 2: from injection 0 the counter becomes 1 and the same
				// vial is injected again; from 1 it becomes 2, resets to 0 and the vial advances.
				if( (++nCurrentInj) >= MethodControler.GetMethod().AutosamplerTable[nCurrentASLine-1].Injections )
				{			// InjLoop abgelaufen, nächste Vial
					nCurrentInj = 0;
					nCurrentVial++;
					// Past the row's last vial the next row is started, and no injection is sent
					// here.
					if( nCurrentVial > MethodControler.GetMethod().AutosamplerTable[nCurrentASLine-1].LastVial )
					    // Current MethodProcess LINE done, proceed with next one
						// ProceedNextLine() sets Autosampler for the next line and calls AutoSamplerStart
						ProceedNextLine();
					else
						// Autosampler is already set for the next vial. 
						bOK = true;
				}
				else		// Next Injloop in der Vial
					bOK = true;
			}


            if (bOK)
            {
                HPLC.AutosamplerReady();   //{wait & } check for READY
                HPLC.AutosamplerInjection();   // start injection
                if (OWaitForInjection != null)
                    OWaitForInjection(nCurrentVial, nCurrentInj, nCurrentASLine, fCurrentProgrammedVolume);
            }

            // Every path except the collecting check returns true, even when bStarted is false or
            // bError is set.
            return true;
        }

        private void SetASTask()
        {
            try
            {
                int nLast;
                int nFirst;

                // Only the first programming after StartRun uses the chosen start vial; later rows
                // and skipped vials read FirstVial from the table.
                if (!bFirstStart)
                    nFirst = MethodControler.GetMethod().AutosamplerTable[nCurrentASLine - 1].FirstVial;
                else
                    nFirst = nStartVial;

                if (!HPLC.SetAutosamplerVial(nFirst))
                    throw new Exception("No Autosampler available");

                // The last vial is never below the first: FirstVial 5 with LastVial 3 programs 5
                // as the last vial.
                nLast = Math.Max(nFirst, MethodControler.GetMethod().AutosamplerTable[nCurrentASLine - 1].LastVial);
                if (!HPLC.SetAutosamplerLast(nLast))
                    throw new Exception("No Autosampler available");

                // The device is given the repetitions after the first injection, so 3 injections
                // per vial are sent as 2.
                if (!HPLC.SetAutosamplerRepeat(MethodControler.GetMethod().AutosamplerTable[nCurrentASLine - 1].Injections - 1))
                    throw new Exception("No Autosampler available");

                fCurrentProgrammedVolume = MethodControler.GetMethod().AutosamplerTable[nCurrentASLine - 1].Volume;
                if (!HPLC.SetAutosamplerVolume(fCurrentProgrammedVolume))
                    throw new Exception("No Autosampler available");

                if (!HPLC.SetAutosamplerTime(10))
                    throw new Exception("No Autosampler avaible");

                if (!HPLC.AutosamplerProg())
                    throw new Exception("No Autosampler available");

                Thread.Sleep(2000);

                if (!HPLC.AutosamplerStart())
                    throw new Exception("No Autosampler available");

                if (!HPLC.AutosamplerInjection())
                    throw new Exception("No Autosampler available");

                // The counters change only if no command error was reported in the meantime; after
                // an error they keep their old values.
                if (!bError)
                {
                    nCurrentVial = nFirst;
                    if (!bFirstStart)
                        nCurrentInj = 0;
                    else
                        nCurrentInj = nStartInjection;
                    bFirstStart = false;
                }
            }
            catch (Exception)
            {
                // A false device reply or any other exception above ends up here and is reported
                // as NoAutosamplerAvailable, and no further programming step is sent.
                if (this.OnErrorStop != null)
                    this.OnErrorStop(AutosamplerErrorReason.NoAutosamplerAvailable);
            }
        }

        private void ProceedNextLine()
        {
            // The sequence continues only while the next row exists and is marked used; the first
            // unused row ends it, even if later rows are used.
            if (nCurrentASLine < MethodControler.GetMethod().AutosamplerTable.Count
                && MethodControler.GetMethod().AutosamplerTable[nCurrentASLine].IsLineUsed)
            {
                nCurrentASLine++;
                // OnSequnsFinish here marks the end of the previous row, so it is skipped when the
                // new row number is 1.
                if (this.OnSequnsFinish != null && nCurrentASLine > 1)
                this.OnSequnsFinish();
                if (this.OnNewSequens != null)
                    this.OnNewSequens(MethodControler.GetMethod().AutosamplerTable[nCurrentASLine-1].Calibration, MethodControler.GetMethod().AutosamplerTable[nCurrentASLine-1].ReportFile);
                // Programming includes a 2 s wait, so it runs on its own thread and the caller,
                // which may be a timer callback, returns at once.
                new Thread(new ThreadStart(SetASTask)).Start();
                
            }
            else
            {
                // Finishing raises OnSequnsFinish for the last row, then OnAutosamplerFinisch.
                bFinisch = true;
                if (this.OnSequnsFinish != null)
                    this.OnSequnsFinish();
                if (this.OnAutosamplerFinisch != null)
                    this.OnAutosamplerFinisch();
            }
        }
        
        private void OnError(Object ErrData, DeviceControl.BaseDevice.ErrorCode c)
        {
            bool bHit = false;
            // A failure counts as an autosampler error when the failed command is one of the
            // autosampler command types below or the code is CustomAutosamplerError; other device
            // errors are ignored here.
            if ((ErrData is BaseDevice.CommandTyp))
            {
                if (((BaseDevice.CommandTyp)ErrData == BaseDevice.CommandTyp.AUTOSID)
                    || ((BaseDevice.CommandTyp)ErrData == BaseDevice.CommandTyp.AUTOSINJECT)
                    || ((BaseDevice.CommandTyp)ErrData == BaseDevice.CommandTyp.AUTOSINJECTION)
                    || ((BaseDevice.CommandTyp)ErrData == BaseDevice.CommandTyp.AUTOSLAST)
                    || ((BaseDevice.CommandTyp)ErrData == BaseDevice.CommandTyp.AUTOSLOOP)
                    || ((BaseDevice.CommandTyp)ErrData == BaseDevice.CommandTyp.AUTOSPROG)
                    || ((BaseDevice.CommandTyp)ErrData == BaseDevice.CommandTyp.AUTOSREADY)
                    || ((BaseDevice.CommandTyp)ErrData == BaseDevice.CommandTyp.AUTOSREP)
                    || ((BaseDevice.CommandTyp)ErrData == BaseDevice.CommandTyp.AUTOSSTART)
                    || ((BaseDevice.CommandTyp)ErrData == BaseDevice.CommandTyp.AUTOSSTOP)
                    || ((BaseDevice.CommandTyp)ErrData == BaseDevice.CommandTyp.AUTOSTIME)
                    || ((BaseDevice.CommandTyp)ErrData == BaseDevice.CommandTyp.AUTOSVIAL)
                    || ((BaseDevice.CommandTyp)ErrData == BaseDevice.CommandTyp.AUTOSVOLUME))
                {
                    bHit = true;
                }
            }
            
            if (bHit || (c == DeviceControl.BaseDevice.ErrorCode.CustomAutosamplerError))
            {
                // bError stops NextInjection from stepping and SetASTask from updating counters
                // until StartRun clears it.
                bError = true;
                if (this.OnErrorStop != null)
                    this.OnErrorStop(AutosamplerErrorReason.CommandFailed);
            }
        }
        
        private void StartInjectionPoller()
        {
            // The poll starts two seconds after the device confirms start or ready, and only if
            // the run has not been stopped meanwhile.
            Thread.Sleep(2000);
            if (bStarted)
                InjectedPoller.Start();
        }

        private void OnCommandRecieved(ChrRuntime.DeviceControl.BaseDevice.CommandTyp typ, Object CommandData)
        {
            // Replies without data are ignored; otherwise the data is cast to a status type
            // according to the command type.
            if (CommandData == null)
                return;
            if ((typ == DeviceControl.BaseDevice.CommandTyp.AUTOSSTART) || (typ == DeviceControl.BaseDevice.CommandTyp.AUTOSREADY))
            {
                if ((DeviceControl.BaseDevice.CommandStatus)CommandData == DeviceControl.BaseDevice.CommandStatus.OK)
                {
                    if (this.OWaitForInjection != null)
                        this.OWaitForInjection(nCurrentVial, nCurrentInj, nCurrentASLine, fCurrentProgrammedVolume);
                    // The two-second wait happens on a separate thread, so the reply handler is
                    // not held up.
                    new Thread(new ThreadStart(StartInjectionPoller)).Start();
                }
            }
            if (typ == BaseDevice.CommandTyp.AUTOSSTATUS)
            {
                if (((BaseDevice.AutosamplerStatusAnwser)CommandData).Status == BaseDevice.AutosamplerStatusAnwser.AutosamplerStatus.INJECTED)
                {
                    InjectedPoller.Stop();
                    HPLC.FilterCommandProgression(DeviceControl.BaseDevice.DeviceTyp.Autosampler, DeviceControl.BaseDevice.CommandTyp.AUTOSSTATUS);
                    // Example: a RunTime of 12.5 sets the next injection 12 minutes 30 seconds
                    // after this status.
                    StartInjection = DateTime.Now.AddMinutes(MethodControler.GetMethod().AutosamplerTable[nCurrentASLine-1].RunTime);
                    InjectionTimer.Start();
                    bIsInjectedTimerValid = true;

                    if (this.OnInjected != null)
                        this.OnInjected();
                }
                else if (((BaseDevice.AutosamplerStatusAnwser)CommandData).Status == BaseDevice.AutosamplerStatusAnwser.AutosamplerStatus.NO_VIAL)
                {
                    InjectedPoller.Stop();
                    HPLC.FilterCommandProgression(DeviceControl.BaseDevice.DeviceTyp.Autosampler, DeviceControl.BaseDevice.CommandTyp.AUTOSSTATUS);
                    // Without a sampler configuration the poll stays stopped and nothing further
                    // happens for this vial.
                    if (HPLC.Configuration.GetSampler() != null)
                    {
                        if (HPLC.Configuration.GetSampler().NoVialCare == SolbeVo.Configuration.ConfigurationSampler.NoVialHandling.StopMethod)
                        {
                            if (this.OnErrorStop != null)
                                this.OnErrorStop(AutosamplerErrorReason.NoVial);
                        }
                        else
                        {
                            if (this.OnErrorStop != null)
                                this.OnErrorStop(AutosamplerErrorReason.SkipVial);
                            // SkipVial stops the device and reprograms it, so it runs on its own
                            // thread.
                            new Thread(new ThreadStart(SkipVial)).Start();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Moves to the next vial of the current row, or to the next row after the last vial; e.g.
        /// at vial 4 with LastVial 6 the row is reprogrammed from vial 5.
        /// </summary>
        private void SkipVial()
        {
            HPLC.AutosamplerStop();
            nCurrentVial++;
            if (nCurrentVial > MethodControler.GetMethod().AutosamplerTable[nCurrentASLine - 1].LastVial)
            {
                ProceedNextLine();
                return;
            }
            int nOldAnf = MethodControler.GetMethod().AutosamplerTable[nCurrentASLine - 1].FirstVial;
            // SetASTask reads the first vial from the table, so the row's FirstVial is set to the
            // current vial for that call and restored afterwards; the shared table row stays
            // changed while SetASTask runs.
            MethodControler.GetMethod().AutosamplerTable[nCurrentASLine-1].FirstVial = nCurrentVial;
            SetASTask();
            MethodControler.GetMethod().AutosamplerTable[nCurrentASLine - 1].FirstVial = nOldAnf;
        }


        public override TimeSpan TimeToNextInjection
        {
            get
            {
                // The value turns negative once the injection time has passed, and
                // NextInjectionTimer clamps it before reporting it.
                return StartInjection.Subtract(DateTime.Now);
            }
        }

        public override bool IsFinisch
        {
            get
            {
                return bFinisch;
            }
        }

        public override float CurrentVialRuntime
        {
            get
            {
                // Run time of the current row in minutes, the unit used to schedule the next
                // injection.
                return MethodControler.GetMethod().AutosamplerTable[nCurrentASLine-1].RunTime;
            }
        }

        public override int NextVialNo
        {
            get
            {
                // At the last vial of a line this reads the next table row; on the last line that
                // row does not exist and the current vial is returned.
                if ((nCurrentInj+1) >= MethodControler.GetMethod().AutosamplerTable[nCurrentASLine - 1].Injections)
                {
                    // Next Vial
                    if (nCurrentVial+1 > MethodControler.GetMethod().AutosamplerTable[nCurrentASLine - 1].LastVial)
                        return nCurrentASLine < MethodControler.GetMethod().AutosamplerTable.Count
                            ? MethodControler.GetMethod().AutosamplerTable[nCurrentASLine].FirstVial
                            : nCurrentVial;
                    else
                        return nCurrentVial+1;
                }
                else
                    // Same Vial
                    return nCurrentVial;
            }
        }

        public override int NextInjectionNo
        {
            get 
            {
                // Example with Injections = 3: at injection index 2 the next index is 0, and at
                // index 1 it is 2.
                if ((nCurrentInj + 1) >= MethodControler.GetMethod().AutosamplerTable[nCurrentASLine - 1].Injections)
                    return 0; // Nächste Injektion ist die erste
                else
                    return nCurrentInj+1;
            }
        }

        public override event AutosamplerFinisch OnAutosamplerFinisch;

        public override event WaitForInjection OWaitForInjection;

        public override event Injected OnInjected;

        public override event ErrorStop OnErrorStop;

        public override event TimeToInjectionChanged OnTimeToInjectionChanged;

        public override event NewSequens OnNewSequens;

        public override event SequnsFinish OnSequnsFinish;

        public override void StopAutosampler()
        {
            // Removing a new delegate instance works because delegates compare equal by target and
            // method.
            HPLC.OnError -= new DeviceControl.BaseDevice.Error(OnError);
            HPLC.OnCommandRecieved -= new DeviceControl.BaseDevice.CommandRecieved(OnCommandRecieved);
            HPLC.AutosamplerStop();
            InjectedPoller.Stop();
            InjectionTimer.Stop();
            // Disposed timers cannot be started again, so the object is not restarted after this
            // call.
            InjectedPoller.Dispose();
            InjectionTimer.Dispose();
            bStarted = false;
        }
    }
}
