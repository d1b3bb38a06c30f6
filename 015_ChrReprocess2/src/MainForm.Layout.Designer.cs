namespace ChrReprocess2 {
	public partial class MainForm : System.Windows.Forms.Form {
		#region Windows Forms Designer generated code
		/// <summary>
		/// Required method for Designer support -
		/// do not use the code editor to modify the contents
		/// of this method.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.MainMenu = new System.Windows.Forms.MenuStrip();
			this.FileMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.OpenMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.RecentFilesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.RecentAnalysesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.speratorToolStripMenuItem = new System.Windows.Forms.ToolStripSeparator();
			this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.signToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.SaveTSItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
			this.CloseFileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
			this.ImportTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.chromStar6ChromatogramToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ImportChromStar6DAD = new System.Windows.Forms.ToolStripMenuItem();
			this.ExportTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ExportChromatogramTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ExportResultsTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ExportChromatogramResultTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.spectrumToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
			this.PrintTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
			this.ExitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ViewMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.SkinSubMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ReferenceChromatogramMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.DisplayReferenceTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.BrowseForReferenceTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ExtraMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.CompareTSItem = new System.Windows.Forms.ToolStripMenuItem();
			this.CompareSpectraTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.SeriesOverviewTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.BatchWizardTSItem = new System.Windows.Forms.ToolStripMenuItem();
			this.OptionMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ExportConfigurationTSItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ImportConfigurationTSItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
			this.LoadMethodEvuParamTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.SaveMethodExternallyTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.SaveIntegrationParameterExternTSItem = new System.Windows.Forms.ToolStripMenuItem();
			this.HelpMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.HelpContentTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.DisplayLiveHelpTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.MainToolbar = new System.Windows.Forms.ToolStrip();
			this.OpenTSMenuItem = new System.Windows.Forms.ToolStripButton();
			this.SaveTSMenuItem = new System.Windows.Forms.ToolStripButton();
			this.PrintTSItem = new System.Windows.Forms.ToolStripButton();
			this.CloseTSItem = new System.Windows.Forms.ToolStripButton();
			this.PrevTSMenuItem = new System.Windows.Forms.ToolStripButton();
			this.NextTSMenuItem = new System.Windows.Forms.ToolStripButton();
			this.DirectoryOverviewTSMenuItem = new System.Windows.Forms.ToolStripDropDownButton();
			this.ShowAuditTrailTSMenuItem = new System.Windows.Forms.ToolStripButton();
			this.SignTSMenuItem = new System.Windows.Forms.ToolStripButton();
			this.AuditCommentTSMenuItem = new System.Windows.Forms.ToolStripButton();
			this.MainTab = new System.Windows.Forms.TabControl();
			this.MainStatus = new System.Windows.Forms.StatusStrip();
			this.CalMethodStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this.ToolBarSpaceVialInjSam = new System.Windows.Forms.ToolStripStatusLabel();
			this.InjectionVialStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this.ToolBarSpaceUser = new System.Windows.Forms.ToolStripStatusLabel();
			this.LoggedUserStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this.DisplayChannelOptionsTS = new System.Windows.Forms.ToolStrip();
			this.SCRangeTSMenuItem = new System.Windows.Forms.ToolStripSplitButton();
			this.AutoScaleMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.CostumScaleMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.SCKeepScalingTSMenuItem = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.SCViewChromTSMenuItem = new System.Windows.Forms.ToolStripButton();
			this.SCViewResultsTSMenuItem = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.SCChromStyleStdTSMenuItem = new System.Windows.Forms.ToolStripButton();
			this.SCChromStylePointTSMenuItem = new System.Windows.Forms.ToolStripButton();
			this.TSChromStyleDashTSMenuItem = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.SCViewGradientTSMenuItem = new System.Windows.Forms.ToolStripButton();
			this.SCViewPeakWindows = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.SCResultoptionTSMenuItem = new System.Windows.Forms.ToolStripSplitButton();
			this.StdResultTableTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.StdCalibResultTableTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.StdColumnResultTableTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
			this.rowAccentTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.SCAnnoNrTSMenuItem = new System.Windows.Forms.ToolStripButton();
			this.SCAnnoRetTimeNrTSMenuItem = new System.Windows.Forms.ToolStripButton();
			this.SCAnnoNameTSMenuItem = new System.Windows.Forms.ToolStripButton();
			this.SCAnnoAreaTSMenuItem = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
			this.CompareChannelTSMenuItem = new System.Windows.Forms.ToolStripButton();
			this.SpecForPeakTSMenuItem = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			this.IntegrationTSMenuItem = new System.Windows.Forms.ToolStripButton();
			this.TransformationTSMenuItem = new System.Windows.Forms.ToolStripButton();
			this.DADOptionMenuTS = new System.Windows.Forms.ToolStrip();
			this.DADViewPlanTSMenuItem = new System.Windows.Forms.ToolStripButton();
			this.DADViewSplitTSMenuItem = new System.Windows.Forms.ToolStripButton();
			this.DADView3DTSMenuItem = new System.Windows.Forms.ToolStripButton();
			this.PeakPurityTSMenuItem = new System.Windows.Forms.ToolStripSplitButton();
			this.ManuellPeakPurityTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.DADGetChromTSMenuItem = new System.Windows.Forms.ToolStripButton();
			this.DADGetSpecTSMenuItem = new System.Windows.Forms.ToolStripButton();
			this.DADRangeTSMenuItem = new System.Windows.Forms.ToolStripButton();
			this.DADIntensityColorTSMenuItem = new System.Windows.Forms.ToolStripSplitButton();
			this.DisplayIntensityColorsTSMenuIem = new System.Windows.Forms.ToolStripMenuItem();
			this.SearchDADSpectraTSMenuItem = new System.Windows.Forms.ToolStripButton();
			this.CompareSelectedSpectrumTSMenuItem = new System.Windows.Forms.ToolStripButton();
			this.MainTabContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.CloseContextMItem = new System.Windows.Forms.ToolStripMenuItem();
			this.SpectrumOptionTS = new System.Windows.Forms.ToolStrip();
			this.SpectrumIntensityTSMenuItem = new System.Windows.Forms.ToolStripSplitButton();
			this.SpectrumAutoScaleTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.SpectrumCustomScaleTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.SpectrumSearchTSMenuIt = new System.Windows.Forms.ToolStripButton();
			this.CompareOpenedSpectrumTSMenuItem = new System.Windows.Forms.ToolStripButton();
			this.MainMenu.SuspendLayout();
			this.MainToolbar.SuspendLayout();
			this.MainStatus.SuspendLayout();
			this.DisplayChannelOptionsTS.SuspendLayout();
			this.DADOptionMenuTS.SuspendLayout();
			this.MainTabContextMenu.SuspendLayout();
			this.SpectrumOptionTS.SuspendLayout();
			this.SuspendLayout();
			// 
			// MainMenu
			// 
			this.MainMenu.AccessibleDescription = null;
			this.MainMenu.AccessibleName = null;
			resources.ApplyResources(this.MainMenu, "MainMenu");
			this.MainMenu.BackgroundImage = null;
			this.MainMenu.Font = null;
			this.MainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FileMenu,
            this.ViewMenu,
            this.ExtraMenu,
            this.OptionMenu,
            this.HelpMenu});
			this.MainMenu.Name = "MainMenu";
			// 
			// FileMenu
			// 
			this.FileMenu.AccessibleDescription = null;
			this.FileMenu.AccessibleName = null;
			resources.ApplyResources(this.FileMenu, "FileMenu");
			this.FileMenu.BackgroundImage = null;
			this.FileMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.OpenMenuItem,
            this.RecentFilesMenuItem,
            this.RecentAnalysesMenuItem,
            this.speratorToolStripMenuItem,
            this.saveToolStripMenuItem,
            this.signToolStripMenuItem,
            this.SaveTSItem,
            this.toolStripSeparator14,
            this.CloseFileMenuItem,
            this.toolStripSeparator8,
            this.ImportTSMenuItem,
            this.ExportTSMenuItem,
            this.PrintTSMenuItem,
            this.toolStripSeparator10,
            this.ExitMenuItem});
			this.FileMenu.Name = "FileMenu";
			this.FileMenu.ShortcutKeyDisplayString = null;
			// 
			// OpenMenuItem
			// 
			this.OpenMenuItem.AccessibleDescription = null;
			this.OpenMenuItem.AccessibleName = null;
			resources.ApplyResources(this.OpenMenuItem, "OpenMenuItem");
			this.OpenMenuItem.BackgroundImage = null;
			this.OpenMenuItem.Image = global::ChrReprocess2.Properties.Resources.Folder_Open;
			this.OpenMenuItem.Name = "OpenMenuItem";
			this.OpenMenuItem.ShortcutKeyDisplayString = null;
			this.OpenMenuItem.Click += new System.EventHandler(this.OnOpenClicked);
			// 
			// RecentFilesMenuItem
			// 
			this.RecentFilesMenuItem.AccessibleDescription = null;
			this.RecentFilesMenuItem.AccessibleName = null;
			resources.ApplyResources(this.RecentFilesMenuItem, "RecentFilesMenuItem");
			this.RecentFilesMenuItem.BackgroundImage = null;
			this.RecentFilesMenuItem.Name = "RecentFilesMenuItem";
			this.RecentFilesMenuItem.ShortcutKeyDisplayString = null;
			// 
			// RecentAnalysesMenuItem
			// 
			this.RecentAnalysesMenuItem.AccessibleDescription = null;
			this.RecentAnalysesMenuItem.AccessibleName = null;
			resources.ApplyResources(this.RecentAnalysesMenuItem, "RecentAnalysesMenuItem");
			this.RecentAnalysesMenuItem.BackgroundImage = null;
			this.RecentAnalysesMenuItem.Name = "RecentAnalysesMenuItem";
			this.RecentAnalysesMenuItem.ShortcutKeyDisplayString = null;
			this.RecentAnalysesMenuItem.DropDownOpening += new System.EventHandler(this.OnDropDownOpening);
			// 
			// speratorToolStripMenuItem
			// 
			this.speratorToolStripMenuItem.AccessibleDescription = null;
			this.speratorToolStripMenuItem.AccessibleName = null;
			resources.ApplyResources(this.speratorToolStripMenuItem, "speratorToolStripMenuItem");
			this.speratorToolStripMenuItem.Name = "speratorToolStripMenuItem";
			this.speratorToolStripMenuItem.Tag = "Start";
			// 
			// saveToolStripMenuItem
			// 
			this.saveToolStripMenuItem.AccessibleDescription = null;
			this.saveToolStripMenuItem.AccessibleName = null;
			resources.ApplyResources(this.saveToolStripMenuItem, "saveToolStripMenuItem");
			this.saveToolStripMenuItem.BackgroundImage = null;
			this.saveToolStripMenuItem.Image = global::ChrReprocess2.Properties.Resources.Save11;
			this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
			this.saveToolStripMenuItem.ShortcutKeyDisplayString = null;
			this.saveToolStripMenuItem.Click += new System.EventHandler(this.OnSave);
			// 
			// signToolStripMenuItem
			// 
			this.signToolStripMenuItem.AccessibleDescription = null;
			this.signToolStripMenuItem.AccessibleName = null;
			resources.ApplyResources(this.signToolStripMenuItem, "signToolStripMenuItem");
			this.signToolStripMenuItem.BackgroundImage = null;
			this.signToolStripMenuItem.Image = global::ChrReprocess2.Properties.Resources.SignumMenu;
			this.signToolStripMenuItem.Name = "signToolStripMenuItem";
			this.signToolStripMenuItem.ShortcutKeyDisplayString = null;
			this.signToolStripMenuItem.Click += new System.EventHandler(this.OnSignClicked);
			// 
			// SaveTSItem
			// 
			this.SaveTSItem.AccessibleDescription = null;
			this.SaveTSItem.AccessibleName = null;
			resources.ApplyResources(this.SaveTSItem, "SaveTSItem");
			this.SaveTSItem.BackgroundImage = null;
			this.SaveTSItem.Name = "SaveTSItem";
			this.SaveTSItem.ShortcutKeyDisplayString = null;
			this.SaveTSItem.Click += new System.EventHandler(this.OnSaveAsClicked);
			// 
			// toolStripSeparator14
			// 
			this.toolStripSeparator14.AccessibleDescription = null;
			this.toolStripSeparator14.AccessibleName = null;
			resources.ApplyResources(this.toolStripSeparator14, "toolStripSeparator14");
			this.toolStripSeparator14.Name = "toolStripSeparator14";
			// 
			// CloseFileMenuItem
			// 
			this.CloseFileMenuItem.AccessibleDescription = null;
			this.CloseFileMenuItem.AccessibleName = null;
			resources.ApplyResources(this.CloseFileMenuItem, "CloseFileMenuItem");
			this.CloseFileMenuItem.BackgroundImage = null;
			this.CloseFileMenuItem.Image = global::ChrReprocess2.Properties.Resources.Close;
			this.CloseFileMenuItem.Name = "CloseFileMenuItem";
			this.CloseFileMenuItem.ShortcutKeyDisplayString = null;
			this.CloseFileMenuItem.Click += new System.EventHandler(this.OnCloseClicked);
			// 
			// toolStripSeparator8
			// 
			this.toolStripSeparator8.AccessibleDescription = null;
			this.toolStripSeparator8.AccessibleName = null;
			resources.ApplyResources(this.toolStripSeparator8, "toolStripSeparator8");
			this.toolStripSeparator8.Name = "toolStripSeparator8";
			// 
			// ImportTSMenuItem
			// 
			this.ImportTSMenuItem.AccessibleDescription = null;
			this.ImportTSMenuItem.AccessibleName = null;
			resources.ApplyResources(this.ImportTSMenuItem, "ImportTSMenuItem");
			this.ImportTSMenuItem.BackgroundImage = null;
			this.ImportTSMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.chromStar6ChromatogramToolStripMenuItem,
            this.ImportChromStar6DAD});
			this.ImportTSMenuItem.Name = "ImportTSMenuItem";
			this.ImportTSMenuItem.ShortcutKeyDisplayString = null;
			// 
			// chromStar6ChromatogramToolStripMenuItem
			// 
			this.chromStar6ChromatogramToolStripMenuItem.AccessibleDescription = null;
			this.chromStar6ChromatogramToolStripMenuItem.AccessibleName = null;
			resources.ApplyResources(this.chromStar6ChromatogramToolStripMenuItem, "chromStar6ChromatogramToolStripMenuItem");
			this.chromStar6ChromatogramToolStripMenuItem.BackgroundImage = null;
			this.chromStar6ChromatogramToolStripMenuItem.Image = global::ChrReprocess2.Properties.Resources.SliFile;
			this.chromStar6ChromatogramToolStripMenuItem.Name = "chromStar6ChromatogramToolStripMenuItem";
			this.chromStar6ChromatogramToolStripMenuItem.ShortcutKeyDisplayString = null;
			this.chromStar6ChromatogramToolStripMenuItem.Click += new System.EventHandler(this.OnImportSliClicked);
			// 
			// ImportChromStar6DAD
			// 
			this.ImportChromStar6DAD.AccessibleDescription = null;
			this.ImportChromStar6DAD.AccessibleName = null;
			resources.ApplyResources(this.ImportChromStar6DAD, "ImportChromStar6DAD");
			this.ImportChromStar6DAD.BackgroundImage = null;
			this.ImportChromStar6DAD.Image = global::ChrReprocess2.Properties.Resources.Chr6DAD;
			this.ImportChromStar6DAD.Name = "ImportChromStar6DAD";
			this.ImportChromStar6DAD.ShortcutKeyDisplayString = null;
			this.ImportChromStar6DAD.Click += new System.EventHandler(this.OnImportChr6DADClicked);
			// 
			// ExportTSMenuItem
			// 
			this.ExportTSMenuItem.AccessibleDescription = null;
			this.ExportTSMenuItem.AccessibleName = null;
			resources.ApplyResources(this.ExportTSMenuItem, "ExportTSMenuItem");
			this.ExportTSMenuItem.BackgroundImage = null;
			this.ExportTSMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ExportChromatogramTSMenuItem,
            this.ExportResultsTSMenuItem,
            this.ExportChromatogramResultTSMenuItem,
            this.spectrumToolStripMenuItem,
            this.toolStripSeparator12});
			this.ExportTSMenuItem.Image = global::ChrReprocess2.Properties.Resources.ExportRedArrow;
			this.ExportTSMenuItem.Name = "ExportTSMenuItem";
			this.ExportTSMenuItem.ShortcutKeyDisplayString = null;
			// 
			// ExportChromatogramTSMenuItem
			// 
			this.ExportChromatogramTSMenuItem.AccessibleDescription = null;
			this.ExportChromatogramTSMenuItem.AccessibleName = null;
			resources.ApplyResources(this.ExportChromatogramTSMenuItem, "ExportChromatogramTSMenuItem");
			this.ExportChromatogramTSMenuItem.BackgroundImage = null;
			this.ExportChromatogramTSMenuItem.Name = "ExportChromatogramTSMenuItem";
			this.ExportChromatogramTSMenuItem.ShortcutKeyDisplayString = null;
			this.ExportChromatogramTSMenuItem.Click += new System.EventHandler(this.OnExportChromatogramClicked);
			// 
			// ExportResultsTSMenuItem
			// 
			this.ExportResultsTSMenuItem.AccessibleDescription = null;
			this.ExportResultsTSMenuItem.AccessibleName = null;
			resources.ApplyResources(this.ExportResultsTSMenuItem, "ExportResultsTSMenuItem");
			this.ExportResultsTSMenuItem.BackgroundImage = null;
			this.ExportResultsTSMenuItem.Name = "ExportResultsTSMenuItem";
			this.ExportResultsTSMenuItem.ShortcutKeyDisplayString = null;
			this.ExportResultsTSMenuItem.Click += new System.EventHandler(this.OnExportResultsClicked);
			// 
			// ExportChromatogramResultTSMenuItem
			// 
			this.ExportChromatogramResultTSMenuItem.AccessibleDescription = null;
			this.ExportChromatogramResultTSMenuItem.AccessibleName = null;
			resources.ApplyResources(this.ExportChromatogramResultTSMenuItem, "ExportChromatogramResultTSMenuItem");
			this.ExportChromatogramResultTSMenuItem.BackgroundImage = null;
			this.ExportChromatogramResultTSMenuItem.Name = "ExportChromatogramResultTSMenuItem";
			this.ExportChromatogramResultTSMenuItem.ShortcutKeyDisplayString = null;
			this.ExportChromatogramResultTSMenuItem.Click += new System.EventHandler(this.OnExportChromAndResultToHTML);
			// 
			// spectrumToolStripMenuItem
			// 
			this.spectrumToolStripMenuItem.AccessibleDescription = null;
			this.spectrumToolStripMenuItem.AccessibleName = null;
			resources.ApplyResources(this.spectrumToolStripMenuItem, "spectrumToolStripMenuItem");
			this.spectrumToolStripMenuItem.BackgroundImage = null;
			this.spectrumToolStripMenuItem.Name = "spectrumToolStripMenuItem";
			this.spectrumToolStripMenuItem.ShortcutKeyDisplayString = null;
			this.spectrumToolStripMenuItem.Click += new System.EventHandler(this.OnConvertSpecToJCampClick);
			// 
			// toolStripSeparator12
			// 
			this.toolStripSeparator12.AccessibleDescription = null;
			this.toolStripSeparator12.AccessibleName = null;
			resources.ApplyResources(this.toolStripSeparator12, "toolStripSeparator12");
			this.toolStripSeparator12.Name = "toolStripSeparator12";
			// 
			// PrintTSMenuItem
			// 
			this.PrintTSMenuItem.AccessibleDescription = null;
			this.PrintTSMenuItem.AccessibleName = null;
			resources.ApplyResources(this.PrintTSMenuItem, "PrintTSMenuItem");
			this.PrintTSMenuItem.BackgroundImage = null;
			this.PrintTSMenuItem.Image = global::ChrReprocess2.Properties.Resources.Printer;
			this.PrintTSMenuItem.Name = "PrintTSMenuItem";
			this.PrintTSMenuItem.ShortcutKeyDisplayString = null;
			this.PrintTSMenuItem.Click += new System.EventHandler(this.OnPrintClicked);
			// 
			// toolStripSeparator10
			// 
			this.toolStripSeparator10.AccessibleDescription = null;
			this.toolStripSeparator10.AccessibleName = null;
			resources.ApplyResources(this.toolStripSeparator10, "toolStripSeparator10");
			this.toolStripSeparator10.Name = "toolStripSeparator10";
			// 
			// ExitMenuItem
			// 
			this.ExitMenuItem.AccessibleDescription = null;
			this.ExitMenuItem.AccessibleName = null;
			resources.ApplyResources(this.ExitMenuItem, "ExitMenuItem");
			this.ExitMenuItem.BackgroundImage = null;
			this.ExitMenuItem.Name = "ExitMenuItem";
			this.ExitMenuItem.ShortcutKeyDisplayString = null;
			this.ExitMenuItem.Click += new System.EventHandler(this.OnExitClickes);
			// 
			// ViewMenu
			// 
			this.ViewMenu.AccessibleDescription = null;
			this.ViewMenu.AccessibleName = null;
			resources.ApplyResources(this.ViewMenu, "ViewMenu");
			this.ViewMenu.BackgroundImage = null;
			this.ViewMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SkinSubMenu,
            this.ReferenceChromatogramMenu});
			this.ViewMenu.Name = "ViewMenu";
			this.ViewMenu.ShortcutKeyDisplayString = null;
			// 
			// SkinSubMenu
			// 
			this.SkinSubMenu.AccessibleDescription = null;
			this.SkinSubMenu.AccessibleName = null;
			resources.ApplyResources(this.SkinSubMenu, "SkinSubMenu");
			this.SkinSubMenu.BackgroundImage = null;
			this.SkinSubMenu.Name = "SkinSubMenu";
			this.SkinSubMenu.ShortcutKeyDisplayString = null;
			// 
			// ReferenceChromatogramMenu
			// 
			this.ReferenceChromatogramMenu.AccessibleDescription = null;
			this.ReferenceChromatogramMenu.AccessibleName = null;
			resources.ApplyResources(this.ReferenceChromatogramMenu, "ReferenceChromatogramMenu");
			this.ReferenceChromatogramMenu.BackgroundImage = null;
			this.ReferenceChromatogramMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.DisplayReferenceTSMenuItem,
            this.BrowseForReferenceTSMenuItem});
			this.ReferenceChromatogramMenu.Name = "ReferenceChromatogramMenu";
			this.ReferenceChromatogramMenu.ShortcutKeyDisplayString = null;
			// 
			// DisplayReferenceTSMenuItem
			// 
			this.DisplayReferenceTSMenuItem.AccessibleDescription = null;
			this.DisplayReferenceTSMenuItem.AccessibleName = null;
			resources.ApplyResources(this.DisplayReferenceTSMenuItem, "DisplayReferenceTSMenuItem");
			this.DisplayReferenceTSMenuItem.BackgroundImage = null;
			this.DisplayReferenceTSMenuItem.CheckOnClick = true;
			this.DisplayReferenceTSMenuItem.Name = "DisplayReferenceTSMenuItem";
			this.DisplayReferenceTSMenuItem.ShortcutKeyDisplayString = null;
			this.DisplayReferenceTSMenuItem.CheckedChanged += new System.EventHandler(this.OnDisplayReferenceChromChanged);
			// 
			// BrowseForReferenceTSMenuItem
			// 
			this.BrowseForReferenceTSMenuItem.AccessibleDescription = null;
			this.BrowseForReferenceTSMenuItem.AccessibleName = null;
			resources.ApplyResources(this.BrowseForReferenceTSMenuItem, "BrowseForReferenceTSMenuItem");
			this.BrowseForReferenceTSMenuItem.BackgroundImage = null;
			this.BrowseForReferenceTSMenuItem.Name = "BrowseForReferenceTSMenuItem";
			this.BrowseForReferenceTSMenuItem.ShortcutKeyDisplayString = null;
			this.BrowseForReferenceTSMenuItem.Click += new System.EventHandler(this.OnBrowseForReferenceChromatogram);
			// 
			// ExtraMenu
			// 
			this.ExtraMenu.AccessibleDescription = null;
			this.ExtraMenu.AccessibleName = null;
			resources.ApplyResources(this.ExtraMenu, "ExtraMenu");
			this.ExtraMenu.BackgroundImage = null;
			this.ExtraMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CompareTSItem,
            this.CompareSpectraTSMenuItem,
            this.SeriesOverviewTSMenuItem,
            this.BatchWizardTSItem});
			this.ExtraMenu.Name = "ExtraMenu";
			this.ExtraMenu.ShortcutKeyDisplayString = null;
			// 
			// CompareTSItem
			// 
			this.CompareTSItem.AccessibleDescription = null;
			this.CompareTSItem.AccessibleName = null;
			resources.ApplyResources(this.CompareTSItem, "CompareTSItem");
			this.CompareTSItem.BackgroundImage = null;
			this.CompareTSItem.Image = global::ChrReprocess2.Properties.Resources.comparechrom;
			this.CompareTSItem.Name = "CompareTSItem";
			this.CompareTSItem.ShortcutKeyDisplayString = null;
			this.CompareTSItem.Click += new System.EventHandler(this.OnCompareChromatogramCLicked);
			// 
			// CompareSpectraTSMenuItem
			// 
			this.CompareSpectraTSMenuItem.AccessibleDescription = null;
			this.CompareSpectraTSMenuItem.AccessibleName = null;
			resources.ApplyResources(this.CompareSpectraTSMenuItem, "CompareSpectraTSMenuItem");
			this.CompareSpectraTSMenuItem.BackgroundImage = null;
			this.CompareSpectraTSMenuItem.Name = "CompareSpectraTSMenuItem";
			this.CompareSpectraTSMenuItem.ShortcutKeyDisplayString = null;
			this.CompareSpectraTSMenuItem.Click += new System.EventHandler(this.OnCompareSpectraClicked);
			// 
			// SeriesOverviewTSMenuItem
			// 
			this.SeriesOverviewTSMenuItem.AccessibleDescription = null;
			this.SeriesOverviewTSMenuItem.AccessibleName = null;
			resources.ApplyResources(this.SeriesOverviewTSMenuItem, "SeriesOverviewTSMenuItem");
			this.SeriesOverviewTSMenuItem.BackgroundImage = null;
			this.SeriesOverviewTSMenuItem.Name = "SeriesOverviewTSMenuItem";
			this.SeriesOverviewTSMenuItem.ShortcutKeyDisplayString = null;
			this.SeriesOverviewTSMenuItem.Click += new System.EventHandler(this.OnSeriesOverviewClicked);
			// 
			// BatchWizardTSItem
			// 
			this.BatchWizardTSItem.AccessibleDescription = null;
			this.BatchWizardTSItem.AccessibleName = null;
			resources.ApplyResources(this.BatchWizardTSItem, "BatchWizardTSItem");
			this.BatchWizardTSItem.BackgroundImage = null;
			this.BatchWizardTSItem.Name = "BatchWizardTSItem";
			this.BatchWizardTSItem.ShortcutKeyDisplayString = null;
			this.BatchWizardTSItem.Click += new System.EventHandler(this.OnBatchWizardClicked);
			// 
			// OptionMenu
			// 
			this.OptionMenu.AccessibleDescription = null;
			this.OptionMenu.AccessibleName = null;
			resources.ApplyResources(this.OptionMenu, "OptionMenu");
			this.OptionMenu.BackgroundImage = null;
			this.OptionMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ExportConfigurationTSItem,
            this.ImportConfigurationTSItem,
            this.toolStripSeparator11,
            this.LoadMethodEvuParamTSMenuItem,
            this.SaveMethodExternallyTSMenuItem,
            this.SaveIntegrationParameterExternTSItem});
			this.OptionMenu.Name = "OptionMenu";
			this.OptionMenu.ShortcutKeyDisplayString = null;
			// 
			// ExportConfigurationTSItem
			// 
			this.ExportConfigurationTSItem.AccessibleDescription = null;
			this.ExportConfigurationTSItem.AccessibleName = null;
			resources.ApplyResources(this.ExportConfigurationTSItem, "ExportConfigurationTSItem");
			this.ExportConfigurationTSItem.BackgroundImage = null;
			this.ExportConfigurationTSItem.Name = "ExportConfigurationTSItem";
			this.ExportConfigurationTSItem.ShortcutKeyDisplayString = null;
			this.ExportConfigurationTSItem.Click += new System.EventHandler(this.OnExportConfiguration);
			// 
			// ImportConfigurationTSItem
			// 
			this.ImportConfigurationTSItem.AccessibleDescription = null;
			this.ImportConfigurationTSItem.AccessibleName = null;
			resources.ApplyResources(this.ImportConfigurationTSItem, "ImportConfigurationTSItem");
			this.ImportConfigurationTSItem.BackgroundImage = null;
			this.ImportConfigurationTSItem.Name = "ImportConfigurationTSItem";
			this.ImportConfigurationTSItem.ShortcutKeyDisplayString = null;
			this.ImportConfigurationTSItem.Click += new System.EventHandler(this.OnImportConfiguration);
			// 
			// toolStripSeparator11
			// 
			this.toolStripSeparator11.AccessibleDescription = null;
			this.toolStripSeparator11.AccessibleName = null;
			resources.ApplyResources(this.toolStripSeparator11, "toolStripSeparator11");
			this.toolStripSeparator11.Name = "toolStripSeparator11";
			// 
			// LoadMethodEvuParamTSMenuItem
			// 
			this.LoadMethodEvuParamTSMenuItem.AccessibleDescription = null;
			this.LoadMethodEvuParamTSMenuItem.AccessibleName = null;
			resources.ApplyResources(this.LoadMethodEvuParamTSMenuItem, "LoadMethodEvuParamTSMenuItem");
			this.LoadMethodEvuParamTSMenuItem.BackgroundImage = null;
			this.LoadMethodEvuParamTSMenuItem.Name = "LoadMethodEvuParamTSMenuItem";
			this.LoadMethodEvuParamTSMenuItem.ShortcutKeyDisplayString = null;
			this.LoadMethodEvuParamTSMenuItem.Click += new System.EventHandler(this.OnLoadEvaluationParameter);
			// 
			// SaveMethodExternallyTSMenuItem
			// 
			this.SaveMethodExternallyTSMenuItem.AccessibleDescription = null;
			this.SaveMethodExternallyTSMenuItem.AccessibleName = null;
			resources.ApplyResources(this.SaveMethodExternallyTSMenuItem, "SaveMethodExternallyTSMenuItem");
			this.SaveMethodExternallyTSMenuItem.BackgroundImage = null;
			this.SaveMethodExternallyTSMenuItem.Name = "SaveMethodExternallyTSMenuItem";
			this.SaveMethodExternallyTSMenuItem.ShortcutKeyDisplayString = null;
			this.SaveMethodExternallyTSMenuItem.Click += new System.EventHandler(this.OnSaveMethodExternally);
			// 
			// SaveIntegrationParameterExternTSItem
			// 
			this.SaveIntegrationParameterExternTSItem.AccessibleDescription = null;
			this.SaveIntegrationParameterExternTSItem.AccessibleName = null;
			resources.ApplyResources(this.SaveIntegrationParameterExternTSItem, "SaveIntegrationParameterExternTSItem");
			this.SaveIntegrationParameterExternTSItem.BackgroundImage = null;
			this.SaveIntegrationParameterExternTSItem.Name = "SaveIntegrationParameterExternTSItem";
			this.SaveIntegrationParameterExternTSItem.ShortcutKeyDisplayString = null;
			this.SaveIntegrationParameterExternTSItem.Click += new System.EventHandler(this.OnSaveIntegrationParameter);
			// 
			// HelpMenu
			// 
			this.HelpMenu.AccessibleDescription = null;
			this.HelpMenu.AccessibleName = null;
			resources.ApplyResources(this.HelpMenu, "HelpMenu");
			this.HelpMenu.BackgroundImage = null;
			this.HelpMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.HelpContentTSMenuItem,
            this.DisplayLiveHelpTSMenuItem,
            this.aboutToolStripMenuItem});
			this.HelpMenu.Name = "HelpMenu";
			this.HelpMenu.ShortcutKeyDisplayString = null;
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
			// DisplayLiveHelpTSMenuItem
			// 
			this.DisplayLiveHelpTSMenuItem.AccessibleDescription = null;
			this.DisplayLiveHelpTSMenuItem.AccessibleName = null;
			resources.ApplyResources(this.DisplayLiveHelpTSMenuItem, "DisplayLiveHelpTSMenuItem");
			this.DisplayLiveHelpTSMenuItem.BackgroundImage = null;
			this.DisplayLiveHelpTSMenuItem.Checked = true;
			this.DisplayLiveHelpTSMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
			this.DisplayLiveHelpTSMenuItem.Image = global::ChrReprocess2.Properties.Resources.HelpBulb;
			this.DisplayLiveHelpTSMenuItem.Name = "DisplayLiveHelpTSMenuItem";
			this.DisplayLiveHelpTSMenuItem.ShortcutKeyDisplayString = null;
			this.DisplayLiveHelpTSMenuItem.Click += new System.EventHandler(this.OnDisplayLiveHelpClicked);
			// 
			// aboutToolStripMenuItem
			// 
			this.aboutToolStripMenuItem.AccessibleDescription = null;
			this.aboutToolStripMenuItem.AccessibleName = null;
			resources.ApplyResources(this.aboutToolStripMenuItem, "aboutToolStripMenuItem");
			this.aboutToolStripMenuItem.BackgroundImage = null;
			this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
			this.aboutToolStripMenuItem.ShortcutKeyDisplayString = null;
			this.aboutToolStripMenuItem.Click += new System.EventHandler(this.OnAboutClicked);
			// 
			// MainToolbar
			// 
			this.MainToolbar.AccessibleDescription = null;
			this.MainToolbar.AccessibleName = null;
			resources.ApplyResources(this.MainToolbar, "MainToolbar");
			this.MainToolbar.BackgroundImage = null;
			this.MainToolbar.Font = null;
			this.MainToolbar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.MainToolbar.ImageScalingSize = new System.Drawing.Size(24, 24);
			this.MainToolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.OpenTSMenuItem,
            this.SaveTSMenuItem,
            this.PrintTSItem,
            this.CloseTSItem,
            this.PrevTSMenuItem,
            this.NextTSMenuItem,
            this.DirectoryOverviewTSMenuItem,
            this.ShowAuditTrailTSMenuItem,
            this.SignTSMenuItem,
            this.AuditCommentTSMenuItem});
			this.MainToolbar.Name = "MainToolbar";
			// 
			// OpenTSMenuItem
			// 
			this.OpenTSMenuItem.AccessibleDescription = null;
			this.OpenTSMenuItem.AccessibleName = null;
			resources.ApplyResources(this.OpenTSMenuItem, "OpenTSMenuItem");
			this.OpenTSMenuItem.BackgroundImage = null;
			this.OpenTSMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.OpenTSMenuItem.Image = global::ChrReprocess2.Properties.Resources.Folder_Open;
			this.OpenTSMenuItem.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
			this.OpenTSMenuItem.Name = "OpenTSMenuItem";
			this.OpenTSMenuItem.Click += new System.EventHandler(this.OnOpenClicked);
			// 
			// SaveTSMenuItem
			// 
			this.SaveTSMenuItem.AccessibleDescription = null;
			this.SaveTSMenuItem.AccessibleName = null;
			resources.ApplyResources(this.SaveTSMenuItem, "SaveTSMenuItem");
			this.SaveTSMenuItem.BackgroundImage = null;
			this.SaveTSMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.SaveTSMenuItem.Image = global::ChrReprocess2.Properties.Resources.Save11;
			this.SaveTSMenuItem.Margin = new System.Windows.Forms.Padding(0, 1, 10, 2);
			this.SaveTSMenuItem.Name = "SaveTSMenuItem";
			this.SaveTSMenuItem.Click += new System.EventHandler(this.OnSave);
			// 
			// PrintTSItem
			// 
			this.PrintTSItem.AccessibleDescription = null;
			this.PrintTSItem.AccessibleName = null;
			resources.ApplyResources(this.PrintTSItem, "PrintTSItem");
			this.PrintTSItem.BackgroundImage = null;
			this.PrintTSItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.PrintTSItem.Image = global::ChrReprocess2.Properties.Resources.Printer;
			this.PrintTSItem.Name = "PrintTSItem";
			this.PrintTSItem.Click += new System.EventHandler(this.OnPrintClicked);
			// 
			// CloseTSItem
			// 
			this.CloseTSItem.AccessibleDescription = null;
			this.CloseTSItem.AccessibleName = null;
			resources.ApplyResources(this.CloseTSItem, "CloseTSItem");
			this.CloseTSItem.BackgroundImage = null;
			this.CloseTSItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.CloseTSItem.Image = global::ChrReprocess2.Properties.Resources.Close;
			this.CloseTSItem.Name = "CloseTSItem";
			this.CloseTSItem.Click += new System.EventHandler(this.OnCloseClicked);
			// 
			// PrevTSMenuItem
			// 
			this.PrevTSMenuItem.AccessibleDescription = null;
			this.PrevTSMenuItem.AccessibleName = null;
			resources.ApplyResources(this.PrevTSMenuItem, "PrevTSMenuItem");
			this.PrevTSMenuItem.BackgroundImage = null;
			this.PrevTSMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.PrevTSMenuItem.Image = global::ChrReprocess2.Properties.Resources.PrevChrom;
			this.PrevTSMenuItem.Margin = new System.Windows.Forms.Padding(8, 1, 0, 2);
			this.PrevTSMenuItem.Name = "PrevTSMenuItem";
			this.PrevTSMenuItem.Click += new System.EventHandler(this.OnPrevChromClick);
			// 
			// NextTSMenuItem
			// 
			this.NextTSMenuItem.AccessibleDescription = null;
			this.NextTSMenuItem.AccessibleName = null;
			resources.ApplyResources(this.NextTSMenuItem, "NextTSMenuItem");
			this.NextTSMenuItem.BackgroundImage = null;
			this.NextTSMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.NextTSMenuItem.Image = global::ChrReprocess2.Properties.Resources.NextChrom;
			this.NextTSMenuItem.Margin = new System.Windows.Forms.Padding(0, 1, 10, 2);
			this.NextTSMenuItem.Name = "NextTSMenuItem";
			this.NextTSMenuItem.Click += new System.EventHandler(this.OnNextChromClick);
			// 
			// DirectoryOverviewTSMenuItem
			// 
			this.DirectoryOverviewTSMenuItem.AccessibleDescription = null;
			this.DirectoryOverviewTSMenuItem.AccessibleName = null;
			resources.ApplyResources(this.DirectoryOverviewTSMenuItem, "DirectoryOverviewTSMenuItem");
			this.DirectoryOverviewTSMenuItem.BackgroundImage = null;
			this.DirectoryOverviewTSMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.DirectoryOverviewTSMenuItem.Image = global::ChrReprocess2.Properties.Resources.ChromeBrowse;
			this.DirectoryOverviewTSMenuItem.Name = "DirectoryOverviewTSMenuItem";
			this.DirectoryOverviewTSMenuItem.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.OnDirectoryMenuItemClicked);
			this.DirectoryOverviewTSMenuItem.DropDownOpening += new System.EventHandler(this.OnDirectoryMenuOpening);
			// 
			// ShowAuditTrailTSMenuItem
			// 
			this.ShowAuditTrailTSMenuItem.AccessibleDescription = null;
			this.ShowAuditTrailTSMenuItem.AccessibleName = null;
			resources.ApplyResources(this.ShowAuditTrailTSMenuItem, "ShowAuditTrailTSMenuItem");
			this.ShowAuditTrailTSMenuItem.BackgroundImage = null;
			this.ShowAuditTrailTSMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.ShowAuditTrailTSMenuItem.Image = global::ChrReprocess2.Properties.Resources.MethodProtokoll;
			this.ShowAuditTrailTSMenuItem.Margin = new System.Windows.Forms.Padding(10, 1, 0, 2);
			this.ShowAuditTrailTSMenuItem.Name = "ShowAuditTrailTSMenuItem";
			this.ShowAuditTrailTSMenuItem.Click += new System.EventHandler(this.OnShowChromatogramAuditTrail);
			// 
			// SignTSMenuItem
			// 
			this.SignTSMenuItem.AccessibleDescription = null;
			this.SignTSMenuItem.AccessibleName = null;
			resources.ApplyResources(this.SignTSMenuItem, "SignTSMenuItem");
			this.SignTSMenuItem.BackgroundImage = null;
			this.SignTSMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.SignTSMenuItem.Image = global::ChrReprocess2.Properties.Resources.SignumMenu;
			this.SignTSMenuItem.Margin = new System.Windows.Forms.Padding(10, 1, 0, 2);
			this.SignTSMenuItem.Name = "SignTSMenuItem";
			this.SignTSMenuItem.Click += new System.EventHandler(this.OnSignClicked);
			// 
			// AuditCommentTSMenuItem
			// 
			this.AuditCommentTSMenuItem.AccessibleDescription = null;
			this.AuditCommentTSMenuItem.AccessibleName = null;
			resources.ApplyResources(this.AuditCommentTSMenuItem, "AuditCommentTSMenuItem");
			this.AuditCommentTSMenuItem.BackgroundImage = null;
			this.AuditCommentTSMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.AuditCommentTSMenuItem.Image = global::ChrReprocess2.Properties.Resources.Comment16;
			this.AuditCommentTSMenuItem.Margin = new System.Windows.Forms.Padding(0, 1, 10, 2);
			this.AuditCommentTSMenuItem.Name = "AuditCommentTSMenuItem";
			this.AuditCommentTSMenuItem.Click += new System.EventHandler(this.OnAddAuditTrailComment);
			// 
			// MainTab
			// 
			this.MainTab.AccessibleDescription = null;
			this.MainTab.AccessibleName = null;
			resources.ApplyResources(this.MainTab, "MainTab");
			this.MainTab.BackgroundImage = null;
			this.MainTab.Font = null;
			this.MainTab.Multiline = true;
			this.MainTab.Name = "MainTab";
			this.MainTab.SelectedIndex = 0;
			this.MainTab.SelectedIndexChanged += new System.EventHandler(this.OnTabPageChanged);
			// 
			// MainStatus
			// 
			this.MainStatus.AccessibleDescription = null;
			this.MainStatus.AccessibleName = null;
			resources.ApplyResources(this.MainStatus, "MainStatus");
			this.MainStatus.BackgroundImage = null;
			this.MainStatus.Font = null;
			this.MainStatus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CalMethodStatusLabel,
            this.ToolBarSpaceVialInjSam,
            this.InjectionVialStatusLabel,
            this.ToolBarSpaceUser,
            this.LoggedUserStatusLabel});
			this.MainStatus.Name = "MainStatus";
			// 
			// CalMethodStatusLabel
			// 
			this.CalMethodStatusLabel.AccessibleDescription = null;
			this.CalMethodStatusLabel.AccessibleName = null;
			resources.ApplyResources(this.CalMethodStatusLabel, "CalMethodStatusLabel");
			this.CalMethodStatusLabel.BackgroundImage = null;
			this.CalMethodStatusLabel.Name = "CalMethodStatusLabel";
			// 
			// ToolBarSpaceVialInjSam
			// 
			this.ToolBarSpaceVialInjSam.AccessibleDescription = null;
			this.ToolBarSpaceVialInjSam.AccessibleName = null;
			resources.ApplyResources(this.ToolBarSpaceVialInjSam, "ToolBarSpaceVialInjSam");
			this.ToolBarSpaceVialInjSam.BackgroundImage = null;
			this.ToolBarSpaceVialInjSam.Name = "ToolBarSpaceVialInjSam";
			this.ToolBarSpaceVialInjSam.Spring = true;
			// 
			// InjectionVialStatusLabel
			// 
			this.InjectionVialStatusLabel.AccessibleDescription = null;
			this.InjectionVialStatusLabel.AccessibleName = null;
			resources.ApplyResources(this.InjectionVialStatusLabel, "InjectionVialStatusLabel");
			this.InjectionVialStatusLabel.BackgroundImage = null;
			this.InjectionVialStatusLabel.Name = "InjectionVialStatusLabel";
			// 
			// ToolBarSpaceUser
			// 
			this.ToolBarSpaceUser.AccessibleDescription = null;
			this.ToolBarSpaceUser.AccessibleName = null;
			resources.ApplyResources(this.ToolBarSpaceUser, "ToolBarSpaceUser");
			this.ToolBarSpaceUser.BackgroundImage = null;
			this.ToolBarSpaceUser.Name = "ToolBarSpaceUser";
			this.ToolBarSpaceUser.Spring = true;
			// 
			// LoggedUserStatusLabel
			// 
			this.LoggedUserStatusLabel.AccessibleDescription = null;
			this.LoggedUserStatusLabel.AccessibleName = null;
			resources.ApplyResources(this.LoggedUserStatusLabel, "LoggedUserStatusLabel");
			this.LoggedUserStatusLabel.BackgroundImage = null;
			this.LoggedUserStatusLabel.Image = global::ChrReprocess2.Properties.Resources.userAccounts;
			this.LoggedUserStatusLabel.Name = "LoggedUserStatusLabel";
			// 
			// DisplayChannelOptionsTS
			// 
			this.DisplayChannelOptionsTS.AccessibleDescription = null;
			this.DisplayChannelOptionsTS.AccessibleName = null;
			resources.ApplyResources(this.DisplayChannelOptionsTS, "DisplayChannelOptionsTS");
			this.DisplayChannelOptionsTS.BackgroundImage = null;
			this.DisplayChannelOptionsTS.Font = null;
			this.DisplayChannelOptionsTS.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.DisplayChannelOptionsTS.ImageScalingSize = new System.Drawing.Size(24, 24);
			this.DisplayChannelOptionsTS.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SCRangeTSMenuItem,
            this.SCKeepScalingTSMenuItem,
            this.toolStripSeparator1,
            this.SCViewChromTSMenuItem,
            this.SCViewResultsTSMenuItem,
            this.toolStripSeparator2,
            this.SCChromStyleStdTSMenuItem,
            this.SCChromStylePointTSMenuItem,
            this.TSChromStyleDashTSMenuItem,
            this.toolStripSeparator3,
            this.SCViewGradientTSMenuItem,
            this.SCViewPeakWindows,
            this.toolStripSeparator4,
            this.SCResultoptionTSMenuItem,
            this.toolStripSeparator5,
            this.SCAnnoNrTSMenuItem,
            this.SCAnnoRetTimeNrTSMenuItem,
            this.SCAnnoNameTSMenuItem,
            this.SCAnnoAreaTSMenuItem,
            this.toolStripSeparator7,
            this.CompareChannelTSMenuItem,
            this.SpecForPeakTSMenuItem,
            this.toolStripSeparator6,
            this.IntegrationTSMenuItem,
            this.TransformationTSMenuItem});
			this.DisplayChannelOptionsTS.Name = "DisplayChannelOptionsTS";
			// 
			// SCRangeTSMenuItem
			// 
			this.SCRangeTSMenuItem.AccessibleDescription = null;
			this.SCRangeTSMenuItem.AccessibleName = null;
			resources.ApplyResources(this.SCRangeTSMenuItem, "SCRangeTSMenuItem");
			this.SCRangeTSMenuItem.BackgroundImage = null;
			this.SCRangeTSMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.SCRangeTSMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AutoScaleMenuItem,
            this.CostumScaleMenuItem});
			this.SCRangeTSMenuItem.Image = global::ChrReprocess2.Properties.Resources.Range;
			this.SCRangeTSMenuItem.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
			this.SCRangeTSMenuItem.Name = "SCRangeTSMenuItem";
			this.SCRangeTSMenuItem.ButtonClick += new System.EventHandler(this.OnSCRange);
			// 
			// AutoScaleMenuItem
			// 
			this.AutoScaleMenuItem.AccessibleDescription = null;
			this.AutoScaleMenuItem.AccessibleName = null;
			resources.ApplyResources(this.AutoScaleMenuItem, "AutoScaleMenuItem");
			this.AutoScaleMenuItem.BackgroundImage = null;
			this.AutoScaleMenuItem.Image = global::ChrReprocess2.Properties.Resources.Clock;
			this.AutoScaleMenuItem.Name = "AutoScaleMenuItem";
			this.AutoScaleMenuItem.ShortcutKeyDisplayString = null;
			this.AutoScaleMenuItem.Click += new System.EventHandler(this.OnAutoScaleClicked);
			// 
			// CostumScaleMenuItem
			// 
			this.CostumScaleMenuItem.AccessibleDescription = null;
			this.CostumScaleMenuItem.AccessibleName = null;
			resources.ApplyResources(this.CostumScaleMenuItem, "CostumScaleMenuItem");
			this.CostumScaleMenuItem.BackgroundImage = null;
			this.CostumScaleMenuItem.Checked = true;
			this.CostumScaleMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
			this.CostumScaleMenuItem.Image = global::ChrReprocess2.Properties.Resources.CostumScale;
			this.CostumScaleMenuItem.Name = "CostumScaleMenuItem";
			this.CostumScaleMenuItem.ShortcutKeyDisplayString = null;
			this.CostumScaleMenuItem.Click += new System.EventHandler(this.OnCostumScaleClicked);
			// 
			// SCKeepScalingTSMenuItem
			// 
			this.SCKeepScalingTSMenuItem.AccessibleDescription = null;
			this.SCKeepScalingTSMenuItem.AccessibleName = null;
			resources.ApplyResources(this.SCKeepScalingTSMenuItem, "SCKeepScalingTSMenuItem");
			this.SCKeepScalingTSMenuItem.BackgroundImage = null;
			this.SCKeepScalingTSMenuItem.CheckOnClick = true;
			this.SCKeepScalingTSMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.SCKeepScalingTSMenuItem.Image = global::ChrReprocess2.Properties.Resources.FixScale;
			this.SCKeepScalingTSMenuItem.Name = "SCKeepScalingTSMenuItem";
			this.SCKeepScalingTSMenuItem.CheckedChanged += new System.EventHandler(this.OnKeepScalingChanged);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.AccessibleDescription = null;
			this.toolStripSeparator1.AccessibleName = null;
			resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			// 
			// SCViewChromTSMenuItem
			// 
			this.SCViewChromTSMenuItem.AccessibleDescription = null;
			this.SCViewChromTSMenuItem.AccessibleName = null;
			resources.ApplyResources(this.SCViewChromTSMenuItem, "SCViewChromTSMenuItem");
			this.SCViewChromTSMenuItem.BackgroundImage = null;
			this.SCViewChromTSMenuItem.Checked = true;
			this.SCViewChromTSMenuItem.CheckOnClick = true;
			this.SCViewChromTSMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
			this.SCViewChromTSMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.SCViewChromTSMenuItem.Image = global::ChrReprocess2.Properties.Resources.DisplayChrom;
			this.SCViewChromTSMenuItem.Margin = new System.Windows.Forms.Padding(3, 1, 0, 2);
			this.SCViewChromTSMenuItem.Name = "SCViewChromTSMenuItem";
			this.SCViewChromTSMenuItem.Click += new System.EventHandler(this.OnSCViewChrom);
			// 
			// SCViewResultsTSMenuItem
			// 
			this.SCViewResultsTSMenuItem.AccessibleDescription = null;
			this.SCViewResultsTSMenuItem.AccessibleName = null;
			resources.ApplyResources(this.SCViewResultsTSMenuItem, "SCViewResultsTSMenuItem");
			this.SCViewResultsTSMenuItem.BackgroundImage = null;
			this.SCViewResultsTSMenuItem.Checked = true;
			this.SCViewResultsTSMenuItem.CheckOnClick = true;
			this.SCViewResultsTSMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
			this.SCViewResultsTSMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.SCViewResultsTSMenuItem.Image = global::ChrReprocess2.Properties.Resources.DisplayResults;
			this.SCViewResultsTSMenuItem.Name = "SCViewResultsTSMenuItem";
			this.SCViewResultsTSMenuItem.Click += new System.EventHandler(this.OnSCViewResults);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.AccessibleDescription = null;
			this.toolStripSeparator2.AccessibleName = null;
			resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
			this.toolStripSeparator2.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			// 
			// SCChromStyleStdTSMenuItem
			// 
			this.SCChromStyleStdTSMenuItem.AccessibleDescription = null;
			this.SCChromStyleStdTSMenuItem.AccessibleName = null;
			resources.ApplyResources(this.SCChromStyleStdTSMenuItem, "SCChromStyleStdTSMenuItem");
			this.SCChromStyleStdTSMenuItem.BackgroundImage = null;
			this.SCChromStyleStdTSMenuItem.Checked = true;
			this.SCChromStyleStdTSMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
			this.SCChromStyleStdTSMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.SCChromStyleStdTSMenuItem.Image = global::ChrReprocess2.Properties.Resources.ChromStlyeStd;
			this.SCChromStyleStdTSMenuItem.Name = "SCChromStyleStdTSMenuItem";
			this.SCChromStyleStdTSMenuItem.Click += new System.EventHandler(this.OnChromStyleButtonClicked);
			// 
			// SCChromStylePointTSMenuItem
			// 
			this.SCChromStylePointTSMenuItem.AccessibleDescription = null;
			this.SCChromStylePointTSMenuItem.AccessibleName = null;
			resources.ApplyResources(this.SCChromStylePointTSMenuItem, "SCChromStylePointTSMenuItem");
			this.SCChromStylePointTSMenuItem.BackgroundImage = null;
			this.SCChromStylePointTSMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.SCChromStylePointTSMenuItem.Image = global::ChrReprocess2.Properties.Resources.ChromStylePoints;
			this.SCChromStylePointTSMenuItem.Name = "SCChromStylePointTSMenuItem";
			this.SCChromStylePointTSMenuItem.Click += new System.EventHandler(this.OnChromStyleButtonClicked);
			// 
			// TSChromStyleDashTSMenuItem
			// 
			this.TSChromStyleDashTSMenuItem.AccessibleDescription = null;
			this.TSChromStyleDashTSMenuItem.AccessibleName = null;
			resources.ApplyResources(this.TSChromStyleDashTSMenuItem, "TSChromStyleDashTSMenuItem");
			this.TSChromStyleDashTSMenuItem.BackgroundImage = null;
			this.TSChromStyleDashTSMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.TSChromStyleDashTSMenuItem.Image = global::ChrReprocess2.Properties.Resources.ChromStyleDash;
			this.TSChromStyleDashTSMenuItem.Name = "TSChromStyleDashTSMenuItem";
			this.TSChromStyleDashTSMenuItem.Click += new System.EventHandler(this.OnChromStyleButtonClicked);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.AccessibleDescription = null;
			this.toolStripSeparator3.AccessibleName = null;
			resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
			this.toolStripSeparator3.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			// 
			// SCViewGradientTSMenuItem
			// 
			this.SCViewGradientTSMenuItem.AccessibleDescription = null;
			this.SCViewGradientTSMenuItem.AccessibleName = null;
			resources.ApplyResources(this.SCViewGradientTSMenuItem, "SCViewGradientTSMenuItem");
			this.SCViewGradientTSMenuItem.BackgroundImage = null;
			this.SCViewGradientTSMenuItem.CheckOnClick = true;
			this.SCViewGradientTSMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.SCViewGradientTSMenuItem.Image = global::ChrReprocess2.Properties.Resources.Gradient;
			this.SCViewGradientTSMenuItem.Name = "SCViewGradientTSMenuItem";
			this.SCViewGradientTSMenuItem.Click += new System.EventHandler(this.OnSCDisplayGradient);
			// 
			// SCViewPeakWindows
			// 
			this.SCViewPeakWindows.AccessibleDescription = null;
			this.SCViewPeakWindows.AccessibleName = null;
			resources.ApplyResources(this.SCViewPeakWindows, "SCViewPeakWindows");
			this.SCViewPeakWindows.BackgroundImage = null;
			this.SCViewPeakWindows.CheckOnClick = true;
			this.SCViewPeakWindows.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.SCViewPeakWindows.Image = global::ChrReprocess2.Properties.Resources.ShowPeakWindow;
			this.SCViewPeakWindows.Name = "SCViewPeakWindows";
			this.SCViewPeakWindows.Click += new System.EventHandler(this.OnSCDisplayPeakWindows);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.AccessibleDescription = null;
			this.toolStripSeparator4.AccessibleName = null;
			resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
			this.toolStripSeparator4.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			// 
			// SCResultoptionTSMenuItem
			// 
			this.SCResultoptionTSMenuItem.AccessibleDescription = null;
			this.SCResultoptionTSMenuItem.AccessibleName = null;
			resources.ApplyResources(this.SCResultoptionTSMenuItem, "SCResultoptionTSMenuItem");
			this.SCResultoptionTSMenuItem.BackgroundImage = null;
			this.SCResultoptionTSMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.SCResultoptionTSMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StdResultTableTSMenuItem,
            this.StdCalibResultTableTSMenuItem,
            this.StdColumnResultTableTSMenuItem,
            this.toolStripSeparator13,
            this.rowAccentTSMenuItem});
			this.SCResultoptionTSMenuItem.Image = global::ChrReprocess2.Properties.Resources.ResultGridConfig;
			this.SCResultoptionTSMenuItem.Name = "SCResultoptionTSMenuItem";
			this.SCResultoptionTSMenuItem.ButtonClick += new System.EventHandler(this.OnSCResultConfig);
			// 
			// StdResultTableTSMenuItem
			// 
			this.StdResultTableTSMenuItem.AccessibleDescription = null;
			this.StdResultTableTSMenuItem.AccessibleName = null;
			resources.ApplyResources(this.StdResultTableTSMenuItem, "StdResultTableTSMenuItem");
			this.StdResultTableTSMenuItem.BackgroundImage = null;
			this.StdResultTableTSMenuItem.Name = "StdResultTableTSMenuItem";
			this.StdResultTableTSMenuItem.ShortcutKeyDisplayString = null;
			this.StdResultTableTSMenuItem.Click += new System.EventHandler(this.OnSetStandardResultHeader);
			// 
			// StdCalibResultTableTSMenuItem
			// 
			this.StdCalibResultTableTSMenuItem.AccessibleDescription = null;
			this.StdCalibResultTableTSMenuItem.AccessibleName = null;
			resources.ApplyResources(this.StdCalibResultTableTSMenuItem, "StdCalibResultTableTSMenuItem");
			this.StdCalibResultTableTSMenuItem.BackgroundImage = null;
			this.StdCalibResultTableTSMenuItem.Name = "StdCalibResultTableTSMenuItem";
			this.StdCalibResultTableTSMenuItem.ShortcutKeyDisplayString = null;
			this.StdCalibResultTableTSMenuItem.Click += new System.EventHandler(this.OnSetStandardResultHeader);
			// 
			// StdColumnResultTableTSMenuItem
			// 
			this.StdColumnResultTableTSMenuItem.AccessibleDescription = null;
			this.StdColumnResultTableTSMenuItem.AccessibleName = null;
			resources.ApplyResources(this.StdColumnResultTableTSMenuItem, "StdColumnResultTableTSMenuItem");
			this.StdColumnResultTableTSMenuItem.BackgroundImage = null;
			this.StdColumnResultTableTSMenuItem.Name = "StdColumnResultTableTSMenuItem";
			this.StdColumnResultTableTSMenuItem.ShortcutKeyDisplayString = null;
			this.StdColumnResultTableTSMenuItem.Click += new System.EventHandler(this.OnSetStandardResultHeader);
			// 
			// toolStripSeparator13
			// 
			this.toolStripSeparator13.AccessibleDescription = null;
			this.toolStripSeparator13.AccessibleName = null;
			resources.ApplyResources(this.toolStripSeparator13, "toolStripSeparator13");
			this.toolStripSeparator13.Name = "toolStripSeparator13";
			// 
			// rowAccentTSMenuItem
			// 
			this.rowAccentTSMenuItem.AccessibleDescription = null;
			this.rowAccentTSMenuItem.AccessibleName = null;
			resources.ApplyResources(this.rowAccentTSMenuItem, "rowAccentTSMenuItem");
			this.rowAccentTSMenuItem.BackgroundImage = null;
			this.rowAccentTSMenuItem.Image = global::ChrReprocess2.Properties.Resources.ColorSetup;
			this.rowAccentTSMenuItem.Name = "rowAccentTSMenuItem";
			this.rowAccentTSMenuItem.ShortcutKeyDisplayString = null;
			this.rowAccentTSMenuItem.Click += new System.EventHandler(this.OnRowAccentClicked);
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.AccessibleDescription = null;
			this.toolStripSeparator5.AccessibleName = null;
			resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
			this.toolStripSeparator5.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			// 
			// SCAnnoNrTSMenuItem
			// 
			this.SCAnnoNrTSMenuItem.AccessibleDescription = null;
			this.SCAnnoNrTSMenuItem.AccessibleName = null;
			resources.ApplyResources(this.SCAnnoNrTSMenuItem, "SCAnnoNrTSMenuItem");
			this.SCAnnoNrTSMenuItem.BackgroundImage = null;
			this.SCAnnoNrTSMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.SCAnnoNrTSMenuItem.Image = global::ChrReprocess2.Properties.Resources.AnnoNo;
			this.SCAnnoNrTSMenuItem.Name = "SCAnnoNrTSMenuItem";
			this.SCAnnoNrTSMenuItem.Click += new System.EventHandler(this.OnAnnotationStyleButtonClicked);
			// 
			// SCAnnoRetTimeNrTSMenuItem
			// 
			this.SCAnnoRetTimeNrTSMenuItem.AccessibleDescription = null;
			this.SCAnnoRetTimeNrTSMenuItem.AccessibleName = null;
			resources.ApplyResources(this.SCAnnoRetTimeNrTSMenuItem, "SCAnnoRetTimeNrTSMenuItem");
			this.SCAnnoRetTimeNrTSMenuItem.BackgroundImage = null;
			this.SCAnnoRetTimeNrTSMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.SCAnnoRetTimeNrTSMenuItem.Image = global::ChrReprocess2.Properties.Resources.AnnoTime;
			this.SCAnnoRetTimeNrTSMenuItem.Name = "SCAnnoRetTimeNrTSMenuItem";
			this.SCAnnoRetTimeNrTSMenuItem.Click += new System.EventHandler(this.OnAnnotationStyleButtonClicked);
			// 
			// SCAnnoNameTSMenuItem
			// 
			this.SCAnnoNameTSMenuItem.AccessibleDescription = null;
			this.SCAnnoNameTSMenuItem.AccessibleName = null;
			resources.ApplyResources(this.SCAnnoNameTSMenuItem, "SCAnnoNameTSMenuItem");
			this.SCAnnoNameTSMenuItem.BackgroundImage = null;
			this.SCAnnoNameTSMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.SCAnnoNameTSMenuItem.Image = global::ChrReprocess2.Properties.Resources.AnnoName;
			this.SCAnnoNameTSMenuItem.Name = "SCAnnoNameTSMenuItem";
			this.SCAnnoNameTSMenuItem.Click += new System.EventHandler(this.OnAnnotationStyleButtonClicked);
			// 
			// SCAnnoAreaTSMenuItem
			// 
			this.SCAnnoAreaTSMenuItem.AccessibleDescription = null;
			this.SCAnnoAreaTSMenuItem.AccessibleName = null;
			resources.ApplyResources(this.SCAnnoAreaTSMenuItem, "SCAnnoAreaTSMenuItem");
			this.SCAnnoAreaTSMenuItem.BackgroundImage = null;
			this.SCAnnoAreaTSMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.SCAnnoAreaTSMenuItem.Image = global::ChrReprocess2.Properties.Resources.AnnoArea;
			this.SCAnnoAreaTSMenuItem.Name = "SCAnnoAreaTSMenuItem";
			this.SCAnnoAreaTSMenuItem.Click += new System.EventHandler(this.OnAnnotationStyleButtonClicked);
			// 
			// toolStripSeparator7
			// 
			this.toolStripSeparator7.AccessibleDescription = null;
			this.toolStripSeparator7.AccessibleName = null;
			resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
			this.toolStripSeparator7.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
			this.toolStripSeparator7.Name = "toolStripSeparator7";
			// 
			// CompareChannelTSMenuItem
			// 
			this.CompareChannelTSMenuItem.AccessibleDescription = null;
			this.CompareChannelTSMenuItem.AccessibleName = null;
			resources.ApplyResources(this.CompareChannelTSMenuItem, "CompareChannelTSMenuItem");
			this.CompareChannelTSMenuItem.BackgroundImage = null;
			this.CompareChannelTSMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.CompareChannelTSMenuItem.Image = global::ChrReprocess2.Properties.Resources.comparechrom;
			this.CompareChannelTSMenuItem.Name = "CompareChannelTSMenuItem";
			this.CompareChannelTSMenuItem.Click += new System.EventHandler(this.OnCompareSelectedChannel);
			// 
			// SpecForPeakTSMenuItem
			// 
			this.SpecForPeakTSMenuItem.AccessibleDescription = null;
			this.SpecForPeakTSMenuItem.AccessibleName = null;
			resources.ApplyResources(this.SpecForPeakTSMenuItem, "SpecForPeakTSMenuItem");
			this.SpecForPeakTSMenuItem.BackgroundImage = null;
			this.SpecForPeakTSMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.SpecForPeakTSMenuItem.Image = global::ChrReprocess2.Properties.Resources.SpecForPeak;
			this.SpecForPeakTSMenuItem.Name = "SpecForPeakTSMenuItem";
			this.SpecForPeakTSMenuItem.Click += new System.EventHandler(this.OnShowPeakSpectraClicked);
			// 
			// toolStripSeparator6
			// 
			this.toolStripSeparator6.AccessibleDescription = null;
			this.toolStripSeparator6.AccessibleName = null;
			resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			// 
			// IntegrationTSMenuItem
			// 
			this.IntegrationTSMenuItem.AccessibleDescription = null;
			this.IntegrationTSMenuItem.AccessibleName = null;
			resources.ApplyResources(this.IntegrationTSMenuItem, "IntegrationTSMenuItem");
			this.IntegrationTSMenuItem.BackgroundImage = null;
			this.IntegrationTSMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.IntegrationTSMenuItem.Image = global::ChrReprocess2.Properties.Resources.IntMenu;
			this.IntegrationTSMenuItem.Name = "IntegrationTSMenuItem";
			this.IntegrationTSMenuItem.Click += new System.EventHandler(this.OnOpenIntegrationMenu);
			// 
			// TransformationTSMenuItem
			// 
			this.TransformationTSMenuItem.AccessibleDescription = null;
			this.TransformationTSMenuItem.AccessibleName = null;
			resources.ApplyResources(this.TransformationTSMenuItem, "TransformationTSMenuItem");
			this.TransformationTSMenuItem.BackgroundImage = null;
			this.TransformationTSMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.TransformationTSMenuItem.Image = global::ChrReprocess2.Properties.Resources.TransformationIcon;
			this.TransformationTSMenuItem.Name = "TransformationTSMenuItem";
			this.TransformationTSMenuItem.Click += new System.EventHandler(this.OnOpenTransformationMenu);
			// 
			// DADOptionMenuTS
			// 
			this.DADOptionMenuTS.AccessibleDescription = null;
			this.DADOptionMenuTS.AccessibleName = null;
			resources.ApplyResources(this.DADOptionMenuTS, "DADOptionMenuTS");
			this.DADOptionMenuTS.BackgroundImage = null;
			this.DADOptionMenuTS.Font = null;
			this.DADOptionMenuTS.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.DADOptionMenuTS.ImageScalingSize = new System.Drawing.Size(24, 24);
			this.DADOptionMenuTS.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.DADViewPlanTSMenuItem,
            this.DADViewSplitTSMenuItem,
            this.DADView3DTSMenuItem,
            this.PeakPurityTSMenuItem,
            this.DADGetChromTSMenuItem,
            this.DADGetSpecTSMenuItem,
            this.DADRangeTSMenuItem,
            this.DADIntensityColorTSMenuItem,
            this.SearchDADSpectraTSMenuItem,
            this.CompareSelectedSpectrumTSMenuItem});
			this.DADOptionMenuTS.Name = "DADOptionMenuTS";
			// 
			// DADViewPlanTSMenuItem
			// 
			this.DADViewPlanTSMenuItem.AccessibleDescription = null;
			this.DADViewPlanTSMenuItem.AccessibleName = null;
			resources.ApplyResources(this.DADViewPlanTSMenuItem, "DADViewPlanTSMenuItem");
			this.DADViewPlanTSMenuItem.BackgroundImage = null;
			this.DADViewPlanTSMenuItem.Checked = true;
			this.DADViewPlanTSMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
			this.DADViewPlanTSMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.DADViewPlanTSMenuItem.Image = global::ChrReprocess2.Properties.Resources.Plane;
			this.DADViewPlanTSMenuItem.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
			this.DADViewPlanTSMenuItem.Name = "DADViewPlanTSMenuItem";
			this.DADViewPlanTSMenuItem.Click += new System.EventHandler(this.OnDADChangeViewTyp);
			// 
			// DADViewSplitTSMenuItem
			// 
			this.DADViewSplitTSMenuItem.AccessibleDescription = null;
			this.DADViewSplitTSMenuItem.AccessibleName = null;
			resources.ApplyResources(this.DADViewSplitTSMenuItem, "DADViewSplitTSMenuItem");
			this.DADViewSplitTSMenuItem.BackgroundImage = null;
			this.DADViewSplitTSMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.DADViewSplitTSMenuItem.Image = global::ChrReprocess2.Properties.Resources.Split;
			this.DADViewSplitTSMenuItem.Name = "DADViewSplitTSMenuItem";
			this.DADViewSplitTSMenuItem.Click += new System.EventHandler(this.OnDADChangeViewTyp);
			// 
			// DADView3DTSMenuItem
			// 
			this.DADView3DTSMenuItem.AccessibleDescription = null;
			this.DADView3DTSMenuItem.AccessibleName = null;
			resources.ApplyResources(this.DADView3DTSMenuItem, "DADView3DTSMenuItem");
			this.DADView3DTSMenuItem.BackgroundImage = null;
			this.DADView3DTSMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.DADView3DTSMenuItem.Image = global::ChrReprocess2.Properties.Resources._3DPlot;
			this.DADView3DTSMenuItem.Margin = new System.Windows.Forms.Padding(0, 1, 10, 2);
			this.DADView3DTSMenuItem.Name = "DADView3DTSMenuItem";
			this.DADView3DTSMenuItem.Click += new System.EventHandler(this.OnDADChangeViewTyp);
			// 
			// PeakPurityTSMenuItem
			// 
			this.PeakPurityTSMenuItem.AccessibleDescription = null;
			this.PeakPurityTSMenuItem.AccessibleName = null;
			resources.ApplyResources(this.PeakPurityTSMenuItem, "PeakPurityTSMenuItem");
			this.PeakPurityTSMenuItem.BackgroundImage = null;
			this.PeakPurityTSMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.PeakPurityTSMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ManuellPeakPurityTSMenuItem});
			this.PeakPurityTSMenuItem.Image = global::ChrReprocess2.Properties.Resources.PeakPurity;
			this.PeakPurityTSMenuItem.Margin = new System.Windows.Forms.Padding(2, 1, 8, 2);
			this.PeakPurityTSMenuItem.Name = "PeakPurityTSMenuItem";
			this.PeakPurityTSMenuItem.ButtonClick += new System.EventHandler(this.OnPeakPurityClicked);
			// 
			// ManuellPeakPurityTSMenuItem
			// 
			this.ManuellPeakPurityTSMenuItem.AccessibleDescription = null;
			this.ManuellPeakPurityTSMenuItem.AccessibleName = null;
			resources.ApplyResources(this.ManuellPeakPurityTSMenuItem, "ManuellPeakPurityTSMenuItem");
			this.ManuellPeakPurityTSMenuItem.BackgroundImage = null;
			this.ManuellPeakPurityTSMenuItem.Name = "ManuellPeakPurityTSMenuItem";
			this.ManuellPeakPurityTSMenuItem.ShortcutKeyDisplayString = null;
			this.ManuellPeakPurityTSMenuItem.Click += new System.EventHandler(this.OnManuellPeakPuryClicked);
			// 
			// DADGetChromTSMenuItem
			// 
			this.DADGetChromTSMenuItem.AccessibleDescription = null;
			this.DADGetChromTSMenuItem.AccessibleName = null;
			resources.ApplyResources(this.DADGetChromTSMenuItem, "DADGetChromTSMenuItem");
			this.DADGetChromTSMenuItem.BackgroundImage = null;
			this.DADGetChromTSMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.DADGetChromTSMenuItem.Image = global::ChrReprocess2.Properties.Resources.ExChrom;
			this.DADGetChromTSMenuItem.Name = "DADGetChromTSMenuItem";
			this.DADGetChromTSMenuItem.Click += new System.EventHandler(this.OnGetChromFromDAD);
			// 
			// DADGetSpecTSMenuItem
			// 
			this.DADGetSpecTSMenuItem.AccessibleDescription = null;
			this.DADGetSpecTSMenuItem.AccessibleName = null;
			resources.ApplyResources(this.DADGetSpecTSMenuItem, "DADGetSpecTSMenuItem");
			this.DADGetSpecTSMenuItem.BackgroundImage = null;
			this.DADGetSpecTSMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.DADGetSpecTSMenuItem.Image = global::ChrReprocess2.Properties.Resources.ExSpec;
			this.DADGetSpecTSMenuItem.Margin = new System.Windows.Forms.Padding(0, 1, 10, 2);
			this.DADGetSpecTSMenuItem.Name = "DADGetSpecTSMenuItem";
			this.DADGetSpecTSMenuItem.Click += new System.EventHandler(this.OnGetSpecFromDAD);
			// 
			// DADRangeTSMenuItem
			// 
			this.DADRangeTSMenuItem.AccessibleDescription = null;
			this.DADRangeTSMenuItem.AccessibleName = null;
			resources.ApplyResources(this.DADRangeTSMenuItem, "DADRangeTSMenuItem");
			this.DADRangeTSMenuItem.BackgroundImage = null;
			this.DADRangeTSMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.DADRangeTSMenuItem.Image = global::ChrReprocess2.Properties.Resources.Range;
			this.DADRangeTSMenuItem.Margin = new System.Windows.Forms.Padding(0, 1, 10, 2);
			this.DADRangeTSMenuItem.Name = "DADRangeTSMenuItem";
			this.DADRangeTSMenuItem.Click += new System.EventHandler(this.OnDADRange);
			// 
			// DADIntensityColorTSMenuItem
			// 
			this.DADIntensityColorTSMenuItem.AccessibleDescription = null;
			this.DADIntensityColorTSMenuItem.AccessibleName = null;
			resources.ApplyResources(this.DADIntensityColorTSMenuItem, "DADIntensityColorTSMenuItem");
			this.DADIntensityColorTSMenuItem.BackgroundImage = null;
			this.DADIntensityColorTSMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.DADIntensityColorTSMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.DisplayIntensityColorsTSMenuIem});
			this.DADIntensityColorTSMenuItem.Image = global::ChrReprocess2.Properties.Resources.SetIntesity;
			this.DADIntensityColorTSMenuItem.Name = "DADIntensityColorTSMenuItem";
			this.DADIntensityColorTSMenuItem.ButtonClick += new System.EventHandler(this.OnDADIntensityColor);
			// 
			// DisplayIntensityColorsTSMenuIem
			// 
			this.DisplayIntensityColorsTSMenuIem.AccessibleDescription = null;
			this.DisplayIntensityColorsTSMenuIem.AccessibleName = null;
			resources.ApplyResources(this.DisplayIntensityColorsTSMenuIem, "DisplayIntensityColorsTSMenuIem");
			this.DisplayIntensityColorsTSMenuIem.BackgroundImage = null;
			this.DisplayIntensityColorsTSMenuIem.Name = "DisplayIntensityColorsTSMenuIem";
			this.DisplayIntensityColorsTSMenuIem.ShortcutKeyDisplayString = null;
			this.DisplayIntensityColorsTSMenuIem.Click += new System.EventHandler(this.OnDisplayIntensityColorsClick);
			// 
			// SearchDADSpectraTSMenuItem
			// 
			this.SearchDADSpectraTSMenuItem.AccessibleDescription = null;
			this.SearchDADSpectraTSMenuItem.AccessibleName = null;
			resources.ApplyResources(this.SearchDADSpectraTSMenuItem, "SearchDADSpectraTSMenuItem");
			this.SearchDADSpectraTSMenuItem.BackgroundImage = null;
			this.SearchDADSpectraTSMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.SearchDADSpectraTSMenuItem.Image = global::ChrReprocess2.Properties.Resources.SearchSpectra;
			this.SearchDADSpectraTSMenuItem.Margin = new System.Windows.Forms.Padding(8, 1, 8, 2);
			this.SearchDADSpectraTSMenuItem.Name = "SearchDADSpectraTSMenuItem";
			this.SearchDADSpectraTSMenuItem.Click += new System.EventHandler(this.OnSearchForRelatedDADSpectra);
			// 
			// CompareSelectedSpectrumTSMenuItem
			// 
			this.CompareSelectedSpectrumTSMenuItem.AccessibleDescription = null;
			this.CompareSelectedSpectrumTSMenuItem.AccessibleName = null;
			resources.ApplyResources(this.CompareSelectedSpectrumTSMenuItem, "CompareSelectedSpectrumTSMenuItem");
			this.CompareSelectedSpectrumTSMenuItem.BackgroundImage = null;
			this.CompareSelectedSpectrumTSMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.CompareSelectedSpectrumTSMenuItem.Name = "CompareSelectedSpectrumTSMenuItem";
			this.CompareSelectedSpectrumTSMenuItem.Click += new System.EventHandler(this.OnCompareSelectedDADSpectrum);
			// 
			// MainTabContextMenu
			// 
			this.MainTabContextMenu.AccessibleDescription = null;
			this.MainTabContextMenu.AccessibleName = null;
			resources.ApplyResources(this.MainTabContextMenu, "MainTabContextMenu");
			this.MainTabContextMenu.BackgroundImage = null;
			this.MainTabContextMenu.Font = null;
			this.MainTabContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CloseContextMItem});
			this.MainTabContextMenu.Name = "MainTabContextMenu";
			// 
			// CloseContextMItem
			// 
			this.CloseContextMItem.AccessibleDescription = null;
			this.CloseContextMItem.AccessibleName = null;
			resources.ApplyResources(this.CloseContextMItem, "CloseContextMItem");
			this.CloseContextMItem.BackgroundImage = null;
			this.CloseContextMItem.Name = "CloseContextMItem";
			this.CloseContextMItem.ShortcutKeyDisplayString = null;
			// 
			// SpectrumOptionTS
			// 
			this.SpectrumOptionTS.AccessibleDescription = null;
			this.SpectrumOptionTS.AccessibleName = null;
			resources.ApplyResources(this.SpectrumOptionTS, "SpectrumOptionTS");
			this.SpectrumOptionTS.BackgroundImage = null;
			this.SpectrumOptionTS.Font = null;
			this.SpectrumOptionTS.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.SpectrumOptionTS.ImageScalingSize = new System.Drawing.Size(24, 24);
			this.SpectrumOptionTS.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SpectrumIntensityTSMenuItem,
            this.SpectrumSearchTSMenuIt,
            this.CompareOpenedSpectrumTSMenuItem});
			this.SpectrumOptionTS.Name = "SpectrumOptionTS";
			// 
			// SpectrumIntensityTSMenuItem
			// 
			this.SpectrumIntensityTSMenuItem.AccessibleDescription = null;
			this.SpectrumIntensityTSMenuItem.AccessibleName = null;
			resources.ApplyResources(this.SpectrumIntensityTSMenuItem, "SpectrumIntensityTSMenuItem");
			this.SpectrumIntensityTSMenuItem.BackgroundImage = null;
			this.SpectrumIntensityTSMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.SpectrumIntensityTSMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SpectrumAutoScaleTSMenuItem,
            this.SpectrumCustomScaleTSMenuItem});
			this.SpectrumIntensityTSMenuItem.Image = global::ChrReprocess2.Properties.Resources.Range;
			this.SpectrumIntensityTSMenuItem.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
			this.SpectrumIntensityTSMenuItem.Name = "SpectrumIntensityTSMenuItem";
			this.SpectrumIntensityTSMenuItem.ButtonClick += new System.EventHandler(this.OnSpectrumIntensityClicked);
			// 
			// SpectrumAutoScaleTSMenuItem
			// 
			this.SpectrumAutoScaleTSMenuItem.AccessibleDescription = null;
			this.SpectrumAutoScaleTSMenuItem.AccessibleName = null;
			resources.ApplyResources(this.SpectrumAutoScaleTSMenuItem, "SpectrumAutoScaleTSMenuItem");
			this.SpectrumAutoScaleTSMenuItem.BackgroundImage = null;
			this.SpectrumAutoScaleTSMenuItem.Image = global::ChrReprocess2.Properties.Resources.Clock;
			this.SpectrumAutoScaleTSMenuItem.Name = "SpectrumAutoScaleTSMenuItem";
			this.SpectrumAutoScaleTSMenuItem.ShortcutKeyDisplayString = null;
			this.SpectrumAutoScaleTSMenuItem.Click += new System.EventHandler(this.OnSpectrumAutoScaleClicked);
			// 
			// SpectrumCustomScaleTSMenuItem
			// 
			this.SpectrumCustomScaleTSMenuItem.AccessibleDescription = null;
			this.SpectrumCustomScaleTSMenuItem.AccessibleName = null;
			resources.ApplyResources(this.SpectrumCustomScaleTSMenuItem, "SpectrumCustomScaleTSMenuItem");
			this.SpectrumCustomScaleTSMenuItem.BackgroundImage = null;
			this.SpectrumCustomScaleTSMenuItem.Checked = true;
			this.SpectrumCustomScaleTSMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
			this.SpectrumCustomScaleTSMenuItem.Image = global::ChrReprocess2.Properties.Resources.CostumScale;
			this.SpectrumCustomScaleTSMenuItem.Name = "SpectrumCustomScaleTSMenuItem";
			this.SpectrumCustomScaleTSMenuItem.ShortcutKeyDisplayString = null;
			this.SpectrumCustomScaleTSMenuItem.Click += new System.EventHandler(this.OnSpectrumCustomScaleClicked);
			// 
			// SpectrumSearchTSMenuIt
			// 
			this.SpectrumSearchTSMenuIt.AccessibleDescription = null;
			this.SpectrumSearchTSMenuIt.AccessibleName = null;
			resources.ApplyResources(this.SpectrumSearchTSMenuIt, "SpectrumSearchTSMenuIt");
			this.SpectrumSearchTSMenuIt.BackgroundImage = null;
			this.SpectrumSearchTSMenuIt.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.SpectrumSearchTSMenuIt.Image = global::ChrReprocess2.Properties.Resources.SearchSpectra;
			this.SpectrumSearchTSMenuIt.Margin = new System.Windows.Forms.Padding(10, 1, 0, 2);
			this.SpectrumSearchTSMenuIt.Name = "SpectrumSearchTSMenuIt";
			this.SpectrumSearchTSMenuIt.Click += new System.EventHandler(this.OnSearchForRelatedSpectra);
			// 
			// CompareOpenedSpectrumTSMenuItem
			// 
			this.CompareOpenedSpectrumTSMenuItem.AccessibleDescription = null;
			this.CompareOpenedSpectrumTSMenuItem.AccessibleName = null;
			resources.ApplyResources(this.CompareOpenedSpectrumTSMenuItem, "CompareOpenedSpectrumTSMenuItem");
			this.CompareOpenedSpectrumTSMenuItem.BackgroundImage = null;
			this.CompareOpenedSpectrumTSMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.CompareOpenedSpectrumTSMenuItem.Name = "CompareOpenedSpectrumTSMenuItem";
			this.CompareOpenedSpectrumTSMenuItem.Click += new System.EventHandler(this.OnCompareOpenedSpectra);
			// 
			// MainForm
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.BackgroundImage = null;
			this.Controls.Add(this.SpectrumOptionTS);
			this.Controls.Add(this.DADOptionMenuTS);
			this.Controls.Add(this.DisplayChannelOptionsTS);
			this.Controls.Add(this.MainToolbar);
			this.Controls.Add(this.MainStatus);
			this.Controls.Add(this.MainTab);
			this.Controls.Add(this.MainMenu);
			this.Font = null;
			this.MainMenuStrip = this.MainMenu;
			this.Name = "MainForm";
			this.Deactivate += new System.EventHandler(this.OnDeactivated);
			this.Load += new System.EventHandler(this.OnLoad);
			this.Shown += new System.EventHandler(this.OnShow);
			this.Activated += new System.EventHandler(this.OnActivated);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnFormClosed);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
			this.MainMenu.ResumeLayout(false);
			this.MainMenu.PerformLayout();
			this.MainToolbar.ResumeLayout(false);
			this.MainToolbar.PerformLayout();
			this.MainStatus.ResumeLayout(false);
			this.MainStatus.PerformLayout();
			this.DisplayChannelOptionsTS.ResumeLayout(false);
			this.DisplayChannelOptionsTS.PerformLayout();
			this.DADOptionMenuTS.ResumeLayout(false);
			this.DADOptionMenuTS.PerformLayout();
			this.MainTabContextMenu.ResumeLayout(false);
			this.SpectrumOptionTS.ResumeLayout(false);
			this.SpectrumOptionTS.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
