using System.Drawing;
using System.Windows.Forms;

namespace ChrCalib.Properties
{
    /// <summary>
    /// The wizard's images. The art is not in the tree: blank placeholders of the sizes the sheets
    /// show them at stand in.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap WizardLogo { get { return new Bitmap(120, 380); } }
        internal static Bitmap Reintegration { get { return new Bitmap(32, 32); } }
        internal static Bitmap Average { get { return new Bitmap(32, 32); } }
        internal static Bitmap Multi { get { return new Bitmap(32, 32); } }
        internal static Bitmap IntegrateWithNewMethod { get { return new Bitmap(32, 32); } }
        internal static Bitmap Recalculation { get { return new Bitmap(32, 32); } }
        internal static Bitmap RecaclulationMethod { get { return new Bitmap(32, 32); } }
        internal static Bitmap Compare { get { return new Bitmap(32, 32); } }
        internal static Bitmap open { get { return new Bitmap(16, 16); } }
        internal static Bitmap OpenASFiles { get { return new Bitmap(16, 16); } }
        internal static Bitmap ArrowUp { get { return new Bitmap(16, 16); } }
        internal static Bitmap ArrowDown { get { return new Bitmap(16, 16); } }
        internal static Bitmap ArrowRight { get { return new Bitmap(16, 16); } }
        internal static Bitmap Delete { get { return new Bitmap(16, 16); } }

        /// <summary>
        /// An image list's pictures (its ImageStream in the missing .resx) are not in the tree: an
        /// empty list gets count blank images of its size, so that its indexes and key names hold.
        /// </summary>
        internal static void FillBlank(ImageList list, int count)
        {
            while (list.Images.Count < count)
                list.Images.Add(new Bitmap(list.ImageSize.Width, list.ImageSize.Height));
        }
    }
}
