using System;
using System.Windows.Forms;

namespace ChrRuntime
{
    /// <summary>The intensity range of an acquisition window (the dialog of SimpleIntensityDlg); Tag is the AquiForm whose range is shown first.</summary>
    public class SetRangeForm : SimpleIntensityDlg
    {
        public float vMin;
        public float vMax;

        public SetRangeForm()
        {
            Text = "Set Range";
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (Tag is AquiForm)
            {
                float fWnd = 0;
                ((AquiForm)Tag).GetRange(ref vMin, ref vMax, ref fWnd);
                Min = Math.Max(-1000000f, Math.Min(1000000f, vMin));
                Max = Math.Max(-1000000f, Math.Min(1000000f, vMax));
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            vMin = Min;
            vMax = Max;
            base.OnFormClosed(e);
        }
    }
}
