/*
 * A text frame item that makes its text editable through the editable text interface, reading the
 * base field and writing through SetText.
 */
using System;

namespace Visualization
{
    public class EditableTextFrameItem : TextFrameItem, IVisualizationEditableTextPropertie
    {
        public EditableTextFrameItem()
        {

        }


        #region IVisualizationEditableTextPropertie Members

        /// <summary>
        /// The setter uses SetText instead of assigning _Text, so the base class handles every text
        /// change.
        /// </summary>
        public String Text
        {
            get {  return _Text; }
            set { SetText(value); }
        }
        #endregion
    }
}
