/*
 * Keeps an ordered list of the .cfd files in one directory plus a cursor, so callers can step to
 * the next or previous file and undo a step. The constructor watches that directory, reads a sort
 * mode from a current-user registry value and builds the list around the given file. Each watcher
 * event queues a rescan that re-locates the cursor on the last file handed out and then raises
 * DirectoryChanged. Names beginning with "~" are left out.
 */
using System;
using System.IO;
using System.Collections.Generic;
using Microsoft.Win32;
using System.Threading;

namespace ChrReprocess2
{
    public class ChromSwitcher
    {
        /// <summary>
        /// Pairs a full path with its FileInfo; FileInfo stays null when creating it threw.
        /// </summary>
        public class FileContent
        {
            public string FileName;
            public FileInfo FileInfo;
        }

        #region Private data
        /// <summary>
        /// Zero-based cursor into PathContent; when the wanted name is absent it ends at
        /// PathContent.Length, so with 5 files it is 5, next is unavailable and a previous step
        /// yields the last file.
        /// </summary>
        private int nCurrentIndex;
        private FileContent[] PathContent;
        private FileSystemWatcher SystemWatcher;
        private string _LastReturnFileName;
        private SynchronizationContext _SyncContext;

        /// <summary>
        /// 0 sorts newest creation time first, 1 oldest first, 3 by name descending, and any other
        /// value by name ascending.
        /// </summary>
        private int _nSortMode;
        #endregion //Private data

        #region Construct / Destruct
        public ChromSwitcher(string Filename)
        {
            SystemWatcher = new FileSystemWatcher(Path.GetDirectoryName(Filename), "*.cfd");
            SystemWatcher.IncludeSubdirectories = false;
            SystemWatcher.NotifyFilter = NotifyFilters.FileName;
            // Captured on the constructing thread so that rescans triggered by watcher events run
            // there; it is null outside a UI or similar context.
            _SyncContext = SynchronizationContext.Current;
            SystemWatcher.Renamed += new RenamedEventHandler(SystemWatcher_Renamed);
            SystemWatcher.Changed += new FileSystemEventHandler(SystemWatcher_Changed);
            SystemWatcher.Deleted += new FileSystemEventHandler(SystemWatcher_Deleted);
            SystemWatcher.Created += new FileSystemEventHandler(SystemWatcher_Created);
            SystemWatcher.EnableRaisingEvents = true;

            _nSortMode = 0;
            try
            {
                // CreateSubKey makes the key if absent; a missing value gives 0, and a value that
                // is not an int makes the cast throw, leaving mode 0.
                RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\BRIDEDEX GmbH\JalmeLin");
                _nSortMode = (int)key.GetValue("SortMode", 0);
                key.Close();
            }
            catch (Exception )
            {
            }
            SearchForContent(Filename);
        }

        void SystemWatcher_Created(object sender, FileSystemEventArgs e)
        {
            QueueReload();
        }

        void SystemWatcher_Deleted(object sender, FileSystemEventArgs e)
        {
            QueueReload();
        }

        void SystemWatcher_Changed(object sender, FileSystemEventArgs e)
        {
            QueueReload();
        }

        void SystemWatcher_Renamed(object sender, RenamedEventArgs e)
        {
            QueueReload();
        }

        /// <summary>
        /// Post returns at once, so a burst of events queues one full rescan per event; with no
        /// captured context the rescan runs on the watcher's thread.
        /// </summary>
        private void QueueReload()
        {
            if (_SyncContext != null)
                _SyncContext.Post(delegate { Reload(); }, null);
            else
                Reload();
        }

        /// <summary>
        /// Stops watcher events, so the list is no longer refreshed; nothing in this class turns
        /// them back on.
        /// </summary>
        public void DisableValueView()
        {
            SystemWatcher.EnableRaisingEvents = false;
        }
        #endregion //Construct / Destruct

        #region Public methods
        public event EventHandler DirectoryChanged;
                
        /// <summary>
        /// If the rescan throws, the previous list and cursor are kept and DirectoryChanged is not
        /// raised.
        /// </summary>
        private void Reload()
        {
            try
            {
                SearchForContent(_LastReturnFileName);
            }
            catch (Exception )
            {
                return;
            }
            if (DirectoryChanged != null)
                DirectoryChanged(this, EventArgs.Empty);
        }

        private void SearchForContent(string Filename)
        {
            _LastReturnFileName = Filename;
            try
            {
                string dir = Path.GetFileName(Filename);
                string[] Files = Directory.GetFiles(Path.GetDirectoryName(Filename), "*.cfd");
                List<FileContent> help = new List<FileContent>();
                for (int i = 0; i < Files.Length; i++)
                {
                    if (!Path.GetFileName(Files[i]).StartsWith("~"))
                    {
                        FileContent c = new FileContent();
                        c.FileName = Files[i];
                        try
                        {
                            c.FileInfo = new FileInfo(Files[i]);
                        }
                        catch (Exception )
                        {
                        }
                        help.Add(c);
                    }
                }
                PathContent = help.ToArray();
                try
                {
                    // A sort failure, such as a null FileInfo under a time sort, is swallowed,
                    // leaving the array in whatever order it reached.
                    if ( _nSortMode == 0 || _nSortMode == 1)
                        SortByTime(PathContent, _nSortMode == 1);
                    else SortByName(PathContent, _nSortMode == 3);
                }
                catch (Exception )
                {
                }
                // Exact, case-sensitive path match; if nothing matches, the cursor ends at
                // PathContent.Length.
                nCurrentIndex = 0;
                while (nCurrentIndex < PathContent.Length)
                {
                    if (PathContent[nCurrentIndex].FileName == Filename)
                        break;
                    nCurrentIndex++;
                }
            }
            catch (Exception )
            {
                // Any failure reading the directory is replaced by a plain Exception carrying the
                // path.
                throw new Exception("Failure while ready the Directory from Path: " + Filename);
            }
        }

        /// <summary>
        /// Sorts in place by full path, ignoring case: each pass i swaps in any later entry that
        /// orders before slot i. Ascending on b, A, c: i=0 swaps b with A, giving A, b, c.
        /// </summary>
        private void SortByName(FileContent[] content, bool bDesc)
        {
            FileContent temp;
            for (int i = 0; i < content.Length; i++)
            {
                for (int j = i; j < content.Length; j++)
                {
                    if (!bDesc)
                    {
                        if ( string.Compare(content[i].FileName, content[j].FileName, true) > 0)
                        {
                            temp = content[i];
                            content[i] = content[j];
                            content[j] = temp;
                        }
                    }

                    else 
                    {
                        if (string.Compare(content[i].FileName, content[j].FileName, true) < 0)
                        {
                            temp = content[i];
                            content[i] = content[j];
                            content[j] = temp;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Same exchange pattern on creation ticks: without bDesc, larger ticks move forward,
        /// giving newest first; with bDesc, oldest comes first. A null FileInfo throws here.
        /// </summary>
        private void SortByTime(FileContent[] content, bool bDesc)
        {
            FileContent temp;
            for (int i = 0; i < content.Length; i++)
            {
                for (int j = i; j < content.Length; j++)
                {
                    if (!bDesc)
                    {
                        if (content[i].FileInfo.CreationTime.Ticks < content[j].FileInfo.CreationTime.Ticks)
                        {
                            temp = content[i];
                            content[i] = content[j];
                            content[j] = temp;
                        }
                    }

                    else
                    {
                        if (content[i].FileInfo.CreationTime.Ticks > content[j].FileInfo.CreationTime.Ticks)
                        {
                            temp = content[i];
                            content[i] = content[j];
                            content[j] = temp;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Moves the cursor by exact path match without rescanning; an unknown name still becomes
        /// the rescan target and leaves the cursor at PathContent.Length.
        /// </summary>
        public void Select(string FileName)
        {
            _LastReturnFileName = FileName;
            nCurrentIndex = 0;
            while (nCurrentIndex < PathContent.Length)
            {
                if (PathContent[nCurrentIndex].FileName == FileName)
                    return;
                nCurrentIndex++;
            }
        }

        public FileContent[] CurrentDirectory
        {
            get {return PathContent; }
        }

        /// <summary>
        /// Advances only when a later entry exists; otherwise it returns false and the cursor stays
        /// put.
        /// </summary>
        public bool TryGetNextFile(out string Filename)
        {
            Filename = null;
            if (nCurrentIndex < PathContent.Length - 1)
            {
                Filename = PathContent[++nCurrentIndex].FileName;
                _LastReturnFileName = Filename;
                return true;
            }
            else 
                return false;
        }

        /// <summary>
        /// Steps the cursor back to undo a successful TryGetNextFile; it does not check range or
        /// reset the rescan target.
        /// </summary>
        public void NextActionAborded()
        {
            nCurrentIndex--;
        }

        public void PrevActionAborded()
        {
            nCurrentIndex++;
        }

        public bool TryGetPrevFile(out string Filename)
        {
            Filename = null;
            if (nCurrentIndex > 0)
            {
                Filename = PathContent[--nCurrentIndex].FileName;
                _LastReturnFileName = Filename;
                return true;
            }
            else 
                return false;
        }
        #endregion //Public methods

        #region Public properties
        public bool PrevFileAvailable
        {
            get { return nCurrentIndex > 0; }
        }

        public bool NextFileAvailable
        {
            get { return nCurrentIndex < PathContent.Length - 1; }
        }

        public int FileCount
        {
            get { return PathContent.Length; }
        }
                
        /// <summary>
        /// One-based position for display; shows FileCount + 1 when the current name was not found.
        /// </summary>
        public int CurrentFileNo
        {
            get {return nCurrentIndex + 1; }
        }
        #endregion //Public properties
}
}
