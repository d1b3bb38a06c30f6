/*
 * Checks the update server for newer builds of the modules installed beside this program, shows
 * local and server versions side by side, downloads one update archive and hands it to a separate
 * installer. The constructor reads the license and wires the WebClient. Shown then starts a worker
 * thread that queries the server, turns the XML answer into VersionMerger entries and hands them
 * back to the UI thread with Invoke to fill the list. The Update button has two meanings, chosen
 * by _bFileDownloaded: it first starts the asynchronous download, and once the completion handlers
 * have checked the file it stops matching running modules and launches the installer. Cancel,
 * closing, failed server queries and starting the installer all end in ExitProgramm.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

namespace ChrUpdate
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Used both as the folder name under the startup path and as the name of the XML element
        /// ProcessVersionData looks up in the server answer; DownloadUpdate spells the same folder
        /// as its own literal.
        /// </summary>
        public const string _DOWNLOAD_SUBDIRECTORY = "Update";
        /// <summary>
        /// Name of the downloaded archive; DownloadUpdate and OnDownloadFinished build the same
        /// path from their own literals, so changing this constant alone does not move the file.
        /// </summary>
        public const string _DOWNLOAD_FILENAME = "ChromStar Update.zip";
        /// <summary>
        /// Null when LoadLicense rejects the license; OnLoad and BeginToCheckForUpdates treat null
        /// as no usable license, and both server requests read ApplicationVersion from it.
        /// </summary>
        LicensData.Licens _ChromStarLicense;
        /// <summary>
        /// Filled on the worker thread in ProcessVersionData and read on the UI thread only after
        /// Invoke hands over; until then it is null, which CheckForRunningProgramms treats as
        /// nothing to stop.
        /// </summary>
        List<VersionMerger> _Versions;
        WebClient _UpdateDownloader;
        /// <summary>
        /// False makes the Update button start the download, true makes it start the installer;
        /// only OnDownloadFinished sets it.
        /// </summary>
        bool _bFileDownloaded;

        ResourceManager _rm;

        //--------------------------------------------------------------------------------------
        // Form initialichation
        //--------------------------------------------------------------------------------------
        // init form, hides all until information is there and reads license
        // afterwards tries to start get updates from server
        public MainForm()
        {
            InitializeComponent();
            // Created before LoadLicense because every license error message is read from this
            // resource set.
            _rm = new ResourceManager("ChrUpdate.LocalStrings.Strings", System.Reflection.Assembly.GetExecutingAssembly());

            VersionsView.Hide();
            WebDisplay.Hide();
            // Runs before the form is shown, so a rejected license is reported here and OnLoad
            // then closes the form before the server is ever asked.
            LoadLicense();
            _bFileDownloaded = false;

            // One WebClient for the form's lifetime; its events drive OnDownloadProcessChanged and
            // OnDownloadComplete, and ExitProgramm disposes it if a download is still running.
            _UpdateDownloader = new WebClient();
            _UpdateDownloader.DownloadFileCompleted += new AsyncCompletedEventHandler(this.OnDownloadComplete);
            _UpdateDownloader.DownloadProgressChanged += new DownloadProgressChangedEventHandler(this.OnDownloadProcessChanged);
        }

        //--------------------------------------------------------------------------------------
        // Download informations 
        //--------------------------------------------------------------------------------------
        // update progress bar and status text
        private void OnDownloadProcessChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            // The bar only shows this fill level after OnUpdateClicked has switched it from the
            // designer's Marquee style to Continuous.
            StatusPBar.Value = e.ProgressPercentage;
            // Example: 1,572,864 of 3,145,728 bytes shows the DownloadingUpdate text followed by
            // (1.5 MB / 3.0 MB), formatted in the current culture.
            StatusLBL.Text = _rm.GetString("DownloadingUpdate") + " (" + ByteToMBString(e.BytesReceived) + " MB / " + ByteToMBString(e.TotalBytesToReceive) + " MB)";
        }

        // put byte value into MB and convert it to a string
        private string ByteToMBString(long bytes)
        {
            // bytes / 1024 is a long division, so only whole kilobytes reach the float: 1,500
            // bytes becomes 1, then 0.0009765625 MB, shown as 0.0.
            float fMB = bytes / 1024;  // to KB
            fMB /= 1024;    // to MB
            // N1 also adds group separators, so 1536 MB shows as 1,536.0 under en-US.
            return fMB.ToString("N1"); // show on digit after the comma
        }

        // process when the download is finisched
        private void OnDownloadComplete(object sender, AsyncCompletedEventArgs e)
        {
            // Both branches go through Invoke so the UI is touched on the form's thread whichever
            // thread raises this event; a cancelled download without an error shows nothing and
            // leaves the button disabled.
            if (e.Error != null)
            {
                this.Invoke(new MethodInvoker(delegate { MessageBox.Show(this, _rm.GetString("DownloadFailed"), "ChromStar Update", MessageBoxButtons.OK, MessageBoxIcon.Error); }));
            }
            else if (!e.Cancelled)
            {
                // Only a completed, non-cancelled download reaches OnDownloadFinished, which still
                // checks the file on disk before offering the install.
                this.Invoke(new ThreadStart(this.OnDownloadFinished));
            }
        }

        //--------------------------------------------------------------------------------------
        // License and Server
        //--------------------------------------------------------------------------------------
        // when form is loaded, close it if no valid license was found
        private void OnLoad(object sender, EventArgs e)
        {
            // Load comes before Shown, so closing here keeps BeginToCheckForUpdates from running;
            // the close still passes through OnFormClosing.
            if (_ChromStarLicense == null)
            {
                Close();
            }
        }

        // tries to to load the license file
        private void LoadLicense()
        {
            try
            {
                // The object exists before any check so each failed check can throw and the catch
                // resets it to null.
                _ChromStarLicense = new LicensData.Licens();
                // Only the first *.lns file in the program folder is used; GetFiles does not
                // guarantee an order, so with several files which one is read is not fixed.
                string[] licenseFiles = System.IO.Directory.GetFiles(Application.StartupPath, "*.lns");
                if (licenseFiles.Length > 0)
                {
                    _ChromStarLicense.Load(licenseFiles[0]);
                    // Demo licenses are rejected outright.
                    if (_ChromStarLicense.Version == LicensData.Licens.ChromStar7Version.DemoVersion)
                    {
                        throw new Exception(_rm.GetString("DemoVersionErrorMessage"));
                    }

                    // A license whose ADCSerial equals this literal is rejected with the
                    // AktivationNeededErrorMessage text, unless its Version is LWN0 or LWN1.
                    if (_ChromStarLicense.ADCSerial == "00-00-00-00-00" &&
                        _ChromStarLicense.Version != LicensData.Licens.ChromStar7Version.LWN0 &&
                        _ChromStarLicense.Version != LicensData.Licens.ChromStar7Version.LWN1 )
                    {
                        throw new Exception(_rm.GetString("AktivationNeededErrorMessage"));
                    }

                    // ApplicationVersion is sent to the server in both request URLs, so a license
                    // without it cannot be used.
                    if (_ChromStarLicense.ApplicationVersion == null)
                    {
                        throw new Exception(_rm.GetString("NoLicenseInformationAvailable"));
                    }
                }
                else
                {
                    throw new Exception(_rm.GetString("NoLicenseAvailable"));
                }
            }
            catch (System.Exception Exc)
            {
                // Every failure, including exceptions thrown by Load itself, ends here with its
                // message shown and the license cleared.
                MessageBox.Show(this, Exc.Message, "ChromStar Update", MessageBoxButtons.OK, MessageBoxIcon.Error);
                _ChromStarLicense = null;
            }
        }

        // when form is shown
        private void OnShown(object sender, EventArgs e)
        {
            // Shown fires after the form is first displayed, so the marquee panel is visible while
            // the query runs.
            BeginToCheckForUpdates();
        }

        // create new Thread for getting update informations from server
        private void BeginToCheckForUpdates()
        {
            if (_ChromStarLicense != null)
            {
                // GetUpdates runs off the UI thread and must not touch controls directly;
                // ProcessVersionData hands results back through Invoke.
                Thread Getter = new Thread(this.GetUpdates);
                Getter.Start();
            }
        }

        // Get the Version informations from server
        private void GetUpdates()
        {
            try
            {
                // Example: ApplicationVersion 7.2 gives UpdateServer plus the request script name
                // plus ?UpdateVersion=7.2; nothing is inserted between base and script, so
                // UpdateServer must end with a slash.
                String Url = Properties.Settings.Default.UpdateServer + "ChromStarRequestUpdate.php";
                Url += "?UpdateVersion=" + _ChromStarLicense.ApplicationVersion;
                WebRequest Request = WebRequest.Create(Url);
                Request.Credentials = CredentialCache.DefaultCredentials;
                // GetResponse throws a WebException for HTTP error statuses, which lands in the
                // outer catch as a connection failure.
                HttpWebResponse Response = (HttpWebResponse)Request.GetResponse();

                // The status text is compared literally, so an answer with a different reason
                // phrase is rejected even when the status code signals success.
                if (Response.StatusDescription != "OK")
                {
                    throw new Exception("Invalid status description (" + Response.StatusDescription + ").");
                }
                Stream receiveStream = Response.GetResponseStream();

                // read the responses data 
                StreamReader GetReader = new StreamReader(receiveStream);
                // The whole answer is read into memory and the readers are closed before parsing
                // starts, so a parsing failure does not leave the response open.
                var answer = GetReader.ReadToEnd();
                GetReader.Close();
                receiveStream.Close();
                Response.Close();

                // convert them into XML file format
                try
                {
                    XmlDocument VersionAnswer = new XmlDocument();
                    // Without a resolver, DTDs or external entities referenced in the answer are
                    // not fetched.
                    VersionAnswer.XmlResolver = null;
                    VersionAnswer.LoadXml(answer);
                    // Anything thrown while parsing or inside ProcessVersionData, including a
                    // missing root element, is reported as an invalid answer rather than as a
                    // connection failure.
                    ProcessVersionData(VersionAnswer);
                }
                catch (Exception e)
                {
                    // Shown without an owner because this runs on the worker thread; ExitProgramm
                    // follows, so the program ends after a bad answer.
                    MessageBox.Show(_rm.GetString("InvalidVersionAnswer") + e.Message, "ChromStar Update", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    ExitProgramm();
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(_rm.GetString("FailedConnection") + e.Message, "ChromStar Update", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ExitProgramm();
            }
        }

        // merge informations of local versions with those from the server
        private void ProcessVersionData(XmlDocument VersionAnswer)
        {
            // The answer's root element must have the name held in _DOWNLOAD_SUBDIRECTORY; if it
            // is missing, VersionNode is null and the next line throws into the invalid-answer
            // handler in GetUpdates.
            XmlNode VersionNode = VersionAnswer.SelectSingleNode(_DOWNLOAD_SUBDIRECTORY);
            _Versions = new List<VersionMerger>();
            // A NoData child means the server has nothing for this ApplicationVersion: the button
            // is disabled and a message is shown, while the search panel stays up and _Versions
            // stays empty.
            if (VersionNode.SelectSingleNode("NoData") != null)
            {
                this.Invoke(new MethodInvoker(delegate
                {
                    UpdateButton.Enabled = false;
                    MessageBox.Show(this, _rm.GetString("NoUpdatesAvailable"), "ChromStar Update", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }));
                return;
            }
            // Every module below follows one pattern: a missing child element throws when
            // InnerText is read, text the Version constructor cannot parse throws too, and the
            // empty catch leaves that module out. Each element is paired with a fixed file beside
            // this program, so the RALRONEX element is compared with RALRONEX.dll.
            try
            {
                _Versions.Add(new VersionMerger(Application.StartupPath + "\\RALRONEX.dll", new Version(VersionNode.SelectSingleNode("RALRONEX").InnerText)));
            }
            catch (Exception){}
            try
            {
                _Versions.Add(new VersionMerger(Application.StartupPath + "\\ChrCalib.exe", new Version(VersionNode.SelectSingleNode("BatchWizard").InnerText)));
            }
            catch (Exception){}
            try
            {
                _Versions.Add(new VersionMerger(Application.StartupPath + "\\SolreZo.exe", new Version(VersionNode.SelectSingleNode("Admin").InnerText)));
            }
            catch (Exception){}
            try
            {
                _Versions.Add(new VersionMerger(Application.StartupPath + "\\ChrDADLamp.exe", new Version(VersionNode.SelectSingleNode("DADLamp").InnerText)));
            }
            catch (Exception){}
            try
            {
                _Versions.Add(new VersionMerger(Application.StartupPath + "\\JalmeLin.exe", new Version(VersionNode.SelectSingleNode("Navigator").InnerText)));
            }
            catch (Exception){}
            try
            {
                _Versions.Add(new VersionMerger(Application.StartupPath + "\\ChrMethod.exe", new Version(VersionNode.SelectSingleNode("Method").InnerText)));
            }
            catch (Exception){}
            try
            {
                _Versions.Add(new VersionMerger(Application.StartupPath + "\\LorsaRia.dll", new Version(VersionNode.SelectSingleNode("MethodPages").InnerText)));
            }
            catch (Exception){}
            try
            {
                _Versions.Add(new VersionMerger(Application.StartupPath + "\\QuasaLix.dll", new Version(VersionNode.SelectSingleNode("Report").InnerText)));
            }
            catch (Exception){}
            try
            {
                _Versions.Add(new VersionMerger(Application.StartupPath + "\\BraleTor.exe", new Version(VersionNode.SelectSingleNode("ReportEditor").InnerText)));
            }
            catch (Exception){}
            try
            {
                _Versions.Add(new VersionMerger(Application.StartupPath + "\\ChrReprocess2.exe", new Version(VersionNode.SelectSingleNode("Reprocess").InnerText)));
            }
            catch (Exception){}
            try
            {
                _Versions.Add(new VersionMerger(Application.StartupPath + "\\ChrRuntime.exe", new Version(VersionNode.SelectSingleNode("Runtime").InnerText)));
            }
            catch (Exception){}
            try
            {
                _Versions.Add(new VersionMerger(Application.StartupPath + "\\CalteBex.exe", new Version(VersionNode.SelectSingleNode("Skin").InnerText)));
            }
            catch (Exception){}
            try
            {
                _Versions.Add(new VersionMerger(Application.StartupPath + "\\EvtaVan.dll", new Version(VersionNode.SelectSingleNode("User").InnerText)));
            }
            catch (Exception){}
            try
            {
                _Versions.Add(new VersionMerger(Application.StartupPath + "\\ChrConfig.exe", new Version(VersionNode.SelectSingleNode("Configurator").InnerText)));
            }
            catch (Exception){}
            try
            {
                _Versions.Add(new VersionMerger(Application.StartupPath + "\\DADView.dll", new Version(VersionNode.SelectSingleNode("DADView").InnerText)));
            }
            catch (Exception){}
            try
            {
                _Versions.Add(new VersionMerger(Application.StartupPath + "\\MultiCalibView.dll", new Version(VersionNode.SelectSingleNode("CalibrationView").InnerText)));
            }
            catch (Exception){}
            try
            {
                _Versions.Add(new VersionMerger(Application.StartupPath + "\\Visualization.dll", new Version(VersionNode.SelectSingleNode("Visualization").InnerText)));
            }
            catch (Exception){}
            try
            {
                _Versions.Add(new VersionMerger(Application.StartupPath + "\\VisualizationEditor.exe", new Version(VersionNode.SelectSingleNode("VisualizationEditor").InnerText)));
            }
            catch (Exception){}
            try
            {
                _Versions.Add(new VersionMerger(Application.StartupPath + "\\SolbeVo.dll", new Version(VersionNode.SelectSingleNode("SolbeVo").InnerText)));
            }
            catch (Exception)
            { }
            try
            {
                _Versions.Add(new VersionMerger(Application.StartupPath + "\\ChrRemote.dll", new Version(VersionNode.SelectSingleNode("ChrRemote").InnerText)));
            }
            catch (Exception)
            { }
            try
            {
                _Versions.Add(new VersionMerger(Application.StartupPath + "\\LicensData.dll", new Version(VersionNode.SelectSingleNode("LicenseData").InnerText)));
            }
            catch (Exception)
            { }
            try
            {
                _Versions.Add(new VersionMerger(Application.StartupPath + "\\ChrSequence.exe", new Version(VersionNode.SelectSingleNode("Sequence").InnerText)));
            }
            catch (Exception)
            { }
            

            // Invoke blocks this worker thread until OnDataRead has filled the list on the UI
            // thread; rows appear in the order of the entries above.
            this.Invoke(new ThreadStart(this.OnDataRead));
        }

        // look for updates and activate update button only if update is available
        private void OnDataRead()
        {
            bool bNeedUpdate = false;     
            SearchForUpdatePanel.Hide();
            VersionsView.Show();
            // One row per entry: the file name, the local version or ? when it could not be read,
            // the server version and the need-update text; bNeedUpdate ends true if any row needs
            // an update.
            for (int i = 0; i < _Versions.Count; ++i)
            {
                ListViewItem Item = new ListViewItem(Path.GetFileName(_Versions[i].FileName));
                Item.SubItems.Add(_Versions[i].Local == null ? "?" : _Versions[i].Local.ToString());
                Item.SubItems.Add(_Versions[i].Server.ToString());
                bool bUpdate = _Versions[i].UpdateAvailable();
                Item.SubItems.Add(bUpdate ? _rm.GetString("ModuleNeedUpdate") : _rm.GetString("ModuleIsOk"));
                VersionsView.Items.Add(Item);
                bNeedUpdate |= bUpdate;
            }
            // When no row needs an update, the button stays disabled and a message names the
            // licensed ApplicationVersion.
            UpdateButton.Enabled = bNeedUpdate;
            if (!bNeedUpdate)
            {
                MessageBox.Show(this, _rm.GetString("NoNewerVersionAvailable") + _ChromStarLicense.ApplicationVersion, "ChromStar Update", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        //--------------------------------------------------------------------------------------
        // Downloading the update
        //--------------------------------------------------------------------------------------
        // update button clicked, if file is download, start installer; if download, start downloading
        private void OnUpdateClicked(object sender, EventArgs e)
        {
            // Before the download the click starts it; once OnDownloadFinished has set the flag,
            // the same button installs.
            if (!_bFileDownloaded)
            {
                VersionsView.Hide();
                // The search panel moves to y = 5 and the browser fills the space below: it starts
                // 5 pixels under the panel, is Width - 6 wide and Height minus the panel bottom
                // minus 70 tall, so a 500-pixel form with the panel bottom at 45 gives 385.
                SearchForUpdatePanel.Location = new Point(SearchForUpdatePanel.Location.X, 5);
                SearchForUpdatePanel.Show();
                WebDisplay.Location = new Point(0, SearchForUpdatePanel.Bottom + 5);
                WebDisplay.Size = new Size(Width - 6, Height - SearchForUpdatePanel.Bottom - 70);
                WebDisplay.Show();
                // Contains matches the substring anywhere in the culture name, so de, de-DE and
                // de-CH get the German update log and other cultures get the English one.
                if (System.Threading.Thread.CurrentThread.CurrentUICulture.Name.Contains("de"))
                {
                    WebDisplay.Navigate(Properties.Settings.Default.UpdateServer + "UpdateLog/de/ChromStarUpdateLog.html");
                }
                else
                {
                    WebDisplay.Navigate(Properties.Settings.Default.UpdateServer + "UpdateLog/en/ChromStarUpdateLog.html");
                }
                // The designer's Marquee style only animates; Continuous lets
                // OnDownloadProcessChanged show the percentage.
                StatusPBar.Style = ProgressBarStyle.Continuous;
                DownloadUpdate();
            }
            else
            {
                InstallUpdate();
            }
        }

        // start the update downloading
        private void DownloadUpdate()
        {
            String Url = Properties.Settings.Default.UpdateServer + "DownloadChromStarUpdate.php";
            // Same base and ApplicationVersion as the version query, but the parameter is named
            // update.
            Url += "?update=" + _ChromStarLicense.ApplicationVersion;
            try
            {
                // create folder if not exist
                if (!Directory.Exists(Application.StartupPath + "\\Update"))
                {
                    Directory.CreateDirectory(Application.StartupPath + "\\Update");
                }
            }
            catch (System.Exception Exc)
            {
                // A folder that cannot be created stops here before the button is disabled, so the
                // user can click again.
                MessageBox.Show(this, _rm.GetString("DownloadDirectoryCanNotBeCreatedpart1") + _DOWNLOAD_SUBDIRECTORY + _rm.GetString("DownloadDirectoryCanNotBeCreatedpart2") + Exc.Message, "ChromStar Update", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Returns at once; progress and completion arrive through the handlers wired in the
            // constructor. The target path is written out rather than built from the constants,
            // but names the same file.
            _UpdateDownloader.DownloadFileAsync(new Uri(Url), Application.StartupPath + "\\Update\\ChromStar Update.zip");
            StatusPBar.Value = StatusPBar.Minimum;
            // Stays disabled until OnDownloadFinished confirms a non-empty file, so a second
            // download cannot be started meanwhile.
            UpdateButton.Enabled = false;        
        }

        // enable update button if download is complete
        private void OnDownloadFinished()
        {
            string FileName = Application.StartupPath + "\\Update\\ChromStar Update.zip";            

            // Text and flag change before the file check, so a failed check still leaves the
            // button meaning install, but disabled, because DownloadUpdate disabled it.
            UpdateButton.Text = _rm.GetString("Install");
            _bFileDownloaded = true;
            try
            {
                FileInfo FInfo = new FileInfo(FileName);
                // Exists is tested first, so Length is never read for a missing file; a
                // zero-length file also counts as a failed download.
                if (!System.IO.File.Exists(FileName) || FInfo.Length == 0)
                {
                    throw new Exception();
                }
                UpdateButton.Enabled = true;
            }
            catch (Exception)
            {
                MessageBox.Show(this, _rm.GetString("DownloadFailed"), "ChromStar Update", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //--------------------------------------------------------------------------------------
        //  Installing
        //--------------------------------------------------------------------------------------
        // start installing update
        private void InstallUpdate()
        {
            try
            {
                // Throws when the user refuses to end a running module; the catch then shows the
                // TerminationNeeded text and the installer is not started.
                CheckForRunningProgramms();
                // Path.Combine: the installer finds its folder (and its Update\ zip) from the path it is started with.
                System.Diagnostics.Process.Start(Path.Combine(Application.StartupPath, "ChrUpdateInstaller.exe"));
				// The updater quits right after the installer process has been started.
				ExitProgramm();
            }
            catch (System.Exception e)
            {
                MessageBox.Show(this, _rm.GetString("CanNotStartInstallition") + e.Message, "ChromStar Update", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        // Check if one of the updated programs is running and terminate it
        private void CheckForRunningProgramms()
        {
            // Set by the first Yes and kept, so the question is asked once and every later match
            // is killed without asking.
            bool bKillIt = false;
            // With no list yet, as after a NoData answer, there is nothing to match.
            if (_Versions == null)
            {
                return;
            }
            System.Diagnostics.Process[] SystemProcesses = System.Diagnostics.Process.GetProcesses();

            for (int i = 0; i < SystemProcesses.Length; ++i)
            {
                // Mono reads a process's name only now: one that ended since the list was taken is skipped.
                string ProcessName;
                try { ProcessName = SystemProcesses[i].ProcessName; } catch (InvalidOperationException) { continue; }
                for (int e = 0; e < _Versions.Count; ++e)
                {
                    // Process names carry no extension, so ChrMethod.exe in the list matches a
                    // process named ChrMethod; dll entries match only a process with the same base
                    // name.
                    if (ProcessName == Path.GetFileNameWithoutExtension(_Versions[e].FileName))
                    {
                        if (!bKillIt)
                        {
                            // Answering No throws and ends the whole check; no process was killed
                            // before that, since bKillIt was still false.
                            if (MessageBox.Show(this, _rm.GetString("TerminateProgramm"), "ChromStar Update", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                bKillIt = true;
                            }
                            else
                            {
                                throw new Exception(_rm.GetString("TerminationNeeded"));
                            }
                        }
                        if (bKillIt)
                        {
                            // Kill does not wait for the process to end before the loop continues.
                            SystemProcesses[i].Kill();
                        }
                    }
                }
            }
        }

        // Exits the Update program
        private void ExitProgramm()
        {
            // A WebClient still busy with a download is disposed before Application.Exit is
            // called.
            if (_UpdateDownloader.IsBusy)
            {
                _UpdateDownloader.Dispose();
            }
            // Application.Exit closes open forms, which raises OnFormClosing with
            // ApplicationExitCall, so that handler does not call back here.
            Application.Exit();
        }

        //--------------------------------------------------------------------------------------
        // Exit if needed
        //--------------------------------------------------------------------------------------
        // exit if cancel button is pressed
        private void OnCancelClicked(object sender, EventArgs e)
        {
			ExitProgramm();
        }

        // exit if Form is closing
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            // Application.Exit closes the form again (Mono raises FormClosing anew): exit only once.
            if (e.CloseReason != CloseReason.ApplicationExitCall)
                ExitProgramm();
        }

        /// <summary>
        /// Merges the local version informationen with the server version informations.
        /// </summary>
        private class VersionMerger
        {
            /// <summary>
            /// Local is null when the file is missing or cannot be read as an assembly; Server
            /// always comes from a parsed server element.
            /// </summary>
            public string FileName;
            public Version Local;
            public Version Server;

            // reads the local version of the file, null if it can not be read
            public VersionMerger(string FileName, Version Server)
            {
                this.FileName = FileName;
                this.Server = Server;
                try
                {
                    // LoadFile loads the file into this process to read its assembly version; a
                    // missing file or one that is not a managed assembly throws, which leaves
                    // Local null.
                    Local = System.Reflection.Assembly.LoadFile(FileName).GetName().Version;
                }
                catch (Exception)
                {
                    Local = null;
                }
            }

            // an update is available if the local file is missing or older than the server version
            public bool UpdateAvailable()
            {
                if (Local == null)
                {
                    return true;
                }
                return Local < Server;
            }
        }
    }
}
