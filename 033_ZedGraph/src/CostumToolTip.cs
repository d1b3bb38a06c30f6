/*
 * Shows one hosted control inside a borderless form, painted as a rounded, gradient-filled balloon
 * with a pointer at the top left, plus a close button. Callers set a standard help control and can
 * swap in a temporary one. The form then resizes to fit whichever is current and repaints, drawing
 * that control's string Tag as a bold title. AutoHide starts a one-second timer that hides the
 * form after DISPLAYTIME ticks and, unless KeepInformationAlive is set, falls back to the standard
 * help.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace ZedGraph {
    public class CostumToolTip : Form {
        /// <summary>
        /// Counted in ticks of the one-second _HideTimer, so the form hides 30 seconds after
        /// AutoHide.
        /// </summary>
        const int DISPLAYTIME = 30; //bis zum verschwinden des Tool-Tipps in s

        private FlowLayoutPanel _ControlStorer;
        private CloseButton _CloseButt;
        private Control _StdHelp;
        private Control _TempHelp;
        private Control _Current;
        private Timer _HideTimer;
        private int _nPassedSecounds;
        /// <summary>
        /// When true, a timeout only hides the form and keeps the temporary help as the current
        /// content.
        /// </summary>
        private bool bKeepInformationAlive = false;

        public CostumToolTip() {
            InitializeComponent();
            _CloseButt = new CloseButton();
            // Placed 9 px from the right edge at y 22, just below the 20 px strip that OnPaint
            // keeps free for the pointer.
            _CloseButt.Location = new Point(Width - _CloseButt.Width - 9, 22);
            _CloseButt.Click += new EventHandler(_CloseButt_Click);
            _CloseButt.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
            Controls.Add(_CloseButt);

            _ControlStorer = new FlowLayoutPanel();
            _ControlStorer.Location = new Point(5, 35);
            // Leaves 5 px on each side, 35 px above and 7 px below; anchoring on all sides keeps
            // these margins when FitSize resizes the form.
            _ControlStorer.Size = new Size(Width - 10, Height - 42);
            _ControlStorer.BackColor = Color.Transparent;
            _ControlStorer.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            _ControlStorer.FlowDirection = FlowDirection.TopDown;
            _ControlStorer.WrapContents = false;
            _ControlStorer.AutoScroll = true;
            Controls.Add(_ControlStorer);

            _StdHelp = null;
            _TempHelp = null;
            _Current = null;
            bKeepInformationAlive = false;

            _HideTimer = new Timer();
            _HideTimer.Interval = 1000;
            _HideTimer.Tick += new EventHandler(_HideTimer_Tick);
        }

        /// <summary>
        /// The count is reset after Start, so calling this again while shown restarts the full 30
        /// seconds.
        /// </summary>
        public void AutoHide() {
            _HideTimer.Start();
            _nPassedSecounds = 0;
        }

        public void StopAutoHide() {
            _HideTimer.Stop();
        }

        public bool KeepInformationAlive {
            get { return bKeepInformationAlive; }
            set { bKeepInformationAlive = value; }
        }

        private void _HideTimer_Tick(object sender, EventArgs e) {
            _nPassedSecounds++;
            if (_nPassedSecounds >= DISPLAYTIME) {
                Hide();
                if (!bKeepInformationAlive) {
                    HideTemporaryHelp();
                }
                _HideTimer.Stop();
            }
        }

        public void AddStandartHelp(Control c) {
            // Also recorded as the standard help, which HideTemporaryHelp and the timeout return
            // to.
            _Current = _StdHelp = c;
            _ControlStorer.Controls.Clear();
            _ControlStorer.Controls.Add(_StdHelp);
            FitSize();
            Invalidate();
        }

        public void AddTemporaryHelp(Control c) {
            // _StdHelp is left untouched so it can be restored later.
            _Current = _TempHelp = c;
            _ControlStorer.Controls.Clear();
            _ControlStorer.Controls.Add(_TempHelp);
            FitSize();
            Invalidate();
        }

        /// <summary>
        /// Changes the form size by the difference between the current control and the panel, plus
        /// 10 px. Example: panel 389x92, control 300x150 gives width -89+10 = -79 and height +58+10
        /// = +68.
        /// </summary>
        private void FitSize() {
            if (_Current != null) {
                Size sold = _ControlStorer.Size;
                Size snew = _Current.Size;
                Size = new Size(Width + (snew.Width - sold.Width) + 10, Height + (snew.Height - sold.Height) + 10);
            }
        }

        public void HideTemporaryHelp() {
            _Current = _StdHelp;
            _ControlStorer.Controls.Clear();
            _ControlStorer.Controls.Add(_StdHelp);
            FitSize();
            Invalidate();
        }

        private void _CloseButt_Click(object sender, EventArgs e) {
            Hide();
        }

        private void OnPaint(object sender, PaintEventArgs e) {
            Graphics g = e.Graphics;
            System.Drawing.Drawing2D.GraphicsPath gr = new System.Drawing.Drawing2D.GraphicsPath();
            float x0 = 0;
            float y0 = 20;
            float x = Width - 2 - x0;
            float y = Height - 2 - y0;
            float l = 25;
            gr.AddLine(x0 + l, y0, x / 6, y0);
            gr.AddLine(x0 + l + 25, y0, 20, 0);
            gr.AddLine(20, 0, x / 4, y0);
            gr.AddLine(x / 4, y0, x0 + x - l, y0);
            gr.AddArc(x0 + x - l, y0, l, l, 270, 90);
            gr.AddLine(x0 + x, y0 + l, x0 + x, y0 + y - l);
            gr.AddArc(x0 + x - l, y0 + y - l, l, l, 0, 90);
            gr.AddLine(x0 + x - l, y0 + y, x0 + l, y0 + y);
            gr.AddArc(x0, y0 + y - l, l, l, 90, 90);
            gr.AddLine(x0, y0 + y - l, x0, y0 + l);
            gr.AddArc(x0, y0, l, l, 180, 90);
            
            gr.CloseFigure();

            // Spans slightly more than the balloon, fading from white to wheat at 45 degrees.
            System.Drawing.Drawing2D.LinearGradientBrush lb = new System.Drawing.Drawing2D.LinearGradientBrush(new RectangleF(0, 0, x + 20, y + 20), Color.White, Color.Wheat, 45f);
            g.FillPath(lb, gr);
            g.DrawPath(Pens.Black, gr);

            // The title goes 25 px from the top, inside the balloon, and only when Tag is a
            // string.
            if (_Current != null && _Current.Tag != null && _Current.Tag is string) {
                g.DrawString(_Current.Tag as string, new Font("Microsoft Sans Serif", 8, FontStyle.Bold), Brushes.Black, new PointF(10, y0 + 5));
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region---component------------------------------------------------------
        private IContainer components;

        /// <summary>
        /// Fuchsia is both the back color and the transparency key, so every area OnPaint does not
        /// fill is see-through.
        /// </summary>
        private void InitializeComponent() {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Fuchsia;
            this.ClientSize = new System.Drawing.Size(399, 134);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "CostumToolTip";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "CostumToolTip";
            this.TransparencyKey = System.Drawing.Color.Fuchsia;
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaint);           
            this.ResumeLayout(false);
        }
        #endregion

    }
}
