/*
 * Picks one peak result out of a result list, either by name or by a retention-time window; a set
 * Name always takes precedence over the window.
 */
using System;
using System.Collections.Generic;
using SolbeVo.Peak;

namespace SolbeVo.SummaryReport
{
    public class PeakIdentifyer
    {
        public float StartTime;
        public float EndTime;

        public string Name;

        public PeakIdentifyer(float StartTime, float EndTime)
        {
            this.StartTime = StartTime;
            this.EndTime = EndTime;
        }

        public PeakIdentifyer(string Name)
        {
            this.Name = Name.ToUpper();
            this.StartTime = 0;
            this.EndTime = 0;
        }

        public PeakIdentifyer()
        {
        }

        /// <summary>
        /// Returns the first match in list order, or null. Result names are upper-cased before they
        /// are compared with Name. The window takes StartTime but not EndTime: 2.0 to 3.0 takes a
        /// peak at 2.0, not one at 3.0.
        /// </summary>
        public ResultEntry Identify(List<ResultEntry> PeakResults)
        {
            if (this.Name != null)
            {
                
                for (int n = 0; n < PeakResults.Count; n++)
                {
                    if (PeakResults[n].Name.ToUpper() == this.Name)
                    {
                        return PeakResults[n];
                    }
                }

                return null;
            }


            for (int n = 0; n < PeakResults.Count; n++)
            {
                if (PeakResults[n].time >= StartTime && PeakResults[n].time < EndTime)
                {
                    return PeakResults[n];
                }
            }

            return null;
        }

    }
}
