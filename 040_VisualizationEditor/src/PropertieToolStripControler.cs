/*
 * Builds a right-click context menu for one or more selected frame items in the visualization
 * editor and writes the user's choices back to those items. The constructor stores the owning
 * control and the item list, takes the first item as the reference, and builds the whole menu at
 * once. An entry appears only when every selected item implements the matching interface; the size
 * and alignment entries appear only for two or more items. Dialogs and the text box start from the
 * first item's values. The border, font, text and size handlers write to the items and then
 * invalidate the owner so it redraws.
 */
using System.Collections.Generic;
using System.Resources;
using System.Reflection;
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using Visualization;
using VisualizationEditor.PropertieControls;

namespace VisualizationEditor
{
    /// <summary>
    /// Steuert die Strips für Eigenschaften
    /// </summary>
    public class PropertieToolStripControler
    {
        /// <summary>
        /// PropertieToolStripControler
        /// </summary>
        /// <param name="c"></param>
        /// <param name="Item"></param>
        public PropertieToolStripControler(Control c, List<BaseFrameItem> Item)
        {
            // Resource keys below are read from this string table, so entry captions follow the
            // current UI culture.
            _rm = new ResourceManager("VisualizationEditor.LocalStrings.Strings", Assembly.GetExecutingAssembly());
            _ContextMenu = new ContextMenuStrip();
            _Items = Item;
            // The first item is the reference whose values seed every dialog and check mark and
            // whose bounds the size and alignment commands copy. An empty list throws here from
            // the indexer, so callers must pass at least one item.
            _Item = _Items[0];
            _Owner = c;
            // The menu is built only once, at construction, so it reflects the selection and
            // values as they are now; a changed selection needs a new controller.
            CreateStrip();
        }

        /// <summary>
        /// Menü.
        /// </summary>
        public ContextMenuStrip Menu
        {
            // Returns the same strip that CreateStrip filled in the constructor.
            get { return _ContextMenu; }
        }

        #region Private
        /// <summary>
        /// Erstellt den Strip
        /// </summary>
        private void CreateStrip()
        {
            //Prüft alle Items auf Eigenschaften.
            if (IsEachItem(typeof(IVisualizationFrameBorderProperties))) AddBorderPropertie();
            // The checks run in a fixed order, so entries appear as border, font, dock value, size
            // and alignment, then the text box.
            if (IsEachItem(typeof(IVisualizationFrameTextProperties))) AddFontPropertie();
            if (IsEachItem(typeof(IVisualizationDockableValue))) AddDockValuePropertie();
            // Copying size or position needs a reference item plus at least one target, so a
            // single selection gets no size or alignment menus.
            if (_Items.Count >= 2) AddSizingAligmentPropertie();
            if (IsEachItem(typeof(IVisualizationEditableTextPropertie))) AddTextPropertie();
        }

        /// <summary>
        /// Prüft ob der Type von allenItems angefordert wird.
        /// </summary>
        /// <param name="t"></param>
        /// <returns></returns>
        private bool IsEachItem(Type t)
        {
            // GetInterface matches by simple name only, so any interface with the same short name
            // in another namespace also counts. One item that lacks the interface hides the entry
            // for the whole selection.
            foreach (object obj in _Items)
            {
                if (obj.GetType().GetInterface(t.Name) == null)
                {
                    return false;
                }
            }
            return true;
        }

        #region Border
        /// <summary>
        /// Fügt den Eintrag hinzu.
        /// </summary>
        private void AddBorderPropertie()
        {
            ToolStripMenuItem it = new ToolStripMenuItem(_rm.GetString("CostumItemContextMenuBorder"));
            it.Click += OnBorderItemClicked;
            _ContextMenu.Items.Add(it);
        }

        /// <summary>
        /// Wird der MenuItem aufgerufen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnBorderItemClicked(object sender, EventArgs e)
        {
            BorderSelectorForm brdfm = new BorderSelectorForm();
            // The dialog shows the first item's border settings even when the other selected items
            // differ.
            brdfm.BackgroundBrush = (_Item as IVisualizationFrameBorderProperties).Background;
            brdfm.BackgroundRotation = (_Item as IVisualizationFrameBorderProperties).BackgroundRotation;
            brdfm.BorderPen = (_Item as IVisualizationFrameBorderProperties).BorderPen;
            brdfm.BorderRotation = (_Item as IVisualizationFrameBorderProperties).BorderRotatation;
            if (brdfm.ShowDialog(_Owner) == DialogResult.OK)
            {
                // On OK the dialog's final values go to every selected item, not just the
                // reference item; on Cancel nothing changes and there is no redraw.
                foreach (object obj in _Items)
                {
                    (obj as IVisualizationFrameBorderProperties).Background = brdfm.BackgroundBrush;
                    (obj as IVisualizationFrameBorderProperties).BackgroundRotation = brdfm.BackgroundRotation;
                    (obj as IVisualizationFrameBorderProperties).BorderPen = brdfm.BorderPen;
                    (obj as IVisualizationFrameBorderProperties).BorderRotatation = brdfm.BorderRotation;
                }
                // The items do not repaint themselves, so the owner is invalidated to show the new
                // border.
                _Owner.Invalidate();
            }
        }
        #endregion
        #region Font
        /// <summary>
        /// Fügt den Eintrag hinzu
        /// </summary>
        private void AddFontPropertie()
        {
            ToolStripMenuItem it = new ToolStripMenuItem(_rm.GetString("CostumItemContextMenuFont"));
            it.Click += OnFontItemClicked;
            _ContextMenu.Items.Add(it);
        }
        #endregion
        #region Sizing Aligment
        /// <summary>
        /// Fügt den Eintrag hinzu.
        /// </summary>
        private void AddSizingAligmentPropertie()
        {
            ToolStripMenuItem it = new ToolStripMenuItem(_rm.GetString("CostumItemContextMenuSize"));

            ToolStripMenuItem it2 = new ToolStripMenuItem(_rm.GetString("CostumItemContextMenuSizeEqualWidth"));
            it2.Click += OnEqualWidth;
            it.DropDownItems.Add(it2);

            it2 = new ToolStripMenuItem(_rm.GetString("CostumItemContextMenuSizeEqualHeight"));
            it2.Click += OnEqualHeight;
            it.DropDownItems.Add(it2);

            it2 = new ToolStripMenuItem(_rm.GetString("CostumItemContextMenuSizeEqualSize"));
            it2.Click += OnEqualSize;
            it.DropDownItems.Add(it2);

            _ContextMenu.Items.Add(it);


            it = new ToolStripMenuItem(_rm.GetString("CostumItemContextMenuAligment"));
            it2 = new ToolStripMenuItem(_rm.GetString("CostumItemContextMenuAligmentEqualX"));
            it2.Click += OnEqualXPos;
            it.DropDownItems.Add(it2);

            it2 = new ToolStripMenuItem(_rm.GetString("CostumItemContextMenuAligmentEqualY"));
            it2.Click += OnEqualYPos;
            it.DropDownItems.Add(it2);

            it2 = new ToolStripMenuItem(_rm.GetString("CostumItemContextMenuAligmentEqualLocation"));
            it2.Click += OnEqualLocation;
            it.DropDownItems.Add(it2);
            _ContextMenu.Items.Add(it);

        }

        /// <summary>
        /// Each command keeps item 0 fixed and loops from index 1. This one copies both X and Y
        /// while each item keeps its own width and height.
        /// </summary>
        private void OnEqualLocation(object sender, EventArgs e)
        {
            for (int i = 1; i < _Items.Count; i++)
                _Items[i].Bounds = new RectangleF(_Items[0].Bounds.X, _Items[0].Bounds.Y, _Items[i].Bounds.Width, _Items[i].Bounds.Height);
            _Owner.Invalidate();
        }

        /// <summary>
        /// Copies only item 0's Y. X, width and height stay as they were.
        /// </summary>
        private void OnEqualYPos(object sender, EventArgs e)
        {
            for (int i = 1; i < _Items.Count; i++)
                _Items[i].Bounds = new RectangleF(_Items[i].Bounds.X, _Items[0].Bounds.Y, _Items[i].Bounds.Width, _Items[i].Bounds.Height);
            _Owner.Invalidate();
        }

        /// <summary>
        /// Copies only item 0's X, so the items line up on their left edge.
        /// </summary>
        private void OnEqualXPos(object sender, EventArgs e)
        {
            for (int i = 1; i < _Items.Count; i++)
                _Items[i].Bounds = new RectangleF(_Items[0].Bounds.X, _Items[i].Bounds.Y, _Items[i].Bounds.Width, _Items[i].Bounds.Height);
            _Owner.Invalidate();
        }

        /// <summary>
        /// Copies item 0's width and height while each item keeps its own position.
        /// </summary>
        private void OnEqualSize(object sender, EventArgs e)
        {
            for (int i = 1; i < _Items.Count; i++)
                _Items[i].Bounds = new RectangleF(_Items[i].Bounds.X, _Items[i].Bounds.Y, _Items[0].Bounds.Width, _Items[0].Bounds.Height);
            _Owner.Invalidate();
        }

        /// <summary>
        /// Copies only the height. Example: item 0 is 100x50 and item i is 30x30, so item i becomes
        /// 30x50.
        /// </summary>
        private void OnEqualHeight(object sender, EventArgs e)
        {
            for (int i = 1; i < _Items.Count; i++)
                _Items[i].Bounds = new RectangleF(_Items[i].Bounds.X, _Items[i].Bounds.Y, _Items[i].Bounds.Width, _Items[0].Bounds.Height);
            _Owner.Invalidate();
        }

        /// <summary>
        /// Copies only the width. Example: item 0 is 100x50 and item i is 30x30, so item i becomes
        /// 100x30.
        /// </summary>
        private void OnEqualWidth(object sender, EventArgs e)
        {
            for (int i = 1; i < _Items.Count; i++)
                _Items[i].Bounds = new RectangleF(_Items[i].Bounds.X, _Items[i].Bounds.Y, _Items[0].Bounds.Width, _Items[i].Bounds.Height);
            _Owner.Invalidate();
        }
        #endregion

        /// <summary>
        /// Wird der MenuItem aufgerufen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnFontItemClicked(object sender, EventArgs e)
        {
            FontSelectionDlg fntSel = new FontSelectionDlg();
            fntSel.TextBrush = (_Item as IVisualizationFrameTextProperties).FontFill;
            fntSel.OutlinePen = (_Item as IVisualizationFrameTextProperties).OutlinePen;
            // The font is cloned before it goes to the dialog, so the dialog works on its own Font
            // object rather than the one held by the first item.
            fntSel.TextFont = (Font)(_Item as IVisualizationFrameTextProperties).TextFont.Clone();
            if (fntSel.ShowDialog(_Owner) == DialogResult.OK)
            {
                // After OK, brush, pen and font from the dialog go to every selected item.
                foreach (object obj in _Items)
                {
                    (obj as IVisualizationFrameTextProperties).FontFill = fntSel.TextBrush;
                    (obj as IVisualizationFrameTextProperties).OutlinePen = fntSel.OutlinePen;
                    (obj as IVisualizationFrameTextProperties).TextFont = fntSel.TextFont;
                }
                _Owner.Invalidate();
            }
        }

        #region Text
        private void AddTextPropertie()
        {
            ToolStripTextBox it = new ToolStripTextBox();
            // The box starts with the first item's text, even if the other items differ.
            it.Text = (_Item as IVisualizationEditableTextPropertie).Text;
            // TextChanged fires on every keystroke, so edits reach the items at once, with no
            // confirm step.
            it.TextChanged += ItemTextChanged;
            _ContextMenu.Items.Add(it);
        }

        /// <summary>
        /// Wird bei der Änderung des Textes aufgerufen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ItemTextChanged(object sender, EventArgs e)
        {
            foreach (object obj in _Items)
            {
                (obj as IVisualizationEditableTextPropertie).Text = (sender as ToolStripTextBox).Text;
            }
            _Owner.Invalidate();
        }
        #endregion
        #region Eigenschaften
        /// <summary>
        /// Fügt den DockValueWert dem Menü hinzu.
        /// </summary>
        private void AddDockValuePropertie()
        {
            ToolStripMenuItem iT = new ToolStripMenuItem(_rm.GetString("CostumItemContextMenuDockValue"));
            ToolStripMenuItem it2;

            it2 = new ToolStripMenuItem(_rm.GetString("CostumItemContextMenuDockValueNone"));
            // Each entry's Tag holds the integer that OnDockValueClicked casts to DockableValue.
            // The fixed entries use 0 to 4, and the groups below use 1000s, 2000s and so on.
            it2.Tag = 0;
            it2.Click += OnDockValueClicked;
            iT.DropDownItems.Add(it2);

            it2 = new ToolStripMenuItem(_rm.GetString("CostumItemContextMenuDockValueSolvA"));
            it2.Click += OnDockValueClicked;
            it2.Tag = 1;
            iT.DropDownItems.Add(it2);

            it2 = new ToolStripMenuItem(_rm.GetString("CostumItemContextMenuDockValueSolvB"));
            it2.Tag = 2;
            it2.Click += OnDockValueClicked;
            iT.DropDownItems.Add(it2);
            
            it2 = new ToolStripMenuItem(_rm.GetString("CostumItemContextMenuDockValueSolvC"));
            it2.Tag = 3;
            it2.Click += OnDockValueClicked;
            iT.DropDownItems.Add(it2);
            
            it2 = new ToolStripMenuItem(_rm.GetString("CostumItemContextMenuDockValueSolvD"));
            it2.Tag = 4;
            it2.Click += OnDockValueClicked;
            iT.DropDownItems.Add(it2);

            for (int i = 0; i < 5; i++)
            {
                // The caption is built from resource strings plus a one-based number, while the
                // tag stays zero-based. For i = 2 the caption has number 3 and the tag is 1002.
                it2 = new ToolStripMenuItem(_rm.GetString("CostumItemContextMenuDockValuePump") + " " + (i + 1) + " " + _rm.GetString("CostumItemContextMenuDockValuePumpFlow"));
                it2.Tag = (1000 + i);
                it2.Click += OnDockValueClicked;
                iT.DropDownItems.Add(it2);
            }

            for (int i = 0; i < 5; i++)
            {
                it2 = new ToolStripMenuItem(_rm.GetString("CostumItemContextMenuDockValuePump") + " " + (i + 1) + " " + _rm.GetString("CostumItemContextMenuDockValuePumpPressure"));
                it2.Tag = (2000 + i);
                it2.Click += OnDockValueClicked;
                iT.DropDownItems.Add(it2);
            }

            for (int i = 0; i < 5; i++)
            {
                it2 = new ToolStripMenuItem(_rm.GetString("CostumItemContextMenuDockValuePump") + " " + (i + 1) + " " + _rm.GetString("CostumItemContextMenuDockValuePumpRuntime"));
                it2.Tag = (3000 + i);
                it2.Click += OnDockValueClicked;
                iT.DropDownItems.Add(it2);
            }

            // Four channel entries, with tags 4000 to 4003.
            for (int i = 0; i < 4; i++)
            {
                it2 = new ToolStripMenuItem(_rm.GetString("CostumItemContextMenuDockValueChannel") + " " + (i + 1) + " " + _rm.GetString("CostumItemContextMenuDockValueChannelInput"));
                it2.Tag = (4000 + i);
                it2.Click += OnDockValueClicked;
                iT.DropDownItems.Add(it2);
            }

            // Each of the two loops below runs once, so each adds one entry: tag 5000, then tag
            // 6000.
            for (int i = 0; i < 1; i++)
            {
                it2 = new ToolStripMenuItem(_rm.GetString("CostumItemContextMenuDockValueAutosampler") + " " + (i + 1) + " " + _rm.GetString("CostumItemContextMenuDockValueAutosamplerVial"));
                it2.Tag = (5000 + i);
                it2.Click += OnDockValueClicked;
                iT.DropDownItems.Add(it2);
            }

            for (int i = 0; i < 1; i++)
            {
                it2 = new ToolStripMenuItem(_rm.GetString("CostumItemContextMenuDockValueAutosampler") + " " + (i + 1) + " " + _rm.GetString("CostumItemContextMenuDockAutosamplerInjection"));
                it2.Tag = (6000 + i);
                it2.Click += OnDockValueClicked;
                iT.DropDownItems.Add(it2);
            }


            // The custom entry has no Tag and holds a text box for typing any numeric dock value
            // that no fixed entry covers.
            ToolStripMenuItem itc = new ToolStripMenuItem(_rm.GetString("CostumItemContextMenuDockValueCostum"));
            itc.DropDownItems.Add(new ToolStripTextBox());
            (itc.DropDownItems[0] as ToolStripTextBox).TextChanged += CostumIDChanged;
            iT.DropDownItems.Add(itc);

            _ContextMenu.Items.Add(iT);


            bool isitem = false;
            // Marks the entry whose tag equals the first item's current dock value. The text box
            // is not a ToolStripMenuItem, and the custom entry's Tag is not an int, so neither can
            // match.
            for (int i = 0; i < iT.DropDownItems.Count; i++)
            {
                if (iT.DropDownItems[i] as ToolStripMenuItem != null)
                    if (iT.DropDownItems[i].Tag is int && (int)iT.DropDownItems[i].Tag == (int)(_Item as IVisualizationDockableValue).DockValue)
                    {
                        (iT.DropDownItems[i] as ToolStripMenuItem).Checked = true;
                        isitem = true;
                    }
            }
            if (isitem == false)
            {
                // When no fixed entry matches, the custom entry is checked and its box shows the
                // raw number.
                itc.Checked = true;
                // The TextChanged handler is already attached, so this assignment raises
                // CostumIDChanged, which parses the same number back into DockValue.
                itc.DropDownItems[0].Text = ((int)(_Item as IVisualizationDockableValue).DockValue).ToString();
            }
        }

        void CostumIDChanged(object sender, EventArgs e)
        {
            // Text that int.Parse rejects (empty, non-numeric or out of range) is swallowed, and
            // DockValue keeps its last valid value. Only the first item is updated, and the owner
            // is not invalidated.
            try
            {
                (_Item as IVisualizationDockableValue).DockValue = (DockableValue)(int.Parse((sender as ToolStripTextBox).Text));
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Wird aufgerufen wenn ein MenuItem angeklickt wird.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnDockValueClicked(object sender, EventArgs e)
        {
            try
            {
                // Only the first item gets the entry's caption as its Text and the tag as its
                // DockValue. A failed cast or missing interface is ignored.
                ToolStripMenuItem Item = (ToolStripMenuItem)sender;
                (_Item as IVisualizationDockableValue).Text = Item.Text;
                (_Item as IVisualizationDockableValue).DockValue = (DockableValue)(int)Item.Tag;
                _Owner.Invalidate();
            }
            catch
            {
            }
        }
        #endregion
        #endregion

        #region member

        /// <summary>
        /// Returned by Menu and filled only during construction.
        /// </summary>
        private ContextMenuStrip _ContextMenu;
        /// <summary>
        /// Parent window for the dialogs, and the control invalidated after each change.
        /// </summary>
        private Control _Owner;
        /// <summary>
        /// Always the same object as _Items[0].
        /// </summary>
        private BaseFrameItem _Item;
        /// <summary>
        /// The caller's list is kept by reference, not copied.
        /// </summary>
        private List<BaseFrameItem> _Items;
        private ResourceManager _rm;
        #endregion
    }
}
