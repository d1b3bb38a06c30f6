/*
 * Describes one timed integration event: at Time, the function chosen by FunctionTyp applies with
 * Value; the static constructor numbers the function codes 0 to 10.
 */
namespace SolbeVo.Method
{
    public class Integration
    {
        public int FunctionTyp;

        public float Time;

        public float Value;

        public static int SLOPESENSITIVITY;

        public static int MAXBASELINELEVEL;

        public static int SKIMRATIO;

        public static int VALLEYVALLEY;

        public static int HORIZONTAL;

        public static int INTEGRATEINHIBIT;

        public static int NEGATIVPEAK;

        public static int PEAKPARAMETER;

        public static int NOVALLEY;

        public static int ZERONOW;

        public static int REFERENCE_AREA;

        /// <summary>
        /// Arguments come in time, type, value order, which differs from the field order; swapping
        /// fTime and fValue still compiles since both are float.
        /// </summary>
        public Integration(float fTime, int nFunctionTyp, float fValue)
        {
            Time = fTime;
            FunctionTyp = nFunctionTyp;
            Value = fValue;
        }

        static Integration()
        {
            REFERENCE_AREA = 10;
            ZERONOW = 9;
            NOVALLEY = 8;
            PEAKPARAMETER = 7;
            NEGATIVPEAK = 6;
            INTEGRATEINHIBIT = 5;
            HORIZONTAL = 4;
            VALLEYVALLEY = 3;
            SKIMRATIO = 2;
            MAXBASELINELEVEL = 1;
            SLOPESENSITIVITY = 0;
        }
    }
}
