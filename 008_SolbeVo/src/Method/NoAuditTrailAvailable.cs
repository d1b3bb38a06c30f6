using System;

namespace SolbeVo.Method
    {
    /// <summary>
    /// indicates, no audittrail is available.
    /// </summary>
    public class NoAuditTrailAvailable : System.Exception
        {
        /// <summary>
        /// initializes a new instance of the NoAuditTrailAvailable object.
        /// </summary>
        public NoAuditTrailAvailable() : base("No Method Audit Trail available")
            {
            }
        }
    }
