using System.Drawing;

namespace SolreZo.Properties
{
    /// <summary>
    /// The program's images. The art is missing: each is a blank placeholder of its size.
    /// </summary>
    internal static class Resources
    {
        /// <summary>Background of the user data panel.</summary>
        internal static Bitmap SolreZoLogo { get { return new Bitmap(128, 128); } }

        /// <summary>The logged-in user in the status bar.</summary>
        internal static Bitmap user { get { return new Bitmap(16, 16); } }

        internal static Bitmap NewUser { get { return new Bitmap(24, 24); } }

        internal static Bitmap DeleteUser { get { return new Bitmap(24, 24); } }
    }
}
