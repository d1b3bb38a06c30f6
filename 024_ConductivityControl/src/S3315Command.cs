/*
 * Carries one device command string, the reply text gathered for it, its retry and outcome status
 * and an optional caller tag, plus helpers that parse the reply and the command argument.
 * DeviceControl moves Status from Queued through FirstTry and then SecoundTry or FirstError to
 * Processed, SecondError or TimeOut.
 */
using System;
using System.Linq;

namespace ConductivityControl
{
    public class S3315Command
    {
        public enum Status
        {
            Queued,
            FirstTry,
            SecoundTry,
            FirstError,
            SecondError,
            Processed,
            TimeOut
        }

        private string _Command;
        private string _Answer;
        private Status _CommandStatus;
        private string _Tag;

        public S3315Command(string cmd)
        {
            _Command = cmd;
            _Answer = "";
            _CommandStatus = Status.Queued;
            _Tag = null;
        }

        public S3315Command(string cmd, string tag)
        {
            _Command = cmd;
            _Answer = "";
            _CommandStatus = Status.Queued;
            _Tag = tag;
        }

        public string Command
        {
            get { return _Command; }
        }

        public string Tag
        {
            get { return _Tag; }
        }

        public string Answer
        {
            get { return _Answer; }
            set { _Answer = value; }
        }

        public bool AnswerContainsValue
        {
            get
            {
                try
                {
                    // Looks one character past the first '@'; with no '@', IndexOf gives -1, so
                    // the first character is tested. An empty reply throws and yields false.
                    return char.IsNumber(_Answer[_Answer.IndexOf('@') + 1]);
                }
                catch (Exception) { }
                return false;
            }
        }

        public string AnswerValue
        {
            get
            {
                try
                {
                    // Takes at most two characters between the first '@' and the first '!': "@35!"
                    // gives "35", "@7!" gives "7", "@123!" gives "12". A missing '!' gives a
                    // negative length and null.
                    int start = _Answer.IndexOf('@')+1;
                    int count = _Answer.IndexOf("!");
                return _Answer.Substring(start, Math.Min(count - start, 2));
                }
                catch (Exception)
                {

                }
                return null;
            }
        }

        public Status CommandStatus
        {
            get { return _CommandStatus; }
            set { _CommandStatus = value; }
        }

        public string Parameter
        {
            get
            {
                try
                {
                    if (_Command != null)
                    {
                        // Drops the first and last characters and returns the text after the first
                        // space: "@STMP 35!" gives "35", while "@GTMP!" has no second part and
                        // yields null.
                        return  _Command.Substring(1, _Command.Length - 2).Split(' ')[1];
                    }
                }
                catch (Exception)
                { }
                return null;
            }
        }
    }
}
