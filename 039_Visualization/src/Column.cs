using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Visualization
{
    /// <summary>
    /// A separation column lying left to right, with a port at each end. Flow in at one port leaves
    /// at the other; the packing shows blue while flow passes.
    /// </summary>
    public class Column : BaseVisualizationElement, DockablePipeStation
    {
        private PipeDockingStation[] _Connections;
        private bool _bFlowing;

        public Column() : base()
        {
            Size = new SizeF(100.0f, 20.0f);
            _Connections = new PipeDockingStation[2];
            _Connections[0] = new PipeDockingStation(new PointF(3, 10), this);
            _Connections[1] = new PipeDockingStation(new PointF(97, 10), this);
        }

        public override void ElementDrawings(Graphics g)
        {
            RectangleF Body = new RectangleF(10, 3, Size.Width - 20, Size.Height - 6);
            using (LinearGradientBrush b = new LinearGradientBrush(Body, Color.White, _bFlowing ? Color.SteelBlue : Color.Silver, LinearGradientMode.Vertical))
                g.FillRectangle(b, Body);
            g.DrawRectangle(Pens.Black, Body.X, Body.Y, Body.Width, Body.Height);
            g.FillRectangle(Brushes.DimGray, 0, 5, 10, Size.Height - 10);
            g.FillRectangle(Brushes.DimGray, Size.Width - 10, 5, 10, Size.Height - 10);
        }

        public PipeDockingStation[] PipeDockingStations
        {
            get { return _Connections; }
            set { _Connections = value; }
        }

        public List<PipeDockingStation> GetOutputStations(PipeDockingStation InputStation)
        {
            List<PipeDockingStation> x = new List<PipeDockingStation>();
            if (InputStation == _Connections[0])
                x.Add(_Connections[1]);
            else if (InputStation == _Connections[1])
                x.Add(_Connections[0]);
            return x;
        }

        public void StartInnerFlowOn(PipeDockingStation InputStation) { _bFlowing = true; }

        public void StopInnterFlowOn(PipeDockingStation InputStation) { _bFlowing = false; }
    }
}
