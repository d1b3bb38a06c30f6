/*
 * Represents one documentation section: a Title, which is null by default, and an Entrys list of
 * strings. The constructor creates the list empty and the getter exposes it directly.
 */
using System.Collections.Generic;
namespace SolbeVo.Configuration
{

	public class ConfigurationDocEntry
	{
		private string _Title;
		private List<string> _Entrys;

		public ConfigurationDocEntry()
			: base()
		{
			_Entrys = new List<string>();
		}

		public string Title {
			get { return _Title; }
			set { _Title = value; }
		}

		public List<string> Entrys {
			get { return _Entrys; }
			set { _Entrys = value; }
		}
	}
}
