namespace SolbeVo.Chromatogramm
{
    public partial class Transformation
    {
        /// <summary>
        /// A new chromatogram: Base combined point by point with Operation (0 add, 1 subtract,
        /// 2 multiply, 3 divide), Operation shifted by nShift points and raised by fHeight. Where the
        /// shifted Operation has no point, Base is kept; a division by zero gives 0.
        /// </summary>
        public static Chromatogram ChroamtogramArithmetic(Chromatogram Base, Chromatogram Operation, int nShift, float fHeight, int nOperation)
        {
            Chromatogram Result = new Chromatogram();
            Result.Header = (ChromatogramHeader)typeof(object).GetMethod("MemberwiseClone", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(Base.Header, null);
            Result.Data = new float[Base.Data.Length];
            for (int i = 0; i < Base.Data.Length; i++)
            {
                int j = i - nShift;
                float b = Base.Data[i];
                if (j < 0 || j >= Operation.Data.Length)
                {
                    Result.Data[i] = b;
                    continue;
                }
                float o = Operation.Data[j] + fHeight;
                switch (nOperation)
                {
                    case 0: Result.Data[i] = b + o; break;
                    case 1: Result.Data[i] = b - o; break;
                    case 2: Result.Data[i] = b * o; break;
                    default: Result.Data[i] = o == 0 ? 0 : b / o; break;
                }
            }
            Result.Header.vmin = float.MaxValue;
            Result.Header.vmax = float.MinValue;
            foreach (float v in Result.Data)
            {
                Result.Header.vmin = System.Math.Min(Result.Header.vmin, v);
                Result.Header.vmax = System.Math.Max(Result.Header.vmax, v);
            }
            return Result;
        }
    }
}
