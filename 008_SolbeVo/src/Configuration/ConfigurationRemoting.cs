/*
 * Stores one EnableRemoting flag, which stays false until a caller sets it.
 */
namespace SolbeVo.Configuration
{
	public class ConfigurationRemoting
	{
		private bool _bEnableRemoting;

		public ConfigurationRemoting()
		{
			
		}

		public bool EnableRemoting {
			get { return _bEnableRemoting; }
			set { _bEnableRemoting = value; }
		}
	}
}
