/*
 * Holds documentation as an ordered list of ConfigurationDocEntry items, each a title with its
 * text lines. The list starts empty.
 */
using System.Collections.Generic;
namespace SolbeVo.Configuration
{
	public class ConfigurationDoc
	{

		private List<ConfigurationDocEntry> _Documentation;

		public ConfigurationDoc()
		{
			_Documentation = new List<ConfigurationDocEntry>();
		}

		public List<ConfigurationDocEntry> Documentation {
			get { return _Documentation; }
			set { _Documentation = value; }
		}
	}
}
