/*
 * Holds a comment's text, user and time in public, writable fields, all three filled in by the
 * constructor.
 */
using System;

namespace ChrSequence
{
    public class TemporaryAuditTrailComment
    {
        public string Text;
        public string User;
        public DateTime Time;

        public TemporaryAuditTrailComment(string text, string user, DateTime time)
        {
            Text = text;
            User = user;
            Time = time;
        }
    }
}
