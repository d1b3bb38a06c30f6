using System.Drawing;

namespace ChrRuntime.Properties
{
    /// <summary>
    /// The program's images (toolbar, menus, control panel). The original art is not part of the
    /// sources: each is a blank 16x16 placeholder.
    /// </summary>
    internal static class Resources
    {
        private static Bitmap Blank()
        {
            return new Bitmap(16, 16);
        }

        internal static Bitmap A { get { return Blank(); } }
        internal static Bitmap AcqRun { get { return Blank(); } }
        internal static Bitmap ArrowDown { get { return Blank(); } }
        internal static Bitmap ArrowUp { get { return Blank(); } }
        internal static Bitmap B { get { return Blank(); } }
        internal static Bitmap Baseline { get { return Blank(); } }
        internal static Bitmap C { get { return Blank(); } }
        internal static Bitmap CascadeWindowsHS { get { return Blank(); } }
        internal static Bitmap ConflictedMethod { get { return Blank(); } }
        internal static Bitmap D { get { return Blank(); } }
        internal static Bitmap DADViewType { get { return Blank(); } }
        internal static Bitmap DeviceStop { get { return Blank(); } }
        internal static Bitmap ErrorSmall { get { return Blank(); } }
        internal static Bitmap Exclamination { get { return Blank(); } }
        internal static Bitmap Flow { get { return Blank(); } }
        internal static Bitmap IntegrateOnFly { get { return Blank(); } }
        internal static Bitmap LoadSequence { get { return Blank(); } }
        internal static Bitmap MethodeSmall { get { return Blank(); } }
        internal static Bitmap Mix { get { return Blank(); } }
        internal static Bitmap Power { get { return Blank(); } }
        internal static Bitmap Pressure { get { return Blank(); } }
        internal static Bitmap Printer { get { return Blank(); } }
        internal static Bitmap ReloadMet { get { return Blank(); } }
        internal static Bitmap RescueBaseline { get { return Blank(); } }
        internal static Bitmap SecurityLock { get { return Blank(); } }
        internal static Bitmap Spectrum { get { return Blank(); } }
        internal static Bitmap Stop { get { return Blank(); } }
        internal static Bitmap StopFlow { get { return Blank(); } }
        internal static Bitmap TileWindowsHorizontallyHS { get { return Blank(); } }
        internal static Bitmap TileWindowsVertikallyHS { get { return Blank(); } }
        internal static Bitmap UnlimitRuntime { get { return Blank(); } }
        internal static Bitmap VisualZoom { get { return Blank(); } }
        internal static Bitmap abort { get { return Blank(); } }
        internal static Bitmap error { get { return Blank(); } }
        internal static Bitmap range { get { return Blank(); } }
        internal static Bitmap setup { get { return Blank(); } }
        internal static Bitmap start11 { get { return Blank(); } }
        internal static Bitmap user { get { return Blank(); } }
        internal static Bitmap userAccounts { get { return Blank(); } }
    }
}
