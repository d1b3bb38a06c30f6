using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EvtaVan;
using SolreZo;
using Xunit;

namespace Suite.Tests.SolreZoTests
{
    /// <summary>
    /// The user administration's jobs through MainForm and GeneralAuditTrailView. The user
    /// database, GAT.bin and System/ live beside the programs (Application.StartupPath): each test
    /// starts without them and the ones found there before are put back afterwards.
    /// </summary>
    [Collection("Windows Forms")]
    public class UserAdministrationTests : IDisposable
    {
        static readonly string Dir = Application.StartupPath;
        readonly string[] _Files = { Path.Combine(Dir, UserCtrl._UserDataFile), Path.Combine(Dir, GeneralAuditTrail._GeneralAuditTrailFile) };
        readonly string _System = Path.Combine(Dir, "System");
        readonly List<Timer> _Timers = new List<Timer>();

        public UserAdministrationTests()
        {
            foreach (string f in _Files)
                if (File.Exists(f)) File.Move(f, f + ".testsaved");
            if (Directory.Exists(_System)) Directory.Move(_System, _System + ".testsaved");
        }

        public void Dispose()
        {
            foreach (Timer t in _Timers) t.Dispose();
            foreach (string f in _Files)
            {
                File.Delete(f);
                if (File.Exists(f + ".testsaved")) File.Move(f + ".testsaved", f);
            }
            if (Directory.Exists(_System)) Directory.Delete(_System, true);
            if (Directory.Exists(_System + ".testsaved")) Directory.Move(_System + ".testsaved", _System);
        }

        static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
        }

        static void Call(object o, string name, params object[] args)
        {
            o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic, null, args.Select(a => a.GetType()).ToArray(), null).Invoke(o, args);
        }

        /// <summary>Answers the first open form that matches, from a timer that runs in its modal loop.</summary>
        void Answer(Func<Form, bool> isIt, Action<Form> answer)
        {
            Timer t = new Timer();
            t.Interval = 100;
            t.Tick += delegate
            {
                Form f = Application.OpenForms.Cast<Form>().ToArray().FirstOrDefault(x => x.Visible && isIt(x));
                if (f != null)
                {
                    t.Stop();
                    answer(f);
                }
            };
            t.Start();
            _Timers.Add(t);
        }

        static MainForm OpenAsFirstAdministrator()
        {
            UserCtrl db = new UserCtrl();
            db.Load();
            MainForm form = new MainForm(db.Userlist[0], db);
            form.Show();
            return form;
        }

        [Fact]
        public void AddedUserWithTwoRightsAndOneInstrumentIsInDatabaseAfterNewLoad()
        {
            Directory.CreateDirectory(_System);
            File.WriteAllText(Path.Combine(_System, "HPLC1.ccf"), "<ChromStarConfiguration />");
            MainForm form = OpenAsFirstAdministrator();

            Answer(f => f is NewUserForm, f =>
            {
                f.Controls.OfType<TextBox>().Single().Text = "Alice";
                f.AcceptButton.PerformClick();
            });
            Call(form, "OnAddUserClicked", form, EventArgs.Empty);

            // The new user is selected; the rights are set by clicking their boxes.
            Assert.Equal("Alice", Field<TextBox>(form, "UsernameEB").Text);
            foreach (CheckBox cb in Field<GroupBox>(form, "PermissionsGB").Controls.OfType<CheckBox>())
            {
                if (cb.Checked != (cb.Name == "RecordRightCB" || cb.Name == "CalibrationCB"))
                    typeof(CheckBox).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(cb, new object[] { EventArgs.Empty });
            }
            form.Close();

            UserCtrl loaded = new UserCtrl();
            loaded.Load();
            ChromUser alice = loaded.Userlist.Single(u => u.Username == "Alice");
            ChromUser.UserRights r = alice.UserLevel;
            Assert.True(r.bCanRecord && r.bCanCalibrate);
            Assert.False(r.bIsUserAdmin || r.bCanEditMethod || r.bCanReintegrate || r.bCanEditConfigFile || r.bCanDeleteChromatogram);
            Assert.True(r.bNotAllowedToEditLocalFiles && r.bCanNotSaveSequence);
            Assert.Equal(new List<string> { "HPLC1.ccf" }, alice.AllowedConfigFileList);
        }

        [Fact]
        public void DeletingLastAdministratorIsRefused()
        {
            MainForm form = OpenAsFirstAdministrator();
            ListView list = Field<ListView>(form, "UserList");
            list.Items[0].Selected = true;

            string caption = null;
            Answer(f => !(f is MainForm), f => { caption = f.Text; f.Close(); });
            Call(form, "OnDeleteUserClicked", form, EventArgs.Empty);
            form.Close();

            // The refusal's box, not the question whether to delete.
            Assert.Equal("ChromStar Administration", caption);
            Assert.Single(list.Items);
            UserCtrl loaded = new UserCtrl();
            loaded.Load();
            Assert.Equal(UserCtrl._FirstUser, loaded.Userlist.Single().Username);
        }

        [Fact]
        public void AuditTrailViewFilteredToOneDayShowsOnlyThatDay()
        {
            DateTime day = new DateTime(2024, 3, 5);
            using (BinaryWriter w = new BinaryWriter(File.Create(_Files[1])))
            {
                foreach (var e in new[] { Tuple.Create(day.AddHours(-14), "A"), Tuple.Create(day.AddHours(9), "B"), Tuple.Create(day.AddHours(15), "C"), Tuple.Create(day.AddHours(34), "D") })
                {
                    w.Write(e.Item1.ToBinary());
                    w.Write(4);
                    foreach (char c in "Test") w.Write((short)c);
                    w.Write(1);
                    w.Write((short)e.Item2[0]);
                }
            }

            using (GeneralAuditTrailView view = new GeneralAuditTrailView())
            {
                view.Show();
                ListView entries = Field<ListView>(view, "uxAuditTrailView");
                Assert.Equal(4, entries.Items.Count);

                // Start and end: "Date..." and that day picked in the calendar.
                DateInputOverlayForm overlay = Field<DateInputOverlayForm>(view, "_DateInput");
                foreach (string box in new[] { "StartTimeCB", "EndTimeCB" })
                {
                    Answer(f => f == overlay, f => { overlay.SelectedTime = day; overlay.DialogResult = DialogResult.OK; });
                    Field<ComboBox>(view, box).SelectedIndex = 1;
                }

                Assert.Equal(new[] { "B", "C" }, entries.Items.Cast<ListViewItem>().Select(i => i.SubItems[2].Text).OrderBy(s => s));
            }
        }
    }
}
