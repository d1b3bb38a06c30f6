using System;
using System.Drawing;
using System.Windows.Forms;
using SolbeVo.Chromatogramm;

namespace ChrReprocess2
{
    /// <summary>
    /// The transformation tool window for the chromatogram of a file view. Hidden rather than
    /// closed, so it is reused for another view through SetView. The transformations themselves
    /// (ChromatogramArithmetic, TransformationFactorControl, TransformationSlopeWidth,
    /// TransformationConvolutionPoints) are hosted here by issue 19.
    /// </summary>
    public class TransformationToolBarForm : Form
    {
        public delegate void Reintegrate(bool bAuto, bool bAddToAudit);

        public event Reintegrate OnReintegrate;

        private FileViewControl _FileControl;
        private ChromatogrammViewControl _ChromView;
        private string _FileName;

        public TransformationToolBarForm()
        {
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.ShowInTaskbar = false;
            this.ClientSize = new Size(200, 300);
            this.Text = "Transformation";
            this.FormClosing += delegate(object sender, FormClosingEventArgs e)
            {
                if (e.CloseReason == CloseReason.UserClosing)
                {
                    e.Cancel = true;
                    Hide();
                }
            };
        }

        /// <summary>The file view, its chromatogram view and the temporary file to transform.</summary>
        public void SetView(FileViewControl FileControl, ChromatogrammViewControl ChromView, string FileName)
        {
            _FileControl = FileControl;
            _ChromView = ChromView;
            _FileName = FileName;
        }

        /// <summary>Asks the host to reintegrate the transformed chromatogram.</summary>
        protected void RaiseReintegrate(bool bAuto, bool bAddToAudit)
        {
            if (OnReintegrate != null)
                OnReintegrate(bAuto, bAddToAudit);
        }

        /// <summary>A copy of the chromatogram: its own header and data.</summary>
        public static Chromatogram CloneChrom(Chromatogram Chrom)
        {
            Chromatogram Copy = new Chromatogram();
            Copy.Header = (ChromatogramHeader)typeof(object).GetMethod("MemberwiseClone", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(Chrom.Header, null);
            Copy.Data = (float[])Chrom.Data.Clone();
            return Copy;
        }
    }
}
