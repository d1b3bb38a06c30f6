/*
 * Holds the state of one drawable item: an image, caption text, layout rectangle, hover and
 * selection flags, and a caller-supplied tag object. Properties expose each field for reading and
 * writing, and the constructor starts both flags as false.
 */
using System.Drawing;
using System.Windows.Forms;

namespace JalmeLin
{
    public class RecentExplorerItem
    {
        Image _Image;
        Rectangle _Bounds;
        string _Text;
        bool _bMouseOver;
        bool _bSelected;
        /// <summary>
        /// Stored as given and exposed as a public field; nothing in this class reads it.
        /// </summary>
        public object _Tag;

        public RecentExplorerItem(Image i, string Text, Rectangle bounds, object Tag)
        {
            this._Image = i;
            this._Bounds = bounds;
            this._Text = Text;
            _bMouseOver = false;
            _bSelected = false;
            this._Tag = Tag;
        }
        public Rectangle Bounds { get { return _Bounds; } set { _Bounds = value; } }
        public Image Picture { get { return _Image; } set { _Image = value; } }
        public string Text { get { return _Text; } set { _Text = value; } }
        public bool MouseOver { get { return _bMouseOver; } set { _bMouseOver = value; } }
        public bool Selected { get { return _bSelected; } set { _bSelected = value; } }
    }
}
