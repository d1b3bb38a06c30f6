/*
 * Declares a P/Invoke binding to Win32 CreateFile that returns a SafeFileHandle, together with
 * access, disposition and flag constants to pass to it. SetLastError lets callers read failures
 * through Marshal.GetLastWin32Error.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;
using System.Windows.Forms;

namespace LorsaRia
{
    public static class Natives
    {
        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern SafeFileHandle CreateFile(string lpFileName, UInt32 dwDesiredAccess, UInt32 dwShareMode, IntPtr SecurityAttributes, UInt32 dwCreationDisposition, UInt32 dwFlagsAndAttributes, IntPtr hTemplateFile);
        public static UInt32 GENERIC_READ = 0x80000000;
        public static UInt32 GENERIC_WRITE = 0x40000000;
        public static UInt32 OPEN_EXISTING = 3;
        /// <summary>
        /// Has the same value as GENERIC_WRITE but is meant for dwFlagsAndAttributes, not
        /// dwDesiredAccess.
        /// </summary>
        public static UInt32 FILE_FLAG_OVERLAPPED = 0x40000000;
    }
}
