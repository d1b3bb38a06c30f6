using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Visualization;
using Xunit;

namespace VisualizationTests
{
    public class VisualizationTests : IDisposable
    {
        private readonly string _Dir = Path.Combine(Path.GetTempPath(), "vis" + Guid.NewGuid().ToString("N"));

        public VisualizationTests() { Directory.CreateDirectory(_Dir); }

        public void Dispose() { Directory.Delete(_Dir, true); }

        /// <summary>
        /// Saves a layout of the given elements, 300 x 200, and returns its file.
        /// </summary>
        private string SaveLayout(params BaseVisualizationElement[] Elements)
        {
            VisualizationControl v = new VisualizationControl();
            v.Size = new Size(300, 200);
            foreach (BaseVisualizationElement e in Elements)
                v.Add(e);
            string File = Path.Combine(_Dir, "layout.vis");
            v.SaveVisualization(File);
            return File;
        }

        /// <summary>
        /// Clicks like the mouse does: moving onto the point, pressing and releasing there.
        /// </summary>
        private class ClickableVisualization : RuntimeVisualization
        {
            public void Click(int x, int y)
            {
                OnMouseMove(new MouseEventArgs(MouseButtons.None, 0, x, y, 0));
                OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
                OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
            }
        }

        private static Valve TwoPositionValve(int nValveID)
        {
            Valve valve = new Valve(2, 2, 25.0f);
            valve.ValveID = nValveID;
            valve.Location = new PointF(150, 20);
            valve.Positions[0].Add(new Pipe(valve.PipeDockingStations[0], valve.PipeDockingStations[1]));
            return valve;
        }

        [Fact]
        public void LayoutWithPumpValveAndPipe_SavedAndLoaded_HasSameElementsAndDockedPipe()
        {
            Pump pump = new Pump();
            pump.Location = new PointF(10, 20);
            Valve valve = TwoPositionValve(3);
            Pipe pipe = new Pipe(pump.PipeDockingStations[1], valve.PipeDockingStations[0]);
            pipe.VisualPipe.PipePoints.AddRange(new[] { new PointF(60, 47), new PointF(155, 55) });
            string File = SaveLayout(pump, valve, pipe);

            RuntimeVisualization v = new RuntimeVisualization();
            v.LoadVisualization(File);

            Assert.Equal(new[] { typeof(Pump), typeof(Valve), typeof(Pipe) }, v.VisualElements.ConvertAll(e => e.GetType()));
            Pump pump2 = (Pump)v.VisualElements[0];
            Valve valve2 = (Valve)v.VisualElements[1];
            Pipe pipe2 = (Pipe)v.VisualElements[2];
            Assert.Equal(new[] { 0, 1 }, Array.ConvertAll(pump2.PipeDockingStations, s => s.ID));
            Assert.Equal(new[] { 2, 3 }, Array.ConvertAll(valve2.PipeDockingStations, s => s.ID));
            Assert.Equal(3, valve2.ValveID);
            Assert.Same(pump2.PipeDockingStations[1], pipe2.DockStationA);
            Assert.Same(valve2.PipeDockingStations[0], pipe2.DockStationB);
            Assert.Same(pipe2, pipe2.DockStationA.OuterPipe);
            Assert.Same(pipe2, pipe2.DockStationB.OuterPipe);
            Assert.Equal(2, pipe2.VisualPipe.PipePoints.Count);
            // The valve's own way inside comes back joined to its loaded stations.
            Assert.Same(valve2.PipeDockingStations[1], valve2.GetOutputStations(valve2.PipeDockingStations[0])[0]);
        }

        [Fact]
        public void SetValveValue_SwitchesPosition_AndRaisesNothingBack_WhileAClickAsksTheHost()
        {
            ClickableVisualization v = new ClickableVisualization();
            v.LoadVisualization(SaveLayout(TwoPositionValve(2)));
            Valve valve = (Valve)v.VisualElements[0];
            List<string> Raised = new List<string>();
            v.OnValvePositionChanged += (id, pos) => Raised.Add("valve " + id + ":" + pos);
            v.OnEventChanged += (id, state) => Raised.Add("event " + id);

            v.SetValveValue(2, 1);
            Assert.Equal(1, valve.Position);
            Assert.Empty(Raised);

            // The click asks the host for the next position; the view keeps the valve's own.
            v.Click(180, 50);
            Assert.Equal(1, valve.Position);
            Assert.Equal(new[] { "valve 2:0" }, Raised);
        }

        [Fact]
        public void ClickOnEventValve_RaisesOnEventChanged_AndSetEventDoesNot()
        {
            EventValve ev = new EventValve();
            ev.EventID = 5;
            ev.Location = new PointF(40, 40);
            ClickableVisualization v = new ClickableVisualization();
            v.LoadVisualization(SaveLayout(ev));
            List<bool> Raised = new List<bool>();
            v.OnEventChanged += (id, state) => { Assert.Equal(5, id); Raised.Add(state); };

            v.Click(50, 45);
            v.SetEvent(5, false);
            v.Click(10, 10);

            Assert.Equal(new[] { true }, Raised);
            Assert.False(((EventValve)v.VisualElements[0]).State);
        }

        [Fact]
        public void RunningPump_LetsFlowIntoTheColumn_UntilItStops()
        {
            Pump pump = new Pump();
            Column column = new Column();
            column.Location = new PointF(150, 100);
            Pipe pipe = new Pipe(pump.PipeDockingStations[1], column.PipeDockingStations[0]);
            pipe.VisualPipe.PipePoints.AddRange(new[] { new PointF(50, 27), new PointF(153, 110) });
            RuntimeVisualization v = new RuntimeVisualization();
            v.LoadVisualization(SaveLayout(pump, column, pipe));
            string Png = Path.Combine(_Dir, "flow.png");
            Func<Color> ColumnBody = () =>
            {
                v.SaveAsPicture(Png);
                using (Bitmap b = new Bitmap(Png))
                    return b.GetPixel(200, 115);
            };

            v.SetPumpValue(0, 10, 1, 0, true);
            Color Flowing = ColumnBody();
            v.SetPumpValue(0, 0, 0, 0, false);
            Color Standing = ColumnBody();

            Assert.True(Flowing.B - Flowing.R > 50, Flowing.ToString());
            Assert.Equal(Standing.R, Standing.B);
        }

        [Fact]
        public void SaveAsPicture_WritesPngOfTheLayoutSize()
        {
            RuntimeVisualization v = new RuntimeVisualization();
            v.LoadVisualization(SaveLayout(TwoPositionValve(1), new Column()));
            string Png = Path.Combine(_Dir, "layout.png");

            v.SaveAsPicture(Png);

            byte[] Head = new byte[8];
            using (FileStream f = File.OpenRead(Png))
                f.Read(Head, 0, 8);
            Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G', 13, 10, 26, 10 }, Head);
            using (Image i = Image.FromFile(Png))
                Assert.Equal(new Size(300, 200), i.Size);
        }
    }
}
