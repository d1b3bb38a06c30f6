/*
 * Shows a top-most progress dialog that a worker drives through the status interface. StartProcess
 * records the job count, each Process call forwards the current job number, and ShowWindow shows
 * or hides the form. All of these run on the form's thread through Invoke, so callers on other
 * threads wait until the UI update finishes. Cancellation is a one-way latch set by the button.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

namespace ChrCalib
    {
    public partial class ExecuteProcessSheet : Form, IJobExecuteProcessStatus
        {
        bool _bCancel;
        public ExecuteProcessSheet()
            {
            InitializeComponent();
            _bCancel = false;
            }
        #region IJobExecuteProcess Members

        /// <summary>
        /// Reads the button state instead of the field: after a click the button is disabled, so
        /// polling workers see true from then on.
        /// </summary>
        public bool Cancel
            {
            get
                {
                    return !(CancelButt.Enabled);
                    }
            set
                {
                    _bCancel = value;
                }
            }
        private int _nJobCount;
        private delegate void Call2IntParameter(int a, int b);
        /// <summary>
        /// Shows progress as job 1 of the count right away.
        /// </summary>
        public void StartProcess(int nJobCount)
            {
            _nJobCount = nJobCount;
            Call2IntParameter CP = new Call2IntParameter(UpdateStatus);
            this.Invoke(CP, 1, _nJobCount);
            }

        public void Process(int nCurrentJob)
            {
            Call2IntParameter CP = new Call2IntParameter(UpdateStatus);
            this.Invoke(CP, nCurrentJob, _nJobCount);
            }

        public void EndProcess()
            {
            }

        /// <summary>
        /// ThreadStart only serves as a parameterless delegate for Invoke; no thread is started.
        /// </summary>
        public void ShowWindow(bool bShow)
            {
            if (bShow)
                {
                this.Invoke(new ThreadStart(ShowForm));
                }
            else
                {
                this.Invoke(new ThreadStart(HideForm));
                }
            }
        void ShowForm()
            {
            this.Show();
            }
        void HideForm()
            {
            this.Hide();
            }
        /// <summary>
        /// The first call swaps the marquee for a block bar. Maximum is JobCount - 1, so with 5
        /// jobs the bar spans 0 to 4, while the label reads "3 / 5" for job 3.
        /// </summary>
        void UpdateStatus(int CurrentJob, int JobCount)
            {
            if (StatusPB.Style != ProgressBarStyle.Blocks)
                {
                StatusPB.Style = ProgressBarStyle.Blocks;
                }
            StatusPB.Value = CurrentJob;
            StatusLBL.Text = CurrentJob.ToString() + " / " + JobCount.ToString();
            if (StatusPB.Minimum != 0)
                {
                StatusPB.Minimum = 0;
                }
            if (StatusPB.Maximum != JobCount - 1)
                {
                StatusPB.Maximum = JobCount - 1;
                }
            }
        /// <summary>
        /// Disabling the button is the only record of the cancel; nothing in this class enables it
        /// again.
        /// </summary>
        private void OnCancelClicked(object sender, EventArgs e)
            {
            CancelButt.Enabled = false;
            }
        #endregion
        }
    internal interface ColorizibalePanel
        {
        void SetBackgroundBrush(Brush b);
        }
    public enum WizzardTyp
        {
        PrintJob,
        Reintegration,
        OnePoint,
        Average,
        MultiCalib,
        Summary,
        Recalculation,
        RecalculationWithNewMethod,
        IntegrationWithNewMethod,
        CompareChromatogram,
        ConvertData,
        ScatterCalculation,
        Export
        }
    }
