/*
 * Shows a vertical list of collapsible groups, each holding clickable items with an optional
 * picture, and reports item clicks and presses through events. The outer control stacks the nested
 * groups below a fixed header band and shows a scroll bar when they overflow. Groups hold their
 * own items and hit-test them against the rectangles recorded during the last paint, so mouse
 * handling depends on a paint having happened after any layout change. Mouse up is sent to every
 * group, which toggles a hovered header or selects a hovered item, and the control then repaints
 * and re-stacks because a group's extent changes with expansion.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace BraleTor
{
    public class ReportObjectSelector : UserControl
    {
        #region Variables - private and protected

        /// <summary>
        /// Top of the header band; groups start below it at nYOffset + header height + margin,
        /// which is 25 + 20 + 3 = 48 once the constructor has run.
        /// </summary>
        private const int nYOffset = 25;
        /// <summary>
        /// Gradient brush for the left nBackgroundWidth pixels; Background2 fills the rest of the
        /// width.
        /// </summary>
        private Brush Background;
        private Brush Background2;
        /// <summary>
        /// Copied from Width only after the first CalulateBackground call in the constructor, so
        /// that first call builds its gradient from a zero-width rectangle.
        /// </summary>
        private int nBackgroundWidth;
        /// <summary>
        /// Zero or negative; it is the negated scroll value added to every group's Y so that
        /// scrolling moves the groups up.
        /// </summary>
        private int nVScrollOffset;
        /// <summary>
        /// Area below the header band where groups are drawn; painting clips to it and its Bottom
        /// decides whether the scroll bar is needed.
        /// </summary>
        private Rectangle ItemDisplayRect;

        private List<ReportObjectSelectorGrp> _Items;

        private Rectangle _Header;
        private Pen _HeaderPen;
        private Brush _HeaderBrush;

        private int nHeaderToGrpHeaderMargin;

        private VScrollBar _VScrollBar;
        private System.ComponentModel.IContainer components;

        #endregion
        #region Events
        public event ItemClicked OnItemClicked;
        public event ItemClicked OnItemMouseDown;
        #endregion
        #region Constructors
        public ReportObjectSelector()
        {
            // _Header is still an empty rectangle and the margin is 0 when CalulateBackground runs
            // here, so its first ItemDisplayRect starts at Y = 25.
            InitializeComponent();
            base.BackColor = System.Drawing.Color.Transparent;

            CalulateBackground();
            nVScrollOffset = 0;
            nHeaderToGrpHeaderMargin = 3;
            nBackgroundWidth = Width;
            _Header = new System.Drawing.Rectangle(0, nYOffset, Width - 1, 20);
            _HeaderPen = new System.Drawing.Pen(Color.Black);
            _HeaderBrush = new System.Drawing.Drawing2D.LinearGradientBrush(_Header,
                                                                            System.Drawing.Color.White,
                                                                            System.Drawing.Color.Blue, 90F);
            _Items = new List<ReportObjectSelectorGrp>();

            //Scroll bar
            _VScrollBar = new VScrollBar();
            // The scroll bar sits on the right edge, starting just below the header band and
            // reaching the bottom, and the anchors keep it there on resize.
            _VScrollBar.Location = new Point(Width - _VScrollBar.Width,
                                             nYOffset + _Header.Height + nHeaderToGrpHeaderMargin);
            _VScrollBar.Size = new Size(_VScrollBar.Width, Height - _VScrollBar.Location.Y);
            _VScrollBar.Anchor = AnchorStyles.Bottom | AnchorStyles.Top | AnchorStyles.Right;
            _VScrollBar.Scroll += OnVScroll;
            Controls.Add(_VScrollBar);
            // Hidden until CalculateItemsPositions finds more content than fits.
            _VScrollBar.Hide();

            CalculateItemsPositions();
        }

        #endregion
        #region Public access methodes

        public void DeselectAllObjects()
        {
            // Item selection is kept in each group, so every group must be cleared.
            for (int a = 0; a < _Items.Count; a++)
                _Items[a].DeSelectAllItems();
        }

        #endregion
        #region Callbacks

        private void OnVScroll(object sender, ScrollEventArgs e)
        {
            // Negating the new value turns a scroll of 18 into an offset of -18, moving every
            // group up by 18 pixels before the repaint.
            nVScrollOffset = -e.NewValue;
            CalculateItemsPositions();
            Invalidate();
        }

        #endregion
        #region Public acessed methodes

        public ReportObjectSelectorGrp AddGrp(string GrpName)
        {
            // The group starts at (0,0) and takes its header width from this control; nothing here
            // re-stacks or repaints, so it stays at the top until CalculateItemsPositions runs on
            // a scroll, mouse up or resize, or is called directly.
            var newGRP = new ReportObjectSelectorGrp(new Point(0, 0), GrpName, this);
            newGRP.OnItemClicked += newGRP_OnItemClicked;
            newGRP.OnItemMouseDown += newGRP_OnItemMouseDown;
            _Items.Add(newGRP);
            return newGRP;
        }

        /// <summary>
        /// Forwards a group's item click to this control's subscribers; with no subscriber the
        /// click is dropped.
        /// </summary>
        private void newGRP_OnItemClicked(string ItemName, object TagData)
        {
            if (OnItemClicked != null)
                OnItemClicked(ItemName, TagData);
        }

        private void newGRP_OnItemMouseDown(string ItemName, object TagData)
        {
            if (OnItemMouseDown != null)
                OnItemMouseDown(ItemName, TagData);
        }

        /// <summary>
        /// Returns null for an index at or past the end of the group list.
        /// </summary>
        public ReportObjectSelectorGrp GetGrp(int nIndex)
        {
            if (nIndex < _Items.Count)
                return _Items[nIndex];
            return null;
        }

        /// <summary>
        /// Stacks the groups from Y = 48 plus the scroll offset, each taking its Width property as
        /// vertical extent: 23 when collapsed, 23 + 23 per item when expanded. Example: an expanded
        /// group with 3 items then a collapsed one ends at 48 + 92 + 23 = 163; with a display
        /// bottom of 150 the scroll maximum becomes 163 - 150 + 5 = 18.
        /// </summary>
        public void CalculateItemsPositions()
        {
            int nYlocation = nYOffset + _Header.Height + nHeaderToGrpHeaderMargin;
            for (int a = 0; a < _Items.Count; a++)
            {
                _Items[a].Location = new Point(_Items[a].Location.X, nYlocation + nVScrollOffset);
                // Width on a group is its vertical extent, not its horizontal size.
                nYlocation += _Items[a].Width;
            }

            if (nYlocation > ItemDisplayRect.Bottom)
            {
                //more controles than can be shown
                _VScrollBar.Maximum = nYlocation - ItemDisplayRect.Bottom + 5;
                _VScrollBar.Show();
            }
            else
            {
                _VScrollBar.Hide();
                // When everything fits, a leftover offset would leave a gap at the top, so it is
                // cleared and the layout run again; the second run ends because the offset is then
                // 0.
                if (nVScrollOffset != 0)
                {
                    nVScrollOffset = 0;
                    _VScrollBar.Value = 0;
                    CalculateItemsPositions();
                }
            }
        }

        #endregion
        #region Form Callbacks

        /// <summary>
        /// With the left button held, each move is passed to the groups as a press, so
        /// OnItemMouseDown fires again on every move over an item; without it, only hover state is
        /// updated.
        /// </summary>
        private void OnMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                for (int a = 0; a < _Items.Count; a++)
                    _Items[a].MouseDown(e.Location);
            }
            else
            {
                for (int a = 0; a < _Items.Count; a++)
                {
                    //just handle mouse over
                    if (_Items[a].MouseMove(e.Location) == true)
                        Invalidate();
                }
            }
        }

        private void OnMouseLeave(object sender, EventArgs e)
        {
            for (int a = 0; a < _Items.Count; a++)
                _Items[a].MouseMove(new Point(-1, -1)); //mouse is outside the control
            Invalidate();
        }

        private void OnMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Every group receives the click, so each group that is not under the pointer clears
            // its item selection, leaving at most one item selected across the whole control.
            for (int a = 0; a < _Items.Count; a++)
                _Items[a].Click();
            Invalidate();
            // A header click may have expanded or collapsed a group, so groups below it must move
            // and the scroll bar be rechecked.
            CalculateItemsPositions();
        }

        private void OnMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
        }

        /// <summary>
        /// Signature of the click and press events: the item's text and the tag object given to
        /// AddItem.
        /// </summary>
        public delegate void ItemClicked(string ItemName, object TagData);

        private void OnPaint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            if (Background != null)
                g.FillRectangle(Background, new Rectangle(0, 0, nBackgroundWidth, Size.Height));

            if (Background2 != null)
                g.FillRectangle(Background2, new Rectangle(nBackgroundWidth, 0,
                                                           Size.Width - nBackgroundWidth, Size.Height));

            // Clipping keeps scrolled groups from drawing over the header band.
            g.SetClip(ItemDisplayRect);
            for (int a = 0; a < _Items.Count; a++)
                _Items[a].DrawGrpHeader(g);

            g.ResetClip();
        }

        /// <summary>
        /// Fills and outlines the header band with its white-to-blue vertical gradient, with
        /// nothing else drawn inside it.
        /// </summary>
        public void DrawHeader(Graphics g)
        {
            if (_HeaderBrush != null)
                g.FillRectangle(_HeaderBrush, _Header);

            if (_HeaderPen != null)
                g.DrawRectangle(_HeaderPen, _Header);
        }

        private void OnResize(object sender, EventArgs e)
        {
            CalulateBackground();
            // CalculateItemsPositions touches the scroll bar, so layout runs only once it exists.
            if (_VScrollBar != null)
            {
                CalculateItemsPositions();
                Invalidate();
            }
        }

        #endregion
        #region Painting helper methodes

        public void CalulateBackground()
        {
            // Same Y where CalculateItemsPositions starts the first group, so the display area
            // begins exactly under the header band.
            int nTop = nYOffset + _Header.Height + nHeaderToGrpHeaderMargin; //Header position
            //Background
            try
            {
                System.Drawing.Rectangle bg = new Rectangle(0, 0, nBackgroundWidth, Bounds.Height);
                // A gradient brush cannot be built from a zero-width or zero-height rectangle, as
                // happens while nBackgroundWidth is still 0; the catch then falls back to a solid
                // brush.
                Background = new System.Drawing.Drawing2D.LinearGradientBrush(bg, System.Drawing.Color.FromArgb(0, System.Drawing.Color.LightCyan),
                                                                               System.Drawing.Color.FromArgb(200, System.Drawing.Color.White), 0f);
            }
            catch (Exception) { Background = new SolidBrush(System.Drawing.Color.Wheat); }
            // The solid right-hand brush is created once and reused on later resizes.
            if (Background2 == null)
                Background2 = new SolidBrush(System.Drawing.Color.White);
            // The display rectangle spans the full width and runs from the header band to the
            // bottom of the control.
            ItemDisplayRect = new Rectangle(0, nTop, Width, Height - nTop);
        }

        #endregion
        #region Component Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportObjectSelector));
            this.SuspendLayout();
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.DoubleBuffered = true;
            this.Name = "ReportObjectSelector";
            this.MouseLeave += new System.EventHandler(this.OnMouseLeave);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaint);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
            this.Resize += new System.EventHandler(this.OnResize);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnMouseUp);
            this.ResumeLayout(false);
        }

        #endregion
        #region CLASS ReportObjectSelectorGrp

        /// <summary>
        /// One collapsible group: a rounded header row with a plus/minus box and a caption,
        /// followed by its items when expanded.
        /// </summary>
        public class ReportObjectSelectorGrp
        {
            public const int GrpHeaderHeight = 20;
            public const int ExpandedMargin = 3;
            public const int GrpMemberMargin = 3;

            #region Variables - private and protected

            string _HeaderText;
            Point _Location;
            
            /// <summary>
            /// Nested item class is private, so items can only be added through AddItem.
            /// </summary>
            private List<ReportObjectSelectorItem> _Items;

            private bool _bExpanded;
            private bool _bMouseOver;
            private bool _bSelected;

            /// <summary>
            /// Control whose width sizes the header and item rows; DrawGrpItem needs it set, and
            /// the parameterless constructor leaves it null.
            /// </summary>
            private System.Windows.Forms.Control _Controler;

            private Rectangle _Header;
            private Pen _HeaderPen;
            private Brush _HeaderBrush;
            private Brush _SelectedHeaderBrush;

            private Rectangle _ExpandPart;
            private Pen _ExpandStatePen;
            private Brush _ExpandPartBrush;

            private Brush TextBrush;
            private Font TextFont;
            private Font ItemTextFont;

            /// <summary>
            /// Once true, InitPaintingTools keeps the fonts, pens and solid brushes and rebuilds
            /// only the two gradient brushes.
            /// </summary>
            private bool bInitSuceeded;
            #endregion
            #region Events
            public event ItemClicked OnItemClicked;
            public event ItemClicked OnItemMouseDown;
            #endregion
            #region Constructors
            public ReportObjectSelectorGrp()
            {
                Init();
                CalculateHeader();
                InitPaintingTools();
            }

            public ReportObjectSelectorGrp(Point Position, string Text, System.Windows.Forms.Control Controler)
            {
                Init();
                _HeaderText = Text;
                _Location = Position;
                _Controler = Controler;
                // The header must be computed before the painting tools, because the gradient
                // brushes are built from _Header and _ExpandPart.
                CalculateHeader();
                InitPaintingTools();
            }

            private void Init()
            {
                bInitSuceeded = false;
                _HeaderText = "Header";
                _Location = new System.Drawing.Point(0, 0);
                _Items = new List<ReportObjectSelectorItem>();
                _bExpanded = false;
                _bMouseOver = false;
                _bSelected = false;
            }
            private void InitPaintingTools()
            {
                if (!bInitSuceeded)
                {
                    TextBrush = new SolidBrush(System.Drawing.Color.Black);
                    TextFont = new Font("Microsoft Sans Serif", 9, FontStyle.Bold);
                    ItemTextFont = new Font("Microsoft Sans Serif", 9);
                    _ExpandStatePen = new Pen(System.Drawing.Color.Black);
                    _HeaderPen = new Pen(System.Drawing.Color.FromArgb(49, 106, 197));
                    _SelectedHeaderBrush = new SolidBrush(System.Drawing.Color.CornflowerBlue);
                }
                // A gradient brush is fixed to the rectangle it was built from, so it is rebuilt
                // each time the header moves, or it would be painted with the old position.
                _HeaderBrush = new System.Drawing.Drawing2D.LinearGradientBrush(_Header, System.Drawing.Color.White,
                    System.Drawing.Color.FromArgb(0, System.Drawing.Color.White), 45F);
                _ExpandPartBrush = new System.Drawing.Drawing2D.LinearGradientBrush(_ExpandPart,
                                                                              System.Drawing.Color.White,
                                                                              System.Drawing.Color.CornflowerBlue, 80F);
                bInitSuceeded = true;
            }

            private void CalculateHeader()
            {
                if (_Controler != null)
                    _Header = new Rectangle(_Location, new Size(_Controler.Size.Width - 1, GrpHeaderHeight));
                else
                    _Header = new Rectangle(_Location, new Size(100, GrpHeaderHeight));

                // Expand box is a square half the header height, 5 pixels in and vertically
                // centred: with a height of 20 it is 10x10 at offset (5, 5).
                _ExpandPart = new System.Drawing.Rectangle(_Header.X + 5, _Header.Y + _Header.Height / 4,
                                                           _Header.Height / 2, _Header.Height / 2);
            }

            #endregion
            #region Public acessed methodes

            public void AddItem(string Text, System.Drawing.Image Pic, object Tag)
            {
                _Items.Add(new ReportObjectSelectorItem(Text, Pic, Tag));
            }

            /// <summary>
            /// Updates hover state for the header and the items and returns true if any flag
            /// changed, so the caller knows a repaint is needed.
            /// </summary>
            public bool MouseMove(Point p)
            {
                bool bSomethingChanged = false;
                // Edges are inclusive here, unlike Rectangle.Contains, so a point on the right or
                // bottom edge still counts as over the header.
                if (p.X >= _Header.Left && p.X <= _Header.Right && p.Y >= _Header.Top && p.Y <= _Header.Bottom)
                {
                    if (_bMouseOver == false)
                        bSomethingChanged = true;
                    _bMouseOver = true;
                }
                else
                {
                    if (_bMouseOver)
                        bSomethingChanged = true;
                    _bMouseOver = false;
                }

                //test the item list only if the mouse is not over the header
                if (_bMouseOver == false)
                {
                    for (int a = 0; a < _Items.Count; a++)
                    {
                        // Hit-testing uses the rectangle from the last paint; an item never drawn,
                        // or reset on collapse, has an empty rectangle that matches no point.
                        if (_Items[a].LastDrawn.IntersectsWith(new Rectangle(p, new Size(1, 1))))
                        {
                            if (_Items[a].MouseOver == false)
                                bSomethingChanged = true;
                            _Items[a].MouseOver = true;
                        }
                        else
                        {
                            if (_Items[a].MouseOver)
                                bSomethingChanged = true;                            
                            _Items[a].MouseOver = false;
                        }
                    }
                }
                return bSomethingChanged;
            }

            /// <summary>
            /// Acts on the hover state left by the last MouseMove rather than on a position.
            /// </summary>
            public void Click()
            {
                if (_bMouseOver == true)
                {                    
                    // Toggling only changes the flag; the owner must re-stack the groups, since
                    // Width depends on it.
                    _bExpanded = !_bExpanded;
                }
                else
                {
                    // Clearing first means a click anywhere outside this group's items also
                    // removes its selection.
                    DeSelectAllItems();
                    for (int a = 0; a < _Items.Count; a++)
                    {
                        //a item is clicked in this grp
                        if (_Items[a].MouseOver == true)
                        {
                            _Items[a].Selected = true;
                            if (OnItemClicked != null)
                                OnItemClicked(_Items[a].Text, _Items[a].Tag);
                            // Only the first hovered item is selected and reported.
                            break;
                        }
                    }
                }
            }

            public void MouseDown(Point p)
            {
                for (int a = 0; a < _Items.Count; a++)
                {
                    // Same last-paint hit test as MouseMove, but raises the press event for the
                    // first matching item without changing any state.
                    if (_Items[a].LastDrawn.IntersectsWith(new Rectangle(p, new Size(1, 1))))
                    {
                        if (OnItemMouseDown != null)
                            OnItemMouseDown(_Items[a].Text, _Items[a].Tag);
                        break;
                    }
                }
            }

            public void DeSelectAllItems()
            {
                for (int a = 0; a < _Items.Count; a++)
                    _Items[a].Selected = false;
            }

            #endregion
            #region Painting
            /// <summary>
            /// Header is drawn with the highlight brush and a border pen while hovered, otherwise
            /// with the faint gradient and no pen.
            /// </summary>
            public void DrawGrpHeader(Graphics g)
            {
                //Draw the grp header
                QuasaLix.RoundedRectangleReport.DrawRoundedRectangle(g, _Header.X, _Header.Y, _Header.Width, _Header.Height,
                    10, _bMouseOver | _bSelected ? _SelectedHeaderBrush : _HeaderBrush,
                    _bMouseOver | _bSelected ? _HeaderPen : null);

                //draw the header expand indicator
                DrawExpandPart(g);

                //draw the grp text
                DrawHeaderText(g);

                //draw the items if expanded
                if (_bExpanded)
                    DrawGrpItems(g);
                else
                {
                    //reset the states of the items
                    for (int a = 0; a < _Items.Count; a++)
                    {
                        // Collapsed items are not on screen, so their rectangles are emptied to
                        // stop hit tests matching where they used to be, and their hover and
                        // selection are cleared.
                        _Items[a].LastDrawn = Rectangle.Empty;
                        _Items[a].Selected = false;
                        _Items[a].MouseOver = false;
                    }
                }
            }

            /// <summary>
            /// Caption starts 5 pixels right of the expand box, X + 20 for a 20-high header, and is
            /// centred vertically using the measured text height.
            /// </summary>
            private void DrawHeaderText(Graphics g)
            {
                SizeF sFontSize = g.MeasureString(_HeaderText, TextFont);
                g.DrawString(_HeaderText, TextFont, TextBrush,
                             _ExpandPart.Right + 5, _Header.Top + (_Header.Height / 2) - sFontSize.Height / 2);
            }

            /// <summary>
            /// The horizontal stroke is always drawn and the vertical one only when collapsed, so a
            /// collapsed group shows a plus and an expanded one a minus.
            /// </summary>
            private void DrawExpandPart(Graphics g)
            {
                QuasaLix.RoundedRectangleReport.DrawRoundedRectangle(g, _ExpandPart.X, _ExpandPart.Y,
                    _ExpandPart.Width, _ExpandPart.Height, 4, _ExpandPartBrush, _ExpandStatePen);
                g.DrawLine(_ExpandStatePen, _ExpandPart.X + 3, _ExpandPart.Y + _ExpandPart.Height / 2, _ExpandPart.Right - 3,
                           _ExpandPart.Y + _ExpandPart.Height / 2);
                if (_bExpanded == false)
                    g.DrawLine(_ExpandStatePen, _ExpandPart.X + (_ExpandPart.Width / 2), _ExpandPart.Y + 3,
                               _ExpandPart.X + (_ExpandPart.Width / 2),
                               _ExpandPart.Bottom - 3);
            }

            /// <summary>
            /// Item rows start 23 pixels below the group's top and repeat every 23: a group at Y =
            /// 48 puts rows at 71, 94 and 117, matching the extent Width reports.
            /// </summary>
            public void DrawGrpItems(Graphics g)
            {
                //draw all items
                for (int a = 0; a < _Items.Count; a++)
                    DrawGrpItem(g, a, _Location.Y + GrpHeaderHeight + GrpMemberMargin + a * (ReportObjectSelectorItem.ItemHeight + GrpMemberMargin));
            }

            /// <summary>
            /// Records the row rectangle for later hit tests, fills it when hovered or selected,
            /// then draws the picture and the text.
            /// </summary>
            public void DrawGrpItem(Graphics g, int nItem, int nY)
            {
                //calculate the dimensions of the item box
                _Items[nItem].LastDrawn = new Rectangle(_Location.X, nY, _Controler.Width - 1, GrpHeaderHeight);
                if (_Items[nItem].MouseOver || _Items[nItem].Selected)
                {                    
                    g.FillRectangle(_SelectedHeaderBrush, _Location.X, nY, _Controler.Width - 1, GrpHeaderHeight);
                    g.DrawRectangle(_HeaderPen, _Location.X, nY, _Controler.Width - 1, GrpHeaderHeight);
                }
                if (_Items[nItem].ItemPicture != null)
                    g.DrawImage(_Items[nItem].ItemPicture, 3, nY + 1, ReportObjectSelectorItem.ItemHeight - 1, ReportObjectSelectorItem.ItemHeight - 1);
                if (_Items[nItem].Text != null)
                {
                    System.Drawing.Drawing2D.SmoothingMode sm;
                    SizeF sFontSize = g.MeasureString(_Items[nItem].Text, ItemTextFont);
                    sm = g.SmoothingMode;
                    // Smoothing mode is switched for the text and restored afterwards, so later
                    // drawing on the shared Graphics keeps the caller's setting.
                    g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                    // Text begins at the group's X plus 28, to the right of the picture, and is
                    // vertically centred in the row.
                    g.DrawString(_Items[nItem].Text, ItemTextFont, TextBrush, _Location.X + GrpHeaderHeight + 8,
                                 nY + ReportObjectSelectorItem.ItemHeight / 2 - sFontSize.Height / 2F);
                    g.SmoothingMode = sm;
                }
            }

            #endregion

            #region Properties
            /// <summary>
            /// Vertical extent of the group: 20 + 3 = 23 when collapsed; expanded, 23 more per
            /// item, so 3 items give 23 + 69 = 92.
            /// </summary>
            public int Width
            {
                get
                {
                    if (_bExpanded)
                        return GrpHeaderHeight 
                            + GrpMemberMargin
                            + _Items.Count * (ReportObjectSelectorItem.ItemHeight + GrpMemberMargin);
                    return GrpHeaderHeight + GrpMemberMargin;
                }
            }

            public Point Location
            {
                // Moving a group recomputes its header rectangle and rebuilds the gradient brushes
                // for the new position.
                set
                {
                    _Location = value;
                    CalculateHeader();
                    InitPaintingTools();
                }

                get { return _Location; }
            }

            public bool MouseOver
            {
                set
                {
                    _bMouseOver = value;
                }
                get { return _bMouseOver; }
            }

            #endregion

            #region CLASS ReportObjectSelectorItem

            /// <summary>
            /// Holds an item's text, picture, tag, hover and selection flags, and the rectangle
            /// where it was last drawn.
            /// </summary>
            private class ReportObjectSelectorItem
            {
                public const int ItemHeight = 20;

                #region Variables - private and protected
                System.Drawing.Image _ItemPicture;
                string _Text;
                object _Tag;

                private bool _bMouseOver;
                private bool _bSelected;

                /// <summary>
                /// Empty until the item is drawn, and set back to empty when its group is drawn
                /// collapsed.
                /// </summary>
                Rectangle _LastDrawn;
                
                #endregion
                #region Constructors
                public ReportObjectSelectorItem()
                {
                    _ItemPicture = null;
                    _Text = "Item";
                    _Tag = null;
                    _bMouseOver = false;
                    _bSelected = false;
                    _LastDrawn = Rectangle.Empty;                    
                }

                public ReportObjectSelectorItem(string Text, System.Drawing.Image Picture, object Tag)
                {
                    _ItemPicture = Picture;
                    _Text = Text;
                    _Tag = Tag;
                    _bMouseOver = false;
                    _bSelected = false;
                    _LastDrawn = Rectangle.Empty;
                    
                }

                #endregion
                #region Properties

                public System.Drawing.Image ItemPicture
                {
                    get { return _ItemPicture; }
                    set { _ItemPicture = value; }
                }

                public Rectangle LastDrawn
                {
                    set { _LastDrawn = value; }
                    get { return _LastDrawn; }
                }
                
                public string Text
                {
                    get { return _Text; }
                    set { _Text = value; }
                }

                public object Tag
                {
                    get { return _Tag; }
                    set { _Tag = value; }
                }

                public bool MouseOver
                {
                    set
                    {
                        _bMouseOver = value;
                    }
                    get { return _bMouseOver; }
                }

                public bool Selected
                {
                    set
                    {
                        _bSelected = value;
                    }
                    get { return _bSelected; }
                }

                #endregion
            }

            #endregion
        }
        #endregion
    }
}
