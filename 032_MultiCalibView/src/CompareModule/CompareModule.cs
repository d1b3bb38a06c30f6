/*
 * Shows a window that overlays several chromatograms in one ZedGraph chart so they can be
 * compared. Files come from an open dialog or from an insert button bound to one location.
 * AddChromatogram loads each channel, turns its samples into a curve, records the file and channel
 * in two parallel lists and rescales the X axis. Buttons in a painted column on the right open
 * helper forms for offset, colors, axis scaling and printing, and Reset removes every added curve.
 * The X and Y offsets are shared state: the curve at index j is shifted j times the offset, both
 * when it is added and whenever the offset changes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.IO;
using ZedGraph;
using System.Collections.Generic;
using SolbeVo;
using SolbeVo.Chromatogramm;
using RALRONEX;

namespace CompareModule
{
    public partial class CompareModule : System.Windows.Forms.Form
    {
        /// <summary>
        /// Carries the location and display name given to AddInsertMeButton on the button's Tag, so
        /// the click handler can read them back.
        /// </summary>
        private class InsertMeButtonTag
        {
            public string Location;
            public string DisplayFileName;
        }

        #region member

        private IContainer components;      //for dispose
        /// <summary>
        /// Supplies every caption and button text shown by this form and its subclasses.
        /// </summary>
        protected System.Resources.ResourceManager _rm = new System.Resources.ResourceManager("MultiCalibView.Strings.Strings", typeof(CompareModule).Assembly);
        private Brush BackgroundGradiant;
        // grafic related
        protected ZedGraphControl _Graph;
        /// <summary>
        /// Only the curves added through AddChromatogram, in insertion order. Each curve's index
        /// sets both its color and its offset multiple, so removing one from the middle would shift
        /// the color and offset of all later curves.
        /// </summary>
        protected List<LineItem> _AddedChromatograms;
        /// <summary>
        /// A palette of 15 colors that ApplyColors reuses cyclically. It is passed by ref to the
        /// color form, which may replace or edit it.
        /// </summary>
        protected Color[] _ChromatogramColors;
        private Pen _ActionPanelPen;
        private Brush _ActionPanelBrush;
        // offset stuff
        protected float _fOffsetX;
        protected float _fOffsetY;

        private CompareModuleButton _InsertMeButton;
        private CompareModuleButton _AddButton;
        private CompareModuleButton _ResetButton;
        private CompareModuleButton _OffsetButton;
        private CompareModuleButton _ColorButton;
        private CompareModuleButton _PrintButton;
        private CompareModuleButton _ScalingButton;
        /// <summary>
        /// When true, closing the window only hides it, so the loaded curves stay for the next
        /// Show.
        /// </summary>
        private bool _bNoCloseOnlyHide;
        /// <summary>
        /// Parallel to _LoadedChannels: the same index pairs a file with the channel first loaded
        /// from it. A file is recorded once, even if more of its channels are added later.
        /// </summary>
        private List<string> _LoadedFileList;
        private List<int> _LoadedChannels;
        /// <summary>
        /// Starting folder for the next open dialog. It is null until a file has been loaded, and
        /// is protected so a subclass can preset it.
        /// </summary>
        protected string _OpenDlgStartUpPath;
        #endregion
        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }
        /// <summary>
        /// Sets the form's fixed size, double buffering and icon, and wires the paint, resize and
        /// closing handlers that the rest of the class relies on.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CompareModule));
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(904, 470);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "CompareModule";
            this.Text = "CompareModule";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaint);
            this.Resize += new System.EventHandler(this.OnResize);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this.ResumeLayout(false);

        }
        #region constructor
        public CompareModule()
        {
            // Must run first so that Width and Height hold the designer size before the graph is
            // sized from them.
            InitializeComponent();

            _AddedChromatograms = new List<LineItem>();
            _LoadedFileList = new List<string>();
            _LoadedChannels = new List<int>();
            
            #region build graph
            // The graph is built before the buttons because each button's X position is taken from
            // _Graph.Right.
            _Graph = new ZedGraphControl();
            _Graph.Location = new Point( 25, 25 );
            // The 200 pixels left free on the right hold the button column at the graph's right
            // edge (x=745 unless the form was auto-scaled, as Mono does in InitializeComponent),
            // spaced in 40-pixel steps to match the button height.
            _Graph.Size = new Size( Width - 200, Height - 75 );
            _Graph.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            #endregion
            #region build action buttons
            // build action button list
            _AddButton = new CompareModuleButton(_rm.GetString("ComparerAddButtonText"), MultiCalibView.CompareView.Resources.AddChrom);
            _ResetButton = new CompareModuleButton(_rm.GetString("ComparerResetButtonText"), MultiCalibView.CompareView.Resources.Reset);
            _OffsetButton = new CompareModuleButton(_rm.GetString("ComparerOffsetButtonText"), MultiCalibView.CompareView.Resources.Offset);
            _ColorButton = new CompareModuleButton(_rm.GetString("CompareColorButtonText"), MultiCalibView.CompareView.Resources.Colors);
            _PrintButton = new CompareModuleButton(_rm.GetString("ComparePrintButtonText"), MultiCalibView.CompareView.Resources.Print);
            _ScalingButton = new CompareModuleButton(_rm.GetString("CompareScalingButtonText"), MultiCalibView.CompareView.Resources.Scaling);
            // Buttons start at y=50 and step by 40, their own height. This leaves y=50 free only
            // until AddInsertMeButton pushes them all down one slot.
            _AddButton.Location = new Point( _Graph.Right, 50);
            _ResetButton.Location = new Point( _Graph.Right, 90 );
            _OffsetButton.Location = new Point( _Graph.Right, 130 );
            _ColorButton.Location = new Point( _Graph.Right, 170 );
            _PrintButton.Location = new Point( _Graph.Right, 210 );
            _ScalingButton.Location = new Point(_Graph.Right, 250);
            _AddButton.Click += new EventHandler( OnAddButtonClicked );
            _ResetButton.Click += new EventHandler( OnResetClicked );
            _OffsetButton.Click += new EventHandler( OnOffsetClicked );
            _ColorButton.Click += new EventHandler( OnColorButtonClicked );
            _PrintButton.Click += new EventHandler( OnPrintButtonClicked );
            // All action buttons are anchored top-right in their constructor, so they stay beside
            // the graph's right edge when the form is resized.
            _ScalingButton.Click += new EventHandler(OnScalingClicked); 
            #endregion
            #region set up grafic
            _Graph.GraphPane.IsFontsScaled = false;
            _Graph.GraphPane.YAxis.MajorGrid.IsZeroLine = false;
            _Graph.GraphPane.YAxis.MajorGrid.IsZeroLine = false;
            _Graph.GraphPane.XAxis.MinorTic.IsOpposite = false;
            _Graph.GraphPane.YAxis.MinorTic.IsOpposite = false;
            (_Graph.GraphPane.XAxis.MajorTic as MinorTic).IsOpposite = false;
            (_Graph.GraphPane.YAxis.MajorTic as MinorTic).IsOpposite = false;
            _Graph.GraphPane.Y2Axis.IsVisible = false;
            _Graph.GraphPane.Chart.Border.IsVisible = false;
            // Both captions come from overridable methods and are read only once, here, so
            // changing them later means setting the title text on the pane directly.
            _Graph.GraphPane.XAxis.Title.Text = GetXAxeCaption();    
            _Graph.GraphPane.YAxis.Title.Text = _rm.GetString("CompareViewYAxeTitle");     
            _Graph.GraphPane.Title.Text = GetTitle();
            _Graph.GraphPane.XAxis.Title.FontSpec.Size = 12;
            _Graph.GraphPane.XAxis.TitleLocationFactor = 1.75f;
            _Graph.GraphPane.YAxis.Title.FontSpec.Size = 12;
            _Graph.GraphPane.YAxis.TitleLocationFactor = 0.5f;
            _Graph.GraphPane.Title.FontSpec.Size = 14;
            // Replaces ZedGraph's default point tool tip with the text built in
            // _Graph_PointValueEvent.
            _Graph.PointValueEvent += new ZedGraphControl.PointValueHandler(_Graph_PointValueEvent);
            #endregion
            #region color
            // Fifteen entries: ApplyColors uses index modulo 15, so the 16th curve (index 15) is
            // black again, like the first.
            _ChromatogramColors = new Color[15];
            _ChromatogramColors[0] = Color.Black;
            _ChromatogramColors[1] = Color.Blue;
            _ChromatogramColors[2] = Color.BlueViolet;
            _ChromatogramColors[3] = Color.Coral;
            _ChromatogramColors[4] = Color.ForestGreen;
            _ChromatogramColors[5] = Color.Gold;
            _ChromatogramColors[6] = Color.Indigo;
            _ChromatogramColors[7] = Color.Olive;
            _ChromatogramColors[8] = Color.Yellow;
            _ChromatogramColors[9] = Color.Orange;
            _ChromatogramColors[10] = Color.BlanchedAlmond;
            _ChromatogramColors[11] = Color.HotPink;
            _ChromatogramColors[12] = Color.Khaki;
            _ChromatogramColors[13] = Color.Maroon;
            _ChromatogramColors[14] = Color.Peru;
            #endregion

            this.Controls.Add( _Graph );
            this.Controls.Add( _AddButton );
            this.Controls.Add( _ResetButton );
            this.Controls.Add( _OffsetButton );
            this.Controls.Add( _ColorButton );
            this.Controls.Add( _PrintButton );
            this.Controls.Add(_ScalingButton);

            _ActionPanelPen = new Pen( Color.Black );
            // Depends on the final position of _Graph, so it has to come after the graph is sized.
            // OnResize rebuilds it whenever the form size changes.
            _ActionPanelBrush = CalcPanelGradient();
            BackgroundGradiant = CalcGradient( Width , Height );
            _fOffsetX = 0;
            _fOffsetY = 0;

            _bNoCloseOnlyHide = false;
        }
        #endregion

        #region getter
        /// <summary>
        /// Returns the live list, not a copy, so callers see later additions and the clear done by
        /// Reset.
        /// </summary>
        public List<int> LoadedChannels
        {
            get { return _LoadedChannels; }
        }
        public List<string> LoadedFileList
        {
            get { return _LoadedFileList; }
        }
        /// <summary>
        /// Overridable so a subclass can show a different chart title or X axis caption. The
        /// constructor calls both methods.
        /// </summary>
        protected virtual string GetTitle()
        {
            return _rm.GetString("CompareViewTile");
        }
        protected virtual string GetXAxeCaption()
        {
            return _rm.GetString("CompareViewXAxeTitle");
        }
        #endregion

        #region Insert ME Button
        /// <summary>
        /// Adds a button that loads every chromatogram channel of one fixed location. It takes the
        /// top slot at y=50 and pushes each of the six other buttons down by 40 pixels, one button
        /// height.
        /// </summary>
        public void AddInsertMeButton( string MyLocation, string DisplayName )
        {
            _InsertMeButton = new CompareModuleButton( _rm.GetString("CompareInsertMerButtonText") , MultiCalibView.CompareView.Resources.InsertMe );
            _InsertMeButton.Location = new Point( _Graph.Right, 50 );
            _InsertMeButton.Click += new EventHandler(OnInsertMeButtonClick);
            _InsertMeButton.Tag = new InsertMeButtonTag() { DisplayFileName = DisplayName, Location = MyLocation };
            MoveButtonDown( _AddButton , 40 );
            MoveButtonDown( _ResetButton , 40 );
            MoveButtonDown( _OffsetButton , 40 );
            MoveButtonDown( _ColorButton , 40 );
            MoveButtonDown( _PrintButton , 40 );
            MoveButtonDown(_ScalingButton, 40);
            this.Controls.Add( _InsertMeButton );
        }
        private void OnInsertMeButtonClick(object sender, EventArgs e)
        {
            try
            {
                if (_InsertMeButton != null && _InsertMeButton.Tag is InsertMeButtonTag)
                {
                    List<FileIOWrapped.cstar_history_entry_wr> l;
                    // Lists all chromatogram history entries of the location. Each entry's
                    // affiliation is used as a channel number, so one click adds one curve per
                    // entry.
                    l = FileIOWrapped.History((_InsertMeButton.Tag as InsertMeButtonTag).Location, FileIOWrapped.CHROMATOGRAMM);
                    for (int i = 0; i < l.Count; i++)
                    {
                        LineItem li = AddChromatogram((_InsertMeButton.Tag as InsertMeButtonTag).Location, (int)l[i].unAffiliation);
                        // AddChromatogram returns null when loading fails. Those entries are
                        // skipped, and the others get the display name instead of the file name as
                        // their legend label.
                        if (li != null && (_InsertMeButton.Tag as InsertMeButtonTag).DisplayFileName != null)
                            li.Label.Text = (_InsertMeButton.Tag as InsertMeButtonTag).DisplayFileName;
                    }
                }
            }
            catch (Exception) { }
        }
        /// <summary>
        /// Shifts a button vertically only; its X position and anchoring stay as they are.
        /// </summary>
        private void MoveButtonDown(CompareModuleButton b, int nOffset)
        {
            b.Location = new Point( b.Location.X, b.Location.Y + nOffset);
        }

        #endregion

        public bool NoCloseOnlyHide
        {
            get { return _bNoCloseOnlyHide; }
            set { _bNoCloseOnlyHide = value; }
        }

        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancelling the close and hiding keeps this instance, with its curves and offsets,
            // alive for the owner to show again.
            if (_bNoCloseOnlyHide)
            {
                e.Cancel = true;
                this.Hide();
            }
        }
        private void OnPrintButtonClicked(object sender, EventArgs e)
        {
            // The report page is filled with the loaded file paths only, not with the curves or
            // their offsets.
            QuasaLix.ReportPrintDialog prd = new QuasaLix.ReportPrintDialog(null, 0);
            if (prd.ShowDialog(this) == DialogResult.OK)
            {
               QuasaLix.ReportPage p = prd.ReportPage;
               p.LoadValues(_LoadedFileList);
               p.PrintOnPrinter(prd.SelectedPrinterName);
            }
        }
        private void OnScalingClicked(object sender, EventArgs e)
        {
            // The scaling form is handed the current axis limits and the chart rectangle, and is
            // laid over the graph with a 1-pixel inset.
            CompareModuleScalingForm csf = new CompareModuleScalingForm(_Graph.GraphPane.Chart.Rect,
                (float)_Graph.GraphPane.XAxis.Scale.Min, (float)_Graph.GraphPane.XAxis.Scale.Max, (float)_Graph.GraphPane.YAxis.Scale.Min, (float)_Graph.GraphPane.YAxis.Scale.Max);
            csf.Location = PointToScreen(new Point(_Graph.Location.X + 1, _Graph.Location.Y + 1));
            csf.Size = new Size(_Graph.Size.Width - 2, _Graph.Size.Height - 2);
            csf.ShowDialog(this);
            // The form's limits are applied whatever the dialog result; any exception while
            // setting them is ignored, and the graph is redrawn either way.
            try
            {
                _Graph.GraphPane.XAxis.Scale.Min = csf.MinX;
                _Graph.GraphPane.XAxis.Scale.Max = csf.MaxX;
                _Graph.GraphPane.YAxis.Scale.Min = csf.MinY;
                _Graph.GraphPane.YAxis.Scale.Max = csf.MaxY;
                _Graph.AxisChange();
            }
            catch (Exception) { }
            _Graph.Invalidate();
        }
        private void OnColorButtonClicked(object sender, EventArgs e)
        {
            // Both the curve list and the palette are passed by ref, so the color form can change
            // line colors and the palette directly. The graph is redrawn once it closes.
            CompareModuleColorForm ccf = new CompareModuleColorForm( ref _AddedChromatograms, ref _ChromatogramColors );
            // Places the form over the chart's plot area, converted from graph coordinates to
            // screen coordinates.
            ccf.Location = _Graph.PointToScreen( new Point( (int)_Graph.GraphPane.Chart.Rect.Location.X + 1, (int)_Graph.GraphPane.Chart.Rect.Location.Y ) );
            ccf.Size = new Size( (int) _Graph.GraphPane.Chart.Rect.Width, (int)_Graph.GraphPane.Chart.Rect.Height );
            ccf.ShowDialog( this );
            _Graph.Invalidate();
        }
        private void OnOffsetClicked(object sender, EventArgs e)
        {
            // Saves the offsets in effect before the dialog opens. The dialog gets this form, so
            // it can call DoOffsetChromatogram while it is open.
            float oldX = _fOffsetX;
            float oldY = _fOffsetY;
            CompareModuleOffsetForm cof = new CompareModuleOffsetForm( this, _fOffsetX, _fOffsetY );
            // On Cancel, the saved offsets are reapplied, which returns every curve to where it
            // was before the dialog.
            if (cof.ShowDialog(this) == DialogResult.Cancel)
            {
                DoOffsetChromatogram(oldX, oldY);
            }
        }
        /// <summary>
        /// Virtual so a subclass can supply its own way of adding chromatograms.
        /// </summary>
        protected virtual void OnAddButtonClicked(object sender, EventArgs e)
        {
            List<FileIOWrapped.cstar_history_entry_wr> l;
            RALRONEX.OpenChromStarFileDlg s = new RALRONEX.OpenChromStarFileDlg();
            s.OpenDialog.Multiselect = true;
            s.SetOpenTyp(PreviewControl.DisplayTyp.ChromatogramSelection);
            if (_OpenDlgStartUpPath != null)
                s.OpenDialog.InitialDirectory = _OpenDlgStartUpPath;
            if (s.ShowDialog(this) == DialogResult.OK)
            {
                List<string> sl = new List<string>();
                sl.AddRange(s.OpenDialog.FileNames);
                try
                {
                    // With several files selected, each file uses the channel of its first history
                    // entry, and files without entries are skipped. With one file, the channel
                    // chosen in the dialog is used.
                    if (sl.Count > 1)
                    {
                        foreach (string sNext in sl)
                        {
                            l = FileIOWrapped.History(sNext, FileIOWrapped.CHROMATOGRAMM);
                            if (l != null && l.Count > 0)
                            {
                                AddChromatogram(sNext, (int)l[0].unAffiliation);
                                // Remembers the folder of the last loaded file so the next open
                                // dialog starts there.
                                _OpenDlgStartUpPath = Path.GetDirectoryName(sNext);
                            }
                        }
                    }
                    else
                    {
                        AddChromatogram(sl[0], s.SelectedAffiliation);
                        _OpenDlgStartUpPath = Path.GetDirectoryName(sl[0]);
                        if (!_LoadedFileList.Contains(sl[0]))
                        {
                            _LoadedChannels.Add(s.SelectedAffiliation);
                            _LoadedFileList.Add(sl[0]);
                        }
                    }
                }
                catch (Exception) { }
            }
        }
        private void OnResetClicked(object sender, EventArgs e)
        {
            // Removes only the curves this form added; any other curve in the pane's CurveList is
            // left in place. The offsets themselves are kept.
            for (int i = 0; i < _AddedChromatograms.Count; i++)
                _Graph.GraphPane.CurveList.Remove(_AddedChromatograms[i]);
            _AddedChromatograms.Clear();
            _LoadedFileList.Clear();
            _LoadedChannels.Clear();
            _Graph.AxisChange();
            _Graph.Invalidate();
        }
        
        /// <summary>
        /// Colors by position in the list, so after any change to the list every curve's color
        /// follows its current index.
        /// </summary>
        protected void ApplyColors()
        {
            for (int i = 0; i < _AddedChromatograms.Count; i++)
                _AddedChromatograms[i].Line.Color = _ChromatogramColors[i % _ChromatogramColors.Length];
        }
        /// <summary>
        /// Static so other forms can build the same background. If the LinearGradientBrush
        /// constructor throws, for example for a zero-width or zero-height rectangle, a plain light
        /// blue brush is returned instead.
        /// </summary>
        public static Brush CalcGradient(int Width, int Height)
        {
            try
            {
                return new LinearGradientBrush(new Rectangle(0, 0, Width, Height), Color.FromArgb(20, 169, 250), Color.FromArgb(131, 209, 252), 45f);
            }
            catch (Exception) { }
            return new SolidBrush(Color.LightBlue);
        }
        /// <summary>
        /// Uses the same rectangle that OnPaint draws the button panel into, so the gradient lines
        /// up with the panel.
        /// </summary>
        private Brush CalcPanelGradient()
        {
            try
            {
                return new LinearGradientBrush(new Rectangle((_Graph.Right - 20), _Graph.Top + 10, 170, _Graph.Height - 20), Color.FromArgb(220, Color.White), Color.FromArgb(50, Color.White), 25f);
            }
            catch (Exception) { }
            return new SolidBrush(Color.LightBlue);
        }

        #region graph handling
        public ZedGraphControl Graph
        {
            get { return _Graph; }
        }
        /// <summary>
        /// The brushes hold fixed rectangles, so they are rebuilt for the new size before
        /// repainting.
        /// </summary>
        private void OnResize(object sender, EventArgs e)
        {
            BackgroundGradiant = CalcGradient( this.Width, this.Height );
            _ActionPanelBrush = CalcPanelGradient();
            this.Invalidate();
        }
        private void OnPaint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.FillRectangle(BackgroundGradiant, new Rectangle(0, 0, this.Width, this.Height));
            g.SmoothingMode = SmoothingMode.HighQuality;
            // The panel starts 20 pixels inside the graph's right edge, is 170 pixels wide and is
            // inset 10 pixels at top and bottom. It sits behind the button column.
            DrawRoundedRectangle( g, _Graph.Right - 20 , _Graph.Top + 10, 170 , _Graph.Height - 20, 20, _ActionPanelBrush, _ActionPanelPen );
        }
        /// <summary>
        /// Moves every curve from the old per-index offset to the new one by taking off the old
        /// shift and adding the new one. For example, with an old X step of 0.5 and a new one of
        /// 1.0, the curve at index 2 moves by -1.0 + 2.0 = +1.0, while the curve at index 0 stays
        /// in place.
        /// </summary>
        public void DoOffsetChromatogram( float fX , float fY )
        {
            for (int j = 0; j < _AddedChromatograms.Count; j++)
                for (int i = 0; i < _AddedChromatograms[j].Points.Count; i++)
                {                   
                    _AddedChromatograms[j].Points[i].X -= _fOffsetX * j;
                    _AddedChromatograms[j].Points[i].Y -= _fOffsetY * j;
                    _AddedChromatograms[j].Points[i].X += fX * j;
                    _AddedChromatograms[j].Points[i].Y += fY * j;
                }

            // The new step has to be stored after the loop, because the loop reads the old step to
            // undo it.
            _fOffsetX = fX;
            _fOffsetY = fY;
            _Graph.Invalidate();
        }
        /// <summary>
        /// Loads one channel of a chromatogram file and adds it as a curve. It returns the curve,
        /// or null if any step throws; in that case the file may already be recorded in the loaded
        /// lists.
        /// </summary>
        public LineItem AddChromatogram(string ChromatogramName , int nChannel )
        {
            try
            {
                Chromatogram ch;
                // Uses the count before this curve is added, which equals the index the curve will
                // get. That matches the shift DoOffsetChromatogram assumes for it.
                float nCalcedOffsetX = _fOffsetX * _AddedChromatograms.Count;
                float nCalcedOffsetY = _fOffsetY * _AddedChromatograms.Count;
                // A negative channel means "not chosen": the first history entry's affiliation is
                // used instead.
                if (nChannel < 0)
                    nChannel = (int)SolbeVo.FileIOWrapped.History(ChromatogramName,SolbeVo.FileIOWrapped.CHROMATOGRAMM)[0].unAffiliation;
                ch = SolbeVo.Chromatogramm.ChromContainerControl.LoadChromato( ChromatogramName , nChannel);
                if (!_LoadedFileList.Contains(ChromatogramName))
                {
                    _LoadedChannels.Add(nChannel);
                    _LoadedFileList.Add(ChromatogramName);
                }

                LineItem myCurve;
                StockPointList l = new StockPointList();
                for( int i = 0; i < ch.Data.Length; i++ )
                    l.Add( (double)ch.Header.slirt * (double)i / 60000.0d + (double)nCalcedOffsetX , ch.Data[ i ] + nCalcedOffsetY );
                // Blue is only a placeholder color; ApplyColors recolors every curve by its index
                // right after.
                myCurve = _Graph.GraphPane.AddCurve( Path.GetFileName( ChromatogramName ) , l, Color.Blue, SymbolType.Default );
                myCurve.Line.Width = 1.0f;
                myCurve.Line.IsSmooth = true;
                myCurve.Line.IsAntiAlias = true;
                // Keeps the loaded Chromatogram on the curve, so GetMaxXScaling can read its
                // header runtime.
                myCurve.Tag = ch;
                _AddedChromatograms.Add( myCurve );
                ApplyColors();
                // After each addition the X axis always starts at 0 and ends at the longest
                // runtime among the added curves.
                _Graph.GraphPane.XAxis.Scale.Min = 0.0d;
                _Graph.GraphPane.XAxis.Scale.Max = GetMaxXScaling();
                _Graph.GraphPane.AxisChange();
                _Graph.Invalidate();
                return myCurve;
            }
            catch (Exception) { }
            return null;
        }
        /// <summary>
        /// The tool tip of a point under the mouse: the curve's file name, time and signal.
        /// </summary>
        private string _Graph_PointValueEvent(ZedGraphControl sender, GraphPane pane, CurveItem curve, int iPt)
        {
            // Both values are formatted with three decimals; X is labelled in minutes.
            PointPair p = curve[iPt];
            return curve.Label.Text + "\n" + p.X.ToString("F3") + " min, " + p.Y.ToString("F3");
        }
        /// <summary>
        /// Returns the largest header runtime among curves tagged with a Chromatogram, or 0 when
        /// there are none.
        /// </summary>
        private double GetMaxXScaling()
        {
            double d = 0.0;
            for (int j = 0; j < _AddedChromatograms.Count; j++)
                if (_AddedChromatograms[j].Tag is Chromatogram)
                    d = Math.Max(d, (_AddedChromatograms[j].Tag as Chromatogram).Header.runtime);
            return d;
        }
        #endregion
        #region paint helper
        /// <summary>
        /// Static, so the buttons can use it for their hover panel. Each corner arc is drawn in a
        /// square of side cornerRadius, so the visible corner radius is half of it, and
        /// GraphicsPath joins the gaps between segments with straight lines. Any exception is
        /// swallowed and nothing is drawn.
        /// </summary>
        public static void DrawRoundedRectangle( Graphics g , float x, float y, float width, float height, float cornerRadius, Brush fillBrush, Pen linePen)
        {
            try
            {
                GraphicsPath gp = new GraphicsPath();
                gp.AddLine( x + cornerRadius, y, x + width - cornerRadius, y );
                gp.AddArc(x + width - cornerRadius, y, cornerRadius, cornerRadius, 270F, 90F);
                gp.AddLine(x + width, y + cornerRadius, x + width, y + height - cornerRadius);
                gp.AddArc(x + width - cornerRadius, y + height - cornerRadius, cornerRadius, cornerRadius, 0F, 90F);
                gp.AddLine(x + width - cornerRadius, y + height, x + cornerRadius, y + height);
                gp.AddArc(x, y + height - cornerRadius, cornerRadius, cornerRadius, 90F, 90F);
                gp.AddLine(x, y + height - cornerRadius, x, y + cornerRadius);
                gp.AddArc(x, y, cornerRadius, cornerRadius, 180F, 90F);
                gp.CloseFigure();
                // Either brush or pen may be null, which skips filling or outlining.
                if (fillBrush != null)
                    g.FillPath( fillBrush , gp );
                if (linePen != null )
                    g.DrawPath( linePen , gp );
            }
            catch (Exception) { }
        }
        #endregion

        /// <summary>
        /// A 135 by 40 pixel button with an icon and text that draws a translucent rounded panel
        /// only while the mouse is over it.
        /// </summary>
        public class CompareModuleButton : UserControl
        {
            #region member
            private StringFormat _TextFormat;
            private string _Text;
            private bool _bDrawPanel;
            /// <summary>
            /// No code here assigns anything but null to this brush, so OnPaint never fills it.
            /// </summary>
            private Brush _Backgroud;
            private Brush _PanelBackgorund;
            private Pen _PanelPen;
            private Font _TextFont;
            private Brush _TextBrush;
            private Image _Picture;
	        #endregion

            public CompareModuleButton( string Text, Image i)
            {
                DoubleBuffered = true;
                BackColor = Color.Transparent;
                Anchor = AnchorStyles.Top | AnchorStyles.Right;
                _Picture = i;
                _Backgroud = null;
                _bDrawPanel = false;
                _PanelBackgorund = new SolidBrush( Color.FromArgb( 125, Color.White ) );
                _PanelPen = new Pen( Color.White );
                _TextFont = new Font( "Microsoft Sans Serif", 8.25f );
                _TextBrush = new SolidBrush( Color.Black );
                _Text = Text;
                _TextFormat = new StringFormat();
                _TextFormat.Alignment = StringAlignment.Near;
                _TextFormat.LineAlignment = StringAlignment.Center;
                Cursor = Cursors.Hand;
                this.Size = new Size( 135, 40 );
            }
            #region getter
            /// <summary>
            /// The setter stores the text and repaints; OnPaint draws _Text itself.
            /// </summary>
            public override string Text
            {
                get { return _Text; }
                set 
                {
                    _Text = value;
                    this.Invalidate();
                }
            }
            public Image Picture
            {
                get { return _Picture; }
                set 
                {
                    _Picture = value;
                    this.Invalidate();
                }
            }

            #endregion

            protected override void OnPaint(PaintEventArgs e)
            {
                Graphics g = e.Graphics;
                if (_Backgroud != null)
                    g.FillRectangle( _Backgroud , new Rectangle( 0, 0, Width, Height ));
                if (_bDrawPanel)
                    DrawRoundedRectangle( g , 0 , 0 , Width - 1, Height - 1, Height / 2, _PanelBackgorund, _PanelPen );
                // The text starts at x=40, right of the 32 by 32 icon at x=5, and is centered
                // vertically by _TextFormat.
                g.DrawString( _Text, _TextFont, _TextBrush, new RectangleF( 40 , 0 , Width - 30, Height ), _TextFormat );
                if (_Picture != null)
                    g.DrawImage( _Picture , new Rectangle(5 , (Height / 2) - 16 , 32 , 32));
            }

            /// <summary>
            /// Entering and leaving only switch the hover panel on and off; the click itself is
            /// left to the base UserControl.
            /// </summary>
            protected override void OnMouseEnter(EventArgs e)
            {
                _bDrawPanel = true;
                this.Invalidate();
            }
            protected override void OnMouseLeave(EventArgs e)
            {
                _bDrawPanel = false;
                this.Invalidate();
            }

        }
    }
}
