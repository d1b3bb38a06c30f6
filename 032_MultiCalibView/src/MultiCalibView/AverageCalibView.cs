/*
 * Draws one peak's calibration results as a bar chart: each AreaHight value of Results[nPeak]
 * becomes a bar numbered from 1, greyed when its UsedFilesForCalc entry is false, with horizontal
 * lines at C0, C0±C1 and C0±C2. OnPaint recomputes the bar width and calls DrawBar, which records
 * each bar's rectangle in Bars. OnMouseMove hit-tests those rectangles to pick the selected bar
 * and raise a selection change. The Y range comes from AutoScale, which SetResultData,
 * SetPeakIndex and ZoomOut call, while ZoomIn narrows it around the C lines.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using SolbeVo.Calibration;

namespace MultiCalibView
{
    public class AverageCalibView : CalibView
    {
        /// <summary>
        /// Only a start value; OnPaint recomputes it from the view width on every paint.
        /// </summary>
        private int nBarWidth;
        /// <summary>
        /// Used both as the gap after the left edge of ViewData and as the gap between neighbouring
        /// bars.
        /// </summary>
        private int nSpaceBetweenYAxeAndBar;

        private Brush BarBrush;
        private Brush SelectedBarBrush;
        private Brush DisabledBarBrush;
        private Brush DisabledSelectedBarBrush;
        /// <summary>
        /// Screen rectangles of the bars from the last paint, kept so OnMouseMove can hit-test
        /// them; null until SetResultData allocates it.
        /// </summary>
        private Rectangle[] Bars;

        /// <summary>
        /// Index of the bar under the mouse, or -1 when none; it picks the red or light-grey brush
        /// in DrawBar.
        /// </summary>
        private int nSelectedBarIndex;

        private Pen C0Pen;
        private Pen C1Pen;
        private Pen C2Pen;

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The brushes are vertical gradients (90 degrees) from their colour to white across
        /// ViewData; OnSizeChanged rebuilds them when the view is resized.
        /// </summary>
        public AverageCalibView(Color C0Color, Color C1Color, Color C2Color)
        {
            InitializeComponent();

            nBarWidth = 8;
            nSpaceBetweenYAxeAndBar = 5;
            nSelectedBarIndex = -1;
            this.nPeak = 0;

            // Gradient Brush for the bar color
            BarBrush = new System.Drawing.Drawing2D.LinearGradientBrush(ViewData, Color.Gold, Color.White, 90.0f);
            SelectedBarBrush = new System.Drawing.Drawing2D.LinearGradientBrush(ViewData, Color.Red, Color.White, 90.0f);
            DisabledBarBrush = new System.Drawing.Drawing2D.LinearGradientBrush(ViewData, Color.Gray, Color.White, 90.0f);
            DisabledSelectedBarBrush = new System.Drawing.Drawing2D.LinearGradientBrush(ViewData, Color.LightGray, Color.White, 90.0f);


            C0Pen = new Pen(C0Color);
            C1Pen = new Pen(C1Color);
            C2Pen = new Pen(C2Color);

        }

        public override void SetResultData(List<MultiCalibPeakResult> data)
        {
            this.Results = data;
            // A zero minimum means the view is not zoomed in, so new data is rescaled; after
            // ZoomIn a nonzero minimum keeps the zoomed range.
            if (fScaleYMin == 0)
            {
                AutoScale();
            }

            // Bars gets one slot per FileName entry of the peak selected at this moment.
            if (nPeak < data.Count)
            {
                this.Bars = new Rectangle[data[this.nPeak].FileName.Length];
            }
        }

        /// <summary>
        /// This method tells the CalibView, wich peak to draw. 
        /// </summary>
        /// <param name="nIndex"></param>
        public override void SetPeakIndex(int nIndex)
        {
            // Rescaling happens only when the peak really changes, but the view is repainted in
            // either case.
            if (this.nPeak != nIndex)
            {
                this.nPeak = nIndex;
                AutoScale();
            }

            Invalidate();
        }

        public override void CalculateViewData()
        {

        }

        /// <summary>
        /// Any exception while painting is caught and ignored, so the rest of that frame is not
        /// drawn.
        /// </summary>
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            try
            {
                base.OnPaint(e);
                Graphics g = e.Graphics;

                g.FillRectangle(DataBackground, ViewData);
                g.DrawRectangle(AxePen, ViewData);

                // The width leaves one gap before each bar plus one after the last: with
                // ViewData.Width 300 and 4 bars, (300 - 5 * 5) / 4 = 68 after integer division.
                nBarWidth = ( ViewData.Width - (Results[nPeak].AreaHight.Length + 1) * nSpaceBetweenYAxeAndBar ) / Results[nPeak].AreaHight.Length;

                DrawYAxe(g);

                for (int i=0; i < Results[nPeak].AreaHight.Length; i++)
                {
                    DrawBar(g, i, Results[nPeak].AreaHight[i], !Results[nPeak].UsedFilesForCalc[i]);
                }

                DrawStatistics(g);

            }
            catch (Exception)
            {
            }
        }

        private void DrawBar(Graphics g, int nBar, float fHeight, bool bDisbaled)
        {
            string sNr = (nBar + 1).ToString();

            // Each bar takes its width plus one gap: with Left 40 and width 68, bar 0 is centred
            // at 40 + 34 + 5 = 79 and starts 5 pixels inside the frame.
            int nCenterX = nBar * (nBarWidth + nSpaceBetweenYAxeAndBar) + this.ViewData.Left + nBarWidth / 2 + nSpaceBetweenYAxeAndBar;

            // Building the bar
            Rectangle BarRect = new Rectangle(nCenterX - this.nBarWidth / 2, GetYOnYScale(fHeight), this.nBarWidth, ViewData.Bottom - GetYOnYScale(fHeight));
            // The rectangle is stored only after SetResultData has created Bars, so hover
            // selection works only from then on.
            if (this.Bars != null)
            {
                this.Bars[nBar] = BarRect;
            }

            // Two flags choose among four brushes: disabled bars are grey or light grey, used bars
            // gold or red, the second colour marking the bar under the mouse.
            if (bDisbaled)
            {
                if (nBar == this.nSelectedBarIndex)
                {
                    g.FillRectangle(DisabledSelectedBarBrush, BarRect);
                }
                else
                {
                    g.FillRectangle(DisabledBarBrush, BarRect);
                }
            }
            else
            {
                if (nBar == this.nSelectedBarIndex)
                {
                    g.FillRectangle(SelectedBarBrush, BarRect);
                }
                else
                {
                    g.FillRectangle(BarBrush, BarRect);
                }
            }
            g.DrawRectangle(AxePen, BarRect);

            // A tick of length nDashCountSize below the frame, with the 1-based bar number centred
            // 5 pixels beneath it.
            g.DrawLine(AxePen, nCenterX, ViewData.Bottom, nCenterX, ViewData.Bottom + nDashCountSize);
            System.Drawing.SizeF CaptionSize = g.MeasureString(sNr, AxeCaptionFont);
            g.DrawString(sNr, AxeCaptionFont, AxeCaptionBrush, nCenterX - CaptionSize.Width / 2, ViewData.Bottom + nDashCountSize + 5.0f);

        }

        private void DrawStatistics(Graphics g)
        {
            if (Results != null)
            {
                // C0 gets its own pen; the C1 and C2 lines are drawn symmetrically above and below
                // C0 across the full width of ViewData.
                this.DrawDash(g, this.GetYOnYScale(Results[nPeak].C0), C0Pen);
                this.DrawDash(g, this.GetYOnYScale(Results[nPeak].C0 - Results[nPeak].C1), C1Pen);
                this.DrawDash(g, this.GetYOnYScale(Results[nPeak].C0 + Results[nPeak].C1), C1Pen);
                this.DrawDash(g, this.GetYOnYScale(Results[nPeak].C0 - Results[nPeak].C2), C2Pen);
                this.DrawDash(g, this.GetYOnYScale(Results[nPeak].C0 + Results[nPeak].C2), C2Pen);
            }

        }

        private void DrawDash(Graphics g, int y, Pen p)
        {
            g.DrawLine(p, ViewData.Left, y, ViewData.Right, y);
        }

        protected override void OnSizeChanged(System.EventArgs e)
        {
            base.OnSizeChanged(e);

            SizeView();

            // Gradient Brush for the bar color
            BarBrush = new System.Drawing.Drawing2D.LinearGradientBrush(ViewData, Color.Gold, Color.White, 90.0f);
            SelectedBarBrush = new System.Drawing.Drawing2D.LinearGradientBrush(ViewData, Color.Red, Color.White, 90.0f);
            DisabledBarBrush = new System.Drawing.Drawing2D.LinearGradientBrush(ViewData, Color.Gray, Color.White, 90.0f);
            DisabledSelectedBarBrush = new System.Drawing.Drawing2D.LinearGradientBrush(ViewData, Color.LightGray, Color.White, 90.0f);


            Invalidate();
        }

        /// <summary>
        /// Resets the minimum to 0 and derives a maximum from the largest bar plus the larger of C1
        /// and C2, so the C lines above the tallest bar stay in view.
        /// </summary>
        public void AutoScale()
        {
            fScaleYMin = 0.0f;
            fScaleYMax = 0.0f;

            float fScaleFactor = 5.0f;

            if (Results != null && nPeak < Results.Count)
            {
                for (int i = 0; i < Results[nPeak].Amount.Length; i++)
                {
                    fScaleYMax = Math.Max(Results[nPeak].AreaHight[i], fScaleYMax);
                }
                fScaleYMax += Math.Max(Results[nPeak].C1, Results[nPeak].C2);

                if (fScaleYMax < 25.0f)
                {
                    // Below 25 the margin is 1% and dash steps round to whole numbers; otherwise
                    // 5% and multiples of 5.
                    fScaleFactor = 1.0f;
                }

                // reserve to fit an even value for the max y scale with dash count y
                fScaleYMax += fScaleYMax / 100.0f * fScaleFactor;

                // Unless the maximum already divides evenly into nDashCountY steps, the step is
                // rounded up to a multiple of fScaleFactor: with a bar of 100, C2 = 6 and
                // nDashCountY = 5, 106 becomes 111.3, the step 23 rounds to 25, and the maximum
                // becomes 125.
                if ((int)(fScaleYMax / (float)nDashCountY) * (float)nDashCountY != fScaleYMax)
                {
                    float fTmp = (int)(fScaleYMax / (float)nDashCountY) + 1.0f;
                    if ((float)((int)(fTmp / fScaleFactor) * fScaleFactor) != fTmp)
                    {
                        fTmp = (int)(fTmp / fScaleFactor + 1.0f) * fScaleFactor;

                    }
                    fScaleYMax = fTmp * (float)nDashCountY;
                }

            }
        }

        /// <summary>
        /// Narrows the Y range to the band between the outermost C lines, padded by 2% of the
        /// current range: C0 = 50, C1 = 2, C2 = 4 on a 0 to 125 scale gives 43.5 to 56.5.
        /// </summary>
        public void ZoomIn()
        {

            // calculates Min and Max
            float nMin = Math.Min(((Results[nPeak].C0 - Results[nPeak].C2)), ((Results[nPeak].C0 - Results[nPeak].C1)));
            float nMax = Math.Max(((Results[nPeak].C0 + Results[nPeak].C2)), ((Results[nPeak].C0 + Results[nPeak].C1)));

            float fRange = (float)(this.fScaleYMax - this.fScaleYMin) / 50.0f;
            nMin = nMin - fRange;
            nMax = nMax + fRange;

            this.fScaleYMax = nMax;
            this.fScaleYMin = nMin; 

            Invalidate();

        }

        public void ZoomOut()
        {
            // AutoScale sets the minimum back to 0, so SetResultData rescales again on new data.
            AutoScale();
            this.Invalidate();
        }

        protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
        {
            int nOldValue = this.nSelectedBarIndex;
            base.OnMouseMove(e);

            // Cleared first so that moving off every bar reports -1.
            nSelectedBarIndex = -1;

            if (Bars != null)
            {
                for (int i = 0; i < Bars.Length; i++)
                {
                    Rectangle r = Bars[i];
                    // Strict comparisons leave a bar's border pixels outside the hit area.
                    if (e.X > Bars[i].Left && e.Y > Bars[i].Top && e.X < Bars[i].Right && e.Y < Bars[i].Bottom)
                    {
                        this.nSelectedBarIndex = i;
                        break;
                    }
                }
            }

            // The event fires and the view repaints only when the hovered bar changes, not on
            // every mouse move.
            if (nOldValue != this.nSelectedBarIndex)
            {
                this.FireSelectionChanged(this.nSelectedBarIndex, 0, 0);

                Invalidate();
            }

        }
    
		#region Dispose
        /// <summary> 
        /// The designer's cleanup callback
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // The designer container is disposed only on an explicit Dispose call, not during
            // finalization.
            if( disposing )
            {
                if (components != null) components.Dispose();
            }
            base.Dispose( disposing );
        }
		#endregion

		#region Component-Designer Generated Code
        /// <summary> 
        /// Required for Windows Forms Designer support - do not use the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // AverageCalibView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "AverageCalibView";
            this.Size = new System.Drawing.Size(352, 320);
            this.ResumeLayout(false);

        }
		#endregion
	}
}
