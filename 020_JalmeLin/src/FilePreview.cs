/*
 * Renders a chromatogram preview of a file in the background and paints it as a translucent
 * overlay on a parent control. Load hands the file name to a short-lived control thread. That
 * thread cancels and waits out any running loader, then starts a new low-priority loader. The
 * loader builds the image with ZedGraph and invalidates the preview area, so Draw paints the image
 * on the next repaint. The threads share _ToLoad, _Graph and the _bCancelThread flag, and the
 * loader and the image builder both lock on the instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

using System.Drawing;
using ZedGraph;

using SolbeVo;
using SolbeVo.Chromatogramm;
using System.Windows.Forms;

namespace JalmeLin
{
    public class FilePreview
    {
        /// <summary>
        /// Background thread that builds the image; it is null before the first load and after a
        /// cancel.
        /// </summary>
        private Thread _CurrentThread;
        /// <summary>
        /// Short-lived thread that swaps loader threads; Load starts a new one only while this is
        /// null, and the thread clears it when it ends.
        /// </summary>
        private Thread _CurrentControlThread;
        private Control _Parent;
        private Brush _Fill;
        private Rectangle _Bounds;
        private Image _Graph;
        /// <summary>
        /// File name of the preview being built or shown; a repeated Load with the same name does
        /// not restart loading.
        /// </summary>
        private string _ToLoad;
        private bool _bVisible;
        /// <summary>
        /// Raised by CloseLoaderThread and polled between building steps, so a superseded load
        /// returns null early.
        /// </summary>
        private bool _bCancelThread;

        public FilePreview(Control Parent)
        {
            _CurrentThread = null;
            _CurrentControlThread = null;
            _ToLoad = null;
            _Parent = Parent;
            _Fill = new SolidBrush(Color.FromArgb(230, Color.White));
            _bVisible = false;
            _bCancelThread = false;
        }

        public Rectangle Bounds
        {
            get
            {
                return _Bounds;
            }
            set
            {
                _Bounds = value;

                // Keeps the box inside the parent vertically. A top of -10 becomes 0. With a
                // parent height of 400, Y 350 and Width 100, the sum is 450, which exceeds 400, so
                // Y becomes 300.
                if (_Bounds.Top < 0)
                    _Bounds.Y = 0;

                if (_Bounds.Top + _Bounds.Width > _Parent.Height)
                    _Bounds.Y = _Parent.Height - _Bounds.Width;
            }
        }

        public bool Visible
        {
            get
            {
                return _bVisible;
            }
            set
            {
                _bVisible = value;
            }
        }

        

        /// <summary>
        /// Draws every chromatogram listed in the file's history as a black smoothed curve on a
        /// transparent chart of the given size, with dashed light-red grids and no title or legend.
        /// It returns null whenever a cancel is seen.
        /// </summary>
        private Image GetChromatogramPreview(string FileName, Size Size)
        {
            try
            {
                lock (this)
                {
                    // Create a graphpane
                    GraphPane pane = new GraphPane(
                        new RectangleF(0, 0, (float) Size.Width, (float) Size.Height),
                            null, null, null);

                    pane.Fill.IsVisible = false;   
                    pane.Chart.Fill.IsVisible= false;
                    pane.Border.IsVisible = false;
                    pane.IsFontsScaled = true;
                    pane.IsPenWidthScaled = true;
                    pane.Title.IsVisible = false;

                    pane.YAxis.MajorGrid.IsZeroLine = false;
                    pane.YAxis.MajorTic.IsInside = false;
                    pane.YAxis.MinorTic.IsInside = false;
                    pane.YAxis.MinorTic.IsOpposite = false;
                    pane.YAxis.MajorTic.IsOpposite = false;

                    pane.XAxis.MajorGrid.IsZeroLine = false;
                    pane.XAxis.MajorTic.IsInside = false;
                    pane.XAxis.MinorTic.IsInside = false;
                    pane.XAxis.MinorTic.IsOpposite = false;
                    pane.XAxis.MajorTic.IsOpposite = false;

                    pane.XAxis.MajorGrid.IsVisible = true;
                    pane.XAxis.MajorGrid.DashOff = 1.0f;
                    pane.XAxis.MajorGrid.DashOn = 1.0f;

                    pane.XAxis.MinorGrid.IsVisible = true;
                    pane.XAxis.MinorGrid.DashOff = 1.0f;
                    pane.XAxis.MinorGrid.DashOn = 1.0f;

                    pane.XAxis.MajorGrid.Color = Color.FromArgb(255, 200, 200);
                    pane.XAxis.MinorGrid.Color = Color.FromArgb(255, 200, 200);


                    pane.YAxis.MajorGrid.IsVisible = true;
                    pane.YAxis.MajorGrid.DashOff = 1.0f;
                    pane.YAxis.MajorGrid.DashOn = 1.0f;

                    pane.YAxis.MinorGrid.IsVisible = true;
                    pane.YAxis.MinorGrid.DashOff = 1.0f;
                    pane.YAxis.MinorGrid.DashOn = 1.0f;

                    pane.YAxis.MajorGrid.Color = Color.FromArgb(255, 200, 200);
                    pane.YAxis.MinorGrid.Color = Color.FromArgb(255, 200, 200);
                    

                    
                    pane.Chart.Border.IsVisible = false;        
                    pane.XAxis.Title.Text = "Time in min";
                    pane.YAxis.Title.Text = "Intensity in mV";

                    pane.XAxis.Scale.FontSpec.Size= 12;
                    pane.XAxis.Title.FontSpec.Size= 12;
                    pane.YAxis.Scale.FontSpec.Size= 12;
                    pane.YAxis.Title.FontSpec.Size= 12;
                    pane.Y2Axis.Scale.FontSpec.Size = 12;
                    pane.Y2Axis.Title.FontSpec.Size= 12;             


                    pane.Legend.Border.IsVisible= false;
                    pane.Legend.Fill.IsVisible = false;
                    pane.Legend.IsVisible = false;            

                    // The cancel flag is checked before the file read and inside every loop, so
                    // the thread stops soon after CloseLoaderThread asks.
                    if (_bCancelThread)
                        return null;

                    // Each history entry of the chromatogram kind is loaded by its unAffiliation
                    // value.
                    List<FileIOWrapped.cstar_history_entry_wr> Chromatograms = FileIOWrapped.History(FileName, FileIOWrapped.CHROMATOGRAMM);

                    foreach (FileIOWrapped.cstar_history_entry_wr chrom in Chromatograms)
                    {
                        if (_bCancelThread)
                            return null;

                        try
                        {
                            StockPointList list = new StockPointList();


                            Chromatogram chromato = ChromContainerControl.LoadChromato(FileName, (int)chrom.unAffiliation);

                            for (int index = 0; index < chromato.Data.Length; index++)
                            {
                                if (_bCancelThread)
                                    return null;

                                // The x value is index times slirt divided by 60000. With slirt
                                // 500, index 240 gives 120000 / 60000 = 2.0, in line with the axis
                                // title in minutes.
                                list.Add(((double)chromato.Header.slirt * index) / 60000.0, chromato.Data[index]);
                            }

                            LineItem li = pane.AddCurve(null, list, Color.Black, SymbolType.Default);
                            li.Line.IsAntiAlias = true;
                            li.Line.IsSmooth= true;

                            // Set for each loaded chromatogram, so the last one that loads decides
                            // the axis maximum.
                            pane.XAxis.Scale.Max = chromato.Header.runtime;  
                        }
                        catch (IOException)
                        {
                            // Irgendwelche Fehler werden normalerweise per Meeldung abgefangen und
                            // somit hier ignoriert
                        }
                        catch (Exception)
                        {
                            // Irgendwelche Fehler werden normalerweise per Meeldung abgefangen und
                            // somit hier ignoriert
                        }

                        if (_bCancelThread)
                            return null;
                    }


                    // Recomputes the axis ranges from the added curves; the image must not be
                    // taken before this.
                    pane.AxisChange();


                    if (_bCancelThread)
                        return null;

                    return pane.GetImage();
                }
            }
            catch (Exception)
            {
                // A failure after a cancel yields null so no error picture is shown for a preview
                // that was replaced; otherwise the error resource image is returned.
                if (_bCancelThread)
                    return null;

                return Properties.Resources.error;
            }
        }

        /// <summary>
        /// Waits through up to 100 short sleeps for a previous control thread to finish. If that
        /// thread is still running, the request is dropped without notice. The file name goes in as
        /// the thread start argument.
        /// </summary>
        public void Load(string Filename)
        {
            int MaxWaitTime = 100, Wait = 0;

            while (_CurrentControlThread != null && Wait++ < MaxWaitTime)
                Thread.Sleep(1);

            if (_CurrentControlThread == null)
            {
                _CurrentControlThread = new Thread(LoadPreviewInThread);
                _CurrentControlThread.Start(Filename);
            }
        }

        /// <summary>
        /// Busy-waits until the loader has exited, then clears the flag and the reference so the
        /// next loader starts with the flag down.
        /// </summary>
        private void CloseLoaderThread()
        {
            if (_CurrentThread != null)
            {
                _bCancelThread = true;

                while (_CurrentThread.IsAlive)
                {
                    Thread.Sleep(2);
                }

                _bCancelThread = false;
                _CurrentThread = null;
            }
        }

        /// <summary>
        /// Runs on the control thread, so the caller of Load does not block while the old loader
        /// winds down. The old image is dropped at once, so Draw shows only the empty box until the
        /// new image arrives.
        /// </summary>
        private void LoadPreviewInThread(object FilenameInput)
        {
            try
            {
                string Filename = (string)FilenameInput;

                if (_ToLoad != Filename)
                {
                    _Graph = null;
                    _ToLoad = Filename;

                    CloseLoaderThread();

                    _CurrentThread = new Thread(Loader);
                    _CurrentThread.Priority = ThreadPriority.Lowest;
                    _CurrentThread.Start();
                }
            }
            catch (Exception)
            {
            }

            // Runs even when the swap threw, so a later Load can always start a new control
            // thread.
            _CurrentControlThread = null;
        }

        /// <summary>
        /// Builds the image for _ToLoad at the current bounds size, then invalidates only the
        /// preview rectangle of the parent. Invalidate is called from this background thread.
        /// </summary>
        private void Loader()
        {
            lock (this)
            {
                if (_bCancelThread)
                
                    return;    
                

                _Graph = GetChromatogramPreview(_ToLoad, _Bounds.Size);

                // After a cancel the parent is not invalidated.
                if (_bCancelThread)
                    return;

                _Parent.Invalidate(_Bounds);
            }
        }


        /// <summary>
        /// Paints nothing while hidden. Otherwise it paints a white box at alpha 230 with a corner
        /// value of 20, then scales the preview image into the bounds once the image exists.
        /// </summary>
        public void Draw(Graphics g)
        {
            if (_bVisible)
            {
                ItemDragger.DrawRoundedRectangle(g, _Bounds.X, _Bounds.Y, _Bounds.Width, _Bounds.Height, 20.0f, _Fill, null);

                if (_Graph != null)
                {
                    g.DrawImage(_Graph, _Bounds);
                }
            }
        }
    }
}
