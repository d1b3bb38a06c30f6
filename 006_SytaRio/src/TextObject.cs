/*
 * Draws a text label in a fixed 8-point font, rotated about its top-left location.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Drawing2D;

namespace SytaRio
{
    public class TextObject : Drawable
    {
        private Point _Location =new Point();
        private String _Text ="";
        private float _fAngel = 0;
        private Font _Font;
        public TextObject(String Text,Point p,float Angel)
        {
            _Location = p;
            _Text = Text;
            _fAngel = Angel;
            _Font = new Font("Microsoft Sans Serif", 8);
        }

        #region Drawable 成员

        public void Draw(System.Drawing.Graphics g)
        {
            // This hint stays set on g after drawing.
            g.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
            Matrix old = g.Transform;
            Matrix m = new Matrix();
            m.Translate(_Location.X, _Location.Y);
            // The rotation is in degrees about the translated origin, which is the label's
            // top-left corner.
            m.Rotate(_fAngel);
            // The new matrix replaces the current transform instead of adding to it, so any
            // scaling or offset already on g is ignored while drawing; the old transform is
            // restored afterwards.
            g.Transform = m;
            g.DrawString(_Text, _Font, Brushes.Black, 0, 0);
            g.Transform = old;
        }

        #endregion
    }
}
