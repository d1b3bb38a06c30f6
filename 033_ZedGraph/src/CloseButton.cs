using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZedGraph {
    /// <summary>
    /// The small "x" button in the corner of the CostumToolTip; a click on it closes the tooltip.
    /// </summary>
    public class CloseButton : Control {
        private bool _bMouseOver;

        public CloseButton() {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer, true);
            BackColor = Color.Transparent;
            Size = new Size(14, 14);
            Cursor = Cursors.Hand;
        }

        protected override void OnMouseEnter(EventArgs e) {
            _bMouseOver = true;
            Invalidate();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e) {
            _bMouseOver = false;
            Invalidate();
            base.OnMouseLeave(e);
        }

        protected override void OnPaint(PaintEventArgs e) {
            Rectangle r = new Rectangle(0, 0, Width - 1, Height - 1);
            if (_bMouseOver)
                e.Graphics.FillRectangle(Brushes.Wheat, r);
            e.Graphics.DrawRectangle(Pens.Black, r);
            e.Graphics.DrawLine(Pens.Black, 3, 3, Width - 4, Height - 4);
            e.Graphics.DrawLine(Pens.Black, Width - 4, 3, 3, Height - 4);
            base.OnPaint(e);
        }
    }
}
