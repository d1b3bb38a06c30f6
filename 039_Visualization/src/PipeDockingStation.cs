using System.Drawing;

namespace Visualization
{
    /// <summary>
    /// A point of an element where a pipe docks. Location is in the owner's local coordinates. The
    /// outer pipe is the laid pipe of the layout, the inner pipe the one inside the owner (a
    /// valve's current position) that carries the flow on.
    /// </summary>
    public class PipeDockingStation
    {
        private PointF _Location;
        private int _nID;
        private Pipe _InnerPipe;
        private Pipe _OuterPipe;
        private DockablePipeStation _PipeStation;

        public PipeDockingStation(DockablePipeStation Owner) : this(PointF.Empty, Owner) { }

        public PipeDockingStation(PointF Location, DockablePipeStation Owner)
        {
            _Location = Location;
            _PipeStation = Owner;
        }

        public PointF Location
        {
            get { return _Location; }
            set { _Location = value; }
        }

        /// <summary>
        /// Given by VisualizationControl when saving; pipes refer to stations by it.
        /// </summary>
        public int ID
        {
            get { return _nID; }
            set { _nID = value; }
        }

        public Pipe InnerPipe
        {
            get { return _InnerPipe; }
            set { _InnerPipe = value; }
        }

        public Pipe OuterPipe
        {
            get { return _OuterPipe; }
            set { _OuterPipe = value; }
        }

        /// <summary>
        /// The element that owns this station.
        /// </summary>
        public DockablePipeStation PipeStation
        {
            get { return _PipeStation; }
            set { _PipeStation = value; }
        }
    }
}
