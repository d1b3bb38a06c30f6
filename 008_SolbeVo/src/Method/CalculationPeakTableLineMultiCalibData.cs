namespace SolbeVo.Method
{
    /// <summary>
    /// Per-level calibration points for one peak; the arrays run in parallel, one slot per level.
    /// </summary>
    public class CalculationPeakTableLineMultiCalibData
    {
        public float[] AreaHight;
        public float[] Amount;
        public bool[] UsedFilesForCalc;
        public string[] FileName;
        public float[] RetTime;


        public float C0;            // for Quadratic fit a + x b + x x c with a = C0; b = C1; c = C2  x = area or Height
        public float C1;
        public float C2;

        /// <summary>
        /// Every array gets the same length so index i means the same level in each.
        /// </summary>
        public CalculationPeakTableLineMultiCalibData(int nArrayLength)
        {
            AreaHight = new float[nArrayLength];
            Amount = new float[nArrayLength];
            UsedFilesForCalc = new bool[nArrayLength];
            FileName = new string[nArrayLength];
            RetTime = new float[nArrayLength];
        }

        /// <summary>
        /// Leaves all arrays null; the caller must fill them before use.
        /// </summary>
        public CalculationPeakTableLineMultiCalibData()
        {

        }
    }
}
