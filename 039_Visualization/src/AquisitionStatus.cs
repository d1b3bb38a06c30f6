/*
 * Exposes one flag for whether acquisition is running; draw conditions read it.
 */
namespace Visualization
{
    public interface AquisitionStatus
    {
        bool AcuisitionRunning
        {
            get;
            set;
        }
    }
}
