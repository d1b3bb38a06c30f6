/*
 * Starts the application: takes the UI language from a per-user registry value and sets number
 * formatting to a "." decimal separator with no grouping, then loads the user data. A user is
 * authenticated either from the first two command-line arguments or through a login dialog. Failed
 * logins reopen the dialog until one succeeds or the dialog is cancelled or fails. The authorised
 * user is then passed to the Main form.
 */
using System;
using System.Windows.Forms;
using System.Globalization;
using System.Threading;

using EvtaVan;

namespace CalteBex {
	/// <summary>
	/// Main class starting the application.
	/// </summary>
	static class Program {
		/// <summary>
		/// The main class looking up the language and setting the format culture.
		/// It also starts the log in dialog and the skin administration.
		/// </summary>
		[STAThread]
		static void Main( string[] Args) {
			ChromLogIn Dlg = null;
			UserCtrl UserAdmin;
			ChromUser AuthorisedUser = null;
			bool DialogOK = true;

			try {
				// If no language value is found, the UI culture stays the system default. Any
				// exception here only shows a message, and startup continues.
				string SelectedlLanguage = GetResorceLanguage();
				if (SelectedlLanguage != null) {
					Thread.CurrentThread.CurrentUICulture = new CultureInfo( SelectedlLanguage);
				}
				Thread.CurrentThread.CurrentCulture = ManipulateNumberFormat(Thread.CurrentThread.CurrentCulture);
			}
			catch (Exception Ex) {
				MessageBox.Show( Ex.Message, "Administration", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault( false);
			UserAdmin = new UserCtrl();

			try {
				UserAdmin.Load();
			}
			catch (Exception Ex) {
				MessageBox.Show( "Error while loading the user Data: " + Ex.Message, "Administration", MessageBoxButtons.OK, MessageBoxIcon.Error);
				// Without user data no one can be authenticated, so the program ends.
				return;
			}
			if (Args.Length > 1) {
				// A "%" in an argument stands for a space, so "a%b" becomes "a b".
				AuthorisedUser = UserAdmin.AuthUser( Args[0].Replace( "%", " "), Args[1].Replace( "%", " "));
			}
			else {
				Dlg = new ChromLogIn();
				try {
					if (Dlg.ShowDialog() == DialogResult.OK) {
						AuthorisedUser = UserAdmin.AuthUser( Dlg.Username, Dlg.Passwort);
					}
					else {
				            DialogOK = false;
				        }
				}
				catch (Exception Ex) {
					MessageBox.Show( Ex.Message, "Administration", MessageBoxButtons.OK, MessageBoxIcon.Error);
					DialogOK = false;
				}
			}
			// Each failure shows a message. If the first try came from the arguments, a dialog is
			// created here with the argument user name filled in. A cancelled or throwing dialog
			// clears DialogOK, which returns on the next pass.
			while (AuthorisedUser == null) {
				if (DialogOK) {
					UserAdmin.LogInFailedMessage();
					if (Dlg == null) {
						Dlg = new ChromLogIn();
						Dlg.Username = Args[0].Replace( "%", " ");
					}
				}
				else return;
				try {
					if (Dlg.ShowDialog() == DialogResult.OK) {
						AuthorisedUser = UserAdmin.AuthUser( Dlg.Username, Dlg.Passwort);
					}
					else {
						DialogOK = false;
					}
				}
				catch (Exception Ex) {
					MessageBox.Show( Ex.Message, "Administration", MessageBoxButtons.OK, MessageBoxIcon.Error);
					DialogOK = false;
				}
			}
			UserAdmin.ShowNotGLPComformMessage();           
			Application.Run( new Main( AuthorisedUser));
		}

	   /// <summary>
	   /// Takes the most importent language property Tag from the registration key. 
	   /// </summary>
	   /// <returns>Return the language tag which should be used, if there is no tag, the return value is null</returns>
	   private static String GetResorceLanguage() {
	        try {
	            String Lang;
	            Microsoft.Win32.RegistryKey RegKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey( @"Software\BRIDEDEX GmbH");
	            Lang = (String) RegKey.GetValue( "ChromStar7Language", "");
	            RegKey.Close();
	           	// A missing key leaves RegKey null and throws, and an empty value throws here. The
	           	// catch turns both into null.
	           	if (Lang == "") {
	           	    throw new Exception();
	          	}
	           	else return Lang;
	  		}
	  		catch (Exception) {
	        }
	        return null;
	    }

	   private static CultureInfo ManipulateNumberFormat(CultureInfo Current) {
		   // The current culture may be read-only, so the writable clone is changed. With these
		   // settings, 1234.5 formatted as N2 gives "1234.50".
		   CultureInfo Manipulate = (CultureInfo) Current.Clone();
			Manipulate.NumberFormat.NumberDecimalSeparator = ".";
			Manipulate.NumberFormat.NumberGroupSeparator = "";
		
			return (Manipulate);
		}

	}
}
