/*
 * Lets the user choose a fill brush: none, a solid color, a hatch pattern or a two-color linear
 * gradient, each with opacity and color settings on its own input panel. A selector radio button
 * picks the brush type, and MoveControlsInState stacks the radio buttons and shows only the panel
 * under the checked one. Every edit to a control runs CreateBrush to rebuild the brush from the
 * current control values and then FireBrushChangedEvent to report it. The color buttons' BackColor
 * is where the chosen colors are kept, so the brush is always read back from the controls rather
 * than stored separately. The CreatedBrush setter works the other way and loads an existing brush
 * into the controls.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace VisualizationEditor.PropertieControls
{
    public partial class BrushSelector : UserControl
    {
        /// <summary>
        /// One dialog is reused for every color button and seeded with that button's current color
        /// before each use.
        /// </summary>
        private ColorDialog _ColorDlg;
        /// <summary>
        /// Last brush built or assigned; null means no fill.
        /// </summary>
        private Brush _CreatedBrush;
        /// <summary>
        /// Receives the new brush (null for no fill) and the gradient angle in degrees.
        /// </summary>
        public delegate void BrushChanged(Brush b, float fRotation);
        public event BrushChanged OnBrushChanged;

        public BrushSelector()
        {
            InitializeComponent();
            this._ColorDlg = new ColorDialog();

            // Fills the style list from the HatchStyle enum; CreateBrush casts the selected item
            // straight back to HatchStyle.
            foreach (HatchStyle Style in Enum.GetValues(typeof(HatchStyle)))
            {
                this.HatchStyleCB.Items.Add(Style);
            }
            // Choosing the first style raises OnHatchStyleChanged, which builds a brush before any
            // listener can be attached.
            this.HatchStyleCB.SelectedIndex = 0;
            this.MoveControlsInState();
        }

        /// <summary>
        /// Lays the radio buttons out top to bottom from y = 0 in the order none, solid, hatch,
        /// gradient, putting the checked option's panel right under its button. Example: a 17-pixel
        /// radio button with a 3-pixel bottom margin at y = 0 places the next item at y = 20.
        /// </summary>
        private void MoveControlsInState()
        {
            int iYPos = 0;
            this.NoneFillRB.Location = new Point(0, iYPos);
            iYPos += this.NoneFillRB.Size.Height + this.NoneFillRB.Margin.Bottom;

            this.SolidColorRB.Location = new Point(0, iYPos);
            iYPos += this.SolidColorRB.Size.Height + this.SolidColorRB.Margin.Bottom;
            if (this.SolidColorRB.Checked)
            {
                this.SolidInputPanel.Location = new Point(0, iYPos);
                this.SolidInputPanel.Show();
                // Bottom already includes the panel's Y position, so the offset is assigned, not
                // added to.
                iYPos = this.SolidInputPanel.Bottom + this.SolidInputPanel.Margin.Bottom;
            }
            else
            {
                this.SolidInputPanel.Hide();
            }

            this.HatchRB.Location = new Point(0, iYPos);
            iYPos += this.HatchRB.Size.Height + this.HatchRB.Margin.Bottom;
            if (this.HatchRB.Checked)
            {
                this.HatchInputPanel.Location = new Point(0, iYPos);
                this.HatchInputPanel.Show();
                iYPos = this.HatchInputPanel.Bottom + this.HatchInputPanel.Margin.Bottom;
            }
            else
            {
                this.HatchInputPanel.Hide();
            }

            this.LiniarColorGradientRB.Location = new Point(0, iYPos);
            iYPos += this.LiniarColorGradientRB.Size.Height + this.LiniarColorGradientRB.Margin.Bottom;
            // The gradient option is last, so the offset is not advanced after its panel.
            if (this.LiniarColorGradientRB.Checked)
            {
                this.GradientColorInputPanel.Location = new Point(0, iYPos);
                this.GradientColorInputPanel.Show();
            }
            else
            {
                this.GradientColorInputPanel.Hide();
            }
        }

        /// <summary>
        /// Only enables or disables the no-fill radio button; its checked state is left unchanged.
        /// </summary>
        public bool EnableNoneFill
        {
            set
            {
                this.NoneFillRB.Enabled = value;
            }
            get
            {
                return this.NoneFillRB.Enabled;
            }
        }

        /// <summary>
        /// Wired to all four radio buttons, so it runs for each button whose checked state flips.
        /// </summary>
        private void OnCheckChanged(object sender, EventArgs e)
        {
            this.MoveControlsInState();
            this.CreateBrush();
            this.FireBrushChangedEvent();
        }

        private void OnColorButtonCicked(object sender, EventArgs e)
        {
            // The sender is one of the color buttons, whose face color holds the chosen color.
            this._ColorDlg.Color = (sender as Control).BackColor;
            if (this._ColorDlg.ShowDialog(this) == DialogResult.OK)
            {
                (sender as Control).BackColor = this._ColorDlg.Color;
            }
            // The brush is rebuilt and reported even when the dialog is cancelled.
            this.CreateBrush();
            this.FireBrushChangedEvent();
        }

        private void OnOpacityChanged(object sender, EventArgs e)
        {
            this.CreateBrush();
            this.FireBrushChangedEvent();
        }

        private void OnRotationAngelChanged(object sender, EventArgs e)
        {
           this.CreateBrush();
           this.FireBrushChangedEvent();
        }

        private void CreateBrush()
        {
            if (this.NoneFillRB.Checked)
            {
                this._CreatedBrush = null;
             }
            else if (this.SolidColorRB.Checked)
            {
                // Opacity is a percentage turned into alpha by multiplying by 2.55 and truncating:
                // 100 gives 255 and 50 gives 127. FromArgb keeps the button's RGB and replaces
                // only its alpha.
                this._CreatedBrush = new SolidBrush(Color.FromArgb((int)((float)this.SolidColorOpacityNUD.Value * 2.55f), this.SolidColorButt.BackColor));
            }
            else if (this.HatchRB.Checked)
            {
                this._CreatedBrush = new HatchBrush((HatchStyle)HatchStyleCB.SelectedItem,
                                                    Color.FromArgb((int)((float)this.HatchForeColorOpacityNUD.Value * 2.55f), this.HatchForeColorButt.BackColor), 
                                                    Color.FromArgb((int)((float)this.HatchBackColorOpacityNUD.Value * 2.55f), this.HatchBackColorButt.BackColor));
            }
            else if (this.LiniarColorGradientRB.Checked)
            {
                // The gradient runs across a fixed 100 by 100 rectangle at the angle from the
                // angle box, which the designer limits to 360.
                this._CreatedBrush = new LinearGradientBrush(new Rectangle(0, 0, 100, 100),
                                                             Color.FromArgb((int)((float)this.ColorGrdaient1OpacityNUD.Value * 2.55f), this.GradientColor1Butt.BackColor),
                                                             Color.FromArgb((int)((float)this.ColorGradient2OpacityNUD.Value * 2.55f), this.GradientColor2Butt.BackColor),
                                                             (float)this.ColorAngelNUD.Value);
            }
        }

        private void FireBrushChangedEvent()
        {
            if (this.OnBrushChanged != null)
            {
                // The angle is sent with every brush type, not only gradients.
                this.OnBrushChanged(this._CreatedBrush, (float)this.ColorAngelNUD.Value);
            }
        }

        private void OnHatchStyleChanged(object sender, EventArgs e)
        {
            this.CreateBrush();
            this.FireBrushChangedEvent();
        }

        /// <summary>
        /// Setting checks the matching radio button, which rebuilds and reports a brush at once,
        /// then copies the colors and opacities into the controls. Each color is written before its
        /// opacity so that the rebuild caused by the opacity change sees the new color.
        /// </summary>
        public Brush CreatedBrush
        {
            set
            {
                this._CreatedBrush = value;
                if (this._CreatedBrush == null)
                {
                    this.NoneFillRB.Checked = true;
                    this.SolidColorRB.Checked = false;
                    this.HatchRB.Checked = false;
                    this.LiniarColorGradientRB.Checked = false;
                }
                else if (this._CreatedBrush is SolidBrush)
                {
                    this.NoneFillRB.Checked = false;
                    this.SolidColorRB.Checked = true;
                    this.HatchRB.Checked = false;
                    this.LiniarColorGradientRB.Checked = false;

                    this.SolidColorButt.BackColor = (value as SolidBrush).Color;
                    // Alpha goes back to a percentage: an alpha of 255 gives 100 and an alpha of
                    // 128 gives about 50.2.
                    this.SolidColorOpacityNUD.Value = (decimal)(this.SolidColorButt.BackColor.A * 100f / 255f);
                }
                else if (this._CreatedBrush is HatchBrush)
                {
                    this.NoneFillRB.Checked = false;
                    this.SolidColorRB.Checked = false;
                    this.HatchRB.Checked = true;
                    this.LiniarColorGradientRB.Checked = false;

                    this.HatchForeColorButt.BackColor = (value as HatchBrush).ForegroundColor;
                    this.HatchForeColorOpacityNUD.Value = (decimal)(this.HatchForeColorButt.BackColor.A * 100f / 255f);
                    this.HatchBackColorButt.BackColor = (value as HatchBrush).BackgroundColor;
                    this.HatchBackColorOpacityNUD.Value = (decimal)(this.HatchBackColorButt.BackColor.A * 100f / 255f);
                }
                else if (this._CreatedBrush is LinearGradientBrush)
                {
                    this.NoneFillRB.Checked = false;
                    this.SolidColorRB.Checked = false;
                    this.HatchRB.Checked = false;
                    this.LiniarColorGradientRB.Checked = true;

                    // LinearColors holds the gradient's start and end colors.
                    this.GradientColor1Butt.BackColor = (value as LinearGradientBrush).LinearColors[0];
                    this.ColorGrdaient1OpacityNUD.Value = (decimal)(this.GradientColor1Butt.BackColor.A * 100f / 255f);
                    this.GradientColor2Butt.BackColor = (value as LinearGradientBrush).LinearColors[1];
                    this.ColorGradient2OpacityNUD.Value = (decimal)(this.GradientColor2Butt.BackColor.A * 100f / 255f);
                }
            }

            // Each read builds a new brush from the current control values.
            get
            {
                this.CreateBrush();
                return this._CreatedBrush;
            }
        }

        public float RotationAngel
        {
            get
            {
                return (float)this.ColorAngelNUD.Value;
            }
            set
            {
                // A value outside the angle box's range makes NumericUpDown throw, and a changed
                // value rebuilds and reports the brush.
                this.ColorAngelNUD.Value = (decimal)value;
            }
        }
    }
}
