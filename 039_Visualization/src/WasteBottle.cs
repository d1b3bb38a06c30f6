/*
 * Models a waste bottle as a flow end point with a single docking station at (20, 30).
 */
using System.Collections.Generic;
using System.Drawing;

namespace Visualization
{
    public class WasteBottle : BaseVisualizationElement, DockablePipeStation
    {
        private PipeDockingStation[] _Stations;

        public WasteBottle()
            : base()
        {
            // The width comes from the Solvent picture and the height from the Waste picture; the
            // Waste picture is then scaled into that size.
            Size = new SizeF(ItemPictures.Solvent.Size.Width, ItemPictures.Waste.Size.Height);

            _Stations = new PipeDockingStation[1];
            _Stations[0] = new PipeDockingStation(new PointF(20, 30), this);
        }

        public PipeDockingStation[] PipeDockingStations
        {
            get { return _Stations; }
            set { _Stations = value; }
        }

        public List<PipeDockingStation> GetOutputStations(PipeDockingStation InputStation)
        {
            // Returns null rather than an empty list, since no flow leaves the bottle.
            return null;
        }

        public void StartInnerFlowOn(PipeDockingStation InputStation) { }
        public void StopInnterFlowOn(PipeDockingStation InputStation) { }

        public override void ElementDrawings(Graphics g)
        {
            g.DrawImage(ItemPictures.Waste, new RectangleF(0, 0, _Size.Width, _Size.Height));
        }
    }
}
