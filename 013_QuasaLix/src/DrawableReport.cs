using System.Drawing;
using System.Drawing.Printing;

namespace QuasaLix
{
    /// <summary>
    /// Items that draw themselves onto a Graphics at a given scale.
    /// </summary>
    public interface DrawableReport
    {
        /// <summary>
        /// Drawing the Report on Screen
        /// </summary>
        /// <param name="g">
        /// Graphics for Drawing
        /// </param>
        void Draw(Graphics g, float fScaling, float fPaperScreenScaling);

    }
}
