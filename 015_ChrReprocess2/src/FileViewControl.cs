/*
 * Hosts one opened chromatogram container file: a tree on the left lists the objects stored in the
 * container, and the right-hand panel shows the view for the selected tree node. The constructor
 * checks and claims the file through a flag file and copies it to a temporary working file. It
 * then builds the tree from the container's per-type histories in CreateTreeHistory and creates
 * the matching views in LoadData. Every edit, integration, deletion and audit entry works on the
 * temporary copy, and Save or SaveAs copies that copy back out. Reload rebuilds tree and views
 * while keeping selection, zoom and display options, and LoadNextFile/LoadPrevFile switch files
 * through the ChromSwitcher. Calibration-data nodes open nested FileViewControl instances, which
 * the display setters recurse into and whose view-type changes are forwarded.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using SolbeVo;
using EvtaVan;
using System.Drawing;
using System.Xml;
using System.Runtime.InteropServices;
using ZedGraph;
using System.Drawing.Drawing2D;
using System.Resources;
using System.Reflection;

namespace ChrReprocess2
{
    public class FileViewControl : UserControl, System.IDisposable
    {
        /****************************************************************************/
        // Typedefs
        private class TreeNodeTag
        {
            /// <summary>
            /// Tag stored on every tree node this control builds; OnChangedNodeSlection,
            /// OnMouseDown and SelectNodeBySelection read it to decide which view or menu belongs
            /// to a node. Folder nodes (all chromatograms, all spectra) have this flag set and
            /// carry no position or affiliation.
            /// </summary>
            public bool bIsFoulder;
            /// <summary>
            /// Position of the object inside the container, as reported by its history entry;
            /// DeleteObject receives it to remove exactly that object.
            /// </summary>
            public UInt32 unPos;
            /// <summary>
            /// Object type, compared against the FileIOWrapped type constants such as
            /// CHROMATOGRAMM, SPECTRUM or AUDIT.
            /// </summary>
            public Int32 nTyp; // Storetyp
            /// <summary>
            /// Affiliation from the history entry; for chromatograms and spectra it matches the Tag
            /// of the loaded view, which is how a node finds its view.
            /// </summary>
            public UInt32 unAff;
            /// <summary>
            /// Extra payload; CreateTreeHistory always passes null, and SelectNodeBySelection
            /// compares it by reference.
            /// </summary>
            public Object Tag;

            /// <summary>
            /// Empty tag with every field at its default, i.e. a non-folder of type 0.
            /// </summary>
            public TreeNodeTag()
            {
            }

            /// <summary>
            /// Folder constructor: position and affiliation stay 0, so folders of the same type
            /// compare equal in SelectNodeBySelection.
            /// </summary>
            public TreeNodeTag(Int32 Typ, bool Foulder, Object Tag)
            {
                bIsFoulder = Foulder;
                nTyp = Typ;
                this.Tag = Tag;
            }

            /// <summary>
            /// Leaf constructor for a single stored object; bIsFoulder is forced to false.
            /// </summary>
            public TreeNodeTag(uint Pos, Int32 Typ, uint Aff, Object Tag)
            {
                unPos = Pos;
                nTyp = Typ;
                unAff = Aff;
                bIsFoulder = false;
                this.Tag = Tag;
            }
        }

        /// <summary>
        /// Axis ranges of one chromatogram pane, saved by Reload(bool) before reloading and written
        /// back afterwards when KeepCurrentScalingForNextFile is set.
        /// </summary>
        private class ZoomState
        {
            public double MinX;
            public double MaxX;
            public double MinY;
            public double MaxY;

            public ZoomState(double MinX, double MaxX, double MinY, double MaxY)
            {
                this.MinX = MinX;
                this.MaxX = MaxX;
                this.MinY = MinY;
                this.MaxY = MaxY;
            }
        }

        /// <summary>
        /// View kinds broadcast through OnViewTypChanged so the host can adapt its own menus; the
        /// numbers are fixed, so reordering changes what listeners receive if they store or compare
        /// the integer values.
        /// </summary>
        public enum ViewTyp
        {
            SingelChrom = 0,
            MultiChrom = 1,
            MultiSpec = 2,
            DAD = 3,
            Spec = 4,
            Audit = 5,
            Method = 6,
            PeakPurity = 7,
            AdditionalTrack = 8,
            Configuration = 9,
            SampleInfo = 10,
            SUMMARY_CALCULATION = 11,
            Sequence = 12
        }

        /// <summary>
        /// Handler signature for OnViewTypChanged; data carries the calculation method name for
        /// SingelChrom and null for the other kinds raised here.
        /// </summary>
        public delegate void ViewTypChanged(ViewTyp typ, Object data);


        /****************************************************************************/
        // Exceptions
        public class NoMethodAvaibleException : Exception
        {
            /// <summary>
            /// Thrown inside LoadData when the method cannot be loaded, and immediately turned into
            /// a general Exception with a localized message there.
            /// </summary>
            public NoMethodAvaibleException()
            {
            }
        }

        /// <summary>
        /// Thrown by the constructor when FileIOWrapped.ValidateFileLength rejects the file, before
        /// any flag file is created or temporary copy made.
        /// </summary>
        public class FileLengthInvalid : Exception
        {
            public FileLengthInvalid()
            {
            }
        }
        /****************************************************************************/
        // Member
        public bool NextFileAvailable
        {
            // Both availability properties pass straight through to the ChromSwitcher built from
            // the opened file name.
            get { return FileSwitcher.NextFileAvailable; }
        }
        public bool PrevFileAvailable
        {
            get { return FileSwitcher.PrevFileAvailable; }
        }

        System.ComponentModel.IContainer components;
        private SplitContainer SelectionViewSplitter;
        private TreeView ContainerDataSelection;
        private ContextMenuStrip SpektrumContextMenu;
        private ToolStripMenuItem DeleteSpecTSMenuItem;
        private ImageList TypImages;
        private ToolStripMenuItem EditIntegrationParameterTSMenuItem;
        private ToolStripMenuItem ReintegrateChannelTSMenuItem;
        private ToolStripSeparator splitterToolStripMenuItem1;
        private ToolStripSeparator splitterToolStripMenuItem;
        private ToolStripMenuItem resultsToolStripMenuItem;
        private ToolStripMenuItem chromatogramToolStripMenuItem;
        private ToolStripMenuItem toASCIITextToolStripMenuItem;
        private ToolStripMenuItem chromatogramAndResultsToolStripMenuItem;
        private ToolStripMenuItem toHTMLToolStripMenuItem;
        private ToolStripMenuItem toCVSToolStripMenuItem;
        private ToolStripMenuItem toExcelToolStripMenuItem;
        private ToolStripMenuItem toHTMLToolStripMenuItem1;
        private ToolStripMenuItem toCSVToolStripMenuItem;
        private ContextMenuStrip CalibrationFileContextMenu;
        private ToolStripMenuItem saveExternToolStripMenuItem;
        private ContextMenuStrip ScatterContextMenu;
        private ToolStripMenuItem deleteToolStripMenuItem;
        private ContextMenuStrip SequenceContextMenu;
        private ToolStripMenuItem printToolStripMenuItem;
        /// <summary>
        /// True when this session must not write back to the original file: set by a read-only
        /// attribute, a foreign or pending flag file, a failed flag claim, or the local-drive rule
        /// in the constructor. Save and Sign refuse while it is set, and it decides whether the
        /// flag file is released.
        /// </summary>
        Boolean _bWriteProtection;
        EvtaVan.ChromUser _LoggedUser;
        /// <summary>
        /// One chromatogram view per chromatogram history entry that loaded successfully; rebuilt
        /// by LoadData, and each view's Tag holds its affiliation as a UInt32.
        /// </summary>
        List<ChromatogrammViewControl> ChromatoViews;
        ChromatogrammViewControl ActiveChromView;
        List<SpecContainerView> SpecViews;
        SpecContainerView ActiveSpecView;
        MethodView MetView;
        MethodView OriginalMethodView;
        SampleInfoViewControl SampleInfoView;
        MultiChromViewControl MultiChromatoView;
        AuditTrailViewControl AuditTrailView;
        DADContainerView DADContView;
        PeakPurityViewControl PeakPurityView;
        SolbeVo.Method.MethodContainer Method;
        AdditionalTrackViewControl AdditionalTrackView;
        ConfigurationViewControl ConfigurationView;
        SummaryCalculationView SummaryCalculationView;
        SequenceViewControl SequenceView;
        /// <summary>
        /// Peak purity tree node kept so LoadData can remove it again when the container holds no
        /// usable peak purity data.
        /// </summary>
        TreeNode PeakPurityNode;

        /// <summary>
        /// Path of the temporary working copy that all loading, editing and integration use;
        /// replaced by CreateTempFile on every file switch.
        /// </summary>
        String CurrentFileName;
        /// <summary>
        /// Path of the file the user opened (or last saved as); Save copies the working copy onto
        /// it and the flag file is kept against it.
        /// </summary>
        String BaseFilename;
        String LastSelectedCalcMethod;
        String[] ChannelNames;
        /// <summary>
        /// Temporary files created by this instance (working copies and restored calibration
        /// files), deleted in the finalizer.
        /// </summary>
        List<String> ToCleanUpTmpFiles;
        ChromSwitcher FileSwitcher;
        /// <summary>
        /// When true, Reload(bool) carries the chromatogram zoom of each channel over to the newly
        /// loaded data, for example when stepping to the next file.
        /// </summary>
        bool _bKeepCurrentScalingForNextFile;

        ContextMenuStrip ChromatogramContextMenu;
        private ToolStripMenuItem DeleteChromatogramTSMenuItem;

        ViewTyp CurrentViewTyp = ViewTyp.SingelChrom;
        /// <summary>
        /// Per-type history lists filled by CreateTreeHistory; LoadData uses their counts to decide
        /// which views to build, and the chromatogram list also supplies positions for reloading
        /// one channel after integration.
        /// </summary>
        List<FileIOWrapped.cstar_history_entry_wr> ChromHList;
        List<FileIOWrapped.cstar_history_entry_wr> SpecHList;
        List<FileIOWrapped.cstar_history_entry_wr> DADHList;
        List<FileIOWrapped.cstar_history_entry_wr> AuditHList;
        List<FileIOWrapped.cstar_history_entry_wr> AdditonalTrackHList;
        List<FileIOWrapped.cstar_history_entry_wr> PeakPurityHList;
        List<FileIOWrapped.cstar_history_entry_wr> ConfigurationHList;
        List<FileIOWrapped.cstar_history_entry_wr> SampleInfoHList;
        List<FileIOWrapped.cstar_history_entry_wr> SummaryCalculationHList;
        List<FileIOWrapped.cstar_history_entry_wr> SequenceHList;
        List<FileIOWrapped.cstar_history_entry_wr> OriginalMethodHList;

        /// <summary>
        /// Nested viewers for calibration data, keyed by the tree node text; an entry is created on
        /// first selection and reused afterwards. The second dictionary does the same for the
        /// documentation copies.
        /// </summary>
        Dictionary<string, FileViewControl> _CalibrationFileDisplay;
        Dictionary<string, FileViewControl> _OriginalCalibrationFileDisplay;

        /// <summary>
        /// Dotted gradient pen for the separator line at the right edge of the tree panel; rebuilt
        /// on every resize because the gradient spans the control's height.
        /// </summary>
        System.Drawing.Pen _SeperatorPen;

        /****************************************************************************/
        // Eventhandler
        ViewTypChanged m_ViewTypChanged;
        /// <summary>
        /// Raised from the chromatogram context menu's text export item; the host performs the
        /// actual export.
        /// </summary>
        EventHandler CurrentChromatogramToTextClicked;
        /// <summary>
        /// Raised when the ChromSwitcher reports a directory change, with this control as sender.
        /// </summary>
        EventHandler m_DirectoryUpdated;

        /// <summary>
        /// Each event uses explicit add/remove accessors that lock on this instance while combining
        /// delegates.
        /// </summary>
        public event ViewTypChanged OnViewTypChanged
        {
            add { lock (this) { m_ViewTypChanged += value; } }
            remove { lock (this) { m_ViewTypChanged -= value; } }
        }
        public event EventHandler OnCurrentChromatogramToTextClicked
        {
            add { lock (this) { CurrentChromatogramToTextClicked += value; } }
            remove { lock (this) { CurrentChromatogramToTextClicked -= value; } }
        }
        public event EventHandler OnDirectoryUpdated
        {
            add { lock (this) { m_DirectoryUpdated += value; } }
            remove { lock (this) { m_DirectoryUpdated -= value; } }
        }


        /// <summary>
        /// Raw change flag; it is set by edits, deletions and method imports and cleared by Save,
        /// SaveAs and file switching. Read it through MarkedAsChanged, which hides changes on
        /// write-protected files.
        /// </summary>
        bool bMarkAsChanged;

        public List<ChromatogrammViewControl> ChromatogramViews
        {
            get
            {
                return ChromatoViews;
            }
        }

        /// <summary>
        /// Searches the visible nested calibration viewers, the calibration ones first, and returns
        /// the first chromatogram view found; null when none is visible or none has a view. Used
        /// only when this control has no active chromatogram of its own.
        /// </summary>
        private ChromatogrammViewControl RecursiveActiveChromatogrammView
        {
            get
            {
                ChromatogrammViewControl Tmp = null;
                foreach (FileViewControl vs in _CalibrationFileDisplay.Values)
                {
                    if (vs != null)
                        if (vs.Visible)
                            Tmp = vs.ChromatogrammViewControl;
                    if (Tmp != null)
                        return Tmp;
                }
                foreach (FileViewControl vs in _OriginalCalibrationFileDisplay.Values)
                {
                    if (vs != null)
                        if (vs.Visible)
                            Tmp = vs.ChromatogrammViewControl;
                    if (Tmp != null)
                        return Tmp;
                }

                return null;
            }
        }
        /// <summary>
        /// Same search as above but for DAD container views of visible nested calibration viewers.
        /// </summary>
        private DADContainerView RecursiveActiveDADiew
        {
            get
            {
                DADContainerView Tmp = null;
                foreach (FileViewControl vs in _CalibrationFileDisplay.Values)
                {
                    if (vs != null)
                        if (vs.Visible)
                            Tmp = vs.DADContainerView;
                    if (Tmp != null)
                        return Tmp;
                }
                foreach (FileViewControl vs in _OriginalCalibrationFileDisplay.Values)
                {
                    if (vs != null)
                        if (vs.Visible)
                            Tmp = vs.DADContainerView;
                    if (Tmp != null)
                        return Tmp;
                }

                return null;
            }
        }

        /// <summary>
        /// Active chromatogram view of this control or, when none is active, of a visible nested
        /// calibration viewer; exports and Reload(bool) use it, so they also act on a nested file
        /// shown in the right panel.
        /// </summary>
        public ChromatogrammViewControl ChromatogrammViewControl
        {
            get
            {
                if (ActiveChromView == null)
                    return RecursiveActiveChromatogrammView;
                return ActiveChromView;
            }
        }

        public SpecContainerView SpecViewControl
        {
            get
            {
                return ActiveSpecView;
            }
        }

        /// <summary>
        /// DAD view of this control, falling back to a visible nested viewer; DADContView is
        /// created in the constructor, so the fallback is reached only after it has been cleared.
        /// </summary>
        public DADContainerView DADContainerView
        {
            get
            {
                if (DADContView == null)
                    return RecursiveActiveDADiew;
                return DADContView;
            }
        }

        /// <summary>
        /// Reports changes only when the file may be written, so a write-protected file never
        /// triggers a save prompt in LoadNextFile or LoadPrevFile.
        /// </summary>
        public bool MarkedAsChanged
        {
            set { bMarkAsChanged = value; }
            get { return (bMarkAsChanged && !_bWriteProtection); }
        }

        public string LoadedTmpFile
        {
            get { return CurrentFileName; }
        }

        public string BaseFileName
        {
            get { return BaseFilename; }
        }

        public AuditTrailViewControl AuditTrailViewControl
        {
            get { return AuditTrailView; }
        }

        /// <summary>
        /// Prefers the method currently being edited in MetView and stores it into Method, so later
        /// readers of the field see the edits too; if GetEditingMethod throws or returns null, the
        /// last loaded method is returned.
        /// </summary>
        public SolbeVo.Method.MethodContainer CurrentMethod
        {
            get
            {
                try
                {
                    SolbeVo.Method.MethodContainer Edit = null;
                    if (MetView != null)
                        Edit = MetView.GetEditingMethod();

                    if (Edit != null)
                        Method = Edit;
                }
                catch (Exception)
                {
                }
                return Method;
            }
        }

        public MethodView CurrentMethodView
        {
            get
            {
                return MetView;
            }
        }

        /// <summary>
        /// Builds the injection caption from the sample info view. Example: ASFlag set, vial 3,
        /// injection 2, sample ID "A1" gives "&lt;Vial&gt; 3 &lt;Injection&gt; 2 (A1)" with
        /// localized words; without ASFlag it is "&lt;Injection&gt; 3", using the vial number. Vial
        /// 0, no method or no sample info view gives an empty string.
        /// </summary>
        public String InjectionVialSampleID
        {
            get
            {
                int nVial = 0;
                int nInjection = 0;
                string sSampleID = null;
                string InjectionString = "";

                if (SampleInfoView != null)
                {
                    nVial = SampleInfoView.Info.InjectionVial;
                    nInjection = SampleInfoView.Info.InjectionNo;
                    if (nVial > 0 && Method != null)
                    {
                        if (SampleInfoView.Info.SampleID != null)
                            sSampleID = SampleInfoView.Info.SampleID;
                        if (Method.Info.ASFlag)
                            InjectionString = rm.GetString("Vial") + ' ' + nVial.ToString() + ' ' + rm.GetString("Injection") + ' ' + nInjection.ToString();
                        else
                            InjectionString = rm.GetString("Injection") + ' ' + nVial.ToString();

                        if (sSampleID != null && sSampleID.Length > 0)
                            InjectionString += " (" + sSampleID + ")";
                    }
                }
                return InjectionString;
            }
        }

        public bool KeepCurrentScalingForNextFile
        {
            get
            {
                return _bKeepCurrentScalingForNextFile;
            }
            set
            {
                _bKeepCurrentScalingForNextFile = value;
            }
        }

        public ChromSwitcher ChromatogramSwitcher
        {
            get { return FileSwitcher; }
        }

        /// <summary>
        /// Opening sequence: permissions, file length check, flag checks, temporary copy, fixed
        /// views, tree, then data. LoadChannelNames must run before CreateTreeHistory because node
        /// captions come from GetChannelName, and CreateTreeHistory must run before LoadData
        /// because it fills the history lists LoadData reads.
        /// </summary>
        public FileViewControl(string FileName, EvtaVan.ChromUser LoggedUser)
        {
            InitializeComponent();

            PeakPurityNode = null;
            _bWriteProtection = false;
            _LoggedUser = LoggedUser;
            FileSwitcher = new ChromSwitcher(FileName);
            FileSwitcher.DirectoryChanged += new EventHandler(FileSwitcher_DirectoryChanged);

            // Menu items are enabled from the user level before any file work, so a failing open
            // still leaves them in a consistent state.
            ApplyPermission();

            ChromatoViews = new List<ChromatogrammViewControl>();
            SpecViews = new List<SpecContainerView>();
            ToCleanUpTmpFiles = new List<string>();

            // A rejected length aborts construction before any flag file or temporary copy exists.
            if (FileIOWrapped.ValidateFileLength(FileName) == false)
                throw new FileLengthInvalid();
            // May throw when an acquisition on the file is still running; the exception leaves the
            // constructor.
            CheckFileFlag(FileName);
            // Users whose level forbids editing local files may still open files on non-fixed
            // drives; the rule only adds protection, never removes it.
            if (LoggedUser.UserLevel.bNotAllowedToEditLocalFiles && _bWriteProtection == false)
            {
                // GetPathRoot turns e.g. "C:\data\run.cfd" into "C:\", which the Win32 call
                // classifies; only DRIVE_FIXED sets protection, so network and removable roots
                // stay writable.
                _bWriteProtection = GetDriveType(System.IO.Path.GetPathRoot(FileName)) == DriveType.DRIVE_FIXED;
                if (_bWriteProtection)
                    MessageBox.Show(rm.GetString("LocalSaveDenided"),
                                             "Reprocess",
                                             MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            // Claims the file for this session; if the flag file cannot be written, the file is
            // treated as write-protected instead of failing the open.
            if (_bWriteProtection == false)
            {
                try
                {
                    FlagFile.DoOpenFlagFile(FileName, "Reprocess");
                }
                catch (System.Exception)
                {
                    _bWriteProtection = true;
                }
            }

            // CreateTempFile also sets BaseFilename, so MetView below receives both the working
            // copy and the original name.
            CurrentFileName = CreateTempFile(FileName);
            MultiChromatoView = new MultiChromViewControl();
            MultiChromatoView.Dock = DockStyle.Fill;
            MultiChromatoView.ResolveChannelName += new MultiChromViewControl.GetChannelname(GetChannelName);
            SelectionViewSplitter.Panel2.Controls.Add(MultiChromatoView);
            AuditTrailView = new AuditTrailViewControl();
            AuditTrailView.OnAddAuditComment += new EventHandler(AuditTrailView_OnAddAuditComment);
            AuditTrailView.Dock = DockStyle.Fill;
            SelectionViewSplitter.Panel2.Controls.Add(AuditTrailView);
            // The false argument creates the editable method view; the documentation copy in
            // LoadData passes true.
            MetView = new MethodView(CurrentFileName, BaseFileName, LoggedUser, false);
            MetView.OnIntegrationParamterChanged += new EventHandler(MetView_OnIntegrationParamterChanged);

            MetView.Dock = DockStyle.Fill;
            MetView.OnAddToAuditTrail += new MethodView.AddToAuditTrail(AddToAuditTrail);
            MetView.OnIntergrationParameterUpdated += new EventHandler(OnIntegrationParameterImported);
            SelectionViewSplitter.Panel2.Controls.Add(MetView);
            SampleInfoView = new SampleInfoViewControl();
            SampleInfoView.Dock = DockStyle.Fill;
            SampleInfoView.ResolveChannelName += new MultiChromViewControl.GetChannelname(GetChannelName);
            SelectionViewSplitter.Panel2.Controls.Add(SampleInfoView);

            // DAD view is always created, even without DAD data, because HideViews and the
            // spectrum and peak purity loaders dereference it.
            DADContView = new DADContainerView();
            DADContView.Dock = DockStyle.Fill;
            SelectionViewSplitter.Panel2.Controls.Add(DADContView);
            // The DAD view asks back through OnResolveDADPeak to name the peak at a clicked time
            // using the chromatogram results.
            DADContView.DADViewControl.OnResolvePeakTime += new DADView.DADView.ResolvePeakTime(OnResolveDADPeak);

            LoadChannelNames(CurrentFileName);
            CreateTreeHistory(CurrentFileName);
            // The calibration dictionaries must exist before LoadData and before any Reload,
            // because the recursive setters and RecursiveActive properties iterate them without
            // null checks.
            _CalibrationFileDisplay = new Dictionary<string, FileViewControl>();
            _OriginalCalibrationFileDisplay = new Dictionary<string, FileViewControl>();
            CalculateSeperatorPen();
            LoadData();
        }

        void AuditTrailView_OnAddAuditComment(object sender, EventArgs e)
        {
            UserAddAuditComment();
        }

        /// <summary>
        /// Searches only top-level nodes, where CreateTreeHistory places the audit node; setting
        /// SelectedNode raises AfterSelect, which shows the audit view.
        /// </summary>
        public void ShowAuditTrail()
        {
            foreach (TreeNode n in ContainerDataSelection.Nodes)
            {
                if (n.Tag is TreeNodeTag && ((TreeNodeTag)n.Tag).nTyp == FileIOWrapped.AUDIT)
                {
                    ContainerDataSelection.SelectedNode = n;
                    ContainerDataSelection.Focus();
                    break;
                }
            }
        }

        /// <summary>
        /// Modal comment dialog; only an OK result adds a quoted comment entry to the audit trail
        /// of the working copy.
        /// </summary>
        public void UserAddAuditComment()
        {
            CommentWindow Cm = new CommentWindow();
            if (Cm.ShowDialog(this) == DialogResult.OK)
                AddToAuditTrail(rm.GetString("AuditComment") + "\"" + Cm.Comment + "\"");
        }

        #region ResourceManager
        /// <summary>
        /// Localized strings for messages, node captions and exception texts, read from the
        /// ChrReprocess2.Strings.Strings resources of this assembly.
        /// </summary>
        private System.Resources.ResourceManager rm = new System.Resources.ResourceManager("ChrReprocess2.Strings.Strings", typeof(FileViewControl).Assembly);
        #endregion

        /// <summary>
        /// Any integration parameter edit in the method view marks the working copy as changed.
        /// </summary>
        void MetView_OnIntegrationParamterChanged(object sender, EventArgs e)
        {
            bMarkAsChanged = true;
        }

        void FileSwitcher_DirectoryChanged(object sender, EventArgs e)
        {
            if (m_DirectoryUpdated != null)
                m_DirectoryUpdated(this, EventArgs.Empty);
        }

        /// <summary>
        /// Decides write protection for a file before it is opened or switched to, starting from
        /// "writable" on every call. Missing or unreadable flag files (XmlException, IOException)
        /// are ignored and keep whatever protection was decided up to that point.
        /// </summary>
        private void CheckFileFlag(string OriginalName)
        {
            _bWriteProtection = false;
            try
            {
                if ((new System.IO.FileInfo(OriginalName).Attributes & System.IO.FileAttributes.ReadOnly) == System.IO.FileAttributes.ReadOnly)
                { // The original Chromatogram has to be set readonly if somebody works in ChromStar Reprocession
                    // because also the affiliation and implicit the work has to be saved
                    _bWriteProtection = true;
                    return;
                }

                // Check if Chromatogram is allready opened.
                FlagFile Flag = FlagFile.LoadFlagFile(OriginalName);
                if (Flag != null)
                {
                    // A flag written by another reprocessing session: if it is still valid the
                    // file is in use, if not it is stale and removed.
                    if (Flag.CustomText != null && Flag.CustomText == "Reprocess")
                    {
                        if (Flag.IsFlagFileValid())
                        { // Maybe an instance of ChromStar Reprocession is allready running
                            _bWriteProtection = true;
                            MessageBox.Show(rm.GetString("AllreadyOpened"),
                                             "Reprocess",
                                             MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        else
                            FlagFile.CleanFlagFile(OriginalName);
                    }
                    // The acquisition and calculation checks still run after a stale reprocessing
                    // flag was cleaned, using the flag object already loaded.
                    if (_bWriteProtection == false)
                    {

                        // A Chromatogram could be only active if WriteFlag is not set and time is running
                        if (DateTime.Now < Flag.ExpectedFinishTime)
                            throw new Exception(rm.GetString("AcquisitionRunning"));
                        // Pending calculation inside its timeout: open read-only. Once
                        // GeneralTimeOut has passed or nothing is pending, the flag is treated as
                        // left over and deleted.
                        if (DateTime.Now < Flag.GeneralTimeOut &&
                            Flag.WaitingForCalculation == true)
                        {
                            _bWriteProtection = true; // Set flags to readonly

                            MessageBox.Show(rm.GetString("CalculationPending"),
                                                                 "Reprocess",
                                                                 MessageBoxButtons.OK,
                                                                 MessageBoxIcon.Warning);
                        }
                        else // Remove flag if timeout expired
                        {
                            try
                            {
                                FlagFile.CleanFlagFile(OriginalName);
                            }
                            catch (System.Exception)
                            {
                            }
                        }
                    }
                }

            }
            catch (XmlException)
            {
            }
            catch (System.IO.IOException)
            {
            }
        }

        /// <summary>
        /// Only deleting chromatograms and reintegrating depend on the user level here; the other
        /// menu items stay enabled.
        /// </summary>
        private void ApplyPermission()
        {
            DeleteChromatogramTSMenuItem.Enabled = _LoggedUser.UserLevel.bCanDeleteChromatogram;
            ReintegrateChannelTSMenuItem.Enabled = _LoggedUser.UserLevel.bCanReintegrate;
        }

        /// <summary>
        /// Deletes every temporary file this instance created; each deletion is tried separately so
        /// one locked file does not stop the rest.
        /// </summary>
        ~FileViewControl()
        {
            try
            {
                foreach (string s in ToCleanUpTmpFiles)
                {
                    try
                    {
                        System.IO.File.Delete(s);
                    }
                    catch (System.Exception)
                    {
                    }
                }
            }
            catch (System.Exception)
            {
            }
        }

        // Loads and channel names out of config container and names with less than 1 alphabetic chars are ignored
        public void LoadChannelNames(string ContainerName)
        {
            // Channel captions fall back to localized "<ContainerTreeViewChrom>1" to
            // "<ContainerTreeViewChrom>8" and are replaced by ADC names from the configuration
            // stored in the container. Example: an ADC entry with anChannel 3 and name "UV" sets
            // ChannelNames[2] to "UV".
            try
            {
                ChannelNames = new String[8];
                String FName;
                RALRONEX.ConfigFileReader Cfg;

                FName = System.IO.Path.GetTempFileName();

                for (int i = 0; i < ChannelNames.Length; i++)
                    ChannelNames[i] = rm.GetString("ContainerTreeViewChrom") + (i + 1).ToString();
                // ReStore returns 0 when the container holds a configuration file and it was
                // written to the temporary file; otherwise the default names stay.
                if (SolbeVo.ConfigFileContainer.ConfigFileStoreControl.ReStore(ContainerName, FName) == 0)
                { // Load ADC names if configuration file is inside of Chromatogram Container
                    Cfg = new RALRONEX.ConfigFileReader(FName);
                    try
                    {
                        Cfg.ReadFile();
                    }
                    catch (Exception ex)
                    {
                        System.Windows.Forms.MessageBox.Show(this, rm.GetString("InvalidConfigFile") + ex.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                        // A configuration that cannot be read keeps the default names after
                        // showing the error.
                        return;
                    }
                    System.IO.File.Delete(FName);
                    RALRONEX.ConfigFileReader.ADCSource ADC = Cfg.GetADC();
                    if (ADC == null)
                    {
                        return;
                    }
                    // Entries with an empty name keep their default; a channel number outside 1..8
                    // throws IndexOutOfRange, which the outer catch reports as
                    // ChannelNameLoadError, keeping names set before it.
                    for (int i = 0; i < ADC.m_nElements; i++)
                    {
                        if (ADC.astrName[i] != null && ADC.astrName[i] != "")
                            this.ChannelNames[ADC.anChannel[i] - 1] = ADC.astrName[i];
                    }
                }
            }
            catch (Exception)
            {
                MessageBox.Show(this, rm.GetString("ChannelNameLoadError"), "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            // Forces a repaint of this control and all children so captions drawn from
            // ChannelNames are refreshed.
            this.Invalidate(true);
        }

        /// <summary>
        /// Prints the report for the current file: the first visible chromatogram and spectrum
        /// views set which channel and spectrum the report shows and, through their axis ranges,
        /// its zoom. Nothing happens for a null report; any failure is shown as a PrintingFailed
        /// message.
        /// </summary>
        public void Print(QuasaLix.ReportPage ReportShape, System.Drawing.Printing.PrinterSettings PS)
        {
            ChromatogrammViewControl ChromView = null;
            SpecContainerView Spec = null;
            try
            {
                if (ReportShape != null)
                {
                    foreach (ChromatogrammViewControl c in ChromatoViews)
                        if (c.Visible)
                        {
                            ChromView = c;
                            break;
                        }
                    if(ChromView != null)
                        ReportShape.ReplaceZeroChannel(ChromView.MyChannel);
                    foreach(SpecContainerView s in SpecViews)
                         if (s.Visible)
                         {
                             Spec = s;
                             break;
                         }
                    if(Spec != null)
                        ReportShape.ReplaceZeroSpectrum(Spec.LoadedSpectrumNo);
                    ReportShape.LoggedUser = _LoggedUser.Username;
                    // Values are loaded from the working copy, so unsaved edits appear in the
                    // printout, while BaseFilename is the name printed.
                    ReportShape.LoadValues(CurrentFileName, BaseFilename);
                        try
                        {
                            // Zooming is best effort; a failure here still prints with the
                            // report's own scaling.
                            if (ChromView != null)
                                ReportShape.ZoomChromatograms(
                                    ChromView.ChromatogramView.GraphPane.XAxis.Scale.Min,
                                    ChromView.ChromatogramView.GraphPane.XAxis.Scale.Max,
                                    ChromView.ChromatogramView.GraphPane.YAxis.Scale.Min,
                                    ChromView.ChromatogramView.GraphPane.YAxis.Scale.Max);
                            if (Spec != null)
                                ReportShape.ZoomSpectra(
                                    Spec.SpecView.GraphPane.XAxis.Scale.Min,
                                    Spec.SpecView.GraphPane.XAxis.Scale.Max,
                                    Spec.SpecView.GraphPane.YAxis.Scale.Min,
                                    Spec.SpecView.GraphPane.YAxis.Scale.Max);

                        }
                        catch (Exception)
                        {
                        }
                        // With printer settings the report goes to that printer; without, the
                        // report's own Print handles the output.
                        if (PS != null)
                            ReportShape.PrintOnPrinter(PS, BaseFilename);
                        else
                            ReportShape.Print(BaseFilename);                    

                }
         }
            catch (Exception ex)
            {
                MessageBox.Show(this, rm.GetString("PrintingFailed")+ ex.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Moves to the next file of the switcher. With unsaved changes and bEnableSave, Yes saves
        /// first, No discards, Cancel reports the abort to the switcher and stays. With bEnableSave
        /// false, changes are discarded without asking.
        /// </summary>
        public void LoadNextFile(bool bEnableSave)
        {
            string Filename;
            if (FileSwitcher.TryGetNextFile(out Filename))
            {
                if (MarkedAsChanged)
                {
                    if (bEnableSave)
                    {
                        string str = rm.GetString("MsgSaveFilePart1") + " " + System.IO.Path.GetFileName(BaseFileName) + rm.GetString("MsgSaveFilePart2");
                        DialogResult res = MessageBox.Show(str,
                        "Reproces",MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                        if (res == DialogResult.Yes)
                        {
                            Save();
                        }
                        else if(res == DialogResult.Cancel)
                        {
                            FileSwitcher.NextActionAborded();
                            return;
                        }

                    }
                }
                // Cleared before reloading so the new file starts unchanged even when the user
                // chose No.
                bMarkAsChanged = false;
                Reload(Filename);
            }
        }

        /// <summary>
        /// Mirror of LoadNextFile for the previous file, reporting Cancel through
        /// PrevActionAborded.
        /// </summary>
        public void LoadPrevFile(bool bEnableSave)
        {
            string Filename;
            if (FileSwitcher.TryGetPrevFile(out Filename))
            {
                if (MarkedAsChanged)
                {
                    if (bEnableSave)
                    {
                        string str = rm.GetString("MsgSaveFilePart1") + " " + System.IO.Path.GetFileName(BaseFileName) + rm.GetString("MsgSaveFilePart2");
                        DialogResult res = MessageBox.Show(str,
                        "Reproces", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                        if (res == DialogResult.Yes)
                        {
                            Save();
                        }
                        else if (res == DialogResult.Cancel)
                        {
                            FileSwitcher.PrevActionAborded();
                            return;
                        }

                    }
                }
                bMarkAsChanged = false;
                Reload(Filename);
            }
        }

        /// <summary>
        /// Switches this control to another file. The current flag file is released first, then
        /// CheckFileFlag decides on the new file; an exception from it, such as a running
        /// acquisition, propagates to the caller.
        /// </summary>
        public void Reload(string Filename)
        {
            bool bOldWriteProtection = _bWriteProtection;
            try
            {
                if (_bWriteProtection == false)
                    FlagFile.CleanFlagFile(BaseFileName);
            }
            catch (Exception)
            {
            }

            CheckFileFlag(Filename);
            // Only a writable target is opened: flag claimed, new working copy made, switcher
            // position and parent caption updated, method view rebuilt for the new copy, then
            // everything reloaded.
            if (_bWriteProtection == false)
            {
                FlagFile.DoOpenFlagFile(Filename, "Reprocess");
                BaseFilename = Filename;
                CurrentFileName = CreateTempFile(Filename);
                FileSwitcher.Select(Filename);
                this.Parent.Text = System.IO.Path.GetFileName(Filename);

                // MethodView is bound to one working copy in its constructor, so it is replaced
                // rather than reused.
                if (MetView != null)
                {
                    if (SelectionViewSplitter.Panel2.Controls.Contains(MetView))
                        SelectionViewSplitter.Panel2.Controls.Remove(MetView);
                    MetView.Dispose();
                }
                MetView = new MethodView(CurrentFileName, BaseFileName, _LoggedUser, false);
                MetView.OnIntegrationParamterChanged += new EventHandler(MetView_OnIntegrationParamterChanged);
                MetView.OnAddToAuditTrail += new MethodView.AddToAuditTrail(AddToAuditTrail);
                MetView.OnIntergrationParameterUpdated += new EventHandler(OnIntegrationParameterImported);
                MetView.Dock = DockStyle.Fill;
                SelectionViewSplitter.Panel2.Controls.Add(MetView);
                HideViews();
                // True rebuilds the tree from the new working copy's histories.
                Reload(true);
            }
            else if (bOldWriteProtection == false)
            {
                // The current file stays displayed, so this session claims it again.
                try
                {
                    FlagFile.DoOpenFlagFile(BaseFileName, "Reprocess");
                    _bWriteProtection = false;
                }
                catch (Exception)
                {
                }
            }

        }

        /// <summary>
        /// Rebuilds views, and with bRefreshNodes the tree, from the current working copy. The
        /// selection, the chromatogram display options and, when KeepCurrentScalingForNextFile is
        /// set, the per-channel zoom are captured before and applied after, so a reload looks like
        /// the previous state where the data still fits.
        /// </summary>
        public void Reload(bool bRefreshNodes)
        {
            TreeNodeTag Selection = null;
            ChromatogrammViewControl.AnnotationStyle Annotation = ChromatogrammViewControl.AnnotationStyle.NoAnnotation;
            bool ShowDwellWin = false;
            bool ShowGradientA = false;
            bool ShowGradientB = false;
            bool ShowGradientC = false;
            bool ShowGradientD = false;
            ChromatogrammViewControl.ChromatogramStyle Style = ChromatogrammViewControl.ChromatogramStyle.Normal;
            // Reads through the property, so options may come from a visible nested calibration
            // viewer when no own chromatogram is active.
            if (ChromatogrammViewControl != null)
            {
                ShowDwellWin = ChromatogrammViewControl.ShowPeakWindow;
                ShowGradientA = ChromatogrammViewControl.ShowGradientA;
                ShowGradientB = ChromatogrammViewControl.ShowGradientB;
                ShowGradientC = ChromatogrammViewControl.ShowGradientC;
                ShowGradientD = ChromatogrammViewControl.ShowGradientD;
                Style = ChromatogrammViewControl.ChromatogramDisplayStyle;
            }

            // Keyed by channel number; Add throws on a repeated channel, which lands in the outer
            // catch and ends the reload with a message.
            Dictionary<int, ZoomState> ZoomStates = new Dictionary<int,ZoomState>();

            Cursor = Cursors.WaitCursor;
            try
            {
                if (ContainerDataSelection.SelectedNode != null && ContainerDataSelection.SelectedNode.Tag is TreeNodeTag)
                    Selection = ContainerDataSelection.SelectedNode.Tag as TreeNodeTag;
                if (_bKeepCurrentScalingForNextFile == true)
                {
                    foreach (ChromatogrammViewControl cscv in ChromatoViews)
                        ZoomStates.Add(cscv.MyChannel, new ZoomState(cscv.ChromatogramView.GraphPane.XAxis.Scale.Min,
                                                                    cscv.ChromatogramView.GraphPane.XAxis.Scale.Max,
                                                                    cscv.ChromatogramView.GraphPane.YAxis.Scale.Min,
                                                                    cscv.ChromatogramView.GraphPane.YAxis.Scale.Max
                            ));
                }
                try
                {
                    if (ActiveChromView != null)
                        Annotation = ActiveChromView.Annotation;
                }
                catch (Exception)
                {
                }
                // Cleared because LoadData disposes all chromatogram and spectrum views; the
                // restored selection makes a new view active.
                ActiveChromView = null;
                ActiveSpecView = null;
                if (bRefreshNodes == true)
                {
                    ContainerDataSelection.Nodes.Clear();
                    CreateTreeHistory(CurrentFileName);
                }
                if (MetView != null)
                {
                    MetView.RefreshConfiguration();
                }
                // Exceptions from LoadData reach the outer catch and are shown with the caption
                // ChrReprocess.
                LoadData();
                RestoreSelection(Selection);
                if (_bKeepCurrentScalingForNextFile == true)
                {
                    // Zoom is applied per channel, so a channel missing in the new file is
                    // skipped; AxisChange lets the graph recompute its layout for the new ranges.
                    foreach (KeyValuePair<int,ZoomState> kvp in ZoomStates)
                    {
                        foreach (ChromatogrammViewControl cscv in ChromatoViews)
                        {
                            if (kvp.Key == cscv.MyChannel)
                            {
                                cscv.ChromatogramView.GraphPane.XAxis.Scale.Min = kvp.Value.MinX;
                                cscv.ChromatogramView.GraphPane.XAxis.Scale.Max = kvp.Value.MaxX;
                                cscv.ChromatogramView.GraphPane.YAxis.Scale.Min = kvp.Value.MinY;
                                cscv.ChromatogramView.GraphPane.YAxis.Scale.Max = kvp.Value.MaxY;
                                cscv.ChromatogramView.AxisChange();
                                break;
                            }
                        }
                    }
                }
                try
                {
                    // A null selection throws here and is ignored; display options are reapplied
                    // only when a single or folder chromatogram node is selected.
                    TreeNodeTag NodeTag = (TreeNodeTag)ContainerDataSelection.SelectedNode.Tag;
                    if (NodeTag.nTyp == FileIOWrapped.CHROMATOGRAMM)
                    {
                        SetSCAnnonationStyleI(Annotation);
                        ChromatogrammViewControl.ShowPeakWindow = ShowDwellWin;
                        ChromatogrammViewControl.ShowGradientA = ShowGradientA;
                        ChromatogrammViewControl.ShowGradientB = ShowGradientB;
                        ChromatogrammViewControl.ShowGradientC = ShowGradientC;
                        ChromatogrammViewControl.ShowGradientD = ShowGradientD;
                        ChromatogrammViewControl.ChromatogramDisplayStyle = Style;
                    }

                }
                catch (Exception)
                {
                }

            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(this, ex.Message, "ChrReprocess", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// The imported parameters are written into the working copy first so the full reload below
        /// shows them.
        /// </summary>
        void OnIntegrationParameterImported(object sender, EventArgs e)
        {
            if (MetView != null)
                MetView.UpdateMethod(CurrentFileName);
            Reload(true);
        }

        /// <summary>
        /// Reselects the node matching the old tag; if none matches, the first top-level node is
        /// selected. An empty tree makes the index throw, which is ignored.
        /// </summary>
        private void RestoreSelection(TreeNodeTag OldSelection)
        {
            try
            {
                if (OldSelection == null)
                    return;

                if (SelectNodeBySelection(ContainerDataSelection.Nodes, OldSelection) == false)
                    ContainerDataSelection.SelectedNode = ContainerDataSelection.Nodes[0];
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Depth-first search comparing every tag field; Tag is compared by reference, which
        /// matches because CreateTreeHistory always stores null there. Returns true after selecting
        /// the first match.
        /// </summary>
        private bool SelectNodeBySelection(TreeNodeCollection Start, TreeNodeTag Selection)
        {
            foreach (TreeNode node in Start)
            {
                if (node.Tag is TreeNodeTag &&
                    (node.Tag as TreeNodeTag).bIsFoulder == Selection.bIsFoulder &&
                    (node.Tag as TreeNodeTag).nTyp == Selection.nTyp &&
                    (node.Tag as TreeNodeTag).Tag == Selection.Tag &&
                    (node.Tag as TreeNodeTag).unAff == Selection.unAff &&
                    (node.Tag as TreeNodeTag).unPos == Selection.unPos)
                {
                    ContainerDataSelection.SelectedNode = node;
                    return true;
                }
                else
                {
                    if (SelectNodeBySelection(node.Nodes, Selection) == true)
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Creates all data views from the working copy, using the history lists from
        /// CreateTreeHistory to decide which exist. Views with fixed fields (track, summary,
        /// configuration, sequence, original method) are removed, disposed and recreated each time.
        /// Any failure is rethrown with the localized ExceptionErrorWhileLoadingFile prefix.
        /// </summary>
        private void LoadData()
        {
            int i;

            try
            {
                // Old chromatogram and spectrum views are disposed first, so repeated reloads do
                // not accumulate controls in the right panel.
                for (i = 0; i < ChromatoViews.Count; i++)
                    ChromatoViews[i].Dispose();
                ChromatoViews.Clear();
                for (i = 0; i < SpecViews.Count; i++)
                    SpecViews[i].Dispose();
                SpecViews.Clear();
                try
                {
                    Method = new SolbeVo.Method.MethodContainer();
                    // A nonzero Load result means no method, while any other exception means an
                    // unreadable method; each gets its own localized message.
                    if (Method.Load(CurrentFileName) != 0)
                        throw new NoMethodAvaibleException();
                }
                catch (NoMethodAvaibleException)
                {
                    throw new Exception(rm.GetString("ExceptionNoMethodAvailable"));
                }
                catch (Exception)
                {
                    throw new Exception(rm.GetString("ExceptionInvalidMethodFormat"));
                }

                // The DAD range comes from the method, so the method has to be loaded first.
                if (DADHList.Count != 0)
                    DADContView.LoadData(CurrentFileName, Method.DADConfig.RangeMin, Method.DADConfig.RangeMax);
                MetView.SetMethod(Method);

                // One view per history entry; a chromatogram that fails to load is removed from
                // the panel and reported, and the rest still load.
                if (ChromHList != null && ChromHList.Count != 0)
                {
                    MultiChromatoView.LoadData(MetView.LoadedInstrument, CurrentFileName);
                    for (i = 0; i < ChromHList.Count; i++)
                    {
                        ChromatogrammViewControl Chrom = new ChromatogrammViewControl(this);
                        Chrom.Dock = System.Windows.Forms.DockStyle.Fill;
                        SelectionViewSplitter.Panel2.Controls.Add(Chrom);
                        try
                        {
                            Chrom.LoadData(MetView.LoadedInstrument, CurrentFileName, ChromHList[i].unPos, Method, false);
                            // The affiliation stored in Tag links this view to its tree node and
                            // is read back as a UInt32 in OnChangedNodeSlection and
                            // ReintegrateCurrentSel.
                            Chrom.Tag = ChromHList[i].unAffiliation;
                            ChromatoViews.Add(Chrom);
                        }
                        catch (Exception)
                        {
                            SelectionViewSplitter.Panel2.Controls.Remove(Chrom);
                            MessageBox.Show(this, rm.GetString("CanNotLoadChromatogram1") + ChromHList[i].unAffiliation.ToString() + rm.GetString("CanNotLoadChromatogram2"), "ChrReprocess", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
                if (AuditHList != null && AuditHList.Count != 0)
                    AuditTrailView.LoadData(CurrentFileName);
                if (SampleInfoHList != null && SampleInfoHList.Count != 0)
                    SampleInfoView.LoadData(CurrentFileName, Method);

                // The audit trail is loaded again so the sample info view can show whether the
                // file is signed.
                if (AuditHList != null && AuditHList.Count != 0)
                {
                    AuditTrailView.LoadData(CurrentFileName);
                    if (SampleInfoView != null)
                        SampleInfoView.SetSignationMark(AuditTrailView.IsSignated);
                }


                // Spectra are read from the DAD file the DAD view holds, so they load only when
                // that file is active and spectra exist.
                if (SpecHList != null && DADContView != null && DADContView.DADViewControl != null && DADContView.DADViewControl.ActiveDADFile != null && SpecHList.Count != 0)
                {
                    for (i = 0; i < SpecHList.Count; i++)
                    {
                        SpecContainerView Spec = new SpecContainerView();
                        Spec.Dock = System.Windows.Forms.DockStyle.Fill;
                        SelectionViewSplitter.Panel2.Controls.Add(Spec);
                        try
                        {
                            Spec.LoadSpec(Method, (int)SpecHList[i].unAffiliation, DADContView.DADViewControl.ActiveDADFile);
                            Spec.Tag = SpecHList[i].unAffiliation;
                            SpecViews.Add(Spec);
                        }
                        catch (Exception)
                        {
                            SelectionViewSplitter.Panel2.Controls.Remove(Spec);
                            MessageBox.Show(this, rm.GetString("Can NotLoadSpectrum1") + SpecHList[i].unAffiliation.ToString() + rm.GetString("Can NotLoadSpectrum2"), "ChrReprocess", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
                // The peak purity view appears only when it holds data; with no history or no
                // data, its tree node is taken out so it cannot be selected.
                if (PeakPurityHList != null && DADContView != null && DADContView.DADViewControl != null && DADContView.DADViewControl.ActiveDADFile != null)
                {
                    if (PeakPurityHList.Count != 0)
                    {
                        PeakPurityView = new PeakPurityViewControl();
                        PeakPurityView.Dock = System.Windows.Forms.DockStyle.Fill;
                        PeakPurityView.LoadPeakPurity(CurrentFileName, DADContView.DADViewControl.ActiveDADFile);

                        if (PeakPurityView.PeakPurity._PeakPurityData.Count > 0)
                            SelectionViewSplitter.Panel2.Controls.Add(PeakPurityView);
                        else
                            if (PeakPurityNode != null)
                                ContainerDataSelection.Nodes.Remove(PeakPurityNode);
                    }
                    else
                        if (PeakPurityNode != null)
                            ContainerDataSelection.Nodes.Remove(PeakPurityNode);
                }
                // The old track view is taken out of the panel and disposed before a fresh one
                // loads from the working copy.
                if (AdditonalTrackHList != null && AdditonalTrackHList.Count != 0)
                {
                    if (AdditionalTrackView != null)
                    {
                        SelectionViewSplitter.Panel2.Controls.Remove(AdditionalTrackView);
                        AdditionalTrackView.Dispose();
                    }
                    AdditionalTrackView = new AdditionalTrackViewControl();
                    AdditionalTrackView.Dock = System.Windows.Forms.DockStyle.Fill;
                    AdditionalTrackView.LoadTracks(CurrentFileName);
                    SelectionViewSplitter.Panel2.Controls.Add(AdditionalTrackView);
                }

                if (SummaryCalculationHList != null && SummaryCalculationHList.Count != 0)
                {
                    if (SummaryCalculationView != null)
                    {
                        SelectionViewSplitter.Panel2.Controls.Remove(SummaryCalculationView);
                        SummaryCalculationView.Dispose();
                    }
                    SummaryCalculationView = new SummaryCalculationView();
                    SummaryCalculationView.Dock = System.Windows.Forms.DockStyle.Fill;
                    SummaryCalculationView.LoadData(ChannelNames, CurrentFileName);
                    SelectionViewSplitter.Panel2.Controls.Add(SummaryCalculationView);
                }

                if (ConfigurationHList != null && ConfigurationHList.Count != 0)
                {
                    if (ConfigurationView != null)
                    {
                        SelectionViewSplitter.Panel2.Controls.Remove(ConfigurationView);
                        ConfigurationView.Dispose();
                    }
                    ConfigurationView = new ConfigurationViewControl();
                    ConfigurationView.FileName = CurrentFileName;
                    ConfigurationView.Location = new System.Drawing.Point(0, 0);
                    // Sized to the panel minus 12 and anchored to all sides instead of docked, so
                    // it follows resizes with that margin.
                    ConfigurationView.Size = new System.Drawing.Size(SelectionViewSplitter.Panel2.Width - 12, SelectionViewSplitter.Panel2.Height);
                    ConfigurationView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)| System.Windows.Forms.AnchorStyles.Right)));
                    SelectionViewSplitter.Panel2.Controls.Add(ConfigurationView);
                }

                if (SequenceHList != null && SequenceHList.Count > 0)
                {
                    if (SequenceView != null)
                    {
                        SelectionViewSplitter.Panel2.Controls.Remove(SequenceView);
                        SequenceView.Dispose();
                    }
                    SequenceView = new SequenceViewControl();
                    SequenceView.Size = new System.Drawing.Size(SelectionViewSplitter.Panel2.Width - 12, SelectionViewSplitter.Panel2.Height);
                    SequenceView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)| System.Windows.Forms.AnchorStyles.Right)));
                    SequenceView.LoadData(CurrentFileName);
                    SelectionViewSplitter.Panel2.Controls.Add(SequenceView);

                }

                if (OriginalMethodHList != null && OriginalMethodHList.Count > 0)
                {
                    if (OriginalMethodView != null)
                    {
                        SelectionViewSplitter.Panel2.Controls.Remove(OriginalMethodView);
                        OriginalMethodView.Dispose();
                    }
                    // Read-only method view (true argument) showing the method stored as
                    // documentation; a load failure leaves it empty but still added.
                    OriginalMethodView = new MethodView(CurrentFileName, BaseFileName, _LoggedUser, true);
                    OriginalMethodView.Size = new System.Drawing.Size(SelectionViewSplitter.Panel2.Width - 12, SelectionViewSplitter.Panel2.Height);
                    OriginalMethodView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)| System.Windows.Forms.AnchorStyles.Right)));

                    try
                    {
                        var m = new SolbeVo.Method.MethodContainer();
                        m.Load(CurrentFileName, SolbeVo.FileIOWrapped.METHOD_DOCUMENTATON);
                        OriginalMethodView.SetMethod(m);
                    }
                    catch (Exception)
                    {
                    }
                    SelectionViewSplitter.Panel2.Controls.Add(OriginalMethodView);
                }
            }
            catch (Exception ex)
            {
                throw new Exception(rm.GetString("ExceptionErrorWhileLoadingFile") + ex.Message);
            }
        }
        /// <summary>
        /// Writes the edited method into the working copy, then overwrites the original file with
        /// it; refused with a message while write-protected.
        /// </summary>
        public void Save()
        {
            if (_bWriteProtection == false)
            {
                if (MetView != null)
                    MetView.UpdateMethod(CurrentFileName);
                System.IO.File.Copy(CurrentFileName, BaseFilename, true);
                bMarkAsChanged = false;
            }
            else
                MessageBox.Show(this, rm.GetString("WriteProcetion"),
                    "Reprocess", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// After confirmation, checks that the audit trail loads, adds an entry made of the signum
        /// prefix and the user's signum, saves to the original file and reloads views without
        /// rebuilding the tree.
        /// </summary>
        public void Sign()
        {
            if (_bWriteProtection == false)
            {
                if (MessageBox.Show(this, rm.GetString("DoSignature"), "Reprocess", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    bool bAuditLoaded = false;
                    try
                    {
                        bAuditLoaded = new SolbeVo.AuditTrail.AuditContainerControl().Load(CurrentFileName) == 0;
                    }
                    catch (Exception)
                    {
                    }
                    if (!bAuditLoaded)
                    {
                        MessageBox.Show(this, rm.GetString("CannotUpdateAuditTrail"), "Reprocess", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    AddToAuditTrail(SolbeVo.AuditTrail.AuditContainerControl.SIGNUM_PREFIX + ": " + _LoggedUser.Signum);
                    Save();
                    Reload(false);
                }
            }
            else
                MessageBox.Show(this, rm.GetString("WriteProcetion"),
                    "Reprocess", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Loads the audit trail from the working copy, appends an entry with the user name and
        /// saves it back, then refreshes the audit view and the signature mark. A failed load adds
        /// nothing and shows nothing; a failed save shows CannotUpdateAuditTrail.
        /// </summary>
        private void AddToAuditTrail(String Text)
        {
            var Audit = new SolbeVo.AuditTrail.AuditContainerControl();
            try
            {
                if (Audit.Load(CurrentFileName) != 0)
                    throw new Exception();
                Audit.AuditTrialEntrys.Add(new SolbeVo.AuditTrail.AuditTrailEntry(Text, _LoggedUser.Username));
                try
                {
                    if (Audit.Save(CurrentFileName, "User") != 0)
                        throw new Exception(rm.GetString("CannotSaveAuditTrail"));
                    if (AuditTrailView != null)
                        AuditTrailView.LoadData(CurrentFileName);
                    if (SampleInfoView != null)
                        SampleInfoView.SetSignationMark(AuditTrailView.IsSignated);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, rm.GetString("CannotUpdateAuditTrail") + ex.Message, "ChrReporcess", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Writes the edited method into the working copy, releases the flag of the current file,
        /// copies the working copy to the new name and continues with that name as the base file.
        /// </summary>
        public void SaveAs(string NewFileName)
        {
            if (MetView != null)
                MetView.UpdateMethod(CurrentFileName);
            try
            {
                if (_bWriteProtection == false)
                    FlagFile.CleanFlagFile(BaseFileName);
            }
            catch (Exception)
            {
            }

            System.IO.File.Copy(CurrentFileName, NewFileName, true);
            BaseFilename = NewFileName;
            bMarkAsChanged = false;
        }

        /// <summary>
        /// Applies the result table header to every own chromatogram view and to every nested
        /// calibration viewer.
        /// </summary>
        public void SetResultHeaderInfo(List<ResultDisplayTableEntry> Header)
        {
            for (int i = 0; i < ChromatoViews.Count; i++)
                ChromatoViews[i].SetResultHeader(Header,false);
            foreach (FileViewControl fvc in _CalibrationFileDisplay.Values)
            {
                if (fvc != null)
                    fvc.SetResultHeaderInfo(Header);
            }
            foreach (FileViewControl fvc in _OriginalCalibrationFileDisplay.Values)
            {
                if (fvc != null)
                    fvc.SetResultHeaderInfo(Header);
            }
        }

        /// <summary>
        /// Caption for a chromatogram node. Examples: channel 1000 gives the transformed title;
        /// channel 0 or negative uses ChannelNames[0]; channel 3 gives ChannelNames[2] plus a
        /// wavelength tag; channel 12 gives "Chromatogram 12" plus the tag.
        /// </summary>
        private string GetChannelName(int nChannel, UInt32 Position)
        {
            if (nChannel > 999)
                return rm.GetString("TransformedChromatogramTitle");

            int tmp;

            if (nChannel <= 0)
                tmp = 0;
            else
                tmp = nChannel-1;

            if (tmp < ChannelNames.Length)
                return ChannelNames[tmp] + GetChromatogramWaveLengthTag(Position);
            else
                return "Chromatogram " + nChannel.ToString() + GetChromatogramWaveLengthTag(Position);
        }

        

        /// <summary>
        /// Finds the peak whose start-to-end range contains the time across all chromatogram
        /// results. When several match, the one with the longer name wins and the first wins on
        /// equal length; example: "P" and "Caffeine" at the same time give "Caffeine". Returns null
        /// when no peak contains the time.
        /// </summary>
        private DADView.DADView.ResolvedPeakInfo OnResolveDADPeak(float fTime)
        {
            DADView.DADView.ResolvedPeakInfo Info = new DADView.DADView.ResolvedPeakInfo();
            DADView.DADView.ResolvedPeakInfo ShortestInfo = null;
            for (int k = 0; k < ChromatoViews.Count; k++)
            {
                try
                {
                    for (int i = 0; i < ChromatoViews[k].Results.Count; i++)
                    {
                        if (fTime >= ChromatoViews[k].Results[i].PeakStart && fTime <= ChromatoViews[k].Results[i].PeakEnd)
                        {
                            Info.Start = ChromatoViews[k].Results[i].PeakStart;
                            Info.End = ChromatoViews[k].Results[i].PeakEnd;
                            Info.PeakName = ChromatoViews[k].Results[i].Name;
                            // Info is reused for every match, so a fresh copy is made for the kept
                            // result.
                            if (ShortestInfo != null)
                            {
                                if (ShortestInfo.PeakName.Length < Info.PeakName.Length)
                                {
                                    ShortestInfo = new DADView.DADView.ResolvedPeakInfo();
                                    ShortestInfo.Start = Info.Start;
                                    ShortestInfo.End = Info.End;
                                    ShortestInfo.PeakName = Info.PeakName;
                                }
                            }
                            else
                            {
                                ShortestInfo = new DADView.DADView.ResolvedPeakInfo();
                                ShortestInfo.Start = Info.Start;
                                ShortestInfo.End = Info.End;
                                ShortestInfo.PeakName = Info.PeakName;
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
            return ShortestInfo;
        }

        /// <summary>
        /// Builds the tree from the container histories in a fixed order: chromatograms, sample
        /// info, method with its calibration data, audit, DAD, spectra, peak purity, tracks,
        /// configuration, summary, sequence and the original method with its calibration
        /// documentation. It also fills the history lists LoadData needs and may write sample info
        /// or a user-chosen method into the file.
        /// </summary>
        private void CreateTreeHistory(string Filename)
        {
            TreeNode CalibDataFoulder = null;
            List<FileIOWrapped.cstar_history_entry_wr> HList;
            // BeginUpdate/EndUpdate suppress redrawing while nodes are added; a
            // NullReferenceException is turned into ExceptionHistoryFailed and leaves EndUpdate
            // uncalled.
            ContainerDataSelection.BeginUpdate();
            ContainerDataSelection.Controls.Clear();
            try
            {
                // Retrieve Chromatogram History
                ChromHList = FileIOWrapped.History(Filename, FileIOWrapped.CHROMATOGRAMM);
                // A folder node is added for zero or several chromatograms; with zero it gets a
                // single "not available" text node without a tag.
                if (ChromHList.Count != 1) // Add foulder, if one channel only, do not create a foulder
                    ContainerDataSelection.Nodes.Add(CreateNode(new TreeNodeTag(FileIOWrapped.CHROMATOGRAMM, true, null), rm.GetString("ContainerTreeViewChromFoulder"), 0));
                // Image index: affiliations 1 to 4 use their own icon, other values below 1000 the
                // generic icon 11, and 1000 and above the transformed icon 12; e.g. 3 gives 3, 7
                // gives 11, 1002 gives 12.
                if (ChromHList.Count == 1) // Only on Chromatogram, add node as single, not foulder
                {
                    ContainerDataSelection.Nodes.Add(
                        CreateNode(new TreeNodeTag(ChromHList[0].unPos, FileIOWrapped.CHROMATOGRAMM, ChromHList[0].unAffiliation, null),
                        GetChannelName((int)ChromHList[0].unAffiliation, ChromHList[0].unPos), (ChromHList[0].unAffiliation > 0 && ChromHList[0].unAffiliation <= 4) ? (int)ChromHList[0].unAffiliation : (int)(ChromHList[0].unAffiliation < 1000 ? 11 : 12)));
                }
                else if (ChromHList.Count != 0) // More then 1 Chromatogram will be added as foulder contend
                {
                    for (int i = 0; i < ChromHList.Count; i++)
                    {
                        ContainerDataSelection.Nodes[ContainerDataSelection.Nodes.Count - 1].Nodes.Add(
                            CreateNode(new TreeNodeTag(ChromHList[i].unPos, FileIOWrapped.CHROMATOGRAMM, ChromHList[i].unAffiliation, null),
                            GetChannelName((int)ChromHList[i].unAffiliation, ChromHList[i].unPos), (ChromHList[i].unAffiliation > 0 && ChromHList[i].unAffiliation <= 4) ? (int)ChromHList[i].unAffiliation : (int)(ChromHList[i].unAffiliation < 1000 ? 11 : 12)));

                        // Expanding the folder node on each pass leaves all channels visible.
                        ContainerDataSelection.Nodes[ContainerDataSelection.Nodes.Count - 1].Expand();
                    }
                }
                else
                    ContainerDataSelection.Nodes[ContainerDataSelection.Nodes.Count - 1].Nodes.Add(rm.GetString("ContainerTreeViewNotAvaible"));

                SampleInfoHList = SolbeVo.FileIOWrapped.History(Filename, SolbeVo.FileIOWrapped.SAMPLEINFO);
                // Only the first sample info entry gets a node.
                if (SampleInfoHList.Count != 0)
                    ContainerDataSelection.Nodes.Add(
                        CreateNode(new TreeNodeTag(SampleInfoHList[0].unPos, FileIOWrapped.SAMPLEINFO, SampleInfoHList[0].unAffiliation, null),
                        rm.GetString("ContainerTreeViewSampleInfo"), 16));
                else
                {
                    // Without stored sample info, it is rebuilt from the header of the first
                    // chromatogram and saved into the working copy, so it appears in the tree.
                    SolbeVo.Method.SampleInfo SInfo = new SolbeVo.Method.SampleInfo();
                    if (ChromHList.Count > 0)
                    {
                        try
                        {

                            SolbeVo.Chromatogramm.Chromatogram Chr = SolbeVo.Chromatogramm.ChromContainerControl.LoadChromato(Filename, (int)ChromHList[0].unAffiliation);
                            SInfo.InjectionVial = (int)Chr.Header.Injection_Vial;
                            SInfo.InjectionNo = (int)Chr.Header.InjetionProVial;
                            SInfo.Factor = Chr.Header.Factor;
                            SInfo.Weight = Chr.Header.Weight;
                            SInfo.IntStd = Chr.Header.Int_Std;
                            SInfo.ConzentrationLevel = (int)Chr.Header.ConcLevel;
                            SInfo.InjectionVolume = Chr.Header.InjectionVolume;
                            SInfo.SampleID = Chr.Header.SampleID;
                            try
                            {
                                SolbeVo.Method.MethodContainer MC = new SolbeVo.Method.MethodContainer();
                                MC.Load(Filename);
                                // Vial numbers are 1-based: vial 2 reads SampleTable[1]; vials
                                // outside the table keep the header's sample ID.
                                if (SInfo.InjectionVial - 1 >= 0 && SInfo.InjectionVial - 1 < MC.SampleTable.Count)
                                {
                                    SInfo.SampleID = MC.SampleTable[SInfo.InjectionVial - 1].SampleID;
                                    SInfo.SampleInformation = MC.SampleTable[SInfo.InjectionVial - 1].Info;
                                }
                            }
                            catch (Exception)
                            {
                            }
                            SInfo.Save(Filename, _LoggedUser.Username);
                            SampleInfoHList = SolbeVo.FileIOWrapped.History(Filename, SolbeVo.FileIOWrapped.SAMPLEINFO);
                            if (SampleInfoHList.Count != 0)
                                ContainerDataSelection.Nodes.Add(
                                    CreateNode(new TreeNodeTag(SampleInfoHList[0].unPos, FileIOWrapped.SAMPLEINFO, SampleInfoHList[0].unAffiliation, null),
                                    rm.GetString("ContainerTreeViewSampleInfo"), 16));
                        }
                        catch (Exception)
                        {
                        }
                    }
                }

                // Retrieve Method History
                HList = FileIOWrapped.History(Filename, FileIOWrapped.METHOD);
                // Used below as parent for the calibration data nodes.
                TreeNode MethodNode;
                if (HList.Count != 0)
                {
                    MethodNode = CreateNode(new TreeNodeTag(HList[0].unPos, FileIOWrapped.METHOD, HList[0].unAffiliation, null), rm.GetString("ContainerTreeViewMethod"), 9);
                    ContainerDataSelection.Nodes.Add(MethodNode);
                }
                else
                {
                    // Without a method the user must choose a method file; it is saved into the
                    // working copy and marks the file changed, and declining or failing ends the
                    // tree build with an exception.
                    SolbeVo.Method.MethodContainer MC = new SolbeVo.Method.MethodContainer();
                    OpenFileDialog O;
                    O = new OpenFileDialog();
                    MessageBox.Show(this, rm.GetString("MethodCouldBeLoaded"), "ChrReprocess", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    if (O.ShowDialog() == DialogResult.OK)
                    {
                        if (MC.Load(O.FileName) == 0)
                        {
                            if (MC.Save(Filename, true, "test") != 0)
                                throw new Exception(rm.GetString("ExceptionSavingMethodFailed"));
                            bMarkAsChanged = true;
                        }
                        else
                            throw new Exception(rm.GetString("ExceptionLoadingMethodFailed"));
                    }
                    else
                        throw new Exception(rm.GetString("ExceptionNoMethodAvailable"));

                    // Reload history to show new method history
                    HList = FileIOWrapped.History(Filename, FileIOWrapped.METHOD);
                    if (HList.Count != 0)
                    {
                        MethodNode = CreateNode(new TreeNodeTag(HList[0].unPos, FileIOWrapped.METHOD, HList[0].unAffiliation, null), rm.GetString("ContainerTreeViewMethod"), 9);
                        ContainerDataSelection.Nodes.Add(MethodNode);
                    }
                    else
                        throw new Exception(rm.GetString("ExceptionNoMethodAvailable"));
                }

                //Retrieve CalibData History
                HList = FileIOWrapped.History(Filename, FileIOWrapped.CALIBDATA);
                // Each calibration data node is named by the history reason text, which
                // OnChangedNodeSlection uses as dictionary key and file name.
                if (HList.Count != 0 && MethodNode != null)
                {
                    for (int i = 0; i < HList.Count; i++)
                    {
                        MethodNode.Nodes.Add(CreateNode(new TreeNodeTag(HList[i].unPos, FileIOWrapped.CALIBDATA, HList[i].unAffiliation, null), HList[i].Reason, 10));
                    }
                }

                //Retrieve Audit History
                AuditHList = HList = FileIOWrapped.History(Filename, FileIOWrapped.AUDIT);
                if (HList.Count != 0)
                {
                    ContainerDataSelection.Nodes.Add(CreateNode(new TreeNodeTag(HList[0].unPos, FileIOWrapped.AUDIT, HList[0].unAffiliation, null), rm.GetString("ContainerTreeViewAudit"), 7));
                }

                //Retrieve DAD History
                DADHList = HList = FileIOWrapped.History(Filename, FileIOWrapped.DAD);
                if (HList.Count != 0)
                {
                    ContainerDataSelection.Nodes.Add(CreateNode(new TreeNodeTag(HList[0].unPos, FileIOWrapped.DAD, HList[0].unAffiliation, null), rm.GetString("ContainerTreeViewDAD"), 5));
                }

                // Retrieve Spectrum History
                SpecHList = HList = FileIOWrapped.History(Filename, FileIOWrapped.SPECTRUM);
                if (HList.Count != 0)
                {
                    // Spectra always get a folder, even when there is only one spectrum.
                    ContainerDataSelection.Nodes.Add(CreateNode(new TreeNodeTag(FileIOWrapped.SPECTRUM, true, null), rm.GetString("ContainerTreeViewSpecFoulder"), 8));
                    for (int i = 0; i < HList.Count; i++)
                    {
                        ContainerDataSelection.Nodes[ContainerDataSelection.Nodes.Count - 1].Nodes.Add(CreateNode(new TreeNodeTag(HList[i].unPos, FileIOWrapped.SPECTRUM, HList[i].unAffiliation, null), rm.GetString("ContainerTreeViewSpec") + " " + HList[i].unAffiliation.ToString(), 6));
                        ContainerDataSelection.Nodes[ContainerDataSelection.Nodes.Count - 1].Expand();
                    }
                }

                PeakPurityHList = HList = FileIOWrapped.History(Filename, FileIOWrapped.PEAKPURITY);
                if (HList.Count != 0)
                {
                    PeakPurityNode = CreateNode(new TreeNodeTag(HList[0].unPos, FileIOWrapped.PEAKPURITY, HList[0].unAffiliation, null), rm.GetString("ContainerTreeViewPeakPurity"), 13);
                    ContainerDataSelection.Nodes.Add(PeakPurityNode);
                }
                AdditonalTrackHList = HList = FileIOWrapped.History(Filename, FileIOWrapped.ADDITIONALTRACK);
                if (HList.Count != 0)
                {
                    ContainerDataSelection.Nodes.Add(CreateNode(new TreeNodeTag(HList[0].unPos, FileIOWrapped.ADDITIONALTRACK, HList[0].unAffiliation, null), rm.GetString("ContainerTreeViewAdditional"), 14));
                }
                ConfigurationHList = HList = FileIOWrapped.History(Filename, FileIOWrapped.CONFIG);
                if (HList.Count != 0)
                {
                    ContainerDataSelection.Nodes.Add(CreateNode(new TreeNodeTag(HList[0].unPos, FileIOWrapped.CONFIG, HList[0].unAffiliation, null), rm.GetString("ContainerTreeViewConfig"), 15));
                }
                SummaryCalculationHList = HList = FileIOWrapped.History(Filename, FileIOWrapped.SUMMARY_CALCULATION);
                if (HList.Count != 0)
                {
                    ContainerDataSelection.Nodes.Add(CreateNode(new TreeNodeTag(HList[0].unPos, FileIOWrapped.SUMMARY_CALCULATION, HList[0].unAffiliation, null), rm.GetString("ContainerTreeViewSummary"), 10));
                }

                SequenceHList = HList = FileIOWrapped.History(Filename, FileIOWrapped.SEQUENCE);
                if (HList.Count != 0)
                {
                    ContainerDataSelection.Nodes.Add(CreateNode(new TreeNodeTag(HList[0].unPos, FileIOWrapped.SEQUENCE, HList[0].unAffiliation, null), rm.GetString("ContainerTreeViewSequence"), 17));
                }
                OriginalMethodHList = HList = FileIOWrapped.History(Filename, FileIOWrapped.METHOD_DOCUMENTATON);
                if (HList.Count != 0)
                {
                    // Named like a folder because the calibration documentation entries are hung
                    // under this node.
                    CalibDataFoulder = CreateNode(new TreeNodeTag(HList[0].unPos, FileIOWrapped.METHOD_DOCUMENTATON, HList[0].unAffiliation, null), rm.GetString("ContainerTreeViewOriginalMethod"), 9);
                    ContainerDataSelection.Nodes.Add(CalibDataFoulder);
                }

                HList = FileIOWrapped.History(Filename, FileIOWrapped.CALIBDATA_DOCUMENTATION);
                if (HList.Count != 0 && CalibDataFoulder != null)
                {
                    for (int i = 0; i < HList.Count; i++)
                    {
                        CalibDataFoulder.Nodes.Add(CreateNode(new TreeNodeTag(HList[i].unPos, FileIOWrapped.CALIBDATA_DOCUMENTATION, HList[i].unAffiliation, null), HList[i].Reason, 10));
                    }
                }
            }
            catch (System.NullReferenceException)
            {
                throw new Exception(rm.GetString("ExceptionHistoryFailed"));
            }
            
            ContainerDataSelection.EndUpdate();
        }

        /// <summary>
        /// Wavelength suffix for a chromatogram caption, e.g. 254 gives " (254 nm)"; a failed
        /// lookup, an exception or a wavelength of 0 gives an empty string.
        /// </summary>
        private string GetChromatogramWaveLengthTag(UInt32 unPos)
        {
            float Length = 0;
            try
            {
                if (SolbeVo.Chromatogramm.ChromContainerControl.GetChromatogramWaveLength(CurrentFileName, unPos, ref Length) == 0 && Length != 0)
                {
                    return " (" + Length.ToString() + " nm)";
                }
            }
            catch (Exception)
            {
            }
            return "";
        }

        public void DisplayOnlineHelp()
        {
            if (ChromatoViews != null)
            {
                foreach (ChromatogrammViewControl cvc in ChromatoViews)
                {
                    cvc.DisplayOnlineHelp();
                }
            }
            if (MultiChromatoView != null)
                MultiChromatoView.DisplayOnlineHelp();
        }

        public void RemoveOnlineHelp()
        {
            if (ChromatoViews != null)
            {
                foreach (ChromatogrammViewControl cvc in ChromatoViews)
                {
                    cvc.HideOnlineHelp();
                }
            }
            if (MultiChromatoView != null)
                MultiChromatoView.HideOnlineHelp();
        }

        /// <summary>
        /// Same image for selected and unselected state, so selecting a node does not change its
        /// icon.
        /// </summary>
        private TreeNode CreateNode(TreeNodeTag Tag, string name, int nImageIndex)
        {
            TreeNode Chrom1 = new TreeNode();

            Chrom1.Text = name;
            Chrom1.Tag = Tag;
            Chrom1.ImageIndex = nImageIndex;
            Chrom1.StateImageIndex = 0;
            Chrom1.SelectedImageIndex = nImageIndex;
            return Chrom1;
        }

        /// <summary>
        /// Shows the view for the newly selected node after hiding all others, records the view
        /// kind and broadcasts it. Nodes without a TreeNodeTag, such as the "not available" text,
        /// change nothing.
        /// </summary>
        private void OnChangedNodeSlection(object sender, TreeViewEventArgs e)
        {
            if (e.Node.Tag is TreeNodeTag)
            {
                LastSelectedCalcMethod = null;
                HideViews();
                string CalibFileName;
                
                if (((TreeNodeTag)e.Node.Tag).nTyp == FileIOWrapped.CHROMATOGRAMM)
                {
                    if (((TreeNodeTag)e.Node.Tag).bIsFoulder) // Only Foulder
                    {
                        MultiChromatoView.Show();
                        CurrentViewTyp = ViewTyp.MultiChrom;
                        if (m_ViewTypChanged != null)
                            m_ViewTypChanged(ViewTyp.MultiChrom, null);
                    }
                    else
                    {
                        // The chromatogram view is found by matching its affiliation Tag to the
                        // node's affiliation.
                        for (int i = 0; i < ChromatoViews.Count; i++)
                            if ((UInt32)ChromatoViews[i].Tag == ((TreeNodeTag)e.Node.Tag).unAff)
                            {
                                ChromatoViews[i].Show();
                                ActiveChromView = ChromatoViews[i];
                                break;
                            }
                        CurrentViewTyp = ViewTyp.SingelChrom;
                        if (m_ViewTypChanged != null)
                        {
                            // Calculation methods are indexed by affiliation minus one:
                            // affiliation 2 reads Method.Calc[1]; out-of-range affiliations send
                            // null.
                            if ((int)((TreeNodeTag)e.Node.Tag).unAff - 1 >= 0 && (int)((TreeNodeTag)e.Node.Tag).unAff - 1 < Method.Calc.Count)
                                LastSelectedCalcMethod = GetCalcuationMethodName(Method.Calc[(int)((TreeNodeTag)e.Node.Tag).unAff - 1].CalcMethod);
                            else
                                LastSelectedCalcMethod = null;
                            m_ViewTypChanged(ViewTyp.SingelChrom, LastSelectedCalcMethod);
                        }
                    }

                }
                else if (((TreeNodeTag)e.Node.Tag).nTyp == FileIOWrapped.METHOD)
                {
                    MetView.Show();
                    CurrentViewTyp = ViewTyp.Method;
                    if (m_ViewTypChanged != null)
                        m_ViewTypChanged(ViewTyp.Method, null);
                }
                else if (((TreeNodeTag)e.Node.Tag).nTyp == FileIOWrapped.DAD)
                {
                    DADContView.Show();
                    CurrentViewTyp = ViewTyp.DAD;
                    if (m_ViewTypChanged != null)
                        m_ViewTypChanged(ViewTyp.DAD, null);
                }
                else if (((TreeNodeTag)e.Node.Tag).nTyp == FileIOWrapped.SPECTRUM)
                {
                    if (((TreeNodeTag)e.Node.Tag).bIsFoulder == false)
                    {
                        for (int i = 0; i < SpecViews.Count; i++)
                        {
                            if ((UInt32)SpecViews[i].Tag == ((TreeNodeTag)e.Node.Tag).unAff)
                            {
                                SpecViews[i].Show();
                                ActiveSpecView = SpecViews[i];
                            }

                        }
                        CurrentViewTyp = ViewTyp.Spec;
                        if (m_ViewTypChanged != null)
                            m_ViewTypChanged(ViewTyp.Spec, null);
                    }
                    else // Foulder
                    {
                        if (m_ViewTypChanged != null)
                            m_ViewTypChanged(ViewTyp.MultiSpec, null);
                    }

                }
                else if (((TreeNodeTag)e.Node.Tag).nTyp == FileIOWrapped.PEAKPURITY)
                {
                    PeakPurityView.Show();
                    CurrentViewTyp = ViewTyp.PeakPurity;
                    if (m_ViewTypChanged != null)
                        m_ViewTypChanged(ViewTyp.PeakPurity, null);
                }
                else if (((TreeNodeTag)e.Node.Tag).nTyp == FileIOWrapped.AUDIT)
                {
                    AuditTrailView.Show();
                    CurrentViewTyp = ViewTyp.Audit;
                    if (m_ViewTypChanged != null)
                        m_ViewTypChanged(ViewTyp.Audit, null);
                }
                else if (((TreeNodeTag)e.Node.Tag).nTyp == FileIOWrapped.CALIBDATA)
                {
                    // Calibration viewers are cached by node text: the first selection restores
                    // the file and builds the viewer, later selections only show it again. These
                    // branches raise no view-type event of their own; the nested viewer's events
                    // are forwarded instead.
                    if (_CalibrationFileDisplay.ContainsKey(e.Node.Text))
                    {
                        _CalibrationFileDisplay[e.Node.Text].Show();
                        return;
                    }
                    CalibFileName = RestoreCalibrationDataFile(e.Node.Text, FileIOWrapped.CALIBDATA);
                    if (CalibFileName != null)
                        _CalibrationFileDisplay.Add(e.Node.Text, CreateAndAddRecursiveFileView(CalibFileName));
                }
                else if (((TreeNodeTag)e.Node.Tag).nTyp == FileIOWrapped.CALIBDATA_DOCUMENTATION)
                {
                    if (_OriginalCalibrationFileDisplay.ContainsKey(e.Node.Text))
                    {
                        _OriginalCalibrationFileDisplay[e.Node.Text].Show();
                        return;
                    }
                    CalibFileName = RestoreCalibrationDataFile(e.Node.Text, FileIOWrapped.CALIBDATA_DOCUMENTATION);
                    if (CalibFileName != null)
                        _OriginalCalibrationFileDisplay.Add(e.Node.Text, CreateAndAddRecursiveFileView(CalibFileName));
                }
                else if (((TreeNodeTag)e.Node.Tag).nTyp == FileIOWrapped.ADDITIONALTRACK)
                {
                    AdditionalTrackView.Show();
                    CurrentViewTyp = ViewTyp.AdditionalTrack;
                    if (m_ViewTypChanged != null)
                        m_ViewTypChanged(ViewTyp.Audit, null);
                }
                else if (((TreeNodeTag)e.Node.Tag).nTyp == FileIOWrapped.CONFIG)
                {
                    // BeforeShow runs first so the configuration view can prepare its content
                    // before becoming visible.
                    ConfigurationView.BeforeShow();
                    ConfigurationView.Show();
                    CurrentViewTyp = ViewTyp.Configuration;
                    if (m_ViewTypChanged != null)
                        m_ViewTypChanged(ViewTyp.Audit, null);
                }
                else if (((TreeNodeTag)e.Node.Tag).nTyp == FileIOWrapped.SUMMARY_CALCULATION)
                {
                    SummaryCalculationView.Show();
                    CurrentViewTyp = ViewTyp.SUMMARY_CALCULATION;
                    if (m_ViewTypChanged != null)
                        m_ViewTypChanged(ViewTyp.SUMMARY_CALCULATION, null);
                }
                else if (((TreeNodeTag)e.Node.Tag).nTyp == FileIOWrapped.SEQUENCE)
                {
                    SequenceView.Show();
                    CurrentViewTyp = ViewTyp.Sequence;
                    if (m_ViewTypChanged != null)
                        m_ViewTypChanged(ViewTyp.Sequence, null);
                }
                else if (((TreeNodeTag)e.Node.Tag).nTyp == FileIOWrapped.SAMPLEINFO)
                {
                    SampleInfoView.Show();
                    CurrentViewTyp = ViewTyp.SampleInfo;
                    if (m_ViewTypChanged != null)
                        m_ViewTypChanged(ViewTyp.SampleInfo, null);
                }
                else if (((TreeNodeTag)e.Node.Tag).nTyp == FileIOWrapped.METHOD_DOCUMENTATON)
                {
                    OriginalMethodView.Show();
                    CurrentViewTyp = ViewTyp.Method;
                    if (m_ViewTypChanged != null)
                        m_ViewTypChanged(ViewTyp.Method, null);
                }
            }
        }

        /// <summary>
        /// Opens the restored file in a full nested FileViewControl, with its own flag file
        /// handling and working copy, and forwards its view-type changes as this control's.
        /// </summary>
        private FileViewControl CreateAndAddRecursiveFileView(string FileName)
        {
            FileViewControl NewFV = new FileViewControl(FileName, _LoggedUser);
            NewFV.Dock = DockStyle.Fill;
            NewFV.OnViewTypChanged += new ViewTypChanged(OnRecursiveViewTypeChanged);
            SelectionViewSplitter.Panel2.Controls.Add(NewFV);
            return NewFV;
        }

        void OnRecursiveViewTypeChanged(ViewTyp typ, Object data)
        {
            if (m_ViewTypChanged != null)
                m_ViewTypChanged(typ, data);
        }


        /// <summary>
        /// Restores one calibration data entry into a new temporary file registered for cleanup;
        /// returns null when restoring fails, so no viewer is created.
        /// </summary>
        private string RestoreCalibrationDataFile(string CalibFileName, int nType)
        {
            String FName = null;
            try
            {
                FName = System.IO.Path.GetTempFileName();
                ToCleanUpTmpFiles.Add(FName);
                if (SolbeVo.Calibration.CalibDataStorer.ReStoreAffiliation(CurrentFileName, CalibFileName, FName, nType) != 0)
                    throw new Exception();
                return FName;
            }
            catch (Exception)
            {
                FName = null;
            }
            return FName;
        }
        /// <summary>
        /// Maps a calculation method constant to its localized name; any other value gives
        /// CalculationMethodUnkown.
        /// </summary>
        private string GetCalcuationMethodName(int CalMethod)
        {
            if (CalMethod == SolbeVo.Method.Calculation.PERCENT)
                return rm.GetString("CalculationMethodPercent");
            if (CalMethod == SolbeVo.Method.Calculation.NORMALISATION)
                return rm.GetString("CalculationMethodNormalization");
            if (CalMethod == SolbeVo.Method.Calculation.INTERNAL_STANDARD)
                return rm.GetString("CalculationMethodInternalStd");
            if (CalMethod == SolbeVo.Method.Calculation.EXTERNAL_STANDARD)
                return rm.GetString("CalculationMethodExternerStd");

            return rm.GetString("CalculationMethodUnkown");
        }
        /// <summary>
        /// Hides every view in the right panel, including nested calibration viewers; the views
        /// created in the constructor are dereferenced without null checks.
        /// </summary>
        private void HideViews()
        {
            if (PeakPurityView != null)
                PeakPurityView.Hide();
            if (AdditionalTrackView != null)
                AdditionalTrackView.Hide();
            if (SummaryCalculationView != null)
                SummaryCalculationView.Hide();
            if (ConfigurationView != null)
                ConfigurationView.Hide();
            if (SequenceView != null)
                SequenceView.Hide();
            if (OriginalMethodView != null)
                OriginalMethodView.Hide();
            MetView.Hide();
            AuditTrailView.Hide();
            MultiChromatoView.Hide();
            DADContView.Hide();
            SampleInfoView.Hide();
            for (int i = 0; i < ChromatoViews.Count; i++)
                ChromatoViews[i].Hide();
            for (int i = 0; i < SpecViews.Count; i++)
                SpecViews[i].Hide();
            if (_CalibrationFileDisplay != null)
                foreach (FileViewControl fvc in _CalibrationFileDisplay.Values)
                {
                    if (fvc != null)
                        fvc.Hide();
                }
            if (_OriginalCalibrationFileDisplay != null)
                foreach (FileViewControl fvc in _OriginalCalibrationFileDisplay.Values)
                {
                    if (fvc != null)
                        fvc.Hide();
                }
        }

        /// <summary>
        /// Jumps to the method view's acquisition page for the channel of the selected
        /// chromatogram; when no single chromatogram is selected, -1 is passed.
        /// </summary>
        public void GoToCurrentAcquiData()
        {
            int nChannel = -1;
            if (ContainerDataSelection.SelectedNode.Tag is TreeNodeTag && (ContainerDataSelection.SelectedNode.Tag as TreeNodeTag).nTyp == FileIOWrapped.CHROMATOGRAMM && (ContainerDataSelection.SelectedNode.Tag as TreeNodeTag).bIsFoulder == false)
                // It is a channel
            foreach (ChromatogrammViewControl cv in ChromatoViews)
            {
                if ((UInt32)cv.Tag == (ContainerDataSelection.SelectedNode.Tag as TreeNodeTag).unAff)
                {
                    nChannel = cv.MyChannel;
                    break;
                }
            }

            foreach (TreeNode tn in ContainerDataSelection.Nodes)
            {
                if (tn.Tag is TreeNodeTag && ((TreeNodeTag)tn.Tag).nTyp == FileIOWrapped.METHOD)
                {
                    ContainerDataSelection.SelectedNode = tn;
                    ContainerDataSelection.Focus();

                    MetView.SelectAcquiPage(nChannel);
                    break;
                }
            }
        }

        /// <summary>
        /// Selects the tree node of the active chromatogram, searching folders recursively; without
        /// an active view nothing happens.
        /// </summary>
        public void GoToCurrentChromatogram(TreeNodeCollection n)
        {
            TreeNodeCollection nToSearch = n;
            if (n == null)
                nToSearch = ContainerDataSelection.Nodes;
            if (ActiveChromView != null)
            {
                foreach (TreeNode tn in nToSearch)
                {
                    if (tn.Tag is TreeNodeTag && ((TreeNodeTag)tn.Tag).nTyp == FileIOWrapped.CHROMATOGRAMM && ActiveChromView.Tag is uint)
                    {
                        if (((TreeNodeTag)tn.Tag).bIsFoulder)
                        {
                            GoToCurrentChromatogram(tn.Nodes);
                            continue;
                        }

                        if (((TreeNodeTag)tn.Tag).unAff == (UInt32)ActiveChromView.Tag)
                        {
                            ContainerDataSelection.SelectedNode = tn;
                            ContainerDataSelection.Focus();
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs once on first display: one chromatogram selects the first node, whose selection
        /// event already broadcasts; several show the multi-chromatogram view, which is broadcast
        /// here.
        /// </summary>
        private void OnLoad(object sender, EventArgs e)
        {
            HideViews();
            if (ChromatoViews.Count == 1)
            {
                ContainerDataSelection.SelectedNode = ContainerDataSelection.Nodes[0];
                CurrentViewTyp = ViewTyp.SingelChrom;
            }
            else if (ChromatoViews.Count > 1)
            {
                MultiChromatoView.Show();
                CurrentViewTyp = ViewTyp.MultiChrom;
            }
            if (m_ViewTypChanged != null && CurrentViewTyp != ViewTyp.SingelChrom)
                m_ViewTypChanged(CurrentViewTyp, null);
        }

        ///  Method returns a full qualified name for a Tempfile.
        /// <Summary>
        ///  Method returns a full qualified name for a Tempfile.
		/// </Summary>
		private string CreateTempFile(string Filename) 
		{
			// Also sets BaseFilename, so every caller switching files gets the base name updated
			// with the working copy.
			BaseFilename = Filename;
			string strTempFile = GenerateTempFile();
			//Create a real temporary file
            System.IO.File.Copy(BaseFilename, strTempFile, true);
            // Marking the copy as temporary is optional; a failure keeps the copy.
            try
            {
                System.IO.File.SetAttributes(strTempFile, System.IO.FileAttributes.Temporary);
            }
            catch (Exception)
            {
            }
			// Registered so the finalizer deletes the copy.
			ToCleanUpTmpFiles.Add(strTempFile);
			return strTempFile;
		}	
		
		///  Method returns a full qualified name for a Tempfile.
		/// <Summary>
		///  Method returns a full qualified name for a Tempfile.
		/// </Summary>
		private string GenerateTempFile() 
		{
			// first create a random seed, to make this application a little more unpredictable.
			System.Random rndGenerator = new System.Random();
			// grab a temporary path.
			string strTempPath = System.IO.Path.GetTempPath();
			
			// Picks "ChrTemp<n>.cfd" in the temporary folder with n from 0 to 9999, e.g.
			// "ChrTemp42.cfd", retrying on existing names; after 100 names in a row already exist
			// it throws ExceptionTooMuchTempFiles. The empty file is created right away to reserve
			// the name.
			string strTempFile;
			int n = 0;
			do 
			{
				// generate the file name.
				int nPart1 = rndGenerator.Next(10000);
				strTempFile = strTempPath + "ChrTemp" + nPart1.ToString() + ".cfd";
				if (!System.IO.File.Exists(strTempFile)) 
				{
					break;
				}
				n++;
				if (n >= 100) 
				{
					throw new Exception(rm.GetString("ExceptionTooMuchTempFiles"));
				}
			}while (true);
			// create the tempfile
			System.IO.File.Create(strTempFile).Close();
			return strTempFile;
		}

        /// <summary>
        /// Integrates (bAutomatic) or reintegrates the active chromatogram in the working copy,
        /// optionally writing an audit entry, then reloads just that channel with its display
        /// options kept. Any failure deletes the temporary configuration copy and is shown as
        /// "Integration Error".
        /// </summary>
        public void ReintegrateCurrentSel(bool bAutomatic, bool bAddToAudit)
        {
            
            String ZeroName = null;
            SolbeVo.AuditTrail.AuditContainerControl AuditTrail;
            RALRONEX.ConfigFileReader Cfg = null;
            if (ActiveChromView != null)
            {
                try
                {
                    ZeroName = System.IO.Path.GetTempFileName();
                    // The integration needs a configuration file; if the container has none, the
                    // user picks one, which is validated, stored into the container and copied to
                    // the temporary path.
                    if (SolbeVo.ConfigFileContainer.ConfigFileStoreControl.ReStore(CurrentFileName, ZeroName) != 0)
                    {
                        MessageBox.Show(rm.GetString("NoConfigFileAvailable"), "Reprocess", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        OpenFileDialog O = new OpenFileDialog();
                        O.InitialDirectory = Application.StartupPath + "\\System\\";
                        if (O.ShowDialog(this) == DialogResult.OK)
                        {
                            Cfg = new RALRONEX.ConfigFileReader(O.FileName);
                            try
                            {
                                Cfg.ReadFile();
                                SolbeVo.ConfigFileContainer.ConfigFileStoreControl.Store(CurrentFileName, O.FileName);
                                System.IO.File.Copy(O.FileName, ZeroName, true);
                            }
                            catch (Exception)
                            {
                                throw new Exception(rm.GetString("ConfigFileCanNotBeLoaded"));
                            }
                        }
                        else
                            throw new Exception(rm.GetString("NoConfigFileSelected"));
                    }

                    if (Cfg == null)
                    {
                        Cfg = new RALRONEX.ConfigFileReader(ZeroName);
                        Cfg.ReadFile();
                    }
                    SolbeVo.PeakDataControl.PeakDataContainer PDC = new SolbeVo.PeakDataControl.PeakDataContainer(CurrentFileName, ZeroName);
                    SolbeVo.Peak.PeakIntegrationDefaults ID = new SolbeVo.Peak.PeakIntegrationDefaults();
                    // Integration defaults come from the ADC source when present, otherwise from
                    // the DAD source; with neither, the class defaults stay.
                    if (Cfg.GetADC() != null)
                    {
                        ID.SkimRatio = Cfg.GetADC().nSkimratio;
                        ID.MaxBaselineLevel = Cfg.GetADC().nMaxbase;
                        ID.SlopeSensitivity = Cfg.GetADC().nSlopesens;
                        ID.PeakParameter = Cfg.GetADC().nFilter;
                    }
                    else if (Cfg.GetDAD() != null)
                    {
                        ID.SkimRatio = Cfg.GetDAD().nSkimratio;
                        ID.MaxBaselineLevel = Cfg.GetDAD().nMaxbase;
                        ID.SlopeSensitivity = Cfg.GetDAD().nSlopesens;
                        ID.PeakParameter = Cfg.GetDAD().nFilter;
                    }
                    // The area calculation flags follow the configured mode; without settings,
                    // slice-independent calculation is switched off.
                    if (Cfg.ConfigurationCalculationSettings != null)
                    {
                        ID.SliceIndependendAreaCalculation = Cfg.ConfigurationCalculationSettings.PeakAreaCalculationMode == SolbeVo.Configuration.ConfigurationCalculationSettings.PeakAreaCalculation.SliceIndependend;
                        ID.ChromStar6Compliant = Cfg.ConfigurationCalculationSettings.PeakAreaCalculationMode == SolbeVo.Configuration.ConfigurationCalculationSettings.PeakAreaCalculation.ChromStar6Compatible;
                    }
                    else
                        ID.SliceIndependendAreaCalculation = false;

                    try
                    {
                        // Writes MetView's edited method into the working copy first, so the file
                        // holds the current parameters when integration runs.
                        if (MetView != null)
                            MetView.UpdateMethod(CurrentFileName);
                    }
                    catch (Exception)
                    {
                        throw new Exception(rm.GetString("CanNotSaveMethod"));
                    }

                    AuditTrail = new SolbeVo.AuditTrail.AuditContainerControl();
                    try
                    {
                        // If the audit trail cannot be loaded, the integration still runs, but
                        // without an audit entry.
                        if (bAddToAudit)
                        {
                            if (AuditTrail.Load(CurrentFileName) != 0)
                                throw new Exception();
                        }
                    }
                    catch (Exception)
                    {
                        bAddToAudit = false;
                        MessageBox.Show(this, rm.GetString("CannotUpdateAuditTrail"), "ChrReporcess", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }


                    // Channels of 1000 and above are transformed chromatograms and are refused,
                    // matching the threshold GetChannelName uses: Tag 1001 stops here with
                    // IntegrationErrorTransformationChannel.
                    int CurrChannel = (int)(uint)ActiveChromView.Tag;
                    if (CurrChannel >= 1000)
                        throw new Exception(rm.GetString("IntegrationErrorTransformationChannel"));
                    if (bAutomatic)
                    {
                        if (PDC.DoIntegration(ID, "User", CurrChannel) != 0)
                            throw new Exception(rm.GetString("IntegrationFailed"));
                        if (bAddToAudit)
                            AuditTrail.AuditTrialEntrys.Add(new SolbeVo.AuditTrail.AuditTrailEntry(rm.GetString("AuditAutoIntegration"), _LoggedUser.Username));
                    }
                    else
                    {
                        if (PDC.DoReIntegration(ID, "User", CurrChannel) != 0)
                            throw new Exception(rm.GetString("ReIntegrationFailed"));
                        if(bAddToAudit)
                            AuditTrail.AuditTrialEntrys.Add(new SolbeVo.AuditTrail.AuditTrailEntry(rm.GetString("AuditManuelIntegration"), _LoggedUser.Username));
                    }
                    if (bAddToAudit)
                    {
                        try
                        {
                            if (AuditTrail.Save(CurrentFileName, "User") != 0)
                                throw new Exception(rm.GetString("CannotSaveAuditTrail"));
                            if (AuditTrailView != null)
                                AuditTrailView.LoadData(CurrentFileName);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(this, rm.GetString("CannotUpdateAuditTrail") + ex.Message, "ChrReporcess", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }

                    // Reload Data
                    SolbeVo.Chromatogramm.ChromContainerControl.SetChromHeaderCalibTyp(CurrentFileName, 0);

                    // The temporary configuration is no longer needed after integration.
                    System.IO.File.Delete(ZeroName);
                    // Only the view whose affiliation matches the active one is reloaded; peak
                    // window and gradient visibility are saved first and restored after LoadData.
                    for (int i = 0; i < ChromHList.Count; i++)
                    {
                        if (ChromHList[i].unAffiliation == (UInt32)ActiveChromView.Tag)
                        {
                            bool pw = ActiveChromView.ShowPeakWindow;
                            bool a = ActiveChromView.ShowGradientA;
                            bool b = ActiveChromView.ShowGradientB;
                            bool c = ActiveChromView.ShowGradientC;
                            bool d = ActiveChromView.ShowGradientD;
                            ActiveChromView.LoadData(MetView.LoadedInstrument, CurrentFileName, ChromHList[i].unPos, Method, true);
                            ActiveChromView.ShowPeakWindow = pw;
                            ActiveChromView.ShowGradientA = a;
                            ActiveChromView.ShowGradientB = b;
                            ActiveChromView.ShowGradientC = c;
                            ActiveChromView.ShowGradientD = d;
                            break;
                        }
                    }
                    try
                    {
                    if(SampleInfoView != null)
                        SampleInfoView.RefreshChart();
                    }
                    catch(Exception)
                    {
                    }
                }
                
                catch (Exception ex)
                {
                    if (ZeroName != null)
                        System.IO.File.Delete(ZeroName);
                    MessageBox.Show(this, ex.Message, "Integration Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                }
                // Runs after success and failure alike: refreshes the signature mark, reselects
                // the active chromatogram node and repaints.
                if (SampleInfoView != null)
                    SampleInfoView.SetSignationMark(AuditTrailView.IsSignated);
                GoToCurrentChromatogram(null);
                Invalidate(true);
            }
            else
                MessageBox.Show(this, rm.GetString("NoChannelSelected"),
                                            "", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// The display setters below apply to every own chromatogram view and recurse into every
        /// nested calibration viewer, so one call changes the whole hierarchy.
        /// </summary>
        public void SCViewStatusAll(bool ShowChrom, bool ShowRes)
        {
            foreach (ChromatogrammViewControl cscv in ChromatoViews)
                cscv.SCViewStatus(ShowChrom, ShowRes);
            foreach (FileViewControl vs in _CalibrationFileDisplay.Values)
            {
                if (vs != null)
                    vs.SCViewStatusAll(ShowChrom, ShowRes);
            }
            foreach (FileViewControl vs in _OriginalCalibrationFileDisplay.Values)
            {
                if (vs != null)
                    vs.SCViewStatusAll(ShowChrom, ShowRes);
            }
        }

        public void SetSCChromViewMode(ChromatogrammViewControl.ChromatogramStyle style)
        {
            foreach (ChromatogrammViewControl cscv in ChromatoViews)
            {
                cscv.ChromatogramDisplayStyle = style;
                cscv.ChromatogramView.Invalidate();
            }
            foreach (FileViewControl vs in _CalibrationFileDisplay.Values)
            {
                if (vs != null)
                    vs.SetSCChromViewMode(style);
            }

            foreach (FileViewControl vs in _OriginalCalibrationFileDisplay.Values)
            {
                if (vs != null)
                    vs.SetSCChromViewMode(style);
            }
        }

        public void ShowSCGradient(bool bShow)
        {
            foreach (ChromatogrammViewControl cscv in ChromatoViews)
            {
                cscv.ShowGradientA = bShow;
                cscv.ShowGradientB = bShow;
                cscv.ShowGradientC = bShow;
                cscv.ShowGradientD = bShow;
                cscv.ChromatogramView.Invalidate();
            }
            foreach (FileViewControl vs in _CalibrationFileDisplay.Values)
            {
                if (vs != null)
                    vs.ShowSCGradient(bShow);
            }

            foreach (FileViewControl vs in _OriginalCalibrationFileDisplay.Values)
            {
                if (vs != null)
                    vs.ShowSCGradient(bShow);
            }
        }

        public void ShowSCPeakWindow(bool bShow)
        {
            foreach (ChromatogrammViewControl cscv in ChromatoViews)
            {
                cscv.ShowPeakWindow = bShow;
                cscv.ChromatogramView.Invalidate();
            }
            foreach (FileViewControl vs in _CalibrationFileDisplay.Values)
            {
                if (vs != null)
                    vs.ShowSCPeakWindow(bShow);
            }
            foreach (FileViewControl vs in _OriginalCalibrationFileDisplay.Values)
            {
                if (vs != null)
                    vs.ShowSCPeakWindow(bShow);
            }
        }

        public void SetSCAnnonationStyleI(ChromatogrammViewControl.AnnotationStyle style)
        {
            foreach (ChromatogrammViewControl cscv in ChromatoViews)
            {
                cscv.Annotation = style;
                cscv.ChromatogramView.Invalidate();
            }
            foreach (FileViewControl vs in _CalibrationFileDisplay.Values)
            {
                if (vs != null)
                    vs.SetSCAnnonationStyleI(style);
            }

            foreach (FileViewControl vs in _OriginalCalibrationFileDisplay.Values)
            {
                if (vs != null)
                    vs.SetSCAnnonationStyleI(style);
            }
        }

        /// <summary>
        /// Re-sends the current view kind, e.g. after the host rebuilt its menus; only SingelChrom
        /// carries the last calculation method name.
        /// </summary>
        public void BroadcatCurrentViewType()
        {
            object Tag = null;
            if (CurrentViewTyp == ViewTyp.SingelChrom)
            {
                Tag = LastSelectedCalcMethod;
            }
            if (m_ViewTypChanged != null)
                m_ViewTypChanged(CurrentViewTyp, Tag);
        }

        /// <summary>
        /// Loads the skin into the multi-chromatogram, chromatogram, spectrum and track views and
        /// recurses into nested calibration viewers.
        /// </summary>
        public void SelectSkin(string SkinFile)
        {
            MultiChromatoView.LoadSkin(SkinFile);
            MultiChromatoView.ChromatogramDisplay.Invalidate();
            foreach (ChromatogrammViewControl cscv in ChromatoViews)
            {
                cscv.LoadSkin(SkinFile);
                cscv.ChromatogramView.Invalidate();
            }
            foreach (SpecContainerView scv in SpecViews)
            {
                scv.LoadSkin(SkinFile);
                scv.Invalidate();
            }
            if (AdditionalTrackView != null)
                AdditionalTrackView.LoadSkin(SkinFile);
            foreach (FileViewControl vs in _CalibrationFileDisplay.Values)
            {
                if (vs != null)
                    vs.SelectSkin(SkinFile);
            }
            foreach (FileViewControl vs in _OriginalCalibrationFileDisplay.Values)
            {
                if (vs != null)
                    vs.SelectSkin(SkinFile);
            }
        }

        /// <summary>
        /// Reads the skin file path from a current-user registry key; CreateSubKey creates the key
        /// when missing, and a missing value gives an empty string.
        /// </summary>
        public static string GetSkinFile()
        {
            Microsoft.Win32.RegistryKey Key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\BRIDEDEX GmbH\\ChrView");
            string SkinFile = (string)Key.GetValue("ChrReprocessSkin", "");
            Key.Close();
            return SkinFile;
        }

        /// <summary>
        /// Right-click opens the context menu for the selected node's type, but only when the click
        /// lies inside that node's bounds; a right-click elsewhere shows nothing.
        /// </summary>
        private void OnMouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right || ContainerDataSelection.SelectedNode == null || !(ContainerDataSelection.SelectedNode.Tag is TreeNodeTag))
                return;

            TreeNodeTag NodeTag = (TreeNodeTag)ContainerDataSelection.SelectedNode.Tag;
            Rectangle NodeBounds = ContainerDataSelection.SelectedNode.Bounds;
            bool bOnNode = e.X >= NodeBounds.Left && e.X <= NodeBounds.Right && e.Y >= NodeBounds.Top && e.Y <= NodeBounds.Bottom;

            if (NodeTag.nTyp == FileIOWrapped.SPECTRUM && NodeTag.bIsFoulder == false)
            {
                if (bOnNode)
                    SpektrumContextMenu.Show(this, e.X, e.Y);
            }
            else if (NodeTag.nTyp == FileIOWrapped.CHROMATOGRAMM && NodeTag.bIsFoulder == false)
            {
                if (bOnNode)
                    ChromatogramContextMenu.Show(this, e.X, e.Y);
            }
            else if (NodeTag.nTyp == FileIOWrapped.CALIBDATA)
            {
                if (bOnNode)
                {
                    // The menu's Tag tells OnSaveCalibrationFile which store to restore from.
                    CalibrationFileContextMenu.Tag = FileIOWrapped.CALIBDATA;
                    CalibrationFileContextMenu.Show(this, e.X, e.Y);
                }
            }
            else if (NodeTag.nTyp == FileIOWrapped.CALIBDATA_DOCUMENTATION)
            {
                if (bOnNode)
                {
                    CalibrationFileContextMenu.Tag = FileIOWrapped.CALIBDATA_DOCUMENTATION;
                    CalibrationFileContextMenu.Show(this, e.X, e.Y);
                }
            }
            else if (NodeTag.nTyp == FileIOWrapped.SUMMARY_CALCULATION)
            {
                if (bOnNode)
                    ScatterContextMenu.Show(this, e.X, e.Y);
            }
            else if (NodeTag.nTyp == FileIOWrapped.SEQUENCE)
            {
                if (bOnNode)
                    SequenceContextMenu.Show(this, e.X, e.Y);
            }
        }

        /// <summary>
        /// After confirmation, deletes the selected spectrum from the working copy by container
        /// position, records it in the audit trail and rebuilds tree and views; the file is marked
        /// changed once the user confirms, whether or not DeleteObject reports success.
        /// </summary>
        private void OnDeleteSpectrum(object sender, EventArgs e)
        {
            if (ContainerDataSelection.SelectedNode != null && ContainerDataSelection.SelectedNode.Tag is TreeNodeTag)
            {
                if (MessageBox.Show(this, rm.GetString("DeleteQuestionPart1") + ContainerDataSelection.SelectedNode.Text + rm.GetString("DeleteQuestionPart2"),
                    "ChromStar Reprocess", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    if (SolbeVo.FileIOWrapped.DeleteObject(CurrentFileName, (uint)SolbeVo.FileIOWrapped.SPECTRUM, (int)((ContainerDataSelection.SelectedNode.Tag as TreeNodeTag).unPos)))
                    {
                        AddToAuditTrail(rm.GetString("AuditDeleted") + ContainerDataSelection.SelectedNode.Text);
                        Reload(true);
                    }
                    bMarkAsChanged = true;
                }
            }
        }

        /// <summary>
        /// Same flow as OnDeleteSpectrum for the selected chromatogram; the menu item is enabled
        /// only for users allowed to delete chromatograms.
        /// </summary>
        private void OnDeleteChromatogram(object sender, EventArgs e)
        {
            if (ContainerDataSelection.SelectedNode != null && ContainerDataSelection.SelectedNode.Tag is TreeNodeTag)
            {
                if (MessageBox.Show(this, rm.GetString("DeleteQuestionPart1") + ContainerDataSelection.SelectedNode.Text + rm.GetString("DeleteQuestionPart2"),
                    "ChromStar Reprocess", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    if (SolbeVo.FileIOWrapped.DeleteObject(CurrentFileName, (uint)SolbeVo.FileIOWrapped.CHROMATOGRAMM, (int)((ContainerDataSelection.SelectedNode.Tag as TreeNodeTag).unPos)))
                    {
                        AddToAuditTrail(rm.GetString("AuditDeleted") + ContainerDataSelection.SelectedNode.Text);
                        Reload(true);
                    }
                    bMarkAsChanged = true;
                }
            }
        }

        private void OnEditIntegrationParameterClicked(object sender, EventArgs e)
        {
            GoToCurrentAcquiData();
        }

        private void OnReintegrationClicked(object sender, EventArgs e)
        {
            ReintegrateCurrentSel(true, true);
        }

        /// <summary>
        /// Exports the data of the active chromatogram, own or from a nested viewer; failures are
        /// shown as ErrorWhileConverting.
        /// </summary>
        public void ExportChromatogrammToCSV(string FileName)
        {
            try
            {
                ExportControl.ChromatogramToCSV(ChromatogrammViewControl.ChromatogramData, FileName);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, rm.GetString("ErrorWhileConverting") + ex.Message, "ChrReprocess", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void OnExportChromatogrammToTextClicked(object sender, EventArgs e)
        {
            if (CurrentChromatogramToTextClicked != null)
                CurrentChromatogramToTextClicked(sender, e);
        }

        /// <summary>
        /// No dialog opens without an active chromatogram.
        /// </summary>
        private void OnExportChromatogrammToCSVClicked(object sender, EventArgs e)
        {
            SaveFileDialog Sa = new SaveFileDialog();
            Sa.Filter = "Comma Seperated Values(*.csv)|*.csv";
            if (ChromatogrammViewControl != null)
                if (Sa.ShowDialog(this) == DialogResult.OK)
                    ExportChromatogrammToCSV(Sa.FileName);
        }

        public void ExportChromAndResultsToHTML(object sender, EventArgs e)
        {
            SaveFileDialog Sa = new SaveFileDialog();
            Sa.Filter = "Hypertext Markup Language (*.html)|*.html";
            if (ChromatogrammViewControl != null)
            {
                try
                {
                    if (Sa.ShowDialog(this) == DialogResult.OK)
                    {
                        // Calculation settings are indexed by channel minus one: channel 1 uses
                        // Method.Calc[0]; an out-of-range channel throws and is shown as a
                        // conversion error.
                        ExportControl.ExportResultsToHTML(
                            BaseFilename,
                            GetChannelName(
                            ChromatogrammViewControl.MyChannel,
                            ChromatogrammViewControl.MyContainerPosition),
                            ChromatogrammViewControl.ChromatogramData,
                            Method.Calc[ChromatogrammViewControl.MyChannel - 1],
                            ChromatogrammViewControl.Results,
                                                ChromatogrammViewControl.PeakArray,
                                                Sa.FileName);
                    }

                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, rm.GetString("ErrorWhileConverting") + ex.Message, "ChrReprocess", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Replaces the integration events of a 1-based channel (channel 2 writes
        /// ChannelConfig[1]), pushes the method into the method view and marks the file changed.
        /// </summary>
        public void UpdateIntegrationParameter(int nChannel, List<SolbeVo.Method.Integration> IntegrationUpdate)
        {
            Method.ChannelConfig[nChannel - 1].Integration = IntegrationUpdate;
            MetView.SetMethod(Method);
            bMarkAsChanged = true;
        }

        /// <summary>
        /// Export formats for the result grid; CVS stands for comma-separated values.
        /// </summary>
        public enum ResultExportFormat{
            CVS,
            HTML,
            Excel
        }

        /// <summary>
        /// Chooses the dialog filter by format and then writes the active chromatogram's result
        /// grid; Excel and HTML both go through DGVToHTML, only the filter differs.
        /// </summary>
        public void ExportResults(ResultExportFormat Format)
        {
            SaveFileDialog Sa = new SaveFileDialog();
            switch (Format)
            {
                case ResultExportFormat.CVS:
                    Sa.Filter = "Comma Seperated Values(*.csv)|*.csv";
                    break;
                case ResultExportFormat.Excel:
                    Sa.Filter = "Microsoft Excel(*.xls)|*.xls";
                    break;
                case ResultExportFormat.HTML:
                    Sa.Filter = "Hypertext Markup Language (*.html)|*.html";
                    break;
            }
            if (ChromatogrammViewControl != null)
            {
                try
                {
                    if (Sa.ShowDialog(this) == DialogResult.OK)
                    {
                        switch(Format)
                        
                        {
                        case ResultExportFormat.CVS:
                        ExportControl.DGVToCSV(ChromatogrammViewControl.ResultGridView, Sa.FileName);
                        break;
                        case ResultExportFormat.Excel:
                        ExportControl.DGVToHTML(ChromatogrammViewControl.ResultGridView, Sa.FileName);
                        break;
                        case ResultExportFormat.HTML:
                        ExportControl.DGVToHTML(ChromatogrammViewControl.ResultGridView, Sa.FileName);
                        break;
                        }
                    }

                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, rm.GetString("ErrorWhileConverting") + ex.Message, "ChrReprocess", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void OnExportChromAndResultToHTMLClicked(object sender, EventArgs e)
        {
            ExportChromAndResultsToHTML(sender,e);
        }

        private void ExportResultsToCVS(object sender, EventArgs e)
        {
            ExportResults(ResultExportFormat.CVS);
        }
        private void ExportResultsToExcel(object sender, EventArgs e)
        {
            ExportResults(ResultExportFormat.Excel);
        }
        private void ExportResultsToHtml(object sender, EventArgs e)
        {
            ExportResults(ResultExportFormat.HTML);
        }


        /// <summary>
        /// Call before removing the control: releases method view resources, stops the switcher's
        /// view, and releases the flag file when this instance held it.
        /// </summary>
        public void Destroy()
        {
            try
            {
                MetView.Destroy();
                FileSwitcher.DisableValueView();
            }
            catch (Exception)
            {
            }
            try
            {
                if(_bWriteProtection==false)
                FlagFile.CleanFlagFile(BaseFileName);
            }
            catch (Exception)
            {
            }
        }

        public void MarkAsChanged()
        {
            bMarkAsChanged = true;
        }

        /// <summary>
        /// Explicit implementation, reached only through an IDisposable reference; it disposes the
        /// child views, then the base control, and ignores any exception.
        /// </summary>
        void System.IDisposable.Dispose()
        {
            try
            {
                for (int i = 0; i < ChromatoViews.Count; i++)
                    ChromatoViews[i].Dispose();
                for (int i = 0; i < SpecViews.Count; i++)
                    SpecViews[i].Dispose();
                if (MetView != null)
                    MetView.Dispose();
                if (SampleInfoView != null)
                    SampleInfoView.Dispose();
                if (MultiChromatoView != null)
                    MultiChromatoView.Dispose();
                if (AuditTrailView != null)
                    AuditTrailView.Dispose();

                if (DADContView != null)
                    DADContView.Dispose();
                if(OriginalMethodView != null)
                    OriginalMethodView.Dispose();
                base.Dispose();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Disposes the components container that owns the image list and context menus.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Win32 GetDriveType, used by the constructor to decide whether a file lies on a fixed
        /// local drive.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetDriveType")]
        public static extern DriveType GetDriveType([MarshalAs(UnmanagedType.LPStr)] string lpRootPathName);

        /// <summary>
        /// Return values of GetDriveType; only DRIVE_FIXED is acted on.
        /// </summary>
        public enum DriveType : int
        {
            DRIVE_UNKNOWN = 0, // The drive type cannot be determined.
            DRIVE_NO_ROOT_DIR = 1, // The root directory does not exist.
            DRIVE_REMOVABLE = 2, // The drive can be removed from the drive.
            DRIVE_FIXED = 3, //  The disk cannot be removed from the drive.
            DRIVE_REMOTE = 4,  // The drive is a remote (network) drive.
            DRIVE_CDROM = 5, // The drive is a CD-ROM drive.
            DRIVE_RAMDISK = 6 // The drive is a RAM disk.
        }
        private void OnResize(object sender, EventArgs e)
        {
            CalculateSeperatorPen();
        }
        /// <summary>
        /// Builds a vertical gradient over the control's height: background at the top and bottom,
        /// solid color from 20 % to 80 %. Example: at height 400 the color is full from y 80 to y
        /// 320. A zero-sized control makes the brush constructor throw, which is ignored and keeps
        /// the previous pen.
        /// </summary>
        private void CalculateSeperatorPen()
        {
            try
            {
                System.Drawing.Drawing2D.LinearGradientBrush brush = new System.Drawing.Drawing2D.LinearGradientBrush(new System.Drawing.RectangleF(0f, 0f, (float)this.Width, (float)this.Height), System.Drawing.Color.Black, System.Drawing.Color.Black, 90f);
                System.Drawing.Drawing2D.ColorBlend blend = new System.Drawing.Drawing2D.ColorBlend();
                blend.Colors = new Color[] { this.BackColor, Color.FromArgb(23, 111, 179), Color.FromArgb(23, 111, 179), this.BackColor };
                blend.Positions = new float[] { 0f, 0.2f, 0.8f, 1f };
                brush.InterpolationColors = blend;
                _SeperatorPen = new System.Drawing.Pen(brush);
                _SeperatorPen.DashStyle = DashStyle.Dot;
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Paints the separator on the tree panel: a vertical line one pixel inside its right edge,
        /// from y 3 to 3 pixels above the control's bottom, skipped until a pen exists.
        /// </summary>
        private void OnPaintSpliter1(object sender, PaintEventArgs e)
        {
            try
            {
                Control c = (Control)sender;

                if(_SeperatorPen != null)
                    e.Graphics.DrawLine(_SeperatorPen, c.Right-1, 3, c.Right-1, this.Height-3);

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Exports the selected calibration entry to a user-chosen file; the node text is both the
        /// entry name and the suggested file name, and the store defaults to CALIBDATA when the
        /// menu carries no type.
        /// </summary>
        private void OnSaveCalibrationFile(object sender, EventArgs e)
        {
            try
            {
                string CalibFileName = ContainerDataSelection.SelectedNode.Text;
                int Type = SolbeVo.FileIOWrapped.CALIBDATA;

                if (CalibrationFileContextMenu.Tag is Int32)
                    Type = (int)CalibrationFileContextMenu.Tag;

                SaveFileDialog Save = new SaveFileDialog();
                Save.Filter = rm.GetString("ChromatogramFilter");
                Save.FileName = CalibFileName;
                if (Save.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    try
                    {
                        if (SolbeVo.Calibration.CalibDataStorer.ReStoreAffiliation(CurrentFileName, CalibFileName, Save.FileName, Type) != 0)
                            throw new Exception("Restore process failed.");
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(this, "Export Failure: " + ex.Message, "Reprocess", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Prints the sequence view, labelled with the base file name.
        /// </summary>
        private void OnPrintSequenceClicked(object sender, EventArgs e)
        {
            if (SequenceView != null)
                SequenceView.Print(BaseFilename);
        }

        /// <summary>
        /// Deletes the selected summary calculation after confirmation, logs it in the audit trail
        /// and rebuilds tree and views; errors from the deletion are ignored.
        /// </summary>
        private void OnDeleteScatteringCalculation(object sender, EventArgs e)
        {
            if (ContainerDataSelection.SelectedNode != null && ContainerDataSelection.SelectedNode.Tag is TreeNodeTag)
            {
                if (MessageBox.Show(this, rm.GetString("DeleteQuestionPart1") + ContainerDataSelection.SelectedNode.Text + rm.GetString("DeleteQuestionPart2"),
                    "Reprocess", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    try
                    {
                        if (SolbeVo.FileIOWrapped.DeleteObject(CurrentFileName, (uint)SolbeVo.FileIOWrapped.SUMMARY_CALCULATION, (int)((ContainerDataSelection.SelectedNode.Tag as TreeNodeTag).unPos)))
                        {
                            AddToAuditTrail(rm.GetString("AuditDeleted") + ContainerDataSelection.SelectedNode.Text);
                            Reload(true);
                        }
                        bMarkAsChanged = true;
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        #region Component Designer generated code
        /// <summary>
        /// Builds the split layout, tree and context menus and wires the events: tree selection
        /// goes to OnChangedNodeSlection, mouse-down to OnMouseDown, and the control's Load and
        /// Resize to OnLoad and OnResize. The image list keys set the indices that
        /// CreateTreeHistory passes as icons, e.g. 9 for method and 16 for sample info.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileViewControl));
            this.SelectionViewSplitter = new System.Windows.Forms.SplitContainer();
            this.ContainerDataSelection = new System.Windows.Forms.TreeView();
            this.TypImages = new System.Windows.Forms.ImageList(this.components);
            this.SpektrumContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.DeleteSpecTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ChromatogramContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.EditIntegrationParameterTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ReintegrateChannelTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.splitterToolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.chromatogramToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toASCIITextToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toCSVToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resultsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toCVSToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toExcelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toHTMLToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.chromatogramAndResultsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toHTMLToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.splitterToolStripMenuItem = new System.Windows.Forms.ToolStripSeparator();
            this.DeleteChromatogramTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CalibrationFileContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.saveExternToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ScatterContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SequenceContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.printToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SelectionViewSplitter.Panel1.SuspendLayout();
            this.SelectionViewSplitter.SuspendLayout();
            this.SpektrumContextMenu.SuspendLayout();
            this.ChromatogramContextMenu.SuspendLayout();
            this.CalibrationFileContextMenu.SuspendLayout();
            this.ScatterContextMenu.SuspendLayout();
            this.SequenceContextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // SelectionViewSplitter
            // 
            resources.ApplyResources(this.SelectionViewSplitter, "SelectionViewSplitter");
            this.SelectionViewSplitter.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.SelectionViewSplitter.Name = "SelectionViewSplitter";
            // 
            // SelectionViewSplitter.Panel1
            // 
            resources.ApplyResources(this.SelectionViewSplitter.Panel1, "SelectionViewSplitter.Panel1");
            this.SelectionViewSplitter.Panel1.Controls.Add(this.ContainerDataSelection);
            this.SelectionViewSplitter.Panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaintSpliter1);
            // 
            // SelectionViewSplitter.Panel2
            // 
            resources.ApplyResources(this.SelectionViewSplitter.Panel2, "SelectionViewSplitter.Panel2");
            // 
            // ContainerDataSelection
            // 
            resources.ApplyResources(this.ContainerDataSelection, "ContainerDataSelection");
            this.ContainerDataSelection.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ContainerDataSelection.HideSelection = false;
            this.ContainerDataSelection.ImageList = this.TypImages;
            this.ContainerDataSelection.LineColor = System.Drawing.Color.FromArgb(23, 111, 179);
            this.ContainerDataSelection.Name = "ContainerDataSelection";
            this.ContainerDataSelection.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.OnChangedNodeSlection);
            this.ContainerDataSelection.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
            // 
            // TypImages
            // 
            this.TypImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("TypImages.ImageStream")));
            global::ChrReprocess2.Properties.Resources.FillBlank(this.TypImages, 18);
            this.TypImages.TransparentColor = System.Drawing.Color.Transparent;
            this.TypImages.Images.SetKeyName(0, "MultiChrom.png");
            this.TypImages.Images.SetKeyName(1, "Chrom1.png");
            this.TypImages.Images.SetKeyName(2, "Chrom2.png");
            this.TypImages.Images.SetKeyName(3, "Chrom3.png");
            this.TypImages.Images.SetKeyName(4, "Chrom4.png");
            this.TypImages.Images.SetKeyName(5, "DAD.png");
            this.TypImages.Images.SetKeyName(6, "Spectrum.png");
            this.TypImages.Images.SetKeyName(7, "Autid.png");
            this.TypImages.Images.SetKeyName(8, "MultiSpec.png");
            this.TypImages.Images.SetKeyName(9, "Method.png");
            this.TypImages.Images.SetKeyName(10, "AverageData.png");
            this.TypImages.Images.SetKeyName(11, "Chrom.png");
            this.TypImages.Images.SetKeyName(12, "TransformedChrom.png");
            this.TypImages.Images.SetKeyName(13, "PeakPurityContainer.png");
            this.TypImages.Images.SetKeyName(14, "OptionalTracks.png");
            this.TypImages.Images.SetKeyName(15, "Configuration.png");
            this.TypImages.Images.SetKeyName(16, "SampleInfo16.png");
            this.TypImages.Images.SetKeyName(17, "SequenceType.png");
            // 
            // SpektrumContextMenu
            // 
            resources.ApplyResources(this.SpektrumContextMenu, "SpektrumContextMenu");
            this.SpektrumContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.DeleteSpecTSMenuItem});
            this.SpektrumContextMenu.Name = "SpektrumContextMenu";
            // 
            // DeleteSpecTSMenuItem
            // 
            resources.ApplyResources(this.DeleteSpecTSMenuItem, "DeleteSpecTSMenuItem");
            this.DeleteSpecTSMenuItem.Name = "DeleteSpecTSMenuItem";
            this.DeleteSpecTSMenuItem.Click += new System.EventHandler(this.OnDeleteSpectrum);
            // 
            // ChromatogramContextMenu
            // 
            resources.ApplyResources(this.ChromatogramContextMenu, "ChromatogramContextMenu");
            this.ChromatogramContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.EditIntegrationParameterTSMenuItem,
            this.ReintegrateChannelTSMenuItem,
            this.splitterToolStripMenuItem1,
            this.chromatogramToolStripMenuItem,
            this.resultsToolStripMenuItem,
            this.chromatogramAndResultsToolStripMenuItem,
            this.splitterToolStripMenuItem,
            this.DeleteChromatogramTSMenuItem});
            this.ChromatogramContextMenu.Name = "ChromatogramContextMenu";
            // 
            // EditIntegrationParameterTSMenuItem
            // 
            resources.ApplyResources(this.EditIntegrationParameterTSMenuItem, "EditIntegrationParameterTSMenuItem");
            this.EditIntegrationParameterTSMenuItem.Name = "EditIntegrationParameterTSMenuItem";
            this.EditIntegrationParameterTSMenuItem.Click += new System.EventHandler(this.OnEditIntegrationParameterClicked);
            // 
            // ReintegrateChannelTSMenuItem
            // 
            resources.ApplyResources(this.ReintegrateChannelTSMenuItem, "ReintegrateChannelTSMenuItem");
            this.ReintegrateChannelTSMenuItem.Name = "ReintegrateChannelTSMenuItem";
            this.ReintegrateChannelTSMenuItem.Click += new System.EventHandler(this.OnReintegrationClicked);
            // 
            // splitterToolStripMenuItem1
            // 
            resources.ApplyResources(this.splitterToolStripMenuItem1, "splitterToolStripMenuItem1");
            this.splitterToolStripMenuItem1.Name = "splitterToolStripMenuItem1";
            // 
            // chromatogramToolStripMenuItem
            // 
            resources.ApplyResources(this.chromatogramToolStripMenuItem, "chromatogramToolStripMenuItem");
            this.chromatogramToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toASCIITextToolStripMenuItem,
            this.toCSVToolStripMenuItem});
            this.chromatogramToolStripMenuItem.Name = "chromatogramToolStripMenuItem";
            // 
            // toASCIITextToolStripMenuItem
            // 
            resources.ApplyResources(this.toASCIITextToolStripMenuItem, "toASCIITextToolStripMenuItem");
            this.toASCIITextToolStripMenuItem.Name = "toASCIITextToolStripMenuItem";
            this.toASCIITextToolStripMenuItem.Click += new System.EventHandler(this.OnExportChromatogrammToTextClicked);
            // 
            // toCSVToolStripMenuItem
            // 
            resources.ApplyResources(this.toCSVToolStripMenuItem, "toCSVToolStripMenuItem");
            this.toCSVToolStripMenuItem.Name = "toCSVToolStripMenuItem";
            this.toCSVToolStripMenuItem.Click += new System.EventHandler(this.OnExportChromatogrammToCSVClicked);
            // 
            // resultsToolStripMenuItem
            // 
            resources.ApplyResources(this.resultsToolStripMenuItem, "resultsToolStripMenuItem");
            this.resultsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toCVSToolStripMenuItem,
            this.toExcelToolStripMenuItem,
            this.toHTMLToolStripMenuItem1});
            this.resultsToolStripMenuItem.Name = "resultsToolStripMenuItem";
            // 
            // toCVSToolStripMenuItem
            // 
            resources.ApplyResources(this.toCVSToolStripMenuItem, "toCVSToolStripMenuItem");
            this.toCVSToolStripMenuItem.Name = "toCVSToolStripMenuItem";
            this.toCVSToolStripMenuItem.Click += new System.EventHandler(this.ExportResultsToCVS);
            // 
            // toExcelToolStripMenuItem
            // 
            resources.ApplyResources(this.toExcelToolStripMenuItem, "toExcelToolStripMenuItem");
            this.toExcelToolStripMenuItem.Name = "toExcelToolStripMenuItem";
            this.toExcelToolStripMenuItem.Click += new System.EventHandler(this.ExportResultsToExcel);
            // 
            // toHTMLToolStripMenuItem1
            // 
            resources.ApplyResources(this.toHTMLToolStripMenuItem1, "toHTMLToolStripMenuItem1");
            this.toHTMLToolStripMenuItem1.Name = "toHTMLToolStripMenuItem1";
            this.toHTMLToolStripMenuItem1.Click += new System.EventHandler(this.ExportResultsToHtml);
            // 
            // chromatogramAndResultsToolStripMenuItem
            // 
            resources.ApplyResources(this.chromatogramAndResultsToolStripMenuItem, "chromatogramAndResultsToolStripMenuItem");
            this.chromatogramAndResultsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toHTMLToolStripMenuItem});
            this.chromatogramAndResultsToolStripMenuItem.Name = "chromatogramAndResultsToolStripMenuItem";
            // 
            // toHTMLToolStripMenuItem
            // 
            resources.ApplyResources(this.toHTMLToolStripMenuItem, "toHTMLToolStripMenuItem");
            this.toHTMLToolStripMenuItem.Name = "toHTMLToolStripMenuItem";
            this.toHTMLToolStripMenuItem.Click += new System.EventHandler(this.OnExportChromAndResultToHTMLClicked);
            // 
            // splitterToolStripMenuItem
            // 
            resources.ApplyResources(this.splitterToolStripMenuItem, "splitterToolStripMenuItem");
            this.splitterToolStripMenuItem.Name = "splitterToolStripMenuItem";
            // 
            // DeleteChromatogramTSMenuItem
            // 
            resources.ApplyResources(this.DeleteChromatogramTSMenuItem, "DeleteChromatogramTSMenuItem");
            this.DeleteChromatogramTSMenuItem.Name = "DeleteChromatogramTSMenuItem";
            this.DeleteChromatogramTSMenuItem.Click += new System.EventHandler(this.OnDeleteChromatogram);
            // 
            // CalibrationFileContextMenu
            // 
            resources.ApplyResources(this.CalibrationFileContextMenu, "CalibrationFileContextMenu");
            this.CalibrationFileContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveExternToolStripMenuItem});
            this.CalibrationFileContextMenu.Name = "CalibrationFileContextMenu";
            // 
            // saveExternToolStripMenuItem
            // 
            resources.ApplyResources(this.saveExternToolStripMenuItem, "saveExternToolStripMenuItem");
            this.saveExternToolStripMenuItem.Name = "saveExternToolStripMenuItem";
            this.saveExternToolStripMenuItem.Click += new System.EventHandler(this.OnSaveCalibrationFile);
            // 
            // ScatterContextMenu
            // 
            resources.ApplyResources(this.ScatterContextMenu, "ScatterContextMenu");
            this.ScatterContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteToolStripMenuItem});
            this.ScatterContextMenu.Name = "ScatterContextMenu";
            this.ScatterContextMenu.Click += new System.EventHandler(this.OnDeleteScatteringCalculation);
            // 
            // deleteToolStripMenuItem
            // 
            resources.ApplyResources(this.deleteToolStripMenuItem, "deleteToolStripMenuItem");
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            // 
            // SequenceContextMenu
            // 
            resources.ApplyResources(this.SequenceContextMenu, "SequenceContextMenu");
            this.SequenceContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.printToolStripMenuItem});
            this.SequenceContextMenu.Name = "SequenceContextMenu";
            // 
            // printToolStripMenuItem
            // 
            resources.ApplyResources(this.printToolStripMenuItem, "printToolStripMenuItem");
            this.printToolStripMenuItem.Name = "printToolStripMenuItem";
            this.printToolStripMenuItem.Click += new System.EventHandler(this.OnPrintSequenceClicked);
            // 
            // FileViewControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.SelectionViewSplitter);
            this.Name = "FileViewControl";
            this.Load += new System.EventHandler(this.OnLoad);
            this.Resize += new System.EventHandler(this.OnResize);
            this.SelectionViewSplitter.Panel1.ResumeLayout(false);
            this.SelectionViewSplitter.ResumeLayout(false);
            this.SpektrumContextMenu.ResumeLayout(false);
            this.ChromatogramContextMenu.ResumeLayout(false);
            this.CalibrationFileContextMenu.ResumeLayout(false);
            this.ScatterContextMenu.ResumeLayout(false);
            this.SequenceContextMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
        
    }
}
