using System;

namespace EvtaVan
{
    /// <summary>
    /// GeneralAuditTrailEntry.
    /// </summary>
    public class GeneralAuditTrailEntry
    {
        /// <summary>
        /// Set only in the constructor, so an entry cannot change after Load builds it from a
        /// parsed record.
        /// </summary>
        private DateTime _Time;
        private string _User;
        private string _Text;
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="t">t</param>
        /// <param name="u">u</param>
        /// <param name="text">text</param>
        public GeneralAuditTrailEntry( DateTime t, string u, string text )
        {
            _Time = t;
            _User = u;
            _Text = text;
        }
        /// <summary>
        /// Time property.
        /// </summary>
        public DateTime Time
        {
            // Keeps the DateTimeKind restored by DateTime.FromBinary.
            get { return _Time; }
        }
        /// <summary>
        /// User property
        /// </summary>
        public string User
        {
            get { return _User; }
        }
        /// <summary>
        /// Text
        /// </summary>
        public string Text
        {
            get { return _Text; }
        }
    }
}
