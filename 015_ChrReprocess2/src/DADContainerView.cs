using System.Windows.Forms;

namespace ChrReprocess2
{
    /// <summary>
    /// The file view's page for the DAD data of a data file: holds the DAD view (plane, split, 3-D)
    /// filling the page.
    /// </summary>
    public class DADContainerView : UserControl
    {
        private DADView.DADView _DADView;

        public DADContainerView()
        {
            _DADView = new DADView.DADView();
            _DADView.Dock = DockStyle.Fill;
            Controls.Add(_DADView);
        }

        public DADView.DADView DADViewControl
        {
            get { return _DADView; }
        }

        /// <summary>Loads the DAD data of the data file, shown between the method's wavelength limits.</summary>
        public void LoadData(string FileName, float fWaveMin, float fWaveMax)
        {
            _DADView.CreateForDisplay(FileName, fWaveMin, fWaveMax);
        }

        /// <summary>Sets the ranges of the active view: X time, Y wavelength, Z intensity.</summary>
        public void SetupScaling(float fXMin, float fXMax, float fYMin, float fYMax, float fZMin, float fZMax)
        {
            _DADView.ActiveScaleXMin = fXMin;
            _DADView.ActiveScaleXMax = fXMax;
            _DADView.ActiveScaleYMin = fYMin;
            _DADView.ActiveScaleYMax = fYMax;
            _DADView.ActiveScaleZMin = fZMin;
            _DADView.ActiveScaleZMax = fZMax;
            _DADView.UpdateViews();
            _DADView.Invalidate();
        }
    }
}
