using System.IO;

namespace LicensData
{
    /// <summary>
    /// The suite's licence, read by the programs from a licence file (*.lns) in their folder.
    /// The maker's licence format and the key that proves a file genuine are not part of this
    /// code, so no file is accepted as a valid licence: every program runs as its code runs it
    /// unlicensed (the demo version), with no additional identifications, and ChrUpdate refuses.
    /// </summary>
    public class Licens
    {
        /// <summary>
        /// The versions that a licence can grant. The first one is the unlicensed demo version.
        /// </summary>
        public enum ChromStar7Version
        {
            DemoVersion,
            Student,
            BetaVersion,
            DemoVersion21CFR,
            ViewerVersion,
            QASRuntime,
            Version_2,
            Version_3,
            Version_65,
            Light,
            Padded,
            Restricted,
            GLPDisabledRestricted,
            SpectralLibraryView,
            LWN0,
            LWN1
        }

        private ChromStar7Version _Version = ChromStar7Version.DemoVersion;
        private string[] _AdditionalIdentifications = new string[0];
        private string _ADCSerial = null;
        private string _ApplicationVersion = null;

        /// <summary>The version that the licence grants.</summary>
        public ChromStar7Version Version
        {
            get { return _Version; }
        }

        /// <summary>Identifications of the licensed plug-ins (a plug-in is loaded when one contains its own).</summary>
        public string[] AdditionalIdentifications
        {
            get { return _AdditionalIdentifications; }
        }

        /// <summary>Serial of the ADC board that the licence is bound to; null without a licence.</summary>
        public string ADCSerial
        {
            get { return _ADCSerial; }
        }

        /// <summary>The licensed application version; null without a licence.</summary>
        public string ApplicationVersion
        {
            get { return _ApplicationVersion; }
        }

        /// <summary>
        /// Reads the licence file at Path. A file that can't be opened throws; a file that is not
        /// a valid licence (and, without the maker's key, none is) leaves the demo version.
        /// </summary>
        public void Load(string Path)
        {
            using (File.OpenRead(Path)) { }
            _Version = ChromStar7Version.DemoVersion;
            _AdditionalIdentifications = new string[0];
            _ADCSerial = null;
            _ApplicationVersion = null;
        }

        /// <summary>
        /// Loads the runtime's licence from StartupPath; it is valid only for the ADC board with
        /// serial SerialA or SerialB ("00-00-00-00-00" when there is none).
        /// </summary>
        public void LoadMyLicens(string StartupPath, string SerialA, string SerialB)
        {
            LoadReprocessStationLicens(StartupPath);
            if (_ADCSerial != SerialA && _ADCSerial != SerialB)
                _Version = ChromStar7Version.DemoVersion;
        }

        /// <summary>Loads the first licence file in StartupPath; without one the demo version stays.</summary>
        public void LoadReprocessStationLicens(string StartupPath)
        {
            string[] files = Directory.GetFiles(StartupPath, "*.lns");
            if (files.Length > 0)
                Load(files[0]);
        }
    }
}
