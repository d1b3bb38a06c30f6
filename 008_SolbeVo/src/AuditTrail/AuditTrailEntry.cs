/*
 * Records one audit trail line with its user name, stamped with local time by the two-argument
 * constructor.
 */
using System;

namespace SolbeVo.AuditTrail
{
    public class AuditTrailEntry
    {
        /// <summary>
        /// Holds a boxed DateTime, and stays null after the parameterless constructor.
        /// </summary>
        public ValueType EntryTime;
        public string EntryString;
        public string EntryUsername;

        public AuditTrailEntry(string Entry,string Username)
        {

            DateTime entrytime = DateTime.Now;


            this.EntryTime = entrytime;
            this.EntryString = Entry;
            this.EntryUsername = Username;
        }
        public AuditTrailEntry() { }
    }
}
