/*
 * Edits the DAD settings held in a ConfigurationFile's DADSource. FillControls copies each setting
 * into a control, and the OK handler parses every control back, writing what it can and raising
 * OnHideMe only when nothing failed. A write-protection flag, toggled by clicking the help label,
 * locks the wave range and the diode count. While locked, any edit to the five coefficient boxes
 * recomputes the wave range as the coefficient polynomial evaluated at zero and at the diode
 * count. BeforShow refills the controls before display and disables them all for a reprocess view,
 * and painting fills the control with a gradient brush built once in the constructor.
 */
namespace SytaRio
{
    using SolbeVo.Configuration;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Reflection;
    using System.Resources;
    using System.Threading;
    using System.Windows.Forms;

    public class DADPropertie : UserControl, ConfigurationPropertieControl
    {
        /// <summary>
        /// Shared configuration whose DADSource is read by FillControls and written by
        /// OKButt_Click. FillControls skips everything when DADSource is null, while OKButt_Click
        /// does not check, so every one of its writes then fails and the error message appears.
        /// </summary>
        private ConfigurationFile _Config;
        /// <summary>
        /// Gradient brush built once by SetupBackground and reused on every paint; its gradient
        /// rectangle is the control size at the time it was built.
        /// </summary>
        private Brush _Background;
        private ResourceManager _rm;
        /// <summary>
        /// True while wave min, wave max and diode count are locked; only in this state do
        /// coefficient edits recompute the wave range. It starts true and is set true again by
        /// every FillControls that finds a DAD source.
        /// </summary>
        private bool _bWriteProtection;
        /// <summary>
        /// Backing delegate for OnHideMe, invoked by HideMe with this control as its argument.
        /// </summary>
        private ConfigurationElementManager.HidePropertie OnHidePropertie;
        private IContainer components = null;
        private Label IntegrationLBL;
        private Label ResolutionLBL;
        private Label IntensityRangeLBL;
        private Label WaveRangeLBL;
        private Label SliceWidthLBL;
        private Label DiodesLBL;
        private Label MaxBaseLBL;
        private Label SlopseSenseLBL;
        private Label SkimRatioLBL;
        private Label FilterFactorLBL;
        private ComboBox FilterFaktorCB;
        private Label P0LBL;
        private Label P1LBL;
        private Label P3LBL;
        private Label P2LBL;
        private Label P4LBL;
        private Label label17;
        private Label label18;
        private ExitButton ExitButton;
        private Label DADTitleLBL;
        private Button OKButt;
        private NumericUpDown WaveMaxNUD;
        private NumericUpDown MaxIntensityNUD;
        private NumericUpDown SkimRatioNUD;
        private NumericUpDown MaxBaseNUD;
        private NumericUpDown SlopseSenseNUD;
        private NumericUpDown SliceWidthNUD;
        private NumericUpDown DiodesNUD;
        private NumericUpDown MinIntensityNUD;
        private NumericUpDown WaveMinNUD;
        private NumericUpDown ResolutionNUD;
        private NumericUpDown IntegrationNUD;
        private TextBox P0EB;
        private TextBox P1EB;
        private TextBox P2EB;
        private TextBox P3EB;
        private TextBox P4EB;
        private CheckBox SaveDADCB;
        private Label DADParameterLBL;
        private TextBox DADParameterEB;
        private Label InputHelpLBL;

        public event ConfigurationElementManager.HidePropertie OnHideMe
        {
            // Combines the current list with value and publishes it with CompareExchange. If
            // another thread changed the field in between, the exchange returns a different list,
            // and the loop retries from that list.
            add
            {
                ConfigurationElementManager.HidePropertie pdiagPropertie2;
                ConfigurationElementManager.HidePropertie onHidePropertie = this.OnHidePropertie;
                do
                {
                    pdiagPropertie2 = onHidePropertie;
                    ConfigurationElementManager.HidePropertie pdiagPropertie3 = (ConfigurationElementManager.HidePropertie) Delegate.Combine(pdiagPropertie2, value);
                    onHidePropertie = Interlocked.CompareExchange<ConfigurationElementManager.HidePropertie>(ref this.OnHidePropertie, pdiagPropertie3, pdiagPropertie2);
                }
                while (onHidePropertie != pdiagPropertie2);
            }
            // Same retry loop as add, using Delegate.Remove; removing a handler that was never
            // added leaves the list unchanged.
            remove
            {
                ConfigurationElementManager.HidePropertie pdiagPropertie2;
                ConfigurationElementManager.HidePropertie onHidePropertie = this.OnHidePropertie;
                do
                {
                    pdiagPropertie2 = onHidePropertie;
                    ConfigurationElementManager.HidePropertie pdiagPropertie3 = (ConfigurationElementManager.HidePropertie) Delegate.Remove(pdiagPropertie2, value);
                    onHidePropertie = Interlocked.CompareExchange<ConfigurationElementManager.HidePropertie>(ref this.OnHidePropertie, pdiagPropertie3, pdiagPropertie2);
                }
                while (onHidePropertie != pdiagPropertie2);
            }
        }

        /// <summary>
        /// SetupBackground runs after InitializeComponent because the brush rectangle uses the
        /// Width and Height in effect once the designer layout is applied.
        /// </summary>
        public DADPropertie(ConfigurationFile cfg)
        {
            this.InitializeComponent();
            this._rm = new ResourceManager("SytaRio.LocalStrings.Strings", Assembly.GetExecutingAssembly());
            this._Config = cfg;
            this._bWriteProtection = true;
            this.SetupBackground();
        }

        /// <summary>
        /// Scales by 10^n, adds 0.5 and truncates through an int cast. For example, 1.26 with 1
        /// place gives 12.6 + 0.5 = 13.1, then 13, then 1.3. Because the cast truncates toward
        /// zero, negative values round differently, e.g. -1.26 gives -12.1, then -12, then -1.2.
        /// </summary>
        private double Round(double value, int nDecimalPlaces)
        {
            return ((double) ((int) ((value * Math.Pow(10.0, (double) nDecimalPlaces)) + 0.5))) / Math.Pow(10.0, (double) nDecimalPlaces);
        }

        /// <summary>
        /// Loads every DAD setting into its control and shows a single message if any of them could
        /// not be loaded.
        /// </summary>
        private void FillControls()
        {
            bool flag = false;
            // With no DAD source the controls keep their current values and no message appears.
            if (this._Config.DADSource != null)
            {
                // Re-locks on every fill, so an earlier unlock does not survive a refill.
                this._bWriteProtection = true;
                this.InputHelpLBL.Text = this._rm.GetString("DisableDADInputHelp");
                this.WaveMinNUD.Enabled = false;
                this.WaveMinNUD.ReadOnly = true;
                // A zero increment makes the up/down arrows step by nothing, which together with
                // ReadOnly leaves the value unchangeable.
                this.WaveMinNUD.Increment = 0M;
                this.WaveMaxNUD.Enabled = false;
                this.WaveMaxNUD.ReadOnly = true;
                this.WaveMaxNUD.Increment = 0M;
                this.DiodesNUD.Enabled = false;
                this.DiodesNUD.ReadOnly = true;
                this.DiodesNUD.Increment = 0M;
                // Each setting gets its own try, so one bad value, such as a number outside a
                // control's Minimum and Maximum that the NumericUpDown setter rejects, still lets
                // the rest load; the flag gathers failures into one message.
                try
                {
                    this.IntegrationNUD.Value = this._Config.DADSource.Integration;
                }
                catch (Exception)
                {
                    flag = true;
                }
                try
                {
                    this.ResolutionNUD.Value = (decimal) this._Config.DADSource.Resolution;
                }
                catch (Exception)
                {
                    flag = true;
                }
                try
                {
                    this.WaveMinNUD.Value = (decimal) this._Config.DADSource.WaveMin;
                }
                catch (Exception)
                {
                    flag = true;
                }
                try
                {
                    this.WaveMaxNUD.Value = (decimal) this._Config.DADSource.WaveMax;
                }
                catch (Exception)
                {
                    flag = true;
                }
                try
                {
                    this.MinIntensityNUD.Value = this._Config.DADSource.Min;
                }
                catch (Exception)
                {
                    flag = true;
                }
                try
                {
                    this.MaxIntensityNUD.Value = this._Config.DADSource.Max;
                }
                catch (Exception)
                {
                    flag = true;
                }
                try
                {
                    // Diodes is loaded before the coefficients because each coefficient text
                    // change fires OnCoeffinciantsChanged, which reads DiodesNUD.
                    this.DiodesNUD.Value = this._Config.DADSource.Diodes;
                }
                catch (Exception)
                {
                    flag = true;
                }
                try
                {
                    this.SliceWidthNUD.Value = this._Config.DADSource.Slicewidth;
                }
                catch (Exception)
                {
                    flag = true;
                }
                try
                {
                    this.SlopseSenseNUD.Value = this._Config.DADSource.Slopesens;
                }
                catch (Exception)
                {
                    flag = true;
                }
                try
                {
                    this.MaxBaseNUD.Value = this._Config.DADSource.Maxbase;
                }
                catch (Exception)
                {
                    flag = true;
                }
                try
                {
                    this.SkimRatioNUD.Value = this._Config.DADSource.Skimratio;
                }
                catch (Exception)
                {
                    flag = true;
                }
                try
                {
                    this.FilterFaktorCB.SelectedItem = this._Config.DADSource.Filter.ToString();
                }
                catch (Exception)
                {
                    flag = true;
                }
                try
                {
                    // Each assignment that changes a box's text fires OnCoeffinciantsChanged under
                    // the lock. When the boxes parse, the WaveMin and WaveMax loaded above are
                    // therefore replaced by polynomial values computed from the coefficients as
                    // they stand after that change.
                    this.P0EB.Text = this._Config.DADSource.P0.ToString();
                }
                catch (Exception)
                {
                    flag = true;
                }
                try
                {
                    this.P1EB.Text = this._Config.DADSource.P1.ToString();
                }
                catch (Exception)
                {
                    flag = true;
                }
                try
                {
                    this.P2EB.Text = this._Config.DADSource.P2.ToString();
                }
                catch (Exception)
                {
                    flag = true;
                }
                try
                {
                    this.P3EB.Text = this._Config.DADSource.P3.ToString();
                }
                catch (Exception)
                {
                    flag = true;
                }
                try
                {
                    this.P4EB.Text = this._Config.DADSource.P4.ToString();
                }
                catch (Exception)
                {
                    flag = true;
                }
                // These two lines are not in a try, so an exception here leaves FillControls at
                // once and the message below is not shown.
                this.SaveDADCB.Checked = this._Config.DADSource.RecordDADData;
                this.DADParameterEB.Text = this._Config.DADSource.Parameter;
            }
            if (flag)
            {
                MessageBox.Show(this, this._rm.GetString("InvalidConfigValue"), "Configurator", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Refills from the configuration, then enables every input only when bReprocessView is
        /// false. The wave and diode controls enabled here keep the ReadOnly setting and zero
        /// increment from FillControls, so they stay locked until the help label is clicked.
        /// </summary>
        public void BeforShow(bool bReprocessView)
        {
            this.FillControls();
            this.IntegrationNUD.Enabled = !bReprocessView;
            this.ResolutionNUD.Enabled = !bReprocessView;
            this.WaveMinNUD.Enabled = !bReprocessView;
            this.WaveMaxNUD.Enabled = !bReprocessView;
            this.MinIntensityNUD.Enabled = !bReprocessView;
            this.MaxIntensityNUD.Enabled = !bReprocessView;
            this.DiodesNUD.Enabled = !bReprocessView;
            this.SliceWidthNUD.Enabled = !bReprocessView;
            this.SlopseSenseNUD.Enabled = !bReprocessView;
            this.MaxBaseNUD.Enabled = !bReprocessView;
            this.SkimRatioNUD.Enabled = !bReprocessView;
            this.FilterFaktorCB.Enabled = !bReprocessView;
            this.P0EB.Enabled = !bReprocessView;
            this.P1EB.Enabled = !bReprocessView;
            this.P2EB.Enabled = !bReprocessView;
            this.P3EB.Enabled = !bReprocessView;
            this.P4EB.Enabled = !bReprocessView;
            this.SaveDADCB.Enabled = !bReprocessView;
            this.DADParameterEB.Enabled = !bReprocessView;
            this.InputHelpLBL.Enabled = !bReprocessView;
        }

        /// <summary>
        /// Does nothing when no handler is attached.
        /// </summary>
        private void HideMe()
        {
            if (this.OnHidePropertie != null)
            {
                this.OnHidePropertie(this);
            }
        }

        /// <summary>
        /// Always false for this panel.
        /// </summary>
        public bool IsOnlyFunction()
        {
            return false;
        }

        /// <summary>
        /// Writes every control back into DADSource and closes the panel only when all writes
        /// succeeded.
        /// </summary>
        private void OKButt_Click(object sender, EventArgs e)
        {
            bool flag = false;
            try
            {
                this._Config.DADSource.Integration = (int) this.IntegrationNUD.Value;
            }
            catch (Exception)
            {
                flag = true;
            }
            try
            {
                // The decimal is converted to double and rounded to the control's own
                // DecimalPlaces; with 1 place, 12.34 would be stored as 12.3.
                this._Config.DADSource.Resolution = this.Round((double) this.ResolutionNUD.Value, this.ResolutionNUD.DecimalPlaces);
            }
            catch (Exception)
            {
                flag = true;
            }
            try
            {
                this._Config.DADSource.WaveMin = (float) this.WaveMinNUD.Value;
            }
            catch (Exception)
            {
                flag = true;
            }
            try
            {
                this._Config.DADSource.WaveMax = (float) this.WaveMaxNUD.Value;
            }
            catch (Exception)
            {
                flag = true;
            }
            try
            {
                this._Config.DADSource.Min = (int) this.MinIntensityNUD.Value;
            }
            catch (Exception)
            {
                flag = true;
            }
            try
            {
                this._Config.DADSource.Max = (int) this.MaxIntensityNUD.Value;
            }
            catch (Exception)
            {
                flag = true;
            }
            try
            {
                this._Config.DADSource.Diodes = (int) this.DiodesNUD.Value;
            }
            catch (Exception)
            {
                flag = true;
            }
            try
            {
                this._Config.DADSource.Slicewidth = (int) this.SliceWidthNUD.Value;
            }
            catch (Exception)
            {
                flag = true;
            }
            try
            {
                this._Config.DADSource.Slopesens = (int) this.SlopseSenseNUD.Value;
            }
            catch (Exception)
            {
                flag = true;
            }
            try
            {
                this._Config.DADSource.Maxbase = (int) this.MaxBaseNUD.Value;
            }
            catch (Exception)
            {
                flag = true;
            }
            try
            {
                this._Config.DADSource.Skimratio = (int) this.SkimRatioNUD.Value;
            }
            catch (Exception)
            {
                flag = true;
            }
            try
            {
                // SelectedItem is null when nothing is chosen, which makes ToString throw. Either
                // that or a non-integer item sets the flag and leaves Filter as it was.
                this._Config.DADSource.Filter = int.Parse(this.FilterFaktorCB.SelectedItem.ToString());
            }
            catch (Exception)
            {
                flag = true;
            }
            try
            {
                this._Config.DADSource.RecordDADData = this.SaveDADCB.Checked;
            }
            catch (Exception)
            {
                flag = true;
            }
            try
            {
                // double.Parse follows the current culture's number format, the same format
                // FillControls used to write the text. An empty or malformed box throws and sets
                // the flag.
                this._Config.DADSource.P0 = double.Parse(this.P0EB.Text);
            }
            catch (Exception)
            {
                flag = true;
            }
            try
            {
                this._Config.DADSource.P1 = double.Parse(this.P1EB.Text);
            }
            catch (Exception)
            {
                flag = true;
            }
            try
            {
                this._Config.DADSource.P2 = double.Parse(this.P2EB.Text);
            }
            catch (Exception)
            {
                flag = true;
            }
            try
            {
                this._Config.DADSource.P3 = double.Parse(this.P3EB.Text);
            }
            catch (Exception)
            {
                flag = true;
            }
            try
            {
                this._Config.DADSource.P4 = double.Parse(this.P4EB.Text);
            }
            catch (Exception)
            {
                flag = true;
            }
            try
            {
                this._Config.DADSource.Parameter = this.DADParameterEB.Text;
            }
            catch (Exception)
            {
                flag = true;
            }
            // Writes that succeeded stay in the configuration even when the message is shown, and
            // the panel stays open so the remaining fields can be corrected.
            if (flag)
            {
                MessageBox.Show(this, this._rm.GetString("InvalidInput"), "Configurator", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else
            {
                this.HideMe();
            }
        }

        /// <summary>
        /// While locked, derives the wave range from the five coefficients as P0 + P1·x + P2·x² +
        /// P3·x³ + P4·x⁴. Unlocked, it does nothing, so typed wave values are kept.
        /// </summary>
        private void OnCoeffinciantsChanged(object sender, EventArgs e)
        {
            if (this._bWriteProtection)
            {
                try
                {
                    // Every higher term is multiplied by zero, so this is the polynomial at x = 0,
                    // which is just P0. Every box must still parse, or the whole update is
                    // skipped.
                    double num = (((double.Parse(this.P0EB.Text) + (double.Parse(this.P1EB.Text) * 0.0)) + ((double.Parse(this.P2EB.Text) * 0.0) * 0.0)) + (((double.Parse(this.P3EB.Text) * 0.0) * 0.0) * 0.0)) + ((((double.Parse(this.P4EB.Text) * 0.0) * 0.0) * 0.0) * 0.0);
                    // The same polynomial at x = DiodesNUD.Value. For example, P0 = 190, P1 = 0.5,
                    // others 0 and Diodes = 512 give 190 + 256 = 446.
                    double num2 = (((((double) double.Parse(this.P0EB.Text)) + (((double) double.Parse(this.P1EB.Text)) * ((double) this.DiodesNUD.Value))) + (((double) double.Parse(this.P2EB.Text)) * (((double) this.DiodesNUD.Value) * ((double) this.DiodesNUD.Value)))) + (((double) double.Parse(this.P3EB.Text)) * (((double) this.DiodesNUD.Value) * (((double) this.DiodesNUD.Value) * ((double) this.DiodesNUD.Value))))) + (((double) double.Parse(this.P4EB.Text)) * (((((double) this.DiodesNUD.Value) * ((double) this.DiodesNUD.Value)) * ((double) this.DiodesNUD.Value)) * ((double) this.DiodesNUD.Value)));
                    // WaveMin is set before WaveMax, so if the second value is out of range or not
                    // finite, only WaveMin changes. Exceptions are swallowed and the coefficient
                    // boxes keep whatever was typed.
                    this.WaveMinNUD.Value = (decimal) num;
                    this.WaveMaxNUD.Value = (decimal) num2;
                }
                catch (Exception)
                {
                }
            }
        }

        private void OnExitClicked(object sender, EventArgs e)
        {
            this.HideMe();
        }

        /// <summary>
        /// Fills the whole control with the background brush as a rounded rectangle of corner size
        /// 35, with high-quality smoothing.
        /// </summary>
        private void OnPaint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.HighQuality;
            ConfigurationView.DrawRoundedRectangle(g, 0f, 0f, (float) base.Width, (float) base.Height, 35f, this._Background, null);
        }

        private void OnVisibleChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Click handler of the help label that toggles the lock on the wave range and diode count.
        /// </summary>
        private void OnWriteProtectionChanged(object sender, EventArgs e)
        {
            if (this._bWriteProtection)
            {
                // Unlocking needs confirmation; answering No leaves everything locked.
                if (MessageBox.Show(this, this._rm.GetString("DisableDADInputMessage"), "DAD Parameter", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {
                    this.InputHelpLBL.Text = this._rm.GetString("EnableDADInputHelp");
                    // Clearing the flag stops coefficient edits from overwriting the wave range
                    // typed by the user.
                    this._bWriteProtection = false;
                    this.WaveMinNUD.Enabled = true;
                    this.WaveMinNUD.ReadOnly = false;
                    this.WaveMinNUD.Increment = 1M;
                    this.WaveMaxNUD.Enabled = true;
                    this.WaveMaxNUD.ReadOnly = false;
                    this.WaveMaxNUD.Increment = 1M;
                    this.DiodesNUD.Enabled = true;
                    this.DiodesNUD.ReadOnly = false;
                    this.DiodesNUD.Increment = 1M;
                }
            }
            else
            {
                // Re-locking needs no confirmation and does not recompute the wave range; that
                // happens only at the next coefficient edit.
                this.InputHelpLBL.Text = this._rm.GetString("DisableDADInputHelp");
                this._bWriteProtection = true;
                this.WaveMinNUD.Enabled = false;
                this.WaveMinNUD.ReadOnly = true;
                this.WaveMinNUD.Increment = 0M;
                this.WaveMaxNUD.Enabled = false;
                this.WaveMaxNUD.ReadOnly = true;
                this.WaveMaxNUD.Increment = 0M;
                this.DiodesNUD.Enabled = false;
                this.DiodesNUD.ReadOnly = true;
                this.DiodesNUD.Increment = 0M;
            }
        }

        /// <summary>
        /// Vertical four-stop blend: the first two stops share one colour and the last two another,
        /// so the colour changes over the narrow band between 6.5% and 8% of the height and is flat
        /// elsewhere.
        /// </summary>
        private void SetupBackground()
        {
            LinearGradientBrush brush = new LinearGradientBrush(new Rectangle(0, 0, base.Width, base.Height), Color.White, Color.White, 90f) {
                InterpolationColors = new ColorBlend { 
                    Positions = new float[] { 0f, 0.065f, 0.08f, 1f },
                    Colors = new Color[] { Color.FromArgb(240, 0x27, 0x7e, 0x9e), Color.FromArgb(240, 0x27, 0x7e, 0x9e), Color.FromArgb(240, 0xb8, 0xc5, 0xcc), Color.FromArgb(240, 0xb8, 0xc5, 0xcc) }
                }
            };
            this._Background = brush;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout applied from resources. It wires the five coefficient boxes' TextChanged
        /// to OnCoeffinciantsChanged, the help label's Click to OnWriteProtectionChanged, the OK
        /// and exit buttons, Paint and VisibleChanged. The filter combo is a drop-down list filled
        /// from six resource strings, so its SelectedItem is one of them or null.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(DADPropertie));
            this.IntegrationLBL = new Label();
            this.ResolutionLBL = new Label();
            this.IntensityRangeLBL = new Label();
            this.WaveRangeLBL = new Label();
            this.SliceWidthLBL = new Label();
            this.DiodesLBL = new Label();
            this.MaxBaseLBL = new Label();
            this.SlopseSenseLBL = new Label();
            this.SkimRatioLBL = new Label();
            this.FilterFactorLBL = new Label();
            this.FilterFaktorCB = new ComboBox();
            this.P0LBL = new Label();
            this.P1LBL = new Label();
            this.P3LBL = new Label();
            this.P2LBL = new Label();
            this.P4LBL = new Label();
            this.label17 = new Label();
            this.label18 = new Label();
            this.DADTitleLBL = new Label();
            this.OKButt = new Button();
            this.WaveMaxNUD = new NumericUpDown();
            this.MaxIntensityNUD = new NumericUpDown();
            this.SkimRatioNUD = new NumericUpDown();
            this.MaxBaseNUD = new NumericUpDown();
            this.SlopseSenseNUD = new NumericUpDown();
            this.SliceWidthNUD = new NumericUpDown();
            this.DiodesNUD = new NumericUpDown();
            this.MinIntensityNUD = new NumericUpDown();
            this.WaveMinNUD = new NumericUpDown();
            this.ResolutionNUD = new NumericUpDown();
            this.IntegrationNUD = new NumericUpDown();
            this.P0EB = new TextBox();
            this.P1EB = new TextBox();
            this.P2EB = new TextBox();
            this.P3EB = new TextBox();
            this.P4EB = new TextBox();
            this.SaveDADCB = new CheckBox();
            this.DADParameterLBL = new Label();
            this.DADParameterEB = new TextBox();
            this.InputHelpLBL = new Label();
            this.ExitButton = new ExitButton();
            ((ISupportInitialize) this.WaveMaxNUD).BeginInit();
            ((ISupportInitialize) this.MaxIntensityNUD).BeginInit();
            ((ISupportInitialize) this.SkimRatioNUD).BeginInit();
            ((ISupportInitialize) this.MaxBaseNUD).BeginInit();
            ((ISupportInitialize) this.SlopseSenseNUD).BeginInit();
            ((ISupportInitialize) this.SliceWidthNUD).BeginInit();
            ((ISupportInitialize) this.DiodesNUD).BeginInit();
            ((ISupportInitialize) this.MinIntensityNUD).BeginInit();
            ((ISupportInitialize) this.WaveMinNUD).BeginInit();
            ((ISupportInitialize) this.ResolutionNUD).BeginInit();
            ((ISupportInitialize) this.IntegrationNUD).BeginInit();
            base.SuspendLayout();
            manager.ApplyResources(this.IntegrationLBL, "IntegrationLBL");
            this.IntegrationLBL.Name = "IntegrationLBL";
            manager.ApplyResources(this.ResolutionLBL, "ResolutionLBL");
            this.ResolutionLBL.Name = "ResolutionLBL";
            manager.ApplyResources(this.IntensityRangeLBL, "IntensityRangeLBL");
            this.IntensityRangeLBL.Name = "IntensityRangeLBL";
            manager.ApplyResources(this.WaveRangeLBL, "WaveRangeLBL");
            this.WaveRangeLBL.Name = "WaveRangeLBL";
            manager.ApplyResources(this.SliceWidthLBL, "SliceWidthLBL");
            this.SliceWidthLBL.Name = "SliceWidthLBL";
            manager.ApplyResources(this.DiodesLBL, "DiodesLBL");
            this.DiodesLBL.Name = "DiodesLBL";
            manager.ApplyResources(this.MaxBaseLBL, "MaxBaseLBL");
            this.MaxBaseLBL.Name = "MaxBaseLBL";
            manager.ApplyResources(this.SlopseSenseLBL, "SlopseSenseLBL");
            this.SlopseSenseLBL.Name = "SlopseSenseLBL";
            manager.ApplyResources(this.SkimRatioLBL, "SkimRatioLBL");
            this.SkimRatioLBL.Name = "SkimRatioLBL";
            manager.ApplyResources(this.FilterFactorLBL, "FilterFactorLBL");
            this.FilterFactorLBL.Name = "FilterFactorLBL";
            this.FilterFaktorCB.DropDownStyle = ComboBoxStyle.DropDownList;
            this.FilterFaktorCB.FormattingEnabled = true;
            this.FilterFaktorCB.Items.AddRange(new object[] { manager.GetString("FilterFaktorCB.Items"), manager.GetString("FilterFaktorCB.Items1"), manager.GetString("FilterFaktorCB.Items2"), manager.GetString("FilterFaktorCB.Items3"), manager.GetString("FilterFaktorCB.Items4"), manager.GetString("FilterFaktorCB.Items5") });
            manager.ApplyResources(this.FilterFaktorCB, "FilterFaktorCB");
            this.FilterFaktorCB.Name = "FilterFaktorCB";
            manager.ApplyResources(this.P0LBL, "P0LBL");
            this.P0LBL.Name = "P0LBL";
            manager.ApplyResources(this.P1LBL, "P1LBL");
            this.P1LBL.Name = "P1LBL";
            manager.ApplyResources(this.P3LBL, "P3LBL");
            this.P3LBL.Name = "P3LBL";
            manager.ApplyResources(this.P2LBL, "P2LBL");
            this.P2LBL.Name = "P2LBL";
            manager.ApplyResources(this.P4LBL, "P4LBL");
            this.P4LBL.Name = "P4LBL";
            manager.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            manager.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            manager.ApplyResources(this.DADTitleLBL, "DADTitleLBL");
            this.DADTitleLBL.ForeColor = Color.White;
            this.DADTitleLBL.Name = "DADTitleLBL";
            manager.ApplyResources(this.OKButt, "OKButt");
            this.OKButt.Name = "OKButt";
            this.OKButt.UseVisualStyleBackColor = true;
            this.OKButt.Click += new EventHandler(this.OKButt_Click);
            this.WaveMaxNUD.DecimalPlaces = 3;
            NumericUpDown local1 = this.WaveMaxNUD;
            int[] bits = new int[4];
            local1.Increment = new decimal(bits);
            manager.ApplyResources(this.WaveMaxNUD, "WaveMaxNUD");
            NumericUpDown local2 = this.WaveMaxNUD;
            int[] numArray2 = new int[4];
            numArray2[0] = 60000;
            local2.Maximum = new decimal(numArray2);
            NumericUpDown local3 = this.WaveMaxNUD;
            int[] numArray3 = new int[4];
            numArray3[0] = 60000;
            numArray3[3] = int.MinValue;
            local3.Minimum = new decimal(numArray3);
            this.WaveMaxNUD.Name = "WaveMaxNUD";
            this.WaveMaxNUD.ReadOnly = true;
            manager.ApplyResources(this.MaxIntensityNUD, "MaxIntensityNUD");
            NumericUpDown local4 = this.MaxIntensityNUD;
            int[] numArray4 = new int[4];
            numArray4[0] = 100000;
            local4.Maximum = new decimal(numArray4);
            NumericUpDown local5 = this.MaxIntensityNUD;
            int[] numArray5 = new int[4];
            numArray5[0] = 100000;
            numArray5[3] = int.MinValue;
            local5.Minimum = new decimal(numArray5);
            this.MaxIntensityNUD.Name = "MaxIntensityNUD";
            manager.ApplyResources(this.SkimRatioNUD, "SkimRatioNUD");
            NumericUpDown local6 = this.SkimRatioNUD;
            int[] numArray6 = new int[4];
            numArray6[0] = 100000;
            local6.Maximum = new decimal(numArray6);
            NumericUpDown local7 = this.SkimRatioNUD;
            int[] numArray7 = new int[4];
            numArray7[0] = 100000;
            numArray7[3] = int.MinValue;
            local7.Minimum = new decimal(numArray7);
            this.SkimRatioNUD.Name = "SkimRatioNUD";
            manager.ApplyResources(this.MaxBaseNUD, "MaxBaseNUD");
            NumericUpDown local8 = this.MaxBaseNUD;
            int[] numArray8 = new int[4];
            numArray8[0] = 100000;
            local8.Maximum = new decimal(numArray8);
            NumericUpDown local9 = this.MaxBaseNUD;
            int[] numArray9 = new int[4];
            numArray9[0] = 100000;
            numArray9[3] = int.MinValue;
            local9.Minimum = new decimal(numArray9);
            this.MaxBaseNUD.Name = "MaxBaseNUD";
            manager.ApplyResources(this.SlopseSenseNUD, "SlopseSenseNUD");
            NumericUpDown local10 = this.SlopseSenseNUD;
            int[] numArray10 = new int[4];
            numArray10[0] = 100000;
            local10.Maximum = new decimal(numArray10);
            NumericUpDown local11 = this.SlopseSenseNUD;
            int[] numArray11 = new int[4];
            numArray11[0] = 100000;
            numArray11[3] = int.MinValue;
            local11.Minimum = new decimal(numArray11);
            this.SlopseSenseNUD.Name = "SlopseSenseNUD";
            NumericUpDown local12 = this.SliceWidthNUD;
            int[] numArray12 = new int[4];
            numArray12[0] = 0x19;
            local12.Increment = new decimal(numArray12);
            manager.ApplyResources(this.SliceWidthNUD, "SliceWidthNUD");
            NumericUpDown local13 = this.SliceWidthNUD;
            int[] numArray13 = new int[4];
            numArray13[0] = 0x2710;
            local13.Maximum = new decimal(numArray13);
            NumericUpDown local14 = this.SliceWidthNUD;
            int[] numArray14 = new int[4];
            numArray14[0] = 0x19;
            local14.Minimum = new decimal(numArray14);
            this.SliceWidthNUD.Name = "SliceWidthNUD";
            NumericUpDown local15 = this.SliceWidthNUD;
            int[] numArray15 = new int[4];
            numArray15[0] = 500;
            local15.Value = new decimal(numArray15);
            NumericUpDown local16 = this.DiodesNUD;
            int[] numArray16 = new int[4];
            local16.Increment = new decimal(numArray16);
            manager.ApplyResources(this.DiodesNUD, "DiodesNUD");
            NumericUpDown local17 = this.DiodesNUD;
            int[] numArray17 = new int[4];
            numArray17[0] = 10000;
            local17.Maximum = new decimal(numArray17);
            this.DiodesNUD.Name = "DiodesNUD";
            this.DiodesNUD.ReadOnly = true;
            manager.ApplyResources(this.MinIntensityNUD, "MinIntensityNUD");
            NumericUpDown local18 = this.MinIntensityNUD;
            int[] numArray18 = new int[4];
            numArray18[0] = 100000;
            local18.Maximum = new decimal(numArray18);
            NumericUpDown local19 = this.MinIntensityNUD;
            int[] numArray19 = new int[4];
            numArray19[0] = 100000;
            numArray19[3] = int.MinValue;
            local19.Minimum = new decimal(numArray19);
            this.MinIntensityNUD.Name = "MinIntensityNUD";
            this.WaveMinNUD.DecimalPlaces = 3;
            NumericUpDown local20 = this.WaveMinNUD;
            int[] numArray20 = new int[4];
            local20.Increment = new decimal(numArray20);
            manager.ApplyResources(this.WaveMinNUD, "WaveMinNUD");
            NumericUpDown local21 = this.WaveMinNUD;
            int[] numArray21 = new int[4];
            numArray21[0] = 60000;
            local21.Maximum = new decimal(numArray21);
            NumericUpDown local22 = this.WaveMinNUD;
            int[] numArray22 = new int[4];
            numArray22[0] = 60000;
            numArray22[3] = int.MinValue;
            local22.Minimum = new decimal(numArray22);
            this.WaveMinNUD.Name = "WaveMinNUD";
            this.WaveMinNUD.ReadOnly = true;
            this.ResolutionNUD.DecimalPlaces = 1;
            NumericUpDown local23 = this.ResolutionNUD;
            int[] numArray23 = new int[4];
            numArray23[0] = 1;
            numArray23[3] = 0x10000;
            local23.Increment = new decimal(numArray23);
            manager.ApplyResources(this.ResolutionNUD, "ResolutionNUD");
            NumericUpDown local24 = this.ResolutionNUD;
            int[] numArray24 = new int[4];
            numArray24[0] = 0x3e8;
            local24.Maximum = new decimal(numArray24);
            this.ResolutionNUD.Name = "ResolutionNUD";
            NumericUpDown local25 = this.IntegrationNUD;
            int[] numArray25 = new int[4];
            numArray25[0] = 0x19;
            local25.Increment = new decimal(numArray25);
            manager.ApplyResources(this.IntegrationNUD, "IntegrationNUD");
            NumericUpDown local26 = this.IntegrationNUD;
            int[] numArray26 = new int[4];
            numArray26[0] = 0x2710;
            local26.Maximum = new decimal(numArray26);
            NumericUpDown local27 = this.IntegrationNUD;
            int[] numArray27 = new int[4];
            numArray27[0] = 0x2710;
            numArray27[3] = int.MinValue;
            local27.Minimum = new decimal(numArray27);
            this.IntegrationNUD.Name = "IntegrationNUD";
            manager.ApplyResources(this.P0EB, "P0EB");
            this.P0EB.Name = "P0EB";
            this.P0EB.TextChanged += new EventHandler(this.OnCoeffinciantsChanged);
            manager.ApplyResources(this.P1EB, "P1EB");
            this.P1EB.Name = "P1EB";
            this.P1EB.TextChanged += new EventHandler(this.OnCoeffinciantsChanged);
            manager.ApplyResources(this.P2EB, "P2EB");
            this.P2EB.Name = "P2EB";
            this.P2EB.TextChanged += new EventHandler(this.OnCoeffinciantsChanged);
            manager.ApplyResources(this.P3EB, "P3EB");
            this.P3EB.Name = "P3EB";
            this.P3EB.TextChanged += new EventHandler(this.OnCoeffinciantsChanged);
            manager.ApplyResources(this.P4EB, "P4EB");
            this.P4EB.Name = "P4EB";
            this.P4EB.TextChanged += new EventHandler(this.OnCoeffinciantsChanged);
            manager.ApplyResources(this.SaveDADCB, "SaveDADCB");
            this.SaveDADCB.Name = "SaveDADCB";
            this.SaveDADCB.UseVisualStyleBackColor = true;
            manager.ApplyResources(this.DADParameterLBL, "DADParameterLBL");
            this.DADParameterLBL.Name = "DADParameterLBL";
            manager.ApplyResources(this.DADParameterEB, "DADParameterEB");
            this.DADParameterEB.Name = "DADParameterEB";
            manager.ApplyResources(this.InputHelpLBL, "InputHelpLBL");
            this.InputHelpLBL.Cursor = Cursors.Hand;
            this.InputHelpLBL.ForeColor = Color.RoyalBlue;
            this.InputHelpLBL.Name = "InputHelpLBL";
            this.InputHelpLBL.Click += new EventHandler(this.OnWriteProtectionChanged);
            this.ExitButton.BackColor = Color.Transparent;
            manager.ApplyResources(this.ExitButton, "ExitButton");
            this.ExitButton.Name = "ExitButton";
            this.ExitButton.Click += new EventHandler(this.OnExitClicked);
            manager.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.InputHelpLBL);
            base.Controls.Add(this.DADParameterEB);
            base.Controls.Add(this.DADParameterLBL);
            base.Controls.Add(this.SaveDADCB);
            base.Controls.Add(this.P4EB);
            base.Controls.Add(this.P3EB);
            base.Controls.Add(this.P2EB);
            base.Controls.Add(this.P1EB);
            base.Controls.Add(this.P0EB);
            base.Controls.Add(this.OKButt);
            base.Controls.Add(this.DADTitleLBL);
            base.Controls.Add(this.ExitButton);
            base.Controls.Add(this.label18);
            base.Controls.Add(this.label17);
            base.Controls.Add(this.P4LBL);
            base.Controls.Add(this.P3LBL);
            base.Controls.Add(this.P2LBL);
            base.Controls.Add(this.P1LBL);
            base.Controls.Add(this.P0LBL);
            base.Controls.Add(this.FilterFaktorCB);
            base.Controls.Add(this.FilterFactorLBL);
            base.Controls.Add(this.SkimRatioNUD);
            base.Controls.Add(this.SkimRatioLBL);
            base.Controls.Add(this.MaxIntensityNUD);
            base.Controls.Add(this.WaveMaxNUD);
            base.Controls.Add(this.MaxBaseNUD);
            base.Controls.Add(this.MaxBaseLBL);
            base.Controls.Add(this.SlopseSenseNUD);
            base.Controls.Add(this.SlopseSenseLBL);
            base.Controls.Add(this.SliceWidthNUD);
            base.Controls.Add(this.SliceWidthLBL);
            base.Controls.Add(this.DiodesNUD);
            base.Controls.Add(this.DiodesLBL);
            base.Controls.Add(this.MinIntensityNUD);
            base.Controls.Add(this.IntensityRangeLBL);
            base.Controls.Add(this.WaveMinNUD);
            base.Controls.Add(this.WaveRangeLBL);
            base.Controls.Add(this.ResolutionNUD);
            base.Controls.Add(this.ResolutionLBL);
            base.Controls.Add(this.IntegrationNUD);
            base.Controls.Add(this.IntegrationLBL);
            base.DoubleBuffered = true;
            base.Name = "DADPropertie";
            base.VisibleChanged += new EventHandler(this.OnVisibleChanged);
            base.Paint += new PaintEventHandler(this.OnPaint);
            ((ISupportInitialize) this.WaveMaxNUD).EndInit();
            ((ISupportInitialize) this.MaxIntensityNUD).EndInit();
            ((ISupportInitialize) this.SkimRatioNUD).EndInit();
            ((ISupportInitialize) this.MaxBaseNUD).EndInit();
            ((ISupportInitialize) this.SlopseSenseNUD).EndInit();
            ((ISupportInitialize) this.SliceWidthNUD).EndInit();
            ((ISupportInitialize) this.DiodesNUD).EndInit();
            ((ISupportInitialize) this.MinIntensityNUD).EndInit();
            ((ISupportInitialize) this.WaveMinNUD).EndInit();
            ((ISupportInitialize) this.ResolutionNUD).EndInit();
            ((ISupportInitialize) this.IntegrationNUD).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
