/*
 * A WinForms user control that owns an ordered list of visualization elements, paints them scaled
 * to its current size, renders them to an image file, and saves and loads them as XML.
 * LoadVisualization reads a "Visualization" root, takes the control size and pipe render settings
 * from it, creates each "VisualItem" through CreateVisualizationElement, lets the element load
 * itself, then links every Pipe to docking stations by ID. SaveVisualization first renumbers all
 * docking stations in list order, then writes the same layout back. The Set methods pass live
 * values to every element of a given type and do not request a repaint themselves.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace Visualization
{
    /// <summary>
    /// This is the destiny control that acts like a paint area when visualizing liss configurations.
    /// </summary>
    public partial class VisualizationControl : UserControl
    {
        /// <summary>
        /// Reference size for scaling: the ctor takes the designer size (415x355), and a loaded
        /// file's Size element replaces it; OnPaint divides the current size by this one, so a
        /// control grown to 830x355 draws everything twice as wide and at the same height.
        /// </summary>
        protected Size _OriginalSize;	// The original size of the compoenent to use as reference of scaling.
        /// <summary>
        /// List order decides drawing order within each paint pass and the order in which docking
        /// stations get their IDs before saving.
        /// </summary>
        protected List<BaseVisualizationElement> _VisualElements; // This is list of  BaseVisualizationElement that makes up the visualization.

        /// <summary>
        /// A constructor that creates a new instance of <c>VisualizationControl</c> class.
        /// </summary>
        public VisualizationControl()
        {
            // Must run before the size is read below, because it sets the control's designer size
            // that becomes the scaling reference.
            InitializeComponent();

            _OriginalSize = this.Size;
            // Starts empty, so a control that never loads a file paints only its white background.
            _VisualElements = new List<BaseVisualizationElement>();
        }

        /// <summary>
        /// Paints the control when a paint request is processed in the queue.
        /// The BaseVisualizationElement elements are drawn and any scale transformations are handled before drawing.
        /// </summary>
        private void OnPaint(object sender, PaintEventArgs e)
        {

            Graphics g;
            g = e.Graphics;
			// Applies to on-screen painting only; SaveAsPicture does not set it.
			g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
			// The whole Size struct is compared, so a change in width alone still scales; when the
			// sizes match, no transform is applied and elements draw at their stored coordinates.
			if (_OriginalSize != this.Size)
            {
                // Adjust the size of the element correctly.
                g.ScaleTransform((float)this.Size.Width / (float)_OriginalSize.Width, (float)this.Size.Height / (float)_OriginalSize.Height);
            }
            // Needed because the VisualElements setter can replace the list with null.
            if (_VisualElements != null)
            {
                // Two passes over the list: every pipe is drawn before any other element, so other
                // elements always paint on top of pipes wherever they overlap, whatever their
                // position in the list.
                foreach (BaseVisualizationElement item in _VisualElements)
                {
                    // Draw all pipes first as an optimization to the movement update since the graphics of all pipe are static.
                    if (item is Pipe)
                    {
                        item.Draw(g);
                    }
                }
                foreach (BaseVisualizationElement item in _VisualElements)
                {
                    // Draw all BaseVisualizationElement except pipes.
                    if (!(item is Pipe))
                    {
                        item.Draw(g);
                    }
                }
            }
        }

        /// <summary>
        /// Draws the same two passes into a bitmap the size of the control, but without the scale
        /// transform or smoothing mode used by OnPaint, so elements appear at their stored
        /// coordinates and nothing fills the background first.
        /// </summary>
        public void SaveAsPicture(String Filename)
        {
            Bitmap bitmap;
            Graphics g;

            bitmap = new Bitmap(this.Size.Width, this.Size.Height);
            g = Graphics.FromImage(bitmap);

            if (_VisualElements != null)
            {
                foreach (BaseVisualizationElement item in _VisualElements)
                {
                    // Draw all pipes first as an optimization to the movement update since the graphics of all pipe are static.
                    if (item is Pipe)
                    {
                        item.Draw(g);
                    }
                }
                foreach (BaseVisualizationElement item in _VisualElements)
                {
                    // Draw all BaseVisualizationElement except pipes.
                    if (!(item is Pipe))
                    {
                        item.Draw(g);
                    }
                }
            }
            // The file format follows what Image.Save picks when only a path is given.
            bitmap.Save(Filename);
        }



        #region Data Handling
        /// <summary>
        /// Appends to the end of the list, so the element paints after earlier ones in its pass; no
        /// repaint is requested here.
        /// </summary>
        public void Add(BaseVisualizationElement e)
        {
            _VisualElements.Add(e);
        }

        /// <summary>
        /// Loads a visualization from file.
        /// </summary>
        /// <param name="FileName">The file name of the file to load.</param>
        public virtual void LoadVisualization(String FileName)
        {
            XmlNode visItems = null;
            XmlNode itWork = null;
            XmlNode dataItem = null;
            XmlDocument xmlDoc = new XmlDocument(); ;
            // With no resolver, external DTDs and entities referenced by the file are not fetched.
            xmlDoc.XmlResolver = null;

            // Clear existing elements
            _VisualElements.Clear();

            // Load XML document
            xmlDoc.Load(FileName);

            // Find first item
            itWork = xmlDoc.FirstChild;
            // Walks only the top-level siblings until a node named "Visualization" is found,
            // skipping nodes such as an XML declaration; the list was already cleared, so a
            // missing root or a file that fails to parse leaves the control with no elements.
            while (itWork != null && visItems == null)
            {
                if (itWork.Name == "Visualization")
                {
                    visItems = itWork;
                }
                else
                {
                    itWork = itWork.NextSibling;
                }
            }
            if (visItems != null)
            {
                // Render settings are read from the root node itself before its children are
                // walked.
                Constants.GlobalPipeRenderSettings.Load(visItems);

                // Find virtual item by looking at next (Maybe use find stuff later)
                dataItem = visItems.FirstChild;
            }
            // Handle the data
            while (dataItem != null)
            {
                // Only "Size" and "VisualItem" children are acted on; any other child name is
                // skipped without error.
                switch (dataItem.Name)
                {
                    case "Size":
                        {// Get the requested size from the file and set so this will be base of the resize.
                            // ToSize truncates, so W="415.7" H="355.2" gives 415x355; copying it
                            // into _OriginalSize means no scaling applies until the control is
                            // resized again.
                            this.Size = LoadXmlSize(dataItem).ToSize();
                            _OriginalSize = new System.Drawing.Size(this.Size.Width, this.Size.Height);
                            break;
                        }
                    case "VisualItem":
                        {
                            // Find the visual element to create.
                            _VisualElements.Add(CreateVisualizationElement(dataItem));
                            // The element is added before it loads its own data, so it is always
                            // the last entry; an unknown type throws in CreateVisualizationElement
                            // and stops the load with the earlier elements already in the list.
                            _VisualElements[_VisualElements.Count - 1].Load(dataItem);
                            break;
                        }

                }
                // Children are handled strictly in document order, which is the order of the list.
                dataItem = dataItem.NextSibling;
            }

            // Go through all the pipes and connect the PipeEndPointIn to there destination stations. 
            foreach (BaseVisualizationElement item in _VisualElements)
            {
                // Runs only after every element is loaded, because a pipe can come before the
                // stations it docks to; an ID that matches no station leaves that end set to null.
                if (item is Visualization.Pipe)
                {
                    (item as Visualization.Pipe).DockStationA = GetDockingStation((item as Visualization.Pipe).DockIDA);
                    (item as Visualization.Pipe).DockStationB = GetDockingStation((item as Visualization.Pipe).DockIDB);
                    (item as Visualization.Pipe).ConnectOuter();
                }
            }


            // Refresh the look
            this.Invalidate();
        }

        /// <summary>
        /// Linear search over all DockablePipeStation elements and their stations; returns the
        /// first station with the ID in list order, or null if none matches, so duplicate IDs
        /// resolve to the earliest one.
        /// </summary>
        private PipeDockingStation GetDockingStation(int nStationID)
        {
            int nLoop;

            foreach (BaseVisualizationElement curItem in _VisualElements)
            {
                if ((curItem is Visualization.DockablePipeStation) && (curItem as Visualization.DockablePipeStation).PipeDockingStations != null)
                {
                    for (nLoop = 0; nLoop < (curItem as Visualization.DockablePipeStation).PipeDockingStations.Length; nLoop++)
                    {
                        if ((curItem as Visualization.DockablePipeStation).PipeDockingStations[nLoop].ID == nStationID)
                        {
                            return (curItem as Visualization.DockablePipeStation).PipeDockingStations[nLoop];
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Writes the layout LoadVisualization reads back: a "Visualization" root holding "Size",
        /// the global pipe render settings, and one "VisualItem" per element in list order.
        /// </summary>
        public void SaveVisualization(String FileName)
        {
            XmlDocument xmlDoc = new XmlDocument(); ;
            XmlElement rootElement;
            XmlElement visElement;

            // Allow the elements to fix up to-be-numbers such as docking station number before saving.
            OnPreSave();

            // Create Root item		
            rootElement = xmlDoc.CreateElement("Visualization");
            // The document has this single root and no XML declaration node is added.
            xmlDoc.AppendChild(rootElement);

            // Add the global Size of control
            AddXmlSizeElement(xmlDoc, rootElement, this.Size, "Size");

           // Save rendering specific mode
           Constants.GlobalPipeRenderSettings.Save(rootElement, xmlDoc);

            // Iterate over all the elements and let each element do its own save stuff.
            foreach (BaseVisualizationElement item in _VisualElements)
            {
                visElement = xmlDoc.CreateElement("VisualItem");
                // The bare class name (for a Pipe, "Pipe") is what CreateVisualizationElement
                // later matches after upper-casing, so an element class with no case there saves
                // but cannot be loaded again.
                visElement.Attributes.Append(xmlDoc.CreateAttribute("type")).InnerText = item.GetType().Name;
                item.Save(xmlDoc, visElement);
                rootElement.AppendChild(visElement);
            }

            // Save the xml document to file.
            xmlDoc.Save(FileName);

        }


        #region PreSaveCalls
        /// <summary>
        /// Runs before any element writes itself, so the IDs each element saves are the freshly
        /// assigned ones.
        /// </summary>
        private void OnPreSave()
        {
            // Inspection before saving, for example assigning ID numbers.
            NumerateDockingSations();
        }

        /// <summary>
        /// IDs are reassigned on every save, so they depend on the current list order and not on
        /// IDs read from a file.
        /// </summary>
        private void NumerateDockingSations()
        {
            // We should assign ID numbers to each docking station of each elements.
            // Only elements with pipe stations will get an id. The first elementary node
            // will get id, 0. Then 1 and so forth.
            int nCounter = 0;
            foreach (BaseVisualizationElement item in _VisualElements)
            {
                // The counter runs across all elements: a first station element with two stations
                // gets 0 and 1, and the next one with three gets 2, 3 and 4.
                if ((item is DockablePipeStation) && ((item as DockablePipeStation).PipeDockingStations != null))
                    foreach (PipeDockingStation Station in (item as DockablePipeStation).PipeDockingStations)
                        Station.ID = nCounter++;
            }

        }
        #endregion

        #endregion

        #region XML Serialization Helper Funcitons

        /// <summary>
        /// Numbers are written with ToString() and read back with float.Parse, both using the
        /// current culture, so a file must be read under a culture with the same decimal separator
        /// it was written with.
        /// </summary>
        public static void AddXmlPointElement(XmlDocument doc, XmlNode node, PointF point, String name)
        {
            XmlElement thisNode;
            thisNode = doc.CreateElement(name);
            thisNode.Attributes.Append(doc.CreateAttribute("X")).InnerText = point.X.ToString();
            thisNode.Attributes.Append(doc.CreateAttribute("Y")).InnerText = point.Y.ToString();
            node.AppendChild(thisNode);
        }

        public static void AddXmlSizeElement(XmlDocument doc, XmlNode node, SizeF size, String name)
        {
            XmlElement thisNode;
            thisNode = doc.CreateElement(name);
            thisNode.Attributes.Append(doc.CreateAttribute("W")).InnerText = size.Width.ToString();
            thisNode.Attributes.Append(doc.CreateAttribute("H")).InnerText = size.Height.ToString();
            node.AppendChild(thisNode);
        }

        public static void AddXmlSizeElement(XmlDocument doc, XmlNode node, Size size, String name)
        {
            XmlElement thisNode;
            thisNode = doc.CreateElement(name);
            thisNode.Attributes.Append(doc.CreateAttribute("W")).InnerText = size.Width.ToString();
            thisNode.Attributes.Append(doc.CreateAttribute("H")).InnerText = size.Height.ToString();
            node.AppendChild(thisNode);
        }

        public static void AddXmlRectangleElement(XmlDocument doc, XmlNode node, RectangleF rect, String name)
        {
            XmlElement thisNode;
            thisNode = doc.CreateElement(name);
            thisNode.Attributes.Append(doc.CreateAttribute("X")).InnerText = rect.X.ToString();
            thisNode.Attributes.Append(doc.CreateAttribute("Y")).InnerText = rect.Y.ToString();
            thisNode.Attributes.Append(doc.CreateAttribute("W")).InnerText = rect.Width.ToString();
            thisNode.Attributes.Append(doc.CreateAttribute("H")).InnerText = rect.Height.ToString();
            node.AppendChild(thisNode);
        }

        /// <summary>
        /// Each Load helper needs all of its attributes; a missing one gives a null from the
        /// attribute indexer and then a NullReferenceException.
        /// </summary>
        public static RectangleF LoadXmlRectangleElement(XmlNode node)
        {
            return new RectangleF(float.Parse(node.Attributes["X"].InnerText),
                float.Parse(node.Attributes["Y"].InnerText),
                float.Parse(node.Attributes["W"].InnerText),
                float.Parse(node.Attributes["H"].InnerText));

        }

        /// <summary>
        /// Reads the "W" and "H" attributes written by either AddXmlSizeElement overload.
        /// </summary>
        public static SizeF LoadXmlSize(XmlNode node)
        {
            return new SizeF(float.Parse(node.Attributes["W"].InnerText),
                float.Parse(node.Attributes["H"].InnerText));

        }

        public static PointF LoadXmlPoint(XmlNode node)
        {
            return new PointF(float.Parse(node.Attributes["X"].InnerText),
                float.Parse(node.Attributes["Y"].InnerText));

        }
        #endregion

        /// <summary>
        /// Matching is case-insensitive because the attribute is upper-cased first; a node without
        /// a "type" attribute throws before any case is tried.
        /// </summary>
        public static BaseVisualizationElement CreateVisualizationElement(XmlNode node)
        {
            switch (node.Attributes["type"].InnerText.ToUpper())
            {
                case "PUMP": return new Visualization.Pump();
                case "GENERICANIMATEDPUMP": return new Visualization.GenericAnimatedPump();
                case "VARIABLEBOTTLE": return new Visualization.VariableBottle();
                case "BEERBOTTLE": return new Visualization.BeerBottle();
                case "MEASURINGGLASS": return new Visualization.MeasuringGlass();
                case "VALVE": return new Visualization.Valve();
                case "PIPE": return new Visualization.Pipe();
                case "TPART": return new Visualization.TPart();
                case "LOWPRESSUREGRADIENT": return new Visualization.LowPressureGradient();
                case "PICTURE": return new Visualization.Picture(); 
                case "SOLVENTBOTTLE": return new Visualization.SolventBottle();  
                case "WASTEBOTTLE": return new Visualization.WasteBottle();
                case "PRODUCTBOTTLE": return new Visualization.ProductBottle();
                // Both spellings create a CustomElement, so files using either one load the same
                // way.
                case "COSTUMELEMENT":
                case "CUSTOMELEMENT": return new Visualization.CustomElement();
                case "EVENTVALVE": return new Visualization.EventValve();
                case "DISPENSER": return new Visualization.Dispenser();
                case "FLOWSENSOR": return new Visualization.FlowSensor();
                case "ACTIVITYSENSOR": return new Visualization.ActivitySensor();
                case "DISPENSERVALVE": return new Visualization.DispenserValve();
                case "INJECTOR6PORT": return new Visualization.Injector6Port();
                case "COLUMN": return new Visualization.Column();
                case "PIPEENDPOINTIN": return new Visualization.PipeEndPointIn();
                case "GENERICPUMPLABEL": return new Visualization.GenericPumpLabel();
                case "GENERICDETECTOR": return new Visualization.GenericDetector();
                    
            }


            // Reached for any type name not listed above; the message carries the name as written
            // in the file.
            throw new Exception("Unkown Typ: " + node.Attributes["type"].InnerText);
        }

        #region Public Methods and Properties


        /// <summary>
        /// Replacing the list changes what is painted and saved; OnPaint and SaveAsPicture skip a
        /// null list, but Add, LoadVisualization and the Set methods iterate or call it directly.
        /// </summary>
        public List<BaseVisualizationElement> VisualElements
        {
            get { return _VisualElements; }
            set { _VisualElements = value; }
        }

        /// <summary>
        /// Changing this only changes the scale factors at the next paint; nothing is invalidated
        /// here.
        /// </summary>
        public Size OriginalSize
        {
            get { return _OriginalSize; }
            set { _OriginalSize = value; }
        }

        /// <summary>
        /// Every ValveData element receives the same call with the ID; the control does no ID
        /// filtering, so which valve reacts depends on each element.
        /// </summary>
        public void SetValveValue(int nValveID, int Position)
        {
            foreach (BaseVisualizationElement element in _VisualElements)
            {
                if (element is ValveData)
                {
                    (element as ValveData).SetValue(nValveID, Position);
                }
            }
    
        }
        /// <summary>
        /// The handler is called with flow before pressure, the reverse of this method's parameter
        /// order.
        /// </summary>
        public void SetPumpValue(int nPump, float fPressure, float fFlow, float fRuntime, bool bRunning)
        {


            foreach (BaseVisualizationElement element in _VisualElements)
            {
                if (element is PumpValueDataHandler)
                {
                    (element as PumpValueDataHandler).SetValue(nPump, fFlow, fPressure, fRuntime, bRunning);
                }
            }
        }
        /// <summary>
        /// No ID is involved: every gradient handler in the list gets the same four values.
        /// </summary>
        public void SetGradientValue(float fA, float fB, float fC, float fD)
        {
            foreach (BaseVisualizationElement element in _VisualElements)
            {
                if (element is GradientValueHandler)
                {
                    (element as GradientValueHandler).A = fA;
                    (element as GradientValueHandler).B = fB;
                    (element as GradientValueHandler).C = fC;
                    (element as GradientValueHandler).D = fD;
                }
            }
        }
        /// <summary>
        /// All channel handlers get the channel number and value; selecting the channel is left to
        /// each element.
        /// </summary>
        public void SetChannelValue(int nChannel, float fValue)
        {
            foreach (BaseVisualizationElement element in _VisualElements)
            {
                if (element is ChanelValueHandler)
                {
                    (element as ChanelValueHandler).SetValue(nChannel, fValue);
                }
            }
        }
        /// <summary>
        /// Passed unchanged to every autosampler handler in the list.
        /// </summary>
        public void SetAutosamplerValue(int nID, Boolean bInjecting, int nVial, int nInjection)
        {
            foreach (BaseVisualizationElement element in _VisualElements)
            {
                if (element is AutosamplerValueHandler)
                {
                    (element as AutosamplerValueHandler).SetValue(nID, bInjecting, nVial, nInjection);
                }
            }
        }
        /// <summary>
        /// Sets the same running flag on every AquisitionStatus element.
        /// </summary>
        public void SetAcquisitionStatus(Boolean bRunning)
        {
            foreach (BaseVisualizationElement element in _VisualElements)
            {
                if (element is AquisitionStatus)
                {
                    (element as AquisitionStatus).AcuisitionRunning = bRunning;
                }
            }
        }

        /// <summary>
        /// The dock ID is forwarded to every CustomElement together with the text.
        /// </summary>
        public void SetLalbelText(int nDockID, String Text)
        {
            foreach (BaseVisualizationElement element in _VisualElements)
            {
                if (element is CustomElement)
                {
                    (element as CustomElement).SetTextValue(nDockID, Text);
                }
            }
        }

        /// <summary>
        /// The bottle ID and percent go to every LevelMeterBottle element.
        /// </summary>
        public void SetBottleLevel(int nBottleID, int nPercent)
        {
            foreach (BaseVisualizationElement element in _VisualElements)
            {
                if (element is LevelMeterBottle)
                {
                    (element as LevelMeterBottle).SetValue(nBottleID, nPercent);
                }
            }
        }
        /// <summary>
        /// Every SingelEventBoxData element gets the event number and state.
        /// </summary>
        public void SetEvent(int nEventNo, Boolean bState)
        {
            foreach (BaseVisualizationElement element in _VisualElements)
            {
                if (element is SingelEventBoxData)
                {
                    (element as SingelEventBoxData).SetValue(nEventNo, bState);
                }
            }
        }
        /// <summary>
        /// Unlike the other Set methods, the ID is compared here, and every SensorData element with
        /// that SensorID gets the value, not just the first.
        /// </summary>
        public void SetSensor(int nSensorID, float value)
        {
            foreach (BaseVisualizationElement element in _VisualElements)
            {
                if (element is SensorData && (element as SensorData).SensorID == nSensorID)
                {
                    (element as SensorData).State = value;
                }
            }
        }
        #endregion
    }
}
