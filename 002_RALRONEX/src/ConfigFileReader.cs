/*
 * Loads instrument settings from one file and exposes each section as a small nested data object.
 * The file can be either an XML configuration read through ConfigurationFile or an INI-style file
 * read through the Win32 profile API. ReadFile picks the reader by extension; for an unknown
 * extension it tries the XML loader first and falls back to the INI reader on any exception. The
 * INI reader marks missing values with "-1", validates the result with Check, and returns a bit
 * mask of the sections it found. Both readers fill the same private fields, which the Get methods
 * return (null when a section was absent) and the Writer properties create on demand.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using System.IO;
using System.Globalization;
using SolbeVo.Configuration;
using System.Xml;
using System.Windows.Forms;

namespace RALRONEX
{
    #region CONFIGFILEREADER

    /// <summary>
    /// Holds one configuration file path and the section objects parsed from it. The constructor
    /// that takes a file name must be used before ReadFile is called.
    /// </summary>
    [Serializable]
    public class ConfigFileReader
    {
        /// <summary>
        /// Number of OParN keys that GetOptionalParameter probes in each device section, OPar1
        /// through OPar4.
        /// </summary>
        public const uint MAXOPARS = 4;
        /// <summary>
        /// Upper bound on the ADC channel keys read from an INI file. It equals the 8 slots that
        /// ADCSource allocates in its constructor, so the channel index in ReadChromConfig never
        /// runs past the arrays.
        /// </summary>
        public const uint MAXCHANNELS = 8;
        /// <summary>
        /// Bit mask of the sections found. It is assigned only at the end of a successful
        /// ReadChromConfig; ReadCCF never writes it.
        /// </summary>
        public uint m_nReadProperties;
        /// <summary>
        /// Each section flag is a distinct bit, so ReadChromConfig combines them with OR. For
        /// example, ADC plus Pump gives 0x1 | 0x4 = 0x5, and a caller tests one section with (mask
        /// &amp; PUMPAVAIBLE) != 0.
        /// </summary>
        public const uint ADCAVAIBLE = 0x00000001;
        public const uint NETAVAIBLE = 0x00000002;
        public const uint PUMPAVAIBLE = 0x00000004;
        public const uint SAMPLERAVAIBLE = 0x00000008;
        public const uint DETECTORAVAIBLE = 0x00000010;
        public const uint DIRECTORIESAVAIBLE = 0x00000020;
        public const uint DADAVAIBLE = 0x00000040;
        public const uint VIEWAVAIBLE = 0x00000080;
        /// <summary>
        /// 0x100 is 256. Besides serving as a flag, this value is the character capacity of every
        /// profile-read buffer (see the constructor and GetOptionalParameter).
        /// </summary>
        public const uint WINDOWAVAIBLE = 0x00000100;
        

        /// <summary>
        /// Path passed to the constructor. It is used for the extension dispatch and by every
        /// profile call.
        /// </summary>
        private string m_strCfgFile;
        /// <summary>
        /// Capacity passed as nSize to GetPrivateProfileStringA, so longer INI values come back
        /// truncated. The path constructor sets it to 256; the parameterless constructor leaves it
        /// at 0.
        /// </summary>
        private uint m_nInputBuffSize;

        /// <summary>
        /// Each section field stays null until a reader finds that section. ReadCCF and
        /// ReadChromConfig write the same fields, so the getters work the same way for both
        /// formats.
        /// </summary>
        private ADCSource m_ADCSource;
        private NETSource m_NETSource;
        private Pump m_Pump;
        private Sampler m_Sampler;
        private Detector m_Detector;
        private Directories m_Directorys;
        private DAD m_DAD;
        private View m_view;
        private Doc m_Documentation;
        private Visualization m_Visualization;
        private Remoting m_Remoting;
        private Valve m_Valves;
        /// <summary>
        /// Plug-in manager, LC extension and calculation settings are set only by ReadCCF; an INI
        /// read leaves them null.
        /// </summary>
        private ConfigurationPlugInManager m_PlugIns;
        private ConfigurationLCExtension m_LCExtenstion;
        private ConfigurationCalculationSettings m_ConfigurationCalculationSettings;
        /// <summary>
        /// Filled only from an XML file; an INI read leaves it null, so IsQualified is then false.
        /// </summary>
        private ConfigurationQualification m_Qualification=null;

        /// <summary>
        /// Holds the inverse of ConfigurationFile.HashVerified (see ReadCCF), so it is true when
        /// hash verification did not succeed. It is false after construction and after an INI read.
        /// </summary>
        private bool _bHashSumCorrect;

        /// <summary>
        /// Gets a value that is true when the hash verification of the config file failed.
        /// </summary>
        public bool WasManipulated
        {
            get { return _bHashSumCorrect; }
        }

        /// <summary>
        /// Assigned by OnCCFLoad when ConfigurationFile raises OnLoad during ReadCCF. It stays null
        /// on the INI path, and ClearXmlDoc resets it.
        /// </summary>
        private XmlDocument _LastCCFLoadedXMlDocument = null;

        /// <summary>
        /// Stores the last loaded Xml document
        /// </summary>
        public XmlDocument CurrentXmlDocument
        {
            get { return _LastCCFLoadedXMlDocument; }
        }
        /// <summary>
        /// Gets the acutal configuration calculation settings. (Can be null)
        /// </summary>
        public ConfigurationCalculationSettings ConfigurationCalculationSettings
        {
            get { return m_ConfigurationCalculationSettings; }
        }
        /// <summary>
        /// Clears the last loaded Xml document.
        /// </summary>
        public void ClearXmlDoc()
        {
            // Only the document reference is dropped; the section objects that were already parsed
            // remain available.
            _LastCCFLoadedXMlDocument = null;
        }
        /// <summary>
        /// Removes all data sources
        /// </summary>
        public void RemoveAllDataSource()
        {
            // Only the ADC, NET and DAD sources are cleared; pump, sampler, detector and the other
            // sections are kept. Afterwards GetADC, GetNET and GetDAD return null, while the
            // matching Writer properties would create fresh empty objects.
            m_ADCSource = null;
            m_NETSource = null;
            m_DAD = null;
        }

        /// <summary>
        /// Returns true when the qualification information is inside the configfile.
        /// </summary>
        public bool IsQualified
        {
            get
            {
                // Nested checks avoid dereferencing null. Both IQ and OQ must be present and have
                // a length above zero; for example, an IQ of length 3 with a null OQ gives false.
                if (m_Qualification != null)
                {
                    if (m_Qualification.IQ != null)
                    {
                        if (m_Qualification.OQ != null)
                        {
                            if (m_Qualification.IQ.Length > 0 && m_Qualification.OQ.Length > 0)
                                return true;
                        }
                    }
                }
                return false;
            }
        }

        public ConfigurationQualification Qualification
        {
            get
            {
                // Null after an INI read, or when the XML file carries no qualification block.
                return m_Qualification;
            }
        }

        public string Filename
        {
            get
            {
                // Null on an instance built with the parameterless constructor.
                return m_strCfgFile;
            }
        }

        /// <summary>
        /// ANSI Win32 INI reader. It copies the key's value, or DefaultKey when the key is missing,
        /// into ReturnedString and returns the number of characters copied, not counting the
        /// terminator. The result is therefore 0 only when the copied string is empty, and the
        /// readers below rely on this to detect whether a section exists.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern int GetPrivateProfileStringA(
        string AppName, // points to section name
        string KeyName, // points to key name
        string DefaultKey, // points to default string
        [MarshalAs(UnmanagedType.LPStr)]StringBuilder ReturnedString, // points to destination buffer
        uint nSize, // size of destination buffer
        string FileName // points to initialization filename
       );

        /// <summary>
        /// ANSI Win32 call that writes one key value into an INI file, creating the section or key
        /// when it is absent.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern int WritePrivateProfileStringA(
          string lpAppName, // points to section name
          string lpKeyName, // points to key name
          string lpString, // points to string to add
          string lpFileName // points to initialization filename
        );


        /// <summary>
        /// Supplies the localized message fragments used in the file-not-found and
        /// configuration-error exceptions. The resources are loaded from the assembly that contains
        /// InstrumentSelection.
        /// </summary>
        private System.Resources.ResourceManager rm = new System.Resources.ResourceManager("RALRONEX.Strings.Strings", typeof(InstrumentSelection).Assembly);

        /// <summary>
        /// Sets nothing, so the file name and every section keep their defaults (null or zero).
        /// Only the Writer properties and getters give meaningful results on such an instance.
        /// </summary>
        public ConfigFileReader() { }

        /// <summary>
        /// Resets every section to null and sets the read buffer to 256 characters. It throws
        /// FileNotFoundException with a localized message when the file does not exist. Nothing is
        /// parsed here; ReadFile has to be called to read the file.
        /// </summary>
        public ConfigFileReader(string ConfigFilename)
        {
            m_strCfgFile = ConfigFilename;
            m_nInputBuffSize = WINDOWAVAIBLE;
            m_ADCSource = null;
            m_NETSource = null;
            m_Pump = null;
            m_Sampler = null;
            m_Detector = null;
            m_Directorys = null;
            m_DAD = null;
            m_view = null;
            m_ConfigurationCalculationSettings = null;
            this._bHashSumCorrect = false;
            m_Qualification = null;
            // Existence is checked only once, here. A file removed before ReadFile runs surfaces
            // later as an exception from the reader.
            if (File.Exists(ConfigFilename) == false)
            {
                throw new FileNotFoundException(rm.GetString("FileNotFound1") + ConfigFilename +
                    rm.GetString("FileNotFound2"));
            }

        }

        /// <summary>
        /// Returns the section bit mask for an INI file but always 0 for an XML file. Callers
        /// therefore have to use the getters, not the return value, to learn which sections an XML
        /// file provided.
        /// </summary>
        public uint ReadFile()
        {
            // Upper-casing makes the match case-insensitive; for example "Setup.ChromConfig"
            // yields ".CHROMCONFIG".
            string Extension = System.IO.Path.GetExtension(m_strCfgFile).ToUpper();

            if (Extension == ".CHROMCONFIG")
                return ReadChromConfig();
            else if (Extension == ConfigurationFile._EXTENSTION.ToUpper())
            {
                ReadCCF();
                return 0;
            }
            else
            {
                //Try first CCF
                try
                {
                    ReadCCF();
                    return 0;
                }
                catch (Exception)
                {
                    //Ok not a CCF
                    return ReadChromConfig();
                }
            }
        }

        /// <summary>
        /// Loads the XML file with ConfigurationFile and copies each section present into the
        /// nested objects used by the INI path. Absent sections leave their fields as they were,
        /// and exceptions thrown by Load propagate to ReadFile.
        /// </summary>
        void ReadCCF()
        {
            ConfigurationFile CFR = new ConfigurationFile();
            // The handler is attached before Load so the XmlDocument raised during loading is
            // captured in _LastCCFLoadedXMlDocument.
            CFR.OnLoad += OnCCFLoad;
            CFR.Load(m_strCfgFile);
            // Stores the negation, so HashVerified false gives true here and therefore
            // WasManipulated true.
            _bHashSumCorrect = CFR.HashVerified == false;
            m_ConfigurationCalculationSettings = CFR.CalculationSettings;
            m_Qualification = CFR.Qualification;//For Qualification information

            if (CFR.View != null)
            {
                // A View is created only when an image path is given. A relative path is resolved
                // against the application's startup directory through ConfigurationFile.GetPath.
                if (CFR.View.ImagePath != null)
                {
                    m_view = new View();
                    m_view.strPicture = ConfigurationFile.GetPath(Application.StartupPath, CFR.View.ImagePath);
                }
            }

            if (CFR.ADCSource != null)
            {
                m_ADCSource = new ADCSource();
                m_ADCSource.nFilter = CFR.ADCSource.Filter;
                m_ADCSource.nMaxbase = CFR.ADCSource.Maxbase;
                m_ADCSource.nSkimratio = CFR.ADCSource.Skimratio;
                m_ADCSource.nSlicewidth = CFR.ADCSource.Slicewidth;
                m_ADCSource.nSlopesens = CFR.ADCSource.Slopesens;
                m_ADCSource.fMax = CFR.ADCSource.Max;
                m_ADCSource.fMin = CFR.ADCSource.Min;
                m_ADCSource.ExternalStop = CFR.ADCSource.ExternalStop;
                m_ADCSource.Board1 = CFR.ADCSource.Board1Serial;
                m_ADCSource.Board2 = CFR.ADCSource.Board2Serial;
                // The element count is the direct channels plus any source plug-in channels; for
                // example, 3 direct and 2 plug-in channels give 5.
                m_ADCSource.m_nElements = CFR.ADCSource.Channels.Count;
                if (CFR.ADCSource.SourcePlugIn != null)
                {
                    m_ADCSource.SourcePlugIn = CFR.ADCSource.SourcePlugIn;
                    m_ADCSource.m_nElements += m_ADCSource.SourcePlugIn.Channels.Count;
                }
                if (m_ADCSource.m_nElements > 0)
                {
                    // The arrays are reallocated to the exact count, replacing the 8-slot arrays
                    // from the ADCSource constructor, so an XML file is not limited to
                    // MAXCHANNELS. When the count is 0, the constructor's 8-slot arrays stay in
                    // place.
                    m_ADCSource.afFactor = new float[m_ADCSource.m_nElements];
                    m_ADCSource.anChannel = new int[m_ADCSource.m_nElements];
                    m_ADCSource.anOffset = new float[m_ADCSource.m_nElements];
                    m_ADCSource.astrName = new string[m_ADCSource.m_nElements];
                    m_ADCSource.strDimension = new string[m_ADCSource.m_nElements];

                    // The index is declared outside the loop so the plug-in channels continue
                    // after the last direct channel. With 3 direct and 2 plug-in channels, the
                    // plug-in entries land at indexes 3 and 4.
                    int a = 0;
                    for (; a < CFR.ADCSource.Channels.Count; a++)
                    {
                        m_ADCSource.afFactor[a] = CFR.ADCSource.Channels[a].Factor;
                        m_ADCSource.anChannel[a] = CFR.ADCSource.Channels[a].Channel;
                        m_ADCSource.anOffset[a] = CFR.ADCSource.Channels[a].Offset;
                        m_ADCSource.astrName[a] = CFR.ADCSource.Channels[a].Name;
                        m_ADCSource.strDimension[a] = CFR.ADCSource.Channels[a].Dimension;
                    }
                    if (m_ADCSource.SourcePlugIn != null && m_ADCSource.SourcePlugIn.Channels != null)
                    {
                        for (int i = 0; i < CFR.ADCSource.SourcePlugIn.Channels.Count; i++)
                        {
                            m_ADCSource.afFactor[a] = CFR.ADCSource.SourcePlugIn.Channels[i].Factor;
                            m_ADCSource.anChannel[a] = CFR.ADCSource.SourcePlugIn.Channels[i].Channel;
                            m_ADCSource.anOffset[a] = CFR.ADCSource.SourcePlugIn.Channels[i].Offset;
                            m_ADCSource.astrName[a] = CFR.ADCSource.SourcePlugIn.Channels[i].Name;
                            m_ADCSource.strDimension[a] = CFR.ADCSource.SourcePlugIn.Channels[i].Dimension;
                            a++;
                        }
                    }
                }

            }
            if (CFR.NetSource != null)
            {
                m_NETSource = new NETSource();
                m_NETSource.strUrl1 = CFR.NetSource.Url1;
                m_NETSource.strUrl2 = CFR.NetSource.Url2;
            }
            if (CFR.DADSource != null)
            {
                m_DAD = new DAD();
                m_DAD.dP0 = CFR.DADSource.P0;
                m_DAD.dP1 = CFR.DADSource.P1;
                m_DAD.dP2 = CFR.DADSource.P2;
                m_DAD.dP3 = CFR.DADSource.P3;
                m_DAD.dP4 = CFR.DADSource.P4;
                m_DAD.dResolution = CFR.DADSource.Resolution;
                m_DAD.nDiodes = CFR.DADSource.Diodes;
                m_DAD.nFilter = CFR.DADSource.Filter;
                m_DAD.nIntegration = CFR.DADSource.Integration;
                m_DAD.nMax = CFR.DADSource.Max;
                m_DAD.nMaxbase = CFR.DADSource.Maxbase;
                m_DAD.nMin = CFR.DADSource.Min;
                m_DAD.nSkimratio = CFR.DADSource.Skimratio;
                m_DAD.nSlicewidth = CFR.DADSource.Slicewidth;
                m_DAD.nSlopesens = CFR.DADSource.Slopesens;
                m_DAD.fWaveMax = CFR.DADSource.WaveMax;
                m_DAD.fWaveMin = CFR.DADSource.WaveMin;
                m_DAD.bRecordDADData = CFR.DADSource.RecordDADData;
                m_DAD.Parameter = CFR.DADSource.Parameter;
            }
            // The structured documentation is flattened into one string. Each group becomes
            // "Header=<title>\n" followed by one line per entry; for example, title "Install" with
            // entries "A" and "B" gives "Header=Install\nA\nB\n".
            if (CFR.Documentation != null)
            {
                m_Documentation = new Doc();
                m_Documentation.Documentation = "";
                for (int i = 0; i < CFR.Documentation.Documentation.Count; i++)
                {
                    m_Documentation.Documentation += "Header=" + CFR.Documentation.Documentation[i].Title + "\n";
                    for (int a = 0; a < CFR.Documentation.Documentation[i].Entrys.Count; a++)
                    {
                        m_Documentation.Documentation += CFR.Documentation.Documentation[i].Entrys[a] + "\n";
                    }
                }
            }
            if (CFR.Directories != null)
            {
                m_Directorys = new Directories();
                // Like the view image, the data directory is resolved against the startup path;
                // the INI path stores it as written.
                m_Directorys.strDataDir = ConfigurationFile.GetPath(Application.StartupPath, CFR.Directories.DataDirectory);
            }
            if (CFR.Pump != null)
            {
                // Besides the fields the INI path reads, this copies the serial port, network,
                // driver, high-pressure and solvent settings; an INI read leaves these at the
                // class defaults.
                m_Pump = new Pump();
                m_Pump.bIsNetChannel = CFR.Pump.IsNetChannel;
                m_Pump.bRecordPressure = CFR.Pump.RecordPressure;
                m_Pump.fCycle = CFR.Pump.Cycle;
                m_Pump.nAdr = CFR.Pump.Adr;
                m_Pump.nMax = CFR.Pump.Max;
                m_Pump.fValue = CFR.Pump.Value;
                m_Pump.nMin = CFR.Pump.Min;
                m_Pump.nPort = CFR.Pump.Port;
                m_Pump.nBaudRate = CFR.Pump.PortBaudRate;
                m_Pump.nDataBits = CFR.Pump.PortDataBits;
                m_Pump.StopBits = CFR.Pump.PortStopBits;
                m_Pump.Parity = CFR.Pump.PotParity;
                m_Pump.RTSEnabled = CFR.Pump.RTSEnabled;
                m_Pump.bIsNetwork = CFR.Pump.IsNetwork;
                m_Pump.NetworkAdress = CFR.Pump.NetwortkAdress;
                m_Pump.nNetworPort = CFR.Pump.NetworkPort;
                m_Pump.strDLL = CFR.Pump.DriverDLL;
                m_Pump.OptinalPar = CFR.Pump.OptinalPar;
                m_Pump.HightPressureData = CFR.Pump.HighPressureData;
                m_Pump.bConfirmSolvent = CFR.Pump.ConfirmSolvent;
                m_Pump.bIsIsocratic = CFR.Pump.IsIsocratic;
                m_Pump.EqualibrationStop = CFR.Pump.EqualibrationStop;
                
            }
            if (CFR.Detector != null)
            {
                // Copies the detector's port, network and driver settings; the INI path reads only
                // port, address, net flag, wavelength and range.
                m_Detector = new Detector();
                m_Detector.bIsNetChannel = CFR.Detector.IsNetChannel;
                m_Detector.nAdr = CFR.Detector.Adr;
                m_Detector.nPort = CFR.Detector.Port;
                m_Detector.nBaudRate = CFR.Detector.PortBaudRate;
                m_Detector.nDataBits = CFR.Detector.PortDataBits;
                m_Detector.StopBits = CFR.Detector.PortStopBits;
                m_Detector.Parity = CFR.Detector.PotParity;
                m_Detector.RTSEnabled = CFR.Detector.RTSEnabled;
                m_Detector.nRange = CFR.Detector.Range;
                m_Detector.strDLL = CFR.Detector.DriverDLL;
                m_Detector.nWavelength = CFR.Detector.Wavelength;
                m_Detector.OptinalPar = CFR.Detector.OptinalPar;
                m_Detector.strRangeUnits = CFR.Detector.RangeUnits;
                m_Detector.bIsNetwork = CFR.Detector.IsNetwork;
                m_Detector.NetworkAdress = CFR.Detector.NetwortkAdress;
                m_Detector.nNetworPort = CFR.Detector.NetworkPort;

            }

            if (CFR.Sampler != null)
            {
                // Copies the sampler's serial and network settings and its vial handling; the INI
                // path fixes vial handling to SkipVial.
                m_Sampler = new Sampler();
                m_Sampler.bIsNetChannel = CFR.Sampler.IsNetChannel;
                m_Sampler.nAdr = CFR.Sampler.Adr;
                m_Sampler.nPort = CFR.Sampler.Port;
                m_Sampler.nBaudRate = CFR.Sampler.PortBaudRate;
                m_Sampler.nDataBits = CFR.Sampler.PortDataBits;
                m_Sampler.StopBits = CFR.Sampler.PortStopBits;
                m_Sampler.Parity = CFR.Sampler.PotParity;
                m_Sampler.RTSEnabled = CFR.Sampler.RTSEnabled;
                m_Sampler.fMaxVol = CFR.Sampler.MaxVol;
                m_Sampler.nLoop = CFR.Sampler.Loop;
                m_Sampler.nMaxInj = CFR.Sampler.MaxInj;
                m_Sampler.nVolume = CFR.Sampler.Volume;
                m_Sampler.strDLL = CFR.Sampler.DriverDLL;
                m_Sampler.NoVialCare = CFR.Sampler.NoVialCare;
                m_Sampler.OptinalPar = CFR.Sampler.OptinalPar;
                m_Sampler.bIsNetwork = CFR.Sampler.IsNetwork;
                m_Sampler.NetworkAdress = CFR.Sampler.NetwortkAdress;
                m_Sampler.nNetworPort = CFR.Sampler.NetworkPort; 
                
                
            }
            if (CFR.Remoting != null)
            {
                m_Remoting = new Remoting();
                m_Remoting.EnableRemoting = CFR.Remoting.EnableRemoting;
            }

            if (CFR.Visualization != null)
            {
                m_Visualization = new Visualization();
                m_Visualization.File = CFR.Visualization.VisualizationPath;
            }
            if (CFR.Valves != null)
            {
                // Each source valve becomes a new ValveEntry, which is appended and then filled
                // through the last index, so the source order is kept.
                m_Valves = new Valve();
                for (int i = 0; i < CFR.Valves.Valves.Count; i++)
                {
                    m_Valves.Valves.Add(new Valve.ValveEntry());
                    m_Valves.Valves[m_Valves.Valves.Count - 1].Connection = CFR.Valves.Valves[i].ConnectionString;
                    m_Valves.Valves[m_Valves.Valves.Count - 1].Driver = CFR.Valves.Valves[i].DriverDLL;
                }
            }

            // The plug-in manager and LC extension objects are stored by reference, not converted.
            m_PlugIns = CFR.PlugInManager;
            m_LCExtenstion = CFR.LCExtenstion;
        }

        /// <summary>
        /// OnLoad handler for ConfigurationFile; it keeps the loaded XmlDocument so
        /// CurrentXmlDocument can return it.
        /// </summary>
        private void OnCCFLoad(XmlDocument operating)
        {
            _LastCCFLoadedXMlDocument = operating;
        }

        /// <summary>
        /// Reads an INI-style file section by section. Each section is detected by probing one key
        /// with a null default; when that returns text, the section object is created and the
        /// remaining keys are read with the default "-1" or "0". Numbers are parsed as they are
        /// read, a FormatException is turned into a localized error that quotes the bad text, and
        /// Check then rejects any leftover "-1" marker. It returns the mask of sections found and
        /// stores it in m_nReadProperties.
        /// </summary>
        uint ReadChromConfig()
        {
            uint nReadProperties = 0;
            int ret;
            // One buffer is reused for every read. In the FormatException handler it therefore
            // still holds the last value read, which is the text that failed to parse.
            StringBuilder buffer = new StringBuilder((int)m_nInputBuffSize);

            try
            {
                // "-1" as the default parses as a valid number, so a missing numeric key becomes
                // -1 instead of failing Parse, and Check reports it later by name.
                string ErrString = "-1";
                //Read ADC access

                int ch = 1;
                // Probing Channel1 with a null default returns nonzero only when the key has a
                // non-empty value; only then is the ADC section read.
                ret = GetPrivateProfileStringA("ADC", "Channel" + ch.ToString(), null, buffer, m_nInputBuffSize, m_strCfgFile);
                if (ret != 0)
                {
                    m_ADCSource = new ADCSource();
                    ch = 0;
                    // Reads ChannelN for N from 1 to 8 and stops at the first missing or empty
                    // key, so channels must be numbered without gaps. With Channel1, Channel2 and
                    // Channel4, only two are read, and ch ends as the number of channels read.
                    for (; ch < MAXCHANNELS; ch++)
                    {
                        GetPrivateProfileStringA("ADC", "Channel" + (ch + 1).ToString(), ErrString, buffer, m_nInputBuffSize, m_strCfgFile);
                        if (buffer.ToString() == ErrString || buffer.ToString() == "")
                        {
                            break;
                        }
                        else
                        {
                            m_ADCSource.anChannel[ch] = Int32.Parse(buffer.ToString());
                            GetPrivateProfileStringA("ADC", "Offset" + (ch + 1).ToString(), ErrString, buffer, m_nInputBuffSize, m_strCfgFile);
                            // The en-US culture makes '.' the decimal separator whatever the
                            // machine culture is; for example "0.25" parses to 0.25 even where ','
                            // is the local separator.
                            m_ADCSource.anOffset[ch] = Single.Parse(buffer.ToString(), CultureInfo.CreateSpecificCulture("en-us"));
                            GetPrivateProfileStringA("ADC", "Factor" + (ch + 1).ToString(), ErrString, buffer, m_nInputBuffSize, m_strCfgFile);
                            m_ADCSource.afFactor[ch] = Single.Parse(buffer.ToString(), CultureInfo.CreateSpecificCulture("en-us"));
                            GetPrivateProfileStringA("ADC", "Dimension" + (ch + 1).ToString(), ErrString, buffer, m_nInputBuffSize, m_strCfgFile);
                            m_ADCSource.strDimension[ch] = buffer.ToString();
                            GetPrivateProfileStringA("ADC", "Name" + (ch + 1).ToString(), ErrString, buffer, m_nInputBuffSize, m_strCfgFile);
                            m_ADCSource.astrName[ch] = buffer.ToString();
                        }
                    }

                    GetPrivateProfileStringA("ADC", "ExternStop", ErrString, buffer, m_nInputBuffSize, m_strCfgFile);
                    // A missing ExternStop gives -1 and therefore false; any positive value gives
                    // true, and non-numeric text raises FormatException.
                    int externalStop = Int32.Parse(buffer.ToString());
                    if (externalStop > 0)
                    {
                        m_ADCSource.ExternalStop = true;
                    }
                    else
                    {
                        m_ADCSource.ExternalStop = false;
                    }
                    GetPrivateProfileStringA("ADC", "Slicewidth", ErrString, buffer, m_nInputBuffSize, m_strCfgFile);
                    m_ADCSource.nSlicewidth = Int32.Parse(buffer.ToString());
                    GetPrivateProfileStringA("ADC", "Slopesens", ErrString, buffer, m_nInputBuffSize, m_strCfgFile);
                    m_ADCSource.nSlopesens = Int32.Parse(buffer.ToString());
                    GetPrivateProfileStringA("ADC", "Skimratio", ErrString, buffer, m_nInputBuffSize, m_strCfgFile);
                    m_ADCSource.nSkimratio = Int32.Parse(buffer.ToString());
                    GetPrivateProfileStringA("ADC", "Maxbase", ErrString, buffer, m_nInputBuffSize, m_strCfgFile);
                    m_ADCSource.nMaxbase = Int32.Parse(buffer.ToString());
                    GetPrivateProfileStringA("ADC", "Max", ErrString, buffer, m_nInputBuffSize, m_strCfgFile);
                    m_ADCSource.fMax = Single.Parse(buffer.ToString(), CultureInfo.CreateSpecificCulture("en-us"));
                    GetPrivateProfileStringA("ADC", "Min", ErrString, buffer, m_nInputBuffSize, m_strCfgFile);
                    m_ADCSource.fMin = Single.Parse(buffer.ToString(), CultureInfo.CreateSpecificCulture("en-us"));
                    // The Board keys default to "", so an absent key leaves the field null. Check
                    // then requires at least one of the two board serials.
                    GetPrivateProfileStringA("ADC", "Board1", "", buffer, m_nInputBuffSize, m_strCfgFile);
                    if (buffer.ToString() != "")
                    {
                        m_ADCSource.Board1 = buffer.ToString();
                    }
                    GetPrivateProfileStringA("ADC", "Board2", "", buffer, m_nInputBuffSize, m_strCfgFile);
                    if (buffer.ToString() != "")
                    {
                        m_ADCSource.Board2 = buffer.ToString();
                    }

                    GetPrivateProfileStringA("ADC", "Filter", ErrString, buffer, m_nInputBuffSize, m_strCfgFile);
                    m_ADCSource.nFilter = Int32.Parse(buffer.ToString());
                    // The count of channels actually read; Check validates only this many slots.
                    m_ADCSource.m_nElements = ch;

                    nReadProperties |= ADCAVAIBLE;
                }

                //Read NET access
                ret = GetPrivateProfileStringA("NET", "URL1", null, buffer, m_nInputBuffSize, m_strCfgFile);
                // NET is detected by URL1. URL2 defaults to "" and so is optional.
                if (ret != 0)
                {
                    m_NETSource = new NETSource();
                    m_NETSource.strUrl1 = buffer.ToString();
                    ret = GetPrivateProfileStringA("NET", "URL2", "", buffer, m_nInputBuffSize, m_strCfgFile);
                    m_NETSource.strUrl2 = buffer.ToString();
                    nReadProperties |= NETAVAIBLE;
                }

                //Read Pump access
                ret = GetPrivateProfileStringA("Pump", "Port", null, buffer, m_nInputBuffSize, m_strCfgFile);
                // Port is the probe key. Adr, Net, Min, Max, Cycle and Value default to "0", so
                // when missing they become 0 and pass Check; only DLL defaults to "-1" and is
                // effectively required.
                if (ret != 0)
                {
                    m_Pump = new Pump();
                    m_Pump.nPort = Int32.Parse(buffer.ToString());
                    GetPrivateProfileStringA("Pump", "Adr", "0", buffer, m_nInputBuffSize, m_strCfgFile);
                    m_Pump.nAdr = Int32.Parse(buffer.ToString());
                    GetPrivateProfileStringA("Pump", "Net", "0", buffer, m_nInputBuffSize, m_strCfgFile);
                    // Only the exact value 1 marks a net channel; any other integer gives false.
                    m_Pump.bIsNetChannel = Int32.Parse(buffer.ToString()) == 1 ? true : false;
                    GetPrivateProfileStringA("Pump", "DLL", ErrString, buffer, m_nInputBuffSize, m_strCfgFile);
                    m_Pump.strDLL = buffer.ToString();
                    GetPrivateProfileStringA("Pump", "Min", "0", buffer, m_nInputBuffSize, m_strCfgFile);
                    m_Pump.nMin = Int32.Parse(buffer.ToString());
                    GetPrivateProfileStringA("Pump", "Max", "0", buffer, m_nInputBuffSize, m_strCfgFile);
                    m_Pump.nMax = Int32.Parse(buffer.ToString());
                    GetPrivateProfileStringA("Pump", "Cycle", "0", buffer, m_nInputBuffSize, m_strCfgFile);
                    m_Pump.fCycle = Single.Parse(buffer.ToString(), CultureInfo.CreateSpecificCulture("en-us"));
                    GetPrivateProfileStringA("Pump", "Value", "0", buffer, m_nInputBuffSize, m_strCfgFile);
                    m_Pump.fValue = Single.Parse(buffer.ToString(), CultureInfo.CreateSpecificCulture("en-us"));
                    // Optional parameters are gathered from the OParN keys of the Pump section;
                    // the result is null when there are none.
                    m_Pump.OptinalPar = GetOptionalParameter("Pump");
                    nReadProperties |= PUMPAVAIBLE;
                }


                //Read Sampler access
                ret = GetPrivateProfileStringA("Sampler", "Port", null, buffer, m_nInputBuffSize, m_strCfgFile);
                if (ret != 0)
                {
                    m_Sampler = new Sampler();
                    m_Sampler.nPort = Int32.Parse(buffer.ToString());
                    // For the sampler, Adr, DLL, Loop, MaxVol, Volume and MaxInj default to "-1"
                    // and are required by Check; only Net defaults to "0".
                    GetPrivateProfileStringA("Sampler", "Adr", ErrString, buffer, m_nInputBuffSize, m_strCfgFile);
                    m_Sampler.nAdr = Int32.Parse(buffer.ToString());
                    GetPrivateProfileStringA("Sampler", "Net", "0", buffer, m_nInputBuffSize, m_strCfgFile);
                    m_Sampler.bIsNetChannel = Int32.Parse(buffer.ToString()) == 1 ? true : false;
                    GetPrivateProfileStringA("Sampler", "DLL", ErrString, buffer, m_nInputBuffSize, m_strCfgFile);
                    m_Sampler.strDLL = buffer.ToString();
                    GetPrivateProfileStringA("Sampler", "Loop", ErrString, buffer, m_nInputBuffSize, m_strCfgFile);
                    m_Sampler.nLoop = Int32.Parse(buffer.ToString());
                    GetPrivateProfileStringA("Sampler", "MaxVol", ErrString, buffer, m_nInputBuffSize, m_strCfgFile);
                    m_Sampler.fMaxVol = Single.Parse(buffer.ToString(), CultureInfo.CreateSpecificCulture("en-us"));
                    GetPrivateProfileStringA("Sampler", "Volume", ErrString, buffer, m_nInputBuffSize, m_strCfgFile);
                    m_Sampler.nVolume = Int32.Parse(buffer.ToString());
                    GetPrivateProfileStringA("Sampler", "MaxInj", ErrString, buffer, m_nInputBuffSize, m_strCfgFile);
                    m_Sampler.nMaxInj = Int32.Parse(buffer.ToString());
                    // The INI format has no key for vial handling, so this path always uses
                    // SkipVial.
                    m_Sampler.NoVialCare = ConfigurationSampler.NoVialHandling.SkipVial;
                    m_Sampler.OptinalPar = GetOptionalParameter("Sampler");
                    nReadProperties |= SAMPLERAVAIBLE;
                }

                //Read Detector access
                ret = GetPrivateProfileStringA("Detector", "Port", null, buffer, m_nInputBuffSize, m_strCfgFile);
                if (ret != 0)
                {
                    m_Detector = new Detector();
                    m_Detector.nPort = Int32.Parse(buffer.ToString());
                    // Adr, Wavelength and Range are required through the "-1" default; Net is
                    // optional. The detector DLL is not read on this path and stays null.
                    GetPrivateProfileStringA("Detector", "Adr", ErrString, buffer, m_nInputBuffSize, m_strCfgFile);
                    m_Detector.nAdr = Int32.Parse(buffer.ToString());
                    GetPrivateProfileStringA("Detector", "Net", "0", buffer, m_nInputBuffSize, m_strCfgFile);
                    m_Detector.bIsNetChannel = Int32.Parse(buffer.ToString()) == 1 ? true : false;
                    GetPrivateProfileStringA("Detector", "Wavelength", ErrString, buffer, m_nInputBuffSize, m_strCfgFile);
                    m_Detector.nWavelength = Int32.Parse(buffer.ToString());
                    GetPrivateProfileStringA("Detector", "Range", ErrString, buffer, m_nInputBuffSize, m_strCfgFile);
                    m_Detector.nRange = Int32.Parse(buffer.ToString());

                    m_Detector.OptinalPar = GetOptionalParameter("Detector");
                    nReadProperties |= DETECTORAVAIBLE;
                }
                //Read Directy access
                ret = GetPrivateProfileStringA("Directories", "DataDir", null, buffer, m_nInputBuffSize, m_strCfgFile);
                if (ret != 0)
                {
                    m_Directorys = new Directories();
                    // Stored exactly as written in the file, without resolving it against the
                    // startup path as ReadCCF does.
                    m_Directorys.strDataDir = buffer.ToString();
                    nReadProperties |= DIRECTORIESAVAIBLE;
                }
                //Read Operator Access
                ret = GetPrivateProfileStringA("View", "Image", null, buffer, m_nInputBuffSize, m_strCfgFile);
                if (ret != 0)
                {
                    m_view = new View();
                    // Also stored as written, unlike the resolved image path from an XML file.
                    m_view.strPicture = buffer.ToString();
                    nReadProperties |= VIEWAVAIBLE;
                }
                //Read DAD access
                ret = GetPrivateProfileStringA("DAD", "Diodes", null, buffer, m_nInputBuffSize, m_strCfgFile);
                if (ret != 0)
                {
                    // Every DAD key after the Diodes probe defaults to "-1" and is therefore
                    // required by Check.
                    m_DAD = new DAD();
                    ret = GetPrivateProfileStringA("DAD", "Diodes", null, buffer, m_nInputBuffSize, m_strCfgFile);
                    m_DAD.nDiodes = Int32.Parse(buffer.ToString());
                    GetPrivateProfileStringA("DAD", "Integration", ErrString, buffer, m_nInputBuffSize, m_strCfgFile);
                    m_DAD.nIntegration = Int32.Parse(buffer.ToString());
                    GetPrivateProfileStringA("DAD", "Resolution", ErrString, buffer, m_nInputBuffSize, m_strCfgFile);
                    m_DAD.dResolution = System.Convert.ToDouble(buffer.ToString(), CultureInfo.CreateSpecificCulture("en-us"));
                    GetPrivateProfileStringA("DAD", "WaveMin", ErrString, buffer, m_nInputBuffSize, m_strCfgFile);
                    m_DAD.fWaveMin = Single.Parse(buffer.ToString(), CultureInfo.CreateSpecificCulture("en-us"));
                    GetPrivateProfileStringA("DAD", "WaveMax", ErrString, buffer, m_nInputBuffSize, m_strCfgFile);
                    m_DAD.fWaveMax = Single.Parse(buffer.ToString(), CultureInfo.CreateSpecificCulture("en-us"));
                    GetPrivateProfileStringA("DAD", "P0", ErrString, buffer, m_nInputBuffSize, m_strCfgFile);
                    m_DAD.dP0 = Double.Parse(buffer.ToString(), CultureInfo.CreateSpecificCulture("en-us"));
                    GetPrivateProfileStringA("DAD", "P1", ErrString, buffer, m_nInputBuffSize, m_strCfgFile);
                    m_DAD.dP1 = Double.Parse(buffer.ToString(), CultureInfo.CreateSpecificCulture("en-us"));
                    GetPrivateProfileStringA("DAD", "P2", ErrString, buffer, m_nInputBuffSize, m_strCfgFile);
                    m_DAD.dP2 = Double.Parse(buffer.ToString(), CultureInfo.CreateSpecificCulture("en-us"));
                    GetPrivateProfileStringA("DAD", "P3", ErrString, buffer, m_nInputBuffSize, m_strCfgFile);
                    m_DAD.dP3 = Double.Parse(buffer.ToString(), CultureInfo.CreateSpecificCulture("en-us"));
                    GetPrivateProfileStringA("DAD", "P4", ErrString, buffer, m_nInputBuffSize, m_strCfgFile);
                    m_DAD.dP4 = Double.Parse(buffer.ToString(), CultureInfo.CreateSpecificCulture("en-us"));
                    GetPrivateProfileStringA("DAD", "Slicewidth", ErrString, buffer, m_nInputBuffSize, m_strCfgFile);
                    m_DAD.nSlicewidth = Int32.Parse(buffer.ToString());
                    GetPrivateProfileStringA("DAD", "Slopesens", ErrString, buffer, m_nInputBuffSize, m_strCfgFile);
                    m_DAD.nSlopesens = Int32.Parse(buffer.ToString());
                    GetPrivateProfileStringA("DAD", "Maxbase", ErrString, buffer, m_nInputBuffSize, m_strCfgFile);
                    m_DAD.nMaxbase = Int32.Parse(buffer.ToString());
                    GetPrivateProfileStringA("DAD", "Skimratio", ErrString, buffer, m_nInputBuffSize, m_strCfgFile);
                    m_DAD.nSkimratio = Int32.Parse(buffer.ToString());
                    GetPrivateProfileStringA("DAD", "Filter", ErrString, buffer, m_nInputBuffSize, m_strCfgFile);
                    m_DAD.nFilter = Int32.Parse(buffer.ToString());
                    GetPrivateProfileStringA("DAD", "Min", ErrString, buffer, m_nInputBuffSize, m_strCfgFile);
                    m_DAD.nMin = Int32.Parse(buffer.ToString());
                    GetPrivateProfileStringA("DAD", "Max", ErrString, buffer, m_nInputBuffSize, m_strCfgFile);
                    m_DAD.nMax = Int32.Parse(buffer.ToString());
                    // The INI format has no key for this, so recording DAD data is always switched
                    // on.
                    m_DAD.bRecordDADData = true;//previous default
                    nReadProperties |= DADAVAIBLE;
                }
                //Read Window Access
                ret = GetPrivateProfileStringA("window", "Skin", "0", buffer, m_nInputBuffSize, m_strCfgFile);

              

                //Read Visualization Acess
                ret = GetPrivateProfileStringA("Visualization", "File", null, buffer, m_nInputBuffSize, m_strCfgFile);
                // The visualization file path is stored as written; no path resolution is done.
                if (ret != 0)
                {
                    m_Visualization = new Visualization();
                    m_Visualization.File = buffer.ToString();
                   
                }
                // The default "0" is one character long, so ret is nonzero even when the key is
                // missing, and a Remoting object is always created on this path. Remoting is on
                // only for the value 1; non-numeric text gives false instead of failing the read.
                ret = GetPrivateProfileStringA("Remoting", "Enabled", "0", buffer, m_nInputBuffSize, m_strCfgFile);
                if (ret != 0)
                {
                    m_Remoting = new Remoting();
                    try
                    {
                        m_Remoting.EnableRemoting = Int32.Parse(buffer.ToString()) == 1 ? true : false;
                    }
                    catch (Exception)
                    {
                        m_Remoting.EnableRemoting = false;
                    }
                }

                // With the "" default, ret is 0 when Driver1 is missing or empty, and then no
                // Valve object is created.
                ret = GetPrivateProfileStringA("Valves", "Driver1", "", buffer, m_nInputBuffSize, m_strCfgFile);
                if (ret != 0)
                {
                    m_Valves = new Valve();
                    int n = 1;
                    Valve.ValveEntry e;
                    // Reads DriverN and ConnectionN from N = 1 upward and stops at the first empty
                    // driver. For example, with Driver1 and Driver2 set, two entries are added and
                    // the loop ends at N = 3; Connection may be empty.
                    do
                    {
                        e = new Valve.ValveEntry();
                        GetPrivateProfileStringA("Valves", "Driver" + n.ToString(), "", buffer, m_nInputBuffSize, m_strCfgFile);
                        e.Driver = buffer.ToString();
                        GetPrivateProfileStringA("Valves", "Connection" + n.ToString(), "", buffer, m_nInputBuffSize, m_strCfgFile);
                        e.Connection = buffer.ToString();
                        if (e.Driver!=null && e.Driver != "")
                        {
                            m_Valves.Valves.Add(e);
                        }
                        else
                        {
                            // Setting the entry to null is what ends the do-while loop.
                            e = null;
                        }
                        n++;
                    } while (e != null);

                }
            }
            catch (FormatException)
            {
                // Builds the message from localized fragments, the file name and the quoted
                // offending text. Only FormatException is wrapped here; other exceptions, such as
                // an OverflowException from a number out of Int32 range, propagate unchanged.
                string e = rm.GetString("ConfigFileError") + " " +
               Path.GetFileName(m_strCfgFile) + "\n";
                e += rm.GetString("InvalidValueInConfigFile") +
                "\"" + buffer.ToString() + "\". " +
                rm.GetString("CanNotUseConfigFile");
                Exception ee = new System.Exception(e);
                throw ee;
            }

            GC.Collect();

            try
            {
                // Validation runs after all sections are parsed. Check's message names the field,
                // for example "Pump-DLL", and it is embedded in the localized error.
                Check();
            }
            catch (Exception exc)
            {
                string e = rm.GetString("ConfigFileError") + " " +
                Path.GetFileName(m_strCfgFile) + "\n";
                e += rm.GetString("MissingStringInConfigFile") +
                " (" + exc.Message + ").  " +
                rm.GetString("CanNotUseConfigFile");
                Exception ee = new System.Exception(e);
                throw ee;
            }

            // The mask is stored only after Check passes. On failure m_nReadProperties keeps its
            // earlier value, although the section fields may already have been replaced.
            m_nReadProperties = nReadProperties;
            // Documentation comes from a separate line-by-line scan of the file, not from the
            // profile API.
            m_Documentation = GetDocumentationPart(m_strCfgFile);
            return nReadProperties;
        }

        /// <summary>
        /// Skips lines until one equals "[Documentation]" exactly, then collects each following
        /// line plus "\n" until a line starting with "[" or the end of the file. Without that
        /// header the first loop consumes the whole file, and the result is a Doc with an empty
        /// string. Any exception, such as an unreadable file, gives null.
        /// </summary>
        Doc GetDocumentationPart(string filename)
        {
            try
            {
                StringBuilder st = new StringBuilder();
                string line;
                bool bDoc = false;
                Doc d = new Doc();
                StreamReader reader = new StreamReader(filename);
                while (!reader.EndOfStream)
                {
                    // The match is exact and case-sensitive, so "[documentation]" or a header with
                    // trailing spaces is not recognized.
                    if (reader.ReadLine() == "[Documentation]")
                    {
                        bDoc = true;
                        break;
                    }
                }
                while (!reader.EndOfStream)
                {
                    line = reader.ReadLine();
                    // A following section header such as "[Pump]" ends the documentation block.
                    if (line.StartsWith("["))
                        break;
                    st.Append(line + "\n");
                }
                reader.Close();
                d.Documentation = st.ToString();
                return d;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Collects up to MAXOPARS optional parameters for one section. Each OParN value names
        /// another key in the same section, and that key's value becomes the parameter. It returns
        /// null rather than an empty list when nothing is found.
        /// </summary>
        private List<ConfigurationOptionalParameter> GetOptionalParameter(string DeviceChapter)
        {
            List<ConfigurationOptionalParameter> OptinalPar = new List<ConfigurationOptionalParameter>();
            // Uses its own 256-character buffers, independent of m_nInputBuffSize.
            uint nSize = WINDOWAVAIBLE;
            StringBuilder buffer = new StringBuilder((int)nSize);
            StringBuilder Entry = new StringBuilder((int)nSize);
            ConfigurationOptionalParameter p;
            for (int i = 1; i < MAXOPARS + 1; i++)
            {
                // For example, OPar1=Mode together with Mode=Fast yields Command "Mode" and
                // Paramter "Fast". A missing OParN key is skipped, and later indexes are still
                // probed.
                if (GetPrivateProfileStringA(DeviceChapter, "OPar" + i.ToString(), null, Entry, nSize, m_strCfgFile) != 0)
                {
                    p = new ConfigurationOptionalParameter();
                    GetPrivateProfileStringA(DeviceChapter, Entry.ToString(), "-1", buffer, nSize, m_strCfgFile);
                    // "-1" means the referenced key is missing (or literally holds -1), and such
                    // an entry is skipped. A key that is present but empty gives an entry with
                    // only Command set.
                    if (buffer.ToString() != "-1")
                    {
                        if (buffer.Length > 0)
                        {
                            p.Command = Entry.ToString();
                            p.Paramter = buffer.ToString();
                        }
                        else
                        {
                            p.Command = Entry.ToString();
                        }
                        OptinalPar.Add(p);
                    }
                }
            }
            if (OptinalPar.Count > 0)
            {
                return OptinalPar;
            }
            return null;
        }

        /// <summary>
        /// Each getter returns the stored object itself, or null when the section was absent.
        /// Changes made through the returned object therefore affect this reader's state.
        /// </summary>
        public ADCSource GetADC()
        {
            return (m_ADCSource);
        }

        public NETSource GetNET()
        {
            return (m_NETSource);
        }

        public Pump GetPump()
        {
            return (m_Pump);
        }

        public Sampler GetSampler()
        {
            return (m_Sampler);
        }

        public Detector GetDetector()
        {
            return (m_Detector);
        }

        public Directories GetDirectories()
        {
            return (m_Directorys);
        }

        public DAD GetDAD()
        {
            return (m_DAD);
        }

        public View GetView()
        {
            return (m_view);
        }

        public Doc GetDoc()
        {
            return (m_Documentation);
        }

        public Visualization GetVisualization()
        {
            return (m_Visualization);
        }

        public Remoting GetRemoting()
        {
            return (m_Remoting);
        }

        public Valve GetValves()
        {
            return (m_Valves);
        }

        public ConfigurationPlugInManager GetPlugIns()
        {
            return m_PlugIns;
        }

        public ConfigurationLCExtension GetLCExtension()
        {
            return m_LCExtenstion;
        }


        #region Get Access
        /// <summary>
        /// Each Writer getter creates an empty section object on first access, so it never returns
        /// null and the following getters then return that object too. The setter replaces the
        /// field and accepts null.
        /// </summary>
        public ADCSource ADCSourceWriter
        {
            get
            {
                if (m_ADCSource == null)
                {
                    m_ADCSource = new ADCSource();
                }
                return m_ADCSource;
            }
            set
            {
                m_ADCSource = value;
            }
        }
        public NETSource NETSourceWriter
        {
            get
            {
                if (m_NETSource == null)
                {
                    m_NETSource = new NETSource();
                }
                return m_NETSource;
            }
            set
            {
                m_NETSource = value;
            }
        }
        public Pump PumpWriter
        {
            get
            {
                if (m_Pump == null)
                {
                    m_Pump = new Pump();
                }
                return m_Pump;
            }
            set
            {
                m_Pump = value;
            }
        }
        public Sampler SamplerWriter
        {
            get
            {
                if (m_Sampler == null)
                {
                    m_Sampler = new Sampler();
                }
                return m_Sampler;
            }
            set
            {
                m_Sampler = value;
            }
        }
        public Detector DetectorWriter
        {
            get
            {
                if (m_Detector == null)
                {
                    m_Detector = new Detector();
                }
                return m_Detector;
            }
            set
            {
                m_Detector = value;
            }
        }
        public Directories DirectoriesWriter
        {
            get
            {
                if (m_Directorys == null)
                {
                    m_Directorys = new Directories();
                }
                return m_Directorys;
            }
            set
            {
                m_Directorys = value;
            }
        }
        public DAD DADWriter
        {
            get
            {
                if (m_DAD == null)
                {
                    m_DAD = new DAD();
                }
                return m_DAD;
            }
            set
            {
                m_DAD = value;
            }
        }
        public View ViewWriter
        {
            get
            {
                if (m_view == null)
                {
                    m_view = new View();
                }
                return m_view;
            }
            set
            {
                m_view = value;
            }
        }
        public Doc DocWriter
        {
            get
            {
                if (m_Documentation == null)
                {
                    m_Documentation = new Doc();
                }
                return m_Documentation;
            }
            set
            {
                m_Documentation = value;
            }
        }
        public Visualization VisualWriter
        {
            get
            {
                if (m_Visualization == null)
                {
                    m_Visualization = new Visualization();
                }
                return m_Visualization;
            }
            set
            {
                m_Visualization = value;
            }
        }
        #endregion


        /// <summary>
        /// Throws a plain Exception whose message names the first field that still holds -1 ("-1"
        /// for strings). Only non-null sections are examined, and ReadChromConfig wraps the message
        /// in a localized error.
        /// </summary>
        private void Check()
        {
            if (m_ADCSource != null)
            {
                // Only the first m_nElements slots are validated; unused slots of the 8-slot
                // arrays are ignored.
                for (int i = 0; i < m_ADCSource.m_nElements; i++)
                {
                    if (m_ADCSource.anChannel[i] == -1)
                    {
                        throw new System.Exception("ADC-Channel" + (i + 1).ToString());
                    }
                    // Exact float comparison works because parsing "-1" yields exactly -1.
                    if (m_ADCSource.afFactor[i] == -1)
                    {
                        throw new System.Exception("ADC-Factor" + (i + 1).ToString());
                    }
                    if (m_ADCSource.anOffset[i] == -1)
                    {
                        throw new System.Exception("ADC-Offset" + (i + 1).ToString());
                    }
                    if (m_ADCSource.strDimension[i] == "-1")
                    {
                        throw new System.Exception("ADC-Dimension" + (i + 1).ToString());
                    }
                }
                if (m_ADCSource.nFilter == -1)
                {
                    throw new System.Exception("ADC-Filter");
                }
                if (m_ADCSource.nMaxbase == -1)
                {
                    throw new System.Exception("ADC-Maxbase");
                }
                if (m_ADCSource.nSkimratio == -1)
                {
                    throw new System.Exception("ADC-Skimratio");
                }
                if (m_ADCSource.nSlicewidth == -1)
                {
                    throw new System.Exception("ADC-Slicewidth");
                }
                if (m_ADCSource.nSlopesens == -1)
                {
                    throw new System.Exception("ADC-Slopesens");
                }
                // At least one board serial must be present; both Board keys absent from the INI
                // file ends the read here.
                if (m_ADCSource.Board1 == null && m_ADCSource.Board2 == null)
                {
                    throw new System.Exception("No Board Serial available");
                }
            }
            if (m_NETSource != null)
            {
                // URL1 is read only when non-empty, so "-1" here means the file literally holds
                // -1.
                if (m_NETSource.strUrl1 == "-1")
                {
                    throw new System.Exception("NET-Url1");
                }
                if (m_NETSource.strUrl2 == "-1")
                {
                    throw new System.Exception("NET-Url2");
                }
            }
            if (m_Pump != null)
            {
                // Adr, Min, Max, Cycle and Value default to 0 on the INI path, so these checks
                // trip only when the file explicitly holds -1. DLL and Port are the pump checks
                // that a missing key can reach.
                if (m_Pump.nAdr == -1)
                {
                    throw new System.Exception("Pump-Adr");
                }
                if (m_Pump.nPort == -1)
                {
                    throw new System.Exception("Pump-Port");
                }
                if (m_Pump.strDLL == "-1")
                {
                    throw new System.Exception("Pump-DLL");
                }
                if (m_Pump.nMin == -1)
                {
                    throw new System.Exception("Pump-Min");
                }
                if (m_Pump.nMax == -1)
                {
                    throw new System.Exception("Pump-Max");
                }
                if (m_Pump.fCycle == -1)
                {
                    throw new System.Exception("Pump.Cycle");
                }
                if (m_Pump.fValue == -1)
                {
                    throw new System.Exception("Pump-Value");
                }
            }
            if (m_Sampler != null)
            {
                // The sampler's Adr, DLL, Loop, MaxVol, Volume and MaxInj default to "-1" when
                // missing, so those absent keys fail here.
                if (m_Sampler.nAdr == -1)
                {
                    throw new System.Exception("Sampler-Adr");
                }
                if (m_Sampler.nPort == -1)
                {
                    throw new System.Exception("Sampler-Port");
                }
                if (m_Sampler.strDLL == "-1")
                {
                    throw new System.Exception("Sampler-DLL");
                }
                if (m_Sampler.nLoop == -1)
                {
                    throw new System.Exception("Sampler-Loop");
                }
                if (m_Sampler.nVolume == -1)
                {
                    throw new System.Exception("Sampler-Volume");
                }
                if (m_Sampler.nMaxInj == -1)
                {
                    throw new System.Exception("Sampler-MaxInj");
                }
                if (m_Sampler.fMaxVol == -1)
                {
                    throw new System.Exception("Sampler-MacVol");
                }
            }
            if (m_Detector != null)
            {
                // The detector's Adr, Wavelength and Range default to "-1" when missing; Port is
                // the probe key, so it is never missing.
                if (m_Detector.nAdr == -1)
                {
                    throw new System.Exception("Detector-Adr");
                }
                if (m_Detector.nPort == -1)
                {
                    throw new System.Exception("Detector-Port");
                }
                if (m_Detector.nWavelength == -1)
                {
                    throw new System.Exception("Detector-Wavelength");
                }
                if (m_Detector.nRange == -1)
                {
                    throw new System.Exception("Detector-Range");
                }
            }
            if (m_Directorys != null)
            {
                if (m_Directorys.strDataDir == "-1")
                {
                    throw new System.Exception("Directory-DataDir");
                }
            }
            if (m_DAD != null)
            {
                // Every DAD value except Diodes defaults to -1 when missing, so an absent key in
                // the DAD section is always reported by name.
                if (m_DAD.dP0 == -1)
                {
                    throw new System.Exception("DAD-P0");
                }
                if (m_DAD.dP1 == -1)
                {
                    throw new System.Exception("DAD-P1");
                }
                if (m_DAD.dP2 == -1)
                {
                    throw new System.Exception("DAD-P2");
                }
                if (m_DAD.dP3 == -1)
                {
                    throw new System.Exception("DAD-P3");
                }
                if (m_DAD.dP4 == -1)
                {
                    throw new System.Exception("DAD-P4");
                }
                if (m_DAD.dResolution == -1)
                {
                    throw new System.Exception("DAD-Resolution");
                }
                if (m_DAD.nDiodes == -1)
                {
                    throw new System.Exception("DAD-Diodes");
                }
                if (m_DAD.nIntegration == -1)
                {
                    throw new System.Exception("DAD-Integration");
                }
                if (m_DAD.fWaveMax == -1)
                {
                    throw new System.Exception("DAD-WaveMax");
                }
                if (m_DAD.fWaveMin == -1)
                {
                    throw new System.Exception("DAD-WaveMin");
                }
                if (m_DAD.nMin == -1)
                {
                    throw new System.Exception("DAD-Min");
                }
                if (m_DAD.nMax == -1)
                {
                    throw new System.Exception("DAD-Max");
                }
                if (m_DAD.nSkimratio == -1)
                {
                    throw new System.Exception("DAD-Skimratio");
                }
                if (m_DAD.nSlopesens == -1)
                {
                    throw new System.Exception("DAD-Slopesens");
                }
                if (m_DAD.nFilter == -1)
                {
                    throw new System.Exception("DAD-Filter");
                }
                if (m_DAD.nMaxbase == -1)
                {
                    throw new System.Exception("DAD-Maxbase");
                }
                if (m_DAD.nSlicewidth == -1)
                {
                    throw new System.Exception("DAD-Slicewidth");
                }
            }
        }

        #region CONFIGCLASSES

        /// <summary>
        /// Image shown for the instrument; the path comes from View/Image or from the XML view
        /// block.
        /// </summary>
        [Serializable]
        public class View
        {
            public string strPicture;
        }
        [Serializable]
        public class ADCSource
        {
            /// <summary>
            /// Default slot count of the channel arrays; it equals MAXCHANNELS.
            /// </summary>
            public const int m_nElementCount = 8;
            /// <summary>
            /// The per-channel arrays are parallel: index i in each describes the same channel.
            /// </summary>
            public string[] astrName;
            public int[] anChannel;
            public float[] anOffset;
            public float[] afFactor;
            public string[] strDimension;
            public bool ExternalStop;
            public int nSlicewidth, nSlopesens, nSkimratio, nMaxbase, nFilter;
            public float fMin, fMax;
            public string Board1;
            public string Board2;
            /// <summary>
            /// Number of channel slots in use. The arrays hold 8 slots after an INI read and
            /// exactly this many after an XML read.
            /// </summary>
            public int m_nElements;
            public ADCSource()
            {
                astrName = new string[m_nElementCount];
                anChannel = new int[m_nElementCount];
                anOffset = new float[m_nElementCount];
                afFactor = new float[m_nElementCount];
                strDimension = new string[m_nElementCount];
                SourcePlugIn = null;
            }
            /// <summary>
            /// Set only by ReadCCF; its channels follow the direct channels in the arrays.
            /// </summary>
            public ConfigurationSourcePlugIn SourcePlugIn;
        }
        // ConfReader :: NETSource
        [Serializable]
        public class NETSource
        {
            public string strUrl1;
            public string strUrl2;
        }
        // ConfReader :: Pump
        [Serializable]
        public class Pump
        {
            public int nPort;
            /// <summary>
            /// The serial settings default to 9600 baud, 8 data bits and one stop bit; the INI path
            /// never changes them.
            /// </summary>
            public int nBaudRate = 9600;
            public int nDataBits = 8;
            public System.IO.Ports.StopBits StopBits = System.IO.Ports.StopBits.One;
            public System.IO.Ports.Parity Parity;
            public bool RTSEnabled;
            public bool bIsNetwork;
            public string NetworkAdress;
            public int nNetworPort;
            public int nAdr;
            public bool bIsNetChannel;
            public bool bRecordPressure;
            public bool bConfirmSolvent;
            public bool bIsIsocratic;
            public float EqualibrationStop;
            public string strDLL;
            public int nMin;
            public int nMax;
            public float fCycle;
            public float fValue;
            /// <summary>
            /// Null when the section has no usable OParN entries.
            /// </summary>
            public System.Collections.Generic.List<ConfigurationOptionalParameter> OptinalPar;
            public System.Collections.Generic.List<ConfigurationHightPressureEntry> HightPressureData;
        };
        // ConfReader :: Sampler
        [Serializable]
        public class Sampler
        {
            public int nPort;
            public int nBaudRate = 9600;
            public int nDataBits = 8;
            public System.IO.Ports.StopBits StopBits = System.IO.Ports.StopBits.One;
            public System.IO.Ports.Parity Parity;
            public bool RTSEnabled;
            public int nAdr;
            public bool bIsNetwork;
            public string NetworkAdress;
            public int nNetworPort;
            public bool bIsNetChannel;
            public string strDLL;
            public int nLoop;
            public float fMaxVol;
            public int nVolume;
            public int nMaxInj;
            /// <summary>
            /// Behaviour when a vial is missing; the INI path always sets SkipVial.
            /// </summary>
            public ConfigurationSampler.NoVialHandling NoVialCare;
            public System.Collections.Generic.List<ConfigurationOptionalParameter> OptinalPar;
        };
        // ConfReader :: Detector
        [Serializable]
        public class Detector
        {
            public int nPort;
            public int nBaudRate = 9600;
            public int nDataBits = 8;
            public System.IO.Ports.StopBits StopBits = System.IO.Ports.StopBits.One;
            public bool RTSEnabled;
            public System.IO.Ports.Parity Parity;
            public int nAdr;
            public bool bIsNetwork;
            public string NetworkAdress;
            public int nNetworPort;
            public bool bIsNetChannel;
            public string strDLL;
            public int nWavelength;
            public int nRange;
            public string strRangeUnits;
            public System.Collections.Generic.List<ConfigurationOptionalParameter> OptinalPar;
        };
        // ConfReader :: Directory
        [Serializable]
        public class Directories
        {
            public string strDataDir;
        };
        // ConfReader :: DAD
        [Serializable]
        public class DAD
        {
            public int nIntegration;
            public double dResolution;
            public float fWaveMin, fWaveMax;
            /// <summary>
            /// nDiodes, nIntegration and the peak settings mirror the DAD keys read from either
            /// format.
            /// </summary>
            public int nMin, nMax, nSlicewidth, nSlopesens, nMaxbase, nSkimratio, nFilter, nDiodes;
            public double dP0, dP1, dP2, dP3, dP4;
            public bool bRecordDADData;
            public string Parameter;
        }

        [Serializable]
        public class Doc
        {
            /// <summary>
            /// One text block: raw lines from an INI file, or "Header=" lines plus entries from an
            /// XML file.
            /// </summary>
            public string Documentation;
        }

        [Serializable]
        public class Visualization
        {
            public string File;
        }

        [Serializable]
        public class Remoting
        {
            /// <summary>
            /// On the INI path this is true only for the value 1.
            /// </summary>
            public bool EnableRemoting;
        }

        /// <summary>
        /// The Valves list is created in the constructor, so it is never null after construction
        /// and readers can append to it directly.
        /// </summary>
        public class Valve
        {
            public System.Collections.Generic.List<ValveEntry> Valves;
            public Valve()
            {
                Valves = new System.Collections.Generic.List<ValveEntry>();
            }

            /// <summary>
            /// One valve: the driver DLL name and its connection string, either of which may be an
            /// empty string.
            /// </summary>
            public class ValveEntry
            {
                public string Driver;
                public string Connection;
            }
        }
        #endregion
    }
    #endregion
}
