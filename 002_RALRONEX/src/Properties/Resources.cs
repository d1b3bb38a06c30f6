using System.Drawing;

namespace RALRONEX.Properties
{
    /// <summary>
    /// The part's images. The art is not in the tree: blank placeholders of the sizes the callers draw stand in.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap DefaultInstrumentImage { get { return new Bitmap(150, 150); } }

        internal static Bitmap NoPreviewAvailable { get { return new Bitmap(150, 150); } }

        internal static Bitmap SampleInfo16 { get { return new Bitmap(16, 16); } }
    }
}
