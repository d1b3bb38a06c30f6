/*
 * A flow sensor that keeps a numeric state under a sensor ID and draws its idle picture at zero or
 * its active picture for any other value.
 */
using System.Drawing;

namespace Visualization
{
    public class FlowSensor : BaseVisualizationElement, SensorData
    {
        private int _nSensorID;
        private float _fState;

        public FlowSensor()
        {
            // The size comes from the idle picture, and both pictures are drawn into a rectangle
            // of that size.
            Bounds = new RectangleF(0, 0, ItemPictures.FlowSensor.Width, ItemPictures.FlowSensor.Height);
            _nSensorID = 0;
            _fState = 0;
        }

        public override void ElementDrawings(Graphics g)
        {
            // Only exactly 0 shows as idle; any other value, negative ones included, shows the
            // active picture.
            if (_fState == 0)
            {
                g.DrawImage(ItemPictures.FlowSensor, new Rectangle(0, 0, ItemPictures.FlowSensor.Width, ItemPictures.FlowSensor.Height));
            }
            else
            {
                g.DrawImage(ItemPictures.FlowSensorActive, new Rectangle(0, 0, ItemPictures.FlowSensor.Width, ItemPictures.FlowSensor.Height));
            }
        }

        #region SensorData Members

        public int SensorID
        {
            get { return _nSensorID; }
            set { _nSensorID = value; }
        }

        public float State
        {
            get { return _fState; }
            // The setter only stores the value; the new picture appears the next time the element
            // is painted.
            set { _fState = value; }
        }

        #endregion
    }
}
