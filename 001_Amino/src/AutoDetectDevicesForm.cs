/*
 * Searches serial ports COM1 to COM15 for three instruments in turn when the dialog is shown, and
 * reports each result with a status picture and a COM label. OnShown runs the three searches one
 * after another on the UI thread. Each search opens a port, sends a query, then spins on
 * Application.DoEvents until a reply terminator arrives or the two-second timer sets the timeout
 * flag. DataRecieved appends incoming text to _Input, and all three searches share _Port, _Input
 * and _bTimeOut, so they must never run at the same time.
 */
using System;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace Amino
{
    public partial class AutoDetectDevicesForm : Form
    {
        #region private members

        /// <summary>
        /// Set by the timer tick and cleared before each probe; the wait loops poll it to give up
        /// on a silent port.
        /// </summary>
        private bool _bTimeOut;
        private System.Windows.Forms.Timer _TimeOutTimer;
        private SerialPort _Port;
        /// <summary>
        /// Reply text gathered from the port being probed, reset to empty before each query so
        /// earlier ports' output cannot match.
        /// </summary>
        private string _Input;
        private int _AminoPort;
        private int _PumpPort;
        private int _AutoSamplerPort;
        private string _PumpDriver;
        private string _AutosamplerDriver;
        #endregion

        #region public members

        /// <summary>
        /// A value of 0 means no device answered, since the searches only try port numbers 1 to 15.
        /// </summary>
        public int AminoPort { get { return _AminoPort; } }
        public int PumpPort { get { return _PumpPort; } }
        public int AutoSamplerPort { get { return _AutoSamplerPort; } }

        /// <summary>
        /// Full path of the matching DLL, or null when the device or its driver was not found.
        /// </summary>
        public string PumpDriver { get { return _PumpDriver; } }
        public string AutosamplerDriver { get { return _AutosamplerDriver; } }

        #endregion

        #region construction

        public AutoDetectDevicesForm()
        {
            InitializeComponent();

            AcceptButton = OKButt;
            OKButt.DialogResult = DialogResult.OK;

            _AminoPort = 0;
            _PumpPort = 0;

            _TimeOutTimer = new System.Windows.Forms.Timer();
            // A Windows Forms timer raises Tick on the UI thread, so it only fires because the
            // wait loops keep calling Application.DoEvents.
            _TimeOutTimer.Interval = 2000; // 2 Seconds
            _TimeOutTimer.Tick += new EventHandler(_TimeOutTimer_Tick);
            _bTimeOut = false;
        }

        void _TimeOutTimer_Tick(object sender, EventArgs e)
        {
            _bTimeOut = true;
        }

        #endregion

        #region protected events

        /// <summary>
        /// The dialog is busy until all three searches finish: each port that opens but stays
        /// silent costs a full two-second wait.
        /// </summary>
        private void OnShown(object sender, EventArgs e)
        {
            // Amino
            AminoStatePB.Image = Images.DeviceStateBusy;
            SearchAminoModule();
            if( _AminoPort != 0 )
            {
                AminoStatePB.Image = Images.DeviceFound;
                AminoValueLBL.Text = "COM" + _AminoPort.ToString(); 
            }
            else
            { 
                AminoStatePB.Image = Images.DeviceNotFound;
            }

            // Pump
            PumpStatePB.Image = Images.DeviceStateBusy;
            SearchPump();
            if (_PumpPort != 0)
            {
                PumpStatePB.Image = Images.DeviceFound;
                PumpValueLBL.Text = "COM" + _PumpPort.ToString();

                // The pump driver is looked up only after a port is found, and its file name must
                // contain "S2100".
                _PumpDriver = FindDriver("S2100");
                if (_PumpDriver != null) PumpValueLBL.Text += " (" + Path.GetFileName(_PumpDriver) + ")";
            }
            else
            {
                PumpStatePB.Image = Images.DeviceNotFound;
            }

            // Autosampler
            AutosamplerStatePB.Image = Images.DeviceStateBusy;
            SearchAutosampler();
            if (_AutoSamplerPort != 0)
            {
                AutosamplerStatePB.Image = Images.DeviceFound;
                AutosamplerValueLBL.Text = "COM" + _AutoSamplerPort.ToString();

                _AutosamplerDriver = FindDriver("S5200");
                if (_AutosamplerDriver != null) AutosamplerValueLBL.Text += " (" + Path.GetFileName(_AutosamplerDriver) + ")";
            }
            else
            {
                AutosamplerStatePB.Image = Images.DeviceNotFound;
            }
        }

        #endregion

        #region private methods

        private void SearchAminoModule()
        {
            // Tries COM1 to COM15, because i < 16 stops before COM16; a port that throws while
            // opening or writing is skipped by the empty catch below.
            for (int i = 1; i < 16; i++ )
            {
                try
                {
                    _Port = new SerialPort("COM" + i.ToString(), 9600, Parity.None, 8, StopBits.One);

                    _Port.Open();
                    _Port.DataReceived += new SerialDataReceivedEventHandler(DataRecieved);
                    ChrPlug.SerialPortReader.StartOnMono(_Port, DataRecieved);

                    _Input = "";
                    _bTimeOut = false;

                    _Port.Write("$VERS\r");
                    // Timing starts after the write, so each port gets the full two seconds to
                    // reply.
                    _TimeOutTimer.Start();

                    while (true)
                    {
                        // The module's reply ends with the character with code 3, which ends the
                        // wait early.
                        if (_Input.Contains(((char)3).ToString())) break;
                        if (_bTimeOut) break;

                        Application.DoEvents();
                    }
                    // Stopping here lets the next port's Start begin a fresh interval.
                    _TimeOutTimer.Stop();

                    _Port.Close();

                    // A port counts only if the reply holds all four substrings; for example, a
                    // reply with "1.04" but no "16-" is rejected and the search moves on.
                    if (_Input.Contains("1.04") && _Input.Contains("16-") && _Input.Contains("2-") && _Input.Contains("3"))
                    {
                        _AminoPort = i;
                        break;
                    }
                }
            
                catch (Exception) { }
            }
        }

        private void SearchPump()
        {
            for (int i = 1; i < 16; i++)
            {
                try
                {
                    _Port = new SerialPort("COM" + i.ToString(), 9600, Parity.None, 8, StopBits.One);

                    _Port.Open();
                    _Port.DataReceived += new SerialDataReceivedEventHandler(DataRecieved);
                    ChrPlug.SerialPortReader.StartOnMono(_Port, DataRecieved);

                    _Input = "";
                    _bTimeOut = false;

                    _Port.Write("$VERS\r");
                    _TimeOutTimer.Start();

                    while (true)
                    {
                        // The pump's reply ends with a ">" prompt, which ends the wait early.
                        if (_Input.Contains(">")) break;
                        if (_bTimeOut) break;

                        Application.DoEvents();
                    }
                    _TimeOutTimer.Stop();

                    _Port.Close();

                    // Both substrings must appear, including the space inside "15-11- 2".
                    if (_Input.Contains("1.10") && _Input.Contains("15-11- 2"))
                    {
                        _PumpPort = i;
                        break;
                    }
                }
                catch (Exception) { }
            }
        }

        private void SearchAutosampler()
        {
            for (int i = 1; i < 16; i++)
            {
                try
                {
                    _Port = new SerialPort("COM" + i.ToString(), 9600, Parity.None, 8, StopBits.One);

                    _Port.Open();
                    _Port.DataReceived += new SerialDataReceivedEventHandler(DataRecieved);
                    ChrPlug.SerialPortReader.StartOnMono(_Port, DataRecieved);

                    _Input = "";
                    _bTimeOut = false;

                    // Unlike the other two probes, this query is framed by the control characters
                    // with codes 2 and 3 and has no "$VERS\r" command.
                    _Port.Write(((char)2) + "10011001  0152" + ((char)3));
                    _TimeOutTimer.Start();

                    while (true)
                    {
                        if (_Input.Contains(">")) break;
                        if (_bTimeOut) break;

                        Application.DoEvents();
                    }
                    _TimeOutTimer.Stop();

                    _Port.Close();

                    // The port is accepted when the reply contains this substring.
                    if (_Input.Contains("10010152"))
                    {
                        _AutoSamplerPort = i;
                        break;
                    }
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// Runs on the serial port's event thread and appends whatever is buffered, so a reply
        /// split over several events is rebuilt in order in _Input.
        /// </summary>
        private void DataRecieved(object sender, SerialDataReceivedEventArgs e)
        {
            _Input += _Port.ReadExisting();
        }

        /// <summary>
        /// Returns the first DLL in the startup folder's System subfolder, in the order GetFiles
        /// lists them, whose full path contains the given text. It returns null if nothing matches
        /// or the folder cannot be read.
        /// </summary>
        private string FindDriver(string DriverNamePart)
        {
            try
            {
                string[] DriverList = Directory.GetFiles(Application.StartupPath + @"\System", "*.dll");

                foreach (string Driver in DriverList)
                {
                    if (Driver.Contains(DriverNamePart)) return Driver;
                }
            }   
            catch (Exception) { }

            return null;
        }

        #endregion
    }
}
