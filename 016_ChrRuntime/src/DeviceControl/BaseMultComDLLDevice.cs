/*
 * Drives a device through a native communication library that is loaded when the object is built.
 * Five exports are required (pc_input, pc_output, device_input, device_output, stop_thread), and
 * three optional ones are used only if present. Text from the device is pushed into device_input.
 * A 50 ms Windows Forms timer pulls PC-bound data from pc_output and device-bound bytes from
 * device_output. One lock is shared by these paths and by Close, so native calls do not overlap
 * and the library is not freed during a call. LocalDllMultComDevice supplies a serial port as the
 * device side.
 */
using System;
using System.IO;
using System.Windows.Forms;
using libSys = System;
using RALRONEX;
using System.Runtime.InteropServices;
using System.IO.Ports;
using System.Text;


namespace ChrRuntime.DeviceControl
{
    public abstract class BaseMultComDLLDevice : BaseMultComDevice
    {
#region dll comm

        public delegate void DebugOutput(string s);

        /// <summary>
        /// The string is marshalled as ANSI, and its length is passed separately as a short.
        /// </summary>
        private delegate void  device_input([MarshalAs(UnmanagedType.LPStr)]string input,short len);
        /// <summary>
        /// The native side fills the StringBuilder as an ANSI output buffer; the buffers passed in
        /// are created with capacity 500.
        /// </summary>
        private delegate void device_output(short port,[MarshalAs(UnmanagedType.LPStr)] StringBuilder output);
        private delegate void pc_input(short port, [MarshalAs(UnmanagedType.LPStr)] string input);
        private delegate void pc_output([MarshalAs(UnmanagedType.LPStr)] StringBuilder output);
        private unsafe delegate void register_output(void *output);
        private delegate void set_datachannel(int channel);
        private delegate void stop_thread();

        private delegate bool IsHexAsciiOutput();

        /// <summary>
        /// This handle is zero once Close has run; the polling path and the input path check it
        /// under the lock before any native call.
        /// </summary>
        private IntPtr _Library;
        private pc_input _PC_Input_Func;
        private pc_output _PC_Output_Func;
        private device_input _Device_Input_Func;
        private device_output _Device_Output_Func;
        private stop_thread _Stop_Thread;
        private register_output _Register_output;
        private set_datachannel _Set_DataChannel;
        private IsHexAsciiOutput _IsHexAsciiOutput;


        [DllImport("kernel32.dll",CharSet=CharSet.Auto)]
        private static extern IntPtr LoadLibrary(string lpFileName);
        [DllImport("kernel32.dll",CharSet=CharSet.Ansi,ExactSpelling=true)]
        public static extern IntPtr GetProcAddress(IntPtr hModule, String procName);
        [DllImport("kernel32.dll", SetLastError = true)]
        static extern bool FreeLibrary(IntPtr hModule);
        

       
        #endregion


        /// <summary>
        /// The Windows Forms timer raises Tick on the UI thread, so polling needs a running message
        /// loop.
        /// </summary>
        private Timer _MultComPoller;


        /// <summary>
        /// These buffers are reused on every call: _CommandOutPut receives data bound for the
        /// device and _CommandPCInput receives data bound for the PC.
        /// </summary>
        private StringBuilder _CommandOutPut;
        private StringBuilder _CommandPCInput;
        /// <summary>
        /// Serializes native calls coming from the timer tick, from the serial receive event and
        /// from Close.
        /// </summary>
        private readonly object _NativeLock = new object();
        

        protected short _sPort;
        private bool _bIsHexAsciiOutput=false;
        protected bool IsBinaryOutput { get { return _bIsHexAsciiOutput; } }
       

        public BaseMultComDLLDevice(string MultComDll, short Port, ConfigFileReader cfg)
        {
            bIsWorking = false;
            _bIsHexAsciiOutput = false;

            _sPort = Port;


            string SharedLibrary;
            // A path that exists is used as given; otherwise the name is looked up under the
            // application's System folder, e.g. "x.dll" becomes "<startup>\System\x.dll".
            if (File.Exists(MultComDll))
            {
                SharedLibrary = MultComDll;
            }
            else
            {
                SharedLibrary = Application.StartupPath + "\\System\\" + MultComDll;
            }

            _Library = LoadLibrary(SharedLibrary);
            if (_Library == IntPtr.Zero)
            {
                throw(new libSys.Exception("Can not open: " + SharedLibrary));
            }


            try
            {
                // GetProcAddress returns zero for a missing export, and
                // GetDelegateForFunctionPointer throws on zero, so any absent required export ends
                // in the rethrow below.
                _PC_Input_Func = (pc_input)Marshal.GetDelegateForFunctionPointer(GetProcAddress(_Library, "pc_input"), typeof(pc_input));
                _PC_Output_Func = (pc_output)Marshal.GetDelegateForFunctionPointer(GetProcAddress(_Library, "pc_output"), typeof(pc_output));

                _Device_Input_Func = (device_input)Marshal.GetDelegateForFunctionPointer(GetProcAddress(_Library, "device_input"), typeof(device_input));
                _Device_Output_Func = (device_output)Marshal.GetDelegateForFunctionPointer(GetProcAddress(_Library, "device_output"), typeof(device_output));
                _Stop_Thread = (stop_thread)Marshal.GetDelegateForFunctionPointer(GetProcAddress(_Library, "stop_thread"), typeof(stop_thread));
            }
            catch (Exception e)
            {
                throw(new Exception("Missing DLL functions: " + e.Message));
            }

            try
            {
                _Register_output = (register_output)Marshal.GetDelegateForFunctionPointer(GetProcAddress(_Library, "register_output"), typeof(register_output));
            }
            catch (Exception) //Not an error
            {
            }

            try
            {
                _Set_DataChannel = (set_datachannel)Marshal.GetDelegateForFunctionPointer(GetProcAddress(_Library, "set_datachannel"), typeof(set_datachannel));
                // The first configured ADC channel is handed to the native side, but only when ADC
                // settings exist with at least one channel.
                if (cfg.GetADC()!=null && cfg.GetADC().anChannel.Length>0)
                {
                    _Set_DataChannel(cfg.GetADC().anChannel[0]);
                }
            }
            catch (Exception) //Not an error
            {
            }

            try
            {
                _IsHexAsciiOutput = (IsHexAsciiOutput)Marshal.GetDelegateForFunctionPointer(GetProcAddress(_Library, "IsHexAsciiOutput"), typeof(IsHexAsciiOutput));
                if (_IsHexAsciiOutput != null)
                {
                    _bIsHexAsciiOutput = _IsHexAsciiOutput();
                }
            }
            catch (Exception) //Not an error
            {
            }




            // The timer is only created here; a subclass starts it through
            // StartDeviceCommunication after its own connection is open.
            _MultComPoller = new Timer();
            _MultComPoller.Interval = 50;
            _MultComPoller.Tick += new EventHandler(ChecMultCom);

            _CommandOutPut = new StringBuilder(500);
            _CommandPCInput = new StringBuilder(500);

        }



#region device dll access
        /// <summary>
        /// The raw callback pointer is passed to the native register_output; if that export was not
        /// found, nothing happens.
        /// </summary>
        public unsafe void RegisterOutput(IntPtr CallbackFunc)
        {
            if (_Register_output != null)
            {
                _Register_output(CallbackFunc.ToPointer());
            }
        }

        /// <summary>
        /// Each tick first fetches PC-bound data and raises DataAvailable when it is non-empty,
        /// then flushes any output bound for the device.
        /// </summary>
        private void ChecMultCom(object sender, libSys.EventArgs e)
        {
            lock (_NativeLock)
            {
                if (_Library == IntPtr.Zero)
                {
                    return;
                }
                _PC_Output_Func(_CommandPCInput);    
                if (_CommandPCInput.Length > 0)
                {
                    DataAvailable(_CommandPCInput.ToString());
                }
                DoDeviceCommunication();
            }

        }

        /// <summary>
        /// Both callers hold _NativeLock while calling this.
        /// </summary>
        private void DoDeviceCommunication()
        {
            _Device_Output_Func(_sPort,_CommandOutPut);
            if (_CommandOutPut.Length > 0)
            {
                DeviceOutput(_CommandOutPut.ToString());
            }
        }

        /// <summary>
        /// The command goes to the native side for this port; any bytes for the device come out on
        /// a later device_output call.
        /// </summary>
        protected override void SendStringOnPort(string output)
        {
            _PC_Input_Func(_sPort, output);
        }

        protected void StartDeviceCommunication()
        {
            _MultComPoller.Start();
        }

        /// <summary>
        /// Called with text received from the device; after feeding it in, output is drained right
        /// away so replies do not wait for the next tick.
        /// </summary>
        protected void DeviceDataAvaibale(string s)
        {
            lock (_NativeLock)
            {
                if (_Library == IntPtr.Zero)
                {
                    return;
                }
                _Device_Input_Func(s, (short)s.Length);
                DoDeviceCommunication();
            }
        }

        protected abstract void DeviceOutput(string s);

        /// <summary>
        /// The timer is stopped before taking the lock so no new tick starts, and the lock waits
        /// for a native call already in progress. Failures in stop_thread are swallowed so the
        /// library is still freed.
        /// </summary>
        public override void Close()
        {
            _MultComPoller.Stop();

            lock (_NativeLock)
            {
                if (_Library != IntPtr.Zero)
                {
                    try
                    {
                        _Stop_Thread();
                    }
                    catch (Exception)
                    {
                    }

                    // After this the delegates are invalid; the handle is zeroed so a second Close
                    // skips the stop and the free.
                    FreeLibrary(_Library);
                    _Library = IntPtr.Zero;
                }
            }
        }
#endregion

        #region static helper class

        /// <summary>
        /// Writes the first nLength bytes as two-digit lowercase hex, padding single digits, e.g.
        /// {0x0A, 0xFF} gives "0aff".
        /// </summary>
        public static string ToHexASCII (byte[] data,int nLength)
        {
            StringBuilder sb=new StringBuilder(nLength*2);
            for (int i=0;i<nLength;i++)
            {
                string h = libSys.Convert.ToString(data[i],16);
                if (h.Length==1)
                {
                    sb.Append("0");
                }
                sb.Append(h);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Reads character pairs as hex bytes; an odd trailing character is dropped, e.g. "0aff1"
        /// gives {0x0A, 0xFF}. A non-hex pair makes Convert.ToByte throw FormatException.
        /// </summary>
        public static byte []FromHexASCII (string s)
        {
            byte [] data = new byte[s.Length/2];
            for (int i=0;i<data.Length;i++)
            {
                data[i] = libSys.Convert.ToByte (s[i*2]+""+s[i*2+1],16);
            }
            return data;
        }

        #endregion
    }

    /// <summary>
    /// Uses a local serial port as the device side, named from the port number, e.g. port 3 opens
    /// "COM3".
    /// </summary>
    public class LocalDllMultComDevice : BaseMultComDLLDevice
    {
        private SerialPort CommConnection;

        public LocalDllMultComDevice(string MultComDll, short Port, int BaudRate, int DataBits, StopBits stopBits, Parity parity, bool bRTSEnabled, ConfigFileReader cfg)
            : base(MultComDll, Port, cfg)
        {
            myITyp = InterfaceTyp.DLLMultCom;
            try
            {
                CommConnection = new SerialPort("COM" + _sPort, BaudRate, parity, DataBits, stopBits);
                // A threshold of 1 makes DataReceived fire as soon as any byte arrives.
                CommConnection.ReceivedBytesThreshold = 1;
                CommConnection.RtsEnable = bRTSEnabled;
                CommConnection.Open();
                CommConnection.DataReceived += new SerialDataReceivedEventHandler(OnRs23D2ataAvaible);

                // The device is marked working and polling starts only after Open succeeds; on
                // failure the flag is cleared and the exception is rethrown.
                bIsWorking = true;
                StartDeviceCommunication();

            }
            catch (libSys.Exception e)
            {
                bIsWorking = false;
                throw(e);
            }

        }

        /// <summary>
        /// ReadExisting takes everything buffered, decoded with the port's encoding, and passes it
        /// to the native input.
        /// </summary>
        private void OnRs23D2ataAvaible(libSys.Object sender, libSys.EventArgs e)
        {
            if (CommConnection.BytesToRead>0)
            {
                DeviceDataAvaibale(CommConnection.ReadExisting());
            }
        }

        /// <summary>
        /// Output from the native side is written unchanged to the serial port.
        /// </summary>
        protected override void DeviceOutput(string s)
        {
            CommConnection.Write(s);
        }

        /// <summary>
        /// The port is closed only if it was opened, and errors there are ignored so that
        /// base.Close still frees the library.
        /// </summary>
        public override void Close()
        {
            try
            {
                if (bIsWorking)
                {
                    CommConnection.Close();
                }
            }
            catch (Exception)
            {
            }
         
            base.Close();
        }
    }





}
