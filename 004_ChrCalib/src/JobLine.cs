/*
 * Holds one row of a wizard job: type, file, method, report and sample data, plus a Changed flag
 * that starts false.
 */
namespace ChrCalib
{
    public class JobLine
    {
        public WizzardTyp Typ;
        public string Filename;
        public string Method;
        public string Report;
        public int ConcLevel;
        public string SampleID;
        public float Weight;
        public float IntStd;
        public float Factor;
        public bool Changed;

        public JobLine()
        {
            Changed = false;
        }
    }
}
