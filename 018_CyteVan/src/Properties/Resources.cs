using System.Drawing;

namespace CyteVan.Properties
{
    /// <summary>
    /// The part's images. The driver picture art is not in the tree: a blank placeholder stands in.
    /// </summary>
    internal static class Resources
    {
        internal static Image NoDADPicture { get { return new Bitmap(38, 38); } }
    }
}
