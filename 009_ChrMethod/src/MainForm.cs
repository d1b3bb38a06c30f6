/*
 * Hosts the method editor window. It picks an instrument configuration, embeds a MethodCtrl that
 * edits a MethodContainer, and loads, saves, prints, exports, imports, calibrates and signs method
 * files. LoadMethod and SaveFile are the hubs. Loading takes a "Method" flag file on the file,
 * keeps a separate snapshot in OriginalMethodData and hands the working copy to the control.
 * Saving pulls the copy back from the control, writes it, and records in the method audit trail
 * both the difference to the snapshot and any queued comments. LastSavedFileName, bWriteProtection
 * and the FileSystemWatcher are shared state that many handlers read, and handlers that write the
 * method file switch the watcher off first so the editor's own writes do not raise the reload
 * prompt.
 */
using System;
using System.Collections.Generic;

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.Drawing.Printing;
using System.Xml.Xsl;


using ChrCalib;
using RALRONEX;
using SolbeVo;
using SolbeVo.Method;
using SolbeVo.Calibration;
using EvtaVan;
using LicensData;

using LorsaRia;
using QuasaLix;
using CustomDrawToolStrip = ChrSequence.CustomDrawToolStrip;

namespace ChrMethod
{
    public class MainForm: Form
    {
        /// <summary>
        /// Signature used with Control.Invoke to run OnFileChanged on the UI thread when the
        /// watcher raises its event on another thread.
        /// </summary>
        public delegate void CallVoidVoidFunc();
        /// <summary>
        /// Working copy of the method. SaveFile, MethodChanged and Save As refresh it from
        /// MethodControls.Method before use, because the control holds the edited state.
        /// </summary>
        private MethodContainer MethodData;
        /// <summary>
        /// Snapshot of the method as last loaded or saved. DoMethodAuditTrail diffs MethodData
        /// against it, and CheckForChangedCalculationBase compares calc entries with it. It is null
        /// for a new method or when reloading the file failed, and then no change diff is recorded.
        /// </summary>
        private MethodContainer OriginalMethodData;
        /// <summary>
        /// Embedded editor control. It is created in OnFormShown once an instrument is known and is
        /// null before that.
        /// </summary>
        private MethodCtrl MethodControls;
        /// <summary>
        /// Instrument configuration read in OnFormShown. LoadMethod seeds new methods from its ADC
        /// or DAD section, and ChannelConverion uses its ADC channel list.
        /// </summary>
        private ConfigFileReader Instrument;
        /// <summary>
        /// Current user. Its UserLevel flags gate saving and calibration, its Signum gates signing,
        /// and its Username goes into every audit entry. Lock can replace it.
        /// </summary>
        private ChromUser LoggedUser;
        /// <summary>
        /// Reported to the general audit trail in the FormClosed handler. Within this class it is
        /// assigned only in the constructor.
        /// </summary>
        private ModuleCloseReason _CloseReason;
        /// <summary>
        /// Method path passed at startup. OnFormShown loads it if the file exists.
        /// </summary>
        private string StartUpMet;
        /// <summary>
        /// Instrument file passed at startup. OnFormShown sets it to null when the file is missing,
        /// which makes GetConfigFile ask for a selection.
        /// </summary>
        private string StartUpInstrument;
        /// <summary>
        /// Start folder for the open dialogs. It begins as the instrument's data directory and then
        /// follows the folder of the last file opened.
        /// </summary>
        private string OpenFileDlgStartUpPath;
        /// <summary>
        /// True when the current method is opened read-only. This happens when another valid
        /// "Method" flag file exists, when taking the flag fails, or when the file has a non-empty
        /// history list. It blocks saving, signing and comments, and stops the flag file from being
        /// released on close or reload.
        /// </summary>
        private bool bWriteProtection;
        /// <summary>
        /// Path of the method being edited, or null for a new, never-saved method. Saving, signing,
        /// calibration and the audit trail all require it.
        /// </summary>
        private string LastSavedFileName;
        /// <summary>
        /// Watches the loaded file for content writes. Its Changed events arrive on a worker
        /// thread.
        /// </summary>
        private FileSystemWatcher FileWatcher;
        /// <summary>
        /// Re-entrancy guard that is true while the reload prompt is open, so further change
        /// notifications are ignored until the user answers.
        /// </summary>
        private bool FileChangeEventTriggerer;
        private Licens _License;
        /// <summary>
        /// Title including the instrument name. SetFormText rebuilds the title from it, so method
        /// names never stack up.
        /// </summary>
        private string _OriginalFormTitle;
        /// <summary>
        /// Comments entered from the toolbar, held until the next save writes them into the audit
        /// trail. A non-empty list counts as an unsaved change when closing. The same list object
        /// is handed to MethodAuditTrailForm.
        /// </summary>
        private List<TemporaryAuditTrailComment> _AuditTrailEntrysToAdd;
        /// <summary>
        /// Recent-method list. It is copied into the File menu again after every successful load or
        /// save.
        /// </summary>
        private RecentFileControler _RecentFiles;

        private System.ComponentModel.IContainer components;
        internal System.Windows.Forms.MenuStrip MainMenu;
        internal System.Windows.Forms.ToolStripMenuItem mFile;
        private System.Windows.Forms.ToolStripMenuItem newMethodToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem mOpenMethod;
        internal System.Windows.Forms.ToolStripMenuItem mSaveMethod;
        internal System.Windows.Forms.ToolStripMenuItem mSaveMethodas;
        internal System.Windows.Forms.ToolStripSeparator ToolStripSeparator1;
        internal System.Windows.Forms.ToolStripMenuItem mPrintMethod;
        internal System.Windows.Forms.ToolStripSeparator ToolStripSeparator4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        internal System.Windows.Forms.ToolStripMenuItem mCloseEditor;
        private System.Windows.Forms.Panel MethodControlSpaceHolderPanel;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showOnlineHelpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem AboutBoxTSMenuItem;
        private System.Windows.Forms.ToolStripMenuItem extrasToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem HelpContentTSMenuItem;
        private System.Windows.Forms.ToolStripMenuItem CalibrationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem DirectOnePointTSMenuItem;
        private System.Windows.Forms.ToolStripMenuItem MethodAuditTrailTSMenuItem;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private CustomDrawToolStrip MainToolStrip;
        private System.Windows.Forms.ToolStripButton ToolStripSaveMethod;
        private System.Windows.Forms.ToolStripButton ToolStripSaveMethodas;
        private System.Windows.Forms.ToolStripButton HistoryTSItem;
        private System.Windows.Forms.ToolStripMenuItem ExportMethodTSItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem directMultiLevelCalibrationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem directAverageCalibrationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem RecentFilesTSItem;
        private System.Windows.Forms.ToolStripMenuItem ImportMethodTSItem;
        private System.Windows.Forms.ToolStripMenuItem ImportTTTSMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ImportChannelSettingsTSMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ImportCalculationTSMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ImportDocTSMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ActualizeDocumentationTSMenuItem;
        private System.Windows.Forms.ToolStripDropDownButton SignGeneralTSMenuItem;
        private System.Windows.Forms.ToolStripMenuItem signGeneralToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem signPeakTableToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem signTimeTableToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton AuditCommentTSMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveSignToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem generalSignatureToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem signPeakTableToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem signTimeTableToolStripMenuItem1;
 
        #region Windows Form Designer erzeugter Code

        /// <summary>
        /// Releases the designer components before base disposal. The embedded MethodControls is
        /// destroyed in OnFormClosing, not here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(disposing && components!=null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the menu and toolbar. Several entries share one handler so that menu and toolbar
        /// act alike: open (menu and first button), save, save as, audit trail (menu and history
        /// button), and the three signature entries in both the File submenu and the toolbar
        /// drop-down. The recent-files item sits between separators tagged "Start" and "End", and
        /// its submenu is filled at runtime. The FormClosed event goes to the OnClosed(object,
        /// FormClosedEventArgs) method, not the OnClosed(EventArgs) override.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.MainMenu = new System.Windows.Forms.MenuStrip();
            this.mFile = new System.Windows.Forms.ToolStripMenuItem();
            this.newMethodToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mOpenMethod = new System.Windows.Forms.ToolStripMenuItem();
            this.ImportMethodTSItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ImportTTTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ImportChannelSettingsTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ImportCalculationTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ImportDocTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mSaveMethod = new System.Windows.Forms.ToolStripMenuItem();
            this.mSaveMethodas = new System.Windows.Forms.ToolStripMenuItem();
            this.saveSignToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.generalSignatureToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.signPeakTableToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.signTimeTableToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.ExportMethodTSItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mPrintMethod = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.RecentFilesTSItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.mCloseEditor = new System.Windows.Forms.ToolStripMenuItem();
            this.extrasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MethodAuditTrailTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ActualizeDocumentationTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CalibrationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DirectOnePointTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.directAverageCalibrationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.directMultiLevelCalibrationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpContentTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showOnlineHelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AboutBoxTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MethodControlSpaceHolderPanel = new System.Windows.Forms.Panel();
            this.MainToolStrip = new CustomDrawToolStrip();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.ToolStripSaveMethod = new System.Windows.Forms.ToolStripButton();
            this.ToolStripSaveMethodas = new System.Windows.Forms.ToolStripButton();
            this.HistoryTSItem = new System.Windows.Forms.ToolStripButton();
            this.SignGeneralTSMenuItem = new System.Windows.Forms.ToolStripDropDownButton();
            this.signGeneralToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.signPeakTableToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.signTimeTableToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AuditCommentTSMenuItem = new System.Windows.Forms.ToolStripButton();
            this.MainMenu.SuspendLayout();
            this.MainToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // MainMenu
            // 
            this.MainMenu.AccessibleDescription = null;
            this.MainMenu.AccessibleName = null;
            resources.ApplyResources(this.MainMenu, "MainMenu");
            this.MainMenu.BackColor = System.Drawing.Color.FromArgb(229, 237, 250);
            this.MainMenu.BackgroundImage = null;
            this.MainMenu.Font = null;
            this.MainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.mFile,
                this.extrasToolStripMenuItem,
                this.CalibrationToolStripMenuItem,
                this.helpToolStripMenuItem});
            this.MainMenu.MdiWindowListItem = this.mFile;
            this.MainMenu.Name = "MainMenu";
            // 
            // mFile
            // 
            this.mFile.AccessibleDescription = null;
            this.mFile.AccessibleName = null;
            resources.ApplyResources(this.mFile, "mFile");
            this.mFile.BackgroundImage = null;
            this.mFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.newMethodToolStripMenuItem,
                this.mOpenMethod,
                this.ImportMethodTSItem,
                this.toolStripSeparator2,
                this.mSaveMethod,
                this.mSaveMethodas,
                this.saveSignToolStripMenuItem,
                this.ExportMethodTSItem,
                this.ToolStripSeparator1,
                this.mPrintMethod,
                this.ToolStripSeparator4,
                this.RecentFilesTSItem,
                this.toolStripSeparator5,
                this.mCloseEditor});
            this.mFile.Name = "mFile";
            this.mFile.ShortcutKeyDisplayString = null;
            // 
            // newMethodToolStripMenuItem
            // 
            this.newMethodToolStripMenuItem.AccessibleDescription = null;
            this.newMethodToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.newMethodToolStripMenuItem, "newMethodToolStripMenuItem");
            this.newMethodToolStripMenuItem.BackgroundImage = null;
            this.newMethodToolStripMenuItem.Image = ChrMethod.Properties.Resources.Generic_Document;
            this.newMethodToolStripMenuItem.Name = "newMethodToolStripMenuItem";
            this.newMethodToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.newMethodToolStripMenuItem.Click += new System.EventHandler(this.OnNewMethod);
            // 
            // mOpenMethod
            // 
            this.mOpenMethod.AccessibleDescription = null;
            this.mOpenMethod.AccessibleName = null;
            resources.ApplyResources(this.mOpenMethod, "mOpenMethod");
            this.mOpenMethod.BackgroundImage = null;
            this.mOpenMethod.Image = ChrMethod.Properties.Resources.Folder_Open;
            this.mOpenMethod.Name = "mOpenMethod";
            this.mOpenMethod.ShortcutKeyDisplayString = null;
            this.mOpenMethod.Click += new System.EventHandler(this.OnOpenMethod);
            // 
            // ImportMethodTSItem
            // 
            this.ImportMethodTSItem.AccessibleDescription = null;
            this.ImportMethodTSItem.AccessibleName = null;
            resources.ApplyResources(this.ImportMethodTSItem, "ImportMethodTSItem");
            this.ImportMethodTSItem.BackgroundImage = null;
            this.ImportMethodTSItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.ImportTTTSMenuItem,
                this.ImportChannelSettingsTSMenuItem,
                this.ImportCalculationTSMenuItem,
                this.ImportDocTSMenuItem});
            this.ImportMethodTSItem.Name = "ImportMethodTSItem";
            this.ImportMethodTSItem.ShortcutKeyDisplayString = null;
            // 
            // ImportTTTSMenuItem
            // 
            this.ImportTTTSMenuItem.AccessibleDescription = null;
            this.ImportTTTSMenuItem.AccessibleName = null;
            resources.ApplyResources(this.ImportTTTSMenuItem, "ImportTTTSMenuItem");
            this.ImportTTTSMenuItem.BackgroundImage = null;
            this.ImportTTTSMenuItem.Name = "ImportTTTSMenuItem";
            this.ImportTTTSMenuItem.ShortcutKeyDisplayString = null;
            this.ImportTTTSMenuItem.Click += new System.EventHandler(this.OnImportTimeTable);
            // 
            // ImportChannelSettingsTSMenuItem
            // 
            this.ImportChannelSettingsTSMenuItem.AccessibleDescription = null;
            this.ImportChannelSettingsTSMenuItem.AccessibleName = null;
            resources.ApplyResources(this.ImportChannelSettingsTSMenuItem, "ImportChannelSettingsTSMenuItem");
            this.ImportChannelSettingsTSMenuItem.BackgroundImage = null;
            this.ImportChannelSettingsTSMenuItem.Name = "ImportChannelSettingsTSMenuItem";
            this.ImportChannelSettingsTSMenuItem.ShortcutKeyDisplayString = null;
            this.ImportChannelSettingsTSMenuItem.Click += new System.EventHandler(this.OnImportChannelSettings);
            // 
            // ImportCalculationTSMenuItem
            // 
            this.ImportCalculationTSMenuItem.AccessibleDescription = null;
            this.ImportCalculationTSMenuItem.AccessibleName = null;
            resources.ApplyResources(this.ImportCalculationTSMenuItem, "ImportCalculationTSMenuItem");
            this.ImportCalculationTSMenuItem.BackgroundImage = null;
            this.ImportCalculationTSMenuItem.Name = "ImportCalculationTSMenuItem";
            this.ImportCalculationTSMenuItem.ShortcutKeyDisplayString = null;
            this.ImportCalculationTSMenuItem.Click += new System.EventHandler(this.OnImportCalculationParameter);
            // 
            // ImportDocTSMenuItem
            // 
            this.ImportDocTSMenuItem.AccessibleDescription = null;
            this.ImportDocTSMenuItem.AccessibleName = null;
            resources.ApplyResources(this.ImportDocTSMenuItem, "ImportDocTSMenuItem");
            this.ImportDocTSMenuItem.BackgroundImage = null;
            this.ImportDocTSMenuItem.Name = "ImportDocTSMenuItem";
            this.ImportDocTSMenuItem.ShortcutKeyDisplayString = null;
            this.ImportDocTSMenuItem.Click += new System.EventHandler(this.OnImportDocumentation);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.AccessibleDescription = null;
            this.toolStripSeparator2.AccessibleName = null;
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // mSaveMethod
            // 
            this.mSaveMethod.AccessibleDescription = null;
            this.mSaveMethod.AccessibleName = null;
            resources.ApplyResources(this.mSaveMethod, "mSaveMethod");
            this.mSaveMethod.BackgroundImage = null;
            this.mSaveMethod.Image = ChrMethod.Properties.Resources.Save;
            this.mSaveMethod.Name = "mSaveMethod";
            this.mSaveMethod.ShortcutKeyDisplayString = null;
            this.mSaveMethod.Click += new System.EventHandler(this.OnSaveMethod);
            // 
            // mSaveMethodas
            // 
            this.mSaveMethodas.AccessibleDescription = null;
            this.mSaveMethodas.AccessibleName = null;
            resources.ApplyResources(this.mSaveMethodas, "mSaveMethodas");
            this.mSaveMethodas.BackgroundImage = null;
            this.mSaveMethodas.Image = ChrMethod.Properties.Resources.SaveAs;
            this.mSaveMethodas.Name = "mSaveMethodas";
            this.mSaveMethodas.ShortcutKeyDisplayString = null;
            this.mSaveMethodas.Click += new System.EventHandler(this.OnMethodSaveAs);
            // 
            // saveSignToolStripMenuItem
            // 
            this.saveSignToolStripMenuItem.AccessibleDescription = null;
            this.saveSignToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.saveSignToolStripMenuItem, "saveSignToolStripMenuItem");
            this.saveSignToolStripMenuItem.BackgroundImage = null;
            this.saveSignToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.generalSignatureToolStripMenuItem,
                this.signPeakTableToolStripMenuItem1,
                this.signTimeTableToolStripMenuItem1});
            this.saveSignToolStripMenuItem.Image = ChrMethod.Properties.Resources.SignumMenu;
            this.saveSignToolStripMenuItem.Name = "saveSignToolStripMenuItem";
            this.saveSignToolStripMenuItem.ShortcutKeyDisplayString = null;
            // 
            // generalSignatureToolStripMenuItem
            // 
            this.generalSignatureToolStripMenuItem.AccessibleDescription = null;
            this.generalSignatureToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.generalSignatureToolStripMenuItem, "generalSignatureToolStripMenuItem");
            this.generalSignatureToolStripMenuItem.BackgroundImage = null;
            this.generalSignatureToolStripMenuItem.Name = "generalSignatureToolStripMenuItem";
            this.generalSignatureToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.generalSignatureToolStripMenuItem.Click += new System.EventHandler(this.OnSignGeneral);
            // 
            // signPeakTableToolStripMenuItem1
            // 
            this.signPeakTableToolStripMenuItem1.AccessibleDescription = null;
            this.signPeakTableToolStripMenuItem1.AccessibleName = null;
            resources.ApplyResources(this.signPeakTableToolStripMenuItem1, "signPeakTableToolStripMenuItem1");
            this.signPeakTableToolStripMenuItem1.BackgroundImage = null;
            this.signPeakTableToolStripMenuItem1.Name = "signPeakTableToolStripMenuItem1";
            this.signPeakTableToolStripMenuItem1.ShortcutKeyDisplayString = null;
            this.signPeakTableToolStripMenuItem1.Click += new System.EventHandler(this.OnSignPeakTable);
            // 
            // signTimeTableToolStripMenuItem1
            // 
            this.signTimeTableToolStripMenuItem1.AccessibleDescription = null;
            this.signTimeTableToolStripMenuItem1.AccessibleName = null;
            resources.ApplyResources(this.signTimeTableToolStripMenuItem1, "signTimeTableToolStripMenuItem1");
            this.signTimeTableToolStripMenuItem1.BackgroundImage = null;
            this.signTimeTableToolStripMenuItem1.Name = "signTimeTableToolStripMenuItem1";
            this.signTimeTableToolStripMenuItem1.ShortcutKeyDisplayString = null;
            this.signTimeTableToolStripMenuItem1.Click += new System.EventHandler(this.OnSignTimeTable);
            // 
            // ExportMethodTSItem
            // 
            this.ExportMethodTSItem.AccessibleDescription = null;
            this.ExportMethodTSItem.AccessibleName = null;
            resources.ApplyResources(this.ExportMethodTSItem, "ExportMethodTSItem");
            this.ExportMethodTSItem.BackgroundImage = null;
            this.ExportMethodTSItem.Name = "ExportMethodTSItem";
            this.ExportMethodTSItem.ShortcutKeyDisplayString = null;
            this.ExportMethodTSItem.Click += new System.EventHandler(this.OnExportMethod);
            // 
            // ToolStripSeparator1
            // 
            this.ToolStripSeparator1.AccessibleDescription = null;
            this.ToolStripSeparator1.AccessibleName = null;
            resources.ApplyResources(this.ToolStripSeparator1, "ToolStripSeparator1");
            this.ToolStripSeparator1.Name = "ToolStripSeparator1";
            // 
            // mPrintMethod
            // 
            this.mPrintMethod.AccessibleDescription = null;
            this.mPrintMethod.AccessibleName = null;
            resources.ApplyResources(this.mPrintMethod, "mPrintMethod");
            this.mPrintMethod.BackgroundImage = null;
            this.mPrintMethod.Image = ChrMethod.Properties.Resources.Printer;
            this.mPrintMethod.Name = "mPrintMethod";
            this.mPrintMethod.ShortcutKeyDisplayString = null;
            this.mPrintMethod.Click += new System.EventHandler(this.OnPrintClicked);
            // 
            // ToolStripSeparator4
            // 
            this.ToolStripSeparator4.AccessibleDescription = null;
            this.ToolStripSeparator4.AccessibleName = null;
            resources.ApplyResources(this.ToolStripSeparator4, "ToolStripSeparator4");
            this.ToolStripSeparator4.Name = "ToolStripSeparator4";
            this.ToolStripSeparator4.Tag = "Start";
            // 
            // RecentFilesTSItem
            // 
            this.RecentFilesTSItem.AccessibleDescription = null;
            this.RecentFilesTSItem.AccessibleName = null;
            resources.ApplyResources(this.RecentFilesTSItem, "RecentFilesTSItem");
            this.RecentFilesTSItem.BackgroundImage = null;
            this.RecentFilesTSItem.Name = "RecentFilesTSItem";
            this.RecentFilesTSItem.ShortcutKeyDisplayString = null;
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.AccessibleDescription = null;
            this.toolStripSeparator5.AccessibleName = null;
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Tag = "End";
            // 
            // mCloseEditor
            // 
            this.mCloseEditor.AccessibleDescription = null;
            this.mCloseEditor.AccessibleName = null;
            resources.ApplyResources(this.mCloseEditor, "mCloseEditor");
            this.mCloseEditor.BackgroundImage = null;
            this.mCloseEditor.Name = "mCloseEditor";
            this.mCloseEditor.ShortcutKeyDisplayString = null;
            this.mCloseEditor.Click += new System.EventHandler(this.OnClose);
            // 
            // extrasToolStripMenuItem
            // 
            this.extrasToolStripMenuItem.AccessibleDescription = null;
            this.extrasToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.extrasToolStripMenuItem, "extrasToolStripMenuItem");
            this.extrasToolStripMenuItem.BackgroundImage = null;
            this.extrasToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.MethodAuditTrailTSMenuItem,
                this.ActualizeDocumentationTSMenuItem});
            this.extrasToolStripMenuItem.Name = "extrasToolStripMenuItem";
            this.extrasToolStripMenuItem.ShortcutKeyDisplayString = null;
            // 
            // MethodAuditTrailTSMenuItem
            // 
            this.MethodAuditTrailTSMenuItem.AccessibleDescription = null;
            this.MethodAuditTrailTSMenuItem.AccessibleName = null;
            resources.ApplyResources(this.MethodAuditTrailTSMenuItem, "MethodAuditTrailTSMenuItem");
            this.MethodAuditTrailTSMenuItem.BackgroundImage = null;
            this.MethodAuditTrailTSMenuItem.Image = ChrMethod.Properties.Resources.MethodProtokoll;
            this.MethodAuditTrailTSMenuItem.Name = "MethodAuditTrailTSMenuItem";
            this.MethodAuditTrailTSMenuItem.ShortcutKeyDisplayString = null;
            this.MethodAuditTrailTSMenuItem.Click += new System.EventHandler(this.OnMethodAuditTrailClicked);
            // 
            // ActualizeDocumentationTSMenuItem
            // 
            this.ActualizeDocumentationTSMenuItem.AccessibleDescription = null;
            this.ActualizeDocumentationTSMenuItem.AccessibleName = null;
            resources.ApplyResources(this.ActualizeDocumentationTSMenuItem, "ActualizeDocumentationTSMenuItem");
            this.ActualizeDocumentationTSMenuItem.BackgroundImage = null;
            this.ActualizeDocumentationTSMenuItem.Name = "ActualizeDocumentationTSMenuItem";
            this.ActualizeDocumentationTSMenuItem.ShortcutKeyDisplayString = null;
            this.ActualizeDocumentationTSMenuItem.Click += new System.EventHandler(this.OnActualizeDocumentation);
            // 
            // CalibrationToolStripMenuItem
            // 
            this.CalibrationToolStripMenuItem.AccessibleDescription = null;
            this.CalibrationToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.CalibrationToolStripMenuItem, "CalibrationToolStripMenuItem");
            this.CalibrationToolStripMenuItem.BackgroundImage = null;
            this.CalibrationToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.DirectOnePointTSMenuItem,
                this.directAverageCalibrationToolStripMenuItem,
                this.directMultiLevelCalibrationToolStripMenuItem});
            this.CalibrationToolStripMenuItem.Name = "CalibrationToolStripMenuItem";
            this.CalibrationToolStripMenuItem.ShortcutKeyDisplayString = null;
            // 
            // DirectOnePointTSMenuItem
            // 
            this.DirectOnePointTSMenuItem.AccessibleDescription = null;
            this.DirectOnePointTSMenuItem.AccessibleName = null;
            resources.ApplyResources(this.DirectOnePointTSMenuItem, "DirectOnePointTSMenuItem");
            this.DirectOnePointTSMenuItem.BackgroundImage = null;
            this.DirectOnePointTSMenuItem.Image = ChrMethod.Properties.Resources.OnePoint;
            this.DirectOnePointTSMenuItem.Name = "DirectOnePointTSMenuItem";
            this.DirectOnePointTSMenuItem.ShortcutKeyDisplayString = null;
            this.DirectOnePointTSMenuItem.Click += new System.EventHandler(this.OnDirectOnePointCalibrationClicked);
            // 
            // directAverageCalibrationToolStripMenuItem
            // 
            this.directAverageCalibrationToolStripMenuItem.AccessibleDescription = null;
            this.directAverageCalibrationToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.directAverageCalibrationToolStripMenuItem, "directAverageCalibrationToolStripMenuItem");
            this.directAverageCalibrationToolStripMenuItem.BackgroundImage = null;
            this.directAverageCalibrationToolStripMenuItem.Image = ChrMethod.Properties.Resources.Average;
            this.directAverageCalibrationToolStripMenuItem.Name = "directAverageCalibrationToolStripMenuItem";
            this.directAverageCalibrationToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.directAverageCalibrationToolStripMenuItem.Click += new System.EventHandler(this.OnDirectAverageCalibrationClicked);
            // 
            // directMultiLevelCalibrationToolStripMenuItem
            // 
            this.directMultiLevelCalibrationToolStripMenuItem.AccessibleDescription = null;
            this.directMultiLevelCalibrationToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.directMultiLevelCalibrationToolStripMenuItem, "directMultiLevelCalibrationToolStripMenuItem");
            this.directMultiLevelCalibrationToolStripMenuItem.BackgroundImage = null;
            this.directMultiLevelCalibrationToolStripMenuItem.Image = ChrMethod.Properties.Resources.Multi;
            this.directMultiLevelCalibrationToolStripMenuItem.Name = "directMultiLevelCalibrationToolStripMenuItem";
            this.directMultiLevelCalibrationToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.directMultiLevelCalibrationToolStripMenuItem.Click += new System.EventHandler(this.OnDirectMultiLevelCalibrationClicked);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.AccessibleDescription = null;
            this.helpToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.helpToolStripMenuItem, "helpToolStripMenuItem");
            this.helpToolStripMenuItem.BackgroundImage = null;
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.HelpContentTSMenuItem,
                this.showOnlineHelpToolStripMenuItem,
                this.AboutBoxTSMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.ShortcutKeyDisplayString = null;
            // 
            // HelpContentTSMenuItem
            // 
            this.HelpContentTSMenuItem.AccessibleDescription = null;
            this.HelpContentTSMenuItem.AccessibleName = null;
            resources.ApplyResources(this.HelpContentTSMenuItem, "HelpContentTSMenuItem");
            this.HelpContentTSMenuItem.BackgroundImage = null;
            this.HelpContentTSMenuItem.Name = "HelpContentTSMenuItem";
            this.HelpContentTSMenuItem.ShortcutKeyDisplayString = null;
            this.HelpContentTSMenuItem.Click += new System.EventHandler(this.OnShowHelp);
            // 
            // showOnlineHelpToolStripMenuItem
            // 
            this.showOnlineHelpToolStripMenuItem.AccessibleDescription = null;
            this.showOnlineHelpToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.showOnlineHelpToolStripMenuItem, "showOnlineHelpToolStripMenuItem");
            this.showOnlineHelpToolStripMenuItem.BackgroundImage = null;
            this.showOnlineHelpToolStripMenuItem.CheckOnClick = true;
            this.showOnlineHelpToolStripMenuItem.Name = "showOnlineHelpToolStripMenuItem";
            this.showOnlineHelpToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.showOnlineHelpToolStripMenuItem.Click += new System.EventHandler(this.OnClickOnlineHelp);
            // 
            // AboutBoxTSMenuItem
            // 
            this.AboutBoxTSMenuItem.AccessibleDescription = null;
            this.AboutBoxTSMenuItem.AccessibleName = null;
            resources.ApplyResources(this.AboutBoxTSMenuItem, "AboutBoxTSMenuItem");
            this.AboutBoxTSMenuItem.BackgroundImage = null;
            this.AboutBoxTSMenuItem.Name = "AboutBoxTSMenuItem";
            this.AboutBoxTSMenuItem.ShortcutKeyDisplayString = null;
            this.AboutBoxTSMenuItem.Click += new System.EventHandler(this.OnShowAboutBox);
            // 
            // MethodControlSpaceHolderPanel
            // 
            this.MethodControlSpaceHolderPanel.AccessibleDescription = null;
            this.MethodControlSpaceHolderPanel.AccessibleName = null;
            resources.ApplyResources(this.MethodControlSpaceHolderPanel, "MethodControlSpaceHolderPanel");
            this.MethodControlSpaceHolderPanel.BackgroundImage = null;
            this.MethodControlSpaceHolderPanel.Font = null;
            this.MethodControlSpaceHolderPanel.Name = "MethodControlSpaceHolderPanel";
            // 
            // MainToolStrip
            // 
            this.MainToolStrip.AccessibleDescription = null;
            this.MainToolStrip.AccessibleName = null;
            resources.ApplyResources(this.MainToolStrip, "MainToolStrip");
            this.MainToolStrip.BackgroundImage = null;
            this.MainToolStrip.Font = null;
            this.MainToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.MainToolStrip.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.MainToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.toolStripButton1,
                this.ToolStripSaveMethod,
                this.ToolStripSaveMethodas,
                this.HistoryTSItem,
                this.SignGeneralTSMenuItem,
                this.AuditCommentTSMenuItem});
            this.MainToolStrip.Name = "MainToolStrip";
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.AccessibleDescription = null;
            this.toolStripButton1.AccessibleName = null;
            resources.ApplyResources(this.toolStripButton1, "toolStripButton1");
            this.toolStripButton1.BackgroundImage = null;
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton1.Image = ChrMethod.Properties.Resources.Folder_Open;
            this.toolStripButton1.Margin = new System.Windows.Forms.Padding(6, 2, 0, 4);
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Click += new System.EventHandler(this.OnOpenMethod);
            // 
            // ToolStripSaveMethod
            // 
            this.ToolStripSaveMethod.AccessibleDescription = null;
            this.ToolStripSaveMethod.AccessibleName = null;
            resources.ApplyResources(this.ToolStripSaveMethod, "ToolStripSaveMethod");
            this.ToolStripSaveMethod.BackgroundImage = null;
            this.ToolStripSaveMethod.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ToolStripSaveMethod.Image = ChrMethod.Properties.Resources.Save;
            this.ToolStripSaveMethod.Margin = new System.Windows.Forms.Padding(3, 2, 0, 2);
            this.ToolStripSaveMethod.Name = "ToolStripSaveMethod";
            this.ToolStripSaveMethod.Click += new System.EventHandler(this.OnSaveMethod);
            // 
            // ToolStripSaveMethodas
            // 
            this.ToolStripSaveMethodas.AccessibleDescription = null;
            this.ToolStripSaveMethodas.AccessibleName = null;
            resources.ApplyResources(this.ToolStripSaveMethodas, "ToolStripSaveMethodas");
            this.ToolStripSaveMethodas.BackgroundImage = null;
            this.ToolStripSaveMethodas.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ToolStripSaveMethodas.Image = ChrMethod.Properties.Resources.SaveAs;
            this.ToolStripSaveMethodas.Margin = new System.Windows.Forms.Padding(3, 2, 0, 2);
            this.ToolStripSaveMethodas.Name = "ToolStripSaveMethodas";
            this.ToolStripSaveMethodas.Click += new System.EventHandler(this.OnMethodSaveAs);
            // 
            // HistoryTSItem
            // 
            this.HistoryTSItem.AccessibleDescription = null;
            this.HistoryTSItem.AccessibleName = null;
            resources.ApplyResources(this.HistoryTSItem, "HistoryTSItem");
            this.HistoryTSItem.BackgroundImage = null;
            this.HistoryTSItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.HistoryTSItem.Image = ChrMethod.Properties.Resources.MethodProtokoll;
            this.HistoryTSItem.Margin = new System.Windows.Forms.Padding(15, 2, 0, 2);
            this.HistoryTSItem.Name = "HistoryTSItem";
            this.HistoryTSItem.Click += new System.EventHandler(this.OnMethodAuditTrailClicked);
            // 
            // SignGeneralTSMenuItem
            // 
            this.SignGeneralTSMenuItem.AccessibleDescription = null;
            this.SignGeneralTSMenuItem.AccessibleName = null;
            resources.ApplyResources(this.SignGeneralTSMenuItem, "SignGeneralTSMenuItem");
            this.SignGeneralTSMenuItem.BackgroundImage = null;
            this.SignGeneralTSMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.SignGeneralTSMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.signGeneralToolStripMenuItem,
                this.signPeakTableToolStripMenuItem,
                this.signTimeTableToolStripMenuItem});
            this.SignGeneralTSMenuItem.Margin = new System.Windows.Forms.Padding(15, 1, 0, 2);
            this.SignGeneralTSMenuItem.Name = "SignGeneralTSMenuItem";
            // 
            // signGeneralToolStripMenuItem
            // 
            this.signGeneralToolStripMenuItem.AccessibleDescription = null;
            this.signGeneralToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.signGeneralToolStripMenuItem, "signGeneralToolStripMenuItem");
            this.signGeneralToolStripMenuItem.BackgroundImage = null;
            this.signGeneralToolStripMenuItem.Name = "signGeneralToolStripMenuItem";
            this.signGeneralToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.signGeneralToolStripMenuItem.Click += new System.EventHandler(this.OnSignGeneral);
            // 
            // signPeakTableToolStripMenuItem
            // 
            this.signPeakTableToolStripMenuItem.AccessibleDescription = null;
            this.signPeakTableToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.signPeakTableToolStripMenuItem, "signPeakTableToolStripMenuItem");
            this.signPeakTableToolStripMenuItem.BackgroundImage = null;
            this.signPeakTableToolStripMenuItem.Name = "signPeakTableToolStripMenuItem";
            this.signPeakTableToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.signPeakTableToolStripMenuItem.Click += new System.EventHandler(this.OnSignPeakTable);
            // 
            // signTimeTableToolStripMenuItem
            // 
            this.signTimeTableToolStripMenuItem.AccessibleDescription = null;
            this.signTimeTableToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.signTimeTableToolStripMenuItem, "signTimeTableToolStripMenuItem");
            this.signTimeTableToolStripMenuItem.BackgroundImage = null;
            this.signTimeTableToolStripMenuItem.Name = "signTimeTableToolStripMenuItem";
            this.signTimeTableToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.signTimeTableToolStripMenuItem.Click += new System.EventHandler(this.OnSignTimeTable);
            // 
            // AuditCommentTSMenuItem
            // 
            this.AuditCommentTSMenuItem.AccessibleDescription = null;
            this.AuditCommentTSMenuItem.AccessibleName = null;
            resources.ApplyResources(this.AuditCommentTSMenuItem, "AuditCommentTSMenuItem");
            this.AuditCommentTSMenuItem.BackgroundImage = null;
            this.AuditCommentTSMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.AuditCommentTSMenuItem.Image = ChrMethod.Properties.Resources.Comment16;
            this.AuditCommentTSMenuItem.Name = "AuditCommentTSMenuItem";
            this.AuditCommentTSMenuItem.Click += new System.EventHandler(this.OnAuditTrailComment);
            // 
            // MainForm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BackgroundImage = null;
            this.Controls.Add(this.MainToolStrip);
            this.Controls.Add(this.MethodControlSpaceHolderPanel);
            this.Controls.Add(this.MainMenu);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.Load += new System.EventHandler(this.OnFormLoad);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaint);
            this.Shown += new System.EventHandler(this.OnFormShown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this.MainMenu.ResumeLayout(false);
            this.MainMenu.PerformLayout();
            this.MainToolStrip.ResumeLayout(false);
            this.MainToolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
        
        /// <summary>
        /// The order matters. InitializeComponent must run first because ApplyPermission and
        /// InsertRecentFilesIntoMenu touch menu items it creates, and LoggedUser must be set before
        /// ApplyPermission reads it. The instrument and the editor control are not created here;
        /// OnFormShown does that.
        /// </summary>
        public MainForm(string InstumentFile,ChromUser User,string StartUpMet)
        {
            //
            // Erforderlich f黵 die Windows Form-Designerunterst黷zung
            //
            InitializeComponent();

            // Double buffering keeps the shadow strip drawn in OnPaint from flickering on repaint.
            this.DoubleBuffered = true;
            

            LoggedUser = User;
            this.StartUpMet = StartUpMet;
			this.StartUpInstrument = InstumentFile;

            // Placeholder container, so MethodData is not null before the first load.
            MethodData = new MethodContainer();

            OriginalMethodData=null;

            _AuditTrailEntrysToAdd = new List<TemporaryAuditTrailComment>();

            _CloseReason=ModuleCloseReason.NoDataSelected;

            // Logs the module opening. It is matched by ModuleClosed in the FormClosed handler.
            GeneralAuditTrail.ModuleOpend(User.Username,ResourceControl.GetString("AuditTrailModuleName"));

            // The watcher has no path yet. OnOpenMethod and SaveFile set Path and Filter before it
            // is enabled.
            FileWatcher=new FileSystemWatcher();
            // Only content writes raise Changed. Renames, attribute and security changes are not
            // reported.
            FileWatcher.NotifyFilter=NotifyFilters.LastWrite;
            FileWatcher.Changed+=new FileSystemEventHandler(FileWatcher_Changed);

            // Reads LoggedUser, which is assigned above.
            ApplyPermission();

            _License=new Licens();
            // The license is loaded from the startup folder. OnPrintClicked reads its Version.
            _License.LoadReprocessStationLicens(Application.StartupPath);

            // The recent-method list kept under this key path is loaded and copied into the File
            // menu.
            _RecentFiles = new RecentFileControler("Software\\BRIDEDEX GmbH\\RecentMethods");
            _RecentFiles.Load();
            InsertRecentFilesIntoMenu();
            
        }

        private void InsertRecentFilesIntoMenu()
        {
            // The submenu is cleared first so entries do not duplicate when the list is inserted
            // again after each load or save.
            this.RecentFilesTSItem.DropDownItems.Clear();
            // Each generated item gets OnOpenRecentFile and, as that handler expects, carries its
            // path in Tag.
            this._RecentFiles.AddToMenu(this.RecentFilesTSItem.DropDownItems,new EventHandler(OnOpenRecentFile));
        }

        private void OnOpenRecentFile(object sender, EventArgs e)
        {
            // Only items whose Tag is a string path are opened. Anything else is ignored.
            if(sender is ToolStripMenuItem && (sender as ToolStripMenuItem).Tag is string)
            {
                // LoadMethod reports missing or unreadable files itself, and any exception is
                // swallowed by RecentFiles_OnLoadMethod.
                this.RecentFiles_OnLoadMethod((string)(sender as ToolStripMenuItem).Tag);
            }
        }

        /// <summary>
        /// Runs on a watcher thread. Raising is switched off while the event is handled, so the
        /// several Changed events one external save can produce do not queue several prompts.
        /// Because Invoke is synchronous, the watcher stays off until the user has answered.
        /// </summary>
        private void FileWatcher_Changed(object sender, FileSystemEventArgs e)
        {
            try
            {
                FileWatcher.EnableRaisingEvents=false;

                // FileChangeEventTriggerer is set while the prompt is showing, so notifications
                // arriving meanwhile are dropped.
                if(e.ChangeType==WatcherChangeTypes.Changed && !FileChangeEventTriggerer)
                {
                    // Marshals to the UI thread because MessageBox and LoadMethod touch controls.
                    this.Invoke(new CallVoidVoidFunc(OnFileChanged));
                }

                // Re-enabled only when no exception occurred. Any exception, for example from
                // Invoke, is swallowed by the empty catch.
                FileWatcher.EnableRaisingEvents=true;
            }
            catch(Exception)
            {}
        }

        /// <summary>
        /// Asks whether to reload the method after it was changed on disk by someone else. The
        /// guard flag is held for the whole prompt.
        /// </summary>
        private void OnFileChanged()
        {
            try
            {
                if(!FileChangeEventTriggerer)
                {
                    FileChangeEventTriggerer=true;

                    if(MessageBox.Show(this,ResourceControl.GetString("FileChangedMessage"),"ChrMethod",MessageBoxButtons.YesNo,MessageBoxIcon.Question)==DialogResult.Yes)
                    {
                        // Reloading replaces the editor's content, the snapshot and the queued
                        // comments with the file on disk, so unsaved edits are lost. LoadMethod
                        // also releases and retakes the flag file.
                        LoadMethod(LastSavedFileName);
                    }


                    // Cleared after the prompt so the next external change is reported again.
                    FileChangeEventTriggerer=false;
                }


            }
            catch(Exception)
            {}
        }

		/// <summary>
		/// Returns false only when LoadMethod throws. A missing or unreadable file is reported by a
		/// message box inside LoadMethod and still returns true here.
		/// </summary>
		private bool RecentFiles_OnLoadMethod(string filename)
		{
			try
			{  
				this.LoadMethod(filename);
			}
			catch(Exception)
			{
				return false;
			}
			return true;
		}
 
       
        /// <summary>
        /// Intercepts the one window message number tested below. The re-login dialog is posted
        /// with BeginInvoke, so it runs after WndProc returns rather than inside message dispatch.
        /// That message is not passed to the base WndProc.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg==0x2B15)  // 04/23/2007 WM_SESSION_MSG) //gesperrt
            {
                // The int argument only satisfies Action<int>. Lock ignores it.
                this.BeginInvoke(new Action<int>(this.Lock), 1); 

                return;
            }
            base.WndProc(ref m);
        }
        

        /// <summary>
        /// Blocks the editor with a login dialog until some user authenticates. Cancelling or
        /// closing the dialog does not end the loop; it is simply shown again. Failed logins show
        /// the UserCtrl failure message, exceptions show an error box, and both keep looping.
        /// </summary>
        private void Lock(int nDummy)
        {
            UserCtrl ctrlUser = new UserCtrl();
            ChromLogIn dlgLogIn  = new ChromLogIn();
            ChromUser authUser=null;

            dlgLogIn.StartPosition=FormStartPosition.CenterParent;
            // The current user name is prefilled, but another user may log in.
            dlgLogIn.Username=LoggedUser.Username;

            while (authUser==null)
            {
                if (dlgLogIn.ShowDialog() == DialogResult.OK)
                {
                    try
                    {                      
                        authUser = ctrlUser.AuthUser(dlgLogIn.Username, dlgLogIn.Passwort);
                                        
                        if (authUser != null)
                        {
                            // When a different user authenticates, LoggedUser is replaced, so
                            // later saves and audit entries carry the new name.
                            if (authUser != LoggedUser) // Nutzer wurde gewechselt
                            {
                                LoggedUser = authUser;
                            }
                        }
                        else
                        {
                            ctrlUser.LogInFailedMessage();
                        }
                    }
                    catch (Exception exp)
                    {
                        MessageBox.Show(exp.Message, "Administration", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }

            }             
        }

        /// <summary>
        /// Closing sequence. The flag is released first. If there are unsaved changes or queued
        /// comments, the user is asked to save. Cancel retakes the flag and aborts the close, Yes
        /// saves with the watcher left off, and No discards. Cleanup runs only if the close goes
        /// ahead.
        /// </summary>
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            // Releases the flag file only when this editor holds it. A write-protected file's flag
            // belongs to another session and is left alone.
            if (File.Exists(LastSavedFileName) && !bWriteProtection)
                FlagFile.CleanFlagFile(LastSavedFileName);  
            
            // MethodChanged reloads the file and compares it with the editor. Queued audit
            // comments count as pending even if the method itself is unchanged.
            if(MethodChanged() || _AuditTrailEntrysToAdd.Count>0)
            {        
                // A new, never-saved method or a write-protected file closes without a prompt.
                if(!bWriteProtection && LastSavedFileName!=null)
                {
                    DialogResult dlg =MessageBox.Show(this,ResourceControl.GetString("SaveOnClosingMessagePart1")+
                        Path.GetFileName(LastSavedFileName)+
                        ResourceControl.GetString("SaveOnClosingMessagePart2"),"ChrMethod",
                        MessageBoxButtons.YesNoCancel,MessageBoxIcon.Question);

                    if(dlg==DialogResult.Cancel)
                    {
                        // The editor stays open, so the lock released above is taken again.
                        if(File.Exists(LastSavedFileName))
                        {
                            try
                            {
                                // If the flag cannot be retaken, the editor falls back to write
                                // protection, so later saves are blocked.
                                FlagFile.DoOpenFlagFile(LastSavedFileName,"Method");
                            }
                            catch(Exception)
                            {
                                bWriteProtection=true;
                            }
                        }
                        e.Cancel=true;
                        return;
                    }
                    else if(dlg==DialogResult.Yes)
                    {
                        // The watcher is switched off so the editor's own save does not raise the
                        // reload prompt. SaveFile(false) keeps it off.
                        FileWatcher.EnableRaisingEvents=false;
                        SaveFile(false);
                    }
                }
            }
            
            // Skipped when this handler, or any earlier one, cancelled the close.
            if(e.Cancel==false)
            {

                // Persists the recent-method list.
                _RecentFiles.Save();

                if(this.MethodControls!=null)
                {
                    // The editor control gets Destroy and then Dispose, in that order.
                    this.MethodControls.Destroy();
                    this.MethodControls.Dispose();
                }
            }
        }

        /// <summary>
        /// The module-closing audit entry is written by the FormClosed handler OnClosed(object,
        /// FormClosedEventArgs), not here.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            
        }
        /// <summary>
        /// Runs once the window is visible. It resolves the instrument, closes the form if there is
        /// none, creates and embeds MethodCtrl, and then loads the startup method if one is given.
        /// Menu handlers rely on MethodControls and Instrument set here.
        /// </summary>
        private void OnFormShown(object sender, EventArgs e)
        {
            if (!File.Exists(StartUpInstrument)) // altes Geraete File aber Project vorhanden
                StartUpInstrument = null;

            // A null path makes GetConfigFile fall back to instrument selection.
            Instrument = GetConfigFile(StartUpInstrument);
            if (Instrument == null)
            {
                Close();
                return;
            }

            else
            {
                // For an instrument file ...\GC1.cfg, the title gains " - [GC1]".
                this.Text += " - [" + Path.GetFileNameWithoutExtension(Instrument.Filename) + "]";

                // Saved so that SetFormText can replace only the method part of the title.
                _OriginalFormTitle=this.Text;

              
				if(Instrument.GetDirectories()!=null)
				{ 
					// The instrument's data directory becomes the first start folder of the open
					// dialogs.
					OpenFileDlgStartUpPath=this.Instrument.GetDirectories().strDataDir;
				}

                // The editor needs the instrument, so it can be built only at this point.
                MethodControls=new MethodCtrl(this.Instrument);

                MethodControls.CurrentUser=this.LoggedUser;
                this.MethodControls.Location=new Point(0,0);
                // Fills the placeholder panel, whose size comes from the form resources.
                this.MethodControls.Size=new Size(this.MethodControlSpaceHolderPanel.Width,this.MethodControlSpaceHolderPanel.Height);
                this.MethodControlSpaceHolderPanel.Controls.Add(MethodControls);

                // From here on, any resizing of the editor resizes the form through
                // OnMethodControlSizeChanged.
                this.MethodControls.SizeChanged+=new EventHandler(OnMethodControlSizeChanged);
                this.MethodControls.ShowMouseOverHelps(false);

				try
				{
					// The icon is looked up next to the instrument file with the same base name:
					// ...\System\GC1.cfg gives ...\System\GC1.ico. Errors are ignored, and the
					// default icon stays.
					string icoFilename=Path.GetDirectoryName(Instrument.Filename)+"\\"+Path.GetFileNameWithoutExtension(Instrument.Filename)+".ico";

					if(File.Exists(icoFilename))
                        this.Icon=new Icon(icoFilename);
				}
				catch(Exception)
				{}

            }

            // A startup path whose file does not exist is ignored without a message.
            if(StartUpMet!=null)
            {
                if(File.Exists(StartUpMet))
                    LoadMethod(StartUpMet);
            }

            
        }

        /// <summary>
        /// Fits the form around the editor as the panel offset plus the control size. With the
        /// panel at (0,55) and a control of 800x600, Size becomes 800x655. This sets the outer
        /// size, including the border.
        /// </summary>
        private void OnMethodControlSizeChanged(object sender, EventArgs e)
        {
            this.Size=new Size(
                this.MethodControlSpaceHolderPanel.Left+this.MethodControls.Width,
                this.MethodControlSpaceHolderPanel.Top+this.MethodControls.Height);
        }


        private void OnClose(object sender, EventArgs e)
        {
            Close();

        }
        /// <summary>
        /// Resolves the instrument configuration. With no path, LoadInstruments scans the System
        /// folder for the user's allowed instruments. If that returns null, the selection dialog is
        /// shown and its choice is returned directly; otherwise the returned path is read below.
        /// Read errors are shown and return null, which makes OnFormShown close the form.
        /// </summary>
        private ConfigFileReader GetConfigFile(string ConfigFile)
        {

            if (ConfigFile == null)
            {
                InstrumentSelection DlgSel = new InstrumentSelection();

                // Looks in the System subfolder of the startup path, limited to the configuration
                // files the user is allowed to use.
                ConfigFile = DlgSel.LoadInstruments(Application.StartupPath + "\\System\\",LoggedUser.AllowedConfigFileList);
                if (ConfigFile == null)
                {
                    DlgSel.ShowDialog();
                    return DlgSel.GetSelInstrument();
                }

            }

            if (ConfigFile != null)
            {
                try
                {
                    ConfigFileReader Conf = new ConfigFileReader(ConfigFile);
                    
                    Conf.ReadFile();
                    return Conf;
                }
                catch (Exception e)
                {
                    MessageBox.Show(this, e.Message, "ChrMethod", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return null;
                }
            }
            else return null;


        }


        /// <summary>
        /// Open handler. The dialog starts in the remembered folder and shows .met and .cfd files.
        /// After a load, it remembers that folder and points the watcher at exactly the chosen
        /// file. Exceptions from the dialog or LoadMethod are shown with a prefix.
        /// </summary>
        private void OnOpenMethod(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog dlg = new OpenFileDialog();

                dlg.Filter = "Method Files(*.met)|*.met|Method from Chromatogram (*.cfd)|*.cfd";
            
                if(this.OpenFileDlgStartUpPath!=null && Directory.Exists(this.OpenFileDlgStartUpPath))
                    dlg.InitialDirectory=this.OpenFileDlgStartUpPath;
            
                if(dlg.ShowDialog()==DialogResult.OK)
                {
                    LoadMethod(dlg.FileName);
                    // The watcher gets its Path and Filter before EnableRaisingEvents is set,
                    // because enabling needs a valid directory.
                    this.OpenFileDlgStartUpPath = Path.GetDirectoryName(dlg.FileName);
                    FileWatcher.Path = OpenFileDlgStartUpPath;
                    FileWatcher.Filter = Path.GetFileName(dlg.FileName);
                    FileWatcher.EnableRaisingEvents = true;
                }
            }
            catch(Exception exp)
            {
                MessageBox.Show(this,ResourceControl.GetString("ExceptionOpening")+exp.Message,"ChrMethod",MessageBoxButtons.OK,MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Offers to save the current file and then resets to a new method built from instrument
        /// defaults. Save is always true, so the prompt depends only on a file name being present
        /// and the file being writable, not on whether anything changed.
        /// </summary>
        private void OnNewMethod(object sender, EventArgs e)
        {
            bool Save=true;
            bool Cancel=false;

            if(Save && LastSavedFileName!=null  && !bWriteProtection)
            {
                DialogResult dlg =MessageBox.Show(this,ResourceControl.GetString("SaveOnClosingMessagePart1")+
                    Path.GetFileName(LastSavedFileName)+
                    ResourceControl.GetString("SaveOnClosingMessagePart2"),"ChrMethod",
                    MessageBoxButtons.YesNoCancel,MessageBoxIcon.Question);

                if(dlg==DialogResult.Cancel)
                {
                    Cancel=true;
                }
                else if(dlg==DialogResult.Yes)
                {
                    FileWatcher.EnableRaisingEvents=false;
                    // Same as on closing: the watcher is switched off first, and SaveFile(false)
                    // keeps it off.
                    SaveFile(false);
                }
                    
                    
            }



            if(!Cancel)
            {
                // A null name makes LoadMethod build default settings and sets LastSavedFileName
                // to null.
                this.LoadMethod((string)null);

                try
                {
                    // A new method has no file on disk to watch.
                    FileWatcher.EnableRaisingEvents=false;
                }
                catch(Exception)
                {}
            }
        }

        /// <summary>
        /// Loads a method file, or builds defaults when the name is null. Steps in order: release
        /// the previous flag, reset protection, check and take the flag for the new file, set
        /// signing and comment UI, load the working copy and a separate snapshot, check the
        /// history, and then (when Create is set) publish to the editor. When the load fails, the
        /// editor keeps the previous method and name.
        /// </summary>
        private void LoadMethod(string MehtodFileName)
        {
            // Uses the previous file's name; LastSavedFileName is overwritten only later, in the
            // Create block.
            if (File.Exists (LastSavedFileName) && !bWriteProtection)
                FlagFile.CleanFlagFile(LastSavedFileName);


            List<FileIOWrapped.cstar_history_entry_wr> Hist;
            bool Create=false;

            // Protection is reset for each file and derived again below.
            bWriteProtection=false;
            mSaveMethod.Enabled=true;
            ToolStripSaveMethod.Enabled=true;
            
            try
            {
                // An existing "Method" flag is either valid, meaning another session has the file
                // open and it becomes read-only, or stale, in which case it is removed. Errors
                // such as no flag file or a null name are ignored.
                FlagFile f=FlagFile.LoadFlagFile(MehtodFileName);
                if(f!=null && f.CustomText!=null && f.CustomText=="Method")
                {
                    if(f.IsFlagFileValid())
                    {
                        MessageBox.Show(this,ResourceControl.GetString("AllreadyOpened"),"ChrMethod",MessageBoxButtons.OK,MessageBoxIcon.Warning);
                        bWriteProtection=true;
                    }
                    else
                        FlagFile.CleanFlagFile(MehtodFileName);
                }
            }
            catch(Exception)
            {}

            if(!bWriteProtection && MehtodFileName!=null )
            {
                try
                {
                    // Takes the flag for this session. Failure to create it means read-only.
                    FlagFile.DoOpenFlagFile(MehtodFileName,"Method");
                }
                catch(Exception)
                {
                    bWriteProtection=true;
                }
            }


			try
			{
				// A null Signum throws here and lands in the catch, so signing is disabled just as
				// for an empty signature.
				SignGeneralTSMenuItem.Enabled=!bWriteProtection && this.LoggedUser.Signum.Length>0;
			}
			catch(Exception)
			{
				SignGeneralTSMenuItem.Enabled=false;

			}

			this.saveSignToolStripMenuItem.Enabled=this.SignGeneralTSMenuItem.Enabled;

            // Comments can be queued only for a writable file.
            AuditCommentTSMenuItem.Enabled=!bWriteProtection;
            
            if(MehtodFileName!=null)
            {
                if(File.Exists(MehtodFileName))
                {

                    // Load returns 0 on success. Any other value is reported, and Create stays
                    // false.
                    if(MethodData.Load(MehtodFileName)!=0)
                    {
                        MessageBox.Show(this,ResourceControl.GetString("ErrorOpening"),"ChrMethod",MessageBoxButtons.OK,MessageBoxIcon.Error);
                    }
                    else
                    {
                        Create=true;
                    }
                    
                    try
                    {
                        // A second, separate instance is loaded from the same file as the audit
                        // baseline, so edits to MethodData do not alter it. Any failure sets it to
                        // null, and then no change diff is recorded.
                        OriginalMethodData=new MethodContainer();

                        if(OriginalMethodData.Load(MehtodFileName)!=0)
                            throw new Exception("");

                    }
                    catch(Exception)
                    {
                        OriginalMethodData=null;
                    }

                    if(Create)
                    {
                        // A non-empty history list makes the file read-only and disables Save.
                        // Save As is not touched.
                        Hist=FileIOWrapped.History(MehtodFileName,FileIOWrapped.CHROMATOGRAMM);
                        if(Hist!=null)
                        {
                            if(Hist.Count!=0)
                            {
                                bWriteProtection=true;
                                mSaveMethod.Enabled=false;
                                ToolStripSaveMethod.Enabled=false;
                            }
                        }
                        
                        MethodControls.OnMethodeOpened(MehtodFileName);
                    }

                    
                    
                }
                else
                {
                    MessageBox.Show(this,ResourceControl.GetString("MethodNotFoundPart1")+MehtodFileName+ResourceControl.GetString("MethodNotFoundPart2"),
                        "ChrMethod",
                        MessageBoxButtons.OK,MessageBoxIcon.Error);
                    // A missing file returns before the Create block, so the current method, name
                    // and editor stay as they were.
                    return;
                }
            }
            else
            {
                
                // A fresh container for a new method, dated today, with both display-filename
                // flags on.
                MethodData=new MethodContainer();
                MethodData.Info.DateTime=DateTime.Now.ToShortDateString();
                MethodData.Info.DisplayFilenameAutoInc=true;
                MethodData.Info.DisplayFilenameMethodFile=true;
                
                // The ADC section takes precedence over DAD. The anChannel values are 1-based: for
                // a list of {2}, ChannelConfig[1] becomes the AD converter channel. A DAD-only
                // instrument types channel 0.
                if(Instrument.GetADC()!=null)
                {
                    if(Instrument.GetADC().anChannel.Length>0)
                    {  
                        MethodData.ChannelConfig[Instrument.GetADC().anChannel[0]-1].Type=ChannelConfiguration.ADCONVERTER;
                    }
                }
                else if(Instrument.GetDAD()!=null)
                {
                    MethodData.ChannelConfig[0].Type=ChannelConfiguration.DAD;
                }



				// Every calc entry gets the same default calculation parameters.
				for(int i=0;i<MethodData.Calc.Count;i++)
				{
					MethodData.Calc[i].MinumumAreaHeight=10.0f;
					MethodData.Calc[i].ColumnLength=125.0f;
				    MethodData.Calc[i].DeadTime=1.0f;
				}


                // Every channel, not only the typed one, gets a run time of 5, slice width and
                // intensity limits from the instrument section, and four integration events at
                // time 0 taken from the instrument defaults.
                for(int iChan=0;iChan<MethodData.ChannelConfig.Count;iChan++)
                {
                    MethodData.ChannelConfig[iChan].RunTime=5.0f;

                    if(Instrument.GetADC()!=null)
                    {
                        MethodData.ChannelConfig[iChan].SliceWidth=Instrument.GetADC().nSlicewidth;
                        
                        MethodData.ChannelConfig[iChan].MaxIntensity=Instrument.GetADC().fMax;
                        MethodData.ChannelConfig[iChan].MinIntensity=Instrument.GetADC().fMin;

                        MethodData.ChannelConfig[iChan].Integration.Add(
                            new Integration(0.0f,Integration.SLOPESENSITIVITY,Instrument.GetADC().nSlopesens));

                        MethodData.ChannelConfig[iChan].Integration.Add(
                            new Integration(0.0f,Integration.SKIMRATIO,Instrument.GetADC().nSkimratio));

                        MethodData.ChannelConfig[iChan].Integration.Add(
                            new Integration(0.0f,Integration.MAXBASELINELEVEL,Instrument.GetADC().nMaxbase));

                        MethodData.ChannelConfig[iChan].Integration.Add(
                            new Integration(0.0f,Integration.PEAKPARAMETER,Instrument.GetADC().nFilter));
                    }
                    else if(Instrument.GetDAD()!=null)
                    {
                        // The DAD wavelength range is written to the method-level DAD config. It
                        // is repeated for each channel with the same values.
                        MethodData.DADConfig.RangeMin=Instrument.GetDAD().fWaveMin;
                        MethodData.DADConfig.RangeMax=Instrument.GetDAD().fWaveMax;

                        MethodData.ChannelConfig[iChan].SliceWidth=Instrument.GetDAD().nSlicewidth;
                        
                        MethodData.ChannelConfig[iChan].MaxIntensity=Instrument.GetDAD().nMax;
                        MethodData.ChannelConfig[iChan].MinIntensity=Instrument.GetDAD().nMin;

                        MethodData.ChannelConfig[iChan].Wave=254; // All Wavelenths default

                        MethodData.ChannelConfig[iChan].Integration.Add(
                            new Integration(0.0f,Integration.SLOPESENSITIVITY,Instrument.GetDAD().nSlopesens));

                        MethodData.ChannelConfig[iChan].Integration.Add(
                            new Integration(0.0f,Integration.SKIMRATIO,Instrument.GetDAD().nSkimratio));

                        MethodData.ChannelConfig[iChan].Integration.Add(
                            new Integration(0.0f,Integration.MAXBASELINELEVEL,Instrument.GetDAD().nMaxbase));

                        MethodData.ChannelConfig[iChan].Integration.Add(
                            new Integration(0.0f,Integration.PEAKPARAMETER,Instrument.GetDAD().nFilter));

                    }

                }

                Create=true;
                // No snapshot for a new method, so its first save writes a fresh audit trail
                // without a diff.
                OriginalMethodData=null;

            }

            if (Create)
            {
                // Becomes null for a new method, which is what the save and audit code check.
                this.LastSavedFileName = MehtodFileName;

                try
                {
                    // A failing update of the recent list is ignored, and the load still
                    // completes.
                    _RecentFiles.AddRecentFiles(MehtodFileName);
                    this.InsertRecentFilesIntoMenu();
                }
                catch(Exception)
                {}

                // Channels are remapped before the container reaches the editor, so the editor
                // shows the remapped layout and a save writes it.
                ChannelConverion();

                // From here on, MethodControls.Method holds the edited state that SaveFile reads
                // back.
                MethodControls.Method = MethodData;  
                MethodControls.LoadedFileName=this.LastSavedFileName;

                this.SetFormText(MehtodFileName);

                // Save needs a writable file and bCanEditMethod. Save As is not changed here.
                mSaveMethod.Enabled=!bWriteProtection && this.LoggedUser.UserLevel.bCanEditMethod;
                ToolStripSaveMethod.Enabled=!bWriteProtection && this.LoggedUser.UserLevel.bCanEditMethod;

                // Queued comments belong to the previous file and are dropped.
                _AuditTrailEntrysToAdd.Clear();
            }

        }

        /// <summary>
        /// Applies only to ADC-only instruments with one element. If the method configures exactly
        /// one channel and it is not the instrument's channel, the user is offered a swap. Example:
        /// anChannel[0]=2 and only index 0 configured; after Yes, ChannelConfig[0] and [1] and
        /// Calc[0] and [1] are swapped, so the configured channel sits at index 1, which is 1-based
        /// channel 2.
        /// </summary>
        public void ChannelConverion()
        {
            if(Instrument.GetADC()!=null && Instrument.GetDAD()==null && Instrument.GetADC().m_nElements==1)
            {
                int ConfiguratedChannel=0;
                int SelectedChannelIndex=-1;
                // Counts channels whose Type is not NOTHING and remembers the first such index.
                for(int i=0;i<this.MethodData.ChannelConfig.Count;i++)
                {
                    if( MethodData.ChannelConfig[i].Type!=ChannelConfiguration.NOTHING)
                    {
                        ConfiguratedChannel++;
                        if(SelectedChannelIndex==-1)
                        {
                            SelectedChannelIndex=i;
                        }
                    }
                }

                // With zero or several configured channels, nothing is changed.
                if(ConfiguratedChannel==1 && SelectedChannelIndex>=0)
                {
                    if(Instrument.GetADC().anChannel[0]!=SelectedChannelIndex+1)
                    {
                        if(MessageBox.Show(this,ResourceControl.GetString("ChannelConvertionMessagePart1")+
                            Instrument.GetADC().anChannel[0]+
                            ResourceControl.GetString("ChannelConvertionMessagePart2")+
                            (SelectedChannelIndex+1)+
                            ResourceControl.GetString("ChannelConvertionMessagePart3"),"ChrMethod",MessageBoxButtons.YesNo,MessageBoxIcon.Question)==DialogResult.Yes)
                        {
                            ChannelConfiguration ChanConfTmp;
                            Calculation CalTmp;

                            // Both lists are swapped together, so each channel keeps its own
                            // calculation settings.
                            ChanConfTmp=this.MethodData.ChannelConfig[Instrument.GetADC().anChannel[0]-1];
                            this.MethodData.ChannelConfig[Instrument.GetADC().anChannel[0]-1]=this.MethodData.ChannelConfig[SelectedChannelIndex];
                            this.MethodData.ChannelConfig[SelectedChannelIndex]=ChanConfTmp;

                            CalTmp=this.MethodData.Calc[Instrument.GetADC().anChannel[0]-1];
                            this.MethodData.Calc[Instrument.GetADC().anChannel[0]-1]=this.MethodData.Calc[SelectedChannelIndex];
                            this.MethodData.Calc[SelectedChannelIndex]=CalTmp;
                        
                        }
                    }
                }

            }
        }


        /// <summary>
        /// Writes the method audit trail after a successful save. With a snapshot or queued
        /// comments, it appends the comments and the change diff to the existing trail. With
        /// neither, it writes a fresh trail. In both cases, the snapshot is then reloaded from the
        /// saved file, so the next save diffs against this one.
        /// </summary>
        private void DoMethodAuditTrail()
        {
            try 
            {
			    if(LastSavedFileName!=null)
			    {
					if(this.OriginalMethodData!=null || this._AuditTrailEntrysToAdd.Count>0)
					{    
						MethodAuditTrail audit=new MethodAuditTrail();
						
						try
						{
							// A missing or unreadable audit trail starts empty.
							audit.Load(this.LastSavedFileName);
						}
						catch(Exception)
						{}

                        foreach(TemporaryAuditTrailComment item in this._AuditTrailEntrysToAdd)
                        {
                            // Each queued comment keeps the user and time from when it was
                            // entered.
                            audit.ApendComment(item.Text,item.User,item.Time);
                        }

                        // Cleared so the comments are not written twice and no longer count as
                        // pending on close.
                        this._AuditTrailEntrysToAdd.Clear();

						// The diff is recorded only when a snapshot exists. For a first save, only
						// the comments are written.
						if(OriginalMethodData!=null)
							audit.ApendMethodChanged(OriginalMethodData,MethodData,LoggedUser.Username);
						
						audit.Save(this.LastSavedFileName,this.LoggedUser.Username);
					}
					else
					{
						// No snapshot and no comments: a fresh audit trail is written to the file,
						// and an empty container is created so that the Load below has an instance
						// to fill.
						new MethodAuditTrail().Save(this.LastSavedFileName,this.LoggedUser.Username);
						this.OriginalMethodData=new MethodContainer();

					}
			    }

                // Reloads the baseline. When called after a Save As has switched the name, this
                // reads the new file.
                this.OriginalMethodData.Load(LastSavedFileName);

            }
            catch(Exception exp)
            {
                // Any failure here is shown, and the method file itself stays saved.
                MessageBox.Show(this,"Failure while processing the Method History: "+exp.Message,"ChromStar 7",MessageBoxButtons.OK,MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Rebuilds the title from the base title. Base "Editor - [GC1]" with "C:\M\a.met" gives
        /// "Editor - [GC1] - [a.met]". A null name leaves the base title.
        /// </summary>
        private void SetFormText(string Filename)
        {
            this.Text=_OriginalFormTitle;

            if(Filename!=null)
                this.Text+=" - ["+Path.GetFileName(Filename)+"]";

        }

        /// <summary>
        /// Save handler. It does nothing for a write-protected file. It switches the watcher off
        /// and asks for a name only when the method has never been saved. If that dialog is
        /// cancelled, LastSavedFileName stays null and SaveFile writes nothing. SaveFile()
        /// re-enables the watcher after a successful write.
        /// </summary>
        private void OnSaveMethod(object sender, EventArgs e)
        {

            if(!bWriteProtection)
            {

                SaveFileDialog dlg = new SaveFileDialog();

                if(this.FileWatcher!=null)
                    FileWatcher.EnableRaisingEvents=false;

                dlg.Filter="Method Files(*.met)|*.met";

                if(LastSavedFileName==null)
                {
                    if(dlg.ShowDialog()==DialogResult.OK)
                    {
                        LastSavedFileName=dlg.FileName;
                        SetFormText(dlg.FileName);
                    }
                }

                SaveFile();
            }
            
        }

        private void SaveFile()
        {
            // Passes true, so the watcher is re-enabled after a successful write.
            SaveFile(true);
        }

        /// <summary>
        /// Core save. EnableFileWatcher false is used on closing and before New, so the watcher
        /// stays off afterwards.
        /// </summary>
        private void SaveFile(bool EnableFileWatcher)
        {
            // Pulls the edited state from the editor.
            MethodData = MethodControls.Method;

            bool CalculationBaseChanged=false;

            if(MethodData==null)
                return;

            MethodData.Info.DateTime = DateTime.Now.ToShortDateString();

            // Both editor calls happen before the container is written.
            MethodControls.NewInformationTime(MethodData.Info.DateTime);
            MethodControls.RejectLCProcedure();

            try
            {
                // With no name, nothing is written and no message is shown.
                if (LastSavedFileName != null && MethodData!=null)
                {
                    // An existing file needs the edit right, but the create right alone is also
                    // enough: with bCanEditMethod false and bCanCreateMethod true, overwriting an
                    // existing file is allowed.
                    if ((File.Exists(LastSavedFileName) && this.LoggedUser.UserLevel.bCanEditMethod) || this.LoggedUser.UserLevel.bCanCreateMethod)
                    {
                        // setze die base method, die gerade gespeichert wird bzw damit alles schon vorbereitet wird
                        // ohne, das der Nutzer es speichert!
                        MethodData.BaseMethod = LastSavedFileName;
						MethodData.Info.DateTime = DateTime.Now.ToShortDateString();
							
                       // If a calibrated method's calculation base or method changed, Yes clears
                       // the calibration type, and No aborts the whole save, leaving the file
                       // untouched.
                       CalculationBaseChanged=CheckForChangedCalculationBase();
                       if(CalculationBaseChanged)
                       {
                            if(MessageBox.Show(this,ResourceControl.GetString("DeleteCalibration"),"ChromStar 7",MessageBoxButtons.YesNo,MessageBoxIcon.Question)==DialogResult.Yes)
                            {
                                MethodData.Calibration=AutosamplerLine.CALCTYP_NONE;
                            }
                            else
                            {
                                return;
                            }
                       }
                            
						// A nonzero result means failure. It returns before the audit trail, so no
						// entries describe an unsaved state.
						if(MethodData.Save(LastSavedFileName,true,LoggedUser.Username)!=0)
						{
							MessageBox.Show(this,ResourceControl.GetString("ErrorSaveing"),"ChrMethod",MessageBoxButtons.OK,MessageBoxIcon.Error);
						    return;
                        }

                        // The audit trail is written after the file and also refreshes the
                        // snapshot.
                        this.DoMethodAuditTrail();

                        this.MethodControls.OnMethodeSaved(LastSavedFileName);

						GeneralAuditTrail.MethodSaved(this.LoggedUser.Username,this.LastSavedFileName);

                        try
                        {
                            _RecentFiles.AddRecentFiles(LastSavedFileName);
                            this.InsertRecentFilesIntoMenu();
                        }
                        catch(Exception)
                        {}
						
						
						// The watcher is retargeted to the saved file even when it stays off;
						// whether it is enabled follows the argument.
						FileWatcher.Path=Path.GetDirectoryName(this.LastSavedFileName);
						FileWatcher.Filter=Path.GetFileName(this.LastSavedFileName);

                        try
                        {
                            FileWatcher.EnableRaisingEvents=EnableFileWatcher;
                        }
                        catch(Exception)
                        {}
						
						// After the calibration was cleared, CleanAffiliation runs on the file,
						// and the container is reassigned so the editor shows the uncalibrated
						// method.
						if(CalculationBaseChanged)
						{
                            SolbeVo.Calibration.CalibDataStorer.CleanAffiliation(this.LastSavedFileName);
                            MethodControls.Method=MethodData;
						
						}
                    }
                  
                    else
                    {
                        MessageBox.Show(this, ResourceControl.GetString("ErrorNoPermission"), "ChrMethod", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }

            }
            catch (Exception exp)
            {
                MessageBox.Show(this, ResourceControl.GetString("ErrorSaveing") + " " + exp.Message, "ChrMethod", MessageBoxButtons.OK, MessageBoxIcon.Error);
                
            }
        }

        /// <summary>
        /// Returns true when a calibration is set and any calc entry's CalcBase or CalcMethod
        /// differs from the snapshot. Only common indices are compared: 4 current entries against 3
        /// in the snapshot compares indices 0 to 2. Without a snapshot, the result is false.
        /// </summary>
        private bool CheckForChangedCalculationBase()
        {
            if(MethodData!=null && OriginalMethodData!=null &&  MethodData.Calibration!=AutosamplerLine.CALCTYP_NONE)
            {
                for(int i=0;i<Math.Min(MethodData.Calc.Count,OriginalMethodData.Calc.Count);i++)
                {
                    if(MethodData.Calc[i].CalcBase!=OriginalMethodData.Calc[i].CalcBase ||
                        MethodData.Calc[i].CalcMethod!=OriginalMethodData.Calc[i].CalcMethod)
                        return true;
                }
            }
            return false;
        }

        

        /// <summary>
        /// Save As. There is no bWriteProtection check, so a read-only file can be saved under a
        /// new name. On write failure, the old name, base method and flag are restored. On success,
        /// the new file gets an audit trail, either copied from the old file plus the diff or a
        /// fresh one, and the snapshot is reloaded from the new file.
        /// </summary>
        private void OnMethodSaveAs(object sender, EventArgs e)
        {
            SaveFileDialog dlg=new SaveFileDialog();
            dlg.Filter="Method Files(*.met)|*.met";

            // Remembered to restore it on failure and to copy the old audit trail from.
            string OldLastSavedFileName=LastSavedFileName;
            bool AuditTrailCopied=false;

            if(dlg.ShowDialog()==DialogResult.OK)
            {
                if(this.FileWatcher!=null)
                    FileWatcher.EnableRaisingEvents=false;
                
                MethodData=MethodControls.Method;
                MethodData.Info.DateTime=DateTime.Now.ToShortDateString();
                MethodControls.NewInformationTime(MethodData.Info.DateTime);
                MethodControls.RejectLCProcedure();

                if(MethodData!=null)
                {
                    // Releases the old file's flag before the name switches.
                    if (File.Exists(LastSavedFileName) && !bWriteProtection)
                        FlagFile.CleanFlagFile(LastSavedFileName);
                    
                    string OldBaseMethod=MethodData.BaseMethod;
                    LastSavedFileName=dlg.FileName;
                    // The base method now points at the new file.
                    MethodData.BaseMethod=LastSavedFileName;

                    if(MethodData.Save(dlg.FileName,true,LoggedUser.Username)!=0)
                    {
                        MessageBox.Show(this,ResourceControl.GetString("ErrorSaveing"),"ChrMethod",MessageBoxButtons.OK,MessageBoxIcon.Error);

                        // The editor stays on the previous file, so its name, base and lock are restored.
                        LastSavedFileName=OldLastSavedFileName;
                        MethodData.BaseMethod=OldBaseMethod;

                        if (File.Exists(LastSavedFileName) && !bWriteProtection)
                        {
                            try
                            {
                                FlagFile.DoOpenFlagFile(LastSavedFileName,"Method");
                            }
                            catch(Exception)
                            {
                                bWriteProtection=true;
                            }
                        }

                        if(Directory.Exists(FileWatcher.Path))
                            FileWatcher.EnableRaisingEvents=true;

                        return;
                    }

                    // The general audit trail records the save under the new name.
                    GeneralAuditTrail.MethodSaved(LoggedUser.Username,dlg.FileName);


                    // Asked only when there was a previous file. On Yes, the old trail is copied,
                    // and DoMethodAuditTrail then appends queued comments and the diff against the
                    // old file's snapshot to the new file, since LastSavedFileName is already the
                    // new name.
                    if(OldLastSavedFileName!=null && MessageBox.Show(this, ResourceControl.GetString("SaveMethodAudit"), "ChrMethod", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        AuditTrailCopied=true;
                        
                        try
                        {
                            MethodAuditTrail Audit=new MethodAuditTrail();
                            Audit.Load(OldLastSavedFileName);
                            Audit.Save(dlg.FileName,LoggedUser.Username);
                        }
                        catch(Exception)
                        {}

                        DoMethodAuditTrail();
                    }

                    // On No, or for a first save, the new file gets a fresh, empty trail. Queued
                    // comments stay queued for the next save.
                    if(!AuditTrailCopied)
                    {
                        try
                        {
                            new MethodAuditTrail().Save(dlg.FileName,LoggedUser.Username);
                        }
                        catch(Exception)
                        {}
                    }
                        
                    MethodControls.OnMethodeSaved(dlg.FileName);

                    this.SetFormText(dlg.FileName);

                    try
                    {
                        // The new file becomes the baseline for the next diff.
                        OriginalMethodData=new MethodContainer();

                        if(OriginalMethodData.Load(LastSavedFileName)!=0)
                            throw new Exception("");

                    }
                    catch(Exception)
                    {
                        OriginalMethodData=null;
                    }
                    
                }


                // The watcher is enabled only if its current Path is an existing folder. A watcher
                // whose Path was never set has an empty Path, fails Directory.Exists and stays
                // off.
                if(Directory.Exists(FileWatcher.Path))
                    FileWatcher.EnableRaisingEvents=true;
                
            }
        }

        private void OnFormLoad(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Called from the constructor. Signing is enabled only for a non-empty signature. Save and
        /// Save As are disabled when the user can neither edit nor create methods. The calibration
        /// menu follows bCanCalibrate.
        /// </summary>
        private void ApplyPermission()
        {
            SignGeneralTSMenuItem.Enabled=false;

            if(this.LoggedUser.Signum!=null)
            {
                if(this.LoggedUser.Signum.Length>0)
                    SignGeneralTSMenuItem.Enabled=true;
            }

            this.saveSignToolStripMenuItem.Enabled=SignGeneralTSMenuItem.Enabled;

            if(!LoggedUser.UserLevel.bCanEditMethod && !LoggedUser.UserLevel.bCanCreateMethod)
            {
                mSaveMethod.Enabled=false;
                mSaveMethodas.Enabled=false;

                ToolStripSaveMethod.Enabled=false;
                ToolStripSaveMethodas.Enabled=false;
            }
            CalibrationToolStripMenuItem.Enabled=LoggedUser.UserLevel.bCanCalibrate;
        }

        /// <summary>
        /// Closing prompt variant: the watcher is off during the prompt. Cancel cancels the close
        /// and re-enables the watcher, and Yes saves with the watcher kept off.
        /// </summary>
        private void OnMainMethodEditorClosing(object sender, FormClosingEventArgs e)
        {
            this.FileWatcher.EnableRaisingEvents=false;

            if(LastSavedFileName!=null && !bWriteProtection)
            {
                DialogResult dlg =MessageBox.Show(this,ResourceControl.GetString("SaveOnClosingMessagePart1")+
                    Path.GetFileName(LastSavedFileName)+
                    ResourceControl.GetString("SaveOnClosingMessagePart2"),"ChrMethod",
                    MessageBoxButtons.YesNoCancel,MessageBoxIcon.Question);

                if(dlg==DialogResult.Cancel)
                {
                    e.Cancel=true;
                }
                else if(dlg==DialogResult.Yes)
                {
                    this.SaveFile(false);
                }
                    

            }
            if(e.Cancel)
            {
                this.FileWatcher.EnableRaisingEvents=true;    
            }
        }

        private void OnClickOnlineHelp(object sender, EventArgs e)
        {
            // The item has CheckOnClick, which toggles Checked before Click is raised, so Checked
            // already holds the new state.
            MethodControls.ShowMouseOverHelps(this.showOnlineHelpToolStripMenuItem.Checked);

        }

         

        /// <summary>
        /// Printing uses two temporary copies. The first, a system temp file with the audit trail,
        /// is only used to construct the print dialog and is deleted right after. After OK, a
        /// second copy at a fixed name in the startup folder gets the instrument configuration and
        /// the audit trail, is printed, and is then deleted. Unsaved editor changes are included
        /// because both copies come from MethodControls.Method.
        /// </summary>
        private void OnPrintClicked(object sender, EventArgs e)
        {
            string StartUpPath=Application.StartupPath;
            string tmpFilename=StartUpPath+"\\~MetPrintFile.met";
			
			// GetTempFileName creates an empty file, which the Save below overwrites.
			string tmpName=System.IO.Path.GetTempFileName();
            // A value above 0 is passed to ReplaceZeroChannel later.
            int WithSelectedChannel=this.MethodControls.GetSelectedChannel();

            try
            {
                MethodControls.Method.Save(tmpName,true,"Printer");
            }
            catch(Exception)
            {}

            try
            {
                MethodAuditTrail atr=new MethodAuditTrail();
                atr.Load(this.LastSavedFileName);
                atr.Save(tmpName,"Printer");
            }
            catch(Exception)
            {}

            ReportPrintDialog dlg=new ReportPrintDialog(tmpName, 0);

            try
            {
                System.IO.File.Delete(tmpName);
            }
            catch(Exception)
            {}



            PrinterSettings ResultSettings;
            
            try
            {
                if(dlg.ShowDialog(this)==DialogResult.OK)
                {
                    ResultSettings=dlg.SelectedPrinterSettings;
                    ReportPage Rep=dlg.ReportPage;

                    // For the Light license version, the overlay flag is set to false.
                    if(this._License.Version==LicensData.Licens.ChromStar7Version.Light)
                        Rep.PrintDemoOverlay=false;

                    if(Rep!=null)
                    {
                        try
                        {
                            // Removes a leftover copy. If that deletion fails, the fallback name
                            // ~MetPrintFile2.met is used.
                            if(File.Exists(tmpFilename))
                                File.Delete(tmpFilename);

                        }
                        catch
                        {
                            tmpFilename=StartUpPath+"\\~MetPrintFile2.met";
                        }

                        
                        // A nonzero result means the copy could not be written, and printing
                        // stops.
                        if(MethodControls.Method.Save(tmpFilename,true,"Printer")!=0)
                        {
                            MessageBox.Show("Can not Save the file to: "+tmpFilename);
                            return;
                        }

                        try
                        {
                            // Embeds the instrument configuration into the print copy. Failures
                            // are ignored.
                            SolbeVo.ConfigFileContainer.ConfigFileStoreControl.Store(tmpFilename,this.Instrument.Filename);
                        }
                        catch(Exception)
                        {}

                        try
                        {
                            MethodAuditTrail atr=new MethodAuditTrail();
                            atr.Load(this.LastSavedFileName);
                            atr.Save(tmpFilename,"Printer");
                        }
                        catch(Exception)
                        {}

                        if(WithSelectedChannel>0)
                        {
                            Rep.ReplaceZeroChannel(WithSelectedChannel);
                        }    

                        Rep.LoggedUser=this.LoggedUser.Username;

                        if (LastSavedFileName!=null)
                        {
                            // For a named method, the report also receives the real file name
                            // besides the temporary copy.
                            Rep.LoadValues(tmpFilename,LastSavedFileName);
                        }
                        else
                        {
                            Rep.LoadValues(tmpFilename);
                        }
                            

                        // Null settings print through Print instead of on a chosen printer.
                        if(ResultSettings!=null)
                            Rep.PrintOnPrinter(ResultSettings,tmpFilename);
                        else
                            Rep.Print(tmpFilename);

                        // A failed delete is caught by the outer catch and reported as a printing
                        // failure.
                        File.Delete(tmpFilename);


                    }

                }

            }
            catch(Exception exp)
            {
                MessageBox.Show("Printing failed: "+exp.Message);
            }

        }

        private void OnImportCVSDataClicked(object sender, EventArgs e)
        {

        }

        private void OnShowHelp(object sender, EventArgs e)
        {
            // The help file is expected in the startup folder. If it is missing, an information
            // message is shown instead.
            string Filename=Application.StartupPath+"\\ChromStar7.chm";

            if(!File.Exists(Filename))
            {
                MessageBox.Show(this,ResourceControl.GetString("NoHelpFileAvailable"),ResourceControl.GetString("GeneralMessageBoxTitle"),MessageBoxButtons.OK,MessageBoxIcon.Information);
                return;
            }

            Help.ShowHelp(this,Filename);
        
        }

        private void OnShowAboutBox(object sender, EventArgs e)
        {
            AboutBox abb=new AboutBox();

            abb.ShowDialog(this);
        }


        #region Calibration
        /// <summary>
        /// One-point calibration needs a named method. It saves first, then switches the watcher
        /// off again because SaveFile() re-enabled it, lets the user pick a chromatogram,
        /// calibrates the method file on disk and reloads it. The watcher is re-enabled at the end
        /// on every path.
        /// </summary>
        private void OnDirectOnePointCalibrationClicked(object sender, EventArgs e)
        {

            if(this.LastSavedFileName==null)
            {
                MessageBox.Show(this,ResourceControl.GetString("NoMethodLoaded"),"ChromStar 7",MessageBoxButtons.OK,MessageBoxIcon.Warning);
                return;
            }

            try
            {
                this.FileWatcher.EnableRaisingEvents=false;
                // SaveFile can return without writing, for example when clearing the calibration
                // is refused, and calibration then runs on the file as it is on disk.
                SaveFile();

                this.FileWatcher.EnableRaisingEvents=false;

                RALRONEX.OpenChromStarFileDlg Dlg=new OpenChromStarFileDlg();
                Dlg.SetOpenTyp(RALRONEX.PreviewControl.DisplayTyp.ChromatogramSelection);

                if(Dlg.ShowDialog(this)==DialogResult.OK)
                {
                    try
                    {
                        SolbeVo.Calibration.Calibrator.OnePoint(LastSavedFileName,Dlg.OpenDialog.FileName,LoggedUser.Username);

                        // Reloads so the editor shows the calibrated file. This also releases and
                        // retakes the flag file.
                        LoadMethod(LastSavedFileName);

                        MessageBox.Show(this, ResourceControl.GetString("MethodCalibrated"), "ChromStar 7", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    }
                    catch(Exception exp)
                    {
                        MessageBox.Show(this,ResourceControl.GetString("CalibrationError")+exp.Message, "ChromStar 7",MessageBoxButtons.OK,MessageBoxIcon.Error);
                    }
                }


            }
            catch(Exception exp)
            {
                MessageBox.Show(this,ResourceControl.GetString("CalibrationError")+exp.Message, "ChromStar 7",MessageBoxButtons.OK,MessageBoxIcon.Error);
            }

            try
            {
                FileWatcher.EnableRaisingEvents=true;				
            }
            catch(Exception)
            {}



        }

        /// <summary>
        /// Multi-level calibration. It saves first, lets the user choose files with levels,
        /// calibrates the method file and shows the results. The method is reloaded even when
        /// calibration threw, because that reload sits outside the inner try. Exceptions from the
        /// outer block are swallowed without a message.
        /// </summary>
        private void OnDirectMultiLevelCalibrationClicked(object sender, EventArgs e)
        {
            if(this.LastSavedFileName==null)
            {
                MessageBox.Show(this,ResourceControl.GetString("NoMethodLoaded"),"ChromStar 7",MessageBoxButtons.OK,MessageBoxIcon.Warning);
                return;
            }

            try
            {
                this.FileWatcher.EnableRaisingEvents=false;
                SaveFile();
                this.FileWatcher.EnableRaisingEvents=false;

                CalibrationFileSelectionDlg Dlg=new CalibrationFileSelectionDlg(CalibrationFileSelectionDlg.CalibrationType.MultiLevel,
                    this.MethodData,this.LoggedUser);

                if(Dlg.ShowDialog(this)==DialogResult.OK)
                {
                    List <MultiCalibFile> MultiCalibrationList = new List<MultiCalibFile>();
                    
                    // Each file's changed sample data is saved before the calibrator reads it, and
                    // FileName and Level are read after Dispose.
                    foreach(CalibrationFile item in Dlg.CalibrationFiles)
                    {
                        item.SaveChangedSampleData();

                        item.Dispose();
                        MultiCalibrationList.Add(new MultiCalibFile(item.FileName,item.Level));
                    }

                    List<MultiCalibPeakResult>[] AverageStd=null;
                    List <AverageCalibResults> AverageList=null;

                    try
                    {
                        // MultiPoint fills AverageStd by reference, and the results dialog
                        // receives it together with the file list. AverageList stays null on this
                        // path.
                        SolbeVo.Calibration.Calibrator.MultiPoint(LastSavedFileName,ref MultiCalibrationList,ref AverageStd,LoggedUser.Username);

                        new MultiCalibResults(AverageStd,LastSavedFileName,MethodContainer.CALIBRATION_MULTI,ref AverageList,ref MultiCalibrationList).ShowDialog();
                        
                    }
                    catch(Exception exp)
                    {
                        MessageBox.Show(this,ResourceControl.GetString("CalibrationError")+exp.Message, "ChromStar 7",MessageBoxButtons.OK,MessageBoxIcon.Error);
                    }

                    LoadMethod(LastSavedFileName);

                }
            }
            catch(Exception)
            {}

            try
            {
                FileWatcher.EnableRaisingEvents=true;
            }
            catch(Exception)
            {}  
        }

        /// <summary>
        /// Average calibration follows the same sequence as the multi-level one, with one result
        /// entry per selected file instead of file-level pairs.
        /// </summary>
        private void OnDirectAverageCalibrationClicked(object sender, EventArgs e)
        {
            if(this.LastSavedFileName==null)
            {
                MessageBox.Show(this,ResourceControl.GetString("NoMethodLoaded"),"ChromStar 7",MessageBoxButtons.OK,MessageBoxIcon.Warning);
                return;
            }

            try
            {
                this.FileWatcher.EnableRaisingEvents=false;
                SaveFile();
                this.FileWatcher.EnableRaisingEvents=false;

                CalibrationFileSelectionDlg Dlg=new CalibrationFileSelectionDlg(CalibrationFileSelectionDlg.CalibrationType.Average,
                    this.MethodData,this.LoggedUser);

                if(Dlg.ShowDialog(this)==DialogResult.OK)
                {
                    List <AverageCalibResults> AverageList=new List<AverageCalibResults>();

                    foreach(CalibrationFile item in Dlg.CalibrationFiles)
                    {
                        item.SaveChangedSampleData();
                        item.Dispose();
                        // One result entry per file, in selection order, carrying only the file
                        // name so far.
                        AverageList.Add(new AverageCalibResults());
                        AverageList[AverageList.Count-1].FileName=item.FileName;
                    }
                    


                    List<MultiCalibPeakResult>[] AverageStd=null;
                    List <MultiCalibFile> MultiCalibrationList = null;

                    try
                    {
                        // Average fills AverageStd and completes the entries by reference.
                        SolbeVo.Calibration.Calibrator.Average(LastSavedFileName,ref AverageList,ref AverageStd,LoggedUser.Username);

                        new MultiCalibResults(AverageStd,LastSavedFileName,MethodContainer.CALIBRATION_AVERAGE,ref AverageList,ref MultiCalibrationList).ShowDialog();

                    }
                    catch(Exception exp)
                    {
                        MessageBox.Show(this,ResourceControl.GetString("CalibrationError")+exp.Message, "ChromStar 7",MessageBoxButtons.OK,MessageBoxIcon.Error);
                    }

                    LoadMethod(LastSavedFileName);

                }
            }
            catch(Exception)
            {}
            try
            {
                FileWatcher.EnableRaisingEvents=true;
            }
            catch(Exception)
            {}  

        }
        #endregion

        #region AuditTrailMethod
        
        /// <summary>
        /// Shows the method audit trail for a named method, with the watcher off while it is open.
        /// The queued comment list itself is passed to the form. A NoAuditTrailAvailable exception
        /// gets an information message, and any other exception gets an error.
        /// </summary>
        private void OnMethodAuditTrailClicked(object sender, EventArgs e)
        {
 
            if(LastSavedFileName==null)
            {
                MessageBox.Show(this,ResourceControl.GetString("NoMethodLoaded"),"ChromStar 7",MessageBoxButtons.OK,MessageBoxIcon.Warning);
                return;
            }
          
            try
            {
                this.FileWatcher.EnableRaisingEvents=false;
                
                MethodAuditTrailForm dlg=new MethodAuditTrailForm(LastSavedFileName,Instrument,LoggedUser,_AuditTrailEntrysToAdd);

                
				dlg.ShowDialog(this);
            }
            catch(NoAuditTrailAvailable)
            {
                MessageBox.Show(this,ResourceControl.GetString("NoMethodAuditTrailAvailable"),"ChromStar 7",MessageBoxButtons.OK,MessageBoxIcon.Information);
            }
            catch(Exception exp)
            {
                MessageBox.Show(this,exp.Message,"ChromStar 7",MessageBoxButtons.OK,MessageBoxIcon.Error);
            }
            
            try
            {
                FileWatcher.EnableRaisingEvents=true;
            }
            catch(Exception)
            {}  

        }

        /// <summary>
        /// Compares the editor's state with a fresh load of the file on disk. No name, or any
        /// exception, gives false, and then closing does not prompt. It also refreshes MethodData
        /// from the editor.
        /// </summary>
        private bool MethodChanged()
        {
            try
            {
                if(LastSavedFileName==null)
                    return false;

                MethodContainer Org=new MethodContainer();
                Org.Load(this.LastSavedFileName);

                this.MethodData=MethodControls.Method;

                // General method changes, autosampler rows and samples are checked separately.
                // SampleChanged always returns false.
                bool bMethodChanged=MethodAuditTrail.Changed(Org,MethodData);
                
                bool bAutosamplerTableChanged=this.AutosamplerTableChanged(Org,this.MethodData);
                bool bSampleChanged=this.SampleChanged(Org,this.MethodData);

                return (bMethodChanged ||bAutosamplerTableChanged ||bSampleChanged);

            }
            catch(Exception)
            {}

            return false;
        }

        /// <summary>
        /// Compares seven fields row by row over the common rows only. With 2 original and 3
        /// changed rows, rows 0 and 1 are compared, so an added row alone gives false. A null
        /// argument gives false.
        /// </summary>
        private bool AutosamplerTableChanged(MethodContainer Original, MethodContainer Changed)
        {
            if(Original==null || Changed==null)
                return false;

            for(int i=0;i<Math.Min(Original.AutosamplerTable.Count,Changed.AutosamplerTable.Count);i++)
            {
                if(Original.AutosamplerTable[i].FirstVial!=Changed.AutosamplerTable[i].FirstVial ||
                   Original.AutosamplerTable[i].LastVial!=Changed.AutosamplerTable[i].LastVial ||
                   Original.AutosamplerTable[i].Calibration!=Changed.AutosamplerTable[i].Calibration ||
                   Original.AutosamplerTable[i].Injections!=Changed.AutosamplerTable[i].Injections ||
                   Original.AutosamplerTable[i].ReportFile!=Changed.AutosamplerTable[i].ReportFile ||
                   Original.AutosamplerTable[i].RunTime!=Changed.AutosamplerTable[i].RunTime ||
                   Original.AutosamplerTable[i].Volume!=Changed.AutosamplerTable[i].Volume)
                {
                    return true;
                }
            }

            return false;
        }

        private bool SampleChanged(MethodContainer Original, MethodContainer Changed)
        {
            //Sample Data werden genutzt um Kalibierung auszuf端hren keine Methodeninteresant
            return false;
        }

        /// <summary>
        /// Draws the shadow image below the toolbar, starting 2 px above its bottom, stretched to
        /// the client width at the image's own height. Drawing errors are ignored.
        /// </summary>
        private void OnPaint(object sender, PaintEventArgs e)
        {
            Graphics grfx=e.Graphics;
            try
            {
                grfx.InterpolationMode=System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
                grfx.PixelOffsetMode=System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;

                Rectangle Rect=new Rectangle(0,this.MainToolStrip.Bottom-2,this.ClientRectangle.Width,ChrMethod.Properties.Resources.tshadowdown.Height
                    );

                grfx.DrawImage(ChrMethod.Properties.Resources.tshadowdown,Rect);
                

            }
            catch(Exception)
            {}
        }

        #endregion

        #region MethodExport
        /// <summary>
        /// Export writes the editor's current method, unsaved edits included. .html, .htm and .xls
        /// all go through the same HTML writer, with the extension compared upper-cased:
        /// "Report.Xls" gives ".XLS". Any other extension throws and is shown as an export failure.
        /// The options dialog selects the information, channel and time-table sections.
        /// </summary>
        private void OnExportMethod(object sender, EventArgs e)
        {
            SaveFileDialog dlg=new SaveFileDialog();
            dlg.Filter="Hypertext Markup Language (*.html)|*.html";

            dlg.Filter+="|Microsoft Excel (*.xls)|*.xls";
            



            try
            {
                if(dlg.ShowDialog(this)==DialogResult.OK)
                {
                    string ext=Path.GetExtension(dlg.FileName).ToUpper();

                    if(ext == ".XLS" || ext == ".HTM" || ext == ".HTML")
                    {

                        ExportOptionsForm opdlg=new ExportOptionsForm();
 
                        if(opdlg.ShowDialog(this) ==DialogResult.OK)
                        {
                            LorsaRia.MethodToHTMLConverter conv=new LorsaRia.MethodToHTMLConverter(this.MethodControls.Method,this.Instrument);

                            conv.WriteInformation=opdlg.ExportInformation;
                            conv.WriteChannel=opdlg.ExportChannels;
                            conv.WriteTimeTable=opdlg.ExportTimeTable;
                                
                            conv.WriteHTML(dlg.FileName);

                        }
                    }
                    else
                    {
                        throw new Exception(ResourceControl.GetString("ExportErrorOutputFormat"));
                    }
                }

            }
            catch(Exception exp)
            {
                MessageBox.Show(this,ResourceControl.GetString("ExportFailire")+exp.Message,"ChromStar 7",MessageBoxButtons.OK,MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Picks a method file and loads it into a new container, or returns null when the dialog
        /// is cancelled. It does not touch the editor, the flag file or LastSavedFileName. The
        /// import handlers use it.
        /// </summary>
        private MethodContainer LoadMethod()
        {
            MethodContainer Container=null;
           
            OpenFileDialog dlg = new OpenFileDialog();

            dlg.Filter = "Method Files(*.met)|*.met|Method from Chromatogram (*.cfd)|*.cfd";
            
            if(this.OpenFileDlgStartUpPath!=null && Directory.Exists(this.OpenFileDlgStartUpPath))
                dlg.InitialDirectory=this.OpenFileDlgStartUpPath;
            
            if(dlg.ShowDialog()==DialogResult.OK)
            {
                Container=new MethodContainer();
                Container.Load(dlg.FileName);
            }

            return Container;
        }

        /// <summary>
        /// Copies the LCPrud part of another method into the edited method. Reassigning Method
        /// pushes the change into the editor, and it is written only on the next save.
        /// </summary>
        private void OnImportTimeTable(object sender, EventArgs e)
        {
           

            try
            {
                MethodContainer Container=LoadMethod();
                if(Container!=null)
                {
                    MethodContainer container=this.MethodControls.Method;

                    // in here goses the magic...
                    container.LCPrud=Container.LCPrud;
                    this.MethodControls.Method=container;
                }
            }
            catch(Exception exp)
            {
                MessageBox.Show(this,ResourceControl.GetString("ImportFailure")+exp.Message,"ChromStar 7",MessageBoxButtons.OK,MessageBoxIcon.Error);
            }
            
        }

        /// <summary>
        /// Copies the channel configuration of another method into the edited one. It does not run
        /// ChannelConverion.
        /// </summary>
        private void OnImportChannelSettings(object sender, EventArgs e)
        {
            try
            {
                MethodContainer Container=LoadMethod();
                if(Container!=null)
                {
                    MethodContainer container=this.MethodControls.Method;

                    // in here goses the magic...
                    container.ChannelConfig=Container.ChannelConfig;
                    this.MethodControls.Method=container;
                }
            }
            catch(Exception exp)
            {
                MessageBox.Show(this,ResourceControl.GetString("ImportFailure")+exp.Message,"ChromStar 7",MessageBoxButtons.OK,MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Copies the calculation settings of another method, then clears some peak responses
        /// before handing the method back to the editor.
        /// </summary>
        private void OnImportCalculationParameter(object sender, EventArgs e)
        {
            try
            {
                MethodContainer Container=LoadMethod();
                if(Container!=null)
                {
                    MethodContainer container=this.MethodControls.Method;

                    // in here goses the magic...
                    container.Calc=Container.Calc;

                    // For each peak in each calc entry, responses at indices 0, 2 and 3 are set to
                    // 0 and index 1 is kept. A failure on one peak is ignored, and the loop goes
                    // on.
                    for(int i=0;i<container.Calc.Count;i++)
                    {
                        for(int j=0;j<container.Calc[i].PeakTable.Count;j++)
                        {
                            try
                            {
                                container.Calc[i].PeakTable[j].response[0]=0.0f;
                                container.Calc[i].PeakTable[j].response[2]=0.0f;
                                container.Calc[i].PeakTable[j].response[3]=0.0f;
                            }
                            catch(Exception)
                            {}

                        }
                    }


                    this.MethodControls.Method=container;
                }
            }
            catch(Exception exp)
            {
                MessageBox.Show(this,ResourceControl.GetString("ImportFailure")+exp.Message,"ChromStar 7",MessageBoxButtons.OK,MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Copies the document table of another method into the edited one.
        /// </summary>
        private void OnImportDocumentation(object sender, EventArgs e)
        {
            try
            {
                MethodContainer Container=LoadMethod();
                if(Container!=null)
                {
                    MethodContainer container=this.MethodControls.Method;

                    // in here goses the magic...
                    container.DocumentTable=Container.DocumentTable;
                    this.MethodControls.Method=container;
                }
            }
            catch(Exception exp)
            {
                MessageBox.Show(this,ResourceControl.GetString("ImportFailure")+exp.Message,"ChromStar 7",MessageBoxButtons.OK,MessageBoxIcon.Error);
            }
        }
        #endregion

        private void OnActualizeDocumentation(object sender, EventArgs e)
        {
            this.MethodControls.ActualizeDocumentation();
        }

        private void OnClosed(object sender, FormClosedEventArgs e)
        {
            // Logs the module closing with _CloseReason, pairing the ModuleOpend call in the
            // constructor.
            GeneralAuditTrail.ModuleClosed(LoggedUser.Username,ResourceControl.GetString("AuditTrailModuleName"),_CloseReason);
        }

        private void OnSignGeneral(object sender, EventArgs e)
        {
            // Each signature handler only confirms the action and passes its part to DoSign.
            if(MessageBox.Show(this,ResourceControl.GetString("DoSignatureGeneral"),"ChromStar 7",MessageBoxButtons.YesNo,MessageBoxIcon.Question)==DialogResult.Yes)
            {
				this.DoSign(MethodAuditTrail.SignumPart.General);
            }
        }

		private void OnSignPeakTable(object sender, EventArgs e)
		{
			if(MessageBox.Show(this,ResourceControl.GetString("DoSignaturePeakTable"),"ChromStar 7",MessageBoxButtons.YesNo,MessageBoxIcon.Question)==DialogResult.Yes)
			{
				this.DoSign(MethodAuditTrail.SignumPart.PeakTable);
			}
		}

		private void OnSignTimeTable(object sender, EventArgs e)
		{
			if(MessageBox.Show(this,ResourceControl.GetString("DoSignatureTT"),"ChromStar 7",MessageBoxButtons.YesNo,MessageBoxIcon.Question)==DialogResult.Yes)
			{
				this.DoSign(MethodAuditTrail.SignumPart.TimeTable);
			}
		}

		/// <summary>
		/// Signs one part of a writable, named method. It saves first, so the signature is appended
		/// to the audit trail of the file as just written. The watcher is switched off again before
		/// the trail is saved, because SaveFile() re-enabled it, and is re-enabled at the end.
		/// </summary>
		private void DoSign(MethodAuditTrail.SignumPart part)
		{
			if(this.bWriteProtection)
				return;
            
			if(this.LastSavedFileName==null)
			{
				MessageBox.Show(this,ResourceControl.GetString("NoMethodLoaded"),"ChromStar 7",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				return;
			}

            this.FileWatcher.EnableRaisingEvents=false;
			SaveFile();

			try
			{
				if(LastSavedFileName!=null)
				{
					MethodAuditTrail audit=new MethodAuditTrail();
						
					try
					{
						audit.Load(this.LastSavedFileName);
					}
					catch(Exception)
					{}

					// Appends an entry for the part with the user's name and Signum.
					audit.ApendPartSignum(LastSavedFileName,part,LoggedUser.Username,LoggedUser.Signum);

                    this.FileWatcher.EnableRaisingEvents=false;
                    audit.Save(this.LastSavedFileName,this.LoggedUser.Username);
				}
			}
			catch(Exception exp)
			{
				MessageBox.Show(this,"Failure while processing the Method History: "+exp.Message,"ChromStar 7",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
            try
            {
                FileWatcher.EnableRaisingEvents=true;
            }
            catch(Exception)
            {}

		}

        /// <summary>
        /// Queues a comment instead of writing it. The comment is written by the next save, dropped
        /// by the next load, and counted as pending on close. The watcher is off while the comment
        /// dialog is open.
        /// </summary>
        private void OnAuditTrailComment(object sender, EventArgs e)
        {

            if (this.bWriteProtection)
                return;

            this.FileWatcher.EnableRaisingEvents = false;

			if(this.LastSavedFileName==null)
			{   
				MessageBox.Show(this,ResourceControl.GetString("NoMethodLoaded"),"ChromStar 7",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				return;
			}
			try
			{
				if (LastSavedFileName != null)
				{
					CommentWindow Dlg = new CommentWindow();

					if (Dlg.ShowDialog(this) == DialogResult.OK)
					{
                        // Records the user and the current time now, so the entry keeps them even
                        // though it is written later.
                        this._AuditTrailEntrysToAdd.Add(new TemporaryAuditTrailComment(Dlg.Comment, LoggedUser.Username, DateTime.Now));
                    }
				}
			}
			catch (Exception exp)
			{
				MessageBox.Show(this, "Failure while processing the Method History: " + exp.Message, "ChromStar 7", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			try
			{
				FileWatcher.EnableRaisingEvents = true;
			}
			catch (Exception)
			{ }

		}
    }
}
