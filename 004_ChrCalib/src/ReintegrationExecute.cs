/*
 * Reintegrates each run using integration defaults taken from the run's stored configuration. The
 * configuration is restored into a temporary file; if that fails, the user picks a configuration
 * file, which is stored in the run and copied over the temporary file. After integration an audit
 * entry can be added, the temporary file is deleted and the run is printed. Any failure deletes
 * the temporary file and rethrows the message as a new exception, which stops the remaining lines.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Windows.Forms;
using SolbeVo.ConfigFileContainer;
using SolbeVo.PeakDataControl;
using SolbeVo.Peak;
using RALRONEX;
using SolbeVo.AuditTrail;
using System.Resources;

namespace ChrCalib
{
    class ReintegrationExecute
    {
        private List<JobLine> FileList;
        private String _UserName;

        private ResourceManager rm = new ResourceManager("ChrCalib.Strings.Strings", typeof(ReintegrationExecute).Assembly);

        public ReintegrationExecute(List<JobLine> ReIntList,String username)
        {
            this.FileList = ReIntList;
            _UserName = username;
        }

        public void Execute(String Printer,Boolean bAddAuditTrail)
        {
            String TempFile = null;
            ConfigFileReader Cf = null;

            foreach (JobLine jl in FileList)
            {
                try
                {
                    // A new temporary file is made for every line, so a configuration from one run
                    // is never reused for the next.
                    TempFile = Path.GetTempFileName();
                    Cf = null;
                    /** extract config file*/
                    if (ConfigFileStoreControl.ReStore(jl.Filename, TempFile) != 0)
                    {
                        MessageBox.Show(rm.GetString("SelectAConfigFile"), "ChrCalib", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        OpenFileDialog d = new OpenFileDialog();
                        // The file dialog opens in the System folder under the application's start
                        // path.
                        d.InitialDirectory = Application.StartupPath + "\\System\\";
                        if (d.ShowDialog() == DialogResult.OK)
                        {
                            // Setting Cf here means the read from TempFile below is skipped for a
                            // file the user picked.
                            Cf = new ConfigFileReader(d.FileName);
                            try
                            {
                                Cf.ReadFile();
                                ConfigFileStoreControl.Store(jl.Filename, d.FileName);
                                File.Copy(d.FileName, TempFile, true);
                            }
                            catch (Exception)
                            {
                                // A failed read, store or copy all end in this one message; the
                                // inner details are dropped.
                                throw new Exception(rm.GetString("CanNotLoadConfigFile"));
                            }
                        }
                        else
                        {
                            throw new Exception(rm.GetString("NoConfigFileAvaible"));
                        }
                    }
                    if (Cf == null)
                    {
                        Cf = new ConfigFileReader(TempFile);
                        Cf.ReadFile();
                    }
                    PeakDataContainer p = new PeakDataContainer(jl.Filename, TempFile);
                    PeakIntegrationDefaults Default = new PeakIntegrationDefaults();
                    // ADC settings win when both exist; if neither exists, the
                    // PeakIntegrationDefaults values stay unchanged.
                    if (Cf.GetADC() != null)
                    {
                        Default.SkimRatio = Cf.GetADC().nSkimratio;
                        Default.MaxBaselineLevel = Cf.GetADC().nMaxbase;
                        Default.SlopeSensitivity = Cf.GetADC().nSlopesens;
                        Default.PeakParameter = Cf.GetADC().nFilter;
                    }
                    else if (Cf.GetDAD() != null)
                    {
                        Default.SkimRatio = Cf.GetDAD().nSkimratio;
                        Default.MaxBaselineLevel = Cf.GetDAD().nMaxbase;
                        Default.SlopeSensitivity = Cf.GetDAD().nSlopesens;
                        Default.PeakParameter = Cf.GetDAD().nFilter;
                    }
                    if (Cf.ConfigurationCalculationSettings != null)
                    {
                        Default.SliceIndependendAreaCalculation =Cf.ConfigurationCalculationSettings.PeakAreaCalculationMode == SolbeVo.Configuration.ConfigurationCalculationSettings.PeakAreaCalculation.SliceIndependend;
                        Default.ChromStar6Compliant = Cf.ConfigurationCalculationSettings.PeakAreaCalculationMode == SolbeVo.Configuration.ConfigurationCalculationSettings.PeakAreaCalculation.ChromStar6Compatible;
                    }
                    else
                    {
                        // Only the slice-independent flag is reset here; ChromStar6Compliant keeps
                        // its default value.
                        Default.SliceIndependendAreaCalculation = false;
                    }

                    
                    // A nonzero return from DoIntegration is treated as failure.
                    if (p.DoIntegration(Default, "test") != 0)
                    {
                        throw new Exception(rm.GetString("FailurWhileReinegration"));
                    }
                    
                    if (bAddAuditTrail == true)
                    {
                        AuditContainerControl acc = new AuditContainerControl();
                        // A trail that cannot be read is reported and not saved over.
                        bool auditLoaded = JobExecuter.LoadAuditTrail(acc, jl.Filename, rm);
                        // The entry is always added in memory, but because of the short-circuit
                        // below it is saved only if the trail loaded.
                        acc.AuditTrialEntrys.Add(new AuditTrailEntry(rm.GetString("AuditReintegration"), _UserName));
                        try
                        {
                            if (auditLoaded && acc.Save(jl.Filename, "User") != 0)
                            {
                                throw new Exception(rm.GetString("CannotSaveAuditTrail"));
                            }
                        }
                        catch (Exception e)
                        {
                            // A failed save is only reported, so the run is still printed.
                            MessageBox.Show(rm.GetString("CannotUpdateAuditTrail1") + jl.Filename + rm.GetString("CannotUpdateAuditTrail2") + e.Message, "Batch-Wizard", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                    }
                    // The temporary file is deleted before printing; if printing throws, the
                    // delete in the handler finds no file, which File.Delete accepts without
                    // error.
                    File.Delete(TempFile);

                    JobExecuter.PrintJob(jl, Printer, _UserName);
                }
                catch (Exception e)
                {
                    if (TempFile != null)
                    {
                        File.Delete(TempFile);
                    }
                    // Only the message survives, and the exception ends the loop for the remaining
                    // lines.
                    throw new Exception(e.Message);
                }
            }
        }
    }
}
