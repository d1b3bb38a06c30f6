/*
 * Contract for objects that turn themselves into separator-delimited text.
 */
namespace QuasaLix
{
    public interface CSVExportable
    {
        string ToCSV(string Seperator);
    }
}
