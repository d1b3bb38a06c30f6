namespace SolbeVo.Peak
{
    /// <summary>What a chromatogram was measured as; its header's CalibType.</summary>
    public enum SampleMeasureTypes : ushort
    {
        SampleType = 0,
        CalibrationType = 1
    }
}
