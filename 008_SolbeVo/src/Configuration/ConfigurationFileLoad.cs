using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Xml;

namespace SolbeVo.Configuration
{
    /// <summary>Load, the inverse of Save: reads the .ccf XML and checks its Hash attribute (HashVerified).</summary>
    public partial class ConfigurationFile
    {
        public void Load(String FileName)
        {
            XmlDocument oXmlDocument = new XmlDocument();
            oXmlDocument.Load(FileName);
            XmlElement root = oXmlDocument["ChromStarConfiguration"];
            if (root == null)
                throw new Exception("No instrument configuration: " + FileName);

            XmlNode node;
            if ((node = root["View"]) != null)
                m_oView = new ConfigurationView(S(node, "ImagePath"));
            if ((node = root["ADCSource"]) != null)
            {
                m_oADCSource = new ConfigurationADCSource();
                m_oADCSource.ExternalStop = B(node, "ExternalStop", m_oADCSource.ExternalStop);
                m_oADCSource.Slicewidth = I(node, "SliceWidth", m_oADCSource.Slicewidth);
                m_oADCSource.Slopesens = I(node, "Slopesens", m_oADCSource.Slopesens);
                m_oADCSource.Skimratio = I(node, "Skimratio", m_oADCSource.Skimratio);
                m_oADCSource.Maxbase = I(node, "MaxBase", m_oADCSource.Maxbase);
                m_oADCSource.Filter = I(node, "Filter", m_oADCSource.Filter);
                m_oADCSource.Min = F(node, "Min", m_oADCSource.Min);
                m_oADCSource.Max = F(node, "Max", m_oADCSource.Max);
                m_oADCSource.Board1Serial = S(node, "Board1Serial");
                m_oADCSource.Board2Serial = S(node, "Board2Serial");
                m_oADCSource.Channels = Channels(node);
                XmlNode plugIn = node["PlugIn"];
                if (plugIn != null)
                {
                    m_oADCSource.SourcePlugIn = new ConfigurationSourcePlugIn();
                    m_oADCSource.SourcePlugIn.Location = S(plugIn, "Location");
                    m_oADCSource.SourcePlugIn.Parameter = S(plugIn, "Parameter");
                    m_oADCSource.SourcePlugIn.Channels = Channels(plugIn);
                }
            }
            if ((node = root["NetSource"]) != null)
                m_oNetSource = new ConfigurationNetSource(S(node, "Url1"), S(node, "Url2"));
            if ((node = root["Pump"]) != null)
            {
                m_oPump = new ConfigurationPump();
                m_oPump.Name = S(node, "Name");
                m_oPump.Port = I(node, "Port", m_oPump.Port);
                m_oPump.PortBaudRate = I(node, "Baud", m_oPump.PortBaudRate);
                m_oPump.PortDataBits = I(node, "DataBits", m_oPump.PortDataBits);
                m_oPump.PortStopBits = (StopBits)I(node, "StopBits", (int)m_oPump.PortStopBits);
                m_oPump.PotParity = (Parity)I(node, "Parity", (int)m_oPump.PotParity);
                m_oPump.RTSEnabled = B(node, "RTS", m_oPump.RTSEnabled);
                m_oPump.Adr = I(node, "Adress", m_oPump.Adr);
                m_oPump.IsNetChannel = B(node, "IsNetChannel", m_oPump.IsNetChannel);
                m_oPump.RecordPressure = B(node, "RecordPressure", m_oPump.RecordPressure);
                m_oPump.DriverDLL = S(node, "Driver");
                m_oPump.Min = I(node, "Min", m_oPump.Min);
                m_oPump.Max = I(node, "Max", m_oPump.Max);
                m_oPump.Cycle = F(node, "Cycle", m_oPump.Cycle);
                m_oPump.Value = F(node, "Value", m_oPump.Value);
                m_oPump.ConfirmSolvent = B(node, "ConfirmSolvent", m_oPump.ConfirmSolvent);
                m_oPump.IsIsocratic = B(node, "IsIsocratic", m_oPump.IsIsocratic);
                m_oPump.EqualibrationStop = F(node, "EqualibrationStop", m_oPump.EqualibrationStop);
                m_oPump.IsNetwork = B(node, "IsNetwork", m_oPump.IsNetwork);
                m_oPump.NetwortkAdress = S(node, "NetworkAdress");
                m_oPump.NetworkPort = I(node, "NetworkPort", m_oPump.NetworkPort);
                m_oPump.OptinalPar = OptionalParameters(node);
                foreach (XmlNode child in node.SelectNodes("HighPressureGradient"))
                {
                    ConfigurationHightPressureEntry entry = new ConfigurationHightPressureEntry();
                    entry.Port = I(child, "Port", entry.Port);
                    entry.Adr = I(child, "Adress", entry.Adr);
                    entry.PortBaudRate = I(child, "Baud", entry.PortBaudRate);
                    entry.PortDataBits = I(child, "DataBits", entry.PortDataBits);
                    entry.PortStopBits = (StopBits)I(child, "StopBits", (int)entry.PortStopBits);
                    entry.PotParity = (Parity)I(child, "Parity", (int)entry.PotParity);
                    entry.RTSEnabled = B(child, "RTS", entry.RTSEnabled);
                    entry.IsNetChannel = B(child, "IsNetChannel", entry.IsNetChannel);
                    entry.DriverDLL = S(child, "Driver");
                    entry.IsNetwork = B(child, "IsNetwork", entry.IsNetwork);
                    entry.NetwortkAdress = S(child, "NetworkAdress");
                    entry.NetworkPort = I(child, "NetworkPort", entry.NetworkPort);
                    if (m_oPump.HighPressureData == null)
                        m_oPump.HighPressureData = new List<ConfigurationHightPressureEntry>();
                    m_oPump.HighPressureData.Add(entry);
                }
            }
            if ((node = root["Autosampler"]) != null)
            {
                m_oSampler = new ConfigurationSampler();
                m_oSampler.Name = S(node, "Name");
                m_oSampler.Port = I(node, "Port", m_oSampler.Port);
                m_oSampler.PortBaudRate = I(node, "Baud", m_oSampler.PortBaudRate);
                m_oSampler.PortDataBits = I(node, "DataBits", m_oSampler.PortDataBits);
                m_oSampler.PortStopBits = (StopBits)I(node, "StopBits", (int)m_oSampler.PortStopBits);
                m_oSampler.PotParity = (Parity)I(node, "Parity", (int)m_oSampler.PotParity);
                m_oSampler.RTSEnabled = B(node, "RTS", m_oSampler.RTSEnabled);
                m_oSampler.IsNetwork = B(node, "IsNetwork", m_oSampler.IsNetwork);
                m_oSampler.NetwortkAdress = S(node, "NetworkAdress");
                m_oSampler.NetworkPort = I(node, "NetworkPort", m_oSampler.NetworkPort);
                m_oSampler.Adr = I(node, "Adress", m_oSampler.Adr);
                m_oSampler.IsNetChannel = B(node, "IsNetChannel", m_oSampler.IsNetChannel);
                m_oSampler.DriverDLL = S(node, "Driver");
                m_oSampler.Loop = I(node, "Loop", m_oSampler.Loop);
                m_oSampler.MaxVol = F(node, "MaxVolumne", m_oSampler.MaxVol);
                m_oSampler.Volume = I(node, "Volumne", m_oSampler.Volume);
                m_oSampler.MaxInj = I(node, "MaxInjections", m_oSampler.MaxInj);
                m_oSampler.NoVialCare = (ConfigurationSampler.NoVialHandling)I(node, "NoVialHandling", (int)m_oSampler.NoVialCare);
                m_oSampler.OptinalPar = OptionalParameters(node);
            }
            if ((node = root["Detector"]) != null)
            {
                m_oDetector = new ConfigurationDetector();
                m_oDetector.Name = S(node, "Name");
                m_oDetector.Port = I(node, "Port", m_oDetector.Port);
                m_oDetector.PortBaudRate = I(node, "Baud", m_oDetector.PortBaudRate);
                m_oDetector.PortDataBits = I(node, "DataBits", m_oDetector.PortDataBits);
                m_oDetector.PortStopBits = (StopBits)I(node, "StopBits", (int)m_oDetector.PortStopBits);
                m_oDetector.PotParity = (Parity)I(node, "Parity", (int)m_oDetector.PotParity);
                m_oDetector.RTSEnabled = B(node, "RTS", m_oDetector.RTSEnabled);
                m_oDetector.IsNetwork = B(node, "IsNetwork", m_oDetector.IsNetwork);
                m_oDetector.NetwortkAdress = S(node, "NetworkAdress");
                m_oDetector.NetworkPort = I(node, "NetworkPort", m_oDetector.NetworkPort);
                m_oDetector.Adr = I(node, "Adress", m_oDetector.Adr);
                m_oDetector.IsNetChannel = B(node, "IsNetChannel", m_oDetector.IsNetChannel);
                m_oDetector.DriverDLL = S(node, "Driver");
                m_oDetector.Wavelength = I(node, "Wavelength", m_oDetector.Wavelength);
                m_oDetector.Range = I(node, "Range", m_oDetector.Range);
                m_oDetector.RangeUnits = S(node, "RangeUnits");
                m_oDetector.OptinalPar = OptionalParameters(node);
            }
            if ((node = root["DADSource"]) != null)
            {
                m_oDADSource = new ConfigurationDADSource();
                m_oDADSource.Integration = I(node, "Integration", m_oDADSource.Integration);
                m_oDADSource.Resolution = D(node, "Resolution", m_oDADSource.Resolution);
                m_oDADSource.WaveMin = F(node, "WaveMin", m_oDADSource.WaveMin);
                m_oDADSource.WaveMax = F(node, "WaveMax", m_oDADSource.WaveMax);
                m_oDADSource.Min = I(node, "IMin", m_oDADSource.Min);
                m_oDADSource.Max = I(node, "IMax", m_oDADSource.Max);
                m_oDADSource.Slicewidth = I(node, "SliceWidth", m_oDADSource.Slicewidth);
                m_oDADSource.Slopesens = I(node, "Slopesense", m_oDADSource.Slopesens);
                m_oDADSource.Maxbase = I(node, "MaxBase", m_oDADSource.Maxbase);
                m_oDADSource.Skimratio = I(node, "Skimratio", m_oDADSource.Skimratio);
                m_oDADSource.Filter = I(node, "Filter", m_oDADSource.Filter);
                m_oDADSource.Diodes = I(node, "Diodes", m_oDADSource.Diodes);
                m_oDADSource.P0 = D(node, "P0", m_oDADSource.P0);
                m_oDADSource.P1 = D(node, "P1", m_oDADSource.P1);
                m_oDADSource.P2 = D(node, "P2", m_oDADSource.P2);
                m_oDADSource.P3 = D(node, "P3", m_oDADSource.P3);
                m_oDADSource.P4 = D(node, "P4", m_oDADSource.P4);
                m_oDADSource.RecordDADData = B(node, "RecordData", m_oDADSource.RecordDADData);
                m_oDADSource.Parameter = S(node, "Parameter");
            }
            if ((node = root["Directory"]) != null)
            {
                m_oDirectories = new ConfigurationDirectories();
                m_oDirectories.DataDirectory = S(node, "Data");
            }
            if ((node = root["Documentation"]) != null)
            {
                m_oDocumentation = new ConfigurationDoc();
                foreach (XmlNode header in node.SelectNodes("Header"))
                {
                    ConfigurationDocEntry entry = new ConfigurationDocEntry();
                    entry.Title = S(header, "Name");
                    foreach (XmlNode element in header.SelectNodes("Element"))
                        entry.Entrys.Add(S(element, "Name"));
                    m_oDocumentation.Documentation.Add(entry);
                }
            }
            if ((node = root["Remoting"]) != null)
            {
                m_oRemoting = new ConfigurationRemoting();
                m_oRemoting.EnableRemoting = B(node, "Enabled", false);
            }
            if ((node = root["Valves"]) != null)
            {
                m_oValves = new ConfigurationValve();
                foreach (XmlNode valve in node.SelectNodes("Valve"))
                {
                    ConfigurationValveEntry entry = new ConfigurationValveEntry();
                    entry.DriverDLL = S(valve, "DriverPath");
                    entry.ConnectionString = S(valve, "Connection");
                    m_oValves.Valves.Add(entry);
                }
            }
            if ((node = root["Visualization"]) != null)
            {
                m_oVisualization = new ConfigurationVisualization();
                m_oVisualization.VisualizationPath = S(node, "Path");
            }
            if ((node = root["Calculation"]) != null)
            {
                ConfigurationCalculationSettings c = m_oCalculationSettings = new ConfigurationCalculationSettings();
                c.AlternativePeakTableParameterP = E(node, "AlternativePeakTableParameter", c.AlternativePeakTableParameterP);
                c.CalibrationModeP = E(node, "CalibrationMode", c.CalibrationModeP);
                c.ColumnCalculationP = E(node, "Column", c.ColumnCalculationP);
                c.PeakListP = E(node, "PeakList", c.PeakListP);
                c.PeakWidthCalculationP = E(node, "PeakWidthCalculation", c.PeakWidthCalculationP);
                c.PeakWindowCalculationP = E(node, "PeakWindowCalculation", c.PeakWindowCalculationP);
                c.ResolutionDeterminationFactorP = D(node, "ResolutionDeterminationFactor", c.ResolutionDeterminationFactorP);
                c.PeakAreaCalculationMode = E(node, "PeakAreaCalculationMode", c.PeakAreaCalculationMode);
                c.MethodDocumentation = E(node, "MethodDocumentationMode", c.MethodDocumentation);
                c.PeakDetection = E(node, "PeakDetectionMode", c.PeakDetection);
            }
            if ((node = root["PlugIns"]) != null)
            {
                m_oPlugInManager = new ConfigurationPlugInManager();
                foreach (XmlNode plugIn in node.SelectNodes("PlugIn"))
                    m_oPlugInManager.PlugIns.Add(new ConfigurationPlugIn(S(plugIn, "Path")));
            }
            if ((node = root["LCExtension"]) != null)
            {
                m_oLCExtenstion = new ConfigurationLCExtension();
                foreach (XmlNode function in node.SelectNodes("Function"))
                {
                    ConfigurationLCFunction item = new ConfigurationLCFunction();
                    item.FunctionName = S(function, "Name");
                    item.FunctionTyp = I(function, "ID", item.FunctionTyp);
                    item.Typ = E(function, "Typ", item.Typ);
                    foreach (XmlNode parameter in function.SelectNodes("Parameter"))
                        item.Parameters.Add(S(parameter, "Name"));
                    m_oLCExtenstion.LCExtension.Add(item);
                }
            }
            if ((node = root["Qualification"]) != null)
            {
                m_oQualification = new ConfigurationQualification();
                m_oQualification.IQ = S(node, "IQ");
                m_oQualification.OQ = S(node, "OQ");
            }

            raise_OnLoad(oXmlDocument);

            // Save hashes the root's content before it adds the Hash attribute, so the content is hashed again here.
            String sHash = S(root, "Hash");
            this._bHashVerified = sHash != null && VerifyHash(root.InnerXml, sHash);
        }

        private static List<ConfigurationChannel> Channels(XmlNode node)
        {
            List<ConfigurationChannel> channels = new List<ConfigurationChannel>();
            foreach (XmlNode child in node.SelectNodes("Channel"))
                channels.Add(new ConfigurationChannel(S(child, "Name"), I(child, "HardwareChannel", 0), S(child, "Dimension"), F(child, "Offset", 0f), F(child, "Factor", 1f)));
            return channels;
        }

        private static List<ConfigurationOptionalParameter> OptionalParameters(XmlNode node)
        {
            List<ConfigurationOptionalParameter> parameters = new List<ConfigurationOptionalParameter>();
            foreach (XmlNode child in node.SelectNodes("OptionalParameter"))
            {
                ConfigurationOptionalParameter parameter = new ConfigurationOptionalParameter(S(child, "Command"), S(child, "Parameter"));
                parameter.Programmable = B(child, "Programmable", false);
                parameter.Name = S(child, "Name");
                parameter.Units = S(child, "Unit");
                parameters.Add(parameter);
            }
            return parameters;
        }

        private static String S(XmlNode node, String name)
        {
            XmlAttribute attribute = node.Attributes[name];
            return attribute == null ? null : attribute.Value;
        }

        private static int I(XmlNode node, String name, int value)
        {
            return S(node, name) == null ? value : int.Parse(S(node, name));
        }

        private static float F(XmlNode node, String name, float value)
        {
            return S(node, name) == null ? value : float.Parse(S(node, name));
        }

        private static double D(XmlNode node, String name, double value)
        {
            return S(node, name) == null ? value : double.Parse(S(node, name));
        }

        private static bool B(XmlNode node, String name, bool value)
        {
            return S(node, name) == null ? value : bool.Parse(S(node, name));
        }

        private static T E<T>(XmlNode node, String name, T value)
        {
            return S(node, name) == null ? value : (T)Enum.Parse(typeof(T), S(node, name), true);
        }
    }
}
