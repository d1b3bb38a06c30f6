using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ChrReprocess2
{
    /// <summary>
    /// Tabs stacked one under another: each tab is a header button with picture and text; the
    /// page of the selected tab is shown under its header, the other headers follow below it.
    /// </summary>
    public class VerticalTabControl : UserControl
    {
        public delegate void TabChanged(object sender, Control SelectedTab);

        public event TabChanged OnTabChanged;

        private const int HeaderHeight = 28;
        private List<Button> _Headers = new List<Button>();
        private List<Control> _Pages = new List<Control>();
        private int _nSelected = -1;

        public void AddTab(string Text, Image Picture, Control Page)
        {
            Button Header = new Button();
            Header.Text = Text;
            Header.Image = Picture;
            Header.ImageAlign = ContentAlignment.MiddleLeft;
            Header.TextImageRelation = TextImageRelation.ImageBeforeText;
            Header.FlatStyle = FlatStyle.Flat;
            Header.Tag = _Headers.Count;
            Header.Click += delegate(object sender, EventArgs e) { Select((int)((Button)sender).Tag, true); };
            Page.Visible = false;
            _Headers.Add(Header);
            _Pages.Add(Page);
            Controls.Add(Header);
            Controls.Add(Page);
            if (_nSelected < 0)
                Select(0, false);
            else
                PerformLayout();
        }

        /// <summary>Selects a tab as a click on its header does, and tells the handlers.</summary>
        public void SetSelection(int nIndex)
        {
            Select(nIndex, true);
        }

        public int SelectedIndex
        {
            get { return _nSelected; }
        }

        private void Select(int nIndex, bool bNotify)
        {
            if (nIndex < 0 || nIndex >= _Pages.Count)
                return;
            _nSelected = nIndex;
            for (int i = 0; i < _Pages.Count; i++)
            {
                _Pages[i].Visible = i == nIndex;
                _Headers[i].BackColor = i == nIndex ? SystemColors.ActiveCaption : SystemColors.Control;
            }
            PerformLayout();
            if (bNotify && OnTabChanged != null)
                OnTabChanged(this, _Pages[nIndex]);
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            if (_Headers == null)
                return;
            int y = 0;
            int PageHeight = Math.Max(0, ClientSize.Height - _Headers.Count * HeaderHeight);
            for (int i = 0; i < _Headers.Count; i++)
            {
                _Headers[i].Bounds = new Rectangle(0, y, ClientSize.Width, HeaderHeight);
                y += HeaderHeight;
                if (i == _nSelected)
                {
                    _Pages[i].Bounds = new Rectangle(0, y, ClientSize.Width, PageHeight);
                    y += PageHeight;
                }
            }
        }
    }
}
