/*
 * Probes serial ports for devices through native driver DLLs found in the System folder beside the
 * executable. The constructor collects the candidate DLL paths once. Explore then loads each DLL,
 * binds its five exports, and for each free COM port relays bytes between the port and the driver
 * while asking addresses 1 to 3 for an ID. The first ID reply a driver yields becomes a device in
 * the Devices list, tagged with its port and driver name, so later probes skip that port. Each
 * driver is stopped and unloaded before the next is tried.
 */
namespace SytaRio
{
    using System;
    using System.Text;
    using System.Runtime.InteropServices;
    using System.IO.Ports;
    using System.Collections.Generic;
    using static SytaRio.MultComDeviceExploerer;

    public class MultComDLLExplorer
    {

        /// <summary>
        /// These mirror the DLL exports: strings go out as ANSI char pointers, and StringBuilder
        /// arguments give the native side a buffer to write its output into.
        /// </summary>
        private delegate void pc_input(short port, [MarshalAs(UnmanagedType.LPStr)] string input);
        private delegate void pc_output([MarshalAs(UnmanagedType.LPStr)] StringBuilder output);
        private delegate void device_input([MarshalAs(UnmanagedType.LPStr)] string input, short len);
        private delegate void device_output(short port, [MarshalAs(UnmanagedType.LPStr)] StringBuilder output);
        private delegate void stop_thread();


        [DllImport("kernel32.dll", EntryPoint = "LoadLibrary", CharSet = CharSet.Auto)]
        private static extern IntPtr LoadLibrary(string lpFileName);

        [DllImport("kernel32.dll", EntryPoint = "GetProcAddress", ExactSpelling = true, CharSet = CharSet.Ansi)]
        public static extern IntPtr GetProcAddress(IntPtr hModule, string procName);

        [DllImport("kernel32.dll", EntryPoint = "FreeLibrary", SetLastError = true)]
        private static extern bool FreeLibrary(IntPtr hModule);

        private SerialPort _Port;
        /// <summary>
        /// Accumulates across Explore calls and is not cleared here, so ports found earlier stay
        /// claimed.
        /// </summary>
        private List<MultComDevice> _Devices;
        private string[] _PossibleDriver;

        public MultComDLLExplorer()
        {
            _Devices = new List<MultComDevice>();
            try
            {
                // A missing or unreadable folder yields an empty list, and Explore then does
                // nothing.
                _PossibleDriver = System.IO.Directory.GetFiles(System.Windows.Forms.Application.StartupPath + @"\System", "*.dll");
            }
            catch (Exception) { _PossibleDriver = new string[0]; }
        }

        public List<MultComDevice> Devices
        {
            get { return _Devices; }
        }

        public void Explore(int StartPort, int EndPort)
        {
            IntPtr driverHandle;
            pc_input inputFunction;
            pc_output outputFunction;
            device_input deviceInputFunction;
            device_output deviceOutputFunction;
            stop_thread stopFunction;
            // One 500-character buffer is shared by device_output and pc_output. Each call's
            // result is read from it right after the call.
            StringBuilder pppData = new StringBuilder(500);
            string _RcvData, _ResultData = null;
            int _ai, _bi, _ci;

            foreach (string driverFile in _PossibleDriver)
            {

                try
                {
                    driverHandle = LoadLibrary(driverFile);
                    // The throw lands in the outer catch, so an unloadable file is skipped
                    // silently.
                    if (driverHandle == IntPtr.Zero) { throw new Exception("Invalid Driver"); }

                    try
                    {
                        // GetProcAddress returns zero for a missing export, and
                        // GetDelegateForFunctionPointer throws on a zero pointer. The catch
                        // unloads the DLL before the outer catch drops this driver.
                        inputFunction = (pc_input)Marshal.GetDelegateForFunctionPointer(GetProcAddress(driverHandle, "pc_input"), typeof(pc_input));
                        outputFunction = (pc_output)Marshal.GetDelegateForFunctionPointer(GetProcAddress(driverHandle, "pc_output"), typeof(pc_output));
                        deviceInputFunction = (device_input)Marshal.GetDelegateForFunctionPointer(GetProcAddress(driverHandle, "device_input"), typeof(device_input));
                        deviceOutputFunction = (device_output)Marshal.GetDelegateForFunctionPointer(GetProcAddress(driverHandle, "device_output"), typeof(device_output));
                        stopFunction = (stop_thread)Marshal.GetDelegateForFunctionPointer(GetProcAddress(driverHandle, "stop_thread"), typeof(stop_thread));
                    }
                    catch (Exception ex)
                    {
                        FreeLibrary(driverHandle);
                        throw new Exception("Missing DLL functions: " + ex.Message);
                    }


                    // EndPort is exclusive: StartPort 1 and EndPort 5 probe COM1 to COM4.
                    for (_ai = StartPort; _ai < EndPort; _ai++)
                    {
                        // Ports claimed by an earlier driver or an earlier Explore call are not
                        // probed again.
                        bool alreadyInUse = false;
                        for (_bi = 0; _bi < _Devices.Count; _bi++)
                            if (_Devices[_bi].MyOwnPort == _ai)
                            {
                                alreadyInUse = true;
                                break;
                            }
                        
                        if (!alreadyInUse)
                        {
                            //Clear out any garbage by sending the reset code
                            for (_bi = 0; _bi < 3; _bi++)
                                inputFunction((short)_ai, "#" + (_bi + 1).ToString() + "RESET!");
                            try
                            {
                                // The port is opened at 9600 baud, 8 data bits, no parity and one
                                // stop bit.
                                _Port = new SerialPort("COM" + _ai.ToString(), 9600, Parity.None, 8, StopBits.One);
                                _Port.Open();
                                // About 25 rounds of roughly 10 ms each let the queued reset
                                // commands run. Driver output is written to the port, and whatever
                                // the port received is handed back to the driver. DoEvents keeps
                                // the window responsive meanwhile.
                                for (_bi = 0; _bi < 25; _bi++)
                                {
                                    deviceOutputFunction((short)_ai, pppData);
                                    if (pppData.ToString().Length > 0)
                                        _Port.Write(pppData.ToString());
                                    System.Windows.Forms.Application.DoEvents();
                                    System.Threading.Thread.Sleep(10);
                                    _RcvData = _Port.ReadExisting();
                                    if (_RcvData.Length > 0)
                                        deviceInputFunction(_RcvData, (short)_RcvData.Length);
                                }

                                _ResultData = null;
                                // Tries addresses 1, 2 and 3 in turn, giving each up to 50 pumping
                                // rounds. pc_output is checked after every round, and the first
                                // non-empty answer ends both loops.
                                for (_bi = 0; _bi < 3; _bi++)
                                {
                                    inputFunction((short)_ai, "#" + (_bi + 1).ToString() + "ID!");
                                    for (_ci = 0; _ci < 50; _ci++)
                                    {
                                        deviceOutputFunction((short)_ai, pppData);
                                        if (pppData.ToString().Length > 0)
                                            _Port.Write(pppData.ToString());
                                        System.Windows.Forms.Application.DoEvents();
                                        System.Threading.Thread.Sleep(10);
                                        _RcvData = _Port.ReadExisting();
                                        if (_RcvData.Length > 0)
                                            deviceInputFunction(_RcvData, (short)_RcvData.Length);

                                        outputFunction(pppData);
                                        if (pppData.ToString().Length > 0)
                                        {
                                            _ResultData = pppData.ToString();
                                            break;
                                        }
                                    }
                                    if (_ResultData != null)
                                        break;
                                }

                                if (_ResultData != null)
                                {
                                    // _bi still holds the index where the address loop broke. An
                                    // answer to "#2ID!" leaves _bi at 1, so the device is stored
                                    // with address 2.
                                    _Devices.Add(new MultComDevice(_ResultData, _bi + 1));
                                    _Devices[_Devices.Count - 1].MyOwnPort = _ai;
                                    _Devices[_Devices.Count - 1].Driver = System.IO.Path.GetFileNameWithoutExtension(driverFile);
                                    if (_Port.IsOpen)
                                        _Port.Close();
                                    // This break leaves the port loop, so each driver records at
                                    // most one device before it is stopped.
                                    break;
                                }
                                else
                                {
                                    if (_Port.IsOpen)
                                        _Port.Close();
                                }
                            }
                            catch (Exception) { if (_Port != null && _Port.IsOpen) _Port.Close(); }
                        }
                    }
                    // stop_thread is called after all ports have been tried for this driver and
                    // before the library is unloaded.
                    stopFunction();
                    FreeLibrary(driverHandle);
                }
                catch (Exception) { }
            }
        }
    }
}
