/*
 * Collects the settings for one detector: a name, serial-port values, an Adr value, a network
 * address and port, a driver DLL name, wavelength, range with its units, and a list of optional
 * parameters. The baud rate, data bits, StopBits and Parity values use the same types as
 * System.IO.Ports.SerialPort. The class does not choose between serial and network; IsNetwork and
 * the port fields are stored side by side.
 */
using System.Collections.Generic;
using System.IO.Ports;
namespace SolbeVo.Configuration
{
	public class ConfigurationDetector
	{
		private string _Name;
		private int _nPort;
		private int _nBaudRate;
		private int _nDataBits;
		private StopBits _StopBits;
		private Parity _Parity;
		private bool _bRTSEnabled;
		private int _nAdr;
		private bool _bIsNetChannel;
		private bool _bIsNetwork;
		private string _NetwortkAdress;
		private int _nNetworkPort;
		private string _DriverDLL;
		private int _nWavelength;
		private int _nRange;
		private bool _bIsDataSource;
		private string _RangeUnits;
		private List<ConfigurationOptionalParameter> _OptinalPar;

		/// <summary>
		/// Only the serial settings and the optional-parameter list get values here. Port, Adr,
		/// Wavelength, Range and NetworkPort start at 0, the flags at false and the strings at
		/// null.
		/// </summary>
		public ConfigurationDetector()
		{
			_OptinalPar = new List<ConfigurationOptionalParameter>();
			//Defines the default values for the serial port
			_nBaudRate = 9600;
			_nDataBits = 8;
			_bRTSEnabled = false;
			_StopBits = StopBits.One;
			_Parity = Parity.None;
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

		public int Wavelength {
			get { return _nWavelength; }
			set { _nWavelength = value; }
		}

		public int Range {
			get { return _nRange; }
			set { _nRange = value; }
		}

		/// <summary>
		/// Returns the live list, so edits through it change this object. Assigning null leaves
		/// later readers to handle a null list.
		/// </summary>
		public List<ConfigurationOptionalParameter> OptinalPar {
			get { return _OptinalPar; }
			set { _OptinalPar = value; }
		}

		public string Name {
			get { return _Name; }
			set { _Name = value; }
		}

		public bool IsDataSource {
			get { return _bIsDataSource; }
			set { _bIsDataSource = value; }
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


		public string DriverDLL {
			get { return _DriverDLL; }
			set { _DriverDLL = value; }
		}

		public string RangeUnits {
			get { return _RangeUnits; }
			set { _RangeUnits = value; }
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

		/// <summary>
		/// PotParity is the parity accessor, with the same name the pump, sampler and high-pressure
		/// classes use.
		/// </summary>
		public Parity PotParity {
			get { return _Parity; }
			set { _Parity = value; }
		}
	}
}
