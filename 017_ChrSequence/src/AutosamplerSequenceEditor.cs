/*
 * Keeps a vertical list of ASSequenceInput editors in _Data, mirrored in Controls, stacks them top
 * to bottom with the add button beneath, and shows a scroll bar when they overflow. Whole-list
 * snapshots (control order plus each SequenceData) are pushed on add, remove and load, and a
 * single-control snapshot on every Changed event; DoUndo and DoRedo replay these through
 * RestoreLevel. During scrolling, child controls are hidden and painted from bitmaps until the
 * mouse leaves the scroll bar. The SampleData property converts between a Sequence and the editor
 * controls, and _bChanged tracks unsaved edits until SampleData is read or set.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using SolbeVo.Sequence;
using RALRONEX;


namespace ChrSequence
{
    public partial class AutosamplerSequenceEditor : System.Windows.Forms.UserControl, ISeqence
    {
        public event MainForm.OpenMethod OnOpenMethod;

        /// <summary>
        /// Held so editors created later receive the same configuration; SetConfiguration also
        /// pushes it to the editors that already exist.
        /// </summary>
        private ConfigFileReader _Configuration;
        /// <summary>
        /// Layout order; position i here is reported to editors as i + 1 by OnResolveMyPosition.
        /// </summary>
        private List<Control> _Data;

        /// <summary>
        /// Re-entry guard: LayoutItems changes widths, which raise SizeChanged, which calls
        /// LayoutItems again.
        /// </summary>
        private bool _bIsLayouting;
        /// <summary>
        /// True until the first scroll event after the mouse last left the scroll bar; that first
        /// event switches to bitmap painting.
        /// </summary>
        private bool _bFirstScrollAktion;
        private bool _bPictureDrawMode;
        /// <summary>
        /// Set while OnVertScroll runs so LayoutItems only moves controls and leaves the scroll bar
        /// and widths unchanged.
        /// </summary>
        private bool _bProcessingScroll;
        /// <summary>
        /// Pixels scrolled down; subtracted from every Y position in LayoutItems.
        /// </summary>
        private int _nScrollOffset;
        private string _DataDirectory;

        private bool _bChanged;
        /// <summary>
        /// While true, Changed events raised during undo or redo push no new undo level.
        /// </summary>
        private bool _bIsStateControlling;

        /// <summary>
        /// Undo/Redo
        /// </summary>
        private class UndoLevel
        {
            /// <summary>
            /// True for a whole-list level: restoring it rebuilds _Data and Controls in the stored
            /// order. False for a single-control level that only writes one state back.
            /// </summary>
            public bool UpdateProgression;
            public List<UndoStore> Changed = new List<UndoStore>();
            public UndoLevel(bool bUpdateProgression) { UpdateProgression = bUpdateProgression; }
            public class UndoStore
            {
                public ASSequenceInput AffiliatedControl;
                public AutosamplerSequence State;
                public UndoStore() { }
            }
        }
        /// <summary>
        /// The bottom entry is the baseline and is never popped by DoUndo.
        /// </summary>
        private Stack<UndoLevel> _UndoStack;
        private Stack<UndoLevel> _RedoStack;


        public AutosamplerSequenceEditor()
        {
            InitializeComponent();

            // Without visual styles the transparent background is replaced by the plain control
            // colour.
            if (!ComboBoxRenderer.IsSupported)
                AddSeqensButt.BackColor = SystemColors.Control;

            _DataDirectory = null;
            _bIsLayouting = false;
            _bFirstScrollAktion = true;
            _bPictureDrawMode = false;
            _bProcessingScroll = false;
            _nScrollOffset = 0;
            _Data = new List<Control>();

            VertScrollBar.Visible = false;

            // Einen Eintrag erstellen
            AddNewSequens();
            // The editor starts with one empty entry; _bChanged is reset afterwards because
            // AddNewSequens sets it.
            LayoutItems();

            _bChanged = false;
            _bIsStateControlling = false;
            _UndoStack = new Stack<UndoLevel>();
            _RedoStack = new Stack<UndoLevel>();
            // Clearing makes this one-entry state the baseline that undo cannot go below.
            PushUndoAll(true);
        }


        public void MakeReprocessView()
        {
            // Hiding the add button stops new entries from being added in this view.
            this.AddSeqensButt.Visible = false;
            for(int i=0; i<_Data.Count; i++)
            {
                if (_Data[i] is ASSequenceInput)
                {
                    (_Data[i] as ASSequenceInput).MakeReprocessView();
                }
            }
        }

        public void MakeBackgroundWhite()
        {
            this.BackColor = Color.White;
            for(int i=0; i<_Data.Count; i++)
            {
                _Data[i].BackColor = Color.White;
            }
        }


        #region Undo/Redo
        /// <summary>
        /// Snapshots every editor with its current SequenceData; bClear true also empties the undo
        /// stack so the snapshot becomes the new baseline.
        /// </summary>
        private void PushUndoAll(bool bClear)
        {
            UndoLevel NextState = new UndoLevel(true);
            for (int i = 0; i < _Data.Count; i++)
            {
                if (_Data[i] is ASSequenceInput)
                {
                    UndoLevel.UndoStore Data = new UndoLevel.UndoStore();
                    Data.AffiliatedControl = _Data[i] as ASSequenceInput;
                    Data.State = (_Data[i] as ASSequenceInput).SequenceData;
                    NextState.Changed.Add(Data);
                }
            }
            if (bClear) _UndoStack.Clear();
            _UndoStack.Push(NextState);
        }


        /// <summary>
        /// Called after a change, so the stored state is the control's state after it; any new edit
        /// empties the redo stack.
        /// </summary>
        public void PushUndoSingleLevel(ASSequenceInput Changed)
        {
            UndoLevel NextState = new UndoLevel(false);
            UndoLevel.UndoStore Data = new UndoLevel.UndoStore();
            Data.AffiliatedControl = Changed;
            Data.State = Changed.SequenceData;
            NextState.Changed.Add(Data);
            _UndoStack.Push(NextState);
            _RedoStack.Clear();
        }


        private void RestoreLevel(UndoLevel lvl)
        {
            if(lvl.UpdateProgression)
            {
                // Clearing also removes the scroll bar; LayoutItems re-adds it when the content
                // overflows.
                this.Controls.Clear();

                _Data.Clear();
                for (int i = 0; i < lvl.Changed.Count; i++)
                {
                    _Data.Add(lvl.Changed[i].AffiliatedControl);
                }

                for (int i = 0; i < _Data.Count; i++)
                {
                    this.Controls.Add(_Data[i]);
                }
                this.Controls.Add(AddSeqensButt);
            }

            for (int i = 0; i < lvl.Changed.Count; i++)
            {
                // Applies to both level kinds, after a whole-list level has restored the order.
                lvl.Changed[i].AffiliatedControl.SequenceData = lvl.Changed[i].State;
            }

            if (lvl.UpdateProgression)
            {
                if (_Data.Count > 0) 
                    (_Data[0] as ASSequenceInput).ShowSampleTable();
                LayoutItems();
            }
        }


        /// <summary>
        /// Undo always keeps the bottom level as the baseline. It pops the newest level, restores
        /// the newest full level beneath it and the single levels above that (the state before that
        /// change) and moves the popped level to the redo stack.
        /// </summary>
        public void DoUndo()
        {
            _bIsStateControlling = true;
            try
            {
                if (_UndoStack.Count > 1)
                {
                    UndoLevel Pop = _UndoStack.Pop();
                    UndoLevel[] Levels = _UndoStack.ToArray();
                    int Start = 0;
                    while (Start < Levels.Length - 1 && !Levels[Start].UpdateProgression) Start++;
                    // Example: stack bottom to top [Full0, S1, S2]. S2 is popped, Levels is [S1,
                    // Full0], Start stops at 1, so Full0 then S1 are restored. The loop never
                    // passes the last element, so the baseline is always the lowest point.
                    for (int i = Start; i >= 0; i--) RestoreLevel(Levels[i]);
                    _RedoStack.Push(Pop);
                }
            }
            catch (Exception)
            {
            }
            _bIsStateControlling = false;
        }


        public void DoRedo()
        {
            _bIsStateControlling = true;
            try
            {
                if (_RedoStack.Count > 0)
                {
                    UndoLevel Pop = _RedoStack.Pop();
                    // A redone level is restored by itself; a single level writes just its one
                    // control's state.
                    RestoreLevel(Pop);
                    _UndoStack.Push(Pop);
                }
            }
            catch (Exception)
            {
            }
            _bIsStateControlling = false;
        }
        #endregion


        /// <summary>
        /// Hides the sample tables of all existing editors before adding. Unlike the add button,
        /// this records no undo level.
        /// </summary>
        public ASSequenceInput AddSequence()
        {
            for (int i = 0; i < _Data.Count; i++)
            {
                (_Data[i] as ASSequenceInput).HideSampleTable();
            }
            ASSequenceInput Ret = AddNewSequens();
            LayoutItems();
            return Ret;
        }


        /// <summary>
        /// Adds the new editor to _Data and Controls but does not lay out; callers call
        /// LayoutItems.
        /// </summary>
        private ASSequenceInput AddNewSequens()
        {
            ASSequenceInput input = GenerateNewSequence();
            _Data.Add(input);
            this.Controls.Add(input);

            _bChanged = true;
            return input;
        }


        private ASSequenceInput GenerateNewSequence()
        {
            ASSequenceInput input = new ASSequenceInput();
            // The left and right anchors keep the width following the control, while LayoutItems
            // sets the vertical position.
            input.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
            input.SizeChanged += OnSequensSizeChange;
            input.OnRemoveMe += new Remove(newSequence_OnRemoveMe);
            input.DataDirectory = _DataDirectory;
            input.SetConfiguration(_Configuration);
            input.Changed += new EventHandler(OnSequenceChanged);
            input.OnOpenMethod += new MainForm.OpenMethod(OnPreviewMethod);
            input.OnResolveMyPosition += new ASSequenceInput.ResolveMyPosition(OnResolveMyPosition);
            // Width 0 leaves the width unlimited; the height is capped 25 pixels under this
            // control, and OnResize keeps that cap in step.
            input.MaximumSize = new Size(0, this.Height - 25);

            return input;
        }


        /// <summary>
        /// Forwards the request with this editor as sender instead of the inner control.
        /// </summary>
        private void OnPreviewMethod(UserControl c, string Method)
        {
                if (OnOpenMethod != null)
                {
                    OnOpenMethod(this, Method);
                }
        }


        private void OnSequenceChanged(object sender, EventArgs e)
        {
            _bChanged = true;
            if (sender is ASSequenceInput && _bIsStateControlling == false)
            {
                PushUndoSingleLevel(sender as ASSequenceInput);
            }
        }


        /// <summary>
        /// Returns the 1-based position, for example 3 for the third editor, or 0 if the sender is
        /// not in the list.
        /// </summary>
        private int OnResolveMyPosition(ASSequenceInput sender)
        {
            for (int i = 0; i < _Data.Count; i++)
            {
                if (_Data[i] == sender)
                {
                    return i + 1;
                }
            }
            return 0;
        }


        /// <summary>
        /// Löschbutton von einem EditControl wurde gedrückt.
        /// </summary>
        private void newSequence_OnRemoveMe(object sender, EventArgs e)
        {
            // The entry is removed only after the user confirms.
            if (MessageBox.Show(Properties.Resources.DeleteSeqence, "ChromStar 7.0", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
            {
                _Data.Remove(sender as Control);
                this.Controls.Remove(sender as Control);
                _bChanged = true;
                LayoutItems();
                this.Invalidate();
                // The whole-list level after removal lets undo bring the removed control back.
                PushUndoAll(false);
            }
        }


        /// <summary>
        /// Wenn ein Neuer Eintrag in diese Liste eingefügt wird, 
        /// oder die Größe eines Elementes verändert wird.
        /// </summary>
        private void OnSequensSizeChange(object sender, EventArgs e)
        {
            LayoutItems();
            this.Invalidate();
        }


        /// <summary>
        /// Verteilung der Elemente.
        /// </summary>
        public void LayoutItems()
        {
            int posX = 3;
            // Example: with offset 0 and two editors of height 100 and margin 3, they sit at Y 3
            // and 106 and the button at 209.
            int posY = 3 - _nScrollOffset;
            if (_bIsLayouting)
                return;
            _bIsLayouting = true;
            this.SuspendLayout();

            for (int i = 0; i < _Data.Count; i++)
            {
                _Data[i].Location = new Point(posX, posY);
                posY += _Data[i].Height + _Data[i].Margin.All;
            }

            AddSeqensButt.Location = new Point((this.Width / 2) - (AddSeqensButt.Width / 2), posY);
            posY += AddSeqensButt.Height + AddSeqensButt.Padding.All;

            if (!_bProcessingScroll)
            {
                // posY + _nScrollOffset is the full content height whatever the scroll position,
                // so the overflow test does not depend on scrolling.
                if ((posY + _nScrollOffset) > this.Height)
                {
                    if (!this.Controls.Contains(VertScrollBar))
                    {
                        this.Controls.Add(VertScrollBar);
                    }
                    VertScrollBar.Visible = true;
                    for (int i = 0; i < _Data.Count; i++)
                    {
                        // Widths are narrowed by the scroll bar width so it does not cover the
                        // editors.
                        _Data[i].Width = this.Width - _Data[i].Location.X - _Data[i].Margin.All - VertScrollBar.Width;
                    }
                    // Adding LargeChange makes the highest value the user can scroll to about the
                    // content height minus the client height; for example, content 1200 and client
                    // 800 give Maximum 500.
                    VertScrollBar.Maximum = posY + _nScrollOffset - this.ClientRectangle.Height + VertScrollBar.LargeChange;
                }
                else if (_nScrollOffset <= 0)
                {
                    VertScrollBar.Visible = false;
                    for (int i = 0; i < _Data.Count; i++)
                    {
                        _Data[i].Width = this.Width - _Data[i].Location.X - _Data[i].Margin.All;
                    }
                }
            }

            this.ResumeLayout();
            _bIsLayouting = false;
        }


        /// <summary>
        /// Wird aufgerufen wenn das UserControl geladen wurde.
        /// </summary>
        private void OnFormLoad(object sender, EventArgs e)
        {

        }


        private void OnVertScroll(object sender, System.Windows.Forms.ScrollEventArgs e)
        {
            _bProcessingScroll = true;
            if (_bFirstScrollAktion)
            {
                StartPictureDrawMode();
            }
            _bFirstScrollAktion = false;
            // The new scroll value is used directly as the pixel offset.
            _nScrollOffset = e.NewValue;
            LayoutItems();
            this.Invalidate();
            _bProcessingScroll = false;
        }


        private void OnVertScrollMouseLeave(object sender, EventArgs e)
        {
            _bFirstScrollAktion = true;
            StopPictureDrawMode();
        }


        private void StartPictureDrawMode()
        {
            // Every child except the scroll bar, the add button included, is captured into a
            // bitmap kept in its Tag and then hidden; OnPaint draws these bitmaps at the bounds
            // LayoutItems keeps moving.
            for (int i = 0; i < this.Controls.Count; i++)
            {
                if (this.Controls[i] != VertScrollBar)
                {
                    Bitmap bmp = new Bitmap(this.Controls[i].Width,
                                            this.Controls[i].Height,
                                            System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                    this.Controls[i].DrawToBitmap(bmp, new Rectangle(0, 0, bmp.Width, bmp.Height));

                    this.Controls[i].Tag = bmp;
                    this.Controls[i].Visible = false;
                }
            }
            _bPictureDrawMode = true;
            this.Invalidate();
        }


        private void StopPictureDrawMode()
        {
            for (int i = 0; i < this.Controls.Count; i++)
            {
                if (this.Controls[i] != VertScrollBar)
                {
                    // The bitmaps stay in Tag, but OnPaint draws them only while picture mode is
                    // on.
                    this.Controls[i].Visible = true;
                }
            }
            _bPictureDrawMode = false;
            this.Invalidate();
        }


        private void OnPaint(object sender, PaintEventArgs e)
        {
            Graphics tg = e.Graphics;
            // Outside picture mode the children paint themselves, so nothing is drawn here.
            if (_bPictureDrawMode)
            {
                for (int i = 0; i < this.Controls.Count; i++)
                {
                    if (this.Controls[i].Tag is Image)
                        tg.DrawImage(this.Controls[i].Tag as Image, this.Controls[i].Bounds);
                }
            }
        }


        private void OnResize(object sender, EventArgs e)
        {
            bool ShouldRun = true;
            // When the parent form is minimised, the size cap and layout are left as they are.
            if (this.Parent is Form == true)
            {
                if ((this.Parent as Form).WindowState == FormWindowState.Minimized)
                {
                    ShouldRun = false;
                }
            }
            if (ShouldRun)
            {
                // Resize can fire before the constructor has created _Data.
                if (_Data != null)
                {
                    for (int i = 0; i < _Data.Count; i++)
                    {
                        _Data[i].MaximumSize = new Size(0, this.Height - 25);
                    }
                }
                // Any resize returns to the top of the list.
                _nScrollOffset = 0;
                LayoutItems();
            }
        }

        private void AddSeqensButt_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < _Data.Count; i++)
            {
                (_Data[i] as ASSequenceInput).HideSampleTable();
            }

            AddNewSequens();
            // The whole-list level records the new control so undo removes it again.
            PushUndoAll(false);

            // Laying out from offset 0 first computes the current scroll bar Maximum; the second
            // pass then scrolls to the end so the new entry is visible.
            _nScrollOffset = 0;
            LayoutItems();
            if (VertScrollBar.Visible)
            {
                _nScrollOffset = Math.Max(0, VertScrollBar.Maximum - VertScrollBar.LargeChange);
                LayoutItems();
            }
        }


        public List<Control> DataControl
        {
            get
            {
                return _Data;
            }
            // Replaces the list, records a whole-list undo level and lays out again.
            set
            {
                _Data = value;
                PushUndoAll(false);
                LayoutItems();
                this.Invalidate();
            }
        }


        public Sequence SampleData
        {
            set
            {
                Reset();
                for (int i = 0; i < value.Sequences.Count; i++)
                {
                    // Only autosampler parts become editors; other part types are left out.
                    if (value.Sequences[i].Typ == SeqencePartTyp.AutosamplerSequencePart)
                    {
                        _Data.Add(GenerateNewSequence());
                        (_Data[_Data.Count - 1] as ASSequenceInput).SequenceData = value.Sequences[i] as AutosamplerSequence;
                        this.Controls.Add(_Data[_Data.Count - 1]);
                    }
                }
                LayoutItems();
                this.Invalidate();
                _bChanged = false;
                // A loaded sequence is unchanged and becomes the undo baseline.
                PushUndoAll(true);
            }
            get
            {
                // Collects each editor's SequenceData in display order; reading this property
                // clears _bChanged.
                Sequence retSeq = new Sequence();
                retSeq.Typ = SeqenceTyp.Autosampler;
                for (int i = 0; i < _Data.Count; i++)
                {
                    if (_Data[i] is ASSequenceInput)
                    {
                        retSeq.Sequences.Add((_Data[i] as ASSequenceInput).SequenceData);
                    }
                }

                _bChanged = false;
                return retSeq;
            }
        }
        public bool Changed
        {
            get { return _bChanged; }
            set { _bChanged = value; }
        }
        /// <summary>
        /// Löscht alle Einträge.
        /// </summary>
        public void Reset()
        {
            // Removes only the editors from Controls, so the add button and scroll bar stay; the
            // undo stacks are left as they are.
            foreach (Control tC in _Data)
            {
                this.Controls.Remove(tC);
            }
            _Data.Clear();
        }
        public string DataDirectory
        {
            get { return _DataDirectory; }
            set
            {
                // Also passed to every existing editor; new editors copy it in
                // GenerateNewSequence.
                _DataDirectory = value;
                for (int i = 0; i < _Data.Count; i++)
                    if (_Data[i] is ASSequenceInput)
                        (_Data[i] as ASSequenceInput).DataDirectory = _DataDirectory;
            }
        }
        public void SetConfiguration(ConfigFileReader cfg)
        {
            _Configuration = cfg;
            for (int i = 0; i < _Data.Count; i++)
                if (_Data[i] is ASSequenceInput)
                    (_Data[i] as ASSequenceInput).SetConfiguration(_Configuration);
        }
    }
}
