namespace Visualization
{
    /// <summary>
    /// Valve data. Position is an int, so only whole-numbered positions can be held. SetValue sets
    /// ValveID and Position together.
    /// </summary>
    public interface ValveData
    {
        /// <summary>
        /// the ValveID what will be described
        /// </summary>
        int ValveID { get; set; }

        /// <summary>
        /// the Position of the ValveID
        /// </summary>
        int Position { get; set; }

        /// <summary>
        /// set the valve id and the position of 
        /// </summary>
        /// <param name="ID">the ValveID what will be described</param>
        /// <param name="Pos">the Position of the ValveID</param>
        void SetValue(int ID, int Pos);
    }

    /// <summary>
    /// Both events share Valve.PositionChange. One is raised before a position change and the other
    /// after it.
    /// </summary>
    public interface ValveValueHandler : ValveData
    {
        /// <summary>
        /// this event is fired if the event changing the position
        /// </summary>
        event Valve.PositionChange OnPositionGoingToChange;
        /// <summary>
        /// this event is fired if the event is change the position
        /// </summary>
        event Valve.PositionChange OnPositionChanged;
    }
}
