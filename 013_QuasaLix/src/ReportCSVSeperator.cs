using System.Drawing;
using System.Xml.Serialization;

namespace QuasaLix
{
    /// <summary>
    /// Not printed: sets the separator that ReportPage.ToCSV uses for the items after it.
    /// </summary>
    public class ReportCSVSeperator : SelectableReport
    {
        private string _SeperatorString;

        public ReportCSVSeperator()
        {
            _SeperatorString = ";";
            _Size = new SizeF(30, 6);
            CalculateRect();
        }

        public string SeperatorString
        {
            get { return _SeperatorString; }
            set { _SeperatorString = value; }
        }

        public override bool Printable
        {
            get { return false; }
        }

        public override object Print(Graphics g, PointF CorrectedPrintLocation, object ContinuePrintData, float fPrintEnd)
        {
            return null;
        }

        public override void MoreDrawings(Graphics g, float fScaling, float fPaperScreenScaling)
        {
            g.DrawString("CSV \"" + _SeperatorString + "\"", ScaleFont(fPaperScreenScaling, SystemFonts.DefaultFont), Brushes.Gray, ScaleRect(Bounds, fScaling));
        }

        protected override void MoreDisignerLoadings()
        {
            ReportControl = new ReportCSVSeperatorControl(this);
        }
    }
}
