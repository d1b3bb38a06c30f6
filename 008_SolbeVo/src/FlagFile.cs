using System;
using System.Xml;
using System.Runtime.InteropServices;

namespace SolbeVo
{
    /// <summary>
    /// Class which represents a Flag-File
    /// This type of file signalizes that a file is currently open and not complete written / readable.
    ///
    /// This file is saved in the same directory as the original file. Name of the flag-file is the same as the chromatogram file with a leading '~'
    /// 
    /// This Flag-File can also be used to store additional informations (custom-Field) or timeouts.
    /// 
    /// It contains finish-time, machine and process ID
    /// </summary>
    public class FlagFile 
    {
        /// <summary>
        /// Both times start at DateTime.MinValue, which is stored as tick count 0 in the file.
        /// </summary>
        private DateTime _ExpectedFinishTime;
        private DateTime _GeneralTimeOut;
        private bool _bWaitingForCalculation;
        private string _CustomText;
        private string _CreaterMachineName;
        private int _nCreaterProcessID;

        public FlagFile()
        {
            _ExpectedFinishTime = DateTime.MinValue;
            _GeneralTimeOut = DateTime.MinValue;
            _bWaitingForCalculation = false;
            _CustomText = null;
            // Creator identity is taken from the constructing process, so a flag built here always
            // names the current machine and process.
            _CreaterMachineName = System.Environment.MachineName;
            _nCreaterProcessID = System.Diagnostics.Process.GetCurrentProcess().Id;
        }

        /// <summary>
        /// Expected Finish time of the chromatogram.
        /// </summary>
        public DateTime ExpectedFinishTime
        {
            get { return _ExpectedFinishTime; }
            set { _ExpectedFinishTime = value; }
        }

        /// <summary>
        /// Maximal valid timeout for the flag file.
        /// (defaults to 01.01.0001 00:00:00)
        /// </summary>
        public DateTime GeneralTimeOut
        {
            get { return _GeneralTimeOut; }
            set { _GeneralTimeOut = value; }
        }

        /// <summary>
        /// Flag whether the data is waiting for a calculation
        /// </summary>
        public bool WaitingForCalculation
        {
            // Marshalled as a one-byte bool for callers across the native boundary.
            [return: MarshalAs(UnmanagedType.U1)]
            get { return _bWaitingForCalculation; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { _bWaitingForCalculation = value; }
        }

        /// <summary>
        /// Some application may be required to set some additional information 
        /// </summary>
        public string CustomText
        {
            get { return _CustomText; }
            set { _CustomText = value; }
        }

        public string CreaterMachineName
        {
            get { return _CreaterMachineName; }
        }

        public int CreaterProcessID
        {
            get { return _nCreaterProcessID; } 
        }




        /// <summary>
        /// Load data from file
        /// </summary>
        /// <param name="FlagFileName"></param>
        public void Load(string FlagFileName)
        {
            // Required elements ExpectedFinish, TimeOut and WaitingForCalculation throw if missing
            // or malformed; only the creator and Custom elements are optional.
            XmlNode parent;
            XmlDocument d = new XmlDocument();
            d.Load(FlagFileName);

            //get root element
            parent = d.SelectSingleNode("FlagFile");

            //start is a starttimestamp
            DateTime start = new DateTime(long.Parse(parent.SelectSingleNode("ExpectedFinish").InnerText));
            // The stored text is a raw tick count, so it must round-trip through DateTime.Ticks,
            // not a formatted date.
            _ExpectedFinishTime = start;

            //time out is an tiemstamp
            DateTime timeout = new DateTime(long.Parse(parent.SelectSingleNode("TimeOut").InnerText));
            _GeneralTimeOut = timeout;

            //flag wether chromatogram may be read in gui or not
            _bWaitingForCalculation = bool.Parse(parent.SelectSingleNode("WaitingForCalculation").InnerText);

            // Older flag files without a creator name load as null, which makes IsFlagFileValid
            // treat them as valid.
            if (parent["CreaterMachineName"] != null)
            {
                _CreaterMachineName = parent["CreaterMachineName"].InnerText;
            }
            else
            {
                _CreaterMachineName = null;
            }

            if (parent["CreaterProcessID"] != null)
            {
                _nCreaterProcessID = int.Parse(parent["CreaterProcessID"].InnerText);
            }
            else
            {
                // A missing process ID becomes 0; the ID only matters when the machine name
                // matches.
                _nCreaterProcessID  = 0;
            }


            //load any additional data
            if (parent["Custom"] != null)
            {
                // Without a Custom element the field keeps its previous value rather than being
                // reset to null.
                _CustomText = parent["Custom"].InnerText;
            }
        }

        /// <summary>
        /// Save a flag file
        /// </summary>
        /// <param name="FlagFileName"></param>
        public void Save(string FlagFileName)
        {
            // Always writes the creator fields; Custom is written only when set, matching the
            // optional read in Load.
            XmlDocument d = new XmlDocument();
            XmlNode start = d.CreateElement("FlagFile");
            d.AppendChild(start);

            // Times are written as tick counts so Load can rebuild them exactly with new
            // DateTime(long).
            start.AppendChild(d.CreateElement("ExpectedFinish")).InnerText = _ExpectedFinishTime.Ticks.ToString();
            start.AppendChild(d.CreateElement("TimeOut")).InnerText = _GeneralTimeOut.Ticks.ToString();
            start.AppendChild(d.CreateElement("WaitingForCalculation")).InnerText = _bWaitingForCalculation.ToString();
            start.AppendChild(d.CreateElement("CreaterMachineName")).InnerText = _CreaterMachineName;
            start.AppendChild(d.CreateElement("CreaterProcessID")).InnerText = _nCreaterProcessID.ToString();

            if (_CustomText != null)
            {
                start.AppendChild(d.CreateElement("Custom")).InnerText = _CustomText;
            }

            d.Save(FlagFileName);
        }

        /// <summary>
        /// Tries to verify, if the machine / process is still alive
        /// </summary>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsFlagFileValid()
        {

            // Only a flag created on this machine can be checked; a flag from another machine is
            // always reported valid.
            string MachineName = System.Environment.MachineName;
            if (_CreaterMachineName == MachineName)
            {
                try
                {
                    // GetProcessById throws for a process ID not running, so the catch, not the
                    // null test, is what reports a dead creator.
                    if (System.Diagnostics.Process.GetProcessById(_nCreaterProcessID) == null)
                    {
                        return false;
                    }
                }
                catch (Exception)
                {
                    return false;
                }
            }
            // Timeouts and expected finish are not considered here; only creator liveness is.
            return true;
        }


        /// <summary>
        /// Load the flag-file in the same directory as OriginalFileName (expected name if chromatogram/dad/spd...)
        /// </summary>
        /// <param name="OriginalFileName"></param>
        /// <returns></returns>
        public static FlagFile LoadFlagFile(string OriginalFileName)
        {
            //get filename
            string dir = System.IO.Path.GetDirectoryName(OriginalFileName);
            // Flag file name is the data file name with a leading '~' in the same directory, e.g.
            // C:\data\run1.fid gives C:\data\~run1.fid.
            string FileName = "~" + System.IO.Path.GetFileName(OriginalFileName);
            FileName = System.IO.Path.Combine(dir, FileName);

            if (System.IO.File.Exists(FileName))
            {
                FlagFile flag = new FlagFile();
                flag.Load(FileName);
                return flag;
            }
            // Null means no flag file exists; a flag file that fails to parse throws instead.
            return null;
        }

        /// <summary>
        /// Creates and saves a hidden FlagFile in the same directory as the OriginalFile (chromatogram/dad/spd...)
        /// </summary>
        /// <param name="OriginalFileName">Chromatogram (.fid) ...</param>
        /// <param name="ExpectedFinish">DateTime of expected finish</param>
        /// <param name="TimeOut">Maximal validity time</param>
        /// <param name="bWaitingForCalculation">flag whether the data is waiting for a calculation</param>
        public static void DoFlagFile(string OriginalFileName, DateTime ExpectedFinish, DateTime TimeOut, [MarshalAs(UnmanagedType.U1)] bool bWaitingForCalculation)
        {
            //get filename
            string dir = System.IO.Path.GetDirectoryName(OriginalFileName);
            string FileName = "~" + System.IO.Path.GetFileName(OriginalFileName);
            FileName = System.IO.Path.Combine(dir, FileName);

            //save data
            FlagFile flag = new FlagFile();
            flag._ExpectedFinishTime = ExpectedFinish;
            flag._GeneralTimeOut = TimeOut;
            flag._bWaitingForCalculation = bWaitingForCalculation;
            if (System.IO.File.Exists(FileName)) System.IO.File.SetAttributes(FileName, System.IO.FileAttributes.Normal);
            flag.Save(FileName);

            //set as hidden
            System.IO.File.SetAttributes(FileName, System.IO.FileAttributes.Hidden);
        }

        /// <summary>
        /// Creates a hidden flag file with a "Custom" field, as a simple 'locking' interface.
        /// </summary>
        /// <param name="OriginalFile"></param>
        /// <param name="CustomString"></param>
        public static void DoOpenFlagFile(string OriginalFile, string CustomString)
        {
            string dir = System.IO.Path.GetDirectoryName(OriginalFile);
            string FileName = "~" + System.IO.Path.GetFileName(OriginalFile);
            FileName = System.IO.Path.Combine(dir, FileName);

            FlagFile flag = new FlagFile();
            // Times stay at DateTime.MinValue, so this flag only carries the custom text and
            // creator identity.
            flag._CustomText = CustomString;
            if (System.IO.File.Exists(FileName)) System.IO.File.SetAttributes(FileName, System.IO.FileAttributes.Normal);
            flag.Save(FileName);
            System.IO.File.SetAttributes(FileName, System.IO.FileAttributes.Hidden);
        }

        /// <summary>
        /// If the acquisition software is done with file, it should remove the corresponding flag file
        /// </summary>
        /// <param name="OriginalFileName"></param>
        public static void CleanFlagFile(string OriginalFileName)
        {
            //get filename
            string dir = System.IO.Path.GetDirectoryName(OriginalFileName);
            string FileName = "~" + System.IO.Path.GetFileName(OriginalFileName);
            FileName = System.IO.Path.Combine(dir, FileName);

            if (System.IO.File.Exists(FileName))
            {
                // Checking existence first makes cleaning a file without a flag a no-op instead of
                // an error.
                System.IO.File.Delete(FileName);
            }
        }

        public static string GetMachineName()
        {
            return System.Environment.MachineName;
        }

        public static int GetProcessID()
        {
            return System.Diagnostics.Process.GetCurrentProcess().Id;
        }

        /// <summary>
        /// Returns the flag filename
        /// </summary>
        /// <param name="FileName"></param>
        /// <returns></returns>
        private static string GetFlagFileName(string FileName)
        {
            return System.IO.Path.Combine(System.IO.Path.GetDirectoryName(FileName), "~" + System.IO.Path.GetFileName(FileName));
        }
    }
}
