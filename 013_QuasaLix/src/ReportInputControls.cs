using System.Windows.Forms;
using System.Drawing;

namespace QuasaLix
{
    /// <summary>
    /// Shows and hides edit controls placed over an item, using bounds given in report coordinates.
    /// </summary>
    public interface ReportInputControls
    {
        /// <summary>
        /// Shows a input dialog
        /// </summary>
        /// <param name="Bounds">
        /// Enlosing Rectangle of the wanted Control (in Reportspace)
        /// </param>
        void ShowInputControls(Control sender, RectangleF Bounds);

        /// <summary>
        /// Hides a input dialog
        /// </summary>
        void HideInputControls();
    }
}
