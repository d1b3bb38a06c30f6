using System;
using System.Drawing;
using System.Windows.Forms;
using SolbeVo.DADContainer;
using SolbeVo.PeakPurity;

namespace ChrReprocess2
{
    /// <summary>
    /// One stored peak purity result in the purity view: time, wavelength, range, purity and the
    /// note, with a button that asks the view to delete it.
    /// </summary>
    public class PeakPurityEntryControl : UserControl
    {
        public delegate void DeleteMe(PeakPurityEntryControl sender, PeakPurityEntry ppe);

        public event DeleteMe OnDeleteMe;

        private PeakPurityEntry _Entry;
        private System.Resources.ResourceManager rm = new System.Resources.ResourceManager("ChrReprocess2.Strings.Strings", typeof(PeakPurityEntryControl).Assembly);

        public PeakPurityEntryControl(PeakPurityEntry ppe, DADFile DADData)
        {
            _Entry = ppe;
            Size = new Size(420, 64);
            BorderStyle = BorderStyle.FixedSingle;
            Label Values = new Label();
            Values.Bounds = new Rectangle(4, 4, 330, 56);
            Values.Text = string.Format("{0} {1:N3} min, {2:N1} nm ({3:N1} - {4:N1} nm)\n{5} {6:N3}\n{7}",
                rm.GetString("PeakPurityAt"), ppe._fRetentionTime, ppe._fWaveLength, ppe._fLeftWave, ppe._fRightWave,
                rm.GetString("PeakPurityValue"), ppe._dPeakPurity, ppe._Info);
            Button Delete = new Button();
            Delete.Image = Properties.Resources.Delete;
            Delete.Bounds = new Rectangle(388, 4, 26, 26);
            Delete.Click += delegate
            {
                if (OnDeleteMe != null)
                    OnDeleteMe(this, _Entry);
            };
            Controls.Add(Values);
            Controls.Add(Delete);
        }
    }
}
