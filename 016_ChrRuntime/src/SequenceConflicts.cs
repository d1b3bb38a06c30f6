/*
 * Holds one sequence conflict, made of a title, a text, a level and the referenced file name, set
 * once in the constructor and read through get-only properties.
 */
namespace ChrRuntime
{
    public class SequenceConflicts
    {
        private string _Title;
        private string _Text;
        private SequenceConflictLevel _Level;
        private string _ReferencedFileName;
        /// <summary>
        /// No argument is checked, so null strings are stored and returned as given.
        /// </summary>
        public SequenceConflicts(string Title, string Text, SequenceConflictLevel Level, string ReferencedFileName)
        {
            _Title = Title;
            _Text = Text;
            _Level = Level;
            _ReferencedFileName = ReferencedFileName;
        }

        public string Title
        {
           get
           {
               return _Title;
           }
        }

        public string Text
        {
            get
            {
                return _Text;
            }
        }

        public SequenceConflictLevel Level
        {
            get
            {
                return _Level;
            }
        }

        public string ReferencedFileName
        {
            get
            {
                return _ReferencedFileName;
            }
        }
    }
}
