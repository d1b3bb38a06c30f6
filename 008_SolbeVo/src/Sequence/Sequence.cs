using SolbeVo.Chromatogramm;


namespace SolbeVo.Sequence
{
    #region Enums

    /// <summary>
    /// Sets which directory the chromatogram is copied to.
    /// </summary>
    public enum ChromatogramOutput
    {
        ToMethod = 0,             // kopieren Chromatogramm in das Methodenverzeichnis
        ToSequence = 1            // kopieren Chromatogramm in das Sequenzverzeichnis
    }

    public enum SeqenceTyp
    {
        ManualInjection = 0,
        Autosampler = 1
    }

    /// <summary>
    /// Kind of sequence part; Base marks the base class and is kept apart from the real kinds at
    /// 100.
    /// </summary>
    public enum SeqencePartTyp
    {
        AutosamplerSequencePart = 0,       // Autosampler
        ManualSequencePart = 1,            // manuelles Spritzen
        Base = 100                // Basisklasse
    }

    public enum Additional
    {
        Nothing = 0,              // keine Angabe
        /// <summary>
        /// Lets the method settings control the FIA scattering calculation.
        /// </summary>
        ScatteringCalculation = 1 // Steuerung der FIA-Streugradberechnung durch die Methodenvorgaben
    }
  
    #endregion 
}
