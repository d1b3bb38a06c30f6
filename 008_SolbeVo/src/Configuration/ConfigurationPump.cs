/*
 * Holds everything configured for one pump: a name, serial-port values, an Adr value, a network
 * address and port, and a driver DLL name. It also holds recording and confirmation flags, an
 * isocratic flag, an EqualibrationStop value, integer Min and Max, float Cycle and Value, a list
 * of optional parameters and a list of high-pressure entries. Every accessor reads or writes its
 * field directly, so the class enforces no ranges and no link between the serial and network
 * settings. Both lists are exposed as the stored objects, so edits through them change this
 * configuration.
 */
using System.Collections.Generic;
using System.IO.Ports;
namespace SolbeVo.Configuration
{
    public class ConfigurationPump
    {
        private string _Name;
        private int _nPort;
        private int _nBaudRate;
        private int _nDataBits;
        private StopBits _StopBits;
        private Parity _Parity;
        private bool _bRTSEnabled;
        private int _nAdr;
        private bool _bIsNetwork;
        private string _NetwortkAdress;
        private int _nNetworkPort;
        private bool _bRecordPressure;
        private bool _bConfirmSolvent;
        private bool _bIsIsocratic;
        private float _EqualibrationStop;
        private bool _bIsNetChannel;
        private string _DriverDLL;
        private int _nMin;
        private int _nMax;
        private float _fCycle;
        private float _fValue;
        private List<ConfigurationOptionalParameter> _OptinalPar;
        /// <summary>
        /// The constructor does not create this list, so it is null until a list is assigned. Code
        /// that iterates it must handle null.
        /// </summary>
        private List<ConfigurationHightPressureEntry> _HighPressureData;

        /// <summary>
        /// Sets the same serial defaults as the detector and sampler (9600 baud, 8 data bits, one
        /// stop bit, no parity, RTS off) and clears ConfirmSolvent and EqualibrationStop. Port,
        /// Adr, Min, Max and NetworkPort stay 0, Cycle and Value stay 0.0, and RecordPressure,
        /// IsIsocratic, IsNetwork and IsNetChannel stay false.
        /// </summary>
        public ConfigurationPump()
        {
            _OptinalPar = new List<ConfigurationOptionalParameter>();
            _nBaudRate = 9600;
            _nDataBits = 8;
            _StopBits = StopBits.One;
            _Parity = Parity.None;
            _bRTSEnabled = false;

            _bConfirmSolvent = false;
            _EqualibrationStop = 0f;
        }

        public int Port {
            get { return _nPort; }
            set { _nPort = value; }
        }

        public int Adr {
            get { return _nAdr; }
            set { _nAdr = value; }
        }

        public bool RTSEnabled {
            get { return _bRTSEnabled; }
            set { _bRTSEnabled = value; }
        }

        public bool IsNetChannel {
            get { return _bIsNetChannel; }
            set { _bIsNetChannel = value; }
        }

        public bool RecordPressure {
            get { return _bRecordPressure; }
            set { _bRecordPressure = value; }
        }

        public string DriverDLL {
            get { return _DriverDLL; }
            set { _DriverDLL = value; }
        }

        /// <summary>
        /// Min and Max are plain integers, and nothing checks that Min is below Max.
        /// </summary>
        public int Min {
            get { return _nMin; }
            set { _nMin = value; }
        }

        public int Max {
            get { return _nMax; }
            set { _nMax = value; }
        }

        public float Cycle {
            get { return _fCycle; }
            set { _fCycle = value; }
        }

        public float Value {
            get { return _fValue; }
            set { _fValue = value; }
        }

        public List<ConfigurationOptionalParameter> OptinalPar {
            get { return _OptinalPar; }
            set { _OptinalPar = value; }
        }

        public string Name {
            get { return _Name; }
            set { _Name = value; }
        }

        public List<ConfigurationHightPressureEntry> HighPressureData {
            get { return _HighPressureData; }
            set { _HighPressureData = value; }
        }

        public int PortBaudRate {
            get { return _nBaudRate; }
            set { _nBaudRate = value; }
        }

        public int PortDataBits {
            get { return _nDataBits; }
            set { _nDataBits = value; }
        }

        public StopBits PortStopBits {
            get { return _StopBits; }
            set { _StopBits = value; }
        }

        public Parity PotParity {
            get { return _Parity; }
            set { _Parity = value; }
        }

        public bool IsNetwork {
            get { return _bIsNetwork; }
            set { _bIsNetwork = value; }
        }

        public string NetwortkAdress {
            get { return _NetwortkAdress; }
            set { _NetwortkAdress = value; }
        }

        public int NetworkPort {
            get { return _nNetworkPort; }
            set { _nNetworkPort = value; }
        }

        public bool ConfirmSolvent {
            get { return _bConfirmSolvent; }
            set { _bConfirmSolvent = value; }
        }

        public float EqualibrationStop {
            get { return _EqualibrationStop; }
            set { _EqualibrationStop = value; }
        }

        public bool IsIsocratic {
            get { return _bIsIsocratic; }
            set { _bIsIsocratic = value; }
        }
    }
}
