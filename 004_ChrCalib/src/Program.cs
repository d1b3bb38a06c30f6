/*
 * Starts the application by hooking global exception handlers, setting the UI language and a fixed
 * number format, loading user data, authenticating a user and running the wizard form for that
 * user. Authentication uses the first two command-line arguments when they are given, otherwise a
 * login dialog. After each failed attempt the dialog is shown again, until a user is accepted or
 * the dialog is cancelled. A failure to load user data ends the program before any login. The
 * optional third argument is passed to the wizard with each '%' replaced by a space.
 */
using System;
using System.Windows.Forms;
using EvtaVan;
using ChrReflect;

namespace ChrCalib
{
    static class Program
    {
        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        static void Main(string[] Args)
        {
            ChromLogIn LogIn = null;
            UserCtrl ctrl = null;
            ChromUser u = null;

            bool bLogin = true;
            String user = null;

            // The handlers are attached first so that exceptions raised during startup, and later
            // on the UI thread, reach HandleException.
            System.AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
            System.Windows.Forms.Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);

            System.Windows.Forms.Application.EnableVisualStyles();
            System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);

            //Versuchen die eingeschränkt Sprache aus der Registry zu laden
            //und etwaige Fehler mit ignorieren
            try
            {
                string language = GetResorceLanguage();

                if (language != null)
                {
                    System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(language);
                }

                // The culture is replaced by a modified copy, so numbers parse and print with '.'
                // as the decimal separator and no grouping, whatever the regional settings are.
                System.Threading.Thread.CurrentThread.CurrentCulture = ManipulateNumberFormat(System.Threading.Thread.CurrentThread.CurrentCulture);
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message, "ChrRuntime", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }

            ctrl = new UserCtrl();
            try
            {
                ctrl.Load();
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show("Error while loading the user Data: " + e.Message, "ChrRuntime", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                return;
            }

            if (ctrl.GetSecurityLevel() == UserCtrl.ChrSecurityLevel.GLP)
            {
                UserCtrl.StartAutoLock();
            }

            
            if (Args.Length > 1)
            {
                // Each '%' is turned into a space, so an argument "lab%user" is checked as "lab
                // user".
                u = ctrl.AuthUser(Args[0].Replace("%", " "), Args[1].Replace("%", " "));
            }
            else
            {
                try
                {
                    LogIn = new ChromLogIn();
                    if (LogIn.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        u = ctrl.AuthUser(LogIn.Username, LogIn.Passwort);
                    }
                    else
                    {
                        bLogin = false;
                    }
                }
                catch (Exception e)
                {
                    System.Windows.Forms.MessageBox.Show(e.Message, "Batch-Wizard", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                    bLogin = false;
                }
            }

            // A null user means the login failed. When bLogin is false (cancel or a dialog error),
            // the loop is left with u still null, so no form is started.
            while (u == null)
            {
                if (!bLogin)
                {
                    break;
                }

                ctrl.LogInFailedMessage();

                // When the first attempt came from the command line, no dialog exists yet, so one
                // is created with the given user name already filled in.
                if (LogIn == null)
                {
                    LogIn = new ChromLogIn();
                    LogIn.Username = Args[0].Replace("%", " ");
                }

                try
                {

                    if (LogIn.ShowDialog() == DialogResult.OK)
                    {
                        u = ctrl.AuthUser(LogIn.Username, LogIn.Passwort);
                    }
                    else
                    {
                        bLogin = false;
                    }
                }
                catch (Exception e)
                {
                    System.Windows.Forms.MessageBox.Show(e.Message, "Batch-Wizard", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                    bLogin = false;
                }

            }

            if (Args.Length > 2)
            {
                user = Args[2].Replace("%", " ");
            }

            // Only an authenticated user reaches the wizard; otherwise Main returns without
            // starting any form.
            if (u != null)
            {
                ctrl.ShowNotGLPComformMessage();
                ctrl.UpdatePasswordIfNessesary(u);
                System.Windows.Forms.Application.Run(new WizradForm(u, user));
            }
        }

        /// <summary>
        /// Reads the language name from the current user's registry. A missing key (the key is
        /// null, so the access throws) and an empty value both fall back to "en-US".
        /// </summary>
        static private String GetResorceLanguage()
        {
            try
            {
                String szSetting;
                Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\BRIDEDEX GmbH");
                szSetting = (String)key.GetValue("ChromStar7Language", "");
                key.Close();

                if (szSetting == "")
                {
                    throw new Exception("");
                }
                return szSetting;
            }
            catch (Exception)
            { }
            return "en-US";
        }

        /// <summary>
        /// Clone gives a writable copy, because the culture object in use may be read-only. With
        /// the copy, 1234.5 prints as "1234.5" even under a culture that would write "1.234,5".
        /// </summary>
        static private System.Globalization.CultureInfo ManipulateNumberFormat(System.Globalization.CultureInfo Current)
        {
            System.Globalization.CultureInfo ret = (System.Globalization.CultureInfo)Current.Clone();

            ret.NumberFormat.NumberDecimalSeparator = ".";
            ret.NumberFormat.NumberGroupSeparator = "";

            return ret;
        }

        /// <summary>
        /// Shows the error dialog, owned by the sender when the sender is a window. If the user
        /// does not confirm with OK and the runtime is not already terminating, the application is
        /// told to exit. When the runtime is terminating, a non-OK answer changes nothing further.
        /// </summary>
        private static void HandleException(object sender, Exception e, bool bIsTerminating)
        {
            UnhandledException Ex = new UnhandledException(e, bIsTerminating);
            
           

            if (sender is IWin32Window)
            {
                if (Ex.ShowDialog(sender as IWin32Window) != DialogResult.OK)
                {
                    if (!bIsTerminating)
                    {
                        Application.Exit();
                        return;
                    }
                }
            }
            else
            {
                if (Ex.ShowDialog() != DialogResult.OK)
                {
                    if (!bIsTerminating)
                    {
                        Application.Exit();
                    }
                }
            }
        }

        private static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            HandleException(sender, e.Exception, false);
        }

        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Exception ex = (Exception)e.ExceptionObject;

            // Passes no sender, so this dialog has no owner window. IsTerminating tells
            // HandleException whether termination is already under way.
            HandleException(null, ex, e.IsTerminating);
        }
    }
}
