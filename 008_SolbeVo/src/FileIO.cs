using System.Linq;
using std;

namespace SolbeVo
{
	/// <summary>includes several functions that should support the reading from and writing to CStarOne Binary Data Files
	/// every Function in this class has unsafe pointer operations and failures could result in fatal Errors -
	/// BE CAREFULL !!!</summary>
	public unsafe partial class FileIO
	{
		public void CostumReadCStarData(cstarDataFileHeaderline* hline, std.u* pFile)
		{
		}

		/// <summary>
		/// Frees the line buffer before the header that points to it; a null header is ignored.
		/// </summary>
		public static void FreeCStarFileHeader(cstarDataFileHeader* pHeader)
		{
			if (pHeader != null)
			{
				FILEIO_Globaller.gt(pHeader->lines);
				FILEIO_Globaller.delete(pHeader);
			}
		}
	}
}
