/*
 * Stores the settings of a DAD source: integration, resolution, a wavelength window, an integer
 * Min/Max range, the same five integer settings the ADC source has, a diode count, five values P0
 * to P4, a recording flag and a parameter string. Every property passes its value straight through
 * without range checks.
 */
namespace SolbeVo.Configuration
{
	public class ConfigurationDADSource
	{

		private int _nIntegration;

		private double _dResolution;

		private float _fWaveMin;

		private float _fWaveMax;

		private int _nMin;

		private int _nMax;

		private int _nSlicewidth;

		private int _nSlopesens;

		private int _nMaxbase;

		private int _nSkimratio;

		private int _nFilter;

		private int _nDiodes;

		/// <summary>
		/// P0 to P4 are not assigned by the constructor, so they start at 0.0.
		/// </summary>
		private double _dP0;

		private double _dP1;

		private double _dP2;

		private double _dP3;

		private double _dP4;

		private bool _bRecordDADData;

		private string _Parameter;
		/// <summary>
		/// Defaults are Integration 50, Resolution 0.8, WaveMin 190, WaveMax 400, Min -10, Max 200,
		/// Slicewidth 500, Filter 5, Diodes 256, RecordDADData true and Parameter an empty string.
		/// Slopesens, Maxbase and Skimratio start at 0 here, whereas ConfigurationADCSource starts
		/// Slopesens at 40 and Maxbase at 500.
		/// </summary>
		public ConfigurationDADSource()
		{
			_nIntegration = 50;
			_dResolution = 0.8;
			_fWaveMin = 190;
			_fWaveMax = 400;
			_nMin = -10;
			_nMax = 200;
			_nSlicewidth = 500;
			_nSlopesens = 0;
			_nMaxbase = 0;
			_nSkimratio = 0;
			_nFilter = 5;
			_nDiodes = 256;

			_bRecordDADData = true;

			_Parameter = "";
		}

		public int Integration {
			get { return _nIntegration; }
			set { _nIntegration = value; }
		}

		public double Resolution {
			get { return _dResolution; }
			set { _dResolution = value; }
		}

		public bool RecordDADData {
			get { return _bRecordDADData; }
			set { _bRecordDADData = value; }
		}

		public float WaveMin {
			get { return _fWaveMin; }
			set { _fWaveMin = value; }
		}

		public float WaveMax {
			get { return _fWaveMax; }
			set { _fWaveMax = value; }
		}

		/// <summary>
		/// Min and Max are integers here, unlike the float pair in ConfigurationADCSource, so they
		/// cannot hold fractional bounds.
		/// </summary>
		public int Min {
			get { return _nMin; }
			set { _nMin = value; }
		}

		public int Max {
			get { return _nMax; }
			set { _nMax = value; }
		}

		public int Slicewidth {
			get { return _nSlicewidth; }
			set { _nSlicewidth = value; }
		}

		public int Slopesens {
			get { return _nSlopesens; }
			set { _nSlopesens = value; }
		}

		public int Maxbase {
			get { return _nMaxbase; }
			set { _nMaxbase = value; }
		}

		public int Skimratio {
			get { return _nSkimratio; }
			set { _nSkimratio = value; }
		}

		public int Filter {
			get { return _nFilter; }
			set { _nFilter = value; }
		}

		public int Diodes {
			get { return _nDiodes; }
			set { _nDiodes = value; }
		}

		public double P0 {
			get { return _dP0; }
			set { _dP0 = value; }
		}

		public double P1 {
			get { return _dP1; }
			set { _dP1 = value; }
		}

		public double P2 {
			get { return _dP2; }
			set { _dP2 = value; }
		}

		public double P3 {
			get { return _dP3; }
			set { _dP3 = value; }
		}

		public double P4 {
			get { return _dP4; }
			set { _dP4 = value; }
		}

		public string Parameter {
			get { return _Parameter; }
			set { _Parameter = value; }
		}
	}
}
