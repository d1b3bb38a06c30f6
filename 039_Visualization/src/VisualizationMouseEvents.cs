using System.Drawing;
using System.Windows.Forms;

namespace Visualization
{
    /// <summary>
    /// Mouse input handed to a visualization element. Locations are PointF, so they may be
    /// fractional. OnMouseMove also carries the button, so a drag can be told apart from a hover.
    /// OnMouseEnter and OnMouseLeave carry no data.
    /// </summary>
    public interface VisualizationMouseEvents
    {
        /// <summary>
        /// called if the mouse is pressed
        /// </summary>
        /// <param name="Location">the location of the mous</param>
        /// <param name="Button">the button the user pressed</param>
        void OnMouseDown(PointF Location, MouseButtons Button);
        /// <summary>
        /// called if the mouse released
        /// </summary>
        /// <param name="Location">the location of the mouse</param>
        /// <param name="Button">the button the user released</param>
        void OnMouseUp(PointF Location, MouseButtons Button);
        /// <summary>
        /// called if the mouse is moved over the control
        /// </summary>
        /// <param name="Location">the location of the mouse</param>
        /// <param name="Button">the button the user press</param>
        void OnMouseMove(PointF Location, MouseButtons Button);
        /// <summary>
        /// called if the mouse enter the visualization object
        /// </summary>
        void OnMouseEnter();
        /// <summary>
        /// called if the mouse leave the visualization object
        /// </summary>
        void OnMouseLeave();
    }
}
