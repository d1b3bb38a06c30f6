using System;
using System.Collections.Generic;

namespace SolbeVo.Method
{
    /// <summary>
    /// One peak window with its amounts and response coefficients.
    /// </summary>
    public class CalculationPeakTableLine
    {
        public float timeStart;
        public float timeEnd;
        public float setValue;                  //Konzentration der Probe unter der angegeben Signifikanz
        public float negDeviation;              //Standardabweichung im negativen Bereich
        public float posDeviation;              //Standardabweichung im Positiven Bereich
        public List<float> amount;              //Inhalt des Peaks; Wird das Programm in Single-Calibrated Modus ausgeführt ist nur 
                                                //    die erste Zelle belegt.
        public List<float> response;            //Korrekturfaktoren zum Peak Y = response[0] + response[1]*Area + response[2]*Area*Area
        public float area0;
        public string Peakname;
        public string Code;
        public CalculationPeakTableLineMultiCalibData CalibPeakResults;
        public bool IsLineUsed;

        public CalculationPeakTableLine()
        {
            // One amount slot is always present, the one single-calibration mode uses.
            amount = new List<float>();
            amount.Add(0.0f);
            // Response starts as 0, 1, 0, giving Y = Area; a fourth zero slot follows the three
            // used by the formula.
            response = new List<float>();
            response.Add(0.0f);
            response.Add(1.0f);
            response.Add(0.0f);
            response.Add(0.0f);
            setValue = 0.0f;
            negDeviation = 0.0f;
            posDeviation = 0.0f;

            string cEmpty;
            cEmpty = "";
            Peakname = cEmpty;
            Code = cEmpty;

            IsLineUsed = false;
        }
    }
}
