using System.Drawing;
using System.Windows.Forms;

namespace VisualizationEditor
{
    /// <summary>
    /// A button drawn by its owner control: the owner calls Draw in its paint; the button follows
    /// the owner's mouse itself, shows the hover image under the mouse and raises OnClick when
    /// the left button is released over it.
    /// </summary>
    public class SimpleButton
    {
        public delegate void Click(SimpleButton Sender);
        public event Click OnClick;

        private Image _Image;
        private Image _HoverImage;
        private Control _Owner;
        private Rectangle _Bounds;
        private bool _bHover;

        public SimpleButton(Image Image, Image HoverImage, Control Owner)
        {
            _Image = Image;
            _HoverImage = HoverImage;
            _Owner = Owner;
            _Owner.MouseMove += new MouseEventHandler(OnOwnerMouseMove);
            _Owner.MouseUp += new MouseEventHandler(OnOwnerMouseUp);
        }

        public Rectangle Bounds
        {
            get { return _Bounds; }
            set { _Bounds = value; }
        }

        private void OnOwnerMouseMove(object sender, MouseEventArgs e)
        {
            bool bHover = _Bounds.Contains(e.Location);
            if (bHover != _bHover)
            {
                _bHover = bHover;
                _Owner.Invalidate(_Bounds);
            }
        }

        private void OnOwnerMouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && _Bounds.Contains(e.Location) && OnClick != null)
                OnClick(this);
        }

        public void Draw(Graphics g)
        {
            g.DrawImage(_bHover ? _HoverImage : _Image, _Bounds);
            g.DrawRectangle(_bHover ? Pens.White : Pens.Gray, _Bounds.X, _Bounds.Y, _Bounds.Width - 1, _Bounds.Height - 1);
        }
    }
}
