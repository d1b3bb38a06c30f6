using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using SolbeVo.Method;
using RALRONEX;
using QuasaLix;

namespace ChrMethod
{
    public class CalibrationFileInput : UserControl
    {
        public enum ArrayMode
        {
            Horz,
            Vert
        }

        List<CalibrationGroup> _CalibrationLevels;
        ArrayMode _ArrayMode;
        CalibrationFile _Hover, _Drag;
        CalibrationFile _MenuReference;
        FileErrorDisplay _ErrorDisplay;

        Point _DragLocation, _DragStart;
        int _nDragLevel, _nDragPosition;
        Rectangle _DragRect;

        VScrollBar _VScroll;
        HScrollBar _HScroll;
        int _nVScrollOffset, _nHScrollOffset;

        public event EventHandler ProgressionChanged;

        public static Color GetLevelColor(int nLevel)
        {
            Color[] c = new Color[]
            {
                Color.FromArgb(241,229, 101),
                Color.FromArgb(241,174, 101),
                Color.FromArgb(180, 241, 101),
                Color.FromArgb(101, 216, 241),
                Color.FromArgb(197, 127, 242),
                Color.FromArgb(242, 127, 127),
                Color.FromArgb(217,118,58),
                Color.FromArgb(37,153,21),
                Color.FromArgb(183,183,183),
                Color.FromArgb(29,119,220),
                Color.FromArgb(243,231,15),
                Color.FromArgb(240,21,124),
                Color.FromArgb(240,21,124),
                Color.FromArgb(21,240,237),
                Color.FromArgb(255,0,0)
            };
            // Levels start at 1, so level 1 maps to the first color. Levels past the table wrap
            // around, e.g. level 16 gives (16-1) % 15 = 0, the first color again. The Math.Max
            // clamp handles zero and negative levels, where the C# remainder is zero or negative,
            // e.g. level -3 gives -4 % 15 = -4, clamped to 0.
            return c[Math.Min(c.Length - 1, Math.Max(0, (nLevel-1) % c.Length))];
        }

        public CalibrationFileInput()
        {
            //Initialize the double buffering.
            this.DoubleBuffered = true;

            //Set the default values to the operation variables.
            _ArrayMode = ArrayMode.Horz;
            _nVScrollOffset = 0;
            _nHScrollOffset = 0;
            _Hover = null;
            _Drag = null;
            _nDragLevel = 0;
            _nDragPosition = 0;
            _DragRect = Rectangle.Empty;

            //Set the back color to green to provide the progression inside the control.
            BackColor = Color.Green;

            //Initialize values for the hover menu.
            _MenuReference = null;
            
            //Create the initial fonts.
            _InfoFont = new Font("Microsoft Sans Serif", 8.0f, FontStyle.Italic);

            //Create the list of levels.
            _CalibrationLevels = new List<CalibrationGroup>();

            //Create the menu items.
            _Menu = new ContextMenuStrip();
            _Menu.Opening += new System.ComponentModel.CancelEventHandler(OnHoverMenuOpening);
            _Menu.Closed += new ToolStripDropDownClosedEventHandler(OnHoverMenuClosed);
            ToolStripMenuItem m;
            m = new ToolStripMenuItem(ResourceControl.GetString("CalibrationFileMenuOpen"));
            m.Click += new EventHandler(OnOpenHoverChromatogram);
            m.Tag = "C";
            _Menu.Items.Add(m);
            _LevelMenu = new ToolStripMenuItem(ResourceControl.GetString("CalibrationFileMenuLevel"));
            _LevelMenu.Tag = "C";
            _Menu.Items.Add(_LevelMenu);
            m = new ToolStripMenuItem(ResourceControl.GetString("CalibrationFileMenuRemove"));
            m.Tag = "C";
            m.Click += new EventHandler(OnHoverMenuDelete);
            _Menu.Items.Add(m);
            _Menu.Items.Add(new ToolStripSeparator());
            m = new ToolStripMenuItem(ResourceControl.GetString("CalibrationFileMenuIncrement"));
            m.Tag = "G";
            m.Click += new EventHandler(OnIncrementAllLevels);
            _Menu.Items.Add(m);
            m = new ToolStripMenuItem(ResourceControl.GetString("CalibrationFileMenuDecrement"));
            m.Tag = "G";
            m.Click += new EventHandler(OnDecrementAllLevel);
            _Menu.Items.Add(m);
            m = new ToolStripMenuItem(ResourceControl.GetString("CalibrationFileMenuClear"));
            m.Tag = "A";
            m.Click += new EventHandler(OnClearFiles);
            _Menu.Items.Add(m);

            //Create the horizontal and vertical scroll bars.
            _VScroll = new VScrollBar();
            _VScroll.Scroll += new ScrollEventHandler(OnVScroll);
            _VScroll.LargeChange = 100;
            Controls.Add(_VScroll);
            _HScroll = new HScrollBar();
            _HScroll.Scroll += new ScrollEventHandler(OnHScroll);
            _HScroll.LargeChange = 100;
            Controls.Add(_HScroll);

            //Hide the scroll bars and then arrange the groups.
            ShowScrollBar(false, false);
            // Runs once with no groups, which hides the scroll bars and resets both offsets.
            ArrayGroups(true);

            _ErrorDisplay = new FileErrorDisplay();
        }

        public ArrayMode DisplayArrayMode
        {
            get { return _ArrayMode; }
            set { _ArrayMode = value; ArrayGroups(true); }
        }

        void OnClearFiles(object sender, EventArgs e)
        {
            //Enumerate the levels and clear the file lists.
            foreach (CalibrationGroup c in _CalibrationLevels)
            {
                // Groups are kept when files are cleared, so levels remain as empty drop targets.
                // The change is reported once all groups are cleared.
                c.Files.Clear();
                c.Render();
            }

            //Arrange and re-paint.
            ArrayGroups(true);
            Invalidate();

            if (ProgressionChanged != null)
            {
                ProgressionChanged.Invoke(this, new EventArgs());
            }
        }

        void OnDecrementAllLevel(object sender, EventArgs e)
        {
            AdjustGroupLevel(-1);
        }
        void OnIncrementAllLevels(object sender, EventArgs e)
        {
            AdjustGroupLevel(1);
        }
        void AdjustGroupLevel(int nAdd)
        {
            //Enumerate the levels.
            foreach (CalibrationGroup c in _CalibrationLevels)
            {
                // Shifts every group's level by the same amount, keeping the sorted order and
                // distinct levels. The files are not moved, so only the group labels change.
                // ProgressionChanged is not raised here.
                c.GroupLevel += nAdd;
                c.Render();
            }

            //Repaint.
            Invalidate();
        }

        void OnHoverMenuDelete(object sender, EventArgs e)
        {
            //If there is a menu reference then delete it.
            if (_MenuReference != null)
            {
                _MenuReference.Owner.RemoveFile(_MenuReference);
                // The file is disposed after being removed from its group. It must not be reused
                // or left as the hover or drag target.
                _MenuReference.Dispose();
                ArrayGroups(true);
                Invalidate();

                if (ProgressionChanged != null)
                {
                    ProgressionChanged.Invoke(this, new EventArgs());
                }
            }
        }
        void OnHoverMenuOpening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // These are sentinels only. With at least one group present they are overwritten, so
            // the submenu lists every level from the lowest to the highest group, including gaps
            // that have no group.
            int nMinimumLevel = 1000, nMaximumLevel = -1000;

            // The hovered file is captured when the menu opens. Closing the menu clears _Hover, so
            // the menu actions must use _MenuReference instead.
            _MenuReference = _Hover;

            _LevelMenu.DropDownItems.Clear();
            if (_MenuReference != null)
            {
                //Get the minimum and maximum levels.
                foreach (CalibrationGroup c in _CalibrationLevels)
                {
                    nMinimumLevel = Math.Min(nMinimumLevel, c.GroupLevel);
                    nMaximumLevel = Math.Max(nMaximumLevel, c.GroupLevel);
                }

                //Enumerate the levels and create levels.
                ToolStripMenuItem t = new ToolStripMenuItem();
                for (int i = nMinimumLevel; i <= nMaximumLevel; i++)
                {
                    //Add the ramp level to the selection.
                    t = new ToolStripMenuItem("Level " + i.ToString());
                    t.Tag = i;
                    t.Click += new EventHandler(OnMenuLevelChanged);
                    if (i == _MenuReference.Level)
                    {
                        t.Checked = true;
                    }
                    _LevelMenu.DropDownItems.Add(t);
                }
            }

            //Enumerate the menu and enable the items with a chromatogram tag.
            foreach (ToolStripItem t in _Menu.Items)
            {
                // Items tagged "C" act on a single file and are disabled when the menu was opened
                // away from any file. Items tagged "G" and "A" stay enabled.
                if (t.Tag is string && t.Tag as string == "C")
                {
                    t.Enabled = (_MenuReference != null);
                }
            }
        }
        void OnMenuLevelChanged(object sender, EventArgs e)
        {
            //Set the level value of the chromatogram.
            try
            {
                // The Tag was set to the boxed level number when the submenu was built. Choosing a
                // level with no matching group leaves the file where it is.
                int nRampLevel = (int)(sender as ToolStripMenuItem).Tag;
                if (_MenuReference != null)
                {
                    foreach (CalibrationGroup c in _CalibrationLevels)
                    {
                        if (c.GroupLevel == nRampLevel)
                        {
                            // The file is removed from its current owner before being added to the
                            // target group. AddFile on the group sets the new owner.
                            _MenuReference.Owner.RemoveFile(_MenuReference);
                            c.AddFile(_MenuReference);
                            ArrayGroups(true);
                            if (ProgressionChanged != null)
                            {
                                ProgressionChanged.Invoke(this, new EventArgs());
                            }
                            Invalidate();
                            break;
                        }
                    }
                }
            }
            catch (Exception)
            { }
        }

        void OnHoverMenuClosed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            RemoveHover();
        }

        void OnOpenHoverChromatogram(object sender, EventArgs e)
        {
            //If there is a hover chromatogram then invoke the OnOpenFile event.
            if (_MenuReference != null && OnOpenFile != null)
            {
                OnOpenFile(_MenuReference.FileName);
            }
        }

        #region "GUI Actions"
        /// <summary>
        /// Only one group exists per level, so a duplicate level is ignored. The list is kept
        /// sorted by level after each add, and layout and painting follow that order.
        /// </summary>
        public void AddLevel(int nLevel)
        {
            //Make sure that there is not already a drop box with the same level.
            foreach (CalibrationGroup c in _CalibrationLevels)
            {
                if (c.GroupLevel == nLevel)
                    return;
            }

            //Add a new drop box.
            _CalibrationLevels.Add(new CalibrationGroup(nLevel));
            // Each group's invalidate request also reports ProgressionChanged, since groups raise
            // it when their contents change.
            _CalibrationLevels[_CalibrationLevels.Count - 1].NeedInvalidate +=
                new EventHandler(CalibrationFileInput_NeedInvalidate);
            _CalibrationLevels[_CalibrationLevels.Count - 1].Render();

            //Sort the list of drop boxes by index.
            _CalibrationLevels.Sort(CompareGroup);

            //Arrange the drop boxes.
            ArrayGroups(true);
        }

        void CalibrationFileInput_NeedInvalidate(object sender, EventArgs e)
        {
            if (ProgressionChanged != null)
            {
                ProgressionChanged.Invoke(this, new EventArgs());
            }
            this.Invalidate();
        }



        int CompareGroup(CalibrationGroup x, CalibrationGroup y)
        {
            if (x.GroupLevel < y.GroupLevel)
                return -1;
            if (x.GroupLevel > y.GroupLevel)
                return 1;
            return 0;
        }

        void OnHScroll(object sender, ScrollEventArgs e)
        {
            _nHScrollOffset = e.NewValue;
            ArrayGroups(false);
            Invalidate();
        }

        private void OnVScroll(object sender, ScrollEventArgs e)
        {
            _nVScrollOffset = e.NewValue;
            ArrayGroups(false);
            Invalidate();
        }

        void ShowScrollBar(bool bV, bool bH)
        {
            SuspendLayout();

            //Adjust the visibility properties if required.
            _VScroll.Visible = bV;
            _HScroll.Visible = bH;

            //Set the size and the anchor points if needed.
            if (bV)
            {
                _VScroll.Location = new Point(Width - _VScroll.Width - 1, 0);
                _VScroll.Size = new Size(_VScroll.Width, Height);
                _VScroll.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            }
            if (bH)
            {
                _HScroll.Location = new Point(0, Height - _HScroll.Height);
                _HScroll.Size = new Size(Width, _HScroll.Height);
                _HScroll.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            }

            //If both x and y are visible then the size of the scrolls need to be updated to meet with one another.
            if (bV && bH)
            {
                // When both bars show, each is shortened by the other's thickness so they do not
                // overlap in the bottom-right corner.
                _VScroll.Height -= _VScroll.Width;
                _HScroll.Width -= _HScroll.Height;
            }

            ResumeLayout();
        }

        /// <summary>
        /// Positions every group from the origin, then shifts them all by the scroll offsets.
        /// bScrollDetection recomputes the scroll ranges and bar visibility. Scroll events pass
        /// false so that dragging a thumb does not reset its own range.
        /// </summary>
        void ArrayGroups(bool bScrollDetection)
        {
            int nYOffset = 0, nXOffset = 0;
            int nXNeeded = 0, nYNeeded = 0;

            //Enumerate the groups and arrange them on the display.
            if (_ArrayMode == ArrayMode.Vert)
            {
                for (int i = 0; i < _CalibrationLevels.Count; i++)
                {
                    //Set the location of the level.
                    _CalibrationLevels[i].DisplayRect = new Rectangle(
                        0, nYOffset,
                        _CalibrationLevels[i].DisplayRect.Width,
                        _CalibrationLevels[i].DisplayRect.Height);

                    //Check if the bottom of the level goes outside the control.
                    if (_CalibrationLevels[i].DisplayRect.Bottom > Height)
                        nYNeeded = Math.Min(Height - _CalibrationLevels[i].DisplayRect.Bottom, nYNeeded);
                    if (_CalibrationLevels[i].DisplayRect.Right > Width)
                        nXNeeded = Math.Min(Width - _CalibrationLevels[i].DisplayRect.Right, nXNeeded);

                    //Adjust the y-offset.
                    nYOffset += 10 + _CalibrationLevels[i].DisplayRect.Height;
                }
            }
            else
            {
                for (int i = 0; i < _CalibrationLevels.Count; i++)
                {
                    //Set the location of the level.
                    _CalibrationLevels[i].DisplayRect = new Rectangle(
                        nXOffset, nYOffset,
                        _CalibrationLevels[i].DisplayRect.Width,
                        _CalibrationLevels[i].DisplayRect.Height);

                    //Check if the bottom of the level goes outside the control.
                    if (_CalibrationLevels[i].DisplayRect.Bottom > Height)
                        nYNeeded = Math.Min(Height - _CalibrationLevels[i].DisplayRect.Bottom, nYNeeded);
                    if (_CalibrationLevels[i].DisplayRect.Right > Width)
                        nXNeeded = Math.Min(Width - _CalibrationLevels[i].DisplayRect.Right, nXNeeded);

                    //Adjust the x-offset and the y-offset.
                    if (i + 1 < _CalibrationLevels.Count)
                    {
                        // Stacks the next group below this one only if it still fits in the
                        // control height. Otherwise a new column starts to the right at the top.
                        if (_CalibrationLevels[i].DisplayRect.Bottom + 10 + _CalibrationLevels[i + 1].DisplayRect.Height < Height)
                        {
                            //Adjust the y-offset.
                            nYOffset += 10 + _CalibrationLevels[i].DisplayRect.Height;
                        }
                        else
                        {
                            //Adjust the x-offset.
                            nXOffset += 10 + _CalibrationLevels[i].DisplayRect.Width;
                            nYOffset = 0;
                        }
                    }
                    else
                    {
                        //Adjust the x-offset.
                        nXOffset += 10 + _CalibrationLevels[i].DisplayRect.Width;
                        nYOffset = 0;
                    }
                }
            }

            //If the scroll detection flag is set then update the detection information based on the amount of 
            //items in viewed in the display.
            if (bScrollDetection)
            {
                //If the distance is less than 0 then show the scroll is required.
                if (nYNeeded < 0)
                {
                    _VScroll.Minimum = 0;
                    // The range covers the overflow plus a 50 pixel margin plus LargeChange. A
                    // scroll bar can only reach Maximum - LargeChange + 1, so the extra
                    // LargeChange lets the thumb travel the full overflow. For example, 300 px of
                    // overflow gives Maximum = 450.
                    _VScroll.Maximum = (nYNeeded * -1) + 50 + _VScroll.LargeChange;
                    // Keeps the current offset after a relayout, but never past the new range once
                    // the content has shrunk.
                    _nVScrollOffset = Math.Min(_nVScrollOffset, _VScroll.Maximum);
                }
                else
                {
                    // With no overflow the offset is reset, so groups are never left shifted when
                    // the scroll bar is hidden.
                    _nVScrollOffset = 0;
                }

                //If the distance is less than 0 then show the scroll is required.
                if (nXNeeded < 0)
                {
                    _HScroll.Minimum = 0;
                    _HScroll.Maximum = (nXNeeded * -1) + 50 + _HScroll.LargeChange;
                    _nHScrollOffset = Math.Min(_nHScrollOffset, _HScroll.Maximum);
                }
                else
                {
                    _nHScrollOffset = 0;
                }

                //Update the visibility of the scroll bars.
                ShowScrollBar((nYNeeded < 0), (nXNeeded < 0));
            }

            //If the scroll offset is not zero then adjust the opints.
            if (_nHScrollOffset != 0 || _nVScrollOffset != 0)
            {
                // Positions were rebuilt from the origin above, so subtracting the offsets once
                // here gives the scrolled location. ArrayGroups must run in full on each change
                // rather than adding deltas.
                foreach (CalibrationGroup c in _CalibrationLevels)
                {
                    c.DisplayRect = new Rectangle(
                        c.DisplayRect.X - _nHScrollOffset,
                        c.DisplayRect.Y - _nVScrollOffset,
                        c.DisplayRect.Width, c.DisplayRect.Height);
                }
            }
        }

        #endregion

        #region "GUI Drawing"

        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                //Draw the background graphics.
                Graphics gf = e.Graphics;
                gf.FillRectangle(new SolidBrush(Color.FromArgb(242, 249, 254)), 
                    new Rectangle(0, 0, Width, Height));

                //If there are no levels present then draw the help information.
                StringFormat format = new StringFormat();
                format.Alignment = StringAlignment.Center;
                format.LineAlignment = StringAlignment.Center;
                // The hint text is always drawn first, so groups painted afterwards cover it once
                // any exist.
                gf.DrawString(ResourceControl.GetString("DragInfo"), _InfoFont, Brushes.Gray,
                              new Rectangle(0, 0, Width, Height), format);
                format.Dispose();

                //Enumerate the groups and paint them on the device.
                foreach (CalibrationGroup c in _CalibrationLevels)
                    c.Paint(gf);

                //If there is an object to drag then draw it to the display.
                if (_Drag != null)
                {
                    //Highlight the drop box first.
                    if (_DragRect != Rectangle.Empty)
                        gf.FillRectangle(Brushes.Black, _DragRect);

                    //Draw the prerendered image to the screen.
                    gf.DrawImage(_Drag.PreRendered, _DragLocation.X + 10, _DragLocation.Y + 10);
                }
            }
            catch (Exception) 
            {
            }
        }

        #endregion

        #region "Mouse Handling"

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            ArrayGroups(true);
            Invalidate();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            CalibrationFile GetFeedback = null;

            if (_Drag == null)
            {
                //Find the item that the mouse is currently residing over.
                foreach (CalibrationGroup c in _CalibrationLevels)
                {
                    GetFeedback = c.Hover(e.Location);
                    if (GetFeedback != null)
                        break;
                }

                //Check if the mouse find something.
                if (GetFeedback != null)
                {
                    //If the hover is null then assign a new value
                    //to the hover.
                    if (_Hover == null)
                    {
                        _Hover = GetFeedback;
                        // The file is re-rendered at its existing size in the hover style, and
                        // then its group is re-rendered so the change shows on the next paint.
                        _Hover.PreRendered = _Hover.Prerender(_Hover.PreRendered.Size, 
                          CalibrationFile.DisplayStyle.Hover);
                        _Hover.Owner.Render();
                        ShowInfo(_Hover);
                        Invalidate();
                    }
                    else if (_Hover != GetFeedback)
                    {
                        _Hover.PreRendered = _Hover.Prerender(_Hover.PreRendered.Size, 
                          CalibrationFile.DisplayStyle.Display);
                        _Hover.Owner.Render();
                        _Hover = null;
                        // The previous file's error popup is hidden until the next hover is set.
                        HideInfo();
                        Invalidate();
                    }
                }
                else
                {
                    if (_Hover != null)
                        RemoveHover();
                }

                //Update the location of the error information to preserve the location delta before moving.
                if (_ErrorDisplay.Visible)
                    _ErrorDisplay.Location = new Point(MousePosition.X+10, MousePosition.Y + 10);
            }
            else
            {
                //Update the location for the object draw on top of the drop boxes.
                _DragLocation = e.Location;

                //Iterate through the drop boxes to detect the drag rectange/started position.
                Rectangle rDragBox = Rectangle.Empty;
                int nLevel, nPosition;

                foreach (CalibrationGroup c in _CalibrationLevels)
                {
                    //Get the feedback for the drag information and break if found.
                    if (c.GiveDragFeedback(_DragLocation, out nLevel, out nPosition, out rDragBox))
                    {
                        _DragRect = rDragBox;
                        _nDragPosition = nPosition;
                        _nDragLevel = nLevel;
                        break;
                    }
                }

                //If the item was not found then remove the feedback.
                if (rDragBox == Rectangle.Empty)
                {
                    _nDragLevel = 0;
                    _nDragPosition = 0;
                    _DragRect = Rectangle.Empty;
                }

                Invalidate();
            }
        }

        void RemoveHover()
        {
            if (_Hover != null)
            {
                _Hover.PreRendered = _Hover.Prerender(_Hover.PreRendered.Size, 
                  CalibrationFile.DisplayStyle.Display);
                _Hover.Owner.Render();
                _Hover = null;
                HideInfo();
                Invalidate();
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            //Hide the error infomration.
            HideInfo();

            //If the hover is associated with a specific object and the 
            //left button is depressed then start a drag operation.
            if (_Hover != null && e.Button == MouseButtons.Left)
            {
                //Clear the drag rectangle.
                _DragRect = Rectangle.Empty;

                //Copy the hover object to the drag object.
                _Drag = _Hover;
                // Hover is cleared while dragging, because OnMouseMove skips hover tracking
                // whenever _Drag is set.
                _Hover = null;

                //Update the location pointer to a new location.
                _DragLocation = e.Location;
                _DragStart = _DragLocation;

                //Re-Rendered the object.
                _Drag.PreRendered = _Drag.Prerender(_Drag.PreRendered.Size, 
                    CalibrationFile.DisplayStyle.Drag);
                _Drag.Owner.Render();
                Invalidate();
            }
            else if (e.Button == MouseButtons.Right)
            {
                //Show the context menu.
                _Menu.Show(this, e.Location);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            //If there is an object being dragging then update the display and execute any callbacks.
            if (_Drag != null)
            {
                //Determine the delta between starting location and ending location.
                if (Math.Abs(_DragStart.Y - _DragLocation.Y) > 3 ||
                    Math.Abs(_DragStart.X - _DragLocation.X) > 3)
                {
                    //Iterate through the drop boxes.
                    foreach (CalibrationGroup c in _CalibrationLevels)
                    {
                        //Insert the drag location into the drop box and break if 
                        //the drop box accepted the drag.
                        if (c.DoDragDrop(e.Location, _Drag))
                        {
                            //Re-Array the boxes and break.
                            ArrayGroups(true);
                            break;
                        }
                    }

                    //Callback for changing progression level.
                    if (ProgressionChanged != null)
                    {
                        // The change is reported after any move of more than 3 pixels, even if no
                        // group accepted the drop.
                        ProgressionChanged(this, new EventArgs());
                    }
                }

                //Update the pre-rendering state for the object.
                _Drag.PreRendered = _Drag.Prerender(_Drag.PreRendered.Size,
                    CalibrationFile.DisplayStyle.Display);
                _Drag.Owner.Render();
                Invalidate();
                _Drag = null;
                _DragRect = Rectangle.Empty;
            }
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            int nDelta;

            if (_VScroll.Visible)
            {
                //Determine the delta based on the scroll range.
                nDelta = (int)((_VScroll.Maximum - _VScroll.Minimum) * 0.20f);
                if (e.Delta > 0)
                    nDelta *= -1;

                //Update the scroll bar object and execute it along.
                _VScroll.Value = Math.Min(_VScroll.Maximum, Math.Max(_VScroll.Value + nDelta, 0)); ;
                OnVScroll(_VScroll, new ScrollEventArgs(ScrollEventType.ThumbTrack, _VScroll.Value));
            }
            else if (_HScroll.Visible)
            {
                //Determine the delta based on the scroll range.
                nDelta = (int)((_HScroll.Maximum - _HScroll.Minimum) * 0.20f);
                if (e.Delta > 0)
                    nDelta *= -1;

                //Update the scroll bar object and execute it along.
                _HScroll.Value = Math.Min(_HScroll.Maximum, Math.Max(_HScroll.Value + nDelta, 0)); ;
                OnHScroll(_HScroll, new ScrollEventArgs(ScrollEventType.ThumbTrack, _HScroll.Value));
            }
        }

        #endregion

        

        public CalibrationFile AddFile(String FileName, MethodContainer Method)
        {
            //Create a new file.
            CalibrationFile n = new CalibrationFile(FileName, Method);
            // Ensures a group for the file's level exists before searching for it, so the loop
            // below always finds a match.
            AddLevel(n.Level);

            //Iterate through the list and find the container.
            foreach (CalibrationGroup c in _CalibrationLevels)
            {
                if (c.GroupLevel == n.Level)
                {
                    c.AddFile(n);
                    c.Render();
                    break;
                }
            }

            //Arrange the items on the display and repaint the device.
            ArrayGroups(true);
            this.Invalidate();

            return n;
        }

        private void ShowInfo(CalibrationFile c)
        {
            if (c == null)
                return;

            // The error popup is shown only for files that have errors, and it is owned by the
            // parent form.
            if(c._Errors.Count != 0)
            {
                _ErrorDisplay.Owner = ParentForm;
                _ErrorDisplay.SetErrorText(c._Errors);
                _ErrorDisplay.Show();
            }
        }

        private void HideInfo()
        {
            _ErrorDisplay.Hide();
        }

        
        private Font _InfoFont;
        private ContextMenuStrip _Menu;
        private ToolStripMenuItem _LevelMenu;

        public List<CalibrationFile> CalibrationFiles
        {
            get
            {
                // Returns a new flat list in ascending level order. Changing the list does not
                // change the groups.
                List<CalibrationFile> list = new List<CalibrationFile>();
                for (int i = 0; i < _CalibrationLevels.Count; i++)
                {
                    list.AddRange(_CalibrationLevels[i].Files);
                }
                return list;
            }
        }

        public delegate void OpenFile(String Filename);
        public event OpenFile OnOpenFile;
    }
}
