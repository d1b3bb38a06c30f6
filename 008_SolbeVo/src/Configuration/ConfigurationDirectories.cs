/*
 * Stores a single data directory path, which is null until set and never checked here.
 */
namespace SolbeVo.Configuration
{
	public class ConfigurationDirectories
	{

		private string _DataDirectory;

		public ConfigurationDirectories()
		{
		}

		public string DataDirectory {
			get { return _DataDirectory; }
			set { _DataDirectory = value; }
		}
	}
}
