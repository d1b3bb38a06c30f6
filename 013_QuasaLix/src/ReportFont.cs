/*
 * Contract for report items that expose a settable font and font brush.
 */
using System.Drawing;

namespace QuasaLix
{
    public interface ReportFont
    {
        Font ReportFont
        { get; set; }
        
        Brush ReportFontBrush
        { get; set; }
    }
}
