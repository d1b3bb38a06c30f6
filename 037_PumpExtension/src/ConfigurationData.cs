using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Globalization;
using System.IO.Ports;
using SolbeVo.Configuration;
using PumpExtension.Properties;

namespace PumpExtension
{
    /// <summary>
    /// Pump Parameters of this Plugin
    /// </summary>
    public class ConfigurationData
    {
        #region Privates
        /// <summary>
        /// Address of the pump (if you have many pumps, it's also possible to define many pumps - all of them can have a 
        /// different address)
        /// </summary>
        private int _Adr = 1;
        /// <summary>
        /// Pump cycle time in [ms]
        /// </summary>
        private float _Cycle = 1000;
        /// <summary>
        /// Name of the driver DLL
        /// </summary>
        private string _DriverDLL = "";
        /// <summary>
        /// Pump Flow Rate Value
        /// </summary>
        private float _Value = 1;
        /// <summary>
        /// Max Value of the pump flow rate in [ml/h]
        /// </summary>
        private int _Max = 200;
        /// <summary>
        /// Pump ID. Useful if you have different connected pumps with the same
        /// adress, but also if you just want to adress a dedicate pump.
        /// </summary>
        private int _ID = 2;
        /// <summary>
        /// Min Value of the pump flow rate in [ml/h]
        /// </summary>
        private int _Min = 0;
        /// <summary>
        /// Pump-Name in the lists
        /// </summary>
        private string _PumpName = Resources.DefaultPumptName;
        /// <summary>
        /// Optional parameters in a list. If the plugin does not support this
        /// function, just nothing changes. Otherwise you see the list in the
        /// LC-Optinal-Commands.
        /// </summary>
        private List<ConfigurationOptionalParameter> _OptinalPar = new List<ConfigurationOptionalParameter>();
        /// <summary>
        /// Communication Port
        /// </summary>
        private int _Port = 3;
        /// <summary>
        /// Port baud rate
        /// </summary>
        private int _PortBaudRate = 9600;
        /// <summary>
        /// Port Data bits
        /// </summary>
        private int _PortDataBits = 8;
        /// <summary>
        /// Port stop bits
        /// </summary>
        private StopBits _PortStopBits = StopBits.One;
        /// <summary>
        /// Port parity
        /// </summary>
        private Parity _PortParity = Parity.None;
        /// <summary>
        /// Name of the node that holds these parameters in the configuration
        /// </summary>
        private static string MyRoot = "AuxiliaryPump";
        #endregion




        /// <summary>
        /// Constructor - set default values
        /// </summary>
        public ConfigurationData()
        {
        }



        #region I/O

        /// <summary>
        /// This function stores the parameters. No changes are required - unless 
        /// you have more parameters that you want to store
        /// </summary>
        /// <param name="d"></param>
        public void Save(XmlDocument d)
        {
            // Without a ChromStarConfiguration root element, Save writes nothing.
            XmlNode myRoot = d.SelectSingleNode("ChromStarConfiguration");
            if (myRoot != null)
            {
                // Each call creates a new element and does not remove an existing one. Saving
                // twice into the same document leaves two AuxiliaryPump elements, and Load reads
                // only the first.
                XmlNode root = d.CreateElement(MyRoot);

                // The element names, including the spelling "Adress", must stay identical to those
                // Load reads. A renamed element makes Load stop at that field.
                root.AppendChild(d.CreateElement("Adress")).InnerText = _Adr.ToString();
                root.AppendChild(d.CreateElement("Cycle")).InnerText = _Cycle.ToString(CultureInfo.InvariantCulture);
                root.AppendChild(d.CreateElement("DriverDLL")).InnerText = _DriverDLL.ToString();
                root.AppendChild(d.CreateElement("Value")).InnerText = _Value.ToString(CultureInfo.InvariantCulture);
                root.AppendChild(d.CreateElement("Max")).InnerText = _Max.ToString();
                root.AppendChild(d.CreateElement("ID")).InnerText = _ID.ToString();
                root.AppendChild(d.CreateElement("Min")).InnerText = _Min.ToString();
                root.AppendChild(d.CreateElement("PumpName")).InnerText = _PumpName.ToString();
                root.AppendChild(d.CreateElement("Port")).InnerText = _Port.ToString();
                root.AppendChild(d.CreateElement("PortBaudRate")).InnerText = _PortBaudRate.ToString();
                root.AppendChild(d.CreateElement("PortDataBits")).InnerText = _PortDataBits.ToString();
                // Stop bits and parity are written as integers, for example StopBits.One as "1",
                // because Load casts them back from int.
                root.AppendChild(d.CreateElement("PortStopBits")).InnerText = ((int)_PortStopBits).ToString();
                root.AppendChild(d.CreateElement("PortParity")).InnerText = ((int)_PortParity).ToString();

                // The Optional element is always written, even when the list is empty. Load then
                // finds it and clears the list, so an empty list round-trips as empty.
                XmlNode optionalPar = d.CreateElement("Optional");
                // The list is iterated directly. A null list assigned through OptinalPar makes
                // this loop throw.
                for (int i = 0; i < _OptinalPar.Count; ++i)
                {
                    XmlNode OP = d.CreateElement("Parameter");

                    OP.Attributes.Append(d.CreateAttribute("CMD")).InnerText = _OptinalPar[i].Command;
                    OP.Attributes.Append(d.CreateAttribute("Name")).InnerText = _OptinalPar[i].Name;
                    OP.Attributes.Append(d.CreateAttribute("Par")).InnerText = _OptinalPar[i].Paramter;
                    // bool.ToString writes "True" or "False", which bool.Parse in Load reads back.
                    OP.Attributes.Append(d.CreateAttribute("Prable")).InnerText = _OptinalPar[i].Programmable.ToString();
                    OP.Attributes.Append(d.CreateAttribute("Unit")).InnerText = _OptinalPar[i].Units;

                    optionalPar.AppendChild(OP);
                }

                root.AppendChild(optionalPar);

                myRoot.AppendChild(root);
            }
        }

        /// <summary>
        /// This function loads the parameters. No changes are required - unless 
        /// you have more parameters that you want to load
        /// </summary>
        /// <param name="d"></param>
        public void Load(XmlDocument d)
        {
            // The "//" searches every level below ChromStarConfiguration and takes the first
            // AuxiliaryPump element it finds. Save places the element directly under that root, so
            // with more than one AuxiliaryPump element present, only the first one is read.
            XmlNode myRoot = d.SelectSingleNode("ChromStarConfiguration//" + MyRoot);
            if (myRoot != null)
            {
                // The values are read in order. If an element is missing, a null reference is
                // thrown; if its text is unreadable, a format exception is thrown. Either way the
                // exception is swallowed. Fields before the failing one keep their loaded values,
                // and fields after it keep their earlier values.
                try
                {
                    _Adr = int.Parse(myRoot["Adress"].InnerText);
                    // Floats are read with the invariant culture, as Save writes them. Text that
                    // is not in that form is read with the current culture instead.
                    _Cycle = ParseFloat(myRoot["Cycle"].InnerText);
                    _DriverDLL = myRoot["DriverDLL"].InnerText;
                    _Value = ParseFloat(myRoot["Value"].InnerText);
                    _Max = int.Parse(myRoot["Max"].InnerText);
                    _ID = int.Parse(myRoot["ID"].InnerText);
                    _Min = int.Parse(myRoot["Min"].InnerText);
                    // PumpName is taken as stored. An empty element gives an empty name rather
                    // than the resource default.
                    _PumpName = myRoot["PumpName"].InnerText;
                    _Port = int.Parse(myRoot["Port"].InnerText);
                    _PortBaudRate = int.Parse(myRoot["PortBaudRate"].InnerText);
                    _PortDataBits = int.Parse(myRoot["PortDataBits"].InnerText);
                    // The enum is stored as its integer value. The cast is not range-checked, so
                    // an out-of-range number still becomes a StopBits value.
                    _PortStopBits = (StopBits)int.Parse(myRoot["PortStopBits"].InnerText);
                    _PortParity = (Parity)int.Parse(myRoot["PortParity"].InnerText);
                }
                catch (Exception) { }

                XmlNode optionalPar = myRoot["Optional"];
                if (optionalPar != null)
                {
                    XmlNodeList nodeList = optionalPar.SelectNodes("Parameter");
                    if (nodeList != null)
                    {
                        // The list is cleared only when an Optional element exists. A
                        // configuration without it keeps whatever parameters were already in the
                        // list.
                        _OptinalPar.Clear();

                        foreach (XmlNode node in nodeList)
                        {
                            ConfigurationOptionalParameter OP = new ConfigurationOptionalParameter();

                            // These reads are outside the try block. A Parameter element missing
                            // any of the five attributes throws out of Load, leaving the list
                            // holding only the parameters read before it.
                            OP.Command = node.Attributes["CMD"].InnerText;
                            OP.Name = node.Attributes["Name"].InnerText;
                            OP.Paramter = node.Attributes["Par"].InnerText;
                            // bool.Parse accepts "True" and "False" regardless of case, which
                            // matches what Save writes with bool.ToString.
                            OP.Programmable = bool.Parse(node.Attributes["Prable"].InnerText);
                            OP.Units = node.Attributes["Unit"].InnerText;

                            _OptinalPar.Add(OP);
                        }
                    }
                }
            }
        }

        private static float ParseFloat(string text)
        {
            float result;
            if (float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out result))
                return result;
            return float.Parse(text);
        }
        #endregion

        #region Publics
        /// <summary>
        /// Address of the pump (if you have many pumps, it's also possible to define many pumps - all of them can have a 
        /// different address)
        /// </summary>
        public int Adr
        {
            get
            {
                return _Adr;
            }
            set
            {
                _Adr = value;
            }
        }

        /// <summary>
        /// Pump cycle time in [ms]
        /// </summary>
        public float Cycle
        {
            get
            {
                return _Cycle;
            }
            set
            {
                _Cycle = value;
            }
        }


        /// <summary>
        /// Name of the driver DLL
        /// </summary>
        public string DriverDLL
        {
            get
            {
                return _DriverDLL;
            }
            set
            {
                _DriverDLL = value;
            }
        }

        /// <summary>
        /// Pump Flow Rate Value
        /// </summary>
        public float Value
        {
            get
            {
                return _Value;
            }
            set
            {
                _Value = value;
            }
        }

        /// <summary>
        /// Max Value of the pump flow rate in [ml/h]
        /// </summary>
        public int Max
        {
            get
            {
                return _Max;
            }
            set
            {
                _Max = value;
            }
        }

        /// <summary>
        /// Pump ID. Useful if you have different connected pumps with the same
        /// adress, but also if you just want to adress a dedicate pump.
        /// </summary>
        public int ID
        {
            get
            {
                return _ID;
            }
            set
            {
                _ID = value;
            }
        }

        /// <summary>
        /// Min Value of the pump flow rate in [ml/h]
        /// </summary>
        public int Min
        {
            get
            {
                return _Min;
            }
            set
            {
                _Min = value;
            }
        }

        /// <summary>
        /// Pump-Name in the lists
        /// </summary>
        public string PumpName
        {
            get
            {
                return _PumpName;
            }
            set
            {
                _PumpName = value;
            }
        }

        /// <summary>
        /// Optional parameters in a list. If the plugin does not support this
        /// function, just nothing changes. Otherwise you see the list in the
        /// LC-Optinal-Commands.
        /// </summary>
        public List<ConfigurationOptionalParameter> OptinalPar
        {
            get
            {
                return _OptinalPar;
            }
            // The setter keeps the caller's list instance, so later changes the caller makes to
            // that list also change what Save writes.
            set
            {
                _OptinalPar = value;
            }
        }

        /// <summary>
        /// Communication Port
        /// </summary>
        public int Port
        {
            get
            {
                return _Port;
            }
            set
            {
                _Port = value;
            }
        }

        /// <summary>
        /// Port baud rate
        /// </summary>
        public int PortBaudRate
        {
            get
            {
                return _PortBaudRate;
            }
            set
            {
                _PortBaudRate = value;
            }
        }

        /// <summary>
        /// Port Data bits
        /// </summary>
        public int PortDataBits
        {
            get
            {
                return _PortDataBits;
            }
            set
            {
                _PortDataBits = value;
            }
        }

        /// <summary>
        /// Port stop bits
        /// </summary>
        public StopBits PortStopBits
        {
            get
            {
                return _PortStopBits;
            }
            set
            {
                _PortStopBits = value;
            }
        }

        /// <summary>
        /// Port parity
        /// </summary>
        public Parity PortParity
        {
            get
            {
                return _PortParity;
            }
            set
            {
                _PortParity = value;
            }
        }
        #endregion
    }
}
