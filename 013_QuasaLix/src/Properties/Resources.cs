using System.Drawing;

namespace QuasaLix.Properties
{
    /// <summary>
    /// The dialogs' pictures. The original art is not part of the sources: each is a blank
    /// placeholder of the size the dialogs show.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap Landscape { get { return new Bitmap(32, 32); } }
        internal static Bitmap NormalLayout { get { return new Bitmap(32, 32); } }
        internal static Bitmap NoTextStyle { get { return new Bitmap(48, 32); } }
        internal static Bitmap InternStyle { get { return new Bitmap(48, 32); } }
        internal static Bitmap ExternStyle { get { return new Bitmap(48, 32); } }
    }
}
