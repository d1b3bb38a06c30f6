/*
 * Shows a color legend for an intensity palette: a vertical gradient bar with one label per entry
 * boundary, each label placed at its intensity and filled with that intensity's color. Assigning
 * Pallete records the intensity range, converts the palette to percent to build the gradient
 * brush, scales it back to intensities and repaints, and OnResize repeats that cycle. OnPaint
 * draws only when both the palette and the brush exist.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;

namespace DADView
{
    public class DisplayColorIntensityForm : Form
    {
        private ColorIntesityPalette _Pallete;
        private LinearGradientBrush _PalleteDisplay;
        /// <summary>
        /// Bar area, fixed in the constructor from the form's height at that time.
        /// </summary>
        private Rectangle _GradientDisplayRect;
        private Font _ValueFont;
        /// <summary>
        /// Intensity range mapped onto the bar's height; 0 to 100 when the palette has fewer than
        /// two entries.
        /// </summary>
        private float _fMinIntensity;
        private float _fMaxIntensity;
        private System.ComponentModel.IContainer components;

        public DisplayColorIntensityForm()
        {
            InitializeComponent();
            _Pallete = null;
            _PalleteDisplay = null;
            // 50 px wide at (10, 15), ending 50 px above the form's bottom.
            _GradientDisplayRect = new Rectangle(10, 15, 50, Height - 65);
            _ValueFont = new Font("Microsoft Sans Serif", 10);
        }

        private void OnPaint(object sender, PaintEventArgs e)
        {
            Graphics graph = e.Graphics;
            graph.SmoothingMode = SmoothingMode.HighQuality;
            graph.InterpolationMode = InterpolationMode.HighQualityBicubic;
            graph.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;

            if (_PalleteDisplay != null && _Pallete != null)
            {
                graph.FillRectangle(_PalleteDisplay, _GradientDisplayRect);
                graph.DrawRectangle(Pens.Black, _GradientDisplayRect);

                // Labels each entry's lower bound, and after the loop the last entry's upper
                // bound, so n entries give n + 1 labels.
                for (int i = 0; i < _Pallete.ColorPalette.Length; i++)
                {
                    float valueHeight = _Pallete.ColorPalette[i].fMin;
                    DrawIntensityLabel(graph, valueHeight);
                }
                if (_Pallete.ColorPalette.Length > 0)
                    DrawIntensityLabel(graph, _Pallete.ColorPalette[_Pallete.ColorPalette.Length - 1].fMax);
            }
        }

        private void DrawIntensityLabel(Graphics g, float Intensity)
        {
            // Linear map from intensity to y, with the range minimum at Top and the maximum at
            // Bottom, e.g. Top 15, height 200 and range 0 to 100 give a factor of 2, so 25 lands
            // at 65.
            float iScaleFactor = (_GradientDisplayRect.Bottom - _GradientDisplayRect.Top) / (_fMaxIntensity - _fMinIntensity);
            int labelPos = (int)(iScaleFactor * Intensity + (float)(_GradientDisplayRect.Top - (iScaleFactor * _fMinIntensity)));

            string strText = Intensity.ToString("N2") + " mV";
            SizeF iTextSize = g.MeasureString(strText, _ValueFont);

            // An 85 px wide box 20 px right of the bar, centered vertically on labelPos; the line
            // joins the bar's edge to the box's middle.
            Rectangle labelRect = new Rectangle(_GradientDisplayRect.Right + 20, labelPos - (int)(iTextSize.Height / 2) - 1, 85, (int)iTextSize.Height + 1);
            g.DrawLine(Pens.Black, _GradientDisplayRect.Right, labelRect.Top + (labelRect.Height / 2) + 1, labelRect.Left, labelRect.Top + (labelRect.Height / 2) + 1);
            g.FillRectangle(new SolidBrush(_Pallete.GetColorOnIntesity(Intensity)), labelRect);
            g.DrawRectangle(Pens.Black, labelRect);
            g.DrawString(strText, _ValueFont, Brushes.Black, labelRect.Left + (labelRect.Width / 2) - (int)(iTextSize.Width / 2), labelRect.Top + 1 + (labelRect.Height / 2) - iTextSize.Height / 2);
        }

        public ColorIntesityPalette Pallete
        {
            get { return _Pallete; }
            set
            {
                _Pallete = value;
                // The range is read before the conversion to percent, from the first entry's fMin
                // and the last entry's fMax.
                if (_Pallete.ColorPalette.Length > 1)
                {
                    _fMinIntensity = _Pallete.ColorPalette[0].fMin;
                    _fMaxIntensity = _Pallete.ColorPalette[_Pallete.ColorPalette.Length - 1].fMax;
                }
                else
                {
                    _fMinIntensity = 0;
                    _fMaxIntensity = 100;
                }
                // The conversion to percent has to come before CreatePallete, which divides
                // midpoints by 100; scaling back afterwards lets painting and GetColorOnIntesity
                // work in intensity units.
                _Pallete.ScaleToPercent();
                CreatePallete();
                _Pallete.ScalePercentPaletteOnIntensity(_fMinIntensity, _fMaxIntensity);
                Invalidate();
            }
        }

        private void CreatePallete()
        {
            if (_PalleteDisplay != null)
                _PalleteDisplay.Dispose();
            // A 90 degree angle runs the gradient top to bottom over the bar; the white colors are
            // replaced by the blend.
            _PalleteDisplay = new LinearGradientBrush(_GradientDisplayRect, Color.White, Color.White, 90.0f);
            if (_Pallete.ColorPalette.Length > 1)
            {
                Color[] colors = new Color[_Pallete.ColorPalette.Length];
                float[] positions = new float[_Pallete.ColorPalette.Length];
                for (int i = 0; i < _Pallete.ColorPalette.Length; i++)
                {
                    colors[i] = _Pallete.ColorPalette[i].IntesityColor;
                    // Each color sits at its entry's percent midpoint over 100, e.g. 20 to 40
                    // gives 0.3; the ends are then forced to 0 and 1, as ColorBlend requires.
                    positions[i] = (_Pallete.ColorPalette[i].fMin + ((_Pallete.ColorPalette[i].fMax - _Pallete.ColorPalette[i].fMin) / 2.0f)) / 100.0f;
                }
                positions[0] = 0;
                positions[positions.Length - 1] = 1;

                ColorBlend blend = new ColorBlend();
                blend.Colors = colors;
                blend.Positions = positions;
                _PalleteDisplay.InterpolationColors = blend;
            }
            else
            {
                // With fewer than two entries the bar is solid black.
                Color[] colors = new Color[] { Color.Black, Color.Black };
                float[] positions = new float[] { 0, 1 };

                ColorBlend blend = new ColorBlend();
                blend.Colors = colors;
                blend.Positions = positions;
                _PalleteDisplay.InterpolationColors = blend;
            }
        }

        private void OnResize(object sender, EventArgs e)
        {
            // Same cycle as the Pallete setter; the bar rectangle is not recomputed, so the bar
            // keeps its constructor size.
            _Pallete.ScaleToPercent();
            CreatePallete();
            _Pallete.ScalePercentPaletteOnIntensity(_fMinIntensity, _fMaxIntensity);
            Invalidate();
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DisplayColorIntensityForm));
            this.SuspendLayout();
            // 
            // DisplayColorIntensityForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DisplayColorIntensityForm";
            this.ShowInTaskbar = false;
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaint);
            this.Resize += new System.EventHandler(this.OnResize);
            this.ResumeLayout(false);

        }
    }
}
