using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SolbeVo.Calibration;

namespace MultiCalibView
{
    /// <summary>
    /// The multi-level calibration plot: the points of one peak (area or height against amount,
    /// points left out of the fit greyed) and the fitted curve Amount = K0 + K1 x + K2 x x.
    /// With InverseAxes the amount runs along X.
    /// </summary>
    public class MultiCalibView : CalibView
    {
        private const int nPointSize = 7;
        private const int nDashCountX = 5;

        private float fScaleXMin;
        private float fScaleXMax;
        private bool bInverseAxes;
        private int nSelectedPoint = -1;
        private Point[] PointPositions;

        private readonly Pen CurvePen = new Pen(Color.Blue, 1.5f);
        private readonly Brush PointBrush = new SolidBrush(Color.Red);
        private readonly Brush DisabledPointBrush = new SolidBrush(Color.Gray);
        private readonly Brush SelectedPointBrush = new SolidBrush(Color.Gold);

        public MultiCalibView()
        {
            Size = new Size(352, 320);
            SizeView();
        }

        /// <summary>
        /// Puts the amount on the X axis and the area or height on the Y axis.
        /// </summary>
        public bool InverseAxes
        {
            get { return bInverseAxes; }
            set
            {
                bInverseAxes = value;
                CalculateViewData();
                Invalidate();
            }
        }

        public override void SetResultData(List<MultiCalibPeakResult> data)
        {
            Results = data;
            CalculateViewData();
        }

        public override void SetPeakIndex(int nIndex)
        {
            nPeak = nIndex;
            CalculateViewData();
            Invalidate();
        }

        /// <summary>
        /// Sets both scales from 0 to 5 % above the largest point or curve value of the peak.
        /// </summary>
        public override void CalculateViewData()
        {
            fScaleXMin = fScaleYMin = 0f;
            fScaleXMax = fScaleYMax = 1f;
            if (Results == null || nPeak >= Results.Count || Results[nPeak].Amount == null)
                return;
            MultiCalibPeakResult r = Results[nPeak];
            float fMaxArea = 0f, fMaxAmount = 0f;
            for (int i = 0; i < r.Amount.Length; i++)
            {
                fMaxArea = Math.Max(fMaxArea, r.AreaHight[i]);
                fMaxAmount = Math.Max(fMaxAmount, Math.Max(r.Amount[i], CurveAmount(r, r.AreaHight[i])));
            }
            float fX = (bInverseAxes ? fMaxAmount : fMaxArea) * 1.05f;
            float fY = (bInverseAxes ? fMaxArea : fMaxAmount) * 1.05f;
            if (fX > 0f)
                fScaleXMax = fX;
            if (fY > 0f)
                fScaleYMax = fY;
        }

        private static float CurveAmount(MultiCalibPeakResult r, float x)
        {
            return r.K0 + r.K1 * x + r.K2 * x * x;
        }

        private int GetXOnXScale(float XScale)
        {
            return ViewData.Left + (int)((XScale - fScaleXMin) * ViewData.Width / (fScaleXMax - fScaleXMin));
        }

        private Point ToView(float fArea, float fAmount)
        {
            return bInverseAxes ? new Point(GetXOnXScale(fAmount), GetYOnYScale(fArea))
                                : new Point(GetXOnXScale(fArea), GetYOnYScale(fAmount));
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            SizeView();
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                base.OnPaint(e);
                Graphics g = e.Graphics;
                g.FillRectangle(DataBackground, ViewData);
                g.DrawRectangle(AxePen, ViewData);
                DrawYAxe(g);
                DrawXAxe(g);
                if (Results == null || nPeak >= Results.Count)
                    return;
                MultiCalibPeakResult r = Results[nPeak];
                // The curve is drawn over the area range of the plot, clipped to the data area.
                float fAreaMax = bInverseAxes ? fScaleYMax : fScaleXMax;
                List<Point> Curve = new List<Point>();
                for (int i = 0; i <= 100; i++)
                {
                    float x = fAreaMax * i / 100f;
                    Curve.Add(ToView(x, CurveAmount(r, x)));
                }
                g.SetClip(ViewData);
                g.DrawLines(CurvePen, Curve.ToArray());
                PointPositions = new Point[r.Amount.Length];
                for (int i = 0; i < r.Amount.Length; i++)
                {
                    Point p = ToView(r.AreaHight[i], r.Amount[i]);
                    PointPositions[i] = p;
                    Brush b = i == nSelectedPoint ? SelectedPointBrush : r.UsedFilesForCalc[i] ? PointBrush : DisabledPointBrush;
                    g.FillEllipse(b, p.X - nPointSize / 2, p.Y - nPointSize / 2, nPointSize, nPointSize);
                    g.DrawEllipse(AxePen, p.X - nPointSize / 2, p.Y - nPointSize / 2, nPointSize, nPointSize);
                }
                g.ResetClip();
            }
            catch (Exception)
            {
            }
        }

        private void DrawXAxe(Graphics g)
        {
            for (int i = 0; i <= nDashCountX; i++)
            {
                float fValue = fScaleXMin + i * (fScaleXMax - fScaleXMin) / nDashCountX;
                int x = GetXOnXScale(fValue);
                g.DrawLine(AxePen, x, ViewData.Bottom, x, ViewData.Bottom + nDashCountSize);
                string s = fValue.ToString("G4");
                SizeF size = g.MeasureString(s, AxeCaptionFont);
                g.DrawString(s, AxeCaptionFont, AxeCaptionBrush, x - size.Width / 2, ViewData.Bottom + nDashCountSize + 2);
            }
            SizeF c = g.MeasureString(UnitsX, AxeCaptionFont);
            g.DrawString(UnitsX, AxeCaptionFont, AxeCaptionBrush, ViewData.Left + (ViewData.Width - c.Width) / 2, ViewData.Bottom + nDashCountSize + 20);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            int nOld = nSelectedPoint;
            nSelectedPoint = -1;
            if (PointPositions != null)
                for (int i = 0; i < PointPositions.Length; i++)
                    if (Math.Abs(e.X - PointPositions[i].X) <= nPointSize && Math.Abs(e.Y - PointPositions[i].Y) <= nPointSize)
                    {
                        nSelectedPoint = i;
                        break;
                    }
            if (nOld != nSelectedPoint)
            {
                if (nSelectedPoint >= 0)
                    FireSelectionChanged(nSelectedPoint, Results[nPeak].Amount[nSelectedPoint], Results[nPeak].AreaHight[nSelectedPoint]);
                else
                    FireSelectionChanged(-1, 0, 0);
                Invalidate();
            }
        }
    }
}
