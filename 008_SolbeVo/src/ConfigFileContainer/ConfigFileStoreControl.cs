/*
 * Moves an instrument configuration file into and out of a data file, where it is kept as the
 * CONFIG object through FileIOWrapped. Store writes the file's bytes and ReStore writes them back
 * out; both return 0 on success and 1 on failure.
 */
using System.Windows;
using SolbeVo.ConfigFileContainer;
using System.Xml.Xsl;
using SolbeVo.PeakDataControl;
using SolbeVo.Method;
using SolbeVo.Chromatogramm;
using System.Xml.Schema;
using SolbeVo.Peak;

namespace SolbeVo.ConfigFileContainer
    {
    /// <summary>
    /// ConfigFileStoreControl
    /// </summary>
    public class ConfigFileStoreControl
        {
        /// <summary>Stores the instrument configuration file (.ccf) in the data file as its CONFIG object (replacing one there); 0 on success.</summary>
        public static int Store(string DataFile, string ConfigFile)
            {
            byte[] data = System.IO.File.ReadAllBytes(ConfigFile);
            // Only the first CONFIG history entry is used: if one exists its object is replaced at
            // that position, otherwise a new CONFIG object is saved under the config file's name.
            System.Collections.Generic.List<FileIOWrapped.cstar_history_entry_wr> history = FileIOWrapped.History(DataFile, FileIOWrapped.CONFIG);
            bool stored = history.Count > 0
                ? FileIOWrapped.Replace(DataFile, (uint)FileIOWrapped.CONFIG, (int)history[0].unPos, data, (uint)data.Length)
                : FileIOWrapped.SaveCStarData(DataFile, data, (uint)FileIOWrapped.CONFIG, 0, "", System.IO.Path.GetFileName(ConfigFile), 0);
            return stored ? 0 : 1;
            }

        /// <summary>Writes the CONFIG object of the data file to DestConfigFile; 0 on success.</summary>
        public static int ReStore(string DataFile, string DestConfigFile)
            {
            // Returns 1 when the data file has no CONFIG history or loading fails. Otherwise
            // DestConfigFile is created or overwritten with the stored bytes.
            System.Collections.Generic.List<FileIOWrapped.cstar_history_entry_wr> history = FileIOWrapped.History(DataFile, FileIOWrapped.CONFIG);
            byte[] data = null;
            System.ValueType affiliation = null;
            int nSize = 0;
            if (history.Count == 0 || !FileIOWrapped.LoadCStarData(DataFile, (uint)FileIOWrapped.CONFIG, (int)history[0].unPos, ref data, ref affiliation, ref nSize))
                return 1;
            System.IO.File.WriteAllBytes(DestConfigFile, data);
            return 0;
            }
        }
    }
