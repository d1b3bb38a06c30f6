/*
 * Lets the user select, move, resize and delete the items of a Frame with mouse and keyboard on a
 * designer surface. An item becomes selected on a left release over it, and a later left press on
 * a selected item stores DraggingStart. Following mouse moves then apply each incremental delta to
 * every selected item, using the handle that the last hover test before the press found under the
 * cursor. The selection list, the drag start point and the current DraggingAction are shared by
 * the mouse handlers, the key handlers and DrawAction, which paints dotted borders and eight round
 * handles per selected item. Every change to item bounds redraws the connected control and fires
 * its frame changed event.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

using Visualization;

namespace VisualizationEditor
{
    public class FrameItemSelector : BaseFrameDisignerAction
    {
        /// <summary>
        /// Which part of a selected item's bounds is being dragged; None means the cursor is over
        /// no selected item, Move means anywhere in the bounds outside a handle zone, and each Size
        /// value names the edge or corner that follows the mouse.
        /// </summary>
        enum DraggingAction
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
        }

        /// <summary>
        /// Tolerance in pixels around item bounds and handle points, so a click up to 5 pixels
        /// outside an item or its handle still hits it.
        /// </summary>
        private const float HitBox = 5.0f;

        /// <summary>
        /// Shared by drawing, the mouse and key handlers and the right click menu; an item appears
        /// at most once because OnMouseUp checks Contains before adding.
        /// </summary>
        protected List<BaseFrameItem> _SelectedItems;
        protected Pen _SelectionGrapPen;
        protected Brush _SelectionGrapFill;
        protected Pen _BorderStylePen;

        /// <summary>
        /// DragAction is what a drag will do; CurrentCursor caches the action whose cursor is shown
        /// so SetCursor only assigns the cursor when the action changes.
        /// </summary>
        private DraggingAction DragAction = DraggingAction.None;
        private DraggingAction CurrentCursor = DraggingAction.None;

        /// <summary>
        /// Set while the Shift key is held, so that a release over an item adds it to the selection
        /// instead of replacing the selection.
        /// </summary>
        private bool _bShiftDown = false;

        public FrameItemSelector(Frame f, CostumItemEditorDisigner Owner)
            : base(f, Owner)
        {
            DraggingStart = Point.Empty;
            _SelectedItems = new List<BaseFrameItem>();

            _BorderStylePen = new Pen(Color.Gray);
            _BorderStylePen.DashStyle = DashStyle.Dot;
            _SelectionGrapPen = new Pen(Color.Black);
            _SelectionGrapFill = new SolidBrush(Color.White);
        }

        public override void DrawAction(System.Drawing.Graphics g)
        {
            // The base drawing runs first so the selection borders and handles are painted on top
            // of it.
            base.DrawAction(g);

            foreach (BaseFrameItem item in _SelectedItems)
            {
                DrawSelection(g, item.Bounds);
            }
        }

        public override bool OnMouseUp(object sender, MouseEventArgs e)
        {
            // A left release ends any drag and then redoes the selection, including right after a
            // move or resize.
            base.OnMouseUp(sender, e);

            if (e.Button == MouseButtons.Left)
            {
                BaseFrameItem result = GetMouseOverItem(e.Location);

                DraggingStart = Point.Empty;

                // Without Shift the clicked item replaces the whole selection; with Shift it is
                // added, and clicking it again does not remove it.
                if (_bShiftDown == false)
                {
                    _SelectedItems.Clear();
                }

                if (result != null)
                {
                    if (_SelectedItems.Contains(result) == false)
                    {
                        _SelectedItems.Add(result);
                    }

                    _ConnectedControl.Invalidate();

                    return true;
                }

                // A release over empty space clears the selection and also resets the Shift flag.
                _bShiftDown = false;
                _SelectedItems.Clear();
                _ConnectedControl.Invalidate();
            }

            return false;
        }

        public override bool OnMouseDown(object sender, MouseEventArgs e)
        {
            base.OnMouseDown(sender, e);

            // A left press over an item that is not selected does not start a drag; it only
            // becomes selected on the following release.
            BaseFrameItem result = GetMouseOverItem(e.Location);
            if (e.Button == MouseButtons.Left)
            {
                if (_SelectedItems.Contains(result))
                {
                    DraggingStart = e.Location;
                    return true;
                }
            }
            else if (e.Button == MouseButtons.Right)
            {
                // The menu is built from the whole current selection, not only from the item under
                // the cursor, and any exception while building or showing it is discarded.
                try
                {
                    if (result != null)
                    {
                        PropertieToolStripControler menu = new PropertieToolStripControler(_ConnectedControl, _SelectedItems);
                        menu.Menu.Show(_ConnectedControl.PointToScreen(e.Location));
                    }
                }
                catch (Exception)
                {
                }
            }

            return false;
        }

        /// <summary>
        /// Point.Empty means no drag is in progress; during a drag it holds the mouse position of
        /// the previous move, not of the press.
        /// </summary>
        private Point DraggingStart = Point.Empty;

        public override bool OnMouseMove(object sender, MouseEventArgs e)
        {
            base.OnMouseMove(sender, e);

            // Outside a drag the action is reset and then recomputed from the hover tests below;
            // during a drag those tests change nothing, so the action stays fixed.
            if (DraggingStart.IsEmpty)
            {
                DragAction = DraggingAction.None;
            }

            // Each selected item is tested in turn, so when the cursor is near several of them the
            // last one in the list decides the action.
            foreach (BaseFrameItem _selItem in _SelectedItems)
            {
                GetMouseOverDraggingOption(e.Location, _selItem.Bounds);
            }

            SetCursor();
            if (DraggingStart.IsEmpty == false)
            {
                //Subtract the old dragging point from the new dragging location. Gives the moving direction an the delta of the movement.
                float dx = e.X - DraggingStart.X;
                float dy = e.Y - DraggingStart.Y;
                // Storing the new position makes each delta relative to the previous move, so the
                // changes add up to the total mouse travel.
                DraggingStart = e.Location;

                //define some locall temp variablen.
                //We define first the element sizing according to the moving direction. It is importan not to size the element before
                //they get moved and change the size. Thats why we need tmp variablen to do the size change after the move.
                float sizex = 0; float sizey = 0; float dx2 = 0; float dy2 = 0; float dsx = 0; float dsy = 0; float dsx2; float dsy2;

                //Calculate the size change or move direction.
                switch (DragAction)
                {
                    // sizex/sizey change the size, dsx/dsy move the location; for left and top
                    // edges the location moves with the mouse while the size changes by the
                    // negated delta, keeping the opposite edge fixed, e.g. SizeLeft with dx = -4
                    // gives sizex = 4 and dsx = -4, so the item grows 4 pixels to the left.
                    case DraggingAction.Move:
                        dsx = dx;
                        dsy = dy;
                        break;
                    case DraggingAction.SizeLeft:
                        sizex = -dx;
                        dsx = dx;
                        break;
                    case DraggingAction.SizeTop:
                        sizey = -dy;
                        dsy = dy;
                        break;
                    case DraggingAction.SizeRight:
                        sizex = dx;
                        break;
                    case DraggingAction.SizeBottom:
                        sizey = dy;
                        break;
                    case DraggingAction.SizeTopLeft:
                        sizex = -dx;
                        sizey = -dy;
                        dsy = dy;
                        dsx = dx;
                        break;
                    case DraggingAction.SizeTopRight:
                        sizex = dx;
                        sizey = -dy;
                        dsy = dy;
                        break;
                    case DraggingAction.SizeBottomRight:
                        sizey = dy;
                        sizex = dx;
                        break;
                    case DraggingAction.SizeBottomLeft:
                        sizey = dy;
                        sizex = -dx;
                        dsx = dx;
                        break;
                }

                //Do the changes to the items.
                foreach (BaseFrameItem item in _SelectedItems)
                {
                    //First change the desired element dimensions. We use the dx2,dy2 as temporary vartiables to capture that
                    //a element dimension is cliped. If the dimensions is clipped then we have to change the move var to
                    //ether 0 or to the clipped value. In order to do so we use the temp variablen dsx2,dsy2.
                    if (sizex != 0 || sizey != 0)
                    {
                        //Here we capture the width clip.
                        if ((item.Bounds.Size.Width + sizex) >= 2)
                        {
                            // A resize is skipped on an axis when it would leave that dimension
                            // below 2, e.g. width 3 with sizex = -2 gives 1, so dx2 = 0.
                            dx2 = sizex;
                        }
                        else
                        {
                            dx2 = 0;
                        }
                        //Here we capture the height clip.
                        if ((item.Bounds.Size.Height + sizey) >= 2)
                        {
                            dy2 = sizey;
                        }
                        else
                        {
                            dy2 = 0;
                        }

                        //Update the items bounds with the changeits sizes.
                        item.Bounds = new RectangleF(item.Bounds.Location, new SizeF(item.Bounds.Size.Width + dx2, item.Bounds.Size.Height + dy2));
                    }

                    //Check if the items has to be moved. The items only move if the size of the items does not get clipped.
                    //If that occus then the move variablen are cleared to 0. dsx,dsy tell us that we are changing the size of the element.
                    if (DragAction != DraggingAction.Move)
                    {
                        if ((sizex != 0) && dx2 != 0)
                        {
                            // The location only moves on an axis whose size actually changed, so a
                            // blocked resize does not drag the item across the screen; with width
                            // 3 and SizeLeft dx = 2 both width and X stay unchanged.
                            dsx2 = dsx;
                        }
                        else
                        {
                            dsx2 = 0;
                        }

                        if ((sizey != 0) && dy2 != 0)
                        {
                            dsy2 = dsy;
                        }
                        else
                        {
                            dsy2 = 0;
                        }
                    }
                    else
                    {
                        // A plain move shifts every selected item by the same delta with no size
                        // check.
                        dsx2 = dsx;
                        dsy2 = dsy;
                    }

                    //The last step is to update the items move changes.
                    item.Bounds = new RectangleF(new PointF(item.Bounds.Location.X + dsx2, item.Bounds.Location.Y + dsy2), item.Bounds.Size);
                }

                //Draw the visual surface again, after all the other operation have te be done.
                _ConnectedControl.Invalidate();
                // Fired once per mouse move after all selected items are updated.
                _ConnectedControl.FireFrameChangedEvent();
            }
            return false;
        }

        //Return the item the mouse currently is over.
        private BaseFrameItem GetMouseOverItem(Point Mouse)
        {
            // Hit test in the order of the frame's item list, returning the first item whose
            // bounds grown by HitBox on each side contain the point, so overlapping items resolve
            // to the earliest one.
            foreach (BaseFrameItem item in _Frame.Items)
            {
                if (PtInRect(Mouse, item.Bounds.Left - HitBox, item.Bounds.Top - HitBox, item.Bounds.Right + HitBox, item.Bounds.Bottom + HitBox))
                {
                    return item;
                }
            }
            return null;
        }

        //Draw the size and position anchor points to all selected items.
        private void DrawSelection(Graphics g, RectangleF Bounds)
        {
            //First save the cureent rendering mode
            SmoothingMode OldMode = g.SmoothingMode;

            // The dotted border is drawn first, then eight 6 by 6 circles centred on the four
            // corners and four edge midpoints, each offset by 3 so the point lies at the circle
            // centre.
            DrawBounds(g, Bounds);

            //Prepaire to draw the anchor points.
            if ((_SelectionGrapPen != null) && (_SelectionGrapFill != null))
            {
                // High quality smoothing is used only for the round handles; the previous mode is
                // restored afterwards.
                g.SmoothingMode = SmoothingMode.HighQuality;

                //Draw top left anchor
                g.DrawEllipse(_SelectionGrapPen, Bounds.Left - 3, Bounds.Top - 3, 6, 6);
                g.FillEllipse(_SelectionGrapFill, Bounds.Left - 3, Bounds.Top - 3, 6, 6);
                //Draw top right anchor
                g.DrawEllipse(_SelectionGrapPen, Bounds.Right - 3, Bounds.Top - 3, 6, 6);
                g.FillEllipse(_SelectionGrapFill, Bounds.Right - 3, Bounds.Top - 3, 6, 6);
                //Draw right buttom anchor
                g.DrawEllipse(_SelectionGrapPen, Bounds.Right - 3, Bounds.Bottom - 3, 6, 6);
                g.FillEllipse(_SelectionGrapFill, Bounds.Right - 3, Bounds.Bottom - 3, 6, 6);
                //Draw left buttom anchor
                g.DrawEllipse(_SelectionGrapPen, Bounds.Left - 3, Bounds.Bottom - 3, 6, 6);
                g.FillEllipse(_SelectionGrapFill, Bounds.Left - 3, Bounds.Bottom - 3, 6, 6);

                //Draw top middle anchor
                g.DrawEllipse(_SelectionGrapPen, Bounds.Left + Bounds.Width / 2 - 3, Bounds.Top - 3, 6, 6);
                g.FillEllipse(_SelectionGrapFill, Bounds.Left + Bounds.Width / 2 - 3, Bounds.Top - 3, 6, 6);
                //Draw buttom middel anchor
                g.DrawEllipse(_SelectionGrapPen, Bounds.Left + Bounds.Width / 2 - 3, Bounds.Bottom - 3, 6, 6);
                g.FillEllipse(_SelectionGrapFill, Bounds.Left + Bounds.Width / 2 - 3, Bounds.Bottom - 3, 6, 6);

                //Draw left middle anchor
                g.DrawEllipse(_SelectionGrapPen, Bounds.Left - 3, Bounds.Top + Bounds.Height / 2 - 3, 6, 6);
                g.FillEllipse(_SelectionGrapFill, Bounds.Left - 3, Bounds.Top + Bounds.Height / 2 - 3, 6, 6);
                //Draw right middle anchor
                g.DrawEllipse(_SelectionGrapPen, Bounds.Right - 3, Bounds.Top + Bounds.Height / 2 - 3, 6, 6);
                g.FillEllipse(_SelectionGrapFill, Bounds.Right - 3, Bounds.Top + Bounds.Height / 2 - 3, 6, 6);

                //Restore the old rendering mode.
                g.SmoothingMode = OldMode;
            }
        }

        private void DrawBounds(Graphics g, RectangleF Bounds)
        {
            //First save the cureent rendering mode
            SmoothingMode OldMode = g.SmoothingMode;
            // The dotted border is drawn at high speed, without anti aliasing, and the caller's
            // mode is restored after.
            g.SmoothingMode = SmoothingMode.HighSpeed;

            //Draw the border line
            if (_BorderStylePen != null)
            {
                g.DrawRectangle(_BorderStylePen, Bounds.Left, Bounds.Top, Bounds.Width, Bounds.Height);
            }

            g.SmoothingMode = OldMode;
        }

        /// <summary>
        /// Only outside a drag: a point within the bounds grown by HitBox selects Move, then the
        /// handle zones are tested in order and the first match wins; e.g. for bounds at (100,100)
        /// of size 50 by 40 the top left zone covers x and y from 95 to 110, and the top zone x 120
        /// to 130, y 95 to 105. The returned value is not used by OnMouseMove.
        /// </summary>
        private bool GetMouseOverDraggingOption(Point p, RectangleF r)
        {
            if ((DraggingStart == Point.Empty) && PtInRect(p, r.Left - HitBox, r.Top - HitBox, r.Right + HitBox, r.Bottom + HitBox))
            {
                DragAction = DraggingAction.Move;
                if (PtInRect(p, r.Left - HitBox, r.Top - HitBox, r.Left + HitBox * 2, r.Top + HitBox * 2))
                {
                    DragAction = DraggingAction.SizeTopLeft;
                }
                else if (PtInRect(p, r.Left + r.Width / 2 - HitBox, r.Top - HitBox, r.Left + r.Width / 2 + HitBox, r.Top + HitBox))
                {
                    DragAction = DraggingAction.SizeTop;
                }
                else if (PtInRect(p, r.Right - HitBox, r.Top - HitBox, r.Right + HitBox * 2, r.Top + 5))
                {
                    DragAction = DraggingAction.SizeTopRight;
                }
                else if (PtInRect(p, r.Right - HitBox, r.Top + r.Height / 2 - HitBox, r.Right + HitBox, r.Top + r.Height / 2 + HitBox))
                {
                    DragAction = DraggingAction.SizeRight;
                }
                else if (PtInRect(p, r.Right - HitBox, r.Bottom - HitBox, r.Right + HitBox, r.Bottom + HitBox))
                {
                    DragAction = DraggingAction.SizeBottomRight;
                }
                else if (PtInRect(p, r.Left + r.Width / 2 - HitBox, r.Bottom - HitBox, r.Left + r.Width / 2 + HitBox, r.Bottom + HitBox))
                {
                    DragAction = DraggingAction.SizeBottom;
                }
                else if (PtInRect(p, r.Left - HitBox, r.Bottom - HitBox, r.Left + HitBox, r.Bottom + HitBox))
                {
                    DragAction = DraggingAction.SizeBottomLeft;
                }
                else if (PtInRect(p, r.Left - HitBox, r.Top + r.Height / 2 - HitBox, r.Left + HitBox * 2, r.Top + r.Height / 2 + HitBox))
                {
                    DragAction = DraggingAction.SizeLeft;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Inclusive on all four edges, so a point exactly on x, y, x2 or y2 counts as inside.
        /// </summary>
        private bool PtInRect(Point p, float x, float y, float x2, float y2)
        {
            if ((x <= p.X) && (p.X <= x2) && (y <= p.Y) && (p.Y <= y2))
            {
                return true;
            }
            return false;
        }

        public override bool OnKeyDown(KeyEventArgs e)
        {
            // Delete removes every selected item from the frame, empties the selection and
            // redraws; it returns true so the key counts as handled.
            if (e.KeyCode == Keys.Delete)
            {
                for (int i = 0; i < _SelectedItems.Count; i++)
                {
                    _Frame.Items.Remove(_SelectedItems[i]);
                }
                _SelectedItems.Clear();

                _ConnectedControl.Invalidate();
                _ConnectedControl.FireFrameChangedEvent();

                return true;
            }
            else if (e.KeyCode == Keys.ShiftKey)
            {
                _bShiftDown = true;
            }

            return false;
        }

        public override bool OnKeyUp(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.ShiftKey)
            {
                _bShiftDown = false;
            }
            return false;
        }

        /// <summary>
        /// Maps each resize action to the matching two way arrow, Move to the four way arrow and
        /// None to the normal arrow.
        /// </summary>
        private void SetCursor()
        {
            if (CurrentCursor != DragAction)
            {
                CurrentCursor = DragAction;

                if ((DragAction == DraggingAction.SizeLeft) || (DragAction == DraggingAction.SizeRight))
                {
                    _ConnectedControl.Cursor = Cursors.SizeWE;
                }
                else if ((DragAction == DraggingAction.SizeTop) || (DragAction == DraggingAction.SizeBottom))
                {
                    _ConnectedControl.Cursor = Cursors.SizeNS;
                }
                else if ((DragAction == DraggingAction.SizeTopLeft) || (DragAction == DraggingAction.SizeBottomRight))
                {
                    _ConnectedControl.Cursor = Cursors.SizeNWSE;
                }
                else if ((DragAction == DraggingAction.SizeTopRight) || (DragAction == DraggingAction.SizeBottomLeft))
                {
                    _ConnectedControl.Cursor = Cursors.SizeNESW;
                }
                else if (DragAction == DraggingAction.Move)
                {
                    _ConnectedControl.Cursor = Cursors.SizeAll;
                }
                else
                {
                    _ConnectedControl.Cursor = Cursors.Arrow;
                }
            }
        }
    }
}
