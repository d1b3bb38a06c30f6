/*
 * Holds method metadata: author, date, notes, report file, a user-defined name, and flags choosing
 * which parts make up a generated file name.
 */
using System;

namespace SolbeVo.Method
{
    public class Information
    {
        public string Author;
        public string DateTime;
        public string Notes;
        public bool ASFlag;
        public bool LCFlag;
        public string ReportFile;
        public string UserdefinedName;
        public bool UseCostumFileName;
        public bool DisplayFilenameDate;
        public bool DisplayFilenameAuthor;
        public bool DisplayFilenameTime;
        public bool DisplayFilenameSampleID;
        public bool DisplayFilenameMethodFile;
        public bool DisplayFilenameAutoInc;
        public bool DisplayFilenameASLineNo;

        public Information()
        {
            // Only the string fields are set to empty here; the bool flags keep their default of
            // false.
            string cEmpty = "";
            Author = cEmpty;
            DateTime = cEmpty;
            Notes = cEmpty;
            ReportFile = cEmpty;
            UserdefinedName = cEmpty;
        }
    }
}
