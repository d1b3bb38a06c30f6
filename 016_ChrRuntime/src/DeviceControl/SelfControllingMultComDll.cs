using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;

namespace ChrRuntime.DeviceControl
{
    /// <summary>
    /// Implementation of the MultCom interface to control an external device, which is represented by a DLL. The DLL acts as a proxy device driver.
    /// The device driver must implement the following functions in a dll:
    ///     - int MultComAktion (char* command)
    ///     - void RegisterMultComReaktion (void (*pFunc)(char*))
    /// </summary>
    public class SelfControllingMultComDll : BaseMultComDevice
    {
        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr LoadLibrary(string lpFileName);

        [DllImport("kernel32.dll", ExactSpelling = true, CharSet = CharSet.Ansi)]
        public static extern IntPtr GetProcAddress(IntPtr hModule, string procName);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool FreeLibrary(IntPtr hModule);

        private IntPtr _Library;
        private MultComAktion _MultComAktion;
        private RegisterMultComReaktion _RegisterMultComReaktion;
        private CallbackFuntion _CallbacFunctionHolder;

        /// <summary>
        /// Constructor, require a descendant in MultCom Protocol (the device must be compliant with this protocol)
        /// </summary>
        public unsafe SelfControllingMultComDll(string MultComDll)
        {
            bIsWorking = false;
            string lib;
            if (File.Exists(MultComDll))
            {
                lib = MultComDll;
            }
            else //assume it is in System folder
            {
                // Relative names not found as given are resolved against the application's System
                // folder, not the process working directory.
                lib = Application.StartupPath + @"\System\" + MultComDll;
            }

            _Library = LoadLibrary(lib);
            // Comparing against IntPtr.Zero detects a failed load for handles of any width.
            if (_Library == IntPtr.Zero)
            {
                throw new Exception("Can not open: " + lib);
            }

            try
            {
                // GetDelegateForFunctionPointer throws when GetProcAddress returns zero for a
                // missing export, so a missing function is reported here instead of at the first
                // call.
                _MultComAktion = (MultComAktion)Marshal.GetDelegateForFunctionPointer(GetProcAddress(_Library, "MultComAktion"), typeof(MultComAktion));
                _RegisterMultComReaktion = (RegisterMultComReaktion)Marshal.GetDelegateForFunctionPointer(GetProcAddress(_Library, "RegisterMultComReaktion"), typeof(RegisterMultComReaktion));
            }
            catch (Exception e)
            {
                throw new Exception("Missing DLL functions: " + e.Message);
            }

            // The delegate is kept in a field so it is not garbage-collected while the native
            // library still holds the function pointer; a collected delegate would leave the
            // driver calling freed code.
            _CallbacFunctionHolder = new CallbackFuntion(DataAvailable);
            _RegisterMultComReaktion((void*)Marshal.GetFunctionPointerForDelegate(_CallbacFunctionHolder));

            // Set only after the callback is registered, so any earlier failure leaves the device
            // marked as not working.
            bIsWorking = true;
        }

        #region IDisconnecter Members

        /// <summary>
        /// Unload the device driver DLL.
        /// </summary>
        public override void Close()
        {
            // Freeing only once keeps repeated Close calls harmless; commands sent afterwards
            // still go through the old delegate into the unloaded library.
            if (_Library != IntPtr.Zero)
            {
                FreeLibrary(_Library);
                _Library = IntPtr.Zero;
            }
        }

        #endregion // IDisconnecter Members

        private unsafe delegate void RegisterMultComReaktion(void* pCallback);
        private delegate void CallbackFuntion(string input);
        private delegate void MultComAktion([MarshalAs(UnmanagedType.LPStr)] string Command);
        protected override void SendStringOnPort(string output)
        {
            _MultComAktion(output);
        }

    }
}
