/*
 * Four float values A to D; CustomElement stores them as solvent shares shown with a percent sign.
 */
using System.Drawing.Drawing2D;

namespace Visualization
{
    public interface GradientValueHandler
    {
        float A
        {
            get;
            set;
        }
        float B
        {
            get;
            set;
        }
        float C
        {
            get;
            set;
        }
        float D
        {
            get;
            set;
        }
    }
}
