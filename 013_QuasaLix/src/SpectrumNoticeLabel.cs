using System.Drawing.Drawing2D;

using System.Windows.Forms;

using SolbeVo;
using SolbeVo.Chromatogramm;
using SolbeVo.DADContainer;

using DADView;
using ZedGraph;

namespace QuasaLix
{
    /// <summary>
    /// Produces a doctable with the specturm entries for the spectrum
    /// noitces.
    /// </summary>
    /// #D SpectrumNoticeLabel - Print the list with substances with differnt spectrums
    public class SpectrumNoticeLabel : ReportLabel
    {

        public SpectrumNoticeLabel()
        {
            // Picks the spectrum notice value as the content this label docks to.
            _DockableValue = DockableLabelValue.SpectrumNotice1;
        }
        protected override void MoreDisignerLoadings()
        {
            ReportControl = new SpectrumNoticeLabelControl(this);
        }
    }
}
