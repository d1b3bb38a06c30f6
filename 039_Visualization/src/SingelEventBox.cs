namespace Visualization
{
    /// <summary>
    /// Event box data. Unlike SensorData, the state here is a bool. SetValue sets EventID and State
    /// together.
    /// </summary>
    public interface SingelEventBoxData
    {
        /// <summary>
        /// the EventID what will be described
        /// </summary>
        int EventID { get;set; }

        /// <summary>
        /// the State of the EventID
        /// </summary>
        bool State { get; set; }

        /// <summary>
        /// set the event id and the state
        /// </summary>
        /// <param name="EventID">the EventID what will be described</param>
        /// <param name="bState">the State of the EventID</param>
        void SetValue(int EventID, bool bState);
    }

    /// <summary>
    /// Both events use the EventValve.EventChange delegate, so one handler signature serves both
    /// data changes and user requests.
    /// </summary>
    public interface SingelEventBoxHandler : SingelEventBoxData
    {
        /// <summary>
        /// this event is fired if the event data is change
        /// </summary>
        event EventValve.EventChange OnEventChanged;

        /// <summary>
        /// this event send a new event to the server if the user
        /// ask a change 
        /// </summary>
        event EventValve.EventChange OnChangeHardware;
    }
}
