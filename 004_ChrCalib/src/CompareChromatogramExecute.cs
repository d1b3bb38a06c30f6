/*
 * Gathers the chromatogram file of every job in the list into one comparison window and shows it
 * modally. Files are added one by one before the dialog opens. Any file whose add call throws is
 * left out without notice, and the rest still appear.
 */
using System;
using System.Collections.Generic;
using MultiCalibView.CompareView;
using CompareModule;

namespace ChrCalib
{
    class CompareChromatogramExecute
    {
        List<JobLine> FileList;

        System.Resources.ResourceManager rm = new System.Resources.ResourceManager("ChrCalib.Strings.Strings", typeof(ReintegrationExecute).Assembly);

        public CompareChromatogramExecute(List<JobLine> ReCalcList)
        {
            FileList = ReCalcList;
        }

        public void Execute()
        {
            CompareModule.CompareModule compareForm = new CompareChromatogram();

            foreach (JobLine job in FileList)
            {
                try
                {
                    compareForm.AddChromatogram(job.Filename, -1);
                }
                catch (Exception)
                {
                }
            }

            compareForm.ShowDialog();
        }
    }
}
