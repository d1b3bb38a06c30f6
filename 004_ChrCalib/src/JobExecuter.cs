/*
 * Runs the batch wizard's job list in order and hands each job line to the executor for its type.
 * Consecutive lines of a grouping type are gathered and run as one batch: average, multi
 * calibration, recalculation or integration with a new method, chromatogram comparison, scatter
 * calculation, and print jobs when multi print is on. An optional progress control is started with
 * the line count and told the current index per batch. It is hidden while dialog-driven executors
 * run, and its Cancel flag aborts the run. The static print helpers load a report, fill it from
 * one or several run files and print it, using the default printer when the printer name is null.
 */
using System;
using System.Collections.Generic;
using System.Text;

using QuasaLix;
using System.IO;
using SolbeVo.Method;
using MultiCalibView;
using SolbeVo.Calibration;
using RALRONEX;
using SolbeVo.PeakDataControl;
using SolbeVo.Peak;
using System.Windows.Forms;
using SolbeVo.ConfigFileContainer;
using SolbeVo.Configuration;
using SolbeVo.AuditTrail;
using System.Resources;
using SolbeVo.SummaryCalculation;

namespace ChrCalib
{
    class JobExecuter
    {
        private List<JobLine> JobList;
        private String _Printer;
        private bool _bIsMultiPrint;
        private String _UserName;
        /// <summary>
        /// The type only selects the assembly; the resource base name is the same one the other
        /// executors use.
        /// </summary>
        private System.Resources.ResourceManager rm = new global::System.Resources.ResourceManager("ChrCalib.Strings.Strings", typeof(MultiCalibExecute).Assembly);



        public JobExecuter(List<JobLine> JobList, String Printer, bool bIsMultiPrint, String username)
        {
            this.JobList = JobList;
            _Printer = Printer;
            _bIsMultiPrint = bIsMultiPrint;
            _UserName = username;
        }

        /// <summary>
        /// Reads a run's audit trail into Audits; a run without one leaves the list empty. A trail
        /// that cannot be read is reported and false returned, so the caller does not save over it.
        /// </summary>
        internal static bool LoadAuditTrail(AuditContainerControl Audits, string FileName, ResourceManager rm)
        {
            try
            {
                Audits.Load(FileName);
                return true;
            }
            catch (Exception e)
            {
                MessageBox.Show(rm.GetString("CannotUpdateAuditTrail1") + FileName + rm.GetString("CannotUpdateAuditTrail2") + e.Message, "Batch-Wizard", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
        }

        /// <summary>
        /// Prints one run with that line's own report; if the report path is null or the file is
        /// missing, nothing is printed and no error is raised.
        /// </summary>
        public static void PrintJob(JobLine j, String Printer, String username)
        {
            ReportPage rp = new ReportPage();

            if (j.Report != null && File.Exists(j.Report))
            {
                rp.Load(j.Report);
                rp.LoggedUser = username;
                rp.LoadValues(j.Filename);

                if (Printer == null)
                {
                    rp.Print(j.Filename);
                }
                else
                {
                    rp.PrintOnPrinter(Printer, j.Filename);
                }
            }
        }

        /// <summary>
        /// All runs go into one printout with the first line's report; an empty list or a missing
        /// first report prints nothing.
        /// </summary>
        public static void PrintJob(List<JobLine> j, String Printer, string username)
        {
            ReportPage rp = new ReportPage();
            List<string> Files = new List<string>();
            foreach (JobLine jo in j)
            {
                Files.Add(jo.Filename);
            }


            if (j.Count > 0 && j[0].Report != null && File.Exists(j[0].Report))
            {
                rp.Load(j[0].Report);
                rp.LoggedUser = username;
                rp.LoadValues(Files);

                if (Printer == null)
                {
                    rp.Print();
                }
                else
                {
                    rp.PrintOnPrinter(Printer);
                }
            }
        }

        /// <summary>
        /// Used by the calibration executors to print the method file; unlike PrintJob, no logged
        /// user is set on the report.
        /// </summary>
        public static void PrintFile(String FileName, String Report, String Printer)
        {
            ReportPage rp = new ReportPage();
            
            if (Report != null && File.Exists(Report))
            {
                rp.Load(Report);
                rp.LoadValues(FileName);

                if (Printer == null)
                {
                    rp.Print(FileName);
                }
                else
                {
                    rp.PrintOnPrinter(Printer, FileName);
                }
            }
        }
        /// <summary>
        /// The index advances inside each case, not in the loop header, so every case must move i
        /// forward at least once. The default case skips line types that are not handled here.
        /// </summary>
        public void Execute(IJobExecuteProcessStatus ProcessControl)
        {
            List<JobLine> l = new List<JobLine>();

            if (ProcessControl != null)
            {
                // Process is called once per batch, so the index can jump. Example: three average
                // lines at 0 to 2 and a print line at 3 give Process(0) and then Process(3).
                ProcessControl.StartProcess(this.JobList.Count);
            }
            for (int i = 0; i < JobList.Count; )
            {
                if (ProcessControl != null)
                {
                    if (ProcessControl.Cancel == true)
                    {
                        // Cancel is checked only between batches. The exception leaves Execute
                        // before EndProcess is called.
                        throw new UserAbordedException();
                    }
                    else
                    {
                        ProcessControl.Process(i);
                    }
                }
                // Reusing one list works because each executor finishes with it before the next
                // pass.
                l.Clear();
                switch (JobList[i].Typ)
                {
                    case WizzardTyp.PrintJob:
                        if (_bIsMultiPrint)
                        {
                            // Example: Print, Print, OnePoint prints the first two runs in one job
                            // using the first line's report; the one-point line is handled on the
                            // next pass.
                            while (i < JobList.Count && JobList[i].Typ == WizzardTyp.PrintJob)
                            {
                                {
                                    l.Add(JobList[i]);
                                    if (i < JobList.Count) { i++; }
                                }
                            }
                            PrintJob(l, _Printer, _UserName);
                        }
                        else
                        {
                            PrintJob(JobList[i], _Printer, _UserName);
                            i++;
                        }
                        break;
                    case WizzardTyp.Reintegration:
                        // Reintegration and one-point failures are rethrown by their executors, so
                        // they end the whole job list here and skip EndProcess.
                        l.Add(JobList[i]);
                        (new ReintegrationExecute(l, _UserName)).Execute(_Printer, true);
                        i++;
                        break;
                    case WizzardTyp.OnePoint:
                        l.Add(JobList[i]);
                        (new OnePointExecute(l, _UserName)).Execute(_Printer);
                        i++;
                        break;
                    case WizzardTyp.Average:
                        while (i < JobList.Count && JobList[i].Typ == WizzardTyp.Average)
                        {
                            l.Add(JobList[i]);
                            if (i < JobList.Count) { i++; }
                        }
                        if (ProcessControl != null)
                        {
                            // The progress window is hidden so the executor's modal result dialog
                            // is not covered, and it is shown again afterwards.
                            ProcessControl.ShowWindow(false);
                        }
                        (new AverageExecute(l, _UserName)).Execute(_Printer);
                        if (ProcessControl != null)
                        {
                            ProcessControl.ShowWindow(true);
                        }

                        break;
                    case WizzardTyp.MultiCalib:
                        while (i < JobList.Count && JobList[i].Typ == WizzardTyp.MultiCalib)
                        {
                            l.Add(JobList[i]);
                            if (i < JobList.Count) { i++; }
                        }
                        if (ProcessControl != null)
                        {
                            ProcessControl.ShowWindow(false);
                        }
                        (new MultiCalibExecute(l, _UserName)).Execute(_Printer);
                        if (ProcessControl != null)
                        {
                            ProcessControl.ShowWindow(true);
                        }
                        break;
                    case WizzardTyp.Recalculation:
                        l.Add(JobList[i]);
                        (new ReCalculationExecute(l, _UserName)).Execute(_Printer, true);
                        i++;
                        break;
                    case WizzardTyp.RecalculationWithNewMethod:
                        // Recalculation and integration with a new method are grouped the same
                        // way, but the progress window stays visible.
                        while (i < JobList.Count && JobList[i].Typ == WizzardTyp.RecalculationWithNewMethod)
                        {
                            l.Add(JobList[i]);
                            if (i < JobList.Count) { i++; }
                        }
                        (new WithNewMethodExecte(l, WizzardTyp.RecalculationWithNewMethod, _UserName)).Execute(_Printer);

                        break;
                    case WizzardTyp.IntegrationWithNewMethod:
                        while (i < JobList.Count && JobList[i].Typ == WizzardTyp.IntegrationWithNewMethod)
                        {
                            l.Add(JobList[i]);
                            if (i < JobList.Count) { i++; }
                        }
                        (new WithNewMethodExecte(l, WizzardTyp.IntegrationWithNewMethod, _UserName)).Execute(_Printer);
                        break;
                    case WizzardTyp.CompareChromatogram:
                        while (i < JobList.Count && JobList[i].Typ == WizzardTyp.CompareChromatogram)
                        {
                            l.Add(JobList[i]);
                            if (i < JobList.Count) { i++; }
                        }
                        if (ProcessControl != null)
                        {
                            ProcessControl.ShowWindow(false);
                        }
                        (new CompareChromatogramExecute(l)).Execute();
                        if (ProcessControl != null)
                        {
                            ProcessControl.ShowWindow(true);
                        }
                        break;
                    case ChrCalib.WizzardTyp.ScatterCalculation:
                        // l2 holds only file names for the summary calculation, while l keeps the
                        // job lines for printing.
                        List<string> l2 = new List<string>();
                        while (i < JobList.Count && JobList[i].Typ == WizzardTyp.ScatterCalculation)
                        {
                            l.Add(JobList[i]);
                            l2.Add(JobList[i].Filename);
                            if (i < JobList.Count) { i++; }
                        }
                        if (ProcessControl != null)
                        {
                            ProcessControl.ShowWindow(false);
                        }
                        try
                        {
                            // The summary is calculated once over all grouped runs; then each run
                            // gets an audit entry.
                            SummaryTableControl.CalculateSummary(l2);
                            AuditContainerControl acc = new AuditContainerControl();
                            try
                            {
                                // A failure on one file ends the audit updates for the remaining
                                // files without a message; printing still follows.
                                foreach (string s in l2)
                                {
                                    acc.Load(s);
                                    acc.AuditTrialEntrys.Add(new AuditTrailEntry(rm.GetString("ScatteringCalculation"), _UserName));
                                    acc.Save(s, "");
                                }
                            }
                            catch (Exception)
                            {
                            }
                            PrintJob(l, _Printer, _UserName);
                        }
                        catch (Exception e)
                        {
                            // A summary failure skips printing, and the window is restored below
                            // either way.
                            MessageBox.Show("Scatter Calculation Failed: " + e.Message, "ChrCalib", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        if (ProcessControl != null)
                        {
                            ProcessControl.ShowWindow(true);
                        }

                        break;
                    default:
                        i++;
                        break;
                }

            }

            if (ProcessControl != null)
            {
                ProcessControl.EndProcess();
            }
        }
    }
}
