using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BraleTor;
using QuasaLix;
using Xunit;

namespace BraleTorTests
{
    /// <summary>
    /// The report editor as ReportEditorForm holds it: toolbox clicks arm an item, a drag on the
    /// designer places it, arrow keys nudge the selection, and the editor saves and loads.
    /// </summary>
    public class ReportEditorTests : IDisposable
    {
        readonly string _Dir = Path.Combine(Path.GetTempPath(), "BraleTor" + Guid.NewGuid().ToString("N"));
        readonly Form _Host = new Form();
        readonly ReportEditor _Editor = new ReportEditor();

        public ReportEditorTests()
        {
            Directory.CreateDirectory(_Dir);
            _Host.ClientSize = new Size(1000, 800);
            _Editor.Dock = DockStyle.Fill;
            _Host.Controls.Add(_Editor);
            _Host.Show();
            Application.DoEvents();
        }

        public void Dispose()
        {
            _Host.Dispose();
            Directory.Delete(_Dir, true);
        }

        ReportDisigner Disigner { get { return _Editor.ReportDisigner; } }

        static void Raise(Control c, string handler, EventArgs e)
        {
            typeof(Control).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null)
                .Invoke(c, new object[] { e });
        }

        static void Mouse(Control c, string handler, Point p)
        {
            // Moves come with no button held, as a hover; presses and releases with the left one.
            MouseButtons b = handler == "OnMouseMove" ? MouseButtons.None : MouseButtons.Left;
            Raise(c, handler, new MouseEventArgs(b, 1, p.X, p.Y, 0));
        }

        /// <summary>Clicks item nItem of toolbox group nGrp, expanding the group first.</summary>
        void PickTool(int nGrp, int nItem)
        {
            ReportObjectSelector tools = _Editor.Controls.OfType<ReportObjectSelector>().Single();
            ReportObjectSelector.ReportObjectSelectorGrp grp = tools.GetGrp(nGrp);
            if (grp.Width <= ReportObjectSelector.ReportObjectSelectorGrp.GrpHeaderHeight + ReportObjectSelector.ReportObjectSelectorGrp.GrpMemberMargin)
            {
                Point header = new Point(40, grp.Location.Y + 10);
                Mouse(tools, "OnMouseMove", header);
                Mouse(tools, "OnMouseUp", header);
            }
            tools.Refresh();
            Point item = new Point(40, grp.Location.Y + 23 + nItem * 23 + 10);
            Mouse(tools, "OnMouseMove", item);
            Mouse(tools, "OnMouseUp", item);
        }

        /// <summary>Places the armed item by dragging a rectangle on the designer's body.</summary>
        BaseReport Place(int x, int y)
        {
            Point from = new Point(x, y), to = new Point(x + 120, y + 25);
            Mouse(Disigner, "OnMouseMove", from);
            Mouse(Disigner, "OnMouseDown", from);
            Mouse(Disigner, "OnMouseMove", to);
            Mouse(Disigner, "OnMouseUp", to);
            return Disigner.ReportPage.ReportBodyItems.Last();
        }

        void Key(Keys k)
        {
            Raise(Disigner, "OnKeyUp", new KeyEventArgs(k));
        }

        [Fact]
        public void PlacedAndMovedItemsAreSavedAndLoadedWhereTheyWere()
        {
            PickTool(0, 0);
            BaseReport label = Place(100, Disigner.Height / 3);
            PickTool(0, 2);
            BaseReport box = Place(100, Disigner.Height / 2);
            Assert.IsType<EditableReportLabel>(label);
            Assert.IsType<ReportBox>(box);
            Assert.True(box.Location.Y > label.Location.Y);
            PointF placed = box.Location;
            // The new item is the selection: four nudges right, two down.
            for (int i = 0; i < 4; i++) Key(Keys.Right);
            Key(Keys.Down); Key(Keys.Down);
            Assert.Equal(new PointF(placed.X + 2, placed.Y + 1), box.Location);

            string cps = Path.Combine(_Dir, "two.cps");
            _Editor.SaveReport(cps);
            Assert.False(Disigner.Changed);

            ReportEditor loaded = new ReportEditor();
            Assert.True(loaded.LoadReport(cps));
            var items = loaded.ReportDisigner.ReportPage.ReportBodyItems;
            Assert.Equal(2, items.Count);
            Assert.IsType<EditableReportLabel>(items[0]);
            Assert.IsType<ReportBox>(items[1]);
            Assert.Equal(label.Location, items[0].Location);
            Assert.Equal(label.Size, items[0].Size);
            Assert.Equal(box.Location, items[1].Location);
            Assert.Equal(box.Size, items[1].Size);
        }

        [Fact]
        public void UndoPutsAMovedItemBackAndRedoMovesItAgain()
        {
            PickTool(0, 0);
            BaseReport label = Place(100, Disigner.Height / 3);
            PointF placed = label.Location;
            PointF moved = new PointF(placed.X + 0.5f, placed.Y);
            Key(Keys.Right);
            Assert.Equal(moved, label.Location);

            Disigner.Undo();
            Assert.Equal(placed, label.Location);
            Disigner.Redo();
            Assert.Equal(moved, label.Location);
            // Undo after a redo goes back again.
            Disigner.Undo();
            Assert.Equal(placed, label.Location);
        }

        [Fact]
        public void DuplicateGivesASecondItemWithTheSameSettings()
        {
            PickTool(0, 0);
            ReportLabel label = (ReportLabel)Place(100, Disigner.Height / 3);
            label.Text = "Sample report";
            label.Font = new Font(FontFamily.GenericSerif, 14, FontStyle.Bold);
            label.DrawFrame = false;
            label.CornerRadius = 3f;

            ContextMenuStrip menu = (ContextMenuStrip)typeof(ReportDisigner)
                .GetField("ReportCM", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Disigner);
            menu.Items["dublicateToEndToolStripMenuItem"].PerformClick();

            var items = Disigner.ReportPage.ReportBodyItems;
            Assert.Equal(2, items.Count);
            ReportLabel copy = Assert.IsType<EditableReportLabel>(items[1]);
            Assert.NotSame(label, copy);
            Assert.Equal("Sample report", copy.Text);
            Assert.Equal(label.Font.Size, copy.Font.Size);
            Assert.Equal(label.Font.Style, copy.Font.Style);
            Assert.False(copy.DrawFrame);
            Assert.Equal(3f, copy.CornerRadius);
            Assert.Equal(label.Size, copy.Size);
            // The copy lies 10 units right and down of the original.
            Assert.Equal(new PointF(label.Location.X + 10, label.Location.Y + 10), copy.Location);
        }
    }
}
