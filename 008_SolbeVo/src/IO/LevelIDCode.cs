namespace SolbeVo.IO
{
    /// <summary>Object types of the container file, as FileIOWrapped numbers them.</summary>
    public enum LevelIDCode : uint
    {
        SAMPLEINFO = 16
    }
}
