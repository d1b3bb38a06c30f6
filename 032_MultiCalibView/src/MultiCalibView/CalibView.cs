/*
 * Abstract Windows Forms base control for calibration plots. It holds the plot margins, the peak
 * result list, the Y scale bounds and the shared pens, brushes and font, and it draws the Y axis
 * with tick captions. Subclasses load data through SetResultData and SetPeakIndex and compute
 * scale values in CalculateViewData. SizeView must set ViewData from the control size, and
 * fScaleYMin and fScaleYMax must be set, before DrawYAxe or GetYOnYScale give useful positions.
 * Subclasses report selection changes to subscribers through FireSelectionChanged.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using SolbeVo.Calibration;

namespace MultiCalibView
{
    public abstract class CalibView : UserControl
    {
        public delegate void SelectionChanged(int nIndex, float Amount, float AreaHeigt);

        /// <summary>
        /// Backing delegate for the explicit event accessors; it stays null until a handler is
        /// added.
        /// </summary>
        private SelectionChanged selectionChangedHandler;
        /// <summary>
        /// Fired when selection changed
        /// </summary>
        public event SelectionChanged OnSelectionChanged
        {
            add { selectionChangedHandler += value; }
            remove { selectionChangedHandler -= value; }
        }

        // ---------------- Members

        protected int nSpaceX = 75; // left
        /// <summary>
        /// Pixel margins around the data area, which SizeView turns into ViewData.
        /// </summary>
        protected int nSpaceX2 = 10; // right
        protected int nSpaceY = 10; // top 
        protected int nSpaceY2 = 50; // bottom

        protected int nPeak = 0;

        protected List<MultiCalibPeakResult> Results;

        protected Rectangle ViewData;

        protected float fScaleYMin;
        protected float fScaleYMax;

        protected string UnitsX = "Amount";
        protected string UnitsY = "Area";

        /// <summary>
        /// Number of Y tick intervals; nDashCountSize is the tick length in pixels, drawn to the
        /// left of the data area.
        /// </summary>
        protected int nDashCountY = 6;
        protected int nDashCountSize = 5;

        protected Pen AxePen;
        protected Brush AxeCaptionBrush;
        protected Brush DataBackground;
        protected Font AxeCaptionFont;

        public CalibView()
        {
            // Painting goes to an off-screen buffer first, which reduces flicker when the plot
            // redraws.
            DoubleBuffered = true;

            AxePen = new Pen(Color.Black);
            AxeCaptionFont = new Font("Arial", 8);
            AxeCaptionBrush = new SolidBrush(Color.Black);
            DataBackground = new SolidBrush(Color.FromArgb(248, 248, 248));
        }

        // ---------------- Properties

        public string XCaption
        {
            get { return UnitsX; }
            set { UnitsX = value; }
        }

        public string YCaption
        {
            get { return UnitsY; }
            set { UnitsY = value; }
        }

        // ---------------- Methods

        /// <summary>
        /// Sets result data
        /// </summary>
        /// <param name="data">Results</param>
        public abstract void SetResultData(List<MultiCalibPeakResult> data);

        /// <summary>
        /// Sets peak index to view
        /// </summary>
        /// <param name="nIndex">Index</param>
        public abstract void SetPeakIndex(int nIndex);

        /// <summary>
        /// Calculates the view data after loading the result data
        /// </summary>
        public abstract void CalculateViewData();

        protected void DrawYAxe(Graphics g)
        {
            // y axe
            SizeF s; int y = ViewData.Bottom;
            // Integer division truncates the tick spacing. A height of 305 with 6 ticks gives 50,
            // so the top tick sits 5 pixels below ViewData.Top.
            int norm = (ViewData.Bottom - ViewData.Top) / nDashCountY;
            float captionvalue;
            string captionstr;
            int space_AxisAndValue = 5;

            for (int i = 0; i < nDashCountY; i++)
            {
                // draw dash
                g.DrawLine(AxePen, ViewData.Left, y, ViewData.Left - nDashCountSize, y);

                //draw caption
                captionvalue = GetCaptionValueForY(i);

                // AverageCalibView captions use default number formatting, while other views show
                // three decimals.
                if (this is AverageCalibView)
                    captionstr = captionvalue.ToString();
                else
                    captionstr = captionvalue.ToString("N3");

                s = g.MeasureString(captionstr, AxeCaptionFont);
                // The caption is right-aligned with a 5 pixel gap before the tick and centred
                // vertically on it.
                g.DrawString(captionstr,
                    AxeCaptionFont,
                    AxeCaptionBrush,
                    ViewData.Left - s.Width - space_AxisAndValue,
                    y - (s.Height / 2));

                y -= norm;
            }

            //draw y caption
            s = g.MeasureString(UnitsY, AxeCaptionFont);
            // After the loop, y is one spacing above the last tick (Bottom minus nDashCountY times
            // norm), so the unit caption sits at the top of the scale.
            g.DrawString(UnitsY, AxeCaptionFont, AxeCaptionBrush, ViewData.Left - s.Width - space_AxisAndValue, y);
        }

        /// <summary>
        /// Gets the point on Y axe depending on the Y value
        /// </summary>
        /// <param name="YScale">Y value</param>
        /// <returns>Y axe</returns>
        public int GetYOnYScale(float YScale)
        {
            try
            {
                // Uses the same truncated height as DrawYAxe so that mapped values line up with
                // the tick marks. Example: Top 10, Bottom 310, scale 0 to 60, YScale 30 gives
                // normYSize 300, res 150, and a result of 160.
                int normYSize = ((ViewData.Bottom - ViewData.Top) / nDashCountY) * nDashCountY;
                float res = YScale * normYSize;
                res /= (fScaleYMax - fScaleYMin);
                res -= fScaleYMin * normYSize / (fScaleYMax - fScaleYMin);
                return ViewData.Bottom - (int)res;
            }
            catch (Exception)
            {
                // no data
                return 0;
            }
        }

        protected float GetCaptionValueForY(int nDash)
        {
            // Linear tick value, where dash 0 equals fScaleYMin. With a scale of 0 to 60 and 6
            // dashes, dash 2 gives 20; the loop in DrawYAxe stops before fScaleYMax.
            return nDash * (fScaleYMax - fScaleYMin) / nDashCountY + fScaleYMin;
        }

        /// <summary>
        /// Recalculates the data area of the view
        /// </summary>
        protected void SizeView()
        {
            // The trailing -1 keeps the right and bottom edges of the data rectangle inside the
            // control.
            ViewData = new Rectangle(nSpaceX, nSpaceY,
                this.Size.Width - nSpaceX - nSpaceX2 - 1, this.Size.Height - nSpaceY - nSpaceY2 - 1);
        }

        /// <summary>
        /// Fires the SelectionChanged event.
        /// </summary>
        protected void FireSelectionChanged(int nIndex, float Amount, float AreaHeigt)
        {
            // Skips the call when nobody has subscribed.
            if (selectionChangedHandler != null)
            {
                selectionChangedHandler(nIndex, Amount, AreaHeigt);
            }
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "CalibView";
            this.ResumeLayout(false);
        }
    }
}
