/*
 * DataGridView with double buffering switched on, so repaints draw off-screen first.
 */
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace RALRONEX
{
  public class DoubleBufferedDataGrid : DataGridView
  {
    public DoubleBufferedDataGrid()
      : base()
    {
      this.DoubleBuffered = true;
    }
  }
}
