/*
 * Builds and drives the main window: the constructor wires up the user, audit trail, floating
 * integration and transformation toolbars and the recent-file and export-template menus, and
 * OnShow later applies licence limits and opens the start file. Each opened file lives in its own
 * tab whose first control is a FileViewControl and whose Tag holds a FileViewToolStripStatus with
 * the full path. GetActiveControl finds the selected tab's view, and the menu handlers act on it.
 * Handlers that change result columns or colours write them to the current user's registry and
 * push them to every tab. ApplyPermission and the licence checks only enable or disable menu and
 * toolbar items.
 */
using RALRONEX;
using SolbeVo;
using LicensData;
using System.Collections.Generic;
using EvtaVan;
using Microsoft.Win32;
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using ZedGraph;

namespace ChrReprocess2
{
  /// <summary>
  /// Summary description for MainForm.
  /// </summary>
  public partial class MainForm : Form
  {
    /// <summary>
    /// Looks up localized texts such as the audit-trail module name, the calculation-method label
    /// prefix and the invalid-length message by resource key.
    /// </summary>
    private ResourceManager resourceManager = new ResourceManager("ChrReprocess2.Strings.Strings", typeof(MainForm).Assembly);
    /// <summary>
    /// InitializeComponent must run first because every later step touches designer controls.
    /// LoggedUser must be set before DisplayUsernameInStatusBar and ApplyPermission, which both
    /// read it.
    /// </summary>
    public MainForm(string Filename, ChromUser User, bool bIsGLP)
    {
      InitializeComponent();
      CalMethodStatusLabel.Text = "";
      InjectionVialStatusLabel.Text = "";
      LoggedUser = User;
			// The licence object is only created here; its data is loaded in OnShow, where it
			// disables further items.
			_Licens = new Licens();
      isGlp = bIsGLP;
      _CloseReason = ModuleCloseReason.NA;
      // Records the opening of this module under the starting user's name.
      GeneralAuditTrail.ModuleOpend(User.Username, resourceManager.GetString("AuditTrailModuleName"));

      //Create and init ToolBarForms
      integrationToolBar = new IntegrationToolBarForm();
      // Both floating toolbars are built once, route their reintegrate requests to the same
      // OnReintegrate handler, and are owned by this form so they stay above it and follow it when
      // it is minimized.
      integrationToolBar.OnReintegrate += new IntegrationToolBarForm.Reintegrate(OnReintegrate);
      integrationToolBar.OnGotoParameterPage += new IntegrationToolBarForm.GotoParameterPage(OnGotoParameterPage);
      integrationToolBar.Owner = this;

      TransformationTB = new TransformationToolBarForm();
      TransformationTB.OnReintegrate += new TransformationToolBarForm.Reintegrate(OnReintegrate);
      TransformationTB.Owner = this;

      // Nothing is loaded here; OnShow passes this value to LoadFile, and a null value there opens
      // the file dialog instead.
      FileToLoadAtStart = Filename;

      DisplayUsernameInStatusBar();
      ApplyPermission();

      //Insert Recent Files into Menu
      _RecentFiles = new RecentFileControler("Software\\BRIDEDEX GmbH\\ChrReprocess");
      // The recent-files list is read from the registry once here. The recent-analyses list below
      // is reread each time its menu is rebuilt.
      _RecentFiles.Load();
      InsertRecentFilesIntoMenu();

      _RecentAnalysis = new RecentFileControler("Software\\BRIDEDEX GmbH\\RecentAnalyses");
      InsertRecentAnalysisIntoMenu();

      InsertExportTemplateIntoMenu();
      string Fun;
      bool   bState;
      // The menu check follows the stored state only when a reference chromatogram is configured;
      // otherwise it keeps its designer value.
      if (ChromatogrammViewControl.GetReferenceChromatogram(out Fun, out bState))
        DisplayReferenceTSMenuItem.Checked = bState;
    }

    protected override void WndProc(ref System.Windows.Forms.Message m)
    {
      // This one message number starts the lock screen. The message is consumed and not passed to
      // the base window procedure.
      if (m.Msg == 11029)
      {
        // BeginInvoke queues Lock to run after WndProc returns, so the modal login dialog does not
        // run inside message dispatch. Lock does not read the argument 1.
        BeginInvoke(new Action<int>(Lock), 1);
        return;
      }
      
      base.WndProc(ref m);
    }
    
    /// <summary>
    /// Blocks the window behind a login dialog until some account authenticates. With no file tabs
    /// open, the form is closed instead of locked.
    /// </summary>
    private void Lock(int nDummy)
    {
      UserCtrl Controler = new UserCtrl();
      ChromLogIn LoginForm = new ChromLogIn();
      ChromUser LUser = null;
      LoginForm.StartPosition = FormStartPosition.CenterParent;
      LoginForm.Username = LoggedUser.Username;

      if (MainTab.TabPages.Count <= 0)
      {
        Close();
        return;
      }

      // Cancelling the dialog does not end the loop; it is shown again until AuthUser returns a
      // user.
      while (LUser == null)
      {
        if (LoginForm.ShowDialog() == DialogResult.OK)
        {
          try
          {
            LUser = Controler.AuthUser(LoginForm.Username, LoginForm.Passwort);
            if (LUser != null)
            {
              // A different account may unlock the screen. It then becomes LoggedUser, and
              // ApplyPermission and the status bar are run again here.
              if (LUser != LoggedUser)
              {
                LoggedUser = LUser;
                DisplayUsernameInStatusBar();
                ApplyPermission();
              }
            }
            else
              Controler.LogInFailedMessage();

          }
          catch (Exception e2)
          {
            // Errors from authentication are shown, and the loop then asks for a login again.
            MessageBox.Show(e2.Message, "Administration", MessageBoxButtons.OK, MessageBoxIcon.Error);
          }
        }
      }
    }

    /// <summary>
    /// Adds one Export entry per .cps file in the ExportTemplates folder under the start-up path.
    /// Each entry's Tag holds the full path, which OnExportTemplateClicked reads. If the folder is
    /// missing, the exception is swallowed and no entries are added.
    /// </summary>
    private void InsertExportTemplateIntoMenu()
    {
      try
      {
        string[] files = Directory.GetFiles(Application.StartupPath + "\\System\\ExportTemplates", "*.cps");
        foreach (string s in files)
        {
          ExportTSMenuItem.DropDownItems.Add("Template: " + Path.GetFileName(s));
          // The click handler and Tag are set on the last item in the collection, which is the one
          // just added.
          ExportTSMenuItem.DropDownItems[ExportTSMenuItem.DropDownItems.Count - 1].Click += new System.EventHandler(this.OnExportTemplateClicked);
          ExportTSMenuItem.DropDownItems[ExportTSMenuItem.DropDownItems.Count - 1].Tag = s;
        }
      }
      catch (Exception)
      { 
      }
    }

    /// <summary>
    /// Reloads the list from the registry before rebuilding, so entries added elsewhere appear.
    /// Clearing first keeps items from being doubled.
    /// </summary>
    private void InsertRecentAnalysisIntoMenu()
    {
      _RecentAnalysis.Load();
      RecentAnalysesMenuItem.DropDownItems.Clear();
      _RecentAnalysis.AddToMenu(RecentAnalysesMenuItem.DropDownItems, new EventHandler(OnOpenRecentFile));
    }

    /// <summary>
    /// Rebuilt after each successful load so the newly opened file shows up. It uses the list
    /// already held in memory.
    /// </summary>
    private void InsertRecentFilesIntoMenu()
    {
      RecentFilesMenuItem.DropDownItems.Clear();
      _RecentFiles.AddToMenu(RecentFilesMenuItem.DropDownItems, new EventHandler(OnOpenRecentFile));
    }

    /// <summary>
    /// Both recent menus use this handler. A menu item whose Tag is not a string is ignored.
    /// </summary>
    private void OnOpenRecentFile(object sender, EventArgs e)
    {
      if (sender is ToolStripMenuItem && (sender as ToolStripMenuItem).Tag is string)
        LoadFileInNewTab((string)(sender as ToolStripMenuItem).Tag);
    }

    /// <summary>
    /// Opens the file in a tab and always reports true, whatever happened during loading.
    /// </summary>
    private bool _RecentFileMenu_OnLoadMethod(string filename)
    {
      LoadFileInNewTab(filename);
      return true;
    }
    #region CheckPermission
    /// <summary>
    /// Apply permissions to the Module.
    /// Call this function again whenever LoggedUser changes
    /// Disables the menu and toolbar items for operations which are not permitted.
    /// </summary>
    private void ApplyPermission()
    {
      // Signing is allowed only when the user has a non-empty signature value; a null value leaves
      // both sign items disabled.
      signToolStripMenuItem.Enabled = false;
      if (LoggedUser.Signum != null)
        signToolStripMenuItem.Enabled = (LoggedUser.Signum.Length > 0);
      SignTSMenuItem.Enabled = signToolStripMenuItem.Enabled;
      // Without the reintegrate right, every item that changes or saves processing results is
      // disabled. This block only disables items and never enables them.
      if (!LoggedUser.UserLevel.bCanReintegrate)
      {
        IntegrationTSMenuItem.Enabled = false;
        TransformationTSMenuItem.Enabled = false;
        LoadMethodEvuParamTSMenuItem.Enabled = false;
        ImportConfigurationTSItem.Enabled = false;
        saveToolStripMenuItem.Enabled = false;
        SaveTSItem.Enabled = false;
        SaveTSMenuItem.Enabled = false;
			}
			// The single | on bools evaluates both operands, and the result equals a logical OR:
			// either right enables external saving.
			SaveMethodExternallyTSMenuItem.Enabled = LoggedUser.UserLevel.bCanEditMethod | LoggedUser.UserLevel.bCanCreateMethod;
      SaveIntegrationParameterExternTSItem.Enabled = LoggedUser.UserLevel.bCanEditMethod | LoggedUser.UserLevel.bCanCreateMethod;

      // In GLP mode transformations are disabled regardless of the user's rights.
      if (isGlp)
      {
        TransformationTSMenuItem.Enabled = false;
      }
    }
    #endregion

    #region DisplayUsernameInStatusBar
    /// <summary>
    /// Displays the LoggedUser in the Statusbar.
    /// </summary>
    private void DisplayUsernameInStatusBar()
    {
      LoggedUserStatusLabel.Text = LoggedUser.Username;
    }
    #endregion

    #region Resources
    #region OnLoad
    /// <summary>
    /// Eventhandler Function wich is called when the window is loaded.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnLoad(object sender, EventArgs e)
    {
      // The three option toolbars are hidden before SetMainTabSize, so the first layout counts
      // only the menu and main toolbar.
      this.Cursor = Cursors.WaitCursor;
      //Make all ToolBarFrames invisbel
      DisplayChannelOptionsTS.Hide();
      DADOptionMenuTS.Hide();
      SpectrumOptionTS.Hide();

      //Set MainTab Location and Size
      SetMainTabSize();

      //read last opened foulder, entrie is wrote when a file is loaded
      LastOpenedFoulder = GetRecentOpenedFolder();

      LoadSkinFilesIntoMenu();

      this.Cursor = Cursors.Arrow;

      // A registry value above zero, or the default 1 when the value is absent, turns live help
      // on. LoadFileInNewTab reads this check for each new tab.
      if (GetRegDWord("ShowOnlineHelp", 1) > 0)
      {
        DisplayLiveHelpTSMenuItem.Checked = true;
      }
      else
      {
        DisplayLiveHelpTSMenuItem.Checked = false;
      }
    }

    /// <summary>
    /// Lists every file in the Skins folder as a menu item showing the name without extension, with
    /// the full path in Tag. Then it marks the skin currently in use. Each step swallows its own
    /// errors, so a missing folder still lets the selection run.
    /// </summary>
    private void LoadSkinFilesIntoMenu()
    {
      try
      {
        string[] Files = Directory.GetFiles(Application.StartupPath + "\\System\\Skins");
        ToolStripMenuItem item;
        foreach (string s in Files)
        {
          item = new ToolStripMenuItem();
          item.Text = Path.GetFileNameWithoutExtension(s);
          item.Tag = s;
          item.Click += new System.EventHandler(OnCostumSkinClicked);
          SkinSubMenu.DropDownItems.Add(item);
        }
      }
      catch
      {
      }
      try
      {
        SelectSkinItem(FileViewControl.GetSkinFile());
      }
      #region Exception
      catch (Exception)
      {
      }
      #endregion
    }
    #endregion
    /// <summary>
    /// Eventhandler wich is called if the window is shown.
    /// That means any painting in this window was done.
    /// Called after OnLoad.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnShow(object sender, EventArgs e)
    {
      //Locate the Integration ToolBarForm
      integrationToolBar.Location = new Point(Location.X + Size.Width, Location.Y + Location.Y / 2);
      // Both toolbars open at the form's right edge. For example, a form at (100, 100) that is 800
      // wide places them at (900, 150).
      TransformationTB.Location = new Point(Location.X + Size.Width, Location.Y + Location.Y / 2);

			// The licence is read from the start-up folder here, after ApplyPermission, so these
			// restrictions apply on top of the user's rights.
			_Licens.LoadReprocessStationLicens(Application.StartupPath);
      // Padded and Restricted licences cannot use transformations.
      if (_Licens.Version == Licens.ChromStar7Version.Padded || _Licens.Version == Licens.ChromStar7Version.Restricted)
      {
        TransformationTSMenuItem.Enabled = false;
      }
      // This licence disables all three save entries.
      if (_Licens.Version == Licens.ChromStar7Version.GLPDisabledRestricted)
      {
        saveToolStripMenuItem.Enabled = false;
        SaveTSItem.Enabled            = false;
        SaveTSMenuItem.Enabled = false;
      }
	    // The four spectral search and compare items stay enabled only with a SpectralLibraryView
	    // licence.
	    if (_Licens.Version != Licens.ChromStar7Version.SpectralLibraryView)
	    {
		    SpectrumSearchTSMenuIt.Enabled = false;
		    CompareOpenedSpectrumTSMenuItem.Enabled = false;
		    SearchDADSpectraTSMenuItem.Enabled = false;
		    CompareSelectedSpectrumTSMenuItem.Enabled = false;
	    }
       
      // Loading here, after the form is visible, lets error boxes and the open dialog use the
      // shown window as parent.
      LoadFile(FileToLoadAtStart);
    }

    #endregion

    #region FileManagment
    /// <summary>
    /// With a null name, asks for a file and remembers its folder in the registry. Otherwise it
    /// opens the given path. Errors are shown, and the cursor is reset in finally on every path.
    /// </summary>
    private void LoadFile(string Filename)
    {
      try
      {
        if (Filename == null)
        {
          OpenChromStarFileDlg ODD = new OpenChromStarFileDlg();
          ODD.OpenDialog.Multiselect = false;
          // The dialog starts in the last folder only if that folder still exists.
          if (LastOpenedFoulder != null && Directory.Exists(LastOpenedFoulder))
            ODD.OpenDialog.InitialDirectory = LastOpenedFoulder;

          if (ODD.ShowDialog(this) == DialogResult.OK)
          {
            //Speize retriefing directory
            LastOpenedFoulder = Path.GetDirectoryName(ODD.OpenDialog.FileName);
            WriteRecentOpenedFolder(LastOpenedFoulder);

            //from here on work
            Cursor = Cursors.WaitCursor;
            LoadFileInNewTab(ODD.OpenDialog.FileName);
          }
        }
        else
          LoadFileInNewTab(Filename);
      }
      catch (Exception e2)
      {
        MessageBox.Show(this, e2.Message, "ChromStar Reprocess", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      finally
      {
        Cursor = Cursors.Arrow;
      }
    }
    /// <summary>
    /// returns true if file was not loaded
    /// </summary>
    /// <param name="Filename"></param>
    /// <returns></returns>
    private bool CheckAndSelectLoadedFile(string Filename)
    {
      // The path comparison is an exact, case-sensitive string match, so the same file spelled
      // differently opens a second tab. The cast works because each tab created by
      // LoadFileInNewTab gets this Tag type.
      foreach (TabPage TPage in MainTab.TabPages)
      {
        if (((FileViewToolStripStatus)TPage.Tag).FullFilename == Filename)
        {
          MainTab.SelectedTab = TPage;
          return false;
        }
      }
      return true;
    }

    /// <summary>
    /// If the file is already open, its tab is selected and nothing else happens. Otherwise a
    /// FileViewControl is created in a new tab and made the selected tab, and the recent-files
    /// menu, status labels, prev/next state and toolbar data are refreshed.
    /// </summary>
    private void LoadFileInNewTab(string Filename)
    {
      Cursor = Cursors.WaitCursor;
      try
      {
        if (CheckAndSelectLoadedFile(Filename) == true)
        {
          //Create new TabPage
          TabPage NewTPage = new TabPage(Path.GetFileName(Filename));
          //Create new FileViewControl
          FileViewControl newFileView = new FileViewControl(Filename, LoggedUser);
          // These handlers keep the toolbars, text export and prev/next navigation in step with
          // the new view.
          newFileView.OnViewTypChanged += new FileViewControl.ViewTypChanged(ViewTypChanged);
          newFileView.OnCurrentChromatogramToTextClicked += new System.EventHandler(OnExportChromatogramToText);
          newFileView.OnDirectoryUpdated += new EventHandler(fileView_OnDirectoryUpdated);

          newFileView.Dock = DockStyle.Fill;
          //Create TabPage Tag
          NewTPage.Tag = new FileViewToolStripStatus();
          ((FileViewToolStripStatus)NewTPage.Tag).FullFilename = Filename;

          //Add HelpProvider
          if (DisplayLiveHelpTSMenuItem.Checked == true)
          {
            newFileView.DisplayOnlineHelp();
          }

          NewTPage.Controls.Add(newFileView);
          MainTab.TabPages.Add(NewTPage);
          //select last added tab
          MainTab.SelectedTab = MainTab.TabPages[MainTab.TabPages.Count - 1];

          _RecentFiles.AddRecentFiles(Filename);
          InsertRecentFilesIntoMenu();
          SetInjectionVialSampledIDStatusLabel();
          SetPrevFileAvailable();
          SetNextFileAvailable();
          SetToolBarData();
        }
      }
      catch (FileViewControl.FileLengthInvalid)
      {
				// The specific file-length exception gets a localized message. It must precede the
				// general catch, which shows any other error's own text.
				MessageBox.Show(this, resourceManager.GetString("InvalidFileLength"), "ChromStar Reprocess", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      #region Exception
      catch (Exception e2)
      {
        MessageBox.Show(this, e2.Message, "ChromStar Reprocess", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      #endregion
      // The cursor reset sits after both catch blocks, so it also runs once an error has been
      // shown.
      Cursor = Cursors.Arrow;
    }

    private void fileView_OnDirectoryUpdated(object sender, EventArgs e)
    {
      // Invoke runs the update on the UI thread and waits for it. The IsDisposed check avoids
      // invoking on a closed form, which would throw.
      if (!this.IsDisposed)
        Invoke(new EventHandler(OnDirectoryUpdatedInvoke), sender, e);
    }

    private void OnDirectoryUpdatedInvoke(object sender, EventArgs e)
    {
      FileViewControl ActiveControl = GetActiveControl;
      FileViewControl updControl = sender as FileViewControl;
      // Only the view in the selected tab drives the prev/next state, so updates from background
      // tabs are ignored.
      if (ActiveControl == updControl)
      {
        SetPrevFileAvailable();
        SetNextFileAvailable();
      }
    }

    private void OnOpenCalibrationFile(string FileName)
    {
      LoadFileInNewTab(FileName);
    }

    #endregion

    #region Toolbars
    private void HideAllFrameToolBars()
    {
      DisplayChannelOptionsTS.Hide();
      DADOptionMenuTS.Hide();
      SpectrumOptionTS.Hide();
    }
    /// <summary>
    /// Hides all three option toolbars, then shows the one matching the new view type. Because
    /// their visibility changes the height of the toolbar stack, the tab area is resized at the
    /// end.
    /// </summary>
    private void ViewTypChanged(FileViewControl.ViewTyp typ, object data)
    {
      FileViewControl ActiveControl = GetActiveControl;
      HideAllFrameToolBars();
      CalMethodStatusLabel.Text = "";
      switch (typ)
      {
        #region Chromatogramm
        //The VisibelChanged Event from DisplayChannelOptionsTS is OnChromatogramVisibelChange
        case FileViewControl.ViewTyp.SingelChrom:
          DisplayChannelOptionsTS.Show();
          if (ActiveControl != null && ActiveControl.ChromatogrammViewControl != null)
          {
            // Rebinds both floating toolbars to the active file's chromatogram, so reintegration
            // acts on the visible data.
            integrationToolBar.SetView(ActiveControl.ChromatogrammViewControl.ChromatogramView,
                          ActiveControl.ChromatogrammViewControl.PeakArrayData,
                          ActiveControl.ChromatogrammViewControl.ChromatogramData,
                          ActiveControl.LoadedTmpFile, ActiveControl);
            TransformationTB.SetView(ActiveControl, ActiveControl.ChromatogrammViewControl, ActiveControl.LoadedTmpFile);
          }
          // data is cast to string here; it is expected to carry the calculation-method name for a
          // single chromatogram.
          CalMethodStatusLabel.Text = resourceManager.GetString("CalculationMethod") + (string)data;
          // Spectra per peak need DAD data, so the item is enabled only when the file has a DAD
          // view.
          SpecForPeakTSMenuItem.Enabled = ActiveControl.DADContainerView == null ? false : true;
          break;

        #endregion
        #region DAD Spec
        case FileViewControl.ViewTyp.DAD:
          DADOptionMenuTS.Show();
          break;
        #endregion
        #region Spectrum
        case FileViewControl.ViewTyp.Spec:
          SpectrumOptionTS.Show();
          break;
        #endregion
      }
      //Set MainTab Storage
      SetMainTabSize();
    }

    #region SetMainTabSize
    /// <summary>
    /// Calculates the toolbar height and sets the upper mainlocation and the rest of the tab page.
    /// </summary>
    private void SetMainTabSize()
    {
      MainTab.Location = CalculateMainTabTopLocation();
      // The height leaves room for the status bar, the toolbar stack and the menu, plus 8 pixels.
      // For example, with a 700-pixel form, a 22 status bar, a 79 stack and a 24 menu, the height
      // is 700-22-79-24-8 = 567.
      MainTab.Size = new Size(this.Size.Width, this.Size.Height - MainStatus.Size.Height - MainTab.Location.Y - MainMenu.Size.Height - 8);
    }

    private Point CalculateMainTabTopLocation()
    {
      // Adds the menu height, then each visible toolbar, plus 5 pixels. For example, a menu of 24
      // and two visible bars of 25 give 24+25+25+5 = 79.
      int StackHight = 0;
      //Add MainToolBars
      StackHight += MainMenu.Size.Height;

      if (MainToolbar.Visible == true)
        StackHight += MainToolbar.Size.Height;
      if (DisplayChannelOptionsTS.Visible == true)
        StackHight += DisplayChannelOptionsTS.Size.Height;
      if (DADOptionMenuTS.Visible == true)
        StackHight += DADOptionMenuTS.Size.Height;
      if (SpectrumOptionTS.Visible == true)
        StackHight += SpectrumOptionTS.Size.Height;
      StackHight += 5;

      return new Point(0, StackHight);
    }
    #endregion
    #endregion

    #region ChromOptions
    private FileViewControl GetActiveControl
    {
      get
      {
        try
        {
          //Access actual FileView
          return (FileViewControl)MainTab.TabPages[MainTab.SelectedIndex].Controls[0];
        }
        #region Exception
        catch (Exception)
        {
          return null;
        }
        #endregion
      }
    }

    private void OnOpenIntegrationMenu(object sender, EventArgs e)
    {
      FileViewControl ActiveControl = GetActiveControl;
      if (ActiveControl != null && ActiveControl.ChromatogrammViewControl != null)
      {
        // Rebinding before Show makes the toolbar work on the currently selected file.
        integrationToolBar.SetView(ActiveControl.ChromatogrammViewControl.ChromatogramView,
                      ActiveControl.ChromatogrammViewControl.PeakArrayData,
                      ActiveControl.ChromatogrammViewControl.ChromatogramData,
                      ActiveControl.LoadedTmpFile, ActiveControl);

        integrationToolBar.Show();
      }
    }

    #region ExportIntoTemplate
    /// <summary>
    /// Fills the template chosen from the menu (path in the item's Tag) with the active file's
    /// values and writes it as CSV to a path the user picks. Template and export errors get a
    /// message; any other error is dropped silently.
    /// </summary>
    private void OnExportTemplateClicked(object sender, EventArgs e)
    {
      try
      {
        FileViewControl ActiveControl = GetActiveControl;
        if (ActiveControl != null)
        {
          QuasaLix.ReportPage Reportpage = new QuasaLix.ReportPage();
          string Filename = (string)(sender as ToolStripMenuItem).Tag;
          try
          {
            Reportpage.Load(Filename);
            Reportpage.LoggedUser = LoggedUser.Username;
            Reportpage.LoadValues(ActiveControl.LoadedTmpFile, ActiveControl.BaseFileName);

            SaveFileDialog FileDialog = new SaveFileDialog();
            FileDialog.Filter = "Comma Seperated Values (*.csv)|*.csv";
            if (FileDialog.ShowDialog(this) == DialogResult.OK)
            {
              Reportpage.ToCSV(FileDialog.FileName);
            }
          }
          catch (Exception e3)
          {
            MessageBox.Show(this, "Export Error:" + e3.Message, "ChromStar Reprocess", MessageBoxButtons.OK, MessageBoxIcon.Error);
          }
        }
      }
      catch (Exception)
      { 
      }
    }
    #endregion
    /// <summary>
    /// Binds to the current file before showing, as with the integration toolbar.
    /// </summary>
    private void OnOpenTransformationMenu(object sender, EventArgs e)
    {
      FileViewControl ActiveControl = GetActiveControl;
      if (ActiveControl != null && ActiveControl.ChromatogrammViewControl != null)
      {
        TransformationTB.SetView(ActiveControl, ActiveControl.ChromatogrammViewControl, ActiveControl.LoadedTmpFile);
        TransformationTB.Show();
      }
    }

    /// <summary>
    /// Custom mode pre-fills a dialog with the current axis ranges and applies what the user
    /// confirms. Auto mode lets the Y axis scale itself and sets the time axis to 0 through the run
    /// time from the header.
    /// </summary>
    private void OnSCRange(object sender, EventArgs e)
    {
      FileViewControl ActiveControl = GetActiveControl;
      if (ActiveControl != null && ActiveControl.ChromatogrammViewControl != null)
      {
        if (CostumScaleMenuItem.Checked == true)
        {
          float MinIntensity = 0;
          float MaxIntensity = 0;

          float MinTime = 0;
          float MaxTime = 0;

          // The axis limits are doubles and are narrowed to float for the dialog.
          MinIntensity = (float)ActiveControl.ChromatogrammViewControl.ChromatogramView.GraphPane.YAxis.Scale.Min;
          MaxIntensity = (float)ActiveControl.ChromatogrammViewControl.ChromatogramView.GraphPane.YAxis.Scale.Max;

          MinTime = (float)ActiveControl.ChromatogrammViewControl.ChromatogramView.GraphPane.XAxis.Scale.Min;
          MaxTime = (float)ActiveControl.ChromatogrammViewControl.ChromatogramView.GraphPane.XAxis.Scale.Max;

          ScalingSetup tempDlg = new ScalingSetup();

          tempDlg.IncludeXScaling = true;
          tempDlg.MaxIntensity = MaxIntensity;
          tempDlg.MinIntensity = MinIntensity;
          tempDlg.MinTime = MinTime;
          tempDlg.MaxTime = MaxTime;
          if (tempDlg.ShowDialog(this) == DialogResult.OK)
          {
            ActiveControl.ChromatogrammViewControl.ChromatogramView.GraphPane.YAxis.Scale.Min = tempDlg.MinIntensity;
            ActiveControl.ChromatogrammViewControl.ChromatogramView.GraphPane.YAxis.Scale.Max = tempDlg.MaxIntensity;
            ActiveControl.ChromatogrammViewControl.ChromatogramView.GraphPane.XAxis.Scale.Min = tempDlg.MinTime;
            ActiveControl.ChromatogrammViewControl.ChromatogramView.GraphPane.XAxis.Scale.Max = tempDlg.MaxTime;
            // AxisChange recomputes the scales before the peak windows are placed on them, and
            // Invalidate then repaints.
            ActiveControl.ChromatogrammViewControl.ChromatogramView.AxisChange();
            ActiveControl.ChromatogrammViewControl.UpdatePeakWindows();
            ActiveControl.ChromatogrammViewControl.ChromatogramView.Invalidate();
          }
        }
        else
        {
          ActiveControl.ChromatogrammViewControl.ChromatogramView.GraphPane.YAxis.Scale.MinAuto = true;
          ActiveControl.ChromatogrammViewControl.ChromatogramView.GraphPane.YAxis.Scale.MaxAuto = true;

          ActiveControl.ChromatogrammViewControl.ChromatogramView.GraphPane.XAxis.Scale.Min = 0;
          ActiveControl.ChromatogrammViewControl.ChromatogramView.GraphPane.XAxis.Scale.Max = ActiveControl.ChromatogrammViewControl.ChromatogramData.Header.runtime;
          ActiveControl.ChromatogrammViewControl.ChromatogramView.AxisChange();
          ActiveControl.ChromatogrammViewControl.UpdatePeakWindows();
          ActiveControl.ChromatogrammViewControl.ChromatogramView.Invalidate();
        }
      }
    }

    /// <summary>
    /// Together with OnAutoScaleClicked, keeps exactly one of the two scale modes checked.
    /// OnSCRange reads this choice.
    /// </summary>
    private void OnCostumScaleClicked(object sender, EventArgs e)
    {
      AutoScaleMenuItem.Checked = false;
      CostumScaleMenuItem.Checked = true;
    }

    private void OnAutoScaleClicked(object sender, EventArgs e)
    {
      AutoScaleMenuItem.Checked = true;
      CostumScaleMenuItem.Checked = false;
    }

    #region SC Options
    /// <summary>
    /// Both view handlers send the negated state of both items, so the view always gets the full
    /// pair, whichever item was clicked.
    /// </summary>
    private void OnSCViewChrom(object sender, EventArgs e)
    {
      FileViewControl ActiveControl = GetActiveControl;
      if (ActiveControl != null)
        ActiveControl.SCViewStatusAll(!SCViewChromTSMenuItem.Checked, !SCViewResultsTSMenuItem.Checked);
    }

    private void OnSCViewResults(object sender, EventArgs e)
    {
      FileViewControl ActiveControl = GetActiveControl;
      if (ActiveControl != null)
        ActiveControl.SCViewStatusAll(!SCViewChromTSMenuItem.Checked, !SCViewResultsTSMenuItem.Checked);
    }

    /// <summary>
    /// Acts like a radio group: all three style buttons are cleared and the clicked one is checked,
    /// then the checked one picks the style. sender must be a ToolStripButton, otherwise the
    /// as-cast yields null.
    /// </summary>
    private void OnChromStyleButtonClicked(object sender, EventArgs e)
    {
      FileViewControl ActiveControl = GetActiveControl;
      if (ActiveControl != null)
      {
        //Update Menu Bar
        SCChromStyleStdTSMenuItem.Checked = false;
        SCChromStylePointTSMenuItem.Checked = false;
        TSChromStyleDashTSMenuItem.Checked = false;
        (sender as ToolStripButton).Checked = true;

        //Update Chromatogram Display
        if (SCChromStyleStdTSMenuItem.Checked == true)
        {
          ActiveControl.SetSCChromViewMode(ChromatogrammViewControl.ChromatogramStyle.Normal);
        }
        else if (SCChromStylePointTSMenuItem.Checked == true)
        {
          ActiveControl.SetSCChromViewMode(ChromatogrammViewControl.ChromatogramStyle.Points);
        }
        else if (TSChromStyleDashTSMenuItem.Checked == true)
        {
          ActiveControl.SetSCChromViewMode(ChromatogrammViewControl.ChromatogramStyle.Histogram);
        }
        UpdateToolBarData();
      }
    }

    private void OnSCDisplayGradient(object sender, EventArgs e)
    {
      FileViewControl ActiveControl = GetActiveControl;
      if (ActiveControl != null)
      {
        ActiveControl.ShowSCGradient(SCViewGradientTSMenuItem.Checked);
        UpdateToolBarData();
      }
    }

    private void OnSCDisplayPeakWindows(object sender, EventArgs e)
    {
      FileViewControl ActiveControl = GetActiveControl;
      if (ActiveControl != null)
      {
        ActiveControl.ShowSCPeakWindow(SCViewPeakWindows.Checked);
        UpdateToolBarData();
      }
    }

    private void OnSCResultConfig(object sender, EventArgs e)
    {
      FileViewControl ActiveControl = GetActiveControl;
      if (ActiveControl != null && ActiveControl.ChromatogrammViewControl != null)
      {
        // A null result leaves the registry and all tabs unchanged.
        List<ResultDisplayTableEntry> HeaderStruct = ActiveControl.ChromatogrammViewControl.UserUpdateResultColumns();
        if (HeaderStruct != null)
        {
          SaveResultHeaderInReg(HeaderStruct);
          // The new columns are stored once and then applied to every open file, not just the
          // active one.
          foreach (TabPage TPage in MainTab.TabPages)
          {
            if (TPage.Controls[0] is FileViewControl)
              ((FileViewControl)TPage.Controls[0]).SetResultHeaderInfo(HeaderStruct);
          }
        }
      }
    }

    /// <summary>
    /// The preset depends on which menu item raised the event. Any other sender leaves HeaderStruct
    /// null, so nothing is saved or applied.
    /// </summary>
    private void OnSetStandardResultHeader(object sender, EventArgs e)
    {
      FileViewControl ActiveControl = GetActiveControl;
      List<ResultDisplayTableEntry> HeaderStruct = null;
      if (ActiveControl != null && ActiveControl.ChromatogrammViewControl != null)
      {
        if (sender == StdResultTableTSMenuItem)
          HeaderStruct = new ResultGridConfigForm().DefaultResultHeaderStruct;
        else if (sender == StdCalibResultTableTSMenuItem)
          HeaderStruct = new ResultGridConfigForm().CalibrationtResultHeaderStruct;
        else if (sender == StdColumnResultTableTSMenuItem)
          HeaderStruct = new ResultGridConfigForm().ColumnCoeffResultHeaderStruct;

        if (HeaderStruct != null)
        {
          SaveResultHeaderInReg(HeaderStruct);
          foreach (TabPage TPage in MainTab.TabPages)
          {
            if (TPage.Controls[0] is FileViewControl)
              ((FileViewControl)TPage.Controls[0]).SetResultHeaderInfo(HeaderStruct);
          }
        }
      }
    }

    /// <summary>
    /// Rewrites the result-column layout under the application's key in HKEY_CURRENT_USER. Each
    /// column becomes a value named by its key. Its data is the column name, or name;format when a
    /// format is set, so "Area" with format "F2" becomes "Area;F2". Any registry error is
    /// swallowed.
    /// </summary>
    private void SaveResultHeaderInReg(List<ResultDisplayTableEntry> Header)
    {
      try
      {
        RegistryKey regCSP = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\BRIDEDEX GmbH\\ChrReprocess");
        try
        {
					// Deleting the old subtree first keeps columns removed from the layout from
					// lingering. The call throws when the subtree does not exist yet, which is
					// ignored.
					regCSP.DeleteSubKeyTree("ResultHeader");
        }
        #region Exception
        catch (Exception)
        {
        }
        #endregion
        regCSP.Close();

				regCSP = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\BRIDEDEX GmbH\\ChrReprocess\\ResultHeader");
        for (int i = 0; i < Header.Count; i++)
        {
          if (Header[i].ColumnFormat == null)
            regCSP.SetValue(Header[i].ColumnKey, Header[i].ColumnName);
          else
            regCSP.SetValue(Header[i].ColumnKey, Header[i].ColumnName + ";" + Header[i].ColumnFormat);
        }
        regCSP.Close();
      }
      #region Exception
      catch (Exception)
      {
      }
      #endregion
    }

    /// <summary>
    /// Pre-fills the dialog with the stored colours. On OK it stores the new ones and asks every
    /// chromatogram view in every tab to recolour its table.
    /// </summary>
    private void OnRowAccentClicked(object sender, EventArgs e)
    {
      ResultRowAccent tempDlg = new ResultRowAccent();
      try
      {
        //Load the last color
        Color Low, Norm, High;
        LoadResultColors(out Low, out Norm, out High);
        tempDlg.LowColor = Low;
        tempDlg.HighColor = High;
        tempDlg.NormColor = Norm;
      }
      #region Exception
      catch (Exception)
      {
      }
      #endregion

      if (tempDlg.ShowDialog(this) == DialogResult.OK)
      {
        //Save colors
        SaveResultColors(tempDlg.LowColor, tempDlg.NormColor, tempDlg.HighColor);
        foreach (TabPage TPage in MainTab.TabPages)
        {
          // Pages without a FileViewControl as first control are skipped.
          if (TPage.Controls.Count > 0 && TPage.Controls[0] is FileViewControl)
          {
            foreach (ChromatogrammViewControl CTVC in ((FileViewControl)TPage.Controls[0]).ChromatogramViews)
            {
              CTVC.UpdateTableColors();
            }
          }
        }
      }
    }

    /// <summary>
    /// Static so other code can use it without a form. Each colour is stored as the decimal string
    /// of its ARGB integer; for example Color.White gives "-1". The value names must match those
    /// read in LoadResultColors.
    /// </summary>
    public static void SaveResultColors(Color Low, Color Norm, Color High)
    {
			RegistryKey regCSP = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\BRIDEDEX GmbH\\ChrReprocess");
      try
      {
        regCSP.SetValue("ResultColorLow", Low.ToArgb().ToString());
        regCSP.SetValue("ResultColorNorm", Norm.ToArgb().ToString());
        regCSP.SetValue("ResultColorHight", High.ToArgb().ToString());
      }
      #region Exception
      catch (Exception)
      {
      }
      #endregion
      regCSP.Close();
    }

    /// <summary>
    /// Every colour starts as white. A missing value falls back to white's string, and CreateSubKey
    /// creates the key if absent. A non-numeric or non-string value throws in the middle: colours
    /// parsed before it keep their values and the rest stay white.
    /// </summary>
    public static void LoadResultColors(out Color Low, out Color Norm, out Color High)
    {
			RegistryKey regCSP = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\BRIDEDEX GmbH\\ChrReprocess");
      Low = Color.White;
      Norm = Color.White;
      High = Color.White;
      try
      {
				Low = Color.FromArgb(int.Parse((string)regCSP.GetValue("ResultColorLow", Color.White.ToArgb().ToString())));
				Norm = Color.FromArgb(int.Parse((string)regCSP.GetValue("ResultColorNorm", Color.White.ToArgb().ToString())));
				High = Color.FromArgb(int.Parse((string)regCSP.GetValue("ResultColorHight", Color.White.ToArgb().ToString())));
      }
      #region Exception
      catch (Exception)
      {
      }
      #endregion
      regCSP.Close();
    }

    private void OnAnnotationStyleButtonClicked(object sender, EventArgs e)
    {
      FileViewControl ActiveControl = GetActiveControl;
      if (ActiveControl != null)
      {
        // The clicked button's check is toggled here by hand before the four items are read.
        bool bChecked = (sender as ToolStripButton).Checked;
        (sender as ToolStripButton).Checked = !bChecked;

        // Starts with no annotation and ORs in one flag per checked item. For example, number and
        // area checked give No | Area.
        ChromatogrammViewControl.AnnotationStyle style = ChromatogrammViewControl.AnnotationStyle.NoAnnotation;

        if (SCAnnoNrTSMenuItem.Checked == true)
          style |= (ChromatogrammViewControl.AnnotationStyle.No);

        if (SCAnnoRetTimeNrTSMenuItem.Checked == true)
          style |= (ChromatogrammViewControl.AnnotationStyle.Time);

        if (SCAnnoNameTSMenuItem.Checked == true)
          style |= (ChromatogrammViewControl.AnnotationStyle.Name);

        if (SCAnnoAreaTSMenuItem.Checked == true)
          style |= (ChromatogrammViewControl.AnnotationStyle.Area);

        ActiveControl.SetSCAnnonationStyleI(style);
        UpdateToolBarData();
      }
    }
    #endregion

    private void OnShowPeakSpectraClicked(object sender, EventArgs e)
    {
      FileViewControl ActiveControl = GetActiveControl;
      // Peak spectra need both the results of the chromatogram and a DAD file.
      if (ActiveControl != null && ActiveControl.DADContainerView != null && ActiveControl.ChromatogrammViewControl != null)
      {
        ShowPeakSpectra tempDlg = new ShowPeakSpectra(ActiveControl.ChromatogrammViewControl.Results, ActiveControl.DADContainerView.DADViewControl.ActiveDADFile, ActiveControl.LoadedTmpFile);
        if (tempDlg.ShowDialog(this) == DialogResult.OK)
        {
          // The view is reloaded and marked as changed only when the dialog is confirmed.
          ActiveControl.Reload(true);
          ActiveControl.MarkedAsChanged = true;
        }
      }
    }

    /// <summary>
    /// Radio-style choice among the 3D, plan and split DAD views, as in OnChromStyleButtonClicked.
    /// It does nothing for files without DAD data.
    /// </summary>
    private void OnDADChangeViewTyp(object sender, EventArgs e)
    {
      FileViewControl ActiveControl = GetActiveControl;
      if (ActiveControl != null && ActiveControl.DADContainerView != null)
      {
        DADView3DTSMenuItem.Checked = false;
        DADViewPlanTSMenuItem.Checked = false;
        DADViewSplitTSMenuItem.Checked = false;
        ((ToolStripButton)sender).Checked = true;

        if (DADView3DTSMenuItem.Checked == true)
        {
          ActiveControl.DADContainerView.DADViewControl.ActiveView = DADView.View.View3D;
        }
        else if (DADViewPlanTSMenuItem.Checked == true)
        {
          ActiveControl.DADContainerView.DADViewControl.ActiveView = DADView.View.ViewPlan;
        }
        else if (DADViewSplitTSMenuItem.Checked == true)
        {
          ActiveControl.DADContainerView.DADViewControl.ActiveView = DADView.View.Split;
        }

        UpdateToolBarData();
      }
    }
    #endregion

  }
}
