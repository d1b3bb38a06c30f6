/*
 * Holds one autosampler line: a vial range, injection count, volume, run time and a calibration
 * type byte, with the type codes set once in the static constructor.
 */
namespace SolbeVo.Method
{
    public class AutosamplerLine
    {
        public int FirstVial;
        public int LastVial;                    
        public int Injections;
        public int Volume;                      //Volume in micro liter
        public float RunTime;                   //Runtime of the chromatogram
        /// <summary>
        /// Holds one of the CALCTYP codes below, 0 to 3.
        /// </summary>
        public byte Calibration;
        public string ReportFile;
        public bool IsLineUsed;                 //Hilfsvariable

        public static byte CALCTYP_NONE;
        public static byte CALCTYP_ONEPOINT;
        public static byte CALCTYP_AVERAGE;
        public static byte CALCTYP_MULTI;

        static AutosamplerLine()
        {
            CALCTYP_MULTI = 3;
            CALCTYP_AVERAGE = 2;
            CALCTYP_ONEPOINT = 1;
            CALCTYP_NONE = 0;
        }
    }
}
