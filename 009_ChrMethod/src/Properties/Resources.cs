using System.Drawing;
using System.Windows.Forms;

namespace ChrMethod.Properties
{
    /// <summary>
    /// The editor's images. The art is not in the tree: blank placeholders of the sizes the callers
    /// draw stand in.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap Average { get { return new Bitmap(16, 16); } }
        internal static Bitmap CFDCalibInput { get { return new Bitmap(32, 32); } }
        internal static Bitmap ChromStarLogo { get { return new Bitmap(400, 160); } }
        internal static Bitmap Comment16 { get { return new Bitmap(16, 16); } }
        internal static Bitmap FileErr { get { return new Bitmap(16, 16); } }
        internal static Bitmap FileOK { get { return new Bitmap(16, 16); } }
        internal static Bitmap Folder_Open { get { return new Bitmap(16, 16); } }
        internal static Bitmap Generic_Document { get { return new Bitmap(16, 16); } }
        internal static Bitmap MethodProtokoll { get { return new Bitmap(24, 24); } }
        internal static Bitmap Multi { get { return new Bitmap(16, 16); } }
        internal static Bitmap OnePoint { get { return new Bitmap(16, 16); } }
        internal static Bitmap Printer { get { return new Bitmap(16, 16); } }
        internal static Bitmap Save { get { return new Bitmap(24, 24); } }
        internal static Bitmap SaveAs { get { return new Bitmap(24, 24); } }
        internal static Bitmap SignumMenu { get { return new Bitmap(24, 24); } }
        internal static Bitmap tshadowdown { get { return new Bitmap(8, 6); } }

        /// <summary>
        /// The audit-trail tree's icons (the ImageList stream of the missing .resx): an empty list
        /// gets count blank images of its size, so that the indexes and key names hold.
        /// </summary>
        internal static void FillBlank(ImageList list, int count)
        {
            while (list.Images.Count < count)
                list.Images.Add(new Bitmap(list.ImageSize.Width, list.ImageSize.Height));
        }
    }
}
