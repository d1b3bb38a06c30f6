namespace ChrUpdateInstaller.Properties
{
	/// <summary>
	/// The installer window's texts, from Strings.resx.
	/// </summary>
	internal static class Strings
	{
		static readonly global::System.Resources.ResourceManager _rm =
			new global::System.Resources.ResourceManager("ChrUpdateInstaller.Properties.Strings", typeof(Strings).Assembly);

		internal static string CancelButtonCaption { get { return _rm.GetString("CancelButtonCaption"); } }

		internal static string FinishButtonCaption { get { return _rm.GetString("FinishButtonCaption"); } }
	}
}
