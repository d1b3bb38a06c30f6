using System;

namespace SolbeVo.Sequence
{
    /// <summary>
    /// Thrown when a sequence has no audit trail.
    /// </summary>
    public class NoSequenceAuditTrailAvailable : Exception
    {
        public NoSequenceAuditTrailAvailable() : base("No Sequence Audit Trail available")
        {
        }
    }
}
