using System;
using System.Text;
using SolbeVo;
using SolbeVo.Peak;

/// <summary>Module globals of the former mixed assembly, in managed form.</summary>
internal static unsafe class Module1
{
	public static void* gs(uint unSize)
	{
		return FILEIO_Globaller.gs(unSize);
	}

	public static void gt(void* pBlock)
	{
		FILEIO_Globaller.gt(pBlock);
	}

	/// <summary>Writes a ushort char count and the UTF-16 chars (a null string as count 0); returns the bytes written.</summary>
	public static int WriteString(string Text, byte* pBlock)
	{
		if (Text == null)
			Text = "";
		*(ushort*)pBlock = (ushort)Text.Length;
		for (int i = 0; i < Text.Length; i++)
			((char*)(pBlock + 2))[i] = Text[i];
		return Text.Length * 2 + 2;
	}

	public static int Write2ByteVar(ushort Value, byte* pBlock)
	{
		*(ushort*)pBlock = Value;
		return 2;
	}

	public static int Write4ByteVar(float Value, byte* pBlock)
	{
		*(float*)pBlock = Value;
		return 4;
	}

	/// <summary>Reads what WriteString wrote and advances the offset.</summary>
	public static string ReadString(byte* pBlock, ref int nOffset)
	{
		int length = *(ushort*)(pBlock + nOffset);
		string text = new string((char*)(pBlock + nOffset + 2), 0, length);
		nOffset += length * 2 + 2;
		return text;
	}

	/// <summary>Orders peak marks by their time.</summary>
	public static int ComparePeakArrayEntry(PeakArrayEntry a, PeakArrayEntry b)
	{
		return a.time.CompareTo(b.time);
	}

	/// <summary>Encrypts Text with Key: each char plus the key's char at its place (cycling), as four hex digits.</summary>
	public static string gf(string Text, string Key)
	{
		StringBuilder sb = new StringBuilder();
		for (int i = 0; i < Text.Length; i++)
			sb.Append(((ushort)(Text[i] + Key[i % Key.Length])).ToString("X4"));
		return sb.ToString();
	}

	/// <summary>Undoes gf.</summary>
	public static string gg(string Text, string Key)
	{
		StringBuilder sb = new StringBuilder();
		for (int i = 0; i * 4 < Text.Length; i++)
			sb.Append((char)(ushort)(Convert.ToUInt16(Text.Substring(i * 4, 4), 16) - Key[i % Key.Length]));
		return sb.ToString();
	}
}
