using System;

namespace Visualization
{
    
    /// <summary>
    /// The Delegate for OnPumpFlowChanged and OnPumpPressureChanged
    /// </summary>
    /// <param name="nPumpID">the pump ID of the pump</param>
    /// <param name="value">the new value of the pump</param>
    public delegate void PumpValueChanged(int nPumpID, float value);


    /// <summary>
    /// forwarded properties for PumpValueOfDataSource
    /// for data handling
    /// </summary>
    public interface PumpValueDataHandler
    {
        /// <summary>
        /// Is the running state of the pump
        /// </summary>
        bool Running { get; set; }

        /// <summary>
        /// the value of the flow
        /// </summary>
        float Flow { get; set; }

        /// <summary>
        /// the value of the pressure
        /// </summary>
        float Pressure { get; set; }

        /// <summary>
        /// the runtime of the pump
        /// </summary>
        float Runtime { get; set; }

        /// <summary>
        /// the ID of the pump
        /// </summary>
        int PumpID { get; set; }

        /// <summary>
        /// Sets all pump values in one call. The arguments map in order to PumpID, Flow, Pressure,
        /// Runtime and Running.
        /// </summary>
        void SetValue(int nPumpID, float fFlow, float fPressure, float fRuntime, bool bRunning);
    }

    /// <summary>
    /// the interface for a Pump control
    /// </summary>
    public interface PumpValueHandler : PumpValueDataHandler
    {
        /// <summary>
        /// event is fired over the Pump if the pump state change
        /// </summary>
        event Pump.PumpStatusChanged OnPumpStatusChanged;

        /// <summary>
        /// the input pipe docking stations
        /// </summary>
        System.Collections.Generic.List<PipeDockingStation> PumpInputStations { get; set; }
        
        /// <summary>
        /// the output pipe docking stations
        /// </summary>
        System.Collections.Generic.List<PipeDockingStation> PumpOutputStations { get; set; }
    }

    /// <summary>
    /// Separate from PumpValueHandler, so a type can raise user edits to flow and pressure without
    /// implementing the pump data members. Both events carry the pump ID and the new value.
    /// </summary>
    public interface PumpUserEventHandler
    {
        /// <summary>
        /// this event fire if the user changed the flow
        /// </summary>
        event PumpValueChanged OnPumpFlowChanged;
        /// <summary>
        /// this event fire if the use changed the pressure
        /// </summary>
        event PumpValueChanged OnPumpPressureChanged;
    }
}
