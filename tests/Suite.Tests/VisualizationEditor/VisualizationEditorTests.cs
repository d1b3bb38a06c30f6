using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using EvtaVan;
using Visualization;
using VisualizationEditor;
using Xunit;

namespace VisualizationEditorTests
{
    /// <summary>
    /// The editor as its program joins it: MainForm with its palette, canvas and library
    /// Menu.mnu (beside the program). Saving is reached below the licence check, which leaves an
    /// unlicensed editor without Save in its menu.
    /// </summary>
    public class VisualizationEditorTests : IDisposable
    {
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        private readonly string _Dir = Path.Combine(Path.GetTempPath(), "visedit" + Guid.NewGuid().ToString("N"));
        private readonly string _Menu = Path.Combine(Application.StartupPath, "Menu.mnu");
        private readonly string _MenuBackup;

        public VisualizationEditorTests()
        {
            Directory.CreateDirectory(_Dir);
            _MenuBackup = Path.Combine(_Dir, "Menu.mnu.bak");
            if (File.Exists(_Menu))
                File.Move(_Menu, _MenuBackup);
        }

        public void Dispose()
        {
            if (File.Exists(_Menu))
                File.Delete(_Menu);
            if (File.Exists(_MenuBackup))
                File.Move(_MenuBackup, _Menu);
            Directory.Delete(_Dir, true);
        }

        private static object Get(object o, string Field)
        {
            return o.GetType().GetField(Field, Private).GetValue(o);
        }

        private static object Call(object o, string Method, params object[] Args)
        {
            return o.GetType().GetMethod(Method, Private).Invoke(o, Args);
        }

        private static void Mouse(Control c, string Handler, MouseButtons Button, int x, int y)
        {
            typeof(Control).GetMethod(Handler, Private).Invoke(c, new object[] { new MouseEventArgs(Button, Button == MouseButtons.None ? 0 : 1, x, y, 0) });
        }

        /// <summary>
        /// The palette entry (at any depth) that satisfies the test.
        /// </summary>
        private static ItemMenu.MenuEntry Find(List<ItemMenu.MenuEntry> Entries, Predicate<ItemMenu.MenuEntry> Test)
        {
            foreach (ItemMenu.MenuEntry e in Entries)
            {
                if (Test(e))
                    return e;
                ItemMenu.MenuEntry Sub = e.SubItems == null ? null : Find(e.SubItems, Test);
                if (Sub != null)
                    return Sub;
            }
            return null;
        }

        private static List<ItemMenu.MenuEntry> Palette(MainForm f)
        {
            return ((ItemMenu)Get(f, "_VisualElementMenu")).Items;
        }

        [Fact]
        public void ElementAddedFromPaletteAndMoved_IsAtNewPlaceAfterSaveAndLoad()
        {
            string File = Path.Combine(_Dir, "layout.vis");
            using (MainForm f = new MainForm(null, new ChromUser()))
            {
                DisignerVisualization v = (DisignerVisualization)Get(f, "_DisignerVisalization");
                ItemMenu.MenuEntry PumpEntry = Find(Palette(f), e => e.Tag is MainForm.ItemTag && ((MainForm.ItemTag)e.Tag).Tag as Type == typeof(Pump));
                Call(f, "OnMenuItemClicked", PumpEntry);

                // The new pump follows the mouse and is placed, centred, by a click at 100,100.
                Mouse(v, "OnMouseMove", MouseButtons.None, 100, 100);
                Mouse(v, "OnMouseDown", MouseButtons.Left, 100, 100);
                Mouse(v, "OnMouseUp", MouseButtons.Left, 100, 100);
                Pump pump = Assert.IsType<Pump>(Assert.Single(v.VisualElements));
                PointF Placed = pump.Location;
                Assert.Equal(100 - pump.Size.Width / 2, Placed.X, 0);

                // The mover drags it by 40,30.
                Mouse(v, "OnMouseMove", MouseButtons.None, 100, 100);
                Mouse(v, "OnMouseDown", MouseButtons.Left, 100, 100);
                Mouse(v, "OnMouseMove", MouseButtons.Left, 140, 130);
                Mouse(v, "OnMouseUp", MouseButtons.Left, 140, 130);
                Assert.True((bool)Get(f, "_bChanged"));

                f.GetType().GetField("_LastSavedTo", Private).SetValue(f, File);
                Call(f, "Save");
                Assert.False((bool)Get(f, "_bChanged"));
            }
            using (MainForm f = new MainForm(File, new ChromUser()))
            {
                DisignerVisualization v = (DisignerVisualization)Get(f, "_DisignerVisalization");
                Pump pump = Assert.IsType<Pump>(Assert.Single(v.VisualElements));
                Assert.Equal(100 - pump.Size.Width / 2 + 40, pump.Location.X, 0);
                Assert.Equal(100 - pump.Size.Height / 2 + 30, pump.Location.Y, 0);
            }
        }

        [Fact]
        public void ValveFromValveEditor_SavedIntoMenu_ComesBackInPalette()
        {
            ValveEditor ve = new ValveEditor();
            ve.ValveName = "Four port";
            ValveProperties p = (ValveProperties)Get(ve, "_Properties");
            p.ConnectionNo = 4;
            // Position 1's pipe: a click on connection 0, then on connection 2.
            Control Canvas = (Control)Get(ve, "_Canvas");
            foreach (int i in new int[] { 0, 2 })
            {
                PointF s = ve.Valve.PipeDockingStations[i].Location;
                Mouse(Canvas, "OnMouseUp", MouseButtons.Left, (int)(s.X + ve.Valve.Location.X), (int)(s.Y + ve.Valve.Location.Y));
            }
            Assert.Single(ve.Valve.Positions[0]);

            using (MainForm f = new MainForm(null, new ChromUser()))
            {
                Call(f, "SaveValve", ve.Valve, ve.ValveName);
                Call(f, "SetupMenu");
                ItemMenu.MenuEntry Entry = Find(Palette(f), e => e.Text == "Four port");
                Valve v = Assert.IsType<Valve>(((MainForm.ItemTag)Entry.Tag).Tag);
                Assert.Equal(4, v.PipeDockingStations.Length);
                Pipe pipe = Assert.Single(v.Positions[0]);
                Assert.Same(v.PipeDockingStations[0], pipe.DockStationA);
                Assert.Same(v.PipeDockingStations[2], pipe.DockStationB);
                Assert.Empty(v.Positions[1]);
            }
        }

        [Fact]
        public void CustomElementWithATextAndNoCondition_IsSavedIntoMenuAndDraws()
        {
            CostumItemEditor ce = new CostumItemEditor();
            CostumItemEditorDisigner Disigner = (CostumItemEditorDisigner)Get(ce, "_Disigner");
            Disigner.AddItem(typeof(TextFrameItem));   // the Text tool, then a drag on the element
            Mouse(Disigner, "OnMouseDown", MouseButtons.Left, 10, 10);
            Mouse(Disigner, "OnMouseMove", MouseButtons.Left, 60, 50);
            Mouse(Disigner, "OnMouseUp", MouseButtons.Left, 60, 50);

            using (MainForm f = new MainForm(null, new ChromUser()))
            {
                Call(f, "SaveCostumElement", ce.CreatedElement, ce.ItemName);
                Call(f, "SetupMenu");
                ItemMenu.MenuEntry Entry = Find(Palette(f), e => e.Tag is MainForm.ItemTag && ((MainForm.ItemTag)e.Tag).Tag is CustomElement);
                CustomElement Element = (CustomElement)((MainForm.ItemTag)Entry.Tag).Tag;
                Assert.IsType<TextFrameItem>(Assert.Single(Element.Frames[0].Items));
                using (Bitmap b = new Bitmap(100, 100))
                {
                    using (Graphics g = Graphics.FromImage(b))
                        Element.ElementDrawings(g);
                    Assert.Equal(Color.Black.ToArgb(), b.GetPixel(10, 30).ToArgb());   // the text's border
                }
            }
        }

        [Fact]
        public void UnlicensedEditor_OffersNoSaving()
        {
            using (MainForm f = new MainForm(null, new ChromUser()))
            {
                ToolStripMenuItem File = (ToolStripMenuItem)((MenuStrip)Get(f, "_MainMenu")).Items[0];
                Assert.False(File.DropDownItems[2].Enabled);
                Assert.False(File.DropDownItems[3].Enabled);
                Assert.True((bool)Get(f, "_bDemoVersion"));
            }
        }
    }
}
