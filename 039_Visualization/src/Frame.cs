using System;
using System.Collections.Generic;

using System.Drawing;

namespace Visualization
{
    /// <summary>
    /// A frame contains several items in rendering order, each with
    /// an associated condition for drawing it.
    /// Additional informations to the frame itself may stored in the tag.
    /// </summary>
    public class Frame
    {
        protected List<BaseFrameItem> _Items;
        public Object Tag;


        public Frame()
        {
            _Items = new List<BaseFrameItem>();
        }

        /// <summary>
        /// Items are drawn in list order, so later items paint over earlier ones. Items whose
        /// conditions do not all hold are skipped.
        /// </summary>
        public void Draw(Graphics g)
        {
            foreach (BaseFrameItem Item in Items)
            {
                if (Item.DrawCondition.ConjunctionResult())
                {
                    Item.Draw(g);
                }
            }
		}


		/// <summary>
		/// Draws all items regardless of their conditions
		/// </summary>
		public void DrawAllways(Graphics g)
		{
			foreach (BaseFrameItem Item in Items)
			{
				Item.Draw(g);
			}
			
		}


        /// <summary>
        /// Setting this replaces the list that Draw and DrawAllways walk.
        /// </summary>
        public List<BaseFrameItem> Items
        {
            get { return _Items; }
            set { _Items = value; }
        }
    }
}
