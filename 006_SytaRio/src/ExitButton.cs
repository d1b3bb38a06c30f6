using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SytaRio
{
    /// <summary>
    /// The small round close button in the corner of every property panel; the panel hides itself
    /// on its Click.
    /// </summary>
    public class ExitButton : Control
    {
        private bool _bHover;

        public ExitButton()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            Size = new Size(20, 20);
            Cursor = Cursors.Hand;
        }

        protected override void OnMouseEnter(EventArgs e) { _bHover = true; Invalidate(); base.OnMouseEnter(e); }
        protected override void OnMouseLeave(EventArgs e) { _bHover = false; Invalidate(); base.OnMouseLeave(e); }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.HighQuality;
            Rectangle r = new Rectangle(1, 1, Width - 3, Height - 3);
            using (Brush b = new SolidBrush(_bHover ? Color.IndianRed : Color.FromArgb(39, 126, 158)))
                g.FillEllipse(b, r);
            using (Pen p = new Pen(Color.White, 2))
            {
                g.DrawEllipse(p, r);
                int d = Width / 3;
                g.DrawLine(p, d, d, Width - d - 1, Height - d - 1);
                g.DrawLine(p, Width - d - 1, d, d, Height - d - 1);
            }
        }
    }
}
