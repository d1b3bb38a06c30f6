using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace CalteBex.PropertieControls
{
    /// <summary>
    /// Supports the selection of the brush that should be used to fill a object.
    /// </summary>
    public partial class BrushSelector : UserControl
    {
        /// <summary>
        /// Delegate for events that indicate that the brush has changed
        /// </summary>
        /// <param name="b">The new brush</param>
        /// <param name="fRotation">The rotation angel of the gradient</param>
        public delegate void BrushChanged(Brush b, float fRotation);

        /// <summary>
        /// Constructor
        /// </summary>
        public BrushSelector()
        {
            InitializeComponent();

            // Make all reqired initializations
            _ColorDlg = new ColorDialog();

            // The items are boxed HatchStyle values, so SelectedItem can be cast straight back to
            // HatchStyle.
            foreach (HatchStyle HStyleWalk in Enum.GetValues(typeof(HatchStyle)))
                HatchStyleCB.Items.Add(HStyleWalk);
            // The hatch branch of CreateBrush casts SelectedItem, so a style has to be selected.
            // Setting the index already runs OnHatchStyleChanged, before any subscriber can be
            // attached.
            HatchStyleCB.SelectedIndex = 0;

            MoveControlsInState();
        }

        /// <summary>
        /// Moves the in user enterted states in such order that the system ist easy to use
        /// </summary>
        private void MoveControlsInState()
        {
            // Options are stacked from the top at x = 0. Only the panel of the checked option is
            // shown, directly under its radio button, and the options below move down by its
            // height.
            int YPos = 0;


            NoneFillRB.Location = new Point(0, YPos);
            YPos += NoneFillRB.Size.Height + NoneFillRB.Margin.Bottom;

            SolidColorRB.Location = new Point(0, YPos);
            YPos += SolidColorRB.Size.Height + SolidColorRB.Margin.Bottom;

            if (SolidColorRB.Checked)
            {
                SolidInputPanel.Location = new Point(0, YPos);
                SolidInputPanel.Show();
                // Bottom already includes the panel's top, so YPos is replaced here, not
                // increased.
                YPos = SolidInputPanel.Bottom + SolidInputPanel.Margin.Bottom;
            }
            else
                SolidInputPanel.Hide();

            HatchRB.Location = new Point(0, YPos);
            YPos += HatchRB.Size.Height + HatchRB.Margin.Bottom;

            if (HatchRB.Checked)
            {
                HatchInputPanel.Location = new Point(0, YPos);
                HatchInputPanel.Show();
                YPos = HatchInputPanel.Bottom + HatchInputPanel.Margin.Bottom;
            }
            else
                HatchInputPanel.Hide();

            LiniarColorGradientRB.Location = new Point(0, YPos);
            YPos += LiniarColorGradientRB.Size.Height + LiniarColorGradientRB.Margin.Bottom;

            if (LiniarColorGradientRB.Checked)
            {
                GradientColorInputPanel.Location = new Point(0, YPos);
                GradientColorInputPanel.Show();
            }
            else
                GradientColorInputPanel.Hide();
        }

        /// <summary>
        /// Wether the user can select the option to do not fill the brush
        /// </summary>
        public bool EnableNoneFill
        {
            get 
            { 
                return NoneFillRB.Enabled; 
            }
            set 
            { 
                NoneFillRB.Enabled = value; 
            }
        }

        /// <summary>
        /// Occurs when ever a other "fill" mode is selected
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCheckChanged(object sender, EventArgs e)
        {
            MoveControlsInState();
            CreateBrush();
            FireBrushChangedEvent();
        }

        /// <summary>
        /// Occurs when someone is happy with the color and wants it
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnColorButtonCicked(object sender, EventArgs e)
        {
            // The dialog starts on the button's current colour. The button's BackColor is the
            // stored colour, and opacity is kept apart in its own NumericUpDown.
            _ColorDlg.Color = (sender as Control).BackColor;
            if (_ColorDlg.ShowDialog(this) == DialogResult.OK)
                (sender as Control).BackColor = _ColorDlg.Color;

            // This runs even when the dialog is cancelled, so the event is raised with unchanged
            // colours.
            CreateBrush();
            FireBrushChangedEvent();
        }

        /// <summary>
        /// Occurs when the user sets another opacity level
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnOpacityChanged(object sender, EventArgs e)
        {
            CreateBrush();
            FireBrushChangedEvent();
        }

        /// <summary>
        /// Occurs when the user sets another rotation angel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnRotationAngelChanged(object sender, EventArgs e)
        {
            CreateBrush();
            FireBrushChangedEvent();
        }

        /// <summary>
        /// Creates the brush that ist realized by the user inputs
        /// </summary>
        private void CreateBrush()
        {
            // Opacity is kept as a percentage 0..100 and scaled to alpha 0..255, with the fraction
            // cut off. For example, 100 gives 255 and 50 gives 127.
            if (NoneFillRB.Checked)
                _CreatedBrush = null;
            else if (SolidColorRB.Checked)
                _CreatedBrush = new SolidBrush(Color.FromArgb((int)((float)SolidColorOpacityNUD.Value * 2.55f), SolidColorButt.BackColor));
            else if (HatchRB.Checked)
                _CreatedBrush = new HatchBrush((HatchStyle)HatchStyleCB.SelectedItem,
                    Color.FromArgb((int)((float)HatchForeColorOpacityNUD.Value * 2.55f), HatchForeColorButt.BackColor),
                    Color.FromArgb((int)((float)HatchBackColorOpacityNUD.Value * 2.55f), HatchBackColorButt.BackColor));
            else if (LiniarColorGradientRB.Checked)
                _CreatedBrush = new LinearGradientBrush(new Rectangle(0, 0, 100, 100),
                    Color.FromArgb((int)((float)ColorGrdaient1OpacityNUD.Value * 2.55f), GradientColor1Butt.BackColor),
                    Color.FromArgb((int)((float)ColorGradient2OpacityNUD.Value * 2.55f), GradientColor2Butt.BackColor), (float)ColorAngelNUD.Value);
        }

        /// <summary>
        /// Creates the 'OnBrushChanged" event
        /// </summary>
        private void FireBrushChangedEvent()
        {
            // The gradient angle is passed for every kind of brush, including null.
            if (OnBrushChanged != null)
                OnBrushChanged(_CreatedBrush, (float)ColorAngelNUD.Value);
        }

        /// <summary>
        /// Occurs when ever the user selects another hatch style
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnHatchStyleChanged(object sender, EventArgs e)
        {
            CreateBrush();
            FireBrushChangedEvent();
        }

        /// <summary>
        /// The brush that is to be edited
        /// </summary>
        public Brush CreatedBrush
        {
            get
            {
                // Each read builds a new brush from the current control state, so it does not
                // return the instance handed to the setter.
                CreateBrush();
                return _CreatedBrush;
            }

            set
            {
                _CreatedBrush = value;
                if (value == null)
                {
                    // Each Checked change runs OnCheckChanged, so OnBrushChanged can fire several
                    // times during this setter. The radio buttons are switched before the colours
                    // are copied, so these events carry brushes built from the old colours.
                    NoneFillRB.Checked = true;
                    SolidColorRB.Checked = false;
                    HatchRB.Checked = false;
                    LiniarColorGradientRB.Checked = false;
                }
                else if (value as SolidBrush != null)
                {
                    NoneFillRB.Checked = false;
                    SolidColorRB.Checked = true;
                    HatchRB.Checked = false;
                    LiniarColorGradientRB.Checked = false;

                    SolidColorButt.BackColor = (value as SolidBrush).Color;
                    // Alpha 0..255 becomes a percentage. For example, A = 255 gives 100 and A = 0
                    // gives 0.
                    SolidColorOpacityNUD.Value = (decimal)((float)(value as SolidBrush).Color.A * 100.0f / 255.0f);
                }
                else if (_CreatedBrush as HatchBrush != null)
                {
                    NoneFillRB.Checked = false;
                    SolidColorRB.Checked = false;
                    HatchRB.Checked = true;
                    LiniarColorGradientRB.Checked = false;

                    HatchStyleCB.SelectedItem = (value as HatchBrush).HatchStyle;
                    HatchForeColorButt.BackColor = (value as HatchBrush).ForegroundColor;
                    HatchForeColorOpacityNUD.Value = (decimal)((float)(value as HatchBrush).ForegroundColor.A * 100.0f / 255.0f);
                    HatchBackColorButt.BackColor = (value as HatchBrush).BackgroundColor;
                    HatchBackColorOpacityNUD.Value = (decimal)((float)(value as HatchBrush).BackgroundColor.A * 100.0f / 255.0f);
                }
                else if (value as LinearGradientBrush != null)
                {
                    NoneFillRB.Checked = false;
                    SolidColorRB.Checked = false;
                    HatchRB.Checked = false;
                    LiniarColorGradientRB.Checked = true;

                    // LinearColors holds the start and end colour. The angle is not read from the
                    // brush, so RotationAngel has to be set on its own.
                    GradientColor1Butt.BackColor = (value as LinearGradientBrush).LinearColors[0];
                    ColorGrdaient1OpacityNUD.Value = (decimal)((float)(value as LinearGradientBrush).LinearColors[0].A * 100.0f / 255.0f);
                    GradientColor2Butt.BackColor = (value as LinearGradientBrush).LinearColors[1];
                    ColorGradient2OpacityNUD.Value = (decimal)((float)(value as LinearGradientBrush).LinearColors[1].A * 100.0f / 255.0f);
                }
                // Every Checked or Value change above raises its change handler, which rebuilds
                // _CreatedBrush from the controls. Assigning again keeps the brush that was passed
                // in.
                _CreatedBrush = value; 
            }
        }

        /// <summary>
        /// The rotation angel if brush is a Gradient-Brush. Invalid in other cases
        /// </summary>
        public float RotationAngel
        {
            get { return (float)ColorAngelNUD.Value; }
            // NumericUpDown throws ArgumentOutOfRangeException outside its Minimum..Maximum, and
            // the Maximum is 360. A successful set also raises OnBrushChanged through
            // OnRotationAngelChanged.
            set { ColorAngelNUD.Value = (decimal)value; }
        }

        /// <summary>
        /// Raised when ever the brush is changed by the user
        /// </summary>
        public event BrushChanged OnBrushChanged;

        /// <summary>
        /// The dialog to select any color
        /// </summary>
        private ColorDialog _ColorDlg;

        /// <summary>
        /// The brush that the user has configurated
        /// </summary>
        private Brush _CreatedBrush;
    }
}
