/*
 * Models a pipe end that takes flow in through one station and passes it nowhere:
 * GetOutputStations returns an empty list for any input, and the flow start and stop calls do
 * nothing.
 */
using System.Collections.Generic;
using System.Drawing;

namespace Visualization
{
    /// <summary>
    /// Elements that has an input, but no output station
    /// </summary>
    public class PipeEndPointIn : BaseVisualizationElement, DockablePipeStation
    {
        #region VARIABLES

        private PipeDockingStation[] _Station;
        /// <summary>
        /// Nothing in this class adds to it, and the same list is returned for every input station.
        /// </summary>
        private List<PipeDockingStation> _Output = new List<PipeDockingStation>();

        #endregion
        #region CONSTRUKTION

        public PipeEndPointIn()
        {
            Size = new SizeF(ItemPictures.PipeEndPointIn.Width + 5, ItemPictures.PipeEndPointIn.Height);
            _Station = new PipeDockingStation[1];
            // The station sits at x = 1, inside the 5-unit gap that ElementDrawings leaves by
            // drawing the image from x = 5; the item width includes that gap.
            _Station[0] = new PipeDockingStation(new PointF(1, ItemPictures.PipeEndPointIn.Height / 2), this);
        }

        #endregion
 
        #region FUNKTIONS

        public override void ElementDrawings(Graphics g)
        {
            g.DrawImage(ItemPictures.PipeEndPointIn, new Rectangle(5, 0, ItemPictures.PipeEndPointIn.Width, ItemPictures.PipeEndPointIn.Height));
        }

        #endregion
        #region PROPERTIES

        /// <summary>
        /// the dockable pipe stations for this item (drawing only)
        /// </summary>
        public PipeDockingStation[] PipeDockingStations
        {
            get { return _Station; }
            set { _Station = value; }
        }

        public List<PipeDockingStation> GetOutputStations(PipeDockingStation InputStation)
        {
            return _Output;
        }


        public void StartInnerFlowOn(PipeDockingStation InputStation)
        {
        }

        public void StopInnterFlowOn(PipeDockingStation InputStation)
        {
        }

        #endregion
    }
}
