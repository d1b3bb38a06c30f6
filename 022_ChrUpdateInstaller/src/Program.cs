/*
 * Starts the Windows Forms message loop with the UpdateInstaller window as the main form, after
 * enabling visual styles.
 */
using System;
using System.Windows.Forms;

namespace ChrUpdateInstaller
{
    static class Program
    {
        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        static void Main()
        {
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new UpdateInstaller());
		}
    }
}
