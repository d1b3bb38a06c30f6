using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CalteBex;
using ChrVisual.ZedGraphAccessories;
using EvtaVan;
using Xunit;
using ZedGraph;

namespace Suite.Tests.CalteBexTests
{
    /// <summary>
    /// The skin editor's jobs through its Main form, on skins in System/Skins beside the programs;
    /// each test uses skins of its own name and deletes them afterwards.
    /// </summary>
    [Collection("Windows Forms")]
    public class SkinEditorTests : IDisposable
    {
        readonly string _Dir = Path.Combine(Application.StartupPath, "System", "Skins");
        readonly string _Name = "Test" + Guid.NewGuid().ToString("N");
        readonly ChromUser _User = new ChromUser { Username = "Tester" + Guid.NewGuid().ToString("N") };

        string SkinFile { get { return Path.Combine(_Dir, _Name + ".zgs"); } }

        public void Dispose()
        {
            File.Delete(SkinFile);
        }

        static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
        }

        /// <summary>
        /// Answers the first open dialog that matches, from a timer that runs in its modal loop.
        /// </summary>
        static Timer Answer(Func<Form, bool> isIt, Action<Form> answer)
        {
            Timer t = new Timer();
            t.Interval = 100;
            t.Tick += delegate
            {
                Form f = Application.OpenForms.Cast<Form>().ToArray().FirstOrDefault(isIt);
                if (f != null)
                {
                    t.Stop();
                    answer(f);
                }
            };
            t.Start();
            return t;
        }

        ListBox ListOf(Main main)
        {
            return Field<ListBox>(main, "SkinList");
        }

        bool Listed(Main main)
        {
            return ListOf(main).Items.Cast<ZSkin>().Count(s => s.ToString() == _Name) == 1;
        }

        Main OpenOnOwnSkin()
        {
            Directory.CreateDirectory(_Dir);
            new ZSkin().Save(SkinFile);
            Main main = new Main(_User);
            main.Show();
            ListBox list = ListOf(main);
            list.SelectedIndex = list.Items.Cast<ZSkin>().ToList().FindIndex(s => s.ToString() == _Name);
            return main;
        }

        [Fact]
        public void NewSkinIsSavedInSkinsFolderListedAndAudited()
        {
            using (Main main = new Main(_User))
            {
                main.Show();
                Button newSkin = Field<Button>(main, "NewSkinButt");
                for (int i = 0; i < 2; i++)
                {
                    // The second time the name is taken: nothing is added.
                    using (Timer t = Answer(f => f is NewSkinForm, f =>
                    {
                        Field<TextBox>(f, "SkinNameTB").Text = _Name;
                        Field<Button>(f, "OKButt").PerformClick();
                    }))
                        newSkin.PerformClick();
                    Assert.True(File.Exists(SkinFile));
                    Assert.True(Listed(main));
                }
                Assert.Equal(_Name, ListOf(main).SelectedItem.ToString());
            }
            new ZSkin().Load(SkinFile);
            Assert.Contains(GeneralAuditTrail.Load(Path.Combine(Application.StartupPath, GeneralAuditTrail._GeneralAuditTrailFile)),
                e => e.User == _User.Username && e.Text.EndsWith(_Name + ".zgs"));
        }

        [Fact]
        public void ChangedAxisColourIsSavedAndShownOnThePreview()
        {
            using (Main main = OpenOnOwnSkin())
            {
                SkinProperties props = Field<SkinProperties>(main, "_Propertie");
                AxePropertie xAxe = Field<AxisProperties>(props, "_Axes").XAxe;
                // What the colour dialog does on OK.
                Field<Button>(xAxe, "ColorButton").BackColor = Color.Purple;
                Field<Button>(props, "SaveButt").PerformClick();

                Assert.Equal(Color.Purple.ToArgb(), Field<ZedGraphControl>(main, "_Preview").GraphPane.XAxis.Color.ToArgb());
            }
            ZSkin loaded = new ZSkin();
            loaded.Load(SkinFile);
            Assert.Equal(Color.Purple.ToArgb(), loaded._XAxe._AxisColor.ToArgb());
            Assert.Equal(Color.Black.ToArgb(), loaded._YAxe._AxisColor.ToArgb());
        }

        [Fact]
        public void DeletedSkinIsGoneFromFolderAndList()
        {
            using (Main main = OpenOnOwnSkin())
            {
                MethodInfo keyUp = typeof(Main).GetMethod("OnSkinListKeyUp", BindingFlags.Instance | BindingFlags.NonPublic);
                using (Timer t = Answer(f => f.Text == "CalteBex", f =>
                    f.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == "Yes").PerformClick()))
                    keyUp.Invoke(main, new object[] { ListOf(main), new KeyEventArgs(Keys.Delete) });

                Assert.False(File.Exists(SkinFile));
                Assert.DoesNotContain(ListOf(main).Items.Cast<ZSkin>(), s => s.ToString() == _Name);
                Assert.False(Field<SkinProperties>(main, "_Propertie").Enabled);
            }
        }
    }
}
