/*
 * Stores two strings, IQ and OQ. The constructor sets both explicitly to null, and neither is
 * checked here.
 */
namespace SolbeVo.Configuration
{
	public class ConfigurationQualification
	{

		private string _IQ;

		private string _OQ;

		public ConfigurationQualification()
		{
			_IQ = null;
			_OQ = null;
		}

		public string IQ {
			get { return _IQ; }
			set { _IQ = value; }
		}

		public string OQ {
			get { return _OQ; }
			set { _OQ = value; }
		}
	}
}
