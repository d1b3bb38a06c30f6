using System.Windows;

using SolbeVo.Chromatogramm;
using SolbeVo.PeakDataControl;
using SolbeVo.Method;

namespace SolbeVo.Calibration
    {
    /// <summary>
    /// CalibDataStorer
    /// </summary>
    public partial class CalibDataStorer
        {
        /// <summary>
        /// StoreAffiliation
        /// </summary>
        /// <param name="AffFile">AffFile</param>
        /// <param name="CaliMetFile">CaliMetFile</param>
        /// <returns></returns>
        public static int StoreAffiliation(string AffFile, string CaliMetFile)
            {
            // The fixed 12 is passed on unchanged; each overload here forwards to a wider overload
            // with that same third or fourth argument, so the four stay consistent.
            return StoreAffiliation(AffFile, CaliMetFile, 12);
            }

        /// <summary>
        /// CleanAffiliation
        /// </summary>
        /// <param name="MetFile">MetFile</param>
        /// <returns></returns>
        public static int CleanAffiliation(string MetFile)
            {
            // Same fixed 12 as StoreAffiliation, so cleaning addresses the same stored affiliation
            // data.
            return CleanAffiliation(MetFile, 12);
            }

        /// <summary>
        /// CopyAffiliation
        /// </summary>
        /// <param name="MetFile">MetFile</param>
        /// <param name="DataFile">DataFile</param>
        /// <returns></returns>
        public static int CopyAffiliation(string MetFile, string DataFile)
            {
            // Forwards with the same fixed 12 as the other wrappers in this class.
            return CopyAffiliation(MetFile, DataFile, 12);
            }

        /// <summary>
        /// ReStoreAffiliation
        /// </summary>
        /// <param name="Filename">Filename</param>
        /// <param name="CalibFile">CalibFile</param>
        /// <param name="ExportFile">ExportFile</param>
        /// <returns></returns>
        public static int ReStoreAffiliation(string Filename, string CalibFile, string ExportFile)
            {
            // Forwards with the same fixed 12; changing it in one wrapper only would make restore
            // disagree with store.
            return ReStoreAffiliation(Filename, CalibFile, ExportFile, 12);
            }
        }
    }
