/*
 * Plots the diode-array spectrum at one retention time as a single curve and frames it in a
 * tab-shaped gradient panel whose tab names the peak and the time. The constructor styles the
 * graph, builds the curve from one scan row, pins the x range to the first and last diode, and
 * then prepares the title, font and brush that OnPaint uses. Resizing rebuilds the brush for the
 * new size and repaints. CanSave, Time and Notice pass the checkbox state, the retention time and
 * the user's note text to the host.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;

using ZedGraph;
using Label = System.Windows.Forms.Label;
using SolbeVo;
using SolbeVo.DADContainer;

namespace ChrReprocess2
{
    public class PeakSpectrum
        : UserControl
    {
        private IContainer components;
        #region Class Members
        ZedGraph.ZedGraphControl SpectrumView;

        private TextBox SpectrumNoticeEB;

        private CheckBox SaveCB;

        private Label SpectrumNoticeLBL;

        private Font _TitleFont;

        /// <summary>
        /// Its gradient rectangle is fixed to the control size at the moment it is built, which is
        /// why OnResize replaces it.
        /// </summary>
        private LinearGradientBrush _Background;

        private string _Title;

        private float _Time;
        #endregion

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PeakSpectrum));
            this.SpectrumView = new ZedGraph.ZedGraphControl();
            this.SpectrumNoticeEB = new System.Windows.Forms.TextBox();
            this.SaveCB = new System.Windows.Forms.CheckBox();
            this.SpectrumNoticeLBL = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // SpectrumView
            // 
            resources.ApplyResources(this.SpectrumView, "SpectrumView");
            this.SpectrumView.EnableCostumEvents = false;
            this.SpectrumView.Name = "SpectrumView";
            this.SpectrumView.ScrollGrace = 0;
            this.SpectrumView.ScrollMaxX = 0;
            this.SpectrumView.ScrollMaxY = 0;
            this.SpectrumView.ScrollMaxY2 = 0;
            this.SpectrumView.ScrollMinX = 0;
            this.SpectrumView.ScrollMinY = 0;
            this.SpectrumView.ScrollMinY2 = 0;
            this.SpectrumView.ZoomModifierKeys = System.Windows.Forms.Keys.Shift;
            // 
            // SpectrumNoticeEB
            // 
            resources.ApplyResources(this.SpectrumNoticeEB, "SpectrumNoticeEB");
            this.SpectrumNoticeEB.Name = "SpectrumNoticeEB";
            // 
            // SaveCB
            // 
            resources.ApplyResources(this.SaveCB, "SaveCB");
            this.SaveCB.BackColor = System.Drawing.Color.Transparent;
            this.SaveCB.Checked = true;
            this.SaveCB.CheckState = System.Windows.Forms.CheckState.Checked;
            this.SaveCB.Name = "SaveCB";
            this.SaveCB.UseVisualStyleBackColor = false;
            // 
            // SpectrumNoticeLBL
            // 
            resources.ApplyResources(this.SpectrumNoticeLBL, "SpectrumNoticeLBL");
            this.SpectrumNoticeLBL.BackColor = System.Drawing.Color.Transparent;
            this.SpectrumNoticeLBL.Name = "SpectrumNoticeLBL";
            // 
            // PeakSpectrum
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.SpectrumNoticeLBL);
            this.Controls.Add(this.SaveCB);
            this.Controls.Add(this.SpectrumNoticeEB);
            this.Controls.Add(this.SpectrumView);
            this.DoubleBuffered = true;
            this.Name = "PeakSpectrum";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaint);
            this.Resize += new System.EventHandler(this.OnResize);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        System.Resources.ResourceManager rm = new System.Resources.ResourceManager(@"ChrReprocess2.Strings.Strings", typeof(ChrReprocess2.FileViewControl).Assembly);
        /// <summary>
        /// InitializeComponent must run first so that SpectrumView exists; styling comes before the
        /// curve is added, and the x bounds are set after it, followed by AxisChange to rescale the
        /// rest.
        /// </summary>
        public PeakSpectrum(string PeakName, float fRetTime, DADFile DAD)
        {
            InitializeComponent();
            this.DoubleBuffered = true;

            SetViewPropertie(this.SpectrumView);

            SetupSpectrum(fRetTime, DAD, Color.Black);
            // Pins the x range to the values GetWaveFromDiode gives for diode 0 and for diode
            // m_nSpecNo - 1, so the axis spans the full detector rather than auto-scaling to the
            // data.
            this.SpectrumView.GraphPane.XAxis.Scale.Min = DADView.PlotObj.GetWaveFromDiode(DAD, 0);
            this.SpectrumView.GraphPane.XAxis.Scale.Max = DADView.PlotObj.GetWaveFromDiode(DAD, DAD.m_nSpecNo - 1);
            this.SpectrumView.AxisChange();

            _Time = fRetTime;
            // Example: PeakName "A" and fRetTime 2.5 give " A (2.500min)"; the leading space
            // separates it from "Peak:" in the notice box, giving "Peak: A (2.500min)".
            _Title = " " + PeakName + " (" + fRetTime.ToString("N3") + "min)";
            this.SpectrumNoticeEB.Text = "Peak:" + this._Title;
            this._TitleFont = new Font("Arial", 10.0F, FontStyle.Bold);
            CreateBackground();
        }
        private void CreateBackground()
        {
            _Background = new LinearGradientBrush(new Rectangle(0, 0, this.Width, this.Height), Color.FromArgb(155, 204, 246), Color.FromArgb(158, 196, 244), 45.0f);
        }
        private void SetupSpectrum(float Time, DADFile DADData, Color c)
        {
            // Minutes times 60000 gives milliseconds; dividing by m_nSlirt and truncating gives
            // the row of m_DADData. For example, 1.5 min with m_nSlirt 400 gives 90000 / 400 = row
            // 225.
            int iStartScan = (int)(Time * 60000 / DADData.m_nSlirt);
            int StartWavelength = 0;
            // Every column of dimension 1 of the chosen row is plotted, one point per diode.
            int EndWavelength = DADData.m_DADData.GetLength(1);

            #region Build Points
            StockPointList m_StockPointList = new StockPointList();

            for (int i = StartWavelength; i < EndWavelength; i++)
            {
                m_StockPointList.Add(new PointPair(DADView.PlotObj.GetWaveFromDiode(DADData, i), DADData.m_DADData[iStartScan, i]));
            }
            #endregion
            #region Add curve

            // The legend reads the localized prefix, the time with three decimals and " min";
            // smoothing and anti-aliasing only change how the line is drawn, not the points.
            LineItem tmpCurve = SpectrumView.GraphPane.AddCurve(rm.GetString("SpectrumLegend")+Time.ToString("N3")+" min", m_StockPointList, c, SymbolType.Default);
            tmpCurve.Line.IsAntiAlias = true;
            tmpCurve.Line.IsSmooth = true;
            #endregion
        }
        /// <summary>
        /// Makes every pane and graph background transparent so that the gradient drawn by OnPaint
        /// shows through, and turns off font and pen scaling so that resizing leaves text and line
        /// sizes unchanged.
        /// </summary>
        private void SetViewPropertie(ZedGraph.ZedGraphControl graph)
        {
            graph.BackColor = Color.Transparent;
            graph.MasterPane.Fill.IsVisible = false;
            graph.MasterPane.Border.IsVisible = false;

            graph.GraphPane.Fill.IsVisible = false;
            graph.GraphPane.Border.IsVisible = false;

            #region Title
            graph.GraphPane.Title.IsVisible = false;
            #endregion
            #region Options
            graph.GraphPane.IsPenWidthScaled = false;
            graph.GraphPane.IsFontsScaled = false;
            #endregion
            #region XAxis
            //XAxis Orientations:
            graph.GraphPane.XAxis.MajorTic.IsOpposite = false;
            graph.GraphPane.XAxis.MajorTic.IsInside = false;
            graph.GraphPane.XAxis.MinorTic.IsOpposite = false;
            graph.GraphPane.XAxis.MinorTic.IsInside = false;

            //X Grid Lines:
            graph.GraphPane.XAxis.MajorGrid.IsZeroLine = false;

            //XAxis Scale (Labels):
            graph.GraphPane.XAxis.Scale.FontSpec.Size = 10;
            graph.GraphPane.XAxis.Scale.FontSpec.Family = "Verdana";

            //XAxis Label:
            graph.GraphPane.XAxis.Title.FontSpec.Size = 12;
            #endregion
            #region YAxis

            //YAxis Orientations:
            graph.GraphPane.YAxis.MajorTic.IsOpposite = false;
            graph.GraphPane.YAxis.MajorTic.IsInside = false;
            graph.GraphPane.YAxis.MinorTic.IsOpposite = false;
            graph.GraphPane.YAxis.MinorTic.IsInside = false;

            //Y Grid Lines:
            graph.GraphPane.YAxis.MajorGrid.IsZeroLine = false;
            graph.GraphPane.YAxis.Title.Text = rm.GetString("ChromatogramViewYAxisCaption");

            //YAxis Scale (Labels):
            graph.GraphPane.YAxis.Scale.FontSpec.Size = 10;
            graph.GraphPane.YAxis.Scale.FontSpec.Family = "Verdana";

            //YAxis Label:
            graph.GraphPane.YAxis.Title.FontSpec.Size = 12;
            #endregion
            #region Chart
            graph.GraphPane.Chart.Border.IsVisible = true;
            #endregion
            #region Legend
            graph.GraphPane.Legend.Position = LegendPos.InsideTopRight;
            graph.GraphPane.Legend.Border.IsVisible = false;
            graph.GraphPane.Legend.Fill.IsVisible = false;
            graph.GraphPane.Legend.IsHStack = false;
            graph.GraphPane.Legend.FontSpec.Family = "Verdana";
            graph.GraphPane.Legend.FontSpec.Size = 10;
            #endregion
        }
        /// <summary>
        /// Draws a tab outline. The path runs from the title's top-left corner across the title
        /// width, down to the title's base, out to the right edge, down to the bottom, across to
        /// the left edge, back up to the title's base and in to the tab's foot. Any exception while
        /// drawing is swallowed, leaving that paint incomplete.
        /// </summary>
        private void OnPaint(object sender, PaintEventArgs e)
        {
            try
            {
                Graphics gx = e.Graphics;
                GraphicsPath GP = new GraphicsPath();

                gx.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

                SizeF tS = gx.MeasureString(_Title, this._TitleFont);
                // The title is centred on a quarter of the width, and Width / 4 is integer
                // division. For example, width 402 and text width 80 give 100 - 40 = 60, so the
                // tab spans x = 60 to 140, 6 pixels from the top.
                PointF P = new PointF(this.Width / 4 - tS.Width / 2, 6);

                GP.AddPolygon(new PointF[]
					{   
						P,
                        new PointF(P.X + tS.Width,P.Y),
						new PointF(P.X + tS.Width,P.Y + tS.Height),
						new PointF(this.Width -1,P.Y + tS.Height),
						new PointF(this.Width -1,this.Height - 1),
						new PointF(0,this.Height - 1),
						new PointF(0,P.Y + tS.Height),
						new PointF(P.X,P.Y + tS.Height)
					}
                    );

                gx.FillPath(this._Background, GP);
                gx.DrawPath(Pens.Black, GP);
                gx.DrawString(this._Title, this._TitleFont, Brushes.Black, P);

                GP.Dispose();
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// The brush's rectangle does not follow the control size, so a new one is built before the
        /// repaint is requested.
        /// </summary>
        private void OnResize(object sender, EventArgs e)
        {
            CreateBackground();
            this.Invalidate();
        }
        /// <summary>
        /// The designer sets the checkbox to checked, so a new spectrum reports true until the user
        /// clears it.
        /// </summary>
        public bool CanSave
        {
            get { return this.SaveCB.Checked; }
            set { this.SaveCB.Checked = value; }
        }
        public float Time
        {
            get { return this._Time; }
        }
        /// <summary>
        /// Starts as "Peak:" plus the title and returns whatever the user has typed into the box.
        /// </summary>
        public string Notice
        {
            get { return SpectrumNoticeEB.Text; }
        }
    }
}
