using System.Drawing;
using System.Windows.Forms;

namespace nChromConfig.Properties
{
    /// <summary>
    /// The configurator's images. The art is not in the tree: blank placeholders of the buttons' sizes stand in.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap DefaultInstrumentImage { get { return new Bitmap(84, 84); } }
        internal static Bitmap Directory { get { return new Bitmap(16, 16); } }
        internal static Bitmap Docu2 { get { return new Bitmap(32, 32); } }
        internal static Bitmap Minus { get { return new Bitmap(16, 16); } }
        internal static Bitmap Plus { get { return new Bitmap(16, 16); } }
        internal static Bitmap OpenBackground { get { return new Bitmap(16, 16); } }
        internal static Bitmap RS { get { return new Bitmap(32, 32); } }
        internal static Bitmap quest { get { return new Bitmap(32, 32); } }
        internal static Bitmap x { get { return new Bitmap(16, 16); } }

        /// <summary>
        /// The image lists' pictures (their ImageStream in the missing .resx) are not in the tree: an
        /// empty list gets count blank images of its size, so that the lists' indexes and key names hold.
        /// </summary>
        internal static void FillBlank(ImageList list, int count)
        {
            while (list.Images.Count < count)
                list.Images.Add(new Bitmap(list.ImageSize.Width, list.ImageSize.Height));
        }
    }
}
