/*
 * Loads a native library by path, binds its NativeCommand and RegisterMultComReaktion exports to
 * delegates, and registers a managed callback so each string the library reports raises
 * OnCommandAnswer. SendStringOnPort hands text to NativeCommand. Close frees the library, after
 * which the delegates must not be called.
 */
using System;
using System.Runtime.InteropServices;

namespace ConductivityControl
{
    public class SelfControllingMultComDll
    {
        private IntPtr _Library;
        private MultComAktion _MultComAktion;
        private RegisterMultComReaktion _RegisterMultComReaktion;
        private unsafe CallbackFuntion _CallbacFunctionHolder;

        public SelfControllingMultComDll(string MultComDll)
        {
            string libName = MultComDll;
            // LoadLibrary returns IntPtr.Zero on failure, which is turned into an exception so
            // construction does not complete without a loaded library.
            _Library = LoadLibrary(libName);
            if (_Library == IntPtr.Zero)
            {
                throw new Exception("Can not open: " + libName);
            }
            try
            {
                // A missing export makes GetProcAddress return IntPtr.Zero, which
                // GetDelegateForFunctionPointer rejects with an exception that is rewrapped here.
                _MultComAktion = (MultComAktion)Marshal.GetDelegateForFunctionPointer(
                                                        GetProcAddress(_Library, "NativeCommand"),
                                                        typeof(MultComAktion));

                _RegisterMultComReaktion = (RegisterMultComReaktion)Marshal.GetDelegateForFunctionPointer(
                                                        GetProcAddress(_Library, "RegisterMultComReaktion"),
                                                        typeof(RegisterMultComReaktion));
            }
            catch (Exception e)
            {
                throw new Exception("Missing DLL functions: " + e.Message);
            }


            unsafe
            {
                _CallbacFunctionHolder = DataAvailable; // keep a reference so it can't be garbage collected!
                // Passes the callback as a raw function pointer; the native side calls it with the
                // Cdecl convention declared on CallbackFuntion.
                _RegisterMultComReaktion(Marshal.GetFunctionPointerForDelegate(_CallbacFunctionHolder).ToPointer());
            }
        }

        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        static extern IntPtr LoadLibrary(string lpFileName);

        [DllImport("kernel32.dll", CharSet = CharSet.Ansi, ExactSpelling = true)]
        public static extern IntPtr GetProcAddress(IntPtr hModule, String procName);

        [DllImport("kernel32.dll", SetLastError = true)]
        static extern bool FreeLibrary(IntPtr hModule);
        


        public void Close()
        {
            FreeLibrary(_Library);
        }
        
        /// <summary>
        /// Command is marshaled as a null-terminated ANSI string.
        /// </summary>
        private delegate void MultComAktion([MarshalAs(UnmanagedType.LPStr)] string Command);
        
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void CallbackFuntion([MarshalAs(UnmanagedType.LPStr)] string input);
        private unsafe delegate void RegisterMultComReaktion(void* pCallback);
        
        #region public

        public void SendStringOnPort(string output)
        {
            _MultComAktion(output);
        }

        public event Action<string> OnCommandAnswer;

        /// <summary>
        /// Runs on whatever thread the library calls back on, so OnCommandAnswer handlers run there
        /// too.
        /// </summary>
        void DataAvailable(string input) 
        {
            if (OnCommandAnswer != null)
            {
                OnCommandAnswer(input);
            }
        }
        #endregion

       
    }
}
