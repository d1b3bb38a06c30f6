namespace Visualization
{
    /// <summary>
    /// a object whatdf will be rotatet and that has a
    /// limited rotation.
    /// for example a valve that can flipped 90° left and 90° right
    ///	and have a rotation for aikido hhandles at 0° and 90°
    /// </summary>
    public interface Rotateable
    {
        /// <summary>
        /// give back a collection of possible rotations for the control
        /// </summary>
        System.Collections.Generic.List<float> AvailableRotations { get; }

        /// <summary>
        /// the current rotation of the control
        /// </summary>
        float Ratation { get; set; }
    }
}
