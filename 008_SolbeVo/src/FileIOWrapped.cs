using System;
using System.Collections.Generic;
using System.Linq;
using std;

namespace SolbeVo
{
	/// <summary>
	/// Converts managed strings and byte arrays into native buffers for the FileIO calls and frees
	/// them once each call returns.
	/// </summary>
	public class FileIOWrapped
	{
		//predefined CStarOne standards
		//Objecttypes
		#region Public_Types

		public static int DOCHEADER = 2;	//Docheader
		public static int CHROMATOGRAMM = 3;	//Chromatogram
		public static int PEAKARRAY = 4;	//Peakarray
		public static int RESULT = 5;	//Method results
		public static int ANNOATION = 6;	//Anotations
		public static int AUDIT = 107;//.aut
		public static int AUDIT_PREVIOUS_1 = 7;	//Audit previous 1
		public static int METHOD_PREVIOUS_1 = 8;	//Method previous 1
		public static int METHOD = 108;//.met
		public static int CONFIG = 9;	//CStarOne Configuration
		public static int DAD = 10; //Spectral chromatogram
		public static int SPECTRUM = 11; //Spectrum of a single timeslice
		public static int CALIBDATA = 12;	//Calibration Data
		public static int PEAKPURITY = 13; //Puritytables and sequences
		public static int ADDITIONALTRACK = 14; //Additional Tracks
		public static int METHODAUDIT = 15; //Method Audit trail
		public static int SAMPLEINFO = 16; //Sample information
		public static int SUMMARY_CALCULATION = 17;	//Summarized results for average
		public static int SEQUENCE = 18;	//Sequence table
		public static int SEQUENCE_AUDIT = 20;	//Sequence audit
		public static int METHOD_DOCUMENTATON = 21;	//Method documentation
		public static int CALIBDATA_DOCUMENTATION = 22;	//configuration documentation

		//Extensions

		// positive Objects bigger ObjectTypes are described in the FileIO.h 
		public static int METHOD_EXTENSION = 10000;

		#endregion

		#region History
		/// <summary>
		/// Managed copy of one history record: tInserted comes from the list node, the other fields
		/// from the record it points to.
		/// </summary>
		public class cstar_history_entry_wr
		{
			public Int64 tInserted;
			public string Autor;
			public string Reason;
			public uint unPos;
			public uint unAffiliation;
			public uint unFlag;
		};

		/// <summary>
		/// Defaults to reversed order, so the result runs opposite to the native chain.
		/// </summary>
		public static List<cstar_history_entry_wr> History(string Filename, int nTypID)
		{
			return History(Filename, nTypID, true);
		}

		/// <summary>
		/// Copies the native records of the requested type into managed entries, then frees the
		/// native list and the filename buffer. With bReverse each entry is inserted at the front,
		/// so for a chain A, B, C the result is C, B, A.
		/// </summary>
		public static List<cstar_history_entry_wr> History(string Filename, int nTypID, bool bReverse)
		{
			unsafe
			{
				// This list header is released with gt after its records are freed.
				cstar_history_list* cstarList = (cstar_history_list*)FILEIO_Globaller.gs((uint)sizeof(cstar_history_list));

				List<cstar_history_entry_wr> List = new List<cstar_history_entry_wr>();

				IntPtr pfilename = System.Runtime.InteropServices.Marshal.StringToHGlobalUni(Filename);
				char* ptrFilename = (char*)pfilename.ToPointer();

				bool btRet = FileIO.History(ptrFilename, (uint)nTypID, cstarList);
				cstar_history_list_rec* recTop = cstarList->rec;
				cstar_history_list_rec* recBottom = recTop;
				// The walk stops at null or at the fixed marker value.
				while (recBottom != null && recBottom != (cstar_history_list_rec*)0xDDDDDDDD)
				{
					// Records of other types are skipped here but are still freed below.
					if (recBottom->type == (uint)nTypID)
					{
						cstar_history_entry_wr newEntry = new cstar_history_entry_wr();
						newEntry.tInserted = recBottom->tInserted;

						cstar_history_entry* rec = recBottom->rec;
						newEntry.unAffiliation = rec->unAffiliation;
						newEntry.unFlag = rec->unFlag;
						newEntry.unPos = rec->unPos;

						char* pAutor = rec->Autor;
						// Author and reason are copied into managed strings while the native
						// records are still alive.
						newEntry.Autor = System.Runtime.InteropServices.Marshal.PtrToStringUni(new IntPtr(pAutor));
						char* pReason = rec->Reason;
						newEntry.Reason = System.Runtime.InteropServices.Marshal.PtrToStringUni(new IntPtr(pReason));

						if (bReverse) List.Insert(0, newEntry);
						else
							List.Add(newEntry);

					}


					recBottom = recBottom->next;
				}

				// FreeRecHistoryList dereferences its head, so it is only called for a non-empty
				// chain.
				if (recTop != null)
					FileIO.FreeRecHistoryList(&recTop);
				FILEIO_Globaller.gt(cstarList);

				System.Runtime.InteropServices.Marshal.FreeHGlobal(pfilename);
				return List;
			}
		}
		#endregion

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public static bool ValidateFileLength(string Filename)
		{
			unsafe
			{
				bool Ret;
				// The name is marshalled as a null-terminated UTF-16 buffer and freed only after
				// the native call returns.
				IntPtr pfilename = System.Runtime.InteropServices.Marshal.StringToHGlobalUni(Filename);
				Ret = FileIO.ValidateFileLength((char*)pfilename.ToPointer());
				System.Runtime.InteropServices.Marshal.FreeHGlobal(pfilename);
				return Ret;
			}
		}

		public static byte NewCStarFile(string Filename)
		{
			unsafe
			{
				byte Ret;
				IntPtr pfilename = System.Runtime.InteropServices.Marshal.StringToHGlobalUni(Filename);
				Ret = FileIO.NewCStarFile((char*)pfilename.ToPointer());
				System.Runtime.InteropServices.Marshal.FreeHGlobal(pfilename);
				return Ret;
			}
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public static bool DeleteObject(string FileName, uint unTyp, int nPos)
		{
			unsafe
			{
				bool Ret;
				IntPtr pfilename = System.Runtime.InteropServices.Marshal.StringToHGlobalUni(FileName);
				Ret = FileIO.DeleteObject((char*)pfilename.ToPointer(), unTyp, nPos);
				System.Runtime.InteropServices.Marshal.FreeHGlobal(pfilename);
				return Ret;
			}
		}
		/// <summary>just returns, without any eception, if the file can either be read or written to otherwise there is an IO exception</summary>
		public static void CheckCStarFile(string Filename, System.IO.FileAccess access)
		{
			// FileMode.Open throws if the file is missing or the requested access is refused; the
			// handle is closed at once.
			System.IO.File.Open(Filename, System.IO.FileMode.Open, access).Close();

		}

		/// <summary>Reads the object of type unTypID at position nPos: its data, its affiliation (boxed uint) and its size.</summary>
		/// <returns>false when the file is no valid container or holds no such object</returns>
		public static bool LoadCStarData(string Filename, uint unTypID, int nPos, ref byte[] Data, ref ValueType Affiliation, ref int nSize)
		{
			uint nextPos;
			List<FileIO.CStarObject> objects;
			if (!FileIO.ReadContainer(Filename, out nextPos, out objects))
				return false;
			FileIO.CStarObject o = FileIO.Find(objects, unTypID, nPos);
			if (o == null)
				return false;
			Data = o.Data;
			Affiliation = o.Affiliation;
			nSize = o.Data.Length;
			return true;
		}

		/// <summary>insert/update the given data for the given id</summary>
		/// <param name="Filename">the file to add the object</param>
		/// <param name="BinaryData">the data content to insert/update</param>
		/// <param name="unID">the unique ID of the data to insert/update</param>
		/// <param name="Autor">the user who has insterted/updated the data</param>
		/// <param name="Reason">Reason for the insertion/updating</param>
		/// <param name="unAffiliation">the Affiliation level of the TOC (enum from FileIO)</param>
		/// <returns>true if successful, false on failure</returns>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public static bool SaveCStarData(string Filename, byte[] BinaryData, uint unID, uint unFlags, string Autor, string Reason, uint unAffiliation)
		{
			unsafe
			{
				// The array is copied into a native buffer of the same length, and that length is
				// what is passed on; the buffer is freed after the save.
				byte* data = (byte*)FILEIO_Globaller.gs((uint)BinaryData.Length);
				for (int i = 0; i < BinaryData.Length; i++)
					data[i] = BinaryData[i];
				bool fRet;
				IntPtr pfilename = System.Runtime.InteropServices.Marshal.StringToHGlobalUni(Filename);
				IntPtr pautor = System.Runtime.InteropServices.Marshal.StringToHGlobalUni(Autor);
				IntPtr preason = System.Runtime.InteropServices.Marshal.StringToHGlobalUni(Reason);

				char* ptrFilename = (char*)pfilename.ToPointer();
				char* ptrAutor = (char*)pautor.ToPointer();
				char* ptrReason = (char*)preason.ToPointer();

				fRet = FileIO.SaveCStarData(ptrFilename, (void*)data, (uint)BinaryData.Length, (uint)unID, unFlags, ptrAutor, ptrReason, unAffiliation);

				// All three string buffers and the data buffer are released only after the native
				// call returns.
				System.Runtime.InteropServices.Marshal.FreeHGlobal(pfilename);
				System.Runtime.InteropServices.Marshal.FreeHGlobal(pautor);
				System.Runtime.InteropServices.Marshal.FreeHGlobal(preason);
				FILEIO_Globaller.gt((void*)data);


				return fRet;
			}
		}


		/// <summary>looks for the data with the given id, and replaces it with the new data. If the data with the id is not fount the function fails</summary>
		/// <param name="Filename">the file to work on</param>
		/// <param name="unTypID">the type of data, that should be replaces</param>
		/// <param name="nPos">and the positition of the Data</param>
		/// <param name="NewBinaryData">the new Data to insert</param>
		/// <param name="unSize">The size of The new Data in bytes</param>
		/// <returns>true if successfull, false on errors</returns>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public static bool Replace(string Filename, uint unTypID, int nPos, byte[] NewBinaryData, uint unSize)
		{
			unsafe
			{
				IntPtr pfilename = System.Runtime.InteropServices.Marshal.StringToHGlobalUni(Filename);
				char* ptrFilename = (char*)pfilename.ToPointer();

				// The new data is copied into a native buffer that is freed, together with the
				// filename, after the call.
				byte* data = (byte*)FILEIO_Globaller.gs((uint)NewBinaryData.Length);
				for (int i = 0; i < NewBinaryData.Length; i++)
					data[i] = NewBinaryData[i];
				bool Ret = FileIO.Replace(ptrFilename, unTypID, nPos, (void*)data, (uint)NewBinaryData.Length);

				System.Runtime.InteropServices.Marshal.FreeHGlobal(pfilename);

				FILEIO_Globaller.gt((void*)data);
				return Ret;
			}
		}

	}
}
