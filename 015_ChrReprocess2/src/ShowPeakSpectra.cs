using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SolbeVo;
using SolbeVo.DADContainer;
using SolbeVo.Peak;

namespace ChrReprocess2
{
    /// <summary>
    /// The DAD spectra at the retention times of the peaks of a result, one PeakSpectrum each;
    /// OK stores those marked for saving, with their notes, as spectra of the data file.
    /// </summary>
    public class ShowPeakSpectra : Form
    {
        private List<PeakSpectrum> _Spectra = new List<PeakSpectrum>();
        private string _FileName;
        private System.Resources.ResourceManager rm = new System.Resources.ResourceManager("ChrReprocess2.Strings.Strings", typeof(ShowPeakSpectra).Assembly);

        public ShowPeakSpectra(List<ResultEntry> Results, DADFile DADData, string FileName)
        {
            _FileName = FileName;
            Text = rm.GetString("PeakSpectraTitle");
            ClientSize = new Size(640, 480);
            StartPosition = FormStartPosition.CenterParent;
            FlowLayoutPanel Panel = new FlowLayoutPanel();
            Panel.Dock = DockStyle.Fill;
            Panel.AutoScroll = true;
            if (Results != null && DADData != null)
                foreach (ResultEntry r in Results)
                {
                    PeakSpectrum Spec = new PeakSpectrum(r.Name, r.time, DADData);
                    Spec.Size = new Size(600, 260);
                    _Spectra.Add(Spec);
                    Panel.Controls.Add(Spec);
                }
            FlowLayoutPanel Buttons = new FlowLayoutPanel();
            Buttons.Dock = DockStyle.Bottom;
            Buttons.FlowDirection = FlowDirection.RightToLeft;
            Buttons.Height = 34;
            Button Cancel = new Button();
            Cancel.Text = rm.GetString("Cancel");
            Cancel.DialogResult = DialogResult.Cancel;
            Button OK = new Button();
            OK.Text = "OK";
            OK.Click += OnOKClicked;
            Buttons.Controls.Add(Cancel);
            Buttons.Controls.Add(OK);
            Controls.Add(Panel);
            Controls.Add(Buttons);
            CancelButton = Cancel;
        }

        private void OnOKClicked(object sender, EventArgs e)
        {
            uint nNext = 1;
            foreach (FileIOWrapped.cstar_history_entry_wr h in FileIOWrapped.History(_FileName, FileIOWrapped.SPECTRUM))
                nNext = Math.Max(nNext, h.unAffiliation + 1);
            foreach (PeakSpectrum Spec in _Spectra)
            {
                if (!Spec.CanSave)
                    continue;
                SpectrumContainer sc = new SpectrumContainer();
                sc.m_fRefTime = Spec.Time;
                sc.SpectrumNotes = Spec.Notice;
                if (sc.Write(_FileName, (int)nNext++, "Reprocess") != 0)
                {
                    MessageBox.Show(this, rm.GetString("PeakSpectraCanNotSave"), "Reprocess", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
