/*
 * Holds the settings of one sampler: a name, serial-port values, an Adr value, a network address
 * and port, a driver DLL name, Loop, MaxVol, Volume and MaxInj, a list of optional parameters and
 * a NoVialHandling choice. The nested enum names the two choices, StopMethod and SkipVial, and the
 * NoVialCare property reads or writes that choice. As in the other device classes, accessors pass
 * values straight through.
 */
using System.Collections.Generic;
using System.IO.Ports;
namespace SolbeVo.Configuration
{
	public class ConfigurationSampler
	{

		/// <summary>
		/// StopMethod is the first member and so has the value 0. Because of that,
		/// default(NoVialHandling) and an unset field also give StopMethod, the same as the
		/// constructor's explicit assignment.
		/// </summary>
		public enum NoVialHandling
		{
			StopMethod,
			SkipVial
		}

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
		private int _nLoop;
		private float _fMaxVol;
		private int _nVolume;
		private int _nMaxInj;
		private NoVialHandling _VialHandling;
		private List<ConfigurationOptionalParameter> _OptinalPar;

		/// <summary>
		/// Apart from the vial handling and serial defaults, every field keeps its implicit value.
		/// Port, Adr, Loop, Volume, MaxInj and NetworkPort start at 0, MaxVol at 0.0, the flags at
		/// false, and Name, NetwortkAdress and DriverDLL at null.
		/// </summary>
		public ConfigurationSampler()
		{
			_OptinalPar = new List<ConfigurationOptionalParameter>();
			// Defaults
			_VialHandling = NoVialHandling.StopMethod;

			//Defines the default values for the serial port
			_nBaudRate = 9600;
			_nDataBits = 8;
			_StopBits = StopBits.One;
			_Parity = Parity.None;
			_bRTSEnabled = false;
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

		public int Loop {
			get { return _nLoop; }
			set { _nLoop = value; }
		}

		public float MaxVol {
			get { return _fMaxVol; }
			set { _fMaxVol = value; }
		}

		public int Volume {
			get { return _nVolume; }
			set { _nVolume = value; }
		}

		public int MaxInj {
			get { return _nMaxInj; }
			set { _nMaxInj = value; }
		}

		public List<ConfigurationOptionalParameter> OptinalPar {
			get { return _OptinalPar; }
			set { _OptinalPar = value; }
		}

		public string Name {
			get { return _Name; }
			set { _Name = value; }
		}

		public NoVialHandling NoVialCare {
			get { return _VialHandling; }
			set { _VialHandling = value; }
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
	}
}
