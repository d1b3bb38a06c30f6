/*
 * Lays out, scrolls, hit-tests and draws a tree of VisualElementMenuNode items inside a vertical
 * band of a parent control. SetDrawParameter fixes the band, the left edge and the per-level
 * indent, and attaches a vertical scroll bar. After that, every structural change goes through
 * AlignItems, which stacks the visible rows top-down, hides collapsed subtrees and shifts
 * everything by the scroll offset. The parent must forward its mouse and paint events: OnMouseMove
 * tracks the hovered node in _SelectedNode, OnMouseUp turns that node into an expand toggle, an
 * item click or a context menu, and Draw paints the top-level nodes clipped to the band.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace JalmeLin
{
    class VisualElementMenu
    {
        Control _Parent;
        ContextMenuStrip _ContextMenu;
        VScrollBar _VScroll;

        /// <summary>
        /// _fTop and _fBottom bound the vertical band used for layout, hit tests and clipping; fX
        /// is the left edge of top-level rows.
        /// </summary>
        float _fTop;
        float _fBottom;
        float fX;
        /// <summary>
        /// Horizontal indent added per tree depth, so a level-3 node starts at fX + 2 × this value.
        /// </summary>
        float _fLayerRadiusOffset;
        float _fItemGap;
        /// <summary>
        /// Negated scroll bar value, so it is zero or negative and moves rows upward as the user
        /// scrolls down.
        /// </summary>
        int _nScrollOffset;

        List<VisualElementMenuNode> _Nodes;
        /// <summary>
        /// Node under the mouse, shared between the move and up handlers; null when the pointer is
        /// over no row.
        /// </summary>
        VisualElementMenuNode _SelectedNode;

        public VisualElementMenu(Control Parent)
        {
            this.fX = 0F;
            _Parent = Parent;
            this._fLayerRadiusOffset = 0F;
            this._nScrollOffset = 0;
            this._fItemGap = 1F;
            this._SelectedNode = null;
            this._Nodes = new List<VisualElementMenuNode>();
            _ContextMenu = new ContextMenuStrip();
            _VScroll = new VScrollBar();
            _VScroll.Scroll +=new ScrollEventHandler(OnScroll);
        }

        public void SortNodes(Comparison<VisualElementMenuNode> comparer)
        {
            SortNodeList(_Nodes, comparer);
        }
        /// <summary>
        /// Sorts this level and then every descendant list with the same comparison. Row positions
        /// are not recalculated here, so call ReAlign afterwards to draw in the new order.
        /// </summary>
        public void SortNodeList(List<VisualElementMenuNode> baseList, Comparison<VisualElementMenuNode> comparer)
        {
            baseList.Sort(comparer);
            foreach (VisualElementMenuNode node in baseList)
            {
                SortNodeList(node.SubNodes, comparer);
            }
        }

        public List<VisualElementMenuNode> Nodes { get { return _Nodes; } }

        void OnScroll(object sender, ScrollEventArgs e)
        {
            // Scrolling down to value 150 gives an offset of -150, which OffsetItems adds to every
            // visible row's Y during the realignment.
            this._nScrollOffset = -e.NewValue;
            AlignItems();
            _Parent.Invalidate();
        }
        public void SetDrawParameter(float fTop, float fBotton, float fX, float LayerOffset)
        {
            this._fTop = fTop;
            this._fBottom = fBotton;
            this.fX = fX;
            this._fLayerRadiusOffset = LayerOffset;
            // The bar sits 15 pixels in from the parent's right edge at the band top. Its height
            // is the band height minus the parent's own Y position, and the anchors let it stretch
            // as the parent resizes.
            _VScroll.Location = new Point(_Parent.Width - _VScroll.Size.Width - 15, (int)fTop);
            _VScroll.Size = new Size(_VScroll.Width, (int)(fBotton - fTop) - _Parent.Location.Y);
            _VScroll.Anchor = AnchorStyles.Bottom | AnchorStyles.Right | AnchorStyles.Top;
            _VScroll.LargeChange = 100;
            _Parent.Controls.Add( _VScroll );

            AlignItems();
        }
        public void ReAlign()
        {
            AlignItems();
        }
        public void OnMouseDown(object sender, MouseEventArgs e)
        {

        }
        public void OnMouseUp(object sender, MouseEventArgs e)
        {
            // When no hover was tracked, such as a release without prior movement, the release
            // point is hit-tested directly.
            if (this._SelectedNode == null)
            {
                _SelectedNode = MouseOver(this._Nodes, new PointF(e.Location.X, e.Location.Y));
            }
            if (_SelectedNode != null)
            {
                if (e.Button == MouseButtons.Left)
                {
                    // OnPreNodeClicked fires for every left click on a node, before the branch or
                    // leaf handling.
                    if (this.OnPreNodeClicked != null)
                    {
                        this.OnPreNodeClicked(_SelectedNode);
                    }
                    if (_SelectedNode.SubNodes.Count > 0)
                    {
                        if (this.OnTreeNodeClicked != null)
                        {
                            this.OnTreeNodeClicked(_SelectedNode);
                        }
                        // Branches toggle instead of raising OnItemNodeClicked. The selection is
                        // dropped so the next mouse move re-evaluates hover against the new
                        // layout.
                        _SelectedNode.IsExpanded = !_SelectedNode.IsExpanded;
                        AlignItems();
                        _SelectedNode.IsSelected = false;
                        _SelectedNode = null;
                        _Parent.Invalidate();
                        return;
                    }
                    else
                    {
                        if (this.OnItemNodeClicked != null)
                        {
                            this.OnItemNodeClicked(_SelectedNode);
                        }
                    }
                }
                else 
                {
                    if (e.Button == MouseButtons.Right)
                    {
                        if (OnFormatContextMenu != null)
                        {
                            // The handler rebuilds the menu on each right click, and the menu is
                            // shown only if the handler added at least one item.
                            _ContextMenu.Items.Clear();
                            this.OnFormatContextMenu(_SelectedNode, _ContextMenu);
                            if (_ContextMenu.Items.Count > 0)
                            {
                                _ContextMenu.Show(_Parent, e.Location);
                            }
                        }
                    }
                }
            }
        }

        public void OnMouseMove(object sender, MouseEventArgs e)
        {
            VisualElementMenuNode OldNode = _SelectedNode;
            _SelectedNode = MouseOver(this._Nodes, new PointF(e.Location.X, e.Location.Y));
            // Work and repainting happen only when the hovered node changes; OnMouseOverNode can
            // receive null when the pointer leaves all rows.
            if (OldNode != _SelectedNode)
            {
                if (OldNode != null)
                {
                    OldNode.IsSelected=false;
                }
                if (_SelectedNode != null)
                {
                    _SelectedNode.IsSelected = true;
                }
                if (this.OnMouseOverNode != null)
                {
                    this.OnMouseOverNode(_SelectedNode);
                }
                _Parent.Invalidate();
            }
        }
        /// <summary>
        /// Depth-first search that tests each visible node before its descendants and returns the
        /// first one whose bounds contain the point. Points above _fTop are ignored, so rows
        /// scrolled out of the band can't be hit. Hidden nodes fail the Visible check, but their
        /// children are still searched.
        /// </summary>
        VisualElementMenuNode MouseOver(List<VisualElementMenuNode> Nodes, PointF Mouse)
        {
            VisualElementMenuNode MouseOn = null;
            for (int ix = 0; ix < Nodes.Count; ix++)
            {
                if (Nodes[ix].Visible)
                {
                    if (Nodes[ix].Bounds.X <= Mouse.X)
                    {
                        if (Mouse.X <= Nodes[ix].Bounds.Right)
                        {
                            if (Nodes[ix].Bounds.Y <= Mouse.Y)
                            {
                                if (Mouse.Y <= Nodes[ix].Bounds.Bottom && Mouse.Y>=_fTop)
                                {
                                    return Nodes[ix];
                                }
                            }
                        }
                    }
                }
                MouseOn = MouseOver(Nodes[ix].SubNodes, Mouse);
                if (MouseOn != null)
                {
                    return MouseOn;
                }
            }
            return null;
        }
        public void AlignItems()
        {
            // The first pass lays out rows unscrolled from _fTop; Offset is the summed height of
            // all visible rows, including gaps.
            float Offset = AlignNodes(_Nodes, _fTop, 0, 1);
            // If the view is scrolled but this test passes, for example after collapsing a branch,
            // the scroll is reset and the layout redone. For example, with top 50, bottom 400,
            // scroll -100 and height 200, the sum is 350, which is at most 400, so the scroll
            // resets.
            if (this._fTop - _nScrollOffset + Offset <= this._fBottom && this._nScrollOffset<0)
            {
                this._nScrollOffset = 0;
                _VScroll.Value = _VScroll.Minimum;
                Offset = AlignNodes(_Nodes, _fTop, 0, 1);
            }
            float fSize;
            float fOffset = 0;
            if (_Nodes.Count > 0)
            {
                // Three heights of the last top-level row are added to the scrollable extent as
                // padding.
                Offset += _Nodes[_Nodes.Count - 1].Bounds.Height * 3;

                fSize = _Nodes[_Nodes.Count - 1].Location.Y + _Nodes[_Nodes.Count - 1].Size.Height - _Nodes[0].Location.Y;
                fOffset = (_fBottom - _fTop) / 2 - fSize / 2;
                if (_Nodes[0].Location.Y + fOffset < 0)
                    fOffset = -(_Nodes[0].Location.Y - _Nodes[0].Size.Height);
                // Applies the scroll shift to the fresh layout; AlignNodes always places rows
                // unscrolled, so this shift must follow each alignment.
                OffsetItems(_Nodes, _nScrollOffset);
            }
            // The bar is hidden only when the padded extent is below _fBottom and nothing is
            // scrolled.
            if (Offset < this._fBottom && _nScrollOffset>=0)
            {
                _VScroll.Hide();
                return;
            }
            _VScroll.Minimum = 0;
            // A scroll bar's user-reachable maximum is Maximum - LargeChange + 1, so adding
            // LargeChange makes the scrollable distance about Offset - _fBottom. For example,
            // Offset 900 and bottom 600 give Maximum 400 and reachable values 0 to 301.
            _VScroll.Maximum = (int)(Offset - _fBottom) + _VScroll.LargeChange;
            _VScroll.Show();
        }
        public void Clear()
        {
            this._Nodes.Clear();
            AlignItems();
        }
        /// <summary>
        /// Shifts every visible row and its visible descendants vertically and refreshes their
        /// width; collapsed subtrees are skipped because their nodes are hidden.
        /// </summary>
        void OffsetItems(List<VisualElementMenuNode> Nodes, float fYOffset)
        {
            for (int ix = 0; ix < Nodes.Count; ix++)
            {
                if (Nodes[ix].Visible)
                {
                    Nodes[ix].Location = new PointF(Nodes[ix].Location.X, Nodes[ix].Location.Y + fYOffset);
                    Nodes[ix].Size = new SizeF(this._Parent.Width - Nodes[ix].Location.X - 12, Nodes[ix].Size.Height);
                    this.OffsetItems(Nodes[ix].SubNodes, fYOffset);
                }
            }
        }

        /// <summary>
        /// Gathers necessary Offset for Screen-Display
        /// </summary>
        float AlignNodes(List<VisualElementMenuNode> Nodes, float fStartY, float Offset, int Layer)
        {
            // Each node is placed at CurrentY, with its width ending 12 pixels before the parent's
            // right edge. An expanded node's Delta is its own row plus the recursive height of its
            // children, which start one row below it. For example, with rows 20 high, gap 1 and
            // the first node expanded with one child, the child call starts at Offset 21 and
            // returns 42, so the second node lands at fStartY + 42 and the call returns 63.
            float CurrentY = fStartY + Offset;
            float Delta;
            for (int ix = 0; ix < Nodes.Count; ix++)
            {
                Nodes[ix].Visible = true;
                Nodes[ix].Location = new PointF(fX + this._fLayerRadiusOffset * (Layer - 1), CurrentY);
                Nodes[ix].Size = new SizeF(this._Parent.Width - Nodes[ix].Location.X - 12, Nodes[ix].Size.Height);
                if(Nodes[ix].IsExpanded)
                    Delta = AlignNodes(Nodes[ix].SubNodes, CurrentY, _fItemGap + Nodes[ix].Size.Height, Layer + 1);
                else
                {
                    Delta = _fItemGap + Nodes[ix].Size.Height;
                    // Collapsed branches mark all their descendants invisible, so hit tests and
                    // offsets skip them.
                    this.HideElements(Nodes[ix].SubNodes);
                }
                Offset += Delta;
                CurrentY += Delta;
            }
            return Offset;
        }
        void HideElements(List<VisualElementMenuNode> Nodes)
        {
            for(int ix=0;ix<Nodes.Count;ix++)
            {
                Nodes[ix].Visible = false;
                HideElements(Nodes[ix].SubNodes);
            }
        }
        public void Draw(Graphics g)
        {
            // Clipping to the band cuts off rows shifted above _fTop or below _fBottom.
            g.SetClip(new RectangleF(0, _fTop, _Parent.Width, _fBottom - _fTop));

            foreach (VisualElementMenuNode node in this._Nodes)
            {
                node.Draw(g);
            }

            g.ResetClip();
        }
        /// <summary>
        /// Computes center.X + sqrt(|r² - dy²|) with dy = y - center.Y, where the square root of a
        /// square acts as an absolute value. For example, r 10 and dy 6 give center.X + 8, and dy
        /// 12 gives sqrt 44 instead of NaN.
        /// </summary>
        float GetXFromYForEllipse(float y, PointF center, float r)
        {
            y -= center.Y;
            float x = (float)Math.Sqrt(Math.Sqrt(Math.Pow(r * r - y * y, 2))) + center.X;
            return x;
        }

        /// <summary>
        /// Replacing the list re-runs layout immediately, as AddNode and Clear also do.
        /// </summary>
        public List<VisualElementMenuNode> NodeList { get { return this._Nodes; } set { _Nodes = value; AlignItems(); } }
        public VisualElementMenuNode SelectedNode { get { return this._SelectedNode; } }
        public void AddNode(VisualElementMenuNode Node)
        {
            this._Nodes.Add(Node);
            AlignItems();
        }

        /// <summary>
        /// Shared signature for the hover and click events; OnMouseOverNode may pass null.
        /// </summary>
        public delegate void ItemNodeClicked(VisualElementMenuNode ClickedNode);
        public event ItemNodeClicked OnItemNodeClicked;
        public event ItemNodeClicked OnMouseOverNode;
        public event ItemNodeClicked OnTreeNodeClicked;
        public event ItemNodeClicked OnPreNodeClicked;

        public float Top { get { return this._fTop; } }
        public float Bottom { get { return this._fBottom; } }
        public float Left { get { return this.fX; } }
        /// <summary>
        /// The handler receives the clicked node and an emptied menu to fill.
        /// </summary>
        public delegate void FormatContextMenu(VisualElementMenuNode Name, ContextMenuStrip Menu);
        public event FormatContextMenu OnFormatContextMenu;
    }
}
