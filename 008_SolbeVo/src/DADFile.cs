/*
 * Holds the data of one DAD file in public fields: counts, a wavelength range, five polynomial
 * coefficients, a sample and injection tag, a two-dimensional float array, and the name of the
 * loaded file, which GetLoadedFilename returns.
 */
using System;

namespace SolbeVo
{
    namespace DADContainer
    {

        public partial class DADFile
        {

            public int m_nSpecNo;
            public int m_nChromNo;
            public int m_nIMax;
            public int m_nIMin;
            public float m_fWStart;
            public float m_fWEnd;
            public float m_fResolution;
            public double m_dP0;
            public double m_dP1;
            public double m_dP2;
            public double m_dP3;
            public double m_dP4;
            public int m_nSlirt;
            public UInt32 m_Injection_Vial;
            public string m_SampleID;
            public float[,] m_DADData;
            public string LoadedFile;

            public string GetLoadedFilename()
            {
                return LoadedFile;
            }
        }
    }
}
