/*
 * Stores valve settings as a list of ConfigurationValveEntry objects, each pairing a driver DLL
 * name with a connection string. The list starts empty and both strings start null.
 */
using System.Collections.Generic;
namespace SolbeVo.Configuration
{
	public class ConfigurationValveEntry
	{
		private string _DriverDLL;
		private string _ConnectionString;

		public ConfigurationValveEntry()
		{

		}

		public string DriverDLL {
			get { return _DriverDLL; }
			set { _DriverDLL = value; }
		}

		public string ConnectionString {
			get { return _ConnectionString; }
			set { _ConnectionString = value; }
		}
	}
	public class ConfigurationValve
	{
		private List<ConfigurationValveEntry> _Valves;

		public ConfigurationValve()
		{
			_Valves = new List<ConfigurationValveEntry>();
		}

		public List<ConfigurationValveEntry> Valves {
			get { return _Valves; }
			set { _Valves = value; }
		}
	}
}
