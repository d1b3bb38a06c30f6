/*
 * Holds the editable data for a custom item as two lists: tracks, each pairing a list of Frame
 * objects with an optional DrawCondition, and dock points that sit at a location and link to other
 * dock points. Both lists start empty and are exposed through settable properties.
 */
using System.Collections.Generic;
using System.Drawing;
using Visualization;

namespace VisualizationEditor
{
    public class CostumItemDisigner
    {
        public CostumItemDisigner()
        {
            _Tracks = new List<CostumItemDisignerTrack>();
            _DockPoints = new List<DockPoint>();
        }

        #region Tracks

        public class CostumItemDisignerTrack
        {
            public CostumItemDisignerTrack()
            {
                _Frame = new List<Frame>();
                // A new track has no draw condition until one is assigned.
                _Condition = null;
            }

            //----[Properties]-----------------------------------
            public List<Frame> _Frame;
            public DrawCondition _Condition;
        }

        private List<CostumItemDisignerTrack> _Tracks;

        public List<CostumItemDisignerTrack> Tracks
        {
            get { return _Tracks; }
            // The setter stores the given reference as is, with no null check.
            set { _Tracks = value; }
        }

        #endregion

        #region DockPoints

        public class DockPoint
        {
            public DockPoint()
            {
                // Links are plain references to other points, and nothing here mirrors a link back
                // onto the target point.
                Connection = new List<DockPoint>();
                Location = PointF.Empty;
                // New points start at the origin with the Connection type.
                PointTyp = Typ.Connection;
            }

            public enum Typ
            {
                Connection,
                Input,
                Output
            }

            public object Tag;
            public PointF Location;
            public List<DockPoint> Connection;
            public Typ PointTyp;
        }

        private List<DockPoint> _DockPoints;

        public List<DockPoint> DockPoints
        {
            get { return _DockPoints; }
            set { _DockPoints = value; }
        }

        #endregion
    }
}
