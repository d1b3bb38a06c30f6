using System.Windows.Forms;
using System.Drawing.Drawing2D;

using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;

namespace DADView
{
    /// <summary>
    /// Selects which bottom corner holds the axis origin. With ButtonRight, X is measured leftward
    /// from DataRect.Right and the Y ticks move to the right edge.
    /// </summary>
    public enum CoordBeginning
    {
        ButtonLeft,
        ButtonRight,
    }


}
