/*
 * Builds an XML configuration document from up to sixteen optional section objects and writes it
 * to disk with a hash attribute on its root element. Callers fill the sections through the
 * properties, and Save walks them in a fixed order, turning each non-null one into a child element
 * of a "ChromStarConfiguration" root, with nested elements for channels, optional parameters,
 * gradient modules and similar lists. Once every section is built, OnSave subscribers get the
 * document, then a hash over the root's inner XML is stored as the Hash attribute and the file is
 * written. The _bHashVerified flag is shared by Save, HashVerified and IsQualificated, and
 * qualification counts only while that flag is true. GetPath expands an install-path token inside
 * stored paths.
 */
using System;
using System.Text;
using System.Xml;
using System.IO;
using System.Security.Cryptography;

namespace SolbeVo.Configuration
{
    public partial class ConfigurationFile
    {
        /// <summary>
        /// Signature shared by the save and load notifications. Subscribers receive the live
        /// XmlDocument, not a copy, so changes they make become part of what is hashed and written.
        /// </summary>
        public delegate void ConfiguratorIOEvent(XmlDocument operating);
        /// <summary>
        /// Raised by Save after every section element is built but before the hash is computed.
        /// Elements or attributes a handler adds under the root are therefore covered by the stored
        /// hash.
        /// </summary>
        public event ConfiguratorIOEvent OnSave;
        /// <summary>
        /// Raises OnSave for a caller-supplied document. Save does not call this helper; it repeats
        /// the same copy-then-invoke pattern inline.
        /// </summary>
        protected void raise_OnSave(XmlDocument value0)
        {
            // The delegate is copied to a local first so that a handler removed between the null
            // check and the call cannot leave a null delegate to invoke.
            ConfiguratorIOEvent _OnSaveevent = OnSave;
            if (_OnSaveevent != null)
            {
                _OnSaveevent(value0);
            }
        }
        /// <summary>
        /// Notification meant for the load side, with the same signature as OnSave. Subscribers get
        /// the document that was read.
        /// </summary>
        public event ConfiguratorIOEvent OnLoad;
        /// <summary>
        /// Raises OnLoad using the same local-copy pattern as raise_OnSave, so a handler removed
        /// between check and call does no harm.
        /// </summary>
        protected void raise_OnLoad(XmlDocument value0)
        {
            ConfiguratorIOEvent _OnLoadevent = OnLoad;
            if (_OnLoadevent != null)
            {
                _OnLoadevent(value0);
            }
        }

        /// <summary>
        /// Public and mutable. GetExtenstion does not read it, so reassigning this field has no
        /// effect on what that method returns.
        /// </summary>
        public static String _EXTENSTION = ".ccf";
        /// <summary>
        /// Token that may appear inside stored paths. GetPath replaces it with the actual install
        /// directory.
        /// </summary>
        private static String CHROM_STAR_INSTALL_PATH_ESC_SEQUENS = "$InstallPath$";

        /// <summary>
        /// Starts with every section null, so a freshly built instance saves as an empty root
        /// element that carries only the Hash attribute.
        /// </summary>
        public ConfigurationFile()
            :
        base()
        {
            // Each null section here means Save writes no element for it. Assigning a section
            // through its property is what makes it appear in the file.
            m_oView = null;
            m_oADCSource = null;
            m_oNetSource = null;
            m_oPump = null;
            m_oSampler = null;
            m_oDetector = null;
            m_oDADSource = null;
            m_oDirectories = null;
            m_oDocumentation = null;
            m_oRemoting = null;
            m_oValves = null;
            m_oVisualization = null;
            m_oCalculationSettings = null;
            m_oPlugInManager = null;
            m_oLCExtenstion = null;
            m_oQualification = null;

            // A new instance counts as hash-verified. IsQualificated can therefore be true for it
            // as soon as qualification data with non-empty IQ and OQ is assigned.
            this._bHashVerified = true;
        }

        /// <summary>
        /// Returns the literal ".ccf" directly rather than reading _EXTENSTION, so the two agree
        /// only while that field keeps its initial value.
        /// </summary>
        public static String GetExtenstion()
        {
            return ".ccf";
        }

        /// <summary>
        /// Serializes every non-null section under one root element, lets OnSave handlers adjust
        /// the document, signs the root's inner XML with a hash attribute and writes the file to
        /// FileName. Sections are written in a fixed order, from View through Qualification.
        /// Boolean values appear as "TRUE"/"FALSE" where ToUpper is applied and as "True"/"False"
        /// elsewhere, so a reader has to accept both spellings. Numbers go through ToString()
        /// without a format provider, so their text follows the current thread culture.
        /// </summary>
        public void Save(String FileName)
        {
            ConfiguratorIOEvent _OnSaveevent;
            int I;
            String sConnectionHash;
            XmlDocument oXmlDocument = null;
            XmlElement oElement = null;
            XmlElement oChild = null;



            // A new document is built on every call, so elements written by an earlier Save never
            // carry over into this one.
            oXmlDocument = new XmlDocument();
            // All sections hang under this root. Its inner XML is the input to the hash, while the
            // Hash attribute itself sits on the root and so is not part of the hashed text.
            XmlElement ItemVirGroup = oXmlDocument.CreateElement("ChromStarConfiguration");
            oXmlDocument.AppendChild(ItemVirGroup);



            // View contributes only ImagePath, and only when it is non-null. Otherwise the element
            // is written with no attributes at all.
            if (m_oView != null)
            {
                XmlElement ChildpElementView = oXmlDocument.CreateElement("View");
                // Each CreateAttribute/Append/InnerText chain adds the attribute to the element
                // first and only then reads the value. This ordering matters for the try blocks
                // further down.
                if (m_oView.ImagePath != null) ChildpElementView.Attributes.Append(oXmlDocument.CreateAttribute("ImagePath")).InnerText = m_oView.ImagePath;
                ItemVirGroup.AppendChild(ChildpElementView);
            }
            // The ADC section holds scalar acquisition settings, an optional PlugIn element with
            // its own channel list, and the section's own Channel elements placed directly under
            // ADCSource.
            if (m_oADCSource != null)
            {
                XmlElement ChildpElementADCSource = oXmlDocument.CreateElement("ADCSource");
                
                
                
                

                

                
                // Boolean settings written with ToUpper come out as "TRUE" or "FALSE". For
                // example, ExternalStop = true is written as ExternalStop="TRUE".
                Boolean bExternalStop = m_oADCSource.ExternalStop;
                // Note the attribute spelling here: the Slicewidth property is stored as
                // "SliceWidth" and Maxbase as "MaxBase", while Slopesens and Skimratio keep the
                // property's spelling.
                ChildpElementADCSource.Attributes.Append(oXmlDocument.CreateAttribute("ExternalStop")).InnerText = bExternalStop.ToString().ToUpper();
                int nSlicewidth = m_oADCSource.Slicewidth;
                ChildpElementADCSource.Attributes.Append(oXmlDocument.CreateAttribute("SliceWidth")).InnerText = nSlicewidth.ToString();
                int nSlopesens = m_oADCSource.Slopesens;
                ChildpElementADCSource.Attributes.Append(oXmlDocument.CreateAttribute("Slopesens")).InnerText = nSlopesens.ToString();
                int nSkimratio = m_oADCSource.Skimratio;
                ChildpElementADCSource.Attributes.Append(oXmlDocument.CreateAttribute("Skimratio")).InnerText = nSkimratio.ToString();
                int nMaxbase = m_oADCSource.Maxbase;
                ChildpElementADCSource.Attributes.Append(oXmlDocument.CreateAttribute("MaxBase")).InnerText = nMaxbase.ToString();
                int nFilter = m_oADCSource.Filter;
                ChildpElementADCSource.Attributes.Append(oXmlDocument.CreateAttribute("Filter")).InnerText = nFilter.ToString();
                float fMin = m_oADCSource.Min;
                // Float Min and Max go through plain ToString(), so under a culture with a comma
                // decimal separator, 1.5 is written as "1,5".
                ChildpElementADCSource.Attributes.Append(oXmlDocument.CreateAttribute("Min")).InnerText = fMin.ToString();
                float fMax = m_oADCSource.Max;
                ChildpElementADCSource.Attributes.Append(oXmlDocument.CreateAttribute("Max")).InnerText = fMax.ToString();
                // Board1Serial is written without a null check, unlike Board2Serial, which is
                // guarded below.
                ChildpElementADCSource.Attributes.Append(oXmlDocument.CreateAttribute("Board1Serial")).InnerText = m_oADCSource.Board1Serial;
                // If the Board2Serial getter throws, the exception is swallowed. Because the
                // attribute is appended before the getter runs, it remains on the element with an
                // empty value.
                try
                {

                    ChildpElementADCSource.Attributes.Append(oXmlDocument.CreateAttribute("Board2Serial")).InnerText = m_oADCSource.Board2Serial;
                }
            	catch (Exception)
                {
                }
                

                // The PlugIn child is written only when a source plug-in is assigned. It carries
                // Location and Parameter, plus one nested Channel per plug-in channel when that
                // list is non-null.
                if (m_oADCSource.SourcePlugIn != null)
                {
                    oElement = oXmlDocument.CreateElement("PlugIn");
                    oElement.Attributes.Append(oXmlDocument.CreateAttribute("Location")).InnerText = m_oADCSource.SourcePlugIn.Location;
                    oElement.Attributes.Append(oXmlDocument.CreateAttribute("Parameter")).InnerText = m_oADCSource.SourcePlugIn.Parameter;

                    // Local alias used only for the null check and loop bound. The loop body reads
                    // the same objects through m_oADCSource.SourcePlugIn.
                    ConfigurationADCSource __config = this.m_oADCSource;
                    if (__config.SourcePlugIn.Channels != null)
                    {
                        // Plug-in channels use the same attribute set as the section's direct
                        // channels (Name, HardwareChannel, Offset, Factor, Dimension) but sit one
                        // level deeper, inside PlugIn.
                        for (I = 0; I < __config.SourcePlugIn.Channels.Count; I++)
                        {

                            XmlElement oChild1 = oXmlDocument.CreateElement("Channel");
                            oChild1.Attributes.Append(oXmlDocument.CreateAttribute("Name")).InnerText = m_oADCSource.SourcePlugIn.Channels[I].Name;
                            int nChannel = m_oADCSource.SourcePlugIn.Channels[I].Channel;
                            oChild1.Attributes.Append(oXmlDocument.CreateAttribute("HardwareChannel")).InnerText = nChannel.ToString();
                            float fOffset = m_oADCSource.SourcePlugIn.Channels[I].Offset;
                            oChild1.Attributes.Append(oXmlDocument.CreateAttribute("Offset")).InnerText = fOffset.ToString();
                            float fFactor = m_oADCSource.SourcePlugIn.Channels[I].Factor;
                            oChild1.Attributes.Append(oXmlDocument.CreateAttribute("Factor")).InnerText = fFactor.ToString();
                            oChild1.Attributes.Append(oXmlDocument.CreateAttribute("Dimension")).InnerText = m_oADCSource.SourcePlugIn.Channels[I].Dimension;
                            oElement.AppendChild(oChild1);
                        }
                    }

                    ChildpElementADCSource.AppendChild(oElement);
                }


                // Direct channels become Channel children of ADCSource itself, after the PlugIn
                // element if one exists. Channels is not null-checked, so this section needs a
                // non-null list.
                for (I = 0; I < m_oADCSource.Channels.Count; I++)
                {

                    oElement = oXmlDocument.CreateElement("Channel");
                    oElement.Attributes.Append(oXmlDocument.CreateAttribute("Name")).InnerText = m_oADCSource.Channels[I].Name;

                    int nChannel = m_oADCSource.Channels[I].Channel;
                    oElement.Attributes.Append(oXmlDocument.CreateAttribute("HardwareChannel")).InnerText = nChannel.ToString();

                    float fOffset = m_oADCSource.Channels[I].Offset;
                    oElement.Attributes.Append(oXmlDocument.CreateAttribute("Offset")).InnerText = fOffset.ToString();

                    float fFactor = m_oADCSource.Channels[I].Factor;
                    oElement.Attributes.Append(oXmlDocument.CreateAttribute("Factor")).InnerText = fFactor.ToString();

                    oElement.Attributes.Append(oXmlDocument.CreateAttribute("Dimension")).InnerText = m_oADCSource.Channels[I].Dimension;

                    ChildpElementADCSource.AppendChild(oElement);
                }

                ItemVirGroup.AppendChild(ChildpElementADCSource);

            }

            // Url1 and Url2 are each written only when non-null, so a NetSource with neither set
            // saves as an empty element.
            if (m_oNetSource != null)
            {
                XmlElement ChildpElementNetSource = oXmlDocument.CreateElement("NetSource");
                if(m_oNetSource.Url1 != null) ChildpElementNetSource.Attributes.Append(oXmlDocument.CreateAttribute("Url1")).InnerText = m_oNetSource.Url1;
                if(m_oNetSource.Url2 != null) ChildpElementNetSource.Attributes.Append(oXmlDocument.CreateAttribute("Url2")).InnerText = m_oNetSource.Url2;

                ItemVirGroup.AppendChild(ChildpElementNetSource);
            }

            // The pump section holds serial-port settings, network settings, value limits, a list
            // of OptionalParameter children and an optional list of HighPressureGradient children,
            // one per additional pump module.
            if (m_oPump != null)
            {
                ConfigurationPump config;

                XmlElement ChildpElementPump = oXmlDocument.CreateElement("Pump");
                // Only Name is null-guarded here. Driver is written unconditionally a few lines
                // below.
                if(m_oPump.Name != null) ChildpElementPump.Attributes.Append(oXmlDocument.CreateAttribute("Name")).InnerText = m_oPump.Name;

                int nPort = m_oPump.Port;
                ChildpElementPump.Attributes.Append(oXmlDocument.CreateAttribute("Port")).InnerText = nPort.ToString();

                int nBaud = m_oPump.PortBaudRate;
                ChildpElementPump.Attributes.Append(oXmlDocument.CreateAttribute("Baud")).InnerText = nBaud.ToString();

                int nDataBits = m_oPump.PortDataBits;
                ChildpElementPump.Attributes.Append(oXmlDocument.CreateAttribute("DataBits")).InnerText = nDataBits.ToString();

                // Stop bits and parity are cast to Int32, so the file stores their numeric values
                // rather than enum names.
                int nStops = (Int32)m_oPump.PortStopBits;
                ChildpElementPump.Attributes.Append(oXmlDocument.CreateAttribute("StopBits")).InnerText = nStops.ToString();

                int nParity = (Int32)m_oPump.PotParity;
                ChildpElementPump.Attributes.Append(oXmlDocument.CreateAttribute("Parity")).InnerText = nParity.ToString();

                Boolean bRTS = m_oPump.RTSEnabled;
                // RTS is written without ToUpper, as "True" or "False", unlike IsNetChannel and
                // RecordPressure, which are upper-cased.
                ChildpElementPump.Attributes.Append(oXmlDocument.CreateAttribute("RTS")).InnerText = bRTS.ToString();

                int nAdress = m_oPump.Adr;
                ChildpElementPump.Attributes.Append(oXmlDocument.CreateAttribute("Adress")).InnerText = nAdress.ToString();

                Boolean bIsNetCh = m_oPump.IsNetChannel;
                // IsNetChannel and RecordPressure are upper-cased, for example "TRUE", while
                // ConfirmSolvent, IsIsocratic and IsNetwork below keep "True"/"False".
                ChildpElementPump.Attributes.Append(oXmlDocument.CreateAttribute("IsNetChannel")).InnerText = bIsNetCh.ToString().ToUpper();

                Boolean bPressure = m_oPump.RecordPressure;
                ChildpElementPump.Attributes.Append(oXmlDocument.CreateAttribute("RecordPressure")).InnerText = bPressure.ToString().ToUpper();

                // The DriverDLL property is stored under the attribute name "Driver".
                ChildpElementPump.Attributes.Append(oXmlDocument.CreateAttribute("Driver")).InnerText = m_oPump.DriverDLL;

                int nMin = m_oPump.Min;
                ChildpElementPump.Attributes.Append(oXmlDocument.CreateAttribute("Min")).InnerText = nMin.ToString();

                int nMax = m_oPump.Max;
                ChildpElementPump.Attributes.Append(oXmlDocument.CreateAttribute("Max")).InnerText = nMax.ToString();

                float fCycle = m_oPump.Cycle;
                ChildpElementPump.Attributes.Append(oXmlDocument.CreateAttribute("Cycle")).InnerText = fCycle.ToString();

                float fValue = m_oPump.Value;
                ChildpElementPump.Attributes.Append(oXmlDocument.CreateAttribute("Value")).InnerText = fValue.ToString();

                Boolean bConfirmSolvent = m_oPump.ConfirmSolvent;
                ChildpElementPump.Attributes.Append(oXmlDocument.CreateAttribute("ConfirmSolvent")).InnerText = bConfirmSolvent.ToString();

                Boolean bIsIsocratic = m_oPump.IsIsocratic;
                ChildpElementPump.Attributes.Append(oXmlDocument.CreateAttribute("IsIsocratic")).InnerText = bIsIsocratic.ToString();

                float fEquLimit = m_oPump.EqualibrationStop;
                ChildpElementPump.Attributes.Append(oXmlDocument.CreateAttribute("EqualibrationStop")).InnerText = fEquLimit.ToString();

                Boolean bNetwork = m_oPump.IsNetwork;
                ChildpElementPump.Attributes.Append(oXmlDocument.CreateAttribute("IsNetwork")).InnerText = bNetwork.ToString();
                    
                // NetworkAdress is written through ToString() only when the address object is
                // non-null. NetworkPort on the next lines is written in every case, even when no
                // address exists.
                if(m_oPump.NetwortkAdress != null)
                ChildpElementPump.Attributes.Append(oXmlDocument.CreateAttribute("NetworkAdress")).InnerText = m_oPump.NetwortkAdress.ToString();

                    // This statement and the next are not governed by the preceding if, despite
                    // their indentation. The port is always written.
                    int nNetworkPort = m_oPump.NetworkPort;
                    ChildpElementPump.Attributes.Append(oXmlDocument.CreateAttribute("NetworkPort")).InnerText = nNetworkPort.ToString();

                // Each optional device parameter becomes an OptionalParameter child holding
                // Command, Parameter (read from the Paramter property), an upper-cased
                // Programmable value, and Name and Unit when those can be read.
                for (I = 0; I < m_oPump.OptinalPar.Count; I++)
                {

                    oChild = oXmlDocument.CreateElement("OptionalParameter");
                    oChild.Attributes.Append(oXmlDocument.CreateAttribute("Command")).InnerText = m_oPump.OptinalPar[I].Command;
                    oChild.Attributes.Append(oXmlDocument.CreateAttribute("Parameter")).InnerText = m_oPump.OptinalPar[I].Paramter;

                    Boolean bProgrammable = m_oPump.OptinalPar[I].Programmable;
                    oChild.Attributes.Append(oXmlDocument.CreateAttribute("Programmable")).InnerText = bProgrammable.ToString().ToUpper();
                    // If reading Name throws, the empty Name attribute stays on the element and
                    // Unit is not added. If only Units throws, Name is kept and Unit stays empty.
                    // Either way the exception is dropped and the child is still appended.
                    try
                    {
                        oChild.Attributes.Append(oXmlDocument.CreateAttribute("Name")).InnerText = m_oPump.OptinalPar[I].Name;
                        oChild.Attributes.Append(oXmlDocument.CreateAttribute("Unit")).InnerText = m_oPump.OptinalPar[I].Units;
                    }
                    catch (Exception)
                    {
                    }
                    
                    ChildpElementPump.AppendChild(oChild);
                }

                // Alias used only to test whether HighPressureData is non-null. A null list simply
                // produces no gradient children.
                config = m_oPump;
                // Each high-pressure entry repeats the pump's port, address, baud, data bits, stop
                // bits, parity, RTS, IsNetChannel, driver and network settings, but has no name,
                // limits or optional parameters.
                if (config.HighPressureData != null)
                    for (I = 0; I < config.HighPressureData.Count; I++)
                    {

                        // Gradient children are appended after all OptionalParameter children of
                        // the pump, so that order is what a reader encounters.
                        oChild = oXmlDocument.CreateElement("HighPressureGradient");

                        int nPort1 = m_oPump.HighPressureData[I].Port;
                        oChild.Attributes.Append(oXmlDocument.CreateAttribute("Port")).InnerText = nPort1.ToString();

                        int nAdress1 = m_oPump.HighPressureData[I].Adr;
                        oChild.Attributes.Append(oXmlDocument.CreateAttribute("Adress")).InnerText = nAdress1.ToString();

                        int nBAUD = m_oPump.HighPressureData[I].PortBaudRate;
                        oChild.Attributes.Append(oXmlDocument.CreateAttribute("Baud")).InnerText = nBAUD.ToString();


                        int nDataBits1 = m_oPump.HighPressureData[I].PortDataBits;
                        oChild.Attributes.Append(oXmlDocument.CreateAttribute("DataBits")).InnerText = nDataBits1.ToString();

                        // As with the main pump, stop bits and parity are stored as their Int32
                        // values.
                        int nStopBits = (Int32)m_oPump.HighPressureData[I].PortStopBits;
                        oChild.Attributes.Append(oXmlDocument.CreateAttribute("StopBits")).InnerText = nStopBits.ToString();

                        int nParity1 = (Int32)m_oPump.HighPressureData[I].PotParity;
                        oChild.Attributes.Append(oXmlDocument.CreateAttribute("Parity")).InnerText = nParity1.ToString();

                        Boolean RTSSate = m_oPump.HighPressureData[I].RTSEnabled;
                        oChild.Attributes.Append(oXmlDocument.CreateAttribute("RTS")).InnerText = RTSSate.ToString();

                        Boolean bNetwork1 = m_oPump.HighPressureData[I].IsNetChannel;
                        oChild.Attributes.Append(oXmlDocument.CreateAttribute("IsNetChannel")).InnerText = bNetwork1.ToString().ToUpper();

                        oChild.Attributes.Append(oXmlDocument.CreateAttribute("Driver")).InnerText = m_oPump.HighPressureData[I].DriverDLL;

                        Boolean bNet = m_oPump.HighPressureData[I].IsNetwork;
                        oChild.Attributes.Append(oXmlDocument.CreateAttribute("IsNetwork")).InnerText = bNet.ToString();

                        if (m_oPump.HighPressureData[I].NetwortkAdress != null)
                        oChild.Attributes.Append(oXmlDocument.CreateAttribute("NetworkAdress")).InnerText = m_oPump.HighPressureData[I].NetwortkAdress.ToString();

                        int nNetworkPort1 = m_oPump.HighPressureData[I].NetworkPort;
                        oChild.Attributes.Append(oXmlDocument.CreateAttribute("NetworkPort")).InnerText = nNetworkPort1.ToString();

                        ChildpElementPump.AppendChild(oChild);
                    }
                ItemVirGroup.AppendChild(ChildpElementPump);
            }

            // The autosampler section is written as an "Autosampler" element. It shares the serial
            // and network fields with the pump and adds loop, volume, injection and vial-handling
            // settings.
            if (m_oSampler != null)
            {
                XmlElement ChildpElementSampler = oXmlDocument.CreateElement("Autosampler");

                if (m_oSampler.Name != null)
                    ChildpElementSampler.Attributes.Append(oXmlDocument.CreateAttribute("Name")).InnerText = m_oSampler.Name;

                int nPort = m_oSampler.Port;
                ChildpElementSampler.Attributes.Append(oXmlDocument.CreateAttribute("Port")).InnerText = nPort.ToString();

                int nBaud = m_oSampler.PortBaudRate;
                ChildpElementSampler.Attributes.Append(oXmlDocument.CreateAttribute("Baud")).InnerText = nBaud.ToString();

                int nDataBits = m_oSampler.PortDataBits;
                ChildpElementSampler.Attributes.Append(oXmlDocument.CreateAttribute("DataBits")).InnerText = nDataBits.ToString();

                int nStops = (Int32)m_oSampler.PortStopBits;
                ChildpElementSampler.Attributes.Append(oXmlDocument.CreateAttribute("StopBits")).InnerText = nStops.ToString();

                int nParity = (Int32)m_oSampler.PotParity;
                ChildpElementSampler.Attributes.Append(oXmlDocument.CreateAttribute("Parity")).InnerText = nParity.ToString();

                Boolean bRTSEnabled = m_oSampler.RTSEnabled;
                ChildpElementSampler.Attributes.Append(oXmlDocument.CreateAttribute("RTS")).InnerText = bRTSEnabled.ToString();

                Boolean bNetwork = m_oSampler.IsNetwork;
                ChildpElementSampler.Attributes.Append(oXmlDocument.CreateAttribute("IsNetwork")).InnerText = bNetwork.ToString();
                

                    // The NetworkAdress attribute depends on the address being non-null.
                    // NetworkPort is always written.
                    if (m_oSampler.NetwortkAdress != null)
                        ChildpElementSampler.Attributes.Append(oXmlDocument.CreateAttribute("NetworkAdress")).InnerText = m_oSampler.NetwortkAdress.ToString();

                    int nNetworkPort = m_oSampler.NetworkPort;
                    ChildpElementSampler.Attributes.Append(oXmlDocument.CreateAttribute("NetworkPort")).InnerText =nNetworkPort.ToString();

                // Adress and IsNetChannel come after the network attributes here, unlike in the
                // pump element. Attribute order does not matter to XML readers that look
                // attributes up by name.
                int nAdress = m_oSampler.Adr;
                ChildpElementSampler.Attributes.Append(oXmlDocument.CreateAttribute("Adress")).InnerText = nAdress.ToString();

                Boolean bIsNetChannel = m_oSampler.IsNetChannel;
                ChildpElementSampler.Attributes.Append(oXmlDocument.CreateAttribute("IsNetChannel")).InnerText = bIsNetChannel.ToString().ToUpper();

                ChildpElementSampler.Attributes.Append(oXmlDocument.CreateAttribute("Driver")).InnerText = m_oSampler.DriverDLL;

                int nLoop = m_oSampler.Loop;
                ChildpElementSampler.Attributes.Append(oXmlDocument.CreateAttribute("Loop")).InnerText = nLoop.ToString();

                float MaxVol = m_oSampler.MaxVol;
                ChildpElementSampler.Attributes.Append(oXmlDocument.CreateAttribute("MaxVolumne")).InnerText = MaxVol.ToString();

                int nVol = m_oSampler.Volume;
                ChildpElementSampler.Attributes.Append(oXmlDocument.CreateAttribute("Volumne")).InnerText = nVol.ToString();

                int nMaxInj = m_oSampler.MaxInj;
                ChildpElementSampler.Attributes.Append(oXmlDocument.CreateAttribute("MaxInjections")).InnerText = nMaxInj.ToString();

                // NoVialCare is stored as its Int32 value, under the name "NoVialHandling".
                int nNoVialHandling = (Int32)m_oSampler.NoVialCare;
                ChildpElementSampler.Attributes.Append(oXmlDocument.CreateAttribute("NoVialHandling")).InnerText = nNoVialHandling.ToString();

                // Same OptionalParameter layout and exception handling as for the pump. If the
                // Name getter throws, Unit is left out.
                for (I = 0; I < m_oSampler.OptinalPar.Count; I++)
                {

                    oChild = oXmlDocument.CreateElement("OptionalParameter");
                    oChild.Attributes.Append(oXmlDocument.CreateAttribute("Command")).InnerText = m_oSampler.OptinalPar[I].Command;
                    oChild.Attributes.Append(oXmlDocument.CreateAttribute("Parameter")).InnerText = m_oSampler.OptinalPar[I].Paramter;

                    Boolean bProgrammable = m_oSampler.OptinalPar[I].Programmable;
                    oChild.Attributes.Append(oXmlDocument.CreateAttribute("Programmable")).InnerText = bProgrammable.ToString().ToUpper();
                    try
                    {
                        oChild.Attributes.Append(oXmlDocument.CreateAttribute("Name")).InnerText = m_oSampler.OptinalPar[I].Name;
                        oChild.Attributes.Append(oXmlDocument.CreateAttribute("Unit")).InnerText = m_oSampler.OptinalPar[I].Units;
                    }
                    catch (Exception)
                    {
                    }

                    ChildpElementSampler.AppendChild(oChild);
                }
                ItemVirGroup.AppendChild(ChildpElementSampler);
            }

            // The detector element uses the same serial, network and optional-parameter layout as
            // the pump and sampler, and adds Wavelength, Range and an optional RangeUnits.
            if (m_oDetector != null)
            {
                XmlElement ChildpElementDetector = oXmlDocument.CreateElement("Detector");
                if (m_oDetector.Name != null)
                    ChildpElementDetector.Attributes.Append(oXmlDocument.CreateAttribute("Name")).InnerText = m_oDetector.Name;

                int nPort = m_oDetector.Port;
                ChildpElementDetector.Attributes.Append(oXmlDocument.CreateAttribute("Port")).InnerText = nPort.ToString();

                int nBaud = m_oDetector.PortBaudRate;
                ChildpElementDetector.Attributes.Append(oXmlDocument.CreateAttribute("Baud")).InnerText = nBaud.ToString();

                int nDataBits = m_oDetector.PortDataBits;
                ChildpElementDetector.Attributes.Append(oXmlDocument.CreateAttribute("DataBits")).InnerText = nDataBits.ToString();

                int nStops = (Int32)m_oDetector.PortStopBits;
                ChildpElementDetector.Attributes.Append(oXmlDocument.CreateAttribute("StopBits")).InnerText = nStops.ToString();

                int nParity = (Int32)m_oDetector.PotParity;
                ChildpElementDetector.Attributes.Append(oXmlDocument.CreateAttribute("Parity")).InnerText = nParity.ToString();

                Boolean bRTSEnabled = m_oDetector.RTSEnabled;
                ChildpElementDetector.Attributes.Append(oXmlDocument.CreateAttribute("RTS")).InnerText = bRTSEnabled.ToString();



                Boolean bNetworkEnabled = m_oDetector.IsNetwork;
                ChildpElementDetector.Attributes.Append(oXmlDocument.CreateAttribute("IsNetwork")).InnerText = bNetworkEnabled.ToString();

                    if(m_oDetector.NetwortkAdress != null)
                        ChildpElementDetector.Attributes.Append(oXmlDocument.CreateAttribute("NetworkAdress")).InnerText = m_oDetector.NetwortkAdress.ToString();

                    int nNetworkPort = m_oDetector.NetworkPort;
                    ChildpElementDetector.Attributes.Append(oXmlDocument.CreateAttribute("NetworkPort")).InnerText = nNetworkPort.ToString();
                    

                int nAdress = m_oDetector.Adr;
                ChildpElementDetector.Attributes.Append(oXmlDocument.CreateAttribute("Adress")).InnerText = nAdress.ToString();

                Boolean bIsNetChannel = m_oDetector.IsNetChannel;
                ChildpElementDetector.Attributes.Append(oXmlDocument.CreateAttribute("IsNetChannel")).InnerText = bIsNetChannel.ToString().ToUpper();

                ChildpElementDetector.Attributes.Append(oXmlDocument.CreateAttribute("Driver")).InnerText = m_oDetector.DriverDLL;

                // Wavelength and Range are integers, so they are written without any decimal
                // separator.
                int nWavelength = m_oDetector.Wavelength;
                ChildpElementDetector.Attributes.Append(oXmlDocument.CreateAttribute("Wavelength")).InnerText = nWavelength.ToString();

                int nRange = m_oDetector.Range;
                ChildpElementDetector.Attributes.Append(oXmlDocument.CreateAttribute("Range")).InnerText = nRange.ToString();

                // RangeUnits is the only detector string besides Name that is left out when it is
                // null.
                if (m_oDetector.RangeUnits != null)
                    ChildpElementDetector.Attributes.Append(oXmlDocument.CreateAttribute("RangeUnits")).InnerText = m_oDetector.RangeUnits;

                // Detector optional parameters follow the same pattern: Command, Parameter and
                // Programmable always, Name and Unit inside the try.
                for (I = 0; I < m_oDetector.OptinalPar.Count; I++)
                {

                    oChild = oXmlDocument.CreateElement("OptionalParameter");

                    oChild.Attributes.Append(oXmlDocument.CreateAttribute("Command")).InnerText = m_oDetector.OptinalPar[I].Command;
                    oChild.Attributes.Append(oXmlDocument.CreateAttribute("Parameter")).InnerText = m_oDetector.OptinalPar[I].Paramter;

                    Boolean bProgrammable = m_oDetector.OptinalPar[I].Programmable;
                    oChild.Attributes.Append(oXmlDocument.CreateAttribute("Programmable")).InnerText = bProgrammable.ToString().ToUpper();
                    try
                    {

                        oChild.Attributes.Append(oXmlDocument.CreateAttribute("Name")).InnerText = m_oDetector.OptinalPar[I].Name;
                        oChild.Attributes.Append(oXmlDocument.CreateAttribute("Unit")).InnerText = m_oDetector.OptinalPar[I].Units;
                    }
                    catch (Exception)
                    {
                    }

                    ChildpElementDetector.AppendChild(oChild);
                }
                ItemVirGroup.AppendChild(ChildpElementDetector);
            }

            // The DAD section writes only attributes, with no child elements: integration,
            // resolution, wavelength range, intensity limits, integration settings, P0 to P4,
            // RecordData and Parameter.
            if (m_oDADSource != null)
            {
                XmlElement ChildpElementDADSource = oXmlDocument.CreateElement("DADSource");

                
                int nIntegration = m_oDADSource.Integration;
                ChildpElementDADSource.Attributes.Append(oXmlDocument.CreateAttribute("Integration")).InnerText = nIntegration.ToString();

                // Resolution and P0 to P4 are doubles. Like the floats, they are written with
                // culture-dependent ToString().
                double fResolution = m_oDADSource.Resolution;
                ChildpElementDADSource.Attributes.Append(oXmlDocument.CreateAttribute("Resolution")).InnerText = fResolution.ToString();

                float fWaveMin = m_oDADSource.WaveMin;
                ChildpElementDADSource.Attributes.Append(oXmlDocument.CreateAttribute("WaveMin")).InnerText = fWaveMin.ToString();

                float fWaveMax = m_oDADSource.WaveMax;
                ChildpElementDADSource.Attributes.Append(oXmlDocument.CreateAttribute("WaveMax")).InnerText = fWaveMax.ToString();

                // The Min and Max properties are stored under the names "IMin" and "IMax".
                int nMin = m_oDADSource.Min;
                ChildpElementDADSource.Attributes.Append(oXmlDocument.CreateAttribute("IMin")).InnerText = nMin.ToString();

                int nMax = m_oDADSource.Max;
                ChildpElementDADSource.Attributes.Append(oXmlDocument.CreateAttribute("IMax")).InnerText = nMax.ToString();

                int nSlicewidth = m_oDADSource.Slicewidth;
                ChildpElementDADSource.Attributes.Append(oXmlDocument.CreateAttribute("SliceWidth")).InnerText = nSlicewidth.ToString();

                int nSlopesens = m_oDADSource.Slopesens;
                // The DAD element spells this attribute "Slopesense", while the ADC element uses
                // "Slopesens". The two sections are not interchangeable when read back.
                ChildpElementDADSource.Attributes.Append(oXmlDocument.CreateAttribute("Slopesense")).InnerText = nSlopesens.ToString();

                int nMaxbase = m_oDADSource.Maxbase;
                ChildpElementDADSource.Attributes.Append(oXmlDocument.CreateAttribute("MaxBase")).InnerText = nMaxbase.ToString();

                int nSkimratio = m_oDADSource.Skimratio;
                ChildpElementDADSource.Attributes.Append(oXmlDocument.CreateAttribute("Skimratio")).InnerText = nSkimratio.ToString();

                int nFilter = m_oDADSource.Filter;
                ChildpElementDADSource.Attributes.Append(oXmlDocument.CreateAttribute("Filter")).InnerText = nFilter.ToString();

                int nDiodes = m_oDADSource.Diodes;
                ChildpElementDADSource.Attributes.Append(oXmlDocument.CreateAttribute("Diodes")).InnerText = nDiodes.ToString();

                // Five coefficients P0 to P4 are written one after another as separate attributes.
                double fP0 = m_oDADSource.P0;
                ChildpElementDADSource.Attributes.Append(oXmlDocument.CreateAttribute("P0")).InnerText = fP0.ToString();

                double fP1 = m_oDADSource.P1;
                ChildpElementDADSource.Attributes.Append(oXmlDocument.CreateAttribute("P1")).InnerText = fP1.ToString();

                double fP2 = m_oDADSource.P2;
                ChildpElementDADSource.Attributes.Append(oXmlDocument.CreateAttribute("P2")).InnerText = fP2.ToString();

                double fP3 = m_oDADSource.P3;
                ChildpElementDADSource.Attributes.Append(oXmlDocument.CreateAttribute("P3")).InnerText = fP3.ToString();

                double fP4 = m_oDADSource.P4;
                ChildpElementDADSource.Attributes.Append(oXmlDocument.CreateAttribute("P4")).InnerText = fP4.ToString();

                Boolean bRecordData = m_oDADSource.RecordDADData;
                ChildpElementDADSource.Attributes.Append(oXmlDocument.CreateAttribute("RecordData")).InnerText = bRecordData.ToString();

                // Parameter is written without a null check.
                ChildpElementDADSource.Attributes.Append(oXmlDocument.CreateAttribute("Parameter")).InnerText = m_oDADSource.Parameter;

                ItemVirGroup.AppendChild(ChildpElementDADSource);
            }

            // The directories section becomes an element named "Directory" whose single Data
            // attribute is left out when DataDirectory is null.
            if (m_oDirectories != null)
            {
                XmlElement ChildpElementDirectories = oXmlDocument.CreateElement("Directory");
                if (m_oDirectories.DataDirectory != null)
                    ChildpElementDirectories.Attributes.Append(oXmlDocument.CreateAttribute("Data")).InnerText = m_oDirectories.DataDirectory;
                ItemVirGroup.AppendChild(ChildpElementDirectories);
            }
            // Documentation is written as one Header per group, each holding one Element child per
            // entry string.
            if (m_oDocumentation != null)
            {
                XmlElement ChildpElementDocumentation = oXmlDocument.CreateElement("Documentation");

                for (I = 0; I < m_oDocumentation.Documentation.Count; I++)
                {

                    // Groups with a null Title are skipped entirely, entries included. For
                    // example, three groups with the second untitled produce two Header elements.
                    if (m_oDocumentation.Documentation[I].Title != null)
                    {
                        oChild = oXmlDocument.CreateElement("Header");
                        oChild.Attributes.Append(oXmlDocument.CreateAttribute("Name")).InnerText = m_oDocumentation.Documentation[I].Title;
                        // Entries are written in list order as Element children whose Name
                        // attribute holds the entry text.
                        for (int J = 0; J < m_oDocumentation.Documentation[I].Entrys.Count; J++)
                        {
                            oElement = oXmlDocument.CreateElement("Element");
                            oElement.Attributes.Append(oXmlDocument.CreateAttribute("Name")).InnerText = m_oDocumentation.Documentation[I].Entrys[J];
                            oChild.AppendChild(oElement);
                        }
                        ChildpElementDocumentation.AppendChild(oChild);
                    }
                }
                ItemVirGroup.AppendChild(ChildpElementDocumentation);
            }
            // Remoting stores only its enable flag, upper-cased as "TRUE" or "FALSE".
            if (m_oRemoting != null)
            {
                XmlElement ChildpElementRemoting = oXmlDocument.CreateElement("Remoting");

                Boolean bEnabledRemoting = m_oRemoting.EnableRemoting;
                ChildpElementRemoting.Attributes.Append(oXmlDocument.CreateAttribute("Enabled")).InnerText = bEnabledRemoting.ToString().ToUpper();

                ItemVirGroup.AppendChild(ChildpElementRemoting);
            }
            // Each valve always gets both a DriverPath and a Connection attribute. Null values are
            // replaced by empty strings rather than left out, unlike most other sections.
            if (m_oValves != null)
            {
                XmlElement ChildpElementValves = oXmlDocument.CreateElement("Valves");
                for (I = 0; I < m_oValves.Valves.Count; I++)
                {

                    oChild = oXmlDocument.CreateElement("Valve");
                    // A null DriverDLL takes the else branch and becomes DriverPath="".
                    if (m_oValves.Valves[I].DriverDLL != null)
                    {
                        oChild.Attributes.Append(oXmlDocument.CreateAttribute("DriverPath")).InnerText = m_oValves.Valves[I].DriverDLL;
                    }
                    else
                    {
                        // The empty string keeps the attribute present, so every Valve element has
                        // the same two attributes.
                        oChild.Attributes.Append(oXmlDocument.CreateAttribute("DriverPath")).InnerText = "";
                    }
                    if (m_oValves.Valves[I].ConnectionString != null)
                    {
                        oChild.Attributes.Append(oXmlDocument.CreateAttribute("Connection")).InnerText = m_oValves.Valves[I].ConnectionString;
                    }
                    else
                    {
                        oChild.Attributes.Append(oXmlDocument.CreateAttribute("Connection")).InnerText = "";
                    }

                    ChildpElementValves.AppendChild(oChild);
                }
                ItemVirGroup.AppendChild(ChildpElementValves);
            }
            // Visualization writes its path under the attribute name "Path", without a null check.
            if (m_oVisualization != null)
            {
                XmlElement ChildpElementVisualization = oXmlDocument.CreateElement("Visualization");
                // VisualizationPath is used as-is. Any install-path token in it is stored
                // unexpanded, and GetPath handles that expansion.
                ChildpElementVisualization.Attributes.Append(oXmlDocument.CreateAttribute("Path")).InnerText = m_oVisualization.VisualizationPath;
                ItemVirGroup.AppendChild(ChildpElementVisualization);
            }
            // Calculation settings are written as attributes of a single "Calculation" element.
            // Each value is turned into text with ToString().
            if (m_oCalculationSettings != null)
            {
                XmlElement ChildpElementCalculationO = oXmlDocument.CreateElement("Calculation");

                // The properties ending in P are stored under names without the suffix, for
                // example ColumnCalculationP becomes "Column".
                ChildpElementCalculationO.Attributes.Append(oXmlDocument.CreateAttribute("AlternativePeakTableParameter")).InnerText = m_oCalculationSettings.AlternativePeakTableParameterP.ToString();
                ChildpElementCalculationO.Attributes.Append(oXmlDocument.CreateAttribute("CalibrationMode")).InnerText = m_oCalculationSettings.CalibrationModeP.ToString();
                ChildpElementCalculationO.Attributes.Append(oXmlDocument.CreateAttribute("Column")).InnerText = m_oCalculationSettings.ColumnCalculationP.ToString();
                ChildpElementCalculationO.Attributes.Append(oXmlDocument.CreateAttribute("PeakList")).InnerText = m_oCalculationSettings.PeakListP.ToString();
                ChildpElementCalculationO.Attributes.Append(oXmlDocument.CreateAttribute("PeakWidthCalculation")).InnerText = m_oCalculationSettings.PeakWidthCalculationP.ToString();
                ChildpElementCalculationO.Attributes.Append(oXmlDocument.CreateAttribute("PeakWindowCalculation")).InnerText = m_oCalculationSettings.PeakWindowCalculationP.ToString();
                // The resolution factor is a double and is written with culture-dependent
                // ToString().
                double fResolutionDeterminationFactor = m_oCalculationSettings.ResolutionDeterminationFactorP;
                ChildpElementCalculationO.Attributes.Append(oXmlDocument.CreateAttribute("ResolutionDeterminationFactor")).InnerText = fResolutionDeterminationFactor.ToString();
                ChildpElementCalculationO.Attributes.Append(oXmlDocument.CreateAttribute("PeakAreaCalculationMode")).InnerText = m_oCalculationSettings.PeakAreaCalculationMode.ToString();
                ChildpElementCalculationO.Attributes.Append(oXmlDocument.CreateAttribute("MethodDocumentationMode")).InnerText = m_oCalculationSettings.MethodDocumentation.ToString();
                ChildpElementCalculationO.Attributes.Append(oXmlDocument.CreateAttribute("PeakDetectionMode")).InnerText = m_oCalculationSettings.PeakDetection.ToString();
                ItemVirGroup.AppendChild(ChildpElementCalculationO);
                
            }
            // Each registered plug-in becomes a PlugIn child carrying only its Path. These are
            // separate from the ADC source's PlugIn element.
            if (m_oPlugInManager != null)
            {
                XmlElement ChildpElementPlugIns = oXmlDocument.CreateElement("PlugIns");
                for (I = 0; I < m_oPlugInManager.PlugIns.Count; I++)
                {

                    oChild = oXmlDocument.CreateElement("PlugIn");
                    oChild.Attributes.Append(oXmlDocument.CreateAttribute("Path")).InnerText = m_oPlugInManager.PlugIns[I].PlugInPath;

                    ChildpElementPlugIns.AppendChild(oChild);
                }
                ItemVirGroup.AppendChild(ChildpElementPlugIns);
            }
            // The LC extension section is written as "LCExtension". It has one Function child per
            // entry, each with Name, ID, Typ and a list of Parameter children.
            if (m_oLCExtenstion != null)
            {
                XmlElement ChildpElementLCExtenstion = oXmlDocument.CreateElement("LCExtension");
                for (I = 0; I < m_oLCExtenstion.LCExtension.Count; I++)
                {

                    // Local reference used only for the parameter loop bound. The attribute values
                    // are read again through the indexed list.
                    ConfigurationLCFunction item = m_oLCExtenstion.LCExtension[I];

                    oChild = oXmlDocument.CreateElement("Function");
                    oChild.Attributes.Append(oXmlDocument.CreateAttribute("Name")).InnerText = m_oLCExtenstion.LCExtension[I].FunctionName;

                    // FunctionTyp is an integer written as "ID". The separate Typ value on the
                    // next line is written with ToString().
                    int nID = m_oLCExtenstion.LCExtension[I].FunctionTyp;
                    oChild.Attributes.Append(oXmlDocument.CreateAttribute("ID")).InnerText = nID.ToString();

                    oChild.Attributes.Append(oXmlDocument.CreateAttribute("Typ")).InnerText = m_oLCExtenstion.LCExtension[I].Typ.ToString();

                    // Each parameter string becomes a Parameter child with a Name attribute, in
                    // list order.
                    for (int J = 0; J < item.Parameters.Count; J++)
                    {
                        oElement = oXmlDocument.CreateElement("Parameter");
                        
                        oElement.Attributes.Append(oXmlDocument.CreateAttribute("Name")).InnerText = m_oLCExtenstion.LCExtension[I].Parameters[J];
                        
                        oChild.AppendChild(oElement);
                        
                    }
                    ChildpElementLCExtenstion.AppendChild(oChild);
                
                }
                ItemVirGroup.AppendChild(ChildpElementLCExtenstion);
            }
            // Qualification stores the IQ and OQ strings, each only when it is non-null.
            // IsQualificated later requires both to be present and non-empty.
            if (m_oQualification != null)
            {
                XmlElement ChildpElementQualification = oXmlDocument.CreateElement("Qualification");
                // A null IQ leaves the attribute out, so when the file is read back this section
                // has no IQ value.
                if (m_oQualification.IQ != null)
                    ChildpElementQualification.Attributes.Append(oXmlDocument.CreateAttribute("IQ")).InnerText = m_oQualification.IQ;
                if (m_oQualification.OQ != null)
                    ChildpElementQualification.Attributes.Append(oXmlDocument.CreateAttribute("OQ")).InnerText = m_oQualification.OQ;
                ItemVirGroup.AppendChild(ChildpElementQualification);
            }
            // The event fires only after every section is in the document, so handlers see the
            // complete content. Anything they add under the root is included in the hash computed
            // next.
            _OnSaveevent = OnSave;
            if (_OnSaveevent != null)
            {
                _OnSaveevent(oXmlDocument);
            }

            // The hash input is the root's inner XML, meaning the child elements only and not the
            // root's own attributes. A check on the saved data must recompute it over that same
            // text.
            sConnectionHash = ComputeEncryptedHash(ItemVirGroup.InnerXml, true);

            // The Hash attribute is added after the hash is computed. Because it sits on the root,
            // it does not change the inner XML it was computed from.
            ItemVirGroup.Attributes.Append(oXmlDocument.CreateAttribute("Hash")).InnerText = sConnectionHash;

            // A successful save marks this instance as hash-verified, which IsQualificated depends
            // on.
            this._bHashVerified = true;

            // Writes the document to FileName. Any exception from the write reaches the caller,
            // and by then _bHashVerified has already been set.
            oXmlDocument.Save(FileName);

        }

        /// <summary>
        /// The section properties below are plain get/set wrappers. Setting one to null removes
        /// that section from the next Save, and no property checks or copies the object it is
        /// given.
        /// </summary>
        public ConfigurationView View
        {
            get
            {
                return m_oView;
            }
            set
            {
                m_oView = value;
            }
        }

        public ConfigurationADCSource ADCSource
        {
            get
            {
                return m_oADCSource;
            }
            set
            {
                m_oADCSource = value;
            }
        }

        public ConfigurationNetSource NetSource
        {
            get
            {
                return m_oNetSource;
            }
            set
            {
                m_oNetSource = value;
            }
        }

        public ConfigurationPump Pump
        {
            get
            {
                return m_oPump;
            }
            set
            {
                m_oPump = value;
            }
        }

        public ConfigurationSampler Sampler
        {
            get
            {
                return m_oSampler;
            }
            set
            {
                m_oSampler = value;
            }
        }


        public ConfigurationDetector Detector
        {
            get
            {
                return m_oDetector;
            }
            set
            {
                m_oDetector = value;
            }
        }

        public ConfigurationDADSource DADSource
        {
            get
            {
                return m_oDADSource;
            }
            set
            {
                m_oDADSource = value;
            }
        }

        public ConfigurationDirectories Directories
        {
            get
            {
                return m_oDirectories;
            }
            set
            {
                m_oDirectories = value;
            }
        }

        public ConfigurationDoc Documentation
        {
            get
            {
                return m_oDocumentation;
            }
            set
            {
                m_oDocumentation = value;
            }
        }

        public ConfigurationRemoting Remoting
        {
            get
            {
                return m_oRemoting;
            }
            set
            {
                m_oRemoting = value;
            }
        }

        public ConfigurationValve Valves
        {
            get
            {
                return m_oValves;
            }
            set
            {
                m_oValves = value;
            }
        }
        public ConfigurationVisualization Visualization
        {
            get
            {
                return m_oVisualization;
            }
            set
            {
                m_oVisualization = value;
            }
        }
        public ConfigurationCalculationSettings CalculationSettings
        {
            get
            {
                return m_oCalculationSettings;
            }
            set
            {
                m_oCalculationSettings = value;
            }
        }
        public ConfigurationPlugInManager PlugInManager
        {
            get
            {
                return m_oPlugInManager;
            }
            set
            {
                m_oPlugInManager = value;
            }
        }

        public ConfigurationLCExtension LCExtenstion
        {
            get
            {
                return m_oLCExtenstion;
            }
            set
            {
                m_oLCExtenstion = value;
            }
        }

        public ConfigurationQualification Qualification
        {
            get
            {
                return m_oQualification;
            }
            set
            {
                m_oQualification = value;
            }
        }
        /// <summary>
        /// Replaces every occurrence of the install-path token in Path with InstallPath. For
        /// example, InstallPath "C:\App" and Path "$InstallPath$\Drivers\p.dll" give
        /// "C:\App\Drivers\p.dll". Paths without the token are returned unchanged, and a null Path
        /// throws from Contains.
        /// </summary>
        public static String GetPath(String InstallPath, String Path)
        {
            // The token test is case-sensitive, so "$installpath$" is left as it is.
            if (Path.Contains(CHROM_STAR_INSTALL_PATH_ESC_SEQUENS))
            {
                Path = Path.Replace(CHROM_STAR_INSTALL_PATH_ESC_SEQUENS, InstallPath);
            }

            return Path;
        }

        /// <summary>
        /// True only when a qualification section exists, the hash flag is set, and both IQ and OQ
        /// are non-null and non-empty. Any missing piece yields false.
        /// </summary>
        public Boolean IsQualificated
        {
            get
            {
                // The null checks come before the Length checks, and && stops at the first false
                // test, so Length is never read on a null string.
                if (m_oQualification != null && this._bHashVerified && m_oQualification.IQ != null && m_oQualification.OQ != null && m_oQualification.IQ.Length > 0 && m_oQualification.OQ.Length > 0)
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Exposes the flag set by the constructor and by Save.
        /// </summary>
        public Boolean HashVerified
        {
            get
            {
                return this._bHashVerified;
            }
        }

        /// <summary>
        /// Computes an MD5 digest of the UTF-8 bytes of Input and renders it as 32 lowercase hex
        /// characters, two per byte. When bEnrypt is true, that hex text and the constant are
        /// passed to Module1.gf and its result is returned instead.
        /// </summary>
        private String ComputeEncryptedHash(String Input, Boolean bEnrypt)
        {
            Int32 I;

            // A new MD5 instance is created on each call, and the text is encoded as UTF-8 before
            // hashing.
            byte[] hash = MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(Input));
            StringBuilder sb = new StringBuilder();
            // Format "x2" writes each byte as two lowercase digits with a leading zero. For
            // example, byte 10 becomes "0a" and byte 255 becomes "ff", so 16 bytes yield 32
            // characters.
            for (I = 0; I < hash.Length; I++)
            {
                byte b = hash[I];
                sb.Append(b.ToString("x2"));
            }

            // With bEnrypt false, the plain hex digest is returned. VerifyHash uses this form for
            // its comparison.
            if (!bEnrypt)
            {
                return sb.ToString();
            }
            else
            {
                // The hex digest and the same constant used in VerifyHash are handed to
                // Module1.gf. Its output is what Save stores as the Hash attribute.
                return Module1.gf(sb.ToString(), "C7CE");
            }
        }

        /// <summary>
        /// Returns true only when Module1.gg applied to the stored Hasg and the constant yields a
        /// string equal to the plain hex MD5 of Input. Any exception along the way yields false.
        /// </summary>
        private Boolean VerifyHash(String Input, String Hasg)
        {
            try
            {
                // Uses the same constant as ComputeEncryptedHash, so the values given to gf and gg
                // correspond.
                String sEnHash = Module1.gg(Hasg,"C7CE");
                // The comparison side is the unprocessed lowercase hex digest of the same inner
                // XML text.
                String sHash = this.ComputeEncryptedHash(Input, false);

                // This is an ordinal, case-sensitive string comparison, so the result of gg must
                // match the lowercase hex form exactly.
                if (sEnHash == sHash)
                {
                    return true;
                }
            }
            catch (Exception)
            {
                
            }

            return false;
        }
        /// <summary>
        /// Backing fields for the sections. Each is null until assigned, and a null field means no
        /// element for that section in the saved file.
        /// </summary>
        ConfigurationView m_oView;
        ConfigurationADCSource m_oADCSource;
        ConfigurationNetSource m_oNetSource;
        ConfigurationPump m_oPump;
        ConfigurationSampler m_oSampler;
        ConfigurationDetector m_oDetector;
        ConfigurationDADSource m_oDADSource;
        ConfigurationDirectories m_oDirectories;
        ConfigurationDoc m_oDocumentation;
        ConfigurationRemoting m_oRemoting;
        ConfigurationValve m_oValves;
        ConfigurationVisualization m_oVisualization;
        ConfigurationCalculationSettings m_oCalculationSettings;
        ConfigurationPlugInManager m_oPlugInManager;
        ConfigurationLCExtension m_oLCExtenstion;
        ConfigurationQualification m_oQualification;
        /// <summary>
        /// Set true by the constructor and by Save. Read by HashVerified and IsQualificated, so a
        /// false value blocks qualification regardless of the IQ and OQ contents.
        /// </summary>
        Boolean _bHashVerified;
    }

}
