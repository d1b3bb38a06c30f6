/*
 * Renders a user-defined element as a sequence of frames and drives what those frames show from
 * live instrument readings. Load reads frame items and their frame indexes from XML.
 * CreateFrameData builds one Frame per index and hooks every draw condition to
 * Condition_OnResolveValue. ElementDrawings paints the selector's current frame. The SetValue
 * overloads and the solvent properties store pump, valve, channel and autosampler readings in
 * per-ID dictionaries, and push formatted text into matching dockable text items through
 * UpdateTextDockTextitem, which then calls FireInvalidateEvent. A nested ConnectionGrid records
 * where flow can go from each input station; _Connections must be set, by CreateDockData or
 * PipeDockingStations, before Load can resolve saved station IDs.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.Xml;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace Visualization
{
    public class CustomElement : BaseVisualizationElement, DockablePipeStation, VisualizationMouseEvents, GradientValueHandler, PumpValueHandler, PumpValueDataHandler, ValveData,
        ChanelValueHandler, AutosamplerValueHandler, AquisitionStatus, ICloneable
    {

        #region AvaibleFrameItem

        /// <summary>
        /// Pairs one frame item with the frame indexes it appears on; CreateFrameData turns these
        /// indexes into frames and Save writes them as a semicolon list.
        /// </summary>
        public class AvaibleFrameItem
        {
            public BaseFrameItem Item;
            public List<int> ShownOnFrame;

            /// <summary>
            /// Item starts null; Load fills it only after the saved type is recognised, and leaves
            /// the entry out if that fails.
            /// </summary>
            public AvaibleFrameItem()
            {
                Item = null;
                ShownOnFrame = new List<int>();
            }
        }

        #endregion

        #region ConnectionGrid

        /// <summary>
        /// Maps each docking station of the element to the stations flow leaves by once it enters
        /// there. Items keep insertion order, which PipeStations and Save follow.
        /// </summary>
        public class ConnectionGrid
        {



            /// <summary>
            /// One input station with its output stations; the list can hold the same output more
            /// than once.
            /// </summary>
            public class ConnectionGridItem
            {
                public PipeDockingStation Station;
                public List<PipeDockingStation> OutputStations;

                public ConnectionGridItem()
                {
                    OutputStations = new List<PipeDockingStation>();
                }
            }

            private List<ConnectionGridItem> _ConnectionItems;
            /// <summary>
            /// The element handed to each station created by AddStation(PointF).
            /// </summary>
            private DockablePipeStation _Station;

            public ConnectionGrid(DockablePipeStation Station)
            {

                _ConnectionItems = new List<ConnectionGridItem>();

                _Station = Station;
            }

            /// <summary>
            /// Creates a new station at p owned by the grid's element and registers it with no
            /// outputs yet.
            /// </summary>
            public ConnectionGridItem AddStation(PointF p)
            {


                ConnectionGridItem item = new ConnectionGridItem();
                item.Station = new PipeDockingStation(p, _Station);
                _ConnectionItems.Add(item);

                return item;
            }

            /// <summary>
            /// Registers an existing station; Clone uses this so the grid points at the clone's own
            /// stations.
            /// </summary>
            public ConnectionGridItem AddStation(PipeDockingStation Station)
            {
                ConnectionGridItem item = new ConnectionGridItem();

                item.Station = Station;
                _ConnectionItems.Add(item);

                return item;
            }




            /// <summary>
            /// Appends without checking for an existing entry, so adding the same pair twice lists
            /// the output twice.
            /// </summary>
            public void AddConnection(ConnectionGridItem Item, PipeDockingStation Station)
            {
                Item.OutputStations.Add(Station);
            }


            /// <summary>
            /// Returns the stored list itself, so changes made by the caller alter the grid. Only
            /// the first item whose Station matches under == counts, and null comes back when none
            /// does.
            /// </summary>
            public List<PipeDockingStation> OutputStations(PipeDockingStation InputStation)
            {

                for (int i = 0; i < _ConnectionItems.Count; i++)
                {
                    if (_ConnectionItems[i].Station == InputStation)
                    {
                        return _ConnectionItems[i].OutputStations;
                    }
                }

                return null;
            }

            /// <summary>
            /// Builds a fresh array on each read, in insertion order; CreateDockData keeps this
            /// snapshot as _Connections.
            /// </summary>
            public PipeDockingStation[] PipeStations
            {
                get
                {
                    PipeDockingStation[] stations = new PipeDockingStation[_ConnectionItems.Count];

                    for (int i = 0; i < _ConnectionItems.Count; i++)
                    {
                        stations[i] = _ConnectionItems[i].Station;
                    }

                    return stations;
                }
            }

            /// <summary>
            /// Drops every item; the station objects themselves are not changed.
            /// </summary>
            public void Reset()
            {
                _ConnectionItems.Clear();
            }

            /// <summary>
            /// Writes one Station element per item, with its ID and one ConnectedToStation child
            /// per output. An item with a null Station still gets an empty Station element, which
            /// Load then skips because it has no ID.
            /// </summary>
            public void Save(XmlDocument XmlDoc, XmlNode ElementNode)
            {
                XmlNode StationConnection = ElementNode.AppendChild(XmlDoc.CreateElement("StationConnection"));

                foreach (ConnectionGridItem Item in _ConnectionItems)
                {
                    XmlNode Station = StationConnection.AppendChild(XmlDoc.CreateElement("Station"));

                    if (Item.Station != null)
                    {
                        Station.Attributes.Append(XmlDoc.CreateAttribute("ID")).InnerText = Item.Station.ID.ToString();

                        foreach (PipeDockingStation I in Item.OutputStations)
                        {
                            XmlNode ConnectedToStation = Station.AppendChild(XmlDoc.CreateElement("ConnectedToStation"));

                            ConnectedToStation.Attributes.Append(XmlDoc.CreateAttribute("ID")).InnerText = I.ID.ToString();
                        }
                    }
                }
            }

            /// <summary>
            /// Resolves saved IDs against Connections, which must already hold the element's
            /// stations; loaded items are added after any existing ones. Failures are contained at
            /// three levels: a bad output ID drops just that output, a bad station drops that
            /// station, and a missing StationConnection node or a null Connections array ends the
            /// load with nothing added.
            /// </summary>
            public void Load(XmlNode ElementNode, PipeDockingStation[] Connections)
            {

                try
                {
                    XmlNode SC = ElementNode["StationConnection"];

                    ConnectionGridItem Item;

                    foreach (XmlNode Station in SC.ChildNodes)
                    {
                        try
                        {
                            Item = new ConnectionGridItem();

                            // A station ID that matches nothing gives null here; its outputs are
                            // still read, but the item is dropped below.
                            Item.Station = GetStationByID(Connections, int.Parse(Station.Attributes["ID"].InnerText));

                            foreach (XmlNode Cto in Station.ChildNodes)
                            {
                                try
                                {
                                    PipeDockingStation Target = GetStationByID(Connections, int.Parse(Cto.Attributes["ID"].InnerText));
                                    // An output ID that parses but matches no station is skipped
                                    // without error.
                                    if (Target != null)
                                        Item.OutputStations.Add(Target);
                                }
                                catch (Exception)
                                {
                                }
                            }

                            // An item is kept only when its own station resolved.
                            if (Item.Station != null)
                                _ConnectionItems.Add(Item);
                        }
                        catch
                        {
                        }
                    }
                }
                catch (Exception)
                {
                }
            }

            /// <summary>
            /// Linear search that returns the first station with this ID, or null when there is
            /// none.
            /// </summary>
            private PipeDockingStation GetStationByID(PipeDockingStation[] connections, int nID)
            {
                foreach (PipeDockingStation stat in connections)
                {
                    if (stat.ID == nID)
                        return stat;
                }


                return null;
            }

            /// <summary>
            /// The live list, which Clone reads to rebuild the grid against new stations.
            /// </summary>
            public List<ConnectionGridItem> ConnectionItems
            {
                get
                {
                    return _ConnectionItems;
                }

            }
        }

        #endregion

        /// <summary>
        /// Holds the frames and which one is current; ElementDrawings paints CurrentFrame.
        /// </summary>
        private FrameSelector<Frame> _Frames;
        /// <summary>
        /// Source list for CreateFrameData and Save; null until it is assigned or loaded.
        /// </summary>
        private List<AvaibleFrameItem> _ItemList;
        /// <summary>
        /// Station array used to resolve IDs during Load; filled by CreateDockData or the
        /// PipeDockingStations setter.
        /// </summary>
        private PipeDockingStation[] _Connections;
        private ConnectionGrid _ConnectionGrid;

        /// <summary>
        /// _ItemList is left null here, so ItemList must be assigned or Load run before
        /// CreateFrameData or Save. _nPumpID starts at -1, and the pump properties read and write
        /// that key until PumpID is set.
        /// </summary>
        public CustomElement()
        {
            _Connections = null;
            _PumpData = new Dictionary<int, PumpData>();
            _ValveData = new Dictionary<int, ValveDataHandler>();
            _ChannelData = new Dictionary<int, ChannelData>();
            _AutoSamplerData = new Dictionary<int, AutosamplerData>();
            _Frames = new FrameSelector<Frame>();
            _ConnectionGrid = new ConnectionGrid(this);
            _bFlowing = false;
            _bMouseDown = false;
            _bMouseOver = false;
            _nPumpID = -1;
            _PumpInput = new List<PipeDockingStation>();
            _PumpOutput = new List<PipeDockingStation>();
            _AcquistionRunning = false;
        }

        /// <summary>
        /// Draws nothing when the selector has no current frame.
        /// </summary>
        public override void ElementDrawings(Graphics g)
        {
            if (_Frames.CurrentFrame != null)
            {
                _Frames.CurrentFrame.Draw(g);
            }
        }

        public List<Frame> Frames
        {
            get
            {
                return _Frames.Frames;
            }
            set
            {
                _Frames.Frames = value;
            }
        }

        public ConnectionGrid ConnectionGridData
        {
            get
            {
                return _ConnectionGrid;
            }
        }

        public FrameSelector<Frame> FrameSelector
        {
            get
            {
                return _Frames;
            }
        }

        public List<AvaibleFrameItem> ItemList
        {
            get
            {
                return _ItemList;
            }
            set
            {
                _ItemList = value;
            }
        }

        /// <summary>
        /// The frame count is the highest index in any ShownOnFrame plus one. For items shown on
        /// {0, 2} and {1}, three frames are added: frame 0 gets the first item, frame 1 the second
        /// and frame 2 the first. Frames are appended to the selector's existing list, and the item
        /// loop covers that whole list by index. Subscribing every condition to
        /// Condition_OnResolveValue lets it read this element's live values. Start runs only after
        /// the frames and handlers are in place.
        /// </summary>
        public void CreateFrameData()
        {
            int MaximumFrames = 0;

            for (int i = 0; i < ItemList.Count; i++)
            {
                for (int j = 0; j < ItemList[i].ShownOnFrame.Count; j++)
                {
                    MaximumFrames = Math.Max(MaximumFrames, ItemList[i].ShownOnFrame[j] + 1);
                }
            }

            for (int i = 0; i < MaximumFrames; i++)
            {
                _Frames.Frames.Add(new Frame());
            }

            for (int i = 0; i < _Frames.Frames.Count; i++)
            {
                for(int j=0; j<ItemList.Count; j++)
                {
                    // An item listed on several indexes is added to each of those frames, so the
                    // same object can appear in more than one frame.
                    if (ItemList[j].ShownOnFrame.Contains(i))
                    {
                        _Frames.Frames[i].Items.Add(ItemList[j].Item);
                    }
                }
            }

            foreach (Frame f in _Frames.Frames)
            {
                foreach (BaseFrameItem i in f.Items)
                {
                    if (i.DrawCondition != null)
                    {
                        foreach (DrawCondition.ConditionConjuntion j in i.DrawCondition.Conditions)
                        {
                            if (j.Condition != null)
                            {
                                j.Condition.OnResolveValue += new DrawCondition.Condition.ResolveValue(Condition_OnResolveValue);
                            }
                        }
                    }
                }
            }

            _Frames.Start();
        }

        /// <summary>
        /// Maps a ConditionValue to a number for draw conditions. A ranged value carries an ID as
        /// its offset from the range start, with the range end exclusive: a value equal to
        /// FlowBegin + 2 reads pump 2's flow. Unknown IDs, unmatched values and absent data all
        /// give 0, and flags give 1 or 0.
        /// </summary>
        float Condition_OnResolveValue(DrawCondition.ConditionValue v)
        {
            int ID = 0;

            if (v >= DrawCondition.ConditionValue.FlowBegin && v < DrawCondition.ConditionValue.FlowEnd)
            {
                // Subtracting two values of the same enum yields the underlying integer, which
                // serves as the dictionary key.
                ID = v - DrawCondition.ConditionValue.FlowBegin;

                if (_PumpData.ContainsKey(ID))
                {
                    return (float)_PumpData[ID].Flow;
                }

            }
            else if (v >= DrawCondition.ConditionValue.PressureBegin && v < DrawCondition.ConditionValue.PressureEnd)
            {
                ID = v - DrawCondition.ConditionValue.PressureBegin;

                if (_PumpData.ContainsKey(ID))
                {
                    return (float)_PumpData[ID].Pressure;
                }
            }
            else if (v >= DrawCondition.ConditionValue.ValveBegin && v < DrawCondition.ConditionValue.ValveEnd)
            {
                ID = v - DrawCondition.ConditionValue.ValveBegin;

                if (_ValveData.ContainsKey(ID))
                {
                    // A valve position is an int and is widened to float here.
                    return _ValveData[ID].Position;
                }

            }
            else if (v >= DrawCondition.ConditionValue.AutoSamplerInjectingBegin && v < DrawCondition.ConditionValue.AutoSamplerInjectingEng)
            {
                ID = v - DrawCondition.ConditionValue.AutoSamplerInjectingBegin;

                if (_AutoSamplerData.ContainsKey(ID))
                {
                    // Injecting becomes 1 or 0 so numeric conditions can compare it.
                    return _AutoSamplerData[ID].Injecting ? 1 : 0;
                }
            }
            else if (v >= DrawCondition.ConditionValue.AutoSamplerInjectionBegin && v < DrawCondition.ConditionValue.AutoSamplerInjectionEnd)
            {
                ID = v - DrawCondition.ConditionValue.AutoSamplerInjectionBegin;

                if (_AutoSamplerData.ContainsKey(ID))
                {
                    return _AutoSamplerData[ID].Injection;
                }
            }
            else if (v >= DrawCondition.ConditionValue.AutoSamplerVialBegin && v < DrawCondition.ConditionValue.AutoSamplerVialEnd)
            {
                ID = v - DrawCondition.ConditionValue.AutoSamplerVialBegin;

                if (_AutoSamplerData.ContainsKey(ID))
                {
                    return _AutoSamplerData[ID].Vial;
                }
            }
            else
            {
                // Values not tied to an ID read this element's own fields: the flow and mouse
                // flags come from the handlers below, and the solvents from A to D.
                switch (v)
                {
                    case DrawCondition.ConditionValue.Flowing:
                        return _bFlowing ? 1 : 0;
                    case DrawCondition.ConditionValue.MouseDown:
                        return _bMouseDown ? 1 : 0;
                    case DrawCondition.ConditionValue.MouseOver:
                        return _bMouseOver ? 1 : 0;
                    case DrawCondition.ConditionValue.SolvA:
                        return _fSolvA;
                    case DrawCondition.ConditionValue.SolvB:
                        return _fSolvB;
                    case DrawCondition.ConditionValue.SolvC:
                        return _fSolvC;
                    case DrawCondition.ConditionValue.SolvD:
                        return _fSolvD;
                    case DrawCondition.ConditionValue.AcquisitionRunning:
                        return _AcquistionRunning ? 1 : 0;
                }

            }

            return 0;
        }

        /// <summary>
        /// Copies the grid's current stations into _Connections. Stations added to the grid later
        /// are missing from it until this runs again, and Load depends on this array to resolve
        /// station IDs.
        /// </summary>
        public void CreateDockData()
        {
            _Connections = _ConnectionGrid.PipeStations;
        }

        /// <summary>
        /// Writes the connections, then FPS, then one FrameItem per item carrying its class name
        /// and a ShowOnFrame list; indexes {0, 2} become "0;2". FPS is written with ToString and
        /// read back by Load with float.Parse, and both use the current culture.
        /// </summary>
        public override void Save(XmlDocument XmlDoc, XmlNode ElementNode)
        {
            base.Save(XmlDoc, ElementNode);
            _ConnectionGrid.Save(XmlDoc, ElementNode);


            XmlNode FPS = ElementNode.AppendChild(XmlDoc.CreateElement("FPS"));
            FPS.InnerText = _Frames.FPS.ToString();

            foreach (AvaibleFrameItem i in _ItemList)
            {

                XmlNode FrameItem = ElementNode.AppendChild(XmlDoc.CreateElement("FrameItem"));

                FrameItem.Attributes.Append(XmlDoc.CreateAttribute("type")).InnerText = i.Item.GetType().Name;
                XmlAttribute ShowOnFrame = FrameItem.Attributes.Append(XmlDoc.CreateAttribute("ShowOnFrame"));

                for (int j = 0; j < i.ShownOnFrame.Count; j++)
                {
                    if (j > 0)
                    {
                        ShowOnFrame.InnerText += ";";
                    }

                    ShowOnFrame.InnerText += i.ShownOnFrame[j].ToString();
                }

                // Each item appends its own data under its FrameItem node, which Load hands back
                // to an item of the same type.
                i.Item.Save(XmlDoc, FrameItem);
            }

        }

        /// <summary>
        /// Order matters here: stations are resolved first and frame items are parsed next.
        /// CreateFrameData then builds the frames, and InitializeTextItems sets every dockable text
        /// to "-" until values arrive.
        /// </summary>
        public override void Load(System.Xml.XmlNode ElementNode)
        {
            base.Load(ElementNode);
            _ConnectionGrid.Load(ElementNode, _Connections);

            try
            {
                // A missing or unparsable FPS node leaves the selector's FPS as it was.
                _Frames.FPS = float.Parse(ElementNode["FPS"].InnerText);
            }
            catch
            {
            }

            XmlNodeList FrameItems = ElementNode.SelectNodes("FrameItem");
            // Replaces any earlier item list.
            _ItemList = new List<AvaibleFrameItem>();
            foreach (XmlNode item in FrameItems)
            {

                AvaibleFrameItem ItemWithIndexes = new AvaibleFrameItem();

                try
                {
                    Regex ShowOnFrame = new Regex(";");
                    // Pieces that are not integers are skipped. An empty attribute yields one
                    // empty piece, so the item appears on no frame. A missing attribute throws and
                    // is caught, and the item is still loaded with no frames.
                    string[] us = ShowOnFrame.Split(item.Attributes["ShowOnFrame"].InnerText);
                    int n = 0;

                    foreach (string u in us)
                    {
                        if (int.TryParse(u, out n))
                        {
                            ItemWithIndexes.ShownOnFrame.Add(n);
                        }
                    }
                }
                catch (Exception)
                {
                }

                try
                {
                    // The saved class name is matched upper-cased. An unknown type gives null, the
                    // Load call on it throws, and the item is left out of _ItemList.
                    ItemWithIndexes.Item = GetFrameItemFromTypName(item.Attributes["type"].InnerText.ToUpper());
                    ItemWithIndexes.Item.Load(item);
                    _ItemList.Add(ItemWithIndexes);
                }
                catch (Exception)
                {
                }
            }

            CreateFrameData();

            InitializeTextItems();
        }



        /// <summary>
        /// Recognises four item types by their upper-cased class names, as Save writes them through
        /// GetType().Name; any other name gives null.
        /// </summary>
        private BaseFrameItem GetFrameItemFromTypName(string TypName)
        {
            switch (TypName)
            {
                case "PICTUREFRAMEITEM":
                    return new PictureFrameItem();
                case "TEXTFRAMEITEM":
                    return new TextFrameItem();
                case "EDITABLETEXTFRAMEITEM":
                    return new EditableTextFrameItem();
                case "DOCKABLETEXTFRAMEITEM":
                    return new DockableTextFrameItem();
            }

            return null;
        }

        /// <summary>
        /// ID is cast straight to DockableValue, so callers pass the full numeric key, such as 1003
        /// for the flow field of pump 3.
        /// </summary>
        public void SetTextValue(int ID, string Text)
        {
            UpdateTextDockTextitem((DockableValue)ID, Text);
        }

        public PipeDockingStation[] PipeDockingStations
        {
            get
            {
                return _Connections;
            }
            set
            {
                _Connections = value;
            }
        }

        /// <summary>
        /// Delegates to the grid; returns null for a station the grid does not hold.
        /// </summary>
        public List<PipeDockingStation> GetOutputStations(PipeDockingStation InputStation)
        {
            return _ConnectionGrid.OutputStations(InputStation);
        }

        /// <summary>
        /// Sets the element-wide Flowing condition value; which input station started the flow is
        /// not recorded.
        /// </summary>
        public void StartInnerFlowOn(PipeDockingStation InputStation)
        {
            _bFlowing = true;
        }

        public void StopInnterFlowOn(PipeDockingStation InputStation)
        {
            _bFlowing = false;
        }

        private bool _bFlowing;

        /// <summary>
        /// Mouse state is kept only as flags for the MouseDown and MouseOver draw conditions;
        /// positions and buttons are not stored.
        /// </summary>
        public void OnMouseDown(PointF Location, MouseButtons Button)
        {
            _bMouseDown = true;
        }

        public void OnMouseUp(PointF Location, MouseButtons Button)
        {
            _bMouseDown = false;
        }

        public void OnMouseMove(PointF Location, MouseButtons Button)
        {
        }

        private bool _bMouseDown;

        public void OnMouseEnter()
        {
            _bMouseOver = true;
        }

        public void OnMouseLeave()
        {
            _bMouseOver = false;
        }

        private bool _bMouseOver;

        private float _fSolvA;
        private float _fSolvB;
        private float _fSolvC;
        private float _fSolvD;

        /// <summary>
        /// Setting a solvent share also refreshes the matching SolvA to SolvD text, so 42.5 shows
        /// as "42.5 %".
        /// </summary>
        public float A
        {
            get
            {
                return _fSolvA;
            }
            set
            {
                _fSolvA = value;

                UpdateTextDockTextitem(DockableValue.SolvA, _fSolvA.ToString() + " %");
            }
        }

        public float B
        {
            get
            {
                return _fSolvB;
            }
            set
            {
                _fSolvB = value;

                UpdateTextDockTextitem(DockableValue.SolvB, _fSolvB.ToString() + " %");
            }
        }

        public float C
        {
            get
            {
                return _fSolvC;
            }
            set
            {
                _fSolvC = value;

                UpdateTextDockTextitem(DockableValue.SolvC, _fSolvC.ToString() + " %");
            }
        }

        public float D
        {
            get
            {
                return _fSolvD;
            }
            set
            {
                _fSolvD = value;

                UpdateTextDockTextitem(DockableValue.SolvD, _fSolvD.ToString() + " %");
            }
        }

        /// <summary>
        /// Works on the entry for PumpID, and the getter is false when no entry exists. The setter
        /// fires OnPumpStatusChanged when the stored state changes. When it has to create the
        /// entry, with zero flow, pressure and runtime, it fires regardless.
        /// </summary>
        public bool Running
        {
            get
            {
                return _PumpData.ContainsKey(_nPumpID) && _PumpData[_nPumpID].Running;
            }
            set
            {
                if (_PumpData.ContainsKey(_nPumpID))
                {
                    // Holds the previous state so it can be compared after the write.
                    bool Changed = _PumpData[_nPumpID].Running;
                    _PumpData[_nPumpID].Running = value;

                    if (Changed != value)
                    {
                        if (OnPumpStatusChanged != null)
                        {
                            OnPumpStatusChanged(_nPumpID, value);
                        }
                    }
                }
                else
                {
                    _PumpData.Add(_nPumpID, new PumpData(_nPumpID, 0, 0, 0, value));
                    if (OnPumpStatusChanged != null)
                    {
                        OnPumpStatusChanged(_nPumpID, value);
                    }
                }
            }
        }

        /// <summary>
        /// Flow, Pressure and Runtime read 0 when there is no entry for PumpID. On write they
        /// create one, with the other values zeroed and not running. Unlike SetValue, they update
        /// no text item.
        /// </summary>
        public float Flow
        {
            get
            {
                if (_PumpData.ContainsKey(_nPumpID))
                {
                    return _PumpData[_nPumpID].Flow;
                }

                return 0;
            }
            set
            {
                if (_PumpData.ContainsKey(_nPumpID))
                {
                    _PumpData[_nPumpID].Flow = value;
                }
                else
                {
                    _PumpData.Add(_nPumpID, new PumpData(_nPumpID, value, 0, 0, false));
                }
            }
        }

        public float Pressure
        {
            get
            {
                if (_PumpData.ContainsKey(_nPumpID))
                {
                    return _PumpData[_nPumpID].Pressure;
                }

                return 0;
            }
            set
            {
                if (_PumpData.ContainsKey(_nPumpID))
                {
                    _PumpData[_nPumpID].Pressure = value;
                }
                else
                {
                    _PumpData.Add(_nPumpID, new PumpData(_nPumpID, 0, value, 0, false));
                }
            }
        }

        public float Runtime
        {
            get
            {
                if (_PumpData.ContainsKey(_nPumpID))
                {
                    return _PumpData[_nPumpID].Runtime;
                }

                return 0;
            }
            set
            {
                if (_PumpData.ContainsKey(_nPumpID))
                {
                    _PumpData[_nPumpID].Runtime = value;
                }
                else
                {
                    _PumpData.Add(_nPumpID, new PumpData(_nPumpID, 0, 0, value, false));
                }
            }
        }
        /// <summary>
        /// Live readings keyed by device ID, filled by the SetValue overloads and read by
        /// Condition_OnResolveValue.
        /// </summary>
        private Dictionary<int, PumpData> _PumpData;
        private Dictionary<int, ValveDataHandler> _ValveData;
        private Dictionary<int, ChannelData> _ChannelData;
        private Dictionary<int, AutosamplerData> _AutoSamplerData;

        /// <summary>
        /// The key used by Running, Flow, Pressure and Runtime; -1 until set.
        /// </summary>
        public int PumpID
        {
            get
            {
                return _nPumpID;
            }
            set
            {
                _nPumpID = value;
            }
        }
        private int _nPumpID;

        public List<PipeDockingStation> PumpInputStations
        {
            get
            {
                return _PumpInput;
            }
            set
            {
                _PumpInput = value;
            }
        }

        public List<PipeDockingStation> PumpOutputStations
        {
            get
            {
                return _PumpOutput;
            }
            set
            {
                _PumpOutput = value;
            }
        }
        private List<PipeDockingStation> _PumpInput;
        private List<PipeDockingStation> _PumpOutput;
        

        public event Pump.PumpStatusChanged OnPumpStatusChanged;

        /// <summary>
        /// For this element's own pump, Running is set first so OnPumpStatusChanged fires on a
        /// change. If no entry existed, that setter adds one, and the update branch below then
        /// runs. For any other pump seen for the first time, the values are only stored, and the
        /// text fields wait for the next call.
        /// </summary>
        public void SetValue(int nPumpID, float fFlow, float fPressure, float fRuntime, bool bRunning)
        {
            if (nPumpID == _nPumpID)
                Running = bRunning;

            if (_PumpData.ContainsKey(nPumpID))
            {
                _PumpData[nPumpID].Flow = fFlow;
                _PumpData[nPumpID].Pressure = fPressure;
                _PumpData[nPumpID].Runtime = fRuntime;
                _PumpData[nPumpID].PumpID = nPumpID;
                _PumpData[nPumpID].Running = bRunning;

                // The pump ID offsets the enum base, so pump 3's flow goes to key 1003; flow is
                // shown with two decimals.
                UpdateTextDockTextitem(DockableValue.PumpFlow + nPumpID, fFlow.ToString("N2"));
                UpdateTextDockTextitem(DockableValue.PumpPressure + nPumpID, fPressure.ToString());

                // Runtime is shown as minutes:seconds. A runtime of 125.7 truncates to 125, which
                // gives 2 minutes and 5 seconds, padded to "2:05". Minutes are not padded.
                int nMinutes = (int)fRuntime / 60;
                string Runtime = nMinutes.ToString() + ":";
                string Seconds = ((int)fRuntime - (int)fRuntime / 60 * 60).ToString();

                if (Seconds.Length < 2)
                {
                    Runtime += "0";
                }

                Runtime += Seconds;

                UpdateTextDockTextitem(DockableValue.PumpRuntime + nPumpID, Runtime);

            }
            else
            {
                _PumpData.Add(nPumpID, new PumpData(nPumpID, fFlow, fPressure, fRuntime, bRunning));
            }


        }

        public int Channel
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }

        public float Input
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }

        /// <summary>
        /// Stores the reading and always refreshes the text at ChannelInput + nChannel - 1. Channel
        /// 1 writes key 4000 and channel 3 key 4002, with three decimals shown.
        /// </summary>
        public void SetValue(int nChannel, float Input)
        {
            if (_ChannelData.ContainsKey(nChannel))
            {
                _ChannelData[nChannel].Channel = nChannel;
                _ChannelData[nChannel].Input = Input;
            }
            else
            {
                _ChannelData.Add(nChannel, new ChannelData(nChannel, Input));
            }

            UpdateTextDockTextitem(DockableValue.ChannelInput + nChannel - 1, Input.ToString("N3"));
        }

        public int ValveID
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }

        public int Position
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }

        /// <summary>
        /// Stores a valve position for the ValveBegin range of draw conditions; no text item is
        /// updated.
        /// </summary>
        public void SetValue(int ID, int Pos)
        {
            if (_ValveData.ContainsKey(ID))
            {
                _ValveData[ID].ValveID = ID;
                _ValveData[ID].Position = Pos;
            }
            else
            {
                _ValveData.Add(ID, new ValveDataHandler(ID, Pos));
            }
        }

        /// <summary>
        /// Per-valve record kept in _ValveData.
        /// </summary>
        private class ValveDataHandler : Visualization.ValveData
        {
            private int _nValveID;
            private int _nPosition;

            public ValveDataHandler()
            {
                _nValveID = 0;
                _nPosition = 0;
            }

            public ValveDataHandler(int nID, int nPos)
            {
                _nValveID = nID;
                _nPosition = nPos;
            }

            public int ValveID
            {
                get
                {
                    return _nValveID;
                }
                set
                {
                    _nValveID = value;
                }
            }

            public int Position
            {
                get
                {
                    return _nPosition;
                }
                set
                {
                    _nPosition = value;
                }
            }

            public void SetValue(int ID, int Pos)
            {
                _nPosition = Pos;
                _nValveID = ID;
            }
        }

        /// <summary>
        /// Per-pump record kept in _PumpData, read and written by the element's Running, Flow,
        /// Pressure and Runtime.
        /// </summary>
        private class PumpData : PumpValueDataHandler
        {
            private bool _bRunning;
            private float _fFlow;
            private float _fPressure;
            private float _fRuntime;
            private int _nID;

            public PumpData()
            {
                _bRunning = false;
                _fFlow = 0;
                _fPressure = 0;
                _fRuntime = 0;
                _nID = 0;
            }

            public PumpData(int nPumpID, float fFlow, float fPressure, float fRuntime, bool bRunning)
            {
                _bRunning = bRunning;
                _fFlow = fFlow;
                _fPressure = fPressure;
                _fRuntime = fRuntime;
                _nID = nPumpID;
            }

            public bool Running
            {
                get
                {
                    return _bRunning;
                }
                set
                {
                    _bRunning = value;
                }
            }

            public float Flow
            {
                get
                {
                    return _fFlow;
                }
                set
                {
                    _fFlow = value;
                }
            }

            public float Pressure
            {
                get
                {
                    return _fPressure;
                }
                set
                {
                    _fPressure = value;
                }
            }

            public float Runtime
            {
                get
                {
                    return _fRuntime;
                }
                set
                {
                    _fRuntime = value;
                }
            }

            public int PumpID
            {
                get
                {
                    return _nID;
                }
                set
                {
                    _nID = value;
                }
            }

            public void SetValue(int nPumpID, float fFlow, float fPressure, float fRuntime, bool bRunning)
            {
                _nID = nPumpID;
                _fFlow = fFlow;
                _fPressure = fPressure;
                _fRuntime = fRuntime;
                _bRunning = bRunning;
            }
        }

        /// <summary>
        /// Per-channel record kept in _ChannelData.
        /// </summary>
        private class ChannelData : ChanelValueHandler
        {
            private int _nChannel;
            private float _fCurrentInput;
            public ChannelData()
            {
                _nChannel = 0;
                _fCurrentInput = 0;
            }
            public ChannelData(int nChannel, float fCurrentInput)
            {
                _nChannel = nChannel;
                _fCurrentInput = fCurrentInput;
            }

            #region ChanelValueHandler Member

            public int Channel
            {
                get
                {
                    return _nChannel;
                }
                set
                {
                    _nChannel = value;
                }
            }

            public float Input
            {
                get
                {
                    return _fCurrentInput;
                }
                set
                {
                    _fCurrentInput = value;
                }
            }

            public void SetValue(int nChannel, float Input)
            {
                Channel = nChannel;
                this.Input = Input;
            }

            #endregion
        }

        /// <summary>
        /// Per-autosampler record; the parameterless constructor sets ID, vial and injection to -1.
        /// </summary>
        private class AutosamplerData : Visualization.AutosamplerValueHandler
        {
            private int _nID;
            private bool _bInjecting;
            private int _nVial;
            private int _nInjection;

            public AutosamplerData()
            {
                _nID = -1;
                _bInjecting = false;
                _nVial = -1;
                _nInjection = -1;
            }
            public AutosamplerData(int nID, bool bIsInjectin, int nVial, int nInjection)
            {
                _nID = nID;
                _bInjecting = bIsInjectin;
                _nVial = nVial;
                _nInjection = nInjection;
            }
            #region AutosamplerValueHandler Member

            public int AutosamplerID
            {
                get
                {
                    return _nID;
                }
                set
                {
                    _nID = value;
                }
            }

            public bool Injecting
            {
                get
                {
                    return _bInjecting;
                }
                set
                {
                    _bInjecting = value;
                }
            }

            public int Vial
            {
                get
                {
                    return _nVial;
                }
                set
                {
                    _nVial = value;
                }
            }

            public int Injection
            {
                get
                {
                    return _nInjection;
                }
                set
                {
                    _nInjection = value;
                }
            }

            public void SetValue(int nID, bool bInjecting, int Vial, int Injection)
            {
                AutosamplerID = nID;
                Injecting = bInjecting;
                this.Vial = Vial;
                this.Injection = Injection;
            }

            #endregion
        }

        /// <summary>
        /// Stores the readings for nID, then writes vial and injection to the fixed AutosamplerVial
        /// and AutosamplerInjection keys. Those keys carry no ID, so every autosampler writes the
        /// same two text fields.
        /// </summary>
        public void SetValue(int nID, bool bInjecting, int Vial, int Injection)
        {
            if (_AutoSamplerData.ContainsKey(nID))
            {
                _AutoSamplerData[nID].AutosamplerID = nID;
                _AutoSamplerData[nID].Injecting = bInjecting;
                _AutoSamplerData[nID].Injection = Injection;
                _AutoSamplerData[nID].Vial = Vial;

            }
            else
            {
                _AutoSamplerData.Add(nID, new AutosamplerData(nID, bInjecting, Vial, Injection));
            }

            UpdateTextDockTextitem(DockableValue.AutosamplerVial, Vial.ToString());
            UpdateTextDockTextitem(DockableValue.AutosamplerInjection, Injection.ToString());
        }

        /// <summary>
        /// Sets Text on each dockable item in any frame whose key equals dock. FireInvalidateEvent
        /// is called once, and only if at least one item matched, so an unmatched key causes no
        /// redraw.
        /// </summary>
        private void UpdateTextDockTextitem(DockableValue dock, string Text)
        {
            bool Invalidate = false;

            foreach (Frame f in _Frames.Frames)
            {
                foreach (BaseFrameItem i in f.Items)
                {
                    if (i is IVisualizationDockableValue)
                    {
                        if ((i as IVisualizationDockableValue).DockValue == dock)
                        {
                            (i as IVisualizationDockableValue).Text = Text;
                            Invalidate = true;
                        }
                    }
                }
            }

            if (Invalidate)
            {
                FireInvalidateEvent();
            }
        }

        public int AutosamplerID
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }

        public bool Injecting
        {
            get
            {
                return false;
            }
            set
            {
            }
        }

        public int Vial
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }

        public int Injection
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }

        #region ICloneable Member

        /// <summary>
        /// Gives a new element the same bounds, frame selector and item list, assigned directly
        /// rather than rebuilt. It then recreates the docking stations at the same locations and
        /// IDs, owned by the clone, and rebuilds the grid against them by ID. Entries or outputs
        /// with no matching station are dropped, and with no stations no entries are made. Pump
        /// input and output lists are assigned as they are. Pump ID, device readings and flags keep
        /// their constructor defaults.
        /// </summary>
        public object Clone()
        {
            CustomElement tobeReturnd = new CustomElement();
            tobeReturnd.Bounds = _Bounds;
            tobeReturnd._Frames = _Frames;
            tobeReturnd._ItemList = _ItemList;

            if (_Connections != null)
            {
                tobeReturnd._Connections = new PipeDockingStation[_Connections.Length];
                for (int i = 0; i < _Connections.Length; i++)
                {
                    tobeReturnd._Connections[i] = new PipeDockingStation(_Connections[i].Location, tobeReturnd);
                    tobeReturnd._Connections[i].ID = _Connections[i].ID;
                }
            }


            // The clone gets its own grid, tied to the clone rather than to this element.
            tobeReturnd._ConnectionGrid = new ConnectionGrid(tobeReturnd);

            for (int i = 0; i < _ConnectionGrid.ConnectionItems.Count; i++)
            {
                ConnectionGrid.ConnectionGridItem GridItem = null;

                // The null check keeps an element without stations from failing here; GridItem
                // then stays null and the output loop is skipped.
                for (int j = 0; tobeReturnd._Connections != null && j < tobeReturnd._Connections.Length; j++)
                {
                    if (tobeReturnd._Connections[j].ID == _ConnectionGrid.ConnectionItems[i].Station.ID)
                    {
                        GridItem = tobeReturnd._ConnectionGrid.AddStation(tobeReturnd._Connections[j]);
                        break;
                    }
                }

                if (GridItem != null)
                {
                    for (int j = 0; j < _ConnectionGrid.ConnectionItems[i].OutputStations.Count; j++)
                    {
                        for (int k = 0; k < tobeReturnd._Connections.Length; k++)
                        {
                            if (tobeReturnd._Connections[k].ID == _ConnectionGrid.ConnectionItems[i].OutputStations[j].ID)
                            {
                                GridItem.OutputStations.Add(tobeReturnd._Connections[k]);
                                break;
                            }
                        }
                    }
                }
            }

            tobeReturnd.PumpInputStations = PumpInputStations;
            tobeReturnd.PumpOutputStations = PumpOutputStations;
            return tobeReturnd;
        }

        #endregion


        /// <summary>
        /// Read by draw conditions as AcquisitionRunning.
        /// </summary>
        private bool _AcquistionRunning;
        public bool AcuisitionRunning
        {
            get
            {
                return _AcquistionRunning;
            }
            set
            {
                _AcquistionRunning = value;
            }
        }

        /// <summary>
        /// Resets every dockable text in all frames to "-" to mark values not yet received; no
        /// redraw is requested.
        /// </summary>
        public void InitializeTextItems()
        {
            foreach (Frame i in _Frames.Frames)
            {
                foreach (BaseFrameItem j in i.Items)
                {
                    if (j is IVisualizationDockableValue)
                    {
                        (j as IVisualizationDockableValue).Text = "-";
                    }
                }
            }
        }
    }
}
