/*
 * Displays the fixed activity-sensor picture. The bounds are sized to that picture, so drawing at
 * the local origin fills them exactly.
 */
using System.Drawing;
 
namespace Visualization
{
    public class ActivitySensor : BaseVisualizationElement
    {
        public ActivitySensor() : base()
        {
            Bounds = new RectangleF(Bounds.X, Bounds.Y, ItemPictures.ActivitySensor.Width, ItemPictures.ActivitySensor.Height);
        }

        public override void ElementDrawings(Graphics g)
        {
            g.DrawImage( ItemPictures.ActivitySensor, new Rectangle(0, 0, ItemPictures.ActivitySensor.Width, ItemPictures.ActivitySensor.Height));
        }
    }
}
