using System.Windows.Forms;

namespace LorsaRia
{
    public class DoubleBufferedDataGridView : DataGridView
    {
        public DoubleBufferedDataGridView()
        {
            // As DoubleBufferedNumericUpDown: painted off screen first, so scrolling does not flicker.
            this.DoubleBuffered = true;
        }
    }
}
