/*
 * Receives position and size changes as deltas, not absolute values.
 */
namespace QuasaLix
{
    public interface PositionSizeEventListener
    {
        void OnReLocating(float fDeltaX, float fDeltaY);
        void OnReSize(float fDeltaW, float fDeltaH);
    }
}
