using System;
using System.Drawing;
using System.Windows.Forms;

namespace CompareModule
{
    /// <summary>
    /// Laid over the graph: the axis limits in boxes at the ends of the axes of the chart
    /// rectangle. The limits read back are the entered ones after OK, else the given ones.
    /// </summary>
    public class CompareModuleScalingForm : Form
    {
        private readonly float[] _Values;
        private readonly TextBox[] _Boxes = new TextBox[4];

        public CompareModuleScalingForm(RectangleF ChartRect, float fMinX, float fMaxX, float fMinY, float fMaxY)
        {
            _Values = new float[] { fMinX, fMaxX, fMinY, fMaxY };
            Text = "Scaling";
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            ShowInTaskbar = false;
            BackColor = Color.White;
            Opacity = 0.9;
            Point[] At = new Point[] {
                new Point((int)ChartRect.Left, (int)ChartRect.Bottom + 4),
                new Point((int)ChartRect.Right - 80, (int)ChartRect.Bottom + 4),
                new Point(2, (int)ChartRect.Bottom - 22),
                new Point(2, (int)ChartRect.Top) };
            for (int i = 0; i < 4; i++)
            {
                _Boxes[i] = new TextBox() { Location = At[i], Size = new Size(80, 20), Text = _Values[i].ToString() };
                Controls.Add(_Boxes[i]);
            }
            Button ok = new Button() { Text = "OK", Location = new Point((int)ChartRect.Right - 160, (int)ChartRect.Top), Size = new Size(75, 23) };
            Button cancel = new Button() { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point((int)ChartRect.Right - 80, (int)ChartRect.Top), Size = new Size(75, 23) };
            ok.Click += new EventHandler(OnOkClicked);
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        private void OnOkClicked(object sender, EventArgs e)
        {
            float[] v = new float[4];
            for (int i = 0; i < 4; i++)
                if (!float.TryParse(_Boxes[i].Text, out v[i]))
                {
                    _Boxes[i].Focus();
                    return;
                }
            if (v[0] >= v[1] || v[2] >= v[3])
            {
                MessageBox.Show(this, "The minimum must be below the maximum.");
                return;
            }
            v.CopyTo(_Values, 0);
            DialogResult = DialogResult.OK;
        }

        public float MinX { get { return _Values[0]; } }
        public float MaxX { get { return _Values[1]; } }
        public float MinY { get { return _Values[2]; } }
        public float MaxY { get { return _Values[3]; } }
    }
}
