using System;
using System.Drawing;
using SolbeVo.Method;
using SolbeVo.DADContainer;

namespace QuasaLix
{
    /// <summary>
    /// One group of the method's documentation table (DocumentTable[DocumentationIndex]): the group
    /// name as caption, one row per entry (name, value).
    /// </summary>
    public class ReportDocumentation : ReportLabelGrid
    {
        private int _nDocumentationIndex;

        public ReportDocumentation()
        {
            _nDocumentationIndex = 0;
            _CaptionText.Text = GetResourceString("DocumentationCaption");
        }

        public int DocumentationIndex
        {
            get { return _nDocumentationIndex; }
            set { _nDocumentationIndex = value; }
        }

        public void LoadValue(MethodContainer m)
        {
            Reset();
            if (m == null || m.DocumentTable == null || _nDocumentationIndex < 0 || _nDocumentationIndex >= m.DocumentTable.Count)
                return;
            DocumentGroup group = m.DocumentTable[_nDocumentationIndex];
            if (group.GroupName != null)
                _CaptionText.Text = group.GroupName;
            foreach (DocumentEntry e in group.GroupEntrys)
                AddRow(e.name, e.value == null ? "" : e.value);
            AlignElements();
        }
    }

    /// <summary>
    /// The diode array parameters of the data file's DAD recording.
    /// </summary>
    public class ReportDADParameter : ReportLabelGrid
    {
        public ReportDADParameter()
        {
            _CaptionText.Text = GetResourceString("DADParameterCaption");
            _CaptionText.Size = new SizeF(_CaptionText.Size.Width + 10.0f, _CaptionText.Size.Height);
        }

        public void LoadParameter(string FileName, ref DADFile DAD)
        {
            if (DAD == null)
            {
                try
                {
                    DAD = new DADFile();
                    if (DAD.Read(FileName) != 0)
                        throw new Exception();
                }
                catch (Exception)
                {
                    DAD = null;
                }
            }
            Reset();
            if (DAD == null)
                return;
            AddRow(GetResourceString("DADParameterWaveStart"), DAD.m_fWStart.ToString("N1") + " nm");
            AddRow(GetResourceString("DADParameterWaveEnd"), DAD.m_fWEnd.ToString("N1") + " nm");
            AddRow(GetResourceString("DADParameterResolution"), DAD.m_fResolution.ToString("N1") + " nm");
            AddRow(GetResourceString("DADParameterSpectra"), DAD.m_nSpecNo.ToString());
            AddRow(GetResourceString("DADParameterSlice"), DAD.m_nSlirt.ToString() + " ms");
            AlignElements();
        }
    }

    /// <summary>
    /// The parameters of one stored spectrum (SpectrumNo, 1 based; 0 is replaced by the host
    /// through ReportPage.ReplaceZeroSpectrum).
    /// </summary>
    public class ReportSpectrumParameter : ReportLabelGrid
    {
        private int _nSpectrumNo;

        public ReportSpectrumParameter()
        {
            _nSpectrumNo = 1;
            _CaptionText.Text = GetResourceString("SpectrumParameterCaption");
            _CaptionText.Size = new SizeF(_CaptionText.Size.Width + 10.0f, _CaptionText.Size.Height);
        }

        public int SpectrumNo
        {
            get { return _nSpectrumNo; }
            set { _nSpectrumNo = value; }
        }

        public void LoadSpectrumParameter(string FileName, ref SpectrumContainer[] Spectrums, ref DADFile DAD, string SampleID)
        {
            Reset();
            if (_nSpectrumNo < 1 || Spectrums == null || _nSpectrumNo > Spectrums.Length)
                return;
            if (Spectrums[_nSpectrumNo - 1] == null)
            {
                try
                {
                    Spectrums[_nSpectrumNo - 1] = new SpectrumContainer();
                    if (Spectrums[_nSpectrumNo - 1].Read(FileName, _nSpectrumNo) != 0)
                        throw new Exception();
                }
                catch (Exception)
                {
                    Spectrums[_nSpectrumNo - 1] = null;
                }
            }
            SpectrumContainer spec = Spectrums[_nSpectrumNo - 1];
            if (spec == null)
                return;
            AddRow(GetResourceString("SpectrumParameterNo"), _nSpectrumNo.ToString());
            if (SampleID != null)
                AddRow(GetResourceString("SpectrumParameterSampleID"), SampleID);
            AddRow(GetResourceString("SpectrumParameterTime"), spec.m_fRefTime.ToString("N3") + " min");
            AddRow(GetResourceString("SpectrumParameterReference"), spec.m_nRefContainer.ToString());
            AddRow(GetResourceString("SpectrumParameterNotes"), spec.SpectrumNotes);
            AlignElements();
        }

        protected override void MoreDisignerLoadings()
        {
            base.MoreDisignerLoadings();
            ReportControl = new ReportSpectrumParameterControl(this);
        }
    }
}
