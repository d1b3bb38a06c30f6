/*
 * Shows each track of a parallel-track file as its own tab holding a ZedGraph chart, with one
 * curve per data parameter plotted against time. LoadTracks asks the track controller to read the
 * file and then builds one tab page per track through CreateTrackTab, which styles the chart with
 * the current skin and fills it through AddTracks. Every chart is also kept in a list, so LoadSkin
 * can reapply a skin to all of them and a resize can recompute their axes. The skin must exist
 * before tabs are built, which the constructor ensures by loading it right away.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using ZedGraph;
using ChrVisual.ZedGraphAccessories;
using SolbeVo.ParallelTracks;

namespace ChrReprocess2
{
    public partial class AdditionalTrackViewControl : UserControl
    {
        private System.ComponentModel.IContainer components;
        private TabControl TrackTab;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            TrackTab = new TabControl();
            this.SuspendLayout();
            //
            // TrackTab
            //
            TrackTab.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            TrackTab.Location = new Point(3, 3);
            TrackTab.Multiline = true;
            TrackTab.Name = "TrackTab";
            TrackTab.RightToLeftLayout = true;
            TrackTab.SelectedIndex = 0;
            TrackTab.Size = new Size(463, 375);
            TrackTab.TabIndex = 0;
            //
            // AdditionalTrackViewControl
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(TrackTab);
            this.Name = "AdditionalTrackViewControl";
            this.Size = new Size(479, 378);
            this.Resize += new System.EventHandler(OnResize);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Localized captions for the axis titles and the context menu entry come from this
        /// resource set, looked up in the assembly that holds MainForm.
        /// </summary>
        private ResourceManager rm = new ResourceManager("ChrReprocess2.Strings.Strings", typeof(MainForm).Assembly);

        /// <summary>
        /// Reads the track file; its TrackList decides how many tabs LoadTracks builds.
        /// </summary>
        private TrackControler _TrackControler;
        /// <summary>
        /// The Skin scheme which will be used on each track
        /// </summary>
        private ZSkin _Skin;
        /// <summary>
        /// List of all TracKs
        /// </summary>
        private List<ZedGraph.ZedGraphControl> _ZControlList;

        public AdditionalTrackViewControl()
        {
            InitializeComponent();
            _ZControlList = new List<ZedGraph.ZedGraphControl>();
            _TrackControler = new TrackControler();
            // Passing null makes LoadSkin read the last used skin path from the registry; this has
            // to run before any tab is created because CreateTrackTab and AddTracks read _Skin.
            LoadSkin(null);
        }
        /// <summary>
        /// Loads the tracks from a Track file
        /// </summary>
        /// <param name="Filename"></param>
        public void LoadTracks(String Filename)
        {
            TabPage tp;

            try
            {
                _TrackControler.Load(Filename);
            }
            catch (Exception ex)
            {
                // A failed load is only reported; the method goes on and uses whatever TrackList
                // the controller holds afterwards.
                MessageBox.Show("Tracks can not be laoded: "+ex.Message);
            }

            // With no tracks the whole tab control is hidden and no pages are built.
            if (_TrackControler.TrackList.Count == 0)
            {
                TrackTab.Hide();
                return;
            }

            // Pages are appended after any existing pages; nothing here removes pages or charts
            // left from an earlier call.
            for (int i = 0; i < _TrackControler.TrackList.Count; ++i)
            {
                tp = this.CreateTrackTab(_TrackControler.TrackList[i]);
                TrackTab.TabPages.Add(tp);
            }            
        }

        /// <summary>
        /// Creates a TrackTab
        /// </summary>
        /// <param name="t"></param>
        /// <returns></returns>
        private TabPage CreateTrackTab(Track t)
        {
            TabPage Page = new TabPage(t.TrackName);
            Page.BackColor = Color.White;

            ZedGraph.ZedGraphControl ChromatogramView = new ZedGraph.ZedGraphControl();
            ChromatogramView.Dock = System.Windows.Forms.DockStyle.Fill;
            ChromatogramView.PointValueEvent += new ZedGraphControl.PointValueHandler(this.OnPointValueEvent);

            //apply skin
            _Skin.ApplyOn(ChromatogramView.GraphPane);

            // Set the titles and axis labels
            ChromatogramView.MasterPane.Border.IsVisible = false;
            ChromatogramView.GraphPane.Border.IsVisible = false;
            ChromatogramView.GraphPane.Title.IsVisible = false;
            ChromatogramView.GraphPane.Y2Axis.IsVisible = false;
            ChromatogramView.GraphPane.IsPenWidthScaled = false;
            ChromatogramView.GraphPane.IsFontsScaled = false;

            ChromatogramView.ContextMenuBuilder += new ZedGraphControl.ContextMenuBuilderEventHandler(Graph_ContextMenuBuilder);

            ChromatogramView.GraphPane.XAxis.Scale.Min = 0;
            // AddTracks both plots the curves and returns the largest time seen, which becomes the
            // right end of the X axis; with no data rows it returns 0.
            ChromatogramView.GraphPane.XAxis.Scale.Max = AddTracks(t,ChromatogramView);

            ChromatogramView.GraphPane.YAxis.Scale.Min = 0;
            // The Y axis is pinned to start at 0 while its maximum stays automatic.
            ChromatogramView.GraphPane.YAxis.Scale.MinAuto = false;

            _ZControlList.Add(ChromatogramView);

            ChromatogramView.GraphPane.YAxis.Title.Text = rm.GetString("YCaptionUnit");
            ChromatogramView.GraphPane.XAxis.Title.Text = rm.GetString("ChromatogramViewXAxisCaption");
            ChromatogramView.AxisChange();

            // If every value is 0 or below, the automatic maximum can end at or under the pinned
            // minimum of 0; then the minimum is made automatic again and the axes are recomputed
            // so the scale is not empty or inverted.
            if(ChromatogramView.GraphPane.YAxis.Scale.Min >= ChromatogramView.GraphPane.YAxis.Scale.Max)
            {
                ChromatogramView.GraphPane.YAxis.Scale.MinAuto = true;
                ChromatogramView.AxisChange();
            }

            Page.Controls.Add(ChromatogramView);
            
            return Page;
        }

        /// <summary>
        /// Adds a CopyData util context menu item to the context menu
        /// to copy all data into clipboard
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="menuStrip"></param>
        /// <param name="mousePt"></param>
        /// <param name="objState"></param>
        void Graph_ContextMenuBuilder(ZedGraph.ZedGraphControl sender, System.Windows.Forms.ContextMenuStrip menuStrip, System.Drawing.Point mousePt, ZedGraph.ZedGraphControl.ContextMenuObjectState objState)
        {
            // The new entry copies only the first curve of the pane, carried in its Tag, and is
            // inserted as the second item of the menu.
            ToolStripMenuItem copyValues =
                new ToolStripMenuItem(rm.GetString("GraphActionKopyValuePairs"));
            copyValues.Click += new System.EventHandler(this.OnCopyValuesToClipBoard);
            copyValues.Tag = sender.GraphPane.CurveList[0];
            menuStrip.Items.Insert(1, copyValues);
        }
        /// <summary>
        /// Adds all track data to the TrackTab
        /// </summary>
        /// <param name="t"></param>
        /// <param name="z"></param>
        /// <returns>Returns the max time</returns>
        float AddTracks(SolbeVo.ParallelTracks.Track t, ZedGraph.ZedGraphControl z)
        {            
            float fMaxTime = 0.0f;
            ZedGraph.LineItem curve;
            ZedGraph.PointPairList list;
            
            // Value index i of every data row belongs to parameter i, so each parameter becomes
            // one curve across all rows; e.g. parameters A and B with rows at times 0.5 and 1.0
            // give curve A from Values[0], curve B from Values[1], and a returned maximum of 1.0.
            for(int i = 0; i < t.TrackDataParameterNames.Count; ++i)
            {
                list = new ZedGraph.PointPairList();
                for (int j = 0; j < t.Data.Count; ++j)
                {
                    fMaxTime = System.Math.Max(fMaxTime,t.Data[j].Time);
                    list.Add(t.Data[j].Time, t.Data[j].Values[i]);
                }
                // Colors cycle by i modulo one less than the palette length; with five colors,
                // curves 0 to 5 use indices 0, 1, 2, 3, 0, 1.
                curve = z.GraphPane.AddCurve(t.TrackDataParameterNames[i], list, _Skin._ChromatogramColors[i % (_Skin._ChromatogramColors.Length - 1)]);
                curve.Line.IsSmooth = false;
                curve.Line.IsAntiAlias = _Skin._AntiAliasChromatogram;
                curve.Symbol.IsVisible = false;
            }
            return fMaxTime; 
        }

        /// <summary>
        /// Returns the stored skin path, or an empty string when the value is missing; CreateSubKey
        /// opens the key under the current user and creates it if absent.
        /// </summary>
        public static string GetSkinFile()
        {
            string File;
            // Find last used skin file
            Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\BRIDEDEX GmbH\ChrView");

            File = (string)key.GetValue("ChrReprocessSkin", "");

            key.Close();
            return File;
        }
        /// <summary>
        /// Loads the skin file, if its null, it will read the regsitry for the linked skin
        /// </summary>
        /// <param name="File"></param>
        public void LoadSkin(String File)
        {
            string s;
            if (File == null)
            {
                s = GetSkinFile();
            }
            else
            {
                s = File;
            }
            // A fresh skin is created before loading, so when Load throws, the control keeps this
            // default skin rather than the previous one, and existing charts are not restyled.
            _Skin = new ZSkin();

            try
            {
                _Skin.Load(s);
            }
            catch (Exception)
            {
                return;
            }

            // Only after a successful load is the right Y axis hidden and the skin pushed to every
            // chart already built; Invalidate makes each one redraw.
            _Skin._Y2Axe._bVisible = false;
            for (int i = 0; i < _ZControlList.Count; ++i)
            {
                _Skin.ApplyOn(_ZControlList[i].GraphPane);
                _ZControlList[i].Invalidate();
            }
        }

        void OnResize(object sender, EventArgs e)
        {
            for (int i = 0; i < _ZControlList.Count; ++i)
            {
                // Recomputing the axes after a size change lets the scales and tick spacing fit
                // the new chart size.
                _ZControlList[i].AxisChange();
                _ZControlList[i].Invalidate();
            }
        }

        /// <summary>The tool tip of a track point: its time and value.</summary>
        private string OnPointValueEvent(ZedGraphControl sender, GraphPane pane, CurveItem curve, int iPt)
        {
            // X is shown as minutes and both values with three decimals; e.g. 1.5 and 230 give
            // "1.500 min; 230.000".
            return curve[iPt].X.ToString("N3") + " min; " + curve[iPt].Y.ToString("N3");
        }

        /// <summary>Copies the value pairs of the curve in the menu item's Tag to the clipboard, one tab-separated pair a line.</summary>
        private void OnCopyValuesToClipBoard(object sender, EventArgs e)
        {
            // A sender whose Tag is not a curve copies nothing.
            CurveItem Curve = ((ToolStripMenuItem)sender).Tag as CurveItem;
            if (Curve == null)
                return;
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < Curve.Points.Count; i++)
                sb.AppendLine(Curve.Points[i].X.ToString() + "\t" + Curve.Points[i].Y.ToString());
            Clipboard.SetText(sb.ToString());
        }
    }
}
