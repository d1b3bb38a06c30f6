namespace SolbeVo.Method {
	using System;

	/// <summary>
	/// no sampleinfo was available for the FileIO-Wrapped function
	/// </summary>
	public class NoSampleInfoAvailable : System.Exception {
		/// <summary>
		/// creator
		/// </summary>
		public NoSampleInfoAvailable() : base("No sample info available") {
		}
	}
}
