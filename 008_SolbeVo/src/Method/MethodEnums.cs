namespace SolbeVo.Method
{
    /// <summary>Calibration mode of an autosampler line or sequence part (the AutosamplerLine CALCTYP values).</summary>
    public enum CALMODE
    {
        NON_CALIBRATION = 0,
        ONE_POINT = 1,
        AVARAGE = 2,
        MULTI_LEVEL = 3
    }

    /// <summary>Channel type of ChannelConfiguration.Type.</summary>
    public enum TYP
    {
        TYP_ADCONVERTER = 0,
        TYP_NONE = 100
    }
}
