using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Visualization;

namespace VisualizationEditor
{
    /// <summary>
    /// Tool that places a new element: it follows the mouse, centred on it, and a left click puts
    /// it into the layout.
    /// </summary>
    public class ElementAdder : BaseAction
    {
        private BaseVisualizationElement _Element;
        private bool _bInside;

        public ElementAdder(ref List<BaseVisualizationElement> Data, UserControl c, BaseVisualizationElement Element)
            : base(ref Data, c)
        {
            _Element = Element;
            _ConnectedControl.Cursor = Cursors.Cross;
        }

        public override void DrawAction(Graphics g)
        {
            if (_bInside)
                _Element.Draw(g);
        }

        public override void OnMouseMove(object sender, MouseEventArgs e, MouseEventArgs Original)
        {
            _bInside = true;
            _Element.Location = new PointF(e.X - _Element.Size.Width / 2, e.Y - _Element.Size.Height / 2);
            Invalidate();
        }

        public override void OnMouseDown(object sender, MouseEventArgs e, MouseEventArgs Original)
        {
            if (e.Button != MouseButtons.Left)
                return;
            OnMouseMove(sender, e, Original);
            _VisualData.Add(_Element);
            FireActionFinishedEvent();
        }

        public override void EndAction()
        {
            _ConnectedControl.Cursor = Cursors.Arrow;
        }
    }
}
