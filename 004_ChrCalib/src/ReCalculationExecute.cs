/*
 * Recalculates each job's chromatogram with its stored configuration, optionally records an audit
 * entry, and prints the result. Every job gets a temporary copy of its configuration. When none is
 * stored, the user picks one, which is checked, stored with the chromatogram and copied into the
 * temporary file. The jobs run in list order, and the first exception stops the remaining ones.
 */
using System;
using System.Collections.Generic;
using System.Text;
using SolbeVo.ConfigFileContainer;
using RALRONEX;
using System.Windows.Forms;
using System.IO;

namespace ChrCalib
{
    class ReCalculationExecute
    {
        List<JobLine> FileList;
        string _UserName;

        System.Resources.ResourceManager rm = new System.Resources.ResourceManager("ChrCalib.Strings.Strings", typeof(ReintegrationExecute).Assembly);

        public ReCalculationExecute(List<JobLine> ReCalcList, string username)
        {
            FileList = ReCalcList;
            _UserName = username;
        }

        public void Execute(string Printer, bool bAddAuditTrail)
        {
            string tmp_file = null;

            try
            {
                foreach (JobLine job in FileList)
                {
                    tmp_file = Path.GetTempFileName();
                    // A non-zero result means no configuration could be restored for this file, so
                    // the user is asked to choose one from the application's System folder.
                    if (ConfigFileStoreControl.ReStore(job.Filename, tmp_file) != 0)
                    {
                        MessageBox.Show(rm.GetString("SelectAConfigFile"), "ChrCalib", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        OpenFileDialog ofd = new OpenFileDialog();

                        ofd.InitialDirectory = Application.StartupPath + @"\System\";

                        if (ofd.ShowDialog() == DialogResult.OK)
                        {
                            ConfigFileReader conffile = new ConfigFileReader(ofd.FileName);

                            try
                            {
                                // Reading the chosen file first checks that it parses; only then
                                // is it stored with the chromatogram, so an unreadable file is
                                // never attached. A failure in any of these three steps is
                                // reported as a single could-not-load error.
                                conffile.ReadFile();
                                ConfigFileStoreControl.Store(job.Filename, ofd.FileName);
                                File.Copy(ofd.FileName, tmp_file, true);
                            }
                            catch (Exception)
                            {
                                throw new Exception(rm.GetString("CanNotLoadConfigFile"));
                            }
                        }
                        else
                        {
                            throw new Exception(rm.GetString("NoConfigFileAvaible"));
                        }
                    }
                    SolbeVo.PeakDataControl.PeakDataContainer Peaks = new SolbeVo.PeakDataControl.PeakDataContainer(job.Filename, tmp_file);
                    
                    // Recalculation works on the chromatogram together with the temporary
                    // configuration. A non-zero result aborts the whole batch.
                    if (Peaks.DoReCalculation("User") != 0)
                    {
                        throw new Exception("Failure while Recalculating");
                    }

                    if (bAddAuditTrail)
                    {
                        SolbeVo.AuditTrail.AuditContainerControl Audits = new SolbeVo.AuditTrail.AuditContainerControl();

                        // A missing trail starts a fresh list. An unreadable one is reported and
                        // not saved over.
                        bool auditLoaded = JobExecuter.LoadAuditTrail(Audits, job.Filename, rm);

                        // The entry is added even when loading failed, but the save below runs
                        // only for a loaded trail. A save failure is shown, and the job still goes
                        // on to printing.
                        Audits.AuditTrialEntrys.Add(new SolbeVo.AuditTrail.AuditTrailEntry(rm.GetString("AuditRecalulation"), _UserName));

                        try
                        {
                            if (auditLoaded && Audits.Save(job.Filename, "User") != 0)
                            {
                                throw new Exception(rm.GetString("CannotSaveAuditTrail"));
                            }
                        }
                        catch (Exception e)
                        {
                            MessageBox.Show(rm.GetString("CannotUpdateAuditTrail1") + job.Filename + rm.GetString("CannotUpdateAuditTrail2") + e.Message, "Batch-Wizard", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                    }

                    JobExecuter.PrintJob(job, Printer, _UserName);

                    File.Delete(tmp_file);
                }
            }
            catch (Exception e)
            {
                if (tmp_file != null)
                {
                    File.Delete(tmp_file);
                }

                throw new Exception(e.Message);
            }
        }
    }
}
