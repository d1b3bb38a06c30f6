/*
 * Loads a chromatography method file into a MethodContainer and runs its LC timetable against the
 * HPLC device. LoadMethod arms the object and calls InitMethod, which sends the pump gradient
 * points to the device and runs every command whose time is zero. StartMethod records the start
 * time and starts a 100 ms polling timer. On each tick, OnProcessNextLCCommand runs the next
 * command once its minute offset has passed. A FileSystemWatcher flags edits to the file;
 * ActualizeMethod reloads and checks them into a pending copy, and UpdateMethodIsNessesary swaps
 * that copy in. The remaining members read channel, runtime and sample data from the loaded method
 * and build result file names.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;
using RALRONEX;
using ChrRuntime.DeviceControl;
using SolbeVo.Method;
using System.Timers;
using System.IO;
using EvtaVan;
using SolbeVo;
using System.Runtime.CompilerServices;


namespace ChrRuntime
{

    /// <summary>
    /// The two System.Timers timers and the FileSystemWatcher raise their events on thread-pool
    /// threads. Command execution, the equilibration stop and change notification therefore run off
    /// the UI thread. Of these handlers, only OnProcessNextLCCommand is marked Synchronized.
    /// </summary>
    public class MethodProcess
    {
        /// <summary>
        /// The handler receives the index in LCPrud of the command being executed. StartMethod also
        /// raises it with the index of the last time-zero command, which is -1 when there is none.
        /// </summary>
        public delegate void ProcessingTimeTable(int nLineNo);
        /// <summary>
        /// When raised from ProcessNextLCCommand on the timer path, handlers run on a timer thread,
        /// not the UI thread.
        /// </summary>
        public event ProcessingTimeTable OnProcessingTimeTable;

        public delegate void MethodActualized();
        /// <summary>
        /// Raised by UpdateMethodIsNessesary only after the pending method has replaced the running
        /// one.
        /// </summary>
        public event MethodActualized OnMethodActualized;
        #region Nested Classes

        /// <summary>
        /// One method-extension record read from the method file: the raw bytes and the affiliation
        /// value that FileIOWrapped.LoadCStarData fills in by reference.
        /// </summary>
        public class MethodExtentionStore
        {
            public byte[] Data;
            public int nAffiliation;

            public MethodExtentionStore(byte[] d, int nAff)
            {
                this.Data = d;
                this.nAffiliation = nAff;
            }
        }

        /// <summary>
        /// Thrown by GetUsedSliceWitdh when every channel in the method has type NOTHING.
        /// </summary>
        public class NoChannelUsedException : Exception
        {
            public NoChannelUsedException() { }
        }



        /// <summary>
        /// Pairs a 1-based channel number with that channel's configuration, as built by
        /// GetUsedChannelInformation.
        /// </summary>
        public class ChannelSettings
        {
            public int ChannelNumber;
            public ChannelConfiguration ChannelInformation;

            public ChannelSettings(int Channel, ChannelConfiguration Config)
            {
                ChannelNumber = Channel;
                ChannelInformation = Config;
            }
        }

        #endregion Nested Classes

        

        #region private Members

        private DateTime MethodStart;   // netime where the method was started
        private DateTime NextCommandTime;   // Time when the next LC command should be running

        /// <summary>
        /// True only after a successful LoadMethod. StartMethod, StopMethod,
        /// UpdateMethodIsNessesary and GenerateFileName do nothing, or return false or null, while
        /// it is false.
        /// </summary>
        bool IsMethodArmed;
        MethodContainer Method;
        /// <summary>
        /// Pending replacement set by a successful ActualizeMethod, consumed by
        /// UpdateMethodIsNessesary and cleared by LoadMethod.
        /// </summary>
        MethodContainer ToUpdateMethod;
        /// <summary>
        /// Polls every 100 ms and does not fire at exact command times, so each timed command runs
        /// up to about one interval after its due time.
        /// </summary>
        System.Timers.Timer LCPrucedureTimer;             
        
        /// <summary>
        /// Timer wich stops the pump after a given periode
        /// </summary>
        System.Timers.Timer EqualibrationStopTimer;

        /// <summary>
        /// Time at which the equilibration ends.
        /// </summary>
        DateTime _EqualibrationElapsedTime=DateTime.MinValue;

        int NextLCCommand;          // Number of the next command in the command table

        DeviceControl.DeviceControl HPLCDevice;
        string MethodFilename;


        private ConfigFileReader ConfigInformation;

        private RuntimePlugInControler _PlugInControler;

        private FileSystemWatcher _MethodFileWatcher;
        /// <summary>
        /// Set by the file watcher and cleared by a successful load or a successful
        /// ActualizeMethod.
        /// </summary>
        private bool _MethodChanged;

        private MainForm _Owner;
        private ChromUser _LoggedUser;
        private List<MethodExtentionStore> _MethodExtensionStorage;

        /// <summary>
        /// Set to ASLine - 1 by GenerateFileName and reset to -1 by LoadMethod.
        /// </summary>
        private int _nCurrentASLine;
        private string _ChromatogrammDirectory;

        /// <summary>
        /// Set by ActualizeMethod when any pump timetable entry (types 2 to 5) differs between the
        /// old and new method. It makes UpdateMethodIsNessesary re-run InitMethod.
        /// </summary>
        private bool _bTimeTablePumpChanged;
        #endregion private Members

        #region Constructors

        /// <summary>
        /// Creates an empty MethodContainer so getters have an object to read before any load. The
        /// timers are created stopped.
        /// </summary>
        public MethodProcess(ChrRuntime.DeviceControl.DeviceControl HPLC, ConfigFileReader Config, RuntimePlugInControler PlugInControler,MainForm Owner, ChromUser User)
        {
            this.Method = new MethodContainer();
            ToUpdateMethod=null;
            this._PlugInControler = PlugInControler;
            this._Owner = Owner;
            this._LoggedUser = User;

            // The watcher gets no Path here; it raises events only after
            // StartWatchMethodForChanged points it at a loaded file. It reacts only to last-write
            // changes.
            _MethodFileWatcher=new FileSystemWatcher();
            _MethodFileWatcher.Changed += new FileSystemEventHandler(OnMethodChanged);
            _MethodFileWatcher.NotifyFilter =NotifyFilters.LastWrite;
            IsMethodArmed = false;
            _MethodChanged = false;
            _nCurrentASLine = -1;

            _bTimeTablePumpChanged = false;

            // The LC command timer polls every 100 ms.
            this.LCPrucedureTimer = new System.Timers.Timer(100);
            this.LCPrucedureTimer.Elapsed += new System.Timers.ElapsedEventHandler(this.OnProcessNextLCCommand);

            // The equilibration check runs once per second; the deadline itself is held in
            // _EqualibrationElapsedTime.
            EqualibrationStopTimer = new System.Timers.Timer(1000);
            _EqualibrationElapsedTime = DateTime.MinValue;
            EqualibrationStopTimer.Elapsed += new ElapsedEventHandler(OnEqualibrationStop);

            this.HPLCDevice = HPLC;
            this.ConfigInformation = Config;
        }

        #endregion Constructors

        #region Public Methodes

        /// <summary>
        /// load a given method
        /// </summary>
        /// <param name="ChromatogrammDirectory">Directory where the chromatogramm should be saved</param>
        /// <param name="MethodFileName">The path to the methodfile</param>
        /// <returns>1: cannot load method file</returns>
        public int LoadMethod(string ChromatogrammDirectory, string MethodFileName)
        {
            // The pending update is cleared and the object disarmed first, so a failed load leaves
            // it disarmed rather than running the earlier method.
            ToUpdateMethod = null;
            IsMethodArmed = false;

            _nCurrentASLine = -1;
            _ChromatogrammDirectory = ChromatogrammDirectory;
            // ChromatogrammDirectory must not be null, because EndsWith is called on it. The
            // stored value always ends in a backslash.
            if (_ChromatogrammDirectory.EndsWith("\\") == false)
            {
                _ChromatogrammDirectory += "\\";
            }

            int ret;

            // A null file name skips loading entirely; IsMethodArmed stays false and the method
            // returns 1.
            if (MethodFileName != null)
            {
                //load method file
                ret = this.Method.Load(MethodFileName);

                if (ret == 0)
                {  // MethodFile was successfully loaded
                    _MethodChanged = false;
                    // MethodFilename must be assigned before StartWatchMethodForChanged, which
                    // derives the watched directory and filter from it. InitMethod also runs here,
                    // so the pump receives its timetable and the time-zero commands execute at
                    // load time, not only at start.
                    LoadMethodExtentionData(MethodFileName);
                    IsMethodArmed = true;
                    MethodFilename = MethodFileName;
                    this.InitMethod();
                    StartWatchMethodForChanged();
                }
                else
                {   // MethodFile can not be loaded
                    IsMethodArmed = false;  //method-file-load was not successful; no method-file will be used
                }
            }


            if (IsMethodArmed == false)
            {
                return 1;       // Method-file could not be loaded; no method-file will be used
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Gets the list of conflict which are in the method and need to be resolved
        /// @ if conflict.Level == Warning -> conflict.Param1 and conflict.Pararm2 are the vial numbers (start with 0) 
        /// @ if conflict.Level == Warning && conflict.Condlict == SampleIdRangeForName -> conflict.Param1 is the first vial, conflict.Param2 is the last wiål in the range
        /// </summary>
        /// <param name="m"></param>
        /// <returns></returns>
        public static  List<SequenceConflictedForm.MethodConflict> GetMethodConflicts(MethodContainer m,string MethodFileName)
        {
            // Static, so it can check a container that is not loaded into the runtime. An empty
            // list means nothing was found.
            List<SequenceConflictedForm.MethodConflict> Conflicts = new List<SequenceConflictedForm.MethodConflict>();
            // With none of the per-run name parts (auto increment, sample ID, time, autosampler
            // line) enabled, consecutive results built by GenerateFileNameIntern would get the
            // same name.
            if (m.Info.DisplayFilenameAutoInc == false &&
                 m.Info.DisplayFilenameSampleID == false &&
                 m.Info.DisplayFilenameTime == false &&
                 m.Info.DisplayFilenameASLineNo == false)
            {
                 Conflicts.Add(new SequenceConflictedForm.MethodConflict(SequenceConflictedForm.MethodConflict.ConflictLevel.Warning,SequenceConflictedForm.MethodConflict.Conflict.NoSpecificResultName,null,null));
            }

            // The sample ID is the only varying part of the name here, so every injection needs
            // one.
            if (m.Info.DisplayFilenameSampleID == true &&
                m.Info.DisplayFilenameAutoInc == false && m.Info.DisplayFilenameTime == false)
            {
                // Without an autosampler, it finds the first row with a non-empty SampleID, then
                // walks forward and stops at the first empty one. For IDs "", "A", "B", "", "C" it
                // gives FirstVial 1 and LastVial 3. The empty row that ends the run is the
                // reported last index. With no IDs at all, or an empty table, both stay 0.
                if (!m.Info.ASFlag)
                {
                    int FirstVial=0;
                    int LastVial=0;


                    for (int i = 0; i < m.SampleTable.Count; i++)
                    {
                        if ((m.SampleTable[i].SampleID != null) &&
                            (m.SampleTable[i].SampleID.Length > 0))
                        {
                            FirstVial = i;
                            break;
                        }
                    }
                    for (int i = FirstVial; i < m.SampleTable.Count; i++)
                    {
                        LastVial = i;
                        if ((m.SampleTable[i].SampleID == null) ||
                            (m.SampleTable[i].SampleID.Length == 0))
                        {
                            break;
                        }
                    }
                    Conflicts.Add(new SequenceConflictedForm.MethodConflict(SequenceConflictedForm.MethodConflict.ConflictLevel.Warning, SequenceConflictedForm.MethodConflict.Conflict.SampleIDRangeForName, FirstVial, LastVial));
                }
                else
                {
                    // Autosampler vial numbers are 1-based, so vial j reads SampleTable[j - 1].
                    for (int i = 0; i < m.AutosamplerTable.Count; i++)
                    {
                        for (int j = m.AutosamplerTable[i].FirstVial; j <= m.AutosamplerTable[i].LastVial; j++)
                        {
                            // A vial outside the sample table produces an Error carrying the
                            // autosampler line index and vial number. The rest of that line's
                            // vials is skipped.
                            if ((j-1 < 0) || (j-1 >=m.SampleTable.Count))
                            {
                                Conflicts.Add(new SequenceConflictedForm.MethodConflict(SequenceConflictedForm.MethodConflict.ConflictLevel.Error, SequenceConflictedForm.MethodConflict.Conflict.InvalidVialNumber,i,j));
                                break;
                            }
                            try
                            {
                                if ((m.SampleTable[j - 1].SampleID == null) ||
                                    (m.SampleTable[j - 1].SampleID.Length == 0))
                                {
                                    Conflicts.Add(new SequenceConflictedForm.MethodConflict(SequenceConflictedForm.MethodConflict.ConflictLevel.Warning, SequenceConflictedForm.MethodConflict.Conflict.SampleIDForNameNotSet, j, null));
                                }
                            }
                            catch (Exception)
                            {
                                // Any failure while reading the sample ID is reported as a missing
                                // ID for that vial.
                                Conflicts.Add(new SequenceConflictedForm.MethodConflict(SequenceConflictedForm.MethodConflict.ConflictLevel.Warning, SequenceConflictedForm.MethodConflict.Conflict.SampleIDForNameNotSet, j, null));
                            }
                        }
                    }
                }
            }

            // When the date is the only enabled name part, every analysis on the same day gets the
            // same file name.
            if (m.Info.DisplayFilenameDate &&
                !m.Info.DisplayFilenameASLineNo &&
                !m.Info.DisplayFilenameAutoInc && !m.Info.DisplayFilenameSampleID && !m.Info.DisplayFilenameTime)
            {
                Conflicts.Add(new SequenceConflictedForm.MethodConflict(SequenceConflictedForm.MethodConflict.ConflictLevel.Warning,SequenceConflictedForm.MethodConflict.Conflict.CurrentDateAndMoreThenOneAnalyses,null,null));
            }

            return Conflicts;
        }

        /// <summary>
        /// Rebuilds _MethodExtensionStorage from every METHOD_EXTENSION history entry in the file.
        /// Entries that fail to load or throw are skipped, so the list holds only successfully read
        /// records. If listing the history fails, the list stays empty.
        /// </summary>
        private void LoadMethodExtentionData(string FileName)
        {
            try
            {
                MethodExtentionStore MES;
                _MethodExtensionStorage = new List<MethodExtentionStore>();
                ValueType Affil = 0;
                List<FileIOWrapped.cstar_history_entry_wr> CList = FileIOWrapped.History(FileName, FileIOWrapped.METHOD_EXTENSION);
                for (int i = 0; i < CList.Count; i++)
                {
                    try
                    {
                        
                        // A new store is made per entry, so each added item keeps its own Data
                        // reference filled by LoadCStarData.
                        MES = new MethodExtentionStore(null,0);
                        if (FileIOWrapped.LoadCStarData(FileName, (uint)FileIOWrapped.METHOD_EXTENSION, (int)CList[i].unPos, ref MES.Data,ref Affil, ref MES.nAffiliation))
                        {
                            _MethodExtensionStorage.Add(MES);
                        }
                    }
                    catch (Exception)
                    {

                    }
                }
                GC.Collect();
            }catch (Exception)
            {

            }
        }

        /// <summary>
        /// check if the active Channel needs to be changed
        /// </summary>
        /// <returns></returns>
        public bool NeedChannelConvertsion()
        {
            // Applies only to a single-element ADC with no DAD configured. It counts the channels
            // whose type is not NOTHING and remembers the first one. It returns true when exactly
            // one channel is used and its 1-based number differs from the ADC's anChannel[0].
            // Example: only index 2 (channel 3) used and the ADC set to 1 gives 1 != 3, so true.
            int UsedChannels=0;
            int ChannelID = -1;


            if ((ConfigInformation.GetADC() != null) && (ConfigInformation.GetDAD()==null) && (ConfigInformation.GetADC().m_nElements == 1))
            {   // Only if no DAD is connected
                for (int i = 0; i < Method.ChannelConfig.Count; i++)
                {
                    if (Method.ChannelConfig[i].Type != ChannelConfiguration.NOTHING)
                    {
                        UsedChannels++;
                        if (ChannelID == -1)
                            ChannelID = i;
                    }
                }
                if ((UsedChannels == 1) && (ChannelID >= 0) && (ConfigInformation.GetADC().anChannel[0] != (ChannelID+1)))
                {   // we need to change the channel
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// switches the methode entering for the active chanel in method.
        /// </summary>
        public void DoChannelConverion()
        {
            // Uses the same test as NeedChannelConvertsion; both must be kept in step.
            int UsedChannels = 0;
            int ChannelID = -1;
            ChannelConfiguration C;
            Calculation K;
            if ((ConfigInformation.GetADC() != null) && (ConfigInformation.GetDAD() == null) && (ConfigInformation.GetADC().m_nElements == 1))
            {   // Only if no DAD is connected
                for (int i = 0; i < Method.ChannelConfig.Count; i++)
                {
                    if (Method.ChannelConfig[i].Type != ChannelConfiguration.NOTHING)
                    {
                        UsedChannels++;
                        if (ChannelID == -1)
                            ChannelID = i;
                    }
                }
                // The used channel's configuration and calculation are swapped with the slot the
                // ADC records on. Continuing the example, with anChannel[0] = 1, ChannelConfig[0]
                // and ChannelConfig[2] trade places, and so do Calc[0] and Calc[2]. Only the
                // loaded Method is changed, not the file.
                if ((UsedChannels == 1) && (ChannelID >= 0) && (ConfigInformation.GetADC().anChannel[0] != (ChannelID + 1)))
                {   // we need to change the channel
                    //switch the channel configuration
                    C = Method.ChannelConfig[ConfigInformation.GetADC().anChannel[0] - 1];
                    Method.ChannelConfig[ConfigInformation.GetADC().anChannel[0] - 1] = Method.ChannelConfig[ChannelID];
                    Method.ChannelConfig[ChannelID] = C;

                    K = Method.Calc[ConfigInformation.GetADC().anChannel[0] - 1];
                    Method.Calc[ConfigInformation.GetADC().anChannel[0] - 1] = Method.Calc[ChannelID];
                    Method.Calc[ChannelID] = K;
                }
            }
        }
        
        /// <summary>
        /// Initializes the pump and clears the time table in the pump.
        /// </summary>
        public void InitializePump()
        {
            // Does nothing when no device is attached.
            if (HPLCDevice != null)
            {
                HPLCDevice.PumpInit();
            }
        }



        /// <summary>
        /// Inits the data structures necessary to process a method
        /// </summary>
        private void InitMethod()
        {
            // load the LCProcedure if necessary
            LCPrucedureTimer.Stop();
            // Everything below runs only for timetable methods. For other methods, only the
            // procedure timer is stopped.
            if (Method.Info.LCFlag)
            {
                // Pump-line points (type 2) at time zero are collected in a first pass, so they
                // lead the device timetable wherever they sit in LCPrud. The second pass appends
                // the remaining entries in list order.
                List<DeviceControl.BaseDevice.TimeTablePoint> ServerSideTimetable = new List<DeviceControl.BaseDevice.TimeTablePoint>();

                // The Begin and End calls bracket the preview of plug-in functions (types above
                // 1000) sent to the plug-in controller.
                _PlugInControler.BeginPreviewLCFunctionTransmit();

                foreach (LCProcedure LCP in Method.LCPrud)
                {
                    int FuncType = LCP.FunctionType;

                    if (FuncType == 2 && LCP.Time == 0)
                    {
                        ServerSideTimetable.Add(new DeviceControl.BaseDevice.TimeTablePoint(LCP.Time, LCP.Value[0], LCP.Value[1], LCP.Value[2], LCP.Value[3]));
                    }
                }

                // Only pump entries (types 2 to 5) become device timetable points; the device runs
                // them itself. Types 1 and 6 to 11, the 100 to 307 range and plug-in functions are
                // executed later by ProcessNextLCCommand.
                foreach (LCProcedure LCP in Method.LCPrud)
                {
                    switch (LCP.FunctionType)
                    {
                        case 2://PUMPLINE,				//2
                            if (LCP.Time != 0)
                            {
                                ServerSideTimetable.Add(new DeviceControl.BaseDevice.TimeTablePoint(LCP.Time, LCP.Value[0], LCP.Value[1], LCP.Value[2], LCP.Value[3]));
                            }
                            break;
                        case (3)://PUMPVALUE			//3
                            ServerSideTimetable.Add(new DeviceControl.BaseDevice.TimeTablePoint(
                                DeviceControl.BaseDevice.TimeTablePoint.TimeProgrammableCommands.PUMPVALUE, LCP.Time, LCP.Value[0]));
                            break;
                        case (4)://PUMPMIN,				//4
                            ServerSideTimetable.Add(new DeviceControl.BaseDevice.TimeTablePoint(
                                DeviceControl.BaseDevice.TimeTablePoint.TimeProgrammableCommands.PUMPMIN, LCP.Time, LCP.Value[0]));
                            break;
                        case (5)://PUMPMAX,				//5
                            ServerSideTimetable.Add(new DeviceControl.BaseDevice.TimeTablePoint(
                                DeviceControl.BaseDevice.TimeTablePoint.TimeProgrammableCommands.PUMPMAX, LCP.Time, LCP.Value[0]));
                            break;
                        default:
                            if (LCP.FunctionType > 1000)
                            {
                                _PlugInControler.PreviewLCFunctionOnMethodInit(LCP.Time, LCP.FunctionType, LCP.Value);
                            }
                            break;
                    }
                }
                _PlugInControler.EndPreviewLCFunctionTransmit();

                // The pump is cleared before the new gradient is loaded, then initialised.
                if (HPLCDevice != null)
                {
                    HPLCDevice.PumpClear();
           

                
                    HPLCDevice.LoadPumpGradient(ServerSideTimetable);
                    HPLCDevice.PumpInit();
                }

       
                // The index is reset because ProcessTheFirstCommand starts at NextLCCommand.
                NextLCCommand = 0;

                // process all commands at time 0.00
                ProcessTheFirstCommand();

                // The deadline is now plus EqualibrationStop minutes. For example, 30 stops the
                // pump 30 minutes after the method is initialised unless StartMethod stops this
                // timer first.
                if ((ConfigInformation.GetPump() != null) && (ConfigInformation.GetPump().EqualibrationStop > 0))
                {
                    _EqualibrationElapsedTime=DateTime.Now.AddMinutes(ConfigInformation.GetPump().EqualibrationStop);
                    EqualibrationStopTimer.Start();
                }
            }
        }

        /// <summary>
        /// gets the actual slice widh.
        /// </summary>
        /// <returns></returns>
        public int GetUsedSliceWitdh()
        {
            // Returns the slice width of the first used channel only, and throws
            // NoChannelUsedException when no channel is used.
            for (int i = 0; i < Method.ChannelConfig.Count; i++)
            {
                if (Method.ChannelConfig[i].Type != ChannelConfiguration.NOTHING)
                {
                    return Method.ChannelConfig[i].SliceWidth;
                }
            }

            throw new NoChannelUsedException();
        }


        /// <summary>
        /// get a data set of all channels that are used
        /// </summary>
        /// <returns>a List containing all the used channel informations</returns>
        public List<ChannelSettings> GetUsedChannelInformation()
        {
            // Channel numbers are 1-based. The list is empty when no channel is used.
            List<ChannelSettings> UsedChannel = new List<ChannelSettings>();

            for (int i = 0; i < Method.ChannelConfig.Count; i++)
            {
                if (Method.ChannelConfig[i].Type != ChannelConfiguration.NOTHING)
                {
                    UsedChannel.Add(new ChannelSettings(i + 1, Method.ChannelConfig[i]));
                }
            }
            return UsedChannel;
        }





        /// <summary>
        /// Channel is 1-based, and unused channels are returned too. The List indexer throws for 0
        /// or a number beyond the channel count.
        /// </summary>
        public ChannelConfiguration GetRawChannelInformation(int Channel)
        {
            return Method.ChannelConfig[Channel-1];
        }

        /// <summary>
        /// starts the method by initiating the LC commands that have a start time of zero.
        /// </summary>
        /// <returns></returns>
        public bool StartMethod()
        {
            try
            {
                // The equilibration timer is stopped first so it cannot stop the pump during the
                // run.
                EqualibrationStopTimer.Stop();
            }catch (Exception)
            {

            }
            // Returns false only when not armed. An armed method without a timetable returns true
            // without touching the device.
            if (IsMethodArmed)
            {
                if (Method.Info.LCFlag)
                {
                    MethodStart = DateTime.Now;		// save the start time of the method

                    // start the commands
                    if (Method.LCPrud.Count > 0)
                    {
                        // The time-zero commands run again here, although InitMethod already ran
                        // them at load.
                        NextLCCommand = 0;
                        ProcessTheFirstCommand();

                        if (HPLCDevice != null)
                        {
                            // For autosampler methods the pump init is skipped, as the existing
                            // comment notes.
                            if (Autosampler == false)   // Because it is allready done in AutosamplerSubRoutine
                            {
                                this.HPLCDevice.PumpInit();
                            }
                            this.HPLCDevice.StartPump();
                        }

                        // start the timer for the next LC command if neccesary
                        if (NextLCCommand < Method.LCPrud.Count)
                        {
                            NextCommandTime = MethodStart.AddMinutes(Method.LCPrud[NextLCCommand].Time);
                            LCPrucedureTimer.Start();
                        }
                        if (OnProcessingTimeTable != null)
                            OnProcessingTimeTable(NextLCCommand - 1);
                    }
                }
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// stops the method, except only the runtime commands in the method go to zero
        /// </summary>
        /// <returns></returns>
        public bool StopMethod()
        {
            // Only stops the command timer; the pump and the device timetable keep running.
            if (IsMethodArmed)
            {
                LCPrucedureTimer.Stop();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Copies the new Methodinformation into the actual method information
        /// </summary>
        /// <returns>true when the method was updated</returns>
        public bool UpdateMethodIsNessesary()
        {
            
            // Returns true only when armed and a pending method from ActualizeMethod exists.
            if (this.IsMethodArmed)
            {
                if (ToUpdateMethod != null)
                {   // update the method
                    // When pump lines are unchanged, NextLCCommand keeps its value, so the running
                    // timer continues by index into the new LCPrud list.
                    Method = ToUpdateMethod;
                    ToUpdateMethod = null;
                    if (_bTimeTablePumpChanged)
                    {   // Reinit the method if the pump time table is changed
                        // InitMethod stops the procedure timer, resets NextLCCommand to 0,
                        // re-sends the timetable, runs the time-zero commands and may restart the
                        // equilibration timer. After such a swap, timed commands stay stopped
                        // until StartMethod runs again.
                        InitMethod();
                    }
                    _bTimeTablePumpChanged = false;
                    if (OnMethodActualized!=null)
                        OnMethodActualized();
                    return true;
                }
                else
                {   // no update
                    ToUpdateMethod = null;
                    return false;
                }
            }
            return false;
        }

        #endregion Public Methodes

        #region Private Methodes

        /// <summary>
        /// act on the timer for an LC procedure command
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private void OnProcessNextLCCommand(Object sender, ElapsedEventArgs e)
        {
            // Synchronized locks the instance, so overlapping Elapsed calls on pool threads run
            // one at a time. The Enabled check drops ticks still queued after Stop. Each tick runs
            // at most one command. Two commands both at 5.0 min therefore run about 100 ms apart,
            // and a list entry with an earlier time than its predecessor runs on the next tick.
            if (LCPrucedureTimer.Enabled && NextCommandTime <= e.SignalTime)
            {
                ProcessNextLCCommand();

                // After the last entry runs, the timer stops and NextLCCommand is not advanced.
                if (NextLCCommand < Method.LCPrud.Count-1)
                {
                    NextLCCommand++;
                    // set the timer for the next command
                    NextCommandTime = MethodStart.AddMinutes(Method.LCPrud[NextLCCommand].Time);
                }
                else
                {
                    LCPrucedureTimer.Stop();
                }
            }
        }

        /// <summary>
        /// Triggert when the time was elapsed in wich the pump shall stop.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnEqualibrationStop(object sender, ElapsedEventArgs e)
        {

            // Checked once per second. The timer is stopped before the message box is shown,
            // because MessageBox.Show blocks this thread until dismissed. Exceptions while showing
            // the box are ignored.
            if (DateTime.Now >= _EqualibrationElapsedTime)
            {   // time is elapsed
                if (HPLCDevice != null)
                {
                    HPLCDevice.StopPump();
                }
                EqualibrationStopTimer.Stop();
                try
                {
                    MessageBox.Show(ResourceControl.GetString("EqualibrationTimePassed"), ResourceControl.GetString("GeneralMessageBoxTitle")
                        , MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// at zero minutes
        /// </summary>
        private void ProcessTheFirstCommand()
        {
            // NextLCCommand must be a valid index when this is called. The loop runs consecutive
            // entries with time zero and leaves the index on the first non-zero entry, or on
            // Count.
            if (Method.LCPrud.Count > 0 && Method.LCPrud[NextLCCommand] != null)
            {
                while (NextLCCommand < Method.LCPrud.Count && (Method.LCPrud[NextLCCommand].Time == 0))
                {
                    ProcessNextLCCommand();
                    if (NextLCCommand >= Method.LCPrud.Count)
                        break;
                    NextLCCommand++;
                }
            }

        }

        /// <summary>
        /// Returns the gap in milliseconds between the current and the next command. For example,
        /// 1.5 and 2.0 min give 90000 and 120000, so 30000. It returns -1 when there is no next
        /// entry.
        /// </summary>
        private int GetTimeToNextLCCommand()
        {
            try
            {
                int OldTime = (int)(Method.LCPrud[NextLCCommand].Time * 60000);
                int NewTime = (int)(Method.LCPrud[NextLCCommand + 1].Time * 60000);
                return NewTime - OldTime;
            }
            catch (Exception)
            {
                return -1;
            }

        }

        /// <summary>
        /// Dispatches the command at NextLCCommand by FunctionType and raises OnProcessingTimeTable
        /// first. A NullReferenceException, for example with no device attached, is swallowed and
        /// the command is skipped. Types 2 to 5 and unknown types up to 1000 do nothing here.
        /// </summary>
        private void ProcessNextLCCommand()
        {
            bool AtTheSameStart;
            try
            {
                if (OnProcessingTimeTable != null)
                    OnProcessingTimeTable(NextLCCommand);
                switch (Method.LCPrud[NextLCCommand].FunctionType)
                {

                    case (1):// PUMPOFF,			//1
                        this.HPLCDevice.StopPump();
                        break;
                    case (6):// DETECTORRANGE,     //6
                        this.HPLCDevice.SetDetectorRange((int)Method.LCPrud[NextLCCommand].Value[0]);
                        break;
                    case (7):// DETECTORWAVELENGTH,	//7
                        this.HPLCDevice.SetDetectorWavelength((int)Method.LCPrud[NextLCCommand].Value[0]);
                        break;
                    case (8):// DETECTORZERO,		//8
                        this.HPLCDevice.SetDetectorZero();
                        break;
                    // Value[0] holds a 0-based event number that is passed on plus one. Value[1]
                    // selects ON, OFF or PULSE; any other value does nothing. The EventControl
                    // object is not kept, and HandleEventCallback is its callback.
                    case (9):// EVENTx,
                        switch ((int)Method.LCPrud[NextLCCommand].Value[1])
                        {
                            case (0):// ON
                                new EventControl((short)(Method.LCPrud[NextLCCommand].Value[0] + 1), EventControl.EventStat.ON, HandleEventCallback);
                                break;
                            case (1):// OFF
                                new EventControl((short)(Method.LCPrud[NextLCCommand].Value[0] + 1), EventControl.EventStat.OFF, HandleEventCallback);
                                break;
                            case (2):// PULSE
                                new EventControl((short)(Method.LCPrud[NextLCCommand].Value[0] + 1), EventControl.EventStat.PULSE, HandleEventCallback);
                                break;
                        }
                        break;
                    // Value[0] and Value[1] are truncated to int and passed on as given.
                    case (10)://10: SETVALVE
                        this.HPLCDevice.Valves.SetValvePosition((int)Method.LCPrud[NextLCCommand].Value[0],
                            (int)Method.LCPrud[NextLCCommand].Value[1]);
                        break;
                    case (11):// 11:  VALVENEXT
                        this.HPLCDevice.Valves.SetValveNextPosition((int)Method.LCPrud[NextLCCommand].Value[0],
        (int)Method.LCPrud[NextLCCommand].Value[1]);
                        break;
                    // Types 100 to 107 use pump optional parameter slots 0 to 7, that is,
                    // FunctionType minus 100. Value[0] is sent as text formatted with the current
                    // culture.
                    case (100)://100:  CMD U75  
                        this.HPLCDevice.DirectPumpCmd(ConfigInformation.GetPump().OptinalPar[0].Command, Method.LCPrud[NextLCCommand].Value[0].ToString());
                        break;
                    case (101)://101:  CMD V76
                        this.HPLCDevice.DirectPumpCmd(ConfigInformation.GetPump().OptinalPar[1].Command, Method.LCPrud[NextLCCommand].Value[0].ToString());
                        break;
                    case (102)://102:  CMD B77
                        this.HPLCDevice.DirectPumpCmd(ConfigInformation.GetPump().OptinalPar[2].Command, Method.LCPrud[NextLCCommand].Value[0].ToString());
                        break;
                    case (103)://103:  CMD N UV
                        this.HPLCDevice.DirectPumpCmd(ConfigInformation.GetPump().OptinalPar[3].Command, Method.LCPrud[NextLCCommand].Value[0].ToString());
                        break;
                    case (104)://104:  CMD N VIS
                        this.HPLCDevice.DirectPumpCmd(ConfigInformation.GetPump().OptinalPar[4].Command, Method.LCPrud[NextLCCommand].Value[0].ToString());
                        break;
                    case (105)://105:  CMD G1
                        this.HPLCDevice.DirectPumpCmd(ConfigInformation.GetPump().OptinalPar[5].Command, Method.LCPrud[NextLCCommand].Value[0].ToString());
                        break;
                    case (106)://106:  CMD G2
                        this.HPLCDevice.DirectPumpCmd(ConfigInformation.GetPump().OptinalPar[6].Command, Method.LCPrud[NextLCCommand].Value[0].ToString());
                        break;
                    case (107)://107:  CMD G3
                        this.HPLCDevice.DirectPumpCmd(ConfigInformation.GetPump().OptinalPar[7].Command, Method.LCPrud[NextLCCommand].Value[0].ToString());
                        break;
                    // Types 200 to 207 use detector optional parameter slots 0 to 7 in the same
                    // way.
                    case (200):  // CMD X
                        this.HPLCDevice.DirectDetectorCmd(ConfigInformation.GetDetector().OptinalPar[0].Command, Method.LCPrud[NextLCCommand].Value[0].ToString());
                        break;
                    case (201):  // CMD Z
                        this.HPLCDevice.DirectDetectorCmd(ConfigInformation.GetDetector().OptinalPar[1].Command, Method.LCPrud[NextLCCommand].Value[0].ToString());
                        break;
                    case (202):  // CMD H
                        this.HPLCDevice.DirectDetectorCmd(ConfigInformation.GetDetector().OptinalPar[2].Command, Method.LCPrud[NextLCCommand].Value[0].ToString());
                        break;
                    case (203):  // CMD NUV
                        this.HPLCDevice.DirectDetectorCmd(ConfigInformation.GetDetector().OptinalPar[3].Command, Method.LCPrud[NextLCCommand].Value[0].ToString());
                        break;
                    case (204):  // CMD NVIS
                        this.HPLCDevice.DirectDetectorCmd(ConfigInformation.GetDetector().OptinalPar[4].Command, Method.LCPrud[NextLCCommand].Value[0].ToString());
                        break;
                    case (205):  // CMD y1
                        this.HPLCDevice.DirectDetectorCmd(ConfigInformation.GetDetector().OptinalPar[5].Command, Method.LCPrud[NextLCCommand].Value[0].ToString());
                        break;
                    case (206):  // CMD y2
                        this.HPLCDevice.DirectDetectorCmd(ConfigInformation.GetDetector().OptinalPar[6].Command, Method.LCPrud[NextLCCommand].Value[0].ToString());
                        break;
                    case (207):  // CMD y3
                        this.HPLCDevice.DirectDetectorCmd(ConfigInformation.GetDetector().OptinalPar[7].Command, Method.LCPrud[NextLCCommand].Value[0].ToString());
                        break;
                    // Types 300 to 307 use sampler optional parameter slots 0 to 7 in the same
                    // way.
                    case (300):  // CMD P1
                        this.HPLCDevice.DirectAutosamplerCmd(ConfigInformation.GetSampler().OptinalPar[0].Command, Method.LCPrud[NextLCCommand].Value[0].ToString());
                        break;
                    case (301):  // CMD P2
                        this.HPLCDevice.DirectAutosamplerCmd(ConfigInformation.GetSampler().OptinalPar[1].Command, Method.LCPrud[NextLCCommand].Value[0].ToString());
                        break;
                    case (302):  // CMD P3
                        this.HPLCDevice.DirectAutosamplerCmd(ConfigInformation.GetSampler().OptinalPar[2].Command, Method.LCPrud[NextLCCommand].Value[0].ToString());
                        break;
                    case (303):  // CMD P4
                        this.HPLCDevice.DirectAutosamplerCmd(ConfigInformation.GetSampler().OptinalPar[3].Command, Method.LCPrud[NextLCCommand].Value[0].ToString());
                        break;
                    case (304):  // CMD P5
                        this.HPLCDevice.DirectAutosamplerCmd(ConfigInformation.GetSampler().OptinalPar[4].Command, Method.LCPrud[NextLCCommand].Value[0].ToString());
                        break;
                    case (305):  // CMD P6
                        this.HPLCDevice.DirectAutosamplerCmd(ConfigInformation.GetSampler().OptinalPar[5].Command, Method.LCPrud[NextLCCommand].Value[0].ToString());
                        break;
                    case (306):  // CMD P7
                        this.HPLCDevice.DirectAutosamplerCmd(ConfigInformation.GetSampler().OptinalPar[6].Command, Method.LCPrud[NextLCCommand].Value[0].ToString());
                        break;
                    case (307):  // CMD P8
                        this.HPLCDevice.DirectAutosamplerCmd(ConfigInformation.GetSampler().OptinalPar[7].Command, Method.LCPrud[NextLCCommand].Value[0].ToString());
                        break;
                    default:
                        if (Method.LCPrud[NextLCCommand].FunctionType > 1000)
                        {
                            // AtTheSameStart tells the plug-in whether the next entry has the same
                            // time. For times 3.0, 3.0 and 4.0, the first call gets true and the
                            // second gets false.
                            AtTheSameStart = false;
                            if (NextLCCommand + 1 < Method.LCPrud.Count)
                            {
                                if (Method.LCPrud[NextLCCommand].Time ==Method.LCPrud[NextLCCommand + 1].Time)
                                {
                                    AtTheSameStart=true;
                                }
                          }

                            _PlugInControler.PerformLCFunction(Method.LCPrud[NextLCCommand].Time, Method.LCPrud[NextLCCommand].FunctionType, Method.LCPrud[NextLCCommand].Value,AtTheSameStart);
                        }
                        break;
                }
            }
            catch (NullReferenceException)
            {
            }
            catch (Exception e)
            {
                // The range 100 to 400 covers the optional-command types 100 to 107, 200 to 207
                // and 300 to 307. A failure there, such as a missing OptinalPar slot, shows a
                // non-modal message and processing continues. Any other failure is rethrown to the
                // caller, which on the timer path is the tick handler.
                if (Method.LCPrud[NextLCCommand].FunctionType >= 100 && Method.LCPrud[NextLCCommand].FunctionType <= 400)
                {   // Have to be an optional pump command: catch because of :
                    // fix for bug 4.3.2 OC optinal device base command
                    (new UnModalMessageBox(ResourceControl.GetString("OptionalCommandNA"), ResourceControl.GetString("GeneralMessageBoxTitle"))).Show();


                }
                else
                {
                    throw e;
                }
            }
        }

        /// <summary>
        /// DeviceControl calls this method when a eventState changed
        /// </summary>
        /// <param name="nEvent"></param>
        /// <param name="s"></param>
        private void HandleEventCallback(int nEvent, EventControl.EventStat s)
        {
            // Only the ON state shows as active on the control form. OFF and PULSE both pass
            // false. All failures, including a missing form, are ignored.
            try
            {
                ControlForm DevControl = _Owner.GetMyDeviceControlForm();

                if (DevControl != null)
                {
                    DevControl.SetVisualizationEvent(nEvent, (s == EventControl.EventStat.ON) ? true : false);
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion Private Methodes

        #region Public Properties

        /// <summary>
        /// Gives you the biggest runtime registered in the method or if non is there 
        /// @ the runtime of the first channel
        /// </summary>
        /// <returns></returns>
        public float GetBiggestRuntime()
        {
            // Returns the largest RunTime among used channels. For used runtimes of 10 and 15, it
            // returns 15. If none is used, or all are zero, it returns channel 0's runtime whether
            // or not that channel is used. An empty channel list throws.
            float Runtime = 0;

            foreach (ChannelConfiguration conf in Method.ChannelConfig)
            {
                if (conf.Type != ChannelConfiguration.NOTHING && Runtime < conf.RunTime)
                {
                    Runtime = conf.RunTime;
                }
            }

            if (Runtime == 0)
            {
                return Method.ChannelConfig[0].RunTime;
            }
            return Runtime;
        }


        /// <summary>
        /// Channel is 1-based.
        /// </summary>
        public float GetRuntime(int Channel)
        {
            return this.Method.ChannelConfig[Channel - 1].RunTime;
        }

        /// <summary>
        /// Builds the result path as OutputDirectory, the name parts joined by '-', then ".cfd".
        /// The part order is custom name, date, time, method file name, author and sample ID. If
        /// none of these produced text, "Chromatogram" is used. The autosampler line and auto
        /// increment follow. Example: date and auto increment on, ASFlag true, InjectionNoVial 4
        /// and CurrentInjectionPerVial 2 give "&lt;date&gt;-005-2.cfd".
        /// </summary>
        public static string GenerateFileNameIntern(string OutputDirectory, string MethodFileName, MethodContainer Method, int InjectionNoVial, int CurrentInjectionPerVial, int ASLine)
        {
            string DisplayStringDate;

            const char SepChar = '-';
            const string MType = "Chromatogram";
            string DisplayStringTimeHour, DisplayStringTimeMin;

            StringBuilder FilenameSB = new StringBuilder();

            if (OutputDirectory.EndsWith("\\") == false)
            {
                OutputDirectory += "\\";
            }

            if (Method.Info.UseCostumFileName)
            {
                FilenameSB.Append(Method.Info.UserdefinedName); //if user wants to include user defined name

            }
            if (Method.Info.DisplayFilenameDate)
            {
                FilenameSB.Append(SepChar);
                DateTime FilenameCurrentTime = DateTime.Now;


                // The short date follows the current culture. Only '/' and '.' are replaced by
                // '_'; other separators stay in the name.
                DisplayStringDate = FilenameCurrentTime.ToShortDateString();
                DisplayStringDate = DisplayStringDate.Replace("/", "_");
                DisplayStringDate = DisplayStringDate.Replace(".", "_");
                FilenameSB.Append(DisplayStringDate);
            }
            if (Method.Info.DisplayFilenameTime)
            {
                FilenameSB.Append(SepChar);
                DateTime FilenameCurrentTime = DateTime.Now;

                // Hour and minute come from two separate DateTime.Now reads. Each is zero-padded
                // to two digits, for example "09h05min".
                DisplayStringTimeHour = FilenameCurrentTime.Hour.ToString();
                DisplayStringTimeMin = DateTime.Now.Minute.ToString();
                if (DisplayStringTimeHour.Length == 1)
                {
                    DisplayStringTimeHour = "0" + DisplayStringTimeHour;
                }
                if (DisplayStringTimeMin.Length == 1)
                {
                    DisplayStringTimeMin = "0" + DisplayStringTimeMin;
                }
                FilenameSB.Append(DisplayStringTimeHour + "h" + DisplayStringTimeMin + "min");
            }
            if (Method.Info.DisplayFilenameMethodFile && MethodFileName != null)
            {
                FilenameSB.Append(SepChar);
                FilenameSB.Append(Path.GetFileNameWithoutExtension(MethodFileName));
            }


            if (Method.Info.DisplayFilenameAuthor)
            {
                FilenameSB.Append(SepChar);
                FilenameSB.Append(Method.Info.Author);
            }

            // InjectionNoVial is a 0-based sample-table index. A null SampleID adds only the
            // separator.
            if ((Method.Info.DisplayFilenameSampleID) && (InjectionNoVial < Method.SampleTable.Count))
            {
                FilenameSB.Append(SepChar);
                FilenameSB.Append(Method.SampleTable[InjectionNoVial].SampleID);
            }
            // This check comes before the autosampler line and the auto increment, so with only
            // those enabled the name becomes, for example, "Chromatogram-3-012".
            if (FilenameSB.Length == 0)
            {   //when no other option is set

                FilenameSB.Append(MType);

            }
            if (Method.Info.DisplayFilenameASLineNo)
            {
                FilenameSB.Append(SepChar);
                FilenameSB.Append(ASLine);
            }

            if (Method.Info.DisplayFilenameAutoInc)
            {
                FilenameSB.Append(SepChar);
                // Pads the 1-based injection number to three digits: 4 becomes "005" and 42
                // becomes "043". From 1000 up, the number is written unpadded. GetFileInkrement
                // reads back this three-character tail.
                if (InjectionNoVial + 1 < 100)
                {
                    FilenameSB.Append("0");
                }
                if (InjectionNoVial + 1 < 10)
                {
                    FilenameSB.Append("0");
                }
                FilenameSB.Append((InjectionNoVial + 1).ToString());
                // Autosampler methods also append the injection count within the vial.
                if (Method.Info.ASFlag)
                {
                    FilenameSB.Append(SepChar + CurrentInjectionPerVial.ToString());
                }
            }

            //remove the leading separator
            if (FilenameSB.Length > 1 && FilenameSB[0] == SepChar)
                FilenameSB.Remove(0, 1);

            FilenameSB.Insert(0, OutputDirectory);
            FilenameSB.Append(".cfd");

            return FilenameSB.ToString();

        }

        /// <summary>
        /// Genereats the actual output name for the method.
        /// </summary>
        /// <param name="InjectionNoVial"></param>
        /// <param name="CurrentInjectionPerVial"></param>
        /// <param name="ASLine">The autosampler line</param>
        /// <returns>The complete filename</returns>
        public string GenerateFileName(int InjectionNoVial, int CurrentInjectionPerVial, int ASLine)
        {
            // Returns null when no method is armed. Otherwise it records ASLine - 1 and uses the
            // stored directory and method file name.
            if (IsMethodArmed)
            {
                _nCurrentASLine = ASLine - 1;
                return GenerateFileNameIntern(_ChromatogrammDirectory, MethodFilename, Method, InjectionNoVial, CurrentInjectionPerVial, ASLine);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Prefer to use runTime.GetDimesion
        /// </summary>
        /// <param name="nChannel"></param>
        /// <returns></returns>
        public string GetDimesion(int nChannel)
        {
            // Channel is 1-based. An out-of-range channel or any other failure returns an empty
            // string.
            try
            {
                return Method.Calc[nChannel - 1].CalculationUnits;
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// returns the sample table line of a injection in the method.
        /// </summary>
        /// <param name="InjectionNoVial">-1: No method loaded</param>
        /// <returns></returns>
        public SampleTableLine GetSampleTableLine(int InjectionNoVial)
        {
            // Returns null for any index outside the sample table, including -1.
            if (InjectionNoVial >= 0 && InjectionNoVial < Method.SampleTable.Count)
            {

                return Method.SampleTable[InjectionNoVial];
            }
            return null;
        }

        /// <summary>
        /// get the highest range from all channels
        /// </summary>
        /// <param name="vMaxMax"></param>
        /// <param name="vMinMin"></param>
        public void GetHighestChannelRange(out float vMaxMax, out float vMinMin)
        {
            // Scans all channels, used or not. With no channels, the starting values come back
            // unchanged: max -1000000 and min 1000000.
            vMaxMax = -1000000;
            vMinMin = 1000000;

            foreach (ChannelConfiguration conf in Method.ChannelConfig)
            {
                if (conf.MaxIntensity > vMaxMax)
                {
                    vMaxMax = conf.MaxIntensity;
                }
                if (conf.MinIntensity < vMinMin)
                {
                    vMinMin = conf.MinIntensity;
                }
            }
        }

        /// <summary>
        /// Gets the actual method file content
        /// </summary>
        /// <returns></returns>
        public MethodContainer GetMethod()
        {
            // Returns the live container, so changes made through it affect the running method.
            return Method;
        }
        /// <summary>
        /// The number of already processed lines
        /// </summary>
        public int ProcessedLines
        {
            get
            {
                // The index of the last executed command, or -1 before any has run.
                return NextLCCommand - 1;
            }
        }

        /// <summary>
        /// returns the maximum of the next injection number
        /// </summary>
        /// <returns></returns>
        public int  GetFurtherInjectionNo()
        {
            string Filename;
            string[] FileList;
            int Max = 0;
            int CurInc = 0;
          
            // Returns 0 unless auto increment is on. It builds today's name for injection 0, drops
            // its last three characters, and scans the .cfd files in that directory. For each file
            // whose name minus its last three characters matches, it parses those three characters
            // and keeps the maximum. Example: "run-001" and "run-007" present give 7. Files whose
            // tail is not a number are skipped.
            if (Method.Info.DisplayFilenameAutoInc)
            {
                Filename = GenerateFileName(0, 0, 0);

                FileList = Directory.GetFiles(Path.GetDirectoryName(Filename), "*.cfd");

                Filename = GetFileNameWithoutInkrement(Path.GetFileNameWithoutExtension(Filename));

                foreach (string FileName in FileList)
                {
                    try
                    {
                        string OfileName = Path.GetFileNameWithoutExtension(FileName);
                        if (GetFileNameWithoutInkrement(OfileName) == Filename)
                        {
                            CurInc = GetFileInkrement(OfileName);
                            if (CurInc > Max)
                                Max = CurInc;
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            return Max;
        }
        /// <summary>
        /// checks if a given Filename denots an already existing cfd file. If yes 
        /// this file is moved into a new created directory. (can be used if the user presses simple clearchrom to prevent former data links)
        /// </summary>
        /// <param name="Filename"></param>
        /// <returns></returns>
        public bool CheckFilename(string Filename)
        {
            string Path1, Path2, fn;
            int nMax=0;

            try
            {
                // If the file exists, it is moved into a new subfolder named after the file
                // without its extension. When that folder exists, the digits 1, 2 and so on are
                // appended: for "run-001" it tries "run-0011", then "run-0012". It returns true
                // when nothing existed or the move worked. It returns false after 999 taken names
                // or on any exception.
                if (File.Exists(Filename))
                {
                    fn=Path.GetDirectoryName(Filename);
                    Path1 = Path.GetFileNameWithoutExtension(Filename);

                    Path2 = fn + "\\" + Path1;
                    if (Directory.Exists(Path2))
                    {
                        while (Directory.Exists(Path2) && nMax < 1000)
                        {
                            Path2 = fn + "\\" + Path1 + (++nMax).ToString();
                        }
                    }

                    // When the counter reaches 1000, it returns false even if the last candidate
                    // folder is free.
                    if (nMax < 1000)
                    {
                        Directory.CreateDirectory(Path2);
                        File.Move(Filename, Path2 + "\\" + Path.GetFileName(Filename));
                        return true;
                    }
                    else
                        return false;

                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Drops the last three characters; names of three characters or fewer give an empty
        /// string.
        /// </summary>
        private string GetFileNameWithoutInkrement(string FileName)
        {
            StringBuilder Filename = new StringBuilder();
            for (int i = 0; i < FileName.Length - 3; i++)
            {
                Filename.Append(FileName[i]);
            }
            return Filename.ToString();
        }

        /// <summary>
        /// Parses the last three characters as an int. It throws for names shorter than three
        /// characters or a non-numeric tail, and GetFurtherInjectionNo skips such names.
        /// </summary>
        private int GetFileInkrement(string FileName)
        {
            StringBuilder Filename = new StringBuilder();
            if (FileName.Length < 3)
            {
                throw new Exception("Filename is to short");
            }
            Filename.Append(FileName[FileName.Length - 3]);
            Filename.Append(FileName[FileName.Length - 2]);
            Filename.Append(FileName[FileName.Length - 1]);
            return int.Parse(Filename.ToString());
        }
        #endregion Public Properties

        /// <summary>
        /// Property to see if the loaded method file is an Autosampler method
        /// </summary>
        public bool Autosampler
        {
            get
            {
                // Reads the currently loaded method, which changes after a load or an update swap.
                return this.Method.Info.ASFlag;
            }
        }

        /// <summary>
        /// Property to see if the loaded method file uses a timetable
        /// </summary>
        public bool TimeTable
        {
            get
            {
                return this.Method.Info.LCFlag;
            }
        }

        /// <summary>
        /// Updates the Method filecalculationdata to the given data at once
        /// </summary>
        /// <param name="CalcData">The new calculation data to use for the method</param>
        /// <param name="Calibration">The new calibration Flag</param>
        public void UpdateCalcuationData(List<Calculation> CalcData, byte Calibration)
        {
            // Replaces the calculation list reference in the live method without writing the file.
            Method.Calc = CalcData;
            Method.Calibration = Calibration;
        }

        /// <summary>
        /// gets the name of the reportfile that is defined in the current method
        /// </summary>
        public string ReportFile
        {
            get
            {
                return Method.Info.ReportFile;
            }
        }


        /// <summary>
        /// Starts watching the method file on change.
        /// </summary>
        public void StartWatchMethodForChanged()
        {
            try
            {
                // Raising is disabled before Path and Filter change, then re-enabled.
                // MethodFilename must be set; any failure is swallowed and leaves watching off.
                if (_MethodFileWatcher.EnableRaisingEvents == true)
                {
                    _MethodFileWatcher.EnableRaisingEvents = false;
                }

                _MethodFileWatcher.Path = System.IO.Path.GetDirectoryName(MethodFilename);
                _MethodFileWatcher.Filter = System.IO.Path.GetFileName(MethodFilename);
                _MethodFileWatcher.EnableRaisingEvents = true;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Stops the watching of Method changes.
        /// </summary>
        public void StopWatchMethodForChanged()
        {
            try
            {
                _MethodFileWatcher.EnableRaisingEvents = false;
            }
            catch (Exception)
            {
            }
        }



        /// <summary>
        /// Raises whenever the Method is changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnMethodChanged(object sender, FileSystemEventArgs e)
        {
            // Runs on a watcher thread. One save can raise several Changed events, so the owner
            // may be notified more than once.
            _MethodChanged = true;
            _Owner.OnMethodChanged();
        }

        public void Close()
        {
            // Only turns off the file watcher; the timers are left as they are.
            StopWatchMethodForChanged();
        }


        /// <summary>
        /// Checks if all values in the list are the same
        /// Returns false when the lists have a different number of items
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        bool CompareListFloat(List<float> a, List<float> b)
        {
            // Compares element by element with exact float equality. Lists of different length
            // give false. A null list throws inside the try and also gives false.
            try
            {
                if (a.Count != b.Count)
                {
                    return false;
                }

                for (int i = 0; i < a.Count; i++)
                {
                    if (a[i] != b[i])
                    {
                        return false;
                    }
                }
                return true;


            }
            catch (Exception)
            {
            }
            return false;
        }
        

        /// <summary>
        /// Uses the updated method to actualise the running method
        /// </summary>
        public void ActualizeMethod()
        {
            // Loads a fresh copy from MethodFilename and rejects it when the timetable flag, any
            // file-name setting, or a common channel's slice width or type differs. Rejections
            // inside the try are rethrown with the "UpdateMethodChangedToMuch" text in front.
            // Other differences, such as non-pump commands, calculations or the sample table, are
            // accepted.
            MethodContainer NewMethod=new MethodContainer();
            if (NewMethod.Load(MethodFilename)!=0)
            {   // cold not load
                // This throw is outside the try, so its message is not prefixed.
                throw new Exception(ResourceControl.GetString("The update Method can not be reloaded."));
            }
            try
            {
                if (NewMethod.Info.LCFlag != Method.Info.LCFlag)
                {   // tho method was chnaged and no it use different LC settings ->not allowed!
                    throw new Exception(ResourceControl.GetString("UpdateMethodLCFlag"));
                }

                // Check the filename setting
                if ((NewMethod.Info.DisplayFilenameASLineNo != Method.Info.DisplayFilenameASLineNo)||
                    (NewMethod.Info.DisplayFilenameAuthor != Method.Info.DisplayFilenameAuthor)||
                    (NewMethod.Info.DisplayFilenameAutoInc != Method.Info.DisplayFilenameAutoInc)||
                    (NewMethod.Info.DisplayFilenameDate != Method.Info.DisplayFilenameDate)||
                    (NewMethod.Info.DisplayFilenameMethodFile != Method.Info.DisplayFilenameMethodFile)||
                    (NewMethod.Info.DisplayFilenameSampleID != Method.Info.DisplayFilenameSampleID)||
                    (NewMethod.Info.DisplayFilenameTime != Method.Info.DisplayFilenameTime)||
                    (NewMethod.Info.UseCostumFileName != Method.Info.UseCostumFileName)||
                    (NewMethod.Info.UserdefinedName != Method.Info.UserdefinedName))
                {   // one of the filename settings has changed
                    throw new Exception(ResourceControl.GetString("UpdateMethodFileName"));
                }

                // Check the channel configuration.
                for (int i = 0; i < System.Math.Min(NewMethod.ChannelConfig.Count, Method.ChannelConfig.Count); i++)
                {
                    if (NewMethod.ChannelConfig[i].SliceWidth != Method.ChannelConfig[i].SliceWidth)
                    {   // SliceWidth has changed
                        throw new Exception(ResourceControl.GetString("UpdateMethodSliceWidth"));
                    }
                    if (NewMethod.ChannelConfig[i].Type!=Method.ChannelConfig[i].Type)
                    {   // The Channeltyp has changed
                        throw new Exception(ResourceControl.GetString("UpdateMethodChannelTyp"));
                    }
                }


                // Every pump entry (types 2 to 5) in each method must have an entry in the other
                // with the same type, time and values; order does not matter. Both directions are
                // checked because one pass misses added entries. If the old method has pump lines
                // at 0 and 10 min and the new one adds 15 min, only the second pass catches the
                // 15.
                if (Method.Info.LCFlag)
                {
                    bool bFoundEgual;
                    // normally only the PumgGradient is allowed to change
                    //Check Function type 2-5 are not allowed to change
                    for (int i = 0; i < Method.LCPrud.Count; i++)
                    {
                        bFoundEgual = false;
                       
                        if (Method.LCPrud[i].FunctionType >= 2 && Method.LCPrud[i].FunctionType <= 5)
                        {
                            for (int j = 0; j < NewMethod.LCPrud.Count; j++)
                            {
                                if ((NewMethod.LCPrud[j].FunctionType == Method.LCPrud[i].FunctionType) && (NewMethod.LCPrud[j].Time == Method.LCPrud[i].Time) && CompareListFloat(NewMethod.LCPrud[j].Value, Method.LCPrud[i].Value))
                                {   // Function found
                                    bFoundEgual = true;
                                    break;
                                }

                            }
                            if (!bFoundEgual)
                            {
                                _bTimeTablePumpChanged = true;
                                break;
                            }
                        }
                    }
                    for (int i = 0; i < NewMethod.LCPrud.Count; i++)
                    {
                        bFoundEgual = false;

                        if (NewMethod.LCPrud[i].FunctionType >= 2 && NewMethod.LCPrud[i].FunctionType <= 5)
                        {
                            for (int j = 0; j < Method.LCPrud.Count; j++)
                            {
                                if ((Method.LCPrud[j].FunctionType == NewMethod.LCPrud[i].FunctionType) && (Method.LCPrud[j].Time == NewMethod.LCPrud[i].Time) && CompareListFloat(NewMethod.LCPrud[i].Value, Method.LCPrud[j].Value))
                                {   // Function found
                                    bFoundEgual = true;
                                    break;
                                }

                            }
                            if (!bFoundEgual)
                            {
                                _bTimeTablePumpChanged = true;
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw new Exception(ResourceControl.GetString("UpdateMethodChangedToMuch")+e.Message);
            }

            // Reached only when every check passed. On failure, _MethodChanged stays true and any
            // earlier pending method is kept.
            ToUpdateMethod = NewMethod;
            _MethodChanged = false;
        }

        /// <summary>
        /// Check if the device control has detected a change of the method.
        /// </summary>
        public bool MethodChanged
        {
            get
            {
                // True after the watcher saw a write and until the next load or successful
                // ActualizeMethod.
                return _MethodChanged;
            }
        }

        /// <summary>
        /// Gets the name of the loaded method filename.
        /// </summary>
        public string LoadedFileName
        {
            get
            {
                return MethodFilename;
            }
        }


        /// <summary>
        /// gets the loaded MethodExtenionStorage
        /// </summary>
        public List<MethodExtentionStore> MethodExtensionStorage
        {
            get
            {
                // Null until a load has reached LoadMethodExtentionData.
                return _MethodExtensionStorage;
            }
        }


        /// <summary>
        /// Compiles a complette new peakwindow list if nessesary
        /// </summary>
        /// <param name="UpdateMet">The new method data</param>
        public void UpdatePeakWindoIfNessesary(MethodContainer UpdateMet)
        {
            try
            {
                // For each channel with RelativeWindowUpate set in the live method, each peak
                // copies timeStart and timeEnd from the first same-named peak in UpdateMet. Peaks
                // missing from UpdateMet keep their windows, and channels beyond the shorter Calc
                // list are ignored. A null argument does nothing, and errors are shown in a
                // non-modal box.
                if (UpdateMet != null)
                {
                    // well the channel cound must be egual
                    for (int ci = 0; ci < Math.Min(Method.Calc.Count, UpdateMet.Calc.Count); ci++)
                    {
                        if (Method.Calc[ci].RelativeWindowUpate)
                        {
                            for (int i = 0; i < Method.Calc[ci].PeakTable.Count; i++)
                            {
                                // find a peak in th new method table with the same name
                                for (int j = 0; j < UpdateMet.Calc[ci].PeakTable.Count; j++)
                                {
                                    if (Method.Calc[ci].PeakTable[i].Peakname == UpdateMet.Calc[ci].PeakTable[j].Peakname)
                                    {   // name found
                                        Method.Calc[ci].PeakTable[i].timeStart = UpdateMet.Calc[ci].PeakTable[j].timeStart;
                                        Method.Calc[ci].PeakTable[i].timeEnd = UpdateMet.Calc[ci].PeakTable[j].timeEnd;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                (new UnModalMessageBox("Failure while updating the peak window:  " + e.Message, "ChromStar 7")).Show();
            }

        }
    }
}
