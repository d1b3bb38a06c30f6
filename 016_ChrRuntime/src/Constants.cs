namespace ChrRuntime
{
    public sealed class Constants
    {
        /// <summary>
        /// Timer values in this class are milliseconds, going by their use with timers.
        /// </summary>
        public const int ReadBufferSize = 16;
        public const int ReadIntervallTimer = 1000;
        public const int NETBoxSerialTimer = 500;
        public const int MultComDLLOutputTimer = 50;
        public const double InjectedCheckTimer = 500d;
        public const int DeviceStatusIntervall = 1500;
        public const int ChannelAvaible = 0;
        public const int ChannelReserved = 1;
        public const int ChannelNotAvaible = 2;
        public const int MinStartScreenLiveTime = 2;
        public const int StandartAcqBuffSize = 20;
        public const int StandartAcqWndSize = 10;
        /// <summary>
        /// Minutes per growth step; AquiDataControl passes the same value, 1f, to Grow directly.
        /// </summary>
        public const float UnlimiteRuntimeExtension = 1f;
        public const int SaveChromIntervall = 30000;
        /// <summary>
        /// Matches the 100 ms the poller sets itself.
        /// </summary>
        public const int PollingStartStopIntervall = 100;
        public const int RemoteCommandTooltipDeleay = 4000;
        public const string FileExtenstion = "cfd";
        public const int MaxRecentFileList = 4;
        public const string TemplatesSubDirectory = "\\System\\Templates\\";
        public const float DADSpecEmissionMin = 0f;
        public const float DADSpecEmissionMax = 65536f;
        public const string DADLampShutterProgramName = "ChrDADLamp.exe";
        /// <summary>
        /// Registry keys under the current user's software branch. Subkey names start with a
        /// backslash so they can be appended.
        /// </summary>
        public const string RegistryBase = "Software\\BRIDEDEX GmbH\\ChrRuntime";
        public const string RegistryRecentFileFoulder = "\\RecentFiles";
        public const string RegistryRecentFileEntryBase = "RecFile";
        public const string RegistryCurrentDADAcq = "\\DADAcq";
        public const string RegistryCurrentDADAcqBase = "RunningDAD";
        public const string RegistryControlPanel = "\\ControlPanel";
        public const string RegistryControlPanelState = "ControlStates";
        public const string RegistryReprocessBase = "Software\\BRIDEDEX GmbH\\ChrReprocess";
        public const string LastOpenedFoulder = "RecentFoulder";
        public const string RegestryRecentAnalysis = "Software\\BRIDEDEX GmbH\\RecentAnalyses";
        public const string RegistryChrViewBase = "Software\\BRIDEDEX GmbH\\ChrView";
        public const string SkinFile = "ChrRuntimeSkin";
        public const string RegestryRecentFiles = "Software\\BRIDEDEX GmbH\\ChrSquence";
        public const string RegestryWindowStateMainForm = "MainForm";
        public const string RegestryWindowControlForm = "ControlForm";
        public const string RegestryWindowControlFormVisible = "ControlFromVisible";
        public const string RegestryWindowControlFormVisSize = "ControlFormVisuSize";
        public const string RegestryWindowControlFormVisFPS = "ControlFormVisuFPS";
        public const string RegestryWindowStatStacedAcquisition = "StackedAcquisition";
        public const string RegestryWindowStatAdditionalTrack = "AdditionalTrack";
        public const string RegestryWindowStatTimeTable = "TimeTable";
        public const string RegestryWindowSpectrumBounds = "Spectrum";
        public const string RegestryWindowDADBounds = "DAD";
        public const string RegestryWindowDADVisible = "DADVisible";
        public const string RegestryWindowSpectrumVisible = "SpectrumVisible";
        public const string RegestryWindowTimeTableViewVisible = "TimeTableViewVisible";
        public const string VisualizationExtenstion = ".vis";
    }
}
