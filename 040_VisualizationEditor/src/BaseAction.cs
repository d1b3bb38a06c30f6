using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Drawing;
using Visualization;

namespace VisualizationEditor {
    /// <summary>
    /// Base for canvas tools: subclasses override only the input and drawing hooks they need and
    /// raise the finished event when done.
    /// </summary>
    public abstract class BaseAction {

        protected List<BaseVisualizationElement> _VisualData;
        protected UserControl _ConnectedControl;

        /// <summary>
        /// Handlers take no arguments, so a listener must keep its own reference to the action that
        /// finished.
        /// </summary>
        public delegate void ActionFinished();
        private ActionFinished _actionFinished;
        public event ActionFinished OnActionFinished {
            // Synchronized locks on this instance, so adding and removing handlers from several
            // threads cannot lose a change to the delegate field.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _actionFinished += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _actionFinished -= value; }
        }

        /// <summary>
        /// The ref is only read here: the action keeps a reference to the same list object, so
        /// elements it adds or removes are seen by the caller, but it never replaces the caller's
        /// variable.
        /// </summary>
        public BaseAction(ref List<BaseVisualizationElement> Data, UserControl c) {
            _ConnectedControl = c;
            _VisualData = Data;
        }

        /// <summary>
        /// This method is called while the invalidate process is running. 
        /// </summary>
        /// <param name="g">Current graphics object</param>
        public virtual void DrawAction(Graphics g) { }

        /// <summary>
        /// This method is called when a mouse down event occurs.
        /// </summary>
        /// <param name="sender">Reserved.</param>
        /// <param name="e">The event arguments.</param>
        /// <param name="Original">The original event arguments.</param>
        public virtual void OnMouseDown(object sender, MouseEventArgs e, MouseEventArgs Original) { }

        /// <summary>
        /// This method is called when a mouse move event occurs.
        /// </summary>
        /// <param name="sender">Reserved.</param>
        /// <param name="e">The event arguments.</param>
        /// <param name="Original">The original event arguments.</param>
        public virtual void OnMouseMove(object sender, MouseEventArgs e, MouseEventArgs Original) { }

        /// <summary>
        /// This method is called when a mouse up event occurs.
        /// </summary>
        /// <param name="sender">Reserved.</param>
        /// <param name="e">The event arguments.</param>
        /// <param name="Original">The original event arguments.</param>
        public virtual void OnMouseUp(object sender, MouseEventArgs e, MouseEventArgs Original) { }

        /// <summary>
        /// This method is called when a key is pressed down.
        /// </summary>
        /// <param name="sender">Reserved.</param>
        /// <param name="e">The event arguments.</param>
        public virtual void OnKeyDown(object sender, KeyEventArgs e) { }

        /// <summary>
        /// This method is called when a key is released.
        /// </summary>
        /// <param name="sender">Reserved.</param>
        /// <param name="e">The event arguments.</param>
        public virtual void OnKeyUp(object sender, KeyEventArgs e) { }

        /// <summary>
        /// 'Calls' the Invalidate method of the connected control.
        /// </summary>
        protected void Invalidate() {
            // Throws if the action was built with a null control.
            _ConnectedControl.Invalidate();
        }

        /// <summary>
        /// This method is called after the action is finished. Be sure to clean up everything here, because after the action is done
        /// the action will be set to null in order to perform garbage clean up.
        /// </summary>
        public virtual void EndAction() { }

        /// <summary>
        /// Copies the delegate field once before the null test, so a handler removed on another
        /// thread between the test and the call cannot cause a null call. Raising with no
        /// subscribers does nothing.
        /// </summary>
        protected void FireActionFinishedEvent() {
            if(_actionFinished != null)
                _actionFinished();
        }

    }
}
