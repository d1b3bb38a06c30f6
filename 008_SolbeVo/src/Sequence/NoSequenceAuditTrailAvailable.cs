using System;

namespace SolbeVo.Sequence
{
    /// <summary>
    /// Thrown when a sequence has no audit trail: Load finds no history entry under record type 20, so
    /// callers can tell "no audit trail" apart from a failed read.
    /// </summary>
    [Serializable]
    public class NoSequenceAuditTrailAvailable : Exception
    {
        public NoSequenceAuditTrailAvailable() : base("No Sequence Audit Trail available")
        {
        }
    }
}
