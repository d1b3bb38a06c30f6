using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using RALRONEX;
using SolbeVo.Sequence;
using EvtaVan;

namespace ChrRuntime
{
    /// <summary>
    /// Loads a sequence file and steps through its lines, keeping the current method loaded.
    /// </summary>
    public partial class SequenceProcess
    {
        private string _LoadedSequenceFile;
        private Sequence _Sequence;
        private Sequence _UpdateSequence;
        private MethodProcess _MethodProcess;
        private bool _bUseChannelConversion;
        private FileSystemWatcher _SequenceWatcher;
        private bool _bSequenceChanged;
        private bool _bResumtEnableRaisingEvents;
        private ChromUser _LoggedUser;
        private ConfigFileReader _Config;
        private MainForm _OwnerForm;
        private int _SequenceNo;

        /// <summary>
        /// Builds the method runner up front and wires the file watcher, but watching only begins
        /// once a sequence is loaded. Only last-write changes raise events.
        /// </summary>
        public SequenceProcess(ChrRuntime.DeviceControl.DeviceControl HPLC, ConfigFileReader Config, RuntimePlugInControler PlugInControler, MainForm Owner, ChromUser User)
        {
            _Sequence = new Sequence();
            _LoadedSequenceFile = null;
            _UpdateSequence = null;
            _LoggedUser = User;
            _Config = Config;
            _OwnerForm = Owner;
            _bSequenceChanged = false;
            _bResumtEnableRaisingEvents = false;
            _MethodProcess = new MethodProcess(HPLC, Config, PlugInControler, Owner, User);
            _SequenceWatcher = new FileSystemWatcher();
            _SequenceWatcher.Changed += new FileSystemEventHandler(OnSequenceFileChanged);
            _SequenceWatcher.NotifyFilter = NotifyFilters.LastWrite;
        }

        /// <summary>
        /// Points the watcher at the loaded sequence file. Events are turned off before Path and
        /// Filter change and on again after; any failure, such as a null file name, leaves watching
        /// off without an error.
        /// </summary>
        private void StartSequenceWatch()
        {
            try
            {
                if (_SequenceWatcher.EnableRaisingEvents)
                    _SequenceWatcher.EnableRaisingEvents = false;
                _SequenceWatcher.Path = Path.GetDirectoryName(_LoadedSequenceFile);
                _SequenceWatcher.Filter = Path.GetFileName(_LoadedSequenceFile);
                _SequenceWatcher.EnableRaisingEvents = true;
            }
            catch (Exception)
            {
            }
        }

        private void StopSequenceWatch()
        {
            try
            {
                _SequenceWatcher.EnableRaisingEvents = false;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Remembers whether watching was on so that ResumeFileWatch restores that same state
        /// rather than always turning it on.
        /// </summary>
        public void PauseFileWatch()
        {
            _bResumtEnableRaisingEvents = _SequenceWatcher.EnableRaisingEvents;
            if (_SequenceWatcher.EnableRaisingEvents)
                _SequenceWatcher.EnableRaisingEvents = false;
        }

        public void ResumeFileWatch()
        {
            _SequenceWatcher.EnableRaisingEvents = _bResumtEnableRaisingEvents;
        }

        /// <summary>
        /// Only sets a flag and tells the owner form; the file is not reread here. The watcher may
        /// call this on a worker thread.
        /// </summary>
        private void OnSequenceFileChanged(object sender, FileSystemEventArgs e)
        {
            _bSequenceChanged = true;
            _OwnerForm.OnMethodChanged();
        }

        public bool NextSequenceAvailable
        {
            // True while at least one line is left after the current one.
            get { return _SequenceNo + 1 < _Sequence.Sequences.Count; }
        }

        /// <summary>
        /// Moves to the next line. The method is reloaded only when its file path differs from the
        /// one already loaded, but the executable method is always rebuilt, since line settings can
        /// differ for the same method.
        /// </summary>
        public void LoadNextMethod()
        {
            _SequenceNo++;
            if (_MethodProcess.LoadedFileName != _Sequence.Sequences[_SequenceNo].Method)
            {
                _MethodProcess.LoadMethod(GetChromatogramOutputDirectory(), _Sequence.Sequences[_SequenceNo].Method);
                if (_bUseChannelConversion)
                    _MethodProcess.DoChannelConverion();
            }
            GenerateExecutableMethod();
        }

        /// <summary>
        /// Rebuilds the executable method if the method file needs reloading or a replacement
        /// sequence is pending. A pending sequence replaces the current one exactly once.
        /// </summary>
        public void UpdateSequenceIfNessesary()
        {
            bool bUpdate = false;
            if (_MethodProcess.UpdateMethodIsNessesary())
                bUpdate = true;
            if (_UpdateSequence != null)
            {
                _Sequence = _UpdateSequence;
                _UpdateSequence = null;
                bUpdate = true;
            }
            if (bUpdate)
                GenerateExecutableMethod();
        }

        public bool SequenceChanged
        {
            get { return _bSequenceChanged; }
        }

        /// <summary>
        /// Loads the file, turns line paths into full paths, then runs the conflict check. A
        /// cancelled check throws SequenceCanceledException before any method is loaded or any
        /// watch started. An empty sequence fails at the first line index.
        /// </summary>
        public void LoadSequence(string FileName, int nCheckStartVialInjection, int nCheckStartInjection, int nCheckStartSequenceLine)
        {
            _Sequence.Sequences.Clear();
            _Sequence.Load(FileName);
            UpdateRelativeFilePathes(_Sequence, Path.GetDirectoryName(FileName));
            _LoadedSequenceFile = FileName;
            _SequenceNo = 0;
            _bSequenceChanged = false;
            _UpdateSequence = null;
            if (!CheckSequence(nCheckStartVialInjection, nCheckStartInjection, nCheckStartSequenceLine))
                throw new SequenceCanceledException();

            // Reset again because CheckSequence may have swapped in a corrected sequence from the
            // conflict form.
            _SequenceNo = 0;
            _MethodProcess.LoadMethod(GetChromatogramOutputDirectory(), _Sequence.Sequences[_SequenceNo].Method);
            // The user's answer is kept for the whole sequence, so later method loads convert
            // channels without asking again.
            _bUseChannelConversion = false;
            if (_MethodProcess.NeedChannelConvertsion()
                && MessageBox.Show(ResourceControl.GetString("ChannelConvertionMessage"), ResourceControl.GetString("GeneralMessageBoxTitle"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                _bUseChannelConversion = true;
                _MethodProcess.DoChannelConverion();
            }
            GenerateExecutableMethod();
            StartSequenceWatch();
        }

        /// <summary>
        /// Uses the current line's method folder or the sequence file's folder, depending on the
        /// sequence's setting. Depends on _SequenceNo being set first.
        /// </summary>
        private string GetChromatogramOutputDirectory()
        {
            if (_Sequence.ChromatogramGeneration == ChromatogramOutput.ToMethod)
                return Path.GetDirectoryName(_Sequence.Sequences[_SequenceNo].Method);
            return Path.GetDirectoryName(_LoadedSequenceFile);
        }

        /// <summary>
        /// A method name without an extension gets ".met", and a relative path is resolved against
        /// the sequence folder. For example "Run1" in C:\Seq becomes C:\Seq\Run1.met.
        /// </summary>
        private static void UpdateRelativeFilePathes(Sequence seq, string SequenceDirectory)
        {
            for (int i = 0; i < seq.Sequences.Count; i++)
            {
                if (!Path.HasExtension(seq.Sequences[i].Method))
                    seq.Sequences[i].Method += ".met";
                if (!Path.IsPathRooted(seq.Sequences[i].Method))
                    seq.Sequences[i].Method = Path.Combine(SequenceDirectory, seq.Sequences[i].Method);
            }
        }

        /// <summary>
        /// Returns false only when conflicts exist and the user does not confirm the dialog. A
        /// corrected sequence from the dialog replaces the current one.
        /// </summary>
        public bool CheckSequence(int nCheckStartVialInjection, int nCheckStartInjection, int nCheckStartSequenceLine)
        {
            List<SequenceConflicts> conflicts = GetSequenceConflicts(_LoadedSequenceFile, _Sequence, nCheckStartVialInjection, nCheckStartInjection, nCheckStartSequenceLine);
            if (conflicts.Count > 0)
            {
                SequenceConflictedForm form = new SequenceConflictedForm(_LoadedSequenceFile, _Config.Filename, conflicts, _LoggedUser);
                if (form.ShowDialog(_OwnerForm) != DialogResult.OK)
                    return false;
                if (form.UpdateSequence != null)
                    _Sequence = form.UpdateSequence;
            }
            return true;
        }

        private void GenerateExecutableMethod()
        {
            GenerateExecutableMethod(_Sequence.Sequences[_SequenceNo], _MethodProcess.GetMethod());
        }

        public string ReportFile
        {
            get { return _Sequence.Sequences[_SequenceNo].Report; }
        }

        /// <summary>
        /// Acts only when the changed file is the loaded method. Channel conversion is redone
        /// before the rebuild.
        /// </summary>
        public void ReloadExecutiveMethod(string FileName)
        {
            if (FileName == _MethodProcess.LoadedFileName)
            {
                if (_bUseChannelConversion)
                    _MethodProcess.DoChannelConverion();
                GenerateExecutableMethod();
            }
        }

        public MethodProcess CurrentMethodProcess
        {
            get { return _MethodProcess; }
        }

        public Sequence CurrentSequenceProcess
        {
            get { return _Sequence; }
        }

        public int CurrentSequencePart
        {
            get { return _SequenceNo; }
            // Jumps to any line with the same reload rule as LoadNextMethod. The value is not
            // range checked.
            set
            {
                _SequenceNo = value;
                if (_MethodProcess.LoadedFileName != _Sequence.Sequences[_SequenceNo].Method)
                {
                    _MethodProcess.LoadMethod(GetChromatogramOutputDirectory(), _Sequence.Sequences[_SequenceNo].Method);
                    if (_bUseChannelConversion)
                        _MethodProcess.DoChannelConverion();
                }
                GenerateExecutableMethod();
            }
        }

        public string LoadedSequenceFileName
        {
            get { return _LoadedSequenceFile; }
        }
    }

    internal class SequenceCanceledException : Exception
    {
        public SequenceCanceledException()
        {
        }
    }
}
