using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace ChrReprocess2.HelpControls
{
    /// <summary>
    /// Help panel of the chart's online help: a picture and a localized text beside it; the
    /// caption shown for it is carried in Tag, as in DeleteSpikeHelp.
    /// </summary>
    public class TextHelp : UserControl
    {
        protected ResourceManager rm = new ResourceManager("ChrReprocess2.Strings.Strings", System.Reflection.Assembly.GetExecutingAssembly());

        protected TextHelp(string Name, Image Picture)
        {
            this.BackColor = Color.Transparent;
            this.Size = new Size(260, 70);
            this.Name = Name;
            this.Tag = rm.GetString("HelpCaption" + Name);
            int x = 3;
            if (Picture != null)
            {
                PictureBox pictureBox1 = new PictureBox();
                pictureBox1.Image = Picture;
                pictureBox1.Bounds = new Rectangle(3, 3, 32, 32);
                pictureBox1.SizeMode = PictureBoxSizeMode.CenterImage;
                Controls.Add(pictureBox1);
                x = 40;
            }
            Label label1 = new Label();
            label1.Text = rm.GetString("HelpText" + Name);
            label1.Bounds = new Rectangle(x, 3, Width - x - 3, Height - 6);
            label1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            Controls.Add(label1);
        }
    }

    /// <summary>The keys that change what the mouse does on the chart (zoom, pan, values).</summary>
    public class ModifyerKeys : TextHelp
    {
        public ModifyerKeys() : base("ModifyerKeys", null) { }
    }

    /// <summary>Drawing a new baseline: press at its start, release at its end.</summary>
    public class BaselineHelp : TextHelp
    {
        public BaselineHelp() : base("Baseline", ChrReprocess2.Properties.Resources.Baseline) { }
    }

    /// <summary>Manual integration mode: choose a tool, then draw on the chromatogram.</summary>
    public class ManuellBaselineHelp : TextHelp
    {
        public ManuellBaselineHelp() : base("ManuellBaseline", ChrReprocess2.Properties.Resources.ManuelIntegration) { }
    }

    /// <summary>A perpendicular drop: click at the time where the peak is split.</summary>
    public class LotHelp : TextHelp
    {
        public LotHelp() : base("Lot", ChrReprocess2.Properties.Resources.Lot) { }
    }

    /// <summary>An exponential skim: press at the rider's start, release at its end.</summary>
    public class ExpSkimHelp : TextHelp
    {
        public ExpSkimHelp() : base("ExpSkim", ChrReprocess2.Properties.Resources.ExpSkim) { }
    }

    /// <summary>Editing a time-dependent integration parameter by dragging its steps.</summary>
    public class IntegrationParameterHelp : TextHelp
    {
        public IntegrationParameterHelp() : base("IntegrationParameter", ChrReprocess2.Properties.Resources.ParameterButton) { }
    }

    /// <summary>Editing an integration parameter that holds for time windows: draw, move or delete windows.</summary>
    public class IntegrationParameterWindowHelp : TextHelp
    {
        public IntegrationParameterWindowHelp() : base("IntegrationParameterWindow", ChrReprocess2.Properties.Resources.ShowPeakWindow) { }
    }
}
