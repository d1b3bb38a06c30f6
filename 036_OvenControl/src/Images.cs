using System.Drawing;

namespace OvenControl
{
    /// <summary>
    /// The part's images. The column oven art is not in the tree: a blank placeholder stands in.
    /// </summary>
    internal static class Images
    {
        internal static Bitmap ColumnOvenButton { get { return new Bitmap(24, 24); } }
    }
}
