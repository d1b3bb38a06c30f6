using System;
using System.Drawing;

namespace ZedGraph {
    /// <summary>
    /// Shades every second label of a text X axis with SeperatorFill, so that the bar groups of
    /// neighbouring labels stand apart. Added to the curve list after the bars, it is drawn behind
    /// them. It has no points and no legend entry.
    /// </summary>
    public class SeperationCurve : LineItem {
        private Brush _SeperatorFill;

        public SeperationCurve()
            : base((string)null) {
            Label.IsVisible = false;
            _SeperatorFill = new SolidBrush(Color.FromArgb(235, 235, 235));
        }

        public Brush SeperatorFill {
            get { return _SeperatorFill; }
            set { _SeperatorFill = value; }
        }

        public override void Draw(Graphics g, GraphPane pane, int pos, float scaleFactor) {
            Scale scale = GetXAxis(pane).Scale;
            if (!scale.IsText || scale.TextLabels == null || _SeperatorFill == null)
                return;
            RectangleF chart = pane.Chart.Rect;
            // A text axis puts label i (from 1) at the value i, so its band runs from i-0.5 to i+0.5.
            for (int i = 2; i <= scale.TextLabels.Length; i += 2) {
                float left = Math.Max(chart.Left, scale.Transform(i - 0.5));
                float right = Math.Min(chart.Right, scale.Transform(i + 0.5));
                if (right > left)
                    g.FillRectangle(_SeperatorFill, left, chart.Top, right - left, chart.Height);
            }
        }

        public override void DrawLegendKey(Graphics g, GraphPane pane, RectangleF rect, float scaleFactor) {
        }

        public override bool GetCoords(GraphPane pane, int i, out string coords) {
            coords = string.Empty;
            return false;
        }
    }
}
