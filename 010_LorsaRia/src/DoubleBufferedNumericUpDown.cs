/*
 * A NumericUpDown whose constructor turns on double buffering to reduce repaint flicker.
 */
using System.Windows.Forms;

namespace LorsaRia
{
    public class DoubleBufferedNumericUpDown : NumericUpDown
    {
        public DoubleBufferedNumericUpDown()
        {
            this.DoubleBuffered = true;
        }
    }
}
