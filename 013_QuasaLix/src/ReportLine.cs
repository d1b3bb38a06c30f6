/*
 * Draws a straight report line with a configurable pen, either across the vertical middle of its
 * bounds or down the horizontal middle. Printing and on-screen drawing both go through DrawLine:
 * Print temporarily moves the item to the corrected print location, and MoreDrawings scales the
 * bounds and the pen width. The pen is not written to XML directly; it round-trips through a
 * PenSerializer together with the gradient rotation angle.
 */
using System;
using System.Drawing;
using System.Xml.Serialization;

namespace QuasaLix
{
    // Report line
    public class ReportLine : SelectableReport
    {
        // Line-Object
        public enum LineOrientation { Horizontal = 0, Vertical };
        private Pen _LinePen;
        private LineOrientation _LineOrientation;
        /// <summary>
        /// Angle handed to the gradient brush helper on every draw; kept apart from the pen so that
        /// it survives the XML round trip.
        /// </summary>
        private float _PenGradientBrushRotation;
        public ReportLine()
            : base()
        {
            _LinePen = new Pen(Color.Black);
            _LinePen.Width = 0.1F;
            _PenGradientBrushRotation = 0;
            _LineOrientation = LineOrientation.Horizontal;
            // Default 150 by 10 box. A horizontal line sits at half its height, so with the top at
            // 0 it runs at y 5 from Left to Left plus 150.
            Size = new System.Drawing.SizeF(150, 10);
        }
        // Print
        public override object Print(Graphics g, PointF CorrectedPrintLocation, object ContinuePrintData, float fPrintEnd)
        {
            PointF PointOffset = base.Location;
            // Bounds follows Location, so swapping in the print position makes DrawLine use print
            // coordinates. The original location is put back afterwards so the layout is left
            // unchanged.
            base.Location = CorrectedPrintLocation;
            DrawLine(g, _LinePen, this.Bounds);
            base.Location = PointOffset;
            return null;
        }
        // Draw
        public override void MoreDrawings(Graphics g, float fScaling, float fPaperScreenScaling)
        {
            RectangleF ScaledBounds = ScaleRect(Bounds, fScaling);
            if (_LinePen != null)
            {
                // The shared pen is widened for this draw and narrowed back afterwards, so the
                // stored width stays in unscaled units: 0.1 at scaling 4 draws at 0.4 and returns
                // to 0.1.
                _LinePen.Width *= fScaling;
                DrawLine(g, _LinePen, ScaledBounds);
                _LinePen.Width /= fScaling;
            }
        }
        // Line draw
        private void DrawLine(Graphics g, Pen p, RectangleF r)
        {
            // A gradient brush is rebuilt for the target rectangle and the stored rotation before
            // each draw, and it replaces the pen's current brush.
            if (p != null && p.Brush != null)
                if (p.Brush is System.Drawing.Drawing2D.LinearGradientBrush)
                    p.Brush = RoundedRectangleReport.ScaleLinarGradientBrushRotated((System.Drawing.Drawing2D.LinearGradientBrush)p.Brush, r, _PenGradientBrushRotation);
            if (p != null)
            {
                if (_LineOrientation == LineOrientation.Horizontal)
                {
                    g.DrawLine(p, r.Left, r.Top + r.Height / 2, r.Right, r.Top + r.Height / 2);
                }
                else if (_LineOrientation == LineOrientation.Vertical)
                {
                    g.DrawLine(p, r.Left + r.Width / 2, r.Top, r.Left + r.Width / 2, r.Bottom);
                }
            }
        }
        // More disigner controls
        protected override void MoreDisignerLoadings()
        {
            base.ReportControl = new ReportLineControl(this);
        }
        // ---------------------------------  properties
        [XmlIgnore]
        public Pen LinePen
        {
            get
            {
                return _LinePen;
            }
            set
            {
                _LinePen = value;
            }
        }
        [XmlElement("LinePen")]
        public PenSerializer XMLLinePen
        {
            get
            {
                // The serialized form carries both the pen and the rotation angle, and the setter
                // restores both from that same object.
                return new PenSerializer(_LinePen, _PenGradientBrushRotation);
            }
            set
            {
                _LinePen = value.CreatePen();
                _PenGradientBrushRotation = value.Fill.Angel;
            }
        }
        public LineOrientation LinePosition
        {
            get
            {
                return _LineOrientation;
            }
            set
            {
                _LineOrientation = value;
            }
        }
        public float GradientRotationAngel
        {
            get
            {
                return _PenGradientBrushRotation;
            }
            set
            {
                _PenGradientBrushRotation = value;
            }
        }
    }

}
