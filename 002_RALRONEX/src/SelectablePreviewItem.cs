/*
 * Shows one preview curve under a caption and highlights itself when hovered or selected. The
 * constructor puts the given LineItem into its own ZedGraph GraphPane, fits the X scale to the
 * curve's first and last points, and places the pane below the caption through DoLayout, which
 * Resize repeats. Paint draws a light gray bordered background while _bMouseHover or _bSelected is
 * set, then draws the pane over it. BaseSelectionPreview sets Selected from outside, and each
 * change to hover or selection invalidates the control so it repaints.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using ZedGraph;
using ChrVisual.ZedGraphAccessories;

namespace RALRONEX
{
    /// <summary>
    /// 미리보기와 선택을 위한 기능이 갖춰진 사용자 컨트롤입니다.
    /// </summary>
    public class SelectablePreviewItem : UserControl
    {
        #region 멤버 변수

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label CaptionLBL;

        /// <summary>
        /// 미리보기에 사용되는 그래프
        /// </summary>
        GraphPane _DataView;

        /// <summary>
        /// 마우스가 컨트롤 위에 있는가를 나타낸다
        /// </summary>
        bool _bMouseHover;

        /// <summary>
        /// 이 아이템이 선택되어있는가를 나타낸다
        /// </summary>
        bool _bSelected;

        /// <summary>
        /// UnAffiliation를 저장한다.
        /// </summary>
        uint _Affiliation;
        #endregion
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.CaptionLBL = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // CaptionLBL
            // 
            this.CaptionLBL.AutoSize = true;
            this.CaptionLBL.BackColor = System.Drawing.Color.Transparent;
            this.CaptionLBL.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CaptionLBL.Location = new System.Drawing.Point(-1, 2);
            this.CaptionLBL.Name = "CaptionLBL";
            this.CaptionLBL.Size = new System.Drawing.Size(41, 13);
            this.CaptionLBL.TabIndex = 0;
            this.CaptionLBL.Text = "label1";
            // 
            // SelectablePreviewItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.CaptionLBL);
            this.DoubleBuffered = true;
            this.Name = "SelectablePreviewItem";
            this.Size = new System.Drawing.Size(116, 108);
            this.Load += new System.EventHandler(this.SelectablePreviewItem_Load);
            this.MouseLeave += new System.EventHandler(this.OnMouseLeave);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaint);
            this.Resize += new System.EventHandler(this.OnResize);
            this.MouseEnter += new System.EventHandler(this.OnMouseEnter);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="ViewData">미리보기용 그래프</param>
        /// <param name="Caption">캡션</param>
        /// <param name="Affiliation">구별 정보</param>
        public SelectablePreviewItem(LineItem ViewData, String Caption, uint Affiliation)
        {
            // InitializeComponent runs first so CaptionLBL exists before its Text and Bottom are
            // used below.
            InitializeComponent();

            _Affiliation = Affiliation;
            _bSelected = _bMouseHover = false;

            // The pane is created only after InitializeComponent, so resize events raised earlier
            // find _DataView still null.
            _DataView = new GraphPane();
            new ZSkin().ApplyOn(_DataView);
            _DataView.Border.IsVisible = false;
            _DataView.Chart.Fill.IsVisible = true;
            _DataView.Chart.Fill.Color = Color.White;
            _DataView.Y2Axis.IsVisible = false;

            // The caller's LineItem object is added to the curve list itself.
            _DataView.CurveList.Add(ViewData);

            CaptionLBL.Text = Caption;

            // With two or more points, e.g. first X 200 and last X 400, the X axis spans exactly
            // 200 to 400; with fewer points AxisChange picks the X range.
            if (ViewData.Points.Count >= 2)
            {
                _DataView.XAxis.Scale.Min = ViewData.Points[0].X;
                _DataView.XAxis.Scale.Max = ViewData.Points[ViewData.Points.Count - 1].X;
            }

            // AxisChange computes the scales that were not set by hand, such as the Y range, from
            // the curve data.
            _DataView.AxisChange();

            DoLayout();
        }

        /// <summary>
        /// 선택 객체의 UnAffiliation를 불러옵니다.
        /// </summary>
        public uint Affiliation
        {
            get { return _Affiliation; }
        }

        /// <summary>
        /// Setting this does not clear other items; item_Click in BaseSelectionPreview keeps at
        /// most one item selected.
        /// </summary>
        public bool Selected
        {
            get
            {
                return _bSelected;
            }
            set
            {
                _bSelected = value;

                this.Invalidate();
            }
        }

        #region 그리는 메소드

        private void OnPaint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;

            if (_bMouseHover || _bSelected)
            {
                // Width - 1 and Height - 1 keep the right and bottom border lines inside the
                // client area.
                g.FillRectangle(Brushes.LightGray, new Rectangle(0, 0, Width - 1, Height - 1));
                g.DrawRectangle(Pens.Gray, new Rectangle(0, 0, Width - 1, Height - 1));
            }

            // The pane is drawn after the highlight, and its chart fill is white, so the gray
            // shows only around the chart.
            _DataView.Draw(g);
        }

        #endregion

        private void DoLayout()
        {
            // The pane starts 3 pixels below the caption; with the label's bottom at 15 in a
            // 108-high item, it starts at Y 18 and is 90 high.
            _DataView.Rect = new RectangleF(0,
                CaptionLBL.Bottom + 3,
                Width,
                Height - CaptionLBL.Bottom - 3);
        }

        private void OnResize(object sender, EventArgs e)
        {
            // Under Mono the font scaling in InitializeComponent resizes the item before the graph exists.
            if (_DataView == null)
                return;
            DoLayout();

            this.Invalidate();
        }

        #region 마우스 이벤트

        private void SelectablePreviewItem_Load(object sender, EventArgs e)
        {

        }

        private void OnMouseEnter(object sender, EventArgs e)
        {
            _bMouseHover = true;
            this.Invalidate();
        }

        private void OnMouseLeave(object sender, EventArgs e)
        {
            _bMouseHover = false;

            this.Invalidate();
        }
        #endregion
    }
}
