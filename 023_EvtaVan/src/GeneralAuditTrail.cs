using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Security.Cryptography;

using System.Resources;
using System.Threading;


namespace EvtaVan
{
    /// <summary>
    /// General audit trail events.
    /// </summary>
    public enum ModuleCloseReason
    {
        /// <summary>No reason.</summary>
        NoReason = 0,
        /// <summary>No permission.</summary>
        NoPermission = 1,
        // The callers' other names for these two reasons.
        NORMAL = NoReason,
        /// <summary>
        /// These aliases share value 0, so neither a switch nor Enum.ToString can tell them apart,
        /// and ModuleClosed logs no reason for any of them.
        /// </summary>
        SYSTEM = NoReason,
        FormClosed = NoReason,
        No_Error = NoReason,
        NoDataSelected = NoReason,
        OwnerClosed = NoReason,
        NA = NoReason,
        NotClosed = NoReason,
        /// <summary>
        /// FORCEDExit and ForceClose share value 1 with NoPermission, so ModuleClosed appends the
        /// no-permission reason for them.
        /// </summary>
        FORCEDExit = NoPermission,
        ForceClose = NoPermission
    }


    /// <summary>
    /// Static GeneralAuditTrail class.
    /// </summary>
    public static class GeneralAuditTrail
    {
        /// <summary>General audit trail file.</summary>
        public const string _GeneralAuditTrailFile = "GAT.bin";
        /// <summary>Log store directory.</summary>
        public const string _GeneralAuditTrailLogStoreDirectory = "Documentation";
        /// <summary>Log store file base.</summary>
        public const string _GeneralAuditTrailLogStoreFileBase = "GAT";
        /// <summary>Max log file size.</summary>
        public const Int32 _MaxLogFileSize = 5 * 1024 * 1024;

        /// <summary>
        /// Set once in the static constructor. A null _UserControl means Load failed, and the
        /// security check and the security-level suffix are then skipped.
        /// </summary>
        private static System.Resources.ResourceManager _rm;
        private static UserCtrl _UserControl;

        /// <summary>
        /// Initializes static GeneralAuditTrail class.
        /// </summary>
        static GeneralAuditTrail()
        {

            // GetString returns null for a missing key. Concatenated messages then just lose that
            // part, while the String.Format calls throw on a null format.
            _rm =  new System.Resources.ResourceManager("EvtaVan.Strings.Strings", Assembly.GetExecutingAssembly());

            _UserControl = new EvtaVan.UserCtrl();
            try
            {
                _UserControl.Load();
            }
            catch(Exception)
            {
                _UserControl = null;
            }

            // Runs before the first call into the class, so a missing GAT.bin is recreated and
            // logged at startup.
            GATSecurityCheck();
        }


        /// <summary>General audit trail Security check.</summary>
        private static void GATSecurityCheck()
        {
            // The trail lives next to the executable, not in a per-user folder.
            string GATFileName = Path.Combine(Application.StartupPath, _GeneralAuditTrailFile);

            // Security check
            if(_UserControl != null)
            {
                // If GAT.bin file is like in ChromCapture version V2.5.xx or later, no need for error handling
                // If GAT.bin file is like in ChromCapture version V2.4.xx or earlier, we need to handle it in glp mode
                if((_UserControl.GetSecurityLevel() == UserCtrl.ChrSecurityLevel.GLP) && (!File.Exists(GATFileName)))
                {
                    // Glp check with no general audit trail file signals error in audit trail, because 
                    // since V2.5.xx general audit trail file is always created and audit trail events are written
                    try
                    {
                        // Failures while flagging the error are swallowed, and the missing file is
                        // still recreated below.
                        _UserControl.Load();
                        _UserControl.GLPFlag = UserCtrl.GLPComform.AuditTrailError;
                        _UserControl.Save();
                    }
                    catch { }
                }


                // Runs at every security level, after the GLP step. Once this block has run the
                // file exists, so swapping the two blocks would hide a missing file from the GLP
                // check.
                if(!File.Exists(GATFileName))
                {
                    try
                    {
                        File.Create(GATFileName).Close();
                        // The file is created before this call on purpose. WriteCreatedEntry goes
                        // through WriteEntry, which runs this check again, and only an existing
                        // file stops that nested check from recursing.
                        WriteCreatedEntry();
                    }
                    catch { }

                    // Passes doCheck false so this write does not re-enter the check. It is
                    // written even when the creation above failed, since appending through a
                    // StreamWriter creates the file.
                    WriteEntry(DateTime.Now, "", _rm.GetString("GATAuditNotFound"), false);
                }
            }
        }              



        /// <summary>
        /// Write module opened entry to audit trail.
        /// </summary>
        /// <param name="User">User name.</param>
        /// <param name="ModuleName">Module name.</param>
        public static void ModuleOpend(string User, string ModuleName)
        {
            // Get security level
            String SecLev = "";

            if(_UserControl != null)
            {
                UserCtrl.ChrSecurityLevel securityLevel = _UserControl.GetSecurityLevel();
                if(securityLevel == UserCtrl.ChrSecurityLevel.WithPassword)
                {
                    // The suffix carries its leading space, so it follows ModuleName as " " plus
                    // the level text.
                    SecLev = SecLev + " " + _rm.GetString("GATModuleOpendSecurityLevelPassword");
                }
                else if (securityLevel == UserCtrl.ChrSecurityLevel.GLP)
                {
                    SecLev = SecLev + " " + _rm.GetString("GATModuleOpendSecurityLevelGRP");
                }
            }
            // Write audit trail entry
            WriteEntry(DateTime.Now, User, _rm.GetString("GATModuleOpen")+ModuleName + SecLev);
        }


        /// <summary>
        /// Write creted entry to audit trail.
        /// </summary>
        public static void WriteCreatedEntry()
        {
            // Write audit trail entry
            string machine = Environment.MachineName;
            // The GATCreated string is formatted with the machine name as argument 0.
            WriteEntry(DateTime.Now, "System", String.Format(_rm.GetString("GATCreated"), machine));
        }
        
        
        
        /// <summary>
        /// Write module closed entry to audit trail.
        /// </summary>
        /// <param name="User">User name.</param>
        /// <param name="ModuleName">Module name.</param>
        /// <param name="Permission">Module close reason.</param>
        public static void ModuleClosed(string User, string ModuleName, ModuleCloseReason Permission)
        {
            string CloseModuleReason = null;
            switch (Permission)
            {
                case ModuleCloseReason.NoPermission:
                    CloseModuleReason = _rm.GetString("GATModuleClosedNoPermission");
                break;
                default:
                break;
            }

            // Null here means no reason applies. Only NoPermission and its aliases get the reason
            // appended in parentheses, e.g. "<module> (<reason>)".
            if (CloseModuleReason == null)
            {
                // Write audit trail entry
                WriteEntry(DateTime.Now, User, _rm.GetString("GATModuleClosed")+ModuleName);
            }
            else
            {
                // Write audit trail entry
                WriteEntry(DateTime.Now, User, _rm.GetString("GATModuleClosed")+ModuleName+" ("+CloseModuleReason+")");
            }
        }


        /// <summary>
        /// Write configuration save entry to audit trail.
        /// </summary>
        /// <param name="User">User name.</param>
        /// <param name="Configuration">Configuration name.</param>
        public static void ConfigurationSaved(string User, string Configuration)
        {
            // Write audit trail entry
            WriteEntry(DateTime.Now, User, _rm.GetString("GATConfigurationSaved")+Configuration);
        }


        /// <summary>
        /// Write skin save entry to audit trail.
        /// </summary>
        /// <param name="User">User name.</param>
        /// <param name="Skin">Skin name.</param>
        public static void SkinSaved(string User, string Skin)
        {
            // Write audit trail entry
            WriteEntry(DateTime.Now, User, _rm.GetString("GATSkinSaved")+Skin);
        }


        /// <summary>
        /// Write report save entry to audit trail.
        /// </summary>
        /// <param name="User">User name.</param>
        /// <param name="Report">Report name.</param>
        public static void ReportSaved(string User, string Report)
        {
            // Write audit trail entry
            WriteEntry(DateTime.Now, User, _rm.GetString("GATReportSaved")+Report);
        }
                
        
        /// <summary>
        /// Write sequence save entry to audit trail.
        /// </summary>
        /// <param name="User">User name.</param>
        /// <param name="Sequence">Sequence name.</param>
        public static void SequenceSaved(string User, string Sequence)
        {
            // Write audit trail entry
            WriteEntry(DateTime.Now, User, _rm.GetString("GATSequenceSaved")+Sequence);
        }


        /// <summary>
        /// Write method save entry to audit trail.
        /// </summary>
        /// <param name="User">User name.</param>
        /// <param name="Method">Method name.</param>
        public static void MethodSaved(string User, string Method)
        {
            // Write audit trail entry
            WriteEntry(DateTime.Now, User, _rm.GetString("GATMethodeSaved")+Method);
        }


        /// <summary>
        /// Write acquisition sequence load entry to audit trail.
        /// </summary>
        /// <param name="User">User name.</param>
        /// <param name="Sequence">Sequence name.</param>
        public static void AcquisitionSequenceLoaded(string User, string Sequence)
        {
            // Write audit trail entry
            WriteEntry(DateTime.Now, User, _rm.GetString("GATAcquisitionSequenceLoaded")+Sequence);
        }


        /// <summary>
        /// Write acquisition sequence started entry to audit trail.
        /// </summary>
        /// <param name="User">User name.</param>
        /// <param name="Sequence">Sequence name.</param>
        public static void AcquisitionSequenceStarted(string User, string Sequence)
        {
            // Write audit trail entry
            WriteEntry(DateTime.Now, User, _rm.GetString("GATAcquisitionSequenceStarted")+Sequence);
        }


        /// <summary>
        /// Write acquisition sequence finished entry to audit trail.
        /// </summary>
        /// <param name="User">User name.</param>
        /// <param name="Sequence">Sequence name.</param>
        public static void AcquisitionSequenceFinished(string User, string Sequence)
        {
            // Write audit trail entry
            WriteEntry(DateTime.Now, User, _rm.GetString("GATAcquisitionSequenceFinished")+Sequence);
        }


        /// <summary>
        /// Write acquisition sequence stopped entry to audit trail.
        /// </summary>
        /// <param name="User">User name.</param>
        /// <param name="Sequence">Sequence name.</param>
        public static void AcquisitionSequenceStopped(string User, string Sequence)
        {
            // Write audit trail entry
            WriteEntry(DateTime.Now, User, _rm.GetString("GATAcquisitionSequenceStopped")+Sequence);
        }


        /// <summary>
        /// Write acquisition sequence aborted entry to audit trail.
        /// </summary>
        /// <param name="User">User name.</param>
        /// <param name="Sequence">Sequence name.</param>
        public static void AcquisitionSequenceAborted(string User, string Sequence)
        {
            // Write audit trail entry
            WriteEntry(DateTime.Now, User, _rm.GetString("GATAcquisitionSequenceAborted")+Sequence);
        }


        /// <summary>
        /// User add entry.
        /// </summary>
        /// <param name="User">User name.</param>
        /// <param name="NewUser">New user name.</param>
        public static void NewUser(string User, string NewUser)
        {
            // Write audit trail entry
            WriteEntry(DateTime.Now, User, _rm.GetString("GATNewUser")+NewUser);
        }


        /// <summary>
        /// User deleted entry.
        /// </summary>
        /// <param name="User">User name.</param>
        /// <param name="deletedUser">User name to be deleted.</param>
        public static void UserDeleted(string User, string deletedUser)
        {
            // Write audit trail entry
            WriteEntry(DateTime.Now, User, _rm.GetString("GATDeleteUser")+deletedUser);
        }


        /// <summary>
        /// Security level changed entry to audit trail.
        /// </summary>
        /// <param name="User">User whose security level changed.</param>
        /// <param name="newLevel">New security level.</param>
        public static void SecurityLevelChanged(string User, UserCtrl.ChrSecurityLevel newLevel)
        {
            // Fallback for any level not matched below; this text is not localised.
            string newSecurityLevel = "Unknown";
            if(newLevel == UserCtrl.ChrSecurityLevel.WithPassword)
            {
                newSecurityLevel = _rm.GetString("GATSecurityLevelAuth");
            }
            else if(newLevel == UserCtrl.ChrSecurityLevel.WithoutPassword)
            {
                newSecurityLevel = _rm.GetString("GATSecurityLevelNoAuth");
            }
            else if(newLevel == UserCtrl.ChrSecurityLevel.GLP)
            {
                newSecurityLevel = _rm.GetString("GATSecurityLevelGRP");
            }
            
            // Write audit trail entry
            WriteEntry(DateTime.Now, User, _rm.GetString("GATSecurityLevelChanged")+newSecurityLevel);
        }


        /// <summary>
        /// Write user administration saved entry.
        /// </summary>
        /// <param name="User">User name of user administration saved.</param>
        public static void UserAdministrationSaved(string User)
        {
            // Write audit trail entry
            WriteEntry(DateTime.Now, User, _rm.GetString("GATUserAdministrationSaved"));
        }


        /// <summary>
        /// Write invalid password input entry.
        /// </summary>
        /// <param name="User">User name of invalid password entry.</param>
        public static void InvalidPasswordInput(string User)
        {
            // Write audit trail entry
            WriteEntry(DateTime.Now, User, _rm.GetString("GATInvalidPasswordLogin"));
        }


        /// <summary>
        /// Write user locked entry.
        /// </summary>
        /// <param name="User">User name.</param>
        public static void UserLocked(string User)
        {
            // Write audit trail entry
            WriteEntry(DateTime.Now, User, _rm.GetString("GATUserLocked"));
        }

        
        /// <summary>
        /// Write lock time changed entry.
        /// </summary>
        /// <param name="User">User name.</param>
        /// <param name="dMinutes">Minutes.</param>
        public static void UserLockTimeChanged(string User, Double dMinutes)
        {
            // Write audit trail entry
            WriteEntry(DateTime.Now, User, String.Format(_rm.GetString("GATUserLockTimeChanged"), dMinutes.ToString()));
        }


        /// <summary>
        /// Write user unlocked entry.
        /// </summary>
        /// <param name="User">User name.</param>
        /// <param name="UnlockedUser">Unlocked user name.</param>
        public static void UserUnlocked(string User, string UnlockedUser)
        {
            // Write audit trail entry
            WriteEntry(DateTime.Now, User, String.Format(_rm.GetString("GTAUserUnlocked"), UnlockedUser));
        }


        /// <summary>
        /// Write inactivity time changed entry.
        /// </summary>
        /// <param name="User">User name.</param>
        /// <param name="dMinutes">Minutes.</param>
        public static void InactivityTimeChanged(string User, Double dMinutes)
        {
            // Write audit trail entry
            WriteEntry(DateTime.Now, User, String.Format(_rm.GetString("GATInactivityTimeChanged"), dMinutes.ToString()));
        }


        /// <summary>
        /// Write auto lock entry.
        /// </summary>
        public static void AutoLock()
        {
            // Write audit trail entry
            WriteEntry(DateTime.Now, "", String.Format(_rm.GetString("GTAAutoLock")));
        }


        /// <summary>
        /// Write manual lock entry.
        /// </summary>
        /// <param name="User">Locking user name.</param>
        public static void ManualLock(string User)
        {
            // Write audit trail entry
            WriteEntry(DateTime.Now, User, String.Format(_rm.GetString("GTAManualLock")));
        }


        /// <summary>
        /// Write reset GLP error entry.
        /// </summary>
        /// <param name="User">User name.</param>
        public static void GLPErrorReset(string User)
        {
            // Write audit trail entry
            WriteEntry(DateTime.Now, User, String.Format(_rm.GetString("GATGLPErrorReset")));
        }


        /// <summary>
        /// Writes all devices are stopped manually entry.
        /// </summary>
        public static void AllDevicesManuallyStopped(string User)
        {
            // Write audit trail entry
            WriteEntry(DateTime.Now, User, _rm.GetString("GATDevicesStopped"));
        }


        /// <summary>
        /// Write MDF Main Pump start entry.
        /// </summary>
        /// <param name="User">User.</param>
        public static void MDFMainPumpStart(string User)
        {
            // Write audit trail entry
            WriteEntry(DateTime.Now, User, _rm.GetString("GATMDFBase") + _rm.GetString("GATMainPumpStart"));
        }


        /// <summary>
        /// Write MDF Main Pump stop entry.
        /// </summary>
        /// <param name="User">User.</param>
        public static void MDFMainPumpStop(string User)
        {
            // Write audit trail entry
            WriteEntry(DateTime.Now, User, _rm.GetString("GATMDFBase") + _rm.GetString("GATMainPumpStop"));
        }


        /// <summary>
        /// Write MDF Main Pump set flow rate entry.
        /// </summary>
        /// <param name="User">User.</param>
        /// <param name="fFlowrate">Flow rate.</param>
        public static void MDFMainPumpFlowrate(string User, float fFlowrate)
        {
            // Write audit trail entry
            WriteEntry(DateTime.Now, User, _rm.GetString("GATMDFBase") + String.Format(_rm.GetString("GATMainPumpFlowrate"), fFlowrate.ToString("N2")));
        }


        /// <summary>
        /// Write MDF Main Pump set solvent entry.
        /// </summary>
        /// <param name="User">User.</param>
        /// <param name="A">A.</param>
        /// <param name="B">B.</param>
        /// <param name="C">C.</param>
        /// <param name="D">D.</param>
        public static void MDFMainPumpSolvent(string User, float A, float B, float C, float D)
        {
            // Write audit trail entry
            WriteEntry(DateTime.Now, User, _rm.GetString("GATMDFBase") + String.Format(_rm.GetString("GATMainPumpSolvents"), A.ToString("N1"), B.ToString("N1"), C.ToString("N1"), D.ToString("N1")));
        }


        /// <summary>
        /// Write MDF performed entry.
        /// </summary>
        /// <param name="User">User.</param>
        /// <param name="Text">Text.</param>
        public static void MDFPerformed(string User, string Text)
        {
            // Write audit trail entry
            WriteEntry(DateTime.Now, User, _rm.GetString("GATMDFBase") + Text);
        }


        /// <summary>
        /// Write audit trail entry.
        /// </summary>
        /// <param name="Time">Time.</param>
        /// <param name="User">User.</param>
        /// <param name="Message">Message.</param>
        private static void WriteEntry(DateTime Time, string User, string Message)
        {
            // Every public entry point goes through here, so each write first runs the security
            // check.
            WriteEntry(Time, User, Message, true);
        }


        /// <summary>
        /// Write audit trail entry.
        /// </summary>
        /// <param name="Time">Time.</param>
        /// <param name="User">User.</param>
        /// <param name="Message">Message.</param>
        /// <param name="doCheck">Flag if to do check.</param>
        private static void WriteEntry(DateTime Time, string User, string Message, bool doCheck)
        {
            // The order matters here. The check recreates a missing file, rotation then archives
            // an oversized one, and only then is the entry appended, so it lands in the current
            // file.
            if(doCheck) GATSecurityCheck();
            // Rotation may itself call WriteCreatedEntry, which re-enters WriteEntry. By then the
            // log is truncated, so the nested rotation finds it small and stops. The new file
            // starts with a "created" record, followed by this entry.
            DoLogStore();


            // Record layout, which ReadStream reads back in the same order: an Int64 from
            // DateTime.ToBinary, the user length in chars as Int32, two bytes per char, then the
            // same pair for the message. Example: user "Al" and message "Hi" take 8 + 4 + 4 + 4 +
            // 4 = 24 bytes.
            try
            {
                // Store general audit trail
                using (StreamWriter fs = new StreamWriter(Path.Combine(Application.StartupPath, _GeneralAuditTrailFile), true))
                {
                    // Nothing goes through the StreamWriter itself; it only opens the file in
                    // append mode. Disposing it closes the stream the BinaryWriter wrote to.
                    BinaryWriter w = new BinaryWriter(fs.BaseStream);
                    w.Write(Time.ToBinary());

                    // User and Message must not be null: reading Length throws, the retry throws
                    // too, and the entry is dropped. Callers with no user pass an empty string.
                    w.Write(User.Length);
                    foreach(char c in User)
                    {
                        // Each UTF-16 code unit is stored as two bytes. ReadStream casts it back
                        // to char, so surrogate pairs round-trip unchanged.
                        w.Write((Int16)c);
                    }

                    w.Write(Message.Length);
                    foreach(char c in Message)
                    {
                        w.Write((Int16)c);
                    }
                }
            }
            catch (Exception)
            {
                // One retry after 10 ms, for example when another writer briefly holds the file. A
                // second failure is dropped silently.
                System.Threading.Thread.Sleep(10);

                try
                {
                    using (StreamWriter fs = new StreamWriter(Path.Combine(Application.StartupPath, _GeneralAuditTrailFile), true))
                    {
                        BinaryWriter w = new BinaryWriter(fs.BaseStream);
                        w.Write(Time.ToBinary());

                        w.Write(User.Length);
                        foreach (char c in User)
                        {
                            w.Write((Int16)c);
                        }

                        w.Write(Message.Length);
                        foreach (char c in Message)
                        {
                            w.Write((Int16)c);
                        }
                    }
                }
                catch (Exception)
                {

                }
            }


            // Set GAT to hidden
            try
            {
                // SetAttributes replaces all attributes, so after each write Hidden is the file's
                // only attribute.
                File.SetAttributes(Path.Combine(Application.StartupPath, _GeneralAuditTrailFile), FileAttributes.Hidden);
            }
            catch(Exception) {}      
        }



        /// <summary>General audit trail log store.</summary>
        /// <remarks>If general audit trail file is greater than 5MB, store the current file encrypted in the documentation directory.</remarks>
        private static void DoLogStore()
        {
            // Any rotation error is swallowed, including a missing live file whose Length throws,
            // and the entry is still written to the current file.
            try
            {
                string CurrentLog = Path.Combine(Application.StartupPath, _GeneralAuditTrailFile);
                string DocumentationDir = Path.Combine(Application.StartupPath, _GeneralAuditTrailLogStoreDirectory);


                FileInfo fi = new FileInfo(CurrentLog);
                // Rotation triggers only above 5 MiB (5,242,880 bytes) and runs before the append.
                // The live file can therefore exceed the limit by the record being written.
                if(_MaxLogFileSize < fi.Length)
                {

                    // No-op when the directory already exists.
                    Directory.CreateDirectory(DocumentationDir);


                    string DocumentationFileName;

                    string end_day;
                    string end_month;
                    string end_year;

                    #region generation of new filename
                    // start day
                    end_day = fi.CreationTime.Day.ToString();
                    // The archive is named after the live file's creation time, with day and month
                    // padded to two digits, e.g. day 7 becomes "07".
                    if(end_day.Length == 1)
                        end_day = "0" + end_day;

                    // start month
                    end_month = fi.CreationTime.Month.ToString();
                    if(end_month.Length == 1)
                        end_month = "0" + end_month;

                    // start year
                    end_year = fi.CreationTime.Year.ToString();

                    // Resulting name: "GAT dd-mm-yyyy.cbin" in the Documentation folder next to
                    // the executable.
                    DocumentationFileName = Path.Combine(DocumentationDir, "GAT " + end_day + "-" + end_month + "-" + end_year + ".cbin");
                    int index = 1;
                    // Several archives can carry the same date. The first free name among " (1)",
                    // " (2)", ... is used, so GetFileStream, which creates or overwrites, never
                    // replaces an earlier archive.
                    while(File.Exists(DocumentationFileName))
                    {
                        DocumentationFileName = Path.Combine(DocumentationDir, "GAT " + end_day + "-" + end_month + "-" + end_year + " (" + index + ").cbin");
                        index++;
                    }
                    #endregion


                    DocumentLogFile(DocumentationFileName, CurrentLog);
                }
            }
            catch (Exception)
            {}

        }



        /// <summary>Stores the current log file encrypted and truncates it.</summary>
        /// <param name="DocumentationFileName">Documentation file name.</param>
        /// <param name="CurrentLog">Current log file name.</param>
        private static void DocumentLogFile(string DocumentationFileName, string CurrentLog)
        {
            //Write current log file in documentation .cbin file
            int read;
            // Closed in finally so the live log is released even when writing the archive fails.
            BinaryReader br = new BinaryReader(new StreamReader(CurrentLog).BaseStream);
            try
            {
                // Disposing the CryptoStream writes the final padded block and closes the file.
                // Without the using, the tail of the log would be missing from the archive.
                using(Stream doc_unencrypted = GetFileStream(DocumentationFileName, false))
                {
                    // Write events
                    do
                    {
                        read = br.BaseStream.ReadByte();
                        if(0 <= read)
                            doc_unencrypted.WriteByte((Byte)read);

                    }
                    while(0 <= read);
                }
            }
            finally
            {
                br.Close();
            }

            // truncate the currently used file
            try
            {
                // Reached only when the copy above finished without throwing. A failed copy
                // propagates to the catch in DoLogStore and leaves the live log intact.
                FileStream fs = File.Open(CurrentLog, FileMode.Truncate);
                fs.Close();

                // Starts the emptied log with a "created" record. The nested check in WriteEntry
                // finds the file present and does nothing more.
                WriteCreatedEntry();
            }
            catch { }
        }
        
        
        
        /// <summary>Opens an encrypted file stream.</summary>
        /// <param name="FileName">File name.</param>
        /// <param name="bRead">True to read, false to write.</param>
        /// <returns>Crypto stream on the file.</returns>
        public static CryptoStream GetFileStream(string FileName, bool bRead )
        {
            // Reading and writing share this key and IV, so changing either leaves existing .cbin
            // archives undecryptable. DES needs exactly 8 bytes for each.
            byte[] bytesKey = {0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08};
            byte[] bytesIV  = {0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08};

            DESCryptoServiceProvider objDES =  new DESCryptoServiceProvider();
            // In read mode a missing file throws here.
            FileStream objFS = new FileStream(FileName, bRead ? FileMode.Open : FileMode.Create );
            // The caller owns the returned stream, and disposing it also closes the FileStream.
            // With bRead false, FileMode.Create overwrites an existing file.
            CryptoStream objCryptoStream = new CryptoStream(objFS, bRead ? objDES.CreateDecryptor(bytesKey,bytesIV) : objDES.CreateEncryptor(bytesKey,bytesIV), bRead ? CryptoStreamMode.Read : CryptoStreamMode.Write);
            return objCryptoStream;
        }



        /// <summary>Loads the audit trail entries of a file.</summary>
        /// <param name="FileName">File name.</param>
        /// <returns>Audit trail entries.</returns>
        public static List<GeneralAuditTrailEntry> Load(string FileName)
        {
            List<GeneralAuditTrailEntry> events = new List<GeneralAuditTrailEntry>();

            int read;
            Boolean readDecrypt = false;

            #region store the encrypted file in a MemoryStream
            MemoryStream ms_unencrypted = new MemoryStream();
            try
            {
                // Ordinal, case-sensitive compare: only the lowercase ".cbin" extension is
                // decrypted, and any other extension is parsed as a plain record file.
                if (Path.GetExtension(FileName) == ".cbin")
                {
                    using (CryptoStream doc_unencrypted = GetFileStream(FileName, true))
                    {

                        do
                        {
                            read = doc_unencrypted.ReadByte();
                            if (0 <= read)
                                ms_unencrypted.WriteByte((Byte)read);
                        } while (0 <= read);

                        // Rewinds after filling the buffer so parsing starts at the first record.
                        ms_unencrypted.Seek(0, SeekOrigin.Begin);

                        // Disposing the reader also disposes the MemoryStream.
                        using (BinaryReader br = new BinaryReader(ms_unencrypted))
                        {
                            ReadStream(br, events);
                        }

                        readDecrypt = true;
                    }
                }
            }
            catch(Exception) { }
            #endregion

            // Also reached when decryption throws, so a damaged .cbin is parsed raw. A missing
            // file or an open failure here is not caught and reaches the caller.
            if (!readDecrypt)
            {

                // Read the file unencrypted
                StreamReader sr_encrypted = new StreamReader(File.Open(FileName, FileMode.Open));

                // File.Open with only a mode requests read/write access with no sharing, so
                // writers fail while the file is being parsed.
                using (BinaryReader br = new BinaryReader(sr_encrypted.BaseStream))
                {
                    ReadStream(br, events);
                }
            }

            return events;
        }


        /// <summary>Reads audit trail entries from a stream.</summary>
        private static void ReadStream(BinaryReader br, List<GeneralAuditTrailEntry> s)
        {
            // Each record is parsed in its own try. A record that fails is dropped, and reading
            // continues from wherever the failed read stopped.
            while (br.BaseStream.Position < br.BaseStream.Length)
            {
                try
                {
                    // The field order must match WriteEntry exactly. FromBinary restores the
                    // DateTimeKind stored by ToBinary.
                    DateTime time = DateTime.FromBinary(br.ReadInt64());

                    string user = "";
                    // The length counts chars, each stored as two bytes.
                    int stringlength = br.ReadInt32();
                    for (int i = 0; i < stringlength; i++)
                    {
                        user += (char)br.ReadInt16();
                    }

                    string text = "";
                    stringlength = br.ReadInt32();
                    for (int i = 0; i < stringlength; i++)
                    {
                        text += (char)br.ReadInt16();
                    }

                    s.Add(new GeneralAuditTrailEntry(time, user, text));
                }
                catch (Exception) { }
            }
        }

    }
}
