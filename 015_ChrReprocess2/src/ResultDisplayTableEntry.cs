/*
 * Holds one column's display name, lookup key and optional format string; constructors without a
 * format leave it null, and the parameterless one sets name and key to empty strings.
 */
namespace ChrReprocess2
{
    public class ResultDisplayTableEntry
    {
        public string ColumnName;
        public string ColumnKey;
        public string ColumnFormat;

        public ResultDisplayTableEntry()
        {
            ColumnName = "";
            ColumnKey = "";
            ColumnFormat = null;
        }

        public ResultDisplayTableEntry(string name, string key)
        {
            ColumnName = name;
            ColumnKey = key;
            ColumnFormat = null;
        }

        public ResultDisplayTableEntry(string name, string key, string format)
        {
            ColumnName = name;
            ColumnKey = key;
            ColumnFormat = format;
        }
    }
}
