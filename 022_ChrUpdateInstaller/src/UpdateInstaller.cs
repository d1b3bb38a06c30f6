/*
 * Finds the first zip archive in the Update folder beside the executable, extracts it into
 * Update\Install, and copies each extracted file into the application folder after backing up the
 * current copy into Update\Rescue. The work runs on a worker thread started when the form is
 * shown. FastZip callbacks fill _UpdateFiles and set _bError, which Install reads after
 * extraction. Every log line goes through Invoke, so the RichTextBox is only touched on the UI
 * thread. The close button aborts a running worker and exits.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;

namespace ChrUpdateInstaller
{
	
	public class UpdateInstaller : Form
	{
		/// <summary>
		/// Name of the entry FastZip is reporting on, with '/' turned into '\'. It is null between
		/// entries, so the first progress event of each entry sets and logs it.
		/// </summary>
		string _CurrentProsessingFile;
		/// <summary>
		/// Relative paths of the entries that finished extracting. CompletedFileHandler fills this
		/// list and Install walks it.
		/// </summary>
		List<string> _UpdateFiles;
		/// <summary>
		/// Set when extraction throws or FastZip reports a file failure. Once set, Install copies
		/// nothing into the application folder.
		/// </summary>
		bool _bError;
		/// <summary>
		/// Worker thread running DoUpdate. It is null until the form is shown.
		/// </summary>
		System.Threading.Thread _Updater;

		private IContainer components = null;
		private Button CloseButton;
		private RichTextBox StatusRTB;

		public UpdateInstaller()
		{
			InitializeComponent();

			_UpdateFiles = new List<string>();
			_bError = false;
			_Updater = null;
		}

		public delegate void CallVoidStringFunc(string s);

		/// <summary>
		/// Runs WriteLogLine on the UI thread and blocks until it returns, so lines from the worker
		/// keep their order.
		/// </summary>
		private void WriteLogLineInvoke(string s)
		{
			CallVoidStringFunc call = new CallVoidStringFunc(WriteLogLine);
			this.Invoke(call, s);
		}

		private void WriteLogLine(string s)
		{
			// Adds a newline only when it is missing, so passing "" writes a blank line.
			if (!s.EndsWith("\n")) s += '\n';
			StatusRTB.AppendText(s);
		}

		private void OnShown(object sender, EventArgs e)
		{
			StatusRTB.Focus();
			CloseButton.Text = Properties.Strings.CancelButtonCaption;

			// The update runs off the UI thread so the form keeps painting and the button stays
			// clickable during copying.
			_Updater = new Thread(DoUpdate);
			_Updater.Start();
		}

		private void DoUpdate()
		{
			WriteLogLineInvoke("-------------> ChromStar 7 Update Installation <-------------");

			string sUpdateFile = GetUpdateFile();

			if (sUpdateFile != null)
			{
				WriteLogLineInvoke("Update file: " + sUpdateFile);
				WriteLogLineInvoke("");
				System.Threading.Thread.Sleep(2000);
				Install(sUpdateFile);
			}
			else
				WriteLogLineInvoke("No update file found...");
		}

		private string GetUpdateFile()
        {
			try
			{
				WriteLogLineInvoke("Searching for available Updates....");

				// If the Update folder is missing, GetFiles throws and the catch returns null, the
				// same result as finding no zip. Only the first returned match is used.
				string[] FileList = System.IO.Directory.GetFiles(Application.StartupPath + "\\Update", "*.zip");

				if(FileList.Length>0)
					return FileList[0];
			}
			catch (Exception)
			{
			}

			return null;

        }

		private void Install(string Archive)
        {
			FastZipEvents events = new FastZipEvents();
			FastZip FastZip = new FastZip(events);
			
			// These handlers fire on the thread calling ExtractZip, which is the worker, so they
			// log through Invoke.
			events.Progress = new ProgressHandler(ProgressHandler);
			events.CompletedFile = new CompletedFileHandler(CompletedFileHandler);
			events.FileFailure = new FileFailureHandler(FileFailureHandler);

			try
			{
				Directory.CreateDirectory(Application.StartupPath + "\\Update\\Install");
			}
			catch (Exception E)
			{
				WriteLogLineInvoke( "Can not create the installation directory: " + E.Message);
				return;
			}

			try
			{
				Directory.CreateDirectory(Application.StartupPath + "\\Update\\Rescue");
			}
			catch (Exception E)
			{
				WriteLogLineInvoke( "Can not create the Rescue directory: " + E.Message);
				return;
			}

			FastZip.Password = "ARCHIVE_PASSWORD_PLACEHOLDER";

			try
			{
				FastZip.ExtractZip(Archive, Application.StartupPath + "\\Update\\Install", "");
			}
			catch(Exception E)
			{
				// There is no return here, so the failure path still reaches cleanup and Finish.
				WriteLogLineInvoke("Extracting Failed" + E.Message);
				_bError = true;
			}

			WriteLogLineInvoke("Installing...");

			if (!_bError)
			{
				//Rescue and move old files

				foreach(string updateFile in _UpdateFiles)
                {
					//Dont touch DADs
					if (!Path.GetDirectoryName(updateFile).Contains("DAD"))
					{
						// Entry names that resolve outside their base folder, such as "..\x.dll",
						// fail one of these checks and are skipped. Top-level entries have an
						// empty directory name and so pass the DAD test above.
						if (!IsInsideFolder(Application.StartupPath + "\\Update\\Install\\" + updateFile, Application.StartupPath + "\\Update\\Install")
							|| !IsInsideFolder(Application.StartupPath + "\\Update\\Rescue\\" + updateFile, Application.StartupPath + "\\Update\\Rescue")
							|| !IsInsideFolder(Application.StartupPath + "\\" + updateFile, Application.StartupPath))
						{
							WriteLogLineInvoke("\tSkipping " + updateFile + " ...path outside the application folder");
							continue;
						}

						//Rescue file
						string SrcFile = Application.StartupPath + "\\" + updateFile;
						// The backup mirrors the relative path under Update\Rescue. A failed
						// backup is only logged, and the file is still installed.
						string DstFile = Application.StartupPath + "\\Update\\Rescue\\" + updateFile;

						try
						{
							Directory.CreateDirectory(Path.GetDirectoryName(DstFile));
							File.Copy(SrcFile, DstFile, true);

							WriteLogLineInvoke("\tRescued: " + DstFile);
						}
						catch (Exception E)
						{
							WriteLogLineInvoke("\tRescueing to \"" + DstFile + "\" failed: " + E.Message);
							//Ignore error? We might not need the file!
						}

						//Move

						SrcFile = Application.StartupPath + "\\Update\\Install\\" + updateFile;
						// A failed copy returns at once, so the Install folder is kept, Finish
						// never runs, and files copied earlier stay replaced.
						DstFile = Application.StartupPath + "\\" + updateFile;

						try
						{
							Directory.CreateDirectory(Path.GetDirectoryName(DstFile));
							File.Copy(SrcFile, DstFile,true);

							WriteLogLineInvoke("\tInstalling " + updateFile + " ...OK");
						}
						catch (Exception E)
						{
							WriteLogLineInvoke("\tInstalling " + updateFile + " ...ERROR -> " + E.Message);
							WriteLogLineInvoke( "Installation failed.... ");
							return;
						}
					}
				}

				// Any exception in this block, such as a missing folder, is swallowed, and
				// completion is still reported.
				try
				{
					if(File.Exists(Application.StartupPath + "\\DADUpdate.txt"))
                    {
						//Get the name of the current DAD
						string lastDAD = File.ReadAllText(Application.StartupPath + "\\DADUpdate.txt");
						// Only the first line is used, with a trailing CR removed. For example,
						// "Pack1\r\nold" gives "Pack1".
						lastDAD = lastDAD.Split('\n')[0].TrimEnd('\r');

						WriteLogLineInvoke("Installing " + lastDAD);

						//Get all files of the last installed DAD
						string[] FileList = Directory.GetFiles(Application.StartupPath + "\\Update\\Install\\" + lastDAD);

						// Each file directly in that folder is copied flat into the application
						// folder, with no rescue copy.
						foreach(string f in FileList)
                        {
							WriteLogLineInvoke("\tInstalling " + Path.GetFileName(f) + " ...OK");
							File.Copy(f, Application.StartupPath + "\\" + Path.GetFileName(f),true);
						}
					}
				}
				catch(Exception E)
				{
					//ignore
                }

				WriteLogLineInvoke("Installation complete.... ");
			}
			else
			{
				WriteLogLineInvoke("Installation failed.... ");
			}

			// Only the extracted copies are deleted; Update\Rescue keeps the backups.
			try
			{
				//Remove Stuff
				Directory.Delete(Application.StartupPath + "\\Update\\Install", true);
			}catch(Exception E)
            {

            }

			// Finish must run on the UI thread because it changes a control.
			this.Invoke(new ThreadStart(this.Finish));

		}

		private void Finish()
		{
			CloseButton.Text = Properties.Strings.FinishButtonCaption;
		}

		/// <summary>
		/// Resolves both paths to absolute form and compares them case-insensitively as a prefix.
		/// For example, "C:\App\Update\Install\..\..\x.dll" becomes "C:\App\x.dll", which is inside
		/// "C:\App" but not inside "C:\App\Update\Install".
		/// </summary>
		private static bool IsInsideFolder(string path, string baseFolder)
		{
			try
			{
				string fullPath = Path.GetFullPath(path);
				// The trailing separator keeps "C:\App" from matching "C:\AppX\file". A path that
				// cannot be resolved counts as outside.
				string root = Path.GetFullPath(baseFolder).TrimEnd('\\', '/') + Path.DirectorySeparatorChar;
				return fullPath.StartsWith(root, StringComparison.OrdinalIgnoreCase);
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Logs the entry name on the first progress event of each entry and a percentage on every
		/// event.
		/// </summary>
		private void ProgressHandler(object sender, ProgressEventArgs e)
		{
			if(_CurrentProsessingFile==null)
            {
				_CurrentProsessingFile = e.Name.Replace('/', '\\');
				WriteLogLineInvoke("Extracting : " + _CurrentProsessingFile);
			}

			WriteLogLineInvoke("\tStatus: " + e.PercentComplete.ToString()+ "%");
		}

		/// <summary>
		/// Records the finished entry and clears the field so the next progress event starts a new
		/// entry.
		/// </summary>
		private void CompletedFileHandler(object sender, ScanEventArgs e)
        {
			_UpdateFiles.Add(_CurrentProsessingFile);
			WriteLogLineInvoke("");
			_CurrentProsessingFile = null;
		}

		private void FileFailureHandler(Object sender, ScanFailureEventArgs e)
        {
			WriteLogLineInvoke("Error: " + e.Name + " Typ: " + e.Exception.Message);
			// Stops extraction at the first failing entry; _bError then blocks the install step.
			e.ContinueRunning = false;
			_bError = true;
		}
		private void CloseButton_Click(object sender, EventArgs e)
		{
			// A worker that is still alive is aborted, also when it is inside Sleep or Invoke.
			if(_Updater.IsAlive)
            {
				try
				{
					_Updater.Abort();
				}catch(Exception E)
                {
					//Cant handel anyway
                }
			}
			// Exits whether the install finished, failed or was aborted.
			Application.Exit();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The button caption set here is replaced in OnShown and again in Finish; the Shown event
		/// wired below starts the update.
		/// </summary>
		private void InitializeComponent()
		{
			this.CloseButton = new System.Windows.Forms.Button();
			this.StatusRTB = new System.Windows.Forms.RichTextBox();
			this.SuspendLayout();
			// 
			// CloseButton
			// 
			this.CloseButton.Location = new System.Drawing.Point(479, 398);
			this.CloseButton.Name = "CloseButton";
			this.CloseButton.Size = new System.Drawing.Size(91, 28);
			this.CloseButton.TabIndex = 1;
			this.CloseButton.Text = "button1";
			this.CloseButton.UseVisualStyleBackColor = true;
			this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
			// 
			// StatusRTB
			// 
			this.StatusRTB.BackColor = System.Drawing.Color.White;
			this.StatusRTB.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.StatusRTB.Location = new System.Drawing.Point(12, 12);
			this.StatusRTB.Name = "StatusRTB";
			this.StatusRTB.ReadOnly = true;
			this.StatusRTB.Size = new System.Drawing.Size(558, 380);
			this.StatusRTB.TabIndex = 2;
			this.StatusRTB.Text = "";
			// 
			// UpdateInstaller
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(576, 434);
			this.Controls.Add(this.StatusRTB);
			this.Controls.Add(this.CloseButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "UpdateInstaller";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "UpdateInstaller";
			this.Shown += new System.EventHandler(this.OnShown);
			this.ResumeLayout(false);
		}
	}
}
