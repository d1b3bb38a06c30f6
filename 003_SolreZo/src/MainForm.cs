/*
 * Edits the user database held by the UserCtrl passed in by the caller. The left list shows every
 * user, and selecting one fills the right-hand group with the user's name, password, rights,
 * signum, lock state and allowed instrument files. Handlers write each change straight back into
 * the selected ChromUser object, and the database is saved only when the form closes, unless a
 * sync-directory change has set _bDoNotSave before restarting the application. Menu handlers
 * change database-wide settings (security level, lock and inactivity times, GLP flag, sync
 * directory), and GeneralAuditTrail records each notable action, from the module-opened entry in
 * the constructor to the module-closed entry in OnClosed.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Reflection;
using System.IO;
using System.Text;
using System.Drawing;
using System.Resources;
using EvtaVan;
using RALRONEX;

namespace SolreZo
{
    /// <summary>
    /// User administration. The data belongs to <see cref="UserCtrl"/>.
    /// </summary>
    public partial class MainForm : Form
    {
        #region member
        /// <summary>
        /// Every message box text, dialog caption and the audit trail module name in this form is
        /// looked up here by key, so a new text needs an entry in the Strings resource.
        /// </summary>
        private ResourceManager rm = new ResourceManager("SolreZo.Strings.Strings", typeof(MainForm).Assembly);

        /// <summary>
        /// User database that is edited.
        /// </summary>
        private UserCtrl UserDataBase;

        /// <summary>
        /// Passed to GeneralAuditTrail.ModuleClosed in OnClosed; it stays NORMAL unless OnLoad
        /// finds that the logged-in user lacks admin rights and sets FORCEDExit.
        /// </summary>
        ModuleCloseReason    _CloseReason;

        /// <summary>
        /// Referenz zum selectierten User
        /// </summary>
        private ChromUser SelectedUser = null;

        /// <summary>
        /// Referenz zum selectieten Intrument
        /// </summary>
        private InstrumentDisplay SelectedInstrumentFile = null;

        /// <summary>
        /// Data from the logged in admin.
        /// </summary>
        private ChromUser LoggedAdmin;

        /// <summary>
        /// Set only in OnSynchronisationClicked, just before Application.Restart, so that OnClosing
        /// skips UserDataBase.Save while the restart closes this form.
        /// </summary>
        private bool _bDoNotSave;

        /// <summary>
        /// True while the database runs at GLP security level; in that mode a new user needs a
        /// password from GRPPasswordDialog, and AddUser receives this flag as its last argument.
        /// </summary>
        bool _bIsGLP = false;
        #endregion


        /// <summary>
        /// Opens the audit trail entry before any permission check, so a user refused in OnLoad
        /// still produces a matching opened/closed pair.
        /// </summary>
        public MainForm(ChromUser LoggedAdmin, UserCtrl UserData)
        {
            InitializeComponent();
            _bDoNotSave = false;

            _CloseReason = ModuleCloseReason.NORMAL;
            GeneralAuditTrail.ModuleOpend(LoggedAdmin.Username, rm.GetString("GATModuleName"));                                 //AuditTrail mit Schreiben beauftragen....

            this.LoggedAdmin = LoggedAdmin;
            this.UserDataBase = UserData;
            LoggedUserStatusLabel.Text = (LoggedAdmin.Username);
            // Exactly one of the three security menu items is checked to mirror the stored level;
            // if GetSecurityLevel returns any other value, none is checked.
            if(UserData.GetSecurityLevel() == UserCtrl.ChrSecurityLevel.WithPassword)
            {
                AutorizationTSMenuItem.Checked = true;
            }
            else if(UserData.GetSecurityLevel() == UserCtrl.ChrSecurityLevel.WithoutPassword)
            {
                NoAutorizationTSMenuItem.Checked = true;
            }
            else if (UserData.GetSecurityLevel() == UserCtrl.ChrSecurityLevel.GLP)
            {
                _bIsGLP = true;
                GRPTSMenuItem.Checked = true;
                // Under GLP only the account named "SuperUser" can open the security submenu, so
                // other admins cannot switch the level away from GLP here.
                SecuritySubMenu.Enabled = LoggedAdmin.Username == "SuperUser";
            }

            // The service menu is shown only to "SuperUser", and its GLP reset entry only while
            // GLPFlag is not No; OnIsGlpComformClicked hides the entry again after a reset.
            ServiceMenu.Visible = LoggedAdmin.Username == "SuperUser";
            gLPResetToolStripMenuItem.Visible = UserDataBase.GLPFlag != UserCtrl.GLPComform.No;
        }

        /// <summary>
        /// Cheacks if the logged user has the permissons for administration. 
        /// </summary>
        /// <returns>falso if the permission is missing.</returns>
        private bool ApplyPermission()
        {
            // Only the bIsUserAdmin right of the logged-in user decides access; on false the error
            // box is shown here, so callers only need to react to the return value.
            if (LoggedAdmin.UserLevel.bIsUserAdmin == true)
            {
                return true;
            }
            else
            {
                MessageBox.Show(this, rm.GetString("NoPermission"),
                    "SolreZo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }
                
        /// <summary>
        /// Rebuilds the list from UserDataBase.Userlist. Each item keeps its ChromUser object in
        /// Tag, so SelectUser, AdminAvailable and the selection handler read users from the list
        /// items instead of searching the database. Because the list sorts ascending, the order
        /// shown is alphabetical, not database order. ImageIndex 0 is the single image in
        /// UserListImages.
        /// </summary>
        private void DisplayUserData()
        {
            UserList.Items.Clear();


            foreach (ChromUser user in UserDataBase.Userlist)
            {
                ListViewItem item = new ListViewItem();
                item.Text = user.Username;
                item.ImageIndex = 0;
                item.Tag = user;
                UserList.Items.Add(item);
            }
        }


        #region GUI-event
        /// <summary>
        /// Called when form becomes visible
        /// First do some startup cheaking (onlogin)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnLoad(object sender, EventArgs e)
        {
            // A user without admin rights gets an error box, and the form closes with FORCEDExit
            // as the reason recorded in OnClosed.
            if (ApplyPermission() == false)
            {
                _CloseReason = ModuleCloseReason.FORCEDExit;
                Close();
            }

            DisplayUserData();
            // The detail group stays hidden until a user is selected, because its handlers write
            // into SelectedUser.
            DataGB.Hide();
        }

        /// <summary>
        /// Display the user data in the panel on the right side.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSelectedIndexChanged(object sender, EventArgs e)
        {
            // MultiSelect is off, so at most one item is selected; while the selection is empty
            // the panel keeps showing the previous user.
            if (UserList.SelectedItems.Count > 0)
            {
                DisplayUserData(UserList.SelectedItems[0].Tag as ChromUser); 
            }
        }

        /// <summary>
        /// Display the data of the user who is stored in the tag of the list item.
        /// </summary>
        /// <param name="user">a valid user</param>
        private void DisplayUserData(ChromUser user)
        {
            // SelectedUser must be assigned before the text boxes are filled. Setting
            // PasswordEB.Text and SignumTXT.Text fires OnPasswordChanged and OnSignumChanged,
            // which write into SelectedUser, so with the old user still set, the new user's values
            // would be copied onto the previous one.
            SelectedUser = user;

            UsernameEB.Text = user.Username;
            PasswordEB.Text = user.Password;

            // The rights boxes are wired to Click, not CheckedChanged, so setting Checked here
            // does not run OnClickPermission; only MethodEditingRightCB's CheckedChanged handler
            // fires.
            RecordRightCB.Checked = user.UserLevel.bCanRecord;
            MethodEditingRightCB.Checked = user.UserLevel.bCanEditMethod;
            ReIntegrationRight.Checked = user.UserLevel.bCanReintegrate;
            ConfigFileEditingRightCB.Checked = user.UserLevel.bCanEditConfigFile;
            AdminRightCB.Checked = user.UserLevel.bIsUserAdmin;
            DeleteChromRB.Checked = user.UserLevel.bCanDeleteChromatogram;
            TimeTimeEditingCB.Checked = user.UserLevel.bCanEditTimeTable;
            IntegrationParameterEditCB.Checked = user.UserLevel.bCanEditIntegrationParameter;
            PeakTableEditingCB.Checked = user.UserLevel.bCanEditPeakTable;
            CalibrationCB.Checked = user.UserLevel.bCanCalibrate;
            // These rights are stored as negated flags (bNotAllowed…, bCanNot…) but shown as
            // positive boxes, so each box is the inverse of its flag; OnClickPermission applies
            // the same inversion when writing back.
            EditLocalCB.Checked = !user.UserLevel.bNotAllowedToEditLocalFiles;
            GeneralMethodEditingCB.Checked = !SelectedUser.UserLevel.bCanNotEditGeneralMethodPage;
            CanSaveSequenceCB.Checked = !SelectedUser.UserLevel.bCanNotSaveSequence;
            CanSaveReportCB.Checked = !SelectedUser.UserLevel.bCanNotSaveReport;
            CanSaveVisualisationCB.Checked = !SelectedUser.UserLevel.bCanNotSaveVisualisation;
            DocMethodEditingCB.Checked = !SelectedUser.UserLevel.bCanNotEditMethodDocumentation;
            // Repeats OnMethodEditingCheckChanged because CheckedChanged does not fire when the
            // new user has the same method-editing value as the previous one.
            IntegrationParameterEditCB.Enabled = MethodEditingRightCB.Checked;
            TimeTimeEditingCB.Enabled = MethodEditingRightCB.Checked;
            GeneralMethodEditingCB.Enabled = MethodEditingRightCB.Checked;
            DocMethodEditingCB.Enabled = MethodEditingRightCB.Checked;
            SignumTXT.Text = user.Signum;

            // A LockedTo time in the future means the user is locked: the panel with the red
            // notice and the unlock button is shown, and the permission group moves below it.
            // Otherwise the group takes the panel's place.
            if (DateTime.Now < user.LockedTo)
            {
                this.PermissionsGB.Top = LockedPanel.Bottom + 3;
                LockedPanel.Visible = true;
            }
            else
            {
                this.PermissionsGB.Top = LockedPanel.Top + 3;
                LockedPanel.Visible = false;
            }

            // The groups are stacked by hand, 3 pixels apart, and the instrument group takes the
            // remaining height; with DataGB 500 high and InstrumentPermission.Top at 380, its
            // height becomes 500 − 380 − 3 = 117.
            this.SignumGB.Top = PermissionsGB.Bottom + 3;
            this.InstrumentPermission.Top = SignumGB.Bottom + 3;
            this.InstrumentPermission.Height = this.DataGB.Height - this.InstrumentPermission.Top - 3;
            // Under GLP the password box is read-only, and the password changes only through the
            // dialog opened by OpenPasswordDialogIfNessessary. The back colour is reset so the box
            // stays white instead of taking the read-only grey.
            PasswordEB.ReadOnly = UserDataBase.GetSecurityLevel() == UserCtrl.ChrSecurityLevel.GLP;
            PasswordEB.BackColor = Color.White;

            AllowedInstruments.Controls.Clear();

            // A null list shows only the add button; each allowed file becomes a tile whose Tag
            // holds the file name, which OnDeleteInstrumentPermission compares against the list
            // entries.
            if (user.AllowedConfigFileList != null)
            {
                foreach (string s in user.AllowedConfigFileList)
                {
                    InstrumentDisplay TB = new InstrumentDisplay(s);
                    TB.Tag = s;
                    TB.OnOpenContectMenu += new InstrumentDisplay.OpenContectMenu(OnIntrumentClicked);
                    AllowedInstruments.Controls.Add(TB);
                }
            }
            // The add button is always the last control in the flow panel, after all instrument
            // tiles.
            Button ClickButton = new Button();
            ClickButton.Text = rm.GetString("NewInstrumentButtonCaption");
            ClickButton.Size = new System.Drawing.Size(AllowedInstruments.Size.Width - 20, 30);
            ClickButton.Click += new EventHandler(AddInstrumtPermissionToSelectedUser);
            AllowedInstruments.Controls.Add(ClickButton);

            DataGB.Show();
        }

        /// <summary>
        /// Only the file name, without its directory, is stored, matching the format of
        /// GetAllInstrumentFiles. A name already in the list returns without change, so no
        /// duplicates are added. Closing the dialog without a selection leaves the user untouched.
        /// On success the panel is rebuilt so that the new tile appears.
        /// </summary>
        private void AddInstrumtPermissionToSelectedUser(object sender, EventArgs e)
        {
            InstrumentSelection sel = new InstrumentSelection();
            sel.LoadInstruments(Application.StartupPath + @"\System\",null,true);
            sel.ShowDialog();
            if (sel.GetSelInstrument() != null)
            {
                string str = sel.GetSelInstrument().Filename;
                if (SelectedUser.AllowedConfigFileList == null)
                {
                    SelectedUser.AllowedConfigFileList = new List<string>();
                }
                foreach (string Files in SelectedUser.AllowedConfigFileList)
                {
                    if (Files == Path.GetFileName(str))
                    {
                        return;
                    }
                }
                SelectedUser.AllowedConfigFileList.Add(Path.GetFileName(str));
                DisplayUserData(SelectedUser);
            }
        }

        private void OnIntrumentClicked(object sender, Point Position)
        {
            // Remembers which tile opened the context menu, so that DeleteCTSMenuItem knows which
            // entry to remove.
            InstrumentContextMenu.Show(sender as Control, Position);
            SelectedInstrumentFile = sender as InstrumentDisplay;
        }

        private void OnDeleteInstrumentPermission(object sender, EventArgs e)
        {
            // Removes the first list entry equal to the tile's Tag. Disposing the tile also
            // removes it from the flow panel, so no rebuild of the panel is needed.
            if (SelectedInstrumentFile != null)
            {
                string instr = SelectedInstrumentFile.Tag as string;
                for(int i = 0; i < SelectedUser.AllowedConfigFileList.Count; i++)
                 {
                     if (SelectedUser.AllowedConfigFileList[i] == instr)
                     {
                         SelectedUser.AllowedConfigFileList.RemoveAt(i);
                         SelectedInstrumentFile.Dispose();
                         break;
                     }
                 }
            }
        }

        private void OnClickPermission(object sender, EventArgs e)
        {
            // Any click on a rights box copies all sixteen boxes into the user's UserLevel, not
            // only the clicked one. bCanCreateMethod always mirrors bCanEditMethod, and
            // bCanCleanUpMethodHistory is always forced to false here.
            if (SelectedUser != null)
            {
                SelectedUser.UserLevel.bCanRecord = RecordRightCB.Checked;
                SelectedUser.UserLevel.bCanCreateMethod = SelectedUser.UserLevel.bCanEditMethod = MethodEditingRightCB.Checked;
                SelectedUser.UserLevel.bCanReintegrate = ReIntegrationRight.Checked;
                SelectedUser.UserLevel.bCanEditConfigFile = ConfigFileEditingRightCB.Checked;
                SelectedUser.UserLevel.bIsUserAdmin = AdminRightCB.Checked;
                SelectedUser.UserLevel.bCanDeleteChromatogram = DeleteChromRB.Checked;
                SelectedUser.UserLevel.bCanCleanUpMethodHistory = false;
                SelectedUser.UserLevel.bCanEditTimeTable = TimeTimeEditingCB.Checked;
                SelectedUser.UserLevel.bCanEditIntegrationParameter = IntegrationParameterEditCB.Checked;
                SelectedUser.UserLevel.bCanEditPeakTable = PeakTableEditingCB.Checked;
                SelectedUser.UserLevel.bCanCalibrate = CalibrationCB.Checked;
                SelectedUser.UserLevel.bNotAllowedToEditLocalFiles = !EditLocalCB.Checked;
                SelectedUser.UserLevel.bCanNotEditGeneralMethodPage = !GeneralMethodEditingCB.Checked;
                SelectedUser.UserLevel.bCanNotSaveSequence = !CanSaveSequenceCB.Checked;
                SelectedUser.UserLevel.bCanNotSaveReport = !CanSaveReportCB.Checked;
                SelectedUser.UserLevel.bCanNotSaveVisualisation = !CanSaveVisualisationCB.Checked;
                SelectedUser.UserLevel.bCanNotEditMethodDocumentation = !DocMethodEditingCB.Checked;
            }
        }

        /// <summary>
        /// create a new "empty" user.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnAddUserClicked(object sender, EventArgs e)
        {
            // Asks for a name and, under GLP, also for a password; cancelling the password dialog
            // abandons the whole addition. Without GLP the user starts with an empty password.
            NewUserForm uf = new NewUserForm();
            if (uf.ShowDialog(this) == DialogResult.OK)
            {
                string Password = "";
                if (_bIsGLP)
                {
                    GRPPasswordDialog GrpPswd = new GRPPasswordDialog(rm.GetString("PasswordValidationOK"), rm.GetString("PasswordValidationShort"), rm.GetString("PasswordValidationMissongAdditional"));
                    if (GrpPswd.ShowDialog() == DialogResult.OK)
                    {
                        Password = GrpPswd.Password;
                    }
                    else
                    {
                        return;
                    }
                    
                }
				if (AddNewUser(uf.Username, Password))
				{
					DisplayUserData();
					// Setting the item as selected raises SelectedIndexChanged, so the new user's
					// data appears in the detail panel at once.
					SelectUser(uf.Username);
                    GeneralAuditTrail.NewUser(LoggedAdmin.Username, uf.Username);
				}
            }
        }

        #region User addition
        private bool AddNewUser(string UserName, string Password)
        {
            // Names shorter than three characters are rejected before the database is touched; for
            // example, "ab" (length 2) shows the UsernameToSmall warning and returns false.
            if (UserName.Length < 3)
            {
                MessageBox.Show(this, rm.GetString("UsernameToSmall"),
                    "SolreZo", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return false;
            }

            // A new user starts with every positive right including admin, except history cleanup.
            // All negated flags are false, so no "can not" restriction applies. The user is also
            // granted every instrument file found in the System folder.
            int Result = UserDataBase.AddUser(UserName, Password,new ChromUser.UserRights(       true, //	bCanRecord,
                                                                                                    true, //bool bCanEditMethod,
                                                                                                    true, //bool bCanReintegrate,
                                                                                                    true, //bool bCanEditConfigFile,
                                                                                                    true, //bool bIsUserAdmin,
                                                                                                    true, //bool bCanChangePassword,
                                                                                                    false,//bool bCanCleanUpMethodHistory,
                                                                                                    true, //bCanDeleteChromatogram,
                                                                                                    true, //bCanEditTimeTable,
                                                                                                    true, //bCanEditIntegrationParameter,
                                                                                                    true, //bCanEditPeakTable,
                                                                                                    true, //bCanCalibrate,
                                                                                                    false,//bNotAllowedToEditLocalFiles,
                                                                                                    false,//bCanNotEditGeneralMethodPage,
                                                                                                    false,//bCanNotEditMethodDocumentation,
                                                                                                    false,//bCanNotSaveSequence,
                                                                                                    false,//bCanNotSaveReport,
                                                                                                    false //bCanNotSaveVisualisation
                                                                                                ), 
                                                                                                GetAllInstrumentFiles(), _bIsGLP);

            // AddUser reports 0 for success and 1 for a name that already exists; any other code
            // is shown as a general failure.
            switch (Result)
            {
                case 0: return true;
                case 1: MessageBox.Show(this, rm.GetString("UsernameAlreadExists"),
                    "SolreZo", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    return false;
                default: MessageBox.Show(this, rm.GetString("CanNotAddTheUser"),
                    "SolreZo", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    return false;
            }
        }

        private bool AddNewUser(string UserName)
        {
            return AddNewUser(UserName, ""); 
        }

        /// <summary>
        /// Collects the bare file names of all .ccf files in the System folder below the startup
        /// path; a missing folder makes Directory.GetFiles throw, and the exception propagates to
        /// the caller.
        /// </summary>
        private List<string> GetAllInstrumentFiles()
        {
            List<string> sl = new List<string>();

            string[] dirfiles = Directory.GetFiles(Application.StartupPath + @"\System\", "*.ccf");
            foreach(string str in dirfiles)
            {
                sl.Add(Path.GetFileName(str));
            }
            return sl;
        }

        private void SelectUser(string Username)
        {
            // Assigns SelectedUser directly as well as through the selection event, so it is set
            // even before the event handler runs.
            ListViewItem item = UserList.FindItemWithText(Username);
            if (item != null)
            {
                SelectedUser = item.Tag as ChromUser;
                item.Selected = true;
            }
        }

        #endregion User addition

        private void OnPasswordChanged(object sender, EventArgs e)
        {
            // The typed password goes straight into the user object. Under GLP the box is
            // read-only, so this handler then receives only the text written back by
            // OpenPasswordDialogIfNessessary.
            if (SelectedUser != null)
            {
                SelectedUser.Password = PasswordEB.Text;
            }
        }

        /// <summary>
        /// Deletes the user.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDeleteUserClicked(object sender, EventArgs e)
        {
            if (SelectedUser != null)
            {
                DeleteUser(SelectedUser.Username, true);
            }
        }

        private void DeleteUser(string Username, bool bAskUserBeforDeleting)
        {
            // Deletion is refused unless another admin remains; the name is removed from the list
            // only when DelUser returns 0, and only then is the deletion logged to the audit
            // trail.
            bool DoDelete = false;

            //means if the user is admin hie has to check if there is an other admin -> Acces Level
            if (AdminAvailable(Username))
            {
                if (bAskUserBeforDeleting)
                {
                    //if the user wants to delete the selected user.
                    if (MessageBox.Show(this, rm.GetString("DeleteUserPart1") + Username + "  " + rm.GetString("DeleteUserPart2"),
                        "SolreZo",MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        DoDelete = true;
                    }
                }
                else
                {
                    DoDelete = true;
                }
                if (DoDelete && UserDataBase.DelUser(Username) == 0)
                {
                    UserList.Items.Remove(UserList.FindItemWithText(Username));
                    DataGB.Hide();
                    GeneralAuditTrail.UserDeleted(LoggedAdmin.Username, Username);                 //write audittrail ....
                }
                
            }
            else
            {
                MessageBox.Show(this, rm.GetString("DeleteLastAdmin"),
                    "ChromStar Administration", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Finds out if a other admin is available. In this case then we nor the user what has to be deleted can delete him self.
        /// </summary>
        /// <param name="IgnoreUserName"></param>
        /// <returns></returns>
        private bool AdminAvailable(string IgnoreUserName)
        {
            // Scans the list items, not the database, skipping the named user; for example, with
            // Anna (admin) and Bob (no admin), deleting Bob finds Anna and returns true, while
            // deleting Anna finds no other admin and returns false.
            bool bIsAdminAvailable = false;

            for (int i = 0; i < UserList.Items.Count; i++)
            {
                if ((UserList.Items[i].Tag as ChromUser).Username != IgnoreUserName)
                {
                    if ((UserList.Items[i].Tag as ChromUser).UserLevel.bIsUserAdmin)
                    {
                        bIsAdminAvailable = true;
                    }
                }
            }

            return bIsAdminAvailable;
        }

        /// <summary>
        /// Ask for save.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnClosing(object sender, FormClosingEventArgs e)
        {
            // Saving happens whenever the form closes, unless _bDoNotSave is set, and the audit
            // entry is written only after Save returns. If Save throws, answering No cancels the
            // close so the admin can keep working; answering Yes lets the form close.
            try
            {
                if (!_bDoNotSave)
                {
                    UserDataBase.Save();

                    GeneralAuditTrail.UserAdministrationSaved(LoggedAdmin.Username);            //if saved sicessfull -> AuditTrail
                }
            }
            catch (Exception ex)
            {

                if (MessageBox.Show(this, rm.GetString("SavedFailedPart1") +
                    ex.Message + rm.GetString("SavedFailedPart2"), "SolreZo",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.No)
                {
                    e.Cancel = true;
                }
                
            }
        }

        private void OnExitClicked(object sender, EventArgs e)
        {
            Close();
        }

        private void OnAboutBoxClicked(object sender, EventArgs e)
        {
            AboutBox about = new AboutBox();
            about.ShowDialog();
        }

        private void OnAutorizationClicked(object sender, EventArgs e)
        {
            // One handler serves all three security items; the old level is kept so that a switch
            // into GLP needs confirmation and so that the audit entry is written only on a real
            // change.
            UserCtrl.ChrSecurityLevel OldSec = UserDataBase.SecurityLevel;

            if (((ToolStripMenuItem)sender) == GRPTSMenuItem && OldSec != UserCtrl.ChrSecurityLevel.GLP)
            {

                if (MessageBox.Show(this,rm.GetString("GLPSwitchMessage"), "Administration",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }
            }
            
            // The three items behave like radio buttons: all are cleared, and then only the
            // clicked one is checked.
            NoAutorizationTSMenuItem.Checked = false;
            AutorizationTSMenuItem.Checked = false;
            GRPTSMenuItem.Checked = false;
            ((ToolStripMenuItem)sender).Checked = true;;
            _bIsGLP = GRPTSMenuItem.Checked;

            if (NoAutorizationTSMenuItem.Checked)
            {
                UserDataBase.SecurityLevel = UserCtrl.ChrSecurityLevel.WithoutPassword;
            }
            else if (AutorizationTSMenuItem.Checked)
            {
                UserDataBase.SecurityLevel = UserCtrl.ChrSecurityLevel.WithPassword;
            }
            else if (GRPTSMenuItem.Checked)
            {
                // Choosing GLP also resets GLPFlag to No, even when the level already was GLP, and
                // applies the same "SuperUser"-only lock on the security submenu as the
                // constructor.
                UserDataBase.SecurityLevel = UserCtrl.ChrSecurityLevel.GLP;
                UserDataBase.GLPFlag = UserCtrl.GLPComform.No;
                SecuritySubMenu.Enabled = LoggedAdmin.Username == "SuperUser";
                _bIsGLP = true;
            }

            // Clicking the already checked item leaves the level unchanged, so nothing is logged.
            if (OldSec != UserDataBase.SecurityLevel)
            {
                GeneralAuditTrail.SecurityLevelChanged(LoggedAdmin.Username, UserDataBase.SecurityLevel);
            }
        }

        private void OnSynchronisationClicked(object sender, EventArgs e)
        {
            SyncForm Sync = new SyncForm();

            // Holds the directory from before the dialog, for comparison once the user confirms.
            string SyncDirectory = UserDataBase.SyncronisationDirectory;

            Sync.SyncDirectory = UserDataBase.SyncronisationDirectory;

            
            if(Sync.ShowDialog(this) == DialogResult.OK)
            {
                UserDataBase.SyncronisationDirectory = Sync.SyncDirectory;

                // If the directory changed and the new value is null, only an information box
                // appears. Otherwise UpdateOnlyLocal is attempted (an error is shown but does not
                // stop the flow), saving on close is suppressed, and the application restarts.
                if (SyncDirectory != UserDataBase.SyncronisationDirectory)
                {
                    if (UserDataBase.SyncronisationDirectory == null)
                    {
                        MessageBox.Show(this, rm.GetString("SyncEnabled"), "Sync", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(this, rm.GetString("SyncDisabled"), "Sync", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        try
                        {
                            UserDataBase.UpdateOnlyLocal();
                        }
                        catch(Exception ex)
                        {
                            MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        _bDoNotSave = true;

                        System.Windows.Forms.Application.Restart();
                    }
                }
            }
        }

        private void OnViewGeneralAuditTrail(object sender, EventArgs e)
        {
            GeneralAuditTrailView GatView = new GeneralAuditTrailView();

            // The audit trail view is told who is logged in before it opens.
            GatView.CurrentUserName = LoggedAdmin.Username;

            GatView.ShowDialog(this);
        }

        /// <summary>
        /// Last method to call, before application will terminatete
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnClosed(object sender, FormClosedEventArgs e)
        {
            // Completes the audit pair started in the constructor, using the close reason set by
            // OnLoad or left as NORMAL.
            GeneralAuditTrail.ModuleClosed(LoggedAdmin.Username, rm.GetString("GATModuleName"), _CloseReason);                                 //AuditTrail mit Schreiben beauftragen....
        }

        #endregion

        private void OnUnlockCurrentUser(object sender, EventArgs e)
        {
            if (SelectedUser != null)
            {
                // A default DateTime lies before any DateTime.Now, so the lock test in
                // DisplayUserData fails and the lock panel disappears on the redisplay.
                SelectedUser.LockedTo = new DateTime();
                GeneralAuditTrail.UserUnlocked(LoggedAdmin.Username, SelectedUser.Username);
                DisplayUserData(SelectedUser);
            }
        }

        private void OnSetupLockTime(object sender, EventArgs e)
        {
            TimeInputDialog TID = new TimeInputDialog();
            TID.Text = rm.GetString("LockTimeTitle");
            TID.Label = rm.GetString("LockTimeLabel");
            // The dialog works in minutes: a lock time of 1 h 30 min shows as 90, and entering 120
            // stores a TimeSpan of 2 h. The change is logged and applied only on OK with a
            // different value.
            TID.InputTime = UserDataBase.LockTime.TotalMinutes;
            double old = TID.InputTime;

            if (TID.ShowDialog(this) == DialogResult.OK && old != TID.InputTime)
            {
                GeneralAuditTrail.UserLockTimeChanged(LoggedAdmin.Username, TID.InputTime);
                UserDataBase.LockTime = TimeSpan.FromMinutes(TID.InputTime);
            }
        }

        /// <summary>
        /// if the security level is government also open the password dialog for changing the password.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnPasswordGetFocus(object sender, EventArgs e)
        {
            OpenPasswordDialogIfNessessary(sender);
        }

        /// <summary>
        /// if the security level is government also open the password dialog for changing the password.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnPasswordKeyDown(object sender, KeyEventArgs e)
        {
            OpenPasswordDialogIfNessessary(sender);
        }

        private void OpenPasswordDialogIfNessessary(object sender)
        {
            // Under GLP, entering the password box or pressing a key in it opens the dialog with
            // the current text. On OK the result goes back into the box, which OnPasswordChanged
            // stores in SelectedUser, and the password input date is updated. At other levels the
            // box is edited normally.
            if (UserDataBase.GetSecurityLevel() == UserCtrl.ChrSecurityLevel.GLP)
            {
                GRPPasswordDialog GrpPswd = new GRPPasswordDialog(rm.GetString("PasswordValidationOK"), rm.GetString("PasswordValidationShort"), rm.GetString("PasswordValidationMissongAdditional"));
                GrpPswd.Password = (sender as TextBox).Text;
                if (GrpPswd.ShowDialog(sender as TextBox) == DialogResult.OK)
                {
                    (sender as TextBox).Text = GrpPswd.Password;
                    if (SelectedUser != null)
                    {
                        SelectedUser.UpdatePasswordInputDate();
                    }
                }
            }
        }

        private void OnSetupInactivityTime(object sender, EventArgs e)
        {
            // Works like OnSetupLockTime, in minutes: the value is logged before it is applied,
            // and only when the dialog returns OK with a changed value.
            TimeInputDialog TID = new TimeInputDialog();
            TID.Text = rm.GetString("InactivityTimeTitle1");
            TID.Label = rm.GetString("InactivityTimeLabel");
            TID.InputTime = UserDataBase.InactivityTime.TotalMinutes;
            double old = TID.InputTime;

            if (TID.ShowDialog(this) == DialogResult.OK && old != TID.InputTime)
            {
                GeneralAuditTrail.InactivityTimeChanged(LoggedAdmin.Username, TID.InputTime);
                UserDataBase.InactivityTime = TimeSpan.FromMinutes(TID.InputTime);
            }

        }

        private void OnIsGlpComformClicked(object sender, EventArgs e)
        {
            // Acts only while the flag is not No; after the reset the menu entry hides itself,
            // because it is shown only while the flag differs from No.
            if (UserDataBase.GLPFlag != UserCtrl.GLPComform.No)
            {
                UserDataBase.GLPFlag = UserCtrl.GLPComform.No;
                gLPResetToolStripMenuItem.Visible = UserDataBase.GLPFlag != UserCtrl.GLPComform.No;
                GeneralAuditTrail.GLPErrorReset(LoggedAdmin.Username);

                MessageBox.Show(this, rm.GetString("GLPErrorReset"), "ChromStar 7", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void OnSignumChanged(object sender, EventArgs e)
        {
            // The signum is written straight into the selected user, so it is saved with the rest
            // of the database when the form closes.
            if (SelectedUser != null)
            {
                SelectedUser.Signum = SignumTXT.Text;
            }
        }

        private void OnMethodEditingCheckChanged(object sender, EventArgs e)
        {

            // The four method-detail boxes can be edited only while method editing is allowed;
            // their checked values stay as they are, and OnClickPermission still copies them.
            IntegrationParameterEditCB.Enabled = MethodEditingRightCB.Checked;
            TimeTimeEditingCB.Enabled = MethodEditingRightCB.Checked;
            GeneralMethodEditingCB.Enabled = MethodEditingRightCB.Checked;
            DocMethodEditingCB.Enabled = MethodEditingRightCB.Checked;

        }
    }
}
