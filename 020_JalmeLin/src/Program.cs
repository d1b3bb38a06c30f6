using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using EvtaVan;
using Microsoft.Win32;

namespace JalmeLin
{
    /// <summary>
    /// Starts the navigator: language and number format, the log-in (user and password from the
    /// command line, "%" for a space, or the log-in dialog), then the main form.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] Args)
        {
            ChromLogIn Dlg = null;
            UserCtrl UserAdmin;
            ChromUser User = null;
            bool DialogOK = true;

            try
            {
                string Lang = GetResorceLanguage();
                if (Lang != null)
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo(Lang);
                CultureInfo c = (CultureInfo)Thread.CurrentThread.CurrentCulture.Clone();
                c.NumberFormat.NumberDecimalSeparator = ".";
                c.NumberFormat.NumberGroupSeparator = "";
                Thread.CurrentThread.CurrentCulture = c;
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, "Navigator", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            UserAdmin = new UserCtrl();
            try
            {
                UserAdmin.Load();
            }
            catch (Exception Ex)
            {
                MessageBox.Show("Error while loading the user Data: " + Ex.Message, "Navigator", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (UserAdmin.GetSecurityLevel() == UserCtrl.ChrSecurityLevel.GLP)
                UserCtrl.StartAutoLock();

            // Shows the log-in dialog once: OK authenticates (User stays null for a wrong password);
            // Cancel or an error returns false, which ends the log-in.
            bool ShowLogIn()
            {
                try
                {
                    if (Dlg.ShowDialog() == DialogResult.OK)
                    {
                        User = UserAdmin.AuthUser(Dlg.Username, Dlg.Passwort);
                        return true;
                    }
                }
                catch (Exception Ex)
                {
                    MessageBox.Show(Ex.Message, "Administration", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return false;
            }

            if (Args.Length > 1)
                User = UserAdmin.AuthUser(Args[0].Replace("%", " "), Args[1].Replace("%", " "));
            else
            {
                Dlg = new ChromLogIn();
                DialogOK = ShowLogIn();
            }
            while (User == null && DialogOK)
            {
                UserAdmin.LogInFailedMessage();
                if (Dlg == null)
                {
                    Dlg = new ChromLogIn();
                    Dlg.Username = Args[0].Replace("%", " ");
                }
                DialogOK = ShowLogIn();
            }
            if (User != null)
            {
                UserAdmin.ShowNotGLPComformMessage();
                UserAdmin.UpdatePasswordIfNessesary(User);
                Application.Run(new MainForm(User, UserAdmin.GetSecurityLevel() == UserCtrl.ChrSecurityLevel.GLP));
            }
        }

        private static string GetResorceLanguage()
        {
            try
            {
                RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\BRIDEDEX GmbH");
                string Lang = (string)key.GetValue("ChromStar7Language", "");
                key.Close();
                if (Lang != "")
                    return Lang;
            }
            catch (Exception) { }
            return null;
        }
    }
}
