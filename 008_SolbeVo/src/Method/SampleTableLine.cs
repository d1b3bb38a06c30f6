/*
 * One sample table row: vial and injection, sample ID, factor, weight, internal standard, level
 * and info; rows start unused with empty text fields.
 */
namespace SolbeVo.Method
{
    public class SampleTableLine
    {
        public int Vial_Injection;
        public string SampleID;
        public float Factor;
        public float Weight;
        public float intStd;
        public int Level;
        public string Info;
        public bool IsLineUsed;
        
        public SampleTableLine()
        {
            IsLineUsed = false;
            string cEmpty = "";
            SampleID = cEmpty;
            Info = cEmpty;
        }
    }
}
