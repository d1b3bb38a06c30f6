using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace SolreZo
{
    /// <summary>
    /// One instrument (configuration file) that a user may use, in the allowed-instruments panel;
    /// a right click asks for its context menu.
    /// </summary>
    public class InstrumentDisplay : Label
    {
        public delegate void OpenContectMenu(object sender, Point Position);

        /// <summary>Raised on a right click, with the position in this control.</summary>
        public event OpenContectMenu OnOpenContectMenu;

        public InstrumentDisplay(string FileName)
        {
            Text = Path.GetFileNameWithoutExtension(FileName);
            BorderStyle = BorderStyle.FixedSingle;
            TextAlign = ContentAlignment.MiddleLeft;
            Size = new Size(200, 24);
        }

        /// <summary>As wide as the add button below it.</summary>
        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            if (Parent != null)
            {
                Width = Parent.Width - 20;
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Right && OnOpenContectMenu != null)
            {
                OnOpenContectMenu(this, e.Location);
            }
        }
    }
}
