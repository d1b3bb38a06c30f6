/*
 * Shows width, height, frame-rate and name fields for a custom item on a rounded gradient panel,
 * and reports edits through two events. Both size spinners share ItemSizeChanged, which sends the
 * current width and height; the frame-rate spinner sends OnFPSChanged. The public properties read
 * and write the spinners directly, so setting them also raises these events.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Drawing.Text;


namespace VisualizationEditor
{
	public partial class CostumItemEditorProperties : UserControl
	{
		public CostumItemEditorProperties()
		{
			InitializeComponent();

			this._Border = new Pen(Color.Black, 4.0f);
			// The gradient spans the control's size right after InitializeComponent and is not
			// recalculated when the control is resized.
			this._Fill = new LinearGradientBrush(new Rectangle(0, 0, this.Width, this.Height), Color.FromArgb(0, 157, 230), Color.FromArgb(255, 255, 255), 45);            
		}

		public delegate void ItemSizeChange(Size s);
		public event ItemSizeChange OnItemSizeChanged;
        public delegate void FPSChanged(float fFps);
        public event FPSChanged OnFPSChanged;

		private Pen _Border;
		private Brush _Fill;

		//Draw the editor properties
		private void OnPaint(object sender, PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			g.SmoothingMode = SmoothingMode.HighQuality;

			// The rectangle is inset by the pen width: with Width 200 and the 4-pixel pen, it
			// starts at x 4 and is 193 wide.
			ValveProperties.DrawRoundedRectangle(g, _Border.Width, _Border.Width, this.Width - _Border.Width * 2 + 1, this.Height - _Border.Width * 2 + 1, 20, _Fill, _Border);
		}

		//Event to inform the editor abount chages of the item size
		private void ItemSizeChanged(object sender, EventArgs e)
		{
			if (OnItemSizeChanged != null)
				OnItemSizeChanged(new Size((int)WitdhNUD.Value, (int)HeightNUD.Value));
		}

		public Size ItemSize
		{
			get { return new Size((int)WitdhNUD.Value, (int)HeightNUD.Value); }
			set
			{
				// Each assignment raises ItemSizeChanged, so the event fires twice, first with the
				// new width and the old height; values outside 10 to 500 throw.
				this.WitdhNUD.Value = value.Width;
				this.HeightNUD.Value = value.Height;
			}
		}

        public float FPS
        {
            get
            {
                return (float)this.FpsNUD.Value;
            }
            set
            {
                this.FpsNUD.Value = (decimal)value;
            }
        }


        public String ItemName
        {
			get { return this.NameEB.Text; }
			set { this.NameEB.Text = value; }
		}

        private void OnFpsChanged(object sender, EventArgs e)
        {
            if(OnFPSChanged != null)
                OnFPSChanged(this.FPS);
        }
    }
}
