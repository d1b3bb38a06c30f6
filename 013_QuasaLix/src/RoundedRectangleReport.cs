using System;
using System.Xml.Serialization;

namespace QuasaLix
{
    /// <summary>
    /// A rectangle with rounded corners
    /// </summary> 
    [XmlInclude(typeof(ReportLabel))]
    [XmlInclude(typeof(ReportText))] 
    [XmlInclude(typeof(ReportBox))]        // Child must be Decalared    
    public abstract class RoundedRectangleReport : SelectableReport
    {
        //***********************************************************************
        //
        //     Variables
        //
        //***********************************************************************

        protected System.Drawing.Brush _BackFill;
        protected float fGradientRotationAngel;

        protected System.Drawing.Pen _FramePen;
        protected float fPenGradientRotationAngel;

        protected float _fCornerRadius;
        protected bool _DrawFrame;
        //***********************************************************************
        //
        //     Functions
        //
        //***********************************************************************

        /// <summary>
        /// Creates a rounded frame report
        /// </summary>
        public RoundedRectangleReport()
        {
            _fCornerRadius = 0.10f;
            _DrawFrame     = true;
            fGradientRotationAngel = 0;
            fPenGradientRotationAngel = 0;
        }


        /// <summary>
        /// Draws a rounded frame report
        /// </summary>
        /// <param name="g"></param>
        protected void DrawRoundedFrame(System.Drawing.Graphics g, float x, float y, float width, float height, float fScaling)
        {
            if (_DrawFrame)
            {
                // correct gradient for new size
                if ((_BackFill != null) && (_BackFill is System.Drawing.Drawing2D.LinearGradientBrush))
                {
                    // The old gradient brush is disposed and replaced by one fitted to the current
                    // rectangle, so the gradient always spans the frame being drawn. If creating
                    // the new brush throws, _BackFill keeps the old brush.
                    _BackFill = ScaleLinarGradientBrushRotated((System.Drawing.Drawing2D.LinearGradientBrush)_BackFill,
                            new System.Drawing.RectangleF(x, y, width, height), fGradientRotationAngel);
                }

                if ((_FramePen != null) && (_FramePen.Brush != null) && (_FramePen.Brush is System.Drawing.Drawing2D.LinearGradientBrush))
                {
                    // The pen's gradient rectangle is widened by the full pen width, so the
                    // gradient also covers the stroke that lies outside the path.
                    _FramePen.Brush = ScaleLinarGradientBrushRotated((System.Drawing.Drawing2D.LinearGradientBrush)_FramePen.Brush,
                            new System.Drawing.RectangleF(x - _FramePen.Width / 4, y - _FramePen.Width / 4, width + _FramePen.Width, height + _FramePen.Width), fPenGradientRotationAngel);
                }

                // if CornerRadius = 0 make it small. If it is realy 0 it will doesn't work
                if (_fCornerRadius == 0) { _fCornerRadius += 0.01f; }

                // rescale the penWidth
                if (_FramePen != null) { _FramePen.Width *= fScaling; }


                // The pen width is multiplied by fScaling before drawing and divided back
                // afterwards, so the stored width stays in unscaled units. A zero fScaling would
                // make the restoring division yield infinity or NaN.
                DrawRoundedRectangle(g, x, y, width, height, _fCornerRadius * fScaling, _BackFill, _FramePen);


                // get back the original Penwidth
                if (_FramePen != null) { _FramePen.Width /= fScaling; }
            }
        }

        /// <summary>
        /// Rotates and scales a brush 
        /// </summary>
        public static System.Drawing.Drawing2D.LinearGradientBrush ScaleLinarGradientBrushRotated(System.Drawing.Drawing2D.LinearGradientBrush b, System.Drawing.RectangleF Border, float fAngle)
        {
            try
            {
                // Only the first two LinearColors are used, so any color blend on the old brush is
                // lost. The old brush b is disposed here, so callers must not use it after this
                // call.
                System.Drawing.Drawing2D.LinearGradientBrush brush2 = new System.Drawing.Drawing2D.LinearGradientBrush(Border, b.LinearColors[0], b.LinearColors[1], fAngle);
                b.Dispose();
                return brush2;
            }
            catch (Exception)
            {
                // On failure the old brush is returned undisposed, so the caller keeps it as the
                // fill or the pen brush.
                return b;
            }
        }

        /// <summary>
        /// Draw roundet rectangle
        /// </summary>
        public static void DrawRoundedRectangle(System.Drawing.Graphics g, float x, float y, float width, float height, float cornerRadius, System.Drawing.Brush fillBrush, System.Drawing.Pen linePen)
        {
            try
            {
                // cornerRadius is passed to AddArc as the arc's width and height, so it acts as
                // the corner's diameter. For example, a value of 3 gives corners 1.5 units in
                // radius.
                System.Drawing.Drawing2D.GraphicsPath graphicsPath = new System.Drawing.Drawing2D.GraphicsPath();

                // top line
                graphicsPath.AddLine(x + cornerRadius, y, x + width - cornerRadius, y);

                // right top arc
                graphicsPath.AddArc(x + width - cornerRadius, y,
                    cornerRadius, cornerRadius, 270, 90);

                // right line
                graphicsPath.AddLine(x + width, y + cornerRadius, x + width, y + height - cornerRadius);

                // right bottom arc
                graphicsPath.AddArc(x + width - cornerRadius, y + height - cornerRadius,
                    cornerRadius, cornerRadius, 0, 90);

                // bottom line
                graphicsPath.AddLine(x + width - cornerRadius, y + height, x + cornerRadius, y + height);

                // left bottom arc
                graphicsPath.AddArc(x, y + height - cornerRadius,
                    cornerRadius, cornerRadius, 90, 90);

                // left line
                graphicsPath.AddLine(x, y + height - cornerRadius, x, y + cornerRadius);

                // left top arc
                graphicsPath.AddArc(x, y,
                    cornerRadius, cornerRadius, 180, 90);


                // close
                graphicsPath.CloseFigure();

                // Draw it
                if (fillBrush != null)
                {
                    // Any exception during path building or drawing is swallowed, so a failing
                    // frame simply does not appear.
                    g.FillPath(fillBrush, graphicsPath);
                }
                if (linePen != null)
                {
                    g.DrawPath(linePen, graphicsPath);
                }
            }
            catch (Exception) { }
        }

        //***********************************************************************
        //
        //     Properties
        //
        //***********************************************************************


        /// <summary>
        /// XMLSerialisation for gradient angel
        /// </summary>        
        [XmlIgnore]
        public float GradientRotationAngel
        {
            // The angle is written to XML through BrushSerializer instead of this property, so the
            // two stay in step only through XMLSerializationBackground.
            get { return fGradientRotationAngel; }
            set { fGradientRotationAngel = value; }
        }

        /// <summary>
        /// XMLSerialisation for pen gradient angel
        /// </summary>        
        [XmlIgnore]
        public float PenGradientRotationAngel
        {
            get { return fPenGradientRotationAngel; }
            set { fPenGradientRotationAngel = value; }
        }

        /// <summary>
        /// Background brush
        /// </summary>        
        [XmlIgnore]
        public System.Drawing.Brush Background
        {
            set { _BackFill = value; }
            get { return _BackFill; }
        }

        /// <summary>
        /// Frame Pen
        /// </summary>        
        [XmlIgnore]
        public System.Drawing.Pen FramePen
        {
            set { _FramePen = value; }
            get { return _FramePen; }
        }

        /// <summary>
        /// XMLSerialisation for backgournd
        /// </summary>        
        [XmlElement("Background")]
        public BrushSerializer XMLSerializationBackground
        {
            get { return new BrushSerializer(_BackFill, fGradientRotationAngel); }
            set
            {
                // When a saved box is loaded, the brush and its angle are restored together. The
                // setter assumes value is not null.
                _BackFill = value.CreateBrush();
                fGradientRotationAngel = value.Angel;
            }
        }

        /// <summary>
        /// XMLSerialisation for frame
        /// </summary>        
        [XmlElement("FramePen")]
        public PenSerializer XMLSerializationPen
        {
            get { return new PenSerializer(_FramePen, fPenGradientRotationAngel); }
            set
            {
                _FramePen = value.CreatePen();
                // A pen saved without a fill restores with a gradient angle of 0.
                if (value.Fill != null)
                {
                    fPenGradientRotationAngel = value.Fill.Angel;
                }
                else
                {
                    fPenGradientRotationAngel = 0.0f;
                }
            }
        }

        /// <summary>
        /// Radius of the corners
        /// </summary>
        public float CornerRadius
        {
            set { _fCornerRadius = value; }
            get { return _fCornerRadius; }
        }


        /// <summary>
        /// Draw a frame or not
        /// </summary>
        public bool DrawFrame
        {
            set { _DrawFrame = value; }
            get { return _DrawFrame; }
        }

    }
}
