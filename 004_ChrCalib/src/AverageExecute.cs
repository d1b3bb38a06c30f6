/*
 * Runs an average calibration over a group of job lines. It builds one AverageCalibResults per run
 * file, lets Calibrator.Average fill them and the per-peak results using the method of the last
 * line, and shows them in a MultiCalibResults dialog. The method's report is printed only when
 * that dialog is confirmed; any failure is shown in a message box and not rethrown.
 */
using System;
using System.Collections.Generic;
using System.Text;
using SolbeVo.Calibration;
using MultiCalibView;
using System.Windows.Forms;
using System.Resources;

namespace ChrCalib
{
    class AverageExecute
    {
        private List<JobLine> FileList;
        private String _Username;
        private ResourceManager rm = new ResourceManager("ChrCalib.Strings.Strings", typeof(AverageExecute).Assembly);

        public AverageExecute(List<JobLine> OnePointList, String Username)
        {
            this.FileList = OnePointList;
            _Username = Username;
        }

        public void Execute(String Printer)
        {

            String Methodfile = null;
            String Reportfile = null;
            List<AverageCalibResults> Files = new List<AverageCalibResults>();
            // Every line overwrites Methodfile and Reportfile, so the last line's method and
            // report are used for the whole group.
            foreach (JobLine jl in FileList)
            {
                Methodfile = jl.Method;
                Reportfile = jl.Report;
                Files.Add(new AverageCalibResults());
                Files[Files.Count - 1].FileName = jl.Filename;
            }

            try
            {
                List<MultiCalibPeakResult>[] results = null;
                List<MultiCalibFile> Out = null;
                Calibrator.Average(Methodfile, ref Files, ref results, _Username);
                // In average mode the multi-point file list goes in as null, while Files carries
                // the averaging entries.
                MultiCalibResults m = new MultiCalibResults(results, Methodfile, global::SolbeVo.Method.MethodContainer.CALIBRATION_AVERAGE, ref Files, ref Out);
                if (m.ShowDialog() == DialogResult.OK)
                {
                    // Prints the method file itself, not the run files.
                    JobExecuter.PrintFile(Methodfile, Reportfile, Printer);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(rm.GetString("AverageCalibrationFailed") + ex.Message, "ChrCalib", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

    }
}
