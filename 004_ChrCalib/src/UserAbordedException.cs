/*
 * Signals that the user cancelled the batch run from the progress control.
 */
using System;

namespace ChrCalib
{
    public class UserAbordedException : Exception
    {
        public UserAbordedException()
        {

        }
    }
}
