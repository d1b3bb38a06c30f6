/*
 * Labels the kind of value a summary entry holds, as a ushort in which 0 means Unknown.
 */
namespace SolbeVo.SummaryCalculation
{
    #region Enums

    public enum ValueIdentifier : ushort
    {        
        Unknown = 0,        
        FileValue = 1,        
        Average = 2,        
        StdDeviation = 3,        
        SelfAverage = 4,        
        StdDeviationPercent = 5
    }

    #endregion 
}
