using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ZedGraph;

namespace CompareModule
{
    /// <summary>
    /// Lists the added curves with their colours; clicking one picks a new colour, which is
    /// written into the owner's colour table at the curve's index and onto the curve.
    /// </summary>
    public class CompareModuleColorForm : Form
    {
        private readonly List<LineItem> _Curves;
        private readonly Color[] _Colors;
        private readonly ListBox _CurveLB;

        public CompareModuleColorForm(ref List<LineItem> Curves, ref Color[] Colors)
        {
            _Curves = Curves;
            _Colors = Colors;
            Text = "Colors";
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            StartPosition = FormStartPosition.Manual;
            ShowInTaskbar = false;
            _CurveLB = new ListBox() { Dock = DockStyle.Fill, DrawMode = DrawMode.OwnerDrawFixed, ItemHeight = 20 };
            for (int i = 0; i < _Curves.Count; i++)
                _CurveLB.Items.Add(_Curves[i].Label.Text);
            _CurveLB.DrawItem += new DrawItemEventHandler(OnDrawItem);
            _CurveLB.Click += new EventHandler(OnCurveClicked);
            Button close = new Button() { Text = "Close", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Controls.Add(_CurveLB);
            Controls.Add(close);
            CancelButton = close;
        }

        private void OnDrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index < 0)
                return;
            e.DrawBackground();
            using (SolidBrush b = new SolidBrush(_Curves[e.Index].Line.Color))
                e.Graphics.FillRectangle(b, e.Bounds.X + 2, e.Bounds.Y + 4, 30, e.Bounds.Height - 8);
            e.Graphics.DrawString((string)_CurveLB.Items[e.Index], e.Font, Brushes.Black, e.Bounds.X + 38, e.Bounds.Y + 3);
        }

        private void OnCurveClicked(object sender, EventArgs e)
        {
            int i = _CurveLB.SelectedIndex;
            if (i < 0)
                return;
            ColorDialog cd = new ColorDialog() { Color = _Curves[i].Line.Color };
            if (cd.ShowDialog(this) == DialogResult.OK)
            {
                _Colors[i % _Colors.Length] = cd.Color;
                _Curves[i].Line.Color = cd.Color;
                _CurveLB.Invalidate();
            }
        }
    }
}
