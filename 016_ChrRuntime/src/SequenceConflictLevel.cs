namespace ChrRuntime
{
    public enum SequenceConflictLevel
    {
        Warning = 0,
        Error = 1,
    }
}
