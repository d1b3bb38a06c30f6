/*
 * A WinForms user control that builds a pen from a dash style, a width and a brush, and previews
 * it as a single line over a framed white rectangle. The radio buttons carry their DashStyle in
 * Tag, and one shared click handler copies that style into SamplePen or, for the tagless button,
 * sets bNoLine. The width spinner and the brush dialog also change SamplePen in place, and each
 * handler calls Invalidate so that OnPaint redraws the preview. CreatedPen hands that pen out, and
 * its setter loads an existing pen back into the controls.
 */
namespace QuasaLix {
	/// <summary>
	/// This class allows to configure a pen. The pen will determined by brush and width.
	/// </summary>
	public class PenStyleSelector : System.Windows.Forms.UserControl {
		private System.Drawing.Rectangle Preview;
		private System.Drawing.Pen Frame;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.RadioButton SolidRB;
		private System.Windows.Forms.RadioButton DotRB;
		private System.Windows.Forms.RadioButton DashDotDotRB;
		private System.Windows.Forms.RadioButton DashDotRB;
		private System.Windows.Forms.RadioButton DashRB;
		private System.Drawing.Pen SamplePen;
		private System.Windows.Forms.Label CaptionLBL;

		public PenStyleSelector() {
			InitializeComponent();
			SolidRB.Tag			= System.Drawing.Drawing2D.DashStyle.Solid;
			DotRB.Tag			= System.Drawing.Drawing2D.DashStyle.Dot;
			DashDotDotRB.Tag	= System.Drawing.Drawing2D.DashStyle.DashDotDot;
			DashDotRB.Tag		= System.Drawing.Drawing2D.DashStyle.DashDot;
			DashRB.Tag			= System.Drawing.Drawing2D.DashStyle.Dash;
			// A null Tag fails the DashStyle type test in OnClickTypRB, so this button is the one
			// that turns the line off.
			NoFrameRB.Tag		= null;
			// Preview is in pixels, because OnPaint fills and frames it before it switches the
			// page unit.
			Preview = new System.Drawing.Rectangle(25,185,325,60);
			Frame = new System.Drawing.Pen(System.Drawing.Color.Black);
			PreviewBackGnd = new System.Drawing.SolidBrush(System.Drawing.Color.White);
			SamplePen = new System.Drawing.Pen(System.Drawing.Color.Black,0.5f);
			bNoLine = false;
			fGradientRotationAngel = 0.0f;
		}
		private System.Windows.Forms.NumericUpDown WidthChangerNUD;
		private System.Windows.Forms.Label PenWidthLabel;
		private System.Windows.Forms.Label MMLabel;
		private System.Windows.Forms.Button BrushButton;
		private System.Windows.Forms.RadioButton NoFrameRB;
		private System.Drawing.Brush PreviewBackGnd;
		private float fGradientRotationAngel;
		private bool bNoLine;

		/// <summary>
		/// Draw a preview rectangle with its pen.
		/// </summary>
		private void OnPaint(object sender, System.Windows.Forms.PaintEventArgs e) {
			e.Graphics.FillRectangle(PreviewBackGnd,Preview);
			e.Graphics.DrawRectangle(Frame,Preview);
			// Everything drawn after this line uses millimetres, including the line coordinates
			// and the pen width. Drawing the rectangle before this line keeps it in pixels.
			e.Graphics.PageUnit = System.Drawing.GraphicsUnit.Millimeter;
			if(!bNoLine)e.Graphics.DrawLine(SamplePen,10.0f,56.8f,88.0f,56.8f);
		}
		/// <summary>
		/// Gets or sets the angel in degree of the last used linear gradient brush.
		/// </summary>
		public float GradientRotationAngel {
			get {
				return fGradientRotationAngel;
			}
			set {
				fGradientRotationAngel = value;
			}
		}
		/// <summary>
		/// Start the brush selector and sets the last selected brush to the preview rectangle.
		/// </summary>
		private void BrushButton_Click(object sender, System.EventArgs e) {
			System.Drawing.Brush brush;
			BrushSelectDialog brushselector = new BrushSelectDialog();
			if(brushselector.ShowDialog(this) == System.Windows.Forms.DialogResult.OK) {
				brush = brushselector.CreatedBrush;
				if(brush is System.Drawing.Drawing2D.LinearGradientBrush) {
					fGradientRotationAngel = brushselector.GradientRotationAngel;
					// The stored angle and the preview bounds go to
					// RoundedRectangleReport.ScaleLinarGradientBrushRotated, and the pen takes the
					// brush that call returns.
					brush = RoundedRectangleReport.ScaleLinarGradientBrushRotated(((System.Drawing.Drawing2D.LinearGradientBrush)brush),new System.Drawing.RectangleF(Preview.Left,Preview.Top,Preview.Width,Preview.Height),fGradientRotationAngel);
				}
				SamplePen.Brush = brush;
				Invalidate();
			}
		}
		/// <summary>
		/// Is called if one of the RadioButtons is checked.
		/// It sets the line style of the rectangle pen. The rectangle structure
		/// always lookes like a line.
		/// </summary>
		private void OnClickTypRB(object sender, System.EventArgs e) {
			// Clearing the flag first means that picking a styled button after NoFrameRB makes the
			// line visible again.
			bNoLine = false;
			if(((System.Windows.Forms.Control)sender).Tag is System.Drawing.Drawing2D.DashStyle)SamplePen.DashStyle = (System.Drawing.Drawing2D.DashStyle)((System.Windows.Forms.Control)sender).Tag;
			else bNoLine = true;
			Invalidate();
		}
		/// <summary>
		/// Set the width of the preview pen.
		/// </summary>
		private void OnWidthChanged(object sender, System.EventArgs e) {
			SamplePen.Width = (float)WidthChangerNUD.Value;
			Invalidate();
		}
		/// <summary>
		/// Gets the created pen. Returns null if no pen style was selected e.g. NoFrameRB was checked.
		/// </summary>
		public System.Drawing.Pen CreatedPen {
			get {
				// The getter returns the control's own SamplePen instance, so later changes made
				// in the control affect a pen the caller already holds.
				if(!this.bNoLine)return SamplePen;
				else return null;
			}
			set {
				if(value != null) {
					// The caller's pen object is adopted, and from then on the width, brush and
					// style handlers modify it directly.
					SamplePen = value;
					try {
						// NumericUpDown throws when a value falls outside Minimum to Maximum, so a
						// width of 20 ends up at the minimum of 0.01. If the value changes,
						// ValueChanged then writes it into the pen's Width.
						WidthChangerNUD.Value = (decimal)value.Width;
					}
					catch(System.Exception) {
						WidthChangerNUD.Value = WidthChangerNUD.Minimum;
					}
					// Setting Checked in code does not raise Click, so OnClickTypRB does not run
					// here and bNoLine keeps its current value.
					switch(value.DashStyle) {
						case System.Drawing.Drawing2D.DashStyle.Dash:
							DashRB.Checked = true;
							break;
						case System.Drawing.Drawing2D.DashStyle.DashDot:
							DashDotRB.Checked = true;
							break;
						case System.Drawing.Drawing2D.DashStyle.DashDotDot:
							DashDotDotRB.Checked = true;
							break;
						case System.Drawing.Drawing2D.DashStyle.Dot:
							DotRB.Checked = true;
							break;
						case System.Drawing.Drawing2D.DashStyle.Solid:
							SolidRB.Checked = true;
							break;
						default:
							NoFrameRB.Checked = true;
							break;
					}
				}
			}
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if(disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// The spinner runs from 0.01 to 15 in steps of 0.5 with two decimals and starts at 0.1.
		/// Every radio button shares OnClickTypRB.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PenStyleSelector));
			this.SolidRB = new System.Windows.Forms.RadioButton();
			this.DotRB = new System.Windows.Forms.RadioButton();
			this.DashDotDotRB = new System.Windows.Forms.RadioButton();
			this.DashDotRB = new System.Windows.Forms.RadioButton();
			this.DashRB = new System.Windows.Forms.RadioButton();
			this.CaptionLBL = new System.Windows.Forms.Label();
			this.WidthChangerNUD = new System.Windows.Forms.NumericUpDown();
			this.PenWidthLabel = new System.Windows.Forms.Label();
			this.MMLabel = new System.Windows.Forms.Label();
			this.BrushButton = new System.Windows.Forms.Button();
			this.NoFrameRB = new System.Windows.Forms.RadioButton();
			((System.ComponentModel.ISupportInitialize)(this.WidthChangerNUD)).BeginInit();
			this.SuspendLayout();
			// 
			// SolidRB
			// 
			this.SolidRB.AccessibleDescription = null;
			this.SolidRB.AccessibleName = null;
			resources.ApplyResources(this.SolidRB, "SolidRB");
			this.SolidRB.BackgroundImage = null;
			this.SolidRB.Checked = true;
			this.SolidRB.Font = null;
			this.SolidRB.Name = "SolidRB";
			this.SolidRB.TabStop = true;
			this.SolidRB.UseVisualStyleBackColor = true;
			this.SolidRB.Click += new System.EventHandler(this.OnClickTypRB);
			// 
			// DotRB
			// 
			this.DotRB.AccessibleDescription = null;
			this.DotRB.AccessibleName = null;
			resources.ApplyResources(this.DotRB, "DotRB");
			this.DotRB.BackgroundImage = null;
			this.DotRB.Font = null;
			this.DotRB.Name = "DotRB";
			this.DotRB.UseVisualStyleBackColor = true;
			this.DotRB.Click += new System.EventHandler(this.OnClickTypRB);
			// 
			// DashDotDotRB
			// 
			this.DashDotDotRB.AccessibleDescription = null;
			this.DashDotDotRB.AccessibleName = null;
			resources.ApplyResources(this.DashDotDotRB, "DashDotDotRB");
			this.DashDotDotRB.BackgroundImage = null;
			this.DashDotDotRB.Font = null;
			this.DashDotDotRB.Name = "DashDotDotRB";
			this.DashDotDotRB.UseVisualStyleBackColor = true;
			this.DashDotDotRB.Click += new System.EventHandler(this.OnClickTypRB);
			// 
			// DashDotRB
			// 
			this.DashDotRB.AccessibleDescription = null;
			this.DashDotRB.AccessibleName = null;
			resources.ApplyResources(this.DashDotRB, "DashDotRB");
			this.DashDotRB.BackgroundImage = null;
			this.DashDotRB.Font = null;
			this.DashDotRB.Name = "DashDotRB";
			this.DashDotRB.UseVisualStyleBackColor = true;
			this.DashDotRB.Click += new System.EventHandler(this.OnClickTypRB);
			// 
			// DashRB
			// 
			this.DashRB.AccessibleDescription = null;
			this.DashRB.AccessibleName = null;
			resources.ApplyResources(this.DashRB, "DashRB");
			this.DashRB.BackgroundImage = null;
			this.DashRB.Font = null;
			this.DashRB.Name = "DashRB";
			this.DashRB.UseVisualStyleBackColor = true;
			this.DashRB.Click += new System.EventHandler(this.OnClickTypRB);
			// 
			// CaptionLBL
			// 
			this.CaptionLBL.AccessibleDescription = null;
			this.CaptionLBL.AccessibleName = null;
			resources.ApplyResources(this.CaptionLBL, "CaptionLBL");
			this.CaptionLBL.Name = "CaptionLBL";
			// 
			// WidthChangerNUD
			// 
			this.WidthChangerNUD.AccessibleDescription = null;
			this.WidthChangerNUD.AccessibleName = null;
			resources.ApplyResources(this.WidthChangerNUD, "WidthChangerNUD");
			this.WidthChangerNUD.DecimalPlaces = 2;
			this.WidthChangerNUD.Font = null;
			this.WidthChangerNUD.Increment = new decimal(new int[] {5, 0, 0, 65536});
			this.WidthChangerNUD.Maximum = new decimal(new int[] {15, 0, 0, 0});
			this.WidthChangerNUD.Minimum = new decimal(new int[] {1, 0, 0, 131072});
			this.WidthChangerNUD.Name = "WidthChangerNUD";
			this.WidthChangerNUD.Value = new decimal(new int[] {1, 0, 0, 65536});
			this.WidthChangerNUD.ValueChanged += new System.EventHandler(this.OnWidthChanged);
			// 
			// PenWidthLabel
			// 
			this.PenWidthLabel.AccessibleDescription = null;
			this.PenWidthLabel.AccessibleName = null;
			resources.ApplyResources(this.PenWidthLabel, "PenWidthLabel");
			this.PenWidthLabel.Font = null;
			this.PenWidthLabel.Name = "PenWidthLabel";
			// 
			// MMLabel
			// 
			this.MMLabel.AccessibleDescription = null;
			this.MMLabel.AccessibleName = null;
			resources.ApplyResources(this.MMLabel, "MMLabel");
			this.MMLabel.Font = null;
			this.MMLabel.Name = "MMLabel";
			// 
			// BrushButton
			// 
			this.BrushButton.AccessibleDescription = null;
			this.BrushButton.AccessibleName = null;
			resources.ApplyResources(this.BrushButton, "BrushButton");
			this.BrushButton.BackgroundImage = null;
			this.BrushButton.Font = null;
			this.BrushButton.Name = "BrushButton";
			this.BrushButton.UseVisualStyleBackColor = true;
			this.BrushButton.Click += new System.EventHandler(this.BrushButton_Click);
			// 
			// NoFrameRB
			// 
			this.NoFrameRB.AccessibleDescription = null;
			this.NoFrameRB.AccessibleName = null;
			resources.ApplyResources(this.NoFrameRB, "NoFrameRB");
			this.NoFrameRB.BackgroundImage = null;
			this.NoFrameRB.Font = null;
			this.NoFrameRB.Name = "NoFrameRB";
			this.NoFrameRB.UseVisualStyleBackColor = true;
			this.NoFrameRB.Click += new System.EventHandler(this.OnClickTypRB);
			// 
			// PenStyleSelector
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = null;
			this.Controls.Add(this.NoFrameRB);
			this.Controls.Add(this.BrushButton);
			this.Controls.Add(this.MMLabel);
			this.Controls.Add(this.PenWidthLabel);
			this.Controls.Add(this.WidthChangerNUD);
			this.Controls.Add(this.CaptionLBL);
			this.Controls.Add(this.DashRB);
			this.Controls.Add(this.DashDotRB);
			this.Controls.Add(this.DashDotDotRB);
			this.Controls.Add(this.DotRB);
			this.Controls.Add(this.SolidRB);
			this.DoubleBuffered = true;
			this.Font = null;
			this.Name = "PenStyleSelector";
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaint);
			((System.ComponentModel.ISupportInitialize)(this.WidthChangerNUD)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
