/*
 * Holds five detector settings (port, autozero, reverse, range, temperature) and stores them as
 * attributes of a ConductivityControl element in an XmlDocument whose root is
 * ChromStarConfiguration. Save builds a new element from each value's ToString text and appends
 * it. Load finds the element and parses each attribute on its own, so one bad value falls back to
 * a default without disturbing the others. Any load failure can raise a single error message box.
 */
using System;
using System.Linq;
using System.Xml;
using System.Windows.Forms;


namespace ConductivityControl
{
    class ConfigurationData
    {
        private int _nPort;
        private bool _bAutozero;
        private bool _bReverse;
        private int _nRange;
        private int _nTemperature;

        /// <summary>
        /// Defaults for a fresh configuration; Load uses different fallbacks for Range (0) and
        /// Temperature (20) when an attribute cannot be read.
        /// </summary>
        public ConfigurationData()
        {
            _nPort = 1;
            _bAutozero = false;
            _bReverse = false;
            _nRange = 4;
            _nTemperature = 35;
        }

        #region Properties

        public int Port
        {
            get { return _nPort; }
            set { _nPort = value; }
        }

        public bool Autozero
        {
            get { return _bAutozero; }
            set { _bAutozero = value; }
        }

        public bool Reverse
        {
            get { return _bReverse; }
            set { _bReverse = value; }
        }

        public int Range
        {
            get { return _nRange; }
            set { _nRange = value; }
        }

        public int Temperature
        {
            get { return _nTemperature; }
            set { _nTemperature = value; }
        }
        #endregion

        #region Configuration

        /// <summary>
        /// Writes nothing if the document has no ChromStarConfiguration root element, and any
        /// exception raised while building the element is swallowed. Each call appends another
        /// element, so saving twice into one document leaves two, and Load reads the first.
        /// </summary>
        public void Save(XmlDocument d)
        {
            try
            {
                XmlNode root = d.SelectSingleNode("ChromStarConfiguration");

                if (root != null)
                {
                    XmlNode conductivity = d.CreateElement("ConductivityControl");

                    XmlAttribute nPort = d.CreateAttribute("Port");
                    // bool and int ToString give text such as "True" or "4", which bool.Parse and
                    // int.Parse in Load read back.
                    nPort.InnerText = Port.ToString();
                    conductivity.Attributes.Append(nPort);

                    XmlAttribute bAutozero = d.CreateAttribute("Autozero");
                    bAutozero.InnerText = Autozero.ToString();
                    conductivity.Attributes.Append(bAutozero);

                    XmlAttribute bReverse = d.CreateAttribute("Reverse");
                    bReverse.InnerText = Reverse.ToString();
                    conductivity.Attributes.Append(bReverse);

                    XmlAttribute nRange = d.CreateAttribute("Range");
                    nRange.InnerText = Range.ToString();
                    conductivity.Attributes.Append(nRange);

                    XmlAttribute nTemperatur = d.CreateAttribute("Temperature");
                    nTemperatur.InnerText = Temperature.ToString();
                    conductivity.Attributes.Append(nTemperatur);

                    root.AppendChild(conductivity);
                }
            }
            catch(Exception)
            { }
        }
        public void Load(XmlDocument d, bool bShowError)
        {
            bool bLoadError = false;

            // The // step matches a ConductivityControl element at any depth below the root, which
            // includes the direct child that Save appends.
            XmlNode root = d.SelectSingleNode("ChromStarConfiguration//ConductivityControl");

            if (root != null)
            {
                // A missing attribute makes the indexer return null and InnerText throw, so it is
                // handled like unparseable text: the fallback value is used and a load error is
                // recorded.
                try { Port = int.Parse(root.Attributes["Port"].InnerText); }
                catch (Exception) { Port = 1; bLoadError = true; }

                try { Autozero = bool.Parse(root.Attributes["Autozero"].InnerText); }
                catch (Exception) { Autozero = false; bLoadError = true; }

                try { Reverse = bool.Parse(root.Attributes["Reverse"].InnerText); }
                catch (Exception) { Reverse = false; bLoadError = true; }

                try { Range = int.Parse(root.Attributes["Range"].InnerText); }
                catch (Exception) { Range = 0; bLoadError = true; }

                try { Temperature = int.Parse(root.Attributes["Temperature"].InnerText); }
                catch (Exception) { Temperature = 20; bLoadError = true; }
            }
            else { bLoadError = true; }

            // If the element is absent, no property changes, but the error is still reported.
            if (bLoadError)
            {
                if (bShowError)
                {
                    MessageBox.Show(Properties.Resources.ConfigLoadError, "Conductivity", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        #endregion
    }
}
