using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace BraleTor.Properties
{
    /// <summary>
    /// The editor's pictures (toolbox, menu and context-menu icons, the group marker and the
    /// layout-point grip). The art is not here: each is a blank (transparent) placeholder of its
    /// size, made once in code and shared.
    /// </summary>
    internal static class Resources
    {
        private static readonly Dictionary<string, Bitmap> _Pictures = new Dictionary<string, Bitmap>();

        private static Bitmap Picture(int nWidth, int nHeight, [CallerMemberName] string Name = null)
        {
            lock (_Pictures)
            {
                Bitmap b;
                if (!_Pictures.TryGetValue(Name, out b))
                    _Pictures[Name] = b = new Bitmap(nWidth, nHeight);
                return b;
            }
        }

        internal static Bitmap Label { get { return Picture(16, 16); } }
        internal static Bitmap Group { get { return Picture(16, 16); } }
        internal static Bitmap Grid { get { return Picture(16, 16); } }
        internal static Bitmap Image { get { return Picture(16, 16); } }
        internal static Bitmap DAD { get { return Picture(16, 16); } }
        internal static Bitmap Exclamination { get { return Picture(16, 16); } }
        internal static Bitmap LayoutGrap { get { return Picture(9, 9); } }
        internal static Bitmap Propertie { get { return Picture(16, 16); } }
        internal static Bitmap Delete { get { return Picture(16, 16); } }
        internal static Bitmap Size { get { return Picture(16, 16); } }
        internal static Bitmap Alignment { get { return Picture(16, 16); } }
        internal static Bitmap AutoLayout { get { return Picture(16, 16); } }
        internal static Bitmap Generic_Document { get { return Picture(16, 16); } }
        internal static Bitmap Folder_Open { get { return Picture(16, 16); } }
        internal static Bitmap FloppyDisk { get { return Picture(16, 16); } }
        internal static Bitmap Printer { get { return Picture(16, 16); } }
        internal static Bitmap search { get { return Picture(16, 16); } }
    }
}
