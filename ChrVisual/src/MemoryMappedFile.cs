using System;
using System.IO;
using System.IO.MemoryMappedFiles;
using MMF = System.IO.MemoryMappedFiles.MemoryMappedFile;

namespace ChrVisual
{
    /// <summary>
    /// A window handle kept in named shared memory, so that a second instance of a program finds
    /// the first one's window. On .NET it is the framework's named shared memory; under Mono,
    /// whose named maps are seen by one process only, the map lies on a file in the temp folder.
    /// </summary>
    public class MemoryMappedFile
    {
        public enum FileAccess
        {
            Read = MemoryMappedFileAccess.Read,
            Write = MemoryMappedFileAccess.Write,
            ReadWrite = MemoryMappedFileAccess.ReadWrite
        }

        private MMF _Map;
        private MemoryMappedViewAccessor _View;

        private MemoryMappedFile(MMF Map, FileAccess Access)
        {
            _Map = Map;
            _View = Map.CreateViewAccessor(0, 8, (MemoryMappedFileAccess)Access);
        }

        /// <summary>Creates (or opens) the shared memory Name of Size bytes.</summary>
        public static MemoryMappedFile CreateMMF(string Name, FileAccess Access, int Size)
        {
            return new MemoryMappedFile(Open(Name, Size, true), Access);
        }

        /// <summary>Writes a window handle to the start of the shared memory.</summary>
        public void WriteHandle(IntPtr Handle)
        {
            _View.Write(0, Handle.ToInt64());
        }

        /// <summary>Reads the window handle that another instance wrote into the shared memory Name.</summary>
        public static IntPtr ReadHandle(string Name)
        {
            using (MMF map = Open(Name, 8, false))
            using (MemoryMappedViewAccessor view = map.CreateViewAccessor(0, 8, MemoryMappedFileAccess.Read))
            {
                return new IntPtr(view.ReadInt64(0));
            }
        }

        private static MMF Open(string Name, long Size, bool Create)
        {
            if (Type.GetType("Mono.Runtime") == null)
                return Create ? MMF.CreateOrOpen(Name, Size) : MMF.OpenExisting(Name);
            string path = Path.Combine(Path.GetTempPath(), Name.Replace('\\', '_'));
            return MMF.CreateFromFile(path, Create ? FileMode.OpenOrCreate : FileMode.Open, null, Create ? Size : 0);
        }
    }
}
