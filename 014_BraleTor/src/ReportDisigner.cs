/*
 * Implements an interactive designer control that lays out report items on a scaled page split
 * into header, body and footer bands. The mouse handlers form a state machine: OnMouseMove chooses
 * a DragAction from the pointer's position over selected items, OnMouseDown starts a drag or a
 * rubber band, later moves resize, move or shift layout points, and OnMouseUp commits the drag,
 * regroups items or changes the selection. Screen pixels map to page units through fScaling. The
 * body band is also shifted by the non-positive fBodyScrollOffset, and the footer band by
 * GetFeeterOffset. A double click on a group box pushes the current item list onto Layers and
 * enters the box; clicking or dropping outside the areas tracked by VisualAreas leaves it again.
 * OnPaint redraws every band, the selection names, the layout grips and the rubber band from this
 * shared state.
 */
namespace BraleTor
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Printing;
    using System.IO;
    using System.Resources;
    using System.Windows.Forms;
    using QuasaLix;

    /// <summary>
    /// Holds the edited ReportPage and all the interaction state. NewPage replaces the page
    /// instance and LoadReport reloads it in place, so cached references such as
    /// CurrentLayerReports and Layers are reset at both points and must be reset by any new code
    /// that swaps the page.
    /// </summary>
    public class ReportDisigner : UserControl
    {
        /// <summary>
        /// Dirty flag. Editing paths, Undo and Redo set it. It is cleared by NewPage, LoadReport
        /// and SaveReport, or through the Changed property.
        /// </summary>
        private bool _bChanged;
        /// <summary>
        /// Looks up localized text for the group-box tooltip and for GetReportName.
        /// </summary>
        private ResourceManager _rm;
        /// <summary>
        /// Balloon tooltip shown over the exclamation icon. Its Tag holds a bool that is true while
        /// the tip is visible, so OnMouseMove calls Show once per hover and not on every pixel of
        /// movement.
        /// </summary>
        private ToolTip _NeedGroupBoxToolTip;
        /// <summary>
        /// Layout point grabbed in OnMouseDown. While it is non-null, LayoutHorz drags move this
        /// point; OnMouseUp clears it.
        /// </summary>
        private LayoutPoint _DragLayoutPoint;

        /// <summary>
        /// Kept in step by OnKeyDown and OnKeyUp. While it is true, a plain click adds to the
        /// selection, because GetSelections is called with bCleanUp false.
        /// </summary>
        private bool bShiftKeyDown;
        /// <summary>
        /// Frames the whole control at the end of OnPaint.
        /// </summary>
        private Pen DisignerRectPen;
        /// <summary>
        /// Dashed pen for the page margin guides and for the outline of an item being dragged in
        /// from outside.
        /// </summary>
        private Pen DashPen;
        /// <summary>
        /// Dotted pen for the rubber-band rectangle.
        /// </summary>
        private Pen DotPen;

        /// <summary>
        /// Nearly transparent tint (alpha 15) that DrawPagePart lays over the bands that are not
        /// active.
        /// </summary>
        private Brush CurrentPagePartBrush;
        private Font ReportNameFont;
        private Brush ReportNameBrush;
        /// <summary>
        /// Captured once from BackColor, which InitializeComponent has already set to white. Later
        /// changes to BackColor do not reach this brush. OnPaint fills the header and footer with
        /// it, which covers body items drawn beneath them.
        /// </summary>
        private Brush BackgroundBrush;
        /// <summary>
        /// Half-transparent pen (alpha 125) for the vertical guide line under each layout grip.
        /// </summary>
        private Pen LayoutPen;

        /// <summary>
        /// Position and size of the exclamation icon in pixels, relative to an item's scaled
        /// top-right corner. The icon sits 10 px plus its own width left of the right edge and is
        /// centred vertically on the top edge. For example, a 16×16 image gives X = -26 and Y = -8.
        /// DrawGroupedState and IsMouseOverExclaminationIcon both use it, so the drawn icon and its
        /// hit area stay in step.
        /// </summary>
        private RectangleF _RelativeGroupInfoLocation = new RectangleF(-10 - Properties.Resources.Exclamination.Width,-(Properties.Resources.Exclamination.Height/2),Properties.Resources.Exclamination.Width,Properties.Resources.Exclamination.Height);	
	
        /// <summary>
        /// Pixels per page unit, taken from ReportPage.GetScaling for the current width. The
        /// constructor and UpdateView recompute it, and every pixel/unit conversion in this class
        /// divides or multiplies by it.
        /// </summary>
        private float fScaling;
        /// <summary>
        /// Vertical shift of the body band in pixels. It is zero or negative and mirrors minus the
        /// scrollbar value. Input handlers subtract it from the mouse Y: with an offset of -200, a
        /// click at y = 100 lands on body pixel 300.
        /// </summary>
        private float fBodyScrollOffset;
        /// <summary>
        /// The page being designed. It is replaced only by NewPage; every band list and border size
        /// is read from it.
        /// </summary>
        private ReportPage _ReportPage;
        /// <summary>
        /// Pixels scrolled per mouse-wheel notch, set to 100 in the constructor.
        /// </summary>
        private float _fScrollOffset;

        #region dragging
        /// <summary>
        /// Last mouse position of an active drag, in client pixels. Point.Empty means no drag is
        /// running. It is overwritten on every move, so each move applies only the motion since the
        /// previous one.
        /// </summary>
        private Point DraggingStart;
        /// <summary>
        /// Current interaction mode. While no button is held, OnMouseMove recomputes it to say what
        /// a press at the pointer would do. OnMouseDown and OnMouseUp then act on that value.
        /// </summary>
        private DraggingAction DragAction;
        /// <summary>
        /// Mode for which the cursor was last set, so that SetCursor assigns Cursor only when the
        /// mode changes.
        /// </summary>
        private DraggingAction CurrentCursor;
        /// <summary>
        /// Rubber band, or the rectangle for a new item, in client pixels. Its origin is the press
        /// point and its size may be negative while dragging up or left. RectangleF.Empty means it
        /// is not active.
        /// </summary>
        private RectangleF MouseSelecetion;
        /// <summary>
        /// Preview item created in OnDragEnter during an external drag and drop. Until it is
        /// dropped, its Location holds client pixels rather than page units.
        /// </summary>
        private BaseReport _DragReportToAdd;

        /// <summary>
        /// Size values name the handle being dragged, and the opposite edge stays fixed. LayoutHorz
        /// and LayoutVert move layout grips, AddNewReport waits for the rectangle of a new item,
        /// and MouseRect is a rubber-band selection.
        /// </summary>
        private enum DraggingAction
        {
            None,
            Move,
            SizeTopLeft,
            SizeTop,
            SizeTopRight,
            SizeRight,
            SizeBottomRight,
            SizeBottom,
            SizeBottomLeft,
            SizeLeft,
            AddNewReport,
            MouseRect,
            LayoutHorz,
            LayoutVert
        }
        #endregion

		/// <summary>
		/// Raised after AddTheNewReport, and by KillCurrentAction when Escape cancels the current
		/// action. Listeners can use it to reset whatever tool started the add.
		/// </summary>
		public delegate void UserAddedReportItem();
        public event UserAddedReportItem OnUserAddedReportItem;

        /// <summary>
        /// The order of steps matters. InitializeComponent runs first so BackColor is already white
        /// for BackgroundBrush. The page must exist before fScaling is derived from it, and
        /// fScaling before the scrollbar maximum and position are computed.
        /// </summary>
        public ReportDisigner()
        {
            this.InitializeComponent();
            // String table used for the tooltip text and for the item display names.
            _rm = new ResourceManager("BraleTor.LocalStrings.Strings",System.Reflection.Assembly.GetExecutingAssembly());
            _ReportPage = new ReportPage();
            // Marks the page as being edited rather than printed; the copy built for printing does
            // not set this flag.
            _ReportPage.IsDisignderModus = true;
            Selection = new ReportControlSelection();
            // Initial scale from the current width; Resize calls UpdateView to refresh it.
            fScaling = _ReportPage.GetScaling(Width);
            Layers = new Stack<List<BaseReport>>();
            // Editing starts at the top level of the body band with nothing selected.
            CurrentLayerReports = _ReportPage.ReportBodyItems;
            fBodyScrollOffset = 0;
            // Tracks the nested group-box areas drawn on screen; it takes this control for drawing
            // and hit testing.
            VisualAreas = new AreaControler(this);

            DisignerRectPen = new Pen(Color.Black);
            DashPen = new Pen(Color.Gray);
            DotPen = new Pen(Color.Black);
            // A semi-transparent blue wash, drawn over the inactive bands so the active one stands
            // out.
            CurrentPagePartBrush = new SolidBrush(Color.FromArgb(15, Color.DodgerBlue));	

            DashPen.DashStyle = DashStyle.Dash;
            DotPen.DashStyle = DashStyle.Dot;
            ReportNameFont = new Font("Arial", 8, FontStyle.Italic);
            ReportNameBrush = new SolidBrush(Color.Black);
            BackgroundBrush = new SolidBrush(BackColor);
            LayoutPen = new Pen(Color.FromArgb(125,236,108,108));


            DraggingStart = Point.Empty;
            MouseSelecetion = RectangleF.Empty;
            DragAction = DraggingAction.None;

                
            CurrentPagePart = PagePart.PageBody;

            _BodyScrollBar = new VScrollBar();
            _BodyScrollBar.Minimum = 0;
            // For the freshly created empty page this yields 0. It is recomputed whenever items
            // are added, moved or loaded.
            _BodyScrollBar.Maximum = GetMaximumScrollOffset();
            _BodyScrollBar.Scroll += new ScrollEventHandler(this._BodyScrollBar_Scroll);
            // Sends focus straight back to the designer, so Shift, Delete, Escape and the arrow
            // keys keep reaching OnKeyUp after the scrollbar is clicked.
            _BodyScrollBar.GotFocus += new EventHandler(this._BodyScrollBar_GotFocus);
            Controls.Add(_BodyScrollBar);
            // Places the scrollbar over the body band only, between the header and the footer.
            ScaleScrollBars();

            bShiftKeyDown = false;
            MouseWheel += new MouseEventHandler(this.ReportDisigner_MouseWheel);
            // Scroll step in pixels per wheel notch.
            _fScrollOffset = 100;
            _bChanged = false;
            _NeedGroupBoxToolTip = new ToolTip();
            _NeedGroupBoxToolTip.IsBalloon = true;
            // False means the group-box tooltip is not currently shown.
            _NeedGroupBoxToolTip.Tag = false;
            _DragLayoutPoint = null;
            _DragReportToAdd = null;
        }

        /// <summary>
        /// User name passed to the page before values are loaded, both for the designer view and
        /// for the print copy.
        /// </summary>
        public string LoggedUserName
        {
            get { return _LoggedUserName; }
            set { _LoggedUserName = value; }
        }

        /// <summary>
        /// Returns the lowest bottom edge of the top-level body items, in pixels, for use as the
        /// scrollbar Maximum. For example, bottoms at 120 and 250 units with fScaling 3 give 750.
        /// Header, footer and nested items are not measured, and an empty body gives 0.
        /// </summary>
        private int GetMaximumScrollOffset()
        {
            float fMax = 0;
            float bottom;
            foreach(BaseReport br in _ReportPage.ReportBodyItems)
            {
                bottom = br.Location.Y+br.Size.Height;
                if(bottom > fMax)
                {
                    fMax = bottom;
                }
            }
            fMax *= fScaling;
            return (int)fMax;
        }


        /// <summary>
        /// Scrolls the body by a fixed _fScrollOffset step. A negative Delta (wheel toward the
        /// user) moves the content up. Starting at 0, one notch down gives an offset of -100 and a
        /// thumb value of 100.
        /// </summary>
        private void ReportDisigner_MouseWheel(object sender,MouseEventArgs e)
        {
            float fDelta;
            if(e.Delta < 0)
            {
                fDelta = -_fScrollOffset;
            }
            else
            {
                fDelta = _fScrollOffset;
            }
            // A step is applied only if the offset stays at or below zero, which keeps the view
            // from scrolling above the page top.
            if(fBodyScrollOffset+fDelta <= 0)
            {
                fBodyScrollOffset += fDelta;
                try
                {
                    // Setting Value outside Minimum..Maximum throws ArgumentOutOfRangeException.
                    // The handler then parks the thumb at Maximum-1, when that is above Minimum,
                    // while the offset keeps the stepped value.
                    this._BodyScrollBar.Value = (int)(-fBodyScrollOffset);
                }
                catch(Exception)
                {
                    if(_BodyScrollBar.Maximum-1 > _BodyScrollBar.Minimum)
                    {
                        _BodyScrollBar.Value = _BodyScrollBar.Maximum-1;
                    }
                }
                this.Invalidate();
            }
            else
            {
                // A step that would pass the top only moves the thumb back to Minimum.
                _BodyScrollBar.Value = _BodyScrollBar.Minimum;
            }

        }

        /// <summary>
        /// Starts an empty page, drops the selection and the nesting stack, releases all visual
        /// areas and clears the dirty flag.
        /// </summary>
        public void NewPage()
        {
            _ReportPage = new ReportPage();
            _ReportPage.IsDisignderModus = true;
            Selection.ClearSelection();
            Layers.Clear();
            CurrentLayerReports = _ReportPage.ReportBodyItems;
            VisualAreas.RealeaseAll();
            _bChanged = false;
            Invalidate();
        }

        public void ClearSelection()
        {
            Selection.ClearSelection();
        }

        /// <summary>
        /// Setting the path reloads the values straight away through RefreshData, so the designer
        /// shows data from the new file at once.
        /// </summary>
        public string ValueFile
        {
            get {return _ValueFile;}
            set 
            {
                _ValueFile = value;
                RefreshData();
            }
        }

        public bool Changed
        {
            get { return _bChanged; }
            set { _bChanged = value; }
        }

        private void _BodyScrollBar_GotFocus(object sender, System.EventArgs e)
        {
            Focus();
        }

        /// <summary>
        /// Thumb value v becomes an offset of -v. A thumb at 300 draws the body 300 px higher.
        /// </summary>
        private void _BodyScrollBar_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
        {
            fBodyScrollOffset = -e.NewValue;
            Invalidate();
        }

        /// <summary>
        /// Passed straight to the page. fScaling is not recomputed until UpdateView runs.
        /// </summary>
        public SizeF PageSize
        {
            get {return _ReportPage.PaperSize;}
            set {_ReportPage.PaperSize = value;}
        }

        /// <summary>
        /// Position is stored unchanged as Location, so it is in page units, not pixels. The item
        /// always goes to the top-level body list whatever band is active. It is not repainted
        /// here, unlike the overload below.
        /// </summary>
        public void AddReportItem(BaseReport Item,Point Position)
        {
            if(Item is SelectableReport)
            {
                ((SelectableReport)Item).LoadControls();
            }
            Item.Location = Position;
            // Appended last, so it is painted over earlier body items and checked after them in
            // hit tests.
            _ReportPage.ReportBodyItems.Add(Item);
            // Gives a display name to this and any other item whose Name is still null.
            LoadNamesForReportItems();
            _bChanged = true;
        }

        /// <summary>
        /// Keeps the item's own Location, adds it to the top-level body list and repaints.
        /// </summary>
        public void AddReportItem(BaseReport Item)
        {
            if(Item is SelectableReport)
            {
                ((SelectableReport)Item).LoadControls();
            }
            _ReportPage.ReportBodyItems.Add(Item);
            LoadNamesForReportItems();
            _bChanged = true;
            Invalidate();
        }

        /// <summary>
        /// Arms add mode. The next press starts a rectangle, and the release creates an instance of
        /// t in that rectangle. A null type, or one not strictly derived from BaseReport
        /// (BaseReport itself included), is ignored.
        /// </summary>
        public void LetTheUserAddTheReport(Type t,object tag)
        {
            if(t != null)
            {
                if(t.IsSubclassOf(typeof(BaseReport)))
                {
                    // Takes focus so that Escape reaches OnKeyUp and can cancel the pending add.
                    Focus();
                    DragAction = DraggingAction.AddNewReport;
                    TagForNewReport = tag;
                    NewReportTypeToAdd = t;		
                }
            }
        }

        /// <summary>
        /// Runs on every mouse move in three phases. It picks the band and converts the point into
        /// band-local pixels, then works out hover state (drag mode, tooltip, cursor), then grows
        /// the rubber band or applies the incremental drag to every selected item.
        /// </summary>
        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            Point p = e.Location;
            int offset = 0;
            float dX,dY,newX,newY,x,y,sizeX,sizeY;
            List<BaseReport> DragOver = null;
            Point p2 = Point.Empty;

            // Switches the active band only when nothing is in progress; see SelectPagePart.
            SelectPagePart(e.Location);
			
            // p becomes band-local. Body points are shifted by the scroll offset and footer points
            // by the footer top, while header points stay as they are. offset is kept for placing
            // the drop-target highlight in VisualAreas.
            if(CurrentPagePart == PagePart.PageBody)
            {
                offset = (int)fBodyScrollOffset;
                p.Y -= (int)fBodyScrollOffset;
                DragOver = _ReportPage.ReportBodyItems;
            }
            else if(CurrentPagePart == PagePart.PageFeeter)
            {
                offset = (int)GetFeeterOffset();
                p.Y -= offset;
                DragOver = _ReportPage.ReportFeetItems;
            }
            else
            {
                DragOver = _ReportPage.ReportHeadItems;
            }

            // Hover detection is skipped while a rubber band or an add rectangle is being drawn.
            if(DragAction != DraggingAction.AddNewReport && DragAction != DraggingAction.MouseRect)
            {
                VisualAreas.ItemDragOutOfGroupBox = false;
                // With no drag running, the mode is reset and then re-derived from the selected
                // items. Each hit overrides the one before, so the last selected item under the
                // pointer decides.
                if(DraggingStart.IsEmpty)
                {
                    DragAction = DraggingAction.None;
                }
                foreach(SelectedReport sr in Selection.SelectedReports)
                {
                    BaseReport br = sr.Report;
                    if(br is GraficLayouter)
                    {
                        // A layout grip sets LayoutHorz or LayoutVert. The bounds test that
                        // follows can still replace it with Move or a size mode if the pointer is
                        // also within one unit of the item.
                        GetMouseOverLayoutDraggingOption(p,br as GraficLayouter);
                    }
                    GetMouseOverDraggingOption(p,br.Bounds);

                }
                if(DragOver != null)
                {
                    // Only the first item whose icon is under the pointer shows the tip, and only
                    // while the Tag flag says it is hidden.
                    foreach(BaseReport br in DragOver)
                    {
                        p2 = IsMouseOverExclaminationIcon(p,br);
						if(p2 != Point.Empty && !(bool)_NeedGroupBoxToolTip.Tag)
						{
                            _NeedGroupBoxToolTip.Tag = true;
                            _NeedGroupBoxToolTip.Show(_rm.GetString("GroupDataHelp"),this,p2);                                
                            break;
						}

                    }
                }

				
            }
            // p2 also stays empty while a rubber band is drawn, so the tip is hidden then too.
            if(p2 ==  Point.Empty)
            {
                _NeedGroupBoxToolTip.Tag = false;
                _NeedGroupBoxToolTip.Hide(this);
            }
            SetCursor();

            // The rubber band follows the pointer. Its size is the pointer minus the origin and
            // may be negative; NormalizeRect turns it positive before use.
            if(DragAction == DraggingAction.AddNewReport || DragAction == DraggingAction.MouseRect)
            {
                if(MouseSelecetion != RectangleF.Empty)
                {
                    MouseSelecetion.Size = new SizeF(e.X-MouseSelecetion.Location.X,e.Y-MouseSelecetion.Location.Y);
                    Invalidate();
                }
            }
            else
            {
                if(!DraggingStart.IsEmpty)
                {
                    // Converts the pixel motion since the last event into page units. With
                    // fScaling 2, a 6 px move gives 3 units. Resetting DraggingStart makes the
                    // next event measure only new motion.
                    dX = (e.X-DraggingStart.X)/fScaling;
                    dY = (e.Y-DraggingStart.Y)/fScaling;

                    DraggingStart = e.Location;

                    newX = 0;
                    newY = 0;
                    x = 0;
                    y = 0;
                    sizeX = 0;
                    sizeY = 0;
                    // newX and newY change the size, and x and y shift the location. A left or top
                    // handle shifts the origin by the delta and changes the size by minus the
                    // delta, so the opposite edge stays put. For SizeLeft, dX = -3 adds 3 to the
                    // width and subtracts 3 from X.
                    switch(DragAction)
                    {
                        case DraggingAction.Move:
                            x = dX; 
                            y = dY;
                            break;
                        case DraggingAction.SizeLeft:
                            newX = -dX;
                            x = dX;
                            break;
                        case DraggingAction.SizeTop:
                            newY = -dY;
                            y = dY;
                            break;
                        case DraggingAction.SizeRight:
                            newX = dX;
                            break;
                        case DraggingAction.SizeBottom:
                            newY = dY;
                            break;
                        case DraggingAction.SizeTopLeft:
                            newX = -dX;
                            newY = -dY;
                            x = dX;
                            y = dY;
                            break;
                        case DraggingAction.SizeTopRight:
                            newX = dX;
                            newY = -dY;
                            y = dY;
                            break;
                        case DraggingAction.SizeBottomRight:
                            newY = dY;
                            newX = dX;
                            break;
                        case DraggingAction.SizeBottomLeft:
                            newY = dY;
                            newX = -dX;
                            x = dX;
                            break;

                        // A vertical layout grip only produces a beep; nothing is moved.
                        case DraggingAction.LayoutVert:
                            System.Console.Beep();
                            break;
                        // Slides the grabbed horizontal layout point between its neighbours and
                        // tells the owner it moved. Points with the same ID in other selected
                        // layouters of exactly the same type then follow. For example, with
                        // borders 20 and 50, a point at 48 dragged by +5 is clamped to 50.
                        case DraggingAction.LayoutHorz:
                            if(_DragLayoutPoint != null)
                            {
                                float left;
                                float right;
                                GetLayoutDragBorder(_DragLayoutPoint,out left,out right);
                                float pos;
                                pos = _DragLayoutPoint.Position+dX;
                                if(pos < left)
                                {
                                    pos = left;
                                }
                                if(pos > right)
                                {
                                    pos = right;
                                }
                                _DragLayoutPoint.Position = pos;
                                _DragLayoutPoint.Owner.OnLayoutPointMoved(_DragLayoutPoint);

                                foreach(SelectedReport sr in Selection.SelectedReports)
                                {
                                    BaseReport br = sr.Report;
                                    if(br is GraficLayouter)
                                    {
                                        // Only other instances of the grabbed point's exact
                                        // runtime type are synchronised, matched by point ID.
                                        if(br.GetType() == _DragLayoutPoint.Owner.GetType() && br != _DragLayoutPoint.Owner)
                                        {
                                            foreach(LayoutPoint lp in ((br) as GraficLayouter).LayoutPoints)
                                            {
                                                if(lp.ID == _DragLayoutPoint.ID)
                                                {
                                                    lp.Position = _DragLayoutPoint.Position;
                                                    lp.Owner.OnLayoutPointMoved(lp);
                                                }
                                            }
                                        }
                                    }
                                }



                            }
                            break;
                    }
                    // During a move, the group box under the pointer is highlighted as a drop
                    // target. ResetVAreas clears the previous highlight on every event. Inside a
                    // nested layer, leaving the innermost area flags the drag as going out of the
                    // group.
                    if(DragAction == DraggingAction.Move)
                    {
                        BaseReport hitNOde = IsMouseOverGroupBox(p);

                        VisualAreas.ResetVAreas();
                        if(hitNOde != null)
                        {
                            VisualAreas.AddVisualArea(BaseReport.ScaleRect(hitNOde.Bounds,fScaling),offset);
                        }
                        else
                        {
                            if(Layers.Count > 0)
                            {
                                if(VisualAreas.MouseOuterRim(e.Location) > 0)
                                {
                                    VisualAreas.ItemDragOutOfGroupBox = true;
                                }
                            }
                        }
                    }
					
					
                    // Skipped when the chosen mode produced no change, for example after a
                    // layout-point drag.
                    if((newY !=0 || newX != 0 || y != 0 || x != 0))
                    {
                        BaseReport br;
                        foreach(SelectedReport sr in Selection.SelectedReports)
                        {
                            br = sr.Report;
                            if(newX != 0 || newY != 0)
                            {
                                #region newSize

                                // Each axis keeps a minimum size of 2 units. A change that would
                                // go below it is dropped for that axis, and the delta is zeroed.
                                // For example, width 3 with newX = -2 would give 1, so the width
                                // is left unchanged.
                                if(br.Size.Width+newX >= 2)
                                {
                                    sizeX = newX;
                                }
                                else
                                {
                                    sizeX = 0;
                                    dX = 0;
                                }
                                if(br.Size.Height+newY >= 2)
                                {
                                    sizeY = newY; 
                                }
                                else
                                {
                                    sizeY = 0;
                                    dY = 0;
                                }
                                #endregion
                                _bChanged = true;
                                br.Size = new SizeF(br.Size.Width+sizeX,br.Size.Height+sizeY);
                            }

                            // When resizing, the location shifts only on an axis whose size
                            // actually changed, so a left or top handle held at the minimum size
                            // does not slide the item. When moving, the plain deltas are used.
                            if(DragAction != DraggingAction.Move)
                            {
                                if(newX != 0 && sizeX != 0)
                                {
                                    dX = x;
                                }
                                else
                                {
                                    dX = 0;
                                }
                                if(newY != 0 && sizeY != 0)
                                {
                                    dY = y;
                                }
                                else
                                {
                                    dY = 0;
                                }

                            }
                            else
                            {
                                dX = x;
                                dY = y;
                            }
                            // Items can lock either axis against user moves; locked axes get a
                            // zero delta.
                            if(br is SelectableReport)
                            {
                                if(!((SelectableReport)br).AllowUserMoveX)
                                {
                                    dX = 0;
                                }
                                if(!((SelectableReport)br).AllowUserMoveY)
                                {
                                    dY = 0;
                                }
                            }
                            // Header items may rise to y = 0 and body items only to the page's
                            // TopBorder. Footer items keep the default of 0. For example, with
                            // TopBorder 20, a body item at y = 21 dragged up by 5 stops at 20.
                            float minY = 0;
                            switch (CurrentPagePart)
                            {

                                case PagePart.PageHeader:
                                    minY = 0;
                                    break;
                                case PagePart.PageBody:
                                    minY = _ReportPage.TopBorder;
                                    break;
                            }
                            br.Location = new PointF(br.Location.X+dX,Math.Max(minY,br.Location.Y+dY));
                            _bChanged = true;
                        }

                    }

                    // Items may now reach lower, so the scroll range is recomputed before
                    // repainting.
                    _BodyScrollBar.Maximum = GetMaximumScrollOffset();
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Finds how far a layout point may move. Its neighbours in the owner's LayoutPoints list,
        /// by index, bound it, and the ends of the list fall back to 0 and the owner report's
        /// width. A point whose ID is not in the list gets that full range.
        /// </summary>
        private void GetLayoutDragBorder(LayoutPoint p,out float fLeft,out float fRight)
        {
            int pos = -1;
            for(int i = 0; i < p.Owner.LayoutPoints.Count;i++)
            {
                if(p.Owner.LayoutPoints[i].ID == p.ID)
                {
                    pos = i;
                    break;
                }
            }
            fLeft = 0;
            fRight = p.Owner.Report.Bounds.Width;
            if(pos >= 0)
            {
                if(pos > 0)
                {
                    fLeft = p.Owner.LayoutPoints[pos-1].Position;
                }
                if(pos < p.Owner.LayoutPoints.Count-1)
                {
                    fRight = p.Owner.LayoutPoints[pos+1].Position;
                }
            }
        }

        /// <summary>
        /// Hit-tests the exclamation icon of an item that needs a group box, using the same
        /// rectangle DrawGroupedState paints. On a hit it returns a tooltip anchor centred over the
        /// icon and 45 px above it; otherwise it returns Point.Empty.
        /// </summary>
        private Point IsMouseOverExclaminationIcon(Point MouseLocation,BaseReport br)
        {
            if(NeedGroupBoxForData(br))
            {
                Rectangle r = new Rectangle((int)((br.Location.X+br.Size.Width)*fScaling+_RelativeGroupInfoLocation.X),(int)(br.Location.Y*fScaling+this._RelativeGroupInfoLocation.Y),(int)_RelativeGroupInfoLocation.Width,(int)_RelativeGroupInfoLocation.Height);
                if(r.IntersectsWith(new Rectangle(MouseLocation,new Size(1,1))))
                {
                    return new Point(r.X+r.Width/2,r.Y-45);
                }
            }
            return Point.Empty;
        }

        /// <summary>
        /// Changes the active band only when idle: no drag, no rubber band and no nested layer
        /// open. Editing then continues at the top level of the new band's item list.
        /// </summary>
        private void SelectPagePart(Point p)
        {
            PagePart ClickedPart = GetPagePart(p);
            if(CurrentPagePart != ClickedPart && DraggingStart.IsEmpty && DragAction != DraggingAction.MouseRect && MouseSelecetion == RectangleF.Empty && Layers.Count == 0)
            {
                CurrentPagePart = ClickedPart;
                if(CurrentPagePart == PagePart.PageHeader)
                {
                    CurrentLayerReports = _ReportPage.ReportHeadItems;
                }
                else if(CurrentPagePart == PagePart.PageFeeter)
                {
                    CurrentLayerReports = _ReportPage.ReportFeetItems;
                }
                else
                {
                    CurrentLayerReports = _ReportPage.ReportBodyItems;
                }
                Invalidate();
            }
        }

        /// <summary>
        /// Classifies a client point by fixed pixel limits. The header runs from 0 to
        /// (TopBorder+HeaderSize)*fScaling and the footer from GetFeeterOffset to Height. For
        /// example, TopBorder 10, HeaderSize 20 and fScaling 2 put pixel 60 in the header and pixel
        /// 61 in the body. Points above the control also count as body.
        /// </summary>
        private PagePart GetPagePart(Point p)
        {
            PagePart Result;
            int Header = (int)((_ReportPage.TopBorder+_ReportPage.HeaderSize)*fScaling);
            int Feeter = (int)(Height - (_ReportPage.BottomBorder+_ReportPage.FooterSize)*fScaling);
            if(p.Y >= 0 && p.Y <= Header)
            {
                Result = PagePart.PageHeader;
            }
            else if(p.Y >= Feeter && p.Y <= Height)
            {
                Result = PagePart.PageFeeter;
            }
            else
            {
                Result = PagePart.PageBody;
            }
            return Result;
        }

        /// <summary>
        /// In add mode, the press fixes the rectangle origin. Otherwise a left press on a selected
        /// item or one of its layout grips starts a drag and records an undo snapshot before
        /// anything changes. Any other press begins a rubber band.
        /// </summary>
        private void OnMouseDown(object sender, MouseEventArgs e)
        {
            bool bDraggingAlreadyStarted = false;
            Point p = e.Location;
            if(CurrentPagePart == PagePart.PageBody)
            {
                p.Y -= (int)fBodyScrollOffset;
            }
            else if(CurrentPagePart == PagePart.PageFeeter)
            {
                p.Y -= (int)GetFeeterOffset();
            }
            if(DragAction == DraggingAction.AddNewReport)
            {
                MouseSelecetion = new RectangleF(e.Location,new SizeF(0,0));
            }
            else
            {
                foreach(SelectedReport sr in Selection.SelectedReports)
                {
                    BaseReport br = sr.Report;
                    if((br is GraficLayouter))
                    {
                        // Recomputed for each selected item. Because the loop stops at the first
                        // hit, the value kept belongs to the item that started the drag.
                        _DragLayoutPoint = GetMouseOverLayoutPoint(p,br as GraficLayouter);
                    }
                    else
                    {
                        _DragLayoutPoint = null;
                    }
                    // When no drag is running, this call also sets DragAction from the handle
                    // under the pointer, which the following moves then apply.
                    if(GetMouseOverDraggingOption(p,br.Bounds) || _DragLayoutPoint != null)
                    {
                        // A right press over a selected item does not start a drag. It falls
                        // through to a zero-size rubber band, which OnMouseUp turns into opening a
                        // context menu.
                        if(MouseButtons == MouseButtons.Left && DraggingStart.IsEmpty)
                        {
                            DraggingStart = e.Location;
                            Selection.AddToUndoList();
                            bDraggingAlreadyStarted = true;
                        }
                        break;
                    }
                }
            }
			
            if(!bDraggingAlreadyStarted && DragAction != DraggingAction.AddNewReport)
            {
                DragAction = DraggingAction.MouseRect;
                MouseSelecetion = new RectangleF(e.Location,new SizeF(0,0));
            }
        }

        /// <summary>
        /// Creates an instance of the pending type through its public parameterless constructor,
        /// which Activator requires. A DockableLabelValue tag binds labels and value boxes to that
        /// value. Selectable items then load their controls.
        /// </summary>
        private BaseReport GenerateNewReport()
        {
            BaseReport br = (BaseReport)Activator.CreateInstance(NewReportTypeToAdd);
            if(br is ReportLabel && TagForNewReport is DockableLabelValue)
            {
                (br as ReportLabel).DockableValue = (DockableLabelValue)TagForNewReport;
            }
            if(br is ReportValueBox && TagForNewReport is DockableLabelValue)
            {
                (br as ReportValueBox).DockOnValue = (DockableLabelValue)TagForNewReport;
            }
            if(br is SelectableReport)
            {
                ((SelectableReport)(br as SelectableReport)).LoadControls();
            }
            return br;
        }

        /// <summary>
        /// Turns the released rectangle into a new item in the current layer and selects it. The
        /// pixel rectangle is converted to page units, and the scroll offset is added back for the
        /// body.
        /// </summary>
        private void AddTheNewReport()
        {
            Cursor = Cursors.WaitCursor;
            BaseReport br = null;
            if(NewReportTypeToAdd != null)
            {
                br = GenerateNewReport();
            }
            RectangleF r = NormalizeRect(MouseSelecetion);

            if(br != null)
            {
                // Example: with fScaling 2, offset -200 and a rectangle at (100,300), the location
                // is (50, 150+100) = (50,250).
                br.Location = new PointF(r.Location.X/fScaling,r.Location.Y/fScaling-fBodyScrollOffset/fScaling);
                // A rectangle no more than 2 px in both directions keeps the type's default size.
                // Otherwise, a 60×40 px rectangle at fScaling 2 gives a 30×20 item.
                if(r.Width > 2 || r.Height > 2)
                {
                    br.Size = new SizeF(r.Size.Width/fScaling,r.Size.Height/fScaling);							
                }
                // Footer positions are measured from the footer's top pixel and ignore the body
                // scroll.
                if(CurrentPagePart == PagePart.PageFeeter)
                {
                    br.Location = new PointF(br.Location.X,(r.Location.Y-GetFeeterOffset())/fScaling);

                }
                // Lands in whatever list is being edited, which may be a group box's SubReports.
                CurrentLayerReports.Add(br);
                Selection.ClearSelection();
                Selection.AddSelection(br,GetOwnedCollection(br));
                RefreshData();
                LoadNamesForReportItems();
                _BodyScrollBar.Maximum = GetMaximumScrollOffset();
                br = null;
            }

            Cursor = Cursors.Arrow;
            // Raised even when no type was pending and nothing was created.
            if(OnUserAddedReportItem != null)
            {
                OnUserAddedReportItem();
            }
            _bChanged = true;
        }

        /// <summary>
        /// Finds the list that holds an item. The three band lists are checked first, then the
        /// parent's SubReports, and null is returned when neither applies. The selection keeps this
        /// list so that delete can remove the item from the right place.
        /// </summary>
        private List<BaseReport> GetOwnedCollection(BaseReport br)
        {

            if(_ReportPage.ReportHeadItems.Contains(br))
            {
                return _ReportPage.ReportHeadItems;
            }
            if(_ReportPage.ReportBodyItems.Contains(br))
            {
                return _ReportPage.ReportBodyItems;
            }
            if(_ReportPage.ReportFeetItems.Contains(br))
            {
                return _ReportPage.ReportFeetItems;
            }
            if(br.Base != null)
            {
                return br.Base.SubReports;
            }
            else
            {
                return null;
            }

        }

        /// <summary>
        /// Passes the user name to the page, reloads values from _ValueFile and repaints.
        /// </summary>
        public void RefreshData()
        {
            _ReportPage.LoggedUser = _LoggedUserName;
            _ReportPage.LoadValues(_ValueFile);
            Invalidate();
        }

        /// <summary>
        /// Finishes whatever the press started. A drag is committed, and possibly reparented into
        /// or out of a group box. A click picks, exits a nested layer or opens a context menu. A
        /// rubber band selects, and an add rectangle creates an item.
        /// </summary>
        private void OnMouseUp(object sender, MouseEventArgs e)
        {
            Point p = e.Location;
            Focus();
            if(CurrentPagePart == PagePart.PageBody)
            {
                p.Y -= (int)fBodyScrollOffset;
            }
            else if(CurrentPagePart == PagePart.PageFeeter)
            {
                p.Y -= (int)GetFeeterOffset();
            }
            // A band smaller than 3 px on both axes counts as a click. Resetting the mode means no
            // rubber selection happens, and a pending add is also dropped without creating an
            // item.
            if(MouseSelecetion != RectangleF.Empty && Math.Abs(MouseSelecetion.Size.Width) < 3 && Math.Abs(MouseSelecetion.Size.Height) < 3)
            {
                DragAction = DraggingAction.None;				
            }
            // A drag was running. It ends here, and the grabbed layout point is released.
            if(!DraggingStart.IsEmpty)
            {
                DraggingStart = Point.Empty;
                _DragLayoutPoint = null;
                if(DragAction == DraggingAction.Move)
                {
                    // Dropping a moved selection onto a group box moves each item into the box and
                    // out of the current layer. The box then becomes the only selection.
                    BaseReport hitNode = IsMouseOverGroupBox(p);
                    if(hitNode != null)
                    {
                        foreach(SelectedReport sr in Selection.SelectedReports)
                        {
                            hitNode.AddReport(sr.Report);
                            CurrentLayerReports.Remove(sr.Report);
                        }
                        RefreshData();
                        Selection.ClearSelection();
                        Selection.AddSelection(hitNode,GetOwnedCollection(hitNode));
                    }
                    else
                    {
                        // OuterRim is how many nested areas the pointer has left. Each item is
                        // attached to the ancestor that many levels above its parent, or to the
                        // active band's top level if there is none. For example, an item in box B
                        // inside box A with OuterRim 1 goes into A, and with OuterRim 2 it goes to
                        // the band.
                        int OuterRim = VisualAreas.MouseOuterRim(e.Location);
                        if(Layers.Count > 0)
                        {
                            if(OuterRim > 0)
                            {
                                BaseReport UpperNode; 
                                BaseReport br;
                                foreach(SelectedReport sr in Selection.SelectedReports)
                                {
                                    br = sr.Report;
                                    UpperNode = br.Base;
                                    for(int i = 0; i < OuterRim;i++)
                                    {
                                        if(UpperNode != null)
                                        {
                                            UpperNode = UpperNode.Base;
                                        }
                                    }
                                    if(br.Base != null)
                                    {
                                        br.Base.RemoveReport(br);
                                        if(UpperNode == null)
                                        {
                                            if(CurrentPagePart == PagePart.PageHeader)
                                            {
                                                _ReportPage.ReportHeadItems.Add(br);
                                            }
                                            else if(CurrentPagePart == PagePart.PageFeeter)
                                            {
                                                _ReportPage.ReportFeetItems.Add(br);
                                            }
                                            else
                                            {
                                                _ReportPage.ReportBodyItems.Add(br);
                                            }
                                        }
                                        else
                                        {
                                            UpperNode.AddReport(br);
                                        }
                                    }
                                }
                                Selection.ClearSelection();
                                // The view follows the items outward by leaving the same number of
                                // layers.
                                for(int i = 0; i < OuterRim;i++)
                                {
                                    CurrentLayerReports = Layers.Pop();
                                    VisualAreas.PopArea();
                                }

                            }
                        }
                    }
                }
                // The drop-target highlight is cleared whether or not the drag regrouped anything.
                VisualAreas.ResetVAreas();
                Invalidate();

            }
            else
            {

                // A click outside the open nested areas closes that many layers and clears the
                // selection.
                int OuterRim = VisualAreas.MouseOuterRim(e.Location);
                if(OuterRim > 0)
                {
                    Selection.ClearSelection();
                    for(int i = 0; i < OuterRim;i++)
                    {
                        CurrentLayerReports = Layers.Pop();
                        VisualAreas.PopArea();
                    }
                    Invalidate();
                }
				
                else if(e.Button == MouseButtons.Right && Selection.SelectedReports.Count > 0)
                {
                    // A right click opens the multi-item menu when several items are selected and
                    // the single-item menu otherwise.
                    if(Selection.SelectedReports.Count > 1)
                    {
                        MultiReportCM.Show(this,e.Location);
                    }
                    else
                    {
                        ReportCM.Show(this,e.Location);
                    }

                }
                else
                {
                    // A plain click replaces the selection; with Shift held it adds to it.
                    GetSelections(!bShiftKeyDown);
                }
            }

            // Completes an add rectangle or a rubber band. In every case the mode and rectangle
            // are reset afterwards.
            if(MouseSelecetion != RectangleF.Empty)
            {
                if(DragAction == DraggingAction.AddNewReport)
                {
                    DragAction = DraggingAction.None;
                    AddTheNewReport();
                }
                else if(DragAction == DraggingAction.MouseRect)
                {
                    SelectReports();
                    Invalidate();
                }
                DragAction = DraggingAction.None;
                MouseSelecetion = RectangleF.Empty;
            }
        }
		
        /// <summary>
        /// Selects every item in the current layer whose bounds intersect the rubber band. The band
        /// offset is taken from the band under the rectangle's origin, and the comparison is done
        /// in page units after dividing by fScaling. Items in other bands or layers are not
        /// considered.
        /// </summary>
        public void SelectReports()
        {
            List<BaseReport> CurrentlyUsedLayer = null;
            Selection.ClearSelection();
            PagePart pp = GetPagePart(new Point((int)MouseSelecetion.X,(int)MouseSelecetion.Y));
            CurrentlyUsedLayer = CurrentLayerReports;
            if(CurrentlyUsedLayer != null)
            {
                RectangleF SelRect = NormalizeRect(MouseSelecetion);
                if(pp == PagePart.PageBody)
                {
                    SelRect.Y -= (int)fBodyScrollOffset;
                }
                else if(pp == PagePart.PageFeeter)
                {
                    SelRect.Y -= (int)GetFeeterOffset();
                }
                foreach(BaseReport br in CurrentlyUsedLayer)
                {
                    if(br.Bounds.IntersectsWith(new RectangleF(SelRect.X/fScaling,SelRect.Y/fScaling,SelRect.Width/fScaling,SelRect.Height/fScaling)) && !Selection.IsSelected(br))
                    {
                        Selection.AddSelection(br,GetOwnedCollection(br));
                    }
                }
            }
        }
        /// <summary>
        /// Shows the auto text layout entry only when every selected item is a label or a value
        /// box. When it is put back, it is appended at the end of the menu.
        /// </summary>
        private void OnMultiItemContextMenuOpening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            bool bHasNonLabels = false;
            foreach(SelectedReport sr in Selection.SelectedReports)
            {
                if(!(sr.Report is ReportValueBox || sr.Report is ReportLabel))
                {
                    bHasNonLabels = true;
                    break;
                }
            }
            if(bHasNonLabels)
            {
                MultiReportCM.Items.Remove(AutoTextLayoutTSItem);
                return;
            }
            if(!MultiReportCM.Items.Contains(AutoTextLayoutTSItem))
            {
                MultiReportCM.Items.Add(AutoTextLayoutTSItem);
            }
        }
		
        /// <summary>
        /// Picks the first selectable item in the current layer that lies under the current mouse
        /// position, read directly and not from event arguments. Items are painted in list order,
        /// so the first match is the one painted earliest. The loop stops at that item even when it
        /// is already selected.
        /// </summary>
        private void GetSelections(bool bCleanUp)
        {
            Point p = PointToClient(Control.MousePosition);
            if(bCleanUp) 
            { 
                Selection.ClearSelection(); 
            }

            // Any open input editor is closed before the selection changes.
            HideShownInputControl();
            if(CurrentPagePart == PagePart.PageBody)
            {
                p.Y -= (int)fBodyScrollOffset;
            }
            else if(CurrentPagePart == PagePart.PageFeeter)
            {
                p.Y -= (int)GetFeeterOffset();
            }

			
            foreach(BaseReport br in CurrentLayerReports)
            {
                if(br is SelectableReport && (br as SelectableReport).IsSelectable)
						
                {
                    if(PtInRectScaled(p,br.Bounds))
                    {
                        if(!Selection.IsSelected(br))
                        {
                            Selection.AddSelection(br,GetOwnedCollection(br));
                        }
                        break;
                    }
                }
            }
            this.Invalidate();
        }

        /// <summary>
        /// Returns the first group box in the current layer that lies under the point and accepts
        /// drags. Selected boxes are skipped, so a box being dragged is never its own drop target.
        /// </summary>
        private BaseReport IsMouseOverGroupBox(Point p)
        {
            foreach(BaseReport br in CurrentLayerReports)
            {
                if(br is ReportBox)
                {
                    if(PtInRectScaled(p,br.Bounds))
                    {
                        if((br as ReportBox).CanHandeDrag)
                        {
                            if(!Selection.IsSelected(br))
                            {
                                return br;
                            }
                        }
                    }
                }
            }
            return null;
        }

        private void ShowOnlinePropertie()
        {
            if(Selection.SelectedReports.Count == 1)
            {
                if(_ReportPage.ReportBodyItems[0].ReportControl != null)
                {
                    if(_ReportPage.ReportBodyItems[0].ReportControl.OnlinePropertie != null)
                    {
                        ShownOnlinePropertie = _ReportPage.ReportBodyItems[0].ReportControl.OnlinePropertie;
                        Controls.Add(ShownOnlinePropertie);
                        ShownOnlinePropertie.BringToFront();
                        ShownOnlinePropertie.Show();
                    }
                }
            }
        }

        private void HideOnlinePropertie()
        {
            if(ShownOnlinePropertie != null)
            {
                ShownOnlinePropertie.Hide();
                Controls.Remove(ShownOnlinePropertie);
                ShownOnlinePropertie = null;
            }
        }

        /// <summary>
        /// Maps each mode to a cursor. Opposite handles share one: left and right use SizeWE, and
        /// top-left and bottom-right use SizeNWSE. Horizontal layout grips use SizeWE and vertical
        /// ones SizeNS. Any mode not listed, such as rubber band or none, gets the arrow.
        /// </summary>
        private void SetCursor()
        {
            if(CurrentCursor != DragAction)
            {
                CurrentCursor = DragAction;
                if(DragAction == DraggingAction.SizeLeft || DragAction == DraggingAction.SizeRight)
                {
                    Cursor = Cursors.SizeWE;
                }
                else if(DragAction == DraggingAction.SizeTop || DragAction == DraggingAction.SizeBottom)
                {
                    Cursor = Cursors.SizeNS;
                }
                else if(DragAction == DraggingAction.SizeTopLeft || DragAction == DraggingAction.SizeBottomRight)
                {
                    Cursor = Cursors.SizeNWSE;
                }
                else if(DragAction == DraggingAction.SizeTopRight || DragAction == DraggingAction.SizeBottomLeft)
                {
                    Cursor = Cursors.SizeNESW;
                }
                else if(DragAction == DraggingAction.Move)				
                {
                    Cursor = Cursors.SizeAll;
                }
                else if(DragAction == DraggingAction.AddNewReport)				
                {
                    Cursor = Cursors.Cross;
                }
                else if(DragAction == DraggingAction.LayoutVert)
                {
                    Cursor = Cursors.SizeNS;
                }
                else if(DragAction == DraggingAction.LayoutHorz)
                {
                    Cursor = Cursors.SizeWE;
                }
                else
                {
                    Cursor = Cursors.Arrow;
                }
            }
        }

        /// <summary>
        /// The rectangle is in page units and the point in pixels.
        /// </summary>
        private bool PtInRectScaled(Point p,RectangleF r)
        {
            return PtInRectScaled(p,r.Left,r.Top,r.Right,r.Bottom);
        }

        /// <summary>
        /// Divides the pixel point by fScaling and tests it against the edges, inclusive on all
        /// four sides. For example, with fScaling 2, pixel (40,10) is unit (20,5) and lies inside
        /// (10,0)-(20,8).
        /// </summary>
        private bool PtInRectScaled(Point p,float fX1,float fY1,float fX2,float fY2)
        {
            if(((fX1 <= p.X/fScaling) && (p.X/fScaling <= fX2))
                && ((fY1 <= p.Y/fScaling) && (p.Y/fScaling <= fY2)))
            {
                return true;
            }
			
            return false;
        }

        /// <summary>
        /// Only when no drag is running: any point within one page unit of the bounds means Move,
        /// then small squares at corners and edge midpoints turn it into a size mode. The tests run
        /// in a fixed order and the first match wins. The tolerance is in page units, so at
        /// fScaling 3 a handle is about 6 to 9 pixels wide. Returns true for any point inside the
        /// enlarged bounds.
        /// </summary>
        private bool GetMouseOverDraggingOption(Point p,RectangleF r)
        {
            if(PtInRectScaled(p,r.Left-1,r.Top-1,r.Right+1,r.Bottom+1) && DraggingStart.IsEmpty)
            {
                DragAction = DraggingAction.Move;
                if(PtInRectScaled(p,r.Left-1,r.Top-1,r.Left+2,r.Top+1))
                {
                    DragAction = DraggingAction.SizeTopLeft;
                }
                else if(PtInRectScaled(p,r.Left+r.Width/2-1,r.Top-1,r.Left+r.Width/2+1,r.Top+1))
                {
                    DragAction = DraggingAction.SizeTop;
                }
                else if(PtInRectScaled(p,r.Right-1,r.Top-1,r.Right+2,r.Top+1))
                {
                    DragAction = DraggingAction.SizeTopRight;
                }
                else if(PtInRectScaled(p,r.Right-1,r.Top+r.Height/2-1,r.Right+1,r.Top+r.Height/2+1))
                {
                    DragAction = DraggingAction.SizeRight;
                }
                else if(PtInRectScaled(p,r.Right-1,r.Bottom-1,r.Right+1,r.Bottom+1))
                {
                    DragAction = DraggingAction.SizeBottomRight;
                }
                else if(PtInRectScaled(p,r.Left+r.Width/2-1,r.Bottom-1,r.Left+r.Width/2+1,r.Bottom+1))
                {
                    DragAction = DraggingAction.SizeBottom;
                }
                else if(PtInRectScaled(p,r.Left-1,r.Bottom-1,r.Left+1,r.Bottom+1))
                {
                    DragAction = DraggingAction.SizeBottomLeft;
                }
                else if(PtInRectScaled(p,r.Left-1,r.Top+r.Height/2-1,r.Left+2,r.Top+r.Height/2+1))
                {
                    DragAction = DraggingAction.SizeLeft;
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Grips docked on the top or bottom edge slide sideways (LayoutHorz); any other dock gives
        /// LayoutVert.
        /// </summary>
        private bool GetMouseOverLayoutDraggingOption(Point p, GraficLayouter gl)
        {
            LayoutPoint lp = GetMouseOverLayoutPoint(p,gl);
            if(lp != null)
            {
                if(lp.DockBorder == LayoutPoint.Dock.Top || lp.DockBorder == LayoutPoint.Dock.Bottom)
                {
                    DragAction = DraggingAction.LayoutHorz;
                }
                else
                {
                    DragAction = DraggingAction.LayoutVert;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Builds each grip's hit box from the grip image's size. It is anchored at the report's
        /// left edge plus the point's position, both scaled. Top grips are tested at (-4,-15) from
        /// the top edge, as DrawLayoutPoints draws them, and bottom grips at (-4,+8) from the
        /// bottom edge. Points with other docks are never hit.
        /// </summary>
        private LayoutPoint GetMouseOverLayoutPoint(Point p,GraficLayouter gl)
        {
            RectangleF r = RectangleF.Empty;
            if(gl.LayoutPoints != null)
            {
                foreach(LayoutPoint lp in gl.LayoutPoints)
                {
                    switch(lp.DockBorder)
                    {
                        case LayoutPoint.Dock.Top:
                            r = new RectangleF(gl.Report.Location.X*fScaling+lp.Position*fScaling,gl.Report.Location.Y*fScaling,Properties.Resources.LayoutGrap.Width,Properties.Resources.LayoutGrap.Height);
                            r.Offset(-4,-15);
                            if(r.IntersectsWith(new RectangleF(p,new SizeF(1,1))))
                            {
                                return lp;								
                            }
                            break;
                        case LayoutPoint.Dock.Bottom:						
                            r = new RectangleF(gl.Report.Location.X*fScaling+lp.Position*fScaling,(gl.Report.Location.Y+gl.Report.Size.Height)*fScaling,Properties.Resources.LayoutGrap.Width,Properties.Resources.LayoutGrap.Height);
                            r.Offset(-4,8);
                            if(r.IntersectsWith(new RectangleF(p,new SizeF(1,1))))
                            {
                                return lp;								
                            }
                            break;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Paints in a fixed order so later layers cover earlier ones. First the scrolled body,
        /// clipped between header and footer. Then the header and footer, each over a background
        /// fill. Then margins, nested areas, rubber band, band tint and frame in plain pixels.
        /// Last, the names and grips of selected items in their band's transform.
        /// </summary>
        private void OnPaint(object sender, PaintEventArgs e)
        {
            float fa4Scaling;
            Graphics g = e.Graphics;

            RectangleF HeaderRegion = new RectangleF(0,0,Width,(_ReportPage.TopBorder+_ReportPage.HeaderSize)*fScaling);
            RectangleF FeetRegion = new RectangleF(0,GetFeeterOffset(),Width,Bottom-GetFeeterOffset());
			
            // Ratio of the control's width in millimetres (pixels / DPI × 25.4) to the paper
            // width, handed to each item's Draw. For example, 794 px at 96 DPI is 210 mm, which
            // against a paper width of 210 gives 1.0.
            fa4Scaling = Width/g.DpiX*25.4f/_ReportPage.PaperSize.Width;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // The body is clipped to the strip between the header bottom and the footer top, so
            // scrolled items cannot spill into either.
            g.SetClip(new RectangleF(0,(_ReportPage.TopBorder+_ReportPage.HeaderSize)*fScaling,Width,GetFeeterOffset()-(_ReportPage.TopBorder+_ReportPage.HeaderSize)*fScaling));
            // The scroll shift is applied as a transform, so items draw at their unscrolled scaled
            // positions.
            g.TranslateTransform(0,fBodyScrollOffset);
            foreach(BaseReport br in _ReportPage.ReportBodyItems)
            {
                if(br is DrawableReport)
                {
                    DrawableReport dr = (DrawableReport)br;
                    dr.Draw(g,fScaling,fa4Scaling);
                    DrawGroupedState(g,br);
                }
            }
            g.ResetTransform();
            g.ResetClip();
            g.SetClip(HeaderRegion);
            // The header is filled before its items are drawn, which hides any body content left
            // under it.
            g.FillRectangle(BackgroundBrush,HeaderRegion);
            foreach(BaseReport br in _ReportPage.ReportHeadItems)
            {
                if(br is DrawableReport)
                {
                    DrawableReport dr = (DrawableReport)br;
                    dr.Draw(g,fScaling,fa4Scaling);
                    DrawGroupedState(g,br);
                }
            }
            g.ResetClip();
            g.SetClip(FeetRegion);
            g.FillRectangle(BackgroundBrush,FeetRegion);
            // Footer items are positioned relative to the footer's top pixel, matching how
            // OnMouseMove and OnMouseUp treat footer points.
            g.TranslateTransform(0,GetFeeterOffset());
            foreach(BaseReport br in _ReportPage.ReportFeetItems)
            {
                if(br is DrawableReport)
                {
                    DrawableReport dr = (DrawableReport)br;
                    dr.Draw(g,fScaling,fa4Scaling);
                    DrawGroupedState(g,br);
                }
            }

            g.ResetTransform();
            g.ResetClip();
			
            DrawPageBounds(g,fScaling);
            VisualAreas.Draw(g);

            DrawSelection(g);
            DrawPagePart(g);
            g.DrawRectangle(DisignerRectPen,0,0,Width-1,Height);

            // Names and grips are drawn in the active band's transform. Header items need no
            // shift, and the transform is reset after each item.
            foreach(SelectedReport sr in Selection.SelectedReports)
            {
                BaseReport br = sr.Report;
                if(CurrentPagePart == PagePart.PageBody)
                {
                    g.TranslateTransform(0,fBodyScrollOffset);
                }
                else if(CurrentPagePart == PagePart.PageFeeter)
                {
                    g.TranslateTransform(0,GetFeeterOffset());
                }
                DrawReportName(g,br);
                if(br is GraficLayouter)
                {
                    DrawLayoutPoints(g,fScaling,br as GraficLayouter);
                }
                g.ResetTransform();
            }
            // The preview's Location is already in client pixels, so only its size is scaled.
            if(_DragReportToAdd != null)
            {
                g.DrawRectangle(DashPen,_DragReportToAdd.Location.X,_DragReportToAdd.Location.Y,_DragReportToAdd.Size.Width*fScaling,_DragReportToAdd.Size.Height*fScaling);
            }
			

        }

        /// <summary>
        /// These grid types get the exclamation icon and the group-box tooltip in the designer.
        /// </summary>
        private bool NeedGroupBoxForData(BaseReport br)
        {
            if(br is ResultGrid ||br is RegressionTabelle || br is PeakTableGrid || br is IntegrationParameterGrid || br is SummaryCalculationGrid)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Draws the icon at the rectangle IsMouseOverExclaminationIcon tests, so what is drawn and
        /// what is hit stay the same.
        /// </summary>
        private void DrawGroupedState(Graphics g, BaseReport br)
        {
            if(NeedGroupBoxForData(br))
            {
                g.DrawImage(Properties.Resources.Exclamination,new RectangleF((br.Location.X+br.Size.Width)*fScaling+this._RelativeGroupInfoLocation.X,br.Location.Y*fScaling+this._RelativeGroupInfoLocation.Y,_RelativeGroupInfoLocation.Width,_RelativeGroupInfoLocation.Height));
            }

        }

        /// <summary>
        /// Writes a selected item's name above its top edge, centred on the point a quarter of the
        /// way across its scaled width. Unnamed or unselectable items show nothing.
        /// </summary>
        private void DrawReportName(Graphics g, BaseReport br)
        {
            if(br is SelectableReport)
            {
                if(br.Name != null)
                {
                    if((br as SelectableReport).IsSelected)
                    {
                        SizeF size;
                        RectangleF r = BaseReport.ScaleRect(br.Bounds,fScaling);

                        size = g.MeasureString(br.Name,ReportNameFont);
                        g.DrawString(br.Name,ReportNameFont,ReportNameBrush,r.Left+r.Width/4-size.Width/2,r.Top-size.Height);
                    }
                }
            }
        }

        /// <summary>
        /// Tints the inactive bands. With the header active, everything below it is tinted; with
        /// the footer active, everything above it. With the body active, the header strip and the
        /// footer strip are tinted.
        /// </summary>
        public void DrawPagePart(Graphics g)
        {
            if(CurrentPagePart == PagePart.PageHeader)
            {
                g.FillRectangle(CurrentPagePartBrush,new Rectangle(0,(int)((_ReportPage.TopBorder+_ReportPage.HeaderSize)*fScaling),Width,Height-(int)((_ReportPage.TopBorder+_ReportPage.HeaderSize)*fScaling)));
            }
            else if(CurrentPagePart == PagePart.PageFeeter)
            {
                g.FillRectangle(CurrentPagePartBrush,new Rectangle(0,0,Width,Height-(int)((_ReportPage.BottomBorder+_ReportPage.FooterSize)*fScaling)));
            }
            else
            {
                g.FillRectangle(CurrentPagePartBrush,new Rectangle(0,0,Width,(int)((_ReportPage.TopBorder+_ReportPage.HeaderSize)*fScaling)));
                g.FillRectangle(CurrentPagePartBrush,new Rectangle(0,(int)GetFeeterOffset(),Width,Bottom-(int)GetFeeterOffset()));
            }
        }

        /// <summary>
        /// Pixel y of the footer's top edge. For example, Height 1000, BottomBorder 10, FooterSize
        /// 15 and fScaling 2 give 1000 - 50 = 950.
        /// </summary>
        private float GetFeeterOffset()
        {
            return Height - (_ReportPage.BottomBorder+_ReportPage.FooterSize)*fScaling;
        }

        private void DrawSelection(Graphics g)
        {
            if(MouseSelecetion != RectangleF.Empty)
            {
                RectangleF r =NormalizeRect(MouseSelecetion);
                g.DrawRectangle(DotPen,r.X,r.Y,r.Width,r.Height);
            }
        }

        /// <summary>
        /// Returns the same rectangle with a non-negative size. For example, (50,80,-30,-20)
        /// becomes (20,60,30,20).
        /// </summary>
        private RectangleF NormalizeRect(RectangleF r)
        {
            return new RectangleF(
                ((r.Width < 0)? r.Left+r.Width : r.Left),
                ((r.Height < 0)? r.Top+r.Height : r.Top),
                ((r.Width < 0)? -r.Width : r.Width),
                ((r.Height < 0)? -r.Height : r.Height));
        }

        /// <summary>
        /// Draws dashed guides across the whole control for the left margin, header bottom, right
        /// margin and footer top. The fScaling parameter shadows the field.
        /// </summary>
        public void DrawPageBounds(Graphics g,float fScaling)
        {
            float boarder;
            boarder = this._ReportPage.LeftBorder*fScaling;
            g.DrawLine(DashPen,boarder,1,boarder,Bottom-1);
            boarder = (this._ReportPage.TopBorder+this._ReportPage.HeaderSize)*fScaling;
            g.DrawLine(DashPen,1,boarder,Right-1,boarder);
            boarder = (this._ReportPage.PaperSize.Width-this._ReportPage.RightBorder)*fScaling;
            g.DrawLine(DashPen,boarder,1,boarder,Bottom-1);
            boarder = GetFeeterOffset();
            g.DrawLine(DashPen,1,boarder,Right-1,boarder);
        }

        /// <summary>
        /// Draws each grip image and a guide line through the item. Top grips sit 15 px above the
        /// top edge with the line starting 10 px above it. Bottom grips sit 10 px below the bottom
        /// edge with the line running 12 px past it.
        /// </summary>
        private void DrawLayoutPoints(Graphics g,float fScaling,GraficLayouter gl)
        {
            RectangleF r = RectangleF.Empty;
            if(gl.LayoutPoints != null && gl.Report != null)
            {
                foreach(LayoutPoint lp in gl.LayoutPoints)
                {
                    switch(lp.DockBorder)
                    {
                        case LayoutPoint.Dock.Top:
                            r = new RectangleF(gl.Report.Location.X*fScaling+lp.Position*fScaling,gl.Report.Location.Y*fScaling,Properties.Resources.LayoutGrap.Width,Properties.Resources.LayoutGrap.Height);
                            g.DrawImage(Properties.Resources.LayoutGrap,(int)r.X-4,(int)r.Y-15,(int)r.Width,(int)r.Height);
                            g.DrawLine(LayoutPen,r.X,gl.Report.Location.Y*fScaling-10,r.X,gl.Report.Bounds.Bottom*fScaling);
                            break;
                        case LayoutPoint.Dock.Bottom:						
                            r = new RectangleF(gl.Report.Location.X*fScaling+lp.Position*fScaling,(gl.Report.Location.Y+gl.Report.Size.Height)*fScaling,Properties.Resources.LayoutGrap.Width,Properties.Resources.LayoutGrap.Height);
                            g.DrawImage(Properties.Resources.LayoutGrap,(int)r.X-4,(int)r.Y+10,(int)r.Width,(int)r.Height);
                            g.DrawLine(LayoutPen,r.X,gl.Report.Location.Y*fScaling,r.X,gl.Report.Bounds.Bottom*fScaling+12);
                            break;
                    }
                }
            }
        }

        private void OnResize(object sender, EventArgs e)
        {
            UpdateView();
        }

        /// <summary>
        /// Recomputes the scale for the new width, moves the scrollbar and repaints; OnResize calls
        /// this.
        /// </summary>
        public void UpdateView()
        {
            if(_ReportPage != null)
            {
                fScaling = _ReportPage.GetScaling(Width);
            }
            ScaleScrollBars();
            Invalidate();
        }

        /// <summary>
        /// Puts the scrollbar at the right edge, spanning exactly the body band from the header
        /// bottom to the footer top.
        /// </summary>
        private void ScaleScrollBars()
        {
            if(_BodyScrollBar != null && _ReportPage != null)
            {
                this._BodyScrollBar.Location = new Point(Width-this._BodyScrollBar.Width-1,(int)((_ReportPage.TopBorder+_ReportPage.HeaderSize)*fScaling));
                this._BodyScrollBar.Size = new Size(_BodyScrollBar.Width,(int)(GetFeeterOffset()-(_ReportPage.TopBorder+_ReportPage.HeaderSize)*fScaling));
            }
        }

        /// <summary>
        /// Builds a separate page for printing: the designer page is saved to a temporary file and
        /// loaded into a new ReportPage, so printing does not touch the edited page. A failure to
        /// load values is ignored. Any other failure makes the property return null.
        /// </summary>
        public PrintDocument PrintDocument
        {
            get
            {
                ReportPage rp;
                try
                {
                    string tmpFilename = Path.GetTempFileName();
                    _ReportPage.Save(tmpFilename);
                    rp = new ReportPage();
                    rp.Load(tmpFilename);
                    rp.LoggedUser = LoggedUserName;
                    try
                    {
                        if(_ValueFile != null)
                        {
                            rp.LoadValues(_ValueFile);
                        }
                    }
                    catch(Exception)
                    {}
                    return rp.PrintDocument;
                }
                catch(Exception)
                {
                }
                return null;
            }
        }
		
        /// <summary>
        /// Prints the designer's own page directly, without the copy used by PrintDocument.
        /// </summary>
        public void Print()
        {
            _ReportPage.Print();
        }

        /// <summary>
        /// A double click on an input item opens its editor, and one on a group box that allows it
        /// steps inside. The band offset is subtracted in screen coordinates before PointToClient.
        /// This works because that conversion is a pure translation.
        /// </summary>
        private void OnDoubleClick(object sender, EventArgs e)
        {
            int offset = 0;
            Point p = Control.MousePosition;
            if(CurrentPagePart == PagePart.PageBody)
            {
                offset = (int)fBodyScrollOffset;
                p.Y -= offset;
            }
            else if(CurrentPagePart == PagePart.PageFeeter)
            {
                offset = (int)GetFeeterOffset();
                p.Y -= offset;
            }
            foreach(BaseReport br in CurrentLayerReports)
            {
                if(PtInRectScaled(PointToClient(p),br.Bounds))
                {
                    if(br is ReportInputControls)
                    {
                        HideShownInputControl();
                        ShownInput = (ReportInputControls)br;
                        RectangleF r = BaseReport.ScaleRect(br.Bounds,fScaling);
                        // The editor is placed in client pixels, so the band offset that was
                        // removed for hit testing is added back.
                        r.Offset(0,offset);
                        ShownInput.ShowInputControls(this,r);
                    }
                    else if(br is ReportBox)
                    {
                        // A box that cannot be entered ends the search; later items are not tried.
                        if(!(br as ReportBox).CanStepInside)
                        {
                            break;
                        }
                        // Entering a box saves the current list on Layers and edits its
                        // SubReports. OnMouseUp pops the list again when the user clicks or drops
                        // outside the area.
                        Layers.Push(CurrentLayerReports);
                        CurrentLayerReports = br.SubReports;
                        Selection.ClearSelection();
                        VisualAreas.AddArea(BaseReport.ScaleRect(br.Bounds,fScaling),offset);
                        Invalidate();
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Closes the open input editor, if any, and repaints.
        /// </summary>
        private void HideShownInputControl()
        {
            if(ShownInput != null)
            {
                ShownInput.HideInputControls();
                ShownInput = null;
                Invalidate();
            }
        }

        /// <summary>
        /// Opens the property dialog of the first selected item. When exactly one group box is
        /// selected, values are reloaded afterwards; otherwise the view is only repainted.
        /// </summary>
        private void OnShowPropertie(object sender, EventArgs e)
        {
            if(Selection.SelectedReports.Count > 0 && Selection.SelectedReports[0].Report.ReportControl != null)
            {
                Selection.SelectedReports[0].Report.ReportControl.ShowPopertieDialog(this);
                _bChanged = true;
                if(Selection.SelectedReports.Count == 1)
                {
                    if(Selection.SelectedReports[0].Report is ReportBox)
                    {
                        RefreshData();
                    }
                    else
                    {
                        Invalidate();
                    }
                }
                else
                {
                    Invalidate();
                }
            }
        }
        /// <summary>
        /// Shifts every selected item by the given page units after recording an undo snapshot.
        /// Unlike mouse dragging, it does not apply axis locks or the band's top limit.
        /// </summary>
        public void MoveSelection(float fXOffset,float fYOffset)
        {
            this.Selection.AddToUndoList();
            for(int i = 0; i < Selection.SelectedReports.Count;i++)
            {
                Selection.SelectedReports[i].Report.Location = new PointF(Selection.SelectedReports[i].Report.Location.X+fXOffset,Selection.SelectedReports[i].Report.Location.Y+fYOffset);
            }
            Invalidate();
        }
		
        /// <summary>
        /// Cancels add mode and any rubber band, restores the arrow cursor and raises
        /// OnUserAddedReportItem so the caller can reset its tool.
        /// </summary>
        private void KillCurrentAction()
        {
            DragAction = DraggingAction.None;
            NewReportTypeToAdd = null;
            TagForNewReport = null;
            MouseSelecetion = RectangleF.Empty;
            Cursor = Cursors.Arrow;
            if(OnUserAddedReportItem != null)
            {
                OnUserAddedReportItem();
            }
            Invalidate();
        }
		
        private void OnDeleteClicked(object sender, EventArgs e)
        {
            DeleteCurrentSelection();
        }

        /// <summary>
        /// Removes each selected item from the list recorded at selection time, or from the current
        /// layer when none was recorded. An undo snapshot is taken first.
        /// </summary>
        public void DeleteCurrentSelection()
        {
            this.Selection.AddToUndoList();
            for(int i = 0; i < Selection.SelectedReports.Count;i++)
            {
                if(Selection.SelectedReports[i].OwnedCollection != null)
                {
                    Selection.SelectedReports[i].OwnedCollection.Remove(Selection.SelectedReports[i].Report);
                }
                else
                {
                    CurrentLayerReports.Remove(Selection.SelectedReports[i].Report);
                }
            }
            _bChanged = true;
            Selection.ClearSelection();
            Invalidate();
        }

        /// <summary>
        /// Loads a page from file into the existing page object and returns to the body band's top
        /// level. Every top-level item in all three bands gets LoadControls; nested items are not
        /// visited here. Values are reloaded if a value file is set, and unnamed items get names.
        /// </summary>
        public void LoadReport(string FileName)
        {
            _bChanged = false;
            Cursor = Cursors.WaitCursor;
            Layers.Clear();
            _ReportPage.Load(FileName);
            CurrentLayerReports = _ReportPage.ReportBodyItems;
            foreach(BaseReport br in _ReportPage.ReportHeadItems)
            {
                SelectableReport sr = (SelectableReport)br;
                sr.LoadControls();
            }
            foreach(BaseReport br in _ReportPage.ReportBodyItems)
            {
                SelectableReport sr = (SelectableReport)br;
                sr.LoadControls();
            }
            foreach(BaseReport br in _ReportPage.ReportFeetItems)
            {
                SelectableReport sr = (SelectableReport)br;
                sr.LoadControls();
            }
            if(_ValueFile != null)
            {
                _ReportPage.LoadValues(_ValueFile);
            }
            LoadNamesForReportItems();
            _BodyScrollBar.Maximum = GetMaximumScrollOffset();
            Invalidate();
            Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// Saving clears the dirty flag; failures from Save propagate to the caller.
        /// </summary>
        public void SaveReport(string FileName)
        {
            _ReportPage.Save(FileName);
            _bChanged = false;
        }
		
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if(e.KeyCode == Keys.ShiftKey)
            {
                bShiftKeyDown = true;
            }
        }
		
        /// <summary>
        /// Arrow keys nudge the selection by 0.5 page units, Delete removes it, and Escape cancels
        /// the current action and clears the selection. Shift is tracked for multi-select clicks.
        /// </summary>
        protected override void OnKeyUp(KeyEventArgs e)
        {
            switch(e.KeyCode)
            {
                case System.Windows.Forms.Keys.ShiftKey:
                    bShiftKeyDown = false;
                    break;
                case System.Windows.Forms.Keys.Delete:
                    DeleteCurrentSelection();
                    break;
                case Keys.Escape:
                    this.KillCurrentAction();
                    ClearSelection();
                    break;
                case Keys.Up:
                    MoveSelection(0,-0.5f);
                    break;
                case Keys.Down:
                    MoveSelection(0,0.5f);
                    break;
                case Keys.Right:
                    MoveSelection(0.5f,0);
                    break;
                case Keys.Left:
                    MoveSelection(-0.5f,0);
                    break;
            }
        }

        /// <summary>
        /// The first selected item is the reference; the others take its width. Fewer than two
        /// selected items leaves everything unchanged.
        /// </summary>
        private void EqualWidth()
        {
            SizeF s;
            if(Selection.SelectedReports.Count >= 2)
            {
                float fWidth;
                s = Selection.SelectedReports[0].Report.Size;
                fWidth = s.Width;
                for(int i = 1; i < Selection.SelectedReports.Count;i++)
                {
                    Selection.SelectedReports[i].Report.Size = new SizeF(fWidth,Selection.SelectedReports[i].Report.Size.Height);
                }
            }
        }

        /// <summary>
        /// Same as EqualWidth but for height.
        /// </summary>
        private void EqualHeight()
        {
            SizeF s;
            if(Selection.SelectedReports.Count >= 2)
            {
                float fHeight;
                s = Selection.SelectedReports[0].Report.Size;
                fHeight = s.Height;
                for(int i = 1; i < Selection.SelectedReports.Count;i++)
                {
                    Selection.SelectedReports[i].Report.Size = new SizeF(Selection.SelectedReports[i].Report.Size.Width,fHeight);
                }
            }
        }

        /// <summary>
        /// Aligns all selected items to the first item's left edge.
        /// </summary>
        private void EqualXPos()
        {
            PointF p;
            if(Selection.SelectedReports.Count >= 2)
            {
                float fX;
                p = Selection.SelectedReports[0].Report.Location;
                fX = p.X;
                for(int i = 1; i < Selection.SelectedReports.Count;i++)
                {
                    Selection.SelectedReports[i].Report.Location = new PointF(fX,Selection.SelectedReports[i].Report.Location.Y);
                }
            }
        }

        /// <summary>
        /// Aligns all selected items to the first item's top edge.
        /// </summary>
        private void EqualYPos()
        {
            PointF p;
            if(Selection.SelectedReports.Count >= 2)
            {
                float fY;
                p = Selection.SelectedReports[0].Report.Location;
                fY = p.Y;
                for(int i = 1; i < Selection.SelectedReports.Count;i++)
                {
                    Selection.SelectedReports[i].Report.Location = new PointF(Selection.SelectedReports[i].Report.Location.X,fY);
                }
            }
        }

        /// <summary>
        /// Stacks the selection in list order. Each item takes the previous item's X and starts
        /// Margin units below its bottom. For example, with the first at y 10 and height 5 and a
        /// margin of 2, the second is placed at y 17.
        /// </summary>
        private void AutoMargin(float Margin)
        {
            for(int i = 1; i < Selection.SelectedReports.Count;i++)
            {
                Selection.SelectedReports[i].Report.Location = new PointF(Selection.SelectedReports[i-1].Report.Location.X,Selection.SelectedReports[i-1].Report.Bounds.Bottom+Margin);
            }
        }

        /// <summary>
        /// Walks all three bands, including nested SubReports, and assigns a display name to every
        /// item whose Name is null. Names already set are kept.
        /// </summary>
        private void LoadNamesForReportItems()
        {
            LoadReportNamesFromList(this._ReportPage.ReportHeadItems);
            LoadReportNamesFromList(this._ReportPage.ReportBodyItems);
            LoadReportNamesFromList(this._ReportPage.ReportFeetItems);
        }

        private void LoadReportNamesFromList(List<BaseReport> list)
        {
            if(list != null)
            {
                foreach(BaseReport br in list)
                {
                    if(br.Name == null)
                    {
                        br.Name = GetReportName(br);
                    }
                    LoadReportNamesFromList(br.SubReports);
                }
            }
        }
		

        #region Scaling

        /// <summary>
        /// Maps an item's concrete type to its localized display name. Subclass checks come before
        /// their base types, for example EditableReportLabel before plain labels. A label with an
        /// unlisted value, any unmatched type or any exception gives the fallback "Report Item".
        /// </summary>
        public string GetReportName(BaseReport br)
        {
            #region try
            try
            {
                if(br is ReportLabel) 
                {
                    if(br is EditableReportLabel)
                    {
                        return _rm.GetString("ReportItemLabel");
                    }
                    else if(br is SpectrumNoticeLabel)
                    {
                        return _rm.GetString("ReportItemSpectrumNotice");
                    }
                    else if(br is ReportConfigurationLabel)
                    {
                        return _rm.GetString("ReportItemConfigurationValue");
                    }
                    else if(br is DeviationWarningLabel)
                    {
                        return _rm.GetString("ReportItemDeviation");
                    }
                    else
                    {
                        // Plain labels are named after the value they are bound to.
                        switch((DockableLabelValue)((ReportLabel)br).DockableValue)
                        {
                            case DockableLabelValue.ChromatogramChannel:
                                return _rm.GetString("ReportItemChromChannel"); 
                            case DockableLabelValue.ChromatogramInjectionsPerVial:
                                return _rm.GetString("ReportItemChromInjectionPerVial"); 
                            case DockableLabelValue.ChromatogramInjectionVial:
                                return _rm.GetString("ReportItemChromInjectionVial"); 
                            case DockableLabelValue.ChromatogramPointNo:
                                return _rm.GetString("ReportItemChromPointNo"); 
                            case DockableLabelValue.ChromatogramRecordFactor:
                                return _rm.GetString("ReportItemChromRecotdFactor"); 
                            case DockableLabelValue.ChromatogramRecordOffset:
                                return _rm.GetString("ReportItemChromRecordOffset"); 
                            case DockableLabelValue.ChromatogramRuntime:
                                return _rm.GetString("ReportItemChromRuntime"); 
                            case DockableLabelValue.ChromatogramSampleFactor:
                                return _rm.GetString("ReportItemChromSampleFactor"); 
                            case DockableLabelValue.ChromatogramSampleID:
                                return _rm.GetString("ReportItemChromSampleID"); 
                            case DockableLabelValue.ChromatogramSampleIntStd:
                                return _rm.GetString("ReportItemChromSampleIntStd"); 
                            case DockableLabelValue.ChromatogramSampleLvl:
                                return _rm.GetString("ReportItemChromSampleLevel"); 
                            case DockableLabelValue.ChromatogramSampleWeight:
                                return _rm.GetString("ReportItemChromSampleWeight"); 
                            case DockableLabelValue.ChromatogramVersion:
                                return _rm.GetString("ReportItemChromVersion"); 
                            case DockableLabelValue.ChromatogramWaveLength:
                                return _rm.GetString("ReportItemChromWaveLength"); 
                            case DockableLabelValue.ChromatogramSampleInfo:
                                return _rm.GetString("ReportItemChromSampleInfo"); 
                            case DockableLabelValue.ChromatogramInjectionVolume:
                                return _rm.GetString("ReportItemChromInjectionVolumen");
                            case DockableLabelValue.CurrentDate:
                                return _rm.GetString("ReportItemPrintDate");
                            case DockableLabelValue.CurrentFileName:
                                return _rm.GetString("ReportItemPrintFileName");
                            case DockableLabelValue.CurrentFullFileName:
                                return _rm.GetString("ReportItemFullPrintFileName");
                            case DockableLabelValue.CurrentPrintShapeFilename:
                                return _rm.GetString("ReportItemPrintShapeFileName");
                            case DockableLabelValue.CurrentPrintShapeFilenameFull:
                                return _rm.GetString("ReportItemFullPrintShapeFileName");
                            case DockableLabelValue.CurrentPageCount:
                                return _rm.GetString("ReportItemCurrentPage");
                            case DockableLabelValue.CurrentSampleID:
                                return _rm.GetString("ReportItemChromSampleID");
                            case DockableLabelValue.CurrentTime:
                                return _rm.GetString("ReportItemPrintTime");
                            case DockableLabelValue.MethodAutor:
                                return _rm.GetString("ReportItemMethodAuthor");
                            case DockableLabelValue.MethodASAvailable:
                                return _rm.GetString("ReportItemMethodASAvailable");
                            case DockableLabelValue.MethodLCAvailable:
                                return _rm.GetString("ReportItemMethodLCAvailable");
                            case DockableLabelValue.MethodNameGenerator:
                                return _rm.GetString("ReportItemMethodNameGenerator");
                            case DockableLabelValue.MethodChannelCalcBase:
                                return _rm.GetString("ReportItemMethodCalculationBase");
                            case DockableLabelValue.MethodChannelClacMethod:
                                return _rm.GetString("ReportItemMethodCalculationMethod");
                            case DockableLabelValue.MethodChannelColumnDeatTime:
                                return _rm.GetString("ReportItemMethodColumnDeadTime");
                            case DockableLabelValue.MethodChannelColumnLength:
                                return _rm.GetString("ReportItemMethodColumnLength");
                            case DockableLabelValue.MethodChannelTyp:
                                return _rm.GetString("ReportItemMethodChannelTyp");
                            case DockableLabelValue.MethodChannelSensitivity:
                                return _rm.GetString("ReportItemMethodSensitivity");
                            case DockableLabelValue.MethodChannelWaveLength:
                                return _rm.GetString("ReportItemMethodWaveLength");
                            case DockableLabelValue.MethodChannelResolution:
                                return _rm.GetString("ReportItemMethodResolution");
                            case DockableLabelValue.MethodChannelConcentrationLevel:
                                return _rm.GetString("ReportItemMethodCalculationConcLevel");
                            case DockableLabelValue.MethodChannelCalculationUnit:
                                return _rm.GetString("ReportItemMethodCalculationUnit");
                            case DockableLabelValue.MethodCreatingDate:
                                return _rm.GetString("ReportItemMethodDate");
                            case DockableLabelValue.MethodDocumentation:
                                return _rm.GetString("ReportItemMethodDocumentation");
                            case DockableLabelValue.MethodNotes:
                                return _rm.GetString("ReportItemMethodNotes");
                            case DockableLabelValue.MethodRuntime:
                                return _rm.GetString("ReportItemMethodRuntime");
                            case DockableLabelValue.MethodSlirt:
                                return _rm.GetString("ReportItemMethodSliceWidth");
                            case DockableLabelValue.MethodFilename:
                                return _rm.GetString("ReportItemMethodFileName");
                            case DockableLabelValue.MethodFullFilename:
                                return _rm.GetString("ReportItemMethodFileNameFull");
                            case DockableLabelValue.PageCount:
                                return _rm.GetString("ReportItemPageCount");
                            case DockableLabelValue.CurrentUser:
                                return _rm.GetString("ReportItemCurrentUser");
                            case DockableLabelValue.UserText:
                                return _rm.GetString("ReportItemUserTextLabel");
                            case DockableLabelValue.PumpStartPressure:
                                return _rm.GetString("ReportItemRuntimeParameter");
                            case DockableLabelValue.ChromatogramStartTime:
                                return _rm.GetString("ReportItemChromatogramStartTime");
                            case DockableLabelValue.ChromatogramStartDate:
                                return _rm.GetString("ReportItemChromatogramStartDate");
                            case DockableLabelValue.ChannelName:
                                return _rm.GetString("ReportItemInstrumentChannelname");
                        } 
                    }

                }	else if(br is ReportBox) 
                {	
        
                    if(br is ReportAuditTrail)
                    {
                        return _rm.GetString("ReportItemAuditTrail");
                    }
                    else if(br is ReportSpectrumParameter)
                    {
                        return _rm.GetString("ReportItemSpectrumParameter");
                    }
                    else if(br is ReportFileDocumentation)
                    {
                        return _rm.GetString("ReportItemFileDocumentation");
                    }
                    else if(br is ReportDocumentation)
                    {
                        return _rm.GetString("ReportItemMethodDocumentation");
                    }
                    else if(br is ReportCalibrationCurveGrid)
                    {
                        return _rm.GetString("ReportItemMethodCalibrationGrid");
                    }
                    else if(br is ReportCalibrationTableGrid)
                    {
                        return _rm.GetString("ReportItemMethodCalibrationTable");
                    }
                    else if(br is ReportDADParameter)
                    {
                        return _rm.GetString("ReportItemDADParameter");
                    }
                    else if(br is ReportRepeatBox)
                    {
                        return _rm.GetString("ReportItemRepeater");
                    }
                    else if(br is ReportCompleteDocumentation)
                    {
                        return _rm.GetString("ReportItemCompleteDocumentation");
                    }
                    else if(br is ReportValueBox)
                    {
                        // A value box is named after its Text item, resolved recursively through
                        // this method.
                        return GetReportName((br as ReportValueBox).Text);
                    }
                    else
                    {
                        return _rm.GetString("ReportItemGroupBox");
                    }
                }
                else if(br is ReportChromatogram) 
                {	
                    return _rm.GetString("ReportItemChromatogram");
                }
                else if(br is Report2DPlot) 
                {	
                    // Literal, not looked up in the string table.
                    return "Density Plot";
                }
                else if(br is ReportSpectrum) 
                {	
                    return _rm.GetString("ReportItemSpectrum");
                }
                else if(br is ReportLine) 
                {	
                    return _rm.GetString("ReportItemLine");
                }
                else if(br is ReportPicture) 
                {	
                    return _rm.GetString("ReportItemPicture");
                }
                else if(br is ResultGrid) 
                {	
                    return _rm.GetString("ReportItemResultTable");
                }
                else if(br is AutosamplerTableGrid) 
                {	
                    return _rm.GetString("ReportItemMethodAutosamplerTable");
                }
                else if(br is RegressionTabelle) 
                {	
                    return _rm.GetString("ReportItemMethodRegressionTable");
                }
                else if(br is IntegrationParameterGrid) 
                {	
                    return _rm.GetString("ReportItemMethodIntegrationsParameterGrid");
                }
                else if(br is PeakTableGrid) 
                {	
                    return _rm.GetString("ReportItemMethodPeakTable");
                }
                else if(br is SampleTableGrid) 
                {	
                    return _rm.GetString("ReportItemMethodSampleTabel");
                }
                else if(br is LCProcedureGrid) 
                {	
                    return _rm.GetString("ReportItemMethodLCProcedure");
                }
                else if(br is ResultAuditTrailGrid) 
                {	
                    return _rm.GetString("ReportItemAuditTrail");
                }
                else if(br is PeakPurityGrid) 
                {	
                    return _rm.GetString("ReportItemPeakPurity");
                }
                else if(br is SummaryCalculationGrid) 
                {	
                    return _rm.GetString("ReportItemResultScattering");
                }
                else if(br is ReportMethodHistory) 
                {	
                    return _rm.GetString("ReportItemMethodHistory");
                }
                else if(br is ReportCSVSeperator) 
                {	
                    // Literal, not looked up in the string table.
                    return "CSV-Separator";
                }
                else if(br is NewPageMarker) 
                {	
                    return _rm.GetString("ReportItemNewPage");
                }

            }
                #endregion
#region catch
            catch(Exception)
            {}
            #endregion

            // Fallback for every type or label value not handled above, and after any exception.
            return "Report Item";
        }


        #endregion

        #region CM Events

        /// <summary>
        /// Each context-menu action follows the same steps: undo snapshot, change, dirty flag,
        /// repaint.
        /// </summary>
        private void OnEqualWidth(object sender, System.EventArgs e)
        {
            this.Selection.AddToUndoList();
            EqualWidth();
            _bChanged = true;
            Invalidate();
        }

        private void OnEqualHeight(object sender, System.EventArgs e)
        {
            this.Selection.AddToUndoList();
            EqualHeight();
            _bChanged = true;
            Invalidate();
        }

        private void OnEqualSize(object sender, System.EventArgs e)
        {
            this.Selection.AddToUndoList();
            EqualWidth();
            EqualHeight();
            _bChanged = true;
            Invalidate();
        }

        private void OnEqualXPos(object sender, System.EventArgs e)
        {
            this.Selection.AddToUndoList();
            EqualXPos();
            _bChanged = true;
            Invalidate();
        }

        private void OnEquaYPos(object sender, System.EventArgs e)
        {
            this.Selection.AddToUndoList();
            EqualYPos();
            _bChanged = true;
            Invalidate();
        }

        /// <summary>
        /// The margin comes from the clicked item's Tag string ("0", "1", "2", "5" or "10"). A
        /// missing or non-string Tag leaves it at -1, and nothing happens. Otherwise the selection
        /// gets the first item's size and X, then AutoMargin stacks it.
        /// </summary>
        private void OnAutoTextLayoutItemClicked(object sender, System.EventArgs e)
        {
            float fMargin = -1;
            if(sender is ToolStripMenuItem && ((ToolStripMenuItem)sender).Tag is string)
            {
                fMargin = float.Parse((string)((ToolStripMenuItem)sender).Tag);
            }
            if(fMargin < 0)
            {
                return;
            }
            this.Selection.AddToUndoList();
            EqualWidth();
            EqualHeight();
            EqualXPos();
            AutoMargin(fMargin);
            _bChanged = true;
            Invalidate();
        }

        /// <summary>
        /// The dialog starts with the font and brush of the first selected item that has a font. On
        /// OK, both are copied to every selected item that has a font; other items are left alone.
        /// </summary>
        private void OnCollectiveFontClicked(object sender, System.EventArgs e)
        {
            FontSelectDialog fsd = new FontSelectDialog();
            foreach(SelectedReport sr in Selection.SelectedReports)
            {
                if(sr.Report is ReportFont)
                {
                    fsd.TextFont = ((ReportFont)sr.Report).ReportFont;
                    fsd.TextBrush = ((ReportFont)sr.Report).ReportFontBrush;
                    break;
                }
            }
            fsd.StartPosition = FormStartPosition.CenterParent;
            if(fsd.ShowDialog(this) == DialogResult.OK)
            {
                foreach(SelectedReport sr in Selection.SelectedReports)
                {
                    if(sr.Report is ReportFont)
                    {
                        ((ReportFont)sr.Report).ReportFont = fsd.TextFont;
                        ((ReportFont)sr.Report).ReportFontBrush = fsd.TextBrush;
                    }
                }
                _bChanged = true;
                Invalidate();
            }
        }


        #endregion

        #region shared propertie

        public ReportPage ReportPage
        {
            get{return this._ReportPage;}
        }

        /// <summary>
        /// Current body shift in pixels, zero or negative.
        /// </summary>
        public float CurrentBodyScrollOffset
        {
            get {return fBodyScrollOffset;}
        }

        /// <summary>
        /// Undo and Redo act on the selection's history and always mark the page as changed.
        /// </summary>
        public void Undo()
        {
            Selection.Undo();
            _bChanged = true;
            Invalidate();
        }
        public void Redo()
        {
            Selection.Redo();
            _bChanged = true;
            Invalidate();
        }

        /// <summary>
        /// Accepts a drag only if it carries a DragDropReportAdd payload. GetData returns null when
        /// that format is absent, and the resulting exception is caught to reject the drop. A
        /// preview item is built at once so it can follow the pointer.
        /// </summary>
        private void OnDragEnter(object sender, DragEventArgs e)
        {
            ReportEditor.DragDropReportAdd ddra = null;
            NewReportTypeToAdd = null;
            try
            {
                ddra = (ReportEditor.DragDropReportAdd)e.Data.GetData(typeof(ReportEditor.DragDropReportAdd));
                e.Effect = DragDropEffects.Copy;
                NewReportTypeToAdd = ddra.ReportType;
                TagForNewReport = ddra.ReportTag;
                _DragReportToAdd = GenerateNewReport();
            }
            catch(Exception)
            {
                e.Effect = DragDropEffects.None;
                _DragReportToAdd = null;
            }
        }

        /// <summary>
        /// Keeps the preview centred on the pointer, in client pixels, and lets the band under it
        /// become active.
        /// </summary>
        private void OnDragOver(object sender, DragEventArgs e)
        {
            Point p = PointToClient(new Point(e.X,e.Y));
            SelectPagePart(p);
            if(_DragReportToAdd != null)
            {
                _DragReportToAdd.Location = new PointF(p.X-(_DragReportToAdd.Size.Width*fScaling)/2,p.Y-(_DragReportToAdd.Size.Height*fScaling)/2);
                Invalidate();
            }
        }

        /// <summary>
        /// The preview is discarded when the drag leaves without a drop.
        /// </summary>
        private void OnDragLeave(object sender, EventArgs e)
        {
            if(_DragReportToAdd != null)
            {
                _DragReportToAdd = null;
                Invalidate();
            }
        }

        /// <summary>
        /// Converts the preview's pixel location into page units like AddTheNewReport and adds the
        /// preview itself to the current layer. Its size is not changed.
        /// </summary>
        private void OnDragDrop(object sender, DragEventArgs e)
        {
            NewReportTypeToAdd = null;
            if(_DragReportToAdd != null)
            {
                // correc relativ position 
                _DragReportToAdd.Location = new PointF(_DragReportToAdd.Location.X/fScaling,_DragReportToAdd.Location.Y/fScaling-fBodyScrollOffset/fScaling);
                if(CurrentPagePart == PagePart.PageFeeter)
                {
                    // For the footer, the pixel y is rebuilt and measured from the footer top. For
                    // example, with fScaling 2, offset -200 and footer top 950, pixel 960 becomes
                    // 580 units in the first step and then (1160 - 200 - 950) / 2 = 5.
                    _DragReportToAdd.Location = new PointF(_DragReportToAdd.Location.X,(_DragReportToAdd.Location.Y*fScaling+fBodyScrollOffset-GetFeeterOffset())/fScaling);

                }
                CurrentLayerReports.Add(_DragReportToAdd);
                Selection.ClearSelection();
                Selection.AddSelection(_DragReportToAdd,GetOwnedCollection(_DragReportToAdd));
                RefreshData();
                LoadNamesForReportItems();
                _BodyScrollBar.Maximum = GetMaximumScrollOffset();
                _DragReportToAdd = null;
                Invalidate();
            }
        }

        /// <summary>
        /// Duplicates the selection. The items are written to a temporary file through a scratch
        /// page and read back, and the items in the reloaded page's body list are appended to the
        /// current layer. The copies are selected and shifted 10 units right and down. All errors
        /// are swallowed, and the temporary file is deleted in the finally block.
        /// </summary>
        private void dublicateToEndToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string tmpFile = "";
            try
            {
                this.Cursor = Cursors.WaitCursor;
                tmpFile = System.IO.Path.GetTempFileName();
                try
                {
                    ReportPage rp = new ReportPage();
                    for(int i = 0; i < Selection.SelectedReports.Count;i++)
                    {
                        rp.ReportBodyItems.Add(Selection.SelectedReports[i].Report);
                    }
                    rp.Save(tmpFile);
                    rp.Load(tmpFile);
                    CurrentLayerReports.AddRange(rp.ReportBodyItems);
                    this.Selection.ClearSelection();
                    for(int i = 0; i < rp.ReportBodyItems.Count;i++)
                    {
                        if(rp.ReportBodyItems[i] is SelectableReport)
                        {
                            (rp.ReportBodyItems[i] as SelectableReport).LoadControls();
                        }
                        Selection.AddSelection(rp.ReportBodyItems[i],GetOwnedCollection(rp.ReportBodyItems[i]));
                    }
                    MoveSelection(10,10);
                    RefreshData();
                    LoadNamesForReportItems();
                    _BodyScrollBar.Maximum = GetMaximumScrollOffset();
                    Invalidate();
                    _bChanged = true;
                }
                catch(Exception)
                {
                }
            }
            catch(Exception)
            {
            }
            finally
            {
                this.Cursor = Cursors.Arrow;
                try
                {
                    System.IO.File.Delete(tmpFile);
                }
                catch(Exception)
                {}

            }
        }

        #endregion

        #region component

        /// <summary>
        /// Disposes the designer-created components when disposing is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds both context menus. Each auto-layout entry carries its margin as a string Tag,
        /// both delete entries share OnDeleteClicked, and both duplicate entries share one handler.
        /// AllowDrop and the drag events make the control a drop target.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportDisigner));
            this.ReportCM = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.PropertieTSItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DeleteTSItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dublicateToEndToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MultiReportCM = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.MultReportSizeTSItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MultiReportEqualWidthTSItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MultiReportEqualHeightTSItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MultiReportEqualSizeTSItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MultiReportAligmentTSItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MultiReportEqualXTSItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MultiReportEqualYTSItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AutoTextLayoutTSItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TextLayout0MarginTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TextLayout1MarginTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TextLayout2MarginTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TextLayout5MarginTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TextLayout10MarginTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FontTSItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MultiReportDeleteTSItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dublicateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ReportCM.SuspendLayout();
            this.MultiReportCM.SuspendLayout();
            this.SuspendLayout();
            // 
            // ReportCM
            // 
            this.ReportCM.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.PropertieTSItem,
            this.DeleteTSItem,
            this.dublicateToEndToolStripMenuItem});
            this.ReportCM.Name = "ReportCM";
            resources.ApplyResources(this.ReportCM, "ReportCM");
            // 
            // PropertieTSItem
            // 
            this.PropertieTSItem.Image = global::BraleTor.Properties.Resources.Propertie;
            this.PropertieTSItem.Name = "PropertieTSItem";
            resources.ApplyResources(this.PropertieTSItem, "PropertieTSItem");
            this.PropertieTSItem.Click += new System.EventHandler(this.OnShowPropertie);
            // 
            // DeleteTSItem
            // 
            this.DeleteTSItem.Image = global::BraleTor.Properties.Resources.Delete;
            this.DeleteTSItem.Name = "DeleteTSItem";
            resources.ApplyResources(this.DeleteTSItem, "DeleteTSItem");
            this.DeleteTSItem.Click += new System.EventHandler(this.OnDeleteClicked);
            // 
            // dublicateToEndToolStripMenuItem
            // 
            this.dublicateToEndToolStripMenuItem.Name = "dublicateToEndToolStripMenuItem";
            resources.ApplyResources(this.dublicateToEndToolStripMenuItem, "dublicateToEndToolStripMenuItem");
            this.dublicateToEndToolStripMenuItem.Click += new System.EventHandler(this.dublicateToEndToolStripMenuItem_Click);
            // 
            // MultiReportCM
            // 
            this.MultiReportCM.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MultReportSizeTSItem,
            this.MultiReportAligmentTSItem,
            this.AutoTextLayoutTSItem,
            this.FontTSItem,
            this.MultiReportDeleteTSItem,
            this.dublicateToolStripMenuItem});
            this.MultiReportCM.Name = "MultiReportCM";
            resources.ApplyResources(this.MultiReportCM, "MultiReportCM");
            this.MultiReportCM.Opening += new System.ComponentModel.CancelEventHandler(this.OnMultiItemContextMenuOpening);
            // 
            // MultReportSizeTSItem
            // 
            this.MultReportSizeTSItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MultiReportEqualWidthTSItem,
            this.MultiReportEqualHeightTSItem,
            this.MultiReportEqualSizeTSItem});
            this.MultReportSizeTSItem.Image = global::BraleTor.Properties.Resources.Size;
            this.MultReportSizeTSItem.Name = "MultReportSizeTSItem";
            resources.ApplyResources(this.MultReportSizeTSItem, "MultReportSizeTSItem");
            // 
            // MultiReportEqualWidthTSItem
            // 
            this.MultiReportEqualWidthTSItem.Name = "MultiReportEqualWidthTSItem";
            resources.ApplyResources(this.MultiReportEqualWidthTSItem, "MultiReportEqualWidthTSItem");
            this.MultiReportEqualWidthTSItem.Click += new System.EventHandler(this.OnEqualWidth);
            // 
            // MultiReportEqualHeightTSItem
            // 
            this.MultiReportEqualHeightTSItem.Name = "MultiReportEqualHeightTSItem";
            resources.ApplyResources(this.MultiReportEqualHeightTSItem, "MultiReportEqualHeightTSItem");
            this.MultiReportEqualHeightTSItem.Click += new System.EventHandler(this.OnEqualHeight);
            // 
            // MultiReportEqualSizeTSItem
            // 
            this.MultiReportEqualSizeTSItem.Name = "MultiReportEqualSizeTSItem";
            resources.ApplyResources(this.MultiReportEqualSizeTSItem, "MultiReportEqualSizeTSItem");
            this.MultiReportEqualSizeTSItem.Click += new System.EventHandler(this.OnEqualSize);
            // 
            // MultiReportAligmentTSItem
            // 
            this.MultiReportAligmentTSItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MultiReportEqualXTSItem,
            this.MultiReportEqualYTSItem});
            this.MultiReportAligmentTSItem.Image = global::BraleTor.Properties.Resources.Alignment;
            this.MultiReportAligmentTSItem.Name = "MultiReportAligmentTSItem";
            resources.ApplyResources(this.MultiReportAligmentTSItem, "MultiReportAligmentTSItem");
            // 
            // MultiReportEqualXTSItem
            // 
            this.MultiReportEqualXTSItem.Name = "MultiReportEqualXTSItem";
            resources.ApplyResources(this.MultiReportEqualXTSItem, "MultiReportEqualXTSItem");
            this.MultiReportEqualXTSItem.Click += new System.EventHandler(this.OnEqualXPos);
            // 
            // MultiReportEqualYTSItem
            // 
            this.MultiReportEqualYTSItem.Name = "MultiReportEqualYTSItem";
            resources.ApplyResources(this.MultiReportEqualYTSItem, "MultiReportEqualYTSItem");
            this.MultiReportEqualYTSItem.Click += new System.EventHandler(this.OnEquaYPos);
            // 
            // AutoTextLayoutTSItem
            // 
            this.AutoTextLayoutTSItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TextLayout0MarginTSMenuItem,
            this.TextLayout1MarginTSMenuItem,
            this.TextLayout2MarginTSMenuItem,
            this.TextLayout5MarginTSMenuItem,
            this.TextLayout10MarginTSMenuItem});
            this.AutoTextLayoutTSItem.Image = global::BraleTor.Properties.Resources.AutoLayout;
            this.AutoTextLayoutTSItem.Name = "AutoTextLayoutTSItem";
            resources.ApplyResources(this.AutoTextLayoutTSItem, "AutoTextLayoutTSItem");
            // 
            // TextLayout0MarginTSMenuItem
            // 
            this.TextLayout0MarginTSMenuItem.Name = "TextLayout0MarginTSMenuItem";
            resources.ApplyResources(this.TextLayout0MarginTSMenuItem, "TextLayout0MarginTSMenuItem");
            this.TextLayout0MarginTSMenuItem.Tag = "0";
            this.TextLayout0MarginTSMenuItem.Click += new System.EventHandler(this.OnAutoTextLayoutItemClicked);
            // 
            // TextLayout1MarginTSMenuItem
            // 
            this.TextLayout1MarginTSMenuItem.Name = "TextLayout1MarginTSMenuItem";
            resources.ApplyResources(this.TextLayout1MarginTSMenuItem, "TextLayout1MarginTSMenuItem");
            this.TextLayout1MarginTSMenuItem.Tag = "1";
            this.TextLayout1MarginTSMenuItem.Click += new System.EventHandler(this.OnAutoTextLayoutItemClicked);
            // 
            // TextLayout2MarginTSMenuItem
            // 
            this.TextLayout2MarginTSMenuItem.Name = "TextLayout2MarginTSMenuItem";
            resources.ApplyResources(this.TextLayout2MarginTSMenuItem, "TextLayout2MarginTSMenuItem");
            this.TextLayout2MarginTSMenuItem.Tag = "2";
            this.TextLayout2MarginTSMenuItem.Click += new System.EventHandler(this.OnAutoTextLayoutItemClicked);
            // 
            // TextLayout5MarginTSMenuItem
            // 
            this.TextLayout5MarginTSMenuItem.Name = "TextLayout5MarginTSMenuItem";
            resources.ApplyResources(this.TextLayout5MarginTSMenuItem, "TextLayout5MarginTSMenuItem");
            this.TextLayout5MarginTSMenuItem.Tag = "5";
            this.TextLayout5MarginTSMenuItem.Click += new System.EventHandler(this.OnAutoTextLayoutItemClicked);
            // 
            // TextLayout10MarginTSMenuItem
            // 
            this.TextLayout10MarginTSMenuItem.Name = "TextLayout10MarginTSMenuItem";
            resources.ApplyResources(this.TextLayout10MarginTSMenuItem, "TextLayout10MarginTSMenuItem");
            this.TextLayout10MarginTSMenuItem.Tag = "10";
            this.TextLayout10MarginTSMenuItem.Click += new System.EventHandler(this.OnAutoTextLayoutItemClicked);
            // 
            // FontTSItem
            // 
            this.FontTSItem.Name = "FontTSItem";
            resources.ApplyResources(this.FontTSItem, "FontTSItem");
            this.FontTSItem.Click += new System.EventHandler(this.OnCollectiveFontClicked);
            // 
            // MultiReportDeleteTSItem
            // 
            this.MultiReportDeleteTSItem.Image = global::BraleTor.Properties.Resources.Delete;
            this.MultiReportDeleteTSItem.Name = "MultiReportDeleteTSItem";
            resources.ApplyResources(this.MultiReportDeleteTSItem, "MultiReportDeleteTSItem");
            this.MultiReportDeleteTSItem.Click += new System.EventHandler(this.OnDeleteClicked);
            // 
            // dublicateToolStripMenuItem
            // 
            this.dublicateToolStripMenuItem.Name = "dublicateToolStripMenuItem";
            resources.ApplyResources(this.dublicateToolStripMenuItem, "dublicateToolStripMenuItem");
            this.dublicateToolStripMenuItem.Click += new System.EventHandler(this.dublicateToEndToolStripMenuItem_Click);
            // 
            // ReportDisigner
            // 
            this.AllowDrop = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.DoubleBuffered = true;
            this.Name = "ReportDisigner";
            this.DoubleClick += new System.EventHandler(this.OnDoubleClick);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaint);
            this.DragOver += new System.Windows.Forms.DragEventHandler(this.OnDragOver);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnDragDrop);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
            this.Resize += new System.EventHandler(this.OnResize);
            this.DragLeave += new System.EventHandler(this.OnDragLeave);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnMouseUp);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.OnDragEnter);
            this.ReportCM.ResumeLayout(false);
            this.MultiReportCM.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Designer Variables

        /// <summary>
        /// The three horizontal bands of the page, in top-to-bottom order.
        /// </summary>
        public enum PagePart
        {
            PageHeader,
            PageBody,
            PageFeeter
        }

        private ToolStripMenuItem PropertieTSItem;
        private ToolStripMenuItem DeleteTSItem;
        private ContextMenuStrip MultiReportCM;
        private ToolStripMenuItem MultiReportDeleteTSItem;
        private ToolStripMenuItem MultReportSizeTSItem;
        private ToolStripMenuItem MultiReportEqualWidthTSItem;
        private ToolStripMenuItem MultiReportEqualHeightTSItem;
        private ToolStripMenuItem MultiReportEqualSizeTSItem;
        private ToolStripMenuItem MultiReportAligmentTSItem;
        private ToolStripMenuItem MultiReportEqualXTSItem;
        private ToolStripMenuItem MultiReportEqualYTSItem;
        private ToolStripMenuItem FontTSItem;
        private ToolStripMenuItem AutoTextLayoutTSItem;
        private ToolStripMenuItem TextLayout0MarginTSMenuItem;
        private ToolStripMenuItem TextLayout1MarginTSMenuItem;
        private ToolStripMenuItem TextLayout2MarginTSMenuItem;
        private ToolStripMenuItem TextLayout5MarginTSMenuItem;
        private ToolStripMenuItem TextLayout10MarginTSMenuItem;
        private IContainer components;
        private ToolStripMenuItem dublicateToEndToolStripMenuItem;
        private ToolStripMenuItem dublicateToolStripMenuItem;
        private ContextMenuStrip ReportCM;

        // Last selected Part
        private PagePart CurrentPagePart;

        /// <summary>
        /// Scrolls only the body band; its value is minus fBodyScrollOffset.
        /// </summary>
        private VScrollBar _BodyScrollBar;

        // Control to show on testing online
        private Control ShownOnlinePropertie;
        // Control to test a field input
        private ReportInputControls ShownInput;

        // Visual representation of the group reports and their contents
        private AreaControler VisualAreas;

        // The type of Report wich the user whant to add to the page
        private Type NewReportTypeToAdd;
        /// <summary>
        /// Extra data for the pending new item. A DockableLabelValue here binds a new label or
        /// value box to that value.
        /// </summary>
        private object TagForNewReport;
        #endregion

        #region NestedReportsSupport

        // The ReportBorder to show
        private List<BaseReport> CurrentLayerReports;
        // The Reportstack 
        private Stack<System.Collections.Generic.List<BaseReport>> Layers;
        #endregion

        #region Selection

        // support for currently selected reports
        private ReportControlSelection Selection;
        #endregion

        /// <summary>
        /// Copied into the page before each value load.
        /// </summary>
        private string _LoggedUserName;
        /// <summary>
        /// Path of the value file. The setter of ValueFile reloads values at once; LoadReport and
        /// PrintDocument use it only when it is not null.
        /// </summary>
        private string _ValueFile;
    }
}
