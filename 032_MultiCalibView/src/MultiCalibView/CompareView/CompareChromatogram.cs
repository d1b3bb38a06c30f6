/*
 * Adds a context-menu toggle to the comparison graph that shows or hides peak names as text labels
 * on the chromatogram. Each click first removes the labels this class added. When turning labels
 * on, it loads the peak results and the chromatogram for the first loaded file and channel only,
 * then places one vertical label at each named peak. If loading throws, no labels are added but
 * the state still flips to shown.
 */
using System;
using System.Collections.Generic;
using System.Text;
using CompareModule;
using ZedGraph;
using System.Drawing;
using System.Windows.Forms;
using SolbeVo;
using System.Resources;

namespace MultiCalibView.CompareView
{
    public class CompareChromatogram : CompareModule.CompareModule
    {
        /// <summary>
        /// Only the labels this class added, kept so they can be removed later without touching
        /// other objects on the pane.
        /// </summary>
        private List<TextObj> _Annotations;
        /// <summary>
        /// Drives both the menu checkmark and which way the next click toggles.
        /// </summary>
        private bool _bPeakAnnontationShown;

        private System.Resources.ResourceManager rm = new System.Resources.ResourceManager("MultiCalibView.Strings.Strings", typeof(CompareChromatogram).Assembly);

        public CompareChromatogram()
        {
            _bPeakAnnontationShown = false;
            _Annotations = new List<TextObj>();
            _Graph.ContextMenuBuilder += new ZedGraph.ZedGraphControl.ContextMenuBuilderEventHandler(_Graph_ContextMenuBuilder);
        }

        /// <summary>
        /// Runs every time the menu opens, so a new item is built each time and its checkmark
        /// reflects the current state.
        /// </summary>
        void _Graph_ContextMenuBuilder(ZedGraphControl sender, ContextMenuStrip menuStrip, Point mousePt, ZedGraphControl.ContextMenuObjectState objState)
        {
            ToolStripMenuItem _ConfigureStoichiometrieMenushowPeakDataWindowMenu = new ToolStripMenuItem(rm.GetString("DisplayPeakNames"));
            _ConfigureStoichiometrieMenushowPeakDataWindowMenu.Click += new EventHandler(showPeakWindow_Click);
            _ConfigureStoichiometrieMenushowPeakDataWindowMenu.Checked = _bPeakAnnontationShown;
            menuStrip.Items.Add(_ConfigureStoichiometrieMenushowPeakDataWindowMenu);
        }

        private void showPeakWindow_Click(object sender, EventArgs e)
        {
            // Clearing on every click means hiding just empties the list, and showing never
            // duplicates labels.
            for (int iAnnotation = 0; iAnnotation < _Annotations.Count; iAnnotation++)
            {
                Graph.GraphPane.GraphObjList.Remove(_Annotations[iAnnotation]);
            }
            _Annotations.Clear();

            if (!_bPeakAnnontationShown && LoadedFileList.Count > 0)
            {
                try
                {
                    SolbeVo.PeakDataControl.PeakDataContainer PeakData = new SolbeVo.PeakDataControl.PeakDataContainer(LoadedFileList[0], null);
                    List<SolbeVo.Peak.ResultEntry> Results = new List<SolbeVo.Peak.ResultEntry>();
                    PeakData.LoadResults(ref Results, LoadedChannels[0]);
                    SolbeVo.Chromatogramm.Chromatogram Chrom = SolbeVo.Chromatogramm.ChromContainerControl.LoadChromato(LoadedFileList[0], LoadedChannels[0]);
                    foreach (SolbeVo.Peak.ResultEntry res in Results)
                    {
                        // Unnamed peaks are skipped. The label height is the data value at sample
                        // index time*60000/slirt, e.g. time 2 with slirt 500 gives index 240.
                        if (res.Name != null && res.Name.Length > 0)
                            AddAnnotation(res.Name, res.time, Chrom.Data[(int)(res.time * 60000 / Chrom.Header.slirt)]);
                    }
                }
                catch (Exception)
                { }
            }
            _bPeakAnnontationShown = !_bPeakAnnontationShown;
            Graph.Invalidate();
        }

        private void AddAnnotation(string text, float x, float y)
        {
            TextObj ChrPaneText = new TextObj();
            ChrPaneText.Text = text;
            ChrPaneText.Location.X = x;
            ChrPaneText.Location.Y = y;
            ChrPaneText.IsClippedToChartRect = true;
            // The text is rotated and left-aligned so it rises vertically upward from the peak
            // point.
            ChrPaneText.FontSpec.Angle = 90.0f;
            ChrPaneText.Location.AlignH = AlignH.Left;
            ChrPaneText.OuterRimDistance = 40.0f;
            ChrPaneText.FontSpec.Border.IsVisible = false;
            ChrPaneText.FontSpec.Fill.IsVisible = false;
            _Annotations.Add(ChrPaneText);
            Graph.GraphPane.GraphObjList.Add(ChrPaneText);
        }
    }
}
