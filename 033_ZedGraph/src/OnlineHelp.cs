using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZedGraph {
    /// <summary>
    /// The help balloon of a ZedGraphControl (ZedGraphControl.DisplayOnlineHelp creates it,
    /// RemoveOnlineHelp disposes it). When the mouse rests on the graph the tooltip shows its
    /// standard help; ShowHelp and HideHelp show and hide it on demand. Keys pressed on the graph
    /// are handed on through PreviewKeyDown.
    /// </summary>
    public class OnlineHelp : IDisposable {
        private readonly ZedGraphControl _Control;
        private readonly CostumToolTip _ToolTipForm;

        public event PreviewKeyDownEventHandler PreviewKeyDown;

        public OnlineHelp(ZedGraphControl control) {
            _Control = control;
            _ToolTipForm = new CostumToolTip();
            _Control.MouseHover += OnMouseHover;
            _Control.PreviewKeyDown += OnPreviewKeyDown;
        }

        public CostumToolTip ToolTipForm {
            get { return _ToolTipForm; }
        }

        /// <summary>
        /// Shows the tooltip with its tail at the mouse pointer, or below the graph's top left
        /// corner when the pointer is outside the graph.
        /// </summary>
        public void ShowHelp() {
            Point p = _Control.PointToClient(Control.MousePosition);
            if (!_Control.ClientRectangle.Contains(p))
                p = new Point(20, 20);
            _ToolTipForm.Location = _Control.PointToScreen(new Point(p.X - 20, p.Y + 5));
            if (!_ToolTipForm.Visible)
                _ToolTipForm.Show(_Control.FindForm());
        }

        public void HideHelp() {
            _ToolTipForm.StopAutoHide();
            _ToolTipForm.Hide();
        }

        private void OnMouseHover(object sender, EventArgs e) {
            if (!_ToolTipForm.Visible) {
                ShowHelp();
                _ToolTipForm.AutoHide();
            }
        }

        private void OnPreviewKeyDown(object sender, PreviewKeyDownEventArgs e) {
            if (PreviewKeyDown != null)
                PreviewKeyDown(sender, e);
        }

        public void Dispose() {
            _Control.MouseHover -= OnMouseHover;
            _Control.PreviewKeyDown -= OnPreviewKeyDown;
            _ToolTipForm.Dispose();
        }
    }
}
