/*
 * Previews chromatogram arithmetic (addition, subtraction, multiplication, division, append) and
 * first or second derivatives in a dialog before the caller applies the result. The constructor
 * plots the base chromatogram in an upper graph. When the form is shown, binary operations first
 * load a second chromatogram from a file and resample it to the base slice width. DoOperation then
 * computes the result and replots it in a lower graph, and it runs again whenever the time or
 * height alignment spin boxes change. The two save buttons close the dialog with OK, and the
 * caller reads SaveTyp and Result. A small user control offers a drop-down list for choosing a
 * convolution point count.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using SolbeVo.Chromatogramm;
using SolbeVo;
using System.Resources;
using ZedGraph;
using System.Drawing;
using System.Drawing.Drawing2D;
using RALRONEX;
using ChrVisual.ZedGraphAccessories;
using QuasaLix;


namespace ChrReprocess2
{
    /// <summary>
    /// Dialog that holds three chromatograms: the base passed in, an optional second operand, and
    /// the computed result. It also holds the two graphs that show them.
    /// </summary>
    public class ChromatogramArithmetic : Form
    {
        public enum SaveType
        {
            CurrentChannel,
            NewChannel
        }

        private IContainer components;
        private Button CancelButt;
        private Button ApplyInCurrentButt;
        private Button SaveInNewChannelButt;
        private System.Windows.Forms.Label TimeAligmentLabel;
        private NumericUpDown TimeAlignNUD;
        private NumericUpDown HeightAlignNUD;
        private System.Windows.Forms.Label HeightAligmentLabel;
        private Panel AligmentPanel;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;

        /// <summary>
        /// Re-entrancy guard for the time alignment handler. That handler writes TimeAlignNUD.Value
        /// itself, which raises ValueChanged again, and this flag makes the nested call do nothing.
        /// </summary>
        bool _bStopXAlignEvent;
        /// <summary>
        /// All captions, titles and curve labels come from this string table, which is looked up in
        /// the assembly that contains MainForm.
        /// </summary>
        ResourceManager rm = new ResourceManager("ChrReprocess2.Strings.Strings", typeof(MainForm).Assembly);
        Chromatogram _BaseData;
        Chromatogram _OperationData;
        /// <summary>
        /// Only assigned when DoOperation produces a result, so Result stays null if the dialog
        /// closes before any result was computed.
        /// </summary>
        Chromatogram _ResulData;
        Artithmetic _Operation;
        ZedGraphControl _InputGraph;
        ZedGraphControl _ResultGraph;
        LineItem _OperationItem;
        LineItem _ResultItem;
        LineItem _InputGraphItem;       
        /// <summary>
        /// Defaults to CurrentChannel in the constructor and is overwritten only by the two save
        /// buttons.
        /// </summary>
        SaveType _SaveType;
        /// <summary>
        /// Created lazily by the first SetGraphStyle call and then shared by both graphs and every
        /// curve styling step.
        /// </summary>
        ZSkin _Skin;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout. The time spin box is limited to ±100000 and the height spin box
        /// to ±1000000, and both raise ValueChanged into the alignment handlers.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ChromatogramArithmetic));
            this.CancelButt = new Button();
            this.ApplyInCurrentButt = new Button();
            this.SaveInNewChannelButt = new Button();
            this.TimeAligmentLabel = new System.Windows.Forms.Label();
            this.TimeAlignNUD = new NumericUpDown();
            this.HeightAlignNUD = new NumericUpDown();
            this.HeightAligmentLabel = new System.Windows.Forms.Label();
            this.AligmentPanel = new Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            ((ISupportInitialize)(this.TimeAlignNUD)).BeginInit();
            ((ISupportInitialize)(this.HeightAlignNUD)).BeginInit();
            this.AligmentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // CancelButt
            // 
            resources.ApplyResources(this.CancelButt, "CancelButt");
            this.CancelButt.Name = "CancelButt";
            this.CancelButt.UseVisualStyleBackColor = true;
            // 
            // ApplyInCurrentButt
            // 
            resources.ApplyResources(this.ApplyInCurrentButt, "ApplyInCurrentButt");
            this.ApplyInCurrentButt.Name = "ApplyInCurrentButt";
            this.ApplyInCurrentButt.UseVisualStyleBackColor = true;
            this.ApplyInCurrentButt.Click += new EventHandler(this.ApplyInCurrentButt_Click);
            // 
            // SaveInNewChannelButt
            // 
            resources.ApplyResources(this.SaveInNewChannelButt, "SaveInNewChannelButt");
            this.SaveInNewChannelButt.Name = "SaveInNewChannelButt";
            this.SaveInNewChannelButt.UseVisualStyleBackColor = true;
            this.SaveInNewChannelButt.Click += new EventHandler(this.SaveInNewChannelButt_Click);
            // 
            // TimeAligmentLabel
            // 
            resources.ApplyResources(this.TimeAligmentLabel, "TimeAligmentLabel");
            this.TimeAligmentLabel.Name = "TimeAligmentLabel";
            // 
            // TimeAlignNUD
            // 
            resources.ApplyResources(this.TimeAlignNUD, "TimeAlignNUD");
            this.TimeAlignNUD.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.TimeAlignNUD.Minimum = new decimal(new int[] { 100000, 0, 0, -2147483648 });
            this.TimeAlignNUD.Name = "TimeAlignNUD";
            this.TimeAlignNUD.ValueChanged += new EventHandler(this.OnTimeAligmentChanged);
            // 
            // HeightAlignNUD
            // 
            resources.ApplyResources(this.HeightAlignNUD, "HeightAlignNUD");
            this.HeightAlignNUD.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.HeightAlignNUD.Minimum = new decimal(new int[] { 1000000, 0, 0, -2147483648 });
            this.HeightAlignNUD.Name = "HeightAlignNUD";
            this.HeightAlignNUD.ValueChanged += new EventHandler(this.OnHeightAligmentChanged);
            // 
            // HeightAligmentLabel
            // 
            resources.ApplyResources(this.HeightAligmentLabel, "HeightAligmentLabel");
            this.HeightAligmentLabel.Name = "HeightAligmentLabel";
            // 
            // AligmentPanel
            // 
            this.AligmentPanel.BackColor = Color.Transparent;
            this.AligmentPanel.Controls.Add(this.label2);
            this.AligmentPanel.Controls.Add(this.label1);
            this.AligmentPanel.Controls.Add(this.HeightAlignNUD);
            this.AligmentPanel.Controls.Add(this.HeightAligmentLabel);
            this.AligmentPanel.Controls.Add(this.TimeAlignNUD);
            this.AligmentPanel.Controls.Add(this.TimeAligmentLabel);
            resources.ApplyResources(this.AligmentPanel, "AligmentPanel");
            this.AligmentPanel.Name = "AligmentPanel";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // ChromatogramArithmetic
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.Controls.Add(this.AligmentPanel);
            this.Controls.Add(this.SaveInNewChannelButt);
            this.Controls.Add(this.ApplyInCurrentButt);
            this.Controls.Add(this.CancelButt);
            this.Name = "ChromatogramArithmetic";
            this.Paint += new PaintEventHandler(this.OnPaint);
            this.Resize += new EventHandler(this.OnResize);
            this.Shown += new EventHandler(this.OnShown);
            ((ISupportInitialize)(this.TimeAlignNUD)).EndInit();
            ((ISupportInitialize)(this.HeightAlignNUD)).EndInit();
            this.AligmentPanel.ResumeLayout(false);
            this.AligmentPanel.PerformLayout();
            this.ResumeLayout(false);
        }


        #region Constructors

        /// <summary>
        /// Builds the dialog around the base chromatogram and the requested operation. The second
        /// operand is not loaded here; that happens in OnShown.
        /// </summary>
        public ChromatogramArithmetic(Chromatogram BaseData,Artithmetic operation)
        {
            InitializeComponent();
           
            DoubleBuffered = true;


            AcceptButton = ApplyInCurrentButt;
            // Pressing Enter triggers ApplyInCurrentButt, and its DialogResult of OK closes the
            // modal dialog as accepted.
            AcceptButton.DialogResult = DialogResult.OK;
            _SaveType = SaveType.CurrentChannel;
             CancelButton = CancelButt;
            // Escape triggers CancelButt, which closes the dialog with Cancel, leaving Result
            // unset unless a preview was already computed.
            CancelButton.DialogResult = DialogResult.Cancel;
            _bStopXAlignEvent = false;
            _OperationItem = null;
            _ResultItem = null;
            _BaseData = BaseData;
            _Operation = operation;


            _InputGraph = new ZedGraphControl();
             Controls.Add(_InputGraph);


             _ResultGraph = new ZedGraphControl();
             Controls.Add(_ResultGraph);
            
            // SetGraphStyle must run before the curves are inserted, because its first call
            // creates _Skin, which the styling below depends on.
            SetGraphStyle(_InputGraph);
            SetGraphStyle(_ResultGraph);

            // The base curve takes the skin's first width and colour slot, while the second
            // operand uses slot one.
            _InputGraphItem = InsertChromatogram(_InputGraph,_BaseData, GetBaseChromatogramName());
            if (_Skin != null)
            {
                _InputGraphItem.Line.Width = _Skin._ChromatogramWidth[0];
                _InputGraphItem.Line.IsSmooth = _Skin._ChromatogramCurve;
                _InputGraphItem.Line.IsAntiAlias = _Skin._AntiAliasChromatogram;
                _InputGraphItem.Line.Color = _Skin._ChromatogramColors[0];
            }


            // Append and the derivatives have no alignment between two curves, so the panel is
            // hidden. Otherwise each spin-box click moves the time offset by exactly one slirt
            // step.
            if (_Operation == Artithmetic.Apend
                || _Operation == Artithmetic.FirstDerivative
                || _Operation == Artithmetic.SecoundDerivative)
                AligmentPanel.Hide();
            else
                TimeAlignNUD.Increment = _BaseData.Header.slirt;

            Text = GetTitle();
            // DoLayout needs both graph controls, which is why it runs only after they are created
            // and added.
            DoLayout();
        }
        #endregion 
        /// <summary>
        /// Append has no entry here, so its title falls through to the literal default string.
        /// </summary>
        string GetTitle()
        {
            switch (_Operation)
            {
                case Artithmetic.Addition:
                    return rm.GetString("Addition");
                case Artithmetic.Subtraction:
                    return rm.GetString("Subtraction");
                case Artithmetic.Multiplication:
                    return rm.GetString("Multiplication");
                case Artithmetic.Division:
                    return rm.GetString("Division");
                case Artithmetic.FirstDerivative:
                    return rm.GetString("FirstDerivative");
                case Artithmetic.SecoundDerivative:
                    return rm.GetString("SecoundDerivative");
                default:
                    return "Arithmetic";
            }
        }
        string GetBaseChromatogramName()
        {
            switch (_Operation)
            {
                case Artithmetic.Addition:
                    return rm.GetString("Summand")+" A";
                case Artithmetic.Subtraction:
                    return rm.GetString("Minuend");
                case Artithmetic.Multiplication:
                    return rm.GetString("Multiplicand");
                case Artithmetic.Division:
                    return rm.GetString("Dividend");
                case Artithmetic.FirstDerivative:
                    return rm.GetString("Chromatogram");
                case Artithmetic.SecoundDerivative:
                    return rm.GetString("Chromatogram");
                default:
                    return rm.GetString("Chromatogram")+" A";
            }
        }
        /// <summary>
        /// Derivatives and Append fall through to the "Chromatogram B" label; derivatives never
        /// load a second curve, so only Append shows it.
        /// </summary>
        string GetOperationChromatogramName()
        {
            switch (_Operation)
            {
                case Artithmetic.Addition:
                    return rm.GetString("Summand")+" B";
                case Artithmetic.Subtraction:
                    return rm.GetString("Subtrahend");
                case Artithmetic.Multiplication:
                    return rm.GetString("Multiplier");
                case Artithmetic.Division:
                    return rm.GetString("Divisor");
               
                default:
                    return rm.GetString("Chromatogram")+" B";
            }
        }
        string GetResultChromatogramName()
        {
            switch (_Operation)
            {
                case Artithmetic.Addition:
                    return rm.GetString("Sum");
                case Artithmetic.Subtraction:
                   return rm.GetString("Difference");
                case Artithmetic.Multiplication:
                    return rm.GetString("Product");
                case Artithmetic.Division:
                    return rm.GetString("Result");
                case Artithmetic.FirstDerivative:
                    return rm.GetString("Chromatogram")+"'";
                case Artithmetic.SecoundDerivative:
                    return rm.GetString("Chromatogram")+"''";
                default:
                    return rm.GetString("Result");
            }

        }

        #region Layout

        /// <summary>
        /// Loads the skin file only once. A failed load is swallowed, leaving a default ZSkin that
        /// is still applied. It then strips borders, fills and titles so the form's painted
        /// background shows through.
        /// </summary>
        void SetGraphStyle(ZedGraphControl graph)
        {
            if (_Skin == null)
            {
                _Skin = new ZSkin();
                try
                {
                    _Skin.Load(ChromatogrammViewControl.GetSkinFile());
                }
                catch (Exception)
                {
                }
            }
            _Skin.ApplyOn(graph.GraphPane);
            graph.BorderStyle = BorderStyle.None;
            graph.BackColor = Color.Transparent;
            graph.GraphPane.Border.IsVisible = false;
            graph.GraphPane.IsPenWidthScaled = false;
            graph.GraphPane.IsFontsScaled = false;
            graph.GraphPane.Fill.Color = Color.Transparent;
            graph.GraphPane.Fill.IsVisible = false;
            graph.MasterPane.Fill.IsVisible = false;
            graph.MasterPane.Border.IsVisible = false;
            graph.GraphPane.Title.IsVisible = false;
            graph.GraphPane.Legend.Position = LegendPos.InsideTopRight;
            graph.GraphPane.Legend.IsHStack = false;
            graph.GraphPane.XAxis.MajorGrid.IsZeroLine = false;
            graph.GraphPane.XAxis.MajorTic.IsOpposite = false;
            graph.GraphPane.XAxis.MinorTic.IsOpposite = false;
            graph.GraphPane.YAxis.MajorGrid.IsZeroLine = false;
            graph.GraphPane.YAxis.MajorTic.IsOpposite = false;
            graph.GraphPane.YAxis.MinorTic.IsOpposite = false;
            graph.GraphPane.Y2Axis.IsVisible = false;
            graph.GraphPane.XAxis.Title.Text = rm.GetString("ChromatogramViewXAxisCaption");
            graph.GraphPane.YAxis.Title.Text = rm.GetString("ChromatogramViewYAxisCaption");
        }
        /// <summary>
        /// Plots one chromatogram as a curve and returns it so callers can restyle or move its
        /// points. The x value of sample j is slirt·j/60000.0, computed in long to avoid int
        /// overflow; with slirt 500, sample 120 lands at 1.0. The axis maximum is pinned to the
        /// header runtime.
        /// </summary>
        LineItem InsertChromatogram(ZedGraphControl graph, Chromatogram c, string Label)
        {
            LineItem item;
            StockPointList list = new StockPointList();
            for (int j = 0; j < c.Data.Length; j++)
            {
                list.Add(((long)c.Header.slirt * j) / 60000.0, (double)c.Data[j]);
            }

            item = graph.GraphPane.AddCurve(Label, list, Color.Black);
            
            item.Line.Width = 2.0f;
            item.Line.IsSmooth = true;
            item.Line.IsAntiAlias = true;
            item.Symbol.IsVisible = false;
            graph.GraphPane.XAxis.Scale.Max = c.Header.runtime;
            
            graph.AxisChange();
            graph.Invalidate();

          
            return item;
        }
        /// <summary>
        /// Splits the client height between the two graphs. With a form height of 620 and the panel
        /// hidden, Height is 600. The input graph spans 0–300, and the result graph starts at 305
        /// with a height of 600−305−50 = 245. Both graphs are 10 px narrower than the form.
        /// </summary>
        void DoLayout()
        {
            {
                int OffsetX = 0;
                int OffsetY = 0;
                int DisableX = 10;
                int DisableY = OffsetY + 20;
                int Height = this.Height - DisableY;

                _InputGraph.Left = OffsetX;
                _InputGraph.Width = this.Width - OffsetX - DisableX;


                // When alignment is available, the input graph starts below the alignment panel so
                // the spin boxes stay visible.
                if (_Operation != Artithmetic.Apend && _Operation != Artithmetic.FirstDerivative && _Operation != Artithmetic.SecoundDerivative)
                    _InputGraph.Top = AligmentPanel.Bottom;
                else
                    _InputGraph.Top = OffsetY + 0;

                _InputGraph.Height = (int)(Height * 0.5f);

                _ResultGraph.Left = OffsetX;
                _ResultGraph.Width = this.Width - OffsetX - DisableX;
                _ResultGraph.Top = _InputGraph.Bottom + 5;
                _ResultGraph.Height = Height - _ResultGraph.Top - 50;
            }
        }
        #endregion

        #region EventHandling
        /// <summary>
        /// Relayout on every resize and repaint, so the separator lines drawn in OnPaint follow the
        /// result graph's new top.
        /// </summary>
        private void OnResize(object sender, EventArgs e)
        {
            DoLayout();
            Invalidate();
        }

        /// <summary>
        /// Paints the skin background over the whole form, a gradient band along the bottom 82 px,
        /// and a double rule just above the result graph. Any exception is swallowed, so painting
        /// never throws.
        /// </summary>
        private void OnPaint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;


            try
            {
                if (_Skin != null)
                {
                    if (_Skin._Background != null)
                    {
                        // The background is drawn even if the skin marks it invisible, and the
                        // flag is restored afterwards so the skin object is left as it was.
                        bool t = _Skin._Background.IsVisible;
                        _Skin._Background.IsVisible = true;

                        _Skin._Background.Draw(g,
                            new RectangleF((float)0,
                                           (float)0,
                                           (float)Width,
                                           (float)Height));
                        _Skin._Background.IsVisible = t;
                    }
                }

                Rectangle r;


                r = new Rectangle(0, Height - 82, Width, 82);
                LinearGradientBrush hColorsGradient =
                    new LinearGradientBrush(r, Color.Red, Color.Red, 90f);
                ColorBlend hColorsGradientBlend = new ColorBlend();
                hColorsGradientBlend.Colors = new Color[] { 
    Color.Transparent, 
     SystemColors.Control,
     SystemColors.Control };
                // The band is transparent at its top edge and blends to the control colour within
                // the first 15 % of its height.
                hColorsGradientBlend.Positions = new float[] { 0f, 0.15f,1 };
                hColorsGradient.InterpolationColors = hColorsGradientBlend;
                g.FillRectangle(hColorsGradient, r);



                // These two lines sit 4 and 2 px above the result graph's top, inside the 5 px gap
                // that DoLayout leaves between the graphs.
                g.DrawLine(Pens.Black, 20, _ResultGraph.Top - 4, Width - 15, _ResultGraph.Top - 4);
                g.DrawLine(Pens.Black, 20, _ResultGraph.Top - 2, Width - 15, _ResultGraph.Top - 2);
            }
            catch (Exception ) { }
        }

        private void OnShown(object sender, EventArgs e)
        {
            // Derivatives work on the base alone and compute immediately. Every other operation
            // first needs a second chromatogram from the user, and computes only if loading
            // reports success.
            if (_Operation != Artithmetic.FirstDerivative &&_Operation != Artithmetic.SecoundDerivative)
            {
                if (LoadOperationChromatogram())
                    DoOperation();
            }
            else
                DoOperation();
        }

        /// <summary>
        /// Asks for a chromatogram file, loads it as _OperationData and plots it in the input
        /// graph. It returns false when the history is null or the user cancels, in which case the
        /// dialog itself is closed. A load exception only shows a message and still returns true.
        /// </summary>
        bool LoadOperationChromatogram()
        {
            try
            {
                OpenChromStarFileDlg opendlg = new OpenChromStarFileDlg();
                opendlg.SetOpenTyp(RALRONEX.PreviewControl.DisplayTyp.ChromatogramSelection);
                opendlg.OpenDialog.Title = rm.GetString("SelectOperationChromatogram");

                

                if (opendlg.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    int affiliation;


                    affiliation = opendlg.SelectedAffiliation;
                    // A non-positive affiliation from the dialog means no specific entry was
                    // chosen, so the first entry of the file's chromatogram history is used. An
                    // empty history raises an exception that ends in the message box below.
                    if (affiliation <= 0)
                    {
                        List<FileIOWrapped.cstar_history_entry_wr> his = FileIOWrapped.History(opendlg.OpenDialog.FileName, FileIOWrapped.CHROMATOGRAMM);
                       
                        if (his == null)
                            return false;
                        else if (his.Count == 0)
                            throw new Exception("No Chromatogram available");
                        else
                            affiliation = (int)his[0].unAffiliation;




                    }


                    _OperationData = ChromContainerControl.LoadChromato(opendlg.OpenDialog.FileName, affiliation);

                    // Resamples the second operand to the base slice width, so index j of both
                    // curves maps to the same x value in InsertChromatogram.
                    if (_OperationData.Header.slirt != _BaseData.Header.slirt)
                    {
                        Transformation.ConvertSliceWidth(_OperationData, _BaseData.Header.slirt);
                    }

                   

                    _OperationItem = InsertChromatogram(_InputGraph,_OperationData, GetOperationChromatogramName());
                    if (_Skin != null)
                    {
                        _OperationItem.Line.Width = _Skin._ChromatogramWidth[1];
                        _OperationItem.Line.IsSmooth = _Skin._ChromatogramCurve;
                        _OperationItem.Line.IsAntiAlias = _Skin._AntiAliasChromatogram;
                        _OperationItem.Line.Color = _Skin._ChromatogramColors[1];

                    }
                }
                else
                {
                    // Cancelling the file selection closes the whole dialog, not just the picker.
                    Close();
                    return false;
                }
            }
            catch (Exception ee)
            {
                MessageBox.Show(this,
                    "Chromatogram can not be loaded: " + ee.Message,
                    "Reprocess",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Stop);
            }

            return true;
        }
        /// <summary>
        /// Snaps the time offset toward zero onto a multiple of slirt, moves the second curve and
        /// recomputes. With slirt 200, 450 becomes 400 and −450 becomes −400.
        /// </summary>
        void OnTimeAligmentChanged(object sender, EventArgs e)
        {
            if (!_bStopXAlignEvent)
            {
                _bStopXAlignEvent = true;
                decimal d = TimeAlignNUD.Value;
                d = (int)(d / _BaseData.Header.slirt) * _BaseData.Header.slirt;
                AlignViewChromatogram((int)d);
                // Writing back the snapped value re-raises ValueChanged; the guard flag, still
                // true at this point, turns that nested call into a no-op.
                TimeAlignNUD.Value = d;
                _bStopXAlignEvent = false;

                DoOperation();
            }
        }
        /// <summary>
        /// Recomputes every x of the plotted second curve from its sample index plus the offset, so
        /// repeated changes replace rather than accumulate. With slirt 200 and offset 400, sample 0
        /// moves to 400/60000.0.
        /// </summary>
        void AlignViewChromatogram(int Alignment)
        {
            if (_OperationItem == null || _OperationData == null)
                return;
            for (int j = 0; j < _OperationItem.Points.Count; j++)
            {
                _OperationItem[j].X = ((long)_OperationData.Header.slirt * j + Alignment) / 60000.0;
            }
            _InputGraph.Invalidate();
            DoOperation();
        }


        /// <summary>
        /// Rebuilds each plotted y as the original sample plus the height offset, so the shift
        /// never compounds. The loop bound keeps it inside both the point list and the data array.
        /// </summary>
        private void OnHeightAligmentChanged(object sender, EventArgs e)
        {
            if (_OperationItem == null || _OperationData == null)
                return;
           for (int j = 0; j < Math.Min(_OperationItem.Points.Count, _OperationData.Data.Length); j++)
            {
                _OperationItem[j].Y = _OperationData.Data[j] + (double)HeightAlignNUD.Value;
            }
            _InputGraph.Invalidate();

            DoOperation();
        }

        /// <summary>
        /// Computes the result for the selected operation and swaps it into the result graph.
        /// Arithmetic returns early until a second chromatogram exists. Append and the derivatives
        /// work on a clone, so _BaseData itself is never modified here.
        /// </summary>
        void DoOperation()
        {
            Chromatogram result = null;
            if (_Operation == Artithmetic.FirstDerivative)
            {
                result = TransformationToolBarForm.CloneChrom(_BaseData);
                Transformation.FirstDerivative(result,5);
            }
            else if (_Operation == Artithmetic.SecoundDerivative)
            {
                result = TransformationToolBarForm.CloneChrom(_BaseData);
                Transformation.FirstDerivative(result, 5);
                // The second derivative is produced by applying the same first-derivative
                // transform twice to the clone.
                Transformation.FirstDerivative(result, 5);
            }
            else if (_Operation == Artithmetic.Addition ||
                _Operation == Artithmetic.Subtraction ||
                _Operation == Artithmetic.Multiplication ||
                _Operation == Artithmetic.Division)
            {
                if(_OperationData == null)
                    return;
                // The time offset is passed as a whole number of slices, not as a raw value: 400
                // with slirt 200 becomes 2. The operation enum travels as its int value.
                result = Transformation.ChroamtogramArithmetic(_BaseData,
                    _OperationData,
                    (int)(TimeAlignNUD.Value / _BaseData.Header.slirt),
                    (float)HeightAlignNUD.Value,
                    (int)_Operation);
            }
            else if (_Operation == Artithmetic.Apend)
            {
                result = TransformationToolBarForm.CloneChrom(_BaseData);
                Transformation.ApendChromatogram(result, _OperationData);
            }
            if (result != null)
            {
                
               
                // Captures the current axis ranges before the new curve is added, so a zoom the
                // user set on the previous result can be restored below.
                double minX = _ResultGraph.GraphPane.XAxis.Scale.Min;
                double maxX = _ResultGraph.GraphPane.XAxis.Scale.Max;

                double minY = _ResultGraph.GraphPane.YAxis.Scale.Min;
                double maxY = _ResultGraph.GraphPane.YAxis.Scale.Max;


                StockPointList list = new StockPointList();
                for (int j = 0; j < result.Data.Length; j++)
                {
                    list.Add(((long)result.Header.slirt * j) / 60000.0, (double)result.Data[j]);
                }
                LineItem item;
                item = _ResultGraph.GraphPane.AddCurve(GetResultChromatogramName(), list, Color.Black);

                if (_Skin != null)
                {
                    item.Line.Width = _Skin._ChromatogramWidth[0];
                    item.Line.IsSmooth = _Skin._ChromatogramCurve;
                    item.Line.IsAntiAlias = _Skin._AntiAliasChromatogram;
                    item.Line.Color = _Skin._ChromatogramColors[0];
                    item.Symbol.Type = ZedGraph.SymbolType.Default;
                }
                else
                {
                    item.Line.IsSmooth = true;
                    item.Line.IsAntiAlias = true;
                    item.Line.Width = 2;
                    item.Symbol.Type = ZedGraph.SymbolType.Default;
                }

                // On recomputation the old curve is removed and the captured ranges are reapplied,
                // which keeps the view steady while the spin boxes change.
                if (_ResultItem != null)
                {
                    if (_ResultGraph.GraphPane.CurveList.Contains(_ResultItem))
                        _ResultGraph.GraphPane.CurveList.Remove(_ResultItem);

                   

                    _ResultGraph.GraphPane.XAxis.Scale.Min = minX;
                    _ResultGraph.GraphPane.XAxis.Scale.Max = maxX;
                    _ResultGraph.GraphPane.YAxis.Scale.Min = minY;
                    _ResultGraph.GraphPane.YAxis.Scale.Max = maxY;
                    
                }
                else
                {
                    // The first result autoscales once and then pins the x maximum to the result's
                    // runtime, matching the input graph.
                    _ResultGraph.AxisChange();
                    _ResultGraph.GraphPane.XAxis.Scale.Max = result.Header.runtime;
                } 
                _ResulData = result;
                _ResultItem = item;
                _ResultGraph.Invalidate();

            }



        }

        /// <summary>
        /// Accepts with the result to be written back into the current channel. The caller reads
        /// SaveTyp and Result after the dialog returns.
        /// </summary>
        private void ApplyInCurrentButt_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            _SaveType = SaveType.CurrentChannel;
            this.Close();
        }

        /// <summary>
        /// Accepts with the result to be stored as a new channel.
        /// </summary>
        private void SaveInNewChannelButt_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            _SaveType = SaveType.NewChannel;
            this.Close();
        }
        #endregion
        #region Propertys
        public SaveType SaveTyp
        {
            get { return _SaveType; }
        }
        /// <summary>
        /// Null until DoOperation has produced at least one result.
        /// </summary>
        public Chromatogram Result
        {
            get { return _ResulData; }
        }
        #endregion
   
    }


    /// <summary>
    /// User control with a drop-down list whose six entries come from resources; it reports the
    /// chosen convolution point count as an int.
    /// </summary>
    public class TransformationConvolutionPoints : UserControl
    {
        private IContainer components;
        private ComboBox ConvolutionPointsNUD;
        private System.Windows.Forms.Label label1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TransformationConvolutionPoints));
            this.ConvolutionPointsNUD = new ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // ConvolutionPointsNUD
            // 
            this.ConvolutionPointsNUD.AccessibleDescription = null;
            this.ConvolutionPointsNUD.AccessibleName = null;
            resources.ApplyResources(this.ConvolutionPointsNUD, "ConvolutionPointsNUD");
            this.ConvolutionPointsNUD.BackgroundImage = null;
            this.ConvolutionPointsNUD.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ConvolutionPointsNUD.Font = null;
            this.ConvolutionPointsNUD.FormattingEnabled = true;
            this.ConvolutionPointsNUD.Items.AddRange(new object[] {
                resources.GetString("ConvolutionPointsNUD.Items"),
                resources.GetString("ConvolutionPointsNUD.Items1"),
                resources.GetString("ConvolutionPointsNUD.Items2"),
                resources.GetString("ConvolutionPointsNUD.Items3"),
                resources.GetString("ConvolutionPointsNUD.Items4"),
                resources.GetString("ConvolutionPointsNUD.Items5")});
            this.ConvolutionPointsNUD.Name = "ConvolutionPointsNUD";
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Font = null;
            this.label1.Name = "label1";
            // 
            // TransformationConvolutionPoints
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            this.AutoScaleMode = AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ConvolutionPointsNUD);
            this.Font = null;
            this.Name = "TransformationConvolutionPoints";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public TransformationConvolutionPoints()
        {
            InitializeComponent();
            // Selects the entry whose text is "5". If no resource entry matches, the selection
            // stays empty.
            ConvolutionPointsNUD.SelectedItem = "5";
        }
        /// <summary>
        /// Parses the selected entry's text. With nothing selected, the string is null and
        /// int.Parse throws.
        /// </summary>
        public int ConvolutionPoints
        {
            get { return int.Parse(ConvolutionPointsNUD.SelectedItem as string); }
        }
    }
}
