using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SolbeVo;
using SolbeVo.Chromatogramm;

namespace MultiCalibView.SeriesOverview
{
    /// <summary>
    /// The runs of a series: the data files (.cfd) in the folder of the given file, with the
    /// sample ID, vial and time of each run. A double-click asks the host to open the run.
    /// </summary>
    public class SeriesOverview : Form
    {
        public delegate void OpenChromatogram(string FileName);

        public event OpenChromatogram OnOpenChromatogram;

        private readonly ListView _Runs;

        public SeriesOverview(string File)
        {
            Text = "Series overview";
            ClientSize = new Size(640, 400);
            StartPosition = FormStartPosition.CenterParent;
            _Runs = new ListView() { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, MultiSelect = false };
            _Runs.Columns.Add("File", 200);
            _Runs.Columns.Add("Sample ID", 160);
            _Runs.Columns.Add("Vial", 50);
            _Runs.Columns.Add("Time", 200);
            _Runs.DoubleClick += new EventHandler(OnRunDoubleClicked);
            Controls.Add(_Runs);
            if (File != null && Directory.Exists(Path.GetDirectoryName(Path.GetFullPath(File))))
                FillRuns(Path.GetDirectoryName(Path.GetFullPath(File)), File);
        }

        private void FillRuns(string Folder, string Current)
        {
            Text += " - " + Folder;
            List<string> Files = new List<string>(Directory.GetFiles(Folder, "*.cfd"));
            Files.Sort(delegate(string a, string b) { return System.IO.File.GetLastWriteTime(a).CompareTo(System.IO.File.GetLastWriteTime(b)); });
            foreach (string f in Files)
            {
                // "~run.cfd" is the flag file of an opened run (SolbeVo's FlagFile), not a run.
                if (Path.GetFileName(f).StartsWith("~"))
                    continue;
                ListViewItem item = new ListViewItem(Path.GetFileName(f)) { Tag = f };
                try
                {
                    List<FileIOWrapped.cstar_history_entry_wr> h = FileIOWrapped.History(f, FileIOWrapped.CHROMATOGRAMM);
                    Chromatogram ch = ChromContainerControl.LoadChromato(f, (int)h[0].unAffiliation);
                    item.SubItems.Add(ch.Header.SampleID);
                    item.SubItems.Add(ch.Header.Injection_Vial.ToString());
                }
                catch (Exception)
                {
                    // Not a readable run: listed without its sample data.
                    item.SubItems.Add("");
                    item.SubItems.Add("");
                }
                item.SubItems.Add(System.IO.File.GetLastWriteTime(f).ToString());
                if (Current != null && string.Equals(Path.GetFullPath(f), Path.GetFullPath(Current), StringComparison.OrdinalIgnoreCase))
                    item.Font = new Font(_Runs.Font, FontStyle.Bold);
                _Runs.Items.Add(item);
            }
        }

        private void OnRunDoubleClicked(object sender, EventArgs e)
        {
            if (_Runs.SelectedItems.Count > 0 && OnOpenChromatogram != null)
                OnOpenChromatogram((string)_Runs.SelectedItems[0].Tag);
        }
    }
}
