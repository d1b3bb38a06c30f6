/*
 * Starts the program. It sets the UI language and the number format, installs global error
 * handlers and loads the user data. It then signs a user in from the command-line arguments or a
 * dialog, retrying until sign-in works or is cancelled, and opens MainForm for that user with an
 * optional key file. If no user is signed in, Main returns without showing any main window.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using ChrReflect;

namespace ChrReprocess2
{
    static class Program
    {
        /// <summary>
        /// A user name or password from the command line: "%" stands for a space. LorsaRia and
        /// MultiCalibView end each value with one "%", and ChrMethod sends "%" for an empty one,
        /// so that an empty password is still an argument; that last "%" is dropped.
        /// </summary>
        static string LogInArgument(string Arg)
        {
            // Example: "ab%cd%" loses its last "%" to give "ab%cd", which becomes "ab cd". A lone
            // "%" becomes the empty string.
            if (Arg.EndsWith("%"))
                Arg = Arg.Substring(0, Arg.Length - 1);
            return Arg.Replace("%", " ");
        }

        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        static void Main(string[] Args)
        {
            EvtaVan.ChromLogIn Login = null;
            EvtaVan.UserCtrl UserControl = null;
            EvtaVan.ChromUser User = null;
            bool fValid = true;
            bool bLoggedIn = false;
            bool bArgsLogIn;
            string sLang;

            //Multilingual
            try
            {
                // GetResorceLanguage falls back to "en-US", so a missing registry setting still
                // selects a culture here.
                sLang = GetResorceLanguage();
                if (sLang != null)
                    System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(sLang);
                // This runs whatever the language is. Every thread-culture number parse and format
                // in the program then uses "." as the decimal separator.
                System.Threading.Thread.CurrentThread.CurrentCulture = ManipulateNumberFormat(System.Threading.Thread.CurrentThread.CurrentCulture);
            }
            catch (Exception e)
            {
                // A bad culture name only shows this message. Start-up then goes on with the
                // system culture.
                MessageBox.Show(e.Message, "ChrReprocess", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // These handlers are registered before any form is created, so errors from the sign-in
            // dialogs also reach HandleException.
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(OnResolveEventHandler);
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
            Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            UserControl = new EvtaVan.UserCtrl();
            try
            {
                // Without user data no one can be authenticated, so a load failure ends start-up
                // here.
                UserControl.Load();
            }
            catch (Exception e)
            {
                MessageBox.Show("Error while loading the user Data: " + e.Message, "ChrRuntime", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (UserControl.GetSecurityLevel() == EvtaVan.UserCtrl.ChrSecurityLevel.GLP)
            {
                // Auto-lock starts only under the GLP security level. The same test later decides
                // the flag passed to MainForm.
                EvtaVan.UserCtrl.StartAutoLock();
            }

            //If Log-in parameter take this to log-in user on console start
            bArgsLogIn = Args.Length > 1;
            // Command-line sign-in needs at least a user name and a password. An empty first
            // argument falls back to the dialog.
            if (bArgsLogIn)
            {
                if (Args[0].Length > 0)
                {
                    // This marks that an argument sign-in was tried. If it fails, the retry loop
                    // then skips the failure message once.
                    bLoggedIn = true;
                    User = UserControl.AuthUser(LogInArgument(Args[0]), LogInArgument(Args[1]));
                }
                else
                    bArgsLogIn = false;
            }

            //Log in Dialog
            if (!bArgsLogIn)
            {
                try
                {
                    Login = new EvtaVan.ChromLogIn();
                    // Cancelling the dialog clears fValid, which ends start-up without a main
                    // window.
                    if (Login.ShowDialog() == DialogResult.OK)
                        User = UserControl.AuthUser(Login.Username, Login.Passwort);
                    else
                        fValid = false;
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message, "Administration", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    fValid = false;
                }
            }

            // The loop repeats until AuthUser returns a user or the dialog is cancelled or throws.
            while (User == null && fValid)
            {
                // After a failed argument sign-in, no failure message is shown on the first pass.
                // After a failed dialog sign-in, it is shown.
                if (!bLoggedIn)
                    UserControl.LogInFailedMessage();
                bLoggedIn = false;
                // Login is still null only when the arguments path was taken. Args[0] therefore
                // exists and is non-empty, and the dialog opens pre-filled with that user name.
                if (Login == null)
                {
                    Login = new EvtaVan.ChromLogIn();
                    Login.Username = LogInArgument(Args[0]);
                }
                //Log in Dialog					
                try
                {
                    if (Login.ShowDialog() == DialogResult.OK)
                        User = UserControl.AuthUser(Login.Username, Login.Passwort);
                    else
                        fValid = false;
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message, "Administration", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    fValid = false;
                }
            }

            string sKeyFile = null;
            if (Args.Length > 2)
            {
                sKeyFile = Args[2];
                // Each "%" in the key file path becomes a space, including a trailing one.
                sKeyFile = sKeyFile.Replace("%", " ");
            }

            if (User != null)
            {
                //set decryption privilege for data objects
                User.UserLevel.bCanEditIntegrationParameter = User.UserLevel.bCanReintegrate;// this is done because we're trying to decrypt the data in main memoery in cfr_img as we're loading otherwise we can't perform mathematic operations on the data
                UserControl.ShowNotGLPComformMessage();
                UserControl.UpdatePasswordIfNessesary(User);
                // The form gets the key file path, which may be null, the signed-in user and
                // whether GLP mode is active.
                Application.Run(new MainForm(sKeyFile, User, UserControl.GetSecurityLevel() == EvtaVan.UserCtrl.ChrSecurityLevel.GLP));
            }
        }

        private static Assembly OnResolveEventHandler(object sender, ResolveEventArgs e)
        {
            // This writes the missing assembly's name to the console and returns null, so the load
            // that raised the event fails.
            Console.WriteLine("The Assembly: " + e.Name + "\n could not be found. The Programm will exit!", "Error while loading a Assembly", MessageBoxButtons.OK, MessageBoxIcon.Error);
            return null;
        }

        static string GetResorceLanguage()
        {
            try
            {
                string sDefLang;
                // If the subkey is missing, Key is null and the next line throws. The catch below
                // then returns "en-US", the same result as for an empty value.
                Microsoft.Win32.RegistryKey Key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\BRIDEDEX GmbH");
                sDefLang = (string)Key.GetValue("ChromStar7Language", "");
                Key.Close();
                if (sDefLang == "")
                    throw new Exception();
                return sDefLang;
            }
            catch (Exception) { }
            return "en-US";
        }

        private static System.Globalization.CultureInfo ManipulateNumberFormat(System.Globalization.CultureInfo Current)
        {
            // The culture is cloned because the current culture may be read-only, and setting its
            // separators would then throw. Example: 1234.5 in the "N" format gives "1.234,50"
            // under de-DE but "1234.50" with this clone.
            System.Globalization.CultureInfo NewCult = (System.Globalization.CultureInfo)Current.Clone();
            NewCult.NumberFormat.NumberDecimalSeparator = ".";
            NewCult.NumberFormat.NumberGroupSeparator = "";
            return NewCult;
        }

        private static void HandleException(object sender, Exception e, bool bIsTerminating)
        {
            UnhandledException ex = new UnhandledException(e, bIsTerminating);
            // The error dialog is owned by the sender when the sender is a window. Otherwise it
            // has no owner.
            if (sender != null && sender is System.Windows.Forms.IWin32Window)
            {
                // A result other than OK exits the application, but only for errors that do not
                // already end the process.
                if (ex.ShowDialog((System.Windows.Forms.IWin32Window)sender) != System.Windows.Forms.DialogResult.OK && !bIsTerminating)
                    Application.Exit();
            }
            else
            {
                if (ex.ShowDialog() != System.Windows.Forms.DialogResult.OK && !bIsTerminating)
                    Application.Exit();
            }
        }

        static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            // Exceptions on the UI thread are reported as non-terminating, so the application may
            // keep running.
            HandleException(sender, e.Exception, false);
        }

        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Exception ex = (Exception)e.ExceptionObject;
            // No window owner is available from this event, so the dialog opens without one.
            HandleException(null, ex, e.IsTerminating);
        }
    }
}
