using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Visualization;
using static VisualizationEditor.CostumItemDisigner;

namespace VisualizationEditor
{
    /// <summary>
    /// The dock point under a location, for the dock point tools.
    /// </summary>
    static class DockPointHit
    {
        public const float Radius = 6.0f;

        public static DockPoint At(List<DockPoint> Points, PointF p)
        {
            foreach (DockPoint d in Points)
                if (Math.Abs(d.Location.X - p.X) <= Radius && Math.Abs(d.Location.Y - p.Y) <= Radius)
                    return d;
            return null;
        }
    }

    /// <summary>
    /// Standing tool beside the item tools: drags dock points; a right click on one offers its
    /// kind (connection, pump input, pump output) and deleting it.
    /// </summary>
    public class FrameDockPointEditor : BaseFrameDisignerAction
    {
        private List<DockPoint> _DockPoints;
        private DockPoint _Dragged;

        public FrameDockPointEditor(Frame f, CostumItemEditorDisigner Owner, List<DockPoint> DockPoints)
            : base(f, Owner)
        {
            _DockPoints = DockPoints;
        }

        public override bool OnMouseDown(object sender, MouseEventArgs e)
        {
            DockPoint d = DockPointHit.At(_DockPoints, e.Location);
            if (d == null)
                return false;
            if (e.Button == MouseButtons.Left)
                _Dragged = d;
            else if (e.Button == MouseButtons.Right)
                ShowMenu(d, e.Location);
            return true;
        }

        private void ShowMenu(DockPoint d, Point p)
        {
            ContextMenuStrip Menu = new ContextMenuStrip();
            foreach (DockPoint.Typ t in Enum.GetValues(typeof(DockPoint.Typ)))
            {
                DockPoint.Typ Kind = t;
                ToolStripMenuItem it = new ToolStripMenuItem(t.ToString());
                it.Checked = d.PointTyp == t;
                it.Click += delegate { d.PointTyp = Kind; _ConnectedControl.Invalidate(); };
                Menu.Items.Add(it);
            }
            Menu.Items.Add(new ToolStripSeparator());
            Menu.Items.Add("Delete", null, delegate
            {
                _DockPoints.Remove(d);
                foreach (DockPoint o in _DockPoints)
                    o.Connection.Remove(d);
                _ConnectedControl.Invalidate();
            });
            Menu.Show(_ConnectedControl, p);
        }

        public override bool OnMouseMove(object sender, MouseEventArgs e)
        {
            if (_Dragged == null)
                return DockPointHit.At(_DockPoints, e.Location) != null;
            _Dragged.Location = e.Location;
            _ConnectedControl.Invalidate();
            return true;
        }

        public override bool OnMouseUp(object sender, MouseEventArgs e)
        {
            bool bUsed = _Dragged != null;
            _Dragged = null;
            return bUsed;
        }
    }

    /// <summary>
    /// Adds a dock point where the user clicks, then finishes.
    /// </summary>
    public class FrameDockPointAdder : BaseFrameDisignerAction
    {
        private List<DockPoint> _DockPoints;

        public FrameDockPointAdder(Frame f, CostumItemEditorDisigner Owner, List<DockPoint> DockPoints)
            : base(f, Owner)
        {
            _DockPoints = DockPoints;
            _ConnectedControl.Cursor = Cursors.Cross;
        }

        public override bool OnMouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return false;
            DockPoint d = new DockPoint();
            d.Location = e.Location;
            _DockPoints.Add(d);
            FireFinishAction();
            return true;
        }

        public override void ActionFinished()
        {
            _ConnectedControl.Cursor = Cursors.Arrow;
        }
    }

    /// <summary>
    /// Connects two dock points: the first click picks the point flow enters, the second the point
    /// it leaves by; then finishes. A click beside any point finishes without connecting.
    /// </summary>
    public class FrameDockPointConnector : BaseFrameDisignerAction
    {
        private List<DockPoint> _DockPoints;
        private Pen _Pen;
        private DockPoint _From;
        private Point _Mouse;

        public FrameDockPointConnector(Frame f, CostumItemEditorDisigner Owner, List<DockPoint> DockPoints, Pen ConnectionPen)
            : base(f, Owner)
        {
            _DockPoints = DockPoints;
            _Pen = ConnectionPen;
        }

        public override bool OnMouseUp(object sender, MouseEventArgs e)
        {
            DockPoint d = DockPointHit.At(_DockPoints, e.Location);
            if (d != null && _From == null)
            {
                _From = d;
                return true;
            }
            if (d != null && d != _From && !_From.Connection.Contains(d))
                _From.Connection.Add(d);
            FireFinishAction();
            return true;
        }

        public override bool OnMouseMove(object sender, MouseEventArgs e)
        {
            _Mouse = e.Location;
            if (_From != null)
                _ConnectedControl.Invalidate();
            return true;
        }

        public override void DrawAction(Graphics g)
        {
            if (_From != null)
                g.DrawLine(_Pen, _From.Location, _Mouse);
        }
    }
}
