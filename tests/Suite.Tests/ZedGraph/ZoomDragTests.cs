using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using ZedGraph;

namespace Suite.Tests.ZedGraphExtensions
{
    [Collection("Windows Forms")]
    public class ZoomDragTests
    {
        [Fact]
        public void DragAcrossTheChartZoomsInWhenTheMouseIsReleased()
        {
            using (Form host = new Form { ClientSize = new System.Drawing.Size(600, 400) })
            {
                ZedGraphControl chart = new ZedGraphControl { Dock = DockStyle.Fill };
                host.Controls.Add(chart);
                chart.GraphPane.AddCurve("Chromatogram", new double[] { 0, 1, 2, 3, 4 }, new double[] { 0, 5, 20, 5, 0 }, System.Drawing.Color.Black);
                host.Show();
                chart.AxisChange();
                Application.DoEvents();
                Scale x = chart.GraphPane.XAxis.Scale;
                double min = x.Min, max = x.Max;

                // The chart's own drag: press, move with the button held (the zoom frame), release.
                Mouse(chart, "OnMouseDown", MouseButtons.Left, 200, 150);
                Mouse(chart, "OnMouseMove", MouseButtons.Left, 300, 200);
                Mouse(chart, "OnMouseMove", MouseButtons.Left, 400, 250);
                Mouse(chart, "OnMouseUp", MouseButtons.Left, 400, 250);

                Assert.True(x.Min > min && x.Max < max, $"{min}..{max} became {x.Min}..{x.Max}");
            }
        }

        static void Mouse(Control c, string handler, MouseButtons button, int x, int y)
        {
            typeof(Control).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(c, new object[] { new MouseEventArgs(button, 1, x, y, 0) });
        }
    }
}
