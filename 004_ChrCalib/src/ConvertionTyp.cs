namespace ChrCalib
    {
    /// <summary>
    /// The members take the values 0 and 1 in the order declared.
    /// </summary>
    public enum ConvertionTyp
        {
        ChromStar6Chromatogram,
        ChromStar6DAD
        }
    }
