/*
 * Starts the runtime with an optional database path, a user name, a password and a runtime script
 * on the command line, in that order, where each '%' stands for a space. A named mutex derived
 * from the database file name decides the role of the process. The first process authenticates the
 * user, shows the main form and stores that form's window handle in named shared memory. A later
 * process started for the same database reads that handle, brings the existing window to the
 * front, passes the script argument to it through WM_COPYDATA and then exits.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using ChrVisual;
using ChrReflect;
using EvtaVan;

namespace ChrRuntime
{
    /// <summary>
    /// Einstiegspunkt für die Anwendung
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// Managed layout of the Win32 COPYDATASTRUCT that travels as lParam of WM_COPYDATA; lpData
        /// is marshalled as an ANSI string, so the receiver gets a copy of the text rather than a
        /// managed reference.
        /// </summary>
        public struct COPYDATASTRUCT
        {
            /// <summary>
            /// Hier können Sie einen zeigergroßen Wert Anwendungs ​​definierten übergeben.
            /// </summary>
            public UIntPtr dwData;

            /// <summary>
            /// Die Anzahl der Bytes im zu übertragende Daten.
            /// </summary>
            public int cbData;

            /// <summary>
            /// Zeiger zu einen Puffer, der die zu übertragende Daten enthält.
            /// Der Puffer muss von einem Anwendungsprozess erfolgen und durch den anderen gelesen werden.
            /// </summary>
            [MarshalAs(UnmanagedType.LPStr)]
            public string lpData;
        }

        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        static extern bool UpdateWindow(IntPtr hWnd);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        static extern bool IsIconic(IntPtr hWnd);

        /// <summary>
        /// Show commands passed to ShowWindow: the first one is used for a minimized window and the
        /// second otherwise.
        /// </summary>
        const int SW_SHOWNORMAL = 1;
        const int SW_RESTORE = 9;

        /// <summary>
        /// Although it is named PostMessage, this binds to SendMessageW, so the call waits until
        /// the target window has processed the message and the struct stays valid while that
        /// happens.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessageW")]
        static extern bool PostMessage(IntPtr hWnd, UInt32 Msg, UInt32 wParam, ref COPYDATASTRUCT lParam);

        public const int WM_COPYDATA = 0x4A;

        /// <summary>
        /// Set in Main before the main form is built and read in OnMainFormHandleCreated, so the
        /// handle write only happens when Main has opened the shared memory; it stays null when no
        /// database argument was given.
        /// </summary>
        static MemoryMappedFile sharedMemory;


        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        static void Main(string[] Args)
        {
            string DataBase = null;

            ChromLogIn Login = null;
            UserCtrl UserControl = null;
            ChromUser EvtaVan = null;
            StartScreen AWindow = null;
            bool DialogResult = true;
            string RuntimeScript = null;

            // Resourcen verarbeiten
            try
            {
                // Returns the language stored in the registry, or "en-US" when none is stored, so
                // the UI culture below always gets a value.
                string DotNetLangStr = GetResorceLanguage();



                if (DotNetLangStr != null)
                {
                    System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(DotNetLangStr);
                }
                // Only the number format of the formatting culture is changed; the UI culture set
                // above still selects the resources.
                System.Threading.Thread.CurrentThread.CurrentCulture = ManipulateNumberFormat(System.Threading.Thread.CurrentThread.CurrentCulture);
                ResourceControl.DeclareGlobalCulture(new System.Globalization.CultureInfo(DotNetLangStr));
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "ChrRuntime", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // These handlers are registered before any login dialog or form appears, so failures
            // in those also reach HandleException.
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(OnResolveEventHandler);
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
            Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            if (Args.Length > 0)
            {
                // Arguments cannot contain spaces here, so '%' is turned back into a space, e.g.
                // "C:\My%Data\lab.db" becomes "C:\My Data\lab.db".
                DataBase = Args[0].Replace("%", " ");
            }


            string MutexRandString;
            if (DataBase != null)
            {
                // Only the file name without extension goes into the name, so two databases called
                // lab.db in different folders share one instance.
                MutexRandString = "Local\\ChromStarRuntimeAt" + System.IO.Path.GetFileNameWithoutExtension(DataBase);
            }
            else
            {
                // Without a database, the current tick count makes the name practically unique, so
                // such a start runs as a separate instance.
                MutexRandString = "Local\\ChromStarRuntimeAt" + System.DateTime.Now.Ticks.ToString();
            }
            System.Threading.Mutex Mutex2 = null;
            bool MutexPossible = false;
            try
            {
                // MutexPossible is true only when this call created the mutex. If the constructor
                // throws, it stays false and the process takes the second-instance path.
                Mutex2 = new System.Threading.Mutex(false, MutexRandString, out MutexPossible);
            }
            catch (Exception) { } //dummy catch


            if (MutexPossible)
            {
                UserControl = new UserCtrl();
                try
                {
                    // The process exits right away if the user data cannot be loaded, because both
                    // authentication and the security level depend on it.
                    UserControl.Load();
                }
                catch (Exception e)
                {
                    MessageBox.Show("Error while loading the user Data: " + e.Message, "ChrRuntime", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }


                // At GLP the auto lock is started, and the same level is passed on to the main
                // form.
                if (UserControl.GetSecurityLevel() == UserCtrl.ChrSecurityLevel.GLP)
                {
                    UserCtrl.StartAutoLock();
                }

                if (Args.Length > 2)
                {
                    // With user name and password on the command line the login dialog is skipped.
                    // A failed check leaves EvtaVan null and falls into the retry loop below.
                    EvtaVan = UserControl.AuthUser(Args[1].Replace("%", " "), Args[2].Replace("%", " "));
                }
                else
                {
                    Login = new ChromLogIn();
                    try
                    {
                        if (Login.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            EvtaVan = UserControl.AuthUser(Login.Username, Login.Passwort);
                        }
                        else
                        { //operation was canceled
                            // DialogResult false means the user gave up; the retry loop then ends
                            // without starting the main form.
                            DialogResult = false;
                        }
                    }
                    catch (Exception e)
                    {
                        MessageBox.Show(e.Message, "Administration", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        DialogResult = false;
                    }
                }

                // The fourth argument is read only now, so the script is known no matter which
                // login path was taken.
                if (Args.Length > 3)
                {
                    RuntimeScript = Args[3].Replace("%", " ");
                }

                // Login while Authentification failed
                while (EvtaVan == null)
                {
                    // Each round reports the failure and shows the dialog again until
                    // authentication succeeds, the dialog is cancelled or it throws.
                    if (DialogResult)
                    {
                        UserControl.LogInFailedMessage();

                        // Login is still null only when the credentials came from the command
                        // line, so the new dialog is prefilled with that user name.
                        if (Login == null)
                        {
                            Login = new ChromLogIn();
                            Login.Username = Args[1].Replace("%", " ");
                        }

                        try
                        {
                            if (Login.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                            {
                                EvtaVan = UserControl.AuthUser(Login.Username, Login.Passwort);
                            }
                            else
                            {//operation was canceled
                                DialogResult = false;
                            }
                        }
                        catch (Exception e)
                        {
                            MessageBox.Show(e.Message, "Administration", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            DialogResult = false;
                        }
                    }
                    else
                    {
                        break;
                    }
                }

                // now start the first time or at a login failed we call the main panel
                if (EvtaVan != null)
                {
                    #region Process Startup paraemters
                    // The shared memory is opened before the form exists because the HandleCreated
                    // handler writes into it. Any failure here just turns off the window-handle
                    // handoff.
                    try
                    {
                        if (DataBase != null)
                        {
                            lock (typeof(MainForm))
                            {
                                // The name matches the one read in the else-branch below, so a
                                // later process for the same database finds this window.
                                sharedMemory = MemoryMappedFile.CreateMMF(
                                    "Local\\ChromStarRuntimeWindowHandle" + System.IO.Path.GetFileNameWithoutExtension(DataBase),
                                    MemoryMappedFile.FileAccess.ReadWrite,
                                    8);
                            }
                        }
                        else
                        {
                            sharedMemory = null;
                        }
                    }
                    catch (Exception)
                    {
                        sharedMemory = null;
                    }
                    #endregion

                    // The last two arguments tell the form whether the security level is GLP and
                    // whether the user data is flagged as not GLP-conform.
                    MainForm form = new MainForm(DataBase, EvtaVan, AWindow, RuntimeScript,
                        UserControl.GetSecurityLevel() == UserCtrl.ChrSecurityLevel.GLP,
                        UserControl.GLPFlag == UserCtrl.GLPComform.No);

                    // The handle can be recreated during the form's lifetime, and each creation
                    // writes the current handle again.
                    form.HandleCreated += new EventHandler(OnMainFormHandleCreated);

                    #region Function: Make certain inherited Informations available
                    //////////////////////////////////
                    // do some set up before showing //
                    //////////////////////////////////

                    //////common set up
                    // define Reflection control
                    ReflectionControl.StartReflect(form);


                    #endregion

                    // These messages appear before Application.Run, so they show up ahead of the
                    // main window.
                    UserControl.ShowNotGLPComformMessage();
                    // initial Passwort Update
                    UserControl.UpdatePasswordIfNessesary(EvtaVan);

                    // Blocks until the main form closes; everything after this line is shutdown
                    // work.
                    Application.Run(form);

                    ReflectionControl.EndReflect();

                    try
                    {
                        // Application.Run normally disposes the form when it closes, so the check
                        // avoids a second Dispose.
                        if (!form.IsDisposed)
                        {
                            form.Dispose();
                        }
                    }
                    catch { }

                    GC.Collect();

                    // After shutdown, if the registry flag is set, the helper program next to the
                    // executable is started and the flag is cleared. It is only cleared if the
                    // start did not throw.
                    if (AquiFormSpectrum.GetRegKey())
                    {
                        try
                        {
                            // Process.Start may return null when no new process is started, hence
                            // the check before waiting.
                            System.Diagnostics.Process p = System.Diagnostics.Process.Start(System.IO.Path.Combine(Application.StartupPath, "ChrDADLamp.exe"));
                            if (p != null)
                            {
                                p.WaitForInputIdle();
                            }
                            AquiFormSpectrum.SetRegKey(0); //clear Key
                        }
                        catch (Exception) {/*unexpected*/}
                    }
                }
            } // only one program instance running (mutex)
            else
            {
                try
                {
                    if (DataBase != null)
                    {
                        // Second instance: it never shows a form of its own. It only activates the
                        // window whose handle the first instance stored.
                        IntPtr ptr = IntPtr.Zero;
                        lock (typeof(MainForm))
                        {
                            ptr = MemoryMappedFile.ReadHandle(
                                    "Local\\ChromStarRuntimeWindowHandle" + System.IO.Path.GetFileNameWithoutExtension(DataBase)
                                );
                        }
                        // A minimized window gets the first show command and any other window gets
                        // the restore command; UpdateWindow then forces an immediate repaint.
                        if (IsIconic(ptr))
                        {
                            ShowWindow(ptr, SW_SHOWNORMAL);
                        }
                        else
                        {
                            ShowWindow(ptr, SW_RESTORE);
                        }
                        UpdateWindow(ptr);
                        if (Args.Length > 3)
                        {
                            string myVar = Args[3].Replace("%", " ");

                            COPYDATASTRUCT cd;

                            cd.lpData = myVar;
                            // cbData holds the character count of the script text, e.g. "run%1"
                            // becomes "run 1" with cbData 5.
                            cd.cbData = myVar.Length;
                            cd.dwData = (UIntPtr)42;
                            // Only the fourth argument is forwarded. Without it the existing
                            // window is just brought forward.
                            PostMessage(ptr, WM_COPYDATA, 0, ref cd);
                        }
                    }
                }
                catch (Exception) {/*unexpected*/}
            }

            try
            {
                // Runs on both paths. If the mutex was never created, the exception is swallowed
                // here.
                Mutex2.Close();
            }
            catch (Exception) { } //dummy catch
        }

        /// <summary>
        /// Schreibt das Fensterhandle in den gemeinsamen Speicher, nachdem das Handle erzeugt wurde.
        /// </summary>
        /// <param name="sender">Eine Instanz der Mainform</param>
        /// <param name="e">Argumente</param>
        static void OnMainFormHandleCreated(object sender, EventArgs e)
        {
            // Stores the handle in the shared memory so that a later instance for the same
            // database can find this window.
            if (sharedMemory != null)
            {
                sharedMemory.WriteHandle(((Form)(sender)).Handle);
            }
        }

        /// <summary>
        /// Hilfsfunktion zur fehlerbehandlung
        /// </summary>
        /// <param name="sender">Aufrufendes Objekt</param>
        /// <param name="e">Excetion Parameter</param>
        /// <param name="bIsTerminating">Programm wird beendet durch Laufzeit Exception (true)</param>
        static void HandleException(object sender, Exception e, bool bIsTerminating)
        {
            // Both handlers end up here. The dialog is owned by the sender only when the sender is
            // a window, otherwise it has no owner.
            UnhandledException aUnhandled = new UnhandledException(e, bIsTerminating);

            if (sender != null && sender is IWin32Window)
            {
                if (aUnhandled.ShowDialog(sender as IWin32Window) != DialogResult.OK)
                {
                    // Any answer other than OK closes the application, unless the runtime is
                    // already terminating anyway.
                    if (!bIsTerminating)
                        Application.Exit();
                }
            }
            else
            {
                if (aUnhandled.ShowDialog() != DialogResult.OK)
                {
                    if (!bIsTerminating)
                        Application.Exit();
                }
            }
        }

        static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            // Exceptions on the UI thread are never terminating, so the user may choose to keep
            // running.
            HandleException(sender, e.Exception, false);
        }

        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Exception e1 = (Exception)e.ExceptionObject;
            // Exceptions from other threads arrive here with no window as sender, and
            // IsTerminating reports whether the process will end.
            HandleException(null, e1, e.IsTerminating);
        }

        /// <summary>
        /// Dynmische Ladefunktion wenn Assembly nicht gefunden wurde, nicht implementiert
        /// </summary>
        /// <param name="sender">Aufrufendes Objekt</param>
        /// <param name="e">Argumente</param>
        /// <returns>Assemblie oder null</returns>
        static System.Reflection.Assembly OnResolveEventHandler(Object sender, ResolveEventArgs e)
        {
            // Only writes the missing assembly name to the console. Returning null lets the normal
            // load failure go ahead.
            Console.WriteLine(
                "The Assembly: " + e.Name + "\n could not be found. The Programm will exit!", "Error while loading a Assembly",
                MessageBoxButtons.OK, MessageBoxIcon.Error
            );
            return null;
        }

        /// <summary>
        /// Holt die Spracheinstellung aus der Registry
        /// </summary>
        /// <returns>Die gesuchte Sprache oder en-US</returns>
        static string GetResorceLanguage()
        {
            try
            {
                string tmp = null;
                // If the key does not exist, OpenSubKey returns null and the next line throws,
                // which ends in the "en-US" fallback.
                Microsoft.Win32.RegistryKey MySoftHKLM = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\BRIDEDEX GmbH");
                tmp = (string)MySoftHKLM.GetValue("ChromStar7Language", "");
                MySoftHKLM.Close();
                // An empty value is turned into an exception so that it takes the same fallback
                // path as a missing key.
                if (tmp == "")
                {
                    throw new System.Exception();
                }
                return tmp;
            }
            catch (Exception)
            {
            }
            return "en-US";
        }

        /// <summary>
        /// Verändert die Zahlenformatierung
        /// </summary>
        /// <param name="Current">Aktuelle Einstellung</param>
        /// <returns>Angepasste Einstellungen</returns>
        static System.Globalization.CultureInfo ManipulateNumberFormat(System.Globalization.CultureInfo Current)
        {
            // The clone is needed because the current culture may be read-only, and a clone can be
            // changed.
            System.Globalization.CultureInfo myInfo = (System.Globalization.CultureInfo)Current.Clone();

            // Numbers are written with a point and no grouping whatever the system locale, e.g.
            // 1234.5 with "N1" becomes "1234.5" and not "1,234.5" or "1.234,5".
            myInfo.NumberFormat.NumberDecimalSeparator = ".";
            myInfo.NumberFormat.NumberGroupSeparator = "";

            return myInfo;
        }
    }
}
