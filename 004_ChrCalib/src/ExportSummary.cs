/*
 * Writes summary columns to a text file as separated rows, replacing any existing content. Each
 * column becomes one line that starts with its header name, and a null value is written as
 * "Missing".
 */
using System;
using SummaryReport = SolbeVo.SummaryReport;
using SolbeVo.SummaryReport;
using System.IO;

namespace ChrCalib
{
    public class ExportSummary
    {
        public static void ExportCSV(SummaryReport.SummaryDataColumn[] Data, string[] HeaderNames, char Seperator, string Filename)
        {
            StreamWriter w = null;
            try
            {
                if (!File.Exists(Filename))
                {
                    File.Create(Filename).Close();
                }
                w = new StreamWriter(Filename, false);
                string s;

                for (int i = 0; i < Data.Length; i++)
                {
                    // HeaderNames needs at least as many entries as Data. Example: header "Area",
                    // values 1.5 and null, separator ';' gives "Area;1.5;Missing;", with a
                    // trailing separator.
                    s = HeaderNames[i] + Seperator;
                    for (int ii = 0; ii < Data[i].Data.Length; ii++)
                    {
                        if (Data[i].Data[ii] != null)
                        {
                            s += Data[i].Data[ii].ToString();
                        }
                        else
                        {
                            s += "Missing";
                        }
                        s += Seperator;
                    }
                    w.WriteLine(s);
                }
            }
            catch (Exception)
            {
                // The writer is closed before the exception is rethrown to the caller.
                if (w != null)
                {
                    w.Close();
                }
                throw;
            }
            w.Close();
        }
    }
}
