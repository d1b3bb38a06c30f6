/*
 * Builds and displays groups of calibration chromatogram files, one group per concentration level.
 * Each CalibrationFile reads its sample data and per-channel peak results from disk. It checks
 * those results against a verification method and draws itself as a card bitmap. A file watcher
 * reports later writes to the file. A CalibrationGroup owns a list of files and draws their cards
 * stacked in its own bitmap beside a colored level strip. It handles hit testing and
 * drag-and-drop, which moves a file between groups through RemoveFile and AddFile. AddFile sets
 * the file's Level, card bitmap and Owner; Reload depends on that Owner being set.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing.Text;

namespace ChrMethod
{
    /// <summary>
    /// One calibration input file. Level is the group's level once the file is added to a group,
    /// while OriginalLevel keeps the value read from disk so a change can be shown and saved.
    /// </summary>
    public class CalibrationFile : IDisposable
    {
        public string FileName;
        public string SampleID;
        public float IntStd;
        public float Factor;
        public float Weight;
        public int Level;
        public int OriginalLevel;
        /// <summary>
        /// These stay -1 unless SampleInfo loads; Prerender leaves out the vial/injection row while
        /// InjectionPerVial is negative.
        /// </summary>
        public int VialInjection;
        public int InjectionPerVial;
        public CalibrationGroup Owner;
        public Bitmap PreRendered;
        /// <summary>
        /// Eight slots indexed by result affiliation minus one; a null slot means no result for
        /// that channel.
        /// </summary>
        public List<SolbeVo.Peak.ResultEntry>[] Results;
        /// <summary>
        /// Results are recalculated and checked against this method, while _FileMethod (the method
        /// stored in the file itself) is read only for its ASFlag in Prerender.
        /// </summary>
        SolbeVo.Method.MethodContainer _VerifyMethod;
        SolbeVo.Method.MethodContainer _FileMethod;
        public List<string> _Errors;
        FileSystemWatcher FileWatcher;

        /// <summary>
        /// Non-null only when SampleInfo loaded; SaveChangedSampleData writes the level back
        /// through it.
        /// </summary>
        SolbeVo.Method.SampleInfo _SavedInfoForUpdate;
        /// <summary>
        /// True while Reload runs, so SaveChangedSampleData waits before writing the file.
        /// </summary>
        bool _bFileEventInProgress;

        public delegate void CalibrationFileChanged(CalibrationFile sender);

        public event CalibrationFileChanged OnCalibrationFileChanged;

        public CalibrationFile(string File, SolbeVo.Method.MethodContainer Method)
        {
            FileName = File;
            Owner = null;
            PreRendered = null;
            VialInjection = -1;
            InjectionPerVial = -1;
            
            _VerifyMethod = Method;
            _Errors = new List<string>();
            _SavedInfoForUpdate = null;
            _bFileEventInProgress = false;

            // SampleInfo is tried first; if it throws, the header fallback below fills only ID,
            // weight, internal standard, factor and level, and discards the last two values
            // through one Dummy.
            SolbeVo.Method.SampleInfo InfoData = new SolbeVo.Method.SampleInfo();
            try
            {
                InfoData.Load(FileName);
                SampleID = InfoData.SampleID;
                IntStd = InfoData.IntStd;
                Weight = InfoData.Weight;
                Level = InfoData.ConzentrationLevel;
                Factor = InfoData.Factor;
                VialInjection = InfoData.InjectionVial;
                InjectionPerVial = InfoData.InjectionNo;
                _SavedInfoForUpdate = InfoData;
            }
            catch (Exception)
            {
                ushort Dummy = 0;
                SolbeVo.Chromatogramm.ChromContainerControl.GetChromHeaderSampleData(FileName, ref SampleID, ref Weight, ref IntStd, ref Factor, ref Level, ref Dummy, ref Dummy);
            }
            // Captured before any group overwrites Level, so it always holds the on-disk value.
            OriginalLevel = Level;
            LoadResults();

            // A failed load is ignored and the empty container is kept.
            _FileMethod = new SolbeVo.Method.MethodContainer();
            try
            {
                _FileMethod.Load(File);
            }
            catch (Exception)
            {
            }

            // Watches only this exact file name in its folder, for last-write changes. No
            // SynchronizingObject is set, so Changed is raised on a worker thread.
            FileWatcher = new FileSystemWatcher();
            FileWatcher.Path = Path.GetDirectoryName(FileName);
            FileWatcher.Filter = Path.GetFileName(FileName);
            FileWatcher.NotifyFilter = NotifyFilters.LastWrite;
            FileWatcher.Changed += new FileSystemEventHandler(OnFileChanged);
            FileWatcher.EnableRaisingEvents = true;
        }

        /// <summary>
        /// Only forwards the notification; reloading is left to the subscriber.
        /// </summary>
        void OnFileChanged(object sender, FileSystemEventArgs e)
        {
            if (OnCalibrationFileChanged != null)
                OnCalibrationFileChanged(this);
        }

        /// <summary>
        /// Gives the writer 250 ms to finish, reloads, and on failure waits another 500 ms and
        /// tries once more. A second failure is ignored. Owner must be set; if it is null the
        /// exception is swallowed by the outer catch.
        /// </summary>
        public void Reload()
        {
            _bFileEventInProgress = true;
            try
            {
                System.Threading.Thread.Sleep(250);
                try
                {
                    LoadResults();
                }
                catch (Exception)
                {
                    System.Threading.Thread.Sleep(500);
                    try
                    {
                        LoadResults();
                    }
                    catch (Exception)
                    {
                    }
                }
                // Only files already drawn, which means files added to a group, are redrawn,
                // keeping their current card size.
                if (PreRendered != null)
                    PreRendered = Prerender(PreRendered.Size, DisplayStyle.Display);
                Owner.Render();
                Owner.FireOnNeedInvalidate();
            }
            catch (Exception)
            {
            }
            // Cleared after the outer catch, so a waiting SaveChangedSampleData is released even
            // when reloading fails.
            _bFileEventInProgress = false;
        }

        /// <summary>
        /// Replaces Results, then for each result history entry loads that channel's peaks and
        /// recalculates them against _VerifyMethod. The recalculation uses a config restored from
        /// the file into a temporary file. An entry whose affiliation falls outside 1..8 throws on
        /// indexing and is skipped by the inner catch. Afterwards the error list is rebuilt from
        /// scratch.
        /// </summary>
        private void LoadResults()
        {
            Results = new List<SolbeVo.Peak.ResultEntry>[8];
            List<SolbeVo.FileIOWrapped.cstar_history_entry_wr> ResultHist = SolbeVo.FileIOWrapped.History(FileName, SolbeVo.FileIOWrapped.RESULT);
            SolbeVo.PeakDataControl.PeakDataContainer Peak = new SolbeVo.PeakDataControl.PeakDataContainer(FileName, null);
            SolbeVo.Peak.PeakDetection Detection = new SolbeVo.Peak.PeakDetection((SolbeVo.Peak.PeakIntegrationDefaults)null, FileName);
            for (int i = 0; i < ResultHist.Count; i++)
            {
                try
                {
                    List<SolbeVo.Peak.ResultEntry> Res = new List<SolbeVo.Peak.ResultEntry>();
                    Peak.LoadResults(ref Res, (int)ResultHist[i].unAffiliation);
                    // The list is stored before recalculation, so the slot is filled even if
                    // Calcul throws.
                    Results[ResultHist[i].unAffiliation - 1] = Res;
                    try
                    {
                        string ConfigFile = Path.GetTempFileName();
                        SolbeVo.ConfigFileContainer.ConfigFileStoreControl.ReStore(FileName, ConfigFile);
                        Detection.Calcul(ref Res, 0, true, ConfigFile, (int)ResultHist[i].unAffiliation, _VerifyMethod);
                        File.Delete(ConfigFile);
                    }
                    catch (Exception)
                    {
                    }
                }
                catch (Exception)
                {
                }
            }

            _Errors.Clear();

            // The check reads Level as it is now; after a group assigned its level, a Reload
            // validates that level, not the one on disk.
            if (Level <= 0)
                _Errors.Add(ResourceControl.GetString("CalibrationFileInvalidLevel"));
            try
            {
                // Only channels present in both ChannelConfig and Calc are checked, and NOTHING
                // channels are skipped. For example, if channel 3 is configured but has no result,
                // the message gets "3", because channels are shown 1-based.
                for (int x = 0; x < Math.Min(_VerifyMethod.ChannelConfig.Count, _VerifyMethod.Calc.Count); x++)
                {
                    if (_VerifyMethod.ChannelConfig[x].Type != SolbeVo.Method.ChannelConfiguration.NOTHING)
                    {
                        if (Results[x] == null)
                        {
                            _Errors.Add(string.Format(ResourceControl.GetString("CalibrationFileErrorMissingResult"), (x + 1).ToString()));
                        }
                        else
                        {
                            for (int i = 0; i < _VerifyMethod.Calc[x].PeakTable.Count; i++)
                            {
                                // Unnamed table peaks are ignored. Names match case-insensitively
                                // through ToUpper, so "Benzene" in the table matches a result
                                // named "BENZENE".
                                if (_VerifyMethod.Calc[x].PeakTable[i].Peakname != null && _VerifyMethod.Calc[x].PeakTable[i].Peakname != "")
                                {
                                    bool b = false;
                                    for (int j = 0; j < Results[x].Count; j++)
                                    {
                                        if (Results[x][j].Name.ToUpper() == _VerifyMethod.Calc[x].PeakTable[i].Peakname.ToUpper())
                                        {
                                            b = true;
                                            break;
                                        }
                                    }
                                    if (!b)
                                        _Errors.Add(string.Format(ResourceControl.GetString("CalibrationFileErrorMissingPeak"), (x + 1).ToString(), _VerifyMethod.Calc[x].PeakTable[i].Peakname));
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e1)
            {
                // Any failure during the check, for example a null method, becomes one error entry
                // with the exception message.
                _Errors.Add(e1.Message);
            }
        }

        /// <summary>
        /// Writes the level back only when it differs from the value read. The watcher is switched
        /// off first so this write raises no change event. A running Reload is waited out for at
        /// most about 1000 × 10 ms, pumping messages meanwhile; after that the method returns
        /// without saving.
        /// </summary>
        public void SaveChangedSampleData()
        {
            if (OriginalLevel != Level)
            {
                FileWatcher.EnableRaisingEvents = false;
                int i = 0;
                while (_bFileEventInProgress)
                {
                    if (i++ > 1000)
                        return;
                    System.Windows.Forms.Application.DoEvents();
                    System.Threading.Thread.Sleep(10);
                }
                try
                {
                    if (_SavedInfoForUpdate != null)
                    {
                        _SavedInfoForUpdate.ConzentrationLevel = Level;
                        // The SampleInfo record is saved first when one exists; the header write
                        // below runs in every case, and a nonzero return counts as failure.
                        _SavedInfoForUpdate.Save(FileName, "MethodCalib");
                    }
                    if (SolbeVo.Chromatogramm.ChromContainerControl.SetChromHeaderSampleData(FileName, SampleID, Weight, IntStd, Factor, Level) != 0)
                        throw new Exception("Save failed");
                }
                catch (Exception e)
                {
                    MessageBox.Show(string.Format(ResourceControl.GetString("CalibrationFileSaveError"), FileName, e.Message), ResourceControl.GetString("GeneralMessageBoxTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        public enum DisplayStyle { Display, Hover, Drag };
        /// <summary>
        /// Draws a card of the given size. Its top-left tab is as wide as the measured file name. A
        /// name over 30 characters is cut to 28 plus "...", so a 35-character name shows as 31.
        /// Display style is gray, Hover is blue or red when there are errors, and Drag is always
        /// blue.
        /// </summary>
        public Bitmap Prerender(Size s, DisplayStyle Style)
        {
            Bitmap Bmp = new Bitmap(s.Width, s.Height, PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(Bmp))
            {
                string Name = Path.GetFileName(FileName);
                if (Name.Length > 30)
                    Name = Name.Remove(28) + "...";
                Font T = new Font("Microsoft Sans Serif", 8f);
                Font BodyFont = new Font("Microsoft Sans Serif", 7.25f);
                Font BodyBoldFont = new Font("Microsoft Sans Serif", 7.25f, FontStyle.Bold);
                SizeF sz = g.MeasureString(Name, T);
                g.Clear(Color.Transparent);

                g.SmoothingMode = SmoothingMode.HighQuality;
                g.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;

                // Outline with 5-pixel rounded corners. The top edge runs to the name width plus 3
                // and then slopes down 13 pixels over 10. With a name 100 px wide, the slope runs
                // from (103,0) to (113,13), and the body's right part starts at y=13.
                GraphicsPath Cutter = new GraphicsPath();
                Cutter.AddArc(new Rectangle(0, s.Height - 6, 5, 5), 90, 90);
                Cutter.AddLine(0, s.Height - 6, 0, 5);
                Cutter.AddArc(new Rectangle(0, 0, 5, 5), 180, 90);
                Cutter.AddLine(5, 0, sz.Width + 3, 0);
                Cutter.AddLine(sz.Width + 3, 0, sz.Width + 13, 13);
                Cutter.AddLine(sz.Width + 13, 13, s.Width - 10, 13);
                Cutter.AddArc(new Rectangle(s.Width - 10, 13, 5, 5), 270, 90);
                Cutter.AddLine(s.Width - 5, 17, s.Width - 5, s.Height - 6);
                Cutter.AddArc(new Rectangle(s.Width - 10, s.Height - 6, 5, 5), 0, 90);
                Cutter.CloseAllFigures();
                
                if (Style == DisplayStyle.Hover || Style == DisplayStyle.Drag)
                {
                    LinearGradientBrush lg = new LinearGradientBrush(new Rectangle(0, 0, s.Width - 1, s.Height - 1), Color.Black, Color.Black, 90f);
                    ColorBlend cb = new ColorBlend();
                    if (Style == DisplayStyle.Hover)
                    {
                        if (_Errors.Count == 0)
                            cb.Colors = new Color[3] { Color.FromArgb(242, 249, 254), Color.FromArgb(240, 249, 254), Color.FromArgb(214, 240, 253) };
                        else
                            cb.Colors = new Color[3] { Color.FromArgb(255, 223, 223), Color.FromArgb(252, 220, 220), Color.FromArgb(251, 197, 197) };
                    }
                    else
                        cb.Colors = new Color[3] { Color.FromArgb(244, 251, 254), Color.FromArgb(242, 249, 254), Color.FromArgb(227, 244, 253) };
                    // The first color holds to 30 % of the height, then blends into the third
                    // color at the bottom.
                    cb.Positions = new float[3] { 0, 0.3f, 1 };
                    lg.InterpolationColors = cb;
                    g.FillPath(lg, Cutter);
                    if (_Errors.Count == 0)
                        g.DrawPath(new Pen(Color.FromArgb(154, 223, 254)), Cutter);
                    else
                        g.DrawPath(new Pen(Color.FromArgb(243, 164, 164)), Cutter);
                }
                else
                {
                    g.FillPath(Brushes.WhiteSmoke, Cutter);
                    g.DrawPath(Pens.DarkGray, Cutter);
                }
                g.DrawString(Name, T, Brushes.Black, 3, 2);
                g.DrawString(ResourceControl.GetString("CalibrationFileSampleID"), BodyFont, Brushes.Black, 48, 18);
                if (SampleID != null)
                {
                    string t = SampleID;
                    // Sample IDs over 22 characters become the first 20 plus "...".
                    if (t.Length > 22)
                        t = t.Remove(20) + "...";
                    g.DrawString(t, BodyBoldFont, Brushes.Black, 105, 18);
                }
                if (InjectionPerVial >= 0)
                {
                    // With the file method's ASFlag set, vial and injection numbers are both
                    // shown; otherwise only VialInjection is shown under the short label.
                    if (_FileMethod.Info.ASFlag)
                    {
                        g.DrawString(ResourceControl.GetString("CalibrationFileVial"), BodyFont, Brushes.Black, 48, 32);
                        g.DrawString(VialInjection.ToString(), BodyBoldFont, Brushes.Black, 80, 32);
                        g.DrawString(ResourceControl.GetString("CalibrationFileInjection"), BodyFont, Brushes.Black, 105, 32);
                        g.DrawString(InjectionPerVial.ToString(), BodyBoldFont, Brushes.Black, 155, 32);
                    }
                    else
                    {
                        g.DrawString(ResourceControl.GetString("CalibrationFileInjectionShort"), BodyFont, Brushes.Black, 48, 32);
                        g.DrawString(VialInjection.ToString(), BodyBoldFont, Brushes.Black, 80, 32);
                    }
                }
                g.DrawString(ResourceControl.GetString("CalibrationFileLevel"), BodyFont, Brushes.Black, 48, 46);
                g.DrawString(Level.ToString(), BodyBoldFont, Brushes.Black, 80, 46);
                // A reassigned level also shows the on-disk level in gray next to the new one.
                if (Level != OriginalLevel)
                    g.DrawString(ResourceControl.GetString("CalibrationFileLevelOriginal") + OriginalLevel.ToString(), BodyFont, Brushes.DarkGray, 105, 46);
                g.DrawImage(ChrMethod.Properties.Resources.CFDCalibInput, new Rectangle(8, 22, ChrMethod.Properties.Resources.CFDCalibInput.Width, ChrMethod.Properties.Resources.CFDCalibInput.Height));
                // The status icon follows the error list from the last LoadResults.
                if (_Errors.Count == 0)
                    g.DrawImage(ChrMethod.Properties.Resources.FileOK, new Rectangle(25, 40, ChrMethod.Properties.Resources.FileOK.Width, ChrMethod.Properties.Resources.FileOK.Height));
                else
                    g.DrawImage(ChrMethod.Properties.Resources.FileErr, new Rectangle(25, 40, ChrMethod.Properties.Resources.FileErr.Width, ChrMethod.Properties.Resources.FileErr.Height));
            }
            return Bmp;
        }

        /// <summary>
        /// Disposing stops watcher events through CloseFileEvents.
        /// </summary>
        public void Dispose()
        {
            CloseFileEvents();
        }

        public void CloseFileEvents()
        {
            try
            {
                FileWatcher.EnableRaisingEvents = false;
            }
            catch (Exception)
            {
            }
        }

        public override string ToString()
        {
            if (FileName != null)
                return FileName;
            return base.ToString();
        }
    }

    /// <summary>
    /// All files of one concentration level, drawn into a cached bitmap. A 15-pixel colored strip
    /// on the left holds the rotated level label, and cards sit at x = 25 with 5-pixel gaps.
    /// </summary>
    public class CalibrationGroup
    {
        List<CalibrationFile> _Files;
        private int _nGroupLevel;
        public event EventHandler NeedInvalidate;
        private Bitmap _DisplayData;

        private Rectangle _DisplayRect = new Rectangle();

        public CalibrationGroup(int nLevel)
        {
            _Files = new List<CalibrationFile>();
            _nGroupLevel = nLevel;
            SetRect(new Rectangle(0, 0, 260, 100));
        }

        /// <summary>
        /// Allocates a new bitmap at the new size and redraws; the DisplayRect setter, by contrast,
        /// only moves the paint position and keeps the bitmap.
        /// </summary>
        public void SetRect(Rectangle r)
        {
            _DisplayRect = r;
            _DisplayData = new Bitmap(r.Width, r.Height, PixelFormat.Format32bppArgb);
            Render();
        }

        public void FireOnNeedInvalidate()
        {
            if (NeedInvalidate != null)
                NeedInvalidate(this, null);
        }

        /// <summary>
        /// Draws the background, level strip, label and each file's cached card into _DisplayData,
        /// or a centered placeholder text when the group is empty. Cards must already be
        /// prerendered, because nulls are skipped.
        /// </summary>
        public void Render()
        {
            Font T = new Font("Microsoft Sans Serif", 8f, FontStyle.Bold);
            Font CaptionFont = new Font("Microsoft Sans Serif", 8f);
            Graphics g = Graphics.FromImage(_DisplayData);
            try
            {
                g.SmoothingMode = SmoothingMode.HighQuality;
                g.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;

                GraphicsPath Cutter = new GraphicsPath();
                Cutter.AddArc(new Rectangle(0, 0, 20, 20), 180, 90);
                Cutter.AddLine(10, 0, _DisplayData.Width - 1, 0);
                Cutter.AddLine(_DisplayData.Width - 1, 0, _DisplayData.Width - 1, _DisplayData.Height - 1);
                Cutter.AddArc(new Rectangle(0, _DisplayData.Height - 21, 20, 20), 90, 90);
                Cutter.CloseAllFigures();
                g.FillPath(new LinearGradientBrush(new RectangleF(0, 0, _DisplayData.Width - 1, _DisplayData.Height - 1), Color.FromArgb(231, 240, 249), Color.FromArgb(253, 254, 255), 90f), Cutter);

                GraphicsPath Index = new GraphicsPath();
                Index.AddArc(new Rectangle(0, 0, 20, 20), 180, 90);
                Index.AddLine(10, 0, 15, 0);
                Index.AddLine(15, 0, 15, _DisplayData.Height - 1);
                Index.AddArc(new Rectangle(0, _DisplayData.Height - 21, 20, 20), 90, 90);
                Index.CloseAllFigures();
                g.FillPath(new SolidBrush(CalibrationFileInput.GetLevelColor(_nGroupLevel)), Index);

                g.DrawPath(new Pen(Color.FromArgb(130, 130, 130)), Cutter);
                string Name = "Level " + _nGroupLevel.ToString();
                RectangleF r = Index.GetBounds();
                SizeF sz = g.MeasureString(Name, T);
                Matrix m = new System.Drawing.Drawing2D.Matrix();
                // The label is centered on the strip's bounds, turned to read bottom-to-top, then
                // shifted back by half its width and 4 px so its middle sits on that center.
                m.Translate(r.Width / 2.0f, r.Height / 2.0f);
                m.Rotate(270);
                m.Translate(-sz.Width / 2f, -4f);
                g.Transform = m;
                g.DrawString(Name, T, Brushes.Black, 0, 0);
                g.ResetTransform();
                // Card i sits at y = 5 + i·(h + 5); with 65-pixel cards that gives 5, 75, 145.
                // Hover and GiveDragFeedback use the same formula.
                for (int i = 0; i < _Files.Count; i++)
                    if (_Files[i].PreRendered != null)
                        g.DrawImage(_Files[i].PreRendered, 25, 5 + i * (_Files[i].PreRendered.Height + 5));
                if (_Files.Count == 0)
                {
                    StringFormat sf = new StringFormat();
                    sf.Alignment = StringAlignment.Center;
                    sf.LineAlignment = StringAlignment.Center;
                    g.DrawString(ResourceControl.GetString("CalibrationGroupNoChrom"), CaptionFont, Brushes.DarkGray, new Rectangle(0, 0, _DisplayData.Width, _DisplayData.Height), sf);
                }
            }
            finally
            {
                if (g != null)
                    g.Dispose();
            }
        }

        /// <summary>Adds the file at the end of the group.</summary>
        public void AddFile(CalibrationFile f)
        {
            AddFile(f, -1);
        }

        /// <summary>
        /// A negative or too-large position appends. The file takes the group level (OriginalLevel
        /// stays unchanged), gets a 225×65 card and this group as Owner. The height becomes max(65,
        /// 5 + n·(5 + h)); two files give 5 + 2·70 = 145.
        /// </summary>
        public void AddFile(CalibrationFile f, int nPos)
        {
            if (_Files.Count == 0 || nPos >= _Files.Count || nPos < 0)
                _Files.Add(f);
            else
                _Files.Insert(nPos, f);
            f.Level = _nGroupLevel;
            f.PreRendered = f.Prerender(new Size(225, 65), CalibrationFile.DisplayStyle.Display);
            f.Owner = this;
            SetRect(new Rectangle(_DisplayRect.X, _DisplayRect.Y, _DisplayRect.Width, Math.Max(65, 5 + _Files.Count * (5 + _Files[0].PreRendered.Height))));
        }

        public List<CalibrationFile> Files { get { return _Files; } }

        /// <summary>
        /// Files not in the group are ignored. The removed file keeps its Owner reference, and
        /// DoDragDrop resets it when AddFile runs. The height uses the same formula as AddFile, or
        /// 65 when the group is empty.
        /// </summary>
        public void RemoveFile(CalibrationFile f)
        {
            if (_Files.Contains(f))
            {
                _Files.Remove(f);
                if (_Files.Count > 0)
                    SetRect(new Rectangle(_DisplayRect.X, _DisplayRect.Y, _DisplayRect.Width, Math.Max(65, 5 + _Files.Count * (5 + _Files[0].PreRendered.Height))));
                else
                    SetRect(new Rectangle(_DisplayRect.X, _DisplayRect.Y, _DisplayRect.Width, 65));
            }
        }

        /// <summary>
        /// The cached bitmap is drawn scaled into _DisplayRect, so a setter-only move keeps the old
        /// bitmap size.
        /// </summary>
        public void Paint(Graphics g)
        {
            if (_DisplayData != null)
                g.DrawImage(_DisplayData, _DisplayRect);
        }

        public Rectangle DisplayRect { get { return _DisplayRect; } set { _DisplayRect = value; } }

        /// <summary>
        /// The point must be in the same coordinates as DisplayRect and is tested as a 1×1
        /// rectangle; the first card hit is returned.
        /// </summary>
        public CalibrationFile Hover(Point p)
        {
            for (int i = 0; i < _Files.Count; i++)
            {
                if (_Files[i].PreRendered != null)
                {
                    Rectangle r = new Rectangle(_DisplayRect.X + 25, _DisplayRect.Y + 5 + i * (_Files[i].PreRendered.Height + 5), _Files[i].PreRendered.Width, _Files[i].PreRendered.Height);
                    if (r.IntersectsWith(new Rectangle(p.X, p.Y, 1, 1)))
                        return _Files[i];
                }
            }
            return null;
        }

        public bool GiveDragFeedback(Point p, out int Level, out int Position, out Rectangle ViewRect)
        {
            Level = 0;
            Position = 0;
            ViewRect = Rectangle.Empty;
            for (int i = 0; i < _Files.Count; i++)
            {
                if (_Files[i].PreRendered != null)
                {
                    Rectangle r = new Rectangle(_DisplayRect.X + 25, _DisplayRect.Y + 5 + i * (_Files[i].PreRendered.Height + 5), _Files[i].PreRendered.Width, _Files[i].PreRendered.Height);
                    if (new Rectangle(r.X, r.Y - 8, r.Width, r.Height / 2 + 8).IntersectsWith(new Rectangle(p.X, p.Y, 1, 1)))
                    {
                        Position = i;
                        Level = _nGroupLevel;
                        ViewRect = new Rectangle(r.X, r.Y - 3, r.Width, 2);
                        return true;
                    }
                    if (r.IntersectsWith(new Rectangle(p.X, p.Y, 1, 1)))
                    {
                        Position = i + 1;
                        Level = _nGroupLevel;
                        ViewRect = new Rectangle(r.X, r.Bottom + 2, r.Width, 2);
                        return true;
                    }
                }
            }
            if (_Files.Count == 0 && _DisplayRect.IntersectsWith(new Rectangle(p.X, p.Y, 1, 1)))
            {
                Position = 0;
                Level = _nGroupLevel;
                ViewRect = new Rectangle(_DisplayRect.X + 25, _DisplayRect.Y + _DisplayRect.Height / 2 - 1, _DisplayRect.Width - 30, 2);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns false when nothing is hit or when the file is dropped onto its own slot.
        /// Otherwise it removes the file from its current owner and inserts it at the resolved
        /// position. Example: a file at index 0 dropped below index 1 gets Pos 2, which becomes 1
        /// after its removal.
        /// </summary>
        public bool DoDragDrop(Point p, CalibrationFile f)
        {
            int Level;
            int Pos;
            Rectangle r;
            if (GiveDragFeedback(p, out Level, out Pos, out r))
            {
                if (Pos < _Files.Count && f == _Files[Pos])
                    return false;
                // Within the same group, removing the file first shifts later positions up by one.
                if (f.Owner == this && _Files.IndexOf(f) < Pos)
                    Pos--;

                // f.Owner must be non-null here, meaning the file was added to a group before.
                f.Owner.RemoveFile(f);
                AddFile(f, Pos);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Changing the level relabels every file and redraws their cards. The group's own bitmap,
        /// which shows the level text and color, is only redrawn when Render or SetRect is next
        /// called.
        /// </summary>
        public int GroupLevel { get { return _nGroupLevel; } set { 
            _nGroupLevel = value;
            for (int i = 0; i < _Files.Count; i++)
            {
                _Files[i].Level = _nGroupLevel;
                if (_Files[i].PreRendered != null)
                    _Files[i].PreRendered = _Files[i].Prerender(_Files[i].PreRendered.Size, CalibrationFile.DisplayStyle.Display);
            }
        } }
    }
}
