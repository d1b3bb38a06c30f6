using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ChrReprocess2;
using SolbeVo.Chromatogramm;
using Xunit;

namespace Suite.Tests.ChrReprocess2Tests
{
    /// <summary>ChrReprocess2 part 2: transformation, peak purity, spectra export and search.</summary>
    public partial class ReprocessTests
    {
        /// <summary>Mean absolute second difference: the point-to-point noise of a curve.</summary>
        static double Noise(float[] data)
        {
            return Enumerable.Range(1, data.Length - 2).Average(i => Math.Abs(data[i - 1] - 2 * data[i] + data[i + 1]));
        }

        [Fact]
        public void SmoothingANoisyChromatogramLowersItsNoiseAndReintegrates()
        {
            string cfd = DataFile(8);
            FileViewControl view = Open(cfd);
            TransformationToolBarForm toolbar = new TransformationToolBarForm();
            _Forms.Add(toolbar);
            toolbar.OnReintegrate += view.ReintegrateCurrentSel;
            toolbar.SetView(view, view.ChromatogrammViewControl, view.LoadedTmpFile);
            double before = Noise(ChromContainerControl.LoadChromato(view.LoadedTmpFile, 1).Data);
            int audits = Audit(view.LoadedTmpFile).Count;

            Field<ComboBox>(toolbar, "TransformationCB").SelectedIndex = 0;
            Field<ComboBox>(Field<TransformationConvolutionPoints>(toolbar, "ConvolutionPointsCtrl"), "ConvolutionPointsNUD").SelectedItem = "15";
            Call(toolbar, "OnApplyClicked", toolbar, EventArgs.Empty);

            double after = Noise(ChromContainerControl.LoadChromato(view.LoadedTmpFile, 1).Data);
            Assert.True(after < before / 2, before + " -> " + after);
            Assert.Equal(audits + 1, Audit(view.LoadedTmpFile).Count);
            Assert.Contains(Results(view.LoadedTmpFile), r => Math.Abs(r.time - 0.5f) < 0.05f);
        }
    }
}
