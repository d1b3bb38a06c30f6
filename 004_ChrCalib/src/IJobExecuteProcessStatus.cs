namespace ChrCalib
    {
    /// <summary>
    /// implement this interface, if you want to display the status of the enumeration process
    /// </summary>
    public interface IJobExecuteProcessStatus
        {
        /// <summary>
        /// returns true if the user has pressed cancel
        /// </summary>
        bool Cancel { get; set; }
        /// <summary>
        /// enumeration process starts
        /// </summary>
        void StartProcess(int nJobCount);
        /// <summary>
        /// called whenever the progress is increasing
        /// </summary>
        void Process(int nCurrentJob);
        /// <summary>
        /// all proccesses are done
        /// </summary>
        void EndProcess();
        /// <summary>
        /// set window visible
        /// </summary>
        void ShowWindow(bool bShow);
        }
    }
