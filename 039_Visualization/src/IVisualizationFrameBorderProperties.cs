/*
 * Border pen and background brush for a frame item, each paired with its own rotation value as a
 * float.
 */
using System.Drawing;

namespace Visualization
{
    public interface IVisualizationFrameBorderProperties
    {
        Pen BorderPen
        {
            get;
            set;
        }
        Brush Background
        {
            get;
            set;
        }
        float BorderRotatation
        {
            get;
            set;
        }
        float BackgroundRotation
        {
            get;
            set;
        }
    }
}
