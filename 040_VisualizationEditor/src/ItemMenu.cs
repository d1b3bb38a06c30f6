using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace VisualizationEditor
{
    /// <summary>
    /// This class "draws" and manipulates the main menu bar in the lower part of the screen
    /// 
    /// This class is roughly a "widget" in the lower part of the editor window which allows the user to choose which visualization type
    /// is wanted. The widget consists of a "popup layer", which moves up the screen, as well a menu which hovers on top, and eats
    /// up the bottom part of the screen and seems to have a rounded shape to the left and right. The widget could probably be somewhat
    /// difficult to extract into even an abstract-concept of this project, however it would likely be possible at a future date with some
    /// work and rework to make a nice, abstract menu widget, which could be reused. 
    /// </summary>
    class ItemMenu
    {
        //Menu reference to draw onto, and the rectangle to draw in
        private Form _Owner;
        private Rectangle _MenuRect;

        //Used to look for changes in the form
        private Rectangle _CurrentClientRectangle;

        //Rectangels for each subshape (that can be drawed at one by one)
        private Rectangle _LeftArcRect;
        private Rectangle _RightArcRect;
        private Rectangle _InsideRect;
        private Rectangle _Scroll;

        //the rectangles for the scrolling buttons
        private Rectangle _RightScrollBarButton;
        private Rectangle _LeftScrollBarButton;

        //rectangle for the "goup" button
        private MenuEntry _GoUpEntry;

        //Keep the most recent mouse-hover status of the scrollbuttons
        private bool _bRightScrollButtonHover;
        private bool _bLeftScrollButtonHover;

        //These two variables are used to drag in the widget
        private bool bIsDraggingScroolBar;
        private Point DragReference;

        //Text font and "text drawing options" for the popup layer text rendering
        private Font _EntryTextFont;
        private StringFormat _EntryCaptionFormat;

        //Popup layer right click
        private ContextMenuStrip _ContextMenu;

        //scroll range and widget variables
        private int _nScrollRange;
        private int _nScrollPosition;
        private int _nScrollBarWidth;
        private int _nScrollOffset;

        //List of popup layer items, and a reference to the currently displayed layer
        private List<MenuEntry> _Items;
        private List<MenuEntry> _CurrentLayer;

        //Layers visited on the way down, most recent on top
        private Stack<List<MenuEntry>> _LayerHistory = new Stack<List<MenuEntry>>();

        /// <summary>
        /// Click event, when the item is clicked, which is not contextmenu or a layer change
        /// </summary>
        public event ItemClick OnItemClick;

        /// <summary>
        /// When a new contextmenu is requested, initialize it with the class
        /// </summary>
        public event FormatContextMenu OnFormatContextMenu;

        /// <summary>
        /// Event, for when the user clicks on an item in the layer
        /// </summary>
        /// <param name="Item">Item which the user clicked</param>
        public delegate void ItemClick(MenuEntry Item);

        /// <summary>
        /// Invoked when a right click happens, which entry did the user grab, and what menu will be displayed
        /// </summary>
        /// <param name="Name"></param>
        /// <param name="Menu"></param>
        public delegate void FormatContextMenu(MenuEntry Name, ContextMenuStrip Menu);

        /// <summary>
        /// Constructor for the menu, the menu updates and handles events itself
        /// </summary>
        /// <param name="Owner">Owning window, the menu will be drawed onto this window</param>
        /// <param name="r">Where should the menu be drawed?</param>
        public ItemMenu(Form Owner, Rectangle r)
        {
            //Store and register the events and parameters
            _Owner = Owner;
            _MenuRect = r;
            _CurrentClientRectangle = _Owner.ClientRectangle;

            _Owner.Paint += new PaintEventHandler(OnMenuDraw);
            _Owner.Resize += new EventHandler(_Owner_Resize);
            _Owner.MouseMove += new MouseEventHandler(_Owner_MouseMove);
            _Owner.MouseDown += new MouseEventHandler(_Owner_MouseDown);
            _Owner.MouseUp += new MouseEventHandler(_Owner_MouseUp);

            //Create the "gup entry"
            _GoUpEntry = new MenuEntry("Main Menu", Properties.Resources.MenuUp, 40, null);

            //Initialize variables
            _Items = new List<MenuEntry>();
            _EntryTextFont = new Font("Microsoft Sans Serif", 8.25f);
            _EntryCaptionFormat = new StringFormat();
            _EntryCaptionFormat.Alignment = StringAlignment.Center;
            _EntryCaptionFormat.LineAlignment = StringAlignment.Center;
            _ContextMenu = new ContextMenuStrip();
            _CurrentLayer = _Items;

            //Widget init
            _nScrollRange = 0;
            _nScrollPosition = 0;
            _nScrollBarWidth = 0;
            _nScrollOffset = 0;

            //Create the rectangles for the scroll buttons
            _RightScrollBarButton = new Rectangle(r.Right - 50, r.Top + r.Height / 2 - Properties.Resources.ScrollArrow.Height / 2,
                Properties.Resources.ScrollArrow.Width, Properties.Resources.ScrollArrow.Height);

            _LeftScrollBarButton = new Rectangle(r.Left + 10, r.Top + r.Height / 2 - Properties.Resources.ScrollArrow.Height / 2,
                Properties.Resources.ScrollArrow.Width, Properties.Resources.ScrollArrow.Height);

            //Store false for those
            _bRightScrollButtonHover = false;
            _bLeftScrollButtonHover = false;
        }

        void _Owner_MouseUp(object sender, MouseEventArgs e)
        {
            //No dragging
            if (bIsDraggingScroolBar)
            {
                bIsDraggingScroolBar = false;
                return;
            }


            //Delegate handling to the appropriate function
            if (_bRightScrollButtonHover)
            {
                OnRightScrollClicked();
            }

            if (_bLeftScrollButtonHover)
            {
                OnLeftScrollClicked();
            }

            //Loop through entries and check for hover (user clicled on the item at this point)
            for (int x = 0; x < _CurrentLayer.Count; x++)
            {
                //Hover = the user clicked on the item, and delegate the action to appropriate functions (depending on which button that was pressed)
                if (_CurrentLayer[x].Hover)
                {
                    if (e.Button == MouseButtons.Left)
                    {
                        DoClick(_CurrentLayer[x]);
                    }
                    else if (e.Button == MouseButtons.Right)
                    {
                        DoContextMenu(_CurrentLayer[x], e.Location);
                    }
                    // Only one entry can be hovered at a time by position, so the first hovered
                    // entry is the one acted on.
                    break;
                }
            }
        }

        private void DoContextMenu(MenuEntry me, Point p)
        {
            //Do not show menu for the "goup" item!
            if (me == _GoUpEntry)
            {
                return;
            }

            //Fire the delegate
            if (OnFormatContextMenu != null)
            {
                //Format
                _ContextMenu.Items.Clear();
                OnFormatContextMenu(me, _ContextMenu);

                //Display only if there are any items added
                if (_ContextMenu.Items.Count != 0)
                {
                    _ContextMenu.Show(_Owner, p);
                }
            }
        }

        private void DoClick(MenuEntry me)
        {
            //If there are no items on the current level, it is a termintaing node, and the application will be notified
            //on this event.
            if (me.SubItems.Count == 0)
            {
                //GoUpEntry is not a "terminating node" but still considered (ok, this is a bit crappy... but well)
                if (me == _GoUpEntry)
                {
                    // Each step down pushes the list that was showing, so going up pops back one
                    // level at a time until the top-level layer is reached.
                    _CurrentLayer = _LayerHistory.Count > 0 ? _LayerHistory.Pop() : (List<MenuEntry>)me.Tag;
                    _nScrollPosition = 0;
                    _Owner.Invalidate(_MenuRect);
                    return;
                }

                //Notify the application
                if (OnItemClick != null)
                {
                    OnItemClick(me);
                }
                
                //Done
                return;
            }
            else
            {
                //Navigate into the layer
                _nScrollPosition = 0;

                //Store a reference to the prepious list
                _GoUpEntry.Tag = _CurrentLayer;
                _LayerHistory.Push(_CurrentLayer);

                //Switch layer
                _CurrentLayer = me.SubItems;
                _Owner.Invalidate(_MenuRect);

                //If the "goup" entry is not in the list of current elements, insert it at the start
                if (!_CurrentLayer.Contains(_GoUpEntry))
                {
                    _CurrentLayer.Insert(0, _GoUpEntry);
                }

                //Done
                return;
            }
        }

        /// <summary>
        /// Scrolls the popup layer to the left by 80
        /// </summary>
        private void OnLeftScrollClicked()
        {
            // Clamped to 0..range; since the range comes from the last paint, a range of zero pins
            // the position at zero.
            _nScrollPosition -= 80;
            _nScrollPosition = Math.Max(_nScrollPosition, 0);
            _nScrollPosition = Math.Min(_nScrollPosition, _nScrollRange);
            _Owner.Invalidate(_MenuRect);
        }

        /// <summary>
        /// Scroll the popup layer to the right by 80
        /// </summary>
        private void OnRightScrollClicked()
        {
            _nScrollPosition += 80;
            _nScrollPosition = Math.Max(_nScrollPosition, 0);
            _nScrollPosition = Math.Min(_nScrollPosition, _nScrollRange);
            _Owner.Invalidate(_MenuRect);
        }

        void _Owner_MouseDown(object sender, MouseEventArgs e)
        {
            //Check if the user clicled on the scrollbar
            Rectangle SmallMouseRect = new Rectangle(e.X, e.Y, 1, 1);

            if (_MenuRect.IntersectsWith(SmallMouseRect))
            {
                if (_Scroll.IntersectsWith(SmallMouseRect))
                {
                    // Only a press on the thumb itself starts a drag; the thumb's left edge is the
                    // track start plus the current offset.
                    if (e.X >= _Scroll.X + _nScrollOffset && e.X <= (_Scroll.X + _nScrollOffset) + _nScrollBarWidth)
                    {
                        DragReference = e.Location;
                        bIsDraggingScroolBar = true;
                    }
                }
            }
        }

        void _Owner_MouseMove(object sender, MouseEventArgs e)
        {

            if (bIsDraggingScroolBar)
            {
                int Diff = e.X - DragReference.X;
                // Maps the pixel drag distance to scroll units: the thumb travels Scroll.Width -
                // thumb width pixels while the position runs 0..range. With range 400, track 300
                // and thumb 100, a 10px drag adds 400*10/200 = 20. Integer division drops small
                // moves, so slow drags of a pixel or two can leave the position unchanged.
                // DragReference is reset each move, so that remainder is lost rather than carried.
                if (_Scroll.Width - _nScrollBarWidth > 0)
                {
                    _nScrollPosition += (_nScrollRange * Diff) / (_Scroll.Width - _nScrollBarWidth);
                }
                _nScrollPosition = Math.Max(_nScrollPosition, 0);
                _nScrollPosition = Math.Min(_nScrollPosition, _nScrollRange);
                DragReference = e.Location;
                _Owner.Invalidate(_MenuRect);
                return;
            }

            Rectangle SmallMouseRect = new Rectangle(e.X, e.Y, 1, 1);

            //Check if the user is within the menu rectangle
            if (_MenuRect.IntersectsWith(SmallMouseRect))
            {
                //Update hover
                bool bOld = _bRightScrollButtonHover;
                _bRightScrollButtonHover = _RightScrollBarButton.IntersectsWith(SmallMouseRect);
                if (bOld != _bRightScrollButtonHover)
                {
                    _Owner.Invalidate(_MenuRect);
                }

                //Update hover
                bOld = _bLeftScrollButtonHover;
                _bLeftScrollButtonHover = _LeftScrollBarButton.IntersectsWith(SmallMouseRect);
                if (bOld != _bLeftScrollButtonHover)
                {
                    _Owner.Invalidate(_MenuRect);
                }
            }

            //Check if the user is within the inside rectangle for the subitems(here subitem = what you see when you click a button in the menu rect)
            if (_InsideRect.IntersectsWith(SmallMouseRect))
            {
                //Ok, the user is inside the subitem

                int nCurrentX = _InsideRect.X - _nScrollPosition;
                for (int x = 0; x < _CurrentLayer.Count; x++)
                {
                    bool bHoverStatus = _CurrentLayer[x].Hover;

                    // Both bounds are inclusive, so on the shared border between two entries both
                    // are marked hovered for that pixel and the first one wins on click.
                    if (nCurrentX <= e.X && e.X <= (nCurrentX + _CurrentLayer[x].Width))
                    {
                        _CurrentLayer[x].Hover = true;
                    }
                    else
                    {
                        _CurrentLayer[x].Hover = false;
                    }

                    if (bHoverStatus != _CurrentLayer[x].Hover)
                    {
                        _Owner.Invalidate(_InsideRect);
                    }

                    nCurrentX += _CurrentLayer[x].Width;
                }
            }
            else
            {
                // Clears every hover flag once the mouse leaves the entry area, repainting only if
                // something was hovered.
                for (int x = 0; x < _CurrentLayer.Count; x++)
                {
                    if (_CurrentLayer[x].Hover)
                    {
                        _Owner.Invalidate(_InsideRect);
                    }

                    _CurrentLayer[x].Hover = false;
                }
            }
        }

        void _Owner_Resize(object sender, EventArgs e)
        {
            //Stretch the drawing when the main application winow is resized
            Rectangle CurrentRect = _Owner.ClientRectangle;
            // Sizes are tracked as deltas against the last seen client rectangle, so the menu
            // keeps its distance to the right and bottom edges. The left button moves only
            // vertically because the menu is anchored on the left.
            int nDiffWidth = CurrentRect.Width - _CurrentClientRectangle.Width;
            int nDiffHeight = _Owner.ClientRectangle.Height - _CurrentClientRectangle.Height;

            _MenuRect.Width += nDiffWidth;
            _MenuRect.Y += nDiffHeight;

            _RightScrollBarButton.X += nDiffWidth;
            _RightScrollBarButton.Y += nDiffHeight;
            _LeftScrollBarButton.Y += nDiffHeight;

            _CurrentClientRectangle = _Owner.ClientRectangle;
            // Resetting the position keeps it within a range that may have shrunk; the range
            // itself is recomputed on the next paint.
            _nScrollPosition = 0;
        }

        private void OnMenuDraw(object sender, PaintEventArgs e)
        {
            //Draw..
            Graphics g = e.Graphics;

            //Settings
            g.SmoothingMode = SmoothingMode.HighQuality;

            int nArcWidth = 0;

            //Create rectangles
            _LeftArcRect = new Rectangle(_MenuRect.X, _MenuRect.Y + nArcWidth, _MenuRect.Height - nArcWidth, _MenuRect.Height - nArcWidth);
            _RightArcRect = new Rectangle(_MenuRect.Right - _MenuRect.Height, _MenuRect.Y + nArcWidth, _MenuRect.Height - nArcWidth, _MenuRect.Height - nArcWidth);
            // The inside area starts at the centre of the left arc and is inset 8 pixels top and
            // bottom, then its lower 14 pixels are given to the scroll track.
            _InsideRect = new Rectangle(_LeftArcRect.X + _LeftArcRect.Width / 2, _MenuRect.Y + 8 + nArcWidth, _MenuRect.Width - _RightArcRect.Width - nArcWidth,
                _MenuRect.Height - (16 + nArcWidth));

            _Scroll = new Rectangle(_InsideRect.X, _InsideRect.Bottom - 14, _InsideRect.Width, 14);
            _InsideRect.Height -= _Scroll.Height;

            //And finally draw the rounded rect

            GraphicsPath gp = new GraphicsPath();
            gp.AddArc(_LeftArcRect, 90.0f, 180.0f);
            gp.AddArc(_RightArcRect, -90.0f, 180.0f);
            gp.CloseAllFigures();

            LinearGradientBrush Brush = new LinearGradientBrush(_MenuRect, Color.FromArgb(200, 241, 246, 252),
                Color.FromArgb(200, 222, 234, 248), 90.0f);

            g.FillPath(Brush, gp);
            g.DrawPath(Pens.Silver, gp);

            gp.Dispose();
            Brush.Dispose();

            //Draw the inside rect
            g.FillRectangle(Brushes.White, _InsideRect);
            g.DrawRectangle(Pens.LightGray, _InsideRect);

            //Draw the scroll rect
            g.FillRectangle(Brushes.White, _Scroll);
            g.DrawRectangle(Pens.LightGray, _Scroll);

            //Draw the entries
            _nScrollRange = DrawItems(g, _InsideRect, _nScrollPosition);


            //Draw the scrollbar
            GraphicsPath ScrollPath = new GraphicsPath();
            ScrollPath.AddArc(new Rectangle(_Scroll.X, _Scroll.Y, _Scroll.Height,
                _Scroll.Height), 90.0f, 180.0f);
            ScrollPath.AddArc(new Rectangle(_Scroll.Right - _Scroll.Height,
                _Scroll.Y, _Scroll.Height, _Scroll.Height), -90.0f, 180.0f);
            ScrollPath.CloseAllFigures();

            LinearGradientBrush ScrollBrush = new LinearGradientBrush(_Scroll, Color.Black, Color.Black, 90.0f);

            ColorBlend blend = new ColorBlend();

            blend.Colors = new Color[] { Color.LightGray, Color.WhiteSmoke, Color.LightGray };
            blend.Positions = new float[] { 0, 0.5f, 1 };

            ScrollBrush.InterpolationColors = blend;
            g.FillPath(ScrollBrush, ScrollPath);
            g.DrawPath(Pens.LightGray, ScrollPath);


            ScrollBrush.Dispose();


            //Draw scrollbar arrows
            if (_bRightScrollButtonHover)
            {
                g.DrawImage(Properties.Resources.ScrollArrowHover, _RightScrollBarButton);
            }
            else
            {
                g.DrawImage(Properties.Resources.ScrollArrow, _RightScrollBarButton);
            }

            if (_bLeftScrollButtonHover)
            {
                // A negative width mirrors the arrow image horizontally, so the one right-pointing
                // bitmap also serves as the left arrow.
                g.DrawImage(Properties.Resources.ScrollArrowHover, _LeftScrollBarButton.Right, _LeftScrollBarButton.Top,
                    -_LeftScrollBarButton.Width, _LeftScrollBarButton.Height);
            }
            else
            {
                g.DrawImage(Properties.Resources.ScrollArrow, _LeftScrollBarButton.Right, _LeftScrollBarButton.Top,
                    -_LeftScrollBarButton.Width, _LeftScrollBarButton.Height);
            }

            //Draw the position
            if (_nScrollRange > 0)
            {
                //Calculate scollbar width, min size = 20
                _nScrollBarWidth = Math.Max(20, _Scroll.Width - (_nScrollRange / 2));

                //Draw the "scrollbar"
                GraphicsPath ScrollPath2 = new GraphicsPath();
                ScrollPath2.AddArc(new Rectangle(_Scroll.X, _Scroll.Y, _Scroll.Height,
                    _Scroll.Height), 90.0f, 180.0f);
                ScrollPath2.AddArc(new Rectangle(_Scroll.X + _nScrollBarWidth - _Scroll.Height,
                    _Scroll.Y, _Scroll.Height, _Scroll.Height), -90.0f, 180.0f);
                ScrollPath2.CloseAllFigures();

                // Thumb offset in pixels is proportional to the scroll position over the free
                // track length (track width minus the path bounds width). With position 40, range
                // 80, track 300 and thumb 100, the offset is 40*200/80 = 100. Only computed when
                // the range is positive, so the division is never by zero here.
                _nScrollOffset = (int)((_nScrollPosition * (_Scroll.Width - ScrollPath2.GetBounds().Width)) / _nScrollRange);
                Matrix Matrix = new Matrix();

                Matrix.Translate(_nScrollOffset, 0);
                // The translation moves only the thumb path; the transform is replaced rather than
                // combined with the existing one and remains set after painting.
                g.Transform = Matrix;

                LinearGradientBrush ScrollBrush2 = new LinearGradientBrush(_Scroll, Color.Black, Color.Black, 90.0f);
                blend = new ColorBlend();

                blend.Colors = new Color[] { Color.FromArgb(241, 246, 252), Color.FromArgb(222, 234, 248), Color.FromArgb(241, 246, 252) };
                blend.Positions = new float[] { 0, 0.7f, 1 };

                ScrollBrush2.InterpolationColors = blend;
                g.FillPath(ScrollBrush2, ScrollPath2);
                g.DrawPath(Pens.Silver, ScrollPath2);
                ScrollPath2.Dispose();
            }
        }

        /// <summary>
        /// Draw the available layer in the "widget"
        /// </summary>
        /// <param name="g">Graphics to draw onto</param>
        /// <param name="Wnd">Window rectangle</param>
        /// <param name="nScrollOffset">Position in the scroll bar</param>
        /// <returns>How large the entire layer is</returns>
        private int DrawItems(Graphics g, Rectangle Wnd, int nScrollOffset)
        {
            int nCurrentX = Wnd.X - nScrollOffset;

            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

            Region r = g.Clip;
            // Entries are clipped to the inside area so scrolled-away entries do not draw over the
            // rounded panel; the previous clip is restored afterwards.
            g.Clip = new Region(Wnd);
            for (int x = 0; x < _CurrentLayer.Count; x++)
            {
                _CurrentLayer[x].Draw(g, Wnd.Height, nCurrentX, Wnd.Top, _EntryTextFont, _EntryCaptionFormat);
                nCurrentX += _CurrentLayer[x].Width;
            }

            g.Clip = r;
            // Returns how far content extends past the right edge of the visible area, i.e. the
            // maximum scroll position. Adding nScrollOffset back undoes the shift applied at the
            // start. Example: inside rect from 100 to 500, entries 80+80+80+80+80+80 = 480 wide,
            // so the last entry ends at 580 and the range is 80. It never goes below zero when
            // everything fits.
            return Math.Max(0, nCurrentX + nScrollOffset - Wnd.Right);
        }

        /// <summary>
        /// Item list for the widget
        /// </summary>
        public List<MenuEntry> Items
        {
            get
            {
                return _Items;
            }

            set
            {
                _Items = value;
            }
        }

        /// <summary>
        /// Set the active layer
        /// </summary>
        /// <param name="l"></param>
        public void SetLayer(List<MenuEntry> l)
        {
            // The scroll range is not updated here and the owner is not invalidated, so the change
            // appears on the next paint.
            _CurrentLayer = l;
            _nScrollPosition = 0;
        }

        /// <summary>
        /// Menu entry class, which is a layer entry of the menu
        /// </summary>
        public class MenuEntry
        {
            /// <summary>
            /// How wide is this entry
            /// </summary>
            private int _nWitdh;

            /// <summary>
            /// What is the text of this entry
            /// </summary>
            private string _Text;

            /// <summary>
            /// What graphics should it display
            /// </summary>
            private Image _DisplayImage;

            /// <summary>
            /// Contained list of sublayers
            /// </summary>
            private List<MenuEntry> _SubItems;

            /// <summary>
            /// Known by the layer this item resides in
            /// </summary>
            private MenuEntry _Owner;

            /// <summary>
            /// What is the hover status of this item
            /// </summary>
            private bool _bHover;

            /// <summary>
            /// Tag for the class, use for whatever
            /// </summary>
            public Object Tag;

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="Text">Text to appear below the entry</param>
            /// <param name="Display">Graphics to display, resized on draw</param>
            /// <param name="nWidth">How wide should this entry be</param>
            /// <param name="Tag">Whatever tag corresponding to the entry, use for whatever</param>
            public MenuEntry(string Text, Image Display, int nWidth, Object Tag)
            {
                this._Text = Text;
                this._nWitdh = nWidth;
                this._DisplayImage = Display;
                this._bHover = false;
                this.Tag = Tag;
                _SubItems = new List<MenuEntry>();
            }

            /// <summary>
            /// Add an entry to this layer
            /// </summary>
            /// <param name="Entry">Entry to add</param>
            public void AddEntry(MenuEntry Entry)
            {
                _SubItems.Add(Entry);
                // Sets the parent link on the newly added entry so Owner can report the layer it
                // belongs to.
                _SubItems[_SubItems.Count - 1]._Owner = this;
            }

            /// <summary>
            /// Width of the entry
            /// </summary>
            public int Width
            {
                get
                {
                    return _nWitdh;
                }
            }

            /// <summary>
            /// Layer which contains this item
            /// </summary>
            public MenuEntry Owner
            {
                get
                {
                    return _Owner;
                }
            }

            /// <summary>
            /// The text which the entry displays (below)
            /// </summary>
            public string Text
            {
                get
                {
                    return _Text;
                }
            }

            /// <summary>
            /// The sublayer of this item
            /// </summary>
            public List<MenuEntry> SubItems
            {
                get
                {
                    return _SubItems;
                }
            }

            /// <summary>
            /// What is the hoverstatus, only change this if you need to recover from an odd value.. the widget will handle everything fine
            /// on its own
            /// </summary>
            public bool Hover
            {
                get
                {
                    return _bHover;
                }

                set
                {
                    _bHover = value;
                }
            }

            /// <summary>
            /// Draw the item onto a graphics object
            /// </summary>
            /// <param name="g">Object onto draw</param>
            /// <param name="Height">Height of the drawable area (from widget)</param>
            /// <param name="x">x, on which to place the item (left) in g</param>
            /// <param name="y">y, on which to place the item (top) in g</param>
            /// <param name="TextFont">Font used to render the text below</param>
            /// <param name="Format">StringFormat, to place the text in</param>
            public void Draw(Graphics g, int Height, int x, int y, Font TextFont, StringFormat Format)
            {
                //Draw rounded rect
                if (_bHover)
                {
                    // A new SolidBrush is created on every hovered draw and is not disposed.
                    DrawRoundedRectangle(g, x, y, _nWitdh, Height, 10.0f, new SolidBrush(Color.FromArgb(176, 217, 236)), null);
                }


                //Draw image, unsized - maintain aspect ratio..
                if (_DisplayImage != null)
                {
                    // The image is centred in the entry and in the area above the 30-pixel caption
                    // strip, drawn at its own size.
                    g.DrawImage(_DisplayImage,
                        new Rectangle(x + (_nWitdh / 2) - (_DisplayImage.Width / 2),
                            y + (Height - 30) / 2 - (_DisplayImage.Height / 2), _DisplayImage.Width, _DisplayImage.Height));
                }

                //And the text
                g.DrawString(_Text, TextFont, Brushes.Black, new Rectangle(x, y + (Height - 30), _nWitdh, 30), Format);
            }

            /// <summary>
            /// Draw a rounded rectangle onto a graphics object
            /// </summary>
            /// <param name="g">Object to draw onto</param>
            /// <param name="x">X position</param>
            /// <param name="y">Y position</param>
            /// <param name="width">Width to fill</param>
            /// <param name="height">Height to fill</param>
            /// <param name="cornerRadius">Radius of the corners</param>
            /// <param name="fillBrush">Brush to fill the corners with</param>
            /// <param name="linePen">Line to use for the border</param>
            public static void DrawRoundedRectangle(Graphics g, float x, float y, float width, float height, float cornerRadius, Brush fillBrush,
                Pen linePen)
            {
                //Try/catch, to avoid graphics exceptions
                try
                {
                    GraphicsPath roundedRect = new GraphicsPath();

                    roundedRect.AddLine(x + cornerRadius, y, x + width - cornerRadius, y);
                    // GDI+ takes the arc's bounding box, so cornerRadius is used as the box size,
                    // making the actual rounding radius half this value.
                    roundedRect.AddArc(x + width - cornerRadius, y, cornerRadius, cornerRadius, 270, 90);
                    roundedRect.AddLine(x + width, y + cornerRadius, x + width, y + height - cornerRadius);
                    roundedRect.AddArc(x + width - cornerRadius, y + height - cornerRadius, cornerRadius, cornerRadius, 0, 90);
                    roundedRect.AddLine(x + width - cornerRadius, y + height, x + cornerRadius, y + height);
                    roundedRect.AddArc(x, y + height - cornerRadius, cornerRadius, cornerRadius, 90, 90);
                    roundedRect.AddLine(x, y + height - cornerRadius, x, y + cornerRadius);
                    roundedRect.AddArc(x, y, cornerRadius, cornerRadius, 180, 90);
                    roundedRect.CloseFigure();

                    if (fillBrush != null)
                    {
                        g.FillPath(fillBrush, roundedRect);
                    }

                    if (linePen != null)
                    {
                        g.DrawPath(linePen, roundedRect);
                    }
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
