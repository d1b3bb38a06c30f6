using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using System.Drawing.Drawing2D;

namespace ChrCalib
{
    public class SelectionCtrl : System.Windows.Forms.UserControl
    {
        public class SelectionItems
        {
            public string Name;
            public object Tag;
        }
        SelectionItems[] ItemList;

        #region Component Designer generated code
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ListView AvaibleColumnsView;
        private System.Windows.Forms.ListView UsedColumnView;
        private System.Windows.Forms.Button DeleteButton;
        private System.Windows.Forms.Button MoveDownButton;
        private System.Windows.Forms.Button MoveUpButton;
        private System.Windows.Forms.Button CopyButton;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        #region Visual Studio Generated Code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.AvaibleColumnsView = new System.Windows.Forms.ListView();
            this.UsedColumnView = new System.Windows.Forms.ListView();
            this.DeleteButton = new System.Windows.Forms.Button();
            this.MoveDownButton = new System.Windows.Forms.Button();
            this.MoveUpButton = new System.Windows.Forms.Button();
            this.CopyButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // AvaibleColumnsView
            // 
            this.AvaibleColumnsView.FullRowSelect = true;
            this.AvaibleColumnsView.Location = new System.Drawing.Point(27, 16);
            this.AvaibleColumnsView.Name = "AvaibleColumnsView";
            this.AvaibleColumnsView.Size = new System.Drawing.Size(167, 197);
            this.AvaibleColumnsView.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.AvaibleColumnsView.TabIndex = 22;
            this.AvaibleColumnsView.TileSize = new System.Drawing.Size(168, 20);
            this.AvaibleColumnsView.UseCompatibleStateImageBehavior = false;
            this.AvaibleColumnsView.View = System.Windows.Forms.View.Tile;
            this.AvaibleColumnsView.DoubleClick += new System.EventHandler(this.OnAvaibleListDClicken);
            // 
            // UsedColumnView
            // 
            this.UsedColumnView.FullRowSelect = true;
            this.UsedColumnView.Location = new System.Drawing.Point(285, 16);
            this.UsedColumnView.MultiSelect = false;
            this.UsedColumnView.Name = "UsedColumnView";
            this.UsedColumnView.Size = new System.Drawing.Size(165, 197);
            this.UsedColumnView.TabIndex = 21;
            this.UsedColumnView.TileSize = new System.Drawing.Size(168, 20);
            this.UsedColumnView.UseCompatibleStateImageBehavior = false;
            this.UsedColumnView.View = System.Windows.Forms.View.Tile;
            // 
            // DeleteButton
            // 
            this.DeleteButton.Image = global::ChrCalib.Properties.Resources.Delete;
            this.DeleteButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.DeleteButton.Location = new System.Drawing.Point(456, 127);
            this.DeleteButton.Name = "DeleteButton";
            this.DeleteButton.Size = new System.Drawing.Size(31, 31);
            this.DeleteButton.TabIndex = 16;
            this.DeleteButton.UseVisualStyleBackColor = true;
            this.DeleteButton.Click += new System.EventHandler(this.OnClickedDeleteButton);
            // 
            // MoveDownButton
            // 
            this.MoveDownButton.Image = global::ChrCalib.Properties.Resources.ArrowDown;
            this.MoveDownButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.MoveDownButton.Location = new System.Drawing.Point(456, 91);
            this.MoveDownButton.Name = "MoveDownButton";
            this.MoveDownButton.Size = new System.Drawing.Size(31, 31);
            this.MoveDownButton.TabIndex = 15;
            this.MoveDownButton.UseVisualStyleBackColor = true;
            this.MoveDownButton.Click += new System.EventHandler(this.OnClickedButtonDown);
            // 
            // MoveUpButton
            // 
            this.MoveUpButton.Image = global::ChrCalib.Properties.Resources.ArrowUp;
            this.MoveUpButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.MoveUpButton.Location = new System.Drawing.Point(456, 54);
            this.MoveUpButton.Name = "MoveUpButton";
            this.MoveUpButton.Size = new System.Drawing.Size(31, 31);
            this.MoveUpButton.TabIndex = 14;
            this.MoveUpButton.UseVisualStyleBackColor = true;
            this.MoveUpButton.Click += new System.EventHandler(this.OnClickMoveUpButton);
            // 
            // CopyButton
            // 
            this.CopyButton.Image = global::ChrCalib.Properties.Resources.ArrowRight;
            this.CopyButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.CopyButton.Location = new System.Drawing.Point(220, 98);
            this.CopyButton.Name = "CopyButton";
            this.CopyButton.Size = new System.Drawing.Size(31, 31);
            this.CopyButton.TabIndex = 13;
            this.CopyButton.UseVisualStyleBackColor = true;
            this.CopyButton.Click += new System.EventHandler(this.OnButtonCopyClicked);
            // 
            // SelectionCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.AvaibleColumnsView);
            this.Controls.Add(this.UsedColumnView);
            this.Controls.Add(this.DeleteButton);
            this.Controls.Add(this.MoveDownButton);
            this.Controls.Add(this.MoveUpButton);
            this.Controls.Add(this.CopyButton);
            this.DoubleBuffered = true;
            this.Name = "SelectionCtrl";
            this.Size = new System.Drawing.Size(504, 216);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaint);
            this.ResumeLayout(false);

        }
        #endregion
        #endregion

        #region ctor
        ResourceManager rm = new ResourceManager("ChrCalib.Strings.Strings", typeof(WizardSheetControler).Assembly);

        public SelectionCtrl()
        {
            InitializeComponent();
            this.DoubleBuffered = true;
            TextFont = new Font("Microsoft Sans Serif", 9.5f);
            TextBrush = new SolidBrush(Color.Black);
        }
        #endregion

        #region Properties
        public SelectionItems[] AvaibleItems
        {
            get
            {
                return ItemList;
            }
            set
            {
                ItemList = value;
                FillAvaibleItems();
            }
        }

        #endregion
        #region Fills and Adds
        private void FillAvaibleItems()
        {
            AvaibleColumnsView.Items.Clear();

            if (ItemList != null)
            {
                for (int i = 0; i < ItemList.Length; i++)
                {
                    AvaibleColumnsView.Items.Add(CreateListViewItem(ItemList[i].Name, ItemList[i].Tag));
                }
            }
        }
        private ListViewItem CreateListViewItem(string Name, object Tag)
        {
            ListViewItem lvi = new ListViewItem();
            lvi.Text = Name;
            lvi.Tag = Tag;
            return lvi;
        }

        private void AddItemsToUsedColumnsList()
        {
            bool mess = false;
            for (int i = 0; i < AvaibleColumnsView.SelectedItems.Count; i++)
            {
                if (IsItemAllreadyUsed(AvaibleColumnsView.SelectedItems[i].Text) == false)
                {
                    UsedColumnView.Items.Add(AvaibleColumnsView.SelectedItems[i].Clone() as ListViewItem);
                }
                else
                {
                    mess = true;
                }
            }
            if (mess)
            {
                MessageBox.Show("Ein oder mehrere Elemente wurde nicht kopiert, da sie bereits Exisiteren", "ChrReporcess",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        private bool IsItemAllreadyUsed(string Text)
        {
            for (int i = 0; i < UsedColumnView.Items.Count; i++)
            {
                if (UsedColumnView.Items[i].Text == Text)
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region buttons
        private void OnButtonCopyClicked(object sender, System.EventArgs e)
        {
            AddItemsToUsedColumnsList();
        }

        private void OnClickMoveUpButton(object sender, System.EventArgs e)
        {
            if ((UsedColumnView.SelectedItems.Count >= 1) && (UsedColumnView.SelectedItems[0].Index > 0))
            {
                MoveItem(UsedColumnView.SelectedItems[0].Index, -1);
            }
        }

        private void OnClickedButtonDown(object sender, System.EventArgs e)
        {
            if ((UsedColumnView.SelectedItems.Count >= 1) && (UsedColumnView.SelectedItems[0].Index < (UsedColumnView.Items.Count - 1)))
            {
                MoveItem(UsedColumnView.SelectedItems[0].Index, 1);
            }
        }

        private void OnClickedDeleteButton(object sender, System.EventArgs e)
        {
            if (UsedColumnView.SelectedItems.Count >= 1)
            {
                UsedColumnView.SelectedItems[0].Remove();
                UsedColumnView.Focus();
            }
        }

        private void MoveItem(int nItem, int nPos)
        {
            List<ListViewItem> lvil = new List<ListViewItem>();
            ListViewItem lvi = new ListViewItem();
            lvi.Text = UsedColumnView.SelectedItems[0].Text;
            lvi.Tag = UsedColumnView.SelectedItems[0].Tag;
            int delete = nItem;
            UsedColumnView.SelectedItems[0].Remove();
            foreach (ListViewItem st in UsedColumnView.Items)
            {
                lvil.Add(st.Clone() as ListViewItem);
            }
            this.UsedColumnView.Items.Clear();
            for (int i = 0; i < lvil.Count; i++)
            {
                if (i == delete + nPos)
                {
                    UsedColumnView.Items.Add(lvi.Clone() as ListViewItem);
                    UsedColumnView.Items[UsedColumnView.Items.Count - 1].Selected = true;
                }
                UsedColumnView.Items.Add(lvil[i]);
            }
            if (delete + nPos == lvil.Count)
            {
                UsedColumnView.Items.Add(lvi.Clone() as ListViewItem);
                UsedColumnView.Items[UsedColumnView.Items.Count - 1].Selected = true;
            }

            this.UsedColumnView.Focus();
        }

        private void OnAvaibleListDClicken(object sender, System.EventArgs e)
        {
            AddItemsToUsedColumnsList();
        }
        #endregion

        public List<object> GetUsedItemsTagList()
        {
            List<object> lret = new List<object>();
            foreach (ListViewItem lvi in UsedColumnView.Items)
            {
                lret.Add(lvi.Tag);
            }
            return lret;
        }

        #region Captions
        Font TextFont;
        Brush TextBrush;
        private void OnPaint(object sender,
                    System.Windows.Forms.PaintEventArgs e)
        {
            try
            {
                Graphics g = e.Graphics;
                g.SmoothingMode = SmoothingMode.HighQuality;
                SizeF sf;

                string text = rm.GetString("UsedColumnsCaption");
                sf = g.MeasureString(text, TextFont);
                DrawReverseVertString(e.Graphics, text, TextFont, TextBrush, UsedColumnView.Location.X - sf.Height - 2, UsedColumnView.Location.Y + sf.Width);

                text = rm.GetString("AvaibleColumnsCaption");
                sf = g.MeasureString(text, TextFont);
                DrawReverseVertString(e.Graphics, text, TextFont, TextBrush, AvaibleColumnsView.Location.X - sf.Height - 2, AvaibleColumnsView.Location.Y + sf.Width);
            }
            catch (Exception)
            { }
        }
        private void DrawReverseVertString(Graphics g, string s, Font f, Brush b, float x, float y)
        {
            g.RotateTransform(-90);
            g.DrawString(s, f, b, -y, x);
            g.RotateTransform(90);
        }
        #endregion

    }
}
