namespace CyteVan.Properties
{
	/// <summary>
	/// The DAD page's texts, from Strings.resx.
	/// </summary>
	internal static class Strings
	{
		static readonly global::System.Resources.ResourceManager _rm =
			new global::System.Resources.ResourceManager("CyteVan.Properties.Strings", typeof(Strings).Assembly);

		internal static string DADName { get { return _rm.GetString("DADName"); } }
	}
}
