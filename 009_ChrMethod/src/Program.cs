using System;
using System.Reflection;
using System.Windows.Forms;
using System.Globalization;
using System.Threading;
using Microsoft.Win32;
using EvtaVan;
using ChrReflect;

namespace ChrMethod
{
	/// <summary>
	/// Zusammenfassung für ChrMethod.
	/// </summary>
	static class Program
	{
		/// <summary>
		/// Der Haupteinstiegspunkt für die Anwendung.
		/// </summary>
		/// <param name="Args">
		/// Argumente der Methode:	Args[0]		: vollständiger Pfad der Methode
		///							Args[1],2	: Username und Passwort
		///							Args[3]		: ChromStar PC-IP/Name
		///							</param>
		[STAThread]
		static void Main(string[] Args)
		{
			//Variablen-Deklaration
			string strMethFile=null;
			ChromLogIn login=null;
			UserCtrl userctrl=null;
			ChromUser user=null;
			bool bTryAgain=true;
			string pName= null;
			string strLang;
            bool bFromLogin = false;
			bool bAutoLogin;

			//Set the Resource Language
			try
			{
				strLang = GetResorceLanguage();
				if (strLang != null)
				{
					// Only reached when a language value was read; GetResorceLanguage falls back
					// to "en-US", so the UI culture is always set unless the lookup throws.
					Thread.CurrentThread.CurrentUICulture = new CultureInfo(strLang);
				}
				// Applied after the UI culture and to every user locale, so parsing and printing
				// numbers always use "." as decimal separator and no group separator.
				Thread.CurrentThread.CurrentCulture = ManipulateNumberFormat(Thread.CurrentThread.CurrentCulture);
			}
			catch(Exception ex) {MessageBox.Show(ex.Message,"ChrRuntime",MessageBoxButtons.OK,MessageBoxIcon.Error);}

			//Register the handler for until now unhandled exceptions
			System.AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(OnResolveEventHandler);
			System.AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
			Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);


			//Applikation definieren
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false );

			//Wenn Argument geliefert dann der vollständige Pfad der Methode, ansonsten Application.Run
			if (Args.Length > 0)
			{
				// A "%" in any argument stands for a space, so paths and credentials with spaces
				// can be passed as one argument.
				strMethFile = Args[0].Replace("%", " ");
			}

			//UserController laden
			userctrl = new UserCtrl();
			try 
			{
				userctrl.Load();
			}
			catch (Exception e)
			{
				MessageBox.Show ("Error while loading the user Data: " + e.Message,"ChrRuntime",MessageBoxButtons.OK,MessageBoxIcon.Error);
				// Without user data no login is possible, so the program ends here.
				return;
			}
  
			//Start the AutoLock-Timer if the Application is in Mode 4, so with autom. logout feature
			if(userctrl.GetSecurityLevel() == UserCtrl.ChrSecurityLevel.GLP) UserCtrl.StartAutoLock();
 
			//Der User versucht sich automatisch mit den geliferten Argumenten anzumelden
			//wenn das beim ersten Mal nicht klappt (Cancel auf Dialog) dann loop

			//Anmeldedialog
			bAutoLogin = Args.Length > 2;
			// Auto login needs both user name and password, so at least three arguments; an empty
			// user name falls back to the login dialog.
			if (bAutoLogin)
			{
				//AutoAnmeldung probieren
				if (Args[1].Length > 0) 
				{
					// Marks that the first failure came from the arguments, so the loop skips the
					// failure message once and goes straight to the dialog.
					bFromLogin = true;
					user = userctrl.AuthUser(Args[1].Replace("%", " "),Args[2].Replace("%", " "));
				}
				else
				{
					// No user name supplied, show the login dialog
					bAutoLogin = false;
				}
			}

			if (!bAutoLogin)
			{
				try 
				{
					login = new ChromLogIn();
					if (login.ShowDialog() == DialogResult.OK) 
					{user = userctrl.AuthUser(login.Username, login.Passwort); }
					else {bTryAgain = false;};
				}
				catch (Exception e) 
				{
					MessageBox.Show(e.Message,"Administration",MessageBoxButtons.OK,MessageBoxIcon.Error);
					bTryAgain = false;
				}
			}

			if (Args.Length > 3) 
			{
				pName = Args[3].Replace("%", " ");
			}
			
			// Repeats until a user signs in or the dialog is cancelled or throws; a cancel ends
			// the program without opening the main window.
			while (user == null && bTryAgain == true)
			{
				if (!bFromLogin) {userctrl.LogInFailedMessage();}
				bFromLogin = false;

				// Only null when auto login was tried, so the dialog is prefilled with the user
				// name from the arguments.
				if (login == null) 
                {
                    login = new ChromLogIn();
					login.Username = Args[1];
				}
				try 
				{
					if (login.ShowDialog() == DialogResult.OK) 
					{user = userctrl.AuthUser(login.Username, login.Passwort); }
					else {bTryAgain = false;};
				}
				catch (Exception e) 
				{
					MessageBox.Show(e.Message,"Administration",MessageBoxButtons.OK,MessageBoxIcon.Error);
					bTryAgain = false;
				}
			}

			if (user != null)
			{
				//Ask for The Certification Change if necessary
				userctrl.ShowNotGLPComformMessage();

				//Refresh the Password Expire Date if user logged on gui and not through the autom login
				userctrl.UpdatePasswordIfNessesary(user);

				//Run the Main Form
				MainForm ctfMaMainForm= new MainForm(strMethFile,user,pName);
				Application.Run(ctfMaMainForm);
			}
		}

		private static Assembly OnResolveEventHandler(object sender, ResolveEventArgs e) 
		{ 
			//This handler is called only when the CLR attempts to load a referenced
			//assembly and the assembly fails.

			Console.WriteLine("Can not load the Assymbly: " + e.Name );  
			// Returning null lets the normal load failure go on after the name is logged.
			return null;
		}

		private static string GetResorceLanguage()
		{
			string strLang;

			//Private HKCU. Wert auslesen
			try
			{
				RegistryKey key = Registry.CurrentUser.OpenSubKey("Software\\" + "BRIDEDEX GmbH");
				strLang = (String) key.GetValue("ChromStar7Language", "");
				key.Close();
				// An empty or missing value is treated like a failed read, so the caller gets
				// "en-US".
				if (strLang == "") { throw new Exception(); }
				return strLang;
			}
			catch (Exception) { }

			return "en-US";
		}

		private static CultureInfo ManipulateNumberFormat(CultureInfo Current)
		{
			// The culture is cloned because the current culture may be read-only.
			CultureInfo rCult = (CultureInfo)Current.Clone();
			rCult.NumberFormat.NumberDecimalSeparator = ".";
			rCult.NumberFormat.NumberGroupSeparator = "";
			return rCult;
		}

		private static void HandleException(object sender, Exception e, bool bIsTerminating) 
		{
			UnhandledException uhe = new UnhandledException(e, bIsTerminating);

			if (sender != null && sender is IWin32Window) 
			{
				// A non-OK answer exits the application, but only when the runtime is not already
				// terminating.
				if (uhe.ShowDialog ((IWin32Window)sender) != DialogResult.OK && bIsTerminating != true) 
				{ Application.Exit(); }
			}
			else if (uhe.ShowDialog () != DialogResult.OK && bIsTerminating != true) 
			{ Application.Exit(); }
		}

		private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e) 
		{HandleException(sender, e.Exception,false);}

		private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e) 
		{
			Exception ex = (Exception) e.ExceptionObject;
			// No owner window is passed here, since the sender of this event is not a form.
			HandleException(null, ex, e.IsTerminating);			
		}
	}
}
