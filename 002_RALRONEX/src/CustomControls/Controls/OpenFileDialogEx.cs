using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace CustomControls.Controls
{
    /// <summary>
    /// A file-open dialog with an add-on panel (this control, which subclasses fill) beside the file list.
    /// ShowDialog shows a dialog of its own holding the folder's files and the panel, and calls
    /// OnFolderNameChanged when the folder changes, OnFileNameChanged when the selected file changes
    /// (several files as dir\"a" "b"), and OnClosingDialog when it closes. The chosen files are left in
    /// OpenDialog (FileName, FileNames), whose Filter, FilterIndex, InitialDirectory, Multiselect and
    /// Title the dialog follows.
    /// </summary>
    public class OpenFileDialogEx : UserControl
    {
        protected OpenFileDialog dlgOpen;
        private AddonWindowLocation _StartLocation = AddonWindowLocation.Right;

        public OpenFileDialogEx()
        {
            dlgOpen = new OpenFileDialog();
        }

        public OpenFileDialog OpenDialog
        {
            get { return dlgOpen; }
        }

        public AddonWindowLocation StartLocation
        {
            get { return _StartLocation; }
            set { _StartLocation = value; }
        }

        public DialogResult ShowDialog()
        {
            return ShowDialog(null);
        }

        public DialogResult ShowDialog(IWin32Window owner)
        {
            DialogResult result;
            using (FileListForm form = new FileListForm(this))
            {
                result = owner == null ? form.ShowDialog() : form.ShowDialog(owner);
                // The add-on panel is the caller's: it outlives the dialog window.
                form.Controls.Remove(this);
            }
            OnClosingDialog();
            return result;
        }

        public virtual void OnFileNameChanged(string filePath)
        {
        }

        public virtual void OnFolderNameChanged(string folderName)
        {
        }

        public virtual void OnClosingDialog()
        {
        }

        /// <summary>
        /// Sets the files chosen into the OpenFileDialog, as its own dialog would.
        /// </summary>
        internal void SetFileNames(string[] files)
        {
            dlgOpen.FileName = files[0];
            typeof(FileDialog).GetField("fileNames", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(dlgOpen, files);
        }

        /// <summary>
        /// The dialog window: folder line, file list, file name, file type, Open and Cancel, and the add-on panel.
        /// </summary>
        private class FileListForm : Form
        {
            private OpenFileDialogEx _Owner;
            private OpenFileDialog _Dialog;
            private TextBox _Folder = new TextBox();
            private Button _Up = new Button();
            private ListView _Files = new ListView();
            private TextBox _FileName = new TextBox();
            private ComboBox _Types = new ComboBox();
            private Button _Open = new Button();
            private Button _Cancel = new Button();
            private List<string[]> _Patterns = new List<string[]>();
            private string _CurrentFolder;

            public FileListForm(OpenFileDialogEx owner)
            {
                _Owner = owner;
                _Dialog = owner.dlgOpen;
                Text = String.IsNullOrEmpty(_Dialog.Title) ? "Open" : _Dialog.Title;
                StartPosition = FormStartPosition.CenterParent;
                ShowInTaskbar = false;
                MinimizeBox = false;
                // The add-on panel is placed first, so that the controls anchored right keep their places beside it.
                ClientSize = new Size(428, 395);
                PlaceAddon();

                Label folderLabel = new Label();
                folderLabel.Text = "Look in:";
                folderLabel.SetBounds(8, 12, 60, 20);
                _Folder.SetBounds(70, 9, 300, 20);
                _Folder.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                _Folder.KeyDown += OnFolderKeyDown;
                _Up.Text = "Up";
                _Up.SetBounds(376, 8, 44, 23);
                _Up.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                _Up.Click += delegate { ShowFolder(Path.GetDirectoryName(_CurrentFolder)); };

                _Files.SetBounds(8, 38, 412, 290);
                _Files.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                _Files.View = View.Details;
                _Files.FullRowSelect = true;
                _Files.HideSelection = false;
                _Files.MultiSelect = _Dialog.Multiselect;
                _Files.Columns.Add("Name", 230);
                _Files.Columns.Add("Type", 60);
                _Files.Columns.Add("Modified", 115);
                _Files.SelectedIndexChanged += OnSelectionChanged;
                _Files.ItemActivate += OnItemActivate;

                Label nameLabel = new Label();
                nameLabel.Text = "File name:";
                nameLabel.SetBounds(8, 339, 80, 20);
                nameLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
                _FileName.SetBounds(90, 336, 250, 20);
                _FileName.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                Label typeLabel = new Label();
                typeLabel.Text = "Files of type:";
                typeLabel.SetBounds(8, 367, 80, 20);
                typeLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
                _Types.SetBounds(90, 364, 250, 21);
                _Types.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                _Types.DropDownStyle = ComboBoxStyle.DropDownList;
                _Open.Text = "Open";
                _Open.SetBounds(346, 334, 74, 23);
                _Open.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
                _Open.Click += OnOpenClicked;
                _Cancel.Text = "Cancel";
                _Cancel.SetBounds(346, 362, 74, 23);
                _Cancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
                _Cancel.DialogResult = DialogResult.Cancel;
                AcceptButton = _Open;
                CancelButton = _Cancel;

                Controls.AddRange(new Control[] { folderLabel, _Folder, _Up, _Files, nameLabel, _FileName, typeLabel, _Types, _Open, _Cancel });

                // The filter is "Text|*.a;*.b|Text|*.c"; FilterIndex counts from 1.
                string[] filter = (_Dialog.Filter ?? "").Split('|');
                for (int i = 0; i + 1 < filter.Length; i += 2)
                {
                    _Types.Items.Add(filter[i].Trim());
                    _Patterns.Add(filter[i + 1].Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries));
                }
                if (_Types.Items.Count > 0)
                    _Types.SelectedIndex = Math.Max(0, Math.Min(_Dialog.FilterIndex, _Types.Items.Count) - 1);
                _Types.SelectedIndexChanged += delegate { ShowFolder(_CurrentFolder); };

                // InitialDirectory may name a file (ChromOpenFileDialog passes the program's path).
                string start = _Dialog.InitialDirectory;
                if (!String.IsNullOrEmpty(start) && !Directory.Exists(start))
                    start = Path.GetDirectoryName(start);
                if (String.IsNullOrEmpty(start) || !Directory.Exists(start))
                    start = Environment.CurrentDirectory;
                ShowFolder(Path.GetFullPath(start));
            }

            /// <summary>
            /// The add-on panel keeps its own width (Right) or height (Bottom) and follows the dialog's size.
            /// </summary>
            private void PlaceAddon()
            {
                Control addon = _Owner;
                if (_Owner.StartLocation == AddonWindowLocation.Right)
                {
                    addon.SetBounds(ClientSize.Width, 8, addon.Width, ClientSize.Height - 16);
                    addon.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
                    ClientSize = new Size(ClientSize.Width + addon.Width + 8, ClientSize.Height);
                }
                else if (_Owner.StartLocation == AddonWindowLocation.Bottom)
                {
                    addon.SetBounds(8, ClientSize.Height, ClientSize.Width - 16, addon.Height);
                    addon.Anchor = AnchorStyles.Left | AnchorStyles.Bottom | AnchorStyles.Right;
                    ClientSize = new Size(ClientSize.Width, ClientSize.Height + addon.Height + 8);
                }
                else
                {
                    return;
                }
                Controls.Add(addon);
            }

            private bool Matches(string file)
            {
                if (_Types.SelectedIndex < 0)
                    return true;
                string name = Path.GetFileName(file).ToLowerInvariant();
                foreach (string pattern in _Patterns[_Types.SelectedIndex])
                {
                    string p = pattern.Trim().ToLowerInvariant();
                    if (p == "*.*" || p == "*")
                        return true;
                    if (p.StartsWith("*") && p.IndexOf('*', 1) < 0 && name.EndsWith(p.Substring(1)))
                        return true;
                    if (name == p)
                        return true;
                }
                return false;
            }

            private void ShowFolder(string folder)
            {
                if (String.IsNullOrEmpty(folder) || !Directory.Exists(folder))
                    return;
                _CurrentFolder = folder;
                _Folder.Text = folder;
                _Files.BeginUpdate();
                _Files.Items.Clear();
                string[] dirs = Directory.GetDirectories(folder);
                string[] files = Directory.GetFiles(folder);
                Array.Sort(dirs, StringComparer.OrdinalIgnoreCase);
                Array.Sort(files, StringComparer.OrdinalIgnoreCase);
                foreach (string d in dirs)
                    AddItem(d, "Folder", Directory.GetLastWriteTime(d));
                foreach (string f in files)
                    if (Matches(f))
                        AddItem(f, Path.GetExtension(f).TrimStart('.'), File.GetLastWriteTime(f));
                _Files.EndUpdate();
                _Owner.OnFolderNameChanged(folder);
            }

            private void AddItem(string path, string type, DateTime modified)
            {
                ListViewItem item = new ListViewItem(new string[] { Path.GetFileName(path), type, modified.ToString("g") });
                item.Tag = path;
                _Files.Items.Add(item);
            }

            private List<string> SelectedFiles()
            {
                List<string> files = new List<string>();
                foreach (ListViewItem item in _Files.SelectedItems)
                    if (File.Exists((string)item.Tag))
                        files.Add((string)item.Tag);
                return files;
            }

            private void OnSelectionChanged(object sender, EventArgs e)
            {
                List<string> files = SelectedFiles();
                if (files.Count == 0)
                    return;
                if (files.Count == 1)
                {
                    _FileName.Text = Path.GetFileName(files[0]);
                    _Owner.OnFileNameChanged(files[0]);
                    return;
                }
                string names = "\"" + String.Join("\" \"", files.ConvertAll(Path.GetFileName).ToArray()) + "\"";
                _FileName.Text = names;
                _Owner.OnFileNameChanged(_CurrentFolder + Path.DirectorySeparatorChar + names);
            }

            private void OnItemActivate(object sender, EventArgs e)
            {
                if (_Files.SelectedItems.Count == 1 && Directory.Exists((string)_Files.SelectedItems[0].Tag))
                    ShowFolder((string)_Files.SelectedItems[0].Tag);
                else
                    OnOpenClicked(sender, e);
            }

            private void OnFolderKeyDown(object sender, KeyEventArgs e)
            {
                if (e.KeyCode == Keys.Enter)
                {
                    ShowFolder(_Folder.Text);
                    e.SuppressKeyPress = true;
                }
            }

            /// <summary>
            /// Opens the files selected in the list, or the one named in the file name box; a folder named there is shown.
            /// </summary>
            private void OnOpenClicked(object sender, EventArgs e)
            {
                List<string> files = SelectedFiles();
                string typed = _FileName.Text.Trim();
                if (typed.Length > 0 && !typed.StartsWith("\"") && (files.Count != 1 || Path.GetFileName(files[0]) != typed))
                {
                    string path = Path.Combine(_CurrentFolder, typed);
                    if (Directory.Exists(path))
                    {
                        _FileName.Text = "";
                        ShowFolder(Path.GetFullPath(path));
                        return;
                    }
                    files.Clear();
                    if (File.Exists(path) || !_Dialog.CheckFileExists)
                        files.Add(Path.GetFullPath(path));
                }
                if (files.Count == 0)
                    return;
                _Owner.SetFileNames(files.ToArray());
                DialogResult = DialogResult.OK;
            }
        }
    }
}
