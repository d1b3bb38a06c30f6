using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;

namespace nChromConfig
{
    static class Program
    {
        /// <summary>
        /// Starts the configurator: the language from the registry, "." as decimal point, then the main window.
        /// </summary>
        [STAThread]
        static void Main()
        {
            try
            {
                String UserLanguage = GetResorceLanguage();
                if (UserLanguage != null)
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo(UserLanguage);
                Thread.CurrentThread.CurrentCulture = ManipulateNumberFormat(Thread.CurrentThread.CurrentCulture);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "nChromConfig", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new ChromConfig());
        }

        private static String GetResorceLanguage()
        {
            try
            {
                RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\BRIDEDEX GmbH");
                String UserLanguage = (String)key.GetValue("ChromStar7Language", "");
                key.Close();
                if (UserLanguage != "")
                    return UserLanguage;
            }
            catch (Exception)
            {
            }
            return null;
        }

        private static CultureInfo ManipulateNumberFormat(CultureInfo Current)
        {
            CultureInfo ChangedCI = (CultureInfo)Current.Clone();
            ChangedCI.NumberFormat.NumberDecimalSeparator = ".";
            ChangedCI.NumberFormat.NumberGroupSeparator = "";
            return ChangedCI;
        }
    }
}
