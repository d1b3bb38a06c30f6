/*
 * Contract for property panels: a pre-show hook, a hide-request event and a flag query.
 */
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace SytaRio
{
    public interface ConfigurationPropertieControl
    {
        void BeforShow(bool bReprocessView);
        event ConfigurationElementManager.HidePropertie OnHideMe;
        bool IsOnlyFunction();

    }
}
