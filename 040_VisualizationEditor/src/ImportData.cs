using System;

namespace VisualizationEditor
{
	/// <summary>
	/// The ImportData class is used to store the data for import in a seperate class.
	/// </summary>
	public class ImportData
	{
		/// <summary>
		/// Stores original name of element
		/// </summary>
		public string OriginalName;
		/// <summary>
		/// Should be imported?
		/// </summary>
		public bool Import;
		/// <summary>
		/// Name of the imported element
		/// </summary>
		public string ImportName;
		/// <summary>
		/// Type of imported element
		/// </summary>
		public ImportDataType Type;
	}
}
