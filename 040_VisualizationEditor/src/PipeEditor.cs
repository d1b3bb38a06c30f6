using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Visualization;

namespace VisualizationEditor
{
    /// <summary>
    /// Tool that edits laid pipes: the bends (not the docked ends) are dragged with the left
    /// button; a right click on a bend removes it, on a pipe between bends adds one there. The
    /// tool stays until Escape.
    /// </summary>
    public class PipeEditor : BaseAction
    {
        private const float HitDistance = 5.0f;

        private Pipe _Pipe;
        private int _nPoint = -1;
        private Pen _PointPen;

        public PipeEditor(ref List<BaseVisualizationElement> Data, UserControl c)
            : base(ref Data, c)
        {
            _PointPen = new Pen(Color.Coral, 2f);
        }

        private static bool Near(PointF a, PointF b)
        {
            return Math.Abs(a.X - b.X) <= HitDistance && Math.Abs(a.Y - b.Y) <= HitDistance;
        }

        /// <summary>
        /// The bend under p: the pipe and the index of the point, inner points only.
        /// </summary>
        private bool BendAt(PointF p, out Pipe Found, out int nIndex)
        {
            foreach (BaseVisualizationElement e in _VisualData)
            {
                Pipe pipe = e as Pipe;
                if (pipe == null)
                    continue;
                List<PointF> l = pipe.VisualPipe.PipePoints;
                for (int i = 1; i < l.Count - 1; i++)
                {
                    if (Near(l[i], p))
                    {
                        Found = pipe;
                        nIndex = i;
                        return true;
                    }
                }
            }
            Found = null;
            nIndex = -1;
            return false;
        }

        public override void OnMouseDown(object sender, MouseEventArgs e, MouseEventArgs Original)
        {
            Pipe pipe;
            int nIndex;
            bool bBend = BendAt(e.Location, out pipe, out nIndex);
            if (e.Button == MouseButtons.Left && bBend)
            {
                _Pipe = pipe;
                _nPoint = nIndex;
            }
            else if (e.Button == MouseButtons.Right && bBend)
            {
                pipe.VisualPipe.PipePoints.RemoveAt(nIndex);
                pipe.VisualPipe.CalculateGrafics();
            }
            else if (e.Button == MouseButtons.Right)
            {
                foreach (BaseVisualizationElement el in _VisualData)
                {
                    pipe = el as Pipe;
                    if (pipe != null && pipe.PointInPipe(e.Location))
                    {
                        InsertBend(pipe, e.Location);
                        break;
                    }
                }
            }
            Invalidate();
        }

        /// <summary>
        /// The new bend goes into the segment nearest to p.
        /// </summary>
        private static void InsertBend(Pipe pipe, PointF p)
        {
            List<PointF> l = pipe.VisualPipe.PipePoints;
            int nBest = 1;
            double dBest = double.MaxValue;
            for (int i = 1; i < l.Count; i++)
            {
                double d = Distance(l[i - 1], p) + Distance(p, l[i]) - Distance(l[i - 1], l[i]);
                if (d < dBest)
                {
                    dBest = d;
                    nBest = i;
                }
            }
            l.Insert(nBest, p);
            pipe.VisualPipe.CalculateGrafics();
        }

        private static double Distance(PointF a, PointF b)
        {
            return Math.Sqrt((a.X - b.X) * (a.X - b.X) + (a.Y - b.Y) * (a.Y - b.Y));
        }

        public override void OnMouseMove(object sender, MouseEventArgs e, MouseEventArgs Original)
        {
            if (_Pipe != null)
            {
                _Pipe.VisualPipe.PipePoints[_nPoint] = e.Location;
                _Pipe.VisualPipe.CalculateGrafics();
                Invalidate();
            }
        }

        public override void OnMouseUp(object sender, MouseEventArgs e, MouseEventArgs Original)
        {
            _Pipe = null;
            _nPoint = -1;
        }

        public override void DrawAction(Graphics g)
        {
            foreach (BaseVisualizationElement e in _VisualData)
            {
                Pipe pipe = e as Pipe;
                if (pipe == null)
                    continue;
                List<PointF> l = pipe.VisualPipe.PipePoints;
                for (int i = 1; i < l.Count - 1; i++)
                    g.DrawRectangle(_PointPen, l[i].X - 3, l[i].Y - 3, 6, 6);
            }
        }
    }
}
