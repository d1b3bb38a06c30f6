/*
 * Exposes fourteen report check boxes as boolean properties on a property editor derived from
 * ReportLabelGridPropertie. InitializeComponent creates the check boxes on tabPage1, adds that
 * page to the inherited PropertieTab and applies localized layout and text from the class's
 * resources. Each Display property reads or writes its check box's Checked state directly, so the
 * controls themselves are the only storage for these settings.
 */
using System.Windows.Forms;


using System.Resources;


namespace QuasaLix
{
    /// <summary>
    /// レポートファイル文書プロパティクラス
    /// </summary>
    public partial class ReportFileDocumentationPropertie : ReportLabelGridPropertie
    {
        /// <summary>
        /// The base constructor runs first, so the inherited controls that InitializeComponent lays
        /// out, such as PropertieTab and AligmentPage, already exist when it configures them.
        /// </summary>
        public ReportFileDocumentationPropertie() :base()
        {
            InitializeComponent();
        }
        /// <summary>
        /// The setter writes straight to the control, so a new value shows at once in the dialog,
        /// and WinForms raises CheckedChanged only when the value actually changes.
        /// </summary>
        public bool DisplayComputerName
        {
            get { return this.ComputerNameCB.Checked; }
            set { this.ComputerNameCB.Checked = value; }
        }
        public bool DisplayDateTime
        {
            get { return this.DateTimeCB.Checked; }
            set { this.DateTimeCB.Checked = value; }
        }
        public bool DisplayChromSystem
        {
            get { return this.ChromSystemCB.Checked; }
            set { this.ChromSystemCB.Checked = value; }
        }
        /// <summary>
        /// The property name differs from its backing control, which is OperationSystemCB.
        /// </summary>
        public bool DisplayOperatingSystem
        {
            get { return this.OperationSystemCB.Checked; }
            set { this.OperationSystemCB.Checked = value; }
        }
        public bool DisplayInstrumentName
        {
            get { return this.InstrumentNameCB.Checked; }
            set { this.InstrumentNameCB.Checked = value; }
        }
        public bool DisplayChromatogramName
        {
            get { return this.ChromatogramNameCB.Checked; }
            set { this.ChromatogramNameCB.Checked = value; }
        }
        public bool DisplayRecordMethod
        {
            get { return this.RecordMethodCB.Checked; }
            set { this.RecordMethodCB.Checked = value; }
        }
        public bool DisplaySampleID
        {
            get { return this.SampleIDCB.Checked; }
            set { this.SampleIDCB.Checked = value; }
        }
        public bool DisplaySampleInfo
        {
            get { return this.SampleInfoCB.Checked; }
            set { this.SampleInfoCB.Checked = value; }
        }
        public bool DisplayUserName
        {
            get { return this.UserNameCB.Checked; }
            set { this.UserNameCB.Checked = value; }
        }
        public bool DisplayLicense
        {
            get { return this.LicenseCB.Checked; }
            set { this.LicenseCB.Checked = value; }
        }
        public bool DisplayIQOQ
        {
            get { return this.IQOQCB.Checked; }
            set { this.IQOQCB.Checked = value; }
        }
        public bool DisplaySerial
        {
            get { return this.SerialCB.Checked; }
            set { this.SerialCB.Checked = value; }
        }
        /// <summary>
        /// The property name differs from its backing control, which is DADCB.
        /// </summary>
        public bool DisplayDADParameter
        {
            get { return this.DADCB.Checked; }
            set { this.DADCB.Checked = value; }
        }
    }
}
