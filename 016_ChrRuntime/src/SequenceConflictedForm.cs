/*
 * Shows a modal dialog listing the conflicts found in a sequence file, one row each with an icon,
 * a title and a text, and lets the user continue, cancel or start external editors to resolve
 * them. The constructor loads the sequence and watches the sequence file and the file named by
 * each entry's Method for writes. Each write reloads the sequence on the watcher's thread and runs
 * a recheck on the UI thread through Invoke. A recheck with no conflicts closes the dialog with OK
 * and makes UpdateSequence return the reloaded sequence; otherwise the list is rebuilt. Watchers
 * stop raising events when the form closes.
 */
namespace ChrRuntime {
    using SolbeVo.Sequence;
    using EvtaVan;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Threading;
    using System.Windows.Forms;

    public class SequenceConflictedForm : Form {
        private IContainer components;
        private Label TitleLBL;
        private Label DescriptionLBL;
        private GroupBox ConflictsGB;
        private Button GoOnButt;
        private Button SolvButt;
        private Button CancelButt;
        private PictureBox ConflictedPB;
        private FlowLayoutPanel ConflictsFLP;
        private ChromUser _LoggedUser;
        /// <summary>
        /// Path of the sequence file; it is reloaded on every change and passed as the first
        /// argument to the sequence editor.
        /// </summary>
        private string _ConflictSequence;
        private string _InstrumentFile;
        /// <summary>
        /// Replaced on every change event, but handed out by UpdateSequence only after a
        /// conflict-free recheck has set _bMethodWasUpdated.
        /// </summary>
        private Sequence _ReloadedSequence;
        private bool _bMethodWasUpdated;
        /// <summary>
        /// One watcher per file; when creation succeeds, the first one watches the sequence file
        /// itself.
        /// </summary>
        private List<FileSystemWatcher> _FileWatcher;

        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SequenceConflictedForm));
            this.TitleLBL = new Label();
            this.DescriptionLBL = new Label();
            this.ConflictsGB = new GroupBox();
            this.ConflictsFLP = new FlowLayoutPanel();
            this.GoOnButt = new Button();
            this.SolvButt = new Button();
            this.CancelButt = new Button();
            this.ConflictedPB = new PictureBox();
            this.ConflictsGB.SuspendLayout();
            ((ISupportInitialize)this.ConflictedPB).BeginInit();
            base.SuspendLayout();
            resources.ApplyResources(this.TitleLBL, "TitleLBL");
            this.TitleLBL.Name = "TitleLBL";
            resources.ApplyResources(this.DescriptionLBL, "DescriptionLBL");
            this.DescriptionLBL.Name = "DescriptionLBL";
            this.ConflictsGB.Controls.Add(this.ConflictsFLP);
            resources.ApplyResources(this.ConflictsGB, "ConflictsGB");
            this.ConflictsGB.Name = "ConflictsGB";
            this.ConflictsGB.TabStop = false;
            resources.ApplyResources(this.ConflictsFLP, "ConflictsFLP");
            this.ConflictsFLP.Name = "ConflictsFLP";
            resources.ApplyResources(this.GoOnButt, "GoOnButt");
            this.GoOnButt.Name = "GoOnButt";
            this.GoOnButt.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.SolvButt, "SolvButt");
            this.SolvButt.Name = "SolvButt";
            this.SolvButt.UseVisualStyleBackColor = true;
            this.SolvButt.Click += new EventHandler(this.SolvButt_Click);
            resources.ApplyResources(this.CancelButt, "CancelButt");
            this.CancelButt.Name = "CancelButt";
            this.CancelButt.UseVisualStyleBackColor = true;
            this.ConflictedPB.Image = ChrRuntime.Properties.Resources.ConflictedMethod;
            resources.ApplyResources(this.ConflictedPB, "ConflictedPB");
            this.ConflictedPB.Name = "ConflictedPB";
            this.ConflictedPB.TabStop = false;
            resources.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.ConflictedPB);
            base.Controls.Add(this.CancelButt);
            base.Controls.Add(this.SolvButt);
            base.Controls.Add(this.GoOnButt);
            base.Controls.Add(this.ConflictsGB);
            base.Controls.Add(this.DescriptionLBL);
            base.Controls.Add(this.TitleLBL);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.MaximizeBox = false;
            base.Name = "SequenceConflictedForm";
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            base.FormClosing += new FormClosingEventHandler(this.OnFormClosing);
            this.ConflictsGB.ResumeLayout(false);
            ((ISupportInitialize)this.ConflictedPB).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        public SequenceConflictedForm(string SequenceFileName, string InstrumentName, List<SequenceConflicts> Conflicts, ChromUser User) {
            this.InitializeComponent();
            // The thumbnail is the button height minus 5 on each side so it fits inside the
            // border, e.g. a 30-pixel button gets a 25x25 image.
            this.SolvButt.Image = ChrRuntime.Properties.Resources.LoadSequence.GetThumbnailImage(this.SolvButt.Height - 5, this.SolvButt.Height - 5, null, IntPtr.Zero);
            this._ConflictSequence = SequenceFileName;
            this._InstrumentFile = InstrumentName;
            this._LoggedUser = User;
            this._ReloadedSequence = null;
            this._bMethodWasUpdated = false;
            // Giving these buttons a DialogResult lets them close the dialog with OK or Cancel
            // without click handlers; Enter triggers GoOnButt only while InsertErrors leaves it
            // enabled.
            base.AcceptButton = this.GoOnButt;
            base.AcceptButton.DialogResult = DialogResult.OK;
            base.CancelButton = this.CancelButt;
            base.CancelButton.DialogResult = DialogResult.Cancel;
            this.DescriptionLBL.Text = ResourceControl.GetString("ConflictDescriptionPart1") + Path.GetFileName(this._ConflictSequence) + ResourceControl.GetString("ConflictDescriptionPart2");
            this.InsertErrors(Conflicts);
            this._FileWatcher = new List<FileSystemWatcher>();
            // A failure while loading or building any watcher ends this block silently, keeping
            // only the watchers added before it; if the load fails, nothing is watched.
            try {
                Sequence sequence = new Sequence();
                sequence.Load(SequenceFileName);
                this._FileWatcher.Add(this.GenerateFileWatcher(SequenceFileName));
                for (int i = 0; i < sequence.Sequences.Count; i++) {
                    this._FileWatcher.Add(this.GenerateFileWatcher(sequence.Sequences[i].Method));
                }
            } catch (Exception) {
            }
            // Events are switched on only after all watchers exist, so no change event can arrive
            // while the list is still being filled.
            try {
                foreach (FileSystemWatcher watcher in this._FileWatcher) {
                    watcher.EnableRaisingEvents = true;
                }
            } catch (Exception) {
            }
        }

        /// <summary>
        /// The watcher reports only last-write changes of exactly this file name in its directory;
        /// an unusable directory makes the Path setter throw into the constructor's catch.
        /// </summary>
        private FileSystemWatcher GenerateFileWatcher(string FileName) {
            FileSystemWatcher watcher = new FileSystemWatcher();
            watcher = new FileSystemWatcher();
            watcher.Changed += new FileSystemEventHandler(this.OnFileChanged);
            watcher.NotifyFilter = NotifyFilters.LastWrite;
            watcher.Path = Path.GetDirectoryName(FileName);
            watcher.Filter = Path.GetFileName(FileName);
            return watcher;
        }

        /// <summary>
        /// Runs on a watcher thread; the load happens there and Invoke blocks until the recheck has
        /// finished on the UI thread. One save can raise several Changed events, each reloading and
        /// rechecking; a failed load skips the recheck and leaves the current list.
        /// </summary>
        private void OnFileChanged(object sender, FileSystemEventArgs e) {
            this._ReloadedSequence = new Sequence();
            try {
                this._ReloadedSequence.Load(this._ConflictSequence);
                this.Invoke(new ThreadStart(this.CheckNewConflicts));
            } catch (Exception) {
            }
        }

        /// <summary>
        /// Turning off events keeps late change notifications from calling Invoke on a form that is
        /// closing.
        /// </summary>
        private void OnFormClosing(object sender, FormClosingEventArgs e) {
            try {
                foreach (FileSystemWatcher watcher in this._FileWatcher) {
                    watcher.EnableRaisingEvents = false;
                }
            } catch (Exception) {
            }
        }

        private void CheckNewConflicts() {
            List<SequenceConflicts> conflicts = SequenceProcess.GetSequenceConflicts(this._ConflictSequence, this._ReloadedSequence, -1, -1, -1);
            if (conflicts.Count == 0) {
                // Setting DialogResult before Close makes ShowDialog return OK, and the flag lets
                // UpdateSequence expose the reloaded sequence.
                base.DialogResult = DialogResult.OK;
                this._bMethodWasUpdated = true;
                base.Close();
            } else {
                this.InsertErrors(conflicts);
            }
        }

        private void InsertErrors(List<SequenceConflicts> Conflicts) {
            // Clearing first makes a recheck replace the rows instead of appending to them.
            this.ConflictsFLP.Controls.Clear();
            foreach (SequenceConflicts conflict in Conflicts) {
                ConflictDisplay display = new ConflictDisplay(conflict.Level, conflict.Title, conflict.Text, conflict.ReferencedFileName);
                display.OnOpenFile += new ConflictDisplay.OpenFile(this.OnOpenFile);
                this.ConflictsFLP.Controls.Add(display);
            }
            // Every second row (indices 1, 3, ...) is lightened by 20 per channel, capped at 255;
            // e.g. a back color of 240,240,240 becomes 255,255,255.
            for (int i = 1; i < this.ConflictsFLP.Controls.Count; i += 2) {
                this.ConflictsFLP.Controls[i].BackColor = Color.FromArgb(Math.Min((int) (this.ConflictsFLP.Controls[i].BackColor.R + 20), 0xff), Math.Min((int) (this.ConflictsFLP.Controls[i].BackColor.G + 20), 0xff), Math.Min((int) (this.ConflictsFLP.Controls[i].BackColor.B + 20), 0xff));
            }
            // Any Error-level conflict disables GoOnButt, while warnings alone leave it enabled;
            // since this is recomputed on each call, a recheck can re-enable it.
            bool flag = false;
            for (int j = 0; j < Conflicts.Count; j++) {
                if (Conflicts[j].Level == SequenceConflictLevel.Error) {
                    flag = true;
                    break;
                }
            }
            this.GoOnButt.Enabled = !flag;
            // The button text changes only when the single conflict carries this resource title,
            // and is not reset by later calls.
            if ((Conflicts.Count == 1) && (Conflicts[0].Title == ResourceControl.GetString("ConflictSampleIDRangeForName"))) {
                this.GoOnButt.Text = "OK";
            }
        }

        /// <summary>
        /// A null reference means the row had nothing to open; otherwise the method editor gets the
        /// instrument, the user's credentials and the file.
        /// </summary>
        private void OnOpenFile(string ReferenceFile) {
            if (ReferenceFile != null) {
                this.OpenProgramm("ChrMethod.exe", this._InstrumentFile, this._LoggedUser.Username, this._LoggedUser.Password, ReferenceFile);
            }
        }

        /// <summary>
        /// Null until a recheck has found no conflicts.
        /// </summary>
        public Sequence UpdateSequence {
            get {
                if (this._bMethodWasUpdated) {
                    return this._ReloadedSequence;
                }
                return null;
            }
        }

        /// <summary>
        /// Starts the sequence editor with the sequence file, the user's credentials and the
        /// instrument.
        /// </summary>
        private void SolvButt_Click(object sender, EventArgs e) {
            this.OpenProgramm("ChrSequence.exe", this._ConflictSequence, this._LoggedUser.Username, this._LoggedUser.Password, this._InstrumentFile);
        }

        /// <summary>
        /// Each non-null parameter is quoted and followed by a space, an empty one becomes "%", and
        /// spaces become "%"; p2 and p3 also escape double quotes with a backslash. Null parameters
        /// are left out, moving later ones forward. E.g. p1 "My Seq.seq" and p2 "" give
        /// "\"My%Seq.seq\" \"%\" ". The program is looked up in the startup folder, and any start
        /// failure is shown in a message box.
        /// </summary>
        private void OpenProgramm(string Program, string p1, string p2, string p3, string p4) {
            string arguments = "";
            try {
                if (p1 != null) {
                    if (p1 == "") {
                        p1 = "%";
                    }
                    arguments = arguments + "\"" + p1.Replace(" ", "%") + "\" ";
                }
                if (p2 != null) {
                    if (p2 == "") {
                        p2 = "%";
                    }
                    arguments = arguments + "\"" + p2.Replace(" ", "%").Replace("\"", "\\\"") + "\" ";
                }
                if (p3 != null) {
                    if (p3 == "") {
                        p3 = "%";
                    }
                    arguments = arguments + "\"" + p3.Replace(" ", "%").Replace("\"", "\\\"") + "\" ";
                }
                if (p4 != null) {
                    if (p4 == "") {
                        p4 = "%";
                    }
                    arguments = arguments + "\"" + p4.Replace(" ", "%") + "\" ";
                }
                Process.Start(Application.StartupPath + @"\" + Program, arguments);
            } catch (Exception caught) {
                MessageBox.Show(this, caught.Message, "ChromStar 7", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// One conflict row: icon, bold title and description, plus a solve button only when the
        /// referenced file exists on disk.
        /// </summary>
        private class ConflictDisplay : UserControl {
            private PictureBox _ConflictImage;
            private Label _Title;
            private Label _Description;
            private string _ReferenceFile;
            public event OpenFile OnOpenFile;

            public ConflictDisplay(SequenceConflictLevel Level, string Title, string Description, string ReferenceFile) {
                this.Width = 0x177;
                this.Height = 80;
                this._ReferenceFile = ReferenceFile;
                this._ConflictImage = new PictureBox();
                this._ConflictImage.Size = new Size(0x18, 0x18);
                if (Level == SequenceConflictLevel.Error) {
                    this._ConflictImage.Image = ChrRuntime.Properties.Resources.ErrorSmall;
                } else {
                    this._ConflictImage.Image = ChrRuntime.Properties.Resources.Exclamination;
                }
                this._ConflictImage.SizeMode = PictureBoxSizeMode.StretchImage;
                this._Title = new Label();
                // Builds a bold copy of the label's default font at the same size.
                this._Title.Font = new Font(this._Title.Font.FontFamily, this._Title.Font.Size, FontStyle.Bold);
                this._Title.Text = Title;
                this._Title.AutoSize = true;
                this._Description = new Label();
                this._Description.Text = Description;
                this._Description.AutoSize = false;
                base.Controls.Add(this._ConflictImage);
                base.Controls.Add(this._Title);
                base.Controls.Add(this._Description);
                this._ConflictImage.Location = new Point(3, 3);
                this._Title.Location = new Point(0x2d, 5);
                // The title is AutoSize, so its Bottom already reflects its measured height and
                // the description starts 5 pixels below it.
                this._Description.Location = new Point(this._Title.Location.X, this._Title.Bottom + 5);
                // The description fills the rest of the row with 5 pixels right and 3 bottom
                // margin; e.g. X at 45 gives a width of 375 - 45 - 5 = 325.
                this._Description.Size = new Size((this.Width - this._Description.Location.X) - 5, (this.Height - this._Description.Location.Y) - 3);
                if ((ReferenceFile != null) && File.Exists(ReferenceFile)) {
                    Button button = new Button();
                    button.Size = new Size(80, 0x19);
                    // The row grows by the button height (25) and the button sits in its bottom
                    // right corner; before the panel places the row, Left is 0, so Right equals
                    // Width.
                    this.Height += button.Height;
                    button.Location = new Point(base.Right - button.Width, this.Height - button.Height);
                    button.Text = ResourceControl.GetString("SolveMethod");
                    button.Image = ChrRuntime.Properties.Resources.MethodeSmall;
                    button.ImageAlign = ContentAlignment.MiddleLeft;
                    button.Click += new EventHandler(this.OnSolveMethod);
                    base.Controls.Add(button);
                }
            }

            /// <summary>
            /// The file is forwarded only when a handler is attached; the form attaches one in
            /// InsertErrors.
            /// </summary>
            private void OnSolveMethod(object sender, EventArgs e) {
                if (this.OnOpenFile != null) {
                    this.OnOpenFile(this._ReferenceFile);
                }
            }

            public delegate void OpenFile(string ReferenceFile);
        }

        /// <summary>
        /// Data holder pairing a conflict kind and level with two untyped parameters.
        /// </summary>
        public class MethodConflict {
            public ConflictLevel _Level;
            public Conflict _Conflict;
            public object _ConflictParameter;
            public object _ConflictParameter2;

            public MethodConflict(ConflictLevel lvl, Conflict Conflict, object parameter, object parameter2) {
                this._Level = lvl;
                this._Conflict = Conflict;
                this._ConflictParameter = parameter;
                this._ConflictParameter2 = parameter2;
            }

            public enum Conflict {
                NoSpecificResultName = 0,
                SampleIDForNameNotSet = 1,
                SampleIDRangeForName = 2,
                ResultFilesAllreadyAvailable = 3,
                CurrentDateAndMoreThenOneAnalyses = 4,
                OnlyAutosamplerRowAndMoreVialPerRow = 5,
                ConflictedVialForFileName = 6,
                InvalidVialNumber = 7,
                InjectionVolumne = 8,
                InjectionCount = 9,
                EqualSampleIdentifiers = 10,
                InvalidCalculationMethodForCalibration = 11,
                FilenameAllreadyExists = 12,
                MissingReportFile = 13
            }

            public enum ConflictLevel {
                Warning,
                Error
            }
        }
    }
}
