/*
 * Runs the report editor's main window: a ReportEditor control fills the area under the menu, and
 * each menu command is passed to that control or to its ReportDisigner and ReportPage. The
 * constructor prepares the editor for the given user, writes an audit-trail open entry and fills
 * two recent-file submenus. OnLoad then loads the start-up report and the license. The license and
 * the user level set _bDemoVersion and _bNoSave, which enable or disable the save items and decide
 * whether the save-changes prompt appears. New, Open (including recent files) and user closing ask
 * the same Yes/No/Cancel question before a changed report is discarded, and use ShowSaveDialog's
 * bool result to decide whether to go on. Closing stores both recent lists, and OnFormClosed
 * writes the matching audit-trail close entry.
 */
using System;
using System.Resources;
using System.Drawing;
using System.Windows.Forms;
using RALRONEX;
using EvtaVan;
using LicensData;


namespace BraleTor
{
	public class ReportEditorForm : System.Windows.Forms.Form
	{
		#region private fields
		/// <summary>
		/// File filter shared by the open, save and save-as dialogs, so all three show only report
		/// files.
		/// </summary>
		private const string		_OPENFILEFILER		= "Report files (*.cps)|*.cps";
		/// <summary>
		/// Joined to Application.StartupPath by plain string concatenation, so the leading
		/// backslash supplies the separator between the two.
		/// </summary>
		private const string		_TEMPLATE_PATH		= "\\System\\Templates\\";
		/// <summary>
		/// Looks up localized message texts and the audit-trail module name; created in the
		/// constructor before any of them is needed.
		/// </summary>
		private ResourceManager		_rm;
		private ReportEditor		_ReportEditor;
		/// <summary>
		/// Created on first use in OnLayoutClicked and reused afterwards; its fields are refilled
		/// from the page before each showing.
		/// </summary>
		private PaperLayoutForm		_PaperLayOutDlg;
		/// <summary>
		/// Path the current report was last loaded from or saved to. Null means untitled, which
		/// makes ShowSaveDialog ask for a name instead of overwriting.
		/// </summary>
		private string				_LastSaveFileName;
		/// <summary>
		/// Constructor argument that OnLoad uses once; null starts the editor with no report
		/// loaded.
		/// </summary>
		private string				_FileToLoad;
		private LicensData.Licens	_Licens;
		/// <summary>
		/// Set to SYSTEM in the constructor and handed to the audit trail in OnFormClosed.
		/// </summary>
		private ModuleCloseReason	_CloseReason;
		/// <summary>
		/// Supplies the user name for every audit entry; Lock replaces it when a different user
		/// logs in.
		/// </summary>
		private ChromUser			_LoggedUser;
		/// <summary>
		/// Set only by ApplyLicens for restricted license versions. It disables saving, suppresses
		/// the save-changes prompts and turns on the demo overlay when printing.
		/// </summary>
		private bool				_bDemoVersion;
		/// <summary>
		/// True when the user level forbids saving. Like the demo flag, it also suppresses the
		/// save-changes prompts.
		/// </summary>
		private bool				_bNoSave;
		/// <summary>
		/// Recent report paths shown under RecentReportTSItem. Paths are added after each
		/// successful load or save.
		/// </summary>
		private RALRONEX.RecentFileControler _RecentReports;
		private RALRONEX.RecentFileControler _RecentSampleFiles;
		/// <summary>
		/// Fixed caption base; UpdateFormText appends the current file name to it.
		/// </summary>
		private string				_FormCaption;
		#endregion

		#region form designer
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MenuStrip MainMenu;
		private System.Windows.Forms.ToolStripMenuItem FileMenu;
		private System.Windows.Forms.ToolStripMenuItem ExitTSItem;
		private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem OpenTSItem;
		private System.Windows.Forms.ToolStripMenuItem SaveTSItem;
		private System.Windows.Forms.ToolStripMenuItem SaveAsTSItem;
		private System.Windows.Forms.ToolStripMenuItem PrintTSItem;
		private System.Windows.Forms.ToolStripMenuItem PrintPreviewTSItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem PaperMenu;
		private System.Windows.Forms.ToolStripMenuItem LayoutTSMenuItem;
		private System.Windows.Forms.ToolStripMenuItem SampleFileTSMenuItem;
		private System.Windows.Forms.ToolStripMenuItem ZoomMenu;
		private System.Windows.Forms.ToolStripMenuItem ZoomInTSMenuItem;
		private System.Windows.Forms.ToolStripMenuItem ZoomOutTSMenuItem;
		private System.Windows.Forms.ToolStripMenuItem ZoomStdTSMenuItem;
		private System.Windows.Forms.ToolStripMenuItem AboutBoxTSMenuItem;
		private System.Windows.Forms.ToolStripMenuItem NewTSItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripMenuItem EditMenu;
		private System.Windows.Forms.ToolStripMenuItem UndoTSItem;
		private System.Windows.Forms.ToolStripMenuItem RedoTSItem;
		private System.Windows.Forms.ToolStripMenuItem HelpContentTSMenuItem;
		private System.Windows.Forms.ToolStripMenuItem BackgroundTSMenuItem;
		private System.Windows.Forms.ToolStripMenuItem PaperItemsTSMenutItem;
		private System.Windows.Forms.ToolStripMenuItem RecentReportTSItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
		private System.Windows.Forms.ToolStripMenuItem RecentSampleFilesTSMenuItem;
		private System.Windows.Forms.ToolStripMenuItem cSVOutputToolStripMenuItem;

		/// <summary>
		/// Disposes the designer container, and with it the components it tracks, only on explicit
		/// disposal, then lets the base form release the rest.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        /// <summary>
        /// Builds the menu tree, applies localized text and layout from the form's resources, and
        /// wires each item's Click handler plus Load, FormClosing and FormClosed. Layout is
        /// suspended until all items are configured.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportEditorForm));
            this.MainMenu = new System.Windows.Forms.MenuStrip();
            this.FileMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.NewTSItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.OpenTSItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SaveTSItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SaveAsTSItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.PrintTSItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PrintPreviewTSItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cSVOutputToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.RecentReportTSItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.ExitTSItem = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.UndoTSItem = new System.Windows.Forms.ToolStripMenuItem();
            this.RedoTSItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PaperMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.LayoutTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.BackgroundTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PaperItemsTSMenutItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ZoomMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.ZoomInTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ZoomOutTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ZoomStdTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.SampleFileTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.RecentSampleFilesTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpContentTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AboutBoxTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MainMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // MainMenu
            // 
            this.MainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FileMenu,
            this.EditMenu,
            this.PaperMenu,
            this.helpToolStripMenuItem});
            resources.ApplyResources(this.MainMenu, "MainMenu");
            this.MainMenu.Name = "MainMenu";
            // 
            // FileMenu
            // 
            this.FileMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.NewTSItem,
            this.toolStripSeparator3,
            this.OpenTSItem,
            this.SaveTSItem,
            this.SaveAsTSItem,
            this.toolStripSeparator2,
            this.PrintTSItem,
            this.PrintPreviewTSItem,
            this.cSVOutputToolStripMenuItem,
            this.toolStripSeparator1,
            this.RecentReportTSItem,
            this.toolStripSeparator4,
            this.ExitTSItem});
            this.FileMenu.Name = "FileMenu";
            resources.ApplyResources(this.FileMenu, "FileMenu");
            // 
            // NewTSItem
            // 
            this.NewTSItem.Image = global::BraleTor.Properties.Resources.Generic_Document;
            this.NewTSItem.Name = "NewTSItem";
            resources.ApplyResources(this.NewTSItem, "NewTSItem");
            this.NewTSItem.Click += new System.EventHandler(this.OnNewClicked);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // OpenTSItem
            // 
            this.OpenTSItem.Image = global::BraleTor.Properties.Resources.Folder_Open;
            this.OpenTSItem.Name = "OpenTSItem";
            resources.ApplyResources(this.OpenTSItem, "OpenTSItem");
            this.OpenTSItem.Click += new System.EventHandler(this.OnOpenClicked);
            // 
            // SaveTSItem
            // 
            this.SaveTSItem.Image = global::BraleTor.Properties.Resources.FloppyDisk;
            this.SaveTSItem.Name = "SaveTSItem";
            resources.ApplyResources(this.SaveTSItem, "SaveTSItem");
            this.SaveTSItem.Click += new System.EventHandler(this.OnSaveClicked);
            // 
            // SaveAsTSItem
            // 
            this.SaveAsTSItem.Name = "SaveAsTSItem";
            resources.ApplyResources(this.SaveAsTSItem, "SaveAsTSItem");
            this.SaveAsTSItem.Click += new System.EventHandler(this.OnSaveAsClicked);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // PrintTSItem
            // 
            this.PrintTSItem.Image = global::BraleTor.Properties.Resources.Printer;
            this.PrintTSItem.Name = "PrintTSItem";
            resources.ApplyResources(this.PrintTSItem, "PrintTSItem");
            this.PrintTSItem.Click += new System.EventHandler(this.OnPrintClicked);
            // 
            // PrintPreviewTSItem
            // 
            this.PrintPreviewTSItem.Name = "PrintPreviewTSItem";
            resources.ApplyResources(this.PrintPreviewTSItem, "PrintPreviewTSItem");
            this.PrintPreviewTSItem.Click += new System.EventHandler(this.OnPrintPreviewClicked);
            // 
            // cSVOutputToolStripMenuItem
            // 
            this.cSVOutputToolStripMenuItem.Name = "cSVOutputToolStripMenuItem";
            resources.ApplyResources(this.cSVOutputToolStripMenuItem, "cSVOutputToolStripMenuItem");
            this.cSVOutputToolStripMenuItem.Click += new System.EventHandler(this.OnCSVExportClicked);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // RecentReportTSItem
            // 
            this.RecentReportTSItem.Name = "RecentReportTSItem";
            resources.ApplyResources(this.RecentReportTSItem, "RecentReportTSItem");
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // ExitTSItem
            // 
            this.ExitTSItem.Name = "ExitTSItem";
            resources.ApplyResources(this.ExitTSItem, "ExitTSItem");
            this.ExitTSItem.Click += new System.EventHandler(this.OnExit);
            // 
            // EditMenu
            // 
            this.EditMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.UndoTSItem,
            this.RedoTSItem});
            this.EditMenu.Name = "EditMenu";
            resources.ApplyResources(this.EditMenu, "EditMenu");
            // 
            // UndoTSItem
            // 
            this.UndoTSItem.Name = "UndoTSItem";
            resources.ApplyResources(this.UndoTSItem, "UndoTSItem");
            this.UndoTSItem.Click += new System.EventHandler(this.OnUndoClicked);
            // 
            // RedoTSItem
            // 
            this.RedoTSItem.Name = "RedoTSItem";
            resources.ApplyResources(this.RedoTSItem, "RedoTSItem");
            this.RedoTSItem.Click += new System.EventHandler(this.OnRedoClicked);
            // 
            // PaperMenu
            // 
            this.PaperMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.LayoutTSMenuItem,
            this.BackgroundTSMenuItem,
            this.PaperItemsTSMenutItem,
            this.ZoomMenu,
            this.toolStripSeparator5,
            this.SampleFileTSMenuItem,
            this.RecentSampleFilesTSMenuItem});
            this.PaperMenu.Name = "PaperMenu";
            resources.ApplyResources(this.PaperMenu, "PaperMenu");
            // 
            // LayoutTSMenuItem
            // 
            this.LayoutTSMenuItem.Name = "LayoutTSMenuItem";
            resources.ApplyResources(this.LayoutTSMenuItem, "LayoutTSMenuItem");
            this.LayoutTSMenuItem.Click += new System.EventHandler(this.OnLayoutClicked);
            // 
            // BackgroundTSMenuItem
            // 
            this.BackgroundTSMenuItem.Name = "BackgroundTSMenuItem";
            resources.ApplyResources(this.BackgroundTSMenuItem, "BackgroundTSMenuItem");
            this.BackgroundTSMenuItem.Click += new System.EventHandler(this.OnPaperBackgroundClicked);
            // 
            // PaperItemsTSMenutItem
            // 
            this.PaperItemsTSMenutItem.Name = "PaperItemsTSMenutItem";
            resources.ApplyResources(this.PaperItemsTSMenutItem, "PaperItemsTSMenutItem");
            this.PaperItemsTSMenutItem.Click += new System.EventHandler(this.OnViewPaperItemsClicked);
            // 
            // ZoomMenu
            // 
            this.ZoomMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ZoomInTSMenuItem,
            this.ZoomOutTSMenuItem,
            this.ZoomStdTSMenuItem});
            this.ZoomMenu.Image = global::BraleTor.Properties.Resources.search;
            this.ZoomMenu.Name = "ZoomMenu";
            resources.ApplyResources(this.ZoomMenu, "ZoomMenu");
            // 
            // ZoomInTSMenuItem
            // 
            this.ZoomInTSMenuItem.Name = "ZoomInTSMenuItem";
            resources.ApplyResources(this.ZoomInTSMenuItem, "ZoomInTSMenuItem");
            this.ZoomInTSMenuItem.Click += new System.EventHandler(this.OnZoomInClicked);
            // 
            // ZoomOutTSMenuItem
            // 
            this.ZoomOutTSMenuItem.Name = "ZoomOutTSMenuItem";
            resources.ApplyResources(this.ZoomOutTSMenuItem, "ZoomOutTSMenuItem");
            this.ZoomOutTSMenuItem.Click += new System.EventHandler(this.OnZoomOutClicked);
            // 
            // ZoomStdTSMenuItem
            // 
            this.ZoomStdTSMenuItem.Name = "ZoomStdTSMenuItem";
            resources.ApplyResources(this.ZoomStdTSMenuItem, "ZoomStdTSMenuItem");
            this.ZoomStdTSMenuItem.Click += new System.EventHandler(this.OnStandartZoomClicked);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // SampleFileTSMenuItem
            // 
            this.SampleFileTSMenuItem.Name = "SampleFileTSMenuItem";
            resources.ApplyResources(this.SampleFileTSMenuItem, "SampleFileTSMenuItem");
            this.SampleFileTSMenuItem.Click += new System.EventHandler(this.OnSampleFileClicked);
            // 
            // RecentSampleFilesTSMenuItem
            // 
            this.RecentSampleFilesTSMenuItem.Name = "RecentSampleFilesTSMenuItem";
            resources.ApplyResources(this.RecentSampleFilesTSMenuItem, "RecentSampleFilesTSMenuItem");
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.HelpContentTSMenuItem,
            this.AboutBoxTSMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            resources.ApplyResources(this.helpToolStripMenuItem, "helpToolStripMenuItem");
            // 
            // HelpContentTSMenuItem
            // 
            this.HelpContentTSMenuItem.Name = "HelpContentTSMenuItem";
            resources.ApplyResources(this.HelpContentTSMenuItem, "HelpContentTSMenuItem");
            this.HelpContentTSMenuItem.Click += new System.EventHandler(this.OnShowHelp);
            // 
            // AboutBoxTSMenuItem
            // 
            this.AboutBoxTSMenuItem.Name = "AboutBoxTSMenuItem";
            resources.ApplyResources(this.AboutBoxTSMenuItem, "AboutBoxTSMenuItem");
            this.AboutBoxTSMenuItem.Click += new System.EventHandler(this.OnOpenAboutBox);
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.MainMenu);
            this.MainMenuStrip = this.MainMenu;
            this.Name = "ReportEditorForm";
            this.Load += new System.EventHandler(this.OnLoad);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnFormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this.MainMenu.ResumeLayout(false);
            this.MainMenu.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion

		#region ReportEditorForm()
		// ----------------------------------------------------------------------
		public ReportEditorForm(string FileToLoad, ChromUser user)
		{
			//
			// Erforderlich für die Windows Form-Designerunterstützung
			//
			InitializeComponent();
			// Base name of the localized string table embedded in this assembly.
			_rm				= new System.Resources.ResourceManager("BraleTor.LocalStrings.Strings", System.Reflection.Assembly.GetExecutingAssembly());
			_LoggedUser = user;

			// Added after the menu strip, so Fill docking takes the space below the menu rather
			// than covering it.
			_ReportEditor				= new ReportEditor();
			_ReportEditor.SetUserName(user.Username);
			_ReportEditor.Dock			= System.Windows.Forms.DockStyle.Fill;
			_LastSaveFileName			= null;
			_FormCaption				= "ChromStar 7 Report Editor 3.0";
			Controls.Add(_ReportEditor);
			// Shows the bare caption until a report is loaded or saved.
			UpdateFormText(null);
			_FileToLoad					= FileToLoad;
			_bNoSave					= false;
			_CloseReason				= ModuleCloseReason.SYSTEM;
			// Opening entry of the audit trail; OnFormClosed writes the matching close entry.
			GeneralAuditTrail.ModuleOpend(user.Username, _rm.GetString("AuditTrailModuleName"));


			// Only created here; the license is read in OnLoad, so _bDemoVersion stays false until
			// the form has loaded.
			_Licens						= new LicensData.Licens();

			// Loads the stored list before RefreshRecentFileMenu fills the submenu from it.
			_RecentReports = new RALRONEX.RecentFileControler("Software\\BRIDEDEX GmbH\\BraleTor" );
			_RecentReports.Load();
			RefreshRecentFileMenu();


			// Second, separate list for sample value files, kept under its own key string so the
			// two lists don't mix.
			_RecentSampleFiles = new RALRONEX.RecentFileControler("Software\\BRIDEDEX GmbH\\BraleTor\\RecentSamples" );
			_RecentSampleFiles.Load();
			RefreshRecentSampleFiles();
		}
		#endregion
		
		#region RefreshRecentFileMenu()
		// ----------------------------------------------------------------------
		private void	RefreshRecentFileMenu()
		{
			// Clearing first keeps entries from piling up, because this is called again after
			// every list change.
			RecentReportTSItem.DropDownItems.Clear();
			_RecentReports.AddToMenu(RecentReportTSItem.DropDownItems, new System.EventHandler(this.OnOpenRecentFile));
		}
		#endregion
		
		#region RefreshRecentSampleFiles()
		// ----------------------------------------------------------------------
		private void RefreshRecentSampleFiles()
		{
			// Same rebuild as RefreshRecentFileMenu, but clicks go to OnOpenRecentSampleFile and
			// set the value file instead of loading a report.
			RecentSampleFilesTSMenuItem.DropDownItems.Clear();
			_RecentSampleFiles.AddToMenu(RecentSampleFilesTSMenuItem.DropDownItems, new System.EventHandler(this.OnOpenRecentSampleFile));
		}
		#endregion

		#region WndProc()
		// ----------------------------------------------------------------------
		protected override void WndProc(ref Message m)
		{
			// Message 11029 is kept from the base handler. Lock is queued with BeginInvoke, so the
			// modal login dialog opens after this message is done rather than inside WndProc. The
			// argument 1 is not used by Lock.
			switch( m.Msg )
			{
				case 11029:
					BeginInvoke( new Action<int>( Lock ), 1 );// delayed execution
					break;

				default:
					base.WndProc (ref m);
					break;
			}
		}
		#endregion

		#region Lock()
		// ----------------------------------------------------------------------
		private void	Lock( int nDummy )
		{
			// Shows the login dialog, prefilled with the current user name, again and again; the
			// loop ends only when AuthUser returns a non-null user. A failed login shows the
			// control's failure message, and an exception shows its text; both then loop back to
			// the dialog.
			EvtaVan.UserCtrl	UserCtrl	= new EvtaVan.UserCtrl();
			EvtaVan.ChromLogIn	Login		= new EvtaVan.ChromLogIn();
			EvtaVan.ChromUser	ChomUser	= null;

			Login.StartPosition = FormStartPosition.CenterParent;
			Login.Username		= _LoggedUser.Username;

			while( ChomUser == null )
			{
				if( Login.ShowDialog() == DialogResult.OK )
				{
					try
					{
						ChomUser = UserCtrl.AuthUser(Login.Username, Login.Passwort);
						if( ChomUser != null )
						{
							// When a different user authenticates, that user takes over the audit
							// name, and save rights are worked out again from that user's level.
							if (ChomUser != _LoggedUser)
							{
								_LoggedUser = ChomUser;
								_bNoSave				= (_LoggedUser.UserLevel.bCanNotSaveReport == true);
								// Combined with the license flag, so logging in as a user who may
								// save still leaves saving off under a restricted license.
								SaveTSItem.Enabled		= !_bNoSave && !_bDemoVersion;
								SaveAsTSItem.Enabled	= !_bNoSave && !_bDemoVersion;
							}
						}
						else
						{
							UserCtrl.LogInFailedMessage();
						}
					}
					catch( Exception ex)
					{
						MessageBox.Show( ex.Message , "Administration" , MessageBoxButtons.OK , MessageBoxIcon.Hand);
					}
				}
			}
		}
		#endregion

		#region OnOpenRecentFile()
		// ----------------------------------------------------------------------
		private void	OnOpenRecentFile(object sender, System.EventArgs e)
		{
			// The file path is read from the clicked item's Tag. Items whose Tag is not a string
			// are ignored.
			if( sender is ToolStripMenuItem && (sender as ToolStripMenuItem).Tag is string )
			{
				LoadFile( (string)(sender as ToolStripMenuItem).Tag);
			}
		}
		#endregion

		#region OnOpenRecentSampleFile()
		// ----------------------------------------------------------------------
		private void OnOpenRecentSampleFile(object sender, System.EventArgs e)
		{
			if( sender is ToolStripMenuItem && (sender as ToolStripMenuItem).Tag is string )
			{
				// Goes through SetSampleFile, so the chosen file also moves up the recent sample
				// list and any error is shown there.
				SetSampleFile((string)(sender as ToolStripMenuItem).Tag);
			}
		}
		#endregion

		#region OnLoad()
		// ----------------------------------------------------------------------
		private void OnLoad(object sender, System.EventArgs e)
		{
			// Loads the start-up report without the save prompt or a recent-list entry. If
			// LoadReport returns false, the caption and _LastSaveFileName stay untitled.
			if (_FileToLoad != null)
			{
				this		.Cursor = System.Windows.Forms.Cursors.WaitCursor;

				if( _ReportEditor.LoadReport(_FileToLoad) )
				{
					_LastSaveFileName	= _FileToLoad;
					UpdateFormText( _FileToLoad );
				}

				this		.Cursor = System.Windows.Forms.Cursors.Arrow;
			}
			//Die Anwendungs-Lizenz laden
			_Licens.LoadReprocessStationLicens( Application.StartupPath );
			ApplyLicens();



			// Only sets saving off; nothing here turns it back on, so the license and user
			// restrictions add up.
			if( _LoggedUser.UserLevel.bCanNotSaveReport == true )
			{
				_bNoSave					= true;
				SaveTSItem.Enabled		= false;
				SaveAsTSItem.Enabled	= false;
			}
		}
		#endregion


		#region ApplyLicens()
		// ----------------------------------------------------------------------
		private void	ApplyLicens()
		{
			// These four versions count as restricted. Any other version leaves the flag and the
			// save items as they are.
			if ((_Licens.Version == LicensData.Licens.ChromStar7Version.BetaVersion)		||
				(_Licens.Version == LicensData.Licens.ChromStar7Version.DemoVersion21CFR)	||
				(_Licens.Version == LicensData.Licens.ChromStar7Version.DemoVersion)		||
				(_Licens.Version == LicensData.Licens.ChromStar7Version.ViewerVersion) )
			{
				SaveTSItem.Enabled		= false;
				SaveAsTSItem.Enabled	= false;
				_bDemoVersion		= true;
			}
		}
		#endregion

		#region UpdateFormText()
		// ----------------------------------------------------------------------
		private void UpdateFormText(string FileName)
		{
			// For example, FileName "D:\Reports\a.cps" gives the caption base followed by " -
			// [a.cps]"; null leaves just the base.
			Text = this._FormCaption;
			if (FileName != null)
			{
				Text += " - [" + System.IO.Path.GetFileName(FileName) + "]";
			}
		}
		#endregion
	
		#region OnExit()
		// ----------------------------------------------------------------------
		private void OnExit(object sender, System.EventArgs e)
		{
			this.Close();
		}
		#endregion

		#region OnPrintPreviewClicked
		private void	OnPrintPreviewClicked(object sender, System.EventArgs e)
		{
			// The overlay flag is set before the preview is built, so restricted licenses always
			// preview with it.
			if( _bDemoVersion == true )
			{
				this._ReportEditor.ReportDisigner.ReportPage.PrintDemoOverlay	= true;
			}
			this._ReportEditor.DoPrintPreview();
		}
		#endregion

		#region OnPrintClicked
		private void	OnPrintClicked(object sender, System.EventArgs e)
		{
			if( _bDemoVersion == true )
			{
				// Same overlay rule as the preview, applied before the real print job.
				this._ReportEditor.ReportDisigner.ReportPage.PrintDemoOverlay	= true;
			}
			this._ReportEditor.DoPrint();
		}
		#endregion

		#region OnOpenClicked()
		// ----------------------------------------------------------------------
		//
		private void OnOpenClicked(object sender, System.EventArgs e)
		{
			// Null makes LoadFile show the open dialog; recent-file clicks pass a path and skip
			// the dialog.
			LoadFile( null );
		}
		#endregion

		#region LoadFile()
		// ----------------------------------------------------------------------
		//
		private void LoadFile( string FileName )
		{
			// Shared by Open and the recent list. The prompt appears only for a changed report
			// that may be saved. No discards the changes; Yes continues only if ShowSaveDialog
			// returns true; Cancel stops. If the later open dialog is cancelled, nothing loads,
			// even if a save already happened.
			bool	CancelOpen = false;

			// Wenn der Reports geändert ist, nachfragen ob er gesichtert werden soll
			if ((_ReportEditor.ReportDisigner.Changed == true) && 
				(_bDemoVersion == false) && 
				(_bNoSave == false) )
			{
				switch (MessageBox.Show(this, _rm.GetString("SaveChanges"),_rm.GetString("GeneralMessageBoxTitle"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
				{
					case DialogResult.No:
						break;
					case DialogResult.Yes:
						CancelOpen = !ShowSaveDialog();
						break;
					case DialogResult.Cancel:
						CancelOpen = true;
						break;
				}
			}
				
			// Öffnen wenn nicht durch Dialog an unterbrochen wurde
			if (CancelOpen == false)
			{
				//  Wenn der Nmae nicht festgelegt ist nach einem Report zum Laden fragen
				if (FileName == null)
				{
					OpenFileDialog OpenFile = new OpenFileDialog();
					
					OpenFile.Filter        = _OPENFILEFILER;
					// Opens in the template folder under the application path each time.
					OpenFile.InitialDirectory = Application.StartupPath + _TEMPLATE_PATH;

					
					if (OpenFile.ShowDialog(this) == DialogResult.OK)
					{
						FileName = OpenFile.FileName;
					}
				}
				
				// Wenn der Name angegeben worden ist laden
				if (FileName != null)
				{
					
					// Wait cursor while loading; it is reset afterwards whether or not the load
					// succeeds.
					this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

					// Report aus File Laden
					if( _ReportEditor.LoadReport(FileName) == true )
					{
						_LastSaveFileName	= FileName;
						UpdateFormText( FileName );

						// Only successful loads are remembered, and the submenu is rebuilt right
						// away so it shows the new order.
						_RecentReports.AddRecentFiles(FileName);
						RefreshRecentFileMenu();
					}

					this.Cursor = System.Windows.Forms.Cursors.Arrow;
				}
			}
		}
		#endregion

		#region OnSaveClicked()
		// ----------------------------------------------------------------------
		private void OnSaveClicked(object sender, System.EventArgs e)
		{
			ShowSaveDialog();
		}
		#endregion

		#region ShowSaveDialog()
		// ----------------------------------------------------------------------
		// return true = gespeichert
		private bool ShowSaveDialog()
		{
			// Untitled reports get a save dialog, and false is returned only when it is cancelled.
			// Titled reports are overwritten in place without a dialog. Either way an audit entry
			// follows the SaveReport call.
			if (_LastSaveFileName == null)
			{
				SaveFileDialog SaveFile = new System.Windows.Forms.SaveFileDialog();
				SaveFile.Filter = _OPENFILEFILER;
				SaveFile.InitialDirectory = Application.StartupPath + _TEMPLATE_PATH;
				if (SaveFile.ShowDialog(this) == DialogResult.OK)
				{
					_ReportEditor.SaveReport( SaveFile.FileName );
					GeneralAuditTrail.ReportSaved(_LoggedUser.Username, SaveFile.FileName);
					// From now on the report counts as titled, so later Save clicks overwrite this
					// path without a dialog.
					_LastSaveFileName = SaveFile.FileName;
					UpdateFormText( SaveFile.FileName );

					_RecentReports.AddRecentFiles(SaveFile.FileName);
					RefreshRecentFileMenu();
				}
				else
				{
					return false;
				}
			}
			else
			{
				_ReportEditor.SaveReport( _LastSaveFileName );
				GeneralAuditTrail.ReportSaved(_LoggedUser.Username, _LastSaveFileName);
			}
			return true;
		}
		#endregion

		#region OnSaveAsClicked()
		// ----------------------------------------------------------------------
		private void OnSaveAsClicked(object sender, System.EventArgs e)
		{
			// Always asks for a path, even if the report already has one. The chosen path becomes
			// current, so later plain Save writes there.
			SaveFileDialog SaveFile = new System.Windows.Forms.SaveFileDialog();
					
			SaveFile.Filter = _OPENFILEFILER;
			SaveFile.InitialDirectory = Application.StartupPath + _TEMPLATE_PATH;
			if (SaveFile.ShowDialog(this) == DialogResult.OK)
			{
				_ReportEditor.SaveReport( SaveFile.FileName );
				GeneralAuditTrail.ReportSaved(_LoggedUser.Username, SaveFile.FileName);
				_LastSaveFileName = SaveFile.FileName;
				UpdateFormText( SaveFile.FileName );

				_RecentReports.AddRecentFiles(SaveFile.FileName);
				RefreshRecentFileMenu();
			}
		}
		#endregion

		#region OnLayoutClicked()
		// ----------------------------------------------------------------------
		private void OnLayoutClicked(object sender, System.EventArgs e)
		{
			if (_PaperLayOutDlg == null)
			{
				this._PaperLayOutDlg = new PaperLayoutForm();
			}
			// The dialog is refilled from the page on every call, so a reused dialog never shows
			// stale values.
			_PaperLayOutDlg.HeaderHeight	= this._ReportEditor.ReportDisigner.ReportPage.TopBorder;
			_PaperLayOutDlg.FooterHeight	= this._ReportEditor.ReportDisigner.ReportPage.BottomBorder;
			_PaperLayOutDlg.LeftBorder		= this._ReportEditor.ReportDisigner.ReportPage.LeftBorder;
			_PaperLayOutDlg.RightBorder		= this._ReportEditor.ReportDisigner.ReportPage.RightBorder;
			_PaperLayOutDlg.PaperSize		= this._ReportEditor.ReportDisigner.ReportPage.PaperSize;
			if (_PaperLayOutDlg.ShowDialog(this) == DialogResult.OK)
			{
				// Turned on only while the new borders and paper size are applied, so controls
				// move with the border change. It is turned off again so later border changes do
				// not move them.
				_ReportEditor.ReportDisigner.ReportPage.MoveControlsAfterBorderChange	= true;
				_ReportEditor.ReportDisigner.ReportPage.TopBorder						= _PaperLayOutDlg.HeaderHeight;
				_ReportEditor.ReportDisigner.ReportPage.BottomBorder					= _PaperLayOutDlg.FooterHeight;
				_ReportEditor.ReportDisigner.ReportPage.PaperSize						= _PaperLayOutDlg.PaperSize;
				_ReportEditor.ReportDisigner.ReportPage.LeftBorder						= _PaperLayOutDlg.LeftBorder;
				_ReportEditor.ReportDisigner.ReportPage.RightBorder						= _PaperLayOutDlg.RightBorder;
				_ReportEditor.ReportDisigner.ReportPage.MoveControlsAfterBorderChange	= false;
				this._ReportEditor.ReportDisigner.UpdateView();
			}
		}
		#endregion

		#region OnZoomInClicked()
		// ----------------------------------------------------------------------
		private void OnZoomInClicked(object sender, System.EventArgs e)
		{
			this._ReportEditor.ZoomIn();
		}
		#endregion

		#region OnZoomOutClicked()
		// ----------------------------------------------------------------------
		private void OnZoomOutClicked(object sender, System.EventArgs e)
		{
			this._ReportEditor.ZoomOut();
		}
		#endregion

		#region OnStandartZoomClicked()
		// ----------------------------------------------------------------------
		private void OnStandartZoomClicked(object sender, System.EventArgs e)
		{
			this._ReportEditor.ZoomStandard();
		}
		#endregion

		#region OnSampleFileClicked()
		// ----------------------------------------------------------------------
		private void OnSampleFileClicked(object sender, System.EventArgs e)
		{
			try
			{
                // Multiselect is on, but only OpenDialog.FileName, the first selected file, is
                // used. The filter is extended with method files on top of the dialog's own
                // entries.
                OpenChromStarFileDlg dlg = new OpenChromStarFileDlg();
                dlg.OpenDialog.Multiselect = true;
                dlg.OpenDialog.InitialDirectory = System.Windows.Forms.Application.StartupPath;
                dlg.OpenDialog.Filter += "|Method Files (*.met) | *.met";
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    this.SetSampleFile(dlg.OpenDialog.FileName);
                }
			}
			catch(	Exception exc	)
			{
				MessageBox.Show(this, exc.Message, _rm.GetString("GeneralMessageBoxTitle"),
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}
		#endregion

		#region SetSampleFile()
		// ----------------------------------------------------------------------
		private void SetSampleFile(string SampleFile)
		{
			try
			{
				// If assigning ValueFile throws, the file is not added to the recent list, because
				// that step comes after it.
				this._ReportEditor.ReportDisigner.ValueFile = SampleFile;
				this._ReportEditor.ReportDisigner.Invalidate();
				_RecentSampleFiles.AddRecentFiles(SampleFile);
				this.RefreshRecentSampleFiles();
			}
			catch(Exception exc)
			{
				MessageBox.Show(this, exc.Message, _rm.GetString("GeneralMessageBoxTitle"),
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}
		#endregion

		#region OnOpenAboutBox()
		// ----------------------------------------------------------------------
		private void OnOpenAboutBox(object sender, System.EventArgs e)
		{
			// Receives the loaded license so the box can show it; shown without an owner window.
			AboutBox AboutBoxForm = new AboutBox(this._Licens);
			AboutBoxForm.ShowDialog();
		}
		#endregion

		#region OnNewClicked()
		// ----------------------------------------------------------------------
		private void OnNewClicked(object sender, System.EventArgs e)
		{
			// Same prompt logic as LoadFile. If it goes ahead, a blank page replaces the report
			// and the title is cleared, so the next Save asks for a name.
			bool	CancelNew = false;

			// Wenn der Reports geändert ist, nachfragen ob er gesichtert werden soll
			if ((_ReportEditor.ReportDisigner.Changed == true) && 
				(_bDemoVersion == false) && 
				(_bNoSave == false) )
			{
				switch (MessageBox.Show(this, _rm.GetString("SaveChanges"),
					_rm.GetString("GeneralMessageBoxTitle"), 
					MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
				{
					case DialogResult.No:
						break;
					case DialogResult.Yes:
						CancelNew = !ShowSaveDialog();
						break;
					case DialogResult.Cancel:
						CancelNew = true;
						break;
				}
			}
			
			// Newen wenn nicht durch Dialog an unterbrochen wurde
			if (CancelNew == false)
			{
				this._ReportEditor.ReportDisigner.NewPage();
				_LastSaveFileName	= null;
				UpdateFormText( null );
			}
		}
		#endregion

		#region OnUndoClicked()
		// ----------------------------------------------------------------------
		private void OnUndoClicked(object sender, System.EventArgs e)
		{
			this._ReportEditor.ReportDisigner.Undo();
		}
		#endregion

		#region OnRedoClicked()
		// ----------------------------------------------------------------------
		private void OnRedoClicked(object sender, System.EventArgs e)
		{
			this._ReportEditor.ReportDisigner.Redo();
		}
		#endregion

		#region OnPaperBackgroundClicked()
		// ----------------------------------------------------------------------
		private void OnPaperBackgroundClicked(object sender, System.EventArgs e)
		{
			// The dialog is seeded with the page's paper size, image, spacings and location.
			PaperBackgroundForm BackgroundForm = new PaperBackgroundForm(
				this._ReportEditor.ReportDisigner.ReportPage.PaperSize,
				this._ReportEditor.ReportDisigner.ReportPage.BackgroundImage,
				this._ReportEditor.ReportDisigner.ReportPage.BackgroundImageLeft,
				this._ReportEditor.ReportDisigner.ReportPage.BackgroundImageRight,
				this._ReportEditor.ReportDisigner.ReportPage.BackgroundImageTop,
				this._ReportEditor.ReportDisigner.ReportPage.BackgroundImageBottom,
				this._ReportEditor.ReportDisigner.ReportPage.BackgroundImageLocation);
			
			if (BackgroundForm.ShowDialog(this) == DialogResult.OK)
			{
				// On OK only the location and the four spacings are copied back to the page.
				this._ReportEditor.ReportDisigner.ReportPage.BackgroundImageLocation	= BackgroundForm.PictureLocation;
				this._ReportEditor.ReportDisigner.ReportPage.BackgroundImageLeft		= BackgroundForm.LeftSpace;
				this._ReportEditor.ReportDisigner.ReportPage.BackgroundImageRight		= BackgroundForm.RightSpace;
				this._ReportEditor.ReportDisigner.ReportPage.BackgroundImageTop			= BackgroundForm.TopSpace;
				this._ReportEditor.ReportDisigner.ReportPage.BackgroundImageBottom		= BackgroundForm.BottomSpace;
			}
		}
		#endregion


		#region void	OnShowHelp(object sender, System.EventArgs e)
		// ----------------------------------------------------------------------
		private void	OnShowHelp(object sender, System.EventArgs e)
		{
			// Looks for the help file in the application folder. If it is missing, a localized
			// notice is shown instead of help.
			string HelpFile = Application.StartupPath + "\\ChromStar7.chm";
			if( System.IO.File.Exists(HelpFile) )
				Help.ShowHelp( this , HelpFile );
			else
				MessageBox.Show( this , _rm.GetString("NoHelpFileAvailable") , _rm.GetString("GeneralMessageBoxTitle"), 
					MessageBoxButtons.YesNo , MessageBoxIcon.Question );
		}
		#endregion

		#region OnFormClosing()
		// ----------------------------------------------------------------------
		// Wenn der Reports geändert ist, nachfragen ob er gesichtert werden soll
		private void OnFormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// Only user closes ask about unsaved changes; closes for any other reason skip the
			// prompt. Yes cancels the close if the save dialog is cancelled.
			if ((e.CloseReason == CloseReason.UserClosing) && 
				(_ReportEditor.ReportDisigner.Changed == true) && 
				(_bDemoVersion == false) && 
				(_bNoSave == false) )
			{
				switch (MessageBox.Show(this, _rm.GetString("SaveChanges"),
					_rm.GetString("GeneralMessageBoxTitle"), 
					MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
				{
					case DialogResult.No:
						break;
					case DialogResult.Yes:
						e.Cancel = !ShowSaveDialog();
						break;
					case DialogResult.Cancel:
						e.Cancel = true;
						break;
				}
			}
			// Both recent lists are stored only when the close really goes ahead.
			if (e.Cancel == false)
			{
				this._RecentSampleFiles.Save();
				this._RecentReports.Save();
			}
		}
		#endregion

		#region OnViewPaperItemsClicked()
		// ----------------------------------------------------------------------
		private void OnViewPaperItemsClicked(object sender, System.EventArgs e)
		{
			// The dialog works directly on the live designer. On OK the selection is cleared and
			// the page is repainted to show its changes.
			PaperItemsForm PaperItems = new PaperItemsForm(_ReportEditor.ReportDisigner);
			
			if (PaperItems.ShowDialog(this) == DialogResult.OK)
			{
				this._ReportEditor.ReportDisigner.ClearSelection();
				this._ReportEditor.ReportDisigner.Invalidate();
			}
		}
		#endregion

		#region OnCSVExportClicked()
		// ----------------------------------------------------------------------
		private void OnCSVExportClicked(object sender, System.EventArgs e)
		{
			// No initial folder is set, unlike the report dialogs. Export errors are caught and
			// shown, so a failed write leaves the editor open.
			SaveFileDialog SaveFile = new System.Windows.Forms.SaveFileDialog();

			SaveFile.Filter = "Comma Seperated Values (*.csv)|*.csv";

			if (SaveFile.ShowDialog(this) == DialogResult.OK)
			{
				try
				{
					this._ReportEditor.ReportDisigner.ReportPage.ToCSV(SaveFile.FileName);
				}
				catch(	Exception	exc	)
				{
					MessageBox.Show(this, "Export Failre: " + exc.Message , _rm.GetString("GeneralMessageBoxTitle"),
						MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}
		#endregion

		#region OnFormClosed()
		// ----------------------------------------------------------------------
		private void OnFormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			// Closing entry matching ModuleOpend in the constructor, with the user current at
			// close time and _CloseReason.
			GeneralAuditTrail.ModuleClosed(_LoggedUser.Username, _rm.GetString("AuditTrailModuleName"), _CloseReason);
		}
		#endregion
	}
}
