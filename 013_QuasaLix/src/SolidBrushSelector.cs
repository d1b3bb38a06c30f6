/*
 * Lets the user pick a color and a transparency percentage, builds a solid brush from them, and
 * can load both back from a solid brush.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace QuasaLix
{
    public partial class SolidBrushSelector : UserControl, BrushCreater
    {
        public SolidBrushSelector()
        {
            InitializeComponent();

            this.ColorButton.BackColor = Color.White;
        }

#region EventHandling

        private void OnColorButtonClicked(object sender, EventArgs e)
        {
            ColorDialog dlg = new ColorDialog();
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                this.ColorButton.BackColor = dlg.Color;
            }
        }

#endregion


#region BrushCreater Members

        public Brush GetBrush()
        {
            // Percent maps inversely to alpha: 40 gives 255 - 102 = 153.
            return new SolidBrush(Color.FromArgb(255-(int)(((float)(float)this.TransparentNUD.Value) * 2.55f), this.ColorButton.BackColor));
        }

        public void SetBrush(Brush b)
        {
            try
            {
                // Alpha is kept only in the percent box; a non-SolidBrush makes the cast null and
                // the caught exception leaves the control unchanged.
                this.ColorButton.BackColor = Color.FromArgb((int)((b as SolidBrush).Color.R), (int)((b as SolidBrush).Color.G), (int)((b as SolidBrush).Color.B));
                // Inverse of GetBrush: alpha 153 gives 40 percent.
                this.TransparentNUD.Value = (decimal)(((float)(255-(b as SolidBrush).Color.A))/2.55f);
            }
            catch (Exception)
            {
            }
        }
#endregion
    }
}
