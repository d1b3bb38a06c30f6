/*
 * Holds a container's audit trail entries in a public list that the constructor starts empty.
 */
using System.Collections.Generic;

namespace SolbeVo.AuditTrail
{
    public partial class AuditContainerControl
    {

        public List<AuditTrailEntry> AuditTrialEntrys;
        public static string SIGNUM_PREFIX = "Signum";
        public AuditContainerControl()
        {

            AuditTrialEntrys = new List<AuditTrailEntry>();
        }



    }
}
