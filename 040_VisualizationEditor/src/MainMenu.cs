using System;
using System.Drawing;
using System.Windows.Forms;

namespace VisualizationEditor
{
    /// <summary>
    /// The editor's menu bar in the header band of the main form. Each entry raises its event;
    /// SetDemoVersion turns saving off.
    /// </summary>
    public class MainMenu : MenuStrip
    {
        public event EventHandler New;
        public event EventHandler Open;
        public event EventHandler Save;
        public event EventHandler SaveAs;
        public event EventHandler ExportAsPicture;
        public event EventHandler ImportMenu;
        public event EventHandler Exit;
        public event EventHandler VisualSize;
        public event EventHandler PipeRenderOptions;
        public event EventHandler Test;
        public event EventHandler Info;

        private ToolStripMenuItem _SaveItem;
        private ToolStripMenuItem _SaveAsItem;

        public MainMenu()
        {
            BackColor = Color.Transparent;
            ToolStripMenuItem File = new ToolStripMenuItem("File");
            File.DropDownItems.Add(Item("New", delegate { Raise(New); }));
            File.DropDownItems.Add(Item("Open...", delegate { Raise(Open); }));
            File.DropDownItems.Add(_SaveItem = Item("Save", delegate { Raise(Save); }));
            File.DropDownItems.Add(_SaveAsItem = Item("Save as...", delegate { Raise(SaveAs); }));
            File.DropDownItems.Add(Item("Export as picture...", delegate { Raise(ExportAsPicture); }));
            File.DropDownItems.Add(Item("Import elements...", delegate { Raise(ImportMenu); }));
            File.DropDownItems.Add(new ToolStripSeparator());
            File.DropDownItems.Add(Item("Exit", delegate { Raise(Exit); }));
            ToolStripMenuItem Layout = new ToolStripMenuItem("Layout");
            Layout.DropDownItems.Add(Item("Size...", delegate { Raise(VisualSize); }));
            Layout.DropDownItems.Add(Item("Pipe look...", delegate { Raise(PipeRenderOptions); }));
            Items.Add(File);
            Items.Add(Layout);
            Items.Add(Item("Test", delegate { Raise(Test); }));
            Items.Add(Item("Info", delegate { Raise(Info); }));
        }

        private static ToolStripMenuItem Item(string Text, EventHandler Click)
        {
            ToolStripMenuItem it = new ToolStripMenuItem(Text);
            it.Click += Click;
            return it;
        }

        private void Raise(EventHandler Handler)
        {
            if (Handler != null)
                Handler(this, EventArgs.Empty);
        }

        /// <summary>
        /// Demo and student editions, and users without the right, cannot save.
        /// </summary>
        public void SetDemoVersion()
        {
            _SaveItem.Enabled = false;
            _SaveAsItem.Enabled = false;
        }
    }
}
