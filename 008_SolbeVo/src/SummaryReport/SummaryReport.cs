/*
 * Declares byte-sized column codes for summary reports. File columns use 1 to 5 and peak columns 6
 * to 12, and ColumnTyp combines both under the same numbers.
 */
namespace SolbeVo.SummaryReport
{
    #region Enums

    public enum PeakColumnTyp : byte                
    {
        PeakName = 11,
        RetTime = 6,
        RelativeAmount = 10,
        Amount = 9,
        AverageAmount = 12,
        Area = 7,
        Height = 8
    }

    public enum FileColumnTyp : byte
    {
        LineNo = 1,
        Filename = 2,
        SampleID = 3,
        Vial = 4,
        Injection = 5
    }

    /// <summary>
    /// Each member is cast from its counterpart in FileColumnTyp or PeakColumnTyp, so a plain cast
    /// converts a value between these enums without changing its code.
    /// </summary>
    public enum ColumnTyp : byte
    {
        LineNo = (byte)(FileColumnTyp.LineNo),
        Filename = (byte)(FileColumnTyp.Filename),
        SampleID = (byte)(FileColumnTyp.SampleID),
        Vial = (byte)(FileColumnTyp.Vial),
        Injection = (byte)(FileColumnTyp.Injection),
        PeakName = (byte)(PeakColumnTyp.PeakName),
        RetTime = (byte)(PeakColumnTyp.RetTime),
        RelativeAmount = (byte)(PeakColumnTyp.RelativeAmount),
        Amount = (byte)(PeakColumnTyp.Amount),
        AverageAmount = (byte)(PeakColumnTyp.AverageAmount),
        Area = (byte)(PeakColumnTyp.Area),
        Height = (byte)(PeakColumnTyp.Height),
        /// <summary>
        /// 14 lies outside both source ranges, and no member uses 13.
        /// </summary>
        ResultUnit = 14
    }

    /// <summary>What a summary leaves out: NoRetentionTimes leaves out the retention time columns.</summary>
    public enum ReportMode : byte
    {
        NoRetentionTimes = 0
    }

    #endregion 
}
