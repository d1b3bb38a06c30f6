namespace ChrCalib
    {
    /// <summary>
    /// The members take the values 0 and 1 in the order declared; UNKNOWN (none chosen yet) follows them.
    /// </summary>
    public enum ConvertionTyp
        {
        ChromStar6Chromatogram,
        ChromStar6DAD,
        UNKNOWN
        }
    }
