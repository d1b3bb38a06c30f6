namespace Visualization
{
    /// <summary>
    /// a object whatdf will be scaled and that has a
    /// limited length.
    /// for example a valve return 0.5 for two possible results 
    /// </summary>
    public interface Scalable
    {
        /// <summary>
        /// the current scaling of the control
        /// </summary>
        float Scaling { get; set; }
        /// <summary>
        /// give back how many scaling, relative to the counter window, the control
        /// is maximal allowed
        /// </summary>
        float Max { get; }
        /// <summary>
        /// give back how many scaling, relative to the counter window, the control
        /// is minimal allowed
        /// </summary>
        float Min { get; }
    }
}
