/*
 * Calibrates each job line at one point with its own method and then prints that run. The first
 * failure is rethrown as a new exception that names the file, so the lines after it are not
 * processed.
 */
using System;
using System.Collections.Generic;
using System.Text;
using SolbeVo.Calibration;
using System.Resources;

namespace ChrCalib
{
    class OnePointExecute
    {
        private List<JobLine> FileList;
        private String _Username;
        private ResourceManager rm = new ResourceManager("ChrCalib.Strings.Strings", typeof(OnePointExecute).Assembly);

        public OnePointExecute(List<JobLine> OnePointList, String Username)
        {
            this.FileList = OnePointList;
            _Username = Username;
        }

        public void Execute(String Printer)
        {
            foreach (JobLine jl in FileList)
            {
                try
                {
                    Calibrator.OnePoint(jl.Method, jl.Filename, _Username);
                    JobExecuter.PrintJob(jl, Printer, _Username);
                }
                catch (Exception e)
                {
                    // Only the inner exception's message is kept in the new exception, not the
                    // exception itself.
                    throw new Exception(rm.GetString("OnePointCalibrationFailedPart1") + " " + jl.Filename + " " + rm.GetString("OnePointCalibrationFailedPart2") + e.Message);
                }
            }
        }

    }
}
