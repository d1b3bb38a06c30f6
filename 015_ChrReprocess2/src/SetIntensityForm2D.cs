/*
 * Dialog for editing the X and Y scale ranges and the intensity ranges of the plot, spectrum and
 * chromatogram, either each on its own or as one common range. The constructor fills the text
 * boxes and picks the mode, and the OK click parses them into the public fNew fields for the
 * caller to read. bCanExit links the OK click to FormClosing: a parse failure clears it, so the
 * close that follows is cancelled and the dialog stays open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ChrReprocess2
{
    public partial class SetIntensityForm2D : System.Windows.Forms.Form
    {
        #region Constructor

        public SetIntensityForm2D(float fXMinStart, float fXMaxStart, float fYMinStart, float fYMaxStart, float fPlotIntensityMin, float fPlotIntensityMax, float fSpecIntensityMin, float fSpecIntensityMax, float fChromIntensityMin, float fChromIntensityMax)
        {
            InitializeComponent();
            this.DoubleBuffered = true;
            // txtMinZ and txtMaxZ hold the Y range. Values are written with ToString and read back
            // with float.Parse, both in the current culture.
            txtMinX.Text = fXMinStart.ToString();
            txtMaxX.Text = fXMaxStart.ToString();
            txtMinZ.Text = fYMinStart.ToString();
            txtMaxZ.Text = fYMaxStart.ToString();

            PlotMinEB.Text = fPlotIntensityMin.ToString();
            PlotMaxEB.Text = fPlotIntensityMax.ToString();
            SpectrumMinEB.Text = fSpecIntensityMin.ToString();
            SpectrumMaxEB.Text = fSpecIntensityMax.ToString();
            ChromatogramMinEB.Text = fChromIntensityMin.ToString();
            ChromatogramMaxEB.Text = fChromIntensityMax.ToString();

            // The common range spans all three: plot 0 to 100, spectrum 5 to 80 and chromatogram
            // -2 to 120 give -2 to 120.
            ConsistentMinEB.Text = Math.Min(fSpecIntensityMin, Math.Min(fChromIntensityMin, fPlotIntensityMin)).ToString();
            ConsistentMaxEB.Text = Math.Max(fSpecIntensityMax, Math.Max(fChromIntensityMax, fPlotIntensityMax)).ToString();

            // Any difference among the three minima or maxima selects separate scaling. Setting
            // Checked raises CheckedChanged, so OnScalingModeChanged also enables the matching
            // boxes here.
            if (fSpecIntensityMin != fChromIntensityMin || fSpecIntensityMin != fPlotIntensityMin
                || fSpecIntensityMax != fChromIntensityMax || fSpecIntensityMax != fPlotIntensityMax)
            {
                SeperateScalingRB.Checked = true;
                ConsistentScaleRB.Checked = false;                
            }
            else
            {
                SeperateScalingRB.Checked = false;
                ConsistentScaleRB.Checked = true;   
            }
            // Enter presses OK, and OK's DialogResult ends a modal showing after the click handler
            // has run. bCanExit starts true so that close is allowed.
            AcceptButton = ButtonOK;
            ButtonOK.DialogResult = DialogResult.OK;
            bCanExit = true;
        }
        #endregion //constructor

        #region Attributes
        /// <summary>
        /// These hold the results of the last OK click and stay 0 until then. A parse failure part
        /// way leaves the fields parsed before it updated.
        /// </summary>
        public float fNewScaleMinX = 0.0f;
        public float fNewScaleMaxX = 0.0f;
        public float fNewScaleMinY = 0.0f;
        public float fNewScaleMaxY = 0.0f;
        public float fNewPlotIntensityMin = 0.0f;
        public float fNewPlotIntensityMax = 0.0f;
        public float fNewSpectrumIntensityMin = 0.0f;
        public float fNewSpectrumIntensityMax = 0.0f;
        public float fNewChromatogramIntensityMin = 0.0f;
        public float fNewChromatogramIntensityMax = 0.0f;
        private bool bCanExit;
        #endregion //Attributes


        #region Paint
        private void OnPaint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            try
            {
                System.Drawing.Graphics gfx = e.Graphics;
                // The resource image is loaded on each paint, its magenta pixels are made
                // transparent, and it is drawn at (40, 50); any failure is ignored.
                System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(Properties.Resources.SetIntensity2D);
                bitmap.MakeTransparent(Color.FromArgb(255, 0, 255));
                gfx.DrawImage(bitmap, new Point(40, 50));
            }
            catch (Exception)
            {
            }
        }
        #endregion //Paint

        /// <summary>
        /// Wired to both radio buttons, so one switch runs it twice. It reads only
        /// ConsistentScaleRB, so both calls give the same state.
        /// </summary>
        private void OnScalingModeChanged(object sender, EventArgs e)
        {
            if(ConsistentScaleRB.Checked)
            {
                ConsistentMinEB.Enabled = true;
                ConsistentMaxEB.Enabled = true;
                PlotMinEB.Enabled = false;
                PlotMaxEB.Enabled = false;
                SpectrumMinEB.Enabled = false;
                SpectrumMaxEB.Enabled = false;
                ChromatogramMinEB.Enabled = false;
                ChromatogramMaxEB.Enabled = false;
            }
            else
            {
                ConsistentMinEB.Enabled = false;
                ConsistentMaxEB.Enabled = false;
                PlotMinEB.Enabled = true;
                PlotMaxEB.Enabled = true;
                SpectrumMinEB.Enabled = true;
                SpectrumMaxEB.Enabled = true;
                ChromatogramMinEB.Enabled = true;
                ChromatogramMaxEB.Enabled = true;
            }
        }

        private void OnClickButtonOk(object sender, EventArgs e)
        {
            try
            {
                fNewScaleMinX = float.Parse(txtMinX.Text);
                fNewScaleMaxX = float.Parse(txtMaxX.Text);
                fNewScaleMinY = float.Parse(txtMinZ.Text);
                fNewScaleMaxY = float.Parse(txtMaxZ.Text);
                

                // In common mode the one range is copied to all three areas.
                if(ConsistentScaleRB.Checked)
                {
                    fNewPlotIntensityMin = fNewSpectrumIntensityMin = fNewChromatogramIntensityMin = float.Parse(ConsistentMinEB.Text);
                    fNewPlotIntensityMax = fNewSpectrumIntensityMax = fNewChromatogramIntensityMax = float.Parse(ConsistentMaxEB.Text);
                }
                else
                {
                    fNewPlotIntensityMin= float.Parse(PlotMinEB.Text);
                    fNewPlotIntensityMax = float.Parse(PlotMaxEB.Text);
                    fNewSpectrumIntensityMin = float.Parse(SpectrumMinEB.Text);
                    fNewSpectrumIntensityMax = float.Parse(SpectrumMaxEB.Text);
                    fNewChromatogramIntensityMin = float.Parse(ChromatogramMinEB.Text);
                    fNewChromatogramIntensityMax = float.Parse(ChromatogramMaxEB.Text);
                }
   
            }
            catch (FormatException)
            {
                // Makes OnClosing cancel the close that OK's DialogResult starts.
                bCanExit = false;
                MessageBox.Show(this, "Please insert only valid numerbs.", "ChrReprocess", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Cancels one close after a failed OK and resets the flag, so the next close, such as a
        /// corrected OK or the window's close box, goes through.
        /// </summary>
        private void OnClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            if (!bCanExit)
            {
                bCanExit = true;
                e.Cancel = true;
            }
        }
    }
}
