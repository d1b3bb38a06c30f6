/*
 * Stores the connection settings for one high-pressure entry, with the same serial and network
 * fields as the pump, sampler and detector classes plus a driver DLL name. ConfigurationPump keeps
 * a list of these entries in HighPressureData.
 */
using System.IO.Ports;
namespace SolbeVo.Configuration
{
	public class ConfigurationHightPressureEntry
	{
		private int _nPort;
		private int _nBaudRate;
		private int _nDataBits;
		private StopBits _StopBits;
		private Parity _Parity;
		private bool _bRTSEnabled;
		private int _nAdr;
		private bool _bIsNetChannel;
		private string _DriverDLL;
		private bool _bIsNetwork;
		private string _NetwortkAdress;
		private int _nNetworkPort;

		/// <summary>
		/// Unlike the other device classes, this constructor sets every default explicitly,
		/// including Adr 1 rather than 0, NetwortkAdress null and NetworkPort 0. Only DriverDLL is
		/// left to its implicit null.
		/// </summary>
		public ConfigurationHightPressureEntry()
		{
			_nPort = 0;
			_nBaudRate = 9600;
			_nDataBits = 8;
			_StopBits = StopBits.One;
			_Parity = Parity.None;
			_bRTSEnabled = false;
			_nAdr = 1;
			_bIsNetChannel = false;
			_bIsNetwork = false;
			_NetwortkAdress = null;
			_nNetworkPort = 0;
		}

		public int Port {
			get { return _nPort; }
			set { _nPort = value; }
		}

		public bool RTSEnabled {
			get { return _bRTSEnabled; }
			set { _bRTSEnabled = value; }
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

		public int Adr {
			get { return _nAdr; }
			set { _nAdr = value; }
		}

		public bool IsNetChannel {
			get { return _bIsNetChannel; }
			set { _bIsNetChannel = value; }
		}

		public string DriverDLL {
			get { return _DriverDLL; }
			set { _DriverDLL = value; }
		}

		/// <summary>
		/// This class does not tie IsNetwork to the serial fields. Code reading the entry must
		/// check IsNetwork itself to know which set applies.
		/// </summary>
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
	}
}
