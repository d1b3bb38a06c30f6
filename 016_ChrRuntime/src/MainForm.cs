/*
 * Declares part of the main window class, made of its menu, status strip and toolbar items, state
 * fields for acquisition, sequence runs, users and reporting, and P/Invoke entry points into two
 * native libraries, ADPCI7.dll and MMSNT.dll. The ADPCI7 functions mostly take a short channel
 * number and read float samples, query or set channel status, set timer values, send and read
 * text, and load or unload a data source. The MMSNT functions initialise, start, read and exit
 * spectrum acquisition and switch a shutter and a lamp. All of the imports are public static, so
 * any code in the program can call them through MainForm. Dispose releases the components
 * container before the base Form cleanup runs.
 */
namespace ChrRuntime
{
    using SolbeVo.DADContainer;
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;
    using System.Collections.Generic;
    using SolbeVo;
    using ChrRemote;
    using static ChrRuntime.DeviceControl.BaseMultComDLLDevice;
    using EvtaVan;
    using RALRONEX;
    using DADView;
    using LicensData;
    using LorsaRia;
    using QuasaLix;
    using ChrPlug;

    public partial class MainForm : Form
    {
        /// <summary>
        /// Starts as null, and Dispose checks for null before using it, so a form that never gets a
        /// container is still disposed without a NullReferenceException.
        /// </summary>
        private IContainer components = null;
        private MenuStrip MainMenu;
        private StatusStrip MainStatus;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripMenuItem windowToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem loadMethodToolStripMenuItem;
        private ToolStripMenuItem setStyleToolStripMenuItem;
        private ToolStripMenuItem arrangeToolStripMenuItem;
        private ToolStripMenuItem verticalToolStripMenuItem;
        private ToolStripMenuItem horizontalToolStripMenuItem;
        private ToolStripMenuItem cascToolStripMenuItem;
        private ToolStripStatusLabel runtimeStatusLabel;
        private ToolStripMenuItem viewModeToolStripMenuItem;
        private ToolStripMenuItem splitToolStripMenuItem;
        private ToolStripMenuItem stackToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton toolStripStartMethod;
        private ToolStripButton toolStripAbort;
        private ToolStripStatusLabel UsernameStatusLabel;
        private ToolStripStatusLabel AcqStateStatusLabel;
        private ToolStripMenuItem userToolStripMenuItem;
        private ToolStripMenuItem changeUserToolStripMenuItem;
        private ToolStripMenuItem lockToolStripMenuItem;
        private ToolStripStatusLabel SolventStatusLabel;
        private ToolStripStatusLabel PressureStatusLabel;
        private ToolStripSeparator SepStartToolStripMenuItem;
        private ToolStripMenuItem DADTSMenuItem;
        private ToolStripMenuItem takeRefSpecTSMenuItem;
        private ToolStripMenuItem AboutBoxTSMenuItem;
        private ToolStripStatusLabel InjectionLabel;
        private ToolStripMenuItem PrinterMenu;
        private ToolStripButton toolStripUnlimitedRuntime;
        private ToolStripMenuItem setNextTSMenuItem;
        private ToolStripMenuItem HelpContentTSMenuItem;
        private ToolStripButton toolStripUpdateMethod;
        private ToolStripButton toolStripRescue;
        private CustomDrawToolStrip MainToolStrip;
        private bool _bClosed;
        private ToolStripMenuItem recentSequencesToolStripMenuItem;
        private List<string> FlaggedFiles;
        private int ChannelAcquisitionCount;
        private ToolStripButton TemporaryIntegrationTSItem;
        private ToolStripButton toolStripStopMethod;
        private ToolStripMenuItem AdditionalExportMenu;
        private ToolStripSeparator toolStripSeparator2;
        private int ActualSliceWidthDAD;
        private ToolStripMenuItem ExportNoneTSMenuItem;
        private bool _bIsGRPMode;
        private ToolStripSeparator ExportTemplateSeperator;
        private bool _bGLPConform;
        private ToolStripMenuItem analysisToolStripMenuItem;
        private ToolStripMenuItem menuStartMethod;
        private ToolStripMenuItem menuStopMethod;
        private ToolStripMenuItem menuAboardMethod;
        private ToolStripSplitButton toolStripLoadMethod;
        private string _IQOperator;
        private string _OQOperator;
        private string StartUpMet;
        private string _ConfigurationStateCopy;
        private bool bIsClosing;
        private bool bIsCollectiong;
        private bool bMethodRunning;
        private bool bIsStopping;
        private bool bStopMethodTrigger;
        private bool bDisplayInjectionFormTrigger;
        private bool bShowNextASInjectionLabel;
        private string OpenFileDlgStartUpPath;
        /// <summary>
        /// Holds one of the MdiLayout values, such as Cascade, TileHorizontal or TileVertical,
        /// which are the values Form.LayoutMdi accepts for arranging child windows.
        /// </summary>
        private MdiLayout CurrentLayout;
        private bool AddPointInTimer;
        private DisplayMode CurDisplayMode;
        private DateTime _CurrentTimeBase;
        private DateTime _AcquisitionStart;
        private DateTime _NextAcquisitionEnd;
        private bool _StopTriggerReady;
        /// <summary>
        /// Float arrays, matching the float[] parameters of ReadData and MmsGetSpec, which write
        /// into a buffer the caller has already allocated.
        /// </summary>
        private float[] ReadBuffer;
        private float[] ReadBufferDAD;
        /// <summary>
        /// A Windows Forms timer raises Tick on the UI thread, so its handler can update controls
        /// directly, but a slow handler also holds up the user interface while it runs.
        /// </summary>
        private System.Windows.Forms.Timer ReadIntervall;
        /// <summary>
        /// Public, unlike most fields here, so code outside MainForm can read and replace this
        /// reader directly.
        /// </summary>
        public RALRONEX.ConfigFileReader InstrumentConfig;
        private List<ChannelDisplayInfo> ChannelSet;
        private List<ChannelDisplayInfo> BaseChannelSet;
        private List<AquiDataControl> DataControl;
        private ChromGenerator ChromatogrammGenerator;
        /// <summary>
        /// Public as well, so other classes can reach the display container without going through a
        /// method of this form.
        /// </summary>
        public HPLCDisplayContainer HPLCDisplayCont;
        private SequenceProcess ProcessControl;
        private ProcessDisplay TimeTableView;
        private AquisitionStartStopPoller StartStopPoller;
        private int InjectionNoVial;
        private int InjectionProVial;
        private int CurrentASLine;
        private float CurrentInjectionVolume;
        private int StartASLine;
        private int StartASVial;
        private int StartASInjecton;
        private ushort usCalibrationTyp;
        private string InstrumentFileParameter;
        private ChromUser LoggedUser;
        private ChrRuntimeRemoteListener CommandReciever;
        private BaseAutosamplerControl AutoSContoler;
        private AcquisitionStopMode StopMode;
        private string CurrentFile;
        private RecentFileControler RecentSequences;
        private StartScreen StartScreenToClose;
        private System.Windows.Forms.Form InjectionForm;
        private AutoCalibrator Calibrator;
        private ADCEmulator _ADCEmulator;
        private ToolStripMenuItem DeviceCommands;
        private DebugDLLCommunication DLLDebugOutput;
        private DebugOutput DebugOutputConnectionHolder;
        private RuntimePlugInControler PlugInControler;
        private StateControler _FormStates;
        private AdditionalTracksControler _AdditionalTrackControler;
        private HardwareAnalysis _HardwareAnalysis;
        private AquiFormSpectrum SpecAquiForm;
        private AquiFormDAD DADAquiForm;
        /// <summary>
        /// Passed by reference to MmsInit, so the native call can fill it in; because it is a
        /// field, the values stay available after the call returns.
        /// </summary>
        private spec_data SpecData;
        private DADFile AquisitionDADFile;
        private bool bDADInitSuccesfull;
        private float[] SpecBuff;
        private float[] LogSpecBuff;
        private float[] RefSpecBuff;
        private bool bIsValidReferenceSpecc;
        private bool bReadTimerProceeding;
        private Licens _Licens;



        private ModuleCloseReason _CloseReason;
        private string _CurrentReportShape;
        private string _Printer;

        #region external dll functions
        /// <summary>
        /// Each import is resolved on its first call, not when the form loads, so a library or
        /// export that cannot be found only raises DllNotFoundException or
        /// EntryPointNotFoundException at that call. CharSet.Ansi makes string arguments pass
        /// through the system ANSI code page. For ReadData, the float array is passed as a pointer
        /// to its first element, so the native side cannot resize it, and the ref short gives the
        /// native code a value it can write back.
        /// </summary>
        [DllImport("ADPCI7.dll", CharSet = CharSet.Ansi)]
        public static extern short ReadData(short sChannel, [MarshalAs(UnmanagedType.LPArray)] float[] f, short points, ref short s, short inst);
        [DllImport("ADPCI7.dll", CharSet = CharSet.Ansi)]
        public static extern short get_channel_status(short sChannel);
        [DllImport("ADPCI7.dll", CharSet = CharSet.Ansi)]
        public static extern void set_channel_status(short sChannel, short sStatus);
        [DllImport("ADPCI7.dll", CharSet = CharSet.Ansi)]
        public static extern short set_draw_para_n(short sChannel, ushort timervalue);
        [DllImport("ADPCI7.dll", CharSet = CharSet.Ansi)]
        public static extern short start_draw(short sChannel);
        [DllImport("ADPCI7.dll", CharSet = CharSet.Ansi)]
        public static extern short stop_timer(short sChannel);

        /// <summary>
        /// Both URL strings are converted to ANSI before the call, so characters outside the
        /// current code page do not survive the conversion.
        /// </summary>
        [DllImport("ADPCI7.dll", CharSet = CharSet.Ansi)]
        public static extern short set_URL(string URL1, string URL2, short sIval);
        [DllImport("ADPCI7.dll", CharSet = CharSet.Ansi)]
        public static extern short SendRS(short sChannel, string rsdata);
        /// <summary>
        /// A StringBuilder is marshalled as a buffer sized to its Capacity, so the caller must
        /// create it with enough capacity for the reply before calling GetRS.
        /// </summary>
        [DllImport("ADPCI7.dll", CharSet = CharSet.Ansi)]
        public static extern short GetRS(short sChannel, [MarshalAs(UnmanagedType.LPStr)]StringBuilder rsdata);
        [DllImport("ADPCI7.dll", CharSet = CharSet.Ansi)]
        public static extern short check_start(short sChannel);
        /// <summary>
        /// Uses the same StringBuilder buffer rule: the returned serial text can only be as long as
        /// the Capacity the caller gave the builder.
        /// </summary>
        [DllImport("ADPCI7.dll", CharSet = CharSet.Ansi)]
        public static extern void getserial([MarshalAs(UnmanagedType.LPStr)] StringBuilder ReturnedString, short channel);
        [DllImport("ADPCI7.dll", CharSet = CharSet.Ansi)]
        public static extern int checkserial(string serial);
        /// <summary>
        /// A bool return with no MarshalAs is read as a four-byte Win32 BOOL, so any nonzero value
        /// arrives as true.
        /// </summary>
        [DllImport("ADPCI7.dll", CharSet = CharSet.Ansi)]
        public static extern bool LoadDataSource([MarshalAs(UnmanagedType.LPStr)] string path, [MarshalAs(UnmanagedType.LPStr)] string Parameter);
        [DllImport("ADPCI7.dll", CharSet = CharSet.Ansi)]
        public static extern void UnloadDataSource();

        /// <summary>
        /// Both arguments are by reference, so the native code can fill the spec_data struct and
        /// write the data value back into the caller's variable.
        /// </summary>
        [DllImport("MMSNT.dll", CharSet = CharSet.Ansi)]
        public static extern short MmsInit([MarshalAs(UnmanagedType.Struct)]ref spec_data lpDest, ref long lpData);
        [DllImport("MMSNT.dll", CharSet = CharSet.Ansi)]
        public static extern short MmsStart(float fIntTime, float fResTime);
        /// <summary>
        /// Max is passed alongside the array so the native side knows how many floats it may write,
        /// and More is written back through the ref.
        /// </summary>
        [DllImport("MMSNT.dll", CharSet = CharSet.Ansi)]
        public static extern short MmsGetSpec([MarshalAs(UnmanagedType.LPArray)] float[] f, ushort Max, ref short More);
        /// <summary>
        /// UnmanagedType.Bool sends the flag as a four-byte Win32 BOOL, with false passed as 0 and
        /// true as 1.
        /// </summary>
        [DllImport("MMSNT.dll", CharSet = CharSet.Ansi)]
        public static extern void MmsSetShutter([MarshalAs(UnmanagedType.Bool)] bool bOpen);
        [DllImport("MMSNT.dll", CharSet = CharSet.Ansi)]
        public static extern void MmsSetLamp([MarshalAs(UnmanagedType.Bool)] bool bOn);
        [DllImport("MMSNT.dll", CharSet = CharSet.Ansi)]
        public static extern short MmsLampStatus();
        [DllImport("MMSNT.dll", CharSet = CharSet.Ansi)]
        public static extern short MmsShutterStatus();
        [DllImport("MMSNT.dll", CharSet = CharSet.Ansi)]
        public static extern void MmsExit();

        /// <summary>
        /// The native function returns a character pointer, which the marshaller turns into a
        /// managed string with ANSI decoding.
        /// </summary>
        [DllImport("MMSNT.dll", CharSet = CharSet.Ansi)]
        public static extern string SetDeviceParameter(string Parameter);

        #endregion

        /// <summary>
        /// The disposing flag is true only on an explicit Dispose call; the components container is
        /// released in that case alone, and base.Dispose runs either way so the Form cleanup is
        /// never skipped.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
