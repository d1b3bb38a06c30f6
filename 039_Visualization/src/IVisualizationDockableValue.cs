/*
 * Binds a text item to a DockableValue key so UpdateTextDockTextitem can set its Text.
 */
namespace Visualization
{
    public enum DockableValue 
    {
        None=0,
        SolvA,
        SolvB,
        SolvC,
        SolvD,
        /// <summary>
        /// Bases from 1000 up leave room to add a device ID, so PumpFlow + 3 is 1003.
        /// </summary>
        PumpFlow=1000,
        PumpPressure=2000,
        PumpRuntime=3000,
        ChannelInput=4000,
        AutosamplerVial=5000,
        AutosamplerInjection=6000,
        CostumValues=20000
    }

    public interface IVisualizationDockableValue
    {
        DockableValue DockValue
        {
            get;
            set;
        }

        string Text
        {
            get;
            set;
        }
    }
}
