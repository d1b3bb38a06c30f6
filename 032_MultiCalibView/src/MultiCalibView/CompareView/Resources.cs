using System.Drawing;

namespace MultiCalibView.CompareView
{
    /// <summary>
    /// The CompareModule button images. The art is not in the tree: each is a blank 32 x 32
    /// placeholder.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap AddChrom { get { return new Bitmap(32, 32); } }
        internal static Bitmap Reset { get { return new Bitmap(32, 32); } }
        internal static Bitmap Offset { get { return new Bitmap(32, 32); } }
        internal static Bitmap Colors { get { return new Bitmap(32, 32); } }
        internal static Bitmap Print { get { return new Bitmap(32, 32); } }
        internal static Bitmap Scaling { get { return new Bitmap(32, 32); } }
        internal static Bitmap InsertMe { get { return new Bitmap(32, 32); } }
    }
}
