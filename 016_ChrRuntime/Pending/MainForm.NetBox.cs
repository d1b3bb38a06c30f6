// Until issue 26 builds all of src/: the two ADPCI7 imports of src/MainForm.cs through which
// NetMultComDevice and NetDllMultComDevice reach the NET box's serial channels, and the namespace
// that NetMultComDevice names. This file goes when src/MainForm.cs enters the build.
using System.Runtime.InteropServices;
using System.Text;

namespace ChrRuntime
{
    public partial class MainForm
    {
        [DllImport("ADPCI7.dll", CharSet = CharSet.Ansi)]
        public static extern short SendRS(short sChannel, string rsdata);
        [DllImport("ADPCI7.dll", CharSet = CharSet.Ansi)]
        public static extern short GetRS(short sChannel, [MarshalAs(UnmanagedType.LPStr)]StringBuilder rsdata);
    }
}

namespace ChrRuntime.Properties
{
}
