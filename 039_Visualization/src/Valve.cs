using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace Visualization
{
    /// <summary>
    /// A switching valve: connections on a circle of the valve radius and, for each position, the
    /// pipes that join connections inside the valve. Only the current position's pipes are drawn
    /// and carry flow. A click switches to the next position; SetValue (the host's value) switches
    /// without asking back.
    /// </summary>
    public class Valve : BaseVisualizationElement, ValveValueHandler, DockablePipeStation, VisualizationMouseEvents, ICloneable
    {
        /// <summary>
        /// nValveID is the valve's ID, nPosition the position counted from 0.
        /// </summary>
        public delegate void PositionChange(int nValveID, int nPosition);

        protected PipeDockingStation[] _Connections;
        protected List<Pipe>[] _Positions;
        protected int _nCurrentPosition;
        protected float _fValveRadius;
        protected PointF[] _PositionDisplayPoints;
        protected Brush _OuterRingBrush;
        private int _nValveID;
        private bool _bMouseHover;
        private Font _PositionFont;

        public Valve() : this(2, 2, 25.0f) { }

        /// <summary>
        /// A valve with its connections spread evenly on the circle, starting left of the centre,
        /// and empty positions.
        /// </summary>
        public Valve(int nConnections, int nPositions, float fRadius)
        {
            _fValveRadius = fRadius;
            Size = new SizeF(2 * fRadius + 10.0f, 2 * fRadius + 10.0f);
            _OuterRingBrush = new SolidBrush(Color.FromArgb(160, 160, 170));
            _PositionFont = new Font("Microsoft Sans Serif", 7);
            _Connections = new PipeDockingStation[nConnections];
            for (int i = 0; i < nConnections; i++)
            {
                double a = Math.PI * 2 * i / nConnections;
                _Connections[i] = new PipeDockingStation(new PointF(Size.Width / 2 - fRadius * (float)Math.Cos(a), Size.Height / 2 - fRadius * (float)Math.Sin(a)), this);
            }
            _Positions = new List<Pipe>[nPositions];
            for (int i = 0; i < nPositions; i++)
                _Positions[i] = new List<Pipe>();
            _nCurrentPosition = 0;
            ConnectCurrentPosition();
        }

        /// <summary>
        /// Makes the current position's pipes the inner pipes of their stations; all pipes stop
        /// flowing until the flow is worked out again.
        /// </summary>
        protected void ConnectCurrentPosition()
        {
            foreach (PipeDockingStation s in _Connections)
                if (s != null)
                    s.InnerPipe = null;
            foreach (List<Pipe> Position in _Positions)
                foreach (Pipe p in Position)
                    p.StopFlow();
            if (_Positions == null || _nCurrentPosition < 0 || _nCurrentPosition >= _Positions.Length)
                return;
            foreach (Pipe p in _Positions[_nCurrentPosition])
            {
                p.ConnectInner();
                p.VisualPipe.CalculateGrafics();
            }
        }

        #region Drawing
        public override void ElementDrawings(Graphics g)
        {
            DrawOuterBase(g);
            DrawInnerBase(g);
            if (_Positions != null && _nCurrentPosition < _Positions.Length)
                foreach (Pipe p in _Positions[_nCurrentPosition])
                    p.Draw(g);
            CalculatePositions(g);
            DrawPositonText(g);
            if (_bMouseHover)
                using (Pen p = new Pen(Color.Gray) { DashStyle = System.Drawing.Drawing2D.DashStyle.Dash })
                    g.DrawRectangle(p, -3, -3, Size.Width + 6, Size.Height + 6);
        }

        protected virtual void DrawOuterBase(Graphics g)
        {
            float r = _fValveRadius + 4.0f;
            g.FillEllipse(_OuterRingBrush, Size.Width / 2 - r, Size.Height / 2 - r, 2 * r, 2 * r);
            g.DrawEllipse(Pens.Black, Size.Width / 2 - r, Size.Height / 2 - r, 2 * r, 2 * r);
        }

        protected virtual void DrawInnerBase(Graphics g)
        {
            float r = _fValveRadius - 4.0f;
            g.FillEllipse(Brushes.WhiteSmoke, Size.Width / 2 - r, Size.Height / 2 - r, 2 * r, 2 * r);
            g.DrawEllipse(Pens.Black, Size.Width / 2 - r, Size.Height / 2 - r, 2 * r, 2 * r);
        }

        /// <summary>
        /// One point per position, on a small circle round the centre, where its number is shown.
        /// </summary>
        protected virtual void CalculatePositions(Graphics g)
        {
            _PositionDisplayPoints = new PointF[_Positions.Length];
            float r = _fValveRadius / 3.0f;
            for (int i = 0; i < _Positions.Length; i++)
            {
                double a = Math.PI * 2 * i / _Positions.Length - Math.PI / 2;
                _PositionDisplayPoints[i] = new PointF(Size.Width / 2 + r * (float)Math.Cos(a), Size.Height / 2 + r * (float)Math.Sin(a));
            }
        }

        /// <summary>
        /// The numbers of the positions, counted from 1; the current one in black, the others grey.
        /// </summary>
        protected virtual void DrawPositonText(Graphics g)
        {
            StringFormat f = new StringFormat();
            f.Alignment = StringAlignment.Center;
            f.LineAlignment = StringAlignment.Center;
            for (int i = 0; i < _PositionDisplayPoints.Length; i++)
                g.DrawString((i + 1).ToString(), _PositionFont, i == _nCurrentPosition ? Brushes.Black : Brushes.Gray, _PositionDisplayPoints[i], f);
        }
        #endregion

        #region ValveValueHandler Members
        public event PositionChange OnPositionGoingToChange;
        public event PositionChange OnPositionChanged;

        public int ValveID
        {
            get { return _nValveID; }
            set { _nValveID = value; }
        }

        /// <summary>
        /// The current position, from 0. A value outside the positions is ignored. A change
        /// reconnects the pipes and raises OnPositionChanged.
        /// </summary>
        public int Position
        {
            get { return _nCurrentPosition; }
            set
            {
                if (value < 0 || value >= _Positions.Length || value == _nCurrentPosition)
                    return;
                _nCurrentPosition = value;
                ConnectCurrentPosition();
                if (OnPositionChanged != null)
                    OnPositionChanged(_nValveID, _nCurrentPosition);
                FireInvalidateEvent();
            }
        }

        /// <summary>
        /// Values for other valve IDs are ignored.
        /// </summary>
        public void SetValue(int ID, int Pos)
        {
            if (ID == _nValveID)
                Position = Pos;
        }
        #endregion

        /// <summary>
        /// The pipes of each position, in valve coordinates.
        /// </summary>
        public List<Pipe>[] Positions
        {
            get { return _Positions; }
            set { _Positions = value; ConnectCurrentPosition(); }
        }

        public float ValveRadius
        {
            get { return _fValveRadius; }
        }

        #region DockablePipeStation Members
        public PipeDockingStation[] PipeDockingStations
        {
            get { return _Connections; }
            set { _Connections = value; }
        }

        /// <summary>
        /// The other end of the current position's pipe docked at InputStation; empty when none is.
        /// </summary>
        public List<PipeDockingStation> GetOutputStations(PipeDockingStation InputStation)
        {
            List<PipeDockingStation> Ret = new List<PipeDockingStation>();
            if (InputStation != null && InputStation.InnerPipe != null && Array.IndexOf(_Connections, InputStation) >= 0)
            {
                Pipe p = InputStation.InnerPipe;
                Ret.Add(p.DockStationA == InputStation ? p.DockStationB : p.DockStationA);
            }
            return Ret;
        }

        public void StartInnerFlowOn(PipeDockingStation InputStation)
        {
            if (InputStation != null && InputStation.InnerPipe != null)
                InputStation.InnerPipe.StartFlow();
        }

        public void StopInnterFlowOn(PipeDockingStation InputStation)
        {
            if (InputStation != null && InputStation.InnerPipe != null)
                InputStation.InnerPipe.StopFlow();
        }
        #endregion

        #region VisualizationMouseEvents Members
        public void OnMouseDown(PointF Location, MouseButtons Button) { }

        /// <summary>
        /// A click on the valve asks for the next position (OnPositionGoingToChange); the host sets
        /// Position once the valve has switched to it.
        /// </summary>
        public void OnMouseUp(PointF Location, MouseButtons Button)
        {
            if (!_bMouseHover || _Positions.Length < 2)
                return;
            int nNext = (_nCurrentPosition + 1) % _Positions.Length;
            if (OnPositionGoingToChange != null)
                OnPositionGoingToChange(_nValveID, nNext);
        }

        public void OnMouseMove(PointF Location, MouseButtons Button) { }

        public void OnMouseEnter()
        {
            _bMouseHover = true;
            FireInvalidateEvent();
        }

        public void OnMouseLeave()
        {
            _bMouseHover = false;
            FireInvalidateEvent();
        }
        #endregion

        #region Save and Load
        /// <summary>
        /// Beside the base data: the radius and one Position element per position holding its pipes,
        /// whose ends are written as indexes into the connections.
        /// </summary>
        public override void Save(XmlDocument XmlDoc, XmlNode ElementNode)
        {
            base.Save(XmlDoc, ElementNode);
            ElementNode.AppendChild(XmlDoc.CreateElement(Constants.XMLValveRadius)).InnerText = _fValveRadius.ToString();
            foreach (List<Pipe> Position in _Positions)
            {
                XmlNode PositionNode = ElementNode.AppendChild(XmlDoc.CreateElement(Constants.XMLValvePosition));
                foreach (Pipe p in Position)
                {
                    XmlNode PipeNode = PositionNode.AppendChild(p.CreatePipeNode(XmlDoc));
                    PipeNode.Attributes.Append(XmlDoc.CreateAttribute(Constants.XMLPipeDataAttributeDockA)).InnerText = Array.IndexOf(_Connections, p.DockStationA).ToString();
                    PipeNode.Attributes.Append(XmlDoc.CreateAttribute(Constants.XMLPipeDataAttributeDockB)).InnerText = Array.IndexOf(_Connections, p.DockStationB).ToString();
                }
            }
        }

        /// <summary>
        /// Without Position elements the present pipes are moved onto the loaded connections of the
        /// same index.
        /// </summary>
        public override void Load(XmlNode ElementNode)
        {
            PipeDockingStation[] OldConnections = _Connections;
            base.Load(ElementNode);
            try
            {
                _fValveRadius = float.Parse(ElementNode[Constants.XMLValveRadius].InnerText);
            }
            catch (Exception) { }

            XmlNodeList l = ElementNode.SelectNodes(Constants.XMLValvePosition);
            if (l != null && l.Count > 0)
            {
                _Positions = new List<Pipe>[l.Count];
                for (int i = 0; i < l.Count; i++)
                {
                    _Positions[i] = new List<Pipe>();
                    foreach (XmlNode PipeNode in l[i].SelectNodes(Constants.XMLPipeData))
                    {
                        Pipe p = new Pipe();
                        p.LoadPipeNode(PipeNode);
                        p.DockStationA = StationAt(_Connections, p.DockIDA);
                        p.DockStationB = StationAt(_Connections, p.DockIDB);
                        _Positions[i].Add(p);
                    }
                }
            }
            else if (OldConnections != _Connections)
            {
                foreach (List<Pipe> Position in _Positions)
                    foreach (Pipe p in Position)
                    {
                        p.DockStationA = StationAt(_Connections, Array.IndexOf(OldConnections, p.DockStationA));
                        p.DockStationB = StationAt(_Connections, Array.IndexOf(OldConnections, p.DockStationB));
                    }
            }
            if (_nCurrentPosition >= _Positions.Length)
                _nCurrentPosition = 0;
            ConnectCurrentPosition();
        }

        private static PipeDockingStation StationAt(PipeDockingStation[] Stations, int nIndex)
        {
            return Stations != null && nIndex >= 0 && nIndex < Stations.Length ? Stations[nIndex] : null;
        }
        #endregion

        /// <summary>
        /// A copy of the same type, made by saving this valve and loading it into a new one.
        /// </summary>
        public object Clone()
        {
            XmlDocument doc = new XmlDocument();
            XmlElement Node = doc.CreateElement(Constants.XMLVisualizationVisualItem);
            Save(doc, Node);
            Valve Copy = (Valve)Activator.CreateInstance(GetType());
            Copy.Load(Node);
            return Copy;
        }
    }
}
