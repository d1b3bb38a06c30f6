/*
 * Names the two horizontal directions flow can take.
 */
namespace Visualization
{
    public enum FlowDirection
    {
        LeftToRight,
        RightToLeft
    }
}
