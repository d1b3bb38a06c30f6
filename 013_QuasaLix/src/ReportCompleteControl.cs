/*
 * Ties a complete-documentation report to its property dialog. OnPropertieShow copies fourteen
 * layout settings from the report into the dialog: fonts and brushes for captions, values and
 * group captions, plus offsets, margins, item height and items per row. OnPropertieDialogOK copies
 * the same fourteen back after the user confirms, then has the report update its fonts. Both
 * methods run the base version first and rely on _Propertie being the dialog type created in the
 * constructor.
 */
using System.Windows.Forms;

namespace QuasaLix
{
    public class ReportCompleteControl : ReportBoxControl
    {
        public ReportCompleteControl(ReportCompleteDocumentation Report)
            : base(Report)
        {
            // No online property panel is used for this control.
            OnlinePropertie = null;
            // Both overrides read _Propertie as this type, so it must stay a
            // ReportCompleteDocumentationPropertie.
            _Propertie = new ReportCompleteDocumentationPropertie();
        }

        protected override void OnPropertieDialogOK()
        {
            base.OnPropertieDialogOK();
            // The copy back happens only when the report is a ReportCompleteDocumentation. Names
            // differ on the two sides: the dialog's MarginX feeds the report's XMargin, and
            // CaptionFont feeds TextColumnFont. UpdateFont is called last, so it sees every new
            // value.
            if (BaseReport is ReportCompleteDocumentation)
            {
                (BaseReport as ReportCompleteDocumentation).TextColumnFont = (_Propertie as ReportCompleteDocumentationPropertie).CaptionFont;
                (BaseReport as ReportCompleteDocumentation).TextColumnBrush = (_Propertie as ReportCompleteDocumentationPropertie).CaptionBrush;
                (BaseReport as ReportCompleteDocumentation).ValueColumnFont = (_Propertie as ReportCompleteDocumentationPropertie).ValueFont;
                (BaseReport as ReportCompleteDocumentation).ValueColumnBrush = (_Propertie as ReportCompleteDocumentationPropertie).ValueBrush;
                (BaseReport as ReportCompleteDocumentation).LeftOffset = (_Propertie as ReportCompleteDocumentationPropertie).LeftOffset;
                (BaseReport as ReportCompleteDocumentation).TopOffset = (_Propertie as ReportCompleteDocumentationPropertie).TopOffset;
                (BaseReport as ReportCompleteDocumentation).ItemMargin = (_Propertie as ReportCompleteDocumentationPropertie).ItemMargin;
                (BaseReport as ReportCompleteDocumentation).ColumnMargin = (_Propertie as ReportCompleteDocumentationPropertie).ColumnMargin;
                (BaseReport as ReportCompleteDocumentation).ItemHeight = (_Propertie as ReportCompleteDocumentationPropertie).ItemHeight;
                (BaseReport as ReportCompleteDocumentation).ItemsPerRow = (_Propertie as ReportCompleteDocumentationPropertie).ItemsPerRow;
                (BaseReport as ReportCompleteDocumentation).XMargin = (_Propertie as ReportCompleteDocumentationPropertie).MarginX;
                (BaseReport as ReportCompleteDocumentation).YMargin = (_Propertie as ReportCompleteDocumentationPropertie).MarginY;
                (BaseReport as ReportCompleteDocumentation).GroupCaptionFont = (_Propertie as ReportCompleteDocumentationPropertie).GroupCaptionFont;
                (BaseReport as ReportCompleteDocumentation).GroupCaptionBrush = (_Propertie as ReportCompleteDocumentationPropertie).GroupCaptionBrush;

                (this.BaseReport as ReportCompleteDocumentation).UpdateFont();
            }
        }

        /// <summary>
        /// Fills the dialog from the report before it is shown, so the dialog opens with the
        /// report's current values. This direction has no type check and assumes BaseReport is a
        /// ReportCompleteDocumentation.
        /// </summary>
        protected override void OnPropertieShow()
        {
            base.OnPropertieShow();

            (_Propertie as ReportCompleteDocumentationPropertie).CaptionFont = (BaseReport as ReportCompleteDocumentation).TextColumnFont;
            (_Propertie as ReportCompleteDocumentationPropertie).CaptionBrush = (BaseReport as ReportCompleteDocumentation).TextColumnBrush;
            (_Propertie as ReportCompleteDocumentationPropertie).ValueFont = (BaseReport as ReportCompleteDocumentation).ValueColumnFont;
            (_Propertie as ReportCompleteDocumentationPropertie).ValueBrush = (BaseReport as ReportCompleteDocumentation).ValueColumnBrush;
            (_Propertie as ReportCompleteDocumentationPropertie).LeftOffset = (BaseReport as ReportCompleteDocumentation).LeftOffset;
            (_Propertie as ReportCompleteDocumentationPropertie).TopOffset = (BaseReport as ReportCompleteDocumentation).TopOffset;
            (_Propertie as ReportCompleteDocumentationPropertie).ItemMargin = (BaseReport as ReportCompleteDocumentation).ItemMargin;
            (_Propertie as ReportCompleteDocumentationPropertie).ColumnMargin = (BaseReport as ReportCompleteDocumentation).ColumnMargin;
            (_Propertie as ReportCompleteDocumentationPropertie).ItemHeight = (BaseReport as ReportCompleteDocumentation).ItemHeight;
            (_Propertie as ReportCompleteDocumentationPropertie).ItemsPerRow = (BaseReport as ReportCompleteDocumentation).ItemsPerRow;
            (_Propertie as ReportCompleteDocumentationPropertie).MarginX = (BaseReport as ReportCompleteDocumentation).XMargin;
            (_Propertie as ReportCompleteDocumentationPropertie).MarginY = (BaseReport as ReportCompleteDocumentation).YMargin;
            (_Propertie as ReportCompleteDocumentationPropertie).GroupCaptionFont = (BaseReport as ReportCompleteDocumentation).GroupCaptionFont;
            (_Propertie as ReportCompleteDocumentationPropertie).GroupCaptionBrush = (BaseReport as ReportCompleteDocumentation).GroupCaptionBrush;
        }

    }
}
