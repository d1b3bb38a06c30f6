/*
 * Holds one file's amount with its vial and injection numbers, so the summary averaging pass can
 * group rows by vial.
 */
namespace SolbeVo.SummaryReport
{
    public class TemporaryAverageDateStore
    {
        public float fAmount;
        public int nVial;
        public int nInjectionNo;

        public TemporaryAverageDateStore(float fAmount, int nVial, int nInjectionNo)
        {
            this.fAmount = fAmount;
            this.nVial = nVial;
            this.nInjectionNo = nInjectionNo;
        }

        public TemporaryAverageDateStore()
        {
        }
    }
}
