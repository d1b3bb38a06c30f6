/*
 * A user control that previews one .CFD file, showing its chromatograms, its spectra, a 2D
 * diode-array image and the sample ID. LoadPreview reads the file and fills the two graphs' curve
 * lists and the _DAD2DPlot image. DoLayout then works out which panels have data, shows or hides
 * the labels and graphs, and stacks them top to bottom. It also computes _DADRect, the rectangle
 * the image occupies. OnPaint draws the image into that rectangle, and a resize reruns the layout.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using SolbeVo;
using SolbeVo.Chromatogramm;
using SolbeVo.DADContainer;
using SolbeVo.Method;
using ChrVisual.ZedGraphAccessories;
using DADView;
using ZedGraph;
using Label = System.Windows.Forms.Label;

namespace RALRONEX
{
    /// <summary>
    /// Вью для отображения обзорной информации по одиночному файлу
    /// </summary>
    public class SinglePreview : UserControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Графики хроматограмм
        /// </summary>
        private ZedGraphControl _Chromatograms;
        /// <summary>
        /// Графики спектров
        /// </summary>
        private ZedGraphControl _Spectra;
        /// <summary>
        /// Рендер 2D
        /// </summary>
        private Image _DAD2DPlot;
        /// <summary>
        /// Прямоугольник, в котором будет размещен рендер 2D
        /// </summary>
        private Rectangle _DADRect;
        /// <summary>
        /// Подпись к хроматограммам
        /// </summary>
        private Label _ChromatogramLabel;
        /// <summary>
        /// Подпись к 2D
        /// </summary>
        private Label _2DDataLabel;
        /// <summary>
        /// ID образца
        /// </summary>
        private Label _SampleID;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // SinglePreview
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.DoubleBuffered = true;
            this.Name = "SinglePreview";
            this.Size = new System.Drawing.Size(167, 237);
            this.Paint += this.OnPaint;
            this.Resize += this.SinglePreview_Resize;
            this.ResumeLayout(false);
        }

        #endregion
        /// <summary>
        /// Ресурсы
        /// </summary>
        private ResourceManager _rm = new ResourceManager("RALRONEX.Strings.Strings", Assembly.GetExecutingAssembly());
        /// <summary>
        /// Инстанцирует новый объект класса SinglePreview
        /// </summary>
        public SinglePreview()
        {
            // InitializeComponent hooks Resize, so the font scaling inside it can raise a resize
            // before the graphs below exist; SinglePreview_Resize guards against that with its
            // null check.
            this.InitializeComponent();
            _DAD2DPlot = null;
            // Both graphs start hidden, and their curve lists are empty, so the DoLayout call at
            // the end shows nothing until LoadPreview supplies data.
            SetupGraphs(out _Chromatograms, "min");
            SetupGraphs(out _Spectra, "nm");
            CreateLabel(out _ChromatogramLabel);
            CreateLabel(out _2DDataLabel);
            CreateLabel(out _SampleID);
            // Labels are added before the graphs, so they sit earlier in the child list and are
            // drawn above the graphs where they overlap (for example, the chromatogram label at
            // y=0 over the graph starting at y=5).
            this.Controls.Add(_ChromatogramLabel);
            this.Controls.Add(_2DDataLabel);
            this.Controls.Add(_SampleID);
            this.Controls.Add(_Chromatograms);
            this.Controls.Add(_Spectra);
            DoLayout();
        }
        /// <summary>
        /// Создание подписей
        /// </summary>
        /// <param name="l">Подпись</param>
        private void CreateLabel(out Label l)
        {
            // AutoSize lets the label's size follow the text that LoadPreview assigns later, which
            // DoLayout relies on when it uses _2DDataLabel.Bottom.
            l = new Label();
            l.Font = new Font("Microsoft Sans Serif", 7, FontStyle.Bold);
            l.AutoSize = true;
        }
        /// <summary>
        /// Создание элемента с графиком
        /// </summary>
        /// <param name="g">Графический элемент</param>
        /// <param name="Units">Единица измерения оси X</param>
        private void SetupGraphs(out ZedGraphControl g, string Units)
        {
            // Each graph is stripped to a bare X axis whose title is the unit given in Units. Only
            // the chart area is filled white, so the control's background shows around it.
            g = new ZedGraphControl();
            ZSkin Skin = new ZSkin();
            g.VerticalScroll.Visible = false;
            g.VerticalScroll.Enabled = false;
            g.HorizontalScroll.Visible = false;
            g.HorizontalScroll.Enabled = false;
            g.AutoScroll = false;
            g.IsShowHScrollBar = false;
            g.IsShowVScrollBar = false;
            Skin.ApplyOn(g.GraphPane);
            g.BorderStyle = BorderStyle.None;
            g.BackColor = Color.Transparent;
            g.MasterPane.Border.IsVisible = false;
            g.MasterPane.Fill.IsVisible = false;
            g.GraphPane.Fill.IsVisible = false;
            g.GraphPane.Title.IsVisible = false;
            g.GraphPane.Chart.Border.IsVisible = false;
            g.GraphPane.Chart.Fill.Color = Color.White;
            g.GraphPane.Chart.Fill.IsVisible = true;
            g.GraphPane.Border.IsVisible = false;
            g.GraphPane.Y2Axis.IsVisible = false;
            g.GraphPane.YAxis.IsVisible = false;
            // Turning off font scaling keeps the 6 and 7 point axis fonts at a fixed size however
            // small DoLayout makes the pane.
            g.GraphPane.IsFontsScaled = false;
            g.GraphPane.XAxis.Title.FontSpec.Size = 6;
            g.GraphPane.XAxis.Scale.FontSpec.Size = 7;
            g.GraphPane.XAxis.Title.Text = Units;
            g.GraphPane.XAxis.TitleLocationOffset = -2f;
            g.GraphPane.Legend.IsVisible = false;
            // Visibility is managed only by DoLayout, and every visibility change passes through
            // OnGraphVisibleChanged.
            g.Visible = false;
            g.VisibleChanged += OnGraphVisibleChanged;
        }
        private bool _AddingGraph;
        /// <summary>
        /// Under Mono a graph whose window was made while it was hidden stays blank when it is shown;
        /// added to the view again, it is drawn.
        /// </summary>
        private void OnGraphVisibleChanged(object sender, EventArgs e)
        {
            Control g = (Control)sender;
            // The handler acts only when the graph becomes visible. _AddingGraph stops the
            // Remove/Add below from re-entering this handler through a further VisibleChanged
            // event.
            if (!g.Visible || _AddingGraph)
                return;
            _AddingGraph = true;
            // The child index is saved and restored so that re-adding the graph does not change
            // its z-order relative to the labels.
            int i = Controls.GetChildIndex(g);
            Controls.Remove(g);
            Controls.Add(g);
            Controls.SetChildIndex(g, i);
            _AddingGraph = false;
        }
        /// <summary>
        /// Лайаут вьюхи
        /// </summary>
        private void DoLayout()
        {
            // Panel visibility is driven by data: a graph counts as present when it has at least
            // one curve, and the 2D panel when an image was produced.
            bool ChrVis = _Chromatograms.GraphPane.CurveList.Count > 0;
            bool SpecVis = _Spectra.GraphPane.CurveList.Count > 0;
            bool DADVis = _DAD2DPlot != null;
            _ChromatogramLabel.Visible = false;
            _2DDataLabel.Visible = false;
            _SampleID.Visible = false;
            _ChromatogramLabel.Visible = false;
            _Spectra.Visible = false;

            // Only three combinations are laid out: all three panels, chromatograms with 2D, and
            // chromatograms alone. With any other combination the labels and spectrum graph stay
            // hidden. Worked example for the default 167x237 size with all panels: the
            // chromatograms fill y 5–84 and the label sits at 84. The spectra fill y 89–168, and
            // _DADRect is (17, 163, 133, 44), giving a 17 px margin on each side. The sample ID
            // goes at y 215.
            if (ChrVis && SpecVis && DADVis)
            {
                _ChromatogramLabel.Visible = true;
                _Spectra.Visible = true;
                _ChromatogramLabel.Location = new Point(0, 0);
                _ChromatogramLabel.Visible = true;
                _Chromatograms.Location = new Point(0, 5);
                _Chromatograms.Height = this.Height / 3;
                _Chromatograms.Width = this.Width;
                _Chromatograms.Visible = true;
                _2DDataLabel.Location = new Point(0, _Chromatograms.Bottom);
                _2DDataLabel.Visible = true;
                _Spectra.Location = new Point(0, _2DDataLabel.Top + 5);
                _Spectra.Height = this.Height / 3;
                _Spectra.Width = this.Width;
                _DADRect = new Rectangle(17, _Spectra.Bottom - 5, this.Width - 34, this.Height - _Spectra.Bottom - 25);
                _SampleID.Visible = true;
                _SampleID.Location = new Point(0, _DADRect.Bottom + 8);
            }
            else if (ChrVis && DADVis && !SpecVis)
            {
                _Chromatograms.Visible = true;
                _ChromatogramLabel.Location = new Point(0, 0);
                _ChromatogramLabel.Visible = true;
                _Chromatograms.Location = new Point(0, 5);
                // Without spectra the chromatogram graph takes half the height instead of a third.
                // For example, a height of 237 gives 118, so the graph's bottom is 123 and the 2D
                // label starts at 118.
                _Chromatograms.Height = this.Height / 2;
                _Chromatograms.Width = this.Width;
                _2DDataLabel.Location = new Point(0, _Chromatograms.Bottom - 5);
                _2DDataLabel.Visible = true;
                _DADRect = new Rectangle(17, _2DDataLabel.Bottom + 3, this.Width - 34, this.Height - _2DDataLabel.Bottom - 25);
                _SampleID.Visible = true;
                _SampleID.Location = new Point(0, _DADRect.Bottom + 4);
            }
            else if (ChrVis && !DADVis && !SpecVis)
            {
                _Chromatograms.Visible = true;
                _ChromatogramLabel.Location = new Point(0, 0);
                _ChromatogramLabel.Visible = true;
                _Chromatograms.Location = new Point(0, 5);
                _Chromatograms.Height = this.Height / 2;
                _Chromatograms.Width = this.Width;
                _SampleID.Visible = true;
                _SampleID.Location = new Point(0, _Chromatograms.Bottom + 4);
            }
            // A repaint is needed because the 2D image is not a child control; OnPaint draws it at
            // the new _DADRect.
            Invalidate();
        }
        /// <summary>
        /// Загрузка предпросмотра
        /// </summary>
        /// <param name="FileName">Имя файла для загрузки</param>
        public void LoadPreview(string FileName)
        {
            string ID = null;
            float MaxTime = 0f;
            // The extension check ignores case. Any other file returns at once and leaves the
            // previous preview on screen.
            if (System.IO.Path.GetExtension(FileName).ToUpper() != ".CFD")
                return;
            // The previous image is released before being replaced. It stays null if no new 2D
            // data is produced, which hides the 2D panel in DoLayout.
            if (_DAD2DPlot != null)
                _DAD2DPlot.Dispose();
            _DAD2DPlot = null;
            //Хроматограммы
            Color[] CC = new Color[6] { Color.Black, Color.Red, Color.LightBlue, Color.Pink, Color.Peru, Color.LightGreen };
            _Chromatograms.GraphPane.CurveList.Clear();
            // Each chromatogram listed in the file's history is loaded on its own, so a failing
            // entry is skipped and does not stop the rest.
            try
            {
                var p = FileIOWrapped.History(FileName, FileIOWrapped.CHROMATOGRAMM);
                for (int i = 0; i < p.Count; i++)
                {
                    try
                    {
                        var chrom = ChromContainerControl.LoadChromato(FileName, (int)p[i].unAffiliation);
                        // ID ends up as the sample ID of the last chromatogram that loaded
                        // successfully. It stays null if none did.
                        ID = chrom.Header.SampleID;
                        // The index is taken modulo CC.Length - 1, i.e. 5, so colours cycle over
                        // the first five entries: the sixth curve (i=5) is black again.
                        _Chromatograms.GraphPane.CurveList.Add(GetChromatomTrack(chrom, CC[i % (CC.Length - 1)]));
                        MaxTime = Math.Max(MaxTime, chrom.Header.runtime);
                    }
                    catch (Exception) { }
                }
                // The X axis runs up to the longest runtime among the loaded chromatograms. If
                // none loaded it stays 0.
                _Chromatograms.GraphPane.XAxis.Scale.Max = MaxTime;
                _Chromatograms.AxisChange();
                _Chromatograms.Invalidate();
            }
            catch (Exception) { }
            //Спектры
            _Spectra.GraphPane.CurveList.Clear();
            try
            {
                DADFile d = new DADFile();
                // A non-zero result from Read is treated as failure. The throw jumps to the
                // outermost catch, skipping both the spectra and the 2D image.
                if (d.Read(FileName) != 0)
                    throw new Exception();
                try
                {
                    var p = FileIOWrapped.History(FileName, FileIOWrapped.SPECTRUM);
                    for (int i = 0; i < p.Count; i++)
                    {
                        try
                        {
                            var spec = new SolbeVo.DADContainer.SpectrumContainer();
                            if (spec.Read(FileName, (int)p[i].unAffiliation) != 0)
                                throw new Exception();
                            _Spectra.GraphPane.CurveList.Add(GetSepctrumTrack(spec, d, CC[i % (CC.Length - 1)]));
                        }
                        catch (Exception)
                        { }
                    }
                    // The spectrum axis spans the wavelength range stored in the DAD file, not the
                    // range of the plotted points.
                    _Spectra.GraphPane.XAxis.Scale.Min = d.m_fWStart;
                    _Spectra.GraphPane.XAxis.Scale.Max = d.m_fWEnd;
                    _Spectra.AxisChange();
                    _Spectra.Invalidate();
                }
                catch (Exception) { }
                //2D
                try
                {
                    DADViewPlan DAD = new DADViewPlan(d);
                    // The Z scale limits come from the method stored in the loaded file. If
                    // loading it fails, the bitmap below is taken without those limits being
                    // applied.
                    try
                    {
                        MethodContainer m = new MethodContainer();
                        m.Load(d.LoadedFile);
                        DAD.ScaleZMin = m.DADConfig.RangeMin;
                        DAD.ScaleZMax = m.DADConfig.RangeMax;
                        DAD.UpdatePlaneData();
                    }
                    catch (Exception)
                    {
                    }
                    // The thumbnail is made at the control's current width and 100 px high;
                    // OnPaint later stretches it to fit _DADRect.
                    _DAD2DPlot = DAD.PlaneBitmap.GetThumbnailImage(this.Width, 100, null, IntPtr.Zero);
                }
                catch (Exception)
                {
                    _DAD2DPlot = null;
                }
            }
            catch (Exception) { }
            // Concatenating with a null ID yields just the resource prefix.
            _SampleID.Text = _rm.GetString("SampleID") + ID;
            _ChromatogramLabel.Text = _rm.GetString("Chromatograms");
            _2DDataLabel.Text = _rm.GetString("SpectraAnd2DData");
            DoLayout();
            Invalidate();
        }
        /// <summary>
        /// Создание элемента трека графика хроматограммы
        /// </summary>
        /// <param name="chrom">Хроматограмма</param>
        /// <param name="c">Цвет</param>
        /// <returns></returns>
        public static LineItem GetChromatomTrack(Chromatogram chrom, Color c)
        {
            StockPointList l = new StockPointList();
            // One point is added per sample. The cast to double comes before the multiplication
            // and division, so there is no integer truncation. For example, slirt 500 at sample
            // 120 gives 500*120/60000 = 1.0 on the minutes axis; the first point is always at 0.
            for (int i = 0; i < chrom.Data.Length; i++)
            {
                l.Add((double)chrom.Header.slirt * i / 60000, chrom.Data[i]);
            }
            LineItem track = new LineItem("", l, c, SymbolType.Default);

            track.Line.IsAntiAlias = true;
            track.Line.IsSmooth = true;
            return track;
        }
        /// <summary>
        /// Создание элемента трека графика спектра
        /// </summary>
        /// <param name="spec">Спектр</param>
        /// <param name="dad">База спектров</param>
        /// <param name="c">Цвет</param>
        /// <returns></returns>
        private LineItem GetSepctrumTrack(SpectrumContainer spec, DADFile dad, Color c)
        {
            StockPointList l = new StockPointList();
            // This inverts the chromatogram time conversion to find the DAD row for the spectrum's
            // reference time, truncating toward zero. For example, a reference time of 1.0 with
            // m_nSlirt 500 gives row 120.
            int x = (int)(spec.m_fRefTime * 60000 / dad.m_nSlirt);
            // One point is added per diode, placed at that diode's wavelength and taking its
            // intensity from the row chosen above.
            for (int i = 0; i < dad.m_nSpecNo; i++)
            {
                l.Add(new PointPair(PlotObj.GetWaveFromDiode(dad, i), dad.m_DADData[x, i]));
            }
            // The curve is labelled with the control's Name, which never appears because
            // SetupGraphs hides the legend.
            LineItem track = new LineItem(this.Name, l, c, SymbolType.Default);
            track.Line.IsAntiAlias = true;
            track.Line.IsSmooth = true;
            return track;
        }
        /// <summary>
        /// Событие изменения размера вьюхи
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SinglePreview_Resize(object sender, EventArgs e)
        {
            // Under Mono the font scaling in InitializeComponent resizes the view before the graphs exist.
            if (_Chromatograms != null)
                DoLayout();
        }
        /// <summary>
        /// Событие отрисовки вьюхи
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnPaint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            // Drawing needs both an image and a laid-out rectangle. The image is stretched into
            // _DADRect and then outlined in black.
            if (_DAD2DPlot != null && _DADRect != Rectangle.Empty)
            {
                g.DrawImage(_DAD2DPlot, _DADRect);
                g.DrawRectangle(Pens.Black, _DADRect);
            }
        }
    }
}
