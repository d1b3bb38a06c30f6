using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;



namespace DADView
{
    public enum View
    {
        View3D,
        ViewPlan,
        Split,
        /// <summary>No DAD view is shown (a host's state before a DAD file is opened).</summary>
        None,
    };

    public enum ViewSyle
    {
        Horizontal,
        Vertical,
    };


    public enum ViewTyp
    {
        Chromatogramm,
        Spectrum,
    }

    /// <summary>
    /// Fired with the selected wavelength and time whenever that selection changes.
    /// </summary>
    public delegate void OnFixedWaveTimeChanged(float fFixedWave, float fFixedTime);

    /// <summary>
    /// Nothing means neither display nor live acquisition mode.
    /// </summary>
    public enum ViewType
    {
        Nothing,
        Display,
        Acquisition,
    }
}
