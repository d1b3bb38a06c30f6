/*
 * Models a T-shaped connector with three docking stations: two at the top, at x 5 and 28, and one
 * at the bottom centre. Flow entering either top station leaves through the bottom one, and flow
 * entering the bottom splits to both top stations. Any other station yields an empty list.
 */
using System.Collections.Generic;
using System.Drawing;

namespace Visualization
{
    public class TPart : BaseVisualizationElement, DockablePipeStation
    {
        private PipeDockingStation[] _Connections;
        private Bitmap _WrappedImage;

        public TPart() : base()
        {
            Size = new SizeF(ItemPictures.TPart.Width, ItemPictures.TPart.Height);
            // The picture is copied once into a bitmap of its own size, and that copy is drawn
            // unscaled at the origin.
            _WrappedImage = new Bitmap(ItemPictures.TPart, ItemPictures.TPart.Size);

            _Connections = new PipeDockingStation[3];
            _Connections[0] = new PipeDockingStation(new PointF(5, 5), this);
            _Connections[1] = new PipeDockingStation(new PointF(28, 5), this);
            _Connections[2] = new PipeDockingStation(new PointF(16, 21), this);
        }

        public PipeDockingStation[] PipeDockingStations
        {
            get { return _Connections; }
            set { _Connections = value; }
        }

        public List<PipeDockingStation> GetOutputStations(PipeDockingStation InputStation)
        {
            List<PipeDockingStation> x = new List<PipeDockingStation>();
            if (InputStation == _Connections[0] || InputStation == _Connections[1])
                x.Add(_Connections[2]);
            else if (InputStation == _Connections[2])
            {
                x.Add(_Connections[0]);
                x.Add(_Connections[1]);
            }
            return x;
        }

        public void StartInnerFlowOn(PipeDockingStation InputStation){}
        /// <summary>
        /// Flow starting or stopping on a station changes nothing inside the part.
        /// </summary>
        public void StopInnterFlowOn(PipeDockingStation InputStation) {}

        public override void ElementDrawings(Graphics g)
        {
            g.DrawImage(_WrappedImage, 0, 0);
        }
    }
}
