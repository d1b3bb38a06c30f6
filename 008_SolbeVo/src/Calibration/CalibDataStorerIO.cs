using System.Collections.Generic;
using System.IO;

namespace SolbeVo.Calibration
    {
    /// <summary>
    /// A calibration file "affiliated" to a method is stored whole in the method file as an object of the given
    /// type (CALIBDATA), with the calibration file's name (without extension) as its reason.
    /// </summary>
    public partial class CalibDataStorer
        {
        public static int StoreAffiliation(string AffFile, string CaliMetFile, int nTyp)
            {
            byte[] data = File.ReadAllBytes(AffFile);
            return FileIOWrapped.SaveCStarData(CaliMetFile, data, (uint)nTyp, 0, "", Path.GetFileNameWithoutExtension(AffFile), 0) ? 0 : 1;
            }

        /// <summary>Deletes every object of the type from the method file.</summary>
        public static int CleanAffiliation(string MetFile, int nTyp)
            {
            foreach (FileIOWrapped.cstar_history_entry_wr entry in FileIOWrapped.History(MetFile, nTyp))
                if (!FileIOWrapped.DeleteObject(MetFile, (uint)nTyp, (int)entry.unPos))
                    return 1;
            return 0;
            }

        /// <summary>Copies the CALIBDATA objects of the method file into the data file as objects of type nTyp.</summary>
        public static int CopyAffiliation(string MetFile, string DataFile, int nTyp)
            {
            foreach (FileIOWrapped.cstar_history_entry_wr entry in FileIOWrapped.History(MetFile, FileIOWrapped.CALIBDATA, false))
                {
                byte[] data = null;
                System.ValueType affiliation = null;
                int nSize = 0;
                if (!FileIOWrapped.LoadCStarData(MetFile, (uint)FileIOWrapped.CALIBDATA, (int)entry.unPos, ref data, ref affiliation, ref nSize)
                    || !FileIOWrapped.SaveCStarData(DataFile, data, (uint)nTyp, entry.unFlag, entry.Autor, entry.Reason, entry.unAffiliation))
                    return 1;
                }
            return 0;
            }

        /// <summary>Writes the stored calibration file named CalibFile (its reason) from Filename to ExportFile.</summary>
        public static int ReStoreAffiliation(string Filename, string CalibFile, string ExportFile, int nTyp)
            {
            foreach (FileIOWrapped.cstar_history_entry_wr entry in FileIOWrapped.History(Filename, nTyp))
                {
                byte[] data = null;
                System.ValueType affiliation = null;
                int nSize = 0;
                if (entry.Reason == CalibFile && FileIOWrapped.LoadCStarData(Filename, (uint)nTyp, (int)entry.unPos, ref data, ref affiliation, ref nSize))
                    {
                    File.WriteAllBytes(ExportFile, data);
                    return 0;
                    }
                }
            return 1;
            }
        }
    }
