namespace QuasaLix
{
    /// <summary>
    /// Instrument parameter codes grouped by device range: pump from 2, autosampler from 1000,
    /// detector from 2000. Optional parameters use steps of 100 for name, value and unit.
    /// </summary>
    public enum ConfigurationDockValue : int
    {
        Nothing = 0,
        //=======================
        // P u m p
        //=======================
        PumpValue = 2,
        PumpCycle = 3,
        PumpIsocratic = 4,
        PumpMin = 5,
        PumpMax = 6,
        /// <summary>
        /// Name, parameter and unit codes sit 100 apart, for example 100, 200 and 300 for the pump.
        /// </summary>
        PumpOptionalParamterName = 100,
        PumpOptionalParamterParameter = 200,
        PumpOptionalParamterUnit = 300,
        //=======================
        // A u t o s a m p l e r
        //=======================
        AutosamplerLoopVolume = 1000,
        AutosamplerInjectionVolume = 1001,
        AutosamplerMaxVolume = 1002,
        AutosamplerMaxInjections = 1003,
        AutosamplerOptionalParameterName = 1100,
        AutosamplerOptionalParameterParameter = 1200,
        AutosamplerOptionalParameterUnit = 1300,
        //=======================
        // D e t e c t o r
        //=======================
        DetectorWaveLength = 2000,
        DetectorRange = 2001,
        DetectorRangeUnit = 2002,
        DetectorOptionalParameterName = 2100,
        DetectorOptionalParameterParameter = 2200,
        DetectorOptionalParameterUnit = 2300

    }
}
