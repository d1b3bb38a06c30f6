using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace VisualizationEditor.Properties
{
    /// <summary>
    /// The editor's pictures (menu icons, arrows, shadows). The art is not here: each is a blank
    /// (transparent) placeholder of its size, made once in code and shared.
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

        internal static Bitmap tshadowdown { get { return Picture(5, 5); } }
        internal static Bitmap tshadowdownleft { get { return Picture(5, 5); } }
        internal static Bitmap tshadowdownright { get { return Picture(5, 5); } }
        internal static Bitmap tshadowright { get { return Picture(5, 5); } }
        internal static Bitmap tshadowtopright { get { return Picture(5, 5); } }
        internal static Bitmap BottleMenu { get { return Picture(48, 48); } }
        internal static Bitmap CreateCustomItem { get { return Picture(48, 48); } }
        internal static Bitmap CreateValve { get { return Picture(48, 48); } }
        internal static Bitmap CustomItemMenu { get { return Picture(48, 48); } }
        internal static Bitmap EditPipes { get { return Picture(48, 48); } }
        internal static Bitmap GrafikMenu { get { return Picture(48, 48); } }
        internal static Bitmap LayPipes { get { return Picture(48, 48); } }
        internal static Bitmap LoadPicture { get { return Picture(48, 48); } }
        internal static Bitmap PipeMenu { get { return Picture(48, 48); } }
        internal static Bitmap PumpMenu { get { return Picture(48, 48); } }
        internal static Bitmap Sensors { get { return Picture(48, 48); } }
        internal static Bitmap ValveMenu { get { return Picture(48, 48); } }
        internal static Bitmap MenuUp { get { return Picture(32, 32); } }
        internal static Bitmap ID { get { return Picture(16, 16); } }
        internal static Bitmap LArrow { get { return Picture(16, 16); } }
        internal static Bitmap LArrowHover { get { return Picture(16, 16); } }
        internal static Bitmap RArrow { get { return Picture(16, 16); } }
        internal static Bitmap RArrowHover { get { return Picture(16, 16); } }
        internal static Bitmap ScrollArrow { get { return Picture(16, 16); } }
        internal static Bitmap ScrollArrowHover { get { return Picture(16, 16); } }
        internal static Bitmap ZoomSlider { get { return Picture(9, 9); } }
    }
}
