/*
 * Adds a History overload that covers every affiliation, plus routines that free linked native
 * history lists.
 */
using System.Runtime.InteropServices;
using SolbeVo;

namespace SolbeVo
{
	unsafe
public	partial class FileIO
	{
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe static bool History(char* pstrFilename, uint unTypId, cstar_history_list *list)
		{
			// The value equals AllAffiliations, so records of every channel are listed.
			return History(pstrFilename, unTypId, 4278124286u, list);
		}

		public static unsafe void FreeRecHistoryList (cstar_history_list_rec **ppRecList)
		{
			// The list must hold at least one node, because the first node is read before any
			// test, which is why FileIOWrapped.History checks for null first.
			cstar_history_list_rec *rtl = *ppRecList;
			cstar_history_list_rec *next;
			do
			{
				next  = rtl->next;
				FILEIO_Globaller.gt (rtl->rec);
				FILEIO_Globaller.delete(rtl);
				rtl = next;
			} while (next != null);
		}
		public static unsafe void FreeRecHistoryListAll (cstar_history_list_all **list)
		{
			cstar_history_list_all *rtl = *list;
			
			if (rtl != null )
			{
				cstar_history_list_all **tang;
				cstar_history_list_all *next;
				do
				{
				next  = rtl->next;
				tang  = &(rtl->Child);
				if (*tang != null)
				{
					
					// Frees each child chain depth-first before its parent node.
					FreeRecHistoryListAll (tang);
				}
			
				FILEIO_Globaller.delete (rtl);

				rtl = next;
				} while  (next != null);
			}
			
		
		}



	}
}
