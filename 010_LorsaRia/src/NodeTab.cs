/*
 * Draws a row of tab headers across the top of a UserControl, where a header can list clickable
 * sub-entries under its caption, and shows the controls of the chosen tab or sub-entry in one
 * content panel below. AddTab measures the new header (CalculateSize), gives all headers the
 * tallest height (MakeUnitedTabHeight), lines them up left to right (CalculateTabPositions) and
 * resizes the panel (DoLayout); the returned page object is the ID for SelectTab, RemoveTab,
 * SetTabImage and GetSelectedID. Mouse handlers find headers and sub-entries with HitTest and
 * SubHitTest, and OnMouseUp swaps the panel's controls through DisplayControls, which raises
 * OnTabPageChanged. Painting and mouse handling do nothing until OnLoad has run.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;

using System.Collections.Generic;

namespace LorsaRia {


    /// <summary>
    /// Defines a TabControl which puts the tabs on top of the control
    /// and can show sub item nodes inside a tab header.
    /// </summary>
    public class NodeTab : UserControl{

		//##############################################################
		//# Delegates
		//##############################################################
		//
        public delegate void TabPageChanged(object ID);

		//##############################################################
		//# Events
		//##############################################################
		//
        public event TabPageChanged OnTabPageChanged;

        /// <summary>
        /// Only one page at a time is Selected, and Hover is only given to pages that are not
        /// selected. Selected is 0, so it is the default value of a TabState field.
        /// </summary>
        private enum TabState : int {
            Selected = 0,
            Hover = 1,
            None = 2,
        }
        

        /// <summary>
        /// One header with its own controls, or a main header whose sub-entries each carry their
        /// own controls; instances are handed out as opaque IDs.
        /// </summary>
        class MyTabPage {

			//##############################################################
			//# Constructors
			//##############################################################
			//
			public MyTabPage() {
				_HeaderText = "";
				_DisplayImage = null;
				_Items = new List<Control>();
                _SubItems = new List<MyTabPage>();
				 _HeaderDisplayRectangle = Rectangle.Empty;
                _NessesarySize = Size.Empty;
                // -1 means no sub-entry has been picked yet, which DisplayControls and DrawTab
                // both treat as entry 0.
                _nLastSubSelection = -1;
                _ImageLocation = Point.Empty;
			}

			//##############################################################
			//# Private members
			//##############################################################
			//
			private string _HeaderText;
			private Image _DisplayImage;
			private List<Control> _Items;
            private List<MyTabPage> _SubItems;
			private Rectangle _HeaderDisplayRectangle;
			private TabState _State;
			private int _nLineHeight;
            private Point _ImageLocation;
			/// <summary>
			/// if the _SubItems collection is greater 
			/// than calculates the nesseccary size of
			/// this TabPage
			/// </summary>
			private Size _NessesarySize;
			/// <summary>
			/// sometimes people forget sub items and push main item
			/// called in OnMouseUp member
            /// below 0 for no selection
			/// </summary>
			int _nLastSubSelection;

			//##############################################################
			//# Public members
			//##############################################################
			//
			public MyTabPage(string Name) {
				// Unlike the parameterless constructor, this one leaves LastSubSelection at the
				// int default of 0 and State at its default of Selected.
				_HeaderText = Name;
				_DisplayImage = null;
				_Items = new List<Control>();
                _SubItems = new List<MyTabPage>();
				_HeaderDisplayRectangle = Rectangle.Empty;
                _NessesarySize = Size.Empty;
                _ImageLocation = Point.Empty;
			}

        
            
            public Size NessesarySize {
                get { return _NessesarySize; }
            }

            public string DisplayText {
				get { return _HeaderText; }
				set { _HeaderText = value; }
			}

            public Point ImageLocation {
                get { return _ImageLocation; }
                set { _ImageLocation = value; }
            }
            
            public Image DisplayImage {
				get { return _DisplayImage; }
				set { _DisplayImage = value; }
			}

			public List<Control> Items {
				get { return _Items; }
				set { _Items = value; }
			}

            public List<MyTabPage> SubItems {
                get { return _SubItems; }
                set { _SubItems = value; }
            }

			public Rectangle HeaderDisplayRectangle {
				get { return _HeaderDisplayRectangle; }
				set { _HeaderDisplayRectangle = value; }
			}

			public TabState State {
				get { return _State; }
				set { _State = value; }
			}

			public int LineHeight {
				get { return _nLineHeight; }
				set { _nLineHeight = value; }
			}

			public int LastSubSelection {
				get { return _nLastSubSelection; }
				set { _nLastSubSelection = value; }
			}
            

			/// <summary>
			/// Measures on a throwaway 1x1 bitmap so it can run before the control has a window.
			/// Height = 10 + h + (h + 3) per sub-entry; a 16 px caption with 2 sub-entries gives 10
			/// + 16 + 19 * 2 = 64. Width is the widest of caption and sub-entry texts, all measured
			/// with the given font, plus 15, plus 15 more when sub-entries exist: widths 60, 70, 50
			/// give 100.
			/// </summary>
			public void CalculateSize(Font f) {
                SizeF size;
                Bitmap b = new Bitmap(1, 1);
                Graphics g = Graphics.FromImage(b);
				size = g.MeasureString(_HeaderText, f);
                int nHeight = (int)(10f + size.Height + (size.Height + 3f) * SubItems.Count);                
                // DrawTab spaces sub-entries LineHeight + 3 pixels apart.
                _nLineHeight = (int)size.Height;
                
                int nWidth = (int)size.Width;
                for (int i = 0; i < SubItems.Count; i++) {
                    nWidth = Math.Max(nWidth, (int)g.MeasureString(SubItems[i].DisplayText, f).Width);
                }
                
                nWidth += 15;
                
                if (SubItems.Count > 0) {
                    nWidth += 15;
                }
                
                _NessesarySize = new Size(nWidth, nHeight);
				// Resets the header to the origin with its natural height, so MakeUnitedTabHeight
				// and CalculateTabPositions must run again afterwards.
				_HeaderDisplayRectangle = new Rectangle(0, 0, nWidth, nHeight);	
			}
            
        }

		//##############################################################
		//# Private members
		//##############################################################
		//
        private List<MyTabPage> _TabPages;
        private Pen _FramePen;
        private Pen _FramePenHover;  
        private Brush _TabBackground;
        private Font _TabCaption;
        private Font _TabSubItem;
        private Pen _DotPen;
        private Brush _TabNodeFill;
        /// <summary>
        /// Set in OnLoad; painting and mouse handlers return early while it is false.
        /// </summary>
        private bool _bOnLoadPassed;	
        /// <summary>
        /// The only child added by the control itself; DisplayControls swaps the shown controls in
        /// and out of it.
        /// </summary>
        private Panel _ContentStore;

        public NodeTab() {
            this.DoubleBuffered = true;
			_TabPages = new List<MyTabPage>();
            _FramePen = new Pen(Color.FromArgb(137, 140, 140));
            _FramePenHover = new Pen(Color.FromArgb(60, 127, 177));            
            // Both fonts are derived from the control's Font as it is at construction time.
            _TabCaption = new Font(Font, FontStyle.Bold);
            _TabSubItem = new Font(Font, FontStyle.Underline);
            _DotPen = new Pen(Color.Black);
            _DotPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            _TabNodeFill = new SolidBrush(Color.FromArgb(23, 111, 179));
            _ContentStore = new Panel();
            _ContentStore.BackColor = Color.Transparent;
            this.Controls.Add(_ContentStore);
            // With no tabs yet this places the panel 3 px inside each edge.
            DoLayout();
            CreateBackgroundBrush();	
        }

		//##############################################################
		//# Add and Remove Tab Pages
		//##############################################################
		//
		/// <summary>
		/// Adds a new tab page to this control
		/// </summary>
		/// <param name="nIndex">
		/// index of tab which to insert before, set below 0 to append 
        /// at last position
		/// </param>
		/// <param name="TabName">
		/// header caption
		/// </param>
		/// <param name="AddControls">
		/// any controls to add e.g. Button, TabControls etc. 
		/// You can construct anything you need inside this container!
		/// </param>        
        public object AddTab(int nIndex, string TabName, IEnumerable<Control> AddControls) {
			MyTabPage t = new MyTabPage();
			t.DisplayText = TabName;
			// Needed because the default State is Selected, which would otherwise mark the new
			// page as selected.
			t.State = TabState.None;
			
            if (AddControls != null) {
				foreach (Control c in AddControls) {
					t.Items.Add(c);
				}
			}			
			// Must run before the height and position passes, because it resets this header's
			// rectangle.
			t.CalculateSize(_TabCaption);
			
            // A negative index or one past the end appends, so an out-of-range index is never an
            // error.
            if (nIndex < 0) {
                _TabPages.Add(t);
            }
            else if (nIndex < _TabPages.Count) {
                _TabPages.Insert(nIndex, t);
            }
            else {
                _TabPages.Add(t);
            }
						
			MakeUnitedTabHeight();
			CalculateTabPositions();
			// Only the first tab added gets selected automatically; later tabs leave the current
			// selection alone.
			if (_TabPages.Count == 1) {
				SelectFirstTab();
			} 
			// Runs after the position pass, since the panel's top follows the first header's
			// bottom.
			DoLayout();
			Invalidate();
            // The page itself is the ID; callers pass it back to the other public methods.
            return t;
		}


		/// <summary>
		/// Adds a new tab page to this control
		/// </summary>
		/// <param name="nIndex">
		/// index of tab which to insert before, set below 0 to append 
        /// at last position
		/// </param>
		/// <param name="MainTabName">
		/// header caption of main tab
		/// </param>
		/// <param name="AddControls">
		/// any controls to add e.g. Button, TabControls etc. 
		/// You can construct anything you need inside this container!
		/// </param>
        public object AddTab(int nIndex, string MainTabName, 
            string FirstSubTabName, IEnumerable<Control> FirstSubControls,
            string SecoundTabName, IEnumerable<Control> SecoundMainControls) {
			// Builds a main header with exactly two sub-entries; the main page's own Items stay
			// empty, so content only ever comes from a sub-entry.
			MyTabPage t = new MyTabPage();
			t.DisplayText = MainTabName;
			t.State = TabState.None;

            MyTabPage subTab = new MyTabPage();
            subTab.DisplayText = FirstSubTabName;
            subTab.State = TabState.None;

            if (FirstSubControls != null) {
                foreach (Control c in FirstSubControls) {
                    subTab.Items.Add(c);
                }
            }

            t.SubItems.Add(subTab);

            {
                MyTabPage secondTab = new MyTabPage();
                secondTab.DisplayText = SecoundTabName;
                secondTab.State = TabState.None;
                if (SecoundMainControls != null) {
                    foreach (Control c in SecoundMainControls) {
                        secondTab.Items.Add(c);
                    }
                }
                t.SubItems.Add(secondTab);
                // Only the main page is measured here; the sub-entries' rectangles are set later
                // by DrawTab during painting.
                t.CalculateSize(_TabCaption);

                if (nIndex < 0) {
                    _TabPages.Add(t);
                }
                else if (nIndex < _TabPages.Count) {
                    _TabPages.Insert(nIndex, t);
                }
                else {
                    _TabPages.Add(t);
                }

                MakeUnitedTabHeight();
                CalculateTabPositions();
                if (_TabPages.Count == 1) {
                    SelectFirstTab();
                }
                DoLayout();
                Invalidate();
                return t;
            }
        }

		/// <summary>
		/// Removes a tab
		/// </summary>
		/// <param name="ID">
		/// Tab object identifier
		/// </param>
        public void RemoveTab(object ID) {
            // Anything that is not a page from this control is ignored without a repaint.
            if (ID is MyTabPage) {
                _TabPages.Remove(ID as MyTabPage);
                // Every remaining header is measured again because MakeUnitedTabHeight may have
                // raised them to the removed tab's height; starting from natural heights lets the
                // tallest remaining tab decide.
                foreach (MyTabPage p in _TabPages) {
                    p.CalculateSize(_TabCaption);
                }
                MakeUnitedTabHeight();
                CalculateTabPositions();
                DoLayout();
                // Reads the removed page's state, so removing the selected tab moves the selection
                // to the first remaining tab; with no pages left no selection call is made.
                if ((ID as MyTabPage).State == TabState.Selected) {
                    if (_TabPages.Count > 0) {
                        SelectTab(_TabPages[0]);
                    }
                }
                Invalidate();
            }
		}
        
        /// <summary>
        /// The image's X offset is measured leftwards from the header's right edge and Y downwards
        /// from its top. Nothing is repainted here, so the image shows on the next paint.
        /// </summary>
        public static void SetTabImage(object ID, Image i, int nX, int nY) {
            if (ID is MyTabPage) {
                (ID as MyTabPage).DisplayImage = i;
                (ID as MyTabPage).ImageLocation = new Point(nX, nY);
            }
        }


		/// <summary>
		/// Selects a Tab 
		/// </summary>
		/// <param name="TabID">
		/// identifier of tab which to select
		/// </param>
		public void SelectTab(object TabID) {
			if (TabID is MyTabPage) {
				// IDs not in this control leave the selection unchanged, though a repaint still
				// happens.
				if (_TabPages.Contains(TabID as MyTabPage)) {				
					for (int i = 0; i < _TabPages.Count; i++) {
						if (_TabPages[i] == (TabID as MyTabPage)) {
							_TabPages[i].State = TabState.Selected;
							// Passing 0 shows the first sub-entry and records it as
							// LastSubSelection, so the remembered sub pick is reset.
							DisplayControls(_TabPages[i], 0);
						}
						else {
							_TabPages[i].State = TabState.None;
						}
					}
				}
			}
			Invalidate();
		}

		//##############################################################
		//# Private member functions
		//##############################################################
		//
		private void CreateBackgroundBrush() {
			_TabBackground = Brushes.White;
		}



   
		/// <summary>
		/// Does a layout of containered controls
		/// </summary>
		void DoLayout() {
			// the content area lies below the tab headers
            Rectangle r;
			// All headers share Y = 3 and one height, so the first header's bottom stands for the
			// whole header strip. With a header height of 64 the bottom is 67 and the panel starts
			// at y 70 with height Height - 73.
			if (_TabPages.Count > 0) {
				r = new Rectangle(3, _TabPages[0].HeaderDisplayRectangle.Bottom + 3, 
					this.Width - 6, this.Height - (_TabPages[0].HeaderDisplayRectangle.Bottom + 6));
			}
			else {
				r = new Rectangle(3, 3, this.Width - 6, this.Height - 6);
			}
			_ContentStore.Bounds = r;
		}

		/// <summary>
		/// Makes the tabs height unified to the heighest
		/// </summary>
		void MakeUnitedTabHeight() {
			// Keeps each header's position and width and only raises its height to the tallest, so
			// DrawTab can centre shorter content vertically.
			int h = 0;
			for (int i = 0; i < _TabPages.Count; i++) {
				h = Math.Max(h, _TabPages[i].HeaderDisplayRectangle.Height);
			}
			for (int i = 0; i < _TabPages.Count; i++) {
				_TabPages[i].HeaderDisplayRectangle = new Rectangle(_TabPages[i].HeaderDisplayRectangle.X, 
					_TabPages[i].HeaderDisplayRectangle.Y, _TabPages[i].HeaderDisplayRectangle.Width, h);
			}
		}

		/// <summary>
		/// Calculates tabs display rectangles
		/// </summary>
		void CalculateTabPositions() {
			// Headers sit side by side from x = 0 at y = 3 with no gaps; widths 100 and 80 put
			// them at x 0 and 100.
			int nx = 0;
			
			for (int i = 0; i < _TabPages.Count; i++) {
				_TabPages[i].HeaderDisplayRectangle = new Rectangle(nx, 3, _TabPages[i].HeaderDisplayRectangle.Width, _TabPages[i].HeaderDisplayRectangle.Height);
				nx += _TabPages[i].HeaderDisplayRectangle.Width;
			}
		}

		/// <summary>
		/// Also clears any Hover state, not just Selected.
		/// </summary>
		void DeSelectAllTabs() {
			for (int i = 0; i < _TabPages.Count; i++) {
				_TabPages[i].State = TabState.None;
			}
		}

		void SelectFirstTab() {
			DeSelectAllTabs();
			if (_TabPages.Count > 0) {
				_TabPages[0].State = TabState.Selected;
				// Always shows sub-entry 0 of a main header, like SelectTab.
				DisplayControls(_TabPages[0], 0);
			}   
		}

		//##############################################################
		//# Overridden members
		//##############################################################
		//
		protected override void OnLoad(EventArgs e) {
			_bOnLoadPassed = true;
			base.OnLoad(e);
		}

        /// <summary>
        /// Headers are drawn first, then the body, so the body frame can leave a gap under the
        /// selected header and make it look joined to the content.
        /// </summary>
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e) {
			if (!_bOnLoadPassed) {
				return;
			}
			
            try {
				Graphics g = e.Graphics;
				Rectangle rSelected = Rectangle.Empty;				

				g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
				for (int i = 0; i < _TabPages.Count; i++) {
					if (_TabPages[i].State == TabState.Selected) {
						rSelected = _TabPages[i].HeaderDisplayRectangle;
					}
					DrawTabBackground(g, _TabPages[i].HeaderDisplayRectangle,
						_TabPages[i].State);
					DrawTab(g, _TabPages[i]);
				}

				// A selected header never equals Rectangle.Empty because CalculateTabPositions
				// puts it at y = 3.
				if (rSelected != Rectangle.Empty) {
                    g.FillRectangle(_TabBackground, new Rectangle(0,rSelected.Bottom, Width, Height - rSelected.Height));
					// now draw the frame around the selected tab					
					g.DrawLine(_FramePen, 0, rSelected.Bottom, 0, Height - 1);
                    g.DrawLine(_FramePen, Width - 1, rSelected.Bottom, Width - 1, Height - 1);
                    g.DrawLine(_FramePen, 0, Height - 1, Width - 1, Height - 1);
                    // The bottom edge of the frame is split into two parts, skipping the span
                    // under the selected header.
                    g.DrawLine(_FramePen, 0, rSelected.Bottom, rSelected.Left, rSelected.Bottom);
                    g.DrawLine(_FramePen, rSelected.Right, rSelected.Bottom, Width - 1, rSelected.Bottom);
				}
				else {
                    // With no selected page, the whole client area is filled and framed.
                    g.FillRectangle(_TabBackground, 0, 0, ClientRectangle.Width - 1, ClientRectangle.Height - 1);
                    g.DrawRectangle(_FramePen, 0, 0, ClientRectangle.Width - 1, ClientRectangle.Height - 1);
                }				
            }
            catch (Exception) {
				// do nothing
			}
        }		

		private void DrawTabBackground(Graphics g, Rectangle r, TabState State) {
			Brush b;
			if (State == TabState.Selected) {
				// The selected header grows 3 px upward to the top edge and is filled with the
				// body brush so it blends with the content area.
				r = new Rectangle(r.X, r.Y - 3, r.Width, r.Height + 3);
				b = _TabBackground;
			}
			else {
				r = new Rectangle(r.X, r.Y, r.Width, r.Height);
				// Vertical gradient (90 degrees); the three stops at 0.5 give a hard break in the
				// middle for a two-tone look, blue when hovered and grey otherwise.
				System.Drawing.Drawing2D.LinearGradientBrush lb =
					new System.Drawing.Drawing2D.LinearGradientBrush(r, Color.Black, Color.Black, 90f);
				System.Drawing.Drawing2D.ColorBlend cb = new System.Drawing.Drawing2D.ColorBlend();
				if (State == TabState.Hover) {	
                    cb.Colors = new Color[] { 
						Color.FromArgb(234, 246, 253),
						Color.FromArgb(217, 240, 252),
						Color.FromArgb(217, 240, 252),
						Color.FromArgb(190, 230, 253),
						Color.FromArgb(167, 217, 245)};
				}
				else {
                    cb.Colors = new Color[] { 
						Color.FromArgb(242, 242, 242), 
						Color.FromArgb(235, 235, 235),
						Color.FromArgb(235, 235, 235),
						Color.FromArgb(219, 219, 219),
						Color.FromArgb(207, 207, 207)};
				}
				
				cb.Positions = new float[] { 0.0f, 0.5f, 0.5f, 0.5f, 1.0f };
				lb.InterpolationColors = cb;
				b = lb;
			}
			g.FillRectangle(b, r);
			// Only left, top and right edges are framed; the bottom stays open to meet the body
			// frame.
			g.DrawLine(State != TabState.Hover ? _FramePen : _FramePenHover, r.Left, r.Bottom, r.Left, r.Top);
			g.DrawLine(State != TabState.Hover ? _FramePen : _FramePenHover, r.Left, r.Top, r.Right, r.Top);
			g.DrawLine(State != TabState.Hover ? _FramePen : _FramePenHover, r.Right, r.Bottom, r.Right, r.Top);
			// shine
            g.DrawLine(Pens.White, r.Left + 1, r.Bottom - 1, r.Left + 1, r.Top + 1);
            g.DrawLine(Pens.White, r.Left + 1, r.Top + 1, r.Right - 1, r.Top + 1);
            g.DrawLine(Pens.White, r.Right - 1, r.Bottom - 1, r.Right - 1, r.Top + 1);
		}

		

		private void DrawTab(Graphics g, MyTabPage Tab) {
            float dy = 0;
            SizeF sizening;
            Region re;
            
            if (Tab.DisplayImage != null) {
                // The clip is narrowed so the image cannot spill outside the header, then restored
                // for the rest of the drawing.
                re = g.Clip;
                g.Clip = new Region(Tab.HeaderDisplayRectangle);
                g.DrawImage(Tab.DisplayImage, 
                    new Rectangle(Tab.HeaderDisplayRectangle.Right - Tab.ImageLocation.X,
                        Tab.HeaderDisplayRectangle.Top + Tab.ImageLocation.Y, Tab.DisplayImage.Width, Tab.DisplayImage.Height));
                g.Clip = re;
            }

            // translate someting for calculation            
            g.TranslateTransform((float)(Tab.HeaderDisplayRectangle.Width / 2 - Tab.NessesarySize.Width / 2), 
                (float)(Tab.HeaderDisplayRectangle.Height / 2 - Tab.NessesarySize.Height / 2 - (Tab.State == TabState.Selected ? 3 : 0)));

            // head caption
            g.DrawString(Tab.DisplayText, _TabCaption, Brushes.Black,
                Tab.HeaderDisplayRectangle.X + 5, Tab.HeaderDisplayRectangle.Y + 5);

            // now the sub item entries
            
            for (int i = 0; i < Tab.SubItems.Count; i++) {
                sizening = g.MeasureString(Tab.SubItems[i].DisplayText, _TabSubItem);
                // Sub-entry rectangles are stored in control coordinates without the shift above;
                // SubHitTest reads them, so sub-entries can only be hit after the tab has been
                // painted. With LineHeight 16 the first entry sits at Y + 24 and the second at Y +
                // 43, both at X + 20.
                Tab.SubItems[i].HeaderDisplayRectangle = new Rectangle(Tab.HeaderDisplayRectangle.X + 5 + 15,
                        Tab.HeaderDisplayRectangle.Y + 5 + (Tab.LineHeight + 3) * (i + 1),
                        (int)sizening.Width, (int)sizening.Height);
                g.DrawString(Tab.SubItems[i].DisplayText, _TabSubItem, _TabNodeFill,
                    Tab.SubItems[i].HeaderDisplayRectangle.X,
                        Tab.SubItems[i].HeaderDisplayRectangle.Y);
                // draw dotted line connecting sub item with main item
                dy = Tab.HeaderDisplayRectangle.Y + 5 + (Tab.LineHeight + 3) * (i + 1) + (float)sizening.Height / 2;
                g.DrawLine(_DotPen, (float)(Tab.HeaderDisplayRectangle.X + 10), dy,
                    (float)(Tab.HeaderDisplayRectangle.X + 18), dy);
                
                // now draw a checkmark behind last
                if (Tab.LastSubSelection == i || 
                        (i == 0 && Tab.LastSubSelection < 0)) {
                    // The marker is centred horizontally on a point 5 px past the text's right
                    // edge and centred vertically on the text, 2 px lower.
                    g.DrawImage(Bitmaps.ActiveSelection,
                        new Rectangle(Tab.SubItems[i].HeaderDisplayRectangle.Right + 5 - (Bitmaps.ActiveSelection.Width / 2),
                            Tab.SubItems[i].HeaderDisplayRectangle.Top + Tab.SubItems[i].HeaderDisplayRectangle.Height / 2 
                                - (Bitmaps.ActiveSelection.Height / 2) + 2,
                            Bitmaps.ActiveSelection.Width, Bitmaps.ActiveSelection.Height));
                }
            }

            // draw main item line
            if (Tab.SubItems.Count > 0) {                
                // Vertical dotted line from under the caption down to the last sub-entry's
                // connector.
                g.DrawLine(_DotPen, (float)(Tab.HeaderDisplayRectangle.X + 10), (float)(Tab.HeaderDisplayRectangle.Y + 20),
                    (float)(Tab.HeaderDisplayRectangle.X + 10), dy);
            }
			// now translate back
			g.ResetTransform();            
		}

		protected override void OnMouseMove(MouseEventArgs e) {
			if (!_bOnLoadPassed) {
				return;
			}			
			
            MyTabPage oldHover = null;
			MyTabPage newHover = HitTest(e.Location);
			
            bool o = false;

            Cursor c = Cursors.Arrow;
            // Every hovered page is reset first, and oldHover remembers it so a move within the
            // same header causes no repaint.
            for (int i = 0; i < _TabPages.Count; i++) {
                if (_TabPages[i].State == TabState.Hover) {
                    oldHover = _TabPages[i];
                    _TabPages[i].State = TabState.None;                    
                }
            }

			if (newHover != null) {
                // A selected header never gets Hover; moving onto it only repaints if another
                // header lost its hover.
                if (newHover.State != TabState.Selected) {
                    if (newHover.State == TabState.None) {
                        newHover.State = TabState.Hover;                        
                        if (oldHover != newHover) { o = true; }
                    }
                }   
                else {
                    // if selected disselect if defore hoovered
                    if (oldHover != null) {
                        o = true;
                    }
                }
			}
            else {
                if (oldHover != null) {
                    o = true;
                }                
            }

            // The cursor is only changed over a header: a hand over a sub-entry, an arrow
            // elsewhere on the header.
            if (newHover != null) {
                if (SubHitTest(newHover, e.Location) >= 0) {
                    c = Cursors.Hand;
                }
                else {
                    c = Cursors.Arrow;
                }
                Cursor = c;
            }            
            if (o) {                
                if (_TabPages.Count > 0) {
                    // Only the header strip is repainted, since hover never changes the body.
                    Invalidate(new Rectangle(0, 0, Width - 1, _TabPages[0].HeaderDisplayRectangle.Bottom));
                }
            }
				
		}

		protected override void OnMouseLeave(EventArgs e) {
			if (!_bOnLoadPassed) {
				return;
			}
            for (int i = 0; i < _TabPages.Count; i++) {
				if (_TabPages[i].State == TabState.Hover) {
                    _TabPages[i].State  = TabState.None;
                }
			}
			if (_TabPages.Count > 0) {
				// Repaints just the header strip to drop the hover look.
				Invalidate(new Rectangle(0, 0, Width - 1, _TabPages[0].HeaderDisplayRectangle.Bottom));				
			}
            Cursor = Cursors.Arrow;
		}

		MyTabPage HitTest(Point p) {
			for (int i = 0; i < _TabPages.Count; i++) {
				// A 1x1 rectangle at the point makes IntersectsWith act as a point-in-rectangle
				// test; headers don't overlap, so the first match is the only one.
				if (_TabPages[i].HeaderDisplayRectangle.IntersectsWith(new Rectangle(p, new Size(1, 1)))) {
					return _TabPages[i];
				}
			}
			return null;
		}

       int SubHitTest(MyTabPage t, Point p) {
            if(t != null){
                for (int i = 0; i < t.SubItems.Count; i++) {
                    if (t.SubItems[i].HeaderDisplayRectangle.IntersectsWith(new Rectangle(p, new Size(1, 1)))) {
                        return i;
                    }
                }
            }
            // -1 means no sub-entry was hit, including when t is null.
            return -1;
        }

		protected override void OnMouseUp(MouseEventArgs e) {
			if (!_bOnLoadPassed) {
				return;
			}
			// Any mouse button selects; clicks outside the headers are ignored.
			MyTabPage hit = HitTest(e.Location);
            if(hit != null) {
                DeSelectAllTabs();
                hit.State = TabState.Selected;
                // A click on the main caption passes -1, so DisplayControls shows the last picked
                // sub-entry again.
                DisplayControls(hit, SubHitTest(hit, e.Location));
                Invalidate();
            }
		}
        
        void DisplayControls(MyTabPage Tab, int nSubIndex) {

            // Clear only detaches the controls; they stay in the page's Items lists and can be
            // added again later.
            _ContentStore.Controls.Clear();
            if (Tab.SubItems.Count == 0) {
                foreach (Control c in Tab.Items) {
                    _ContentStore.Controls.Add(c);
                }
            }
            else {
                // Picks the shown entry in order: the clicked sub-entry, else the remembered one,
                // else entry 0.
                int nIndex = 0;
                if (nSubIndex >= 0) {
                    nIndex = nSubIndex;
                }
                else if (nSubIndex < 0 && Tab.LastSubSelection >= 0) {
                    nIndex = Tab.LastSubSelection;
                }
                else {
                    // force the first side item                   
                    nIndex = 0;
                }
                // An index outside the sub-entry list leaves the panel empty.
                if (nIndex < Tab.SubItems.Count && nIndex >= 0) {
                    foreach (Control c in Tab.SubItems[nIndex].Items) {
                        _ContentStore.Controls.Add(c);
                    }
                }                
            }
            
            // Only an explicit pick updates the memory; -1 from a caption click keeps the earlier
            // choice.
            if (nSubIndex >= 0) {
                Tab.LastSubSelection = nSubIndex;
            }
            
            if (OnTabPageChanged != null) {
                // Always raised with the main page, even when the same tab is clicked again or
                // only the sub-entry changed.
                OnTabPageChanged(Tab);
            }
        }
        
        protected override void OnResize(EventArgs e) {
			base.OnResize(e);
			// Resets the body brush and moves the content panel to fit the new size before
			// repainting.
			CreateBackgroundBrush();	
			DoLayout();
			Invalidate();
		}

		//##############################################################
		//# Public member functions
		//##############################################################
		//
		/// <summary>
		/// Returns the tabpage id you pass to the SelectTab or RemoveTab functions
		/// </summary>
		/// <returns></returns>
		public object GetSelectedID() {
			// Returns the first Selected page or null when nothing is selected, such as when the
			// control has no tabs.
			for (int i = 0; i < _TabPages.Count; ++i) {
				if (_TabPages[i].State == TabState.Selected) {
					return _TabPages[i];
				}
			}
			return null;
		}


    }
}
