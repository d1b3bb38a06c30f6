/*
 * Declares red, green and blue float components as readable and writable properties.
 */
namespace Visualization
{
    public interface ColorOverlay
    {
        float R
        {
            get;
            set;
        }

        float G
        {
            get;
            set;
        }

        float B
        {
            get;
            set;
        }
    }
}
