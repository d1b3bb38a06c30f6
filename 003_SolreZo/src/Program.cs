using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using EvtaVan;

namespace SolreZo
{
    static class Program
    {
        /// <summary>
        /// Loads the user database, logs the user in and opens the user administration.
        /// </summary>
        [STAThread]
        static void Main(string[] Args)
        {
            try
            {
                string LanguageString = GetResorceLanguage();
                if (LanguageString != null) Thread.CurrentThread.CurrentUICulture = new CultureInfo(LanguageString);
                Thread.CurrentThread.CurrentCulture = ManipulateNumberFormat(Thread.CurrentThread.CurrentCulture);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "SolreZo", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            UserCtrl UserController = new UserCtrl();
            try
            {
                UserController.Load();
            }
            catch (Exception e)
            {
                MessageBox.Show("Error while loading the user Data: " + e.Message, "SolreZo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (UserController.GetSecurityLevel() == UserCtrl.ChrSecurityLevel.GLP)
            {
                UserCtrl.StartAutoLock();
            }

            // "%" stands for a space in a user name or password given on the command line.
            ChromLogIn LoginForm = null;
            ChromUser User = null;
            bool LogedIn = true;
            if (Args.Length > 1)
            {
                User = UserController.AuthUser(Args[0].Replace('%', ' '), Args[1].Replace('%', ' '));
            }
            else
            {
                LoginForm = new ChromLogIn();
                LogedIn = ShowLogIn(LoginForm, UserController, ref User);
            }
            // Retries until the log-in succeeds or the user cancels.
            while (User == null && LogedIn)
            {
                UserController.LogInFailedMessage();
                if (LoginForm == null)
                {
                    LoginForm = new ChromLogIn();
                    LoginForm.Username = Args[0].Replace('%', ' ');
                }
                LogedIn = ShowLogIn(LoginForm, UserController, ref User);
            }

            if (User != null)
            {
                UserController.ShowNotGLPComformMessage();
                UserController.UpdatePasswordIfNessesary(User);
                Application.Run(new MainForm(User, UserController));
            }
        }

        /// <returns>false when the log-in was cancelled or failed with an error.</returns>
        static bool ShowLogIn(ChromLogIn LoginForm, UserCtrl UserController, ref ChromUser User)
        {
            try
            {
                if (LoginForm.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }
                User = UserController.AuthUser(LoginForm.Username, LoginForm.Passwort);
                return true;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "SolreZo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// The language the programs run in, from the registry; English where none is set.
        /// </summary>
        private static string GetResorceLanguage()
        {
            try
            {
                Microsoft.Win32.RegistryKey RKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\BRIDEDEX GmbH");
                string ResKey = (string)RKey.GetValue("ChromStar7Language", "");
                RKey.Close();
                if (ResKey != "") return ResKey;
            }
            catch (Exception)
            {
            }
            return "en-US";
        }

        /// <summary>
        /// A copy of the culture with "." as decimal separator and no group separator.
        /// </summary>
        private static CultureInfo ManipulateNumberFormat(CultureInfo Current)
        {
            CultureInfo ClonedCulture = (CultureInfo)Current.Clone();
            ClonedCulture.NumberFormat.NumberDecimalSeparator = ".";
            ClonedCulture.NumberFormat.NumberGroupSeparator = "";
            return ClonedCulture;
        }
    }
}
