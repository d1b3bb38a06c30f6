namespace DADView.Properties
{
	/// <summary>
	/// The views' texts, from Strings.resx.
	/// </summary>
	internal static class Strings
	{
		static readonly global::System.Resources.ResourceManager _rm =
			new global::System.Resources.ResourceManager("DADView.Properties.Strings", typeof(Strings).Assembly);

		internal static string CopyPlotToClipboard { get { return _rm.GetString("CopyPlotToClipboard"); } }
		internal static string ZoomOut { get { return _rm.GetString("ZoomOut"); } }
		internal static string WaveLengthCaption { get { return _rm.GetString("WaveLengthCaption"); } }
		internal static string TimeCaption { get { return _rm.GetString("TimeCaption"); } }
		internal static string IntensityCaption { get { return _rm.GetString("IntensityCaption"); } }
		internal static string ChromatogramAt { get { return _rm.GetString("ChromatogramAt"); } }
		internal static string SpectrumAt { get { return _rm.GetString("SpectrumAt"); } }
	}
}
