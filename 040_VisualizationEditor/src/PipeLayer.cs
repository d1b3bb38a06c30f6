using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Visualization;

namespace VisualizationEditor
{
    /// <summary>
    /// Tool that lays pipes: a click on a free docking station starts a pipe, clicks on empty
    /// space add bends, a click on another free station docks its end. A right click drops the
    /// pipe being laid; the tool stays until Escape.
    /// </summary>
    public class PipeLayer : BaseAction
    {
        private const float HitDistance = 6.0f;

        private PipeDockingStation _Start;
        private List<PointF> _Points;
        private PointF _Mouse;
        private Pen _StationPen;
        private Pen _LayPen;

        public PipeLayer(ref List<BaseVisualizationElement> Data, UserControl c)
            : base(ref Data, c)
        {
            _Points = new List<PointF>();
            _StationPen = new Pen(Color.SkyBlue, 2f);
            _LayPen = new Pen(Color.Gray, 2f);
            _LayPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            _ConnectedControl.Cursor = Cursors.Cross;
        }

        /// <summary>
        /// Where a station lies in the layout: its owner's location plus its own.
        /// </summary>
        public static PointF StationLocation(PipeDockingStation s)
        {
            BaseVisualizationElement Owner = s.PipeStation as BaseVisualizationElement;
            return Owner == null ? s.Location : new PointF(Owner.Location.X + s.Location.X, Owner.Location.Y + s.Location.Y);
        }

        /// <summary>
        /// The free station (no laid pipe docked) nearest to p within the hit distance, or null.
        /// </summary>
        private PipeDockingStation FreeStationAt(PointF p)
        {
            foreach (BaseVisualizationElement e in _VisualData)
            {
                DockablePipeStation d = e as DockablePipeStation;
                if (d == null || d.PipeDockingStations == null)
                    continue;
                foreach (PipeDockingStation s in d.PipeDockingStations)
                {
                    if (s == null || s.OuterPipe != null || s == _Start)
                        continue;
                    PointF l = StationLocation(s);
                    if (Math.Abs(l.X - p.X) <= HitDistance && Math.Abs(l.Y - p.Y) <= HitDistance)
                        return s;
                }
            }
            return null;
        }

        public override void OnMouseDown(object sender, MouseEventArgs e, MouseEventArgs Original)
        {
            if (e.Button == MouseButtons.Right)
            {
                _Start = null;
                _Points.Clear();
                Invalidate();
                return;
            }
            if (e.Button != MouseButtons.Left)
                return;
            PipeDockingStation s = FreeStationAt(e.Location);
            if (_Start == null)
            {
                if (s != null)
                {
                    _Start = s;
                    _Points.Add(StationLocation(s));
                }
            }
            else if (s != null)
            {
                _Points.Add(StationLocation(s));
                Pipe p = new Pipe(_Start, s);
                p.VisualPipe.PipePoints = new List<PointF>(_Points);
                p.VisualPipe.CalculateGrafics();
                p.ConnectOuter();
                _VisualData.Add(p);
                _Start = null;
                _Points.Clear();
            }
            else
            {
                _Points.Add(e.Location);
            }
            Invalidate();
        }

        public override void OnMouseMove(object sender, MouseEventArgs e, MouseEventArgs Original)
        {
            _Mouse = e.Location;
            Invalidate();
        }

        public override void DrawAction(Graphics g)
        {
            foreach (BaseVisualizationElement e in _VisualData)
            {
                DockablePipeStation d = e as DockablePipeStation;
                if (d == null || d.PipeDockingStations == null)
                    continue;
                foreach (PipeDockingStation s in d.PipeDockingStations)
                {
                    if (s != null && s.OuterPipe == null)
                    {
                        PointF l = StationLocation(s);
                        g.DrawEllipse(_StationPen, l.X - 4, l.Y - 4, 8, 8);
                    }
                }
            }
            if (_Start != null)
            {
                List<PointF> l = new List<PointF>(_Points);
                l.Add(_Mouse);
                g.DrawLines(_LayPen, l.ToArray());
            }
        }

        public override void EndAction()
        {
            _ConnectedControl.Cursor = Cursors.Arrow;
        }
    }
}
