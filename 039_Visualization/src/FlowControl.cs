/*
 * Declares an event, with no arguments, raised when the flow path changes.
 */
namespace Visualization
{
    public delegate void FlowWayChanged();

    public interface FlowControl
    {
        event FlowWayChanged OnFlowWayChanged;
    }
}
