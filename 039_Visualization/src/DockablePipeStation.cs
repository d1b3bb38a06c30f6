/*
 * Contract for an element with pipe docking stations: it lists them, reports which outputs an
 * input feeds, and starts or stops flow through itself.
 */
using System.Collections.Generic;

namespace Visualization
{
    public interface DockablePipeStation
    {
        PipeDockingStation[] PipeDockingStations
        {
            get;
            set;
        }

        List<PipeDockingStation> GetOutputStations(PipeDockingStation InputStation);

        void StartInnerFlowOn(PipeDockingStation InputStation);

        void StopInnterFlowOn(PipeDockingStation InputStation);
    }
}
