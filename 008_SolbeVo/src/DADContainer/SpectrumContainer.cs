/*
 * Holds a reference container number, a reference time, notes that start as an empty string, and
 * an untyped Tag.
 */
using System;

namespace SolbeVo.DADContainer
{
    public partial class SpectrumContainer
    {
        public int m_nRefContainer;
        public float m_fRefTime;
        public String SpectrumNotes;
        public object Tag;

        public SpectrumContainer()
        {
            SpectrumNotes = "";
        }
    }
}
