using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace EvtaVan
{
    /// <summary>
    /// The user database: the users, the security level and the lock settings. It is the XML file
    /// UserData.xml beside the programs; with a synchronisation directory set, the users are read
    /// from and also saved to the UserData.xml there.
    /// </summary>
    [DataContract(Name = "UserData", Namespace = "")]
    public class UserCtrl
    {
        /// <summary>Security levels.</summary>
        public enum ChrSecurityLevel
        {
            /// <summary>Users log in by name only.</summary>
            WithoutPassword = 0,
            /// <summary>Users log in with a password.</summary>
            WithPassword = 1,
            /// <summary>GLP: passwords by rule, expiring yearly, users locked after wrong passwords, auto lock.</summary>
            GLP = 2
        }

        /// <summary>Whether the GLP records are complete.</summary>
        public enum GLPComform
        {
            /// <summary>No error.</summary>
            No = 0,
            /// <summary>The general audit trail was missing.</summary>
            AuditTrailError = 1
        }

        /// <summary>File name of the user database.</summary>
        public const string _UserDataFile = "UserData.xml";
        /// <summary>Wrong passwords in a row after which a user is locked in GLP mode.</summary>
        public const int _MaxFailedLogIns = 3;
        /// <summary>The user name that the first start creates as administrator.</summary>
        public const string _FirstUser = "SuperUser";

        /// <summary>Message that the auto lock sends to the open forms (handled in their WndProc).</summary>
        const int WM_SESSION_LOCK = 0x2B15;

        static ResourceManager _rm = new ResourceManager("EvtaVan.Strings.Strings", Assembly.GetExecutingAssembly());
        static Dictionary<string, int> _FailedLogIns = new Dictionary<string, int>();
        static Timer _AutoLockTimer;
        static DateTime _LastInput;
        static TimeSpan _AutoLockAfter;

        [DataMember] ChrSecurityLevel _SecurityLevel;
        [DataMember] GLPComform _GLPFlag;
        [DataMember] double _LockMinutes;
        [DataMember] double _InactivityMinutes;
        [DataMember] string _SyncronisationDirectory;
        [DataMember] List<ChromUser> _Users;

        public UserCtrl()
        {
            _LockMinutes = 15;
            _InactivityMinutes = 10;
        }

        public ChrSecurityLevel SecurityLevel
        {
            get { return _SecurityLevel; }
            set { _SecurityLevel = value; }
        }

        public ChrSecurityLevel GetSecurityLevel()
        {
            return _SecurityLevel;
        }

        public GLPComform GLPFlag
        {
            get { return _GLPFlag; }
            set { _GLPFlag = value; }
        }

        public List<ChromUser> Userlist
        {
            get { return _Users; }
        }

        /// <summary>How long a user stays locked after too many wrong passwords.</summary>
        public TimeSpan LockTime
        {
            get { return TimeSpan.FromMinutes(_LockMinutes); }
            set { _LockMinutes = value.TotalMinutes; }
        }

        /// <summary>Inactivity after which the auto lock locks the program.</summary>
        public TimeSpan InactivityTime
        {
            get { return TimeSpan.FromMinutes(_InactivityMinutes); }
            set { _InactivityMinutes = value.TotalMinutes; }
        }

        /// <summary>Directory of the shared user database; null for none.</summary>
        public string SyncronisationDirectory
        {
            get { return _SyncronisationDirectory; }
            set { _SyncronisationDirectory = String.IsNullOrEmpty(value) ? null : value; }
        }

        static string LocalFile
        {
            get { return Path.Combine(Application.StartupPath, _UserDataFile); }
        }

        /// <summary>
        /// Loads the user database. With no file yet (first start) the database has no password
        /// and one administrator, SuperUser, with every right.
        /// </summary>
        public void Load()
        {
            UserCtrl data = Read(LocalFile);
            if (data == null)
            {
                data = new UserCtrl();
                data._Users = new List<ChromUser>();
                ChromUser first = new ChromUser();
                first.Username = _FirstUser;
                first.UserLevel = new ChromUser.UserRights(true, true, true, true, true, true, true, true, true, true, true, true,
                    false, false, false, false, false, false);
                first.UpdatePasswordInputDate();
                data._Users.Add(first);
            }
            else if (data._SyncronisationDirectory != null && File.Exists(Path.Combine(data._SyncronisationDirectory, _UserDataFile)))
            {
                string sync = data._SyncronisationDirectory;
                data = Read(Path.Combine(sync, _UserDataFile));
                data._SyncronisationDirectory = sync;
            }

            _SecurityLevel = data._SecurityLevel;
            _GLPFlag = data._GLPFlag;
            _LockMinutes = data._LockMinutes;
            _InactivityMinutes = data._InactivityMinutes;
            _SyncronisationDirectory = data._SyncronisationDirectory;
            _Users = data._Users ?? new List<ChromUser>();
        }

        /// <summary>Saves the user database here and in the synchronisation directory.</summary>
        public void Save()
        {
            UpdateOnlyLocal();
            if (_SyncronisationDirectory != null)
            {
                Write(Path.Combine(_SyncronisationDirectory, _UserDataFile));
            }
        }

        /// <summary>Saves the user database here only, not in the synchronisation directory.</summary>
        public void UpdateOnlyLocal()
        {
            Write(LocalFile);
        }

        static UserCtrl Read(string file)
        {
            if (!File.Exists(file))
                return null;
            using (FileStream fs = File.OpenRead(file))
            {
                return (UserCtrl)new DataContractSerializer(typeof(UserCtrl)).ReadObject(fs);
            }
        }

        void Write(string file)
        {
            using (FileStream fs = File.Create(file))
            {
                new DataContractSerializer(typeof(UserCtrl)).WriteObject(fs, this);
            }
        }

        ChromUser Find(string name)
        {
            foreach (ChromUser user in _Users)
            {
                if (user.Username == name)
                    return user;
            }
            return null;
        }

        /// <summary>Adds a user.</summary>
        /// <returns>0 added, 1 a user of that name exists.</returns>
        public int AddUser(string name, string password, ChromUser.UserRights rights, List<string> allowedConfigFiles, bool isGLP)
        {
            if (_Users == null)
                Load();
            if (Find(name) != null)
                return 1;

            ChromUser user = new ChromUser();
            user.Username = name;
            user.Password = password ?? "";
            user.UserLevel = rights;
            user.AllowedConfigFileList = allowedConfigFiles;
            // In GLP mode the password given by the administrator is to be changed at the first log-in.
            if (!isGLP)
                user.UpdatePasswordInputDate();
            _Users.Add(user);
            return 0;
        }

        /// <summary>Deletes a user.</summary>
        /// <returns>0 deleted, 1 no such user, 2 the user is the last administrator.</returns>
        public int DelUser(string name)
        {
            if (_Users == null)
                Load();
            ChromUser user = Find(name);
            if (user == null)
                return 1;
            if (user.UserLevel.bIsUserAdmin && _Users.FindAll(u => u.UserLevel.bIsUserAdmin).Count == 1)
                return 2;
            _Users.Remove(user);
            return 0;
        }

        /// <summary>
        /// Checks a log-in. Without password any password is taken. In GLP mode a locked user is
        /// refused, and wrong passwords in a row lock the user for <see cref="LockTime"/>.
        /// </summary>
        /// <returns>The user, or null when refused.</returns>
        public ChromUser AuthUser(string name, string password)
        {
            if (_Users == null)
                Load();
            ChromUser user = Find(name);
            if (user == null)
                return null;
            if (_SecurityLevel == ChrSecurityLevel.WithoutPassword)
                return user;
            if (DateTime.Now < user.LockedTo)
                return null;
            if (user.Password == (password ?? ""))
            {
                _FailedLogIns.Remove(name);
                return user;
            }

            GeneralAuditTrail.InvalidPasswordInput(name);
            if (_SecurityLevel == ChrSecurityLevel.GLP)
            {
                int failed;
                _FailedLogIns.TryGetValue(name, out failed);
                _FailedLogIns[name] = ++failed;
                if (failed >= _MaxFailedLogIns)
                {
                    _FailedLogIns.Remove(name);
                    user.LockedTo = DateTime.Now + LockTime;
                    GeneralAuditTrail.UserLocked(name);
                    Save();
                }
            }
            return null;
        }

        public void LogInFailedMessage()
        {
            MessageBox.Show(_rm.GetString("LogInFailed"), _rm.GetString("LogInTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>In GLP mode, tells the user that the GLP records are not complete.</summary>
        public void ShowNotGLPComformMessage()
        {
            if (_SecurityLevel == ChrSecurityLevel.GLP && _GLPFlag != GLPComform.No)
            {
                MessageBox.Show(_rm.GetString("NotGLPComform"), _rm.GetString("LogInTitle"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// In GLP mode a password older than a year must be replaced by a new one before the
        /// program goes on; the database is then saved.
        /// </summary>
        public void UpdatePasswordIfNessesary(ChromUser user)
        {
            if (_SecurityLevel != ChrSecurityLevel.GLP || DateTime.Now < user.PasswordInputDate.AddYears(1))
                return;

            using (GRPPasswordDialog dlg = new GRPPasswordDialog(_rm.GetString("PasswordValidationOK"),
                _rm.GetString("PasswordValidationShort"), _rm.GetString("PasswordValidationMissingAdditional")))
            {
                dlg.Text = _rm.GetString("PasswordExpired");
                dlg.OldPassword = user.Password;
                dlg.OldPasswordErrorText = _rm.GetString("PasswordValidationOld");
                dlg.SetExpiredNewPassowrtInput();
                while (dlg.ShowDialog() != DialogResult.OK)
                {
                }
                user.Password = dlg.Password;
            }
            user.UpdatePasswordInputDate();
            Save();
        }

        /// <summary>
        /// Starts locking the program after <see cref="InactivityTime"/> without keyboard or mouse
        /// input: the open forms get the lock message and ask for a log-in.
        /// </summary>
        public static void StartAutoLock()
        {
            if (_AutoLockTimer != null)
                return;
            UserCtrl data = new UserCtrl();
            try
            {
                data.Load();
            }
            catch (Exception)
            {
            }
            _AutoLockAfter = data.InactivityTime;
            _LastInput = DateTime.Now;
            Application.AddMessageFilter(new InputFilter());
            _AutoLockTimer = new Timer();
            _AutoLockTimer.Interval = 1000;
            _AutoLockTimer.Tick += OnAutoLockTimer;
            _AutoLockTimer.Start();
        }

        static void OnAutoLockTimer(object sender, EventArgs e)
        {
            if (DateTime.Now - _LastInput < _AutoLockAfter)
                return;
            _LastInput = DateTime.Now;

            List<Form> forms = new List<Form>();
            foreach (Form f in Application.OpenForms)
            {
                if (f is ChromLogIn)
                    return; // already locked
                forms.Add(f);
            }
            GeneralAuditTrail.AutoLock();
            // The forms' own WndProc handles the message, as if it had been posted to them.
            MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);
            foreach (Form f in forms)
            {
                wndProc.Invoke(f, new object[] { Message.Create(f.Handle, WM_SESSION_LOCK, IntPtr.Zero, IntPtr.Zero) });
            }
        }

        /// <summary>Notes the time of each keyboard and mouse input.</summary>
        class InputFilter : IMessageFilter
        {
            public bool PreFilterMessage(ref Message m)
            {
                // WM_KEYDOWN … WM_KEYUP, WM_MOUSEMOVE … WM_MOUSEWHEEL
                if ((m.Msg >= 0x100 && m.Msg <= 0x101) || (m.Msg >= 0x200 && m.Msg <= 0x20A))
                    _LastInput = DateTime.Now;
                return false;
            }
        }
    }
}
