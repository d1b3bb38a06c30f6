/*
 * Minimal contract for anything that paints itself onto a supplied Graphics.
 */
using System.Drawing;

namespace SytaRio
{
    public interface Drawable
    {
        void Draw(Graphics g);
    }
}
