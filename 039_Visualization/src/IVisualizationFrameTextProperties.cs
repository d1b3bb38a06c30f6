/*
 * Text styling for a frame item: font, fill brush and outline pen, with separate rotation floats
 * for the font fill and the outline's fill.
 */
using System.Drawing;

namespace Visualization
{
    public interface IVisualizationFrameTextProperties
    {
        Brush FontFill
        {
            get;
            set;
        }
        float FontFillRotation
        {
            get;
            set;
        }

        Font TextFont
        {
            get;
            set;
        }

        Pen OutlinePen
        {
            get;
            set;
        }

        float OutlinePenFillRotation
        {
            get;
            set;
        }
    }
}
