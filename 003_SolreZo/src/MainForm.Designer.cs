namespace SolreZo
{
    partial class MainForm
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.MainSplitter = new System.Windows.Forms.SplitContainer();
            this.UserList = new System.Windows.Forms.ListView();
            this.UserListImages = new System.Windows.Forms.ImageList(this.components);
            this.DataGB = new System.Windows.Forms.GroupBox();
            this.SignumGB = new System.Windows.Forms.GroupBox();
            this.SignumTXT = new System.Windows.Forms.TextBox();
            this.LockedPanel = new System.Windows.Forms.Panel();
            this.UnlockButt = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.InstrumentPermission = new System.Windows.Forms.GroupBox();
            this.AllowedInstruments = new System.Windows.Forms.FlowLayoutPanel();
            this.PermissionsGB = new System.Windows.Forms.GroupBox();
            this.DocMethodEditingCB = new System.Windows.Forms.CheckBox();
            this.CanSaveVisualisationCB = new System.Windows.Forms.CheckBox();
            this.CanSaveReportCB = new System.Windows.Forms.CheckBox();
            this.CanSaveSequenceCB = new System.Windows.Forms.CheckBox();
            this.GeneralMethodEditingCB = new System.Windows.Forms.CheckBox();
            this.EditLocalCB = new System.Windows.Forms.CheckBox();
            this.CalibrationCB = new System.Windows.Forms.CheckBox();
            this.PeakTableEditingCB = new System.Windows.Forms.CheckBox();
            this.IntegrationParameterEditCB = new System.Windows.Forms.CheckBox();
            this.TimeTimeEditingCB = new System.Windows.Forms.CheckBox();
            this.DeleteChromRB = new System.Windows.Forms.CheckBox();
            this.AdminRightCB = new System.Windows.Forms.CheckBox();
            this.ConfigFileEditingRightCB = new System.Windows.Forms.CheckBox();
            this.ReIntegrationRight = new System.Windows.Forms.CheckBox();
            this.MethodEditingRightCB = new System.Windows.Forms.CheckBox();
            this.RecordRightCB = new System.Windows.Forms.CheckBox();
            this.PasswordEB = new System.Windows.Forms.TextBox();
            this.PasswordLabel = new System.Windows.Forms.Label();
            this.UsernameEB = new System.Windows.Forms.TextBox();
            this.UserNameLabel = new System.Windows.Forms.Label();
            this.MainStatus = new System.Windows.Forms.StatusStrip();
            this.SpaceTaker = new System.Windows.Forms.ToolStripStatusLabel();
            this.LoggedUserStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.MainToolBar = new System.Windows.Forms.ToolStrip();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.DeleteCurUserTSItem = new System.Windows.Forms.ToolStripButton();
            this.MainMenu = new System.Windows.Forms.MenuStrip();
            this.FileMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.SecuritySubMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.AutorizationTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.NoAutorizationTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.GRPTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SnycTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewGToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lockTimeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.inactivityTimeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ServiceMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.gLPResetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.UserMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.addUserToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteUserToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.AboutBoxTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.InstrumentContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.DeleteCTSMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MainSplitter.Panel1.SuspendLayout();
            this.MainSplitter.Panel2.SuspendLayout();
            this.MainSplitter.SuspendLayout();
            this.DataGB.SuspendLayout();
            this.SignumGB.SuspendLayout();
            this.LockedPanel.SuspendLayout();
            this.InstrumentPermission.SuspendLayout();
            this.PermissionsGB.SuspendLayout();
            this.MainStatus.SuspendLayout();
            this.MainToolBar.SuspendLayout();
            this.MainMenu.SuspendLayout();
            this.InstrumentContextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // MainSplitter
            // 
            resources.ApplyResources(this.MainSplitter, "MainSplitter");
            this.MainSplitter.Name = "MainSplitter";
            // 
            // MainSplitter.Panel1
            // 
            this.MainSplitter.Panel1.Controls.Add(this.UserList);
            // 
            // MainSplitter.Panel2
            // 
            this.MainSplitter.Panel2.BackgroundImage = global::SolreZo.Properties.Resources.SolreZoLogo;
            resources.ApplyResources(this.MainSplitter.Panel2, "MainSplitter.Panel2");
            this.MainSplitter.Panel2.Controls.Add(this.DataGB);
            // 
            // UserList
            // 
            resources.ApplyResources(this.UserList, "UserList");
            this.UserList.FullRowSelect = true;
            this.UserList.MultiSelect = false;
            this.UserList.Name = "UserList";
            this.UserList.SmallImageList = this.UserListImages;
            this.UserList.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.UserList.UseCompatibleStateImageBehavior = false;
            this.UserList.View = System.Windows.Forms.View.List;
            this.UserList.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChanged);
            // 
            // UserListImages
            // 
            this.UserListImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("UserListImages.ImageStream")));
            // The list's art is missing: its one image is the blank placeholder of Properties.Resources.
            this.UserListImages.Images.Add(global::SolreZo.Properties.Resources.user);
            this.UserListImages.TransparentColor = System.Drawing.Color.Fuchsia;
            this.UserListImages.Images.SetKeyName(0, "ChromUser.bmp");
            // 
            // DataGB
            // 
            this.DataGB.Controls.Add(this.SignumGB);
            this.DataGB.Controls.Add(this.LockedPanel);
            this.DataGB.Controls.Add(this.InstrumentPermission);
            this.DataGB.Controls.Add(this.PermissionsGB);
            this.DataGB.Controls.Add(this.PasswordEB);
            this.DataGB.Controls.Add(this.PasswordLabel);
            this.DataGB.Controls.Add(this.UsernameEB);
            this.DataGB.Controls.Add(this.UserNameLabel);
            resources.ApplyResources(this.DataGB, "DataGB");
            this.DataGB.Name = "DataGB";
            this.DataGB.TabStop = false;
            // 
            // SignumGB
            // 
            this.SignumGB.Controls.Add(this.SignumTXT);
            resources.ApplyResources(this.SignumGB, "SignumGB");
            this.SignumGB.Name = "SignumGB";
            this.SignumGB.TabStop = false;
            // 
            // SignumTXT
            // 
            resources.ApplyResources(this.SignumTXT, "SignumTXT");
            this.SignumTXT.Name = "SignumTXT";
            this.SignumTXT.TextChanged += new System.EventHandler(this.OnSignumChanged);
            // 
            // LockedPanel
            // 
            this.LockedPanel.Controls.Add(this.UnlockButt);
            this.LockedPanel.Controls.Add(this.label2);
            resources.ApplyResources(this.LockedPanel, "LockedPanel");
            this.LockedPanel.Name = "LockedPanel";
            // 
            // UnlockButt
            // 
            resources.ApplyResources(this.UnlockButt, "UnlockButt");
            this.UnlockButt.Name = "UnlockButt";
            this.UnlockButt.UseVisualStyleBackColor = true;
            this.UnlockButt.Click += new System.EventHandler(this.OnUnlockCurrentUser);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.Color.Red;
            this.label2.Name = "label2";
            // 
            // InstrumentPermission
            // 
            resources.ApplyResources(this.InstrumentPermission, "InstrumentPermission");
            this.InstrumentPermission.Controls.Add(this.AllowedInstruments);
            this.InstrumentPermission.Name = "InstrumentPermission";
            this.InstrumentPermission.TabStop = false;
            // 
            // AllowedInstruments
            // 
            resources.ApplyResources(this.AllowedInstruments, "AllowedInstruments");
            this.AllowedInstruments.Name = "AllowedInstruments";
            // 
            // PermissionsGB
            // 
            resources.ApplyResources(this.PermissionsGB, "PermissionsGB");
            this.PermissionsGB.Controls.Add(this.DocMethodEditingCB);
            this.PermissionsGB.Controls.Add(this.CanSaveVisualisationCB);
            this.PermissionsGB.Controls.Add(this.CanSaveReportCB);
            this.PermissionsGB.Controls.Add(this.CanSaveSequenceCB);
            this.PermissionsGB.Controls.Add(this.GeneralMethodEditingCB);
            this.PermissionsGB.Controls.Add(this.EditLocalCB);
            this.PermissionsGB.Controls.Add(this.CalibrationCB);
            this.PermissionsGB.Controls.Add(this.PeakTableEditingCB);
            this.PermissionsGB.Controls.Add(this.IntegrationParameterEditCB);
            this.PermissionsGB.Controls.Add(this.TimeTimeEditingCB);
            this.PermissionsGB.Controls.Add(this.DeleteChromRB);
            this.PermissionsGB.Controls.Add(this.AdminRightCB);
            this.PermissionsGB.Controls.Add(this.ConfigFileEditingRightCB);
            this.PermissionsGB.Controls.Add(this.ReIntegrationRight);
            this.PermissionsGB.Controls.Add(this.MethodEditingRightCB);
            this.PermissionsGB.Controls.Add(this.RecordRightCB);
            this.PermissionsGB.Name = "PermissionsGB";
            this.PermissionsGB.TabStop = false;
            // 
            // DocMethodEditingCB
            // 
            resources.ApplyResources(this.DocMethodEditingCB, "DocMethodEditingCB");
            this.DocMethodEditingCB.Name = "DocMethodEditingCB";
            this.DocMethodEditingCB.UseVisualStyleBackColor = true;
            this.DocMethodEditingCB.Click += new System.EventHandler(this.OnClickPermission);
            // 
            // CanSaveVisualisationCB
            // 
            resources.ApplyResources(this.CanSaveVisualisationCB, "CanSaveVisualisationCB");
            this.CanSaveVisualisationCB.Name = "CanSaveVisualisationCB";
            this.CanSaveVisualisationCB.UseVisualStyleBackColor = true;
            this.CanSaveVisualisationCB.Click += new System.EventHandler(this.OnClickPermission);
            // 
            // CanSaveReportCB
            // 
            resources.ApplyResources(this.CanSaveReportCB, "CanSaveReportCB");
            this.CanSaveReportCB.Name = "CanSaveReportCB";
            this.CanSaveReportCB.UseVisualStyleBackColor = true;
            this.CanSaveReportCB.Click += new System.EventHandler(this.OnClickPermission);
            // 
            // CanSaveSequenceCB
            // 
            resources.ApplyResources(this.CanSaveSequenceCB, "CanSaveSequenceCB");
            this.CanSaveSequenceCB.Name = "CanSaveSequenceCB";
            this.CanSaveSequenceCB.UseVisualStyleBackColor = true;
            this.CanSaveSequenceCB.Click += new System.EventHandler(this.OnClickPermission);
            // 
            // GeneralMethodEditingCB
            // 
            resources.ApplyResources(this.GeneralMethodEditingCB, "GeneralMethodEditingCB");
            this.GeneralMethodEditingCB.Name = "GeneralMethodEditingCB";
            this.GeneralMethodEditingCB.UseVisualStyleBackColor = true;
            this.GeneralMethodEditingCB.Click += new System.EventHandler(this.OnClickPermission);
            // 
            // EditLocalCB
            // 
            resources.ApplyResources(this.EditLocalCB, "EditLocalCB");
            this.EditLocalCB.Name = "EditLocalCB";
            this.EditLocalCB.UseVisualStyleBackColor = true;
            this.EditLocalCB.Click += new System.EventHandler(this.OnClickPermission);
            // 
            // CalibrationCB
            // 
            resources.ApplyResources(this.CalibrationCB, "CalibrationCB");
            this.CalibrationCB.Name = "CalibrationCB";
            this.CalibrationCB.UseVisualStyleBackColor = true;
            this.CalibrationCB.Click += new System.EventHandler(this.OnClickPermission);
            // 
            // PeakTableEditingCB
            // 
            resources.ApplyResources(this.PeakTableEditingCB, "PeakTableEditingCB");
            this.PeakTableEditingCB.Name = "PeakTableEditingCB";
            this.PeakTableEditingCB.UseVisualStyleBackColor = true;
            this.PeakTableEditingCB.Click += new System.EventHandler(this.OnClickPermission);
            // 
            // IntegrationParameterEditCB
            // 
            resources.ApplyResources(this.IntegrationParameterEditCB, "IntegrationParameterEditCB");
            this.IntegrationParameterEditCB.Name = "IntegrationParameterEditCB";
            this.IntegrationParameterEditCB.UseVisualStyleBackColor = true;
            this.IntegrationParameterEditCB.Click += new System.EventHandler(this.OnClickPermission);
            // 
            // TimeTimeEditingCB
            // 
            resources.ApplyResources(this.TimeTimeEditingCB, "TimeTimeEditingCB");
            this.TimeTimeEditingCB.Name = "TimeTimeEditingCB";
            this.TimeTimeEditingCB.UseVisualStyleBackColor = true;
            this.TimeTimeEditingCB.Click += new System.EventHandler(this.OnClickPermission);
            // 
            // DeleteChromRB
            // 
            resources.ApplyResources(this.DeleteChromRB, "DeleteChromRB");
            this.DeleteChromRB.Name = "DeleteChromRB";
            this.DeleteChromRB.UseVisualStyleBackColor = true;
            this.DeleteChromRB.Click += new System.EventHandler(this.OnClickPermission);
            // 
            // AdminRightCB
            // 
            resources.ApplyResources(this.AdminRightCB, "AdminRightCB");
            this.AdminRightCB.Name = "AdminRightCB";
            this.AdminRightCB.UseVisualStyleBackColor = true;
            this.AdminRightCB.Click += new System.EventHandler(this.OnClickPermission);
            // 
            // ConfigFileEditingRightCB
            // 
            resources.ApplyResources(this.ConfigFileEditingRightCB, "ConfigFileEditingRightCB");
            this.ConfigFileEditingRightCB.Name = "ConfigFileEditingRightCB";
            this.ConfigFileEditingRightCB.UseVisualStyleBackColor = true;
            this.ConfigFileEditingRightCB.Click += new System.EventHandler(this.OnClickPermission);
            // 
            // ReIntegrationRight
            // 
            resources.ApplyResources(this.ReIntegrationRight, "ReIntegrationRight");
            this.ReIntegrationRight.Name = "ReIntegrationRight";
            this.ReIntegrationRight.UseVisualStyleBackColor = true;
            this.ReIntegrationRight.Click += new System.EventHandler(this.OnClickPermission);
            // 
            // MethodEditingRightCB
            // 
            resources.ApplyResources(this.MethodEditingRightCB, "MethodEditingRightCB");
            this.MethodEditingRightCB.Name = "MethodEditingRightCB";
            this.MethodEditingRightCB.UseVisualStyleBackColor = true;
            this.MethodEditingRightCB.Click += new System.EventHandler(this.OnClickPermission);
            this.MethodEditingRightCB.CheckedChanged += new System.EventHandler(this.OnMethodEditingCheckChanged);
            // 
            // RecordRightCB
            // 
            resources.ApplyResources(this.RecordRightCB, "RecordRightCB");
            this.RecordRightCB.Name = "RecordRightCB";
            this.RecordRightCB.UseVisualStyleBackColor = true;
            this.RecordRightCB.Click += new System.EventHandler(this.OnClickPermission);
            // 
            // PasswordEB
            // 
            resources.ApplyResources(this.PasswordEB, "PasswordEB");
            this.PasswordEB.Name = "PasswordEB";
            this.PasswordEB.UseSystemPasswordChar = true;
            this.PasswordEB.TextChanged += new System.EventHandler(this.OnPasswordChanged);
            this.PasswordEB.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnPasswordKeyDown);
            this.PasswordEB.Enter += new System.EventHandler(this.OnPasswordGetFocus);
            // 
            // PasswordLabel
            // 
            resources.ApplyResources(this.PasswordLabel, "PasswordLabel");
            this.PasswordLabel.Name = "PasswordLabel";
            // 
            // UsernameEB
            // 
            resources.ApplyResources(this.UsernameEB, "UsernameEB");
            this.UsernameEB.Name = "UsernameEB";
            // 
            // UserNameLabel
            // 
            resources.ApplyResources(this.UserNameLabel, "UserNameLabel");
            this.UserNameLabel.Name = "UserNameLabel";
            // 
            // MainStatus
            // 
            this.MainStatus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SpaceTaker,
            this.LoggedUserStatusLabel});
            resources.ApplyResources(this.MainStatus, "MainStatus");
            this.MainStatus.Name = "MainStatus";
            // 
            // SpaceTaker
            // 
            this.SpaceTaker.Name = "SpaceTaker";
            resources.ApplyResources(this.SpaceTaker, "SpaceTaker");
            this.SpaceTaker.Spring = true;
            // 
            // LoggedUserStatusLabel
            // 
            this.LoggedUserStatusLabel.Image = global::SolreZo.Properties.Resources.user;
            resources.ApplyResources(this.LoggedUserStatusLabel, "LoggedUserStatusLabel");
            this.LoggedUserStatusLabel.Name = "LoggedUserStatusLabel";
            // 
            // MainToolBar
            // 
            this.MainToolBar.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.MainToolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton1,
            this.DeleteCurUserTSItem});
            resources.ApplyResources(this.MainToolBar, "MainToolBar");
            this.MainToolBar.Name = "MainToolBar";
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton1.Image = global::SolreZo.Properties.Resources.NewUser;
            resources.ApplyResources(this.toolStripButton1, "toolStripButton1");
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Click += new System.EventHandler(this.OnAddUserClicked);
            // 
            // DeleteCurUserTSItem
            // 
            this.DeleteCurUserTSItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.DeleteCurUserTSItem.Image = global::SolreZo.Properties.Resources.DeleteUser;
            resources.ApplyResources(this.DeleteCurUserTSItem, "DeleteCurUserTSItem");
            this.DeleteCurUserTSItem.Name = "DeleteCurUserTSItem";
            this.DeleteCurUserTSItem.Click += new System.EventHandler(this.OnDeleteUserClicked);
            // 
            // MainMenu
            // 
            this.MainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FileMenu,
            this.setupToolStripMenuItem,
            this.ServiceMenu,
            this.UserMenu,
            this.HelpMenu});
            resources.ApplyResources(this.MainMenu, "MainMenu");
            this.MainMenu.Name = "MainMenu";
            // 
            // FileMenu
            // 
            this.FileMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SecuritySubMenu,
            this.SnycTSMenuItem,
            this.viewGToolStripMenuItem,
            this.toolStripSeparator1,
            this.exitToolStripMenuItem});
            this.FileMenu.Name = "FileMenu";
            resources.ApplyResources(this.FileMenu, "FileMenu");
            // 
            // SecuritySubMenu
            // 
            this.SecuritySubMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AutorizationTSMenuItem,
            this.NoAutorizationTSMenuItem,
            this.GRPTSMenuItem});
            this.SecuritySubMenu.Name = "SecuritySubMenu";
            resources.ApplyResources(this.SecuritySubMenu, "SecuritySubMenu");
            // 
            // AutorizationTSMenuItem
            // 
            this.AutorizationTSMenuItem.Name = "AutorizationTSMenuItem";
            resources.ApplyResources(this.AutorizationTSMenuItem, "AutorizationTSMenuItem");
            this.AutorizationTSMenuItem.Click += new System.EventHandler(this.OnAutorizationClicked);
            // 
            // NoAutorizationTSMenuItem
            // 
            this.NoAutorizationTSMenuItem.Name = "NoAutorizationTSMenuItem";
            resources.ApplyResources(this.NoAutorizationTSMenuItem, "NoAutorizationTSMenuItem");
            this.NoAutorizationTSMenuItem.Click += new System.EventHandler(this.OnAutorizationClicked);
            // 
            // GRPTSMenuItem
            // 
            this.GRPTSMenuItem.Name = "GRPTSMenuItem";
            resources.ApplyResources(this.GRPTSMenuItem, "GRPTSMenuItem");
            this.GRPTSMenuItem.Click += new System.EventHandler(this.OnAutorizationClicked);
            // 
            // SnycTSMenuItem
            // 
            this.SnycTSMenuItem.Name = "SnycTSMenuItem";
            resources.ApplyResources(this.SnycTSMenuItem, "SnycTSMenuItem");
            this.SnycTSMenuItem.Click += new System.EventHandler(this.OnSynchronisationClicked);
            // 
            // viewGToolStripMenuItem
            // 
            this.viewGToolStripMenuItem.Name = "viewGToolStripMenuItem";
            resources.ApplyResources(this.viewGToolStripMenuItem, "viewGToolStripMenuItem");
            this.viewGToolStripMenuItem.Click += new System.EventHandler(this.OnViewGeneralAuditTrail);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            resources.ApplyResources(this.exitToolStripMenuItem, "exitToolStripMenuItem");
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.OnExitClicked);
            // 
            // setupToolStripMenuItem
            // 
            this.setupToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lockTimeToolStripMenuItem,
            this.inactivityTimeToolStripMenuItem});
            this.setupToolStripMenuItem.Name = "setupToolStripMenuItem";
            resources.ApplyResources(this.setupToolStripMenuItem, "setupToolStripMenuItem");
            // 
            // lockTimeToolStripMenuItem
            // 
            this.lockTimeToolStripMenuItem.Name = "lockTimeToolStripMenuItem";
            resources.ApplyResources(this.lockTimeToolStripMenuItem, "lockTimeToolStripMenuItem");
            this.lockTimeToolStripMenuItem.Click += new System.EventHandler(this.OnSetupLockTime);
            // 
            // inactivityTimeToolStripMenuItem
            // 
            this.inactivityTimeToolStripMenuItem.Name = "inactivityTimeToolStripMenuItem";
            resources.ApplyResources(this.inactivityTimeToolStripMenuItem, "inactivityTimeToolStripMenuItem");
            this.inactivityTimeToolStripMenuItem.Click += new System.EventHandler(this.OnSetupInactivityTime);
            // 
            // ServiceMenu
            // 
            this.ServiceMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.gLPResetToolStripMenuItem});
            this.ServiceMenu.ForeColor = System.Drawing.Color.Red;
            this.ServiceMenu.Name = "ServiceMenu";
            resources.ApplyResources(this.ServiceMenu, "ServiceMenu");
            // 
            // gLPResetToolStripMenuItem
            // 
            this.gLPResetToolStripMenuItem.Name = "gLPResetToolStripMenuItem";
            resources.ApplyResources(this.gLPResetToolStripMenuItem, "gLPResetToolStripMenuItem");
            this.gLPResetToolStripMenuItem.Click += new System.EventHandler(this.OnIsGlpComformClicked);
            // 
            // UserMenu
            // 
            this.UserMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addUserToolStripMenuItem,
            this.deleteUserToolStripMenuItem});
            this.UserMenu.Name = "UserMenu";
            resources.ApplyResources(this.UserMenu, "UserMenu");
            // 
            // addUserToolStripMenuItem
            // 
            this.addUserToolStripMenuItem.Image = global::SolreZo.Properties.Resources.NewUser;
            resources.ApplyResources(this.addUserToolStripMenuItem, "addUserToolStripMenuItem");
            this.addUserToolStripMenuItem.Name = "addUserToolStripMenuItem";
            this.addUserToolStripMenuItem.Click += new System.EventHandler(this.OnAddUserClicked);
            // 
            // deleteUserToolStripMenuItem
            // 
            this.deleteUserToolStripMenuItem.Image = global::SolreZo.Properties.Resources.DeleteUser;
            resources.ApplyResources(this.deleteUserToolStripMenuItem, "deleteUserToolStripMenuItem");
            this.deleteUserToolStripMenuItem.Name = "deleteUserToolStripMenuItem";
            this.deleteUserToolStripMenuItem.Click += new System.EventHandler(this.OnDeleteUserClicked);
            // 
            // HelpMenu
            // 
            this.HelpMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AboutBoxTSMenuItem});
            this.HelpMenu.Name = "HelpMenu";
            resources.ApplyResources(this.HelpMenu, "HelpMenu");
            // 
            // AboutBoxTSMenuItem
            // 
            this.AboutBoxTSMenuItem.Name = "AboutBoxTSMenuItem";
            resources.ApplyResources(this.AboutBoxTSMenuItem, "AboutBoxTSMenuItem");
            this.AboutBoxTSMenuItem.Click += new System.EventHandler(this.OnAboutBoxClicked);
            // 
            // InstrumentContextMenu
            // 
            this.InstrumentContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.DeleteCTSMenuItem});
            this.InstrumentContextMenu.Name = "InstrumentContextMenu";
            resources.ApplyResources(this.InstrumentContextMenu, "InstrumentContextMenu");
            // 
            // DeleteCTSMenuItem
            // 
            this.DeleteCTSMenuItem.Name = "DeleteCTSMenuItem";
            resources.ApplyResources(this.DeleteCTSMenuItem, "DeleteCTSMenuItem");
            this.DeleteCTSMenuItem.Click += new System.EventHandler(this.OnDeleteInstrumentPermission);
            // 
            // MainForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.MainToolBar);
            this.Controls.Add(this.MainSplitter);
            this.Controls.Add(this.MainStatus);
            this.Controls.Add(this.MainMenu);
            this.DoubleBuffered = true;
            this.MainMenuStrip = this.MainMenu;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.Load += new System.EventHandler(this.OnLoad);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnClosing);
            this.MainSplitter.Panel1.ResumeLayout(false);
            this.MainSplitter.Panel2.ResumeLayout(false);
            this.MainSplitter.ResumeLayout(false);
            this.DataGB.ResumeLayout(false);
            this.DataGB.PerformLayout();
            this.SignumGB.ResumeLayout(false);
            this.SignumGB.PerformLayout();
            this.LockedPanel.ResumeLayout(false);
            this.LockedPanel.PerformLayout();
            this.InstrumentPermission.ResumeLayout(false);
            this.PermissionsGB.ResumeLayout(false);
            this.PermissionsGB.PerformLayout();
            this.MainStatus.ResumeLayout(false);
            this.MainStatus.PerformLayout();
            this.MainToolBar.ResumeLayout(false);
            this.MainToolBar.PerformLayout();
            this.MainMenu.ResumeLayout(false);
            this.MainMenu.PerformLayout();
            this.InstrumentContextMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.StatusStrip MainStatus;
        private System.Windows.Forms.SplitContainer MainSplitter;
        private System.Windows.Forms.ToolStrip MainToolBar;
        private System.Windows.Forms.MenuStrip MainMenu;
        private System.Windows.Forms.ListView UserList;
        private System.Windows.Forms.ToolStripMenuItem FileMenu;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem UserMenu;
        private System.Windows.Forms.ToolStripMenuItem addUserToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteUserToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem HelpMenu;
        private System.Windows.Forms.ToolStripMenuItem AboutBoxTSMenuItem;
        private System.Windows.Forms.GroupBox DataGB;
        private System.Windows.Forms.GroupBox PermissionsGB;
        private System.Windows.Forms.CheckBox AdminRightCB;
        private System.Windows.Forms.CheckBox ConfigFileEditingRightCB;
        private System.Windows.Forms.CheckBox ReIntegrationRight;
        private System.Windows.Forms.CheckBox MethodEditingRightCB;
        private System.Windows.Forms.CheckBox RecordRightCB;
        private System.Windows.Forms.TextBox PasswordEB;
        private System.Windows.Forms.Label PasswordLabel;
        private System.Windows.Forms.TextBox UsernameEB;
        private System.Windows.Forms.Label UserNameLabel;
        private System.Windows.Forms.FlowLayoutPanel AllowedInstruments;
        private System.Windows.Forms.GroupBox InstrumentPermission;
        private System.Windows.Forms.ImageList UserListImages;
        private System.Windows.Forms.ContextMenuStrip InstrumentContextMenu;
        private System.Windows.Forms.ToolStripMenuItem DeleteCTSMenuItem;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripButton DeleteCurUserTSItem;
        private System.Windows.Forms.ToolStripStatusLabel SpaceTaker;
        private System.Windows.Forms.ToolStripStatusLabel LoggedUserStatusLabel;
        private System.Windows.Forms.ToolStripMenuItem SecuritySubMenu;
        private System.Windows.Forms.ToolStripMenuItem AutorizationTSMenuItem;
        private System.Windows.Forms.ToolStripMenuItem NoAutorizationTSMenuItem;
        private System.Windows.Forms.CheckBox DeleteChromRB;
        private System.Windows.Forms.CheckBox PeakTableEditingCB;
        private System.Windows.Forms.CheckBox IntegrationParameterEditCB;
        private System.Windows.Forms.CheckBox TimeTimeEditingCB;
        private System.Windows.Forms.CheckBox CalibrationCB;
        private System.Windows.Forms.ToolStripMenuItem SnycTSMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewGToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem GRPTSMenuItem;
        private System.Windows.Forms.Panel LockedPanel;
        private System.Windows.Forms.Button UnlockButt;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ToolStripMenuItem setupToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem lockTimeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem inactivityTimeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ServiceMenu;
        private System.Windows.Forms.ToolStripMenuItem gLPResetToolStripMenuItem;
        private System.Windows.Forms.CheckBox EditLocalCB;
        private System.Windows.Forms.TextBox SignumTXT;
        private System.Windows.Forms.GroupBox SignumGB;
        private System.Windows.Forms.CheckBox GeneralMethodEditingCB;
        private System.Windows.Forms.CheckBox CanSaveSequenceCB;
        private System.Windows.Forms.CheckBox CanSaveReportCB;
        private System.Windows.Forms.CheckBox CanSaveVisualisationCB;
        private System.Windows.Forms.CheckBox DocMethodEditingCB;
    }
}
