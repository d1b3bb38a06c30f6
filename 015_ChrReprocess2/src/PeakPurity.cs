using System;
using System.Windows.Forms;
using SolbeVo.DADContainer;
using SolbeVo.Method;
using SolbeVo.PeakPurity;

namespace ChrReprocess2
{
    /// <summary>
    /// The peak purity of a DAD peak: the spectrum at the given time (middle) and at the half
    /// heights on the up- and down-slope of the chromatogram at the given wavelength (left,
    /// right). Purity is the lowest similarity of left and right to the middle spectrum, over the
    /// wavelengths from LeftBorderWave to RightBorderWave where the middle spectrum reaches
    /// MinimumValue: 1 for a pure peak.
    /// </summary>
    public class PeakPurity
    {
        private DADFile _DADData;
        private string _TmpFile;
        private MethodContainer _Method;
        private float _fTime, _fWave;
        private float[] _SpecMid, _SpecMidLeft, _SpecMidRight;
        private float _fMidTime, _fLeftTime, _fRightTime;
        public float LeftBorderWave;
        public float RightBorderWave;
        public float MinimumValue;

        public PeakPurity(float fTime, float fWave, DADFile DADData, string TmpFile, MethodContainer Method)
        {
            _DADData = DADData;
            _TmpFile = TmpFile;
            _Method = Method;
            _fTime = fTime;
            _fWave = fWave;
            int nWave = WaveFromWaveLength(DADData, fWave);
            int nMid = Math.Max(0, Math.Min(DADData.m_nChromNo - 1, (int)(fTime * 60000f / DADData.m_nSlirt)));
            float fHalf = DADData.m_DADData[nMid, nWave] / 2f;
            int nLeft = nMid, nRight = nMid;
            while (nLeft > 0 && DADData.m_DADData[nLeft, nWave] > fHalf)
                nLeft--;
            while (nRight < DADData.m_nChromNo - 1 && DADData.m_DADData[nRight, nWave] > fHalf)
                nRight++;
            _SpecMid = Spectrum(nMid, out _fMidTime);
            _SpecMidLeft = Spectrum(nLeft, out _fLeftTime);
            _SpecMidRight = Spectrum(nRight, out _fRightTime);
            LeftBorderWave = DADData.m_fWStart;
            RightBorderWave = (float)DADView.PlotObj.GetWaveFromDiode(DADData, DADData.m_nSpecNo - 1);
            MinimumValue = float.MinValue;
        }

        private float[] Spectrum(int nSlice, out float fTime)
        {
            float[] Spec = new float[_DADData.m_nSpecNo];
            for (int i = 0; i < Spec.Length; i++)
                Spec[i] = _DADData.m_DADData[nSlice, i];
            fTime = nSlice * _DADData.m_nSlirt / 60000f;
            return Spec;
        }

        /// <summary>The diode whose wavelength is nearest to fWave.</summary>
        public static int WaveFromWaveLength(DADFile DADData, float fWave)
        {
            int nBest = 0;
            for (int i = 1; i < DADData.m_nSpecNo; i++)
                if (Math.Abs(DADView.PlotObj.GetWaveFromDiode(DADData, i) - fWave) < Math.Abs(DADView.PlotObj.GetWaveFromDiode(DADData, nBest) - fWave))
                    nBest = i;
            return nBest;
        }

        /// <summary>Shows the purity dialog; true when the user stored the calculation in the file.</summary>
        public bool ShowPeakPurity(IWin32Window Owner)
        {
            PeakPurityForm Form = new PeakPurityForm(this, _Method);
            return Form.ShowDialog(Owner) == DialogResult.OK;
        }

        public double CalculatePurity()
        {
            return Math.Min(Similarity(_SpecMidLeft, _SpecMid), Similarity(_SpecMidRight, _SpecMid));
        }

        /// <summary>The cosine of the angle between two spectra over the chosen wavelengths.</summary>
        private double Similarity(float[] a, float[] b)
        {
            double ab = 0, aa = 0, bb = 0;
            for (int i = 0; i < b.Length; i++)
            {
                double w = DADView.PlotObj.GetWaveFromDiode(_DADData, i);
                if (w < LeftBorderWave || w > RightBorderWave || b[i] < MinimumValue)
                    continue;
                ab += a[i] * b[i];
                aa += a[i] * a[i];
                bb += b[i] * b[i];
            }
            return aa == 0 || bb == 0 ? 0 : ab / Math.Sqrt(aa * bb);
        }

        /// <summary>Adds this calculation to the purity results stored in the temporary file.</summary>
        public void SaveCalculation(string Info, float fLeftWave, float fRightWave)
        {
            PeakPurityContainer Container = new PeakPurityContainer();
            Container.Load(_TmpFile);
            PeakPurityEntry Entry = new PeakPurityEntry();
            Entry._dPeakPurity = CalculatePurity();
            Entry._fRetentionTime = _fTime;
            Entry._fWaveLength = _fWave;
            Entry._fSpecLeftTime = _fLeftTime;
            Entry._fSpecMiddleTime = _fMidTime;
            Entry._fSpecRightTime = _fRightTime;
            Entry._fLeftWave = fLeftWave;
            Entry._fRightWave = fRightWave;
            Entry._fMinIntensity = MinimumValue;
            Entry._fPeakStart = _fLeftTime;
            Entry._fPeakEnd = _fRightTime;
            Entry._Info = Info;
            Container._PeakPurityData.Add(Entry);
            if (Container.Save(_TmpFile, "PeakPurity") != 0)
                throw new Exception("Can not save the peak purity");
        }

        public DADFile DADData { get { return _DADData; } }
        public float RetensionTime { get { return _fTime; } }
        public float WaveLength { get { return _fWave; } }
        public float[] SpecMid { get { return _SpecMid; } }
        public float[] SpecMidLeft { get { return _SpecMidLeft; } }
        public float[] SpecMidRight { get { return _SpecMidRight; } }
        public float SpecMidTime { get { return _fMidTime; } }
        public float SpecMidLeftTime { get { return _fLeftTime; } }
        public float SpecMidRightTime { get { return _fRightTime; } }
    }
}
