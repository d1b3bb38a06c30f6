using System.Collections.Generic;

namespace SolbeVo.Method
{
    //--------------------Calculation Data stored from and to HPM File
    public class Calculation
    {
        //-----Parameter
        public int CalcBase;                                    //Area oder Hight, Calc Base
        /// <summary>
        /// Holds one of PERCENT through CALIB; CalcBase instead holds AREA or HEIGHT.
        /// </summary>
        public int CalcMethod;                                  //Quantification, 0 - Area%, 1 - Norm, 2 - Intern, 3 - External
        public float MinumumAreaHeight;
        public string CalculationUnits;                         //Einheiten
        public int NumOfConcLevels;                             //Parameter A18
        public bool RelativeWindowUpate;
        public List<CalculationPeakTableLine> PeakTable;        //Gesamten Aufbau der Peak Table

        //--------- Parameter only, which are edited with HPM. These parameters are not used from CS-Rechner
        public float ColumnLength;                              //Only used from HPM for Kovats calculation
        /// <summary>
        /// Used together with ColumnLength for Kovats index calculation.
        /// </summary>
        public float DeadTime;                                  //Only used from HPM for Kovats calculation

        public static int AREA;
        public static int HEIGHT;
        public static int PERCENT;
        public static int NORMALISATION;
        public static int INTERNAL_STANDARD;
        public static int EXTERNAL_STANDARD;
        public static int KOVATS_INTERN;
        public static int KOVATS_EXTERN;
        public static int KOVATS_CALIB;
        public static int CALIB;

        public Calculation()
        {
            // Peak table starts empty, never null.
            PeakTable = new List<CalculationPeakTableLine>();
            // One concentration level by default, matching a single calibration point.
            NumOfConcLevels = 1;
            CalculationUnits = "" ;
        }

        /// <summary>
        /// AREA/HEIGHT and PERCENT/NORMALISATION share the values 0 and 1 because they apply to
        /// different fields; do not compare across them.
        /// </summary>
        static Calculation()
        {
            CALIB = 7;
            KOVATS_CALIB = 6;
            KOVATS_EXTERN = 5;
            KOVATS_INTERN = 4;
            EXTERNAL_STANDARD = 3;
            INTERNAL_STANDARD = 2;
            NORMALISATION = 1;
            PERCENT = 0;
            HEIGHT = 1;
            AREA = 0;
        }
    }
}
