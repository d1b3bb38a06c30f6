using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using SolbeVo.Chromatogramm;
using SolbeVo.Method;
using SolbeVo.Peak;
using ZedGraph;

namespace ChrReprocess2
{
    /// <summary>
    /// Exports of the file view: a chromatogram as CSV, the result grid as CSV or as an HTML
    /// table, and a chromatogram with its results as an HTML page (the picture as a PNG beside it).
    /// </summary>
    public static class ExportControl
    {
        public static void ChromatogramToCSV(Chromatogram Chrom, string FileName)
        {
            SolbeVo.CFormatConverter.ChromatogramCSV(Chrom, FileName);
        }

        /// <summary>The visible columns of the grid, header first, one line per row, separated by semicolons.</summary>
        public static void DGVToCSV(DataGridView Grid, string FileName)
        {
            using (StreamWriter sw = new StreamWriter(FileName, false, Encoding.UTF8))
            {
                List<string> Cells = new List<string>();
                foreach (DataGridViewColumn Col in Columns(Grid))
                    Cells.Add(CsvCell(Col.HeaderText));
                sw.WriteLine(string.Join(";", Cells.ToArray()));
                foreach (DataGridViewRow Row in Grid.Rows)
                {
                    if (Row.IsNewRow)
                        continue;
                    Cells.Clear();
                    foreach (DataGridViewColumn Col in Columns(Grid))
                        Cells.Add(CsvCell(Row.Cells[Col.Index].FormattedValue as string ?? Convert.ToString(Row.Cells[Col.Index].Value)));
                    sw.WriteLine(string.Join(";", Cells.ToArray()));
                }
            }
        }

        /// <summary>The visible columns of the grid as an HTML table (Excel opens it as well).</summary>
        public static void DGVToHTML(DataGridView Grid, string FileName)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("<html><head><meta charset=\"utf-8\"></head><body>");
            AppendGridTable(sb, Grid);
            sb.AppendLine("</body></html>");
            File.WriteAllText(FileName, sb.ToString(), Encoding.UTF8);
        }

        /// <summary>
        /// An HTML page with the file and channel name, the chromatogram with its peak marks as a
        /// PNG beside the page, and a table of the results (one row per peak).
        /// </summary>
        public static void ExportResultsToHTML(string DataFile, string ChannelName, Chromatogram Chrom, Calculation Calc, List<ResultEntry> Results, List<PeakArrayEntry> Peaks, string FileName)
        {
            string Picture = Path.ChangeExtension(FileName, ".png");
            GraphPane Pane = new GraphPane(new System.Drawing.RectangleF(0, 0, 800, 400), ChannelName, "Time [min]", Chrom.Header.dimension);
            PointPairList Points = new PointPairList();
            for (int i = 0; i < Chrom.Data.Length; i++)
                Points.Add(i * (double)Chrom.Header.slirt / 60000.0, Chrom.Data[i]);
            Pane.AddCurve(null, Points, System.Drawing.Color.Blue, SymbolType.None);
            // Each peak's baseline from its start to its end, as the result table gives them.
            if (Results != null)
                foreach (ResultEntry r in Results)
                    Pane.GraphObjList.Add(new LineObj(System.Drawing.Color.Red, r.PeakStart, Intensity(Chrom, r.PeakStart), r.PeakEnd, Intensity(Chrom, r.PeakEnd)));
            using (System.Drawing.Bitmap bm = new System.Drawing.Bitmap(800, 400))
            {
                using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bm))
                {
                    Pane.AxisChange(g);
                    Pane.Draw(g);
                }
                bm.Save(Picture, System.Drawing.Imaging.ImageFormat.Png);
            }
            string Unit = Calc != null && Calc.CalculationUnits != null ? Calc.CalculationUnits : "";
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("<html><head><meta charset=\"utf-8\"><title>" + Html(Path.GetFileName(DataFile)) + "</title></head><body>");
            sb.AppendLine("<h2>" + Html(Path.GetFileName(DataFile)) + " - " + Html(ChannelName) + "</h2>");
            sb.AppendLine("<img src=\"" + Html(Path.GetFileName(Picture)) + "\">");
            sb.AppendLine("<table border=\"1\"><tr><th>No.</th><th>Time [min]</th><th>Name</th><th>Area</th><th>Height</th><th>Amount [" + Html(Unit) + "]</th></tr>");
            if (Results != null)
                foreach (ResultEntry r in Results)
                    sb.AppendLine("<tr><td>" + r.number + "</td><td>" + r.time.ToString("0.000", CultureInfo.InvariantCulture) + "</td><td>" + Html(r.Name) + "</td><td>"
                        + r.Area.ToString("0.###", CultureInfo.InvariantCulture) + "</td><td>" + r.Height.ToString("0.###", CultureInfo.InvariantCulture) + "</td><td>"
                        + r.Amount.ToString("0.####", CultureInfo.InvariantCulture) + "</td></tr>");
            sb.AppendLine("</table></body></html>");
            File.WriteAllText(FileName, sb.ToString(), Encoding.UTF8);
        }

        private static double Intensity(Chromatogram Chrom, float fTime)
        {
            int i = (int)(fTime * 60000f / Chrom.Header.slirt);
            return Chrom.Data[Math.Max(0, Math.Min(Chrom.Data.Length - 1, i))];
        }

        private static void AppendGridTable(StringBuilder sb, DataGridView Grid)
        {
            sb.Append("<table border=\"1\"><tr>");
            foreach (DataGridViewColumn Col in Columns(Grid))
                sb.Append("<th>" + Html(Col.HeaderText) + "</th>");
            sb.AppendLine("</tr>");
            foreach (DataGridViewRow Row in Grid.Rows)
            {
                if (Row.IsNewRow)
                    continue;
                sb.Append("<tr>");
                foreach (DataGridViewColumn Col in Columns(Grid))
                    sb.Append("<td>" + Html(Row.Cells[Col.Index].FormattedValue as string ?? Convert.ToString(Row.Cells[Col.Index].Value)) + "</td>");
                sb.AppendLine("</tr>");
            }
            sb.AppendLine("</table>");
        }

        private static List<DataGridViewColumn> Columns(DataGridView Grid)
        {
            List<DataGridViewColumn> Cols = new List<DataGridViewColumn>();
            foreach (DataGridViewColumn Col in Grid.Columns)
                if (Col.Visible)
                    Cols.Add(Col);
            Cols.Sort(delegate(DataGridViewColumn a, DataGridViewColumn b) { return a.DisplayIndex.CompareTo(b.DisplayIndex); });
            return Cols;
        }

        private static string CsvCell(string Text)
        {
            if (Text == null)
                return "";
            if (Text.IndexOfAny(new char[] { ';', '"', '\n' }) >= 0)
                return "\"" + Text.Replace("\"", "\"\"") + "\"";
            return Text;
        }

        private static string Html(string Text)
        {
            return WebUtility.HtmlEncode(Text ?? "");
        }
    }
}
