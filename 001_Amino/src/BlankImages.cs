using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Resources;

namespace Amino
{
    /// <summary>
    /// Stands in for the missing art behind Images: every image it is asked for is a blank 16 x 16
    /// bitmap.
    /// </summary>
    internal class BlankImages : ResourceManager
    {
        public BlankImages(string BaseName, Assembly assembly) : base(BaseName, assembly)
        {
        }

        public override object GetObject(string name, CultureInfo culture)
        {
            return new Bitmap(16, 16);
        }
    }
}
