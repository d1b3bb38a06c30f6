/*
 * Holds a comment's text, its user and its time in three public fields, which the constructor
 * fills.
 */
using System;

namespace ChrMethod
{
    public class TemporaryAuditTrailComment
    {
        public string Text;
        public string User;
        public DateTime Time;

        /// <summary>
        /// Stores each argument as given, with no checks for null or empty values.
        /// </summary>
        public TemporaryAuditTrailComment(string text, string user, DateTime time)
        {
            this.Text = text;
            this.User = user;
            this.Time = time;
        }
    }
}
