/*
 * Scans a range of serial COM ports for devices that answer a simple text protocol, and records
 * the bus addresses and device types found on each port. Explore opens each port through an
 * ExplorerPort. That port sends a scan command, reads addresses from the reply, then queries each
 * address for an identification string. MultComDevice turns that string into a device type. A port
 * whose constructor or scan throws is skipped silently, so Ports holds only ports whose
 * LoadDevices returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO.Ports;
using System.Timers;
using System.Threading;
using System.Windows.Forms;

namespace SytaRio
{
    public class MultComDeviceExploerer
    {
        List<ExplorerPort> _DevicesOnPort;


        public MultComDeviceExploerer()
        {
            _DevicesOnPort = new List<ExplorerPort>();
        }

        public void Explore(int StartPort,int EndPort)
        {
            // Results from a previous scan are discarded. An EndPort below StartPort leaves the
            // list empty.
            _DevicesOnPort.Clear();
            for (int i = StartPort; i <= EndPort; i++)
            {
                try
                {
                    ExplorerPort ep = new ExplorerPort(i);
                    ep.LoadDevices();
                    _DevicesOnPort.Add(ep);
                    // Lets the UI process pending messages between ports, since the scan blocks
                    // the calling thread.
                    Application.DoEvents();
                }
                catch (Exception) { }
            }
        }


        public List<ExplorerPort> Ports { get { return _DevicesOnPort; } }


        public class ExplorerPort:IDisposable
        {
            int _PortNo;
            List<MultComDevice> _Devices;
            SerialPort _Port;
            System.Timers.Timer _TimeOutTimer;
            bool _bTimeOut;

            public ExplorerPort(int Port)
            {
                _bTimeOut = false;
                _PortNo = Port;
                _Devices = new List<MultComDevice>();
                // The 3000 ms Elapsed handler runs on a thread-pool thread and only sets the flag
                // that the read loops check.
                _TimeOutTimer = new System.Timers.Timer(3000);
                _TimeOutTimer.Elapsed += _TimeOutTimer_Elapsed;
                // For example, port 5 opens "COM5" at 9600 baud, 8 data bits, no parity and one
                // stop bit.
                _Port = new SerialPort("COM" + _PortNo.ToString(), 9600, Parity.None, 8, StopBits.One);
            }

            void _TimeOutTimer_Elapsed(object sender, ElapsedEventArgs e)
            {
                _bTimeOut = true;
            }


            public void LoadDevices()
            {
                _Port.Open();
                string dawnser = "";
                _Port.WriteLine("#s!");
                // The one-second sleep gives devices time to answer, because ReadExisting returns
                // whatever is already buffered without waiting. The timer around that single read
                // therefore only trips if the read itself takes over three seconds.
                Thread.Sleep(1000);
                StartTimeOutTimer();
                dawnser=_Port.ReadExisting();                
                StopTimeOutTimer();
                
                if (_bTimeOut)
                {
                    throw new Exception("Time Out");
                }

                // The port stays open until every ID query in GetDeviceID has finished.
                GetDevicesOnPort(dawnser);
                _Port.Close();

            }

            void GetDevicesOnPort(string AskReply)
            {
                List<int> adresses = new List<int>();

                // The first character of each piece after a '(' is parsed as a one-digit address,
                // so "(1..(3.." gives 1 and 3. Pieces that are empty or start with a non-digit
                // throw and are dropped, and duplicates are kept.
                string[] answer = AskReply.Split('(');

                foreach (string s in answer)
                {
                    try
                    {
                        adresses.Add(GetAdress(s));
                    }
                    catch(Exception ex) { }

                }

                //Loop each device and get the Identification and store in collection with Adress
                foreach (int Adr in adresses)
                {
                    // A device whose ID query times out, or whose reply has no digits, is skipped
                    // while the others still load.
                    try
                    {
                        _Devices.Add(new MultComDevice(GetDeviceID(Adr), Adr));
                    }
                    catch (Exception ex) { }
                }
            }

            string GetDeviceID(int Adr)
            {
            
                string dawnser = "";
                // For example, address 2 sends "#2id!" followed by the port's newline.
                _Port.WriteLine("#" + Adr.ToString() + "id!");
                StartTimeOutTimer();
                // Spins without sleeping, appending reads until a '>' appears or the timer sets
                // the flag.
                while (!dawnser.Contains(">") && !_bTimeOut)
                {
                    dawnser += _Port.ReadExisting();
                }
                StopTimeOutTimer();

                Application.DoEvents();
                if (_bTimeOut)
                {
                    throw new Exception("Time Out");
                }
                return dawnser;
            }


            int GetAdress(string adr)
            {
                return int.Parse(adr[0] + "");
            }

            
            public int Port { get { return _PortNo; } }

            public List<MultComDevice> Devices { get { return _Devices; } }

            void StartTimeOutTimer()
            {
                // The flag is cleared before each start so that an earlier timeout cannot end the
                // next wait at once.
                _bTimeOut = false;
                _TimeOutTimer.Start();
            }

            void StopTimeOutTimer()
            {            
                _TimeOutTimer.Stop();
            }

            public void Dispose()
            {
                try
                {
                    _TimeOutTimer.Dispose();
                    _Port.Dispose();
                }
                catch (Exception ex) { }
            }
        }


        public class MultComDevice
        {
            public enum Typ { Pump,Autosampler,Detector,Unknown }
            public Typ DeviceTyp;
            public int Adress;
            public int MyOwnPort;
            public string Driver;

            public MultComDevice() { }
            public MultComDevice(string DeviceReply, int Adress)
            {
                //Find last number
                this.Adress = Adress;
                bool FirstSweep = false;
                bool Exit = false;
                string Qdata = "";
                // Walks backwards so that only the last run of digits is collected, in reverse.
                // Exit stops earlier digits from reopening it. For example, "ID 12 v35>" collects
                // "53", which Reverse turns into "35".
                for (int i = DeviceReply.Length - 1; i >= 0; i--)
                {
                    if (Char.IsDigit(DeviceReply[i]))
                    {
                        if (!Exit)
                        {
                            FirstSweep = true; Exit = true;
                        }
                        if (FirstSweep)
                        {
                            Qdata += DeviceReply[i];
                        }
                    }
                    else if (FirstSweep) { FirstSweep = false; }
                }
                Qdata = Reverse(Qdata);

                if (Qdata.Length < 1) { throw new Exception("Invalid Awnser"); }                

                // The first digit of that run picks the type; in the example, '3' gives Detector.
                switch (Qdata[0])
                {
                    case '2': DeviceTyp = Typ.Pump; break;
                    case '3': DeviceTyp = Typ.Detector; break;
                    case '5': DeviceTyp = Typ.Autosampler; break;
                    default: DeviceTyp = Typ.Unknown; break;
                }

            }


            public static string Reverse(string s)
            {
                char[] charArray = s.ToCharArray();
                Array.Reverse(charArray);
                return new string(charArray);
            }



            /// <summary>
            /// Sets the type and address directly without parsing a reply, leaving MyOwnPort and
            /// Driver at their defaults.
            /// </summary>
            public MultComDevice(Typ t, int Adr) { DeviceTyp = t; Adress = Adr; }

           
        }



    }
}
