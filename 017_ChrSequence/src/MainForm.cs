using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using EvtaVan;
using RALRONEX;
using SolbeVo.Sequence;

namespace ChrSequence
{
    /// <summary>
    /// The sequence editor's window. It hosts the editor that fits the sequence (manual or
    /// autosampler), reads and writes .csq files through SolbeVo's Sequence, keeps the recent
    /// files, queues audit trail comments until the next save and opens a line's method in
    /// ChrMethod.
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// Raised by the editors when the method of a line is to be opened.
        /// </summary>
        public delegate void OpenMethod(UserControl c, string Method);

        private ChromUser _User;
        private string _ConfigurationName;
        private ConfigFileReader _Configuration;
        private UserControl _Editor;
        private string _FileName;
        /// <summary>
        /// The sequence as last loaded or saved: the audit trail records what changed since.
        /// </summary>
        private Sequence _OriginalSequence;
        private List<TemporaryAuditTrailComment> _AuditTrailEntrysToAdd;
        private RecentFileControler _RecentFiles;
        private string _OriginalFormTitle;

        public MainForm(string file, ChromUser User, string configurationName)
        {
            InitializeComponent();

            _User = User;
            _ConfigurationName = configurationName;
            _AuditTrailEntrysToAdd = new List<TemporaryAuditTrailComment>();

            // The configuration names the instrument whose data folder lists the methods. Without
            // one the sequence's own folder is used.
            if (configurationName != null && File.Exists(configurationName))
            {
                try
                {
                    _Configuration = new ConfigFileReader(configurationName);
                    _Configuration.ReadFile();
                    this.Text += " - [" + Path.GetFileNameWithoutExtension(configurationName) + "]";
                }
                catch (Exception)
                {
                    _Configuration = null;
                }
            }
            _OriginalFormTitle = this.Text;

            _RecentFiles = new RecentFileControler(Constants._RegestryRecentFiles);
            _RecentFiles.Load();
            InsertRecentFilesIntoMenu();

            // A user who may not save sequences gets no save commands.
            if (User.UserLevel != null && User.UserLevel.bCanNotSaveSequence)
            {
                SaveTSMenuItem.Enabled = SaveAsTSMenuItem.Enabled = SaveTSButton.Enabled = false;
            }

            if (file != null && File.Exists(file))
            {
                LoadSequence(file);
            }
            if (_Editor == null)
            {
                ShowSequence(null, SeqenceTyp.ManualInjection);
            }
        }

        /// <summary>
        /// Puts a new editor of the given type in place of the old one and fills it with the
        /// sequence; a null sequence leaves the new editor's empty start state.
        /// </summary>
        private void ShowSequence(Sequence s, SeqenceTyp Typ)
        {
            UserControl Editor;
            string Dir = _FileName != null ? Path.GetDirectoryName(Path.GetFullPath(_FileName)) : null;

            if (Typ == SeqenceTyp.Autosampler)
            {
                AutosamplerSequenceEditor a = new AutosamplerSequenceEditor();
                a.SetConfiguration(_Configuration);
                a.DataDirectory = Dir;
                a.OnOpenMethod += new OpenMethod(OnOpenMethodOfLine);
                Editor = a;
            }
            else
            {
                ManualSequenceEditor m = new ManualSequenceEditor();
                m.SetConfiguration(_Configuration);
                m.DataDirectory = Dir;
                m.OnOpenMethod += new OpenMethod(OnOpenMethodOfLine);
                Editor = m;
            }
            Editor.Dock = DockStyle.Fill;

            // The editor sits on the form itself: the editors follow the form's moves with their
            // floating info editor through their parent (form). In front, it fills what menu and
            // tool bar leave.
            this.SuspendLayout();
            if (_Editor != null)
            {
                this.Controls.Remove(_Editor);
                _Editor.Dispose();
            }
            _Editor = Editor;
            this.Controls.Add(_Editor);
            _Editor.BringToFront();
            this.ResumeLayout();

            if (s != null)
            {
                (_Editor as ISeqence).SampleData = s;
            }
            (_Editor as ISeqence).Changed = false;
            _OriginalSequence = s;
        }

        private bool IsAutosampler
        {
            get { return _Editor is AutosamplerSequenceEditor; }
        }

        private void SetFormText(string Filename)
        {
            this.Text = _OriginalFormTitle;
            if (Filename != null)
                this.Text += " - [" + Path.GetFileName(Filename) + "]";
        }

        #region File
        private void LoadSequence(string FileName)
        {
            Sequence s = new Sequence();
            try
            {
                s.Load(FileName);
            }
            catch (Exception e)
            {
                MessageBox.Show(this, e.Message, Properties.Resources.GenerelMessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            _FileName = FileName;
            _AuditTrailEntrysToAdd.Clear();
            ShowSequence(s, s.Typ);
            SetFormText(FileName);
            AddRecentFile(FileName);
        }

        /// <summary>
        /// Writes the editor's sequence and then its audit trail into the file. The trail of the
        /// file that was opened is continued with the queued comments and the changes since it
        /// was loaded; a new file starts a new trail.
        /// </summary>
        private bool SaveSequence(string FileName)
        {
            Sequence s = (_Editor as ISeqence).SampleData;
            bool bSameFile = _FileName != null && _OriginalSequence != null && Path.GetFullPath(FileName) == Path.GetFullPath(_FileName);
            if (_OriginalSequence != null)
            {
                s.ChromatogramGeneration = _OriginalSequence.ChromatogramGeneration;
            }
            try
            {
                s.Save(FileName, true);

                SequenceAuditTrail audit = null;
                if (bSameFile)
                {
                    try
                    {
                        audit = new SequenceAuditTrail();
                        audit.Load(FileName);
                    }
                    catch (Exception)
                    {
                        audit = null;
                    }
                }
                if (audit == null)
                {
                    audit = SequenceAuditTrail.NewAuditTrail(_User.Username);
                }
                foreach (TemporaryAuditTrailComment item in _AuditTrailEntrysToAdd)
                {
                    audit.ApendComment(item.Text, item.User, item.Time);
                }
                _AuditTrailEntrysToAdd.Clear();
                if (bSameFile)
                {
                    audit.ApendSequenceChanged(_OriginalSequence, s, _User.Username);
                }
                audit.Save(FileName, _User.Username);
            }
            catch (Exception e)
            {
                // Reading the editor's sequence cleared its changed flag; nothing was saved.
                (_Editor as ISeqence).Changed = true;
                MessageBox.Show(this, "The sequence could not be saved: " + e.Message, Properties.Resources.GenerelMessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            _OriginalSequence = s;
            if (_FileName == null || !bSameFile)
            {
                // The methods are listed from the new file's folder.
                _FileName = FileName;
                string Dir = Path.GetDirectoryName(Path.GetFullPath(FileName));
                if (IsAutosampler) (_Editor as AutosamplerSequenceEditor).DataDirectory = Dir;
                else (_Editor as ManualSequenceEditor).DataDirectory = Dir;
            }
            SetFormText(FileName);
            AddRecentFile(FileName);
            return true;
        }

        /// <summary>
        /// Asks to save unsaved changes; false means the user cancelled.
        /// </summary>
        private bool AskForSave()
        {
            if (_Editor == null || !(_Editor as ISeqence).Changed || !SaveTSMenuItem.Enabled)
                return true;
            switch (MessageBox.Show(this, Properties.Resources.SaveChanges, Properties.Resources.GenerelMessageBoxTitle, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
            {
                case DialogResult.Yes:
                    return OnSaveFile();
                case DialogResult.No:
                    return true;
            }
            return false;
        }

        private bool OnSaveFile()
        {
            if (_FileName == null)
                return OnSaveFileAs();
            return SaveSequence(_FileName);
        }

        private bool OnSaveFileAs()
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = Properties.Resources.SequenceFileFilter;
            dlg.DefaultExt = Constants._SequenceExtension;
            if (_FileName != null)
                dlg.FileName = _FileName;
            if (dlg.ShowDialog(this) == DialogResult.OK)
                return SaveSequence(dlg.FileName);
            return false;
        }

        private void AddRecentFile(string FileName)
        {
            _RecentFiles.AddRecentFiles(FileName);
            _RecentFiles.Save();
            InsertRecentFilesIntoMenu();
        }

        private void InsertRecentFilesIntoMenu()
        {
            _RecentFiles.AddToMenu(RecentFilesTSMenuItem.DropDownItems, new EventHandler(OnOpenRecentFile));
            RecentFilesTSMenuItem.Enabled = RecentFilesTSMenuItem.DropDownItems.Count > 0;
        }

        private void OnOpenRecentFile(object sender, EventArgs e)
        {
            if (sender is ToolStripMenuItem && (sender as ToolStripMenuItem).Tag is string && AskForSave())
            {
                LoadSequence((string)(sender as ToolStripMenuItem).Tag);
            }
        }

        private void OnNewManual(object sender, EventArgs e)
        {
            if (AskForSave())
                NewSequence(SeqenceTyp.ManualInjection);
        }

        private void OnNewAutosampler(object sender, EventArgs e)
        {
            if (AskForSave())
                NewSequence(SeqenceTyp.Autosampler);
        }

        private void NewSequence(SeqenceTyp Typ)
        {
            _FileName = null;
            _AuditTrailEntrysToAdd.Clear();
            ShowSequence(null, Typ);
            SetFormText(null);
        }

        private void OnOpen(object sender, EventArgs e)
        {
            if (!AskForSave())
                return;
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = Properties.Resources.SequenceFileFilter;
            if (dlg.ShowDialog(this) == DialogResult.OK)
                LoadSequence(dlg.FileName);
        }

        private void OnSave(object sender, EventArgs e)
        {
            OnSaveFile();
        }

        private void OnSaveAs(object sender, EventArgs e)
        {
            OnSaveFileAs();
        }

        private void OnExit(object sender, EventArgs e)
        {
            Close();
        }

        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            if (!AskForSave())
                e.Cancel = true;
        }
        #endregion

        #region Edit
        private void OnUndo(object sender, EventArgs e)
        {
            if (_Editor is ManualSequenceEditor) (_Editor as ManualSequenceEditor).DoUndo();
            else (_Editor as AutosamplerSequenceEditor).DoUndo();
        }

        private void OnRedo(object sender, EventArgs e)
        {
            if (_Editor is ManualSequenceEditor) (_Editor as ManualSequenceEditor).DoRedo();
            else (_Editor as AutosamplerSequenceEditor).DoRedo();
        }

        /// <summary>
        /// The comment is queued and written into the audit trail at the next save, with the time
        /// it was entered.
        /// </summary>
        private void OnAuditTrailComment(object sender, EventArgs e)
        {
            if (_FileName == null)
            {
                MessageBox.Show(this, Properties.Resources.NoSequenceLoaded, Properties.Resources.GenerelMessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            Form dlg = new Form();
            TextBox Comment = new TextBox();
            Button Ok = new Button();
            Button Cancel = new Button();
            dlg.Text = AuditCommentTSMenuItem.Text.Replace("&", "").TrimEnd('.');
            dlg.FormBorderStyle = FormBorderStyle.FixedDialog;
            dlg.StartPosition = FormStartPosition.CenterParent;
            dlg.MinimizeBox = dlg.MaximizeBox = dlg.ShowInTaskbar = false;
            dlg.ClientSize = new Size(360, 150);
            Comment.Multiline = true;
            Comment.SetBounds(8, 8, 344, 100);
            Ok.Text = "OK";
            Ok.DialogResult = DialogResult.OK;
            Ok.SetBounds(196, 116, 75, 26);
            Cancel.Text = "Cancel";
            Cancel.DialogResult = DialogResult.Cancel;
            Cancel.SetBounds(277, 116, 75, 26);
            dlg.Controls.AddRange(new Control[] { Comment, Ok, Cancel });
            dlg.AcceptButton = Ok;
            dlg.CancelButton = Cancel;
            if (dlg.ShowDialog(this) == DialogResult.OK && Comment.Text.Trim().Length > 0)
            {
                _AuditTrailEntrysToAdd.Add(new TemporaryAuditTrailComment(Comment.Text, _User.Username, DateTime.Now));
                (_Editor as ISeqence).Changed = true;
            }
            dlg.Dispose();
        }

        private void OnImportCSV(object sender, EventArgs e)
        {
            ImportCSVSampleData dlg = new ImportCSVSampleData(IsAutosampler);
            if (dlg.ShowDialog(this) == DialogResult.OK && dlg.CSVData != null)
            {
                InsertCSVData(dlg.CSVData);
            }
        }

        /// <summary>
        /// The imported samples replace the lines of a manual sequence, numbered from 1 in their
        /// order, and are appended as a new block over their vials to an autosampler sequence.
        /// Method and report stay those of the sequence.
        /// </summary>
        private void InsertCSVData(List<ImportCSVSampleData.ConvertedLine> Lines)
        {
            Sequence s = (_Editor as ISeqence).SampleData;
            SampleData d;
            if (IsAutosampler)
            {
                AutosamplerSequence a = new AutosamplerSequence();
                if (s.Sequences.Count > 0)
                {
                    a.Method = s.Sequences[s.Sequences.Count - 1].Method;
                    a.Report = s.Sequences[s.Sequences.Count - 1].Report;
                }
                foreach (ImportCSVSampleData.ConvertedLine l in Lines)
                {
                    AutosamplerVial v = new AutosamplerVial();
                    v.VialNo = l.InjectionVial;
                    v.Injections = l.Injections;
                    v.Volumne = l.Volumen;
                    v.Runtime = l.Runtime;
                    d = v;
                    CopySampleData(l, d);
                    a.Vials.Add(v);
                }
                s.Sequences.Add(a);
            }
            else
            {
                ManualSequence m = s.Sequences[0] as ManualSequence;
                m.Injections.Clear();
                for (int i = 0; i < Lines.Count; i++)
                {
                    ManualInjection mi = new ManualInjection();
                    mi.InjectionNumber = i + 1;
                    d = mi;
                    CopySampleData(Lines[i], d);
                    m.Injections.Add(mi);
                }
            }
            (_Editor as ISeqence).SampleData = s;
            (_Editor as ISeqence).Changed = true;
        }

        private static void CopySampleData(ImportCSVSampleData.ConvertedLine l, SampleData d)
        {
            d.SampleID = l.SampleID;
            d.Factor = l.Factor;
            d.Weight = l.Weight;
            d.IntStd = l.IntStd;
            d.ConcentrationLevel = l.ConcLevel;
            d.Info = l.Info;
        }
        #endregion

        #region Method
        /// <summary>
        /// A method name without folder or extension is taken from the sequence's folder, as
        /// ChrRuntime does. ChrMethod gets the instrument, the user and the method.
        /// </summary>
        private void OnOpenMethodOfLine(UserControl c, string Method)
        {
            if (Method == null || Method.Trim().Length == 0)
                return;
            string File = Method;
            if (!Path.HasExtension(File))
                File += ".met";
            if (!Path.IsPathRooted(File) && _FileName != null)
                File = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(_FileName)), File);
            string[] p = new string[] { _ConfigurationName, _User.Username, _User.Password, File };
            string Arguments = "";
            foreach (string a in p)
            {
                Arguments += "\"" + (a == null || a == "" ? "%" : a.Replace(" ", "%")) + "\" ";
            }
            try
            {
                Process.Start(Path.Combine(Application.StartupPath, "ChrMethod.exe"), Arguments);
            }
            catch (Exception e)
            {
                MessageBox.Show(this, e.Message, Properties.Resources.GenerelMessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region Print
        private void OnPrint(object sender, EventArgs e)
        {
            // Reading the editor's sequence clears its changed flag, which printing must not do.
            bool bChanged = (_Editor as ISeqence).Changed;
            Sequence s = (_Editor as ISeqence).SampleData;
            (_Editor as ISeqence).Changed = bChanged;
            UserPrintSequence(this, _FileName, s);
        }

        /// <summary>
        /// Prints a sequence as a table of its lines, one block per sequence part, after a preview.
        /// Also called by ChrReprocess2 for the sequence stored with a chromatogram.
        /// </summary>
        public static void UserPrintSequence(Control owner, string FileName, Sequence s)
        {
            List<string[]> Rows = new List<string[]>();
            Rows.Add(new string[] { FileName != null ? Path.GetFileName(FileName) : "" });
            foreach (BasicSequence b in s.Sequences)
            {
                Rows.Add(new string[] { "" });
                if (b is AutosamplerSequence)
                {
                    AutosamplerSequence a = b as AutosamplerSequence;
                    Rows.Add(new string[] { Properties.Resources.Vial + " " + a.FirstVial + " " + Properties.Resources.To + " " + a.LastVial + "   Method: " + a.Method + "   Report: " + a.Report });
                    Rows.Add(new string[] { "Vial", "Inj.", "Volume", "Runtime", "Sample ID", "Factor", "Weight", "Int. Std.", "Level", "Info" });
                    foreach (AutosamplerVial v in a.Vials)
                        Rows.Add(new string[] { v.VialNo.ToString(), v.Injections.ToString(), v.Volumne.ToString(), v.Runtime.ToString(), v.SampleID, v.Factor.ToString(), v.Weight.ToString(), v.IntStd.ToString(), v.ConcentrationLevel.ToString(), v.Info });
                }
                else if (b is ManualSequence)
                {
                    Rows.Add(new string[] { "Method: " + b.Method + "   Report: " + b.Report });
                    Rows.Add(new string[] { "Inj.", "Sample ID", "Factor", "Weight", "Int. Std.", "Level", "Info" });
                    foreach (ManualInjection m in (b as ManualSequence).Injections)
                        Rows.Add(new string[] { m.InjectionNumber.ToString(), m.SampleID, m.Factor.ToString(), m.Weight.ToString(), m.IntStd.ToString(), m.ConcentrationLevel.ToString(), m.Info });
                }
            }

            int nRow = 0;
            Font f = new Font("Arial", 9f);
            PrintDocument doc = new PrintDocument();
            doc.DocumentName = Rows[0][0];
            doc.BeginPrint += delegate { nRow = 0; };
            doc.PrintPage += delegate(object sender, PrintPageEventArgs e)
            {
                float y = e.MarginBounds.Top;
                float w = e.MarginBounds.Width / 10f;
                while (nRow < Rows.Count && y + f.Height <= e.MarginBounds.Bottom)
                {
                    string[] r = Rows[nRow++];
                    for (int i = 0; i < r.Length; i++)
                    {
                        RectangleF rc = r.Length == 1 ? new RectangleF(e.MarginBounds.Left, y, e.MarginBounds.Width, f.Height) : new RectangleF(e.MarginBounds.Left + i * w, y, w - 2, f.Height);
                        e.Graphics.DrawString(r[i], f, Brushes.Black, rc);
                    }
                    y += f.Height * 1.2f;
                }
                e.HasMorePages = nRow < Rows.Count;
            };
            PrintPreviewDialog dlg = new PrintPreviewDialog();
            dlg.Document = doc;
            dlg.ShowDialog(owner);
        }
        #endregion
    }
}
