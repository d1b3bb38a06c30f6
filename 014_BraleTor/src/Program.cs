using System;
using System.Windows.Forms;
using System.Globalization;
using EvtaVan;
using ChrReflect;
using Microsoft.Win32;

namespace BraleTor
{
	static class Program
	{
		/// <summary>
		/// Der Haupteinstiegspunkt für die Anwendung.
		/// </summary>
		[STAThread]
		static void Main(string[] Args)
		{
			string sInstrument = null;
			string sResLanguage = null;
			ChromLogIn Logon = null;
			UserCtrl Users = null;
			ChromUser UserAuthenticated = null;
			bool bContinue = true;
			bool bDontCreateLogInDlg = false;
            
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);

			//Catch all legal unhandled Exceptions
			//set the ChrUnhandledException event handler
			AppDomain.CurrentDomain.UnhandledException +=
				new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);

			//Catch all illegal unhandled Exceptions
			//set the ChrExceptionHandler event handler
			Application.ThreadException +=
				new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);

			try
			{
				sResLanguage = GetResorceLanguage();
				if (sResLanguage != null)
				{
					System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(sResLanguage);
				}

				//always set the CurrentCulture to a language independent setting
				System.Threading.Thread.CurrentThread.CurrentCulture = ManipulateNumberFormat(System.Threading.Thread.CurrentThread.CurrentCulture);

			}
			catch (Exception e)
			{
				// A bad language name only shows the error and starting goes on with the current
				// cultures.
				MessageBox.Show(e.Message, "ChrRuntime", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			Users = new UserCtrl();
			try
			{
				Users.Load();
			}
			catch (Exception e)
			{
				MessageBox.Show("Error while loading the user Data: " + e.Message, "ChrRuntime", MessageBoxButtons.OK, MessageBoxIcon.Error);
				// Without user data no one can sign in, so the editor exits here.
				return;
			}

			// Auto-lock starts only at the GLP level and before sign-in, so it is already
			// running when the editor opens.
			if (Users.GetSecurityLevel() == UserCtrl.ChrSecurityLevel.GLP)
				UserCtrl.StartAutoLock();

			//credentials given on the command line?
			if (Args.Length > 1)
			{
				// Arguments cannot carry spaces here, so '%' stands in for a space in user name,
				// password and instrument alike.
				UserAuthenticated = Users.AuthUser(Args[0].Replace('%', ' '), Args[1].Replace('%', ' '));
				bDontCreateLogInDlg = true;
			}
			else
			{
				try
				{
					Logon = new ChromLogIn();
					// Cancelling the dialog or any error from it ends the start without a retry.
					if (Logon.ShowDialog() == DialogResult.OK)
						UserAuthenticated = Users.AuthUser(Logon.Username, Logon.Passwort);
					else
						bContinue = false;
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message, "Administration", MessageBoxButtons.OK, MessageBoxIcon.Error);
					bContinue = false;
				}
			}

			//if authentification failed and - of course - anything else failed we try again
			//if user breaks login (bContinue = false) we exit
			while (UserAuthenticated == null && bContinue)
			{
				//first try failed? but continue
				if (!bDontCreateLogInDlg)
					Users.LogInFailedMessage();

				// Only the first pass after command-line credentials skips the failure message,
				// because it is cleared here; every later pass reports the failed attempt before
				// showing the dialog again.
				bDontCreateLogInDlg = false;


				// Logon is still null only when credentials came from the command line, so Args[0]
				// exists here and prefills the user name for the retry.
				if (Logon == null)
				{
					Logon = new ChromLogIn();
					Logon.Username = Args[0].Replace('%', ' ');
				}
				try
				{
					if (Logon.ShowDialog() == DialogResult.OK)
						UserAuthenticated = Users.AuthUser(Logon.Username, Logon.Passwort);
					else
						bContinue = false;
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message, "Administration", MessageBoxButtons.OK, MessageBoxIcon.Error);
					bContinue = false;
				}
			}

			// The instrument stays null unless a third argument is given.
			if (Args.Length > 2)
				sInstrument = Args[2].Replace('%', ' ');

			// Reaching this point without a user means the login was cancelled, so Main returns
			// and the application ends.
			if (UserAuthenticated != null)
			{
				Users.ShowNotGLPComformMessage();
				Users.UpdatePasswordIfNessesary(UserAuthenticated);

				Application.Run(new ReportEditorForm(sInstrument, UserAuthenticated));
			}
		}

		private static string GetResorceLanguage()
		{
			try
			{
				string sLanguage;
				RegistryKey Base = Registry.CurrentUser.OpenSubKey(@"Software\BRIDEDEX GmbH");
				sLanguage = (string)Base.GetValue("ChromStar7Language", "");
				Base.Close();
				// An empty value counts as missing; throwing lands in the catch so that the
				// missing key, the missing value and the empty string all fall back to the one
				// default below.
				if (sLanguage == "")
					throw new Exception();
				else
					return sLanguage;
			}
			catch (Exception)
			{
			}

			// Because the fallback is always "en-US", the caller's null check never fires, and a
			// valid language is still needed for the CultureInfo constructor.
			return "en-US";
		}

		private static CultureInfo ManipulateNumberFormat(CultureInfo Current)
		{
			// Clone first, because the culture taken from the thread can be read-only and
			// assigning its separators would throw.
			CultureInfo Mancip = (CultureInfo)Current.Clone();
			// With "." as decimal separator and no group separator, 1234.5 formats as "1234.5" in
			// every UI language, so stored numbers parse the same on any machine.
			Mancip.NumberFormat.NumberDecimalSeparator = ".";
			Mancip.NumberFormat.NumberGroupSeparator = "";
			return Mancip;
		}

		/// <summary>
		/// Handle the Exception by sending it to the ErrorReporter
		/// </summary>
		/// <param name="sender">
		/// The calling Control, which is the Sender of the Exception
		/// </param>
		/// <param name="e">The Exception caused by the sender</param>
		/// <param name="bIsTerminating">
		/// Are we in the unmanageable Context
		/// (e.g. when a StackOverflowexception occured)
		/// </param>
		static void HandleException(object sender, Exception e, bool bIsTerminating)
		{
			//create an ErrorReportForm from
			//the given Exception
			UnhandledException Err = new UnhandledException(e, bIsTerminating);

			//the sender parameter is a Winform,
			//else treated as only Exception
			if (sender != null && sender is IWin32Window)
			{
				//Close the Application, when not treatable
				if (Err.ShowDialog(sender as IWin32Window) != DialogResult.OK)
					//the Err closed not regularely and
					//the application is not terminating
					if (!bIsTerminating)
					{
						//perform a regular Appshutdown
						Application.Exit();
					}
			}
			else
				//Close the Application, when not treatable
				if (Err.ShowDialog() != DialogResult.OK)
					//the Err closed not regularely and
					//the application is not terminating
					if (!bIsTerminating)
					{
						//perform a regular Appshutdown
						Application.Exit();
					}
		}

		/// <summary>
		/// Event-Handler for a specific ApplicationException
		/// that will be triggerd through the Messageloop
		/// <remarks>This is a sendertread, but to be thread-safe!</remarks>
		/// </summary>
		/// <param name="sender">The sourceobject of the unhandled Exceptio</param>
		/// <param name="e">The Exception to treat</param>
		static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
		{
			HandleException(sender, e.Exception, false);
		}

		/// <summary>
		/// Event-Handler for the default ApplicationException
		/// that will not be filtert
		/// </summary>
		/// <param name="sender">The sourceobject of the unhandled Exceptio</param>
		/// <param name="e">The Exception to treat</param>
		static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
		{
			// e.IsTerminating is passed on so that no Application.Exit is requested when the
			// runtime is already ending the process.
			Exception ex = (Exception)e.ExceptionObject;
			HandleException(null, ex, e.IsTerminating);
		}
	}
}
