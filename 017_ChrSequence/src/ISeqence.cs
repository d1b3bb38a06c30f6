/*
 * Exposes a sample sequence alongside a read-write Changed flag.
 */
using SolbeVo.Sequence;

namespace ChrSequence
{

    internal interface ISeqence
    {
        SolbeVo.Sequence.Sequence SampleData { get; set; }
        bool Changed { get; set; }
    }

}
