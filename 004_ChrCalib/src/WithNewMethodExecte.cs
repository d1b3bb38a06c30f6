/*
 * Applies one base method to every job's chromatogram file, then reintegrates or recalculates the
 * whole list. The base method comes from the first job's Method entry. For each file, the method
 * stored in the file takes over the base calculation and calibration settings and the integration
 * settings of matching channels. That method is then saved back, an audit entry is written, and
 * the file's calibration affiliation is replaced. An error for one file is shown, and the next
 * file is processed.
 */
using System;
using System.Collections.Generic;
using System.Text;
using SolbeVo.Method;
using SolbeVo.Calibration;
using SolbeVo.AuditTrail;
using RALRONEX;
using System.IO;
using System.Windows.Forms;

namespace ChrCalib
{
    class WithNewMethodExecte
    {
        List<JobLine> FileList;
        WizzardTyp _WizzardTyp;
        string _UserName;

        System.Resources.ResourceManager rm = new System.Resources.ResourceManager("ChrCalib.Strings.Strings", typeof(ReintegrationExecute).Assembly);

        public WithNewMethodExecte(List<JobLine> ReCalcList, WizzardTyp t, string username)
        {
            FileList = ReCalcList;
            _WizzardTyp = t;
            _UserName = username;
        }

        public void Execute(string Printer)
        {
            MethodContainer MethodContainer = new MethodContainer();

            // An empty list returns at once, before FileList[0] would be read.
            if (FileList.Count <= 0)
            {
                return;
            }

            if (MethodContainer.Load(FileList[0].Method) != 0)
            {
                throw new Exception("Can not load the base method(" + FileList[0].Method + ")");
            }

            for (int i = 0; i < FileList.Count; i++)
            {
                try
                {
                    MethodContainer SingleMethod = new MethodContainer();

                    if (SingleMethod.Load(FileList[i].Filename) != 0)
                    {
                        throw new Exception("Cannot load Method from: " + FileList[i].Filename);
                    }

                    SingleMethod.Calc = MethodContainer.Calc;
                    SingleMethod.Calibration = MethodContainer.Calibration;
                    // Channels are matched by position, only up to the shorter list. For example,
                    // a file with three channels and a base with two gets channels 0 and 1
                    // replaced, and channel 2 keeps its own integration.
                    for (int j = 0; j < Math.Min(SingleMethod.ChannelConfig.Count, MethodContainer.ChannelConfig.Count); j++)
                    {
                        SingleMethod.ChannelConfig[j].Integration = MethodContainer.ChannelConfig[j].Integration;
                    }

                    if (SingleMethod.Save(FileList[i].Filename, true, "test") != 0)
                    {
                        throw new Exception("Can not save the new method in: " + FileList[i].Filename);
                    }

                    AuditContainerControl audits = new AuditContainerControl();
                    bool auditLoaded = JobExecuter.LoadAuditTrail(audits, FileList[i].Filename, rm);
                    // Only the two with-new-method types write an entry, which names the base
                    // method's file. For any other type the loaded trail is saved unchanged.
                    if (_WizzardTyp == WizzardTyp.IntegrationWithNewMethod)
                    {
                        audits.AuditTrialEntrys.Add(new AuditTrailEntry(rm.GetString("AuditTraitIntegrationWithNewMethod") + Path.GetFileName(FileList[0].Method), _UserName));
                    }
                    else if (_WizzardTyp == WizzardTyp.RecalculationWithNewMethod)
                    {
                        audits.AuditTrialEntrys.Add(new AuditTrailEntry(rm.GetString("AuditTraitCalculationWithNewMethod") + Path.GetFileName(FileList[0].Method), _UserName));
                    }

                    try
                    {
                        if (auditLoaded && audits.Save(FileList[i].Filename, "User") != 0)
                        {
                            throw new Exception(rm.GetString("CannotSaveAuditTrail"));
                        }
                    }
                    catch (Exception e)
                    {
                        MessageBox.Show(rm.GetString("CannotUpdateAuditTrail1") + FileList[i].Filename + rm.GetString("CannotUpdateAuditTrail2") + e.Message, "Batch-Wizard", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }

                    // The old calibration affiliation is cleared before the one from this job's
                    // own Method is copied in.
                    SolbeVo.Calibration.CalibDataStorer.CleanAffiliation(FileList[i].Filename);
                    SolbeVo.Calibration.CalibDataStorer.CopyAffiliation(FileList[i].Method, FileList[i].Filename);
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message, "Batch-Wizard", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }

            // The follow-up step gets false for the audit flag, so it adds no second entry to the
            // files already logged above. Files that failed above remain in the list and are
            // processed as well.
            if (_WizzardTyp == WizzardTyp.IntegrationWithNewMethod)
            {
                new ReintegrationExecute(FileList, _UserName).Execute(Printer, false);

            }
            else if (_WizzardTyp == WizzardTyp.RecalculationWithNewMethod)
            {
                new ReCalculationExecute(FileList, _UserName).Execute(Printer, false);
            }
        }
    }
}
