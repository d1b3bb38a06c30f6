using System.Drawing;

namespace ChrRuntime.Properties
{
    /// <summary>
    /// The program's images (toolbar, menus, control panel). The original art is not part of the
    /// sources: each is a blank 16x16 placeholder, framed and marked with the first letter of its
    /// name so that the image-only buttons can be found.
    /// </summary>
    internal static class Resources
    {
        private static Bitmap Blank(string Name)
        {
            Bitmap b = new Bitmap(16, 16);
            using (Graphics g = Graphics.FromImage(b))
            using (Font f = new Font(FontFamily.GenericSansSerif, 7f))
            {
                g.DrawRectangle(Pens.Gray, 0, 0, 15, 15);
                g.DrawString(Name.Substring(0, 1), f, Brushes.DimGray, 2, 2);
            }
            return b;
        }

        internal static Bitmap A { get { return Blank("A"); } }
        internal static Bitmap AcqRun { get { return Blank("AcqRun"); } }
        internal static Bitmap ArrowDown { get { return Blank("ArrowDown"); } }
        internal static Bitmap ArrowUp { get { return Blank("ArrowUp"); } }
        internal static Bitmap B { get { return Blank("B"); } }
        internal static Bitmap Baseline { get { return Blank("Baseline"); } }
        internal static Bitmap C { get { return Blank("C"); } }
        internal static Bitmap CascadeWindowsHS { get { return Blank("CascadeWindowsHS"); } }
        internal static Bitmap ConflictedMethod { get { return Blank("ConflictedMethod"); } }
        internal static Bitmap D { get { return Blank("D"); } }
        internal static Bitmap DADViewType { get { return Blank("DADViewType"); } }
        internal static Bitmap DeviceStop { get { return Blank("DeviceStop"); } }
        internal static Bitmap ErrorSmall { get { return Blank("ErrorSmall"); } }
        internal static Bitmap Exclamination { get { return Blank("Exclamination"); } }
        internal static Bitmap Flow { get { return Blank("Flow"); } }
        internal static Bitmap IntegrateOnFly { get { return Blank("IntegrateOnFly"); } }
        internal static Bitmap LoadSequence { get { return Blank("LoadSequence"); } }
        internal static Bitmap MethodeSmall { get { return Blank("MethodeSmall"); } }
        internal static Bitmap Mix { get { return Blank("Mix"); } }
        internal static Bitmap Power { get { return Blank("Power"); } }
        internal static Bitmap Pressure { get { return Blank("Pressure"); } }
        internal static Bitmap Printer { get { return Blank("Printer"); } }
        internal static Bitmap ReloadMet { get { return Blank("ReloadMet"); } }
        internal static Bitmap RescueBaseline { get { return Blank("RescueBaseline"); } }
        internal static Bitmap SecurityLock { get { return Blank("SecurityLock"); } }
        internal static Bitmap Spectrum { get { return Blank("Spectrum"); } }
        internal static Bitmap Stop { get { return Blank("Stop"); } }
        internal static Bitmap StopFlow { get { return Blank("StopFlow"); } }
        internal static Bitmap TileWindowsHorizontallyHS { get { return Blank("TileWindowsHorizontallyHS"); } }
        internal static Bitmap TileWindowsVertikallyHS { get { return Blank("TileWindowsVertikallyHS"); } }
        internal static Bitmap UnlimitRuntime { get { return Blank("UnlimitRuntime"); } }
        internal static Bitmap VisualZoom { get { return Blank("VisualZoom"); } }
        internal static Bitmap abort { get { return Blank("abort"); } }
        internal static Bitmap error { get { return Blank("error"); } }
        internal static Bitmap range { get { return Blank("range"); } }
        internal static Bitmap setup { get { return Blank("setup"); } }
        internal static Bitmap start11 { get { return Blank("start11"); } }
        internal static Bitmap user { get { return Blank("user"); } }
        internal static Bitmap userAccounts { get { return Blank("userAccounts"); } }
    }
}
