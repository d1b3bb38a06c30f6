/*
 * Collects chromatogram records, one per acquisition channel, and writes them into the container
 * file named by CurrentFileName. The records are written either all together by a repeating
 * 30-second timer or one channel on demand. The same file also receives the audit trail,
 * documentation, method, config file and raw data blocks. AddChromatogramm fills a list that timer
 * and caller threads share, and saves work on array copies of it taken under a lock. One _IsSaving
 * flag, claimed through TryBeginSave, keeps the timer save and manual saves from overlapping, and
 * StopCycle waits on it. CurrentFileName and Username should be set before any save, and
 * NewAuditTrail or NewDocumentation must run before their save methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using SolbeVo;

namespace ChrRuntime
{
    // This class provides the IO for Chomatogramms

    public class ChromGenerator
    {
        /// <summary>
        /// Raised once after Save() has gone through the whole list, with the file name, the user
        /// and the SampleID of the last entry written, which is null when the list was empty.
        /// </summary>
        public delegate void SaveIntervall(string Filename, string Username, string SampleID);

        /// <summary>
        /// Shared between the caller and the timer thread; AddChromatogramm, ClearAll and
        /// SnapshotChroms lock on this list object itself.
        /// </summary>
        private List<ChromatogrammProperties> ChromsToSave;
        /// <summary>
        /// A System.Timers.Timer raises Elapsed on a thread-pool thread, so OnChromSave runs off
        /// the UI thread, repeating every interval until stopped.
        /// </summary>
        private System.Timers.Timer SaveTimer;
        private SolbeVo.AuditTrail.AuditContainerControl AuditTrail;
        private SolbeVo.Documentation.DocContainerControl Documentation;

        //is data currently be saved
        //avoid double performing on save state
        private bool _IsSaving;
        /// <summary>
        /// Makes the test-and-set of _IsSaving in TryBeginSave atomic, so two savers can't both see
        /// false and write at the same time.
        /// </summary>
        private readonly object _SaveLock = new object();
        private string User;
        private string _CurrentFileName;
        /// <summary>
        /// A 1-based vial number; AddMethodToFiles turns vial 3 into SampleTable[2].
        /// </summary>
        private int _nInjectionVial;

        public ChromGenerator(string User)
        {
            ChromsToSave = new List<ChromatogrammProperties>();
            // The interval is in milliseconds; the timer stays idle until StartCycle is called.
            SaveTimer = new System.Timers.Timer(30000); //30secs
            SaveTimer.Elapsed += new System.Timers.ElapsedEventHandler(OnChromSave);

            this.User = User;
            this._IsSaving = false;
        }

        //Save All
        public void Save()
        {
            try
            {
                // Waits for any running save to release the flag, pumping the Windows message
                // queue so a UI-thread caller stays responsive meanwhile.
                while (!TryBeginSave())
                {
                    System.Windows.Forms.Application.DoEvents();
                }
                string LastSample = null;

                //save all chromatograms to file
                foreach (ChromatogrammProperties cp in SnapshotChroms())
                {
                    LastSample = cp.SampleID;
                    // When Normalize is set, the stored range is widened by 10% of its span on
                    // each side: min 0 and max 50 are saved as -5 and 55; otherwise both pass
                    // unchanged. A nonzero return means the write failed.
                    if (SolbeVo.Chromatogramm.ChromContainerControl.SaveChromato(cp.slirt,
                        cp.ChromData.vActuellMin - (cp.ChromData.Normalize ? (cp.ChromData.vActuellMax - cp.ChromData.vActuellMin) * 0.1f : 0.0f),
                        cp.ChromData.vActuellMax + (cp.ChromData.Normalize ? (cp.ChromData.vActuellMax - cp.ChromData.vActuellMin) * 0.1f : 0.0f),
                        cp.dimension, cp.wavelength, cp.InjectionVolume, cp.channel, cp.recoffset, cp.recfactor,
                        cp.InjectionPerVial, cp.Injection_Vial, cp.SampleID, cp.Factor, cp.Weight,
                        cp.Int_Std, (int)cp.ConcLevel, cp.CalcTyp, cp.ChromData.AcqData.Data, cp.ChromData.CurrentPointInBuffer,
                        cp.Filename, Username) != 0)
                    {
                        // A failed channel only shows a non-modal message, and the loop goes on
                        // with the remaining entries, unlike Save(int), which throws.
                        new UnModalMessageBox("Chromatogram IO Error, save failed.", "Save Error");
                    }
                }

                //invoke user defined event after complete saving for this chromatogram
                if (OnSaveIntervall != null)
                {
                    // Fires even if some entries failed or nothing was written.
                    OnSaveIntervall(CurrentFileName, Username, LastSample);
                }


                _IsSaving = false;
            }
            catch (System.Exception)
            {
                // The flag is cleared before rethrowing, so later saves and StopCycle are not left
                // waiting forever.
                _IsSaving = false;
                throw;
            }
        }

        //Save One
        public bool Save(int Channel)
        {
            try
            {
                while (!TryBeginSave()) 
                {
                    System.Windows.Forms.Application.DoEvents();
                }

                //find the channel
                foreach (ChromatogrammProperties iter in SnapshotChroms())
                {
                    // Only the first entry whose channel matches is written; the method returns
                    // true right after it.
                    if (iter.channel == Channel)
                    {
                        // This range differs from Save(): the minimum stays as is and the maximum
                        // is scaled by 1.1 whatever Normalize says, so min 0 and max 50 become 0
                        // and 55.
                        if (SolbeVo.Chromatogramm.ChromContainerControl.SaveChromato(iter.slirt,
                            iter.ChromData.vActuellMin, iter.ChromData.vActuellMax * 1.1f,
                            iter.dimension, iter.wavelength, iter.InjectionVolume, iter.channel, iter.recoffset, iter.recfactor,
                            iter.InjectionPerVial, iter.Injection_Vial, iter.SampleID, iter.Factor, iter.Weight,
                            iter.Int_Std, (int)iter.ConcLevel, iter.CalcTyp, iter.ChromData.AcqData.Data, iter.ChromData.CurrentPointInBuffer,
                            iter.Filename, Username) != 0)
                        {
                            // The catch below clears the saving flag and passes this exception on
                            // to the caller.
                            throw new System.Exception("Chromatogram IO Error: The Chromatogramm could not be saved.");
                        }
                        _IsSaving = false;
                        return true;
                    }
                }
                
            }
            catch (System.Exception)
            {
                _IsSaving = false;
                throw;
            }
            // Reached only when no entry has the requested channel.
            _IsSaving = false;
            return false;
        }

        //Saveingtimer
        void OnChromSave(object sender, EventArgs e)
        {
            try
            {
                // Any exception from the timer-driven save is turned into a non-modal message
                // instead of leaving the timer thread.
                Save();
            }
            catch (System.Exception f)
            {
                new UnModalMessageBox("Save Intervall Error: " + f.Message, "Save Error");
            }
        }

        //create Chromatogram for save
        public void AddChromatogramm(int Slirt, string Dimension, float Wavelength, float InjectionVolume,
            int Channel, float RecordOffset, float RecordFactor, UInt16 InjetionPerVial, UInt16 Injection_Vial, 
            string SampleID, float Factor, float Weight,
            float Int_Std, UInt16 ConcLevel, UInt16 CalcTyp, AquiData Data, string Filename)
        {
            ChromatogrammProperties Temp = new ChromatogrammProperties();
            // Each record gets version 700; SaveChromato is not given this field.
            Temp.version = 700;
            Temp.slirt = Slirt;
            Temp.dimension = Dimension;
            Temp.wavelength = Wavelength;
            Temp.InjectionVolume = InjectionVolume;
            Temp.channel = Channel;
            Temp.recoffset = RecordOffset;
            Temp.recfactor = RecordFactor;
            Temp.ChromData = Data;
            Temp.InjectionPerVial = InjetionPerVial;
            Temp.Injection_Vial = Injection_Vial;
            Temp.SampleID = SampleID;
            Temp.Factor = Factor;
            Temp.Weight = Weight;
            Temp.Int_Std = Int_Std;
            Temp.ConcLevel = ConcLevel;
            Temp.CalcTyp = CalcTyp;
            Temp.Filename = Filename;
            // New entries start with the flag off until StartToSave turns it on for their channel.
            Temp.CanBeSaved = false;

            // Locked so a timer save taking its snapshot never sees the list mid-change.
            lock (ChromsToSave) { ChromsToSave.Add(Temp); }
        }

        //Start to Save the chromatogram
        //false = die angegebene Channel konnte nicht gefnuden werdem
        public bool StartToSave(int Channel)
        {
            // Returns false when no recorded chromatogram uses that channel.
            return SetChannelSaveFlat(Channel, true);
        }

        //Stop to Save the chromatogram
        //false = die angegebene Channel konnte nicht gefnuden werdem
        public bool StopToSave(int Channel)
        {
            return SetChannelSaveFlat(Channel, false);
        }

        //returns the record chromatograms
        public List<ChromatogrammProperties> ChromatogramToSave
        {
            get
            {
                // Hands out the live list itself, so callers that iterate it do so outside the
                // list lock.
                return this.ChromsToSave;
            }
        }

        //Start the Save Cycle
        public void StartCycle()
        {
            SaveTimer.Start();
        }

        //Stop the Save Cycle1
        public void StopCycle()
        {
            // Stopping the timer first prevents new cycles; the loop then waits, pumping messages,
            // until a save already running clears the flag.
            SaveTimer.Stop();
            while (_IsSaving)
            {
                System.Windows.Forms.Application.DoEvents();
            }
        }

        //clear all chromatogram for saving
        public void ClearAll()
        {
            // Taken under the same lock as AddChromatogramm and the save snapshots.
            lock (ChromsToSave) { ChromsToSave.Clear(); }
        }

        public event SaveIntervall OnSaveIntervall;

        //************* Audit Trail **************

        //Create a new Audit Trail
        public void NewAuditTrail()
        {
            AuditTrail = new SolbeVo.AuditTrail.AuditContainerControl();
        }

        //Initialize new Documentation
        public void NewDocumentation(RALRONEX.ConfigFileReader Config, string CurrentUsername, SolbeVo.Method.MethodContainer Method, string SampleID, string MethodFileName, string IQ, string OQ)
        {
            // Replaces any earlier documentation object, so fields from a previous run are not
            // carried over.
            Documentation = new SolbeVo.Documentation.DocContainerControl();

            Documentation.Doc.ChromatographySystem = System.Windows.Forms.Application.ProductName + " " + System.Windows.Forms.Application.ProductVersion;
            Documentation.Doc.Computername = System.Windows.Forms.SystemInformation.ComputerName;
            Documentation.Doc.DateAndTime = DateTime.Now;
            // Read from CurrentFileName at call time, so the file name has to be set before this
            // call.
            Documentation.Doc.FirstChromatoName = this.CurrentFileName;
            Documentation.Doc.InstrumentName = System.IO.Path.GetFileName(Config.Filename);
            Documentation.Doc.OperatingSystem = Environment.OSVersion.VersionString;
            Documentation.Doc.Username = CurrentUsername;
            Documentation.Doc.SampleID = SampleID;
            Documentation.Doc.RecordMethod = System.IO.Path.GetFileName(MethodFileName);
            Documentation.Doc.IQ = IQ;
            Documentation.Doc.OQ = OQ;
            // Null IQ or OQ values are stored as empty strings.
            if (Documentation.Doc.IQ == null) Documentation.Doc.IQ = "";
            if (Documentation.Doc.OQ == null) Documentation.Doc.OQ = "";

            if (this.ChromsToSave.Count > 0)
            {
                // Uses the first entry's 1-based vial: vial 1 reads row 0, while vial 0 or a vial
                // past the table's end gives an empty string.
                if (ChromsToSave[0].Injection_Vial - 1 >= 0 && ChromsToSave[0].Injection_Vial - 1 < Method.SampleTable.Count)
                    Documentation.Doc.SampleInfo = Method.SampleTable[ChromsToSave[0].Injection_Vial - 1].Info;
                else
                    Documentation.Doc.SampleInfo = "";
            }
            else
                Documentation.Doc.SampleInfo = "";
             
            // With no ADC configured, both serial numbers are stored as empty strings.
            if (Config.GetADC() != null)
            {
                Documentation.Doc.Seralno = Config.GetADC().Board1;
                Documentation.Doc.SerialNo2 = Config.GetADC().Board2;
            }
            else
            {
                Documentation.Doc.Seralno = "";
                Documentation.Doc.SerialNo2 = "";
            }

            Documentation.Doc.Lizens_Info1 = "";

            // Without a DAD configuration, the pixel, exposure and p0 to p4 fields are left as the
            // new object set them.
            if (Config.GetDAD() != null)
            {
                Documentation.Doc.PixelDistance = Config.GetDAD().dResolution;
                Documentation.Doc.ExposerTime = Config.GetDAD().nIntegration;
                Documentation.Doc.p0 = Config.GetDAD().dP0;
                Documentation.Doc.p1 = Config.GetDAD().dP1;
                Documentation.Doc.p2 = Config.GetDAD().dP2;
                Documentation.Doc.p3 = Config.GetDAD().dP3;
                Documentation.Doc.p4 = Config.GetDAD().dP4;
            }
        }

        //add string to current Audit Trail
        public void AddStringToCurrentAuditTrail(string Audit)
        {
            // Entries are dropped without notice until NewAuditTrail has created a trail.
            if (AuditTrail != null)
            {
                // Each entry is tagged with the current user at the moment it is added.
                AuditTrail.AuditTrialEntrys.Add(new SolbeVo.AuditTrail.AuditTrailEntry(Audit, User));
            }
        }

        //save auditTrail
        public bool SaveAuditTrail()
        {
            try
            {
                // Only a zero return counts as success; any exception, including one raised when
                // no trail was created, gives false.
                if (AuditTrail.Save(this.CurrentFileName, Username) == 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }

        }

        //Save Documentation
        public bool SaveDocu()
        {
            // Nothing is caught here, so NewDocumentation must have run first and any write
            // exception reaches the caller.
            if (this.Documentation.Save(this.CurrentFileName, Username) == 0)
            {
                return true;
            }
            return false;
        }

        public bool SaveConfigFile(string ConfigFileName)
        {
            try
            {
                // A zero return from Store means success; an exception is reported as false.
                if (SolbeVo.ConfigFileContainer.ConfigFileStoreControl.Store(this.CurrentFileName, ConfigFileName) == 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }

        }

        //saves method in this container file
        public bool AddMethodToFiles(SolbeVo.Method.MethodContainer Method, bool bAddDocumentationMethod)
        {
            // Builds a reduced method for the file: it copies the given method's sections but has
            // an empty autosampler table and at most the current vial's sample row.
            SolbeVo.Method.MethodContainer SaveMethod = new SolbeVo.Method.MethodContainer();
            SolbeVo.Method.SampleTableLine SampleTableLine = new SolbeVo.Method.SampleTableLine();

            try
            {
                SaveMethod.AutosamplerTable = new List<SolbeVo.Method.AutosamplerLine>();
                SaveMethod.BaseMethod = Method.BaseMethod;
                SaveMethod.Calc = Method.Calc;
                SaveMethod.Calibration = Method.Calibration;
                SaveMethod.ChannelConfig = Method.ChannelConfig;
                SaveMethod.DADConfig = Method.DADConfig;
                SaveMethod.DocumentTable = Method.DocumentTable;
                SaveMethod.Info = Method.Info;
                SaveMethod.LCPrud = Method.LCPrud;
                SaveMethod.SampleTable = new List<SolbeVo.Method.SampleTableLine>();
                SaveMethod.SampleTable.Clear();
                // InjectionVial 2 copies row 1; a vial outside the table leaves the saved sample
                // table empty.
                if (InjectionVial - 1 >= 0 && InjectionVial - 1 < Method.SampleTable.Count)
                {
                    SaveMethod.SampleTable.Add(Method.SampleTable[InjectionVial - 1]);
                }
                //save productiv to container
                if (SaveMethod.Save(this.CurrentFileName, true, Username) == 0)
                {
                    // When the documentation copy is requested, a second save under the
                    // METHOD_DOCUMENTATON type must also return 0, or the whole call reports
                    // false.
                    if (bAddDocumentationMethod == true)
                    {
                        //if save documentationmethod 
                        if (SaveMethod.Save(this.CurrentFileName, true, Username, SolbeVo.FileIOWrapped.METHOD_DOCUMENTATON) == 0)
                        {
                            return true;
                        }
                    }
                    else
                    {
                        return true;
                    }
                }
                return false;
            }
            catch (Exception)
            {
            }
            // An exception while copying or saving returns false.
            return false;
        }


        //adds all kind of block to file
        public bool AddBlockToFiles(byte[] Data, int nTyp, int nAffiliation)
        {
            try
            {
                // The type and affiliation are cast to UInt32, so a negative value wraps: -1
                // becomes 4294967295. The other arguments are fixed constants.
                return SolbeVo.FileIOWrapped.SaveCStarData(this.CurrentFileName, Data, (UInt32)nTyp, 0, "ChrRuntime", "", (UInt32)nAffiliation);
            }
            catch (Exception)
            {
            }
            return false;
        }

        //##################################################################

        //username
        public string Username
        {
            // This is the same field the constructor sets; every save and each new audit entry use
            // it.
            set
            {
                this.User = value;
            }
            get
            {
                return this.User;
            }
        }

        //CurrentFileName
        public string CurrentFileName
        {
            // Every save method in this class writes to this file name.
            set
            {
                this._CurrentFileName = value;
            }
            get
            {
                return this._CurrentFileName;
            }
        }

        //current Vial
        public int InjectionVial
        {
            set
            {
                this._nInjectionVial = value;
            }
            get
            {
                return this._nInjectionVial;
            }
        }


        //takes the saving flag if no save is running
        private bool TryBeginSave()
        {
            // Returns false while another save holds the flag; the caller keeps the flag until it
            // clears it on every exit path.
            lock (_SaveLock)
            {
                if (_IsSaving)
                    return false;
                _IsSaving = true;
                return true;
            }
        }

        //copy of the chromatogram list for saving
        private ChromatogrammProperties[] SnapshotChroms()
        {
            // The array copy is taken under the lock, so a long write doesn't block
            // AddChromatogramm and additions during a save don't disturb the loop.
            lock (ChromsToSave)
            {
                return ChromsToSave.ToArray();
            }
        }

        //sets the save flag of a channel
        private bool SetChannelSaveFlat(int Channel, bool SaveFlag)
        {
            // Changes only the first entry whose channel matches, and returns false when none
            // does.
            foreach (ChromatogrammProperties iter in ChromsToSave)
            {
                if (iter.channel == Channel)
                {
                    iter.CanBeSaved = SaveFlag;
                    return true;
                }
            }
            return false;
        }


        //this class is used to content all properties of a single chomatogramm
        public class ChromatogrammProperties
        {
            public UInt32 version;
            public int slirt;
            public String dimension;
            public float wavelength;
            public float InjectionVolume;
            public int channel;
            public float recoffset;
            public float recfactor;
            /// <summary>
            /// Supplies the value range, the Normalize switch, the acquired data buffer and
            /// CurrentPointInBuffer for saving.
            /// </summary>
            public AquiData ChromData;

            public UInt16 InjectionPerVial;
            /// <summary>
            /// 1-based vial number; NewDocumentation reads its sample info from row Injection_Vial
            /// - 1.
            /// </summary>
            public UInt16 Injection_Vial;
            public String SampleID;
            public float Factor;
            public float Weight;
            public float Int_Std;
            public UInt16 ConcLevel;
            public UInt16 CalcTyp;
            public String Filename;
            /// <summary>
            /// Switched by StartToSave and StopToSave, and false when the entry is created.
            /// </summary>
            public bool CanBeSaved;
        }



        //gets the serial number from the ad hardware as StringBuffer
        [System.Runtime.InteropServices.DllImport("ADPCI7.dll", EntryPoint = "getserial", CharSet = System.Runtime.InteropServices.CharSet.Ansi, SetLastError = false)]
        public static extern void getserial([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]System.Text.StringBuilder serial, Int16 sChannel);


    }
}
