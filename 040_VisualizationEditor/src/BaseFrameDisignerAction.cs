using System.Drawing;
using System.Windows.Forms;
using Visualization;

namespace VisualizationEditor
{
    /// <summary>
    /// Base for the tools of the custom element designer. The mouse handlers return true when
    /// they used the event, so the designer does not pass it on to its other tool.
    /// </summary>
    public abstract class BaseFrameDisignerAction
    {
        protected Frame _Frame;
        protected CostumItemEditorDisigner _ConnectedControl;

        public event BaseAction.ActionFinished OnActionFinished;

        public BaseFrameDisignerAction(Frame f, CostumItemEditorDisigner Owner)
        {
            _Frame = f;
            _ConnectedControl = Owner;
        }

        public virtual void DrawAction(Graphics g) { }

        public virtual bool OnMouseDown(object sender, MouseEventArgs e) { return false; }

        public virtual bool OnMouseUp(object sender, MouseEventArgs e) { return false; }

        public virtual bool OnMouseMove(object sender, MouseEventArgs e) { return false; }

        public virtual bool OnKeyDown(KeyEventArgs e) { return false; }

        public virtual bool OnKeyUp(KeyEventArgs e) { return false; }

        /// <summary>
        /// Called by the designer when it leaves this tool.
        /// </summary>
        public virtual void ActionFinished() { }

        protected void FireFinishAction()
        {
            if (OnActionFinished != null)
                OnActionFinished();
        }
    }
}
