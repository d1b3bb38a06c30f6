using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RALRONEX
{
    /// <summary>
    /// 선택 가능한 미리보기 UserControL을 스택처럼 쌓아 제공하는 베이스 클래스입니다.
    /// </summary>
    public abstract class BaseSelectionPreview : UserControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.FlowLayoutPanel SelectionFLP;

        /// <summary>
        /// 생성자
        /// </summary>
        public BaseSelectionPreview()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 파일을 불러오는 함수입니다.
        /// </summary>
        /// <param name="FileName">불러올 파일의 이름입니다.</param>
        public virtual void LoadFile(String FileName)
        {
            // Derived LoadFile overrides call this first so the previous file's items are gone
            // before new ones are added.
            SelectionFLP.Controls.Clear();
        }

        #region 스택에 넣어줄 선택 가능 아이템을 올려보내기 위한 함수

        /// <summary>
        /// 스택에 선택 가능 아이템을 넣어줍니다.
        /// 파생 클래스의 LoadFile함수 내에서 호출해 주면됩니다.
        /// </summary>
        /// <param name="item">스택에 넣어지는 선택 가능 아이템</param>
        protected void AddSelectionItem(SelectablePreviewItem item)
        {
            // Width is set once here, 30 pixels narrower than the panel; items do not follow later
            // resizes of the panel.
            item.Width = SelectionFLP.Width - 30;
            item.Click += new EventHandler(item_Click);
            SelectionFLP.Controls.Add(item);
        }

        /// <summary>
        /// 스택에 쌓인 선택 가능 아이템 중 하나가 클릭되었을 때 처리하보록 설정하는 이벤트 핸들러 최초 추가시 할당됨.
        /// </summary>
        /// <param name="sender">클릭된 아이템</param>
        /// <param name="e">이벤트 매개변수</param>
        void item_Click(object sender, EventArgs e)
        {
            // Single-selection toggle: the sender's old state is read before the loop clears every
            // item, so clicking the selected item leaves nothing selected.
            bool temp = false;
            if(!(sender is SelectablePreviewItem))
                return;

            temp = (sender as SelectablePreviewItem).Selected;

            for (int i = 0; i < SelectionFLP.Controls.Count; i++)
            {
                if (SelectionFLP.Controls[i] is SelectablePreviewItem)
                    (SelectionFLP.Controls[i] as SelectablePreviewItem).Selected = false;
            }
            (sender as SelectablePreviewItem).Selected = !temp;
        }

        /// <summary>
        /// 나중에 클라이언트 쪽에서 어떤 아이템이 선택되엇느지 확인하기 위함...
        /// UnAffiliation를 리턴해줌.
        /// 못찾으면 -1을 리턴해줌.
        /// </summary>
        public int Selection
        {
            get
            {
                // Returns the first selected item's Affiliation, or -1 when the list is empty or
                // nothing is selected.
                for (int i = 0; i < SelectionFLP.Controls.Count; i++)
                {
                    if (SelectionFLP.Controls[i] is SelectablePreviewItem && 
                        (SelectionFLP.Controls[i] as SelectablePreviewItem).Selected)
                    {
                            // Affiliation is uint, so values above int.MaxValue come out negative,
                            // and uint.MaxValue comes out as -1.
                            return
                                (int)(SelectionFLP.Controls[i] as SelectablePreviewItem).Affiliation;
                    }
                }
                return -1;
            }
        }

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
            this.SelectionFLP = new System.Windows.Forms.FlowLayoutPanel();
            this.SuspendLayout();
            // 
            // SelectionFLP
            // 
            this.SelectionFLP.AutoScroll = true;
            this.SelectionFLP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SelectionFLP.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.SelectionFLP.Location = new System.Drawing.Point(0, 0);
            this.SelectionFLP.Name = "SelectionFLP";
            this.SelectionFLP.Size = new System.Drawing.Size(189, 249);
            this.SelectionFLP.TabIndex = 0;
            this.SelectionFLP.WrapContents = false;
            // 
            // BaseSelectionPreview
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.SelectionFLP);
            this.DoubleBuffered = true;
            this.Name = "BaseSelectionPreview";
            this.Size = new System.Drawing.Size(189, 249);
            this.ResumeLayout(false);
        }
    }
}
