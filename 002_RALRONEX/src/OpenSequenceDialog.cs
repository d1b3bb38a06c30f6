/*
 * Extends a file-open dialog with a preview of the chosen sequence file. Each time the selected
 * file changes, ShowVials loads it and fills an owner-drawn list with a Start marker, one entry
 * per injection and an End marker. The user drags the Start marker to choose where the analysis
 * begins, and each move reruns CalculateAnalysisParameter. That method counts the injections
 * between the markers, estimates their duration and records the first one for the StartVial,
 * Injection and SequenceLine properties. _CurrentSequence is shared by loading and calculation and
 * stays null while no file has loaded.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;

namespace RALRONEX
{
    /// <summary>
    /// Summary description for OpenSequenceDialog.
    /// </summary>
    public partial class OpenSequenceDialog : CustomControls.Controls.OpenFileDialogEx
    {
        #region Enums
        /// <summary>
        /// The markers are stored directly as boxed list items next to DisplayVial entries, so the
        /// drag and draw code tell rows apart by type.
        /// </summary>
        public enum StatusMarker
        {
            Start = 0,
            End = 1
        }
        #endregion

        #region Auxiliary class
        /// <summary>
        /// One list row per injection; several rows share a vial number when that vial is injected
        /// more than once.
        /// </summary>
        private class DisplayVial
        {
            public int nVial;
            public int nInjection;
            public string SampleID;
            /// <summary>
            /// Treated as minutes by CalculateAnalysisParameter, which multiplies it by 60; manual
            /// injections get 0.
            /// </summary>
            public float fRuntime;
            /// <summary>
            /// Index into the loaded sequence's Sequences list that produced this row.
            /// </summary>
            public int nSequenceLine;

            public DisplayVial(int nV, int nI, string SampleID, float fRuntime, int nSequenceLine)
            {
                nVial = nV;
                nInjection = nI;
                this.SampleID = SampleID;
                this.fRuntime = fRuntime;
                this.nSequenceLine = nSequenceLine;
            }
        }
        #endregion

        #region member fields

        private System.ComponentModel.IContainer components;
        private System.Drawing.StringFormat _DisplayFormat;

        private System.Drawing.Font _VialFont = new System.Drawing.Font("Microsoft Sans Serif", 7.75F);
        private System.Drawing.Font _StartStopFont = new System.Drawing.Font("Microsoft Sans Serif", 7.75F, (System.Drawing.FontStyle.Bold));
        /// <summary>
        /// Supplies the row format string and the Start/End captions used when drawing.
        /// </summary>
        private System.Resources.ResourceManager _rm = new System.Resources.ResourceManager("RALRONEX.Strings.Strings", System.Reflection.Assembly.GetExecutingAssembly());
        private SolbeVo.Sequence.Sequence _CurrentSequence;

        /// <summary>
        /// These three describe the first injection after the Start marker and are what the public
        /// properties return; they start at 0 and keep their last values until a range with an
        /// injection is found.
        /// </summary>
        private int _nVial = 0;
        private int _nInjection = 0;
        private int _nSequenceLine = 0;

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label CountLBL;
        private System.Windows.Forms.Label DurationLBL;
        private System.Windows.Forms.Label label3;
        private DoubleBufferedListBox ProgressionList;

        #endregion

        #region construction ...

        /// <summary>
        /// Construction ...
        /// </summary>
        /// 
        public OpenSequenceDialog()
        {
            InitializeComponent();

            this.dlgOpen.AddExtension = true;
            this.dlgOpen.Filter = "ChromStar 7 Sequence (*.csq)|*.csq";

            _DisplayFormat = new System.Drawing.StringFormat();
            _DisplayFormat.LineAlignment = System.Drawing.StringAlignment.Center;
            _DisplayFormat.FormatFlags |= (System.Drawing.StringFormatFlags.NoWrap | System.Drawing.StringFormatFlags.NoClip);

            this.ProgressionList.AllowDrop = true;
            // These drag handlers are wired here, while DrawItem, SelectedIndexChanged and
            // MouseMove are wired in InitializeComponent.
            this.ProgressionList.MouseDown += new MouseEventHandler(OnListBoxMouseDown);
            this.ProgressionList.DragEnter += new DragEventHandler(OnListBoxDragEnter);
            this.ProgressionList.DragOver += new DragEventHandler(OnListBoxDragOver);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                if (components != null)
                    components.Dispose();

            base.Dispose(disposing);
        }
        #endregion

        #region methods

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OpenSequenceDialog));
            this.ProgressionList = new RALRONEX.DoubleBufferedListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.CountLBL = new System.Windows.Forms.Label();
            this.DurationLBL = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // dlgOpen
            // 
            resources.ApplyResources(this.dlgOpen, "dlgOpen");
            // 
            // ProgressionList
            // 
            this.ProgressionList.AccessibleDescription = null;
            this.ProgressionList.AccessibleName = null;
            this.ProgressionList.AllowDrop = true;
            resources.ApplyResources(this.ProgressionList, "ProgressionList");
            this.ProgressionList.BackColor = System.Drawing.SystemColors.Window;
            this.ProgressionList.BackgroundImage = null;
            this.ProgressionList.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.ProgressionList.Font = null;
            this.ProgressionList.Name = "ProgressionList";
            this.ProgressionList.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.OnDrawItem);
            this.ProgressionList.SelectedIndexChanged += new System.EventHandler(this.ProgressionList_SelectedIndexChanged);
            this.ProgressionList.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnListBoxMouseMove);
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Font = null;
            this.label1.Name = "label1";
            // 
            // label2
            // 
            this.label2.AccessibleDescription = null;
            this.label2.AccessibleName = null;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Font = null;
            this.label2.Name = "label2";
            // 
            // CountLBL
            // 
            this.CountLBL.AccessibleDescription = null;
            this.CountLBL.AccessibleName = null;
            resources.ApplyResources(this.CountLBL, "CountLBL");
            this.CountLBL.Font = null;
            this.CountLBL.Name = "CountLBL";
            // 
            // DurationLBL
            // 
            this.DurationLBL.AccessibleDescription = null;
            this.DurationLBL.AccessibleName = null;
            resources.ApplyResources(this.DurationLBL, "DurationLBL");
            this.DurationLBL.Font = null;
            this.DurationLBL.Name = "DurationLBL";
            // 
            // label3
            // 
            this.label3.AccessibleDescription = null;
            this.label3.AccessibleName = null;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Font = null;
            this.label3.Name = "label3";
            // 
            // OpenSequenceDialog
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.label3);
            this.Controls.Add(this.CountLBL);
            this.Controls.Add(this.DurationLBL);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ProgressionList);
            this.Font = null;
            this.Name = "OpenSequenceDialog";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Moves the Start marker live while it is dragged, so the list is already rearranged when
        /// the mouse is released. The target index is capped at Count - 2 so that Start always
        /// stays above End. With [Start, v1, v2, v3, End] (Count 5), dropping on End gives 4, which
        /// is capped to 3. After Start is removed, inserting at 3 yields [v1, v2, v3, Start, End].
        /// A point outside any row gives -1 and also lands just above End.
        /// </summary>
        void OnListBoxDragOver(object sender, DragEventArgs e)
        {
            Object Txt = e.Data.GetData(typeof(StatusMarker));

            if (Txt != null)
            {
                if ((StatusMarker)Txt == StatusMarker.Start)
                {
                    int nNewIndex = this.ProgressionList.IndexFromPoint(
                        ProgressionList.PointToClient(
                        new Point(e.X, e.Y)));

                    if (nNewIndex < 0)
                        nNewIndex = ProgressionList.Items.Count - 2;

                    nNewIndex = Math.Min(ProgressionList.Items.Count - 2, nNewIndex);

                    // Rearranging only when the position really changes avoids a remove, insert
                    // and recount on every mouse move over the same row.
                    if ((ProgressionList.Items.IndexOf(Txt) != nNewIndex))
                    {
                        ProgressionList.Items.Remove(Txt);
                        if (nNewIndex >= ProgressionList.Items.Count)
                            ProgressionList.Items.Insert(ProgressionList.Items.Count, Txt);
                        else
                            ProgressionList.Items.Insert(nNewIndex, Txt);

                        CalculateAnalysisParameter();
                    }
                }
                else
                {
                    // Only Start may move; End and vial rows are refused.
                    e.Effect = DragDropEffects.None;
                }
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Accepts only a dragged Start marker as a move; vial rows and End return no data of this
        /// type or a different value, so they are refused.
        /// </summary>
        void OnListBoxDragEnter(object sender, DragEventArgs e)
        {
            Object Txt = e.Data.GetData(typeof(StatusMarker));

            if (Txt != null)
            {
                if ((StatusMarker)Txt == StatusMarker.Start)
                {
                    e.Effect = DragDropEffects.Move;
                }
                else
                {
                    e.Effect = DragDropEffects.None;
                }
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
            return;
        }

        /// <summary>
        /// Starts a drag for any row under the cursor; DragEnter and DragOver then decide whether
        /// it may move.
        /// </summary>
        private void OnListBoxMouseDown(object sender, MouseEventArgs e)
        {
            int nIndex = ProgressionList.IndexFromPoint(e.Location);

            if ((nIndex >= 0) && (nIndex < ProgressionList.Items.Count))
            {
                ProgressionList.DoDragDrop(
                    ProgressionList.Items[nIndex], DragDropEffects.Move);
            }

            return;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Graphics g = e.Graphics;
        }

        /// <summary>
        /// Vial rows draw an icon at the left with the text 18 pixels to its right. Marker rows
        /// draw a bold caption followed by a dotted line from 80 pixels in to the right edge. Any
        /// drawing error is swallowed so that one bad row cannot stop painting, and the focus
        /// rectangle is still drawn.
        /// </summary>
        private void OnDrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
        {
            string sTmp;
            Graphics g = e.Graphics;

            SolidBrush BgBrush = new System.Drawing.SolidBrush(e.BackColor);

            SolidBrush FgBrush = new System.Drawing.SolidBrush(e.ForeColor);

            e.DrawBackground();
            try
            {
                if (e.Index >= 0)
                {
                    if (ProgressionList.Items[e.Index] is DisplayVial)
                    {
                        sTmp = string.Format(_rm.GetString("VialDisplayFormat"), (ProgressionList.Items[e.Index] as DisplayVial).nVial, (ProgressionList.Items[e.Index] as DisplayVial).nInjection);

                        if (((ProgressionList.Items[e.Index] as DisplayVial).SampleID != null) &&
                            ((ProgressionList.Items[e.Index] as DisplayVial).SampleID.Length > 0))
                        {
                            string sID;
                            // IDs longer than 10 characters are cut to 8 plus an ellipsis, e.g.
                            // "ABCDEFGHIJK" becomes "ABCDEFGH...".
                            if ((ProgressionList.Items[e.Index] as DisplayVial).SampleID.Length > 10)
                                sID = (ProgressionList.Items[e.Index] as DisplayVial).SampleID.Substring(0, 8) + "...";
                            else
                                sID = (ProgressionList.Items[e.Index] as DisplayVial).SampleID;

                            sTmp += " (" + sID + ")";
                        }
                        g.DrawString(sTmp, this._VialFont, FgBrush, new RectangleF(e.Bounds.X + 18, e.Bounds.Y, e.Bounds.Width - 18, e.Bounds.Height), this._DisplayFormat);

                        g.DrawImage((System.Drawing.Image)global::RALRONEX.Properties.Resources.SampleInfo16, new System.Drawing.Rectangle(e.Bounds.X, e.Bounds.Y, global::RALRONEX.Properties.Resources.SampleInfo16.Width, global::RALRONEX.Properties.Resources.SampleInfo16.Height));
                    }
                    else if (ProgressionList.Items[e.Index] is StatusMarker)
                    {
                        switch ((StatusMarker)ProgressionList.Items[e.Index])
                        {
                            case StatusMarker.Start:
                                g.DrawString(_rm.GetString("AnStart"), this._StartStopFont, FgBrush, e.Bounds, this._DisplayFormat);
                                break;
                            case StatusMarker.End:
                                g.DrawString(_rm.GetString("AnEnd"), this._StartStopFont, FgBrush, e.Bounds, this._DisplayFormat);
                                break;
                        }

                        Pen p = new Pen(Color.Black);
                        p.Width = 1;
                        p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                        g.DrawLine(p, e.Bounds.X + 80, e.Bounds.Y + e.Bounds.Height / 2 + 1, e.Bounds.Right - 3, e.Bounds.Y + e.Bounds.Height / 2 + 1);
                    }
                }
            }
            catch (System.Exception)
            {
                /* Do Nothing */
            }
            e.DrawFocusRectangle();
        }

        public override void OnClosingDialog()
        {
            // Forces a garbage collection as the dialog closes.
            GC.Collect();
        }

        public override void OnFolderNameChanged(string folderName)
        {
            // Clears the file name when the user changes folder.
            dlgOpen.FileName="";
        }

        public override void OnFileNameChanged(string filePath)
        {
            // Every change of selection reloads the preview and recomputes count and duration.
            ShowVials(filePath);
        }

        /// <summary>
        /// Lists the sequence's injections between the Start and End markers: each autosampler vial
        /// once per injection, each manual injection under vial 0, with the sequence line it comes
        /// from. A file that is no sequence leaves the list empty.
        /// </summary>
        private void ShowVials(string filePath)
        {
            ProgressionList.Items.Clear();
            // Cleared before loading so that a failed load leaves no earlier sequence behind for
            // CalculateAnalysisParameter to use.
            _CurrentSequence = null;
            try
            {
                SolbeVo.Sequence.Sequence seq = new SolbeVo.Sequence.Sequence();
                seq.Load(filePath);
                ProgressionList.Items.Add(StatusMarker.Start);
                for (int line = 0; line < seq.Sequences.Count; line++)
                {
                    if (seq.Sequences[line] is SolbeVo.Sequence.AutosamplerSequence)
                    {
                        foreach (SolbeVo.Sequence.AutosamplerVial v in ((SolbeVo.Sequence.AutosamplerSequence)seq.Sequences[line]).Vials)
                            for (int i = 1; i <= v.Injections; i++)
                                ProgressionList.Items.Add(new DisplayVial(v.VialNo, i, v.SampleID, v.Runtime, line));
                    }
                    else if (seq.Sequences[line] is SolbeVo.Sequence.ManualSequence)
                    {
                        foreach (SolbeVo.Sequence.ManualInjection m in ((SolbeVo.Sequence.ManualSequence)seq.Sequences[line]).Injections)
                            ProgressionList.Items.Add(new DisplayVial(0, m.InjectionNumber, m.SampleID, 0, line));
                    }
                }
                ProgressionList.Items.Add(StatusMarker.End);
                // Assigned only after the whole list is built, so a load that throws leaves it
                // null.
                _CurrentSequence = seq;
            }
            catch (Exception)
            {
                ProgressionList.Items.Clear();
            }
            CalculateAnalysisParameter();
        }

        /// <summary>
        /// Walks the list from the top. Vial rows are counted only after Start has been seen and
        /// before End has been seen, and the first such row is stored in the start fields. Only
        /// autosampler sequences are counted, so other types show a count of 0 and a zero duration.
        /// </summary>
        private void CalculateAnalysisParameter()
        {
            int count = 0;
            float totalRuntime = 0;

            // With no sequence loaded it returns before touching the labels or the start fields.
            if (_CurrentSequence == null)
                return;

            bool inAnalysisRange = false;
            bool foundAnalysisRange = false;

            bool foundStart = false;
            if (_CurrentSequence.Typ == SolbeVo.Sequence.SeqenceTyp.Autosampler)
            {
                for (int i = 0; i < ProgressionList.Items.Count; i++)
                {
                    if (ProgressionList.Items[i] is StatusMarker)
                    {
                        if ((StatusMarker)ProgressionList.Items[i] == StatusMarker.Start)
                        {
                            inAnalysisRange = true;
                        }
                        else
                        {
                            foundAnalysisRange = true;
                        }
                    }
                    else if (ProgressionList.Items[i] is DisplayVial)
                    {
                        if (inAnalysisRange && !foundAnalysisRange)
                        {
                            if (!foundStart)
                            {
                                _nVial = ((DisplayVial)(ProgressionList.Items[i])).nVial;
                                _nInjection = ((DisplayVial)(ProgressionList.Items[i])).nInjection;
                                _nSequenceLine = ((DisplayVial)(ProgressionList.Items[i])).nSequenceLine;
                                foundStart = true;
                            }
                            count += 1;
                            totalRuntime += ((DisplayVial)(ProgressionList.Items[i])).fRuntime;
                        }
                    }
                }
            }
            CountLBL.Text = count.ToString();
            // Adds each injection's runtime in minutes, converted to seconds, plus 120 seconds per
            // injection; the fraction of a second is dropped. Three injections of 10 minutes give
            // 30 * 60 + 3 * 120 = 2160 seconds, shown as 00:36:00.
            DurationLBL.Text = new TimeSpan(0, 0, (int)(totalRuntime * 60 + count * 120)).ToString();
        }

        private void ProgressionList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The list is owner-drawn, so it is repainted to show the new selection.
            ProgressionList.Invalidate();
        }

        #endregion

        #region properties

        /// <summary>
        /// Vial number of the first injection after the Start marker, or 0 for a manual injection.
        /// </summary>
        public int StartVial
        {
            get
            {
                return _nVial;
            }
        }

        /// <summary>
        /// Injection number of that first row within its vial or manual sequence.
        /// </summary>
        public int Injection
        {
            get
            {
                return _nInjection;
            }
        }

        /// <summary>
        /// Index of the sequence entry that the first row after Start came from.
        /// </summary>
        public int SequenceLine
        {
            get
            {
                return _nSequenceLine;
            }
        }
        #endregion

        private void OnListBoxMouseMove(object sender, MouseEventArgs e)
        {

        }
    }
}
