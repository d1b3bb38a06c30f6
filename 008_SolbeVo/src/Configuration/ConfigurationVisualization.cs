/*
 * Stores one visualization path string, which is null until a caller assigns it.
 */
namespace SolbeVo.Configuration
{
	public class ConfigurationVisualization
	{

		private string _VisualizationPath;

		public ConfigurationVisualization()
		{
		}

		public string VisualizationPath {
			get { return _VisualizationPath; }
			set { _VisualizationPath = value; }
		}
	}
}
