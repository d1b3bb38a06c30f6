/*
 * Holds a DAD minimum and maximum range, both starting at zero.
 */
namespace SolbeVo.Method
{
    public class DADConfiguration
    {
        public float RangeMin;
        public float RangeMax;

        public DADConfiguration()
        {
            RangeMin = 0;
            RangeMax = 0;
        }
    }
}
