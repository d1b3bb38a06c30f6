/*
 * Holds the module's hardware, SOS, bottle and recording settings in memory, and round-trips them
 * through an XmlDocument, starting from fixed defaults set in the constructor. Save appends one
 * AminoConfiguration element with four children (Hardware, SOSConfiguration,
 * VisualizationConfiguration, AdditionalRecordings) whose attributes carry every field. Load reads
 * the same attribute names back, group by group. It overwrites only what it can parse, so anything
 * absent or unreadable keeps its earlier value, which on a fresh instance is the constructor
 * default. The properties give direct read and write access to each field.
 */
using System;
using System.Xml;
using SolbeVo;
using System.Resources;
using System.Globalization;

namespace Amino
{
    /// <summary>
    /// Konfigurationsklasse des Moduls, speichert die entsprechenden Daten in der Konfiguration
    /// </summary>
    public class ConfigurationData 
    {
        /// <summary>
        /// Port number, written as the Port attribute of the Hardware element; default 3.
        /// </summary>
        private int _nAminoPort;
        /// <summary>
        /// These two IDs are saved as ColumnLabelID and ReactorLabelID under
        /// VisualizationConfiguration, not under Hardware next to the temperatures themselves.
        /// </summary>
        private int _nColumnTemperaturID;
        private int _nRectorTemperaturID;
        private int _nReagentValveID;
        private int _nReagentPumpID;
        /// <summary>
        /// Bottle IDs for the four solvents, water, ninhydrin and waste; the constructor numbers
        /// them 0 to 6 in this order, and each is saved as its own attribute of
        /// VisualizationConfiguration.
        /// </summary>
        private int _SolvABottleID;
        private int _SolvBBottleID;
        private int _SolvCBottleID;
        private int _SolvDBottleID;
        private int _WaterBottleID;
        private int _NinhydrinBottleID;
        private int _WasteBottleID;
        /// <summary>
        /// Bottle volumes, saved next to the IDs in VisualizationConfiguration; as floats they are
        /// formatted and parsed with the current culture's decimal separator.
        /// </summary>
        private float _SolveABottleVolumne;
        private float _SolveBBottleVolumne;
        private float _SolveCBottleVolumne;
        private float _SolveDBottleVolumne;
        private float _WaterBottleVolumne;
        private float _NinhydrinBottleVolumne;
        private float _WasteVolumne;
        /// <summary>
        /// Saved as SolventCalculationActive; Load restores true when this one attribute is missing
        /// or unparseable.
        /// </summary>
        private bool _bSolventCalculationAktive;

        /// <summary>
        /// SOS settings, saved in the SOSConfiguration element; method and wave start as empty
        /// strings and are written and read back verbatim.
        /// </summary>
        private bool _bSOSMode;
        private string _SOSMethod;
        private string _SOSWave;
        /// <summary>
        /// The pressure limits are saved with Port in the Hardware element and loaded in the same
        /// try block, so a bad Port value keeps them from loading.
        /// </summary>
        private int _nMinPressure;
        private int _nMaxPressure;


        /// <summary>
        /// The start temperatures are also saved in Hardware, as ColumnTemperature and
        /// RectorTemperature, but Load reads them in a separate try block from Port and the
        /// pressure limits.
        /// </summary>
        private float _fStartColumnOfenTemperature;
        private float _fStartRectorTemperature;
        /// <summary>
        /// Recording switches and the pressure factor are saved in AdditionalRecordings as
        /// RecordPreassure, RecordPreassureFactor, RecordOven and RecordReactor.
        /// </summary>
        private bool _bRecorfPumpPreassure;
        private float _fPumpPreassureFactor;
        private bool _bRecordColumnTemperature;
        private bool _bRecordReactorTemperature;

        /// <summary>
        /// Saved as the last attribute of AdditionalRecordings.
        /// </summary>
        private int _nTrackID;


        /// <summary>
        /// Sets every field to a working default so an instance is usable without Load; Load later
        /// replaces only the values it finds and can parse.
        /// </summary>
        public ConfigurationData()
        {
            _nAminoPort = 3;

            _fStartColumnOfenTemperature = 40.0f;
            _fStartRectorTemperature = 130.0f;

            _nColumnTemperaturID = 20000;
            _nRectorTemperaturID = 20001;

            _nReagentValveID = 2;
            _nReagentPumpID = 2;

            _SolvABottleID = 0;
            _SolvBBottleID = 1;
            _SolvCBottleID = 2;
            _SolvDBottleID = 3;
            _WaterBottleID = 4;
            _NinhydrinBottleID = 5;
            _WasteBottleID = 6;

            _SolveABottleVolumne = 1000;
            _SolveBBottleVolumne = 1000;
            _SolveCBottleVolumne = 1000;
            _SolveDBottleVolumne = 1000;
            _WaterBottleVolumne = 1000;
            _NinhydrinBottleVolumne = 2000;
            _WasteVolumne = 1000;

            
            _bSOSMode = false;
            _SOSMethod = "";
            _SOSWave = "";
            _nMinPressure = 0;
            _nMaxPressure = 25;

            _bRecorfPumpPreassure = false;
            _fPumpPreassureFactor = 1.0f;
            _bRecordColumnTemperature = false;
            _bRecordReactorTemperature = false;

            _nTrackID = 2;
            _bSolventCalculationAktive = true;
        }
        

        /// <summary>
        /// Speichert alle Konfigurationsdaten in der Konfigurations-Datei
        /// </summary>
        /// <param name="d">Konfigurationsdatei</param>
        public void Save(XmlDocument d)
        {
            // A bare name passed to SelectSingleNode on the document matches only when
            // ChromStarConfiguration is the document element; otherwise nothing is written and no
            // error is raised.
            XmlNode RootNode = d.SelectSingleNode("ChromStarConfiguration");

            if (RootNode != null)
            {
                // A new AminoConfiguration element is appended on each call, so saving twice into
                // the same document leaves two of them. Load then uses the first one in document
                // order.
                XmlNode IRDConfigNode = d.CreateElement("AminoConfiguration");
                XmlNode AktNode = d.CreateElement("Hardware");
                // Append returns the attribute it added, so InnerText can be set in the same
                // expression; ints use plain ToString, e.g. 25 becomes "25".
                AktNode.Attributes.Append(d.CreateAttribute("Port")).InnerText = _nAminoPort.ToString();
                AktNode.Attributes.Append(d.CreateAttribute("MinPressure")).InnerText = _nMinPressure.ToString();
                AktNode.Attributes.Append(d.CreateAttribute("MaxPressure")).InnerText = _nMaxPressure.ToString();
                // Floats are formatted with the current culture, so 40.5 is written as "40,5"
                // under a culture with a comma separator; Load must run under a culture with the
                // same separator to read it back.
                AktNode.Attributes.Append(d.CreateAttribute("ColumnTemperature")).InnerText = _fStartColumnOfenTemperature.ToString();
                AktNode.Attributes.Append(d.CreateAttribute("RectorTemperature")).InnerText = _fStartRectorTemperature.ToString();
                IRDConfigNode.AppendChild(AktNode);

                AktNode = d.CreateElement("SOSConfiguration");
                // bool.ToString writes "True" or "False", which bool.Parse in Load accepts.
                AktNode.Attributes.Append(d.CreateAttribute("Activated")).InnerText = _bSOSMode.ToString();
                AktNode.Attributes.Append(d.CreateAttribute("SOSMethod")).InnerText = _SOSMethod;
                AktNode.Attributes.Append(d.CreateAttribute("SOSWave")).InnerText = _SOSWave;
                IRDConfigNode.AppendChild(AktNode);

                AktNode = d.CreateElement("VisualizationConfiguration");
                AktNode.Attributes.Append(d.CreateAttribute("ColumnLabelID")).InnerText = _nColumnTemperaturID.ToString();
                AktNode.Attributes.Append(d.CreateAttribute("ReactorLabelID")).InnerText = _nRectorTemperaturID.ToString();
                AktNode.Attributes.Append(d.CreateAttribute("ReagentValveID")).InnerText = _nReagentValveID.ToString();
                AktNode.Attributes.Append(d.CreateAttribute("ReagentPumpID")).InnerText = _nReagentPumpID.ToString();
                AktNode.Attributes.Append(d.CreateAttribute("SolventAID")).InnerText = _SolvABottleID.ToString();
                AktNode.Attributes.Append(d.CreateAttribute("SolventBID")).InnerText = _SolvBBottleID.ToString();
                AktNode.Attributes.Append(d.CreateAttribute("SolventCID")).InnerText = _SolvCBottleID.ToString();
                AktNode.Attributes.Append(d.CreateAttribute("SolventDID")).InnerText = _SolvDBottleID.ToString();
                AktNode.Attributes.Append(d.CreateAttribute("WaterID")).InnerText = _WaterBottleID.ToString();
                AktNode.Attributes.Append(d.CreateAttribute("NinhydrinID")).InnerText = _NinhydrinBottleID.ToString();
                AktNode.Attributes.Append(d.CreateAttribute("WasteID")).InnerText = _WasteBottleID.ToString();
                AktNode.Attributes.Append(d.CreateAttribute("SolventAVolumne")).InnerText = _SolveABottleVolumne.ToString();
                AktNode.Attributes.Append(d.CreateAttribute("SolventBVolumne")).InnerText = _SolveBBottleVolumne.ToString();
                AktNode.Attributes.Append(d.CreateAttribute("SolventCVolumne")).InnerText = _SolveCBottleVolumne.ToString();
                AktNode.Attributes.Append(d.CreateAttribute("SolventDVolumne")).InnerText = _SolveDBottleVolumne.ToString();
                AktNode.Attributes.Append(d.CreateAttribute("WaterVolumne")).InnerText = _WaterBottleVolumne.ToString();
                AktNode.Attributes.Append(d.CreateAttribute("NinhydrinVolumne")).InnerText = _NinhydrinBottleVolumne.ToString();
                AktNode.Attributes.Append(d.CreateAttribute("WasteVolumne")).InnerText = _WasteVolumne.ToString();
                AktNode.Attributes.Append(d.CreateAttribute("SolventCalculationActive")).InnerText = _bSolventCalculationAktive.ToString();
                IRDConfigNode.AppendChild(AktNode);

                AktNode = d.CreateElement("AdditionalRecordings");
                AktNode.Attributes.Append(d.CreateAttribute("RecordPreassure")).InnerText = _bRecorfPumpPreassure.ToString();
                AktNode.Attributes.Append(d.CreateAttribute("RecordPreassureFactor")).InnerText = _fPumpPreassureFactor.ToString();
                AktNode.Attributes.Append(d.CreateAttribute("RecordOven")).InnerText = _bRecordColumnTemperature.ToString();
                AktNode.Attributes.Append(d.CreateAttribute("RecordReactor")).InnerText = _bRecordReactorTemperature.ToString();
                AktNode.Attributes.Append(d.CreateAttribute("TrackID")).InnerText = _nTrackID.ToString();
                IRDConfigNode.AppendChild(AktNode);

                // The children are attached to the new node before it is added under the root, so
                // the document itself changes only at this step.
                RootNode.AppendChild(IRDConfigNode); 
             }

        }

        /// <summary>
        /// Lädt alle Konfigurationsdaten aus der Konfigurationsdatei
        /// </summary>
        /// <param name="d">Konfigurationsdatei</param>
        public void Load(XmlDocument d)
        {
            // The double slash finds AminoConfiguration at any depth below ChromStarConfiguration,
            // not just as a direct child; if there is none, every field keeps its current value.
            XmlNode RootNode = d.SelectSingleNode("ChromStarConfiguration//AminoConfiguration");

            if (RootNode != null)
            {
                XmlNode AktNode;
                // Each group of attributes is read in its own try block. A missing element makes
                // AktNode null and a missing attribute makes the indexer return null, so the next
                // dereference throws; the catch swallows the exception and later groups still
                // load. Within a group, fields assigned before the failure keep their new values:
                // with Port="5" and no MinPressure, Port becomes 5 while MinPressure and
                // MaxPressure stay unchanged.
                try
                {
                    AktNode = RootNode.SelectSingleNode("Hardware");
                    // int.Parse throws on text such as "3.0" or an empty string, which also ends
                    // this group.
                    _nAminoPort = int.Parse(AktNode.Attributes["Port"].InnerText);
                    _nMinPressure = int.Parse(AktNode.Attributes["MinPressure"].InnerText);
                    _nMaxPressure = int.Parse(AktNode.Attributes["MaxPressure"].InnerText);
                }
                catch (Exception) { }
                try
                {
                    AktNode = RootNode.SelectSingleNode("Hardware");
                    // NumberStyles.Float allows a sign, an exponent and surrounding spaces but no
                    // thousands separator; the decimal separator still comes from the current
                    // culture.
                    _fStartColumnOfenTemperature = float.Parse(AktNode.Attributes["ColumnTemperature"].InnerText, NumberStyles.Float);
                    _fStartRectorTemperature = float.Parse(AktNode.Attributes["RectorTemperature"].InnerText, NumberStyles.Float);
                }
                catch (Exception) { }

                try
                {
                    AktNode = RootNode.SelectSingleNode("SOSConfiguration");
                    _bSOSMode = bool.Parse(AktNode.Attributes["Activated"].InnerText);
                    // An empty SOSMethod attribute yields an empty string here, not null.
                    _SOSMethod = AktNode.Attributes["SOSMethod"].InnerText;
                    _SOSWave = AktNode.Attributes["SOSWave"].InnerText;
                }
                catch (Exception) { }                

                try
                {
                    // This group holds the most attributes, so a single unparseable ID stops every
                    // ID and volume after it from loading.
                    AktNode = RootNode.SelectSingleNode("VisualizationConfiguration");
                    _nColumnTemperaturID = int.Parse(AktNode.Attributes["ColumnLabelID"].InnerText);
                    _nRectorTemperaturID = int.Parse(AktNode.Attributes["ReactorLabelID"].InnerText);
                    _nReagentValveID = int.Parse(AktNode.Attributes["ReagentValveID"].InnerText);
                    _nReagentPumpID = int.Parse(AktNode.Attributes["ReagentPumpID"].InnerText);
                    _SolvABottleID = int.Parse(AktNode.Attributes["SolventAID"].InnerText);
                    _SolvBBottleID = int.Parse(AktNode.Attributes["SolventBID"].InnerText);
                    _SolvCBottleID = int.Parse(AktNode.Attributes["SolventCID"].InnerText);
                    _SolvDBottleID = int.Parse(AktNode.Attributes["SolventDID"].InnerText);
                    _WaterBottleID = int.Parse(AktNode.Attributes["WaterID"].InnerText);
                    _NinhydrinBottleID = int.Parse(AktNode.Attributes["NinhydrinID"].InnerText);
                    _WasteBottleID = int.Parse(AktNode.Attributes["WasteID"].InnerText);
                    // These volumes are parsed without an explicit NumberStyles, which also
                    // accepts thousands separators, unlike the temperatures above.
                    _SolveABottleVolumne = float.Parse(AktNode.Attributes["SolventAVolumne"].InnerText);
                    _SolveBBottleVolumne = float.Parse(AktNode.Attributes["SolventBVolumne"].InnerText);
                    _SolveCBottleVolumne = float.Parse(AktNode.Attributes["SolventCVolumne"].InnerText);
                    _SolveDBottleVolumne = float.Parse(AktNode.Attributes["SolventDVolumne"].InnerText);
                    _WaterBottleVolumne = float.Parse(AktNode.Attributes["WaterVolumne"].InnerText);
                    _NinhydrinBottleVolumne = float.Parse(AktNode.Attributes["NinhydrinVolumne"].InnerText);
                    _WasteVolumne = float.Parse(AktNode.Attributes["WasteVolumne"].InnerText);
                    // The nested try lets only this attribute fall back to true without affecting
                    // the rest. If an earlier attribute in the group fails, this line is skipped
                    // and the current value is kept instead.
                    try
                    {
                        _bSolventCalculationAktive = bool.Parse(AktNode.Attributes["SolventCalculationActive"].InnerText);
                    }
                    catch (Exception) { _bSolventCalculationAktive = true; }
                }
                catch (Exception) { }

                try
                {
                    // A document without AdditionalRecordings leaves all five recording settings
                    // at their current values.
                    AktNode = RootNode.SelectSingleNode("AdditionalRecordings");
                    _bRecorfPumpPreassure = bool.Parse(AktNode.Attributes["RecordPreassure"].InnerText);
                    _fPumpPreassureFactor = float.Parse(AktNode.Attributes["RecordPreassureFactor"].InnerText);
                    _bRecordColumnTemperature = bool.Parse(AktNode.Attributes["RecordOven"].InnerText);
                    _bRecordReactorTemperature = bool.Parse(AktNode.Attributes["RecordReactor"].InnerText);

                    // TrackID is read last, so a missing TrackID still lets the four recording
                    // settings above load.
                    _nTrackID = int.Parse(AktNode.Attributes["TrackID"].InnerText);
                }
                catch (Exception) { }
            }
        }


        /// <summary>
        /// Each property reads and writes its field directly, without validation; a changed value
        /// stays in memory until Save writes it into a document.
        /// </summary>
        public int Port
        {
            get { return _nAminoPort; }
            set { _nAminoPort = value; }
        }

        public int ColumnTemperaturID
        {
            get { return _nColumnTemperaturID; }
            set { _nColumnTemperaturID = value; }
        }

        public int RectorTemperaturID
        {
            get { return _nRectorTemperaturID; }
            set { _nRectorTemperaturID = value; }
        }

        public int MinPressure
        {
            get { return _nMinPressure; }
            set { _nMinPressure = value; }
        }


        public int MaxPressure
        {
            get { return _nMaxPressure; }
            set { _nMaxPressure = value; }
        }



        public bool SOSMode
        {
            get { return _bSOSMode; }
            set { _bSOSMode = value; }
        }

        public string SOSMethod
        {
            get { return _SOSMethod; }
            set { _SOSMethod = value; }
        }

        public string SOSWave
        {
            get { return _SOSWave; }
            set { _SOSWave = value; }
        }

        public int ReagentValveID
        {
            get { return _nReagentValveID; }
            set { _nReagentValveID = value; }
        }
 
        public int ReagentPumpID
        {
            get { return _nReagentPumpID; }
            set { _nReagentPumpID = value; }
        }

        public int SolvABottleID
        {
            get { return _SolvABottleID; }
            set { _SolvABottleID = value; }
        }

        public int SolvBBottleID
        {
            get { return _SolvBBottleID; }
            set { _SolvBBottleID = value; }
        }

        public int SolvCBottleID
        {
            get { return _SolvCBottleID; }
            set { _SolvCBottleID = value; }
        }

  
        public int SolvDBottleID
        {
            get { return _SolvDBottleID; }
            set { _SolvDBottleID = value; }
        }

 
        public int WaterBottleID
        {
            get { return _WaterBottleID; }
            set { _WaterBottleID = value; }
        }

 
        public int NinhydrinBottleID
        {
            get { return _NinhydrinBottleID; }
            set { _NinhydrinBottleID = value; }
        }

        public int WasteBottleID
        {
            get { return _WasteBottleID; }
            set { _WasteBottleID = value; }
        }

        public float SolveABottleVolumne
        {
            get { return _SolveABottleVolumne; }
            set { _SolveABottleVolumne = value; }
        }

        public float SolveBBottleVolumne
        {
            get { return _SolveBBottleVolumne; }
            set { _SolveBBottleVolumne = value; }
        }

        public float SolveCBottleVolumne
        {
            get { return _SolveCBottleVolumne; }
            set { _SolveCBottleVolumne = value; }
        }

        public float SolveDBottleVolumne
        {
            get { return _SolveDBottleVolumne; }
            set { _SolveDBottleVolumne = value; }
        }

        public float WaterBottleVolumne
        {
            get { return _WaterBottleVolumne; }
            set { _WaterBottleVolumne = value; }
        }

        public float NinhydrinBottleVolumne
        {
            get { return _NinhydrinBottleVolumne; }
            set { _NinhydrinBottleVolumne = value; }
        }

        public float WasteVolumne
        {
            get { return _WasteVolumne; }
            set { _WasteVolumne = value; }
        }
  
   

        /// <summary>
        /// Backs the RecordPreassure attribute in AdditionalRecordings; default false.
        /// </summary>
        public bool RecorfPumpPreassure
        {
            get { return _bRecorfPumpPreassure; }
            set { _bRecorfPumpPreassure = value; }
        }

        /// <summary>
        /// Written as RecordPreassureFactor; default 1.0.
        /// </summary>
        public float PumpPreassureFactor
        {
            get { return _fPumpPreassureFactor; }
            set { _fPumpPreassureFactor = value; }
        }

        public bool RecordColumnTemperature
        {
            get { return _bRecordColumnTemperature; }
            set { _bRecordColumnTemperature = value; }
        }

        public bool RecordReactorTemperature
        {
            get { return _bRecordReactorTemperature; }
            set { _bRecordReactorTemperature = value; }
        }

        /// <summary>
        /// Written as the ColumnTemperature attribute of Hardware; default 40.
        /// </summary>
        public float StartColumnOfenTemperature
        {
            get { return _fStartColumnOfenTemperature; }
            set { _fStartColumnOfenTemperature = value; }
        }

        /// <summary>
        /// Written as the RectorTemperature attribute of Hardware; default 130.
        /// </summary>
        public float StartRectorTemperature
        {
            get { return _fStartRectorTemperature; }
            set { _fStartRectorTemperature = value; }
        }

        /// <summary>
        /// Written as TrackID in AdditionalRecordings; default 2.
        /// </summary>
        public int TrackID
        {
            get { return _nTrackID; }
            set { _nTrackID = value; }
        }

        /// <summary>
        /// Written as SolventCalculationActive in VisualizationConfiguration; default true, and
        /// Load also restores true when only that attribute is absent.
        /// </summary>
        public bool SolventCalculationAktive
        {
            get { return _bSolventCalculationAktive; }
            set { _bSolventCalculationAktive = value; }
        }
    }
}
