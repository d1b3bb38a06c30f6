namespace SolbeVo.Chromatogramm
{
    public partial class Transformation
    {
        /// <summary>The line y = m * x + n through two points; false when both have the same x.</summary>
        public static bool GetLiniarFunction(float x1, float y1, float x2, float y2, ref float m, ref float n)
        {
            if (x1 == x2)
                return false;
            m = (y2 - y1) / (x2 - x1);
            n = y1 - m * x1;
            return true;
        }
    }
}
