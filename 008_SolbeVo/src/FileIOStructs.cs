using System;
using System.Runtime.InteropServices;

namespace SolbeVo
{
	/// <summary>Table of contents of a container file as the native calls hand it over.</summary>
	public unsafe struct cstarDataFileHeader
	{
		public uint unLines;
		public cstarDataFileHeaderline* lines;
	}

	/// <summary>One line of the table of contents: an object and where its data stands.</summary>
	public struct cstarDataFileHeaderline
	{
		public uint unTyp;
		public uint unPos;
		public uint unOffset;
		public uint unSize;
	}

	/// <summary>Head of a history chain that FileIO.History fills.</summary>
	public unsafe struct cstar_history_list
	{
		public cstar_history_list_rec* rec;
	}

	/// <summary>One link of a history chain; rec is one block with the author and reason behind it.</summary>
	public unsafe struct cstar_history_list_rec
	{
		public cstar_history_list_rec* next;
		public cstar_history_entry* rec;
		public uint type;
		public long tInserted;
	}

	/// <summary>History tree: siblings through next, the objects below one through Child.</summary>
	public unsafe struct cstar_history_list_all
	{
		public cstar_history_list_all* next;
		public cstar_history_list_all* Child;
		public cstar_history_list_rec* rec;
	}

	/// <summary>The history record of one object.</summary>
	public unsafe struct cstar_history_entry
	{
		public uint unPos;
		public uint unFlag;
		public uint unAffiliation;
		public char* Autor;
		public char* Reason;
	}

	/// <summary>Unmanaged blocks handed between FileIO and its callers.</summary>
	public static unsafe class FILEIO_Globaller
	{
		/// <summary>Allocates a zeroed block of unSize bytes.</summary>
		public static void* gs(uint unSize)
		{
			byte* block = (byte*)Marshal.AllocHGlobal((int)Math.Max(unSize, 1u));
			for (uint i = 0; i < unSize; i++)
				block[i] = 0;
			return block;
		}

		public static void gt(void* pBlock)
		{
			if (pBlock != null)
				Marshal.FreeHGlobal((IntPtr)pBlock);
		}

		public static void delete(void* pBlock)
		{
			gt(pBlock);
		}
	}
}

namespace std
{
	/// <summary>An open stream of the native file library; the managed container reads whole files instead.</summary>
	public struct u
	{
	}
}
