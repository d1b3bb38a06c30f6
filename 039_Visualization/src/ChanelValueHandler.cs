/*
 * Holds one channel's number and input value; SetValue sets both together.
 */
namespace Visualization
{
    public interface ChanelValueHandler
    {
        int Channel
        {
            get;
            set;
        }

        float Input
        {
            get;
            set;
        }

        void SetValue(int nChannel, float Input);
    }
}
