using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Visualization;

namespace VisualizationEditor
{
    /// <summary>
    /// The editor's canvas: the layout drawn with zoom (Scaling) and scroll (XOffset, YOffset),
    /// and one tool (a BaseAction) that takes the mouse and keys. The standing tool is the
    /// ItemMoverEditor; adding an element and laying or editing pipes take over until they finish.
    /// </summary>
    public class DisignerVisualization : VisualizationControl
    {
        public delegate void Changed();
        public event Changed OnChanged;

        private BaseAction _Action;
        private float _fScaling = 1.0f;
        private int _nXOffset;
        private int _nYOffset;

        public DisignerVisualization()
        {
            SetStandardAction();
        }

        public float Scaling
        {
            get { return _fScaling; }
            set { _fScaling = value; }
        }

        public int XOffset
        {
            get { return _nXOffset; }
            set { _nXOffset = value; }
        }

        public int YOffset
        {
            get { return _nYOffset; }
            set { _nYOffset = value; }
        }

        /// <summary>
        /// The tool in use.
        /// </summary>
        public BaseAction Action
        {
            get { return _Action; }
        }

        public void NewVisualization()
        {
            _VisualElements.Clear();
            SetStandardAction();
            Invalidate();
        }

        public override void LoadVisualization(string FileName)
        {
            base.LoadVisualization(FileName);
            SetStandardAction();
        }

        public void LayPipes()
        {
            SetAction(new PipeLayer(ref _VisualElements, this));
        }

        public void EditPipes()
        {
            SetAction(new PipeEditor(ref _VisualElements, this));
        }

        /// <summary>
        /// The element follows the mouse until a click places it.
        /// </summary>
        public void LetTheUserAddTheElement(BaseVisualizationElement Element)
        {
            SetAction(new ElementAdder(ref _VisualElements, this, Element));
        }

        private void SetStandardAction()
        {
            SetAction(new ItemMoverEditor(ref _VisualElements, this));
        }

        private void SetAction(BaseAction Action)
        {
            if (_Action != null)
                _Action.EndAction();
            _Action = Action;
            _Action.OnActionFinished += new BaseAction.ActionFinished(OnActionFinished);
            Invalidate();
        }

        private void OnActionFinished()
        {
            FireChanged();
            SetStandardAction();
        }

        private void FireChanged()
        {
            if (OnChanged != null)
                OnChanged();
        }

        #region Drawing and input
        private float LayoutScaleX
        {
            get { return _fScaling * Width / Math.Max(1, _OriginalSize.Width); }
        }

        private float LayoutScaleY
        {
            get { return _fScaling * Height / Math.Max(1, _OriginalSize.Height); }
        }

        /// <summary>
        /// The zoom and scroll apply to the layout and to what the tool draws.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.TranslateTransform(_nXOffset, _nYOffset);
            e.Graphics.ScaleTransform(_fScaling, _fScaling);
            base.OnPaint(e);
            if (_Action != null)
                _Action.DrawAction(e.Graphics);
        }

        /// <summary>
        /// A point of the control in layout coordinates.
        /// </summary>
        public MouseEventArgs ToLayout(MouseEventArgs e)
        {
            return new MouseEventArgs(e.Button, e.Clicks, (int)((e.X - _nXOffset) / LayoutScaleX), (int)((e.Y - _nYOffset) / LayoutScaleY), e.Delta);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            if (_Action != null)
                _Action.OnMouseDown(this, ToLayout(e), e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (_Action != null)
                _Action.OnMouseMove(this, ToLayout(e), e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            BaseAction Action = _Action;
            if (Action != null)
                Action.OnMouseUp(this, ToLayout(e), e);
            if (Action is ItemMoverEditor)
                FireChanged();
        }

        protected override bool IsInputKey(Keys keyData)
        {
            // The arrow keys move elements, so they are not used to move the focus.
            return (keyData & Keys.KeyCode) >= Keys.Left && (keyData & Keys.KeyCode) <= Keys.Down || base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (_Action != null)
                _Action.OnKeyDown(this, e);
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            if (e.KeyCode == Keys.Escape && !(_Action is ItemMoverEditor))
            {
                OnActionFinished();
                return;
            }
            if (_Action != null)
                _Action.OnKeyUp(this, e);
            FireChanged();
        }
        #endregion
    }
}
