namespace Visualization
{
    /// <summary>
    /// Contract for a bottle level display. SetValue sets BottleID and FillLevel together in one
    /// call.
    /// </summary>
    public interface LevelMeterBottle
    {
        /// <summary>
        /// the BottleID what will be described
        /// </summary>
        int BottleID { get; set; }

        /// <summary>
        /// the FillLevel of the bottle
        /// </summary>
        int FillLevel { get; set; }

        /// <summary>
        /// Set the Data for the LevelMeterBottle
        /// </summary>
        /// <param name="BottleID">the BottleID</param>
        /// <param name="FillLevel">the new FillLevel</param>
        void SetValue(int BottleID, int FillLevel);
    }
}
