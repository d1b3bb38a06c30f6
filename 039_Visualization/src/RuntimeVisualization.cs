using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Visualization
{
    /// <summary>
    /// The visualization at run time: repaints FPS times a second, hands the mouse to the element
    /// under it, lets the pipes flow from every running pump and passes the user's valve and
    /// event changes on to the host. Values the host sets (SetValveValue, SetEvent, …) are shown
    /// and not passed back.
    /// </summary>
    public class RuntimeVisualization : VisualizationControl
    {
        /// <summary>
        /// The user switched a valve (position counted from 0).
        /// </summary>
        public event Valve.PositionChange OnValvePositionChanged;
        /// <summary>
        /// The user switched an event.
        /// </summary>
        public event EventValve.EventChange OnEventChanged;

        private Timer _RefreshTimer;
        private float _fFPS;
        private BaseVisualizationElement _MouseOverElement;

        public RuntimeVisualization()
        {
            _RefreshTimer = new Timer();
            _RefreshTimer.Tick += new EventHandler(OnRefresh);
            FPS = 24;
        }

        /// <summary>
        /// Repaints per second; 0 or less repaints only when an element asks for it.
        /// </summary>
        public float FPS
        {
            get { return _fFPS; }
            set
            {
                _fFPS = value;
                _RefreshTimer.Stop();
                if (_fFPS > 0)
                {
                    _RefreshTimer.Interval = Math.Max(1, (int)(1000 / _fFPS));
                    _RefreshTimer.Start();
                }
            }
        }

        private void OnRefresh(object sender, EventArgs e)
        {
            Invalidate();
        }

        public override void LoadVisualization(String FileName)
        {
            _MouseOverElement = null;
            base.LoadVisualization(FileName);
            foreach (BaseVisualizationElement element in _VisualElements)
                Attach(element);
            UpdateFlow();
        }

        /// <summary>
        /// Listens to what an element reports: redraw requests, changes of the flow's way, and
        /// the user's valve and event changes.
        /// </summary>
        private void Attach(BaseVisualizationElement element)
        {
            element.OnNeedToInvalidate += new BaseVisualizationElement.NeedToInvalidate(Invalidate);
            if (element is ValveValueHandler)
            {
                (element as ValveValueHandler).OnPositionGoingToChange += new Valve.PositionChange(OnUserValvePosition);
                (element as ValveValueHandler).OnPositionChanged += delegate(int nValveID, int nPosition) { UpdateFlow(); };
            }
            if (element is SingelEventBoxHandler)
            {
                (element as SingelEventBoxHandler).OnChangeHardware += new EventValve.EventChange(OnUserEvent);
                (element as SingelEventBoxHandler).OnEventChanged += delegate(int nEventID, bool bState) { UpdateFlow(); };
            }
            if (element is PumpValueHandler)
                (element as PumpValueHandler).OnPumpStatusChanged += delegate(int nPumpID, bool bRunning) { UpdateFlow(); };
            if (element is FlowControl)
                (element as FlowControl).OnFlowWayChanged += new FlowWayChanged(UpdateFlow);
        }

        private void OnUserValvePosition(int nValveID, int nPosition)
        {
            if (OnValvePositionChanged != null)
                OnValvePositionChanged(nValveID, nPosition);
        }

        private void OnUserEvent(int nEventID, bool bState)
        {
            if (OnEventChanged != null)
                OnEventChanged(nEventID, bState);
        }

        #region Flow
        /// <summary>
        /// Lets flow every pipe reached from a running pump's input and output stations, through
        /// the elements' ways (GetOutputStations), and stops all others.
        /// </summary>
        public void UpdateFlow()
        {
            HashSet<Pipe> FlowingPipes = new HashSet<Pipe>();
            HashSet<PipeDockingStation> Inputs = new HashSet<PipeDockingStation>();

            foreach (BaseVisualizationElement element in _VisualElements)
            {
                PumpValueHandler pump = element as PumpValueHandler;
                if (pump == null || !pump.Running)
                    continue;
                foreach (List<PipeDockingStation> Stations in new List<PipeDockingStation>[] { pump.PumpInputStations, pump.PumpOutputStations })
                    if (Stations != null)
                        foreach (PipeDockingStation s in Stations)
                            TraceFlow(s, FlowingPipes, Inputs);
            }

            foreach (BaseVisualizationElement element in _VisualElements)
            {
                if (element is Pipe)
                {
                    if (FlowingPipes.Contains(element as Pipe))
                        (element as Pipe).StartFlow();
                    else
                        (element as Pipe).StopFlow();
                }
            }
            // All inner ways stop first, so a way shared by two stations ends up flowing.
            ForEachStation(delegate(DockablePipeStation owner, PipeDockingStation s) { if (!Inputs.Contains(s)) owner.StopInnterFlowOn(s); });
            ForEachStation(delegate(DockablePipeStation owner, PipeDockingStation s) { if (Inputs.Contains(s)) owner.StartInnerFlowOn(s); });
            Invalidate();
        }

        private void ForEachStation(Action<DockablePipeStation, PipeDockingStation> Do)
        {
            foreach (BaseVisualizationElement element in _VisualElements)
            {
                DockablePipeStation owner = element as DockablePipeStation;
                if (owner != null && owner.PipeDockingStations != null)
                    foreach (PipeDockingStation s in owner.PipeDockingStations)
                        if (s != null)
                            Do(owner, s);
            }
        }

        /// <summary>
        /// Follows the pipe docked at From to its other end and on through that element. Each pipe
        /// is followed once, so loops end.
        /// </summary>
        private void TraceFlow(PipeDockingStation From, HashSet<Pipe> FlowingPipes, HashSet<PipeDockingStation> Inputs)
        {
            Pipe p = From.OuterPipe;
            if (p == null || !FlowingPipes.Add(p))
                return;
            PipeDockingStation To = p.DockStationA == From ? p.DockStationB : p.DockStationA;
            if (To == null || To.PipeStation == null)
                return;
            Inputs.Add(To);
            List<PipeDockingStation> Outputs = To.PipeStation.GetOutputStations(To);
            if (Outputs != null)
                foreach (PipeDockingStation s in Outputs)
                    if (s != null)
                        TraceFlow(s, FlowingPipes, Inputs);
        }
        #endregion

        #region Mouse
        /// <summary>
        /// A point of the control in layout coordinates, the elements' own scale.
        /// </summary>
        private PointF ToLayout(Point p)
        {
            return new PointF(p.X * (float)_OriginalSize.Width / Math.Max(1, Width), p.Y * (float)_OriginalSize.Height / Math.Max(1, Height));
        }

        private MouseEventArgs ToLayout(MouseEventArgs e)
        {
            PointF p = ToLayout(e.Location);
            return new MouseEventArgs(e.Button, e.Clicks, (int)p.X, (int)p.Y, e.Delta);
        }

        /// <summary>
        /// Makes the topmost element (pipes aside) under the point the one the mouse is over,
        /// telling the one left and the one entered.
        /// </summary>
        private void UpdateMouseOver(Point p)
        {
            PointF Layout = ToLayout(p);
            BaseVisualizationElement element = null;
            for (int i = _VisualElements.Count - 1; i >= 0 && element == null; i--)
                if (!(_VisualElements[i] is Pipe) && _VisualElements[i].Bounds.Contains(Layout))
                    element = _VisualElements[i];
            if (element == _MouseOverElement)
                return;
            if (_MouseOverElement != null)
                _MouseOverElement.MouseLeave();
            _MouseOverElement = element;
            if (element != null)
                element.MouseEnter();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            UpdateMouseOver(e.Location);
            if (_MouseOverElement != null)
                _MouseOverElement.MouseMove(ToLayout(e));
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (_MouseOverElement != null)
                _MouseOverElement.MouseLeave();
            _MouseOverElement = null;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            UpdateMouseOver(e.Location);
            if (_MouseOverElement != null)
                _MouseOverElement.MouseDown(ToLayout(e));
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (_MouseOverElement != null)
                _MouseOverElement.MouseUp(ToLayout(e));
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _RefreshTimer.Dispose();
            base.Dispose(disposing);
        }
    }
}
