/*
 * A user control for picking files. The user chooses a folder in a text box, sees the files in it
 * that match the current extension filter, and builds a second list of chosen files whose full
 * paths are read back through SelectedFiles. Any change to the folder text reaches
 * OnDirTextChanged and DisplayFoulderContent, which empty both lists and list the folder again. So
 * a new folder always discards earlier choices, and files added from a method must be added after
 * the listing. Files move to the chosen list by double-click or the Add button, without duplicate
 * paths. When result mode is on and the user level forbids local files, paths on fixed drives are
 * refused.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Resources;
using System.Reflection;
using System.Runtime.InteropServices;

using System.IO;
using System.Text.RegularExpressions;

using EvtaVan;
using SolbeVo;

namespace ChrCalib
{
	public class FileSelectionSheet : System.Windows.Forms.UserControl, ColorizibalePanel
	{
		/// <summary>
		/// Joined with RegistryRecentFileFoulder to form the key under HKEY_CURRENT_USER;
		/// RegistryRecentFileEntry is the value name that holds the last browsed folder.
		/// </summary>
		private const string RegistryBase = @"Software\BRIDEDEX GmbH\";
		private const string RegistryRecentFileFoulder = @"\RecentFiles";
		private const string RegistryRecentFileEntry = @"BatchLastFileSelection";

		private System.Resources.ResourceManager rm  = new System.Resources.ResourceManager("ChrCalib.Strings.Strings", typeof(FileColumnsSheet).Assembly);
		
		

		/// <summary>
		/// Area filled with BackgroundBrush in OnPaint; it is computed from Bounds in the
		/// constructor and again on every scroll.
		/// </summary>
		private System.Drawing.Region BackGroundPanel;
		private System.Drawing.Brush BackgroundBrush;


		/// <summary>
		/// Full path of the method file last opened with the method button; also set through the
		/// LoadedMethod property.
		/// </summary>
		private string _LoadedMethod;

		/// <summary>
		/// Wildcard pattern passed to Directory.GetFiles when the folder is listed; it starts as
		/// *.cfd and the Select... methods change it.
		/// </summary>
		private string _FileFilter;

		/// <summary>
		/// Win32 call that returns the kind of drive for a root path such as "C:\"; the checks here
		/// only compare the result with DRIVE_FIXED.
		/// </summary>
		[DllImport("kernel32.dll")]
		public static extern DriveType GetDriveType(
                [MarshalAs(UnmanagedType.LPStr)] string lpRootPathName);

		private ChromUser _LoggedUser;
		/// <summary>
		/// When true, folders on fixed drives are refused if the user level sets
		/// bNotAllowedToEditLocalFiles.
		/// </summary>
		private bool _bIsResultAction;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label DirLabel;
		private System.Windows.Forms.TextBox DirectoryPathEBox;
		private System.Windows.Forms.Button DirSelectionButton;
		private System.Windows.Forms.ListView DirectoryContentLV;
		private System.Windows.Forms.ListView SlectedFileView;
		private System.Windows.Forms.Button AddButton;
		private System.Windows.Forms.Panel DirectoryPanel;
		private System.Windows.Forms.ImageList ItemImages;
		private System.Windows.Forms.Button FilesFromMethodButton;

		public FileSelectionSheet(ChromUser user)
		{
			
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			this.DoubleBuffered=true;

			_LoggedUser = user;
			_bIsResultAction = false;

			
			BackGroundPanel = WizardSheetControler.CalculateGraficPanel(this.Bounds);
			BackgroundBrush = new SolidBrush(Color.Gray);

			_FileFilter = "*.cfd";


			_LoadedMethod = null;


			// Null when no folder was ever saved or the registry read failed; in that case both
			// lists stay empty.
			string LastOpenedDir = this.LoadLastOpenedFileName();
			if(LastOpenedDir !=null)
			{
				this.DirectoryPathEBox.Text = LastOpenedDir;
				this.DisplayFoulderContent(LastOpenedDir);
			}
			DirectoryContentLV.Location = new Point(DirectoryContentLV.Location.X,DirectoryContentLV.Location.Y-1);
		

			

		}



		/// <summary>
		/// The numeric values must match those returned by GetDriveType, because the call's result
		/// is read directly as this enum.
		/// </summary>
		public enum DriveType
	{
		DRIVE_UNKNOWN = 0,
		DRIVE_NO_ROOT_DIR = 1,
		DRIVE_REMOVABLE = 2,
		DRIVE_FIXED = 3,
		DRIVE_REMOTE = 4,
		DRIVE_CDROM = 5,
		DRIVE_RAMDISK = 6
	}

		/// <summary>
		/// Turning result mode on with a restricted user and a local folder clears the text.
		/// Through OnDirTextChanged this empties both lists, because listing an empty path fails
		/// after the lists have been cleared.
		/// </summary>
		public void IsResultAction(bool bIsResultAcion)
		{
			_bIsResultAction = bIsResultAcion;

			//now test if pathis already a local path, but its not allowed --> clear
			if(_bIsResultAction && _LoggedUser.UserLevel.bNotAllowedToEditLocalFiles && Directory.Exists(this.DirectoryPathEBox.Text) && GetDriveType(Path.GetPathRoot(this.DirectoryPathEBox.Text)) == DriveType.DRIVE_FIXED)
			{
				this.DirectoryPathEBox.Text = "";
			}

		}

		/// <summary>
		/// The dialog opens at the current folder if it exists. A refused local folder shows an
		/// error and keeps the old path. Only an accepted folder is written to the registry, so the
		/// next construction restores it.
		/// </summary>
		private void OnBrowseDir(object sender, System.EventArgs e)
		{
			
			try
			{
				FolderBrowserDialog dlg = new FolderBrowserDialog();
				dlg.ShowNewFolderButton = false;
				dlg.Description = rm.GetString("OpenChromatogramFoulderDescription");


				if(Directory.Exists(this.DirectoryPathEBox.Text) )
				{
					dlg.SelectedPath = this.DirectoryPathEBox.Text;
				}
				
			
				if(dlg.ShowDialog(this)== DialogResult.OK)
				{
					//local path not allowed
					
					if(_bIsResultAction && _LoggedUser.UserLevel.bNotAllowedToEditLocalFiles && Directory.Exists(dlg.SelectedPath)&& GetDriveType(Path.GetPathRoot(dlg.SelectedPath)) == DriveType.DRIVE_FIXED)
					{
						MessageBox.Show(this,
							rm.GetString("LocalPathNotAllowed"), 
							"Batch-Wizard",
							MessageBoxButtons.OK, 
							MessageBoxIcon.Error);
						return;
					}
					this.DirectoryPathEBox.Text = dlg.SelectedPath;
					this.DisplayFoulderContent(DirectoryPathEBox.Text);
				
					
					
					
					this.SaveOpenedFileName(dlg.SelectedPath);
				}
			}
			catch(Exception)
			{
			}
		}

		private void SaveOpenedFileName(string Path)
		{
			try
			{
				RegistryKey key = Registry.CurrentUser.CreateSubKey(RegistryBase+RegistryRecentFileFoulder);
				key.SetValue(RegistryRecentFileEntry, Path);
				key.Close();
			}
			catch(Exception)
			{
			}
		}

		/// <summary>
		/// CreateSubKey opens the key or creates it on first run. A missing value comes back as
		/// null, and the cast keeps null.
		/// </summary>
		private string LoadLastOpenedFileName()
		{
			object Entry = null;
			try
			{
				RegistryKey key = Registry.CurrentUser.CreateSubKey(RegistryBase+RegistryRecentFileFoulder);
				Entry = key.GetValue(RegistryRecentFileEntry);
				key.Close();
			}
			catch(Exception)
			{
				return null;
			}
			return (string)Entry;
		}		


		public void SetBackgroundBrush(System.Drawing.Brush b)
		{
			this.BackgroundBrush = b;
			this.Invalidate();
		}

		

		protected override void OnScroll(ScrollEventArgs se)
		{
			//create the new Paninting Area:
			this.BackGroundPanel = WizardSheetControler.CalculateGraficPanel(this.Bounds);
		}
		
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
			
			
			try
			{
				if(this.BackGroundPanel != null)
				{
					e.Graphics.FillRegion(BackgroundBrush, this.BackGroundPanel);
				}
			}
			catch(Exception)
			{
			}
		}


		/// <summary>
		/// Both lists are cleared before GetFiles runs, so a bad or empty path ends with two empty
		/// lists. The exception is swallowed. Each item shows the file name and keeps the full path
		/// in Tag, which is what duplicate checks and SelectedFiles read.
		/// </summary>
		private void DisplayFoulderContent(string Path)
		{
			try
			{
				
				this.DirectoryContentLV.Items.Clear();
				this.SlectedFileView.Items.Clear();
				ListViewItem item;

				string[] FilesToCopy = Directory.GetFiles(Path, _FileFilter);
				foreach(string FilePath in FilesToCopy)
				{
					item = new ListViewItem();
					item.Text = System.IO.Path.GetFileName(FilePath);
					item.Tag = FilePath;
					item.ImageIndex = 0;

					DirectoryContentLV.Items.Add(item);
				}
				
				
			}
			catch
			{
			}
			
		}

		public void SelectChromStarChromatogram()
		{
			
			
			
			_FileFilter ="*.cfd";

			//actualize directory content
			DisplayFoulderContent(DirectoryPathEBox.Text);
		}

		/// <summary>
		/// The method button is hidden for this format because AddFilesFromMethod only looks for
		/// *.cfd files.
		/// </summary>
		public void SelectChromStar6Chromatogram()
		{
			
			FilesFromMethodButton.Hide();
			_FileFilter ="*.sli";

			//actualize directory content
			DisplayFoulderContent(DirectoryPathEBox.Text);
		}

		public void SelectChromStar6DAD()
		{
		
			FilesFromMethodButton.Hide();
			_FileFilter ="*.dad";

			//actualize directory content
			DisplayFoulderContent(DirectoryPathEBox.Text);
		}

		private void OnFileListDClicked(object sender, System.EventArgs e)
		{
			CopyFilesFromContentList();
		}

		

		/// <summary>
		/// The selection is copied into an array first. Each file is added only if no chosen item
		/// already has the same path in Tag, found by a linear scan. A clone is added because a
		/// ListViewItem can belong to only one ListView at a time.
		/// </summary>
		private void CopyFilesFromContentList()
		{
			//copy all items form the Direcory list view to the selected file list view
			bool bAdd;
			ListViewItem[] SelectedItems = new ListViewItem[DirectoryContentLV.SelectedItems.Count];
			DirectoryContentLV.SelectedItems.CopyTo(SelectedItems,0);
			for (int i = 0; i<SelectedItems.Length; i++)
			{
				bAdd = true;
				//check in list if this item already exists in the target list
			
				for(int j=0;j<this.SlectedFileView.Items.Count;j++)
				{
					if(this.SlectedFileView.Items[j].Tag is string && (string)this.SlectedFileView.Items[j].Tag == ((string)this.DirectoryContentLV.SelectedItems[i].Tag))
					{
						bAdd = false;
						break;
					}
				}
				
				//add to target list if not already exits
				if(bAdd)
					this.SlectedFileView.Items.Add((ListViewItem)this.DirectoryContentLV.SelectedItems[i].Clone());
			}
		}

		private void AddButton_Click(object sender, System.EventArgs e)
		{
			CopyFilesFromContentList();
		}

		/// <summary>
		/// The selection is copied into an array before removal, since removing items changes the
		/// live SelectedItems collection while it is being walked.
		/// </summary>
		private void OnSelectefilesListKeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			ListViewItem[] SelectedItems = new ListViewItem[SlectedFileView.SelectedItems.Count];
			SlectedFileView.SelectedItems.CopyTo(SelectedItems,0);
			if(e.KeyCode == Keys.Delete)
			{
				foreach(ListViewItem SelectedItem in SelectedItems)
				{
					SlectedFileView.Items.Remove(SelectedItem);
				}
			}
			
		}

		/// <summary>
		/// Runs on every change to the text, including each keystroke and every assignment from
		/// code. For a restricted local folder the lists are emptied and nothing is listed.
		/// </summary>
		private void OnDirTextChanged(object sender, System.EventArgs e)
		{
			try
			{
				if(_bIsResultAction && _LoggedUser.UserLevel.bNotAllowedToEditLocalFiles && Directory.Exists(DirectoryPathEBox.Text) && GetDriveType(Path.GetPathRoot(DirectoryPathEBox.Text)) == DriveType.DRIVE_FIXED)
				{
					this.DirectoryContentLV.Items.Clear();
					this.SlectedFileView.Items.Clear();
					return;
				}
				this.DisplayFoulderContent(DirectoryPathEBox.Text);
			}
			catch(Exception)
			{
			}
			
	
		}



		/// <summary>
		/// Full paths in the order shown in the chosen list; an empty array when nothing is chosen.
		/// </summary>
		public string[] SelectedFiles
		{
			get
			{
				string[] Result = new string[SlectedFileView.Items.Count];
				for(int i=0;i<SlectedFileView.Items.Count;i++)
				{
					Result[i] = (string)SlectedFileView.Items[i].Tag;
				}
				return Result;
			}
		}

		/// <summary>
		/// Null unless the text names an existing folder, so callers cannot get a half-typed path.
		/// </summary>
		public string SelectedFoulder
		{
			get
			{
				if(Directory.Exists(this.DirectoryPathEBox.Text))
				{
					return DirectoryPathEBox.Text;
				}
				return null;
			}
		}

		/// <summary>
		/// Listing the folder clears the chosen list first; the copy then adds whatever is selected
		/// in the directory list.
		/// </summary>
		public void LoadContent(string path)
		{
			this.DirectoryPathEBox.Text = path;
			this.DisplayFoulderContent(path);

			this.CopyFilesFromContentList();
		}

		/// <summary>
		/// Empties only the chosen list; the directory listing and the folder text stay as they
		/// are.
		/// </summary>
		public void CleanUpFiles()
		{
		
			SlectedFileView.Items.Clear();
		}
		



		/// <summary>
		/// The folder is set and listed before files are added from the method, because listing
		/// clears the chosen list and would otherwise wipe them.
		/// </summary>
		private void OnClickLoadFilesFromMetButton(object sender, System.EventArgs e)
		{
			try
			{
				OpenFileDialog dlg = new OpenFileDialog();
				dlg.Filter = "Method files (*.met)|*.met";
				if(dlg.ShowDialog(this) == DialogResult.OK)
				{ 
					DirectoryPathEBox.Text = Path.GetDirectoryName(dlg.FileName);
					DisplayFoulderContent(DirectoryPathEBox.Text);
					this._LoadedMethod = dlg.FileName;
				
					AddFilesFromMethod(dlg.FileName);
				}

			}
			catch(Exception)
			{
			}
		}

		/// <summary>
		/// Lists the *.cfd files in the method's folder and, if the method loads and its ASFlag is
		/// set, walks each autosampler table row. For each row it adds every file that passes the
		/// filters the method enables: the custom name inside the file name, the base method name
		/// inside the path, and the row number. A load failure throws and is swallowed, so nothing
		/// is added. Files already chosen are not checked for duplicates.
		/// </summary>
		public void AddFilesFromMethod(string MethodPath)
		{
			try
			{
				SolbeVo.Method.MethodContainer _LoadedMethod = new SolbeVo.Method.MethodContainer();
				ListViewItem NewItem;

				string[] Files = Directory.GetFiles(Path.GetDirectoryName(MethodPath), "*.cfd");
				if(_LoadedMethod.Load(MethodPath) != 0)
				{
					throw new Exception("no Method avaible");
				}
				if(_LoadedMethod.Info.ASFlag == true)
				{
					//add file names:
					for(int nbAS=0;nbAS<_LoadedMethod.AutosamplerTable.Count;nbAS++)
					{
						//now find all files that can keep this context
						for(int i=0;i<Files.Length;i++)
						{
							if(Files[i].Length == 0)
							{
								continue;
							}
							if(_LoadedMethod.Info.UseCostumFileName) 

							{
								if(!Path.GetFileName(Files[i]).Contains(_LoadedMethod.Info.UserdefinedName))
								{
									continue;
								}
							}
							if(_LoadedMethod.Info.DisplayFilenameMethodFile)
							{
								if(!Files[i].Contains(Path.GetFileNameWithoutExtension(_LoadedMethod.BaseMethod)))
								{
									continue;
								}

							} 
							if(_LoadedMethod.Info.DisplayFilenameASLineNo)
							{
								// nbAS is zero-based, so table row 0 looks for "1" as a standalone
								// number in the file name without its extension.
								if(!Regex.IsMatch(Path.GetFileNameWithoutExtension(Files[i]), @"(?<!\d)" + (nbAS+1).ToString() + @"(?!\d)"))
								{
									continue;
								}

							}
							NewItem = new ListViewItem(Path.GetFileName(Files[i]));
							NewItem.Tag = Files[i];
							NewItem.ImageIndex =0;
							this.SlectedFileView.Items.Add(NewItem);
							// Blanking the entry makes the length check skip it later, so each
							// file goes to the first row that matches. For example, "Run_2.cfd" is
							// taken by row index 1 and not checked again.
							Files[i]="";
						}
					}
				}
			}
			catch(Exception)
			{
			}
		}

		public string LoadedMethod
		{
			get{return _LoadedMethod;}
			set{_LoadedMethod = value;}
		}

		private void OnDirectoryListKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Ctrl+A selects every file in the directory list by setting Selected on each item.
			if(e.KeyCode == Keys.A && e.Modifiers == Keys.Control)
			{
				for(int i=0;i<DirectoryContentLV.Items.Count;i++)
				{
					DirectoryContentLV.Items[i].Selected = true;
				}
			}
		}

		private void OnDirectoryListKeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Connects TextChanged on the path box to OnDirTextChanged. Because of this, every
		/// assignment to the text from code in this class also lists the folder again.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileSelectionSheet));
			this.DirLabel = new System.Windows.Forms.Label();
			this.DirectoryPathEBox = new System.Windows.Forms.TextBox();
			this.DirectoryContentLV = new System.Windows.Forms.ListView();
			this.ItemImages = new System.Windows.Forms.ImageList(this.components);
			this.SlectedFileView = new System.Windows.Forms.ListView();
			this.AddButton = new System.Windows.Forms.Button();
			this.DirectoryPanel = new System.Windows.Forms.Panel();
			this.FilesFromMethodButton = new System.Windows.Forms.Button();
			this.DirSelectionButton = new System.Windows.Forms.Button();
			this.DirectoryPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// DirLabel
			// 
			resources.ApplyResources(this.DirLabel, "DirLabel");
			this.DirLabel.Name = "DirLabel";
			// 
			// DirectoryPathEBox
			// 
			resources.ApplyResources(this.DirectoryPathEBox, "DirectoryPathEBox");
			this.DirectoryPathEBox.Name = "DirectoryPathEBox";
			this.DirectoryPathEBox.TextChanged += new System.EventHandler(this.OnDirTextChanged);
			// 
			// DirectoryContentLV
			// 
			resources.ApplyResources(this.DirectoryContentLV, "DirectoryContentLV");
			this.DirectoryContentLV.LargeImageList = this.ItemImages;
			this.DirectoryContentLV.Name = "DirectoryContentLV";
			this.DirectoryContentLV.SmallImageList = this.ItemImages;
			this.DirectoryContentLV.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.DirectoryContentLV.UseCompatibleStateImageBehavior = false;
			this.DirectoryContentLV.View = System.Windows.Forms.View.List;
			this.DirectoryContentLV.DoubleClick += new System.EventHandler(this.OnFileListDClicked);
			this.DirectoryContentLV.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnDirectoryListKeyUp);
			this.DirectoryContentLV.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnDirectoryListKeyDown);
			// 
			// ItemImages
			// 
			this.ItemImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ItemImages.ImageStream")));
			global::ChrCalib.Properties.Resources.FillBlank(this.ItemImages, 1);
			this.ItemImages.TransparentColor = System.Drawing.Color.Transparent;
			this.ItemImages.Images.SetKeyName(0, "CFD.ico");
			// 
			// SlectedFileView
			// 
			resources.ApplyResources(this.SlectedFileView, "SlectedFileView");
			this.SlectedFileView.LargeImageList = this.ItemImages;
			this.SlectedFileView.Name = "SlectedFileView";
			this.SlectedFileView.SmallImageList = this.ItemImages;
			this.SlectedFileView.UseCompatibleStateImageBehavior = false;
			this.SlectedFileView.View = System.Windows.Forms.View.List;
			this.SlectedFileView.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnSelectefilesListKeyUp);
			// 
			// AddButton
			// 
			resources.ApplyResources(this.AddButton, "AddButton");
			this.AddButton.Name = "AddButton";
			this.AddButton.UseVisualStyleBackColor = true;
			this.AddButton.Click += new System.EventHandler(this.AddButton_Click);
			// 
			// DirectoryPanel
			// 
			this.DirectoryPanel.Controls.Add(this.FilesFromMethodButton);
			this.DirectoryPanel.Controls.Add(this.DirSelectionButton);
			this.DirectoryPanel.Controls.Add(this.DirectoryPathEBox);
			this.DirectoryPanel.Controls.Add(this.DirLabel);
			resources.ApplyResources(this.DirectoryPanel, "DirectoryPanel");
			this.DirectoryPanel.Name = "DirectoryPanel";
			// 
			// FilesFromMethodButton
			// 
			this.FilesFromMethodButton.Image = ChrCalib.Properties.Resources.OpenASFiles;
			resources.ApplyResources(this.FilesFromMethodButton, "FilesFromMethodButton");
			this.FilesFromMethodButton.Name = "FilesFromMethodButton";
			this.FilesFromMethodButton.UseVisualStyleBackColor = true;
			this.FilesFromMethodButton.Click += new System.EventHandler(this.OnClickLoadFilesFromMetButton);
			// 
			// DirSelectionButton
			// 
			resources.ApplyResources(this.DirSelectionButton, "DirSelectionButton");
			this.DirSelectionButton.Image = ChrCalib.Properties.Resources.open;
			this.DirSelectionButton.Name = "DirSelectionButton";
			this.DirSelectionButton.UseVisualStyleBackColor = true;
			this.DirSelectionButton.Click += new System.EventHandler(this.OnBrowseDir);
			// 
			// FileSelectionSheet
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.DirectoryPanel);
			this.Controls.Add(this.AddButton);
			this.Controls.Add(this.SlectedFileView);
			this.Controls.Add(this.DirectoryContentLV);
			this.DoubleBuffered = true;
			this.Name = "FileSelectionSheet";
			this.DirectoryPanel.ResumeLayout(false);
			this.DirectoryPanel.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
