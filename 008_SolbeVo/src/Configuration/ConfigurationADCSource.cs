/*
 * Holds the settings of one ADC source as a mutable bag of values: a channel list, an optional
 * plug-in description, an ExternalStop flag, five integer settings, a float Min/Max pair and two
 * board serial strings. Each property reads or writes its backing field directly with no checks,
 * so callers must validate any value they pass in.
 */
using System.Collections.Generic;
namespace SolbeVo.Configuration
{
	public class ConfigurationADCSource
	{

		private List<ConfigurationChannel> _Channels;
		private ConfigurationSourcePlugIn _SourcePlugIn;
		private bool _bExternalStop;
		private int _nSlicewidth;
		private int _nSlopesens;
		private int _nSkimratio;
		private int _nMaxbase;
		private int _nFilter;
		private float _fMin;
		private float _fMax;
		private string _Board1;
		private string _Board2;

		/// <summary>
		/// Defaults are Slicewidth 500, Slopesens 40, Skimratio 0, Maxbase 500, Filter 5, Min -10
		/// and Max 200. SourcePlugIn, Board1Serial and Board2Serial are left null.
		/// </summary>
		public ConfigurationADCSource()
		{
			_Channels = new List<ConfigurationChannel>();
			_bExternalStop = false;
			_nSlicewidth = 500;
			_nSlopesens = 40;
			_nSkimratio = 0;
			_nMaxbase = 500;
			_nFilter = 5;
			_fMin = -10;
			_fMax = 200;
		}

		/// <summary>
		/// Returns the stored list itself, so adding channels through it changes this object.
		/// Assigning null replaces the empty list the constructor made.
		/// </summary>
		public List<ConfigurationChannel> Channels {
			get { return _Channels; }
			set { _Channels = value; }
		}

		public bool ExternalStop {
			get { return _bExternalStop; }
			set { _bExternalStop = value; }
		}

		public int Slicewidth {
			get { return _nSlicewidth; }
			set { _nSlicewidth = value; }
		}

		public int Slopesens {
			get { return _nSlopesens; }
			set { _nSlopesens = value; }
		}

		public int Skimratio {
			get { return _nSkimratio; }
			set { _nSkimratio = value; }
		}

		public int Maxbase {
			get { return _nMaxbase; }
			set { _nMaxbase = value; }
		}

		public int Filter {
			get { return _nFilter; }
			set { _nFilter = value; }
		}

		public float Min {
			get { return _fMin; }
			set { _fMin = value; }
		}

		public float Max {
			get { return _fMax; }
			set { _fMax = value; }
		}

		public string Board1Serial {
			get { return _Board1; }
			set { _Board1 = value; }
		}

		public string Board2Serial {
			get { return _Board2; }
			set { _Board2 = value; }
		}

		public ConfigurationSourcePlugIn SourcePlugIn {
			get { return _SourcePlugIn; }
			set { _SourcePlugIn = value; }
		}
	}
}
