/*
 * Provides the valve editor's side panel, with spinners for connection count, position count,
 * radius and current position, a name box, a manual-switch box, and zoom and grid lists. Each
 * change handler passes the new value straight to the ValveEditor given to the constructor. The
 * panel paints itself as a translucent rounded rectangle with a captioned splitter line. Its
 * static DrawRoundedRectangle is also used by the custom-item panel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace VisualizationEditor
{
	public partial class ValveProperties : UserControl
	{
		public ValveProperties(ValveEditor Editor)
		{
			InitializeComponent();

			PanelBackground = CalculateBackground();
			PanelPen = new Pen(Color.Black, 1.0f);
			SplitterPen = new Pen(Color.FromArgb(180, Color.White));
			SplitterFont = new Font("Arial", 8);

			// This must come before the list setup below, because setting SelectedIndex raises the
			// zoom and grid handlers, and those call into the editor.
			this._Editor = Editor;

			// The loop adds 1, 1.5 and so on up to 4 as boxed floats, seven entries in all;
			// OnZoomChanged unboxes SelectedItem as float, so the items must stay float.
			for (float count = 1; count <= 4; count += .5f)
			{
				ZoomCB.Items.Add(count);
			}
			ZoomCB.SelectedIndex = 0;

			for (float count = 1; count <= 10; count += .5f)
			{
				GridDistansCB.Items.Add(count);
			}
			GridDistansCB.SelectedIndex = 0;
		}

		public bool EnableManuellInput
		{
			get { return this.ManuellSwitchCB.Checked; }
		}

		private Brush PanelBackground;
		private Pen PanelPen;
		private Pen SplitterPen;
		private Font SplitterFont;
		private ValveEditor _Editor;

		private Brush CalculateBackground()
		{
			try
			{
				// LinearGradientBrush rejects a rectangle of zero width or height, so a control
				// with no size yet gets a transparent brush instead.
				return new LinearGradientBrush(new RectangleF(0, 0, this.Width, this.Height), Color.FromArgb(200, Color.White), Color.FromArgb(0, Color.White), 45);
			}
			catch (System.Exception)
			{
				return new SolidBrush(Color.Transparent);
			}
		}

		private void OnResize(object sender, EventArgs e)
		{
			this.PanelBackground = this.CalculateBackground();
			this.Invalidate();
		}

		private void OnPaint(object sender, PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			g.SmoothingMode = SmoothingMode.HighQuality;

			// The panel leaves 10 pixels free at the top, bottom and right.
			ValveProperties.DrawRoundedRectangle(g, 0, 10, this.Width - 10, this.Height - 20, 20, PanelBackground, PanelPen);

			// The two segments at y 142 leave a gap between x 45 and x 100, where the caption is
			// drawn.
			g.DrawLine(SplitterPen, 15, 142, 45, 142);
			g.DrawLine(SplitterPen, 100, 142, 135, 142);
			g.DrawString("Disigning", SplitterFont, SplitterPen.Brush, new PointF(50, 135));
		}

		//Helpermethod to draw an rounded rectangle
		public static void DrawRoundedRectangle(Graphics g, float x, float y, float width, float height, float cornerRadius, Brush fillBrush, Pen linePen)
		{
			try
			{
				// Each arc's bounding square has side cornerRadius, so the corners curve with
				// radius cornerRadius/2, and GraphicsPath joins each line end to the next arc
				// start. Any exception leaves nothing drawn.
				GraphicsPath gp = new GraphicsPath();
				gp.AddLine(x + cornerRadius, y, x + width - cornerRadius, y);
				gp.AddArc(x + width - cornerRadius, y, cornerRadius, cornerRadius, 270, 90);
				gp.AddLine(x + width, y + cornerRadius, x + width, y + height - cornerRadius);
				gp.AddArc(x + width - cornerRadius, y + height - cornerRadius, cornerRadius, cornerRadius, 0, 90);
				gp.AddLine(x + width - cornerRadius, y + height, x + cornerRadius, y + height);
				gp.AddArc(x, y + height - cornerRadius, cornerRadius, cornerRadius, 90, 90);
				gp.AddLine(x, y + height - cornerRadius, x, y + cornerRadius);
				gp.AddArc(x, y, cornerRadius, cornerRadius, 180, 90);
				gp.CloseFigure();

				if (fillBrush != null)
					g.FillPath(fillBrush, gp);
				if (linePen != null)
					g.DrawPath(linePen, gp);
			}
			catch (System.Exception)
			{
			}
		}

		public int ConnectionNo
		{
			get { return (int)this.ConnectionsNUD.Value; }
			set { this.ConnectionsNUD.Value = value; }
		}
		public int PositionNo
		{
			get { return (int)this.PositionsNUD.Value; }
			set { this.PositionsNUD.Value = value; }
		}
		public float ValveRadius
		{
			get { return (float)this.RadiusNUD.Value; }
			set { this.RadiusNUD.Value = (decimal)value; }
		}


		private void OnRadiusChanged(object sender, EventArgs e)
		{
			this._Editor.UpdateRadius((float)RadiusNUD.Value);
		}

		private void OnConnectionCountChanged(object sender, EventArgs e)
		{
			this._Editor.UpdateConnectionCount((int)ConnectionsNUD.Value);
		}

		private void OnPositionCountChange(object sender, EventArgs e)
		{
			this._Editor.UpdatePositonCount((int)this.PositionsNUD.Value);
		}

		private void OnValvePositionChanged(object sender, EventArgs e)
		{
			// ActuelPosNUD counts from 1, while the editor takes a 0-based index. A value above
			// PositionsNUD is set back to it, which runs this handler again: with 3 positions,
			// entering 4 resets the spinner to 3 and then forwards 2.
			if ((int)this.ActuelPosNUD.Value < (int)this.PositionsNUD.Value + 1)
				this._Editor.ChangeValuePosition((int)this.ActuelPosNUD.Value - 1);
			else
				this.ActuelPosNUD.Value = this.PositionsNUD.Value;
		}
		
		public String ValveName
		{
			get
			{
				// When the name box is empty, a name is generated instead, such as "2Connection,
				// 3Position Valve".
				return ValveNameEB.Text.Length > 0 ? ValveNameEB.Text : ConnectionNo.ToString() + "Connection, " + PositionNo.ToString() + "Position Valve";
			}
			set
			{
				this.ValveNameEB.Text = value;
			}
		}

		private void OnZoomChanged(object sender, EventArgs e)
		{
			this._Editor.SetDisignerZoom((float)this.ZoomCB.SelectedItem);
		}

		private void OnGridSizeChanged(object sender, EventArgs e)
		{
			this._Editor.SetDisignerGrid((float)this.GridDistansCB.SelectedItem);
		}
	}
}
