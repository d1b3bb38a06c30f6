using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace JalmeLin
{
    /// <summary>
    /// The list of recently used files, one row each inside the given bounds, with hover and a
    /// click event that hands on the item (its tag is the file).
    /// </summary>
    public class RecentExplorer
    {
        public delegate void ItemClicked(RecentExplorerItem Item);
        public event ItemClicked OnItemClicked;

        private const int RowHeight = 22;
        private Control _Owner;
        private Rectangle _Bounds;
        private List<RecentExplorerItem> _Items;
        private Brush _SelectionFill;

        public RecentExplorer(Control Owner, Rectangle Bounds)
        {
            _Owner = Owner;
            _Bounds = Bounds;
            _Items = new List<RecentExplorerItem>();
            _SelectionFill = new SolidBrush(Color.FromArgb(150, Color.White));
        }

        public List<RecentExplorerItem> Items { get { return _Items; } }

        /// <summary>Adds a row for the file while one fits into the bounds.</summary>
        public void Add(Image i, string FileName)
        {
            Rectangle r = new Rectangle(_Bounds.X, _Bounds.Y + _Items.Count * RowHeight, _Bounds.Width, RowHeight - 2);
            if (r.Bottom <= _Bounds.Bottom)
                _Items.Add(new RecentExplorerItem(i, Path.GetFileNameWithoutExtension(FileName), r, FileName));
        }

        public void Draw(Graphics g)
        {
            foreach (RecentExplorerItem item in _Items)
            {
                if (item.MouseOver)
                    ItemDragger.DrawRoundedRectangle(g, item.Bounds.X, item.Bounds.Y, item.Bounds.Width, item.Bounds.Height, 10, _SelectionFill, null);
                if (item.Picture != null)
                    g.DrawImage(item.Picture, new Rectangle(item.Bounds.X + 2, item.Bounds.Y + 1, item.Bounds.Height - 2, item.Bounds.Height - 2));
                g.DrawString(item.Text, _Owner.Font, Brushes.White, item.Bounds.X + item.Bounds.Height + 4, item.Bounds.Y + 3);
            }
        }

        public void OnMouseMove(MouseEventArgs e)
        {
            foreach (RecentExplorerItem item in _Items)
            {
                bool over = item.Bounds.Contains(e.Location);
                if (over != item.MouseOver)
                {
                    item.MouseOver = over;
                    _Owner.Invalidate(item.Bounds);
                }
            }
        }

        public void OnMouseUp(MouseEventArgs e)
        {
            foreach (RecentExplorerItem item in _Items)
            {
                item.Selected = item.Bounds.Contains(e.Location);
                if (item.Selected && OnItemClicked != null)
                    OnItemClicked(item);
            }
        }

        /// <summary>The distance between two points.</summary>
        public static float Hypotinuse(PointF l1, PointF l2)
        {
            return (float)Math.Sqrt((l1.X - l2.X) * (l1.X - l2.X) + (l1.Y - l2.Y) * (l1.Y - l2.Y));
        }
    }
}
