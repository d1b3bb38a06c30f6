/*
 * Grid control for a file-documentation report that keeps a property dialog model in step with the
 * report's fourteen Display flags. OnPropertieShow lets the base class run and then loads each
 * flag from the report into the dialog model. OnPropertieDialogOK lets the base class run and then
 * writes each flag back. Both lists name the same flags in the same order. A flag added to one
 * list must be added to the other, or it would open with an old value or be lost on OK.
 */
namespace QuasaLix
{
    /// <summary>
    /// Derives from ReportLabelGridControl and only adds the mapping of documentation display flags
    /// between the report and the dialog.
    /// </summary>
    public class ReportFileDocumentationControl : ReportLabelGridControl
    {
        /// <summary>
        /// Replaces _Propertie with a ReportFileDocumentationPropertie and sets OnlinePropertie to
        /// null. The casts in both overrides rely on _Propertie keeping this type and on BaseReport
        /// being a ReportFileDocumentation. Otherwise the as-cast yields null and the first
        /// assignment throws a NullReferenceException.
        /// </summary>
        public ReportFileDocumentationControl(ReportFileDocumentation Report) : base(Report)
        {
            OnlinePropertie = null;
            _Propertie = new ReportFileDocumentationPropertie();
        }

        protected override void OnPropertieDialogOK()
        {
            // Base handling runs first. Only then are the dialog's flag values copied into the
            // report, one property at a time.
            base.OnPropertieDialogOK();
            (BaseReport as ReportFileDocumentation).DisplayComputerName =    (_Propertie as ReportFileDocumentationPropertie).DisplayComputerName;
            (BaseReport as ReportFileDocumentation).DisplayDateTime=         (_Propertie as ReportFileDocumentationPropertie).DisplayDateTime;
            (BaseReport as ReportFileDocumentation).DisplayChromSystem=      (_Propertie as ReportFileDocumentationPropertie).DisplayChromSystem;
            (BaseReport as ReportFileDocumentation).DisplayOperatingSystem=  (_Propertie as ReportFileDocumentationPropertie).DisplayOperatingSystem;
            (BaseReport as ReportFileDocumentation).DisplayInstrumentName =  (_Propertie as ReportFileDocumentationPropertie).DisplayInstrumentName;
            (BaseReport as ReportFileDocumentation).DisplayChromatogramName= (_Propertie as ReportFileDocumentationPropertie).DisplayChromatogramName;
            (BaseReport as ReportFileDocumentation).DisplayRecordMethod=     (_Propertie as ReportFileDocumentationPropertie).DisplayRecordMethod;
            (BaseReport as ReportFileDocumentation).DisplaySampleID=         (_Propertie as ReportFileDocumentationPropertie).DisplaySampleID;
            (BaseReport as ReportFileDocumentation).DisplaySampleInfo=       (_Propertie as ReportFileDocumentationPropertie).DisplaySampleInfo;
            (BaseReport as ReportFileDocumentation).DisplayUserName=         (_Propertie as ReportFileDocumentationPropertie).DisplayUserName;
            (BaseReport as ReportFileDocumentation).DisplayLicense=          (_Propertie as ReportFileDocumentationPropertie).DisplayLicense;
            (BaseReport as ReportFileDocumentation).DisplayIQOQ=             (_Propertie as ReportFileDocumentationPropertie).DisplayIQOQ;
            (BaseReport as ReportFileDocumentation).DisplaySerial=           (_Propertie as ReportFileDocumentationPropertie).DisplaySerial;
            (BaseReport as ReportFileDocumentation).DisplayDADParameter=          (_Propertie as ReportFileDocumentationPropertie).DisplayDADParameter;
        }

        protected override void OnPropertieShow()
        {
            // Base handling runs first. Then the dialog model is filled from the report, so the
            // dialog opens showing the report's current flags.
            base.OnPropertieShow();
            (_Propertie as ReportFileDocumentationPropertie).DisplayComputerName    = (BaseReport as ReportFileDocumentation).DisplayComputerName;
            (_Propertie as ReportFileDocumentationPropertie).DisplayDateTime        = (BaseReport as ReportFileDocumentation).DisplayDateTime;
            (_Propertie as ReportFileDocumentationPropertie).DisplayChromSystem     = (BaseReport as ReportFileDocumentation).DisplayChromSystem;
            (_Propertie as ReportFileDocumentationPropertie).DisplayOperatingSystem = (BaseReport as ReportFileDocumentation).DisplayOperatingSystem;
            (_Propertie as ReportFileDocumentationPropertie).DisplayInstrumentName  = (BaseReport as ReportFileDocumentation).DisplayInstrumentName;
            (_Propertie as ReportFileDocumentationPropertie).DisplayChromatogramName= (BaseReport as ReportFileDocumentation).DisplayChromatogramName;
            (_Propertie as ReportFileDocumentationPropertie).DisplayRecordMethod    = (BaseReport as ReportFileDocumentation).DisplayRecordMethod;
            (_Propertie as ReportFileDocumentationPropertie).DisplaySampleID        = (BaseReport as ReportFileDocumentation).DisplaySampleID;
            (_Propertie as ReportFileDocumentationPropertie).DisplaySampleInfo      = (BaseReport as ReportFileDocumentation).DisplaySampleInfo;
            (_Propertie as ReportFileDocumentationPropertie).DisplayUserName        = (BaseReport as ReportFileDocumentation).DisplayUserName;
            (_Propertie as ReportFileDocumentationPropertie).DisplayLicense         = (BaseReport as ReportFileDocumentation).DisplayLicense;
            (_Propertie as ReportFileDocumentationPropertie).DisplayIQOQ            = (BaseReport as ReportFileDocumentation).DisplayIQOQ;
            (_Propertie as ReportFileDocumentationPropertie).DisplaySerial          = (BaseReport as ReportFileDocumentation).DisplaySerial;
            (_Propertie as ReportFileDocumentationPropertie).DisplayDADParameter         = (BaseReport as ReportFileDocumentation).DisplayDADParameter;
        }
    }
}
