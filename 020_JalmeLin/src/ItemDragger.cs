/*
 * Draws a half-transparent tile that follows the mouse while an item is dragged, together with the
 * drop targets the caller registers: circular program areas and rectangular folder areas. The
 * owner control passes mouse moves to OnMouseMove, which stores the cursor position in the shared
 * DragInformation and invalidates the owner; the owner's paint then calls Draw. Draw also decides
 * the drop target. On each paint it clears ExecuteWith and CopyToFolder in the DragInformation and
 * sets them again from the cursor position, so they describe where the cursor was at the last
 * paint.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;


namespace JalmeLin
{
    public class ItemDragger
    {
        #region Field

        /// <summary>
        /// Side length of the square drag tile in pixels. The tile is centred on the cursor by
        /// moving it 37 pixels left and up, which is 75 / 2 in integer arithmetic.
        /// </summary>
        private const int Size = 75;
        /// <summary>
        /// Width and height of the drag-type icon drawn at the top of the tile.
        /// </summary>
        private const int PictureSize = 48;
        /// <summary>
        /// Diameter of each program drop circle. A program counts as hit when the cursor lies
        /// within half of it (45 px), and folder outlines are widened by a fifth of it (18 px).
        /// </summary>
        private const int DockAreaSize = 90;

        private Control _Owner;
        /// <summary>
        /// Shared with the caller, which reads the drop target back from it; Draw writes
        /// ExecuteWith and CopyToFolder into it.
        /// </summary>
        private DragInformation _Info;
        private Rectangle _Bounds;
        /// <summary>
        /// Drop targets that the caller fills through DockAreas and DockFoulders. Either list may
        /// be replaced with null, and Draw then skips it.
        /// </summary>
        private List<DockableArea> _DockProgramms;
        private List<DockableFolder> _DockFoulders;

        private Brush _BackgroundFill;
        private Pen _Border;

        private Pen _OutLine;
        
        private StringFormat _CenterFormat;
        
        private Pen _AreaPen;
        private Pen _SelectedAreaPen;
        private Font _DescriptionFont;

        private Image _Image;
    
        #endregion

        #region Interne Klasen
        /// <summary>
        /// Program drop target: a circle of DockAreaSize diameter centred on Location, labelled
        /// with Description beside it when Description is not null.
        /// </summary>
        public class DockableArea
        {
            public ProgrammShortCut.Typ Program;
            public Point Location;
            public string Description;

            public DockableArea()
            {
                Location = Point.Empty;
                Description=null;
            }
        }

        /// <summary>
        /// Folder drop target. The cursor is over it when the pixel under the cursor intersects
        /// Bounds, and dropping there reports FoulderPath.
        /// </summary>
        public class DockableFolder
        {
            public Rectangle Bounds;
            public string FoulderPath;

            public DockableFolder()
            {
                Bounds = Rectangle.Empty;
                FoulderPath = null;
            }

            public DockableFolder(string Dir, Rectangle Bounds)
            {
                this.Bounds = Bounds;
                FoulderPath = Dir;
            }
        }
        #endregion

        #region CTOR
        public ItemDragger(Control Owner, DragInformation info)
        {
            _Owner = Owner;
            _Info = info;
            // Current starts at Start, so the tile appears under the cursor before the first mouse
            // move.
            _Info.Current = _Info.Start;

            _Bounds = new Rectangle(_Info.Current.X - 37, _Info.Current.Y - 37, Size, Size);

            // Alpha 125 of 255 makes the tile fill and border about half transparent.
            _BackgroundFill = new SolidBrush(Color.FromArgb(125, Color.White));
            _Border = new Pen(Color.FromArgb(125, Color.White), 2);

            switch (info.Type)
            {

                case DragTyp.NewSequence:
                    _Image = Properties.Resources.NewSequence;
                    break;
                case DragTyp.NewMethod:
                    _Image = Properties.Resources.NewMethod;
                    break;
                case DragTyp.Chromatogram:
                    _Image = Properties.Resources.CFD;
                    break;
                case DragTyp.Directory:
                    _Image = Properties.Resources.Folder_Open;
                    break;
                case DragTyp.Method:
                    _Image = Properties.Resources.MET;
                    break;
                case DragTyp.ReportShape:
                    _Image = Properties.Resources.CPS;
                    break;
                case DragTyp.Sequence:
                    _Image = Properties.Resources.CSQIcon;
                    break;
                // Any other drag type gets no icon, and Draw then draws only the tile and the
                // name.
                default:
                    _Image = null;
                    break;
            }
            
            _CenterFormat = new StringFormat();
            _CenterFormat.Alignment = StringAlignment.Center;
            _CenterFormat.LineAlignment = StringAlignment.Center;

            _DockProgramms = new List<DockableArea>();
            _DockFoulders = new List<DockableFolder>();

            _AreaPen = new Pen(Color.Black, 3);
            _OutLine = new Pen(Color.Black, 3);
            _AreaPen.DashStyle = DashStyle.Dash;

            _DescriptionFont = new Font("Microsoft Sans Serif", 8, FontStyle.Bold);

            // The selected pen is a copy of the dashed 3 px pen with only its colour changed, so
            // highlighted targets keep the dash style.
            _SelectedAreaPen = (Pen)_AreaPen.Clone();
            _SelectedAreaPen.Color = Color.Yellow;
        }
        #endregion

        #region Methods

        #region Drag Drawing
        /// <summary>
        /// Drop targets are drawn first so the tile covers them. DrawDockableProgramms also updates
        /// the drop target, so Draw must run after each OnMouseMove for Info to follow the cursor.
        /// </summary>
        public void Draw(Graphics g)
        {
            DrawDockableProgramms(g);

            DrawRoundedRectangle(g, _Bounds.X, _Bounds.Y, _Bounds.Width, _Bounds.Height, 15, _BackgroundFill, _Border);
            
            // The icon is centred across the tile: with the 75 px tile, X + 37 - 24 places it at X
            // + 13, 3 px below the top.
            if (_Image != null)
                g.DrawImage(_Image, new Rectangle(_Bounds.X + (_Bounds.Width / 2) - PictureSize / 2, _Bounds.Y + 3, PictureSize, PictureSize));

            // The file name without its extension fills the strip under the icon, from Y + 51 to
            // the tile bottom (24 px high), centred both ways.
            if (_Info.FileName != null)
                g.DrawString(Path.GetFileNameWithoutExtension(_Info.FileName), new Font("Microsoft Sans Serif", 8), Brushes.Black, new Rectangle(_Bounds.X, _Bounds.Y + 3 + PictureSize, _Bounds.Width, _Bounds.Height - 3 - PictureSize), _CenterFormat);
        }

        private void DrawDockableProgramms(Graphics g)
        {
            // Both targets are cleared first, so they stay None and null unless the cursor is over
            // a target in this paint. When targets overlap, the last matching entry in each list
            // wins.
            _Info.ExecuteWith = ProgrammShortCut.Typ.None;
            _Info.CopyToFolder = null;

            Pen Selection;

            if (_DockFoulders != null)
            {
                for (int n = 0; n < _DockFoulders.Count; n++)
                {
                    // Intersecting with a 1×1 rectangle at the cursor turns this into a
                    // point-in-rectangle test.
                    if (_DockFoulders[n].Bounds.IntersectsWith(new Rectangle(_Info.Current.X, _Info.Current.Y, 1, 1)))
                    {
                        Selection = _SelectedAreaPen;
                        _Info.CopyToFolder = _DockFoulders[n].FoulderPath;
                    }
                    else
                        Selection = _AreaPen;

                    // The outline starts 10 px left of the folder bounds and is 18 px wider, so it
                    // reaches 8 px past the right edge.
                    DrawRoundedRectangle(g, _DockFoulders[n].Bounds.X - 10, _DockFoulders[n].Bounds.Y, _DockFoulders[n].Bounds.Width + DockAreaSize / 5, _DockFoulders[n].Bounds.Height, 15, null, Selection);
                }
            }

            if (_DockProgramms != null)
            {
                for (int n = 0; n < _DockProgramms.Count; n++)
                {
                    // The program is hit when RecentExplorer.Hypotinuse of the circle centre and
                    // the cursor is below 45, half the circle diameter.
                    if (RecentExplorer.Hypotinuse(new PointF(_DockProgramms[n].Location.X, _DockProgramms[n].Location.Y), new PointF(_Info.Current.X, _Info.Current.Y)) < DockAreaSize / 2f)
                    {
                        _Info.ExecuteWith = _DockProgramms[n].Program;
                        Selection = _SelectedAreaPen;
                    }
                    else
                        Selection = _AreaPen;

                    g.DrawEllipse(Selection, new Rectangle(_DockProgramms[n].Location.X - DockAreaSize / 2, _DockProgramms[n].Location.Y - DockAreaSize / 2, DockAreaSize, DockAreaSize));

                    if (_DockProgramms[n].Description != null)
                    {
                        GraphicsPath pth = new GraphicsPath();

                        // The label is built as a path at size 12 (8 + 4) at the origin, so its
                        // measured bounds can place it before the path is moved.
                        pth.AddString(_DockProgramms[n].Description, _DescriptionFont.FontFamily, (int)FontStyle.Regular, _DescriptionFont.Size + 4, new Point(0, 0), new StringFormat());

                        Matrix mtrx = new Matrix();

                        // Labels for circles in the left half of the owner go 5 px to the left of
                        // the circle's edge, and the others go 5 px to the right. In both cases
                        // the label is centred vertically on the circle.
                        if (_DockProgramms[n].Location.X < _Owner.Width / 2)
                            mtrx.Translate((_DockProgramms[n].Location.X - DockAreaSize / 2 - pth.GetBounds().Width / 1 - 5), (_DockProgramms[n].Location.Y - pth.GetBounds().Height / 2));
                        else
                            mtrx.Translate((_DockProgramms[n].Location.X + DockAreaSize / 2 + 5), (_DockProgramms[n].Location.Y - pth.GetBounds().Height / 2));

                        pth.Transform(mtrx);

                        // Stroking with the 3 px black pen and then filling in white gives white
                        // text with a black outline.
                        g.DrawPath(_OutLine, pth);
                        g.FillPath(Brushes.White, pth);

                        pth.Dispose();
                    }
                }
            }
        }
        #endregion

        #region Events

        /// <summary>
        /// Centres the tile on the cursor again and invalidates the owner; the drop target is
        /// updated only by the paint that follows.
        /// </summary>
        public void OnMouseMove(MouseEventArgs e)
        {
            _Info.Current = e.Location;
            _Bounds = new Rectangle(_Info.Current.X - 37, _Info.Current.Y - 37, Size, Size);
            _Owner.Invalidate();
        }

        #endregion

        /// <summary>
        /// Builds a closed path of four straight edges joined by quarter arcs, going clockwise from
        /// the top edge, then fills it and/or strokes it; a null brush or pen skips that step. Any
        /// exception is caught and discarded, and then nothing more is drawn.
        /// </summary>
        public static void DrawRoundedRectangle(Graphics g, float x, float y, float width, float height, float cornerRadius, Brush fillBrush, Pen linePen)
        {
            try
            {
                GraphicsPath b1 = new GraphicsPath();

                b1.AddLine(x + cornerRadius, y, x + width - cornerRadius, y);
                b1.AddArc(x + width - cornerRadius, y, cornerRadius, cornerRadius, 270, 90);
                b1.AddLine(x + width, y + cornerRadius, x + width, y + height - cornerRadius);
                b1.AddArc(x + width - cornerRadius, y + height - cornerRadius, cornerRadius, cornerRadius, 0, 90);
                b1.AddLine(x + width - cornerRadius, y + height, x + cornerRadius, y + height);
                b1.AddArc(x, y + height - cornerRadius, cornerRadius, cornerRadius, 90, 90);
                b1.AddLine(x, y + height - cornerRadius, x, y + cornerRadius);
                b1.AddArc(x, y, cornerRadius, cornerRadius, 180, 90);
                b1.CloseFigure();

                if (fillBrush != null)
                    g.FillPath(fillBrush, b1);
                if (linePen != null)
                    g.DrawPath(linePen, b1);
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// A new list takes effect at the next paint; null is allowed and shows no program targets.
        /// </summary>
        public List<DockableArea> DockAreas
        {
            get { return _DockProgramms; }
            set { _DockProgramms = value; }
        }

        public List<DockableFolder> DockFoulders
        {
            get { return _DockFoulders; }
            set { _DockFoulders = value; }
        }

        /// <summary>
        /// The DragInformation instance the constructor received, carrying the drop target decided
        /// at the last paint.
        /// </summary>
        public DragInformation Info
        {
            get { return _Info; }
        }

        #endregion


    }
}
