/*
 * Contract for printable report items. Print exchanges an untyped continuation object and receives
 * a corrected location and a print end.
 */
using System;

using System.Drawing;
using System.Drawing.Printing;

namespace QuasaLix
{
    public interface PrintableReport
    {
        Object Print(Graphics g, PointF CorrectedPrintLocation, Object ContinuePrintData, float fPrintEnd);

        bool Printable
        {
            get;
        }

        PointF Location
        {
            get;
        }

    }
}
