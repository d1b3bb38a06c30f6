using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using EvtaVan;
using Microsoft.Win32;
using RALRONEX;

namespace JalmeLin
{
    /// <summary>
    /// The navigator: the instrument tiles of System's configurations on the left, the program ring
    /// in the middle, the data folders on the right and the recent files below the tiles. A click
    /// on the ring starts the program for the logged-in user and the chosen instrument; a file
    /// dragged from the tree onto a program starts it with the file, onto a folder copies it there.
    /// </summary>
    public partial class MainForm : Form
    {
        private const string RegistryKey = @"Software\BRIDEDEX GmbH\JalmeLin";
        private static ResourceManager _rm = new ResourceManager("JalmeLin.Strings.Strings", typeof(MainForm).Assembly);

        private ChromUser _User;
        private bool _bIsGLP;
        private string _Instrument;
        private int _nSortMode;

        private ShortCutManager _ShortCuts;
        private List<ConfigFileDisplay> _Tiles;
        private Dictionary<ConfigFileDisplay, string> _TileFiles;
        private VisualElementMenu _Menu;
        private RecentExplorer _Recent;
        private FilePreview _Preview;
        private ItemDragger _Dragger;
        private VisualElementMenuNode _PressedNode;
        private Point _PressedAt;
        private ContextMenuStrip _TileMenu;
        private Pen _SelectedPen = new Pen(Color.Orange, 4);

        public MainForm(ChromUser User, bool bIsGLP)
        {
            InitializeComponent();
            _User = User;
            _bIsGLP = bIsGLP;
            Text += " - " + User.Username;

            _ShortCuts = new ShortCutManager(this);
            foreach (ProgrammShortCut.Typ t in Enum.GetValues(typeof(ProgrammShortCut.Typ)))
                if (t != ProgrammShortCut.Typ.None)
                    _ShortCuts.ShortCuts.Add(new ProgrammShortCut(Properties.Resources.Labelled(70, t.ToString()), this, t));
            _ShortCuts.DoRadialLayout();
            _ShortCuts.OnShortCutClicked += delegate(ProgrammShortCut.Typ t) { StartProgram(t, null); };

            _Menu = new VisualElementMenu(this);
            _Menu.SetDrawParameter(40, ClientSize.Height - 10, 770, 16);
            _Menu.OnPreNodeClicked += OnPreNodeClicked;
            _Menu.OnItemNodeClicked += delegate(VisualElementMenuNode n) { OpenFile(((FileData)n.Tag).FileName); };
            _Menu.OnMouseOverNode += OnMouseOverNode;
            _Menu.OnFormatContextMenu += OnFormatContextMenu;

            _Preview = new FilePreview(this);
            _Recent = new RecentExplorer(this, new Rectangle(10, ClientSize.Height - 200, 290, 190));
            _Recent.OnItemClicked += delegate(RecentExplorerItem i) { OpenFile((string)i._Tag); };
            _TileMenu = new ContextMenuStrip();

            try
            {
                RegistryKey key = Registry.CurrentUser.CreateSubKey(RegistryKey);
                _nSortMode = (int)key.GetValue("SortMode", 0);
                key.Close();
            }
            catch (Exception) { }

            LoadInstruments();
            foreach (string reg in new string[] { @"Software\BRIDEDEX GmbH\RecentAnalyses", @"Software\BRIDEDEX GmbH\RecentMethods", @"Software\BRIDEDEX GmbH\ChrSquence" })
                foreach (string f in RecentFileControler.GetRecentFiles(reg))
                    _Recent.Add(ImageOf(KindOf(f)), f);
        }

        #region Instruments and folders

        /// <summary>
        /// One tile for each configuration in System beside the program that the user may use; the
        /// first becomes the instrument, and the data folder of each is put into the tree.
        /// </summary>
        private void LoadInstruments()
        {
            _Tiles = new List<ConfigFileDisplay>();
            _TileFiles = new Dictionary<ConfigFileDisplay, string>();
            _Menu.Clear();
            string dir = Path.Combine(Application.StartupPath, "System");
            if (!Directory.Exists(dir))
                return;
            List<string> folders = new List<string>();
            foreach (string file in InstrumentSelection.GetConfigurationFiles(dir))
            {
                if (_User.AllowedConfigFileList != null && !_User.AllowedConfigFileList.Contains(Path.GetFileName(file)))
                    continue;
                ConfigFileDisplay tile = new ConfigFileDisplay(file);
                tile.IsGLP = _bIsGLP;
                tile.Bounds = new Rectangle(10, 40 + _Tiles.Count * 90, 290, 80);
                _TileFiles[tile] = file;
                _Tiles.Add(tile);
                if (tile.ConfigData != null && tile.ConfigData.GetDirectories() != null)
                {
                    string data = tile.ConfigData.GetDirectories().strDataDir;
                    if (!folders.Contains(data) && Directory.Exists(data))
                    {
                        folders.Add(data);
                        AddFolder(data);
                    }
                }
            }
            foreach (ConfigFileDisplay tile in _Tiles)
                if (tile.ConfigData != null)
                {
                    SelectInstrument(tile);
                    break;
                }
        }

        private void SelectInstrument(ConfigFileDisplay tile)
        {
            _Instrument = _TileFiles[tile];
            foreach (ConfigFileDisplay t in _Tiles)
                t.Enabled = t == tile;
            Invalidate();
        }

        /// <summary>Puts a folder into the tree as a root node holding its contents.</summary>
        public void AddFolder(string Dir)
        {
            VisualElementMenuNode node = new VisualElementMenuNode(Path.GetFileName(Dir.TrimEnd('\\', '/')), null, new SizeF(200, 22), DisplayStyle.Folder, new FileData(Dir));
            FillFolder(node);
            _Menu.AddNode(node);
            _Menu.SortNodes(Comparer(_nSortMode));
            _Menu.ReAlign();
            Invalidate();
        }

        /// <summary>Lists a folder's sub-folders (filled when first opened) and its data files.</summary>
        private void FillFolder(VisualElementMenuNode node)
        {
            string dir = ((FileData)node.Tag).FileName;
            node.SubNodes.Clear();
            foreach (string d in Directory.GetDirectories(dir))
                node.SubNodes.Add(new VisualElementMenuNode(Path.GetFileName(d), null, new SizeF(200, 22), DisplayStyle.Folder, new FileData(d)));
            foreach (string f in Directory.GetFiles(dir))
                if (ImageOf(KindOf(f)) != null)
                    node.SubNodes.Add(new VisualElementMenuNode(Path.GetFileName(f), ImageOf(KindOf(f)), new SizeF(200, 22), DisplayStyle.Item, new FileData(f)));
            _Menu.SortNodeList(node.SubNodes, Comparer(_nSortMode));
        }

        private void RefillFolder(List<VisualElementMenuNode> nodes, string Dir)
        {
            foreach (VisualElementMenuNode n in nodes)
            {
                if (((FileData)n.Tag).FileName == Dir)
                    FillFolder(n);
                RefillFolder(n.SubNodes, Dir);
            }
            _Menu.ReAlign();
        }

        void OnPreNodeClicked(VisualElementMenuNode node)
        {
            string dir = ((FileData)node.Tag).FileName;
            if (Directory.Exists(dir) && (node.SubNodes.Count == 0 || node.IsExpanded == false))
                FillFolder(node);
        }

        void OnMouseOverNode(VisualElementMenuNode node)
        {
            _Preview.Visible = node != null && KindOf(((FileData)node.Tag).FileName) == DragTyp.Chromatogram;
            if (_Preview.Visible)
            {
                _Preview.Bounds = new Rectangle((int)_Menu.Left - 270, (int)node.Bounds.Y - 125, 250, 250);
                _Preview.Load(((FileData)node.Tag).FileName);
            }
        }

        /// <summary>Sort modes as ChrReprocess2's ChromSwitcher reads them: 0 newest first, 1 oldest first, 2 by name, 3 by name descending.</summary>
        private static Comparison<VisualElementMenuNode> Comparer(int mode)
        {
            return delegate(VisualElementMenuNode a, VisualElementMenuNode b)
            {
                FileData x = (FileData)a.Tag, y = (FileData)b.Tag;
                int r = Directory.Exists(y.FileName).CompareTo(Directory.Exists(x.FileName));
                if (r != 0)
                    return r;
                switch (mode)
                {
                    case 0: return y.CreationTime.CompareTo(x.CreationTime);
                    case 1: return x.CreationTime.CompareTo(y.CreationTime);
                    case 3: return string.Compare(y.FileName, x.FileName, true);
                    default: return string.Compare(x.FileName, y.FileName, true);
                }
            };
        }

        void OnFormatContextMenu(VisualElementMenuNode node, ContextMenuStrip menu)
        {
            string[] keys = { "SortNewestFirst", "SortOldestFirst", "SortByName", "SortByNameDescending" };
            for (int n = 0; n < keys.Length; n++)
            {
                int mode = n;
                ToolStripMenuItem item = new ToolStripMenuItem(_rm.GetString(keys[n]), null, delegate { SetSortMode(mode); });
                item.Checked = mode == _nSortMode;
                menu.Items.Add(item);
            }
        }

        private void SetSortMode(int mode)
        {
            _nSortMode = mode;
            try
            {
                RegistryKey key = Registry.CurrentUser.CreateSubKey(RegistryKey);
                key.SetValue("SortMode", mode);
                key.Close();
            }
            catch (Exception) { }
            _Menu.SortNodes(Comparer(mode));
            _Menu.ReAlign();
            Invalidate();
        }

        #endregion

        #region Files and programs

        public static DragTyp KindOf(string FileName)
        {
            if (Directory.Exists(FileName))
                return DragTyp.Directory;
            switch (Path.GetExtension(FileName).ToLowerInvariant())
            {
                case ".cfd": return DragTyp.Chromatogram;
                case ".met": return DragTyp.Method;
                case ".csq": return DragTyp.Sequence;
                case ".cps": return DragTyp.ReportShape;
                default: return DragTyp.None;
            }
        }

        private static Image ImageOf(DragTyp t)
        {
            switch (t)
            {
                case DragTyp.Chromatogram: return Properties.Resources.CFD;
                case DragTyp.Method: return Properties.Resources.MET;
                case DragTyp.Sequence: return Properties.Resources.CSQIcon;
                case DragTyp.ReportShape: return Properties.Resources.CPS;
                default: return null;
            }
        }

        /// <summary>The programs that open a file of the kind; the first opens it on a click.</summary>
        private static ProgrammShortCut.Typ[] ProgramsFor(DragTyp t)
        {
            switch (t)
            {
                case DragTyp.Chromatogram: return new ProgrammShortCut.Typ[] { ProgrammShortCut.Typ.Reprocess };
                case DragTyp.Method: return new ProgrammShortCut.Typ[] { ProgrammShortCut.Typ.Method, ProgrammShortCut.Typ.Runtime };
                case DragTyp.Sequence: return new ProgrammShortCut.Typ[] { ProgrammShortCut.Typ.Sequence, ProgrammShortCut.Typ.Runtime };
                case DragTyp.Directory: return new ProgrammShortCut.Typ[] { ProgrammShortCut.Typ.Batch };
                case DragTyp.ReportShape: return new ProgrammShortCut.Typ[] { ProgrammShortCut.Typ.ReportEditor };
                default: return new ProgrammShortCut.Typ[0];
            }
        }

        /// <summary>A click on a file (not on an empty folder) opens it with the first program for its kind.</summary>
        private void OpenFile(string FileName)
        {
            ProgrammShortCut.Typ[] p = ProgramsFor(KindOf(FileName));
            if (p.Length > 0 && File.Exists(FileName))
                StartProgram(p[0], FileName);
        }

        /// <summary>
        /// Starts the program of the shortcut with the arguments its Program.Main reads: the
        /// logged-in user's name and password, the chosen instrument and the file, if any.
        /// </summary>
        public void StartProgram(ProgrammShortCut.Typ t, string FileName)
        {
            string u = _User.Username, p = _User.Password;
            switch (t)
            {
                case ProgrammShortCut.Typ.Runtime: OpenProgramm("ChrRuntime.exe", _Instrument, u, p, FileName); break;
                case ProgrammShortCut.Typ.Method: OpenProgramm("ChrMethod.exe", _Instrument, u, p, FileName); break;
                case ProgrammShortCut.Typ.Reprocess: OpenProgramm("ChrReprocess2.exe", u, p, FileName); break;
                case ProgrammShortCut.Typ.ReportEditor: OpenProgramm("BraleTor.exe", u, p, FileName); break;
                case ProgrammShortCut.Typ.Skin: OpenProgramm("CalteBex.exe", u, p); break;
                case ProgrammShortCut.Typ.Configuration: OpenProgramm("ChrConfig.exe", u, p, _Instrument); break;
                case ProgrammShortCut.Typ.Visualization: OpenProgramm("VisualizationEditor.exe", FileName, u, p); break;
                case ProgrammShortCut.Typ.Admin: OpenProgramm("SolreZo.exe", u, p); break;
                case ProgrammShortCut.Typ.Batch: OpenProgramm("ChrCalib.exe", u, p, FileName); break;
                case ProgrammShortCut.Typ.Sequence: OpenProgramm("ChrSequence.exe", FileName, u, p, _Instrument); break;
            }
        }

        /// <summary>
        /// Quotes each argument with "%" for a space (an empty one stays empty); arguments left
        /// null at the end are not passed.
        /// </summary>
        private void OpenProgramm(string Program, params string[] Args)
        {
            int count = Args.Length;
            while (count > 0 && Args[count - 1] == null)
                count--;
            string arguments = "";
            for (int n = 0; n < count; n++)
                arguments += "\"" + (Args[n] ?? "").Replace(" ", "%") + "\" ";
            try
            {
                StartProcess(Path.Combine(Application.StartupPath, Program), arguments.TrimEnd());
            }
            catch (Exception e)
            {
                MessageBox.Show(this, Program + ": " + e.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        protected virtual void StartProcess(string FileName, string Arguments)
        {
            Process.Start(FileName, Arguments);
        }

        #endregion

        #region Mouse and paint

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            _PressedNode = e.Button == MouseButtons.Left ? _Menu.SelectedNode : null;
            _PressedAt = e.Location;
            _Menu.OnMouseDown(this, e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (_Dragger == null && _PressedNode != null && (Math.Abs(e.X - _PressedAt.X) > 4 || Math.Abs(e.Y - _PressedAt.Y) > 4))
                StartDrag(((FileData)_PressedNode.Tag).FileName);
            if (_Dragger != null)
            {
                _Dragger.OnMouseMove(e);
                return;
            }
            _ShortCuts.OnMouseMove(e);
            _Menu.OnMouseMove(this, e);
            _Recent.OnMouseMove(e);
            foreach (ConfigFileDisplay tile in _Tiles)
            {
                bool over = tile.Bounds.Contains(e.Location);
                if (over != tile.bMouseOver)
                {
                    tile.bMouseOver = over;
                    Invalidate(tile.Bounds);
                }
            }
        }

        /// <summary>
        /// Drag of a file node: the programs that take the file and the folders shown in the
        /// tree are the places it can be dropped.
        /// </summary>
        private void StartDrag(string FileName)
        {
            DragInformation info = new DragInformation(KindOf(FileName), FileName);
            info.Start = _PressedAt;
            _Dragger = new ItemDragger(this, info);
            foreach (ProgrammShortCut.Typ t in ProgramsFor(info.Type))
                foreach (ProgrammShortCut s in _ShortCuts.ShortCuts)
                    if (s.ShortCutTyp == t)
                    {
                        ItemDragger.DockableArea a = new ItemDragger.DockableArea();
                        a.Program = t;
                        a.Location = new Point(s.Bounds.X + s.Bounds.Width / 2, s.Bounds.Y + s.Bounds.Height / 2);
                        a.Description = t.ToString();
                        _Dragger.DockAreas.Add(a);
                    }
            AddDockFolders(_Menu.Nodes);
            _Preview.Visible = false;
            _ShortCuts.DisableAllSelections();
        }

        private void AddDockFolders(List<VisualElementMenuNode> nodes)
        {
            foreach (VisualElementMenuNode n in nodes)
                if (n.Visible && Directory.Exists(((FileData)n.Tag).FileName))
                {
                    _Dragger.DockFoulders.Add(new ItemDragger.DockableFolder(((FileData)n.Tag).FileName, Rectangle.Round(n.Bounds)));
                    AddDockFolders(n.SubNodes);
                }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            _PressedNode = null;
            if (_Dragger != null)
            {
                DragInformation info = _Dragger.Info;
                _Dragger = null;
                Invalidate();
                if (info.ExecuteWith != ProgrammShortCut.Typ.None)
                    StartProgram(info.ExecuteWith, info.FileName);
                else if (info.CopyToFolder != null && File.Exists(info.FileName))
                {
                    string target = Path.Combine(info.CopyToFolder, Path.GetFileName(info.FileName));
                    if (!File.Exists(target))
                    {
                        File.Copy(info.FileName, target);
                        RefillFolder(_Menu.Nodes, info.CopyToFolder);
                    }
                }
                return;
            }
            _ShortCuts.OnMouseUp(e);
            _Menu.OnMouseUp(this, e);
            _Recent.OnMouseUp(e);
            foreach (ConfigFileDisplay tile in _Tiles)
                if (tile.Bounds.Contains(e.Location) && tile.ConfigData != null)
                {
                    SelectInstrument(tile);
                    if (e.Button == MouseButtons.Right && Path.GetExtension(_TileFiles[tile]).ToLowerInvariant() == ".chromconfig")
                    {
                        string file = _TileFiles[tile];
                        _TileMenu.Items.Clear();
                        _TileMenu.Items.Add(_rm.GetString("ConvertToCCF"), null, delegate
                        {
                            ConfigurationConverter.ConvertToCCF(file, Path.ChangeExtension(file, SolbeVo.Configuration.ConfigurationFile._EXTENSTION));
                            LoadInstruments();
                        });
                        _TileMenu.Show(this, e.Location);
                    }
                }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            _ShortCuts.DisableAllSelections();
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            g.DrawString(_rm.GetString("Instruments"), Font, Brushes.White, 10, 15);
            g.DrawString(_rm.GetString("DataFolders"), Font, Brushes.White, _Menu.Left, 15);
            g.DrawString(_rm.GetString("RecentFiles"), Font, Brushes.White, 10, ClientSize.Height - 218);
            foreach (ConfigFileDisplay tile in _Tiles)
            {
                ItemDragger.DrawRoundedRectangle(g, tile.Bounds.X, tile.Bounds.Y, tile.Bounds.Width, tile.Bounds.Height, 25, Brushes.AliceBlue, tile.Enabled ? _SelectedPen : null);
                tile.Draw(g);
            }
            _Recent.Draw(g);
            g.DrawEllipse(Pens.SteelBlue, _ShortCuts.Center.X - _ShortCuts.Radius, _ShortCuts.Center.Y - _ShortCuts.Radius, 2 * _ShortCuts.Radius, 2 * _ShortCuts.Radius);
            _ShortCuts.Draw(g);
            _Menu.Draw(g);
            _Preview.Draw(g);
            if (_Dragger != null)
                _Dragger.Draw(g);
        }

        #endregion

        /// <summary>The image fitted into the size with its aspect ratio kept, centred; null for no image.</summary>
        public static Image GetScaledInstrumentImage(Image i, Size s)
        {
            if (i == null || s.Width <= 0 || s.Height <= 0)
                return null;
            int width = s.Width;
            int height = (int)((float)width / i.Width * i.Height);
            if (height >= s.Height)
            {
                height = s.Height;
                width = (int)((float)height / i.Height * i.Width);
            }
            Bitmap image = new Bitmap(s.Width, s.Height);
            using (Graphics d = Graphics.FromImage(image))
            {
                d.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                d.DrawImage(i, new Rectangle(s.Width / 2 - width / 2, s.Height / 2 - height / 2, width, height));
            }
            return image;
        }
    }
}
