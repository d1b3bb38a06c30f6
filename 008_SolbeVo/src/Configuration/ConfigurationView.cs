/*
 * Stores one image path, set either by the one-argument constructor or through ImagePath.
 */
namespace SolbeVo.Configuration
{
	public class ConfigurationView
	{

		private string _ImagePath;

		public ConfigurationView()
		{

		}

		public ConfigurationView(string ImagePath)
		{
			_ImagePath = ImagePath;
		}

		public string ImagePath {
			get { return _ImagePath; }
			set { _ImagePath = value; }
		}

	}
}
