using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace JalmeLin
{
    /// <summary>
    /// An image button with a normal and a hover image and a tool tip from the navigator's strings.
    /// </summary>
    public class TwoStateButton : UserControl
    {
        protected ResourceManager _rm = new ResourceManager("JalmeLin.Strings.Strings", typeof(TwoStateButton).Assembly);

        private Image _Normal;
        private Image _Hover;
        private bool _bHover;
        private ToolTip _ToolTip;

        public TwoStateButton(Image normal, Image hover, string toolTipKey)
        {
            _Normal = normal;
            _Hover = hover;
            _ToolTip = new ToolTip();
            _ToolTip.SetToolTip(this, _rm.GetString(toolTipKey));
        }

        protected override void OnMouseEnter(System.EventArgs e)
        {
            _bHover = true;
            Invalidate();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(System.EventArgs e)
        {
            _bHover = false;
            Invalidate();
            base.OnMouseLeave(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Image i = _bHover ? _Hover : _Normal;
            if (i != null)
                e.Graphics.DrawImage(i, ClientRectangle);
            base.OnPaint(e);
        }
    }
}
