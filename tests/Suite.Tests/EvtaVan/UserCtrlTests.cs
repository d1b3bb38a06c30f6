using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using EvtaVan;
using Xunit;

namespace Suite.Tests.EvtaVanTests
{
    /// <summary>
    /// The user database lives beside the programs (Application.StartupPath); each test starts
    /// without one and the one found there before is put back afterwards.
    /// </summary>
    public class UserCtrlTests : IDisposable
    {
        readonly string _File = Path.Combine(Application.StartupPath, UserCtrl._UserDataFile);
        readonly string _Saved;

        public UserCtrlTests()
        {
            _Saved = _File + ".testsaved";
            if (File.Exists(_File))
                File.Move(_File, _Saved);
        }

        public void Dispose()
        {
            File.Delete(_File);
            if (File.Exists(_Saved))
                File.Move(_Saved, _File);
        }

        static ChromUser.UserRights NoRights()
        {
            return new ChromUser.UserRights(false, false, false, false, false, false, false, false, false,
                false, false, false, false, false, false, false, false, false);
        }

        [Fact]
        public void AddedAndSavedUserIsFoundAfterLoadAndAuthenticated()
        {
            UserCtrl db = new UserCtrl();
            db.Load();
            db.SecurityLevel = UserCtrl.ChrSecurityLevel.WithPassword;
            Assert.Equal(0, db.AddUser("Alice", "secret1", NoRights(), new List<string> { "HPLC1.ccf" }, false));
            Assert.Equal(1, db.AddUser("Alice", "other", NoRights(), null, false));
            db.Save();

            UserCtrl loaded = new UserCtrl();
            loaded.Load();
            Assert.Equal(UserCtrl.ChrSecurityLevel.WithPassword, loaded.GetSecurityLevel());
            ChromUser alice = loaded.Userlist.Find(u => u.Username == "Alice");
            Assert.Equal(new List<string> { "HPLC1.ccf" }, alice.AllowedConfigFileList);
            Assert.Same(alice, loaded.AuthUser("Alice", "secret1"));
            Assert.Null(loaded.AuthUser("Alice", "secret2"));
            Assert.Null(loaded.AuthUser("Bob", "secret1"));
            // Without authentication a locked program's new UserCtrl reads the file itself.
            Assert.NotNull(new UserCtrl().AuthUser("Alice", "secret1"));
        }

        [Fact]
        public void RightsReadBackAsGiven()
        {
            UserCtrl db = new UserCtrl();
            db.Load();
            // Alternating, in the order of the user administration's constructor call.
            db.AddUser("Carl", "", new ChromUser.UserRights(true, false, true, false, true, false, true, false, true,
                false, true, false, true, false, true, false, true, false), null, false);
            db.Save();
            UserCtrl loaded = new UserCtrl();
            loaded.Load();
            ChromUser.UserRights r = loaded.Userlist.Find(u => u.Username == "Carl").UserLevel;
            Assert.Equal(new[] { true, false, false, true, false, true, false, true, false, true, false, true, false, true, false, true, false, true, false },
                new[] { r.bCanRecord, r.bCanEditMethod, r.bCanCreateMethod, r.bCanReintegrate, r.bCanEditConfigFile, r.bIsUserAdmin,
                    r.bCanChangePassword, r.bCanCleanUpMethodHistory, r.bCanDeleteChromatogram, r.bCanEditTimeTable,
                    r.bCanEditIntegrationParameter, r.bCanEditPeakTable, r.bCanCalibrate, r.bNotAllowedToEditLocalFiles,
                    r.bCanNotEditGeneralMethodPage, r.bCanNotEditMethodDocumentation, r.bCanNotSaveSequence,
                    r.bCanNotSaveReport, r.bCanNotSaveVisualisation });
        }

        [Fact]
        public void FirstStartHasOneAdministratorWhoCannotBeDeletedAlone()
        {
            UserCtrl db = new UserCtrl();
            db.Load();
            Assert.Equal(UserCtrl.ChrSecurityLevel.WithoutPassword, db.GetSecurityLevel());
            Assert.NotNull(db.AuthUser(UserCtrl._FirstUser, "any"));
            Assert.Equal(2, db.DelUser(UserCtrl._FirstUser));
            Assert.Equal(1, db.DelUser("Nobody"));

            ChromUser.UserRights admin = NoRights();
            admin.bIsUserAdmin = true;
            db.AddUser("Dora", "", admin, null, false);
            Assert.Equal(0, db.DelUser(UserCtrl._FirstUser));
            Assert.Equal(2, db.DelUser("Dora"));
            Assert.Single(db.Userlist);
        }

        [Fact]
        public void GLPLocksUserAfterWrongPasswordsUntilUnlocked()
        {
            UserCtrl db = new UserCtrl();
            db.Load();
            db.SecurityLevel = UserCtrl.ChrSecurityLevel.GLP;
            db.AddUser("Eve", "abc1234", NoRights(), null, true);
            db.Save();
            for (int i = 0; i < UserCtrl._MaxFailedLogIns; i++)
                Assert.Null(db.AuthUser("Eve", "wrong"));
            Assert.Null(db.AuthUser("Eve", "abc1234"));

            UserCtrl loaded = new UserCtrl();
            loaded.Load();
            ChromUser eve = loaded.Userlist.Find(u => u.Username == "Eve");
            Assert.True(DateTime.Now < eve.LockedTo);
            eve.LockedTo = new DateTime();
            Assert.Same(eve, loaded.AuthUser("Eve", "abc1234"));
        }

        [Fact]
        public void GLPPasswordDialogRefusesTooShortPassword()
        {
            using (GRPPasswordDialog dlg = new GRPPasswordDialog("ok", "short", "mix"))
            {
                Button ok = (Button)typeof(GRPPasswordDialog).GetField("OKButt", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dlg);
                dlg.Password = "abc12";
                Assert.False(ok.Enabled);
                dlg.Password = "abcdefg";
                Assert.False(ok.Enabled);
                dlg.Password = "abc1234";
                Assert.True(ok.Enabled);
            }
        }

        [Fact]
        public void GeneralAuditTrailEntryIsReadBack()
        {
            string user = "Tester" + Guid.NewGuid().ToString("N");
            GeneralAuditTrail.NewUser(user, "Frank");
            List<GeneralAuditTrailEntry> entries = GeneralAuditTrail.Load(Path.Combine(Application.StartupPath, GeneralAuditTrail._GeneralAuditTrailFile));
            GeneralAuditTrailEntry e = entries.Find(x => x.User == user);
            Assert.Equal("User added: Frank", e.Text);
            Assert.True(DateTime.Now - e.Time < TimeSpan.FromMinutes(1));
        }
    }
}
