/*
 * Runs a multi-point calibration over a group of job lines. Each line becomes a MultiCalibFile
 * with its run file and concentration level, and Calibrator.MultiPoint computes per-peak results
 * using the last line's method. The results are shown in a MultiCalibResults dialog, and the
 * method's report is printed when the dialog is confirmed. Any failure is shown in a message box
 * and not rethrown.
 */
using System;
using System.Collections.Generic;
using System.Text;
using SolbeVo.Calibration;
using System.Windows.Forms;
using MultiCalibView;
using System.Resources;

namespace ChrCalib
{
    class MultiCalibExecute
    {
        private List<JobLine> FileList;
        private String _Username;
        private System.Resources.ResourceManager rm = new global::System.Resources.ResourceManager("ChrCalib.Strings.Strings", typeof(MultiCalibExecute).Assembly);

        public MultiCalibExecute(List<JobLine> OnePointList, String Username)
        {
            this.FileList = OnePointList;
            _Username = Username;
        }

        public void Execute(String Printer)
        {

            String Methodfile = null;
            String Reportfile = null;
            List<MultiCalibFile> Files = new List<MultiCalibFile>();
            foreach (JobLine jl in FileList)
            {
                Files.Add(new MultiCalibFile(jl.Filename, jl.ConcLevel));
                // Later lines overwrite the method and report, so the last line's values apply to
                // the whole group.
                Methodfile = jl.Method;
                Reportfile = jl.Report;
            }

            try
            {
                List<MultiCalibPeakResult>[] results = null;
                List<AverageCalibResults> OutFiles = null;
                Calibrator.MultiPoint(Methodfile, ref Files, ref results, _Username);
                // This mirrors AverageExecute: the averaging list goes in as null, and Files
                // carries the multi-point entries.
                MultiCalibResults m = new MultiCalibResults(results, Methodfile, global::SolbeVo.Method.MethodContainer.CALIBRATION_MULTI, ref OutFiles, ref Files);
                if (m.ShowDialog() == DialogResult.OK)
                {
                    JobExecuter.PrintFile(Methodfile, Reportfile, Printer);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(rm.GetString("MultiCalibrationFailed") + ex.Message, "ChrCalib", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

    }
}
