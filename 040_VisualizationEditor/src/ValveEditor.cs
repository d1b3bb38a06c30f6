using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Visualization;

namespace VisualizationEditor
{
    /// <summary>
    /// Creates a valve: connections, positions and radius come from the ValveProperties panel;
    /// on the canvas the pipes of the shown position are drawn by clicking one connection and
    /// then another (with "switch by hand" set, clicks in between add bends on the grid). A right
    /// click on a pipe of the shown position removes it.
    /// </summary>
    public class ValveEditor : Form
    {
        private const float Margin = 10.0f;
        private const float HitDistance = 5.0f;

        private Valve _Valve;
        private ValveProperties _Properties;
        private Panel _Canvas;
        private Button OkButt;
        private Button CancelButt;
        private float _fZoom = 1.0f;
        private float _fGrid = 1.0f;
        private int _nStart = -1;
        private List<PointF> _Bends = new List<PointF>();
        private PointF _Mouse;
        private Pen _ConnectionPen = new Pen(Color.SkyBlue, 2f);

        public ValveEditor()
        {
            _Valve = new Valve(2, 2, 25.0f);
            _Valve.Location = new PointF(Margin, Margin);
            InitializeComponent();
            _Properties.ValveRadius = 25.0f;
        }

        public Valve Valve
        {
            get { return _Valve; }
        }

        public string ValveName
        {
            get { return _Properties.ValveName; }
            set { _Properties.ValveName = value; }
        }

        #region Called by ValveProperties
        public void UpdateConnectionCount(int nConnections)
        {
            Rebuild(nConnections, _Valve.Positions.Length, _Valve.ValveRadius);
        }

        public void UpdatePositonCount(int nPositions)
        {
            Rebuild(_Valve.PipeDockingStations.Length, nPositions, _Valve.ValveRadius);
        }

        public void UpdateRadius(float fRadius)
        {
            if (fRadius > 0)
                Rebuild(_Valve.PipeDockingStations.Length, _Valve.Positions.Length, fRadius);
        }

        public void ChangeValuePosition(int nPosition)
        {
            _Valve.Position = nPosition;
            _nStart = -1;
            _Bends.Clear();
            _Canvas.Invalidate();
        }

        public void SetDisignerZoom(float fZoom)
        {
            _fZoom = fZoom;
            LayoutCanvas();
        }

        public void SetDisignerGrid(float fGrid)
        {
            _fGrid = fGrid;
            _Canvas.Invalidate();
        }
        #endregion

        /// <summary>
        /// A new valve of the given form; the pipes between connections that are still there move
        /// over to the new connections, keeping their bends.
        /// </summary>
        private void Rebuild(int nConnections, int nPositions, float fRadius)
        {
            Valve New = new Valve(nConnections, nPositions, fRadius);
            New.Location = _Valve.Location;
            New.ValveID = _Valve.ValveID;
            List<Pipe>[] Positions = New.Positions;
            for (int i = 0; i < Math.Min(nPositions, _Valve.Positions.Length); i++)
            {
                foreach (Pipe p in _Valve.Positions[i])
                {
                    int a = Array.IndexOf(_Valve.PipeDockingStations, p.DockStationA);
                    int b = Array.IndexOf(_Valve.PipeDockingStations, p.DockStationB);
                    if (a < 0 || b < 0 || a >= nConnections || b >= nConnections)
                        continue;
                    List<PointF> Bends = p.VisualPipe.PipePoints.GetRange(1, Math.Max(0, p.VisualPipe.PipePoints.Count - 2));
                    Positions[i].Add(CreatePipe(New, a, b, Bends));
                }
            }
            int nCurrent = Math.Min(_Valve.Position, nPositions - 1);
            New.Positions = Positions;
            New.Position = nCurrent;
            _Valve = New;
            _nStart = -1;
            _Bends.Clear();
            LayoutCanvas();
        }

        private static Pipe CreatePipe(Valve v, int a, int b, List<PointF> Bends)
        {
            Pipe p = new Pipe(v.PipeDockingStations[a], v.PipeDockingStations[b]);
            List<PointF> Points = new List<PointF>();
            Points.Add(v.PipeDockingStations[a].Location);
            Points.AddRange(Bends);
            Points.Add(v.PipeDockingStations[b].Location);
            p.VisualPipe.PipePoints = Points;
            p.VisualPipe.CalculateGrafics();
            return p;
        }

        #region Canvas
        private void LayoutCanvas()
        {
            if (_Canvas == null)
                return;
            _Canvas.Size = new Size((int)((_Valve.Size.Width + 2 * Margin) * _fZoom), (int)((_Valve.Size.Height + 2 * Margin) * _fZoom));
            _Canvas.Invalidate();
        }

        /// <summary>
        /// A canvas point in valve coordinates.
        /// </summary>
        private PointF ToValve(Point p)
        {
            return new PointF(p.X / _fZoom - _Valve.Location.X, p.Y / _fZoom - _Valve.Location.Y);
        }

        private int ConnectionAt(PointF p)
        {
            for (int i = 0; i < _Valve.PipeDockingStations.Length; i++)
            {
                PointF l = _Valve.PipeDockingStations[i].Location;
                if (Math.Abs(l.X - p.X) <= HitDistance && Math.Abs(l.Y - p.Y) <= HitDistance)
                    return i;
            }
            return -1;
        }

        private PointF OnGrid(PointF p)
        {
            return new PointF((float)Math.Round(p.X / _fGrid) * _fGrid, (float)Math.Round(p.Y / _fGrid) * _fGrid);
        }

        private void OnCanvasMouseUp(object sender, MouseEventArgs e)
        {
            PointF p = ToValve(e.Location);
            int nConnection = ConnectionAt(p);
            List<Pipe> Current = _Valve.Positions[_Valve.Position];
            if (e.Button == MouseButtons.Right)
            {
                if (_nStart < 0)
                    Current.RemoveAll(delegate(Pipe pipe) { return pipe.PointInPipe(p); });
                _nStart = -1;
                _Bends.Clear();
            }
            else if (_nStart < 0)
            {
                _nStart = nConnection;
            }
            else if (nConnection >= 0 && nConnection != _nStart)
            {
                Current.Add(CreatePipe(_Valve, _nStart, nConnection, _Bends));
                _Valve.Positions = _Valve.Positions;
                _nStart = -1;
                _Bends = new List<PointF>();
            }
            else if (nConnection < 0 && _Properties.EnableManuellInput)
            {
                _Bends.Add(OnGrid(p));
            }
            _Canvas.Invalidate();
        }

        private void OnCanvasMouseMove(object sender, MouseEventArgs e)
        {
            _Mouse = ToValve(e.Location);
            if (_nStart >= 0)
                _Canvas.Invalidate();
        }

        private void OnCanvasPaint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            g.ScaleTransform(_fZoom, _fZoom);
            _Valve.Draw(g);
            g.TranslateTransform(_Valve.Location.X, _Valve.Location.Y);
            foreach (PipeDockingStation s in _Valve.PipeDockingStations)
                g.DrawEllipse(_ConnectionPen, s.Location.X - 3, s.Location.Y - 3, 6, 6);
            if (_nStart >= 0)
            {
                List<PointF> l = new List<PointF>();
                l.Add(_Valve.PipeDockingStations[_nStart].Location);
                l.AddRange(_Bends);
                l.Add(_Mouse);
                g.DrawLines(Pens.Gray, l.ToArray());
            }
        }
        #endregion

        private void InitializeComponent()
        {
            _Canvas = new DoubleBufferedPanel();
            OkButt = new Button();
            CancelButt = new Button();
            SuspendLayout();
            _Canvas.Location = new Point(170, 10);
            _Canvas.BackColor = Color.White;
            _Canvas.BorderStyle = BorderStyle.FixedSingle;
            _Canvas.Paint += OnCanvasPaint;
            _Canvas.MouseUp += OnCanvasMouseUp;
            _Canvas.MouseMove += OnCanvasMouseMove;
            LayoutCanvas();
            _Properties = new ValveProperties(this);
            _Properties.Location = new Point(5, 5);
            OkButt.Location = new Point(15, 285);
            OkButt.Size = new Size(65, 25);
            OkButt.Text = "OK";
            OkButt.DialogResult = DialogResult.OK;
            CancelButt.Location = new Point(85, 285);
            CancelButt.Size = new Size(65, 25);
            CancelButt.Text = "Cancel";
            CancelButt.DialogResult = DialogResult.Cancel;
            ClientSize = new Size(600, 320);
            AutoScroll = true;
            Controls.AddRange(new Control[] { _Properties, _Canvas, OkButt, CancelButt });
            AcceptButton = OkButt;
            CancelButton = CancelButt;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Create valve";
            ResumeLayout(false);
        }

        private class DoubleBufferedPanel : Panel
        {
            public DoubleBufferedPanel()
            {
                DoubleBuffered = true;
            }
        }
    }
}
