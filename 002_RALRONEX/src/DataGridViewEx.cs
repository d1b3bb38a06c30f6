/*
 * Holds several WinForms helpers. RecentFileControler keeps a most-recent-first list of up to
 * eight paths, stores it under a HKEY_CURRENT_USER registry key as values named "1" to "8", and
 * turns it into menu items with numbered icons. ExtendedDataGridView adds a grip at the
 * bottom-right of a single selected cell. Mouse down on the grip starts a drag, mouse move tracks
 * the cell under the pointer and scrolls with a timer when the pointer is below the grid, and
 * mouse up fills the column by copying, or by incrementing when Ctrl is held. The grid also adds
 * clipboard copy and paste. OpenChromStarFileDlg puts a preview control into a file dialog, and
 * MethodCreater builds a default MethodContainer from a config reader.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.Data;

using System.Runtime.CompilerServices;
using SolbeVo.Method;

namespace RALRONEX
{
    /// <summary>
    /// The list exists only in memory until Save is called, and Load replaces it with what the
    /// registry holds. GetRecentFiles reads the same values without needing an instance.
    /// </summary>
    public class RecentFileControler
    {
        /// <summary>
        /// This is both the list cap and the number of registry value names that are read back, "1"
        /// through "8".
        /// </summary>
        private const int MaxRecentFileList = 8;
        private string _RegPath;
        /// <summary>
        /// Index 0 is the most recent entry, and registry value "1" receives it on Save.
        /// </summary>
        private List<String> _RecentFiles;

        public RecentFileControler(string RegPath)
        {
            _RegPath = RegPath;
            _RecentFiles = new List<string>();
        }

        /// <summary>
        /// A path that is already listed is moved to the front instead of being added twice.
        /// Contains and Remove use ordinal string equality, so paths that differ only in letter
        /// case count as separate entries. For example, adding x to a full list [a..h] inserts it
        /// to give nine items, and RemoveAt(8) then drops h. Adding c, which is already listed,
        /// removes it and reinserts it, so the count stays at eight.
        /// </summary>
        public void AddRecentFiles(string FileName)
        {
            if (_RecentFiles.Contains(FileName))
            {
                _RecentFiles.Remove(FileName);
            }

            _RecentFiles.Insert(0, FileName);

            // Each call adds at most one item, so there is at most one extra entry, and it sits at
            // index 8.
            if (_RecentFiles.Count > MaxRecentFileList)
            {
                _RecentFiles.RemoveAt(MaxRecentFileList);
            }
        }

        public void Save()
        {
            // CreateSubKey opens the key if it exists and creates it otherwise, with write access.
            Microsoft.Win32.RegistryKey Key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(_RegPath);

            for (int i = 0; i < _RecentFiles.Count; i++)
            {
                // A null entry is skipped because RegistryKey.SetValue throws on a null value. Its
                // number is still used up, so the values written after it keep their positions.
                if (_RecentFiles[i] != null)
                {
                    Key.SetValue((i + 1).ToString(), _RecentFiles[i]);
                }
            }
            Key.Close();
        }

        /// <summary>
        /// Reads values "1" to "8" in order and keeps only those that name an existing file. A
        /// deleted file therefore moves the later entries forward. A value that is not a string
        /// becomes null through the as cast, and File.Exists returns false for it.
        /// </summary>
        public void Load()
        {
            object val;                        
            Microsoft.Win32.RegistryKey Key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(_RegPath);

            // Clearing first means that a second Load does not duplicate entries.
            _RecentFiles.Clear();
            for (int i = 0; i < MaxRecentFileList; i++)
            {
                val = Key.GetValue((i + 1).ToString(), null);
                if (val != null && System.IO.File.Exists(val as string))
                {
                    _RecentFiles.Add(val as String);
                }
            }                        
            Key.Close();
        }

        /// <summary>
        /// Uses the same reading rules as Load, but returns a new list and leaves every instance
        /// untouched. It opens the key with CreateSubKey, so the key is created even though it is
        /// only being read.
        /// </summary>
        public static List<String> GetRecentFiles(string RegPath)
        {
            List<string> RecentFiles = new List<string>();

            object val;
            Microsoft.Win32.RegistryKey Key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(RegPath);
            for (int i = 0; i < MaxRecentFileList; i++)
            {
                val = Key.GetValue((i + 1).ToString(), null);
                if (val != null && System.IO.File.Exists(val as string))
                {
                    RecentFiles.Add(val as String);
                }
            }
            Key.Close();

            return RecentFiles;
        }


        //Create Image
        //http://social.msdn.microsoft.com/Forums/en-US/19ca9c3c-8c79-4daa-abd0-d991ffa9f95c/how-do-i-draw-a-drawingimage-into-a-system-drawingbitmap
        //crup image
        //http://stackoverflow.com/questions/734930/how-to-crop-an-image-using-c
        public void AddToMenu(ToolStripItemCollection Item, EventHandler ClickEvent)
        {
            Bitmap Back;
            Graphics Gr;          
            System.Drawing.StringFormat StringFormat = new System.Drawing.StringFormat();
            System.Drawing.Font Font;

            // One bold font is created once and shared by every icon drawn in the loop.
            Font = new Font("Segoe UI", 8.25f, FontStyle.Bold);

            StringFormat.LineAlignment = StringAlignment.Center;
            StringFormat.Alignment = StringAlignment.Center;

            Item.Clear();
            for (int i = 0; i < _RecentFiles.Count; i++)
            {
                // A new 32-bit ARGB bitmap is made for each item so that each menu entry keeps its
                // own transparent icon.
                Back = new Bitmap(16, 16, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

                // Only the Graphics object is disposed here. The bitmap is handed to the menu item
                // and stays alive.
                using (Gr = Graphics.FromImage(Back))
                {                    
                    Gr.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                    Gr.SmoothingMode =System.Drawing.Drawing2D.SmoothingMode.HighQuality;

                    // The 1-based number is centred in a 15x15 rectangle, so the first entry shows
                    // "1" and the eighth shows "8".
                    Gr.DrawString((i + 1).ToString(), Font, Brushes.Black, new Rectangle(0, 0, Back.Width - 1, Back.Height - 1), StringFormat);
                
                    Item.Add(GetDisplayPath(_RecentFiles[i]), Back);
                    // Item.Add appends the new item at the end, so the last index is the item that
                    // was just created.
                    Item[Item.Count - 1].Tag = _RecentFiles[i];
                    Item[Item.Count - 1].ToolTipText = _RecentFiles[i];
                    Item[Item.Count - 1].Click += ClickEvent;
                }
            }
        }

        /// <summary>
        /// Splits the path on backslashes. When there are more than four parts, only the first part
        /// and the last three are kept. For example, "C:\a\b\c\d\e.cfd" has six parts and becomes
        /// "C:\...\c\d\e.cfd". A path with four or fewer parts, such as "C:\a\b\f.cfd", is returned
        /// unchanged.
        /// </summary>
        public static string GetDisplayPath(string s)
        {
            string[] Path = s.Split(new Char[] { '\\' });
            try
            {
                if (Path.Length > 4)
                {
                    return Path[0] + "\\...\\" + Path[Path.Length - 3] + "\\" + Path[Path.Length - 2] + "\\" + Path[Path.Length - 1];
                }
            }
            catch (Exception)
            {
            }

            return s;
        }
    }

    /// <summary>
    /// This DataGridView implements the following extensions
    /// -Draw Copy-Rectangle
    /// -Enable Increment
    /// </summary>
    public class ExtendedDataGridView : DataGridView
    {        
        /// <summary>
        /// This is the client height minus the pointer's Y position during a drag. It is positive
        /// while the pointer is inside the grid and zero or negative once the pointer is at or
        /// below the bottom edge. It sets how fast the timer scrolls.
        /// </summary>
        private int _nOutSideDelta;
        /// <summary>
        /// Set by a mouse down on the grip and cleared on mouse up. While it is true, mouse moves
        /// and mouse ups are not passed to the base grid.
        /// </summary>
        private bool _bDragging;
        /// <summary>
        /// The cell under the pointer during a drag, which is the far end of the fill range. It is
        /// null when no drag is under way.
        /// </summary>
        private DataGridViewCell _ReferenceCell;
        /// <summary>
        /// Runs only while a drag is active and the pointer is at or below the bottom edge of the
        /// grid.
        /// </summary>
        private System.Windows.Forms.Timer _ScrollTimer;        
        /// <summary>
        /// Exposed as DrawCopyGrap. When it is false, OnPaint draws neither the grip nor the drag
        /// preview.
        /// </summary>
        private bool _bDrawCopyGrap;

        /// <summary>
        /// True while the Ctrl key is held down. It only chooses which value the preview label
        /// shows. The fill mode at mouse up is read from ModifierKeys instead.
        /// </summary>
        private bool    _bCopyOrIncrement;

        /// <summary>
        /// Side length in pixels of the grip square, which starts at the bottom-right corner of the
        /// selected cell. OnPaint and MouseOverDragGrip both use it.
        /// </summary>
        private int _nCollisionGap = 5;

        /// <summary>
        /// Ctrl+V pastes only when this is true. It starts as false, and DoPaste does not check it.
        /// </summary>
        private bool _bEnablePaste;

        public ExtendedDataGridView()
        {            
            // Every selection change, scroll and drag move invalidates the whole control, so
            // double buffering keeps those repaints from flickering.
            this.DoubleBuffered = true;                     

            SelectionChanged  += new EventHandler(ExtendedDataGridView_SelectionChanged);
            Scroll            += new ScrollEventHandler(ExtendedDataGridView_Scroll);

            _bDragging = false;
            _bDrawCopyGrap = true;
            
            _ReferenceCell = null;
            _ScrollTimer = new System.Windows.Forms.Timer();
            // A 100 ms interval allows up to ten scroll steps per second while the pointer stays
            // below the grid.
            _ScrollTimer.Interval = 100;
            _ScrollTimer.Tick    += new EventHandler(_ScrollTimer_Tick);            
        }

        // when need to scroll because of selction, scroll lines according to the tickinterval
        private void _ScrollTimer_Tick(object sender, EventArgs e)
        {
            // Moves the first displayed row down by a few rows each tick, depending on
            // _nOutSideDelta. n is read before the field's sign is flipped. For example, at -200
            // on the first tick, n is -200 and the field becomes 200, so only the last test passes
            // and delta is 2. If the mouse does not move, the next tick sees n = 200, all three
            // tests pass and delta is 4, until OnMouseMove writes a new value.
            int firstScrollingRow = FirstDisplayedScrollingRowIndex;
            int n = _nOutSideDelta;
            if (n < 0)
            {
                _nOutSideDelta *= -1;
            }

            int delta = 1;

            if (n > 50)
            {
                delta++;
            }
            if (n > 100)
            {
                delta++;
            }
            if (_nOutSideDelta > 150)
            {
                delta++;
            }

            // Keeps FirstDisplayedScrollingRowIndex a valid row index. Setting it at or past
            // RowCount would throw.
            if (FirstDisplayedScrollingRowIndex + delta < this.RowCount)
                this.FirstDisplayedScrollingRowIndex += delta;
        }

        void ExtendedDataGridView_Scroll(object sender, ScrollEventArgs e)
        {
            // redraw hightlight selected cell even when scrolling
            Invalidate();
        }
        
        /// <summary>
        /// redraw hightlight selected cell
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ExtendedDataGridView_SelectionChanged(object sender, EventArgs e)
        {
            Invalidate();
        }

        /// <summary>
        /// draws copy-increment-rectangeletc
        /// event is called after selection was paint thus it don't loose 
        /// a reference to the selection if the user drags in the gap
        /// of the selected cell
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // The base grid is painted first so that the grip, border and drag preview are drawn
            // on top of it. All of this happens only when exactly one editable cell is selected
            // and DrawCopyGrap is on.
            System.Drawing.Graphics gr = e.Graphics;

            base.OnPaint(e);

            if ((SelectedCells.Count == 1) && (_bDrawCopyGrap) && (!SelectedCells[0].ReadOnly))                
            {
                Rectangle rect = GetCellDisplayRectangle(SelectedCells[0].ColumnIndex, SelectedCells[0].RowIndex, false);    // rect of cell
                // r keeps the cell's original rectangle. The border and grip are later drawn only
                // if the cell itself is visible, even when rect has been replaced below.
                Rectangle r = rect;                
                Pen BorderPen = new Pen(Brushes.Black, 2);
                                                                     
                // check if cell is visible 
                if (rect == Rectangle.Empty)
                {
                    // draw in header
                    rect = GetColumnDisplayRectangle(SelectedCells[0].ColumnIndex, false);
                    // The column rectangle starts at the top of the header, so adding
                    // ColumnHeadersHeight places a band one row tall just under the header. An
                    // off-screen source cell is then shown as if it were at the top.
                    rect = new Rectangle(rect.X, rect.Top + ColumnHeadersHeight, rect.Width, RowTemplate.Height);                    
                }

#region draw visuals when user dragging
                // The red box spans from the source cell to the reference cell in the source
                // column's width. For example, a source from y 40 to 62 with a reference from 106
                // to 128 gives a box from 40 with height 88. A reference from 0 to 22 gives 40 <
                // 22 false, so the box runs from 0 with height 62.
                if (_ReferenceCell != null)
                {
                    Rectangle rectRef, copyRec;
                    SizeF SizeOfTextPlaceholder;
                    string strText;
                    int nOffset;
                    rectRef = GetCellDisplayRectangle(_ReferenceCell.ColumnIndex, _ReferenceCell.RowIndex, false);    // reference rect of cell

                    // check if reference cell is visible too
                    if (rectRef == Rectangle.Empty)
                    {
                        // If the reference cell is not visible, for example because the pointer is
                        // below the grid, the box reaches to the bottom of the client area.
                        rectRef = new Rectangle(rect.X, rect.Y, rect.Width, this.ClientRectangle.Bottom);
                    }

                    // draw copy rect
                    if (rect.Top < rectRef.Bottom)
                    {
                        copyRec = new Rectangle(rect.X, rect.Y, rect.Width, rectRef.Bottom - rect.Top);
                    }
                    else
                    {
                        copyRec = new Rectangle(rect.X, rectRef.Top, rect.Width, rect.Bottom - rectRef.Top);
                    }
                    // Moves the one-pixel red outline up and to the left by one pixel.
                    copyRec.Offset(-1, -1);
                    gr.DrawRectangle(Pens.Red, copyRec);

                    // draw text
                    object value;
                    // In Ctrl mode the label previews the value that an increment fill would put
                    // into the reference row. Otherwise it shows the value that would be copied.
                    if (_bCopyOrIncrement)
                    {
                        value = GetIncrementValue(SelectedCells[0], _ReferenceCell);                        
                    }
                    else
                    {
                        value = SelectedCells[0].Value;
                    }

                    if (value != null)
                    {
                        strText = value.ToString();
                        SizeOfTextPlaceholder = gr.MeasureString(strText, this.Font);
                        // When dragging down, the label sits at the bottom of the box. When
                        // dragging up, it is lifted by its measured height so that it ends at the
                        // top of the box.
                        if (rect.Top < rectRef.Bottom)
                        {
                            nOffset = copyRec.Bottom;
                        }
                        else
                        {
                            nOffset = copyRec.Top - (int)SizeOfTextPlaceholder.Height;
                        }

                        // place cell background
                        gr.FillRectangle(Brushes.Red,
                            new Rectangle(copyRec.Right, nOffset, (int)(SizeOfTextPlaceholder.Width + 0.5f), (int)(SizeOfTextPlaceholder.Height + 0.5f)));

                        // The text is drawn in white over the red background, which was sized from
                        // MeasureString with +0.5 rounding.
                        gr.DrawString(strText, this.Font, Brushes.White, copyRec.Right, nOffset);
                    }
                }
#endregion draw visuals when user dragging

                // draw high lite selected cell + copy drag soruce point
                if ((r != Rectangle.Empty) && (rect.Y > 0))
                {
                    // The grip is drawn as a filled (gap+1)x(gap+1) square starting one pixel
                    // inside the cell's corner, which is 6x6 with the default gap of 5. This
                    // covers the 5x5 area that MouseOverDragGrip tests.
                    gr.DrawRectangle(BorderPen, rect);
                    gr.FillRectangle(Brushes.Black,
                        new Rectangle(rect.Right - 1, rect.Bottom - 1, _nCollisionGap + 1, _nCollisionGap + 1));
                }
            }

        }

        protected override void OnMouseMove(MouseEventArgs e)
        {            
            if (_bDragging)
            {                
                // While dragging, the base handler is not called, so the grid's own drag selection
                // does not change the selection.
                this.Cursor = Cursors.Cross;

                // For example, with a client height of 300, Y = 280 gives 20, which is inside the
                // grid, and Y = 330 gives -30, which is below it.
                _nOutSideDelta = this.ClientRectangle.Height - e.Y;
                // pick the reference cell only while the mouse is inside the grid
                if (_nOutSideDelta > 0)
                {
                    try {
                        // Over a header or empty area HitTest returns -1 indexes and the indexer
                        // throws. The exception is swallowed and the previous reference cell is
                        // kept.
                        _ReferenceCell = this[HitTest(e.X, e.Y).ColumnIndex, HitTest(e.X, e.Y).RowIndex];
                    } catch (Exception) { }
                }

                // scroll only while the mouse is below the grid
                if (_nOutSideDelta > 0)
                {
                    _ScrollTimer.Stop();
                }
                else if (!_ScrollTimer.Enabled)
                {
                    _ScrollTimer.Start();
                }
                Invalidate();
            }
            else
            {
                // When not dragging, a cross cursor over the grip shows that a drag can start
                // there.
                if (MouseOverDragGrip(e.Location))
                {
                    this.Cursor = Cursors.Cross;
                }
                else
                {
                    this.Cursor = Cursors.Arrow;
                }
                base.OnMouseMove(e);
            }
            
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // The timer is stopped on every mouse up, so scrolling cannot continue after the
            // button is released.
            _ScrollTimer.Stop();
            
            if (_bDragging)
            {
                _bDragging = false;

                if (_ReferenceCell != null)
                {
                    // Only Ctrl on its own selects increment mode. Any other combination,
                    // including Ctrl+Shift, copies. Both modes write into the source cell's
                    // column, whichever column the reference cell is in.
                    if (ModifierKeys != Keys.Control)
                    {
                        DoCopyDrag(SelectedCells[0].ColumnIndex, SelectedCells[0].RowIndex, _ReferenceCell.RowIndex, SelectedCells[0].Value);
                    }
                    else
                    {
                        DoIncrementDrag(SelectedCells[0], _ReferenceCell);
                    }
                }
                // Clearing the reference ends the drag preview in the next paint.
                _ReferenceCell = null;

                Invalidate();
            }
            else
            {                
                base.OnMouseUp(e);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {            
            try
            {
                // When the press is on the grip, the base handler is skipped so that the click
                // does not change the current selection. If the hit test throws, the base handler
                // runs as usual.
                if (MouseOverDragGrip(e.Location))
                {
                    _bDragging = true;                    
                    Invalidate();
                }
                else
                {
                    base.OnMouseDown(e);
                }
            }
            catch (Exception)
            {
                base.OnMouseDown(e);
            }

        }

        /// <summary>
        /// detects if the point is inside grip
        /// </summary>
        /// <param name="p">point to test</param>
        private bool MouseOverDragGrip(Point p)
        {
            // The hit area is a square of _nCollisionGap pixels just outside the cell's
            // bottom-right corner. For example, a cell at (100,40,80,22) gives the square
            // (180,62,5,5), and the point (182,64) hits it.
            try
            {
                // only if one cell is selected
                if (SelectedCells.Count != 1)
                {
                    return false;
                }
                Rectangle BottomRight = GetCellDisplayRectangle(SelectedCells[0].ColumnIndex, SelectedCells[0].RowIndex, false);                
                Rectangle CollisionSpace = new Rectangle(BottomRight.Right, BottomRight.Bottom,
                            _nCollisionGap, _nCollisionGap);

                return CollisionSpace.IntersectsWith(new Rectangle(p.X, p.Y, 1, 1));
            }
            catch (Exception)
            {
            }
            return false;
        }

        //////////////// Copy Drag funktionality //////////
        public bool DrawCopyGrap
        {
            get
            {
                return _bDrawCopyGrap;
            }
            set
            {
                _bDrawCopyGrap = value;
            }
        }
        /// <summary>
        /// moves Data from Reference to Target
        /// </summary>
        /// <param name="ColumnIndex">The column the action has occured</param>
        /// <param name="nRefRowIndex">from</param>
        /// <param name="nToCopyRowIndex">to</param>
        /// <param name="oRefVal">the value to copy from first</param>        
        private void DoCopyDrag(int ColumnIndex, int nRefRowIndex, int nToCopyRowIndex, object oRefVal)
        {
            // Writes oRefVal into every row between the two indexes, including both ends and the
            // source row itself. For example, rows 3 and 7 give five writes, to rows 3 through 7.
            // A null value causes no writes, because InsertValueIntoGrid skips it.
            int nMin = Math.Min(nRefRowIndex, nToCopyRowIndex);
            for (int i = nMin; i <= Math.Max(nRefRowIndex, nToCopyRowIndex); i++)
            {
                InsertValueIntoGrid(ColumnIndex, i, oRefVal);
            }
        }

        private void DoIncrementDrag(DataGridViewCell Ref, DataGridViewCell Target)
        {
            // Dragging down fills the rows below the source, each with a step count equal to its
            // distance from the source. Dragging up, or dropping on the same row, walks from the
            // source row itself upward. For the source row the step count is 0, so it is rewritten
            // with its own value, parsed as a float when it is numeric. For example, with 3 above
            // a source of 5, dragging down gives 7 and then 9.
            if (Target.RowIndex > Ref.RowIndex)
            {
                for (int i = Ref.RowIndex + 1; i <= Target.RowIndex; i++)
                {
                    InsertValueIntoGrid(Ref.ColumnIndex, i, GetIncrementValue(Ref, this[Ref.ColumnIndex, i]));
                }
            }
            else
            {
                for (int i = Ref.RowIndex; i >= Target.RowIndex; i--)
                {
                    InsertValueIntoGrid(Ref.ColumnIndex, i, GetIncrementValue(Ref, this[Ref.ColumnIndex, i]));        
                }
            }
        }

                
        /// <summary>
        /// Raises CellParsing through OnCellParsing with the value's own type as the desired type.
        /// If a handler sets ParsingApplied, its converted value is stored. Otherwise the raw value
        /// is assigned. A null value leaves the cell unchanged.
        /// </summary>
        private void InsertValueIntoGrid(int Column, int Row, object value)
        {
            if (value == null)
            {
                return;
            }
            DataGridViewCellParsingEventArgs ParsingEA = new DataGridViewCellParsingEventArgs(
                Row, Column, value, value.GetType(), this[Column, Row].Style);
            OnCellParsing(ParsingEA);

            if (ParsingEA.ParsingApplied)
            {
                this[Column, Row].Value = ParsingEA.Value;
            }
            else
            {
                this[Column, Row].Value = value;
            }
        }

        /// <summary>
        /// The second sample for the step comes from the source cell's neighbour on the far side of
        /// the drag. That is the row above when dragging down and the row below when dragging up.
        /// If there is no neighbour, or it is null, the result is based on the source value alone.
        /// The step count is the row distance, and any exception results in null, so no value is
        /// written.
        /// </summary>
        private object GetIncrementValue(DataGridViewCell Ref, DataGridViewCell Target)
        {
            string value1 = null;

            if (Ref.Value == null)
            {
                return null;
            }

            string value2 = Ref.Value.ToString();
            try
            {
                // in case user dragged down
                if (Target.RowIndex > Ref.RowIndex)
                {
                    if (Ref.RowIndex > 0)
                    {
                        if (this[Ref.ColumnIndex, Ref.RowIndex - 1].Value != null)
                        {
                            value1 = this[Ref.ColumnIndex, Ref.RowIndex - 1].Value.ToString();
                        }
                    }
                    return GetIncrementValue(value1, value2, Target.RowIndex - Ref.RowIndex);
                }

                // in case user dragged up 
                if (Ref.RowIndex < this.RowCount - 1)
                {
                    if (this[Ref.ColumnIndex, Ref.RowIndex + 1].Value != null)
                    {
                        value1 = this[Ref.ColumnIndex, Ref.RowIndex + 1].Value.ToString();
                    }
                }
                return GetIncrementValue(value1, value2, Ref.RowIndex - Target.RowIndex);
            }
            catch (Exception)
            {
            }
            return null;
        }
               
        /// <summary>
        /// gets the increment value for a string representation of an object        
        /// </summary>        
        /// <param name="Ref1"></param>
        /// <param name="Ref2"></param>
        /// <param name="nCount">increment Step count</param>
        private object GetIncrementValue(string Ref1, string Ref2, int nCount)
        {
            try
            {
                // numeric
                float Val1, Val2, Incr;
                int nIncrement;

                // nothing found for increment use value
                if (Ref1 == null)
                {
                    if (float.TryParse(Ref2, out Val2))
                    {
                        return Val2 + nCount;
                    }
                    else if (GetIncrementFromString(Ref2, out nIncrement))
                    {
                        return ReplaceIncrement(Ref2, nIncrement.ToString(), (nIncrement + nCount).ToString());
                    }
                }
                else
                {
                    if (float.TryParse(Ref1, out Val1) &&
                        float.TryParse(Ref2, out Val2))
                    {
                        Incr = Val2 - Val1;

                        return Val2 + nCount * Incr;
                    }
                    else if (GetIncrementFromString(Ref2, out nIncrement))
                    {
                        return ReplaceIncrement(Ref2, nIncrement.ToString(), (nIncrement + nCount).ToString());
                    }
                }
            }
            catch (Exception)
            {
            }
            return null;
        }

        private string ReplaceIncrement(string s, string oldInrement, string newInrkement)
        {
            List<string> sList;
            string strTemp;
            string[] strArray;
            int nIdx;
            
            // Replaces only the last occurrence of oldInrement. The string is split on it, the
            // separators are put back as separate items, and the list is searched from the end.
            // For example, "A1_B1" with "1" to "3" becomes ["A","1","_B","1",""], and the last "1"
            // is replaced to give "A1_B3".
            strArray = s.Split(new string[] { oldInrement }, StringSplitOptions.None);
            
            // If oldInrement does not occur in s, the split yields a single part and s is returned
            // as it is.
            if (strArray.Length <= 1)
            {
                return s;
            }

            sList = new List<string>();
            bool bFirst = true;
            foreach (string str in strArray)
            {
                if (!bFirst)
                {
                    sList.Add(oldInrement);
                }
                sList.Add(str);
                bFirst = false;
            }

            strArray = sList.ToArray();
       
            for (nIdx = strArray.Length - 1; nIdx >= 0; nIdx--)
            {
                if (strArray[nIdx] == oldInrement)
                {
                    strArray[nIdx] = newInrkement;
                    break;
                }                
            }

            // sew string
            strTemp = "";
            foreach (string str in strArray)
            {
                strTemp += str;
            }
            return strTemp;
        }

        /// <summary>
        /// get last increment from string streams 
        /// example "SAMPLE_0023" => Increment = 0023
        /// </summary>
        /// <param name="input">input to parse</param>
        /// <param name="Increment">output</param>
        /// <returns>wether or not increment can be found</returns>
        private bool GetIncrementFromString(string input, out int Increment)
        {
            // Scans from the end and collects the last run of digits. "SAMPLE_0023" gives "0023",
            // which is 23, and "A12B" gives 12. Leading zeros are lost in the integer, but
            // ReplaceIncrement still finds "23" inside "0023". A run too long for Int32 fails
            // TryParse, and the method returns false with 0.
            string strNum = null;
            bool bReading = false;
            for (int i = input.Length - 1; i >= 0 ; i--)
            {
                if (Char.IsDigit(input[i]))
                {
                    if (!bReading)
                    {
                        bReading = true;
                        strNum = "" + input[i];
                    }
                    else
                    {
                        strNum = input[i] + "" + strNum;
                    }
                }
                else if (bReading)
                {
                    break;
                }
            }

            if ((strNum != null) && Int32.TryParse(strNum, out Increment))
            {                
                return true;
            }
            Increment = 0;
            return false;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Committing any open edit first means that copy and paste see the current cell
            // values.
            EndEdit();

            if (e.KeyCode == Keys.ControlKey)
            {
                _bCopyOrIncrement = true;
            }

            // Copy
            //dataGridView1 -> CTRL + C
            if (e.Modifiers == System.Windows.Forms.Keys.Control &&
                e.KeyCode == System.Windows.Forms.Keys.C)
            {                                
               CopySelectedCellsIntoClipBoard();
            }
            // Past
            else if (e.Modifiers == System.Windows.Forms.Keys.Control &&
            e.KeyCode == System.Windows.Forms.Keys.V &&
            this._bEnablePaste)
            {                               
                PasteClipbordToSelection();
            }
            // display visuals
            if (_bDragging)
            {
                Invalidate();
            }

            base.OnKeyDown(e);
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.ControlKey)
            {
                _bCopyOrIncrement = false;
            }

            // display visuals
            if (_bDragging)
            {
                Invalidate();
            }
            base.OnKeyUp(e);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            // Clears Ctrl mode because the key-up event may go to another control after focus is
            // lost.
            _bCopyOrIncrement = false;

            // display visuals
            if (_bDragging)
            {
                Invalidate();
            }

            base.OnLostFocus(e);            
        }

        /// <summary>
        /// Fires when the Copy&Paste Process starts
        /// </summary>
        public event EventHandler OnPasteStart;

        /// <summary>
        /// Fires when the Copy&Paste Process has finished
        /// </summary>
        public event EventHandler OnPasteEnd;

        /// <summary>
        /// Receives the pasted text for cells in read-only columns, so a subscriber can handle
        /// them. The grid itself does not write these cells.
        /// </summary>
        public delegate void PasteReadOnlyCell(int nRow, int nColumn, object Value);
        public event PasteReadOnlyCell OnPasteReadOnlyCell;        
        
        /// <summary>
        /// Returns curently visible values in the view
        /// </summary>
        /// <returns></returns>
        public List<Dictionary<DataGridViewColumn, object>> GetLayer()
        {
            try
            {
                // Builds one dictionary per row, keyed by column object, with the raw cell values.
                // It covers every row in Rows, not only the rows on screen. The capacity is at
                // least 1. Any exception returns null instead of a partial list.
                List<Dictionary<DataGridViewColumn, object>> Layers = new List<Dictionary<DataGridViewColumn, object>>(Math.Max(1, this.RowCount));

                Dictionary<DataGridViewColumn, object> Row;
                for (int i = 0; i < this.Rows.Count; i++)
                {
                    Row = new Dictionary<DataGridViewColumn, object>();
                    for (int j = 0; j < this.Columns.Count; j++)
                    {
                        Row.Add(this.Columns[j], this[j, i].Value);
                    }
                    Layers.Add(Row);
                }

                return Layers;
            }
            catch (Exception)
            {
            }
            return null;
        }

        private void CopySelectedCellsIntoClipBoard()
        {            
            // Commits a pending edit so that the text being edited is included in the copy.
            EndEdit();

            try
            {
                string value;
                string strContainer = "";
                // Selected cells are written row by row with a tab after each cell. A line break
                // is added after a selected cell when the next column is not selected or there is
                // none, so each selected row ends its own line.
                for (int i = 0; i < Rows.Count; i++)
                {
                    for (int j = 0; j < Columns.Count; j++)
                    {
                        if (this[j, i].Selected)
                        {
                            try
                            {
                                if (this[j, i].Value != null)
                                {
                                    value = this[j, i].Value.ToString();
                                }
                                else
                                {
                                    value = "";
                            }
                            }
                            catch (Exception)
                            {
                                value = "";                            
                        }
                            strContainer += value;

                        if (j + 1 >= this.Columns.Count || !this[j + 1, i].Selected)
                        {
                                strContainer += "\r\n";
                        }
                        else
                        {
                                strContainer += "\t";
                        }
                    }
                }
                }
                // remove last tab char if exist
                if (strContainer.EndsWith("\t"))
                {
                    strContainer = strContainer.Remove(strContainer.Length-1);
                }
                // Clipboard.SetText rejects an empty string, which is what an empty selection
                // produces. The outer catch absorbs that case.
                System.Windows.Forms.Clipboard.SetText(strContainer);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Lets menu commands or buttons run the same copy without a key press.
        /// </summary>
        public void DoCopy()
        {
            CopySelectedCellsIntoClipBoard();
        }

        ///////// Paste Funktionality //////////////
        public bool EnablePaste
        {
            get { return _bEnablePaste; }
            set
            {
                _bEnablePaste = value;
            }
        }

        /// <summary>
        /// The paste is anchored at the first entry of SelectedCells. Clipboard lines become rows
        /// and separated fields become columns. For example, "1\t2\r\n3\t4\r\n" at column 2, row 5
        /// writes 1 and 2 into row 5 and 3 and 4 into row 6, in columns 2 and 3. Fields beyond the
        /// last row or column are dropped.
        /// </summary>
        private void PasteClipbordToSelection()
        {
            char separator = '\t';

            EndEdit();

            if (SelectedCells.Count <= 0)
                return;

            // get base coordinates
            int nStartx, nStarty;
            nStartx = SelectedCells[0].ColumnIndex;
            nStarty = SelectedCells[0].RowIndex;

            try
            {
                // OnPasteStart and OnPasteEnd each run in their own try, so an exception in a
                // handler neither stops the paste nor stops the end event. OnPasteEnd is raised
                // even when the paste itself failed.
                if (OnPasteStart != null)
                    OnPasteStart(this, null);
            }
            catch (Exception)
            {
            }

            try
            {
                string strClip = System.Windows.Forms.Clipboard.GetText();

                // decide wether or not to use ; or \t as seperator
                if (strClip.Contains(";"))
                {
                    separator = ';';
                }
                else
                {
                    separator = '\t';
                }

                // seperate the lines (\n) which are indicators for rows (go to next row)
                string[] lines = strClip.Replace("\r\n", "\n").TrimEnd('\n').Split(new char[] { '\n' });

                // for each line, seperate the cell contents by the separator
                for (int i = 0; i < lines.Length; i++)
                {
                    string[] cells = lines[i].Split(new char[] { separator });

                    // finde the exact cell (column), by adding the Startindex
                    for (int j = 0; j < cells.Length; j++)
                    {
                        int nColumnIndex = nStartx + j;
                        int nRowIndex = nStarty + i;

                        if (nColumnIndex < Columns.Count && nRowIndex < Rows.Count)
                        {
                            // Only the column's ReadOnly flag is checked here. Writable cells
                            // receive the text through InsertValueIntoGrid, so CellParsing
                            // handlers can convert it.
                            if (!Columns[nColumnIndex].ReadOnly)
                            {
                                // RW Tabelle
                                InsertValueIntoGrid(nColumnIndex, nRowIndex, cells[j]);
                            }
                            else
                            {
                                // RO Table
                                if (this.OnPasteReadOnlyCell != null)
                                {
                                    this.OnPasteReadOnlyCell(nRowIndex, nColumnIndex, cells[j]);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            try
            {
                // Fire Event
                if (this.OnPasteEnd != null)
                {
                    this.OnPasteEnd(this, null);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Unlike Ctrl+V, this path runs even when EnablePaste is false.
        /// </summary>
        public void DoPaste()
        {
            PasteClipbordToSelection();
        }

        /// <summary>
        /// called when focus is lost
        /// resets Cell selection
        /// </summary>
        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);

            // Clearing the selection raises SelectionChanged, and its Invalidate removes the grip
            // and border from a grid that no longer has focus.
            this.ClearSelection();
        }
    }

    /// <summary>
    /// Sets the protected DoubleBuffered property, which ListBox does not expose to outside code.
    /// </summary>
    public class DoubleBufferedListBox : ListBox
    {
        public DoubleBufferedListBox()
        {
            this.DoubleBuffered = true;
        }
    }

    /// <summary>
    /// Extends OpenFileDialogEx and uses its dlgOpen member and the hook methods overridden here.
    /// The preview control follows each file-name change, and the last name is kept so that it can
    /// be split into the selected file names.
    /// </summary>
    public class OpenChromStarFileDlg : CustomControls.Controls.OpenFileDialogEx
    {
        /// <summary>
        /// Looks up the "RALRONEX.Strings.Strings" resources in the assembly that defines
        /// ChromOpenFileDialog. The filter label comes from these resources.
        /// </summary>
        System.Resources.ResourceManager rm = new System.Resources.ResourceManager("RALRONEX.Strings.Strings", typeof(ChromOpenFileDialog).Assembly);
        /// <summary>
        /// Stays null unless designer components are added, and Dispose only disposes it when it
        /// has been set.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // OpenChromStarFileDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "OpenChromStarFileDlg";
            this.Size = new System.Drawing.Size(152, 397);
            this.ResumeLayout(false);
        }

        #endregion
        private PreviewControl _Preview;
        /// <summary>
        /// The raw string last passed to OnFileNameChanged. GetSelectedFileNames parses it.
        /// </summary>
        private string _SelectedPath;
        public OpenChromStarFileDlg()
        {
            // InitializeComponent runs first, so the preview's width is taken from the control's
            // size after the designer settings. Anchoring on all four sides then makes the preview
            // follow later resizes.
            InitializeComponent();
            
            this.dlgOpen.AddExtension = true;
            // Only .cfd files are offered. The label text comes from the RALRONEX string resources.
            this.dlgOpen.Filter = rm.GetString("ChromatogramFilterText") + "(*.cfd)|*.cfd";

            // Preview Control
            _Preview = new PreviewControl();
            this._Preview.Location = new System.Drawing.Point(0, 33);
            this._Preview.Size = new System.Drawing.Size(this.Width, 301);
            this._Preview.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.Controls.Add(_Preview);
        }

        public override void OnClosingDialog()
        {
            // Forces a full garbage collection each time the dialog closes.
            System.GC.Collect();
        }

        public override void OnFolderNameChanged(string folderName)
        {
            // donnot set string
            dlgOpen.FileName = "";
        }

        public override void OnFileNameChanged(string filePath)
        {
            // The same string is stored and handed to the preview, so the preview and
            // GetSelectedFileNames see the same value.
            _SelectedPath = filePath;
            _Preview.Display(filePath);
        }

        public int SelectedAffiliation
        {
            get
            {
                // Passes the preview control's own SelectedAffiliation value straight through.
                return _Preview.SelectedAffiliation;
            }
        }

        public void SetOpenTyp(PreviewControl.DisplayTyp Typ)
        {
            _Preview.SetViewTyp(Typ);
        }

        public List<String> GetSelectedFileNames 
        {
            get
            {
                List<string> l = new List<string>();
                try
                {
                    // A multi-selection arrives as quoted names separated by `" "`. For example,
                    // `"a.cfd" "b.cfd" "c.cfd"` splits into `"a.cfd`, `b.cfd` and `c.cfd"`. The
                    // quotes are then removed from the first and last parts, and the list is
                    // filled in the order a, c, b. A single path yields only its file name,
                    // without a directory. A null path makes Regex.Split throw, and an empty list
                    // is returned.
                    System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex("\" \"");
                    String[] P = regex.Split(_SelectedPath);
                    if (P.Length > 1)
                    {
                        String[] p0 = P[0].Split(new char[] { '"' });
                        String[] pn = P[P.Length - 1].Split(new char[] { '"' });
                        l.Add(p0[1]);                        
                        l.Add(pn[0]);
                        for (int j = 1; j < P.Length - 1; j++)
                        {
                            l.Add(P[j]);
                        }
                    }
                    else
                    {
                        l.Add(System.IO.Path.GetFileName(_SelectedPath));
                    }
                }
                catch (Exception)
                {
                }

                return l;
            }
        }
    }

    public class MethodCreater
    {
        /// <summary>
        /// When the reader supplies both, the ADC settings are used and the DAD settings are
        /// ignored. The first number in anChannel is 1-based, so a value of 1 marks channel index 0
        /// as ADCONVERTER. With DAD only, channel 0 is marked DAD. Every channel then gets
        /// normalisation, the intensity range from the chosen device and four Integration entries,
        /// each created with 0 as its first argument.
        /// </summary>
        public static MethodContainer GenerateMethod(ConfigFileReader cfg)
        {
            MethodContainer MethodContainer = new MethodContainer();

            MethodContainer.Info.DateTime = DateTime.Now.ToShortDateString();
            MethodContainer.Info.DisplayFilenameAutoInc = true;
            MethodContainer.Info.DisplayFilenameMethodFile = true;

            // config type of channels
            if (cfg.GetADC() != null)
            {
                if (cfg.GetADC().anChannel.Length > 0)
                {
                    MethodContainer.ChannelConfig[cfg.GetADC().anChannel[0] - 1].Type = ChannelConfiguration.ADCONVERTER;
                }
            }
            else if (cfg.GetDAD() != null)
            {
                MethodContainer.ChannelConfig[0].Type = ChannelConfiguration.DAD;
            }

            // channel configuration
            for (int i = 0; i < MethodContainer.ChannelConfig.Count; i++)
            {
                MethodContainer.ChannelConfig[i].Normalization = true;
                if (cfg.GetADC() != null)
                {
                    MethodContainer.ChannelConfig[i].MinIntensity = cfg.GetADC().fMin;
                    MethodContainer.ChannelConfig[i].MaxIntensity = cfg.GetADC().fMax;
                    MethodContainer.ChannelConfig[i].Integration.Add(new Integration(0, Integration.SLOPESENSITIVITY, cfg.GetADC().nSlopesens));
                    MethodContainer.ChannelConfig[i].Integration.Add(new Integration(0, Integration.SKIMRATIO, cfg.GetADC().nSkimratio));
                    MethodContainer.ChannelConfig[i].Integration.Add(new Integration(0, Integration.MAXBASELINELEVEL, cfg.GetADC().nMaxbase));
                    MethodContainer.ChannelConfig[i].Integration.Add(new Integration(0, Integration.PEAKPARAMETER, cfg.GetADC().nFilter));
                }
                else if (cfg.GetDAD() != null)
                {                    
                    MethodContainer.ChannelConfig[i].MinIntensity = cfg.GetDAD().nMin;
                    MethodContainer.ChannelConfig[i].MaxIntensity = cfg.GetDAD().nMax;
                    // A fixed Wave value of 254 is set for every channel when the DAD settings are
                    // used.
                    MethodContainer.ChannelConfig[i].Wave = 254;
                    MethodContainer.ChannelConfig[i].Integration.Add(new Integration(0, Integration.SLOPESENSITIVITY, cfg.GetDAD().nSlopesens));
                    MethodContainer.ChannelConfig[i].Integration.Add(new Integration(0, Integration.SKIMRATIO, cfg.GetDAD().nSkimratio));
                    MethodContainer.ChannelConfig[i].Integration.Add(new Integration(0, Integration.MAXBASELINELEVEL, cfg.GetDAD().nMaxbase));
                    MethodContainer.ChannelConfig[i].Integration.Add(new Integration(0, Integration.PEAKPARAMETER, cfg.GetDAD().nFilter));
                }
            }

            // calculation configuration
            for (int i = 0; i < MethodContainer.Calc.Count; i++)
            {
                // Every calculation entry receives the same fixed defaults, whatever the config
                // reader holds.
                MethodContainer.Calc[i].MinumumAreaHeight = 10;
                MethodContainer.Calc[i].ColumnLength = 125;
                MethodContainer.Calc[i].DeadTime = 1;                
            }          
            
            return MethodContainer;
        }
        
    }
}
