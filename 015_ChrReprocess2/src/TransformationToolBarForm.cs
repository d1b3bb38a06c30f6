using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SolbeVo.Chromatogramm;

namespace ChrReprocess2
{
    /// <summary>
    /// The transformation tool window for the chromatogram of a file view. Hidden rather than
    /// closed, so it is reused for another view through SetView. A transformation is chosen in the
    /// list, its parameter entered in the control shown below it (convolution points, factor or
    /// slope width), and Apply writes the transformed chromatogram into the view's file and asks
    /// the host to reintegrate. Arithmetic with another chromatogram and the derivatives open
    /// ChromatogramArithmetic.
    /// </summary>
    public class TransformationToolBarForm : Form
    {
        public delegate void Reintegrate(bool bAuto, bool bAddToAudit);

        public event Reintegrate OnReintegrate;

        private FileViewControl _FileControl;
        private ChromatogrammViewControl _ChromView;
        private string _FileName;
        private System.Resources.ResourceManager rm = new System.Resources.ResourceManager("ChrReprocess2.Strings.Strings", typeof(MainForm).Assembly);
        private ComboBox TransformationCB = new ComboBox();
        private TransformationConvolutionPoints ConvolutionPointsCtrl = new TransformationConvolutionPoints();
        private TransformationFactorControl FactorCtrl = new TransformationFactorControl();
        private TransformationSlopeWidth SlopeWidthCtrl = new TransformationSlopeWidth();
        private Button ApplyButt = new Button();

        /// <summary>The list's entries, in the order of TransformationCB's items.</summary>
        private enum Operation { Smooth, FirstDerivative, SecoundDerivative, Factor, SliceWidth, PeakEnhancement, Addition, Subtraction, Multiplication, Division, Apend }

        public TransformationToolBarForm()
        {
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.ShowInTaskbar = false;
            this.ClientSize = new Size(216, 200);
            this.Text = "Transformation";
            TransformationCB.DropDownStyle = ComboBoxStyle.DropDownList;
            TransformationCB.SetBounds(8, 8, 200, 22);
            foreach (string name in Enum.GetNames(typeof(Operation)))
                TransformationCB.Items.Add(rm.GetString(name) ?? name);
            TransformationCB.SelectedIndexChanged += OnTransformationChanged;
            foreach (Control c in new Control[] { ConvolutionPointsCtrl, FactorCtrl, SlopeWidthCtrl })
            {
                c.Location = new Point(0, 36);
                c.Size = new Size(216, 120);
                Controls.Add(c);
            }
            ApplyButt.SetBounds(8, 164, 200, 26);
            ApplyButt.Text = "Apply";
            ApplyButt.Click += OnApplyClicked;
            Controls.Add(TransformationCB);
            Controls.Add(ApplyButt);
            TransformationCB.SelectedIndex = 0;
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

        /// <summary>Shows the parameter control that the chosen transformation reads.</summary>
        private void OnTransformationChanged(object sender, EventArgs e)
        {
            Operation op = (Operation)TransformationCB.SelectedIndex;
            ConvolutionPointsCtrl.Visible = op <= Operation.SecoundDerivative;
            FactorCtrl.Visible = op == Operation.Factor || op == Operation.SliceWidth;
            SlopeWidthCtrl.Visible = op == Operation.PeakEnhancement;
        }

        /// <summary>
        /// Transforms a copy of the view's chromatogram, saves it into the view's file in place of
        /// the channel's data and reintegrates. Arithmetic opens ChromatogramArithmetic, whose
        /// result is kept only when it closes with OK, in this channel or in a new one.
        /// </summary>
        private void OnApplyClicked(object sender, EventArgs e)
        {
            if (_ChromView == null || _ChromView.ChromatogramData == null)
                return;
            Operation op = (Operation)TransformationCB.SelectedIndex;
            Chromatogram Chrom = CloneChrom(_ChromView.ChromatogramData);
            switch (op)
            {
                case Operation.Smooth:
                    Transformation.Smooth(Chrom, ConvolutionPointsCtrl.ConvolutionPoints);
                    break;
                case Operation.FirstDerivative:
                    Transformation.FirstDerivative(Chrom, ConvolutionPointsCtrl.ConvolutionPoints);
                    break;
                case Operation.SecoundDerivative:
                    Transformation.SecoundDerivative(Chrom, ConvolutionPointsCtrl.ConvolutionPoints);
                    break;
                case Operation.Factor:
                    Transformation.Multiply(Chrom, FactorCtrl.Factor);
                    break;
                case Operation.SliceWidth:
                    Transformation.ConvertSliceWidth(Chrom, FactorCtrl.Factor);
                    break;
                case Operation.PeakEnhancement:
                    Transformation.PeakEnhenchment(Chrom, SlopeWidthCtrl.SlopeWidt);
                    break;
                default:
                    Artithmetic arithmetic = (Artithmetic)Enum.Parse(typeof(Artithmetic), op.ToString());
                    using (ChromatogramArithmetic dialog = new ChromatogramArithmetic(Chrom, arithmetic))
                    {
                        if (dialog.ShowDialog(this) != DialogResult.OK || dialog.Result == null)
                            return;
                        Chrom = dialog.Result;
                        if (dialog.SaveTyp == ChromatogramArithmetic.SaveType.NewChannel)
                        {
                            // The result goes into the channel after the file's highest one; the
                            // reloaded view lists it, as with a chromatogram taken from the DAD data.
                            Chrom.Header.channel = (uint)(SolbeVo.FileIOWrapped.History(_FileName, SolbeVo.FileIOWrapped.CHROMATOGRAMM).Max(h => (int)h.unAffiliation) + 1);
                            _ChromView.UpdateChromatogram(Chrom, true);
                            _FileControl.Reload(true);
                            _FileControl.MarkedAsChanged = true;
                            return;
                        }
                    }
                    break;
            }
            _ChromView.UpdateChromatogram(Chrom, true);
            RaiseReintegrate(true, true);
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
