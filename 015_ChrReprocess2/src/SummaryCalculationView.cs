using System;
using System.Windows.Forms;
using SolbeVo.SummaryCalculation;

namespace ChrReprocess2
{
    /// <summary>
    /// The file view's page for the summary calculation stored in the data file: one tab per
    /// channel with a table, one row per file and value kind (file value, average, deviation),
    /// one column per peak. The data file's own rows are bold.
    /// </summary>
    public class SummaryCalculationView : UserControl
    {
        private TabControl _Tabs;
        private System.Resources.ResourceManager rm = new System.Resources.ResourceManager("ChrReprocess2.Strings.Strings", typeof(SummaryCalculationView).Assembly);

        public SummaryCalculationView()
        {
            _Tabs = new TabControl();
            _Tabs.Dock = DockStyle.Fill;
            Controls.Add(_Tabs);
        }

        public void LoadData(string[] ChannelNames, string FileName)
        {
            SummaryTableControl Summary = new SummaryTableControl();
            _Tabs.TabPages.Clear();
            try
            {
                Summary.Load(FileName);
            }
            catch (Exception ex)
            {
                _Tabs.TabPages.Add(new TabPage(ex.Message));
                return;
            }
            for (int c = 0; c < Summary.SumaryTable.Length; c++)
            {
                SummaryTable Table = Summary.SumaryTable[c];
                if (Table == null)
                    continue;
                DataGridView Grid = new DataGridView();
                Grid.Dock = DockStyle.Fill;
                Grid.ReadOnly = true;
                Grid.AllowUserToAddRows = false;
                Grid.RowHeadersVisible = false;
                Grid.Columns.Add("File", rm.GetString("SummaryFile"));
                Grid.Columns.Add("Value", rm.GetString("SummaryValue"));
                foreach (SummaryTableColumn Col in Table.Columns)
                    Grid.Columns.Add(Col.PeakName, Col.PeakName);
                foreach (SummaryTableRow Row in Table.Rows)
                {
                    object[] Values = new object[2 + Row.Cells.Count];
                    Values[0] = System.IO.Path.GetFileName(Row.FileName ?? "");
                    Values[1] = Row.Identifier.ToString();
                    for (int i = 0; i < Row.Cells.Count; i++)
                        Values[2 + i] = Row.Cells[i].Value.ToString("0.####");
                    int n = Grid.Rows.Add(Values);
                    if (Row.IsMyRow)
                        Grid.Rows[n].DefaultCellStyle.Font = new System.Drawing.Font(Font, System.Drawing.FontStyle.Bold);
                }
                TabPage Page = new TabPage(ChannelNames != null && c < ChannelNames.Length ? ChannelNames[c] : (c + 1).ToString());
                Page.Controls.Add(Grid);
                _Tabs.TabPages.Add(Page);
            }
        }
    }
}
