/*
 * Starts the Windows Forms app. Before the first form opens, it sets the UI culture from a
 * per-user registry value when one exists, then swaps the thread culture for a copy that uses '.'
 * as decimal separator and no group separator, and runs the LampShutter form.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Globalization;

namespace ChrDADLamp
{
	static class Program
	{
		/// <summary>
		/// Der Haupteinstiegspunkt für die Anwendung.
		/// </summary>
		[STAThread]
		static void Main()
		{
            // Force '.' as the decimal separator for this thread to ensure consistent data entry
            // for all languages (e.g. ',' as the decimal point in French rejected input values).
            try
            {
                String UserLanguage = GetResorceLanguage();
                if (UserLanguage != null)
                {
                    // An unknown culture name throws here; the catch shows the message and the
                    // number format change below is skipped too.
                    Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(UserLanguage);
                }
                Thread.CurrentThread.CurrentCulture = ManipulateNumberFormat(Thread.CurrentThread.CurrentCulture);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "ChrRuntime", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);

			Application.Run(new LampShutter());
		}

        private static String GetResorceLanguage()
        {
            try
            {
                String UserLanguage;
                RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\BRIDEDEX GmbH");
                // A missing subkey leaves key null, so this throws; that and an empty value both
                // reach the catch and give null.
                UserLanguage = (String)key.GetValue("ChromStar7Language", "");
                key.Close();
                if (UserLanguage == "")
                {
                    throw new Exception();
                }
                return UserLanguage; 
            }

            catch (Exception)
            {
            }
             
            return null;
        }

        private static CultureInfo ManipulateNumberFormat(CultureInfo Current)
        {
            // The clone is writable, so the separators can change without touching the original
            // culture object.
            CultureInfo ChangedCI = (CultureInfo) Current.Clone();
            ChangedCI.NumberFormat.NumberDecimalSeparator = ".";
            ChangedCI.NumberFormat.NumberGroupSeparator = "";
            return ChangedCI;
        }
	}
}
