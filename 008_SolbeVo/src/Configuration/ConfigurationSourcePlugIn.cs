/*
 * Describes a source plug-in by its Location and Parameter strings plus its own channel list,
 * which is separate from the list in ConfigurationADCSource.
 */
using System.Collections.Generic;
namespace SolbeVo.Configuration
{
	public class ConfigurationSourcePlugIn
	{
		/// <summary>
		/// Tag is a public field rather than a property. It is null by default and is neither read
		/// nor set in this class.
		/// </summary>
		public object Tag;
		private string _Location;
		private string _Parameter;
		private List<ConfigurationChannel> _Channels;

		public ConfigurationSourcePlugIn()
			: base()
		{
			_Channels = new List<ConfigurationChannel>();
		}

		public List<ConfigurationChannel> Channels {
			get { return _Channels; }
			set { _Channels = value; }
		}

		public string Location {
			get { return _Location; }
			set { _Location = value; }
		}

		public string Parameter {
			get { return _Parameter; }
			set { _Parameter = value; }
		}
	}
}
