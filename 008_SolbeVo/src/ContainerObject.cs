using System.Collections.Generic;

namespace SolbeVo
{
    /// <summary>The one object of a type (and affiliation) that a container file keeps for a class, read and written whole.</summary>
    internal static class ContainerObject
    {
        /// <summary>Data of the newest object of the type, of the given affiliation unless that is null; null when there is none.</summary>
        public static byte[] Load(string FileName, int nTyp, uint? unAffiliation)
        {
            foreach (FileIOWrapped.cstar_history_entry_wr entry in FileIOWrapped.History(FileName, nTyp))
            {
                if (unAffiliation != null && entry.unAffiliation != unAffiliation)
                    continue;
                byte[] data = null;
                System.ValueType affiliation = null;
                int nSize = 0;
                return FileIOWrapped.LoadCStarData(FileName, (uint)nTyp, (int)entry.unPos, ref data, ref affiliation, ref nSize) ? data : null;
            }
            return null;
        }

        /// <summary>Replaces the newest object of the type and affiliation, or adds one (making the file when it is
        /// missing); 0 on success, 1 on failure.</summary>
        public static int Save(string FileName, int nTyp, uint unAffiliation, byte[] Data, string Username)
        {
            if (FileIOWrapped.NewCStarFile(FileName) == 2)
                return 1;
            foreach (FileIOWrapped.cstar_history_entry_wr entry in FileIOWrapped.History(FileName, nTyp))
                if (entry.unAffiliation == unAffiliation)
                    return FileIOWrapped.Replace(FileName, (uint)nTyp, (int)entry.unPos, Data, (uint)Data.Length) ? 0 : 1;
            return FileIOWrapped.SaveCStarData(FileName, Data, (uint)nTyp, 0, Username ?? "", "", unAffiliation) ? 0 : 1;
        }
    }
}
