namespace SolbeVo
{
    /// <summary>Return value of the container loads (MethodContainer.Load): 0 is success.</summary>
    public enum FILE_ERROR
    {
        FILE_ERROR_NO_ERROR = 0
    }

    /// <summary>Return value of the CFormatConverter exports.</summary>
    public enum EXPORT_ERROR
    {
        NO_ERROR = 0,
        ERROR_LOAD_METHOD = 1,
        ERROR_WRITE_FILE = 2
    }

    /// <summary>Return values of the container loads and reads (Load, ReStore, Read) as their callers compare them.</summary>
    public static class ChrFileIOError
    {
        public const int ERROR_SUCCESS = 0;
    }
}
