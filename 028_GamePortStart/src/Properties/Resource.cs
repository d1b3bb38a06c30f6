using System.Drawing;
using System.Resources;

namespace GamePortStart.Properties
{
	/// <summary>
	/// The plug-in's texts (Resource.resx beside this file) and its picture. The picture art is not
	/// in the tree: a blank placeholder stands in.
	/// </summary>
	internal static class Resource
	{
		private static ResourceManager _Manager = new ResourceManager(typeof(Resource));

		internal static string Description { get { return _Manager.GetString("Description"); } }
		internal static string ConfigLoadError { get { return _Manager.GetString("ConfigLoadError"); } }
		internal static string ConfigJoystickNo { get { return _Manager.GetString("ConfigJoystickNo"); } }
		internal static string ConfigButtonNo { get { return _Manager.GetString("ConfigButtonNo"); } }
		internal static string ConfigValveID { get { return _Manager.GetString("ConfigValveID"); } }
		internal static Bitmap GamePortStart { get { return new Bitmap(32, 32); } }
	}
}
