using System;

namespace ChrReprocess2
{
	/// <summary>
	/// The Global Constants are static members used globally through this application.
	/// </summary>
	internal class GlobalConstants
	{
		/// <summary>
		/// A delegate method to call upon a thread to invoke a method of a form.
		/// </summary>
		public delegate void CallVoidFloatFloatFunc(float a ,float b);
		/// <summary>
		/// A delegate method to call upon a thread to invoke a method of void that receives a void.
		/// </summary>
		public delegate void CallVoidVoidFunc();
		/// <summary>
		/// ResultGrid is a dynamic control, hence the grid manins a pos to the corespond column
		/// </summary>
		public const string ResultGridColumnPeakNr ="PeakNr";
		public const string ResultGridColumnRetTime = "RetTime";
		public const string ResultGridColumnArea ="Area";
		public const string ResultGridColumnHeight = "Height";
		public const string ResultGridColumnName = "Name";
		public const string ResultGridColumnPeakStart = "PeakStart";
		public const string ResultGridColumnPeakEnd = "PeakEnd";
		public const string ResultGridColumnWinnumber = "Winnumber";
		public const string ResultGridColumnResponse = "Response";
		public const string ResultGridColumnPercent = "Percent";
		public const string ResultGridColumnAbsolute = "Absolute";
		public const string ResultGridColumnRelative = "Relative";
		public const string ResultGridColumnAmount = "Amount";
		public const string ResultGridColumnWeight = "Weight";
		public const string ResultGridColumnBandWith = "BandWith";
		/// <summary>
		/// The key text is matched as written, so changing it separates the column from any code or
		/// stored data that looks it up by this key.
		/// </summary>
		public const string ResultGridColumnAsymetry = "Asymentry";
		public const string ResultGridColumnPlateno = "Plateno";
		public const string ResultGridColumnHetp = "Hetp";
		public const string ResultGridColumnKPrime = "KPrime";
		/// <summary>
		/// The key text is matched as written, so change it only together with every place that
		/// reads this key.
		/// </summary>
		public const string ResultGridColumnResolution = "Resulution";
		public const string ResultGridColumnSelectivity = "Selectivity";
		public const string ResultGridColumnCode = "Code";
		public const string ResultGridColumnDeviation = "DeviationResult";
		public const string ResultGridCellAlignment ="ResultCellAlignment";
		public const string WindowSeperatorTag = "OPENFORMSEP";
		public const string TempFileRootName = "ChrTemp";
		/// <summary>
		/// This extension includes the dot, so it can be appended directly to a temp file name.
		/// </summary>
		public const string TempFileExt = ".cfd";
		/// <summary>
		/// This extension has no dot, for places that need the bare extension.
		/// </summary>
		public const string FileExtension = "cfd";
		public const int SolvenCompositionFuncCode=2;
		// The minimum live time befor opening the chromatogram 
		public const int MinStartScreenLiveTime = 2;
		public const string RegistryReprocessBase = "Software\\BRIDEDEX GmbH\\ChrReprocess";
		/// <summary>
		/// Recent files are stored under the same key as the base reprocess settings, so both share
		/// one registry location.
		/// </summary>
		public const string RegestryRecentFiles = "Software\\BRIDEDEX GmbH\\ChrReprocess";
		public const string RegistryResultHeaderFoulder = "ResultHeader";
		public const string LastOpenedFoulder = "RecentFoulder";
		public const string RegestryRecentAnalysis = "Software\\BRIDEDEX GmbH\\RecentAnalyses";
		/// <summary>
		/// Holds the display settings for the viewer, kept apart from the reprocess settings.
		/// </summary>
		public const string RegistryChrViewBase = @"Software\BRIDEDEX GmbH\ChrView";
		public const string SkinFile = "ChrReprocessSkin"; 
		public const string ReferenceChrom = "ReferenceChrom";
		public const string ReferenceChromDisplay = "ReferenceChromDisplay";
		public const string ShowOnlineHelp = "ShowOnlineHelp";
		public const string ResultColorNorm = "ResultColorNorm";
		public const string ResultColorLow = "ResultColorLow";
		/// <summary>
		/// The value name is read as written, so renaming it drops a colour already saved in the
		/// registry.
		/// </summary>
		public const string ResultColorHigh = "ResultColorHight";
	}
	/// <summary>
	/// Summary description for NoChromOrDADInFileException.
	/// </summary>
	public class NoChromOrDADInFileException : Exception
	{
		/// <summary>
		/// Raised when a file holds no usable detector data, so callers can tell this case apart
		/// from other read errors.
		/// </summary>
		public NoChromOrDADInFileException()
		{
		}
	}
}
