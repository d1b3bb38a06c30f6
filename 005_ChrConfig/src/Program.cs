using System;
using System.Globalization;

namespace ChrConfig
{
    static class Program
    {
        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        static void Main(string[] Args)
        {
            try
            {
                String LanguageString = GetResorceLanguage();
                if (LanguageString != null) System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(LanguageString);
                System.Threading.Thread.CurrentThread.CurrentCulture = ManipulateNumberFormat(System.Threading.Thread.CurrentThread.CurrentCulture);
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message,"ChrRuntime",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Error);
            }
            // These calls must come before the first form is created.
            System.Windows.Forms.Application.EnableVisualStyles();
            System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
            EvtaVan.UserCtrl UserController=new EvtaVan.UserCtrl();
            try
            {
                UserController.Load();
            }catch(Exception e)
            {
                System.Windows.Forms.MessageBox.Show("Error while loading the user Data: " + e.Message , "ChrRuntime",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Error);
                return;
            }
            if (UserController.GetSecurityLevel() == EvtaVan.UserCtrl.ChrSecurityLevel.GLP)
            {
                EvtaVan.UserCtrl.StartAutoLock();
            }
            EvtaVan.ChromLogIn LoginForm=null;
            EvtaVan.ChromUser User=null;

            bool LogedIn = true;
            if (Args.Length > 1)
            {
                // Wurde ein Benutzername im Befehlszeilenargument angegeben, dann brauchen wir hier kein
                // Anmeldedialog.
                User = UserController.AuthUser(Args[0].Replace('%', ' '), Args[1].Replace('%', ' '));
            }
            else
            {
                try
                {
                    LoginForm = new EvtaVan.ChromLogIn();
                    if (LoginForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        // Normale Anmeldung
                        User = UserController.AuthUser(LoginForm.Username,LoginForm.Passwort);
                    }
                    else
                    {
                        // Benutzer hat Anmeldung abgebrochen.
                        LogedIn = false;
                    }
                }
                catch (Exception e)
                {
                    System.Windows.Forms.MessageBox.Show(e.Message, "Administration", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    LogedIn = false;
                }
            }
            String DefaultView = null;
            // A start view is only read when credentials were also given on the command line.
            if (Args.Length > 2)
            {
                // Dritter Parameter: StartMeasureSystem
                DefaultView = Args[2].Replace('%', ' ');
            }
            // Retries until authentication succeeds or the user cancels. An exception also ends
            // the loop, so a failing dialog does not repeat forever.
            while(User==null && LogedIn == true)
            {
                UserController.LogInFailedMessage();
                if (LoginForm == null)
                {
                    LoginForm = new EvtaVan.ChromLogIn();
                    // LoginForm is null here only when credentials came from the command line, so
                    // Args has at least two entries and the dialog is prefilled with that user
                    // name.
                    LoginForm.Username = Args[0].Replace('%', ' ');
                }
                try
                {
                    if (LoginForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        // Normale Anmeldung
                        User = UserController.AuthUser(LoginForm.Username, LoginForm.Passwort);
                    }
                    else
                    {
                        // Benutzer hat Anmeldung abgebrochen.
                        LogedIn = false;
                    }
                }
                catch (Exception e)
                {
                    System.Windows.Forms.MessageBox.Show(e.Message, "Administration", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    LogedIn = false;
                }
            }
           
            // A cancelled or failed login ends the program without opening the main window.
            if (User != null)
            {
                UserController.ShowNotGLPComformMessage();
                UserController.UpdatePasswordIfNessesary(User);
                System.Windows.Forms.Application.Run(new MainForm(UserController.GetSecurityLevel() == EvtaVan.UserCtrl.ChrSecurityLevel.GLP, User,DefaultView));
            }
        }

        /// <summary>
        /// Liest einen Wert aus der Registry, die in welcher Kulture das Programm ausgeführt werden soll.
        /// Standart ist Englisch. Wird 'de-DE' in der Registry hinterlegt startet das Programm in deutsch. Hier
        /// natürcht zuvor noch teste durchführen.
        /// </summary>
        /// <returns>String mit der Sprache; null wenn nicht verfügbar</returns>
        private static String GetResorceLanguage()
        {
            try
            {
                Microsoft.Win32.RegistryKey RKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\BRIDEDEX GmbH");
                String ResKey;
                ResKey = (String)RKey.GetValue("ChromStar7Language", "");
                RKey.Close();
                // A missing key makes RKey null, and both that and an empty value end in the
                // catch, which falls back to en-US.
                if (ResKey == "") throw new Exception();
                return(ResKey);
            }
            catch (Exception)
            {
                
            }
            // Wert konnte nicht gelesen werden; vielleicht nicht vorhanden. 
            return ("en-US");
        }
        
        /// <summary>
        /// Tauscht die Symbole für Tausender Spalte und Desimaltrennzeichen
        /// auch wenn sie in den %CurrentCulture% Einstellungen so verwendet werden.
        /// </summary>
        /// <param name="Current">Aktuelle %CurrentCulture% Einstellungen</param>
        /// <returns>Klone der als Parameter übergebenen Cultur; Desimaltrenner auf "." und die Gruppen Spalte auf "";</returns>
        private static CultureInfo ManipulateNumberFormat(CultureInfo Current)
        {
            // The thread's current culture may be read-only, so it is cloned before its
            // NumberFormat is changed. In de-DE, 1234.5 then formats as "1234.5" instead of
            // "1.234,5".
            CultureInfo ClonedCulture = (CultureInfo)Current.Clone();
            ClonedCulture.NumberFormat.NumberDecimalSeparator = ".";
            ClonedCulture.NumberFormat.NumberGroupSeparator = "";
            return (ClonedCulture);
        }
    }
}
