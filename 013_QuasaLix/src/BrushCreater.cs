/*
 * Contract for objects whose fill brush can be read and replaced.
 */
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;

namespace QuasaLix
{
    public interface BrushCreater
    {
        Brush GetBrush();
        void SetBrush(Brush b);
    }
}
