/*
 * Represents a pipe drawn between two docking stations. It hands geometry, hit testing, drawing
 * and flow animation to a VisualizationPipe. Its points can be shifted as a whole, or one end can
 * be dragged to a new location, and each change is followed by CalculateGrafics. Saving writes the
 * station IDs and the points into a PipeData node. Loading reads back the IDs into DockIDA and
 * DockIDB plus the points, and leaves DockStationA and DockStationB to be assigned separately.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Drawing;

namespace Visualization
{
    public class Pipe:BaseVisualizationElement, Flowable
    {
        private VisualizationPipe _GraficPipe;

        private PipeDockingStation _DockStationA;
        private PipeDockingStation _DockStationB;
        /// <summary>
        /// Station IDs read from XML, or -1 when the attribute was missing or not a number.
        /// </summary>
        private int _DockIDA;
        private int _DockIDB;

        public Pipe() : base() { _GraficPipe = new VisualizationPipe(); }
        public Pipe(PipeDockingStation DockA, PipeDockingStation DockB)
        {
            _DockStationA = DockA;
            _DockStationB = DockB;
            _GraficPipe = new VisualizationPipe();
        }

        /// <summary>
        /// The pipe graphic is drawn before base.Draw, so whatever the base draws lies on top of
        /// it.
        /// </summary>
        public override void Draw(Graphics g)
        {
            if (_GraficPipe != null)
                _GraficPipe.DrawPipe(g);
            base.Draw(g);
        }
        public override void ElementDrawings(Graphics g) { }

        public void Move(float fDX, float fDY)
        {
            // Every point moves by the same offset; e.g. (10, 20) with fDX 5 and fDY -3 becomes
            // (15, 17).
            for (int i = 0; i < _GraficPipe.PipePoints.Count; i++)
                _GraficPipe.PipePoints[i] = new PointF(_GraficPipe.PipePoints[i].X + fDX, _GraficPipe.PipePoints[i].Y + fDY);
            _GraficPipe.CalculateGrafics();
        }

        /// <summary>
        /// Moves whichever end point lies closer to newLocation; on a tie the last point moves.
        /// Example: with points from (0,0) to (100,0) and newLocation (95,5), the distance to the
        /// first point is about 95.1 and to the last about 7.1, so the last point is replaced.
        /// </summary>
        public void UpdateLastFirstPipePoint(PointF newLocation)
        {
            // With fewer than two points there are no two separate ends, so nothing changes.
            if (_GraficPipe.PipePoints.Count < 2) return;

            float f1 = (float)Math.Sqrt(Math.Pow(newLocation.X - _GraficPipe.PipePoints[0].X, 2) + Math.Pow(newLocation.Y - _GraficPipe.PipePoints[0].Y, 2));
            float f2 = (float)Math.Sqrt(Math.Pow(newLocation.X - _GraficPipe.PipePoints[_GraficPipe.PipePoints.Count-1].X, 2) + Math.Pow(newLocation.Y - _GraficPipe.PipePoints[_GraficPipe.PipePoints.Count-1].Y, 2));

            if (f1 < f2) _GraficPipe.PipePoints[0] = newLocation;
            else _GraficPipe.PipePoints[_GraficPipe.PipePoints.Count - 1] = newLocation;

            _GraficPipe.CalculateGrafics();
        }

        public bool PointInPipe(PointF p) { return _GraficPipe.PointInPipe(p); }
        public void DrawWithCostumTools(Graphics g, Pen Frame, Brush Background) { _GraficPipe.DrawCostumPipe(g, Frame, Background); }
        /// <summary>
        /// Registers this pipe as InnerPipe on each station that is set; ConnectOuter does the same
        /// for OuterPipe.
        /// </summary>
        public void ConnectInner()
        {
            if (_DockStationA != null)
                _DockStationA.InnerPipe = this;
            if (_DockStationB != null)
                _DockStationB.InnerPipe = this;
        }
        public void ConnectOuter()
        {
            if (_DockStationA != null)
                _DockStationA.OuterPipe = this;
            if (_DockStationB != null)
                _DockStationB.OuterPipe = this;
        }

        public VisualizationPipe VisualPipe
        {
            get { return _GraficPipe; }
            set { _GraficPipe = value; }
        }
        public PipeDockingStation DockStationA
        {
            get { return _DockStationA; }
            set
            {
                _DockStationA = value;
            }
        }
        public PipeDockingStation DockStationB
        {
            get { return _DockStationB; }
            set { _DockStationB = value; }
        }

        public int DockIDA
        {
            get { return _DockIDA; }
            set { _DockIDA = value; }
        }
        public int DockIDB
        {
            get { return _DockIDB; }
            set { _DockIDB = value; }
        }

        //IFlowable-Functions
        public void StartFlow() { _GraficPipe.StartFlow(); }
        public void StopFlow() { _GraficPipe.StopFlow(); }

        //IXMLSaveable Functions
        public override void Save(XmlDocument XmlDoc, XmlNode ElementNode)
        {
            base.Save(XmlDoc, ElementNode);
            ElementNode.AppendChild(CreatePipeNode(XmlDoc));
        }

        /// <summary>
        /// Produces a PipeData element whose DockA and DockB attributes hold the station IDs, with
        /// an attribute left out for an unset station, and one p child per point in order.
        /// </summary>
        public XmlNode CreatePipeNode(XmlDocument XmlDoc)
        {
            XmlElement PipeNode = XmlDoc.CreateElement("PipeData");
            if (_DockStationA != null)
                PipeNode.Attributes.Append(XmlDoc.CreateAttribute("DockA")).InnerText = _DockStationA.ID.ToString();
            if (_DockStationB != null)
                PipeNode.Attributes.Append(XmlDoc.CreateAttribute("DockB")).InnerText = _DockStationB.ID.ToString();
            foreach (PointF p in _GraficPipe.PipePoints)
                VisualizationControl.AddXmlPointElement(XmlDoc, PipeNode, p, "p");
            return PipeNode;
        }

        public override void Load(XmlNode ElementNode)
        {
            base.Load(ElementNode);
            LoadPipeNode(ElementNode["PipeData"]);
        }

        public void LoadPipeNode(XmlNode ElementNode)
        {
            try{_DockIDA = int.Parse(ElementNode.Attributes["DockA"].InnerText);}
            catch (Exception) { _DockIDA = -1; }
            try{_DockIDB = int.Parse(ElementNode.Attributes["DockB"].InnerText);}
            catch (Exception) { _DockIDB = -1; }

            // The point list is replaced only when SelectNodes returns a list. Points that fail to
            // parse are skipped, so the result can be shorter than the saved list.
            XmlNodeList xl = ElementNode.SelectNodes("p");
            if (xl != null)
            {
                _GraficPipe.PipePoints = new List<PointF>();
                foreach (XmlNode x in xl)
                {
                    try { _GraficPipe.PipePoints.Add(VisualizationControl.LoadXmlPoint(x)); }
                    catch (Exception) { }
                }
                _GraficPipe.CalculateGrafics();
            }
        }

    }
}
