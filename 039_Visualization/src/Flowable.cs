/*
 * Lets an element be told to start or stop its flow.
 */
namespace Visualization
{
    public interface Flowable
    {
        void StartFlow();

        void StopFlow();
    }
}
