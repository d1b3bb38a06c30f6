namespace Visualization
{
    public interface SensorData
    {
        /// <summary>
        /// the SensorID what will be described
        /// </summary>
        int SensorID { get; set; }

        /// <summary>
        /// The sensor state is a float, not an on/off flag.
        /// </summary>
        float State { get; set; }
    }
}
