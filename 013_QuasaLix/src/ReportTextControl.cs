/*
 * Links a text report to its property dialog. Showing the dialog copies the report's font and
 * brush into it, and confirming copies them back when the report is a ReportText.
 */
using System.Windows.Forms;

namespace QuasaLix
{
    public class ReportTextControl : BaseReportControl
    {
        public ReportTextControl(ReportText Report)
            : base(Report)
        {
            _OnlinePropertie = null;
            _Propertie = new ReportTextPropertie();

        }

        protected override void OnPropertieDialogOK()
        {
            if (BaseReport is ReportText)
            {
                ((ReportText)BaseReport).ReportFont = ((ReportTextPropertie)_Propertie).TextFont;
                ((ReportText)BaseReport).ReportFontBrush = ((ReportTextPropertie)_Propertie).TextBrush;
            }
        }


        /// <summary>
        /// Neither override calls its base version; both cast _Propertie to the ReportTextPropertie
        /// created in the constructor.
        /// </summary>
        protected override void OnPropertieShow()
        {
            ((ReportTextPropertie)_Propertie).TextFont = ((ReportText)BaseReport).ReportFont;
            ((ReportTextPropertie)_Propertie).TextBrush = ((ReportText)BaseReport).ReportFontBrush;
        }


    }
}
