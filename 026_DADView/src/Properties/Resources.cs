using System.Drawing;

namespace DADView.Properties
{
    /// <summary>
    /// The part's images. The light rotation art is not in the tree: blank placeholders of its
    /// size stand in (the dial turns about (33.5, 49.5) with a 50 pixel radius).
    /// </summary>
    internal static class Resources
    {
        static readonly Bitmap _LightRotation = new Bitmap(68, 100);
        static readonly Bitmap _LightRotationHover = new Bitmap(38, 12);

        internal static Bitmap LightRotation { get { return _LightRotation; } }
        internal static Bitmap LightRotationHover { get { return _LightRotationHover; } }
    }
}
