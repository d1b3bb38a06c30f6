/*
 * A text frame item that also carries a dock value, starts with DockableValue.None and exposes its
 * text through the base SetText method.
 */
using System;

namespace Visualization
{
    public class DockableTextFrameItem : TextFrameItem, IVisualizationDockableValue
    {
        private DockableValue _DockValue;

        public DockableTextFrameItem()
        {
            // A new item starts undocked until a caller assigns a dock value.
            _DockValue = DockableValue.None;
        }

        #region IVisualizationDockableValue Members

        public DockableValue DockValue
        {
            get { return _DockValue; }
            set { _DockValue = value; }
        }

        #endregion


        /// <summary>
        /// Writes go through SetText, so any work the base class does on a text change is kept;
        /// reads return the stored field directly.
        /// </summary>
        public String Text
        {
            get { return _Text; }
            set { SetText(value); }
        }

    }
}
