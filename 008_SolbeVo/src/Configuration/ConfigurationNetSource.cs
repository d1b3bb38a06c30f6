/*
 * Stores two URL strings, Url1 and Url2. The two-argument constructor sets both at once, while the
 * empty constructor leaves both null.
 */
namespace SolbeVo.Configuration
{
	public class ConfigurationNetSource
	{
		private string _Url1;

		private string _Url2;

		public ConfigurationNetSource()
		{
		}

		public ConfigurationNetSource(string Url1, string Url2)
		{
			_Url1 = Url1;
			_Url2 = Url2;
		}

		public string Url1 {
			get { return _Url1; }
			set { _Url1 = value; }
		}

		public string Url2 {
			get { return _Url2; }
			set { _Url2 = value; }
		}
	}
}
