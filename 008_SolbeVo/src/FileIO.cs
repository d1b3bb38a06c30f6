// The container file ("CStar container": .cfd data files, .met methods, .csq sequences, …) in managed form; FileIO
// keeps the calls of the former native file library, FileIOWrapped hands them to the rest of the suite.
// Byte layout, little-endian throughout:
//   header   8 ASCII bytes "CSTRCNT1", uint32 next position number, int32 object count
//   object   uint32 type (the FileIOWrapped constants), uint32 position, uint32 flags, uint32 affiliation (channel),
//            int64 time inserted (seconds since 1970-01-01 UTC), author and reason (each an int32 count of UTF-16
//            chars, then the chars), int32 data length, the data
//   trailer  4 ASCII bytes "CEND"
// Objects stand in the order they were saved. A position numbers one object within its file and is not reused.
// Replace keeps an object's place, position, author and reason and renews its data and time; DeleteObject removes it.
// A file is a container only when header, objects and trailer fill its length exactly; any other file is refused
// (ValidateFileLength false, every read and write fails), never read as data. An empty file is a container with
// no object.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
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

		const string Magic = "CSTRCNT1", Trailer = "CEND";

		/// <summary>Affiliation argument of History that lists the objects of every affiliation.</summary>
		public const uint AllAffiliations = 4278124286u;

		/// <summary>One object of a container with its history record.</summary>
		internal class CStarObject
		{
			public uint Typ, Pos, Flag, Affiliation;
			public long Inserted;
			public string Autor, Reason;
			public byte[] Data;
		}

		internal static bool ReadContainer(string Filename, out uint nextPos, out List<CStarObject> objects)
		{
			nextPos = 1;
			objects = new List<CStarObject>();
			try
			{
				byte[] file = File.ReadAllBytes(Filename);
				if (file.Length == 0)
					return true;
				if (file.Length < 16 + Trailer.Length || Encoding.ASCII.GetString(file, 0, 8) != Magic)
					return false;
				BinaryReader reader = new BinaryReader(new MemoryStream(file, 0, file.Length - Trailer.Length));
				reader.BaseStream.Position = 8;
				nextPos = reader.ReadUInt32();
				int count = reader.ReadInt32();
				for (int i = 0; i < count; i++)
				{
					CStarObject o = new CStarObject();
					o.Typ = reader.ReadUInt32();
					o.Pos = reader.ReadUInt32();
					o.Flag = reader.ReadUInt32();
					o.Affiliation = reader.ReadUInt32();
					o.Inserted = reader.ReadInt64();
					o.Autor = Encoding.Unicode.GetString(ReadBytes(reader, 2L * reader.ReadInt32()));
					o.Reason = Encoding.Unicode.GetString(ReadBytes(reader, 2L * reader.ReadInt32()));
					o.Data = ReadBytes(reader, reader.ReadInt32());
					objects.Add(o);
				}
				if (count >= 0 && reader.BaseStream.Position == reader.BaseStream.Length && Encoding.ASCII.GetString(file, file.Length - Trailer.Length, Trailer.Length) == Trailer)
					return true;
			}
			catch (Exception)
			{
			}
			objects.Clear();
			return false;
		}

		static byte[] ReadBytes(BinaryReader reader, long count)
		{
			if (count < 0 || count > reader.BaseStream.Length - reader.BaseStream.Position)
				throw new EndOfStreamException();
			return reader.ReadBytes((int)count);
		}

		internal static bool WriteContainer(string Filename, uint nextPos, List<CStarObject> objects)
		{
			try
			{
				MemoryStream stream = new MemoryStream();
				BinaryWriter writer = new BinaryWriter(stream);
				writer.Write(Encoding.ASCII.GetBytes(Magic));
				writer.Write(nextPos);
				writer.Write(objects.Count);
				foreach (CStarObject o in objects)
				{
					writer.Write(o.Typ);
					writer.Write(o.Pos);
					writer.Write(o.Flag);
					writer.Write(o.Affiliation);
					writer.Write(o.Inserted);
					writer.Write(o.Autor.Length);
					writer.Write(Encoding.Unicode.GetBytes(o.Autor));
					writer.Write(o.Reason.Length);
					writer.Write(Encoding.Unicode.GetBytes(o.Reason));
					writer.Write(o.Data.Length);
					writer.Write(o.Data);
				}
				writer.Write(Encoding.ASCII.GetBytes(Trailer));
				File.WriteAllBytes(Filename, stream.ToArray());
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		static long Now()
		{
			return (long)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
		}

		static string Text(char* p)
		{
			return p == null ? "" : new string(p);
		}

		static byte[] Copy(void* data, uint unSize)
		{
			byte[] bytes = new byte[unSize];
			for (uint i = 0; i < unSize; i++)
				bytes[i] = ((byte*)data)[i];
			return bytes;
		}

		/// <summary>The object of the given type and position, or null.</summary>
		internal static CStarObject Find(List<CStarObject> objects, uint unTyp, int nPos)
		{
			return objects.FirstOrDefault(o => o.Typ == unTyp && o.Pos == (uint)nPos);
		}

		/// <summary>Lists the history records of one type, in file order, as a chain of native records (each
		/// record holds its author and reason in its own block). unAffiliation AllAffiliations lists every channel.</summary>
		public static bool History(char* pstrFilename, uint unTypId, uint unAffiliation, cstar_history_list* list)
		{
			list->rec = null;
			uint nextPos;
			List<CStarObject> objects;
			if (!ReadContainer(Text(pstrFilename), out nextPos, out objects))
				return false;
			cstar_history_list_rec* last = null;
			foreach (CStarObject o in objects)
			{
				if (o.Typ != unTypId || (unAffiliation != AllAffiliations && o.Affiliation != unAffiliation))
					continue;
				cstar_history_list_rec* node = (cstar_history_list_rec*)FILEIO_Globaller.gs((uint)sizeof(cstar_history_list_rec));
				node->next = null;
				node->type = o.Typ;
				node->tInserted = o.Inserted;
				int size = sizeof(cstar_history_entry) + 2 * (o.Autor.Length + o.Reason.Length + 2);
				cstar_history_entry* rec = (cstar_history_entry*)FILEIO_Globaller.gs((uint)size);
				rec->unPos = o.Pos;
				rec->unFlag = o.Flag;
				rec->unAffiliation = o.Affiliation;
				rec->Autor = (char*)(rec + 1);
				rec->Reason = rec->Autor + o.Autor.Length + 1;
				for (int i = 0; i <= o.Autor.Length; i++)
					rec->Autor[i] = i < o.Autor.Length ? o.Autor[i] : '\0';
				for (int i = 0; i <= o.Reason.Length; i++)
					rec->Reason[i] = i < o.Reason.Length ? o.Reason[i] : '\0';
				node->rec = rec;
				if (last == null)
					list->rec = node;
				else
					last->next = node;
				last = node;
			}
			return true;
		}

		public static bool ValidateFileLength(char* pstrFilename)
		{
			uint nextPos;
			List<CStarObject> objects;
			return ReadContainer(Text(pstrFilename), out nextPos, out objects);
		}

		/// <summary>Creates an empty container: 0 when made, 1 when the file already exists, 2 when it cannot be made.</summary>
		public static byte NewCStarFile(char* pstrFilename)
		{
			string name = Text(pstrFilename);
			if (File.Exists(name))
				return 1;
			return WriteContainer(name, 1, new List<CStarObject>()) ? (byte)0 : (byte)2;
		}

		public static bool DeleteObject(char* pstrFilename, uint unTyp, int nPos)
		{
			string name = Text(pstrFilename);
			uint nextPos;
			List<CStarObject> objects;
			if (!ReadContainer(name, out nextPos, out objects) || Find(objects, unTyp, nPos) == null)
				return false;
			objects.Remove(Find(objects, unTyp, nPos));
			return WriteContainer(name, nextPos, objects);
		}

		/// <summary>Appends an object of type unID with a new position and its history record.</summary>
		public static bool SaveCStarData(char* pstrFilename, void* pData, uint unSize, uint unID, uint unFlags, char* pAutor, char* pReason, uint unAffiliation)
		{
			string name = Text(pstrFilename);
			uint nextPos;
			List<CStarObject> objects;
			if (!ReadContainer(name, out nextPos, out objects))
				return false;
			CStarObject o = new CStarObject();
			o.Typ = unID;
			o.Pos = nextPos;
			o.Flag = unFlags;
			o.Affiliation = unAffiliation;
			o.Inserted = Now();
			o.Autor = Text(pAutor);
			o.Reason = Text(pReason);
			o.Data = Copy(pData, unSize);
			objects.Add(o);
			return WriteContainer(name, nextPos + 1, objects);
		}

		public static bool Replace(char* pstrFilename, uint unTypID, int nPos, void* pData, uint unSize)
		{
			string name = Text(pstrFilename);
			uint nextPos;
			List<CStarObject> objects;
			if (!ReadContainer(name, out nextPos, out objects) || Find(objects, unTypID, nPos) == null)
				return false;
			CStarObject o = Find(objects, unTypID, nPos);
			o.Data = Copy(pData, unSize);
			o.Inserted = Now();
			return WriteContainer(name, nextPos, objects);
		}
	}
}
