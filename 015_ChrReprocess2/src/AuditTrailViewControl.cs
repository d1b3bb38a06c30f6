/*
 * Shows a single file's recorded documentation fields as label pairs in the upper split pane and
 * its audit-trail entries as grid rows in the lower pane. LoadData is the entry point: it restores
 * the parameter panel's base height, loads the audit trail into the grid, loads the documentation
 * (substituting "N/A" and zero placeholders when that load fails), hides the detector block when
 * its key values are all zero, and then writes every field into its label. The comment button only
 * raises OnAddAuditComment for the host to handle, and IsSignated and DocumentationPart expose the
 * loaded state to callers.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Resources;
using System.Reflection;
namespace ChrReprocess2
{
    public partial class AuditTrailViewControl : UserControl
    {
        /// <summary>
        /// Localized strings looked up by key; here only the audit-trail load failure message is
        /// read from it.
        /// </summary>
        private System.Resources.ResourceManager rm = new System.Resources.ResourceManager("ChrReprocess2.Strings.Strings", typeof(MainForm).Assembly);
        /// <summary>
        /// Both containers are filled from the same file name in LoadData and are then read by the
        /// Display methods.
        /// </summary>
        SolbeVo.AuditTrail.AuditContainerControl AuditTrail;
        SolbeVo.Documentation.DocContainerControl Documentation;
        /// <summary>
        /// Height of the parameter panel as laid out by the designer, with the detector block
        /// included; LoadData restores it on every load so that repeated loads never shrink the
        /// panel more than once.
        /// </summary>
        private Size _RecordParameterBaseSize;

        public AuditTrailViewControl()
        {
            this.InitializeComponent();
            this.DoubleBuffered = true;
            this.AuditTrail = new SolbeVo.AuditTrail.AuditContainerControl();
            this.Documentation = new SolbeVo.Documentation.DocContainerControl();

            // Taken after InitializeComponent so the designer layout is what gets recorded.
            this._RecordParameterBaseSize = this.RecordParameterGB.Size;

            // The splitter position is derived from the panel height, so it has to be set after
            // the panel is sized.
            SetSplitterDistance();
        }


        /// <summary>
        /// Raised when the add-comment button is clicked; this control does not write the comment
        /// itself, the subscriber does.
        /// </summary>
        public event EventHandler OnAddAuditComment;
        private void OnWriteCommenClicked(object sender, EventArgs e)
        {
            if (OnAddAuditComment != null)
            {
                OnAddAuditComment.Invoke(this, EventArgs.Empty);
            }
        }
        private void SetSplitterDistance()
        {
            // Places the split 25 pixels below the parameter panel, so a 300-pixel panel gives a
            // splitter distance of 325.
            this.DocAuditSplitter.SplitterDistance = this.RecordParameterGB.Height + 25;
        }
        private void DisplayAuditTrail()
        {
            // The grid is rebuilt from scratch on every load, with one row per entry in container
            // order.
            this.AuditTrailGrid.Rows.Clear();
            foreach (var entry in this.AuditTrail.AuditTrialEntrys)
            {
                this.AuditTrailGrid.Rows.Add();
                // Rows.Count - 1 addresses the row just added; columns 0, 1 and 2 are the time,
                // user and text columns in the order the grid declares them.
                this.AuditTrailGrid[0, this.AuditTrailGrid.Rows.Count - 1].Value = entry.EntryTime.ToString();
                this.AuditTrailGrid[1, this.AuditTrailGrid.Rows.Count - 1].Value = entry.EntryUsername;
                this.AuditTrailGrid[2, this.AuditTrailGrid.Rows.Count - 1].Value = entry.EntryString;
            }
        }

        private void OnPaintRecordParameter(object sender, PaintEventArgs e)
        {
            try
            {
                Graphics g = e.Graphics;

                // Draws a separator level with the caption's vertical centre, running from 8
                // pixels right of the caption to 20 pixels short of the panel's right edge; for a
                // caption with Top 10 and Height 20 the line is at y = 20.
                LorsaRia.MethodCtrl.DrawSeperator(
                    g,
                    this.CaptionLBL.Top + this.CaptionLBL.Height / 2, this.CaptionLBL.Right + 8, this.RecordParameterGB.Right - 20);
            }
            catch (Exception)
            { }
        }

        private void DisplayDocumentation()
        {

            ChromatogramNameValueLBL.Text = this.Documentation.Doc.FirstChromatoName;
            UsernameValueLBL.Text = this.Documentation.Doc.Username;
            // A missing timestamp is shown as "N/A" rather than as an empty label.
            if (this.Documentation.Doc.DateAndTime != null) { DateTimeValueLBL.Text = this.Documentation.Doc.DateAndTime.ToString(); }
            else { DateTimeValueLBL.Text = "N/A"; }

            ADSerialValueLBL.Text = this.Documentation.Doc.Seralno;
            ADSerial2ValueLBL.Text = this.Documentation.Doc.SerialNo2;
            ComputerNameValueLBL.Text = this.Documentation.Doc.Computername;
            InstrumentNameValueLBL.Text = this.Documentation.Doc.InstrumentName;
            ChromatographySystemValueLBL.Text = this.Documentation.Doc.ChromatographySystem;
            OperationSystemValueLBL.Text = this.Documentation.Doc.OperatingSystem;
            SampleInfoValueLBL.Text = this.Documentation.Doc.SampleInfo;
            SampleIDValueLBL.Text = this.Documentation.Doc.SampleID;
            LicenseInfo1ValueLBL.Text = this.Documentation.Doc.Lizens_Info1;
            RecordMethodValueLBL.Text = this.Documentation.Doc.RecordMethod;


            IQValueLabel.Text = this.Documentation.Doc.IQ;
            OQValueLabel.Text = this.Documentation.Doc.OQ;

            // Empty IQ or OQ text is shown as "-", while the "N/A" placeholder from a failed load
            // is shown unchanged.
            if (IQValueLabel.Text == "")
                IQValueLabel.Text = "-";
            if (OQValueLabel.Text == "")
                OQValueLabel.Text = "-";

            // Numeric fields use the default ToString formatting, so the placeholder zeros appear
            // as "0".
            PixelDistanceValueLBL.Text = this.Documentation.Doc.PixelDistance.ToString();
            ExposerTimeValueLBL.Text = this.Documentation.Doc.ExposerTime.ToString();
            P0ValueLBL.Text = this.Documentation.Doc.p0.ToString();
            P1ValueLBL.Text = this.Documentation.Doc.p1.ToString();
            P2ValueLBL.Text = this.Documentation.Doc.p2.ToString();
            P3ValueLBL.Text = this.Documentation.Doc.p3.ToString();
            P4ValueLBL.Text = this.Documentation.Doc.p4.ToString();
        }

        public void LoadData(string filename)
        {
            try
            {
                // Undoes any shrink from a previous file before this file decides whether the
                // detector block is shown.
                this.RecordParameterGB.Height = this._RecordParameterBaseSize.Height;

                // A nonzero return means the load failed; the grid is emptied and control jumps to
                // the catch block, which fills placeholders and reports the error.
                if (this.AuditTrail.Load(filename) != 0)
                {
                    this.AuditTrailGrid.Rows.Clear();
                    throw new Exception("Can not load The Audittrail");
                }
             
                this.DisplayAuditTrail();

                #region Documentation
                // A failed documentation load does not abort: every field gets a placeholder, and
                // the zeros then trigger the detector-block hiding below.
                if (this.Documentation.Load(filename) != 0)
                {
                    this.Documentation.Doc.ChromatographySystem = "N/A";
                    this.Documentation.Doc.Computername = "N/A";
                    this.Documentation.Doc.DateAndTime = null;
                    this.Documentation.Doc.FirstChromatoName = "N/A";
                    this.Documentation.Doc.Lizens_Info1 = "N/A";
                    this.Documentation.Doc.InstrumentName = "N/A";
                    this.Documentation.Doc.OperatingSystem = "N/A";
                    this.Documentation.Doc.SampleInfo = "N/A";
                    this.Documentation.Doc.Seralno = "N/A";
                    this.Documentation.Doc.SerialNo2 = "N/A";
                    this.Documentation.Doc.Username = "N/A";
                    this.Documentation.Doc.SampleID = "N/A";
                    this.Documentation.Doc.IQ = "N/A";
                    this.Documentation.Doc.OQ = "N/A";
                    this.Documentation.Doc.PixelDistance = 0.0;
                    this.Documentation.Doc.ExposerTime = 0;
                    this.Documentation.Doc.p0 = 0.0;
                    this.Documentation.Doc.p1 = 0.0;
                    this.Documentation.Doc.p2 = 0.0;
                    this.Documentation.Doc.p3 = 0.0;
                    this.Documentation.Doc.p4 = 0.0;
                    this.Documentation.Doc.RecordMethod = "N/A";
                }

                // The detector block is hidden only when p0, pixel distance and exposure time are
                // all zero. For example, a 400-pixel panel with a 120-pixel block becomes 280
                // pixels and the splitter moves to 305.
                if (Documentation.Doc.p0 == 0.0 && Documentation.Doc.PixelDistance == 0.0 && Documentation.Doc.ExposerTime == 0)
                {
                    this.RecordParameterGB.Height -= this.DADPanel.Height;
                    SetSplitterDistance();
                }
                #endregion

                this.DisplayDocumentation();
            }
            catch (Exception)
            {
                // Any failure in the load path leaves placeholders in every field so that the
                // labels never show data left over from the previous file.
                this.Documentation.Doc.ChromatographySystem = "N/A";
                this.Documentation.Doc.Computername = "N/A";
                this.Documentation.Doc.DateAndTime = null;
                this.Documentation.Doc.FirstChromatoName = "N/A";
                this.Documentation.Doc.Lizens_Info1 = "N/A";
                this.Documentation.Doc.InstrumentName = "N/A";
                this.Documentation.Doc.OperatingSystem = "N/A";
                this.Documentation.Doc.SampleInfo = "N/A";
                this.Documentation.Doc.Seralno = "N/A";
                this.Documentation.Doc.SerialNo2 = "N/A";
                this.Documentation.Doc.Username = "N/A";
                this.Documentation.Doc.SampleID = "N/A";
                this.Documentation.Doc.PixelDistance = 0.0;
                this.Documentation.Doc.IQ = "N/A";
                this.Documentation.Doc.OQ = "N/A";
                this.Documentation.Doc.ExposerTime = 0;
                this.Documentation.Doc.p0 = 0.0;
                this.Documentation.Doc.p1 = 0.0;
                this.Documentation.Doc.p2 = 0.0;
                this.Documentation.Doc.p3 = 0.0;
                this.Documentation.Doc.p4 = 0.0;
                this.Documentation.Doc.RecordMethod = "N/A";
                
                this.DisplayDocumentation();
                // The error is reported after the labels are refreshed, so the placeholder values
                // are already visible behind the dialog.
                MessageBox.Show(rm.GetString("FailureLoadingAuditTrail"), "ChrReprocess - AuditTrail", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// True only when at least one entry exists and the last entry's text begins with the
        /// container's signature prefix; an empty trail gives false.
        /// </summary>
        public bool IsSignated
        {
            get
            {
                #region Signated?
                if (this.AuditTrail != null && 
                    this.AuditTrail.AuditTrialEntrys.Count > 0 &&
                    this.AuditTrail.AuditTrialEntrys[this.AuditTrail.AuditTrialEntrys.Count -1].EntryString.StartsWith(SolbeVo.AuditTrail.AuditContainerControl.SIGNUM_PREFIX))
                {
                    return true;
                }
                else
                    return false;
                #endregion
            }
        }

        /// <summary>
        /// Gives callers access to the documentation container as it was loaded or filled with
        /// placeholders by the last LoadData.
        /// </summary>
        public SolbeVo.Documentation.DocContainerControl DocumentationPart
        {
            get { return this.Documentation; }
        }
    }
}
