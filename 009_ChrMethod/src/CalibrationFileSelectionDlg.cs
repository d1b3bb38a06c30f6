/*
 * Runs the calibration file selection dialog: the user picks chromatogram files for each
 * concentration level, and each method channel gets a bar chart comparing peak responses across
 * those files. The constructor sets the layout from the calibration type, adds the levels, wires
 * file-input events and builds one graph per used channel. Files come in by drag-and-drop or the
 * load button through AddFile. Every change to the file set ends in ViewFileState, which rebuilds
 * all bar series from FileInput.CalibrationFiles. Change notifications from loaded files are
 * marshalled to the UI thread and gathered into a single FileChangedDialog at a time.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZedGraph;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Threading;
using RALRONEX;

namespace ChrMethod
{
    public partial class CalibrationFileSelectionDlg : Form
    {
        /// <summary>
        /// Average gives a vertical split with a fixed file panel and vertical level layout;
        /// MultiLevel keeps the horizontal layout from the designer.
        /// </summary>
        public enum CalibrationType
        {
            Average,
            MultiLevel
        }

        /// <summary>
        /// The method being calibrated; its Calc entries give, per channel index, the peak table,
        /// the area/height choice and the level count.
        /// </summary>
        private SolbeVo.Method.MethodContainer _Method;
        /// <summary>
        /// One graph per channel that is not NOTHING, in channel order; each graph's Tag holds its
        /// channel index.
        /// </summary>
        private List<ZedGraphControl> _ChannelGraph;
        private EvtaVan.ChromUser _LoggedUser;
        /// <summary>
        /// The open file-changed dialog, or null when none is shown;
        /// HandleCalibrationFileChangedInvoke uses it to avoid opening a second one.
        /// </summary>
        private FileChangedDialog _ChangedFiles;


        public CalibrationFileSelectionDlg(CalibrationType t, SolbeVo.Method.MethodContainer CalibMethod, EvtaVan.ChromUser LoggedUser) 
        {
            InitializeComponent ();

            _ChannelGraph = new List<ZedGraphControl>();
            _Method = CalibMethod;
            _LoggedUser = LoggedUser;

            this.AcceptButton = OKButt;
            OKButt.DialogResult = DialogResult.OK;
            this.CancelButton = CancelButt;
            CancelButt.DialogResult = DialogResult.Cancel;

            _ChangedFiles = null;
            


            // The multi-level title is the default; the Average branch below overrides it.
            this.Text = ResourceControl.GetString("CalibrationDlgTitleMulti");
            if (t == CalibrationType.Average)
            {
                this.SplitView.Orientation = Orientation.Vertical;
                this.SplitView.IsSplitterFixed = true;
                this.SplitView.FixedPanel = FixedPanel.Panel1;
                this.FileInput.DisplayArrayMode = CalibrationFileInput.ArrayMode.Vert;
                this.Text = ResourceControl.GetString("CalibrationDlgTitleAverage");
                this.Icon = Icon.FromHandle(global::ChrMethod.Properties.Resources.Average.GetHicon());
            }
            else
            {
                this.Icon = Icon.FromHandle(global::ChrMethod.Properties.Resources.Multi.GetHicon());
            }

            // Adds levels 1..GetMaxLevels(), e.g. if the calculations need 3 and 5 levels, five
            // levels are added.
            for (int i = 0; i < GetMaxLevels(); i++)
            {
                this.FileInput.AddLevel(i + 1);
            }

            FileInput.AllowDrop = true;
            FileInput.DragEnter += new DragEventHandler(OnFileInputDragEnter);
            FileInput.DragDrop += new DragEventHandler(OnFileInputDragDrop);
            FileInput.ProgressionChanged += new EventHandler(FileInput_ProgressionChanged);
            FileInput.OnOpenFile += new CalibrationFileInput.OpenFile(FileInput_OpenChromatogram);

            // Designer tabs are removed and rebuilt here, so tab count matches the used channels.
            PreviewTab.TabPages.Clear();
            for (int i = 0; i < CalibMethod.ChannelConfig.Count; i++)
            {
                if (CalibMethod.ChannelConfig[i].Type == SolbeVo.Method.ChannelConfiguration.NOTHING)
                {
                    continue;
                }

                // The tab number is the channel index plus one, so skipped NOTHING channels leave
                // gaps, e.g. only channels 1 and 3 appear.
                PreviewTab.TabPages.Add(ResourceControl.GetString("Channel") + " " + (i + 1).ToString());
                _ChannelGraph.Add(GenerateGraph(i));
                PreviewTab.TabPages[PreviewTab.TabPages.Count - 1].Controls.Add(_ChannelGraph[_ChannelGraph.Count - 1]);
            }

            // Draws the initial, empty state so each graph already has its peak-name axis.
            ViewFileState();
        }
        /// <summary>
        /// Builds a command line from up to four arguments and starts the program; a null argument
        /// is left out entirely, and any failure to start is ignored.
        /// </summary>
        private void OpenProgramm(string Programm, string p1, string p2, string p3, string p4)
        {
            string Args = "";
            try
            {
                if (p1 != null)
                {
                    // Each argument is wrapped in quotes with spaces turned into "%" and quotes
                    // escaped by a backslash, and an empty one becomes "%", e.g. my name gives
                    // "my%name" followed by a space.
                    if (p1 == "") p1 = "%";
                    Args += "\"" + p1.Replace(" ", "%").Replace("\"", "\\\"") + "\" ";
                }
                if (p2 != null)
                {
                    if (p2 == "") p2 = "%";
                    Args += "\"" + p2.Replace(" ", "%").Replace("\"", "\\\"") + "\" ";
                }
                if (p3 != null)
                {
                    if (p3 == "") p3 = "%";
                    Args += "\"" + p3.Replace(" ", "%").Replace("\"", "\\\"") + "\" ";
                }
                if (p4 != null)
                {
                    if (p4 == "") p4 = "%";
                    Args += "\"" + p4.Replace(" ", "%").Replace("\"", "\\\"") + "\" ";
                }
                System.Diagnostics.Process.Start(Programm, Args);
            }
            catch (Exception) { }
        }
       
        /// <summary>
        /// Opens the chosen chromatogram in ChrReprocess2.exe from the application folder, passing
        /// the logged user's name and password first.
        /// </summary>
        private void FileInput_OpenChromatogram(string Filename)
        {
            OpenProgramm(Application.StartupPath + "\\ChrReprocess2.exe", _LoggedUser.Username, _LoggedUser.Password, Filename, null);
        }

        void FileInput_ProgressionChanged(object sender, EventArgs e)
        {
            RefreshGraph();
        }

        /// <summary>
        /// Rebuilds every series and then invalidates each graph so the new bars are painted.
        /// </summary>
        private void RefreshGraph()
        {
            ViewFileState();
            foreach (ZedGraphControl g in _ChannelGraph)
            {
                g.Invalidate();
            }
        }

        /// <summary>
        /// Creates a docked, borderless bar graph for one channel; the Y axis shows only a title
        /// (area or height by the channel's calculation base) and no scale.
        /// </summary>
        private ZedGraphControl GenerateGraph(int nChannelTag)
        {
            ZedGraphControl g = new ZedGraphControl();
            g.Dock = DockStyle.Fill;
            g.Tag = nChannelTag;
            g.BorderStyle = BorderStyle.None;
            g.BackColor = Color.White;

            g.MasterPane.Fill.IsVisible = false;
            g.MasterPane.Border.IsVisible = false;
            g.GraphPane.Fill.IsVisible = false;
            g.GraphPane.Border.Color = Color.FromArgb(80, 80, 80);
            g.IsShowPointValues = true;

            g.MasterPane.Title.IsVisible = false;
            g.GraphPane.Border.IsVisible = false;
            g.GraphPane.Margin.All = 0;
            g.GraphPane.Title.IsVisible = false;
            g.GraphPane.YAxis.Scale.IsVisible = false;
            g.GraphPane.YAxis.Title.FontSpec.IsAntiAlias = true;
            g.GraphPane.YAxis.Title.FontSpec.IsClearType = true;
            g.GraphPane.YAxis.Title.FontSpec.Family = "Microsoft Sans Serif";
            g.GraphPane.YAxis.Title.FontSpec.Size = 10;
            g.GraphPane.YAxis.Title.FontSpec.IsBold = false;

            if (_Method.Calc[nChannelTag].CalcBase == SolbeVo.Method.Calculation.AREA)
            {
                g.GraphPane.YAxis.Title.Text = ResourceControl.GetString("CalibrationDlgArea");
            }
            else
            {
                g.GraphPane.YAxis.Title.Text = ResourceControl.GetString("CalibrationDlgHeight");
            }

            g.GraphPane.YAxis.MajorTic.IsAllTics = false;
            g.GraphPane.YAxis.MinorTic.IsAllTics = false;
            g.GraphPane.YAxis.MajorGrid.IsZeroLine = false;
            g.GraphPane.IsPenWidthScaled = false;
            g.GraphPane.IsFontsScaled = false;

            g.GraphPane.XAxis.Scale.FontSpec.IsAntiAlias = true;
            g.GraphPane.XAxis.Scale.FontSpec.IsClearType = true;
            g.GraphPane.XAxis.Scale.FontSpec.Family = "Microsoft Sans Serif";
            g.GraphPane.XAxis.Scale.FontSpec.Size = 10;
            g.GraphPane.XAxis.Title.IsVisible =false;
            g.GraphPane.XAxis.MajorTic.IsInside = false;
            g.GraphPane.XAxis.MajorTic.IsOpposite = false;

            // Hover tooltips for bars come from Graph_PointValueEvent.
            g.PointValueEvent += new ZedGraphControl.PointValueHandler(Graph_PointValueEvent);
            return g;

        }

        /// <summary>
        /// Clears and rebuilds each graph: X labels are the channel's peak names, and each
        /// calibration file adds one bar series holding one point per peak name, so bar index
        /// equals label index.
        /// </summary>
        private void ViewFileState()
        {
            List <CalibrationFile> calibFiles = FileInput.CalibrationFiles;

            foreach (ZedGraphControl g in _ChannelGraph)
            {
                g.GraphPane.CurveList.Clear();
                g.GraphPane.GraphObjList.Clear();
                // A text axis places point X = i under label i, which is why iPeakName is used as
                // the X value below.
                g.GraphPane.XAxis.Type = AxisType.Text;
                g.GraphPane.XAxis.Scale.TextLabels = GetPeakNames((int)g.Tag);

                for (int iFile = 0; iFile < calibFiles.Count; iFile++)
                {
                    PointPairList graphData = new PointPairList();
                    for (int iPeakName = 0; iPeakName < g.GraphPane.XAxis.Scale.TextLabels.Length; iPeakName++)
                    {
                        bool bFoundPeak = false;
                        string peakName = g.GraphPane.XAxis.Scale.TextLabels[iPeakName];

                        // A file without results, or without results for this channel, gets zero
                        // for every peak.
                        if (calibFiles[iFile].Results != null && calibFiles[iFile].Results[(int)g.Tag] != null)
                        {
                            for (int iPeak = 0; iPeak < calibFiles[iFile].Results[(int)g.Tag].Count; iPeak++)
                            {
                                // Peak names match case-insensitively; only the first matching
                                // result is used.
                                if (peakName.ToUpper() == calibFiles[iFile].Results[(int)g.Tag][iPeak].Name.ToUpper())
                                {
                                    if (_Method.Calc[(int)g.Tag].CalcBase == SolbeVo.Method.Calculation.AREA)
                                    {
                                        graphData.Add(iPeakName, calibFiles[iFile].Results[(int)g.Tag][iPeak].Area);
                                    }
                                    else
                                    {
                                        graphData.Add(iPeakName, calibFiles[iFile].Results[(int)g.Tag][iPeak].Height);
                                    }
                                    // Tagging each point with its file lets CreateFileName and the
                                    // tooltip tell which file a bar belongs to.
                                    graphData[graphData.Count - 1].Tag = calibFiles[iFile];
                                    bFoundPeak = true;
                                    break;
                                }
                            }
                        }

                        if (!bFoundPeak)
                        {
                            // A missing peak still gets a zero point so later peaks stay at their
                            // label positions.
                            graphData.Add(iPeakName, 0);
                            graphData[graphData.Count - 1].Tag = calibFiles[iFile];
                        }
                    }
                    // The bar colour comes from the file's level, so files of the same level share
                    // a colour.
                    BarItem b = g.GraphPane.AddBar(null, graphData, CalibrationFileInput.GetLevelColor(calibFiles[iFile].Level));
                    b.Bar.Fill.Type = FillType.Solid;
                    // The border is the fill darkened by 50 per channel and clamped at 0, e.g.
                    // (30,120,200) gives (0,70,150).
                    b.Bar.Border.Color = Color.FromArgb(
                        Math.Max(b.Color.R - 50, 0),
                        Math.Max(b.Color.G - 50, 0),
                        Math.Max(b.Color.B - 50, 0));
                }
                
                // Added after all bar series, so it comes last in the curve list.
                SeperationCurve seperator = new SeperationCurve();

                seperator.SeperatorFill = new SolidBrush(Color.FromArgb(235, 235, 235));

                g.GraphPane.CurveList.Add(seperator);

                    
                // CreateFileName supplies the label text for each bar.
                BarItem.CreateBarLabels(g.GraphPane, false, "Microsoft Sans Serif", 9, Color.Black, false, false, false, CreateFileName);


                // Recomputes axis ranges after the curves and labels changed.
                g.AxisChange();
            }

        }

        /// <summary>
        /// Labels a bar as a missing peak when it belongs to a file and has value 0; other bars get
        /// null.
        /// </summary>
        private string CreateFileName(CurveItem curve, int iPoint)
        {
            if ((curve[iPoint].Tag is CalibrationFile) &&
                (curve[iPoint].Y == 0))
            {
                return ResourceControl.GetString("CalibrationDlgMissingPeak");
            }
            
            return null;
        }

        /// <summary>
        /// The tooltip of a bar: its file, peak and value, e.g. "std1.cfd: Caffeine = 1520.4".
        /// </summary>
        private string Graph_PointValueEvent(ZedGraphControl sender, GraphPane pane, CurveItem curve, int iPt)
        {
            PointPair p = curve[iPt];
            string peak = pane.XAxis.Scale.TextLabels != null && iPt < pane.XAxis.Scale.TextLabels.Length ? pane.XAxis.Scale.TextLabels[iPt] : "";
            string file = p.Tag is CalibrationFile ? System.IO.Path.GetFileName(((CalibrationFile)p.Tag).FileName) + ": " : "";
            return file + peak + " = " + p.Y.ToString("0.###");
        }

        /// <summary>
        /// Collects the channel's peak names in peak-table order, skipping null or empty names;
        /// these are the X labels for that channel's graph.
        /// </summary>
        private string[] GetPeakNames(int nChannelIndex)
        {
            List<string> peaknames = new List<string>();
            for (int i = 0; i < _Method.Calc[nChannelIndex].PeakTable.Count; i++)
            {
                if (
                    (_Method.Calc[nChannelIndex].PeakTable[i].Peakname != null) &&
                    (_Method.Calc[nChannelIndex].PeakTable[i].Peakname != ""))
                {
                    peaknames.Add(_Method.Calc[nChannelIndex].PeakTable[i].Peakname);
                }
            }
            return peaknames.ToArray();
        }

        /// <summary>
        /// Accepts only file drops, as a copy, and brings the dialog to the front so the user sees
        /// it.
        /// </summary>
        private void OnFileInputDragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
                this.Activate();
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Adds each dropped file with a .cfd extension in any case; other files set a flag so a
        /// single error message is shown after all files are handled.
        /// </summary>
        private void OnFileInputDragDrop(object sender, DragEventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;

            try
            {
                bool bReportError = false;
                System.Array oDroppedObject = (System.Array)e.Data.GetData(DataFormats.FileDrop, false);
                
                for (int i = 0; i < oDroppedObject.Length; i++)
                {
                    if (System.IO.Path.GetExtension((string)oDroppedObject.GetValue(i)).ToUpper() == ".CFD")
                    {
         
                        AddFile((string)oDroppedObject.GetValue(i));
                    }
                    else
                    {
                        bReportError = true;
                    }
                }
                if (bReportError)
                {
                    MessageBox.Show(this, ResourceControl.GetString("CalibrationDlgFileDragError"), ResourceControl.GetString("GeneralMessageBoxTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
               // Redraws once after the whole drop instead of once per file.
               RefreshGraph();
            }
            catch (Exception )
            {
            }

            this.Cursor = Cursors.Default;
        }
        /// <summary>
        /// Loads the file into the file input against the current method and listens for its change
        /// notifications; a load failure is reported with the file name and error message, and that
        /// file is not added.
        /// </summary>
        private void AddFile(string FileName)
        {
            try
            {
                CalibrationFile f =
                    FileInput.AddFile(FileName, _Method);
                f.OnCalibrationFileChanged += 
                    new CalibrationFile.CalibrationFileChanged(f_OnCalibrationFileChanged);

            }
            catch (Exception e)
            {
                MessageBox.Show(this, string.Format(ResourceControl.GetString("CalibrationDlgFileError"), FileName, e.Message), ResourceControl.GetString("GeneralMessageBoxTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// BeginInvoke queues the handling on the dialog's UI thread, whichever thread raised the
        /// event.
        /// </summary>
        private void f_OnCalibrationFileChanged(CalibrationFile sender)
        {
            ParameterizedThreadStart start = new ParameterizedThreadStart(HandleCalibrationFileChangedInvoke);
            BeginInvoke(start, new object[] { sender });
        }
        /// <summary>
        /// Only one file-changed dialog is shown at a time: if one is already open, the file is
        /// passed to it through FilesChanged instead.
        /// </summary>
        private void HandleCalibrationFileChangedInvoke(object o)
        {
            CalibrationFile sender = (CalibrationFile)o;
            if (_ChangedFiles == null)
            {
                _ChangedFiles = new FileChangedDialog(sender);

                // When the user confirms, every file the dialog selected for refresh is reloaded.
                if (_ChangedFiles.ShowDialog(this) == DialogResult.OK)
                {
                    this.Cursor = Cursors.WaitCursor;
                    foreach (CalibrationFile f in _ChangedFiles.CalibrationFilesToRefresh)
                    {
                        f.Reload();
                    }
                    this.Cursor = Cursors.Default;
                }
                // Clearing the field after disposal lets the next change open a new dialog.
                _ChangedFiles.Dispose();
                _ChangedFiles = null;
            }
            else
            {
                _ChangedFiles.FilesChanged(sender);
            }
        }


        /// <summary>
        /// Returns the largest NumOfConcLevels across all calculations, and at least 1 when there
        /// are none.
        /// </summary>
        private int  GetMaxLevels()
        {
            int nLevels = 1;
            for (int i = 0; i < _Method.Calc.Count; i++)
            {
                nLevels = Math.Max(nLevels, _Method.Calc[i].NumOfConcLevels);
            }
            return nLevels;
        }

        /// <summary>
        /// Paints a rounded outline 5 pixels outside the split view, with a notch below its bottom
        /// edge that extends down around the load button, so the button sits in a tab under the
        /// panel.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.HighQuality;

            GraphicsPath p = new GraphicsPath();

            int nX = SplitView.Left - 5;
            int nY = SplitView.Top - 5;
            int nWidth = SplitView.Width + 10;
            int nHeight = SplitView.Height + 10;
            // AddArc takes the bounding box size, so nRadius 5 gives corners of about 2.5 pixels
            // radius.
            int nRadius = 5;
            // The notch runs from the left edge to 3 pixels past the load button's right side;
            // nCutSmall is the notch width and nCutBig its depth (button height plus 10).
            int nCutWidth = LoadFilesButt.Left - nX + LoadFilesButt.Width + 3;
            int nCutSmall = LoadFilesButt.Width + 3;
            int nCutBig = LoadFilesButt.Height + 10;

            p.AddLine(nX + nRadius, nY, nX + nWidth - nRadius, nY);
            p.AddArc(nX + nWidth - nRadius, nY, nRadius, nRadius, 270, 90);
            p.AddLine(nX + nWidth, nY + nRadius, nX + nWidth, nY + nHeight - nRadius);
            p.AddArc(nX + nWidth - nRadius, nY + nHeight - nRadius, nRadius, nRadius, 0, 90);
            p.AddLine(nX + nWidth - nRadius, nY + nHeight, nX + nRadius + nCutWidth, nY + nHeight);

            // These four arcs trace the notch: down from the bottom edge, across under the button
            // and back up.
            p.AddArc(nX + nRadius + nCutWidth - nRadius, nY + nHeight, nRadius, nRadius, 260, -90);
            p.AddArc(nX + nCutWidth - nRadius, nY + nHeight + nCutBig, nRadius, nRadius, 0, 90);
            p.AddArc(nX + nCutWidth - nCutSmall - nRadius, nY + nHeight + nCutBig, nRadius, nRadius, 90, 90);
            p.AddArc(nX + nCutWidth - nCutSmall - nRadius * 2, nY + nHeight, nRadius, nRadius, 0, -90);
            
            p.AddArc(nX, nY + nHeight - nRadius, nRadius, nRadius, 90, 90);
            p.AddLine(nX, nY + nHeight - nRadius, nX, nY + nRadius);
            p.AddArc(nX, nY, nRadius, nRadius, 180, 90);

            p.CloseFigure();

            g.FillPath(new SolidBrush(SplitView.BackColor), p);
            g.DrawPath(new Pen(Color.FromArgb(80, 80, 80)), p);
        }

        /// <summary>
        /// Builds a rounded rectangle path; a null brush skips the fill and a null pen skips the
        /// outline, and any drawing error is ignored.
        /// </summary>
        public static void DrawRoundedRectangle(Graphics g, float x, float y, float width, float height, float cornerRadius, Brush fillBrush, Pen linePen)
        {
            try
            {
                GraphicsPath p = new GraphicsPath();
                p.AddLine(x + cornerRadius, y, x + width - cornerRadius, y);
                p.AddArc(x + width - cornerRadius, y, cornerRadius, cornerRadius, 270, 90);
                p.AddLine(x + width, y + cornerRadius, x + width, y + height - cornerRadius);
                p.AddArc(x + width - cornerRadius, y + height - cornerRadius, cornerRadius, cornerRadius, 0, 90);
                p.AddLine(x + width - cornerRadius, y + height, x + cornerRadius, y + height);
                p.AddArc(x, y + height - cornerRadius, cornerRadius, cornerRadius, 90, 90);
                p.AddLine(x, y + height - cornerRadius, x, y + cornerRadius);
                p.AddArc(x, y, cornerRadius, cornerRadius, 180, 90);

                p.CloseFigure();
                if (fillBrush != null)
                {
                    g.FillPath(fillBrush, p);
                }
                if (linePen != null)
                {
                    g.DrawPath(linePen, p);
                }
            }
            catch (Exception )
            {}
        }

        /// <summary>
        /// The background outline depends on control positions, so the whole form is repainted
        /// after every resize.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            Invalidate();
        }

        /// <summary>
        /// Adds each file chosen in a multi-select open dialog, then redraws even if the dialog was
        /// cancelled.
        /// </summary>
        private void OnLoadFiles(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;

            try
            {
                OpenChromStarFileDlg dlg = new OpenChromStarFileDlg();
                dlg.OpenDialog.Multiselect = true;


                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    foreach (string s in dlg.OpenDialog.FileNames)
                    {
                        AddFile(s);
                    }
                }
                RefreshGraph();
            }
            catch (Exception )
            {

            }
            this.Cursor = Cursors.Default;
        }

        public List<CalibrationFile> CalibrationFiles
        {
            get
            {
                return FileInput.CalibrationFiles;
            }
        }

        private void OnOKClicked(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Calls CloseFileEvents on every loaded file whenever the form closes, by OK or Cancel.
        /// </summary>
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            foreach (CalibrationFile f in this.CalibrationFiles)
            {
                f.CloseFileEvents();
            }
        }
    }
}
