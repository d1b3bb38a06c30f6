/*
 * Starts the editor by first choosing the interface language from a per-user registry value,
 * falling back to en-US. It then sets the thread's number format to use a dot decimal separator
 * and no group separator. Next it loads the user data and authenticates a user, either with
 * credentials passed on the command line or through a login dialog that repeats until login
 * succeeds, is cancelled or throws. Only an authenticated user reaches the main form, which also
 * receives the optional file argument.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;
using System.Resources;  
using EvtaVan;

namespace VisualizationEditor
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] Args)                                                            
        {
            string CurResString;
            string ArgFile = null;

            bool DoUserData = true;
            bool DoUserLogIn = false;
            bool RetryLogIn = true;
            UserCtrl ACTUser = null;
            ChromUser LogGUser = null;
            ChromLogIn ChrLogIn = null;

            try
            {
                // GetResorceLanguage returns "en-US" instead of throwing, so this block only fails
                // if the stored name is not a valid culture.
                CurResString = GetResorceLanguage();
                if (CurResString != null)
                {
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo(CurResString);
                }

                // switch some culture specific things, so that math functions can run save on all computers  
                Thread.CurrentThread.CurrentCulture = ManipulateNumberFormat(Thread.CurrentThread.CurrentCulture);
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, "VisualizationEditor", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }


            // The first argument is a file path in which "%" stands for a space.
            if (Args.Length > 0)
               ArgFile = Args[0].Replace("%", " ");

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

           
            ACTUser = new UserCtrl();
            try
            {
                // If the user data cannot be loaded, the program ends here without showing any
                // login.
                ACTUser.Load();
            }
            catch (Exception exp)
            {
                MessageBox.Show("Error while loading the user Data: " + exp.Message, "Administration", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Credentials are read from the command line only when there are at least three
            // arguments: Args[1] is the user name and Args[2] is the password.
            DoUserData = (Args.Length > 2);

            DoUserLogIn = false;
            if (DoUserData)
            {
                if (Args[1].Length > 0)
                {
                    DoUserLogIn = true;
                    LogGUser = ACTUser.AuthUser(Args[1].Replace("%", " "), Args[2].Replace("%", " "));
                }
                else
                {
                    // An empty user name argument falls back to the interactive dialog below.
                    DoUserData = false;
                }
            }

            if (!DoUserData)
            {
                ChrLogIn = new ChromLogIn();
                try
                {
                    if (ChrLogIn.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        LogGUser = ACTUser.AuthUser(ChrLogIn.Username, ChrLogIn.Passwort);
                    else
                        RetryLogIn = false;
                }
                catch (Exception exp)
                {
                    MessageBox.Show(exp.Message, "Administration", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    RetryLogIn = false;
                }
            }
            // Repeats until a user is authenticated, the dialog is cancelled or an exception
            // occurs.
            while (RetryLogIn && (LogGUser == null))
            {
                // After a failed command-line login, the first pass skips the failure message;
                // DoUserLogIn is then cleared, so every later pass shows it.
                if (!DoUserLogIn)
                    ACTUser.LogInFailedMessage();
                DoUserLogIn = false;

                // The dialog is still null only after a command-line attempt, so Args has at least
                // three entries and Args[1] can prefill the user name.
                if (ChrLogIn == null)
                {
                    ChrLogIn = new ChromLogIn();
                    ChrLogIn.Username= Args[1].Replace("%", " ");
                }
                try
                {
                    if (ChrLogIn.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        LogGUser = ACTUser.AuthUser(ChrLogIn.Username, ChrLogIn.Passwort);
                    else
                        RetryLogIn = false;
                }
                catch (Exception exp)
                {
                    MessageBox.Show(exp.Message, "Administration", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    RetryLogIn = false;
                }

            }
            // Without an authenticated user the process ends without opening the main form.
            if (LogGUser != null)
                Application.Run (new MainForm(ArgFile, LogGUser));
        }

        private static CultureInfo ManipulateNumberFormat(CultureInfo Current)                  
        {
            CultureInfo New;

            // The clone is writable even when the current culture is read-only. In de-DE, 1234.5
            // would then format as "1234.5" rather than "1.234,5".
            New = (CultureInfo)Current.Clone();
            New.NumberFormat.NumberDecimalSeparator = ".";
            New.NumberFormat.NumberGroupSeparator = "";

            return New;
        }

        private static string GetResorceLanguage()
        {
            try
            {
                string Lang;

                // A missing key gives a null SoftKey, and the resulting exception, like an empty
                // value, is caught so the method falls back to "en-US".
                Microsoft.Win32.RegistryKey SoftKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\BRIDEDEX GmbH");
                Lang = (string)SoftKey.GetValue("ChromStar7Language", "");
                SoftKey.Close();
                if (Lang == "")
                    throw new Exception();
                return Lang;
            }
            catch (Exception)
            {
            }
            return "en-US";
            
        }

    }
}
