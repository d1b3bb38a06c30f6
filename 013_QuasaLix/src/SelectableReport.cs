using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;

namespace QuasaLix {
    /// <summary>
    /// These reports provide some more functions than the base report.
    /// Like a default implementation on some members a reports design mode
    /// provides.
    /// 
    /// Printablilty: These must be printable because they provide the printable
    /// content.
    /// 
    /// Report colors: These provide reports colors to provide its content in the
    /// designer these will get called to draw the stuff.
    /// 
    /// Selectability: In the designer mode the report may get selected. This affects
    /// boundries and selection area which will be drawn properly.
    /// </summary>
    [XmlInclude(typeof(ReportSpectrum))]
    [XmlInclude(typeof(ReportGrid))]
    [XmlInclude(typeof(RoundedRectangleReport))]
    [XmlInclude(typeof(ReportChromatogram))]
    [XmlInclude(typeof(ReportCSVSeperator))]
    [XmlInclude(typeof(ReportPicture))]
    [XmlInclude(typeof(ReportLine))]
    [XmlInclude(typeof(NewPageMarker))]
    [XmlInclude(typeof(ReportDAD))]
    public abstract class SelectableReport : BaseReport, PrintableReport, DrawableReport {

        /// <summary>
        /// Border Style pen used to draw the reports boundries in the designer mode
        /// </summary>
        protected Pen _BorderStylePen;

        /// <summary>
        /// Pen used to draw the selection circles
        /// </summary>
        protected Pen _SelectionGrapPen;

        /// <summary>
        /// Brush used to fill the selection circles
        /// </summary>
        protected Brush _SelectionGrapFill;

        /// <summary>
        /// Defines wether the report is selected or not. When the report is 
        /// selected some point and boundries are drawn in the designer mode.
        /// </summary>
        protected bool bIsSelected;

        /// <summary>
        /// Defines wether the report is allowed to be selected. (e.g. the
        /// NewPageMarker is not selectable for instance)
        /// </summary>
        protected bool bIsSelectable;

        /// <summary>
        /// Defines the possibility of the controller to move the report
        /// in X direction. This can get used when there is a restriction for
        /// the report.
        /// Example: On CalibrationGrid the Legend texts cant move
        /// </summary>
        private bool bAllowUserMoveX;

        /// <summary>
        /// Defines the possibility of the controller to move the report
        /// in Y direction. This can get used when there is a restriction for
        /// the report.
        /// Example: On CalibrationGrid the Legend texts cant move
        /// </summary>
        private bool bAllowUserMoveY;


        /// <summary>
        /// Prints the content of the report.
        /// Note: this can not get used to print a single report. It always
        /// must get called by the ReportPrinter class.
        /// </summary>
        /// <param name="g">Graphics context</param>
        /// <param name="CorrectedPrintLocation">Location to start printing</param>
        /// <param name="ContinuePrintData">Date how the last printing process ends</param>
        /// <param name="fPrintEnd">lowest location than the report schould be print</param>
        /// <returns>Data how this printing process ended</returns>
        public abstract object Print(Graphics g, PointF CorrectedPrintLocation, object ContinuePrintData, float fPrintEnd);


        /// <summary>
        /// Provide the reports content in the designer mode. Gelper methods will
        /// work fine.
        /// </summary>
        /// <param name="g">Screen graphics context</param>
        /// <param name="fScaling">Scaling factor how the report must be decorated</param>
        /// <param name="fPaperScreenScaling">Scaling factor how the designer is zoomed</param>
        public abstract void MoreDrawings(Graphics g,float fScaling, float fPaperScreenScaling);


        /// <summary>
        /// Reated method to the constructor. It gets deleted hier because
        /// the XmlSerialzer in mind only can call up parameterless constructos.
        /// So the more designer stuff gets passed here into a single object.
        /// </summary>
        protected abstract void MoreDisignerLoadings();



        /// <summary>
        /// Constructor that makes a selectable and freely movable report.
        /// </summary>
        public SelectableReport() {
            bIsSelectable = true;
            bAllowUserMoveX = true;
            bAllowUserMoveY = true;
        }


        /// <summary>
        /// Loads all drawing controls into the report
        /// Maybe no need to call by the user (holds reading, too)
        /// </summary>
        public void LoadControls() {

            // These are created at load time rather than in the constructor, because XmlSerializer
            // builds reports through the parameterless constructor.
            _BorderStylePen = new Pen(Color.Gray);
            _BorderStylePen.DashStyle = DashStyle.Dot;

            _SelectionGrapPen = new Pen(Color.Black);
            _SelectionGrapFill = new SolidBrush(Color.White);
            // foreach casts every child to SelectableReport, so any other BaseReport in SubReports
            // throws an InvalidCastException here.
            foreach (SelectableReport o in this.SubReports) {
                o.LoadControls();
            }
            // This runs after the children are loaded, so a subclass can rely on its subreports
            // already having pens.
            MoreDisignerLoadings(); // may hold for further inheritated classes
        }


        /// <summary>
        /// Draw this report to the screen. Further it shcounst wether the
        /// report is "partially visible" (esspecially usefull in reports
        /// with manuelly coded draw functions).
        /// </summary>
        /// <param name="g">Screen graphics context</param>
        /// <param name="fScaling">Scaling factor how the report must be decorated</param>
        /// <param name="fPaperScreenScaling">Scaling factor how the designer is zoomed</param>
        public void Draw(Graphics g, float fScaling, float fPaperScreenScaling) {
            Rectangle PaperOnScreenSizeBounds;
            // The caller's clip is saved so that it can be restored once MoreDrawings has drawn
            // inside the narrowed clip.
            Region OldClip = g.Clip;
            RectangleF ToDraw = ScaleRect(this.Bounds, fScaling);
            RectangleF VisibleArea = OldClip.GetBounds(g);

            PaperOnScreenSizeBounds = new Rectangle();
            // The report's scaled bounds are intersected with the visible clip, so MoreDrawings
            // cannot draw outside the report's own area.
            if (ToDraw.Left >= VisibleArea.Left) {
                PaperOnScreenSizeBounds.X = (int)ToDraw.Left;
            } else {
                PaperOnScreenSizeBounds.X = (int)VisibleArea.Left;
            }
            if (ToDraw.Top >= VisibleArea.Top) {
                PaperOnScreenSizeBounds.Y = (int)ToDraw.Top;
            } else {
                PaperOnScreenSizeBounds.Y = (int)VisibleArea.Top;
            }
            if (ToDraw.Right <= VisibleArea.Right) {
                PaperOnScreenSizeBounds.Width = (int)ToDraw.Width;
            } else {
                // When the right edge is cut off, the width is measured from ToDraw.Left even if X
                // was clamped to the visible left edge.
                PaperOnScreenSizeBounds.Width = (int)(VisibleArea.Right - ToDraw.Left);
            }
            if (ToDraw.Bottom <= VisibleArea.Bottom) {
                PaperOnScreenSizeBounds.Height = (int)ToDraw.Height;
            } else {
                PaperOnScreenSizeBounds.Height = (int)(VisibleArea.Bottom - ToDraw.Top);
            }
            // One pixel is added to the width and height so that a stroke on the right or bottom
            // edge, which falls on Right or Bottom, is not clipped away.
            PaperOnScreenSizeBounds.Width += 1;
            PaperOnScreenSizeBounds.Height += 1;
            g.Clip = new Region(PaperOnScreenSizeBounds);

            this.MoreDrawings(g, fScaling, fPaperScreenScaling);

            // The clip is restored before the border and handles are drawn, so the handles that
            // extend 3 pixels beyond the bounds stay visible.
            g.Clip = OldClip;

            DrawBounds(g, ToDraw);
            if (this.bIsSelected) {
                DrawSelection(g, ToDraw);
            }

        }


        /// <summary>
        /// Accessor for allow the X movement when dragged.
        /// WARNING: This attribut may only be set in the report selectin process.
        /// Its set at the (selecting) report start in the report
        /// </summary>
        [XmlIgnore]
        public bool AllowUserMoveX {
            get { return this.bAllowUserMoveX; }
            set { this.bAllowUserMoveX = value; }
        }

        /// <summary>
        /// Accessor for allow the Y movement when dragged
        /// WARNING: This attribut may only be set in the report selectin process.
        /// Its set at the (selecting) report start in the report
        /// </summary>
        [XmlIgnore]
        public bool AllowUserMoveY {
            get { return this.bAllowUserMoveY; }
            set { this.bAllowUserMoveY = value; }
        }

        /// <summary>
        /// Accessor for BorderStylePen
        /// </summary>
        [XmlIgnore]
        public Pen BorderStylePen {
            get { return _BorderStylePen; }
            set { _BorderStylePen = value; }
        }

        /// <summary>
        /// Accessor for SelectionGrapPen.
        /// </summary>
        [XmlIgnore]
        public Pen SelectionGrapPen {
            get { return _SelectionGrapPen; }
            set { _SelectionGrapPen = value; }
        }

        /// <summary>
        /// Accessor for SelectionGrapFill.
        /// </summary>
        [XmlIgnore]
        public Brush SelectionGrapFill {
            get { return _SelectionGrapFill; }
            set { _SelectionGrapFill = value; }
        }

        /// <summary>
        /// Accessor for IsSelected
        /// </summary>
        [XmlIgnore]
        public bool IsSelected {
            get { return bIsSelected; }
            set {
                this.bIsSelected = value;
            }
        }

        /// <summary>
        /// Accessor for IsSelectable
        /// </summary>
        [XmlIgnore]
        public bool IsSelectable {
            get { return bIsSelectable; }
            set { bIsSelectable = value; }
        }


        /// <summary>
        /// Draw the reports boundries with a style pen. It does nothing when
        /// the BorderStylePen is null.
        /// </summary>
        /// <param name="g">Screen graphics context</param>
        /// <param name="Bounds">Report bounds to draw</param>
        private void DrawBounds(Graphics g, RectangleF Bounds) {
            if (this._BorderStylePen != null) {
                g.DrawRectangle(this._BorderStylePen,
                    Bounds.Left, Bounds.Top, Bounds.Width, Bounds.Height);
            }
        }


        /// <summary>
        /// Draw the selection circles. It does nothing when the ponit and/or fill
        /// paints are null.
        /// </summary>
        /// <param name="g">Screen graphics context</param>
        /// <param name="Bounds">Report bounds to draw</param>
        private void DrawSelection(Graphics g, RectangleF Bounds) {

            SmoothingMode PerviousSmoothingMode = g.SmoothingMode;

            // If either the pen or the brush is null, no handles are drawn at all.
            if (this._SelectionGrapPen != null && this._SelectionGrapFill != null) {
                // The previous smoothing mode is restored only inside this branch, so the caller's
                // Graphics is left as it was found.
                g.SmoothingMode = SmoothingMode.HighQuality;

                // Each handle is a 6 by 6 circle centred on a corner or edge midpoint: the four
                // corners, then top and bottom centres, then left and right centres. Each one is
                // outlined first and then filled white, so the fill covers the inner half of the
                // outline stroke.
                g.DrawEllipse(this._SelectionGrapPen,
                    Bounds.Left - 3, Bounds.Top - 3, 6, 6);
                g.FillEllipse(this._SelectionGrapFill,
                    Bounds.Left - 3, Bounds.Top - 3, 6, 6);

                g.DrawEllipse(this._SelectionGrapPen,
                    Bounds.Right - 3, Bounds.Top - 3, 6, 6);
                g.FillEllipse(this._SelectionGrapFill,
                    Bounds.Right - 3, Bounds.Top - 3, 6, 6);

                g.DrawEllipse(this._SelectionGrapPen,
                    Bounds.Right - 3, Bounds.Bottom - 3, 6, 6);
                g.FillEllipse(this._SelectionGrapFill,
                    Bounds.Right - 3, Bounds.Bottom - 3, 6, 6);

                g.DrawEllipse(this._SelectionGrapPen,
                    Bounds.Left - 3, Bounds.Bottom - 3, 6, 6);
                g.FillEllipse(this._SelectionGrapFill,
                    Bounds.Left - 3, Bounds.Bottom - 3, 6, 6);

                g.DrawEllipse(this._SelectionGrapPen,
                    Bounds.Left + Bounds.Width / 2 - 3, Bounds.Top - 3, 6, 6);
                g.FillEllipse(this._SelectionGrapFill,
                    Bounds.Left + Bounds.Width / 2 - 3, Bounds.Top - 3, 6, 6);

                g.DrawEllipse(this._SelectionGrapPen,
                    Bounds.Left + Bounds.Width / 2 - 3, Bounds.Bottom - 3, 6, 6);
                g.FillEllipse(this._SelectionGrapFill,
                    Bounds.Left + Bounds.Width / 2 - 3, Bounds.Bottom - 3, 6, 6);

                g.DrawEllipse(this._SelectionGrapPen,
                    Bounds.Left - 3, Bounds.Top + Bounds.Height / 2 - 3, 6, 6);
                g.FillEllipse(this._SelectionGrapFill,
                    Bounds.Left - 3, Bounds.Top + Bounds.Height / 2 - 3, 6, 6);

                g.DrawEllipse(this._SelectionGrapPen,
                    Bounds.Right - 3, Bounds.Top + Bounds.Height / 2 - 3, 6, 6);
                g.FillEllipse(this._SelectionGrapFill,
                    Bounds.Right - 3, Bounds.Top + Bounds.Height / 2 - 3, 6, 6);
                g.SmoothingMode = PerviousSmoothingMode;
            }
        }


        /// <summary>
        /// Printable property. 
        /// WARNING: Deprecatet
        /// </summary>
        public virtual bool Printable {
            get {
                return true;
            }
        }


    }

    /// <summary>
    /// Marks the point where a newpage occurs. This report may keeps saved
    /// within the report but can only be selectable in a report that
    /// is not aligned with wholepage.
    /// </summary>
    public class NewPageMarker : SelectableReport, PositionSizeEventListener {

        /// <summary>
        /// The page marker will getz drawn with this pen in the designer mode.
        /// </summary>
        Pen _LineFeet;

        /// <summary>
        /// As the name says
        /// </summary>
        public NewPageMarker() {
            // The fixed 150 by 6 size is set directly on the field, so Bounds stays empty until
            // Location or Size is assigned.
            _Size = new SizeF((float) 150, (float) 6);
            _LineFeet = new Pen(Color.Red);
            _LineFeet.Width = 2;
            _LineFeet.DashStyle = DashStyle.Dash;
        }

        /// <summary>
        /// Of course this does nothing
        /// </summary>
        public override object Print(System.Drawing.Graphics g, System.Drawing.PointF CorrectedPrintLocation, object ContinuePrintData, float fPrintEnd) {
            return null;
        }

        /// <summary>
        /// As written above. Draws the marker line.
        /// </summary>
        public override void MoreDrawings(System.Drawing.Graphics g, float fScaling, float fPaperScreenScaling) {
            RectangleF r = BaseReport.ScaleRect(Bounds, fScaling);
            // The line runs horizontally through the vertical centre of the scaled bounds.
            // Example: a bounds of Y 100 and height 6 at a scaling of 2 puts the line at Y 206.
            g.DrawLine(this._LineFeet, r.Left, r.Top + r.Height / 2, r.Right, r.Top + r.Height / 2);
        }

        /// <summary>
        /// No further designer resources are needed
        /// </summary>
        protected override void MoreDisignerLoadings() {
        }
        
        /// <summary>
        /// This report is not relocatable
        /// </summary>
        public void OnReLocating(float fDeltaX, float fDeltaY) {
        }

        /// <summary>
        /// This report is allwas 150x6 (Later it should correct its own size)
        /// </summary>
        /// <param name="fDeltaW">Difference in width</param>
        /// <param name="fDeltaH">Difference in height</param>
        public void OnReSize(float fDeltaW, float fDeltaH) {
            // Size has already stored the requested value when this runs, and Size recalculates
            // Bounds only after this call, so the marker keeps 150 by 6 whatever size is assigned.
            _Size = new SizeF((float) 150, (float) 6);
        }
    }
}
